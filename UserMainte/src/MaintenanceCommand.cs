/*
 * Wraps user maintenance against a remote management service and keeps a local user list in a
 * Users_Tbl for the UI. Reads (GetAllUsers, GetUser, CheckUser) look only at tbl.habusers. Each
 * write builds a new HabOnlineMainteApp from the loaded client config, puts tbl.Cookie on it and
 * calls the service. On success it reloads tbl.habusers through tbl.GetUsers, so later reads see
 * the change. AddUser and PasswordReset send each password hashed twice, as SHA-1 and SHA-256
 * Base64 strings.
 */
using DrameVia.OnlineManagementServiceReference;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Data;

namespace DrameVia
{
    class MaintenanceCommand
    {
        // ユーザー管理の操作を定義するクラス

        protected ClientConfigration _config;
        /// <summary>
        /// Holds both the cached user list (habusers) and the client state (HABApp, ServiceURL,
        /// Cookie) that every method here reads or replaces, so all operations share this one
        /// instance.
        /// </summary>
        private Users_Tbl tbl = new Users_Tbl();
        public MaintenanceCommand()
        {
            // The config is loaded once; its authentication and proxy settings are reused for
            // every HabOnlineMainteApp built later, so config changes made after construction are
            // not seen here.
            HabConfigrationManager habconfmanager = new HabConfigrationManager();
            _config = habconfmanager.LoadClientConfigration();
        }

        /// <summary>
        /// ドメイン一覧を返す
        /// </summary>
        public DataTable GetDomainList()
        {
            return tbl.DomainTable;
        }

        /// <summary>
        /// users配列に格納されているユーザー情報から複数件のユーザ情報を返す
        /// </summary>
        /// <param name="refresh">ユーザー情報を再取得する検索オプション(デフォルトはfalse)</param>
        public System.Windows.Forms.ListViewItem[] GetAllUsers(bool refresh = false)
        {
            // With refresh false the list comes from whatever tbl.habusers already holds, so
            // callers that need the server's current state pass true.
            if (refresh == true)
            {
                tbl.habusers = tbl.GetUsers();
            }

            // One ListViewItem per cached user, in list order, with seven subitems: user ID, admin
            // text, auth type text, expiration as yyyy/MM/dd, enabled text, created date and
            // last-modified date.
            return tbl.habusers.Select(u => new System.Windows.Forms.ListViewItem(
                        new[] { u.UserId, UserProperty.GetIsAdminString(u.IsAdmin), UserProperty.GetAuthString(u.AuthenticationType), UserProperty.GetExpirationDate(u.ExpirationDate, "yyyy/MM/dd"), UserProperty.GetEnabledString(u.Enabled), UserProperty.GetDateString(u.CreatedDate), UserProperty.GetDateString(u.LastModified) })).ToArray();
        }

        /// <summary>
        /// 指定されたユーザーIDに対応するユーザー情報を返す
        /// </summary>
        /// <param name="userId">ユーザーID</param>
        public UserProperty GetUser(string userId)
        {
            // Copies the cached fields into a new UserProperty; returns null when no cached user
            // has this ID, and SingleOrDefault throws InvalidOperationException if two cached
            // entries share it.
            return tbl.habusers.Where(u => u.UserId == userId).Select(u => new UserProperty(userId)
            {
                Password = u.Password,
                PasswordSha2 = u.PasswordSha2,
                IsAdmin = u.IsAdmin,
                AuthType = u.AuthenticationType,
                ExpDate = u.ExpirationDate,
                Enabled = u.Enabled,
                CreatedDate = u.CreatedDate,
                LastModified = u.LastModified
            }).SingleOrDefault();
        }

