/*
 * Imports and exports address-book data (hierarchies and addresses) as CSV through remote data
 * services. A constructor builds two query contexts (DbGetApi for data and MgmtDbGetApi for
 * management) and the DbSetApi update client, authenticates them, and loads AddressBookList; if
 * that query fails, the instance switches to the legacy column set. Import has two steps:
 * AnalyzeCsv parses the file into ListImportCSV, then enumerating CSVImport checks each record
 * with CheckCSVData and sends it through ImportCsv, with retries. Export also has two steps:
 * GetExportData fills ListExportCSV with hierarchies in depth-first order followed by paged
 * addresses, then enumerating CSVExport writes them. Drop calls DropAddressHierarchy for the
 * maintenance book's ID, with retries, and LegacyInterface and addressbookcoulmn shape the columns
 * on every path.
 */
using System;
using System.Collections.Generic;
using System.Data.Services.Client;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using DrameVia.HABDataServiceReference;
using DrameVia.OnlineManagementServiceReference;
using Microsoft.VisualBasic.FileIO;
using ErrorCodeValue = HABOnlineClientAuth.MaintenanceDataServices.ErrorCodeValue;
using ResultInfo = HABOnlineClientAuth.MaintenanceDataServices.ResultInfo;

namespace DrameVia
{
    /// <summary>
    /// HABCsvIOクラス
    /// </summary>
    public class HABCsvIo
    {
        /// <summary>
        /// データ取得用API
        /// </summary>
        private Entities DbGetApi;

        /// <summary>
        /// 管理者情報取得用API
        /// </summary>
        private MgmtEntities MgmtDbGetApi;

        /// <summary>
        /// データ更新用API
        /// </summary>
        private HabOnlineMainteApp DbSetApi;

        /// <summary>
        /// ヘッダー付きCSV方式　CSVヘッダー情報（操作種別:登録）
        /// </summary>
        protected const string OPERATE_INSERT	= "add";

        /// <summary>
        /// ヘッダー付きCSV方式　CSVヘッダー情報（操作種別:変更）
        /// </summary>
        protected const string OPERATE_UPDATE	= "update";

        /// <summary>
        /// ヘッダー付きCSV方式　CSVヘッダー情報（操作種別:削除）
        /// </summary>
        protected const string OPERATE_DELETE	= "remove";

        /// <summary>
        /// ヘッダー付きCSV方式　CSVヘッダー情報（ヘッダー）
        /// </summary>
        protected const string OPERATE_HEAD__	= "operator";

        /// <summary>
        /// ヘッダー付きCSV方式　CSVヘッダー情報（オブジェクト種別:その他）
        /// </summary>
        protected const string OPERATE_OTHERS	= "others";

        /// <summary>
        /// ヘッダー付きCSV方式　CSVヘッダー情報（オブジェクト種別:アドレス）
        /// </summary>
        protected const string OBJECT_ADDRESS	= "address";

        /// <summary>
        /// ヘッダー付きCSV方式　CSVヘッダー情報（オブジェクト種別:部署）
        /// </summary>
        protected const string OBJECT_HIERARCHY = "hierarchy";

        /// <summary>
        /// 階層パスの区切り文字（円記号）
        /// </summary>
        private const char SEPARATOR_YEN = '\\';

        /// <summary>
        /// 階層パスの区切り文字（スラッシュ）
        /// </summary>
        private const char SEPARATOR_SLASH = '/';

        /// <summary>
        /// 取得した部署情報
        /// </summary>
        private List<Hierarchies> ListHierarchies;

        /// <summary>
        /// 取得したアドレス情報
        /// </summary>
        private List<Addresses> ListAddresses;

        /// <summary>
        /// DB上に存在するアドレスの件数
        /// </summary>
        private int ListAddressesCount;

        /// <summary>
        /// DB上に存在する部署の件数
        /// </summary>
        private int ListHierarchiesCount;

        /// <summary>
        /// ログ出力
        /// </summary>
        private HABCSVLog CSVLog;

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (CSVインポートを開始しました。)
        /// </summary>
        protected const string ANALYZE_IMP01	= "CSVインポートを開始しました。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (CSVファイルの読み込みを開始します。)
        /// </summary>
        protected const string ANALYZE_IMP02	= "CSVファイルの読み込みを開始します。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (CSVファイルの読み込みが完了しました。)
        /// </summary>
        protected const string ANALYZE_IMP03	= "CSVファイルの読み込みが完了しました。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (データベースへの更新を開始します。)
        /// </summary>
        protected const string ANALYZE_IMP04	= "データベースへの更新を開始します。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (CSVインポートが完了しました。)
        /// </summary>
        protected const string ANALYZE_IMP05	= "CSVインポートが完了しました。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (パスワードの再登録が必要です。)
        /// </summary>
        protected const string ANALYZE_IMP06	= "高度なセキュリティを使用するには、ユーザーのパスワードを再登録して頂く必要があります。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (CSVエクスポートを開始しました。)
        /// </summary>
        protected const string ANALYZE_EXP01	= "CSVエクスポートを開始しました。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (データベースのデータ取得を開始します。)
        /// </summary>
        protected const string ANALYZE_EXP02	= "データベースのデータ取得を開始します。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (データベースのデータ取得が完了しました。)
        /// </summary>
        protected const string ANALYZE_EXP03	= "データベースのデータ取得が完了しました。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (CSVファイルへの出力を開始します。)
        /// </summary>
        protected const string ANALYZE_EXP04	= "CSVファイルへの出力を開始します。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (CSVエクスポートが完了しました。)
        /// </summary>
        protected const string ANALYZE_EXP05	= "CSVエクスポートが完了しました。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (アドレス帳に紐づくアドレス情報・階層情報の削除を開始します。)
        /// </summary>
        protected const string ANALYZE_DRP01	= "アドレス帳に紐づくアドレス・階層データの削除を開始します。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (アドレス帳に紐づくアドレス情報・階層情報の削除が完了しました。)
        /// </summary>
        protected const string ANALYZE_DRP02	= "アドレス帳に紐づくアドレス・階層データの削除が完了しました。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (処理が中断されました。)
        /// </summary>
        protected const string ANALYZE_MSG01	= "処理が中断されました。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (処理を中断します。)
        /// </summary>
        protected const string ANALYZE_MSG02	= "処理を中断します。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (データベースのデータ取得中にエラーが発生しました。)
        /// </summary>
        protected const string ANALYZE_ERR01	= "データベースのデータ取得中にエラーが発生しました。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (ParentHierarchyPathに該当する部署の取得中にエラーが発生しました。)
        /// </summary>
        protected const string ANALYZE_ERR02	= "ParentHierarchyPathに該当する部署の取得中にエラーが発生しました。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (UpdateParentHierarcyIdに該当する部署の取得中にエラーが発生しました。)
        /// </summary>
        protected const string ANALYZE_ERR03	= "UpdateParentHierarcyIdに該当する部署の取得中にエラーが発生しました。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (が正しく指定されていません。)
        /// </summary>
        protected const string ANALYZE_ERR04	= "が正しく指定されていません。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (指定されたデータが既に存在します。)
        /// </summary>
        protected const string ANALYZE_ERR05	= "指定されたデータが既に存在します。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (指定されたデータが存在しません。)
        /// </summary>
        protected const string ANALYZE_ERR06	= "指定されたデータが存在しません。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (Operatorが正しく設定されていません。)
        /// </summary>
        protected const string ANALYZE_ERR07	= "Operatorが正しく設定されていません。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (データベースのデータ更新にエラーが発生しました。)
        /// </summary>
        protected const string ANALYZE_ERR08	= "データベースのデータ更新にエラーが発生しました。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (指定されたファイルが存在しません。)
        /// </summary>
        protected const string ANALYZE_ERR09 = "指定されたファイルが存在しません。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (ClassObjectが正しく指定されていません。)
        /// </summary>
        protected const string ANALYZE_ERR10 = "ClassObjectが正しく指定されていません。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (は管理者に設定されていません。)
        /// </summary>
        protected const string ANALYZE_ERR11 = "は管理者に設定されていません。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (CSVデータの項目数が正しくありません。)
        /// </summary>
        protected const string ANALYZE_ERR12	= "CSVデータの項目数が正しくありません。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (の桁数が設定値を超えています。)
        /// </summary>
        protected const string ANALYZE_ERR13	= "の桁数が設定値を超えています。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (が指定されていません。)
        /// </summary>
        protected const string ANALYZE_ERR14	= "が指定されていません。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (該当する部署を取得中にエラーが発生しました。)
        /// </summary>
        protected const string ANALYZE_ERR15	= "該当する部署を取得中にエラーが発生しました。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (該当するアドレスを取得中にエラーが発生しました。)
        /// </summary>
        protected const string ANALYZE_ERR16	= "該当するアドレスを取得中にエラーが発生しました。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (指定されたパスに該当する部署が存在しません。)
        /// </summary>
        protected const string ANALYZE_ERR17	= "指定されたパスに該当する部署が存在しません。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (所属部署の取得時にエラーが発生しました。)
        /// </summary>
        protected const string ANALYZE_ERR18 = "所属部署の取得時にエラーが発生しました。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (AddressBookCodeに該当するアドレス帳の取得中にエラーが発生しました。)
        /// </summary>
        protected const string ANALYZE_ERR19 = "AddressBookCodeに該当するアドレス帳の取得中にエラーが発生しました。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (アドレス帳コードを指定できません。)
        /// </summary>
        protected const string ANALYZE_ERR20 = "アドレス帳コードを指定できません。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (アドレス帳コードがCSVデータとコマンドライン引数の両方で指定されています)
        /// </summary>
        protected const string ANALYZE_ERR21 = "アドレス帳コードがCSVデータとコマンドライン引数の両方で指定されています。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (AddressBookCodeに該当するアドレス帳が存在しません)
        /// </summary>
        protected const string ANALYZE_ERR22 = "AddressBookCodeに該当するアドレス帳が存在しません。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (データベースのデータ更新に失敗しました。リトライを行います。)
        /// </summary>
        protected const string ANALYZE_ERR23 = "データベースのデータ更新に失敗しました。リトライを行います。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (アドレス帳Noの取得中にエラーが発生しました)
        /// </summary>
        protected const string ANALYZE_ERR24 = "アドレス帳Noの取得中にエラーが発生しました。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (残留データとしてデータを追加することはできません)
        /// </summary>
        protected const string ANALYZE_ERR25 = "残留データとしてデータを追加することはできません。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (残留データとしてデータを更新することはできません)
        /// </summary>
        protected const string ANALYZE_ERR26 = "残留データとしてデータを更新することはできません。";

        /// <summary>
        /// ANKETO・HABセットアップツール
        /// (認証に失敗しました)
        /// </summary>
        protected const string ANALYZE_ERR32 = "認証に失敗しました。ユーザーID／パスワードを確認してください。";

        /// <summary>
        /// 処理結果　CSVインポート
        /// </summary>
        public enum ResultImport : int
        {
            /// <summary>
            /// 正常
            /// </summary>
            SUCCESS = 0,

            /// <summary>
            /// 予期せぬエラー
            /// </summary>
            FAILED,

            /// <summary>
            /// OBJECT UNKNOWN Apiのパス要素のクラスオブジェクトが不正
            /// </summary>
            OBJECT_UNKNOWN,

            /// <summary>
            /// OPERATE UNKNOWN Apiのオペレーターが不正
            /// </summary>
            OPERATE_UNKNOWN,

            /// <summary>
            /// CSVDATA ERR CSVデータ不正エラー（「CSVを確認してください。」を追加）
            /// </summary>
            CSVDATA_ERR,

            /// <summary>
            /// VALIDATE NG 入力チェックエラー（「CSVを確認してください。」を追加）
            /// </summary>
            VALIDATE_NG,

