/*
 * Imports and exports usage groups (利用グループ) and their users as CSV files against a remote
 * maintenance web service, logging each stage through HABCSVLog. The constructor signs in for
 * Basic authentication, shares the session cookie with two read-side data-service contexts, and
 * throws unless the resolved user is an administrator. Import runs in two phases: AnalyzeCsvGroup
 * or AnalyzeCsvGroupUser parses a Shift-JIS file into an in-memory list, and then CSVImportGroup
 * or CSVImportGroupUser is enumerated to send that list in batches with retries, yielding one bool
 * per batch. Export works the same way in reverse: GetExportDataGroup or GetExportDataGroupUser
 * fills a list, and CSVExportGroup or CSVExportGroupUser writes it out while yielding once per
 * row. Each direction has a cancel flag, set by ImportCancel or ExportCancel and checked between
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Services.Client;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic.FileIO;
using DrameVia.HABDataServiceReference;
using HABOnlineClientAuth.MaintenanceDataServices;
using DrameVia.OnlineManagementServiceReference;

namespace DrameVia
{
    /// <summary>
    /// 利用グループCSV入出力クラス
    /// </summary>
    public class HABAddressBookGroupCsvIo
    {
        #region 四項目区分

        private const string typGroupImport = "I";
        private const string typGroupExport = "E";
        private const string typUserImport  = "UI";
        private const string typUserExport  = "UE";

        #endregion
        #region ファイル変数

        /// <summary>
        /// Reset when an import enumeration starts and raised once for each row result the service
        /// returns. Export leaves them untouched, and ExportComplete receives its count from the
        /// caller instead.
        /// </summary>
        public int SuccessCount { set; get; }
        public int ErrorCount { set; get; }

        public int ImpExpMode { set; get; }

        public bool CommandSelctAddressBook { set; get; }

        public bool AllAddressBook { set; get; }

        /// <summary>
        /// mainte_addressbookid and mainte_groupId are passed along on every import attempt.
        /// mainte_groupName is set by the constructor and is the filter handed to both export
        /// queries.
        /// </summary>
        public int mainte_addressbookid { set; get; }
        public Guid mainte_groupId { set; get; }
        public string mainte_groupName { set; get; }
        public string mainte_type { set; get; }

        /// <summary>
        /// Read-side contexts that get the same service root, proxy and credential settings in the
        /// constructor. DbGetApi backs the code-to-ID lookups at the end of the class.
        /// </summary>
        private DrameVia.HABDataServiceReference.Entities DbGetApi;
        private DrameVia.OnlineManagementServiceReference.MgmtEntities MgmtDbGetApi;

        /// <summary>
        /// Maintenance client that performs sign-in, the admin check and every import and export
        /// call. Its web request is rebuilt from the App* fields before each of those calls.
        /// </summary>
        private HabOnlineMainteApp DbSetApi;

        private HABCSVLog CSVLog;

        #endregion
        # region 運用操作

        protected const string OPERATE_INSERT = "add";
        protected const string OPERATE_UPDATE = "update";
        protected const string OPERATE_DELETE = "remove";

        /// <summary>
        /// The parsers lowercase the first field and compare it with this marker. A matching row is
        /// treated as a header and skipped wherever it appears in the file, not only on the first
        /// row.
        /// </summary>
        protected const string OPERATE_HEAD__ = "operator";
        protected const string OPERATE_OTHERS = "others";

        protected const string OBJECT_ADDRESS = "address";
        protected const string OBJECT_HIERARCHY = "hierarchy";

        private const char SEPARATOR_YEN = '\\';
        private const char SEPARATOR_SLASH = '/';

        // 英語環境でも日本語環境として取り込める
        protected readonly System.Text.Encoding ENCODING_READ = System.Text.Encoding.GetEncoding("Shift-JIS");
        /// <summary>
        /// Imports are read as Shift-JIS but exports are written with .NET's "Unicode" encoding,
        /// which is UTF-16 little-endian, and StreamWriter starts a new file with its byte-order
        /// mark.
        /// </summary>
        protected readonly System.Text.Encoding ENCODING_WRITE = System.Text.Encoding.GetEncoding("Unicode");

        #endregion
        #region ログフレーズ

        /// <summary>
        /// Several ERR phrases are also written out as literals, with a row prefix, in
        /// OutputImportErrorLog and CheckCsvGroupUser. Changing the wording here does not change
        /// those messages.
        /// </summary>
        protected const string ANALYZE_IMP01 = "CSVインポートを開始しました。";
        protected const string ANALYZE_IMP02 = "CSVファイルの読み込みを開始します。";
        protected const string ANALYZE_IMP03 = "CSVファイルの読み込みが完了しました。";
        protected const string ANALYZE_IMP04 = "データベースへの更新を開始します。";
        protected const string ANALYZE_IMP05 = "CSVインポートが完了しました。";
        protected const string ANALYZE_IMP06 = "高度なセキュリティを使用するには、ユーザーのパスワードを再登録して頂く必要があります。";
        protected const string ANALYZE_IMP07 = "一時登録テーブルへの更新を開始します。";
        protected const string ANALYZE_IMP08 = "一時登録テーブルへの更新が完了しました。";
        protected const string ANALYZE_IMP09 = "データベースへの更新が完了しました。";

        protected const string ANALYZE_EXP01 = "CSVエクスポートを開始しました。";
        protected const string ANALYZE_EXP02 = "データベースのデータ取得を開始します。";
        protected const string ANALYZE_EXP03 = "データベースのデータ取得が完了しました。";
        protected const string ANALYZE_EXP04 = "CSVファイルへの出力を開始します。";
        protected const string ANALYZE_EXP05 = "CSVエクスポートが完了しました。";

        protected const string ANALYZE_MSG01 = "処理が中断されました。";
        protected const string ANALYZE_MSG02 = "処理を中断します。";

        protected const string ANALYZE_ERR01 = "データベースのデータ取得中にエラーが発生しました。";
        protected const string ANALYZE_ERR02 = "ParentHierarchyPathに該当する部署の取得中にエラーが発生しました。";
        protected const string ANALYZE_ERR03 = "UpdateParentHierarcyIdに該当する部署の取得中にエラーが発生しました。";
        protected const string ANALYZE_ERR04 = "が正しく指定されていません。";
        protected const string ANALYZE_ERR05 = "指定されたデータが既に存在します。";
        protected const string ANALYZE_ERR06 = "指定されたデータが存在しません。";
        protected const string ANALYZE_ERR07 = "Operatorが正しく設定されていません。";
        protected const string ANALYZE_ERR08 = "データベースのデータ更新にエラーが発生しました。";
        protected const string ANALYZE_ERR09 = "指定されたファイルが存在しません。";
        protected const string ANALYZE_ERR10 = "ClassObjectが正しく指定されていません。";
        protected const string ANALYZE_ERR11 = "は管理者に設定されていません。";
        protected const string ANALYZE_ERR12 = "CSVデータの項目数が正しくありません。";
        protected const string ANALYZE_ERR13 = "の桁数が設定値を超えています。";
        protected const string ANALYZE_ERR14 = "が指定されていません。";
        protected const string ANALYZE_ERR15 = "該当する部署を取得中にエラーが発生しました。";
        protected const string ANALYZE_ERR16 = "該当するアドレスを取得中にエラーが発生しました。";
        protected const string ANALYZE_ERR17 = "指定されたパスに該当する部署が存在しません。";
        protected const string ANALYZE_ERR18 = "所属部署の取得時にエラーが発生しました。";
        protected const string ANALYZE_ERR19 = "AddressBookCodeに該当するアドレス帳の取得中にエラーが発生しました。";
        protected const string ANALYZE_ERR20 = "アドレス帳コードを指定できません。";
        protected const string ANALYZE_ERR21 = "アドレス帳コードがCSVデータとコマンドライン引数の両方で指定されています。";
        protected const string ANALYZE_ERR22 = "AddressBookCodeに該当するアドレス帳が存在しません。";
        protected const string ANALYZE_ERR23 = "データベースのデータ更新に失敗しました。リトライを行います。";
        protected const string ANALYZE_ERR24 = "アドレス帳Noの取得中にエラーが発生しました。";
        protected const string ANALYZE_ERR25 = "残留データとしてデータを追加することはできません。";
        protected const string ANALYZE_ERR26 = "残留データとしてデータを更新することはできません。";
        protected const string ANALYZE_ERR27 = "メールアドレス形式ではありません。";
        protected const string ANALYZE_ERR28 = "文字数が300文字を超えています。";
        protected const string ANALYZE_ERR29 = "重複しています。";
        protected const string ANALYZE_ERR30 = "一時登録テーブルのデータ更新にエラーが発生しました。";
        protected const string ANALYZE_ERR31 = "一時登録テーブルのデータ更新にエラーが発生しました。リトライを行います。";

        protected const string ANALYZE_ERR32 = "認証に失敗しました。ユーザーID／パスワードを確認してください。";

        protected const string ANALYZE_ERR33 = "Enabledが正しく設定されていません。";

        protected const string ANALYZE_ERR34 = "GroupNameに該当する利用グループが存在しません。";
        protected const string ANALYZE_ERR35 = "UserIdに該当する利用グループのユーザーが存在しません。";
        protected const string ANALYZE_ERR36 = "UserIdがメールアドレス形式ではありません。";
        protected const string ANALYZE_ERR37 = "GroupNameに該当する利用グループが既に存在します。";
        protected const string ANALYZE_ERR38 = "UpdateGroupNameに該当する利用グループが既に存在します。";
        protected const string ANALYZE_ERR39 = "UserIdに該当する利用グループのユーザーが既に存在します。";
        protected const string ANALYZE_ERR40 = "利用グループの登録に失敗しました。";
        protected const string ANALYZE_ERR41 = "利用グループの削除に失敗しました。";
        protected const string ANALYZE_ERR42 = "利用グループの更新に失敗しました。";
        protected const string ANALYZE_ERR43 = "アドレス帳の有効化に失敗しました。";
        protected const string ANALYZE_ERR44 = "アドレス帳の無効化に失敗しました。";
        protected const string ANALYZE_ERR45 = "ユーザーの登録に失敗しました。";
        protected const string ANALYZE_ERR46 = "ユーザーの削除に失敗しました。";

        protected const string ANALYZE_ERR47 = "Exclusionが正しく設定されていません。";

        #endregion

        #region プロパティ

        /// <summary>
        /// Connection parameters kept after construction so CreateWebRequest can rebuild the
        /// maintenance request before every import attempt and export fetch. AppUserName and
        /// AppPassword are filled only for non-Basic auth with an explicit uid. AppDomainName keeps
        /// its initial empty string.
        /// </summary>
        private string AppServiceURL;
        private string AppCookie;
        private int AuthenticationType;
        // Proxy情報
        private bool AppProxyuse;
        private bool AppProxymanual;
        private string AppProxyaddress = "";
        private int AppProxyport;
        private string AppProxyuid = "";
        private string AppProxypwd = "";
        private string AppUserName = "";
        private string AppPassword = "";
        private string AppDomainName = "";

        /// <summary>
        /// The constructor overwrites this initializer, so it only remains in effect on an instance
        /// built with an empty url.
        /// </summary>
        private int AppProxyatuthtype = 2;

        /// <summary>
        /// Number of extra attempts per batch after the first, so 0 means a single attempt.
        /// RetryInterval is the pause in milliseconds passed to Thread.Sleep before each retry.
        /// </summary>
        private int RetryCount;

        private int RetryInterval;

        #endregion

        #region CSVデータ

        /// <summary>
        /// Field positions of the seven-column group CSV, in the same order as
        /// GetDefaultHeaderGroup. AnalyzeCsvGroup reads the member count through Enum.GetNames as
        /// the field count at which a row is taken to include Exclusion, so adding a member moves
        /// that threshold.
        /// </summary>
        public enum CSVGroupColumn
        {
            OPERATOR = 0,   // 操作
            CLASSOBJECT,    // オブジェクト
            GROUPNAME,    // グループ名
            EXCLUSION,  // 除外区分
            UPDATEGROUPNAME,
            ADDRESSBOOKCODE,
            ENABLED,
        };

        /// <summary>
        /// Field positions of the group-user CSV. Its three members set the width to which
        /// AnalyzeCsvGroupUser pads short rows.
        /// </summary>
        public enum CSVGroupUserColumn
        {
            OPERATOR = 0,   // 操作
            GROUPNAME,    // グループ名
            USERID,         // メールアドレス
        }

        /// <summary>
        /// Parsed import rows. Each stays null until its Analyze method runs (GetImportCount* then
        /// report -1) and is replaced by a new list on every Analyze call.
        /// </summary>
        private List<CSVGroupRecord> ListImportGroupCSV;
        private List<CSVGroupUserRecord> ListImportGroupUserCSV;

        /// <summary>
        /// Shared by both import enumerations and ImportCancel. An enumeration resets it when it
        /// starts. ImportCancel sets it, and so does any batch that still fails after its retries.
        /// It is checked before each row is added to a batch.
        /// </summary>
        private bool ImpCancel;

        // エクスポートデータ格納
        private List<CSVGroupRecord> ListExportGroups;
        /// <summary>
        /// Filled by GetExportData*, consumed by CSVExport*, and cleared in the export's finally
        /// block. Their counts therefore drop to 0 once an export has finished, been cancelled or
        /// been disposed.
        /// </summary>
        private List<CSVGroupUserRecord> ListExportGroupUsers;

        /// <summary>
        /// Set by ExportCancel, reset when an export enumeration starts, and checked before each
        /// row is written.
        /// </summary>
        private bool ExpCancel;

        /// <summary>
        /// Unanchored pattern: one or more characters of any kind, an "@", then one or more
        /// characters from the listed class. Because it is not anchored, Regex.IsMatch succeeds
        /// when any part of the value fits that shape.
        /// </summary>
        private const string MailAddressMatchExpression = "[\\w\\W]+@[a-zA-z0-9\\.\\-_]+";

        #endregion

        #region 四項目インポート処理結果列挙型

        /// <summary>
        /// Outcome of one import batch. The batch helpers in this class return only SUCCESS, FAILED
        /// (the service returned no row results) or DATABASE_ERR (the call threw). The import loops
        /// retry on those last two values.
        /// </summary>
        public enum ResultImport
        {
            // データのインポートに成功する
            SUCCESS = 0,
            // データのインポートに失敗する
            FAILED,
            // オブジェクトの値が不正
            OBJECT_UNKNOWN,
            // 操作コマンドの値が不正
            OPERATE_UNKNOWN,
            // CSVデータの記載が不正
            CSVDATA_ERR,
            // データのバリデートをクリアできない
            VALIDATE_NG,
            // データベースへのインポートに失敗する
            DATABASE_ERR,
        };

        #endregion

        #region CSVのインターフェース

        /// <summary>
        /// Builds the read and maintenance clients for url, signs in when using Basic auth, checks
        /// admin rights, and stores the connection settings for later requests. It throws with
        /// ANALYZE_ERR32 when Basic sign-in is rejected, and with uid plus ANALYZE_ERR11 when the
        /// user is not an administrator. An expired-password result is only logged.
        /// </summary>
        public HABAddressBookGroupCsvIo(string url = "", string uid = "", string pass = "", string log = "", int authtype = (int)HABOHS.HABDataService.MAINTE_AUTHTYPE.MAINTE_Basic,
            Boolean proxyuse = false, Boolean proxymanual = false, string proxyaddress = "", int proxyport = 0, string proxyuid = "", string proxypwd = "", int proxyatuthtype = 2, int retrycount = 0, int retryintaerval = 0, string type = "", string groupname = null)
        {
            // With an empty url construction stops here and leaves CSVLog, the service clients and
            // the App* fields unset. Most methods below dereference CSVLog or DbSetApi and throw
            // NullReferenceException on such an instance.
            if (url == string.Empty)
            {
                return;
            }

            mainte_type = type;
            mainte_groupName = groupname;

            string cookie = string.Empty;

            // The log is created before any service call so the expired-password warning during
            // sign-in can be written.
            this.CSVLog = new HABCSVLog(log);

            // 閲覧用エンティティ情報取得
            this.DbGetApi = new Entities(new Uri(url + "/HABDataService.svc"));

            // The context's Uri points at HABDataService.svc while ServiceUri receives the bare
            // url. The same proxy values are copied field by field onto MgmtDbGetApi below.
            this.DbGetApi.ServiceUri = url;
            this.DbGetApi.MainteAuthType = authtype;
            this.DbGetApi.ProxyUse = proxyuse;
            this.DbGetApi.ProxyManual = proxymanual;
            this.DbGetApi.ProxyCredentialType = proxyatuthtype;
            this.DbGetApi.ProxyAddress = proxyaddress;
            this.DbGetApi.ProxyPort = proxyport;
            this.DbGetApi.ProxyUID = proxyuid;
            this.DbGetApi.ProxyPWD = proxypwd;

            // The management context uses OnlineManagementService.svc under the same root and
            // takes the identical proxy settings.
            this.MgmtDbGetApi = new MgmtEntities(new Uri(url + "/OnlineManagementService.svc"));

            this.MgmtDbGetApi.ServiceUri = url;
            this.MgmtDbGetApi.MainteAuthType = authtype;
            this.MgmtDbGetApi.ProxyUse = proxyuse;
            this.MgmtDbGetApi.ProxyManual = proxymanual;
            this.MgmtDbGetApi.ProxyCredentialType = proxyatuthtype;
            this.MgmtDbGetApi.ProxyAddress = proxyaddress;
            this.MgmtDbGetApi.ProxyPort = proxyport;
            this.MgmtDbGetApi.ProxyUID = proxyuid;
            this.MgmtDbGetApi.ProxyPWD = proxypwd;

            // SignInした上で、権限の確認をする（無しだと、認証前に処理が走るので権限がないように見える）
            string strUserName = string.Empty;
            string strWinUser = string.Empty;
            string strWinPass = string.Empty;
            // With Basic auth the uid is used unchanged both as the name for the admin check and
            // as the sign-in credential, and it is also set on both read contexts.
            if (authtype == (int)HABOHS.HABDataService.MAINTE_AUTHTYPE.MAINTE_Basic)
            {
                strUserName = uid;
                strWinUser = uid;
                strWinPass = pass;
                this.DbGetApi.UserName = uid;
                this.DbGetApi.Password = pass;
                this.MgmtDbGetApi.UserName = uid;
                this.MgmtDbGetApi.Password = pass;
            }
            else
            {
                if (!string.IsNullOrEmpty(uid))
                {
                    if (uid.Contains(@"\"))
                    {
                        strUserName = uid.Split('\\')[1];
                    }
                    else if (uid.Contains("@"))
                    {
                        strUserName = uid.Split('@')[0];
                    }
                    else
                    {
                        strUserName = uid;
                    }
                    strWinUser = uid;
                    strWinPass = pass;
                }
                else
                {
                    // With no uid, the current Windows account name is used for the admin check
                    // only. strWinUser and strWinPass stay empty, which later selects
                    // CredentialCache.DefaultCredentials for the read contexts.
                    uid = System.Environment.UserName;
                    strUserName = uid;
                }
            }

            // The maintenance client targets HABDataMainteService.svc, the same address later
            // stored in AppServiceURL for the per-request rebuilds.
            this.DbSetApi = new HabOnlineMainteApp(url + "/HABDataMainteService.svc", authtype,
                proxyuse, proxymanual, proxyaddress, proxyport, proxyuid, proxypwd, proxyatuthtype, strWinUser, strWinPass, ""
                );
            if (authtype == (int)HABOHS.HABDataService.MAINTE_AUTHTYPE.MAINTE_Basic)
            {
                // SignInのリザルトチェック & Cookieの保持を行う(初回時にSignInして、認証まで済ませる)
                short res = this.DbSetApi.Signin(strWinUser, strWinPass);
                // A rejected login aborts construction. An expired password is only logged, and
                // construction continues with the session obtained.
                if (res == (short)HABOHS.HABDataService.RES.ERR_AUTH_FAILED)
                {
                    throw new Exception(ANALYZE_ERR32);
                }
                else if (res == (short)HABOHS.HABDataService.RES.WRN_AUTH_EXPIRED)
                {
                    CSVLog.LogOutput(ANALYZE_IMP06);
                }

                // The cookie from Signin is copied to both read contexts and kept in AppCookie,
                // because every rebuilt maintenance request is primed again with SetCookie. For
                // non-Basic auth the cookie stays empty.
                cookie = this.DbSetApi.Cookie;

                this.DbGetApi.Cookie = cookie;
                this.MgmtDbGetApi.Cookie = cookie;
            }

            // The check runs for every authentication type. It uses strUserName, the possibly
            // shortened name, while the exception text shows the full uid.
            if (!this.DbSetApi.IsAdmin(strUserName))
            {
                throw new Exception(uid + ANALYZE_ERR11);
            }

            // Stored only after sign-in and the admin check have passed. CreateWebRequest receives
            // these values before each import attempt and each export fetch.
            this.AppServiceURL = url + "/HABDataMainteService.svc";
            this.AuthenticationType = authtype;
            this.AppProxyuse = proxyuse;
            this.AppProxymanual = proxymanual;
            this.AppProxyaddress = proxyaddress;
            this.AppProxyport = proxyport;
            this.AppProxyuid = proxyuid;
            this.AppProxypwd = proxypwd;
            this.AppProxyatuthtype = proxyatuthtype;

            // 認証情報の送信(Basic認証以外の場合)
            if (this.DbGetApi.MainteAuthType != (int)HABOHS.HABDataService.MAINTE_AUTHTYPE.MAINTE_Basic)
            {
                // For non-Basic auth the read contexts get an explicit NetworkCredential when a
                // uid was given, and the process's default credentials otherwise. Basic auth
                // relies on the user name, password and cookie set earlier.
                if (!string.IsNullOrEmpty(strWinUser))
                {
                    // 一時登録テーブルに更新する際、認証情報が必要になるので、再度送信する
                    this.DbGetApi.Credentials = new NetworkCredential(strWinUser, strWinPass);
                    this.MgmtDbGetApi.Credentials = new NetworkCredential(strWinUser, strWinPass);
                    this.AppUserName = strWinUser;
                    this.AppPassword = strWinPass;
                }
                else
                {
                    this.DbGetApi.Credentials = CredentialCache.DefaultCredentials;
                    this.MgmtDbGetApi.Credentials = CredentialCache.DefaultCredentials;
                }
            }

            // Empty for non-Basic auth, so SetCookie is then always called with an empty string.
            this.AppCookie = cookie;

            // Both default to 0, giving one attempt per batch and no pause.
            this.RetryCount = retrycount;
            this.RetryInterval = retryintaerval;

        }

        #endregion

        #region インポート

        #region CSVデータの解析(利用グループマスタ/利用グループユーザーマスタ)

        // CSVデータの取得(登録・変更・削除)
        public virtual void AnalyzeCsvGroup(string filePath)
        {
            // Parses the group CSV at filePath into ListImportGroupCSV, one CSVGroupRecord per
            // non-empty, non-header row. Nothing is sent to the service here. Fields keep
            // surrounding spaces because TrimWhiteSpace is false, except Operator, which is
            // lowercased. Missing files and malformed quoting surface as TextFieldParser
            // exceptions, since nothing here catches them.
            CSVLog.LogOutput(ANALYZE_IMP02);

            string tempOperator = string.Empty;

            // A fresh list is created on each call, so rows parsed from an earlier file are not
            // kept.
            ListImportGroupCSV = new List<CSVGroupRecord>();

            int linecount = 0;

            using (var parser = new TextFieldParser(filePath, ENCODING_READ))
            {
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters(",");
                parser.HasFieldsEnclosedInQuotes = true;
                parser.TrimWhiteSpace = false;

                string[] rawLine;
                int colCount = 0;
                int csvColCount = Enum.GetNames(typeof(CSVGroupColumn)).Length;
                bool IsExclusionCol = true;

                while (!parser.EndOfData)
                {
                    rawLine = parser.ReadFields();
                    colCount = rawLine.Length;

                    // 空行は無視する
                    linecount++;
                    // linecount is advanced before the empty-row and header checks, so Index
                    // counts every record ReadFields returned, headers included. A header on the
                    // first record makes the first data row Index 2.
                    if (colCount == 0)
                        continue;

                    // Exclusionなしを許容する
                    IsExclusionCol = colCount >= csvColCount;

                    // The lowercased value is reused for line.Operator, so "ADD" and "add" reach
                    // the service identically. Only the first field is tested for the header
                    // marker.
                    tempOperator = rawLine[0].ToLower();
                    if (tempOperator == OPERATE_HEAD__)
                    {
                        continue;
                    }

                    CSVGroupRecord line = new CSVGroupRecord();
                    line.Index = linecount;

                    // Rows with at least seven fields use the current layout. Shorter rows use the
                    // older layout without Exclusion, where field 3 is UpdateGroupName, field 4
                    // AddressBookCode and field 5 Enabled. For example "op,obj,G1,G2,AB01,1" gives
                    // GroupName G1, UpdateGroupName G2, AddressBookCode AB01 and Enabled 1, and
                    // leaves Exclusion unassigned. Fields past index 6 fall to default and are
                    // ignored.
                    for (int colIndex = 0; colIndex < colCount; colIndex++)
                    {
                        switch (colIndex)
                        {
                            case (int)CSVGroupColumn.OPERATOR:
                                line.Operator = tempOperator;
                                break;

                            case (int)CSVGroupColumn.CLASSOBJECT:
                                line.ClassObject = rawLine[colIndex];
                                break;

                            case (int)CSVGroupColumn.GROUPNAME:
                                line.GroupName = rawLine[colIndex];
                                break;

                            // In the older six-field layout this position holds UpdateGroupName.
                            case (int)CSVGroupColumn.EXCLUSION:
                                if (IsExclusionCol)
                                {
                                    line.Exclusion = rawLine[colIndex];
                                }
                                else
                                {
                                    line.UpdateGroupName = rawLine[colIndex];
                                }
                                break;

                            case (int)CSVGroupColumn.UPDATEGROUPNAME:
                                if (IsExclusionCol)
                                {
                                    line.UpdateGroupName = rawLine[colIndex];
                                }
                                else
                                {
                                    line.AddressBookCode = rawLine[colIndex];
                                }
                                break;

                            case (int)CSVGroupColumn.ADDRESSBOOKCODE:
                                if (IsExclusionCol)
                                {
                                    line.AddressBookCode = rawLine[colIndex];
                                }
                                else
                                {
                                    line.Enabled = rawLine[colIndex];
                                }
                                break;

                            // Reached only by rows with seven or more fields, so no layout test is
                            // needed here.
                            case (int)CSVGroupColumn.ENABLED:
                                line.Enabled = rawLine[colIndex];
                                break;

                            default:
                                break;
                        }
                    }

                    ListImportGroupCSV.Add(line);
                }
            }

            CSVLog.LogOutput(ANALYZE_IMP03);
        }

        // CSVデータの取得(登録・削除)
        public virtual void AnalyzeCsvGroupUser(string filePath)
        {
            // Parses the group-user CSV at filePath into ListImportGroupUserCSV. Unlike the group
            // parser, it pads short rows to three fields, so every record receives a GroupName and
            // a UserId string even when the cells are absent.
            CSVLog.LogOutput(ANALYZE_IMP02);

            string tempOperator = string.Empty;

            ListImportGroupUserCSV = new List<CSVGroupUserRecord>();

            int linecount = 0;

            using (var parser = new TextFieldParser(filePath, ENCODING_READ))
            {
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters(",");
                parser.HasFieldsEnclosedInQuotes = true;
                parser.TrimWhiteSpace = false;

                string[] rawLine;
                int colCount = 0;
                int csvColCount = Enum.GetNames(typeof(CSVGroupUserColumn)).Length;

                while (!parser.EndOfData)
                {
                    rawLine = parser.ReadFields();

                    // 空行は無視する
                    linecount++;
                    // Empty records are skipped but have already been counted in linecount, as in
                    // the group parser.
                    if (rawLine.Length == 0)
                        continue;

                    colCount = rawLine.Length;

                    CSVGroupUserRecord line;

                    // 項目数が不足している場合は空文字で補う
                    if (colCount < csvColCount)
                    {
                        // The CopyTo target is evaluated before the assignment in the argument, so
                        // the old row is copied into the new array that rawLine now names. The
                        // loop then fills the remaining slots, turning ["add","G1"] into
                        // ["add","G1",""].
                        rawLine.CopyTo(rawLine = new string[csvColCount], 0);

                        for (int i = colCount; i < csvColCount; i++)
                        {
                            rawLine[i] = string.Empty;
                        }
                    }

                    // Same header rule as the group parser: a first field of "operator" in any
                    // case skips the row.
                    tempOperator = rawLine[0].ToLower();
                    if (tempOperator == OPERATE_HEAD__)
                    {
                        continue;
                    }

                    line = new CSVGroupUserRecord();
                    line.Index = linecount;
                    line.Operator = tempOperator;
                    line.GroupName = rawLine[(int)CSVGroupUserColumn.GROUPNAME];
                    // Only UserId is trimmed. GroupName is passed on with any surrounding spaces.
                    line.UserId = rawLine[(int)CSVGroupUserColumn.USERID].Trim();
                    ListImportGroupUserCSV.Add(line);
                }
            }

            CSVLog.LogOutput(ANALYZE_IMP03);
        }

        #endregion

        #region CSVデータのインポート( 利用グループマスタ/利用グループユーザーマスタ )

        // 取込み（利用グループマスタ）
        public virtual IEnumerable<bool> CSVImportGroup()
        {
            // Sends ListImportGroupCSV to the service and yields true for each accepted batch, or
            // false for a batch that still fails after its retries. As an iterator, nothing here
            // runs until enumeration starts, not even the log line or the counter reset.
            // AnalyzeCsvGroup must run first, otherwise the foreach over a null list throws
            // NullReferenceException.
            CSVLog.LogOutput(ANALYZE_IMP04);

            SuccessCount = 0;
            ErrorCount = 0;

            ImpCancel = false;
            int retryCount = 0;//リトライ回数

            // Group rows go to the service one per request. The user import sends up to ten.
            int StepCount = 1;//1リクエストで扱う行数

            bool isRenew = true;
            int rowIndex = 0;
            try
            {
                List<CSVGroupRecord> records = new List<CSVGroupRecord>();
                foreach (CSVGroupRecord value in ListImportGroupCSV)
                {
                    if (ImpCancel)//キャンセルボタンで処理中止
                    {
                        yield break;
                    }
                    rowIndex++;
                    records.Add(value);

                    // A batch is flushed when it is full or when the last row has been added. With
                    // StepCount 1 this holds on every row.
                    if (records.Count >= StepCount || rowIndex == ListImportGroupCSV.Count)
                    {
                        retryCount = 0;
                        ResultImport res;
                        // Each attempt rebuilds the maintenance request and restores the session
                        // cookie before calling ImportCsvGroup. With RetryCount 2, a failing batch
                        // is tried with retryCount 0, 1 and 2, and the loop stops when retryCount
                        // reaches 3. That makes RetryCount + 1 attempts, with a RetryInterval
                        // sleep before each attempt after the first.
                        do
                        {
                            if (retryCount > 0)
                            {
                                //リトライ時はインターバル時間休ヲ取る
                                System.Threading.Thread.Sleep(this.RetryInterval);
                            }
                            // WS接続情報をリセット
                            this.DbSetApi.CreateWebRequest(this.AppServiceURL, this.AuthenticationType, this.AppUserName, this.AppPassword, this.AppDomainName
                                );
                            this.DbSetApi.SetCookie(this.AppCookie);

                            res = this.ImportCsvGroup(records, this.mainte_groupId, this.mainte_addressbookid, isRenew, rowIndex, retryCount);
                            
                            // isRenew is true only for the first attempt of the whole import and
                            // false from then on.
                            isRenew = false;
                            retryCount++;
                        }
                        while ((res == ResultImport.FAILED || res == ResultImport.DATABASE_ERR) && retryCount <= this.RetryCount);
                        // Only SUCCESS yields true. Rows applied in earlier batches stay applied
                        // when a later batch fails.
                        if (res == ResultImport.SUCCESS)
                        {
                            yield return true;
                        }
                        else
                        {
                            // DATABASE_ERR already had ANALYZE_ERR08 written by ImportCsvGroup on
                            // its last attempt, so this extra message is written only for FAILED.
                            if (res == ResultImport.FAILED)
                            {
                                // リトライによって成功しなかった場合
                                CSVLog.LogOutput(ANALYZE_ERR30);
                            }
                            // Setting the flag makes the next row hit yield break and suppresses
                            // the counted summary in finally.
                            ImpCancel = true;
                            CSVLog.LogOutput(ANALYZE_MSG02);
                            yield return false;
                        }
                        // A new list is started after every batch, whether it succeeded or failed.
                        records = new List<CSVGroupRecord>();
                    }
                }
            }

            finally
            {
                // Runs when enumeration ends or the caller disposes the enumerator. The counted
                // summary is written only if neither ImportCancel nor a failed batch set
                // ImpCancel. With an empty list nothing is sent and the summary reads 0 successes
                // and 0 failures.
                if (ImpCancel == false)
                {
                    string log = "(成功：" + SuccessCount.ToString() + "件" + "、失敗：" + ErrorCount.ToString() + "件" + ")";
                    CSVLog.LogOutput(ANALYZE_IMP05 + log);
                }
            }
        }

        /// <summary>
        /// Same flow as CSVImportGroup but over ListImportGroupUserCSV with ImportCsvGroupUser, and
        /// up to ten rows per request. Each yielded bool therefore stands for a batch, not a row.
        /// AnalyzeCsvGroupUser must run first.
        /// </summary>
        public virtual IEnumerable<bool> CSVImportGroupUser()
        {
            CSVLog.LogOutput(ANALYZE_IMP04);

            SuccessCount = 0;
            ErrorCount = 0;

            ImpCancel = false;

            int retryCount = 0;//リトライ回数
            int StepCount = 10;//1リクエストで扱う行数

            bool isRenew = true;
            int rowIndex = 0;
            try
            {
                List<CSVGroupUserRecord> records = new List<CSVGroupUserRecord>();
                foreach (CSVGroupUserRecord value in ListImportGroupUserCSV)
                {
                    if (ImpCancel)//キャンセルボタンで処理中止
                    {
                        yield break;
                    }
                    rowIndex++;
                    records.Add(value);

                    // With 25 rows the requests are sent at rowIndex 10, 20 and 25, covering rows
                    // 1-10, 11-20 and 21-25.
                    if (records.Count >= StepCount || rowIndex == ListImportGroupUserCSV.Count)
                    {
                        retryCount = 0;
                        ResultImport res;
                        do
                        {
                            if (retryCount > 0)
                            {
                                //リトライ時はインターバル時間休ヲ取る
                                System.Threading.Thread.Sleep(this.RetryInterval);
                            }
                            // WS接続情報をリセット
                            this.DbSetApi.CreateWebRequest(this.AppServiceURL, this.AuthenticationType, this.AppUserName, this.AppPassword, this.AppDomainName
                                );
                            this.DbSetApi.SetCookie(this.AppCookie);

                            res = this.ImportCsvGroupUser(records, this.mainte_groupId, this.mainte_addressbookid, isRenew, rowIndex, retryCount);

                            isRenew = false;
                            retryCount++;
                        }
                        while ((res == ResultImport.FAILED || res == ResultImport.DATABASE_ERR) && retryCount <= this.RetryCount);

                        if (res == ResultImport.SUCCESS)
                        {
                            yield return true;
                        }
                        else
                        {
                            if (res == ResultImport.FAILED)
                            {
                                // リトライによって成功しなかった場合
                                CSVLog.LogOutput(ANALYZE_ERR30);
                            }
                            ImpCancel = true;
                            CSVLog.LogOutput(ANALYZE_MSG02);
                            yield return false;
                        }
                        records = new List<CSVGroupUserRecord>();
                    }
                }
            }

            finally
            {
                if (ImpCancel == false)
                {
                    string log = "(成功：" + SuccessCount.ToString() + "件" + "、失敗：" + ErrorCount.ToString() + "件" + ")";
                    CSVLog.LogOutput(ANALYZE_IMP05 + log);
                }
            }
        }

        /// <summary>
        /// Returns -1 before AnalyzeCsvGroup has run, which distinguishes that case from an empty
        /// file (0). Header and empty rows are not counted.
        /// </summary>
        public virtual int GetImportCountGroup()
        {
            if (ListImportGroupCSV == null)
            {
                return -1;
            }
            return ListImportGroupCSV.Count;
        }

        public virtual int GetImportCountGroupUser()
        {
            if (ListImportGroupUserCSV == null)
            {
                return -1;
            }
            return ListImportGroupUserCSV.Count;
        }

        #endregion

        #region インポート進捗

        /// <summary>
        /// Only writes the start message. The counters and ImpCancel are reset by the import
        /// enumerations themselves.
        /// </summary>
        public virtual void ImportStart()
        {
            CSVLog.LogOutput(ANALYZE_IMP01);
        }

        /// <summary>
        /// Writes the completion phrase without counts. The counted summary comes from the import
        /// enumeration's finally block.
        /// </summary>
        public virtual void ImportComplete(bool isError)
        {
            if (isError == false)
            {
                CSVLog.LogOutput(ANALYZE_IMP05);
            }
        }

        /// <summary>
        /// The running import sees the flag before the next row. A batch already sent is not
        /// undone, and the counted summary is then not logged.
        /// </summary>
        public virtual void ImportCancel()
        {
            CSVLog.LogOutput(ANALYZE_MSG01);
            ImpCancel = true;
        }

        /// <summary>
        /// Reads the flag shared by both imports, so it also reflects group imports, including one
        /// stopped by a failed batch.
        /// </summary>
        public virtual Boolean IsImportCancelGroupUser()
        {
            return ImpCancel;
        }

        #endregion

        #region インポートデータのチェック(利用グループユーザーマスタ)

        /// <summary>
        /// Checks one user ID in order: mail format, then length over 300, then exact,
        /// case-sensitive presence in userList. The first failing check logs a row-numbered message
        /// and returns false. The value is not added to userList here.
        /// </summary>
        private bool CheckCsvGroupUser(string user, List<string> userList, int rowIndex)
        {

            // RightToLeft only changes the scan direction. Since the pattern is unanchored, any
            // substring shaped like x@y satisfies it.
            if (!Regex.IsMatch(user, MailAddressMatchExpression,
                            RegexOptions.RightToLeft))
            {
                CSVLog.LogOutput(rowIndex + "行目 メールアドレス形式ではありません。");
                return false;
            }
            else if (user.Length > 300)
            {
                CSVLog.LogOutput(rowIndex + "行目 文字数が300文字を超えています。");
                return false;
            }
            else if (userList.Any(t => t == user))
            {
                CSVLog.LogOutput(rowIndex + "行目 重複しています。");
                return false;
            }

            return true;
        }

        #endregion

        #endregion

        #region エクスポート

        #region CSVデータの取得（利用グループマスタ/利用グループユーザーマスタ）

        // DBから利用グループデータの取得を行う
        public virtual bool GetExportDataGroup()
        {
            // Fetches the groups to export, filtered by mainte_groupName as given to the
            // constructor, into ListExportGroups. Any failure is logged with ANALYZE_ERR01 and
            // rethrown, so this returns true or throws and never returns false.
            CSVLog.LogOutput(ANALYZE_EXP02);
            try
            {
                // WS接続情報をリセット
                this.DbSetApi.CreateWebRequest(this.AppServiceURL, this.AuthenticationType, this.AppUserName, this.AppPassword, this.AppDomainName
                    );
                this.DbSetApi.SetCookie(this.AppCookie);

                ListExportGroups = DbSetApi.ExportAddressBookGroup(mainte_groupName);
                CSVLog.LogOutput(ANALYZE_EXP03);
                return true;
            }
            catch (Exception ex)
            {
                CSVLog.LogOutput(ANALYZE_ERR01, ex);
                throw;
            }
        }

        // DBから利用グループユーザーデータの取得を行う
        public virtual bool GetExportDataGroupUser()
        {
            // Same as GetExportDataGroup, filling ListExportGroupUsers through
            // ExportAddressBookGroupUsers with the same name filter.
            CSVLog.LogOutput(ANALYZE_EXP02);
            try
            {
                // WS接続情報をリセット
                this.DbSetApi.CreateWebRequest(this.AppServiceURL, this.AuthenticationType, this.AppUserName, this.AppPassword, this.AppDomainName
                    );
                this.DbSetApi.SetCookie(this.AppCookie);

                ListExportGroupUsers = DbSetApi.ExportAddressBookGroupUsers(mainte_groupName);
                CSVLog.LogOutput(ANALYZE_EXP03);
                return true;
            }
            catch (Exception ex)
            {
                CSVLog.LogOutput(ANALYZE_ERR01, ex);
                throw;
            }
        }

        #endregion

        #region CSVデータの出力(利用グループマスタ/利用グループユーザーマスタ)

        /// <summary>
        /// Writes ListExportGroups to csvfile: a header row, then one line per record, yielding
        /// true after each row. GetExportDataGroup must run first. Errors from deleting an existing
        /// file are swallowed, and the writer is then opened without append, so it replaces the
        /// file. Nothing is deleted or created until enumeration starts.
        /// </summary>
        public virtual IEnumerable<bool> CSVExportGroup(string csvfile)
        {
            CSVLog.LogOutput(ANALYZE_EXP04);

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

            using (var sw = new StreamWriter(csvfile, false, ENCODING_WRITE))
            {
                int SuccessCount = 0;

                ExpCancel = false;

                try
                {
                    // The header is always the seven-column layout and each record is written in
                    // that order, so Exclusion is the fourth column and AnalyzeCsvGroup reads the
                    // file in its current layout.
                    sw.WriteLine(String.Join(",", GetDefaultHeaderGroup().ToArray()));

                    foreach (CSVGroupRecord csv in ListExportGroups)
                    {
                        // yield break still runs the finally block, so a cancelled export closes
                        // the file with the rows written so far.
                        if (ExpCancel)
                        {
                            yield break;
                        }
                        sw.WriteLine(WriteCSVGroup(csv));
                        SuccessCount++;
                        yield return true;
                    }
                }
                finally
                {
                    // Runs when the loop ends, on cancel, or when the caller disposes the
                    // enumerator. After that GetExportCountGroup returns 0, so the row count must
                    // be read before enumerating.
                    sw.Close();
                    ListExportGroups.Clear();
                }
            }
        }

        /// <summary>
        /// Group-user counterpart of CSVExportGroup: three columns per line from
        /// ListExportGroupUsers, with the same deletion, cancellation and cleanup behaviour.
        /// </summary>
        public virtual IEnumerable<bool> CSVExportGroupUser(string csvfile)
        {
            CSVLog.LogOutput(ANALYZE_EXP04);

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

            using (var sw = new StreamWriter(csvfile, false, ENCODING_WRITE))
            {
                int SuccessCount = 0;

                ExpCancel = false;

                try
                {
                    sw.WriteLine(String.Join(",", GetDefaultHeaderGroupUser().ToArray()));

                    foreach (CSVGroupUserRecord csv in ListExportGroupUsers)
                    {
                        if (ExpCancel)
                        {
                            yield break;
                        }
                        sw.WriteLine(WriteCSVGroupUser(csv));
                        SuccessCount++;
                        yield return true;
                    }
                }
                finally
                {
                    sw.Close();
                    ListExportGroupUsers.Clear();
                }
            }
        }

        /// <summary>
        /// Unlike the import counts, there is no -1 case: calling this before GetExportDataGroup
        /// throws NullReferenceException on the null list.
        /// </summary>
        public virtual int GetExportCountGroup()
        {
            return ListExportGroups.Count;
        }

        public virtual int GetExportCountGroupUser()
        {
            return ListExportGroupUsers.Count;
        }

        #endregion

        #region エクスポート進捗

        public virtual void ExportStart()
        {
            CSVLog.LogOutput(ANALYZE_EXP01);
        }

        /// <summary>
        /// Logs whatever count the caller passes. The export enumerations expose no count of their
        /// own.
        /// </summary>
        public virtual void ExportComplete(int successCount)
        {
            string log = "(" + successCount.ToString() + "件" + ")";
            CSVLog.LogOutput(ANALYZE_EXP05 + log);
        }

        /// <summary>
        /// Takes effect before the next row is written. Rows already written remain in the file.
        /// </summary>
        public virtual void ExportCancel()
        {
            CSVLog.LogOutput(ANALYZE_MSG01);
            ExpCancel = true;
        }

        public virtual Boolean IsExportCancel()
        {
            return ExpCancel;
        }

        #endregion

        #region CSVのヘッダー作成（利用グループマスタ/利用グループユーザーマスタ）

        /// <summary>
        /// Same order as CSVGroupColumn and as the fields written by WriteCSVGroup.
        /// </summary>
        private List<string> GetDefaultHeaderGroup()
        {
            return new List<string>() { "Operator", "ClassObject", "GroupName", "Exclusion", "UpdateGroupName", "AddressBookCode", "Enabled" };
        }

        /// <summary>
        /// Six-column layout without Exclusion, matching how AnalyzeCsvGroup maps rows with fewer
        /// than seven fields.
        /// </summary>
        private List<string> GetOldHeaderGroup()
        {
            return new List<string>() { "Operator", "ClassObject", "GroupName", "UpdateGroupName", "AddressBookCode", "Enabled" };
        }

        /// <summary>
        /// Same order as CSVGroupUserColumn and WriteCSVGroupUser.
        /// </summary>
        private List<string> GetDefaultHeaderGroupUser()
        {
            return new List<string>() { "Operator", "GroupName", "UserId" };
        }

        #endregion

        #endregion

        #region 共通処理

        #region 利用グループ情報をデータベースに保存する

        /// <summary>
        /// Sends one batch through ImportAddressBookGroups and folds the per-row results into
        /// SuccessCount and ErrorCount, logging each failed row. Row-level errors still make the
        /// batch SUCCESS. An empty result list returns FAILED without touching the counters. An
        /// exception returns DATABASE_ERR.
        /// </summary>
        private ResultImport ImportCsvGroup(List<CSVGroupRecord> recordList, Guid groupId, int addressBookId, bool isRenew, int rowIndex, int retryCount)
        {
            try
            {
                List<ResultInfoCSVGroup> resultInfos = DbSetApi.ImportAddressBookGroups(recordList);

                if (resultInfos.Count == 0)
                {
                    return ResultImport.FAILED;//自クラスの戻り値
                }
                else
                {
                    foreach (ResultInfoCSVGroup resultInfo in resultInfos)
                    {
                        if (resultInfo.isResult)
                        {
                            this.SuccessCount++;
                        }
                        else
                        {
                            this.ErrorCount++;
                            OutputImportErrorLog(resultInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // With RetryCount 2, attempts with retryCount 0 and 1 log the retry notice, and
                // the attempt with retryCount 2 logs ANALYZE_ERR08 together with the exception.
                if (retryCount >= this.RetryCount)
                {
                    this.CSVLog.LogOutput(ANALYZE_ERR08, ex);
                }
                else
                {
                    this.CSVLog.LogOutput(ANALYZE_ERR23);
                }
                return ResultImport.DATABASE_ERR;
            }
            return ResultImport.SUCCESS;
        }

        #endregion

        #region 利用グループユーザー情報をデータベースに保存する

        /// <summary>
        /// Same as ImportCsvGroup for group users via ImportAddressBookGroupUsers. One call can
        /// cover up to ten rows, so a single attempt may add up to ten to the counters.
        /// </summary>
        private ResultImport ImportCsvGroupUser(List<CSVGroupUserRecord> recordList, Guid groupId, int addressBookId, bool isRenew, int rowIndex, int retryCount)
        {
            try
            {
                List<ResultInfoCSVGroup> resultInfos = DbSetApi.ImportAddressBookGroupUsers(recordList);

                if (resultInfos.Count == 0)
                {
                    return ResultImport.FAILED;//自クラスの戻り値
                }
                else
                {
                    foreach (ResultInfoCSVGroup resultInfo in resultInfos)
                    {
                        if (resultInfo.isResult)
                        {
                            this.SuccessCount++;
                        }
                        else
                        {
                            this.ErrorCount++;
                            OutputImportErrorLog(resultInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (retryCount >= this.RetryCount)
                {
                    this.CSVLog.LogOutput(ANALYZE_ERR08, ex);
                }
                else
                {
                    this.CSVLog.LogOutput(ANALYZE_ERR23);
                }
                return ResultImport.DATABASE_ERR;
            }
            return ResultImport.SUCCESS;
        }

        #endregion

        #region インポートログ保存処理(利用グループマスタ/利用グループユーザーマスタ)

        /// <summary>
        /// Turns a service error code into a log line prefixed with the Index in the result. Codes
        /// without a case log nothing, although the caller has already counted that row in
        /// ErrorCount.
        /// </summary>
        private void OutputImportErrorLog(ResultInfoCSVGroup resultInfo)
        {
            switch (resultInfo.ErrorCode)
            {
                case ErrorCodeValue.ErrorOperatorUnknown:
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 Operatorが正しく設定されていません。");
                    break;
                case ErrorCodeValue.ErrorObjectUnknown:
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 ClassObjectが正しく指定されていません。");
                    break;
                case ErrorCodeValue.ErrorExclusionUnknown:
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 Exclusionが正しく設定されていません。");
                    break;
                case ErrorCodeValue.ErrorEnabledUnknown:
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 Enabledが正しく設定されていません。");
                    break;

                #region エラー群

                case ErrorCodeValue.ErrorAddressBookGroupsNameEmpty:      // GroupNameが入力されていない
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 GroupNameが指定されていません。");
                    break;

                case ErrorCodeValue.ErrorAddressBookGroupsUpdateNameEmpty:      // UpdateGroupNameが入力されていない
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 UpdateGroupNameが指定されていません。");
                    break;

                case ErrorCodeValue.ErrorAddressBookCodeEmpty:      // AddressBookCodeが入力されていない
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 AddressBookCodeが指定されていません。");
                    break;

                case ErrorCodeValue.ErrorUserIdEmpty:      // UserIdが入力されていない
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 UserIdが指定されていません。");
                    break;

                case ErrorCodeValue.NoDataAddressBook:    // 対象のアドレス帳が存在しない
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 AddressBookCodeに該当するアドレス帳が存在しません。");
                    break;

                case ErrorCodeValue.NoDataAddressBookGroups:    // 対象の利用グループが存在しない
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 GroupNameに該当する利用グループが存在しません。");
                    break;

                case ErrorCodeValue.NoDataAddressBookGroupUsers:    // 対象の利用グループユーザーが存在しない
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 UserIdに該当する利用グループのユーザーが存在しません。");
                    break;

                case ErrorCodeValue.ErrorAddressBookGroupsNameLength:    // GroupNameの文字長オーバー
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 GroupNameの桁数が設定値を超えています。");
                    break;

                case ErrorCodeValue.ErrorAddressBookGroupsUpdateNameLength:    // UpdateGroupNameの文字長オーバー
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 UpdateGroupNameの桁数が設定値を超えています。");
                    break;

                case ErrorCodeValue.ErrorUserIdLength:    // UserIdの文字長オーバー
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 UserIdの桁数が設定値を超えています。");
                    break;

                case ErrorCodeValue.ErrorUserIdFormat:    // UserIdがメール形式ではない
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 UserIdがメールアドレス形式ではありません。");
                    break;

                case ErrorCodeValue.ErrorAddressBookGroupsExistence:    // GroupNameが既に登録されている
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 GroupNameに該当する利用グループが既に存在します。");
                    break;

                case ErrorCodeValue.ErrorAddressBookGroupsUpdateNameExistence:    // UpdateGroupNameが既に登録されている
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 UpdateGroupNameに該当する利用グループが既に存在します。");
                    break;

                case ErrorCodeValue.ErrorAddressBookGroupUsersExistence:    // UserIdが既に登録されている
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 UserIdに該当する利用グループのユーザーが既に存在します。");
                    break;

                case ErrorCodeValue.ErrorAddressBookGroupsInsert:    // 利用グループの登録に失敗する
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 利用グループの登録に失敗しました。");
                    break;

                case ErrorCodeValue.ErrorAddressBookGroupsDelete:    // 利用グループの削除に失敗する
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 利用グループの削除に失敗しました。");
                    break;

                case ErrorCodeValue.ErrorAddressBookGroupsUpdate:    // 利用グループの更新に失敗する
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 利用グループの更新に失敗しました。");
                    break;

                case ErrorCodeValue.ErrorAddressBookGroupBookIdsInsert:    // アドレス帳の有効化に失敗する
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 アドレス帳の有効化に失敗しました。");
                    break;

                case ErrorCodeValue.ErrorAddressBookGroupBookIdsDelete:    // アドレス帳の無効化に失敗する
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 アドレス帳の無効化に失敗しました。");
                    break;

                case ErrorCodeValue.ErrorAddressBookGroupUsersInsert:    // 利用ユーザーの登録に失敗する
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 ユーザーの登録に失敗しました。");
                    break;

                case ErrorCodeValue.ErrorAddressBookGroupUsersDelete:    // 利用ユーザーの削除に失敗する
                    this.CSVLog.LogOutput(resultInfo.Index.ToString() + "行目 ユーザーの削除に失敗しました。");
                    break;

                #endregion

                default:
                    break;
            }
        }

        #endregion

        #region エクスポート用メソッド

        // ファイルの出力 (利用グループマスタ)
        private string WriteCSVGroup(CSVGroupRecord csv)
        {
            // Builds one export line in GetDefaultHeaderGroup order. Each field passes through
            // NullToEmpty and then TakeDblQuote, and the seven results are joined with commas.
            List<string> list = new List<string>();

            // テキストフォーマット
            list.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.Operator)));
            list.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.ClassObject)));
            list.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.GroupName)));
            list.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.Exclusion)));
            list.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.UpdateGroupName)));
            list.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.AddressBookCode)));
            list.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.Enabled)));
            return String.Join(",", list.ToArray());
        }

        // ファイルの出力 (利用グループユーザーマスタ)
        private string WriteCSVGroupUser(CSVGroupUserRecord csv)
        {
            // Builds one group-user line in GetDefaultHeaderGroupUser order, with the same
            // per-field handling as WriteCSVGroup.
            List<string> list = new List<string>();

            // テキストフォーマット
            list.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.Operator)));
            list.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.GroupName)));
            list.Add(StringHandling.TakeDblQuote(StringHandling.NullToEmpty(csv.UserId)));
            return String.Join(",", list.ToArray());
        }

        #endregion

        #endregion

        #region 変換用メソッド

        /// <summary>
        /// アドレス帳コードからIDを取得
        /// </summary>
        /// <param name="addressBookCode">アドレス帳コード</param>
        /// <param name="addressBookID">アドレス帳ID</param>
        /// <returns>成否</returns>
        public bool GetAddressBookId(string addressBookCode, ref int addressBookID)
        {
            // A null or empty code is not an error: it sets the ID to 0 and returns true.
            // Otherwise the book with exactly this code is taken from DbGetApi. No match returns
            // false and leaves addressBookID unchanged, and more than one match makes
            // SingleOrDefault throw InvalidOperationException.
            if (string.IsNullOrEmpty(addressBookCode))
            {
                addressBookID = 0;
                return true;
            }

            var addressBook = AddressBookDBData.GetAddressBooks(this.DbGetApi).SingleOrDefault(a => (a.AddressBookCode == addressBookCode));
            if (addressBook == null)
            {
                return false;
            }

            addressBookID = addressBook.AddressBookID;

            return true;
        }

        /// <summary>
        /// グループ名からIDを取得
        /// </summary>
        /// <param name="groupName">グループ名</param>
        /// <param name="groupId">グループID</param>
        /// <returns>成否</returns>
        public bool GetGroupId(string groupName, ref Guid groupId)
        {
            // Takes the first group returned for groupName, so duplicate names do not raise an
            // error here. No match returns false and leaves groupId unchanged.
            var addressBookGroup = AddressBookDBData.GetAddressBookGroupsByName(this.DbGetApi, groupName).FirstOrDefault();
            if (addressBookGroup == null)
            {
                return false;
            }

            groupId = addressBookGroup.GroupId;

            return true;
        }

        #endregion
    }
}