        /// <summary>
        /// ユーザーが存在するか確認する
        /// </summary>
        /// <param name="userId">認証ユーザーID</param>
        public bool CheckUser(string userId)
        {
            try
            {
                // First throws when nothing matches, and the catch-all turns that or any other
                // exception here (such as a null habusers) into false, so true means only that the
                // cache holds a matching entry.
                tbl.habusers.Where(a => a.UserId == userId).First();
            } catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// ユーザー情報を追加する
        /// </summary>
        /// <param name="value">追加する設定値</param>
        public bool AddUser(UserProperty value)
        {
            // ユーザー情報を追加
            tbl.HABApp = new HabOnlineMainteApp(tbl.ServiceURL, _config.AuthenticationType, _config.ProxyUse, _config.ProxyManual, _config.ProxyAddress, _config.ProxyPort, _config.ProxyUID, _config.ProxyPWD, _config.ProxyCredentialType, "", "", "");
            // A new client is built for each call, so the cookie kept in tbl has to be set on it
            // before the service call.
            tbl.HABApp.SetCookie(tbl.Cookie);
            // The plain password is hashed twice before sending: any input gives a 28-character
            // SHA-1 Base64 string and a 44-character SHA-256 one.
            var insertResult = tbl.HABApp.InsertUsers(value.UserId, EncryptPassword(value.Password), EncryptPasswordSha2(value.Password), value.IsAdmin, value.AuthType, value.ExpDate, value.Enabled);
            // The cache is reloaded only on success; after a failed insert tbl.habusers keeps its
            // old contents.
            if (insertResult)
            {
                // ユーザー取得
                tbl.habusers = tbl.GetUsers();
            }

            return insertResult;
        }

        /// <summary>
        /// ユーザー情報を更新する
        /// </summary>
        /// <param name="value">更新する設定値</param>
        public bool ModifyUser(UserProperty value)
        {
            // ユーザー情報を更新
            tbl.HABApp = new HabOnlineMainteApp(tbl.ServiceURL, _config.AuthenticationType, _config.ProxyUse, _config.ProxyManual, _config.ProxyAddress, _config.ProxyPort, _config.ProxyUID, _config.ProxyPWD, _config.ProxyCredentialType, "", "", "");
            tbl.HABApp.SetCookie(tbl.Cookie);
            // Password and PasswordSha2 go out as they are in value, without passing through
            // EncryptPassword, so a UserProperty taken from GetUser sends back the cached values.
            var updateResult = tbl.HABApp.UpdateUsers(value.UserId, value.Password, value.PasswordSha2, value.IsAdmin, value.AuthType, value.ExpDate, value.Enabled);
            if (updateResult)
            {
                // ユーザー取得
                tbl.habusers = tbl.GetUsers();
            }

            return updateResult;
        }

        /// <summary>
        /// ユーザー情報を削除する
        /// </summary>
        /// <param name="userIds">削除するユーザーIDのリスト</param>
        public bool RemoveUser(List<string> userIds)
        {
            // Starts true, so an empty list returns true without any service call.
            bool deleteResult = true;

            foreach (string userId in userIds)
            {
                tbl.HABApp = new HabOnlineMainteApp(tbl.ServiceURL, _config.AuthenticationType, _config.ProxyUse, _config.ProxyManual, _config.ProxyAddress, _config.ProxyPort, _config.ProxyUID, _config.ProxyPWD, _config.ProxyCredentialType, "", "", "");
                tbl.HABApp.SetCookie(tbl.Cookie);
                deleteResult = tbl.HABApp.DeleteUsers(userId);
                if (!deleteResult)
                {
                    // Stops at the first failed delete and returns false; IDs before it stay
                    // deleted and IDs after it are not attempted.
                    break;
                }
                
                // ユーザー取得
                tbl.habusers = tbl.GetUsers();
            }
            return deleteResult;
        }

        /// <summary>
        /// ユーザーのパスワードリセットを行う
        /// </summary>
        /// <param name="userIds">リセットを行うユーザーID</param>
        /// <param name="password">パスワード</param>
        public bool PasswordReset(List<string> userIds, string password)
        {
            bool resetResult = true;

            foreach (string userId in userIds)
            {
                tbl.HABApp = new HabOnlineMainteApp(tbl.ServiceURL, _config.AuthenticationType, _config.ProxyUse, _config.ProxyManual, _config.ProxyAddress, _config.ProxyPort, _config.ProxyUID, _config.ProxyPWD, _config.ProxyCredentialType, "", "", "");
                tbl.HABApp.SetCookie(tbl.Cookie);
                // The same password is hashed anew for each ID, so all listed users receive
                // identical hash pairs.
                resetResult = tbl.HABApp.UsersPasswordReset(userId, EncryptPassword(password), EncryptPasswordSha2(password));
                if (!resetResult)
                {
                    break;
                }

                // ユーザー取得
                tbl.habusers = tbl.GetUsers();
            }
            return resetResult;
        }

        /// <summary>
        /// ユーザーのロックアウト解除処理を行う
        /// </summary>
        /// <param name="userIds">ロックアウト解除を行うユーザーID</param>
        public bool LockoutChange(List<string> userIds)
        {
            bool lockoutResult = true;

            foreach (string userId in userIds)
            {
                // ロックアウト解除処理
                tbl.HABApp = new HabOnlineMainteApp(tbl.ServiceURL, _config.AuthenticationType, _config.ProxyUse, _config.ProxyManual, _config.ProxyAddress, _config.ProxyPort, _config.ProxyUID, _config.ProxyPWD, _config.ProxyCredentialType, "", "", "");
                tbl.HABApp.SetCookie(tbl.Cookie);
                // Sends the opposite of the cached Enabled flag, so a user cached as enabled gets
                // false and a disabled one gets true. An ID missing from the cache gives
                // SingleOrDefault's default, false, which is then sent.
                lockoutResult = tbl.HABApp.UsersSetEnable(userId, tbl.habusers.Where(u => u.UserId == userId).Select(u => !u.Enabled).SingleOrDefault());
                if (!lockoutResult)
                {
                    break;
                }

                // ユーザー取得
                tbl.habusers = tbl.GetUsers();
            }
            return lockoutResult;
        }

        /// <summary>
        /// 指定した文字列をSHA-1でハッシュ化する
        /// </summary>
        /// <param name="str">入力値</param>
        private string EncryptPassword(string str)
        {
            // SHA1CryptoServiceProviderオブジェクト作成
            using (var sha = new SHA1CryptoServiceProvider())
            {
                // 文字配列をハッシュ値に変換する
                sha.ComputeHash(Encoding.UTF8.GetBytes(str));

                // bytes配列をbase64エンコードしてStringで返す
                return System.Convert.ToBase64String(sha.Hash);
            }
        }
        /// <summary>
        /// 指定した文字列をSHA-256でハッシュ化する
        /// </summary>
        /// <param name="str">入力値</param>
        private string EncryptPasswordSha2(string str)
        {
            // アルゴリズムはSHA256を使用
            using (var sha = new SHA256CryptoServiceProvider())
            {
                // 文字配列をハッシュ値に変換する
                sha.ComputeHash(Encoding.UTF8.GetBytes(str));

                // bytes配列をbase64エンコードしてStringで返す
                return System.Convert.ToBase64String(sha.Hash);
            }
        }
    }
}