            /// <summary>
            /// DATABASE ERR Db取得時・更新時エラー（「再度実行してください。」を追加）
            /// </summary>
            DATABASE_ERR
        };

        /// <summary>
        /// リトライ実行回数
        /// </summary>
        private int RetryCount;

        /// <summary>
        /// リトライ実行間隔
        /// </summary>
        private int RetryInterval;

        /// <summary>
        /// アドレス帳のコード
        /// メンテナンス実施対象となるアドレス帳のコード
        /// </summary>
        private string mainte_addressbookcode;

        /// <summary>
        /// アドレス帳のID
        /// メンテナンス実施対象となるアドレス帳のID
        /// </summary>
        private int    mainte_addressbookid;

        /// <summary>
        /// 旧バージョンのCSVヘッダー
        /// </summary>
        private List<string>        OldCsvColumn;

        /// <summary>
        /// CSVインポート時に取り込んだCSVファイルを格納する
        /// </summary>
        private List<CSVRecord>     ListImportCSV;
        
        /// <summary>
        /// CSVインポートの処理の中断状態
        /// </summary>
        private bool                ImpCancel;

        /// <summary>
        /// エクスポートで出力するCSVデータを格納する
        /// </summary>
        private List<CSVRecord>     ListExportCSV;

        /// <summary>
        /// エクスポートの処理の中断状態
        /// </summary>
        private bool                ExpCancel;

        /// <summary>
        /// アドレス帳情報を取得する
        /// </summary>
        public List<AddressBooks> AddressBookList { get; set; }

        /// <summary>
        /// CSVインポート実行モード（0：省略　1：登録　2：プレビュー）
        /// </summary>
        public int ImpExpMode { get; set; }

        /// <summary>
        /// アドレス帳コードの指定有無
        /// </summary>
        public bool CommandSelctAddressBook { get; set; }

        /// <summary>
        /// 全アドレス帳を対象とするかどうか
        /// </summary>
        public bool AllAddressBook { get; set; }

        /// <summary>
        /// CSVの文字列コードを取得
        /// </summary>
        protected readonly Encoding ENCODING_READ = Encoding.GetEncoding("Shift-JIS");

        /// <summary>
        /// サービスアドレス
        /// </summary>
        private string AppServiceURL;

        /// <summary>
        /// 認証クッキー
        /// </summary>
        private string AppCookie;

        /// <summary>
        /// 認証時のアプリタイプ
        /// </summary>
        private int AuthenticationType;

        /// <summary>
        /// System.Net.Proxyを使用する
        /// </summary>
        private bool AppProxyuse;

        /// <summary>
        /// Proxy設定を手動で行う
        /// </summary>
        private bool AppProxymanual;

        /// <summary>
        /// プロキシアドレス
        /// </summary>
        private string AppProxyaddress = "";

        /// <summary>
        /// プロキシポート番号
        /// </summary>
        private int AppProxyport;

        /// <summary>
        /// プロキシ認証ID
        /// </summary>
        private string AppProxyuid = "";

        /// <summary>
        /// プロキシ認証パスワード
        /// </summary>
        private string AppProxypwd = "";

        /// <summary>
        /// プロキシ認証方式
        /// </summary>
        private int AppProxyatuthtype = 2;

        /// <summary>
        /// ユーザー名
        /// </summary>
        private string AppUserName = "";

        /// <summary>
        /// パスワード
        /// </summary>
        private string AppPassword = "";

        /// <summary>
        /// ドメイン名
        /// </summary>
        private string AppDomainName = "";

        /// <summary>
        /// レガシーインターフェイスを使用するかどうか
        /// </summary>                                       
        private bool LegacyInterface = false;

