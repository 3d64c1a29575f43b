/*
 * Holds the client's service connection, authentication, proxy and login settings, with defaults
 * set by the parameterless constructor. Persistence uses custom ISerializable: GetObjectData
 * writes the properties under named keys and the deserialization constructor reads them back by
 * those names, tolerating data that lacks the proxy entries.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using System.Web;
using System.Security.Cryptography;


namespace DrameVia
{
    /// <summary>
    /// クライアント設定クラス
    /// </summary>
    [Serializable]
    public class ClientConfigration : ISerializable
    {
        /// <summary>
        /// 認証維持用Cookie
        /// </summary>
        public string Cookie { get; set; }

        /// <summary>
        /// HABOnlineサービスのURL
        /// </summary>
        public string ServiceUrl { get; set; }

        /// <summary>
        /// 認証方式
        /// 0 = フォーム認証 / 1 = 共通アドレス帳WCFサービス認証
        /// </summary>
        public int AuthenticationType { get; set; }

        /// <summary>
        /// プロキシ認証情報を使用するか
        /// </summary>
        public bool ProxyUse { get; set; }

        /// <summary>
        /// 手動定義仕様フラグ
        /// </summary>
        public bool ProxyManual { get; set; }

        /// <summary>
        /// プロキシ設定アドレス
        /// </summary>
        public string ProxyAddress { get; set; }

        /// <summary>
        /// プロキシ設定ポート
        /// </summary>
        public int ProxyPort { get; set; }

        /// <summary>
        /// プロキシ設定用認証UID
        /// </summary>
        public string ProxyUID { get; set; }

        /// <summary>
        /// プロキシ設定用パスワード
        /// </summary>
        public string ProxyPWD { get; set; }

        /// <summary>
        /// プロキシ認証情報の指定方法
        /// 1 = 現在ログイン中のユーザの資格情報
        /// 2 = 明示的に指定された資格情報
        /// </summary>
        public int ProxyCredentialType { get; set; }

        /// <summary>
        /// ログインユーザー名
        /// </summary>
        public string LoginUserName { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClientConfigration()
        {
            Cookie = string.Empty;
            ServiceUrl = string.Empty;
            // New configurations start with WCF-service authentication (1), not forms
            // authentication (0).
            AuthenticationType = 1;
            ProxyUse = false;                               // プロキシ：使用しない
            ProxyManual = false;                            // プロキシ：手動定義しない
            ProxyAddress = "";
            ProxyPort = 0;
            ProxyUID = "";
            ProxyPWD = "";
            ProxyCredentialType = 2;                        // プロキシ：明示的に指定された資格情報
            LoginUserName = string.Empty;
        }

        /// <summary>
        /// 逆シリアル化用コンストラクタ
        /// シリアル化データから構築
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public ClientConfigration(SerializationInfo info, StreamingContext context)
        {
            Cookie = info.GetString("Cookie");
            ServiceUrl = info.GetString("ServiceUrl");
            // Written as an int but read back with GetInt16, which converts through the
            // SerializationInfo converter, so the value must stay within the Int16 range to load.
            AuthenticationType = info.GetInt16("AuthenticationType");
            // Entries are read in order, so if one proxy key is missing the earlier proxy
            // properties keep their read values while later ones keep type defaults (null strings,
            // zero numbers), not the constructor defaults, because this constructor does not run
            // the parameterless one.
            try
            {
                // V110対応にてプロキシ認証情報のExec設定項目を追加したので例外処理を実装
                ProxyUse = info.GetBoolean("ProxyUse");
                ProxyManual = info.GetBoolean("ProxyManual");
                ProxyAddress = info.GetString("ProxyAddress");
                ProxyPort = info.GetInt32("ProxyPort");
                ProxyUID = info.GetString("ProxyUID");
                ProxyPWD = info.GetString("ProxyPWD");
                ProxyCredentialType = info.GetInt32("ProxyCredentialType");
            }
            catch
            {
                // Only the two flags are reset, so proxy use is switched off for data lacking
                // these entries; the other proxy properties are left as read or defaulted.
                ProxyUse = false;
                ProxyManual = false;
            }
            // Outside the try, so data without LoginUserName makes the constructor throw instead
            // of falling back.
            LoginUserName = info.GetString("LoginUserName");
        }

        #region S ISerializable メンバと、M シリアル化

        /// <summary>
        /// シリアル化用データ構造体の取得と構築
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The names used here are the keys the deserialization constructor looks up; renaming
            // one on either side breaks loading of files already saved.
            info.AddValue("Cookie", Cookie);
            info.AddValue("ServiceUrl", ServiceUrl);
            info.AddValue("AuthenticationType", AuthenticationType);
            info.AddValue("ProxyUse", ProxyUse);
            info.AddValue("ProxyManual", ProxyManual);
            info.AddValue("ProxyAddress", ProxyAddress);
            info.AddValue("ProxyPort", ProxyPort);
            info.AddValue("ProxyUID", ProxyUID);
            info.AddValue("ProxyPWD", ProxyPWD);
            info.AddValue("ProxyCredentialType", ProxyCredentialType);
            info.AddValue("LoginUserName", LoginUserName);
        }

        #endregion
    }
}
