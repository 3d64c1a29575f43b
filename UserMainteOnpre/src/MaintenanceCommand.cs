/*
 * Carries out user maintenance against a remote service. It keeps a Users_Tbl that holds the
 * cached user list and the domain table, and it answers list and lookup requests from that cache.
 * Add, update, delete, password-reset and enable-toggle requests go through a HabOnlineMainteApp
 * client that is rebuilt before each call from the loaded configuration and the stored proxy
 * credentials. After each successful write, GetUsers re-fetches the cached list so that later
 * reads match the server.
 */
using DrameVia.OnlineManagementServiceReference;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace DrameVia
{
	/// <summary>
	/// メンテナンスの処理
	/// </summary>
	class MaintenanceCommand
	{
        /// <summary>
        /// Owns the cached user list (habusers), the domain table and the write endpoint; every
        /// method here reads or replaces its state.
        /// </summary>
        private Users_Tbl tbl;
        protected ClientConfigration _config;
        //PROXY情報保持用
        private string ProxyUserName;
        private string ProxyPassword;
        private string ProxyDomain;

        /// <summary>
        /// 初期処理
        /// </summary>
        /// <param name="username">アカウント情報</param>
        /// <param name="password">パスワード情報</param>
        public MaintenanceCommand(string username, string password,string domain)
		{
			// 接続用情報をコンフィグレーション情報から取得
			HabConfigrationManager cm = new HabConfigrationManager();

            _config = cm.LoadClientConfigration();

			// Building Users_Tbl queries the service at once for users and domains, so
			// constructing this class makes network calls and any error from them surfaces here.
			this.tbl = new Users_Tbl(username, password, domain);
            ProxyUserName = username;
            ProxyPassword = password;
            ProxyDomain = domain;
        }

        /// <summary>
        /// ドメイン一覧をデータテーブルに取得する
        /// </summary>
        /// <returns>結果テーブル</returns>
        public DataTable GetDomainList()
        {
            return tbl.DomainTable;
        }

        /// <summary>
        /// 登録済みユーザー情報一覧を取得します。
        /// </summary>
        /// <returns>ユーザー情報のリスト</returns>
        public ListViewItem[] GetAllUsers(bool refresh = false )
		{
			// Without refresh the list is the cache as of construction or the last successful
			// write.
			if (refresh)
			{
				this.tbl.habusers = this.tbl.GetUsers();
			}
			// Columns are user ID, admin label, created date and last-modified date, in that
			// order.
			return tbl.habusers.Select(u =>
			{
				return new ListViewItem(
					new string[]{u.UserId
					,UserProperty.GetIsAdminString(u.IsAdmin)
					,UserProperty.GetDateString(u.CreatedDate)
					,UserProperty.GetDateString(u.LastModified)});
			}).ToArray();
		}

		/// <summary>
		/// 登録済みユーザー情報を取得します。
		/// </summary>
		/// <param name="userId">ユーザーID</param>
		/// <returns>ユーザー情報</returns>
		public UserProperty GetUser(string userId)
		{
			// Reads only the cache: it returns null when no user matches and throws if the ID
			// appears more than once. PasswordSha2 is not copied and keeps the constructor's empty
			// string.
			return tbl.habusers.Where(u => u.UserId == userId).Select(u =>
			{
				return new UserProperty(userId)
				{
					Password = u.Password,
					IsAdmin = u.IsAdmin,
					AuthType = u.AuthenticationType,
					ExpDate = u.ExpirationDate,
					Enabled = u.Enabled,
					CreatedDate = u.CreatedDate,
					LastModified = u.LastModified
				};
			}).SingleOrDefault();
		}

		/// <summary>
		/// 登録済みのユーザー情報か判定します。
		/// </summary>
		/// <param name="userId">ユーザーID</param>
		/// <returns>
		/// 成功：true
		/// 失敗：false
		/// </returns>
		public bool CheckUser(string userId)
		{
			// First throws when nothing matches; the bare catch turns that, and any other
			// exception such as a null list, into false.
			try
			{
				this.tbl.habusers.Where(a => a.UserId == userId).First();
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// ユーザー情報を追加します。
		/// </summary>
		/// <param name="value">ユーザー情報</param>
		/// <returns>
		/// 成功：true
		/// 失敗：false
		/// </returns>
		public bool AddUser(UserProperty value)
		{
			tbl.BELLERELApp = new HabOnlineMainteApp(tbl.ServiceURL, tbl.AuthenticationType, _config.ProxyUse, _config.ProxyManual,
			 _config.ProxyAddress, _config.ProxyPort, _config.ProxyUID, _config.ProxyPWD, _config.ProxyCredentialType, this.ProxyUserName, this.ProxyPassword,this.ProxyDomain);
			// An empty or null password is sent unchanged. Otherwise its Base64 SHA-1 and SHA-256
			// hashes are sent instead of the plain text.
			bool isSuccess = tbl.BELLERELApp.InsertUsers(value.UserId,
				string.IsNullOrEmpty(value.Password) ? value.Password : this.EncryptPassword(value.Password),
                string.IsNullOrEmpty(value.Password) ? value.Password : this.EncryptPasswordSha2(value.Password),
                value.IsAdmin,
				value.AuthType,
				value.ExpDate,
				value.Enabled);

			if (isSuccess)
			{
				this.tbl.habusers = this.tbl.GetUsers();
			}

			return isSuccess;
		}


		/// <summary>
		/// ユーザー情報を更新します。
		/// </summary>
		/// <param name="value">ユーザー情報</param>
		/// <returns>
		/// 成功：true
		/// 失敗：false
		/// </returns>
		public bool ModifyUser(UserProperty value)
		{
			tbl.BELLERELApp = new HabOnlineMainteApp(tbl.ServiceURL, tbl.AuthenticationType, _config.ProxyUse, _config.ProxyManual,
            _config.ProxyAddress, _config.ProxyPort, _config.ProxyUID, _config.ProxyPWD, _config.ProxyCredentialType, this.ProxyUserName, this.ProxyPassword,this.ProxyDomain);
			// Password and PasswordSha2 are sent exactly as held in value; no hashing is done
			// here.
			bool isSuccess = tbl.BELLERELApp.UpdateUsers(value.UserId,
				value.Password,
                value.PasswordSha2,
                value.IsAdmin,
				value.AuthType,
				value.ExpDate,
				value.Enabled);

			if (isSuccess)
			{
				this.tbl.habusers = this.tbl.GetUsers();
			}
			return isSuccess;
		}

		/// <summary>
		/// ユーザー情報を削除します。
		/// </summary>
		/// <param name="userIds">ユーザーIDのリスト</param>
		/// <returns>
		/// 成功：true
		/// 失敗：false
		/// </returns>
		public bool RemoveUser(List<string> userIds)
		{
			// An empty list sends nothing and returns true.
			bool result = true;

			foreach(string userid in userIds)
			{
				tbl.BELLERELApp = new HabOnlineMainteApp(tbl.ServiceURL, tbl.AuthenticationType, _config.ProxyUse, _config.ProxyManual,
				 _config.ProxyAddress, _config.ProxyPort, _config.ProxyUID, _config.ProxyPWD, _config.ProxyCredentialType, this.ProxyUserName, this.ProxyPassword,this.ProxyDomain);
				// Stops at the first failure, and users deleted before it stay deleted. The cache
				// is re-read after each success.
				result = tbl.BELLERELApp.DeleteUsers(userid);
				if (!result)
					break;

				this.tbl.habusers = this.tbl.GetUsers();
			}
			return result;
		}

		public bool PasswordReset(List<string> userIds, string password)
		{
			bool result = true;
			foreach (string userid in userIds)
			{
				tbl.BELLERELApp = new HabOnlineMainteApp(tbl.ServiceURL, tbl.AuthenticationType, _config.ProxyUse, _config.ProxyManual, 
				_config.ProxyAddress, _config.ProxyPort, _config.ProxyUID, _config.ProxyPWD, _config.ProxyCredentialType, 
				this.ProxyUserName, this.ProxyPassword,this.ProxyDomain);

				// The password is hashed per user from the same input, so every listed user gets
				// identical hash values.
				result = tbl.BELLERELApp.UsersPasswordReset(userid,this.EncryptPassword(password),this.EncryptPasswordSha2(password));
				if (!result)
					break;

				this.tbl.habusers = this.tbl.GetUsers();
			}
			return result;
		}

		public bool LockoutChange(List<string> userIds)
		{
			bool result = true;

			foreach (string userid in userIds)
			{
				tbl.BELLERELApp = new HabOnlineMainteApp(tbl.ServiceURL, _config.AuthenticationType, _config.ProxyUse, _config.ProxyManual, 
                    _config.ProxyAddress, _config.ProxyPort, _config.ProxyUID, _config.ProxyPWD, _config.ProxyCredentialType,
				this.ProxyUserName, this.ProxyPassword,this.ProxyDomain);

				// Sends the inverse of the cached Enabled flag, so true becomes false and false
				// becomes true. An ID missing from the cache yields false, which disables it.
				// Because the cache is re-read after each call, an ID listed twice is toggled
				// twice and ends where it started.
				result = tbl.BELLERELApp.UsersSetEnable(userid, this.tbl.habusers.Where(u => u.UserId == userid).Select(s => !s.Enabled).SingleOrDefault());
				if (!result)
					break;
				this.tbl.habusers = this.tbl.GetUsers();
            }
			return result;
		}

		/// <summary>
		/// パスワードSHA1暗号化
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		private string EncryptPassword(string str)
		{
			using (SHA1CryptoServiceProvider cryptoService = new SHA1CryptoServiceProvider())
			{
				byte[] ByteData = System.Text.Encoding.UTF8.GetBytes(str);
				// The return value is ignored and the digest is read from Hash. SHA-1 gives 20
				// bytes, so the result is always 28 Base64 characters.
				cryptoService.ComputeHash(ByteData);
				return Convert.ToBase64String(cryptoService.Hash);
			}
		}

        /// <summary>
        /// パスワードSHA256暗号化
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private String EncryptPasswordSha2(string str)
        {
            using (SHA256CryptoServiceProvider sha2CryptoService = new SHA256CryptoServiceProvider())
            {
                byte[] ByteData = System.Text.Encoding.UTF8.GetBytes(str);
                // SHA-256 gives 32 bytes, so the result is a 44-character Base64 string.
                sha2CryptoService.ComputeHash(ByteData);
                return Convert.ToBase64String(sha2CryptoService.Hash);
            }
        }
    }
}