        /// <summary>
        /// CSVの文字列コードを取得
        /// </summary>
        protected readonly Encoding ENCODING_WRITE = Encoding.GetEncoding("Unicode");

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">接続するABシリーズのタイプ</param>
        /// <param name="url">ABシリーズへのURI情報</param>
        /// <param name="uid">認証にて使用するABシリーズログインID</param>
        /// <param name="pass">認証にて使用するABシリーズパスワード</param>
        /// <param name="log">ログファイルの出力先</param>
        /// <param name="retrycount">リトライ実行回数</param>
        /// <param name="retryintaerval">リトライ実行間隔</param>
        /// <param name="select_addrescode">指定アドレス帳コード(部分)</param>
        public HABCsvIo(
            string type = "", string url = "", string uid = "", string pass = "", string log = "", int authtype = 1,
                bool proxyuse = false, bool proxymanual = false, string proxyaddress = "", int proxyport = 0, string proxyuid = "",
                string proxypwd = "", int proxyatuthtype = 2, int retrycount = 0, int retryintaerval = 0, string select_addrescode = "")
        {
            // Stored first so that it is set on every path, including the early return below for
            // an empty URL.
            mainte_addressbookcode = select_addrescode;

            // With an empty URL the constructor returns here without creating the log, the query
            // contexts or the update client, and LegacyInterface keeps false, so only members that
            // touch none of them can run on such an instance.
            if (url == string.Empty)
            {
                return;
            }

            // apikey stays empty unless the forms sign-in for authtype 1 below succeeds; it then
            // becomes AppCookie, which CSVImport and Drop hand to DbSetApi before every request.
            string apikey = string.Empty;
            // The log is created before any network call, so the password warning returned by
            // Signin below can be written to the file named by the log argument.
            CSVLog = new HABCSVLog(log);

            // This read-side context for HABDataService.svc is queried by GetExportData,
            // GetExportAddressData and GetAddressBooksList; every proxy setting is copied in, so
            // it reaches the server the same way as the other two clients.
            DbGetApi = new Entities(new Uri(url + "/HABDataService.svc"))
            {
                ServiceUri = url,
                MainteAuthType = authtype,
                ProxyUse = proxyuse,
                ProxyManual = proxymanual,
                ProxyCredentialType = proxyatuthtype,
                ProxyAddress = proxyaddress,
                ProxyPort = proxyport,
                ProxyUID = proxyuid,
                ProxyPWD = proxypwd,
            };

            // This management context for OnlineManagementService.svc serves only GetServicesSV;
            // its count of ServiceType 1 entries decides whether address management is available,
            // here, in CSVImport and in GetExportData.
            MgmtDbGetApi = new MgmtEntities(new Uri(url + "/OnlineManagementService.svc"))
            {
                ServiceUri = url,
                MainteAuthType = authtype,
                ProxyUse = proxyuse,
                ProxyManual = proxymanual,
                ProxyCredentialType = proxyatuthtype,
                ProxyAddress = proxyaddress,
                ProxyPort = proxyport,
                ProxyUID = proxyuid,
                ProxyPWD = proxypwd
            };

            // userName is the bare account name that IsAdmin checks, while loginName and
            // loginPassword are what the clients authenticate with; for integrated authentication
            // with an empty uid, loginName stays empty and the default credentials are used
            // further down.
            string userName = string.Empty;
            string loginName = string.Empty;
            string loginPassword = string.Empty;

            // authtype 1 is the forms path: the same uid and password go to both query contexts
            // and, below, to Signin; any other value is handled as integrated authentication.
            if (authtype == 1)
            {

                userName = uid;
                loginName = uid;
                loginPassword = pass;

                DbGetApi.UserName = uid;
                DbGetApi.Password = pass;
                MgmtDbGetApi.UserName = uid;
                MgmtDbGetApi.Password = pass;
            }
            else
            {
                //統合認証
                //・uidがnullだったら、Environment.UserName
                //・uidが\を含んでいたら、\の右側を取る
                //・uidがドメイン込みの@があったら@の左側を取る
                if (string.IsNullOrEmpty(uid))
                {
                    // With no uid given, the current user's name is used only for the admin check;
                    // loginName stays empty, so the query contexts get
                    // CredentialCache.DefaultCredentials further down.
                    uid = System.Environment.UserName;
                    userName = uid;
                }
                else
                {
                    if (uid.Contains(@"\"))
                    {
                        userName = uid.Split('\\')[1];
                    }
                    else if (uid.Contains(@"@"))
                    {
                        userName = uid.Split('@')[0];
                    }

                    // The full uid, domain part included, is kept as the login name for the update
                    // client and for the explicit credentials built below.
                    loginName = uid;
                    loginPassword = pass;
                }
            }

            // The update client gets the maintenance service URL, the proxy settings and the login
            // name and password; the last argument, the domain, is passed as empty in this
            // constructor.
            DbSetApi = new HabOnlineMainteApp(url + "/HABDataMainteService.svc", authtype, proxyuse, proxymanual, proxyaddress, proxyport, proxyuid,
                proxypwd, proxyatuthtype, loginName, loginPassword, "");

            if (authtype == 1)
            {
                // A Signin result of 0 means the credentials were refused and stops construction
                // with ANALYZE_ERR32; a result of 2 still continues but logs that the password
                // must be registered again; any other value continues silently.
                var loginresult = DbSetApi.Signin(loginName, loginPassword);

                if (loginresult == 0)
                {
                    throw new Exception(ANALYZE_ERR32);
                }

                if (loginresult == 2)
                {
                    CSVLog.LogOutput(ANALYZE_IMP06);
                }

                // The session cookie from Signin is copied into both query contexts, so reads use
                // the same session as updates, and it is kept in AppCookie for the SetCookie calls
                // made before each update.
                apikey = DbSetApi.Cookie;

                DbGetApi.Cookie = apikey;
                MgmtDbGetApi.Cookie = apikey;
            }

            // For integrated authentication the query contexts send the process's default
            // credentials when no login name is known, and otherwise an explicit
            // NetworkCredential; AppUserName and AppPassword are recorded only in the explicit
            // case and are later passed to CreateWebRequest.
            if (DbGetApi.MainteAuthType != 1)
            {
                if (string.IsNullOrEmpty(loginName))
                {
                    DbGetApi.Credentials = CredentialCache.DefaultCredentials;
                    MgmtDbGetApi.Credentials = CredentialCache.DefaultCredentials;
                }
                else
                {
                    DbGetApi.Credentials = new NetworkCredential(loginName, loginPassword);
                    MgmtDbGetApi.Credentials = new NetworkCredential(loginName, loginPassword);
                    this.AppUserName = loginName;
                    this.AppPassword = loginPassword;
                }
            }

            // 管理者権限かどうかをチェック
            if (!DbSetApi.IsAdmin(userName))
            {
                //管理者権限が無い場合は例外を発生させる
                throw new Exception(uid + "は管理者に設定されていません。");
            }

            //指定したアドレス帳が有効か確認する
            if (select_addrescode != "")
            {
                // Counts the GetServicesSV entries whose ServiceType is 1; a count of zero rejects
                // any given code with ANALYZE_ERR20, and the code itself is matched against
                // AddressBookList later by GetAddressBookId.
                var addres_count = MgmtDbGetApi.CreateQuery<Services>("/GetServicesSV").AddQueryOption("serviceType", "'0'").AddQueryOption("isMaintenance", "'1'").Where(s => s.ServiceType == 1).Count();

                if (addres_count == 0)
                {
                    throw new Exception(ANALYZE_ERR20);
                }
            }

            // 動作環境設定情報
            this.AppServiceURL = url + "/HABDataMainteService.svc";
            // The connection settings are kept so that CSVImport and Drop can call
            // CreateWebRequest on DbSetApi again before each attempt.
            this.AuthenticationType = authtype;
            this.AppProxyuse = proxyuse;
            this.AppProxymanual = proxymanual;
            this.AppProxyaddress = proxyaddress;
            this.AppProxyport = proxyport;
            this.AppProxyuid = proxyuid;
            this.AppProxypwd = proxypwd;
            this.AppProxyatuthtype = proxyatuthtype;

            // This is empty for integrated authentication, because apikey is filled only in the
            // Signin branch.
            this.AppCookie = apikey;

            // RetryCount is the number of extra attempts after the first one, and RetryInterval
            // goes to Thread.Sleep, so it is in milliseconds; with the defaults 0 and 0, every
            // record and every drop is tried once.
            this.RetryCount = retrycount;
            this.RetryInterval = retryintaerval;


            // 旧の場合、アドレス帳・管理者など新Ver.のデータはなし
            if (!GetAddressBooksList())
            {
                // A DataServiceQueryException from the address-book query marks the server as
                // legacy; from then on the headers, parsing and export leave out AddressBookCode
                // and UserItem01–UserItem15, and the export queries use the operations without
                // "Ex".
                LegacyInterface = true;
                return;
            }
            // Set explicitly, so the instance is non-legacy whenever the address-book list was
            // read.
            LegacyInterface = false;
        }

        /// <summary>
        /// コンストラクタ　GUI用
        /// </summary>
        /// <param name="username">ユーザー名</param>
        /// <param name="password">パスワード</param>
        /// <param name="domain">ドメイン</param>
        /// <param name="select_adressbookcode">保守対象アドレス帳コード</param>
        /// <param name="select_addressbookid">保守対象アドレス帳ID</param>
        /// <param name="retrycount">リトライ実行回数</param>
        /// <param name="retryintaerval">リトライ実行間隔</param>
        /// <param name="oldVersion">レガシーインターフェイスを使うか</param>
        public HABCsvIo(string username, string password, string domain, string select_adressbookcode, 
            int select_addressbookid, int retrycount = 0, int retryintaerval = 0, bool oldVersion = false)
        {
            LegacyInterface = oldVersion;

            string apikey = string.Empty;

            // Here both the code and the ID come from the caller; Drop, and GetExportData when it
            // filters by one book, still resolve the ID from the code again and overwrite this
            // value.
            mainte_addressbookcode = select_adressbookcode;
            mainte_addressbookid = select_addressbookid;

            // The service URL, authentication type, proxy settings and cookie all come from the
            // saved client configuration; only the user, password, domain and book selection come
            // from the arguments.
            ClientConfigration config = new HabConfigrationManager().LoadClientConfigration();

            // The saved cookie is reused as the session, with no new sign-in; it is also handed to
            // all three clients below when the configured type is 1.
            apikey = config.Cookie;

            // OverwriteChanges makes entities that are queried again take the server's values
            // instead of those already tracked by this context, so repeated exports in one session
            // see current data.
            DbGetApi = new Entities(new Uri(config.ServiceUrl + "/HABDataService.svc"))
            {
                MergeOption = System.Data.Services.Client.MergeOption.OverwriteChanges,
                MainteAuthType = config.AuthenticationType,
                ProxyUse = config.ProxyUse,
                ProxyManual = config.ProxyManual,
                ProxyCredentialType = config.ProxyCredentialType,
                ProxyAddress = config.ProxyAddress,
                ProxyPort = config.ProxyPort,
                ProxyUID = config.ProxyUID,
                ProxyPWD = config.ProxyPWD,
                ProxyUserName = username,
                ProxyPassword = password,
                ProxyDomain = domain
            };

            MgmtDbGetApi = new MgmtEntities(new Uri(config.ServiceUrl + "/OnlineManagementService.svc"))
            {
                MergeOption = System.Data.Services.Client.MergeOption.OverwriteChanges,
                MainteAuthType = config.AuthenticationType,
                ProxyUse = config.ProxyUse,
                ProxyManual = config.ProxyManual,
                ProxyCredentialType = config.ProxyCredentialType,
                ProxyAddress = config.ProxyAddress,
                ProxyPort = config.ProxyPort,
                ProxyUID = config.ProxyUID,
                ProxyPWD = config.ProxyPWD,
                ProxyUserName = username,
                ProxyPassword = password,
                ProxyDomain = domain
            };

            // An empty user name falls back to the process's default credentials; otherwise an
            // explicit NetworkCredential is built, and unlike the command-line constructor this
            // happens for every authentication type.
            if (string.IsNullOrEmpty(username))
            {
                DbGetApi.Credentials = CredentialCache.DefaultCredentials;
                MgmtDbGetApi.Credentials = CredentialCache.DefaultCredentials;
            }
            else
            {
                DbGetApi.Credentials = new NetworkCredential(username, password);
                MgmtDbGetApi.Credentials = new NetworkCredential(username, password);
            }

            // The domain argument reaches only the update client and the proxy fields of the query
            // contexts; the query credentials above are built from the user name and password
            // alone.
            DbSetApi = new HabOnlineMainteApp(config.ServiceUrl + "/HABDataMainteService.svc", config.AuthenticationType, config.ProxyUse, config.ProxyManual,
                config.ProxyAddress, config.ProxyPort, config.ProxyUID, config.ProxyPWD, config.ProxyCredentialType, username, password, domain);

            // For forms authentication (type 1) all three clients share the configured cookie;
            // this constructor calls neither Signin nor IsAdmin.
            if (config.AuthenticationType == 1)
            {
                DbGetApi.Cookie = config.Cookie;
                MgmtDbGetApi.Cookie = config.Cookie;
                DbSetApi.SetCookie(config.Cookie);
            }

            // The log is created without a path here, unlike the command-line constructor, which
            // passes its log argument.
            CSVLog = new HABCSVLog();
            AppServiceURL = config.ServiceUrl + "/HABDataMainteService.svc";

            AuthenticationType = config.AuthenticationType;
            AppCookie = apikey;
            AppProxyuse = config.ProxyUse;
            AppProxymanual = config.ProxyManual;
            AppProxyaddress = config.ProxyAddress;
            AppProxyport = config.ProxyPort;
            AppProxyuid = config.ProxyUID;
            AppProxypwd = config.ProxyPWD;
            AppProxyatuthtype = config.ProxyCredentialType;
            AppUserName = username;
            AppPassword = password;
            AppDomainName = domain;
            RetryCount = retrycount;
            RetryInterval = retryintaerval;

            // As in the other constructor, the outcome of the address-book query decides
            // LegacyInterface in the end, replacing the oldVersion value set at the start.
            if (!GetAddressBooksList())
            {
                LegacyInterface = true;
                return;
            }
            LegacyInterface = false;
        }

        /// <summary>
        /// CSVファイルを解析する
        /// </summary>
        /// <param name="filePath">CSVファイルパス</param>
        public virtual void AnalyzeCsv(string filePath)
        {
            // Reads a Shift-JIS CSV into ListImportCSV. Blank lines and "operator" header rows are
            // skipped but still counted, so Index matches the physical line number shown in log
            // messages.
            CSVLog.LogOutput(ANALYZE_IMP02);

            // A missing file is logged and thrown before ListImportCSV is replaced, so the records
            // from any earlier parse are still there when the file is absent.
            if (File.Exists(filePath) == false)
            {
                CSVLog.LogOutput(ANALYZE_ERR09);
                throw new Exception(ANALYZE_ERR09);
            }

            //ListImportCSVのインスタンス生成
            ListImportCSV = new List<CSVRecord>();
            // Whether the file has an AddressBookCode column is decided anew for each file.
            addressbookcoulmn = false;

            //行数をカウントしている
            int RowCount = 0;

            // TextFieldParser splits on commas and honours quoted fields, including quoted commas
            // and line breaks; the bytes are decoded with ENCODING_READ, which is Shift-JIS.
            using (TextFieldParser tfp = new TextFieldParser(filePath, ENCODING_READ))
            {
                tfp.TextFieldType = FieldType.Delimited;
                tfp.SetDelimiters(new string[] { "," });
                // セルの終端にcrlfが含まれる場合は、クォートした文字とする
                tfp.HasFieldsEnclosedInQuotes = true;
                // セル値向けのトリムは行わない(セル値の前後に付いているスペースは原則削除しない)
                tfp.TrimWhiteSpace = false;

                // Fields are mapped by position to this fixed list, which has 39 columns, or 23
                // under the legacy interface; a header row in the file does not reorder them.
                List<string> headerList = GetDefaultHeaderValue();

                while (!tfp.EndOfData)
                {
                    var fields = tfp.ReadFields();
                    // RowCount counts the records returned by ReadFields, so a record whose quoted
                    // field spans two physical lines advances it by one.
                    RowCount++;
                    // A blank line is skipped; a row with any other Operator is kept, so that it is
                    // reported as a rejected row.
                    if (fields.Length == 0)
                    {
                        continue;
                    }

                    // Any row whose first field equals "operator", ignoring case, is treated as a
                    // header and is never imported, wherever it appears in the file.
                    if (string.Compare(fields[0], OPERATE_HEAD__, true) == 0)
                    {
                        // ヘッダー情報が取得済みの場合は、取得処理を行わない
                        if (headerList == null)
                        {
                            headerList = new List<string>(fields);
                        }
                    }
                    else
                    {
                        // CSVレコードのデータを編集し、CSVを格納したリストに追加する
                        CSVRecord Csv_record = new CSVRecord();
                        // Index is the record number that prefixes, as "N行目", every per-record log
                        // line written by ImportCsv and CSVImport.
                        Csv_record.Index = RowCount;
                        // Fields beyond the header length are dropped; a short row leaves the
                        // CSVRecord properties for its missing columns unassigned.
                        for (int i = 0; i < fields.Length; i++)
                        {
                            // ヘッダーにないデータは使用しない
                            if (i >= headerList.Count)
                            {
                                break;
                            }

                            // 使用されないデータ数が超えていて、古いCsvの場合
                            if (fields.Length < headerList.Count && !LegacyInterface)
                            {
                                OldCsvColumn = this.GetOldHeader();
                                //カラムにaddressbookcodeが入っている場合（CSVのみの新Csv）
                                if (fields.Length > OldCsvColumn.Count)
                                {
                                    //1.1.1用に更新
                                    headerList = GetImportExportHeader();
                                    if (fields.Length != headerList.Count)
                                    {
                                        // エラー
                                        break;
                                    }
                                }
                            }

                            var v_csv = fields[i];
                            // Header names are lower-cased before matching, which is why every
                            // case label is lower-case; OPERATE_HEAD__ and OBJECT_ADDRESS also
                            // serve as the column names "operator" and "address".
                            switch (headerList[i].ToLower())
                            {
                                case OPERATE_HEAD__:
                                    // Operator and ClassObject are lower-cased so that
                                    // CheckCSVData can compare them with the lower-case constants;
                                    // "Add" and "ADD" both become "add".
                                    Csv_record.Operator = v_csv.ToLower();
                                    break;
                                case "classobject":
                                    Csv_record.ClassObject = v_csv.ToLower();
                                    break;
                                case "displayname":
                                    Csv_record.DisplayName = v_csv;
                                    break;
                                case "displaynamekana":
                                    Csv_record.DisplayNameKana = v_csv;
                                    break;
                                case "priority":
                                    Csv_record.Priority = v_csv;
                                    break;
                                case "parenthierarchypath":
                                    Csv_record.ParentHierarchyPath = v_csv;
                                    break;
                                case OBJECT_ADDRESS:
                                    // Address and UpdateAddress are the only values that are
                                    // trimmed; every other cell keeps its leading and trailing
                                    // spaces.
                                    Csv_record.Address = v_csv.Trim();
                                    break;
                                case "sn":
                                    Csv_record.Sn = v_csv;
                                    break;
                                case "givenname":
                                    Csv_record.GivenName = v_csv;
                                    break;
                                case "snkana":
                                    Csv_record.SnKana = v_csv;
                                    break;
                                case "givennamekana":
                                    Csv_record.GivenNameKana = v_csv;
                                    break;
                                case "mailnickname":
                                    Csv_record.MailNickname = v_csv;
                                    break;
                                case "title":
                                    Csv_record.Title = v_csv;
                                    break;
                                case "department":
                                    Csv_record.Department = v_csv;
                                    break;
                                case "company":
                                    Csv_record.Company = v_csv;
                                    break;
                                case "physicaldeliveryofficename":
                                    Csv_record.PhysicalDeliveryOfficeName = v_csv;
                                    break;
                                case "l":
                                    Csv_record.L = v_csv;
                                    break;
                                case "telephonenumber":
                                    Csv_record.TelephoneNumber = v_csv;
                                    break;
                                case "addresstype":
                                    Csv_record.AddressType = v_csv;
                                    break;
                                case "description":
                                    Csv_record.Description = v_csv;
                                    break;
                                case "updatedisplayname":
                                    Csv_record.UpdateDisplayName = v_csv;
                                    break;
                                case "updateaddress":
                                    Csv_record.UpdateAddress = v_csv.Trim();
                                    break;
                                case "updateparenthierarchypath":
                                    Csv_record.UpdateParentHierarchyPath = v_csv;
                                    break;
                                case "addressbookcode":
                                    // Under the legacy interface the code is not stored, although
                                    // the flag below is still set.
                                    if (!LegacyInterface)
                                    {
                                        Csv_record.AddressBookCode = v_csv;
                                    }

                                    // This flag is reset for each file, so once any row of it has
                                    // an AddressBookCode column every later row and later
                                    // validation treats the code as supplied by the CSV.
                                    addressbookcoulmn = true;
                                    break;
                                case "useritem01":
                                    // This continue moves on to the next field of the for loop,
                                    // not just out of the switch, so under the legacy interface
                                    // the UserItem columns are ignored.
                                    if (LegacyInterface)
                                    {
                                        continue;
                                    }

                                    Csv_record.UserItem01 = v_csv;
                                    break;
                                case "useritem02":
                                    if (LegacyInterface)
                                    {
                                        continue;
                                    }

                                    Csv_record.UserItem02 = v_csv;
                                    break;
                                case "useritem03":
                                    if (LegacyInterface)
                                    {
                                        continue;
                                    }

                                    Csv_record.UserItem03 = v_csv;
                                    break;
                                case "useritem04":
                                    if (LegacyInterface)
                                    {
                                        continue;
                                    }

                                    Csv_record.UserItem04 = v_csv;
                                    break;
                                case "useritem05":
                                    if (LegacyInterface)
                                    {
                                        continue;
                                    }

                                    Csv_record.UserItem05 = v_csv;
                                    break;
                                case "useritem06":
                                    if (LegacyInterface)
                                    {
                                        continue;
                                    }

                                    Csv_record.UserItem06 = v_csv;
                                    break;
                                case "useritem07":
                                    if (LegacyInterface)
                                    {
                                        continue;
                                    }

                                    Csv_record.UserItem07 = v_csv;
                                    break;
                                case "useritem08":
                                    if (LegacyInterface)
                                    {
                                        continue;
                                    }

                                    Csv_record.UserItem08 = v_csv;
                                    break;
                                case "useritem09":
                                    if (LegacyInterface)
                                    {
                                        continue;
                                    }

                                    Csv_record.UserItem09 = v_csv;
                                    break;
                                case "useritem10":
                                    if (LegacyInterface)
                                    {
                                        continue;
                                    }

                                    Csv_record.UserItem10 = v_csv;
                                    break;
                                case "useritem11":
                                    if (LegacyInterface)
                                    {
                                        continue;
                                    }

                                    Csv_record.UserItem11 = v_csv;
                                    break;
                                case "useritem12":
                                    if (LegacyInterface)
                                    {
                                        continue;
                                    }

                                    Csv_record.UserItem12 = v_csv;
                                    break;
                                case "useritem13":
                                    if (LegacyInterface)
                                    {
                                        continue;
                                    }

                                    Csv_record.UserItem13 = v_csv;
                                    break;
                                case "useritem14":
                                    if (LegacyInterface)
                                    {
                                        continue;
                                    }
                                    Csv_record.UserItem14 = v_csv;
                                    break;
                                case "useritem15":
                                    if (LegacyInterface)
                                    {
                                        continue;
                                    }

                                    Csv_record.UserItem15 = v_csv;
                                    break;
                                default:
                                    continue;
                            }
                        }

                        // アドレス帳コードがCSVレコード上に指定されていない場合 Commandの指定を読み込む
                        if (addressbookcoulmn == false)
                        {
                            Csv_record.AddressBookCode = this.mainte_addressbookcode;
                        }

                        // Records are kept even when they will fail the checks, because
                        // CheckCSVData runs only during CSVImport; GetImportCount therefore
                        // includes rows that will later be rejected.
                        this.ListImportCSV.Add(Csv_record);
                    }
                }
            }
            CSVLog.LogOutput(ANALYZE_IMP03);
        }

        /// <summary>
        /// CSVインポート
        /// </summary>
        /// <returns>1行ごとの結果情報（true：正常、false：エラー）</returns>
        public virtual IEnumerable<bool> CSVImport()
        {
            // This is an iterator, so nothing below runs until the caller starts enumerating, not
            // even these log lines or the service query; each record is processed only when the
            // caller asks for the next result. The caller must enumerate to the end or dispose the
            // enumerator before the finally block clears ListImportCSV and logs the totals.
            CSVLog.LogOutput(ANALYZE_IMP01);
            CSVLog.LogOutput(ANALYZE_IMP04);

            int SuccessCount = 0;
            int ErrorCount = 0;
            // Reset when enumeration starts, so a cancel requested before the first result is
            // pulled has no effect; an ImportCancel made during enumeration stops the loop at the
            // next record.
            ImpCancel = false;
            bool isServiceExist = false;

            //アドレス管理機能の有無チェック
            var ServicesCount = MgmtDbGetApi.CreateQuery<Services>("/GetServicesSV").AddQueryOption("serviceType", "'0'")
                                                          .AddQueryOption("isMaintenance", "'1'").Where(s => s.ServiceType == 1).Count();

            // isServiceExist is true when at least one ServiceType 1 service is returned; it is
            // queried once per import and passed to SetDbCSVData for every record.
            if (ServicesCount == 0)
            {
                isServiceExist = false;
            }
            else
            {

                isServiceExist = true;
            }


            try
            {
                ///
                /// 読み込んだレコード件数分ループ
                ///
                foreach (var rec in ListImportCSV)
                {
                    // 中断されたら終了する
                    if (ImpCancel)
                    {
                        // yield break still runs the finally block, so the records not reached are
                        // discarded and the totals count only the records processed.
                        yield break;
                    }

                    // retry counts the attempts already made for this record; it is 0 on the first
                    // attempt, which therefore does not sleep.
                    int retry = 0;
                    ResultImport res;

                    do
                    {
                        // スリープする
                        if (retry > 0)
                        {
                            // Waits RetryInterval milliseconds between attempts; the thread
                            // blocks, so the caller's enumeration blocks with it.
                            System.Threading.Thread.Sleep(this.RetryInterval);
                        }

                        // CreateWebRequest and SetCookie are called before every attempt, the
                        // first included, with the connection settings and cookie stored by the
                        // constructor.
                        this.DbSetApi.CreateWebRequest(this.AppServiceURL, this.AuthenticationType, this.AppUserName, 
                            this.AppPassword, this.AppDomainName);
                        this.DbSetApi.SetCookie(this.AppCookie);

                        // retry is passed on so that ImportCsv logs a retry notice on the earlier
                        // attempts and the specific message only on the last one.
                        res = this.ImportCsv(rec, retry, isServiceExist);

                        // Only FAILED and DATABASE_ERR are retried; CSV and validation errors stop
                        // at once. Example: RetryCount 2 allows attempts with retry 0, 1 and 2,
                        // three in all, with two sleeps between them.
                        retry++;
                    }
                    while (retry <= this.RetryCount && (res == ResultImport.FAILED || res == ResultImport.DATABASE_ERR));

                    // One bool is yielded per record: true for SUCCESS, and false for every other
                    // result, which is counted as an error.
                    if (res == ResultImport.SUCCESS)
                    {
                        SuccessCount++;
                        yield return true;
                    }
                    else
                    {
                        // Only FAILED gets a line here, because ImportCsv returns FAILED without
                        // logging; the other results were already logged by ImportCsv, except
                        // OBJECT_UNKNOWN.
                        if (res == ResultImport.FAILED)
                        {
                            CSVLog.LogOutput(rec.Index + "行目 データベースのデータ更新にエラーが発生しました。");
                        }
                        ErrorCount++;
                        yield return false;
                    }
                }
            }
            finally
            {
                // Because the list is cleared here, enumerating the same result again, or calling
                // GetImportCount afterwards, sees zero records until AnalyzeCsv runs again.
                this.ListImportCSV.Clear();
                // Example: 8 successes and 2 failures append "(成功：8件、失敗：2件)" to ANALYZE_IMP05.
                var message = "(成功：" + SuccessCount.ToString() + "件、失敗：" + ErrorCount.ToString() + "件)";
                CSVLog.LogOutput(ANALYZE_IMP05 + message);
            }
        }

        /// <summary>
        /// CSVインポートする件数を取得する
        /// </summary>
        /// <returns>読み込み件数（不正な場合：-1 またはCSVインポートで取り込んだデータの数を返す）</returns>
        public virtual int GetImportCount()
        {
            // -1 means AnalyzeCsv has not yet created the list; after CSVImport finishes the count
            // is 0, because the list is cleared.
            if (this.ListImportCSV == null)
            {
                return -1;
            }
            return this.ListImportCSV.Count;
        }

        /// <summary>
        /// CSVインポートを中断する
        /// </summary>
        public virtual void ImportCancel()
        {
            CSVLog.LogOutput(ANALYZE_MSG01);
            // Only sets the flag; CSVImport checks it before its next record, so the record in
            // progress still completes, retries included.
            this.ImpCancel = true;
        }

        /// <summary>
        /// CSVインポートの中断状態かどうか
        /// </summary>
        /// <returns>チェック結果（true：中断中、false：実行中）</returns>
        public virtual bool IsImportCancel()
        {
            // Reflects the flag as last set; after a cancelled import it stays true until
            // CSVImport is enumerated again.
            return this.ImpCancel;
        }

        /// <summary>
        /// アドレス帳IDに紐づくアドレス帳情報・階層情報を削除する
        /// </summary>
        /// <returns>bool型 true：succes false：failed</returns>
        public virtual bool Drop()
        {
            // 更新リトライカウントの初期化
            int retry = 0;
            // The finally block reads res: true logs completion with the book code, and anything
            // else logs the abort message.
            bool res = false;

            CSVLog.LogOutput(ANALYZE_DRP01);

            // An empty maintenance code resolves to ID 0 and is accepted; an unknown code throws
            // ANALYZE_ERR22 before the try block, so no drop is attempted and the finally block
            // does not run.
            if (!GetAddressBookId(mainte_addressbookcode, ref mainte_addressbookid))
            {
                throw new Exception(ANALYZE_ERR22);
            }

            try
            {
                do
                {
                    // スリープする
                    if (retry > 0)
                    {
                        // From the second attempt on, the loop sleeps RetryInterval milliseconds
                        // and logs ANALYZE_ERR23 before calling again.
                        System.Threading.Thread.Sleep(this.RetryInterval);

                        if (!res)
                        {
                            CSVLog.LogOutput(ANALYZE_ERR23);
                        }
                    }

                    this.DbSetApi.CreateWebRequest(this.AppServiceURL, this.AuthenticationType, this.AppUserName, 
                        this.AppPassword, this.AppDomainName);
                    this.DbSetApi.SetCookie(this.AppCookie);
                    // A false result from DropAddressHierarchy is retried up to RetryCount more
                    // times, while an exception is not retried and goes straight to the catch
                    // block. Example: RetryCount 1 gives at most two calls.
                    res = this.DbSetApi.DropAddressHierarchy(mainte_addressbookid);
                    retry++;

                }
                while ((res == false) && (retry <= this.RetryCount));

                return res;
            }
            catch (Exception ex)
            {
                // The exception is logged with its details and reported as false; the finally
                // block then logs the abort message, because res is still false.
                CSVLog.LogOutput(ANALYZE_ERR08, ex);
                return false;
            }
            finally
            {
                // The finally block runs after the return value is decided, so for every drop that
                // reaches the try block the completion or abort message is the last line logged.
                if (res)
                {
                    var message = "(ADDRESSBOOKCODE：" + this.mainte_addressbookcode + ")";
                    CSVLog.LogOutput(ANALYZE_DRP02 + message);
                }
                else
                {
                    CSVLog.LogOutput(ANALYZE_MSG02);
                }
            }
        }

        /// <summary>
        /// エクスポート対象となるデータを取得し、ListExportCSVに格納する
        /// </summary>
        /// <returns>true:正常終了 false:エラー発生</returns>
        public virtual bool GetExportData()
        {
            // This is the first step of export; it is not an iterator, so the queries run at once.
            // Both query blocks log and rethrow on failure, and a true result means ListExportCSV
            // holds the hierarchy rows first and the address rows after them.
            CSVLog.LogOutput(ANALYZE_EXP01);
            CSVLog.LogOutput(ANALYZE_EXP02);

            bool isServiceExist = false;

            //アドレス管理機能の有無チェック
            var ServicesCount = MgmtDbGetApi.CreateQuery<Services>("/GetServicesSV").AddQueryOption("serviceType", "'0'")
                                                          .AddQueryOption("isMaintenance", "'1'").Where(s => s.ServiceType == 1).Count();

            // This is the same service check as in CSVImport; an export of all books takes effect
            // only when it finds at least one ServiceType 1 service.
            if (ServicesCount == 0)
            {
                isServiceExist = false;
            }
            else
            {

                isServiceExist = true;
            }

            ///
            /// 部署の取得
            ///
            try
            {
                // 出力先のListの初期化
                ListExportCSV = new List<CSVRecord>();

                // There are three query shapes: legacy servers use GetHABTreeSV; an export of all
                // books with address management uses GetHABTreeExSV unfiltered; every other case
                // filters GetHABTreeExSV by the maintenance book's ID.
                DataServiceQuery<Hierarchies> query;
                if (LegacyInterface)
                {
                    query = DbGetApi.CreateQuery<Hierarchies>("/GetHABTreeSV").AddQueryOption("serviceType", "'0'").AddQueryOption("isMaintenance", "'1'");
                }
                else if (AllAddressBook && isServiceExist)
                {
                    query = DbGetApi.CreateQuery<Hierarchies>("/GetHABTreeExSV").AddQueryOption("serviceType", "'0'").AddQueryOption("isMaintenance", "'1'");
                }
                else
                {
                    // An unknown code is refused, as Drop refuses it.
                    if (!this.GetAddressBookId(this.mainte_addressbookcode, ref this.mainte_addressbookid))
                    {
                        throw new Exception(ANALYZE_ERR22);
                    }
                    // An empty maintenance code resolves to ID 0, and that 0 is then sent as the
                    // AddressBookID filter.
                    query = DbGetApi.CreateQuery<Hierarchies>("/GetHABTreeExSV").AddQueryOption("serviceType", "'0'").AddQueryOption("isMaintenance", "'1'")
                                .AddQueryOption("AddressBookID", this.mainte_addressbookid);
                }
                // ToList runs the request; the whole hierarchy set is held in memory because
                // _loadHABTree filters it again for every node it visits.
                var HabTree = query.ToList();
                this.ListHierarchies = HabTree;
                // ListHierarchiesCount counts every hierarchy returned, including any that cannot
                // be reached from the root, while ListExportCSV receives only those that
                // _loadHABTree reaches.
                this.ListHierarchiesCount = ListHierarchies.Count;
                // Guid.Empty is the parent ID of top-level hierarchies, and the empty path gives
                // those hierarchies an empty ParentHierarchyPath.
                _loadHABTree(HabTree, Guid.Empty, "");
                // The new sort applies only to ListHierarchies; ListExportCSV keeps the
                // depth-first order built by _loadHABTree.
                this.ListHierarchies = this.ListHierarchies.OrderByDescending(a => a.Priority).ToList();
            }
            catch (Exception ex)
            {
                CSVLog.LogOutput(ANALYZE_ERR01, ex);
                throw;
            }

            ///
            /// アドレスの取得
            ///
            try
            {
                // A snapshot of the hierarchy records is taken before any address is appended, so
                // GetExportAddressData looks for parents only among hierarchies.
                CSVRecord[] hierarchies = new CSVRecord[ListExportCSV.Count];
                this.ListExportCSV.CopyTo(hierarchies);
                // Addresses are appended after all hierarchies, so in the exported file every
                // hierarchy row comes before the address rows whose paths name it.
                this.ListExportCSV.AddRange(this.GetExportAddressData(hierarchies, isServiceExist));
                CSVLog.LogOutput(ANALYZE_EXP03);
                return true;
            }
            catch (Exception ex)
            {
                CSVLog.LogOutput(ANALYZE_ERR01, ex);
                throw;
            }
        }

        /// <summary>
        /// Exportでの住所データの取得を行う
        /// （同時に階層をExportした情報と結合を行い、データ追加を行う）
        /// </summary>
        /// <param name="hierarchies">取得済み階層情報 Expotにて作成されたCSV情報</param>
        /// <param name="isServiceExist">アドレス管理機能の有無</param>
        /// <returns>List<CSVRecord> アドレス情報 所属階層取得済み </returns>
        public virtual List<CSVRecord> GetExportAddressData(CSVRecord[] hierarchies, bool isServiceExist)
        {
            // Reads addresses in pages of 10000 and turns each one into an update row whose path
            // is built from its parent hierarchy record. Example: 25000 addresses give requests
            // with skip 0, 10000 and 20000, and the last returns 5000, which ends the loop;
            // exactly 20000 addresses need a third request that returns 0.
            List<CSVRecord> export = new List<CSVRecord>();
            List<Addresses> addrreses = new List<Addresses>();
            // skipcount is the page number; the service receives skipcount * 10000 as skip and
            // 10000 as take.
            int skipcount = 0;

            do
            {
                addrreses.Clear();

                DataServiceQuery<Addresses> query;
                // The query choice mirrors GetExportData: legacy uses the operation without "Ex",
                // an export of all books with address management leaves out the book filter, and
                // otherwise AddressBookID limits each page to the maintenance book.
                if (this.LegacyInterface)
                {
                    query = DbGetApi.CreateQuery<Addresses>("/GetAllAddressesSVV443").AddQueryOption("serviceType", "'0'").AddQueryOption("isMaintenance", "'1'")
                                .AddQueryOption("skip", skipcount * 10000).AddQueryOption("take", 10000);
                }
                else if (AllAddressBook && isServiceExist)
                {
                    query = DbGetApi.CreateQuery<Addresses>("/GetAllAddressesExSVV443").AddQueryOption("serviceType", "'0'").AddQueryOption("isMaintenance", "'1'")
                                .AddQueryOption("skip", skipcount * 10000).AddQueryOption("take", 10000);
                }
                else
                {
                    query = DbGetApi.CreateQuery<Addresses>("/GetAllAddressesExSVV443").AddQueryOption("serviceType", "'0'").AddQueryOption("isMaintenance", "'1'")
                                .AddQueryOption("AddressBookID", this.mainte_addressbookid)
                                .AddQueryOption("skip", skipcount * 10000).AddQueryOption("take", 10000);
                }

                addrreses = query.ToList();

                foreach (var address in addrreses)
                {
                    string code = string.Empty;
                    // The return value is not used; for book ID 0 the code is empty, and for an ID
                    // not in AddressBookList the code keeps whatever GetAddressBookCode left in
                    // it.
                    this.GetAddressBookCode(address.AddressBookID, ref code);

                    // 出力先のリストに退避
                    CSVRecord Csv_record = new CSVRecord();
                    Csv_record.ParentHierarchyId = address.ParentHierarchyId;
                    Csv_record.Id = address.AddressId;
                    // Every exported address row is an "update" of an "address", so each row has
                    // the shape of an update record.
                    Csv_record.Operator = OPERATE_UPDATE;
                    Csv_record.ClassObject = OBJECT_ADDRESS;
                    Csv_record.DisplayName = address.DisplayName;
                    Csv_record.DisplayNameKana = address.DisplayName_kana;
                    Csv_record.Priority = address.Priority.ToString();
                    
                    Csv_record.Address = address.Address;
                    Csv_record.Sn = address.sn;
                    Csv_record.GivenName = address.givenName;
                    Csv_record.SnKana = address.sn_kana;
                    Csv_record.GivenNameKana = address.given_kana;
                    Csv_record.MailNickname = address.mailNickname;
                    Csv_record.Title = address.Title;
                    Csv_record.Department = address.department;
                    Csv_record.Company = address.company;
                    Csv_record.PhysicalDeliveryOfficeName = address.physicalDeliveryOfficeName;
                    Csv_record.L = address.l;
                    Csv_record.TelephoneNumber = address.telephoneNumber;
                    Csv_record.AddressType = address.AddressType.ToString();

                    // Under the legacy interface the book code and the UserItem fields stay unset,
                    // which matches the 23-column header.
                    if (!this.LegacyInterface)
                    {
                        Csv_record.AddressBookCode = code;
                        Csv_record.UserItem01 = address.UserItem01;
                        Csv_record.UserItem02 = address.UserItem02;
                        Csv_record.UserItem03 = address.UserItem03;
                        Csv_record.UserItem04 = address.UserItem04;
                        Csv_record.UserItem05 = address.UserItem05;
                        Csv_record.UserItem06 = address.UserItem06;
                        Csv_record.UserItem07 = address.UserItem07;
                        Csv_record.UserItem08 = address.UserItem08;
                        Csv_record.UserItem09 = address.UserItem09;
                        Csv_record.UserItem10 = address.UserItem10;
                        Csv_record.UserItem11 = address.UserItem11;
                        Csv_record.UserItem12 = address.UserItem12;
                        Csv_record.UserItem13 = address.UserItem13;
                        Csv_record.UserItem14 = address.UserItem14;
                        Csv_record.UserItem15 = address.UserItem15;
                    }

                    // The parent is found by ID among the hierarchy records, and the path is the
                    // parent's own path plus the parent's name. Example: an address under "Sales",
                    // which sits under "HQ", finds a record whose ParentHierarchyPath is "HQ" and
                    // gets "HQ\Sales"; an address under the top-level "HQ" gets "HQ".
                    var parent = hierarchies.FirstOrDefault(a => a.Id == address.ParentHierarchyId);
                    if (parent != null)
                    {
                        if (parent.ParentHierarchyPath == "")
                        {
                            Csv_record.ParentHierarchyPath = parent.DisplayName;
                        }
                        else
                        {
                            Csv_record.ParentHierarchyPath = parent.ParentHierarchyPath + "\\" + parent.DisplayName;
                        }
                    }
                    else
                    {
                        // An address whose parent ID matches no exported hierarchy gets an empty
                        // path; this includes one whose parent ID is Guid.Empty.
                        Csv_record.ParentHierarchyPath = "";
                    }

                    // The Update columns repeat the current values, so UpdateAddress, which
                    // CheckCSVData requires for address updates, is filled whenever Address is.
                    Csv_record.UpdateParentHierarchyPath = Csv_record.ParentHierarchyPath;
                    Csv_record.UpdateDisplayName = Csv_record.DisplayName;
                    Csv_record.UpdateAddress = Csv_record.Address;
                    
                    export.Add(Csv_record);
                }
                // The loop ends after the first page that returns fewer than 10000 addresses.
                skipcount++;
            }
            while (addrreses != null && addrreses.Count >= 10000);

            // Counts the address rows across all pages; GetAddressesCount returns this value.
            this.ListAddressesCount = export.Count;

            return export;
        }

        /// <summary>
        /// 階層情報をListExportCsvに追加を行う
        /// </summary>
        /// <param name="allHierarchies">階層情報</param>
        /// <param name="parentHabId">親の所属階層ID（Guid）</param>
        /// <param name="parentHierarchyPath">親の表示名（DisplayName）</param>
        private void _loadHABTree(List<Hierarchies> allHierarchies, Guid parentHabId, string parentHierarchyPath)
        {
            // Walks the tree depth-first: each call emits the children of parentHabId, highest
            // Priority first and then by DisplayName, and recurses into each child right after
            // emitting it, so every hierarchy row comes before its descendants. Because the whole
            // list is filtered at every call, a hierarchy whose parent chain never reaches
            // Guid.Empty is not emitted.
            foreach (var hierarchy in allHierarchies.Where(a => a.ParentHierarchyId == parentHabId).OrderByDescending(a => a.Priority).ThenBy(a => a.DisplayName))
            {
                string code = string.Empty;
                // The code is taken from AddressBookList; for book ID 0 it is empty.
                this.GetAddressBookCode(hierarchy.AddressBookID, ref code);

                CSVRecord Csv_record = new CSVRecord();
                Csv_record.Operator = OPERATE_UPDATE;
                Csv_record.ClassObject = OBJECT_HIERARCHY;
                Csv_record.DisplayName = hierarchy.DisplayName;
                Csv_record.Priority = hierarchy.Priority.ToString();
                // ParentHierarchyPath holds the ancestors' names joined by backslashes. Example:
                // root "HQ" gets "", its child "Sales" gets "HQ", and the child "East" of Sales
                // gets "HQ\Sales".
                Csv_record.ParentHierarchyPath = parentHierarchyPath;
                Csv_record.Description = hierarchy.Description;
                // Id is what GetExportAddressData matches against each address's ParentHierarchyId
                // to find the parent record.
                Csv_record.ParentHierarchyId = hierarchy.ParentHierarchyId;
                Csv_record.Id = hierarchy.HierarchyId;
                Csv_record.AddressBookCode = code;
                Csv_record.UpdateParentHierarchyPath = Csv_record.ParentHierarchyPath;
                Csv_record.UpdateDisplayName = hierarchy.DisplayName;
                this.ListExportCSV.Add(Csv_record);
                // The child's path adds this hierarchy's name after a backslash, or is just the
                // name at top level; GetExportAddressData builds address paths the same way.
                _loadHABTree(allHierarchies, Csv_record.Id,
                    string.IsNullOrEmpty(parentHierarchyPath) ? hierarchy.DisplayName :
                    parentHierarchyPath + "\\" + hierarchy.DisplayName);
            }
        }

        /// <summary>
        /// CSVエクスポート
        /// </summary>
        /// <param name="csvfile">エクスポート先ファイル名</param>
        /// <returns>1行ごとの結果情報（true：正常、false：エラー）</returns>
        public virtual IEnumerable<bool> CSVExport(string csvfile)
        {
            // This is the second step of export, and also an iterator: the file is deleted,
            // created and given its header only when enumeration starts, and one line is written
            // for each result requested. GetExportData must have filled ListExportCSV first.
            CSVLog.LogOutput(ANALYZE_EXP04);

            // ファイルが存在する場合は、ファイルを削除する
            try
            {
                // Deletion errors are ignored; the StreamWriter below opens with append set to
                // false, so it replaces the file anyway, and it throws on its own if the file
                // cannot be opened.
                if (File.Exists(csvfile))
                {
                    File.Delete(csvfile);
                }
            }
            catch
            {
                // 削除に失敗した場合でも、特に何も行わない
            }

            // ファイル出力
            using (StreamWriter sw = new StreamWriter(csvfile, false, this.ENCODING_WRITE))
            {
                // 固定ヘッダーを出力する
                if (this.AllAddressBook)
                {
                    // The header must match WriteCSV: under AllAddressBook the default list
                    // includes AddressBookCode unless the interface is legacy, and WriteCSV adds
                    // that column only when AllAddressBook is set. Example for non-legacy: 39
                    // columns with AllAddressBook and 38 without.
                    sw.WriteLine(string.Join(",", GetDefaultHeaderValue().ToArray()));
                }
                else
                {
                    sw.WriteLine(string.Join(",", GetImportExportHeader().ToArray()));
                }

                int SuccessCount = 0;
                // Reset as each export enumeration starts; an ExportCancel made during enumeration
                // stops the loop before the next row.
                ExpCancel = false;

                try
                {
                    ///
                    /// 読み込んだレコード件数分ループ
                    ///
                    foreach (var rec in this.ListExportCSV)
                    {
                        // 中断されたら終了する
                        if (ExpCancel)
                        {
                            // Stopping early leaves a file holding the header and the rows written
                            // so far; the finally block still closes the writer and clears the
                            // list.
                            yield break;
                        }

                        // CSVに書き込み
                        sw.WriteLine(this.WriteCSV(rec));

                        // SuccessCount counts the rows written; each row yields true, because a
                        // write failure throws instead of yielding false.
                        SuccessCount++;
                        yield return true;
                    }
                }
                finally
                {
                    sw.Close();
                    // After this, GetExportCount returns 0, and another GetExportData call is
                    // needed before exporting again.
                    this.ListExportCSV.Clear();
                    var message = "(" + SuccessCount.ToString() + "件)";
                    CSVLog.LogOutput(ANALYZE_EXP05 + message);
                }
            }
        }

        /// <summary>
        /// CSVエクスポートする件数を取得する
        /// </summary>
        /// <returns>CSVエクスポートする件数</returns>
        public virtual int GetExportCount()
        {
            // The count covers both hierarchy and address rows waiting for CSVExport;
            // ListExportCSV is null until GetExportData has run.
            return ListExportCSV.Count;
        }

        /// <summary>
        /// DB上に存在するアドレスの件数を取得する
        /// </summary>
        /// <returns>DB上に存在するアドレスの件数</returns>
        public virtual int GetAddressesCount()
        {
            // Set by GetExportAddressData; it stays 0 until an export has fetched addresses.
            return ListAddressesCount;
        }

        /// <summary>
        /// DB上に存在する部署の件数を取得する
        /// </summary>
        /// <returns>DB上に存在する部署の件数</returns>
        public virtual int GetHierarchiesCount()
        {
            // Set by GetExportData from the raw hierarchy query result, before the tree walk.
            return ListHierarchiesCount;
        }

        /// <summary>
        /// CSVエクスポートを中断する
        /// </summary>
        public virtual void ExportCancel()
        {
            CSVLog.LogOutput(ANALYZE_MSG01);
            // Only sets the flag; CSVExport checks it before writing its next row.
            ExpCancel = true;
        }

        /// <summary>
        /// CSVエクスポートの中断状態かどうか
        /// </summary>
        /// <returns>チェック結果（true：中断中、false：実行中）</returns>
        public virtual bool IsExportCancel()
        {
            return ExpCancel;
        }

        /// <summary>
        /// アドレス帳情報取得
        /// </summary>
        /// <returns>true：取得成功　false：アドレス帳に対応していない</returns>
        [System.Diagnostics.DebuggerStepThrough]
        private bool GetAddressBooksList()
        {
            // A DataServiceQueryException is taken to mean the server has no address-book
            // operation, and both constructors then set LegacyInterface; other exception types
            // propagate to the constructor's caller. DebuggerStepThrough keeps the debugger from
            // stepping into this method.
            try
            {
                var query = DbGetApi.CreateQuery<AddressBooks>("/GetAddressBooksV422").AddQueryOption("serviceType", "'0'").AddQueryOption("isMaintenance", "'1'");

                // AddressBookList is the lookup table for GetAddressBookId and GetAddressBookCode;
                // on a legacy server it is empty, so no non-empty code can be resolved.
                AddressBookList = query.ToList();

                return true;
            }
            catch (System.Data.Services.Client.DataServiceQueryException)
            {
                AddressBookList = new List<AddressBooks>();
                return false;
            }
        }

        /// <summary>
        /// CSV 固定ヘッダー情報の作成を行う
        /// </summary>
        /// <returns>固定ヘッダー情報 Listで作成したデータヘッダー</returns>
        private List<string> GetDefaultHeaderValue()
        {
            // This is the full column layout used for parsing and for the export of all books: 23
            // base columns, plus AddressBookCode and UserItem01–UserItem15 when not legacy, 39 in
            // all. Its order must match the positions that AnalyzeCsv maps and WriteCSV writes.
            List<string> csvHeaderRec = new List<string>();
            csvHeaderRec.Add("Operator");
            csvHeaderRec.Add("ClassObject");
            csvHeaderRec.Add("DisplayName");
            csvHeaderRec.Add("DisplayNameKana");
            csvHeaderRec.Add("Priority");
            csvHeaderRec.Add("ParentHierarchyPath");
            csvHeaderRec.Add("Address");
            csvHeaderRec.Add("Sn");
            csvHeaderRec.Add("GivenName");
            csvHeaderRec.Add("SnKana");
            csvHeaderRec.Add("GivenNameKana");
            csvHeaderRec.Add("MailNickname");
            csvHeaderRec.Add("Title");
            csvHeaderRec.Add("Department");
            csvHeaderRec.Add("Company");
            csvHeaderRec.Add("PhysicalDeliveryOfficeName");
            csvHeaderRec.Add("L");
            csvHeaderRec.Add("TelephoneNumber");
            csvHeaderRec.Add("AddressType");
            csvHeaderRec.Add("Description");
            csvHeaderRec.Add("UpdateDisplayName");
            csvHeaderRec.Add("UpdateAddress");
            csvHeaderRec.Add("UpdateParentHierarchyPath");
            if (!LegacyInterface)
            {
                // AddressBookCode sits between UpdateParentHierarchyPath and UserItem01, which is
                // why a 38-column file without it needs the other header list to keep the UserItem
                // positions.
                csvHeaderRec.Add("AddressBookCode");
                csvHeaderRec.Add("UserItem01");
                csvHeaderRec.Add("UserItem02");
                csvHeaderRec.Add("UserItem03");
                csvHeaderRec.Add("UserItem04");
                csvHeaderRec.Add("UserItem05");
                csvHeaderRec.Add("UserItem06");
                csvHeaderRec.Add("UserItem07");
                csvHeaderRec.Add("UserItem08");
                csvHeaderRec.Add("UserItem09");
                csvHeaderRec.Add("UserItem10");
                csvHeaderRec.Add("UserItem11");
                csvHeaderRec.Add("UserItem12");
                csvHeaderRec.Add("UserItem13");
                csvHeaderRec.Add("UserItem14");
                csvHeaderRec.Add("UserItem15");
            }
            return csvHeaderRec;
        }

        /// <summary>
        /// CSV 固定ヘッダー情報の作成を行う
        /// </summary>
        /// <returns>固定ヘッダー情報 Listで作成したデータヘッダー</returns>
        private List<string> GetImportExportHeader()
        {
            // Holds the same columns as GetDefaultHeaderValue without AddressBookCode: 38 when not
            // legacy and 23 when legacy. It is used for single-book export and for parsing rows
            // with more than 23 but fewer than 39 fields.
            List<string> csvHeaderRec = new List<string>();
            csvHeaderRec.Add("Operator");
            csvHeaderRec.Add("ClassObject");
            csvHeaderRec.Add("DisplayName");
            csvHeaderRec.Add("DisplayNameKana");
            csvHeaderRec.Add("Priority");
            csvHeaderRec.Add("ParentHierarchyPath");
            csvHeaderRec.Add("Address");
            csvHeaderRec.Add("Sn");
            csvHeaderRec.Add("GivenName");
            csvHeaderRec.Add("SnKana");
            csvHeaderRec.Add("GivenNameKana");
            csvHeaderRec.Add("MailNickname");
            csvHeaderRec.Add("Title");
            csvHeaderRec.Add("Department");
            csvHeaderRec.Add("Company");
            csvHeaderRec.Add("PhysicalDeliveryOfficeName");
            csvHeaderRec.Add("L");
            csvHeaderRec.Add("TelephoneNumber");
            csvHeaderRec.Add("AddressType");
            csvHeaderRec.Add("Description");
            csvHeaderRec.Add("UpdateDisplayName");
            csvHeaderRec.Add("UpdateAddress");
            csvHeaderRec.Add("UpdateParentHierarchyPath");
            if (!LegacyInterface)
            {
                csvHeaderRec.Add("UserItem01");
                csvHeaderRec.Add("UserItem02");
                csvHeaderRec.Add("UserItem03");
                csvHeaderRec.Add("UserItem04");
                csvHeaderRec.Add("UserItem05");
                csvHeaderRec.Add("UserItem06");
                csvHeaderRec.Add("UserItem07");
                csvHeaderRec.Add("UserItem08");
                csvHeaderRec.Add("UserItem09");
                csvHeaderRec.Add("UserItem10");
                csvHeaderRec.Add("UserItem11");
                csvHeaderRec.Add("UserItem12");
                csvHeaderRec.Add("UserItem13");
                csvHeaderRec.Add("UserItem14");
                csvHeaderRec.Add("UserItem15");
            }
            return csvHeaderRec;
        }

        /// <summary>
        /// 旧　ヘッダーの取得
        /// </summary>
        /// <returns>バージョンが更新される前のヘッダーリスト</returns>
        private List<string> GetOldHeader()
        {
            // Returns the 23 base columns that both other header lists start with; AnalyzeCsv uses
            // only its Count, to tell old-format rows from rows that carry UserItem columns.
            return new List<string>()
            {
                "Operator",
                "ClassObject",
                "DisplayName",
                "DisplayNameKana",
                "Priority",
                "ParentHierarchyPath",
                "Address",
                "Sn",
                "GivenName",
                "SnKana",
                "GivenNameKana",
                "MailNickname",
                "Title",
                "Department",
                "Company",
                "PhysicalDeliveryOfficeName",
                "L",
                "TelephoneNumber",
                "AddressType",
                "Description",
                "UpdateDisplayName",
                "UpdateAddress",
                "UpdateParentHierarchyPath",
            };
        }

        /// <summary>
        /// CSVのインポートに実行に合わせて、ApiにてCSVの更新を行う
        /// コンソール処理のImportからCallした場合
        /// （判定結果、適時APiにて追加・更新・削除などを実施）
        /// </summary>
        /// <param name="csv">CSVから読み取った対象データ</param>
        /// <param name="retry">リトライを行った回数</param>
        /// <param name="isServiceExist">アドレス管理機能の有無</param>
        /// <returns>処理結果</returns>
        private ResultImport ImportCsv(CSVRecord csv, int retry, bool isServiceExist)
        {
            // Maps one record to a ResultImport: the local checks run first, then one SetDbCSVData
            // call whose ErrorCode picks the result and the log line. Lookup errors log a retry
            // notice while attempts remain, and the specific message on the last attempt, when
            // retry equals RetryCount. Example: with RetryCount 2, three ErrorHierarchy results
            // log two retry notices and then the hierarchy message.
            string message = string.Empty;

            // CSV errors are returned without calling the service, and CSVImport does not retry
            // CSVDATA_ERR, so a bad row costs no network request.
            if (this.CheckCSVData(csv, ref message) == false)
            {
                this.CSVLog.LogOutput(csv.Index.ToString() + "行目 " + message);
                return ResultImport.CSVDATA_ERR;
            }

            try
            {
                ResultInfo result;

                // The record is sent in one call, together with the service and legacy flags; the
                // ErrorCode of the answer selects the result below.
                result = this.DbSetApi.SetDbCSVData(isServiceExist, this.LegacyInterface, csv);

                // A null result is FAILED, which CSVImport retries and, if it still fails, logs as
                // a database update error.
                if (result == null)
                {
                    return ResultImport.FAILED;
                }

                switch (result.ErrorCode)
                {
                    case ErrorCodeValue.Success:
                        return ResultImport.SUCCESS;
                    // A missing parent path or a missing address book is a fault in the row's
                    // data, so it returns CSVDATA_ERR, which is logged and not retried.
                    case ErrorCodeValue.NoDataParentHierarchy:
                        this.CSVLog.LogOutput(csv.Index.ToString() + "行目 指定されたパスに該当する部署が存在しません。(ParentHierarchyPath)");
                        return ResultImport.CSVDATA_ERR;
                    case ErrorCodeValue.NoDataUpdateParentHierarchy:
                        this.CSVLog.LogOutput(csv.Index.ToString() + "行目 指定されたパスに該当する部署が存在しません。(UpdateParentHierarchyPath)");
                        return ResultImport.CSVDATA_ERR;
                    // When nothing matches the row, the result is VALIDATE_NG, which is logged and
                    // not retried.
                    case ErrorCodeValue.NoDataHierarchy:
                    case ErrorCodeValue.NoDataAddress:
                        this.CSVLog.LogOutput(csv.Index.ToString() + "行目 指定されたデータが存在しません。");
                        return ResultImport.VALIDATE_NG;
                    case ErrorCodeValue.NoDataAddressBook:
                        this.CSVLog.LogOutput(csv.Index.ToString() + "行目 AddressBookCodeに該当するアドレス帳が存在しません。");
                        return ResultImport.CSVDATA_ERR;
                    // The four lookup errors (parent, update parent, hierarchy and address) return
                    // DATABASE_ERR and so are retried by CSVImport.
                    case ErrorCodeValue.ErrorParentHierarchy:
                        if (retry >= this.RetryCount)
                        {
                            this.CSVLog.LogOutput(csv.Index.ToString() + "行目 ParentHierarchyPathに該当する部署の取得中にエラーが発生しました。");
                        }
                        else
                        {
                            this.CSVLog.LogOutput(csv.Index.ToString() + "行目 データベースのデータ更新に失敗しました。リトライを行います。");
                        }
                        return ResultImport.DATABASE_ERR;
                    case ErrorCodeValue.ErrorUpdateParentHierarchy:
                        if (retry >= this.RetryCount)
                        {
                            this.CSVLog.LogOutput(csv.Index.ToString() + "行目 UpdateParentHierarcyIdに該当する部署の取得中にエラーが発生しました。");
                        }
                        else
                        {
                            this.CSVLog.LogOutput(csv.Index.ToString() + "行目 データベースのデータ更新に失敗しました。リトライを行います。");
                        }
                        return ResultImport.DATABASE_ERR;
                    // Unlike the other lookup errors, an address-book lookup error is treated as
                    // CSVDATA_ERR and is not retried.
                    case ErrorCodeValue.ErrorAddressBookCode:
                        this.CSVLog.LogOutput(csv.Index.ToString() + "行目 AddressBookCodeに該当するアドレス帳の取得中にエラーが発生しました。");
                        return ResultImport.CSVDATA_ERR;
                    case ErrorCodeValue.ErrorHierarchy:
                        if (retry >= this.RetryCount)
                        {
                            this.CSVLog.LogOutput(csv.Index.ToString() + "行目 該当する部署を取得中にエラーが発生しました。");
                        }
                        else
                        {
                            this.CSVLog.LogOutput(csv.Index.ToString() + "行目 データベースのデータ更新に失敗しました。リトライを行います。");
                        }
                        return ResultImport.DATABASE_ERR;
                    case ErrorCodeValue.ErrorAddress:
                        if (retry >= this.RetryCount)
                        {
                            this.CSVLog.LogOutput(csv.Index.ToString() + "行目 該当するアドレスを取得中にエラーが発生しました。");
                        }
                        else
                        {
                            this.CSVLog.LogOutput(csv.Index.ToString() + "行目 データベースのデータ更新に失敗しました。リトライを行います。");
                        }
                        return ResultImport.DATABASE_ERR;

                    // 登録対象の階層情報・アドレス情報が既に存在する場合
                    case ErrorCodeValue.ErrorHierarchyExistence:
                    // Adding a hierarchy or address that already exists gives VALIDATE_NG, which
                    // is not retried.
                    case ErrorCodeValue.ErrorAddressExistence:
                        this.CSVLog.LogOutput(csv.Index.ToString() + "行目 指定されたデータが既に存在します。");
                        return ResultImport.VALIDATE_NG;
                    // Write failures return FAILED without logging; CSVImport retries them and
                    // writes the update-error line after the last attempt.
                    case ErrorCodeValue.ErrorHierarchyInsert:
                    case ErrorCodeValue.ErrorAddressInsert:
                    case ErrorCodeValue.ErrorHierarchyDelete:
                    case ErrorCodeValue.ErrorAddressDelete:
                    case ErrorCodeValue.ErrorHierarchyUpdate:
                    case ErrorCodeValue.ErrorAddressUpdate:
                        return ResultImport.FAILED;
                    // CheckCSVData already rejects ClassObject values other than "hierarchy" and
                    // "address", so this case covers a rejection made by the service; no log line
                    // is written for it.
                    case ErrorCodeValue.ErrorObjectUnknown:
                        return ResultImport.OBJECT_UNKNOWN;
                    case ErrorCodeValue.ErrorOperatorUnknown:
                        this.CSVLog.LogOutput(csv.Index.ToString() + "行目 " + ANALYZE_ERR07);
                        return ResultImport.OPERATE_UNKNOWN;
                    case ErrorCodeValue.ErrorPriority:
                        this.CSVLog.LogOutput(csv.Index.ToString() + "行目 " + "Priorityが正しく指定されていません。");
                        return ResultImport.VALIDATE_NG;
                    case ErrorCodeValue.ErrorAddressType:
                        this.CSVLog.LogOutput(csv.Index.ToString() + "行目 " + "AddressTypeが正しく指定されていません。");
                        return ResultImport.VALIDATE_NG;
				}
			}
            catch (Exception ex)
            {
                // An exception counts as DATABASE_ERR and is retried; only the last attempt logs
                // the exception itself, and earlier attempts log the retry notice.
                if (retry >= this.RetryCount)
                {
                    CSVLog.LogOutput(ANALYZE_ERR08, ex);
                }
                else
                {
                    this.CSVLog.LogOutput(csv.Index.ToString() + "行目 データベースのデータ更新に失敗しました。リトライを行います。");
                }
                return ResultImport.DATABASE_ERR;
            }

            // Reached only for ErrorCode values that the switch does not list; they are logged as
            // a data-fetch error and retried as DATABASE_ERR.
            this.CSVLog.LogOutput(csv.Index.ToString() + "行目 データベースのデータ取得中にエラーが発生しました。");
            return ResultImport.DATABASE_ERR;
        }

        /// <summary>
        /// CSV読み込んだ内容に不正がないかをチェック
        /// </summary>
        /// <param name="csv">チェック対象のCSVレコード</param>
        /// <param name="message">エラーメッセージ</param>
        /// <returns>true：正常　false：不正</returns>
        private bool CheckCSVData(CSVRecord csv, ref string message)
        {
            // operatorチェック　値が取得できていない
            if (csv.Operator == OPERATE_OTHERS)
            {
                // The checks run in order, and the first failure sets message and returns false.
                // Only "others" is rejected here as an operator; any other unknown operator passes
                // and is left to the service, which may answer ErrorOperatorUnknown.
                message = ANALYZE_ERR07;
                return false;
            }

            // ClassObject 値が取得できていない
            if (csv.ClassObject != OBJECT_HIERARCHY && csv.ClassObject != OBJECT_ADDRESS)
            {
                // AnalyzeCsv has already lower-cased ClassObject, so "Address" in the file passes
                // here as "address".
                message = ANALYZE_ERR10;
                return false;
            }

            //アドレス帳コードがCSVレコード上に指定されている場合、エラーをだす
            if (addressbookcoulmn == true && CommandSelctAddressBook == true)
            {
                // The address-book code may come from the CSV column or from the command line, but
                // not from both; because the flag covers the whole file, every row of such a file
                // that reaches this check fails.
                message = ANALYZE_ERR21;
                return false;
            }

            // クラスオブジェクト
            if (csv.ClassObject == OBJECT_HIERARCHY)
            {
                // The key field is required: DisplayName for hierarchies and Address for
                // addresses. Remove rows must have it too, and they skip every length check below.
                if (csv.DisplayName.Length == 0)
                {
                    message = "DisplayName" + ANALYZE_ERR14;
                    return false;
                }
            }
            else
            {
                if (csv.Address.Length == 0)
                {
                    message = "Address" + ANALYZE_ERR14;
                    return false;
                }
            }

            // オペレーションタイプ値
            switch (csv.Operator)
            {
                case OPERATE_UPDATE:
                case OPERATE_INSERT:
                    // Length limits apply only to add and update: 255 characters for names and
                    // most fields, 300 for Address, MailNickname and UpdateAddress. Example: a
                    // 256-character DisplayName fails with "DisplayName" followed by
                    // ANALYZE_ERR13.
                    if (csv.DisplayName.Length > 255)
                    {
                        message = "DisplayName" + ANALYZE_ERR13;
                        return false;
                    }
                    // AddressBookCode is limited to 20 characters only when the file had that
                    // column; a code taken from the command line is not measured.
                    if ((this.addressbookcoulmn == true) && (csv.AddressBookCode.Length > 20))
                    {
                        message = "AddressBookCode" + ANALYZE_ERR13;
                        return false;
                    }

                    // クラスオブジェクト
                    if (csv.ClassObject == OBJECT_HIERARCHY)
                    {
                        if (csv.Description.Length > 255)
                        {
                            message = "Description" + ANALYZE_ERR13;
                            return false;
                        }

                        // operator操作が変更だった場合に新しい値が指定されていない場合エラーを発行
                        if (csv.Operator == OPERATE_UPDATE)
                        {
                            // A hierarchy update needs a non-empty UpdateDisplayName of at most
                            // 255 characters.
                            if (csv.UpdateDisplayName.Length == 0)
                            {
                                message = "UpdateDisplayName" + ANALYZE_ERR14;
                                return false;
                            }

                            if (csv.UpdateDisplayName.Length > 255)
                            {
                                message = "UpdateDisplayName" + ANALYZE_ERR13;
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // Address rows check the kana name, the address and the contact fields in
                        // this order, so the message names the first field over its limit.
                        if (csv.DisplayNameKana.Length > 255)
                        {
                            message = "DisplayNameKana" + ANALYZE_ERR13;
                            return false;
                        }

                        if (csv.Address.Length > 300)
                        {
                            message = "Address" + ANALYZE_ERR13;
                            return false;
                        }

                        if (csv.Sn.Length > 255)
                        {
                            message = "Sn" + ANALYZE_ERR13;
                            return false;
                        }

                        if (csv.GivenName.Length > 255)
                        {
                            message = "GivenName" + ANALYZE_ERR13;
                            return false;
                        }

                        if (csv.SnKana.Length > 255)
                        {
                            message = "SnKana" + ANALYZE_ERR13;
                            return false;
                        }

                        if (csv.GivenNameKana.Length > 255)
                        {
                            message = "GivenNameKana" + ANALYZE_ERR13;
                            return false;
                        }

                        if (csv.MailNickname.Length > 300)
                        {
                            message = "MailNickname" + ANALYZE_ERR13;
                            return false;
                        }

                        if (csv.Title.Length > 255)
                        {
                            message = "Title" + ANALYZE_ERR13;
                            return false;
                        }

                        if (csv.Department.Length > 255)
                        {
                            message = "Department" + ANALYZE_ERR13;
                            return false;
                        }

                        if (csv.Company.Length > 255)
                        {
                            message = "Company" + ANALYZE_ERR13;
                            return false;
                        }

                        if (csv.PhysicalDeliveryOfficeName.Length > 255)
                        {
                            message = "PhysicalDeliveryOfficeName" + ANALYZE_ERR13;
                            return false;
                        }

                        if (csv.L.Length > 255)
                        {
                            message = "L" + ANALYZE_ERR13;
                            return false;
                        }

                        if (csv.TelephoneNumber.Length > 255)
                        {
                            message = "TelephoneNumber" + ANALYZE_ERR13;
                            return false;
                        }

                        if (csv.Operator == OPERATE_UPDATE)
                        {
                            // An address update needs UpdateAddress; exported rows fill it with
                            // the current address.
                            if (csv.UpdateAddress.Length == 0)
                            {
                                message = "UpdateAddress" + ANALYZE_ERR14;
                                return false;
                            }

                            if (csv.UpdateAddress.Length > 300)
                            {
                                message = "UpdateAddress" + ANALYZE_ERR13;
                                return false;
                            }
                        }
                        // UserItem01–UserItem15 are limited to 255 characters for the add and
                        // update of addresses; hierarchy rows are not checked for them.
                        if (csv.UserItem01.Length > 255)
                        {
                            message = "UserItem01" + ANALYZE_ERR13;
                            return false;
                        }

                        if (csv.UserItem02.Length > 255)
                        {
                            message = "UserItem02" + ANALYZE_ERR13;
                            return false;
                        }

                        if (csv.UserItem03.Length > 255)
                        {
                            message = "UserItem03" + ANALYZE_ERR13;
                            return false;
                        }
                        if (csv.UserItem04.Length > 255)
                        {
                            message = "UserItem04" + ANALYZE_ERR13;
                            return false;
                        }
                        if (csv.UserItem05.Length > 255)
                        {
                            message = "UserItem05" + ANALYZE_ERR13;
                            return false;
                        }

                        if (csv.UserItem06.Length > 255)
                        {
                            message = "UserItem06" + ANALYZE_ERR13;
                            return false;
                        }

                        if (csv.UserItem07.Length > 255)
                        {
                            message = "UserItem07" + ANALYZE_ERR13;
                            return false;
                        }
                        if (csv.UserItem08.Length > 255)
                        {
                            message = "UserItem08" + ANALYZE_ERR13;
                            return false;
                        }
                        if (csv.UserItem09.Length > 255)
                        {
                            message = "UserItem09" + ANALYZE_ERR13;
                            return false;
                        }

                        if (csv.UserItem10.Length > 255)
                        {
                            message = "UserItem10" + ANALYZE_ERR13;
                            return false;
                        }

                        if (csv.UserItem11.Length > 255)
                        {
                            message = "UserItem11" + ANALYZE_ERR13;
                            return false;
                        }
                        if (csv.UserItem12.Length > 255)
                        {
                            message = "UserItem12" + ANALYZE_ERR13;
                            return false;
                        }
                        if (csv.UserItem13.Length > 255)
                        {
                            message = "UserItem13" + ANALYZE_ERR13;
                            return false;
                        }
                        if (csv.UserItem14.Length > 255)
                        {
                            message = "UserItem14" + ANALYZE_ERR13;
                            return false;
                        }
                        if (csv.UserItem15.Length > 255)
                        {
                            message = "UserItem15" + ANALYZE_ERR13;
                            return false;
                        }
                    }
                    break;
                // Remove rows, like rows with an unlisted operator, pass once the operator,
                // ClassObject, book-code and key-field checks above have succeeded.
                case OPERATE_DELETE:
                    break;
                default:
                    break;
            }

            return true;
        }

        /// <summary>
        /// アドレス帳コードからIDを取得を行う
        /// </summary>
        /// <param name="addressBookCode">アドレス帳コード</param>
        /// <param name="addressBookID">アドレス帳コードの検索結果から保持を行ったアドレス帳ID</param>
        /// <returns>true：取得成功　false：該当なし</returns>
        private bool GetAddressBookId(string addressBookCode, ref int addressBookID)
        {
            // An empty code resolves to ID 0 with success; Drop then drops ID 0, and the filtered
            // export sends 0 as its filter.
            if (string.IsNullOrEmpty(addressBookCode))
            {
                addressBookID = 0;
                return true;
            }
            // This is an exact, case-sensitive match against the list loaded by the constructor;
            // on false, addressBookID is left unchanged.
            var addressBook = AddressBookList.FirstOrDefault(a => a.AddressBookCode == addressBookCode);

            if (addressBook == null) return false;

            addressBookID = addressBook.AddressBookID;

            return true;
        }
        /// <summary>
        /// 指定されたCSVレコードを書き込んで、CSV形式として返す
        /// </summary>
        /// <param name="csv">出力対象</param>
        /// <returns>CSVの1レコード分を出力する</returns>
        private string WriteCSV(CSVRecord csv)
        {
            // The column order must mirror the header that CSVExport wrote; every value first goes
            // through StringHandling.NullToEmpty and then through TakeDblQuote.
            List<string> rec = new List<string>();

            rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.Operator)));
            rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.ClassObject)));
            rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.DisplayName)));
            rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.DisplayNameKana)));
            rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.Priority)));
            rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.ParentHierarchyPath)));
            rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.Address)));
            rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.Sn)));
            rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.GivenName)));
            rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.SnKana)));
            rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.GivenNameKana)));
            rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.MailNickname)));
            rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.Title)));
            rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.Department)));
            rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.Company)));
            rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.PhysicalDeliveryOfficeName)));
            rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.L)));
            rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.TelephoneNumber)));
            rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.AddressType)));
            rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.Description)));
            rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.UpdateDisplayName)));
            rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.UpdateAddress)));
            rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.UpdateParentHierarchyPath)));

            if (!LegacyInterface)
            {
                // AddressBookCode is written only for the export of all books, matching
                // GetDefaultHeaderValue; single-book export uses GetImportExportHeader, which has
                // no such column.
                if (this.AllAddressBook)
                {
                    rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.AddressBookCode)));
                }
            
                rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.UserItem01)));
                rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.UserItem02)));
                rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.UserItem03)));
                rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.UserItem04)));
                rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.UserItem05)));
                rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.UserItem06)));
                rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.UserItem07)));
                rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.UserItem08)));
                rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.UserItem09)));
                rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.UserItem10)));
                rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.UserItem11)));
                rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.UserItem12)));
                rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.UserItem13)));
                rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.UserItem14)));
                rec.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.UserItem15)));
            }

            // The values are joined with commas; under the legacy interface a line has 23 values,
            // otherwise 39 or 38 depending on AllAddressBook.
            return string.Join(",", rec.ToArray());
        }

        /// <summary>
        /// アドレス帳IDからアドレス帳コードの取得
        /// </summary>
        /// <param name="addressBookID">アドレス帳ID</param>
        /// <param name="addressBookCode">アドレス帳コード 返却用出力先</param>
        /// <returns>true：取得成功　false：該当なし</returns>
        private bool GetAddressBookCode(int addressBookID, ref string addressBookCode)
        {
            // Book ID 0 maps to an empty code, the reverse of GetAddressBookId's rule for an empty
            // code.
            if (addressBookID == 0)
            {
                addressBookCode = string.Empty;
                return true;
            }

            // Before the lookup, addressBookCode is set to the maintenance code when no
            // AddressBookCode column was seen; a successful lookup replaces it, and a failed one
            // returns false and leaves it in place.
            if (this.addressbookcoulmn == false)
            {
                addressBookCode = this.mainte_addressbookcode;
            }

            // Looks up the ID in AddressBookList; on a legacy server the list is empty, so any ID
            // other than 0 returns false.
            var addressBook = AddressBookList.FirstOrDefault(a => a.AddressBookID == addressBookID);

            if (addressBook == null) return false;

            addressBookCode = addressBook.AddressBookCode;

            return true;
        }

        /// <summary>
        /// CSVにアドレス帳コードの追加
        /// </summary>
        private bool addressbookcoulmn;
    }
}
