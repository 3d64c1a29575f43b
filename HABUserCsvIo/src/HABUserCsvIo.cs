/*
 * Imports and exports user accounts as CSV against a remote management service. AnalyzeCsv parses
 * a Shift-JIS file into a list of CSVRecord, and CSVImport then walks that list lazily: each row
 * is validated by CheckCSVData (including a domain lookup), checked for existence by GetUserId,
 * and written by SetDbUsers as an add, update or remove. For export, GetExportData fills a second
 * list from a user query, and CSVExport writes a header plus one quoted line per record as UTF-16.
 * Both enumerators yield one bool per row so callers can show progress and cancel through
 * ImpCancel/ExpCancel. Both clear their list when they finish, so each run needs its loading call
 * again.
 */
using DrameVia.OnlineManagementServiceReference;
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections.Generic;
using System.Data.Services.Client;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace DrameVia
{
    /// <summary>
    /// One CSV row in either direction: the string fields hold column text after defaults are
    /// applied, Index is the 1-based count of records read from the file (header included), and
    /// Exists is filled by GetUserId.
    /// </summary>
    public class CSVRecord
    {
        public string Operator;
        public string UserId;
        public string Password;
        public string PasswordSha2;
        public string IsAdmin;
        public string AuthenticationType;
        public string ExpirationDate;
        /// <summary>
        /// Set by DateTime.TryParse in CheckCSVData on import, or copied from the service on
        /// export; the constructor default is only kept by rows that never reach those steps.
        /// </summary>
        public DateTime ExpirationDateTime;
        public string Enabled;
        public int Index;
        public bool Exists;
        /// <summary>
        /// ExpirationDate and Index are not assigned here, so ExpirationDate stays null until
        /// AnalyzeCsv or WriteCSV sets it.
        /// </summary>
        public CSVRecord()
        {
            Operator = string.Empty;
            UserId = string.Empty;
            Password = string.Empty;
            PasswordSha2 = string.Empty;
            IsAdmin = string.Empty;
            AuthenticationType = string.Empty;
            ExpirationDateTime = DateTime.Now;
            Enabled = string.Empty;
            this.Exists = false;

        }

    }
    /// <summary>
    /// ログ出力機能
    /// </summary>
    internal class HABCSVLog
    {
        /// <summary>ログ出力のフォルダ名</summary>
        public const string DEFAULT_CONFIG_DIRECTORY = @"\BBS.HierarchicalAddressBookMaintenanceTool";

        /// <summary>ログファイルの名称</summary>
        public const string DEFAULT_CONFIG_FILE = @"CSVImportExport.log";

        /// <summary>ログ出力フォルダのパス</summary>
        private string LogFilePath;



        /// <summary>ログファイルの出力先パス</summary>
        private string LogFile;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="logpath">ログフォルダパス</param>
        public HABCSVLog(string logpath)
        {
            // ログフォルダの設定
            LogFilePath = System.IO.Path.GetDirectoryName(logpath);

            // ログファイルの設定
            LogFile = logpath;
        }
        /// <summary>ログの出力(引数なしのコンストラクタ用)</summary>
        public HABCSVLog()
        {
            // ログフォルダの設定
            LogFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + DEFAULT_CONFIG_DIRECTORY;

            // ログファイルの設定
            LogFile = LogFilePath + @"\" + DEFAULT_CONFIG_FILE;
        }

        /// <summary>ログの出力</summary>
        /// <param name="LogMessage">ログメッセージ</param>
        public void LogOutput(string LogMessage)
        {
            // フォルダの確認
            if (!string.IsNullOrEmpty(LogFilePath) && !Directory.Exists(LogFilePath))
            {
                // File.AppendAllText creates a missing file but not a missing folder, so the
                // folder is created first; when the path has no folder part, the file is written
                // relative to the current directory.
                Directory.CreateDirectory(LogFilePath);
            }

            // ログ出力
            File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\t" + LogMessage + Environment.NewLine, Encoding.GetEncoding("shift_jis"));

        }
        /// <summary>ログ出力(任意の情報＋Exception情報)</summary>
        /// <param name="LogMessage">ログメッセージ</param>
        /// <param name="ex">例外メッセージ</param>
        public void LogOutput(string LogMessage, Exception ex)
        {
            // フォルダの確認
            if (!string.IsNullOrEmpty(LogFilePath) && !Directory.Exists(LogFilePath))
            {
                Directory.CreateDirectory(LogFilePath);
            }
            // ログ出力
            File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\t" + LogMessage + Environment.NewLine, Encoding.GetEncoding("shift_jis"));

            // Each append opens and closes the file separately, so the message, exception text and
            // stack trace land as consecutive lines after the timestamped entry; a null ex throws
            // at ex.Message after the first line is written.
            File.AppendAllText(LogFile, "Exception Message：" + "\t" + ex.Message + Environment.NewLine, Encoding.GetEncoding("shift_jis"));
            File.AppendAllText(LogFile, "StackTrace：" + Environment.NewLine, Encoding.GetEncoding("shift_jis"));
            File.AppendAllText(LogFile, ex.StackTrace + Environment.NewLine, Encoding.GetEncoding("shift_jis"));
        }

    }
    /// <summary>
    /// Holds two service clients: DbGetApi for OData queries and DbSetApi for inserts, updates,
    /// deletes and sign-in. The import and export lists and the cancel flags are per instance, so
    /// one instance serves one run at a time.
    /// </summary>
    public class HABUserCsvIo
    {
        private MgmtEntities DbGetApi;
        private HabOnlineMainteApp DbSetApi;
        private ClientConfigration _config;
        /// <summary>
        /// Operator values are compared after AnalyzeCsv lowercases column 0, so "ADD" or "Remove"
        /// in the file match these constants.
        /// </summary>
        private const string OPERATE_INSERT = "add";
        private const string OPERATE_UPDATE = "update";
        private const string OPERATE_DELETE = "remove";
        private const string OPERATE_HEAD__ = "operator";
        /// <summary>
        /// Internal marker for an unrecognised operator; it never comes from the file and makes
        /// CheckCSVData reject the row.
        /// </summary>
        private const string OPERATE_OTHERS = "others";
        private HABCSVLog CSVLog;
        private string AppServiceURL;
        private string AppCookie;
        /// <summary>
        /// Value 1 takes the sign-in path with a shared cookie; any other value makes DbGetApi use
        /// Windows credentials instead.
        /// </summary>
        int AuthenticationType;
        /// <summary>
        /// Import reads Shift-JIS while export writes Encoding "Unicode", which is UTF-16
        /// little-endian with a byte-order mark from StreamWriter.
        /// </summary>
        private readonly Encoding ENCODING_READ = System.Text.Encoding.GetEncoding("Shift-JIS");
        private readonly Encoding ENCODING_WRITE = System.Text.Encoding.GetEncoding("Unicode");
        /// <summary>
        /// Passed to DbSetApi.CreateWebRequest before every imported row; the parameterless
        /// constructor leaves them empty and relies on the stored cookie.
        /// </summary>
        private string AppUserName="";
        private string AppPassword="";
        private string AppDomainName="";
        /// <summary>
        /// Log texts written through CSVLog; IMP are import milestones, EXP export milestones, ERR
        /// error texts, and some are combined with a row prefix or a count.
        /// </summary>
        const string ANALYZE_IMP01 = "CSVインポート(ユーザー情報)を開始しました。";
        const string ANALYZE_IMP02 = "CSVファイルの読み込みを開始します。";
        const string ANALYZE_IMP03 = "CSVファイルの読み込みが完了しました。";
        const string ANALYZE_IMP04 = "データベースへの更新を開始します。";
        const string ANALYZE_IMP05 = "CSVインポートが完了しました。";
        const string ANALYZE_IMP06 = "高度なセキュリティを使用するには、ユーザーのパスワードを再登録して頂く必要があります。";
        const string ANALYZE_EXP01 = "CSVエクスポートを開始しました。";
        const string ANALYZE_EXP02 = "データベースのデータ取得を開始します。";
        const string ANALYZE_EXP03 = "データベースのデータ取得が完了しました。";
        const string ANALYZE_EXP04 = "CSVファイルへの出力を開始します。";
        const string ANALYZE_EXP05 = "CSVエクスポートが完了しました。";
        const string ANALYZE_MSG01 = "処理が中断されました。";
        const string ANALYZE_ERR01 = "データベースのデータ取得中にエラーが発生しました。";
        const string ANALYZE_ERR02 = "が正しく指定されていません。";
        const string ANALYZE_ERR03 = "に指定された電子メールアドレスのドメイン名が登録されていません。";
        const string ANALYZE_ERR04 = "の桁数が設定値を超えています。";
        const string ANALYZE_ERR05 = "指定されたデータが既に存在します。";
        const string ANALYZE_ERR06 = "指定されたデータが存在しません。";
        const string ANALYZE_ERR07 = "Operatorが正しく設定されていません。";
        const string ANALYZE_ERR08 = "データベースのデータ更新にエラーが発生しました。";
        const string ANALYZE_ERR09 = "指定されたファイルが存在しません。";
        const string ANALYZE_ERR10 = "が指定されていません。";
        const string ANALYZE_ERR11 = "CSVデータの項目数が正しくありません。";
        const string ANALYZE_ERR12 = "UserIdは電子メールアドレスを指定してください。";
        const string ANALYZE_ERR13 = "ログインユーザーを削除することはできません。";
        const string ANALYZE_ERR14 = "ログインユーザーの権限を管理者以外に変更することはできません。";
        const string ANALYZE_ERR15 = "ログインユーザーを無効に変更することはできません。";
        const string ANALYZE_ERR16 = "ログインユーザーの有効期限を本日以前の日付に変更することはできません。";

        /// <summary>
        /// コンストラクタ(出力用)
        /// </summary>
        public HABUserCsvIo()
        {
            // Takes the service URL, cookie, authentication type and proxy settings from the saved
            // client configuration rather than from arguments.
            var manager = new HabConfigrationManager();
            _config = manager.LoadClientConfigration();
            // OverwriteChanges makes each query replace already tracked Users entities with the
            // server's current values instead of keeping earlier copies.
            DbGetApi = new MgmtEntities(new Uri(_config.ServiceUrl + @"/OnlineManagementService.svc"))
            {
                MergeOption = MergeOption.OverwriteChanges,
                ServiceUri = _config.ServiceUrl,
                Cookie = _config.Cookie,
                MainteAuthType = _config.AuthenticationType,
                ProxyUse = _config.ProxyUse,
                ProxyManual = _config.ProxyManual,
                ProxyCredentialType = _config.ProxyCredentialType,
                ProxyAddress = _config.ProxyAddress,
                ProxyPort = _config.ProxyPort,
                ProxyUID = _config.ProxyUID,
                ProxyPWD = _config.ProxyPWD
            };
            // User name, password and domain are empty here, so requests from DbSetApi depend on
            // the cookie set on the next line.
            DbSetApi = new HabOnlineMainteApp(_config.ServiceUrl + @"/habdatamainteservice.svc"
                , _config.AuthenticationType, _config.ProxyUse, _config.ProxyManual, _config.ProxyAddress, _config.ProxyPort, _config.ProxyUID, _config.ProxyPWD, _config.ProxyCredentialType
                , "", "", "");
            DbSetApi.SetCookie(_config.Cookie);

            // Logs go to CSVImportExport.log in a folder under the roaming application-data
            // folder.
            this.CSVLog = new HABCSVLog();
            // Kept so CSVImport can rebuild DbSetApi's web request for every row.
            AppServiceURL = _config.ServiceUrl + @"/HABDataMainteService.svc";
            AuthenticationType = _config.AuthenticationType;
            AppCookie = _config.Cookie;
            AppUserName = String.Empty;
            AppPassword = String.Empty;
            AppDomainName = String.Empty;

        }
        /// <summary>
        /// コンストラクタ(CSVインポート)
        /// </summary>
        /// <param name="url">ServiceURL</param>
        /// <param name="uid">ログインユーザ</param>
        public HABUserCsvIo(string type = "", string url = "", string uid = "", string pass = "", string log = "",
            int authtype = 1, bool proxyuse = false, bool proxymanual = false, string proxyaddress = "", int proxyport = 0, 
            string proxyuid = "", string proxypwd = "", int proxyatuthtype = 2, int retrycount = 0, int retryintaerval = 0, string select_addrescode = "")
        {

            // An empty url returns before anything is built, leaving the clients, log and
            // configuration null, so the other methods cannot run on this instance.
            if (url == string.Empty) return;

            var manager = new HabConfigrationManager();
            _config = manager.LoadClientConfigration();
            // Falls back to an empty configuration so CheckCSVData can still read
            // _config.LoginUserName.
            if (_config == null) _config = new ClientConfigration();

            string _cookie = string.Empty;

            //ログの生成
            CSVLog = new HABCSVLog(log);

            // Authentication and cookie are not set here; the branch below sets them according to
            // authtype.
            DbGetApi = new MgmtEntities(new Uri(url + @"/OnlineManagementService.svc"))
            {
                ServiceUri = url,
                ProxyUse = proxyuse,
                ProxyManual = proxymanual,
                ProxyCredentialType = proxyatuthtype,
                ProxyAddress = proxyaddress,
                ProxyPort = proxyport,
                ProxyUID = proxyuid,
                ProxyPWD = proxypwd
            };
            // DbSetApi receives uid and pass directly, and CreateWebRequest later reapplies the
            // same values per row.
            DbSetApi = new HabOnlineMainteApp(url + @"/HABDataMainteService.svc", authtype,
                proxyuse, proxymanual, proxyaddress, proxyport, proxyuid, proxypwd, proxyatuthtype, uid, pass, "");
            AppServiceURL = url + @"/HABDataMainteService.svc";
            AuthenticationType = authtype;
            AppUserName = uid;
            AppPassword = pass;
            AppDomainName = string.Empty;
            if (authtype == 1)
            {   //当処理では厳格なパスワードチェック状態を有効に設定 
                // DbSetApi.Signin runs once here; a result of 2 logs ANALYZE_IMP06 but does not
                // stop construction.
                DbGetApi.MainteAuthType = 1;
                DbGetApi.UserName = uid;
                DbGetApi.Password = pass;
                if(DbSetApi.Signin(uid, pass) == 2)
                {
                    CSVLog.LogOutput(ANALYZE_IMP06);
                }
                // The cookie from sign-in is copied to DbGetApi and to AppCookie, which CSVImport
                // reapplies before each row.
                _cookie = DbSetApi.Cookie;
                DbGetApi.Cookie = _cookie;
                AppCookie = _cookie;
            }
            else
            {
                DbGetApi.MainteAuthType = 2;
                // The uid argument is replaced by the current Windows user name, and that name is
                // also the one checked by IsAdmin below.
                uid = Environment.UserName;
                if (string.IsNullOrEmpty(uid))
                {
                    // With no Windows user name the process's default credentials are used;
                    // otherwise a NetworkCredential pairs that name with the given pass.
                    DbGetApi.Credentials = CredentialCache.DefaultCredentials;
                }
                else
                {
                    DbGetApi.Credentials = new NetworkCredential(uid, pass);
                }
            }

            //認証の確認
            if (!DbSetApi.IsAdmin(uid))
            {
                // Construction fails with an exception naming the user when the service does not
                // report them as an administrator; this is not logged.
                throw new Exception(uid + "は管理者に設定されていません。");
            }
        }
        /// <summary>
        /// CSVファイル解析(CSVインポート)
        /// </summary>
        /// <param name="filePath">文字列型 CSVファイルパス</param>
        /// <remarks>CSVのフォーマット(CSVFileProfile.cs)</remarks>
        public void AnalyzeCsv(string filePath)
        {
            // Must run before CSVImport, which reads the list built here; calling it again
            // replaces the previous list.
            CSVLog.LogOutput(ANALYZE_IMP02);

            if (!File.Exists(filePath))
            {
                CSVLog.LogOutput(ANALYZE_ERR09);
                throw new Exception(ANALYZE_ERR09);
            }
            string strOpe = string.Empty;
            this.ListImportCSV = new List<CSVRecord>();
            // Comma-delimited with quoted fields, so a quoted value may contain commas, and
            // doubled quotes inside quotes read as one quote.
            using (TextFieldParser parser = new TextFieldParser(filePath, ENCODING_READ))
            {
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters(",");
                parser.HasFieldsEnclosedInQuotes = true;
                int index = 0;
                string[] cols;
                int colLen = 0;

                while (!parser.EndOfData)
                {
                    cols = parser.ReadFields();
                    index++;
                    colLen = cols.Length;
                    if (colLen < 7)
                    {
                        // C# evaluates the receiver cols before the argument assignment, so the
                        // original array is copied into the new seven-element array that cols then
                        // refers to.
                        cols.CopyTo(cols = new string[7], 0);
                        for (int i = colLen; i < 7; i++)
                        {
                            cols[i] = string.Empty;
                        }
                    }
                    strOpe = cols[0].ToLower();
                    // A header row is skipped wherever it appears, but it still counts toward
                    // index, so the first data row after a header is row 2.
                    if (strOpe == OPERATE_HEAD__)
                    {
                        continue;
                    }
                    else
                    {
                        // Rows with an unknown operator are still added so that CSVImport reports
                        // them as failures with their row number.
                        CSVRecord record = new CSVRecord();
                        record.Index = index;
                        if (strOpe == OPERATE_INSERT || strOpe == OPERATE_UPDATE || strOpe == OPERATE_DELETE)
                        {
                            record.Operator = strOpe;
                            record.UserId = cols[1];
                            // The password is hashed at once into Password (Base64 SHA-1, 28
                            // characters) and PasswordSha2 (Base64 SHA-256, 44 characters), and
                            // the plain text is not kept. A value of only spaces counts as empty,
                            // while other values are hashed untrimmed.
                            if (cols[2].Trim().Length > 0)
                            {
                                record.Password = EncryptPassword(cols[2]);
                                record.PasswordSha2 = EncryptPasswordSha2(cols[2]);
                            }
                            else
                            {
                                record.Password = String.Empty;
                                record.PasswordSha2 = String.Empty;
                            }
                            // Blank IsAdmin defaults to "0", blank AuthenticationType to "1" and
                            // blank Enabled to "1"; other values are trimmed and later limited by
                            // CheckCSVData.
                            if (cols[3].Trim().Length == 0)
                            {
                                record.IsAdmin = "0";
                            }
                            else
                            {
                                record.IsAdmin = cols[3].Trim();
                            }
                            if (cols[4].Trim().Length == 0)
                            {
                                record.AuthenticationType = "1";
                            }
                            else
                            {
                                record.AuthenticationType = cols[4].Trim();
                            }
                            // ExpirationDate has no default, so a blank date fails the
                            // DateTime.TryParse check for add and update rows.
                            record.ExpirationDate = cols[5];
                            if (cols[6].Trim().Length == 0)
                            {
                                record.Enabled = "1";
                            }
                            else
                            {
                                record.Enabled = cols[6].Trim();
                            }
                        }
                        else
                        {
                            // Only Operator is set, and the other fields keep their empty
                            // defaults.
                            record.Operator = OPERATE_OTHERS;
                        }

                        ListImportCSV.Add(record);
                    }
                }
            }
            CSVLog.LogOutput(ANALYZE_IMP03);
        }
        /// <summary>
        /// Only SUCCESS counts as success in CSVImport; every other value counts as one failure.
        /// </summary>
        public enum ResultImport
        {
            SUCCESS,            //正常完了
            FAILED,             //異常：不明
            OBJECT_UNKNOWN,     //異常：連携先区分不正
            OPERATE_UNKNOWN,    //異常：処理区分不正
            CSVDATA_ERR,        //異常：CSVデータ項目エラー
            VALIDATE_NG,        //異常：Validateエラー
            DATABASE_ERR        //異常：データベースアクセス処理エラー
        };
        /// <summary>
        /// CSVインポート(CSVインポート)
        /// </summary>
        /// <returns> bool型 正常：true、異常：false</returns>
        public IEnumerable<bool> CSVImport()
        {
            // As an iterator, nothing here runs, including these log lines, until the caller
            // starts enumerating. Each MoveNext processes one row and yields true or false for it.
            CSVLog.LogOutput(ANALYZE_IMP01);

            CSVLog.LogOutput(ANALYZE_IMP04);
            int SuccessCount = 0;
            int ErrorCount = 0;
            // The flag is reset when enumeration starts, so an ImportCancel call made before the
            // first MoveNext has no effect.
            ImpCancel = false;

            try
            {

                foreach (CSVRecord item in this.ListImportCSV)
                {

                    // Cancelling is checked only between rows; yield break still runs the finally
                    // block, so the summary is logged.
                    if (ImpCancel)
                    {
                        yield break;
                    }

                    // The web request and cookie are set again before every row, so every service
                    // call for that row uses the stored credentials and cookie.
                    DbSetApi.CreateWebRequest(AppServiceURL, AuthenticationType, AppUserName, AppPassword, AppDomainName);
                    DbSetApi.SetCookie(AppCookie);
                    //１行単位の処理
                    if (ImportCsv(item) == ResultImport.SUCCESS)
                    {
                        SuccessCount++;
                        yield return true;
                    }
                    else
                    {
                        ErrorCount++;
                        yield return false;
                    }

                }
            }
            finally
            {
                // Runs on completion, cancel, an exception, or when the caller disposes the
                // enumerator early; the list is then empty, so another CSVImport finds no rows
                // until AnalyzeCsv runs again. The summary shows the two counts, such as 3
                // successes and 1 failure.
                this.ListImportCSV.Clear();//CSV情報のクリア
                string Message = "(成功：" + SuccessCount.ToString() + "件、失敗：" + ErrorCount.ToString() + "件)";
                CSVLog.LogOutput(ANALYZE_IMP05 + Message);

            }
        }
        /// <summary>
        /// CSVImportの件数を取得する。
        /// </summary>
        /// <returns>件数</returns>
        public int GetImportCount()
        {
            // Returns -1 when AnalyzeCsv has not run, telling that apart from a file with no data
            // rows, which gives 0.
            if (this.ListImportCSV == null)
            {
                return -1;
            }
            return this.ListImportCSV.Count;
        }

        /// <summary>
        /// CSVImport中止フラグを設定
        /// </summary>
        public void ImportCancel()
        {
            CSVLog.LogOutput(ANALYZE_MSG01);
            // The running import stops before its next row; the row in progress finishes.
            this.ImpCancel = true;
        }

        /// <summary>
        /// CSVImport中止フラグの状態を取得
        /// </summary>
        public bool IsImportCancel()
        {
            return this.ImpCancel;
        }

        /// <summary>
        /// CSVを取得して取りこむ。
        /// </summary>
        /// <param name="csv">CSVの情報</param>
        private ResultImport ImportCsv(CSVRecord csv)
        {
            // Validation failures are logged as the row number plus "行目" and the message, and no
            // service write is attempted.
            string Message = string.Empty;
            if (!CheckCSVData(csv, ref Message))
            {
                CSVLog.LogOutput(csv.Index.ToString() + "行目 " + Message);
                return ResultImport.CSVDATA_ERR;
            }
            //データベースに更新
            try
            {
                // GetUserId fills csv.Exists and, for an existing user with a blank password, the
                // stored password; -1 means the query failed and was already logged there.
                if (GetUserId(csv.UserId, ref csv) < 0) return ResultImport.DATABASE_ERR;

                return SetDbUsers(csv);
            }
            catch (Exception ex)
            {
                // Any exception from the insert, update or delete call is logged with its details
                // and counted as a failure for this row only, so the import continues.
                CSVLog.LogOutput(ANALYZE_ERR08, ex);
                return ResultImport.DATABASE_ERR;
            }
        }
        /// <summary>
        /// CSV単位のデータチェック。
        /// </summary>
        /// <param name="csv">CSVデータ</param>
        /// <param name="message">エラーメッセージ</param>
        /// <returns>チェックデータ</returns>
        private bool CheckCSVData(CSVRecord csv, ref string message)
        {
            //Operator
            if (csv.Operator == OPERATE_OTHERS)
            {
                message = ANALYZE_ERR07;
                return false;
            }
            //UserId
            if (csv.UserId.Length == 0)
            {
                message = "UserIdが指定されていません。";
                return false;
            }
            //Password
            if (csv.Operator == OPERATE_INSERT && csv.Password.Length == 0)
            {
                message = "Passwordが指定されていません。";
                return false;
            }
            // Up to 255 characters is allowed; 256 fails.
            if (csv.UserId.Length > 255)
            {
                message = "UserIdの桁数が設定値を超えています。";
                return false;
            }
            //ドメイン名チェック
            string[] userIdParts = csv.UserId.Split('@');
            if (userIdParts.Length != 2)
            {
                message = ANALYZE_ERR12;
                return false;
            }
            // GetDomainName returns 1 for a registered domain, 0 for an unknown one and -1 for a
            // failed query, and each case gives its own message.
            short ret = GetDomainName(userIdParts[1]);
            if (ret == 0)
            {
                message = "UserIdに指定された電子メールアドレスのドメイン名が登録されていません。";
                return false;
            }
            if(ret < 0)
            {
                message = ANALYZE_ERR01;
                return false;
            }

            switch (csv.Operator)
            {
                case OPERATE_UPDATE:
                case OPERATE_INSERT:
                    if (csv.Password.Length > 500)
                    {
                        message = "Passwordの桁数が設定値を超えています。";
                        return false;
                    }
                    //IsAdmin
                    if (csv.IsAdmin != "1" && csv.IsAdmin != "0")
                    {
                        message = "IsAdminが正しく指定されていません。";
                        return false;
                    }

                    //AuthenticationType
                    if (csv.AuthenticationType != "1" && csv.AuthenticationType != "2")
                    {
                        message = "AuthenticationTypeが正しく指定されていません。";
                        return false;
                    }

                    //ExpirationDate
                    if(!DateTime.TryParse(csv.ExpirationDate, out csv.ExpirationDateTime))
                    {
                        message = "ExpirationDateが正しく指定されていません。";
                        return false;
                    }

                    // Enabled
                    if (csv.Enabled != "1" && csv.Enabled != "0")
                    {
                        message = "Enabledが正しく指定されていません。";
                        return false;
                    }
                    //管理ツールを使用するアカウント情報は変更不可
                    if (csv.UserId == this._config.LoginUserName)
                    {
                        //IsAdmin
                        if (csv.IsAdmin != "1")
                        {
                            message = ANALYZE_ERR14;
                            return false;
                        }
                        //Enabled
                        if (csv.Enabled != "1")
                        {
                            message = ANALYZE_ERR15;
                            return false;
                        }
                        //ExpirationDate
                        if (csv.ExpirationDateTime <= DateTime.Now.Date)
                        {
                            message = ANALYZE_ERR16;
                            return false;
                        }
                    }

                    break;
                case OPERATE_DELETE:
                    //管理ツールを使用するアカウント削除は不可
                    if (csv.UserId == this._config.LoginUserName)
                    {
                        message = ANALYZE_ERR13;
                        return false;
                    }
                    break;
            }
            return true;
        }
        /// <summary>
        /// データベース(SET)に値をセットする。
        /// </summary>
        /// <param name="csv">CSVの情報</param>
        /// <returns>データベースの更新結果</returns>

        private ResultImport SetDbUsers( CSVRecord csv)
        {
            switch (csv.Operator)
            {
                case OPERATE_INSERT:// "add"
                    //データの存在を確認
                    if (csv.Exists)
                    {
                        CSVLog.LogOutput(csv.Index.ToString() + "行目 " + ANALYZE_ERR05);
                        return ResultImport.VALIDATE_NG;
                    }
                    else
                    {
                        //データの登録
                        if (DbSetApi.InsertUsers(csv.UserId, csv.Password, csv.PasswordSha2
                            , csv.IsAdmin == "1"
                            , (short)(csv.AuthenticationType == "2" ? 2 : 1)
                            , csv.ExpirationDateTime
                            , csv.Enabled == "1"))
                        {
                            return ResultImport.SUCCESS;
                        }
                        return ResultImport.FAILED;
                    }
                case OPERATE_UPDATE:// "update"
                    //データの存在を確認
                    if (!csv.Exists)
                    {
                        CSVLog.LogOutput(csv.Index.ToString() + "行目 " + ANALYZE_ERR06);
                        return ResultImport.VALIDATE_NG;
                    }
                    else
                    {
                        //データの更新
                        if (DbSetApi.UpdateUsers(csv.UserId, csv.Password, csv.PasswordSha2
                            , csv.IsAdmin == "1"
                            , (short)(csv.AuthenticationType == "2" ? 2 : 1)
                            , csv.ExpirationDateTime
                            , csv.Enabled == "1"))
                        {
                            return ResultImport.SUCCESS;
                        }

                        return ResultImport.FAILED;
                    }
                case OPERATE_DELETE:// "remove"
                    //データの存在を確認
                    if (!csv.Exists)
                    {
                        CSVLog.LogOutput(csv.Index.ToString() + "行目 " + ANALYZE_ERR06);
                        return ResultImport.VALIDATE_NG;
                    }
                    else
                    {
                        //指定されたエントリを削除する。
                        if (DbSetApi.DeleteUsers(csv.UserId))
                        {
                            return ResultImport.SUCCESS;
                        }

                        return ResultImport.FAILED;

                    }
                // Logs ANALYZE_ERR07 with the row number and returns OPERATE_UNKNOWN for any other
                // operator value.
                default:
                    CSVLog.LogOutput(csv.Index.ToString() + "行目 " + ANALYZE_ERR07);
                    return ResultImport.OPERATE_UNKNOWN;

            }
        }
        /// <summary>
        /// GetUsersV422呼出
        /// </summary>
        /// <param name="userId">アドレス</param>
        /// <returns>1:有、0:無し、-1:異常</returns>
        private short GetUserId(string userId, ref CSVRecord csv)
        {
            try
            {
                List<Users> list = DbGetApi.CreateQuery<Users>("/GetUsersV422")
                                        .AddQueryOption("serviceType", @"'0'")
                                        .AddQueryOption("isMaintenance", "'1'")
                                        .AddQueryOption("userId", "'" + userId.Replace("'", "''") + "'")
                                        .ToList();

                if( !list.Any())
                {
                    csv.Exists = false;
                    return 0;
                }
                // Returns 1 when at least one user matches, 0 when none do, and -1 after logging
                // any exception.
                csv.Exists = true;

                //パスワード変更無しの場合は現在有効にしているパスワードを設定する。※PasswordSha2は対応できない
                if (csv.Password.Length == 0)
                {
                    // Only the first match is used; this also runs for remove rows, where the
                    // copied value is not sent.
                    Users user = list.First();
                    csv.Password = user.Password;
                }
                return 1;

            }
            catch (Exception ex)
            {
                CSVLog.LogOutput(ANALYZE_ERR01, ex);
                return -1;
            }
        }
        /// <summary>
        /// 指定されたドメイン名が登録済かどうかを判定
        /// </summary>
        /// <param name="domainname">ドメイン名</param>
        /// <returns>1:有、0:無し、-1:異常</returns>
        private short GetDomainName(string domainname)
        {
            try
            {
                // All registered domains are fetched and then filtered on the client by exact,
                // case-sensitive equality, so "X.jp" does not match a stored "x.jp".
                var list = DbGetApi.CreateQuery<FederationAuthenticationWithoutSaml>("/GetDomainNameSV")
                                        .AddQueryOption("serviceType", @"'0'")
                                        .AddQueryOption("isMaintenance", "'1'")
                                        .ToList()
                                        .Where(u => u.AccountFQDNDomain == domainname);

                if (!list.Any())
                {
                    return 0;
                }

                return 1;

            }
            catch (Exception ex)
            {
                CSVLog.LogOutput(ANALYZE_ERR01, ex);
                return -1;
            }
        }

        /// <summary>
        /// SHA1暗号化
        /// </summary>
        /// <param name="str">変換前文字列</param>
        /// <returns>変換後文字列</returns>
        private string EncryptPassword(string str)
        {
            // Hashes the UTF-8 bytes; the 20-byte SHA-1 digest becomes 28 Base64 characters.
            using (var sha1 = new SHA1CryptoServiceProvider())
            {
                sha1.ComputeHash(Encoding.UTF8.GetBytes(str));
                return Convert.ToBase64String(sha1.Hash);
            }
        }
        /// <summary>
        /// SHA256暗号化
        /// </summary>
        /// <param name="str">変換前文字列</param>
        /// <returns>変換後文字列</returns>
        private string EncryptPasswordSha2(string str)
        {
            using (var sha256 = new SHA256CryptoServiceProvider())
            {
                // The 32-byte SHA-256 digest becomes 44 Base64 characters.
                sha256.ComputeHash(Encoding.UTF8.GetBytes(str));
                return Convert.ToBase64String(sha256.Hash);
            }
        }

        /// <summary>
        /// データベースからデータの取得を行う。(CSVエクスポート)
        /// </summary>
        public bool GetExportData()
        {

            //処理開始の表示
            CSVLog.LogOutput(ANALYZE_EXP01);

            //データベースからデータを取得する
            CSVLog.LogOutput(ANALYZE_EXP02);
            try
            {
                // Must run before CSVExport and GetExportCount, which read this list; each call
                // rebuilds it from a fresh query.
                this.ListExportCSV = new List<CSVRecord>();
                var list = DbGetApi.CreateQuery<Users>("/GetAllUsersV422")
                                        .AddQueryOption("serviceType", @"'1'")
                                        .AddQueryOption("isMaintenance", "'1'")
                                        .ToList();
                // The total is kept separately because CSVExport clears the list, so GetUsersCount
                // still returns it afterwards.
                ListUsersCount = list.Count;
                //全件取得
                foreach (Users result in list)
                {
                    // Every row is written as "update" with an empty password, so an edited export
                    // can be imported again as updates; GetUserId then supplies each user's stored
                    // password. ExpirationDate stays null until WriteCSV formats it.
                    CSVRecord record = new CSVRecord
                    {
                        Operator = OPERATE_UPDATE,
                        UserId = result.UserId,
                        Password = "",
                        IsAdmin = result.IsAdmin ? "1" : "0",
                        AuthenticationType = result.AuthenticationType.ToString(),
                        ExpirationDateTime = result.ExpirationDate,
                        Enabled = result.Enabled ? "1" : "0"
                    };

                    this.ListExportCSV.Add(record);
                }
                //ログ出力
                CSVLog.LogOutput(ANALYZE_EXP03);
                return true;
            }
            catch (Exception ex)
            {
                CSVLog.LogOutput(ANALYZE_ERR01, ex);
                // The error is logged and then rethrown to the caller, so this method returns true
                // or throws and never returns false.
                throw ex;
            }

        }


        /// <summary>
        /// CSVにデータを取り込むを行う。(CSVエクスポート)
        /// </summary>
        /// <param name="csvfile">CSVファイル</param>
        /// <returns>true:成功、false;エラー</returns>
        public IEnumerable<bool> CSVExport(string csvfile)
        {
            //CSVファイルへの出力処理開始の表示
            CSVLog.LogOutput(ANALYZE_EXP04);
            // Everything up to the first yield runs on the first MoveNext, including this delete
            // and the header line. Any failure to delete is ignored because the writer below opens
            // in overwrite mode anyway.
            try
            {
                if (File.Exists(csvfile))
                {
                    File.Delete(csvfile);
                }
            }
            catch
            {
            }
            using (StreamWriter sw = new StreamWriter(csvfile, false, this.ENCODING_WRITE))
            {
                //ヘッダ行出力
                sw.WriteLine(CSV_HEADER);
                int SuccessCount = 0;
                // Reset when enumeration starts, so an ExportCancel call made earlier is cleared.
                ExpCancel = false;
                try
                {
                    foreach (CSVRecord item in this.ListExportCSV)
                    {
                        if (this.ExpCancel)
                        {
                            // A cancelled export leaves the header and the rows already written in
                            // the file.
                            yield break;
                        }
                        sw.WriteLine(WriteCSV(item));
                        SuccessCount++;
                        yield return true;
                    }
                }
                finally
                {
                    // Runs however enumeration ends; the list is emptied, so GetExportCount
                    // returns 0 afterwards and another export needs GetExportData again.
                    sw.Close();
                    this.ListExportCSV.Clear();
                    string Message = "(" + SuccessCount.ToString() + "件)";
                    CSVLog.LogOutput(ANALYZE_EXP05 + Message);
                }
            }
        }
        /// <summary>
        /// CSVExportの件数を取得する。
        /// </summary>
        /// <returns>件数</returns>
        public int GetExportCount()
        {
            // Throws when GetExportData has not run, since the list is only created there.
            return ListExportCSV.Count;
        }
        /// <summary>
        /// ユーザトアルの件数を取得する。
        /// </summary>
        /// <returns>件数</returns>
        public int GetUsersCount()
        {
            // Holds the row count from the last GetExportData; it stays 0 on an instance that has
            // not called it.
            return ListUsersCount;
        }
        /// <summary>
        /// CSVExport中止フラグを設定
        /// </summary>
        public void ExportCancel()
        {
            CSVLog.LogOutput(ANALYZE_MSG01);
            // The running export stops before writing its next row.
            this.ExpCancel = true;
        }
        /// <summary>
        /// CSVExport中止フラグの状態を取得
        /// </summary>
        public bool IsExportCancel()
        {
            return this.ExpCancel;
        }
        /// <summary>
        /// CSVExportした結果を記憶するフィールド
        /// </summary>
        private List<CSVRecord> ListExportCSV;

        /// <summary>
        /// 現在のユーザトアルの件数
        /// </summary>
        private int ListUsersCount;

        /// <summary>
        /// CSVのヘッダ文字列
        /// </summary>
        private const string CSV_HEADER = @"Operator,UserId,Password,IsAdmin,AuthenticationType,ExpirationDate,Enabled";

        /// <summary>
        /// CSVExportをキャンセルする状態を保持するフィールド
        /// </summary>
        private bool ExpCancel;

        /// <summary>
        /// CSVImportした結果を記憶するフィールド
        /// </summary>
        private List<CSVRecord> ListImportCSV;

        /// <summary>
        /// ユーザー登録をキャンセルする状態を保持するフィールド
        /// </summary>
        private bool ImpCancel;

        /// <summary>
        /// CSVファイルを文字列へ変更
        /// </summary>
        /// <param name="csv">CSVファイルに出力する情報</param>
        /// <remarks>CSVのフォーマット(CSVFileProfile.cs)</remarks>
        private StringBuilder WriteCSV(CSVRecord csv)
        {
            //CSVファイルに出力する。
            csv.ExpirationDate = csv.ExpirationDateTime.ToString("yyyy/MM/dd");
            StringBuilder str = new StringBuilder();
            str.Append(StringHandling.TakeDblQuote(csv.Operator) + ",");
            str.Append(StringHandling.TakeDblQuote(csv.UserId) + ",");
            str.Append(StringHandling.TakeDblQuote(csv.Password) + ",");
            str.Append(StringHandling.TakeDblQuote(csv.IsAdmin) + ",");
            str.Append(StringHandling.TakeDblQuote(csv.AuthenticationType) + ",");
            str.Append(StringHandling.TakeDblQuote(csv.ExpirationDate) + ",");
            str.Append(StringHandling.TakeDblQuote(csv.Enabled));
            return str;
        }
        /// <summary>
        /// Accepts only an eight-digit yyyyMMdd value and throws FormatException for any other
        /// shape before reformatting with customformat.
        /// </summary>
        private string GetExpirationDate(string date, string customformat)
        {
            //日付月指定をdatetime型に変換し、指定のフォーマットに戻す
            return DateTime.ParseExact(date, "yyyyMMdd", null).ToString(customformat);
        }
    }
}
