/*
 * Command-line tool that imports or exports address-book groups or group users as CSV through
 * HABAddressBookGroupCsvIo, with one mode chosen per run by /I, /E, /UI or /UE. Main creates the
 * instance, whose constructor hooks Ctrl+C, and then calls Run. Run validates the app settings,
 * reads the switches, lets CheckFile test the data and log paths, builds HABCSV and loops over the
 * results it yields while redrawing one progress line. The Ctrl+C handler shares only Cancelflg
 * with those loops, and logpath is shared by Run, CheckFile and Run's error handler. Invalid
 * settings, switches or paths throw exceptions that Run catches, prints, tries to log and turns
 * into exit code 1.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;

namespace DrameVia
{
    /// <summary>
    /// One instance serves one run, and its fields carry the state that Run, CheckFile and the
    /// Ctrl+C handler share.
    /// </summary>
    class HABAddressBookGroupImportTool
    {
        /// <summary>
        /// HABAddressBookGroupCsvIOクラス
        /// </summary>
        private HABAddressBookGroupCsvIo HABCSV;

        /// <summary>
        /// 区分(グループインポート）
        /// </summary>
        private const string typGroupImport = "I";

        /// <summary>
        /// 区分(グループエクスポート）
        /// </summary>
        private const string typGroupExport = "E";

        /// <summary>
        /// 区分(ユーザーインポート)
        /// </summary>
        private const string typUserImport = "UI";

        /// <summary>
        /// 区分(ユーザーエクスポート)
        /// </summary>
        private const string typUserExport = "UE";
        /// <summary>
        /// インポートフラグ
        /// </summary>
        private bool IsImport;
        /// <summary>
        /// キャンセルフラグ
        /// </summary>
        private bool Cancelflg = false;
        /// <summary>
        /// ログファイルパス
        /// </summary>
        private string logpath = string.Empty;
        /// <summary>
        /// 解析エラーメッセージ	
        /// </summary>
        private const string ANALYZE_ERR = "処理中にエラーが発生しました。";
        /// <summary>
        /// HABAddressBookGroupImportToolクラスコンストラクタ
        /// </summary>
        private HABAddressBookGroupImportTool()
        {
            // The handler sets e.Cancel, so Ctrl+C does not end the process: the loops see the
            // flag and cancel the run.
            Console.CancelKeyPress += new ConsoleCancelEventHandler(Ctrl_C_Pressed);
        }
        /// <summary>
        /// Ctrl+Cが押されたときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Ctrl_C_Pressed(object sender, ConsoleCancelEventArgs e)
        {
            e.Cancel = true;
            // The progress loops in Run read this flag only after a result has been yielded, so
            // cancellation reaches HABCSV at the next result rather than at once. A Ctrl+C pressed
            // before the loop starts is acted on at the first result.
            Cancelflg = true;
            Console.WriteLine(" ");
            Console.WriteLine("キャンセルが実行されました。");
        }
        /// <summary>
        /// ファイルパスチェック	
        /// </summary>
        /// <param name="file"></param>
        private void CheckFile(string file, string log)
        {
            // Checks run in a fixed order and stop at the first failure: the data file path, then
            // its directory (and the file itself for imports), then the log path. A bad log path
            // is therefore reported only once the data file is acceptable.
            if (string.IsNullOrEmpty(file))
            {
                //ファイルパスチェック
                throw new Exception("対象のファイル(/F)を指定してください。");
            }
            // The path needs a directory part, a name and an extension. For example, "data.csv"
            // alone fails because GetDirectoryName gives an empty string for it, and
            // "C:\work\data" fails because it has no extension.
            if (string.IsNullOrEmpty(Path.GetDirectoryName(file)) || string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(file)) || string.IsNullOrEmpty(Path.GetExtension(file)))
            {
                throw new Exception("ファイルのパスが正しく指定されていません。");
            }
            // IsImport must already be set by Run. Imports need an existing file, while exports
            // only need a directory that the output file can be written into.
            if (IsImport)
            {
                if (!Directory.Exists(Path.GetDirectoryName(file)))
                {
                    throw new Exception("ファイルに指定されたディレクトリが存在しません。");
                }
                else
                {
                    if (!File.Exists(file))
                    {
                        throw new Exception("指定されたファイルが存在しません。");
                    }
                }
            }
            else
            {
                // For exports the directory is created on demand. Any exception from
                // CreateDirectory is swallowed here and shows up instead through the existence
                // check just below, which gives one message for both cases.
                try
                {
                    if (!Directory.Exists(Path.GetDirectoryName(file)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(file));
                    }
                }
                catch { }
                if (!Directory.Exists(Path.GetDirectoryName(file)))
                {
                    throw new Exception("ファイルに指定されたディレクトリが存在しません。");
                }
            }

            // Before each throw about the log path, logpath is set back to the LogPath setting,
            // because Run's catch writes the error log to logpath and the /L value that failed the
            // check cannot be used for that.
            if (string.IsNullOrEmpty(log))
            {
                logpath = ConfigurationManager.AppSettings["LogPath"];
                throw new Exception("ログファイル(/L)を指定してください。");
            }
            try
            {
                // This call only tests whether the framework accepts the log path at all. If it
                // throws, that exception is rethrown unchanged, so its own message is what the
                // user sees.
                Path.GetDirectoryName(log);
            }
            catch
            {
                logpath = ConfigurationManager.AppSettings["LogPath"];
                throw;
            }
            // The log path needs a directory, a name and an extension, by the same test as the
            // data file.
            if (string.IsNullOrEmpty(Path.GetDirectoryName(log)) || string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(log)) || string.IsNullOrEmpty(Path.GetExtension(log)))
            {
                logpath = ConfigurationManager.AppSettings["LogPath"];
                throw new Exception("ログファイルのパスが正しく指定されていません。");
            }
            // As for the export file, a missing log directory is created here, and a failed
            // creation appears as the message below.
            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(log)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(log));
                }
            }
            catch { }
            if (!Directory.Exists(Path.GetDirectoryName(log)))
            {
                logpath = ConfigurationManager.AppSettings["LogPath"];
                throw new Exception("ログファイルパスに指定されたディレクトリが存在しません。");
            }
        }
        /// <summary>
        /// オプション文字の削除
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        private string argcheck(string arg)
        {
            // Returns an empty string when the token is itself one of Run's switches, so a switch
            // left without its value, as in "/F /L log.txt", gets an empty value. Any other token
            // is returned with its double quotes removed.
            string res = string.Empty;
            // The match ignores case, so "/F" and "/f" are both treated as switches. This list has
            // to match the switch cases in Run.
            switch (arg.ToLower())
            {
                case @"-i":
                    break;
                case @"/i":
                    break;
                case @"-e":
                    break;
                case @"/e":
                    break;
                case @"-ui":
                    break;
                case @"/ui":
                    break;
                case @"-ue":
                    break;
                case @"/ue":
                    break;
                case @"-f":
                    break;
                case @"/f":
                    break;
                case @"-u":
                    break;
                case @"/u":
                    break;
                case @"-p":
                    break;
                case @"/p":
                    break;
                case @"-l":
                    break;
                case @"/l":
                    break;
                case @"-s":
                    break;
                case @"/s":
                    break;
                case @"-a":
                    break;
                case @"/a":
                    break;
                case @"-g":
                    break;
                case @"/g":
                    break;
                default:
                    res = arg.Replace("\"", "");
                    break;
            }
            return res;
        }
        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="args"></param>
        private void Run(string[] args)
        {
            try
            {
                string Type = string.Empty;
                string FilePath = string.Empty;
                // The service address and the log path start from the settings and are replaced by
                // /S and /L when those are given.
                string url = ConfigurationManager.AppSettings["SerivceURL"];
                logpath= ConfigurationManager.AppSettings["LogPath"];

                string Username = string.Empty;
                string Password = string.Empty;
                int settingValue;
                int authType;
                string settingText;
                //認証方式
                string authmode = ConfigurationManager.AppSettings["Authentication"];
                // A missing or non-numeric Authentication setting falls back to MAINTE_Basic,
                // which later makes /U mandatory.
                if (!int.TryParse(authmode, out authType))
                {
                    authType = (int)HABOHS.HABDataService.MAINTE_AUTHTYPE.MAINTE_Basic;
                }
                //プロキシー使用フラグ
                bool proxyUse = false;
                //プロキシー使用フラグ(プロキシーアドレス有り)
                bool proxyUseAddress = false;
                //プロキシー
                string proxy = "";
                //プロキシーポート
                int proxyport = 0;
                //プロキシーユーザー名
                string proxyname = "";
                //プロキシーパスワード
                string proxypass = "";
                //プロキシー認証方式
                int Proxyauth = 2;
                int retryCount = 0;
                int retryInterval = 0;
                // groupName stays null when /G is absent and becomes empty when /G has no value.
                // Only a non-empty name triggers the group check before an export.
                string groupName = null;
                bool isGroupImport = false;
                bool isGroupExport = false;
                bool isUserImport = false;
                bool isUserExport = false;

                // Proxy_Use must be exactly 0 or 1. Any other value, including a missing key,
                // stops the run before the arguments are read.
                settingText = ConfigurationManager.AppSettings["Proxy_Use"];
                if (!int.TryParse(settingText, out settingValue))
                {
                     throw new Exception("設定ファイルの[Proxy_Use]を正しく設定してください。");
                }
                else if (settingValue == 0 || settingValue == 1)
                {
                    proxyUse = (settingValue == 0) ? false : true;
                    
                }
                else
                {
                    throw new Exception("設定ファイルの[Proxy_Use]を正しく設定してください。");
                }
                if (proxyUse)
                {
                    //プロキシー設定を使用する
                    //プロキシーアドレス
                    proxy = ConfigurationManager.AppSettings["Proxy_Address"];
                    // The port is read only when an address is set. A port that is not a number is
                    // left at 0 without an error.
                    if (!string.IsNullOrEmpty(proxy))
                    {
                        //プロキシーアドレスあり
                        proxyUseAddress = true;
                        settingText = ConfigurationManager.AppSettings["Proxy_Port"];
                        if (int.TryParse(settingText, out settingValue))
                        {
                            proxyport = settingValue;
                        }
                    }
                    //プロキシー認証方式
                    settingText = ConfigurationManager.AppSettings["Proxy_Authentication"];
                    // Proxy_Authentication is validated only when the proxy is used; otherwise
                    // HABCSV receives the default of 2.
                    if (!int.TryParse(settingText, out settingValue))
                    {
                        throw new Exception("設定ファイルの[Proxy_Authentication]を正しく設定してください。");
                    }
                    else if (settingValue == 1 || settingValue == 2 || settingValue == 3)
                    {
                        Proxyauth = settingValue;
                    }
                    else
                    {
                        throw new Exception("設定ファイルの[Proxy_Authentication]を正しく設定してください。");
                    }
                    // Proxy credentials are read only for mode 3. For the other modes they stay
                    // empty strings.
                    if (Proxyauth == 3)
                    {
                        //ユーザー名、パスワード入力
                        proxyname = ConfigurationManager.AppSettings["Proxy_UserName"];
                        proxypass = ConfigurationManager.AppSettings["Proxy_Password"];
                    }
                }
                // RetryCount must be 1 to 10 and RetryInterval 1000 to 10000. For example, a
                // RetryInterval of 500 parses but fails the range check, so the run ends with the
                // range message.
                settingText = ConfigurationManager.AppSettings["RetryCount"];
                //失敗した処理を再試行する回数
                if (!int.TryParse(settingText, out settingValue))
                {
                    throw new Exception("設定ファイルの[RetryCount]を正しく設定してください。");
                }
                else if (settingValue >= 1 && settingValue <= 10)
                {
                    retryCount = settingValue;
                }
                else
                {
                    throw new Exception("設定ファイルの[RetryCount]は、1～10の値を設定してください。");
                }
                settingText = ConfigurationManager.AppSettings["RetryInterval"];
                //失敗した処理を再試行する間隔（ミリ秒）
                if (!int.TryParse(settingText, out settingValue))
                {
                    throw new Exception("設定ファイルの[RetryInterval]を正しく設定してください。");
                }
                else if (settingValue >= 1000 && settingValue <= 10000)
                {
                    retryInterval = settingValue;
                }
                else
                {
                    throw new Exception("設定ファイルの[RetryInterval]は、1000～10000の値を設定してください。");
                }
                // Switches may come in any order and are matched without regard to case. Tokens
                // that match no switch, including stray values, fall to the default case and are
                // skipped.
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i].ToLower())
                    {
                        case @"-i":
                        case @"/i":
                            //インポートの時
                            isGroupImport = true;
                            // Each mode switch sets its own flag and overwrites Type. Type
                            // therefore holds the last mode given, while the flags record every
                            // mode seen, for the checks after the loop.
                            Type = typGroupImport;
                            break;

                        case @"-e":
                        case @"/e":
                            //エクスポートの時
                            isGroupExport = true;
                            Type = typGroupExport;
                            break;
                        case @"-ui":
                        case @"/ui":
                            // ユーザーインポートの時
                            isUserImport = true;
                            Type = typUserImport;
                            break;
                        case @"-ue":
                        case @"/ue":
                            // ユーザーエクスポートの時
                            isUserExport = true;
                            Type = typUserExport;
                            break;
                        case @"-f":
                        case @"/f":
                            //ファイル名のとき
                            if (args.Length > i + 1)
                            {
                                // The value token is consumed by i++ even when argcheck returns
                                // empty for it. In "/F /L log.txt" the /L is eaten as the file
                                // value, and "log.txt" then falls to the default case, leaving
                                // logpath at the setting.
                                FilePath = argcheck(args[i + 1]);
                                i++;
                            }
                            else
                            {
                                FilePath = string.Empty;
                            }
                            break;
                        case @"-u":
                        case @"/u":
                            //ユーザー名のとき
                            if (args.Length > i + 1)
                            {
                                Username = argcheck(args[i + 1]);
                                i++;
                            }
                            else
                            {
                                Username = string.Empty;
                            }
                            break;
                        case @"-p":
                        case @"/p":
                            //パスワード のとき
                            if (args.Length > i + 1)
                            {
                                Password = argcheck(args[i + 1]);
                                i++;
                            }
                            else
                            {
                                Password = string.Empty;
                            }
                            break;
                        case @"-l":
                        case @"/l":
                            //ログファイル のとき
                            if (args.Length > i + 1)
                            {
                                logpath = argcheck(args[i + 1]);
                                i++;
                            }
                            else
                            {
                                logpath = string.Empty;
                            }
                            break;
                        case @"-s":
                        case @"/s":
                            //サーバー名 のとき
                            if (args.Length > i + 1)
                            {
                                url = argcheck(args[i + 1]);
                                i++;
                            }
                            else
                            {
                                url = string.Empty;
                            }
                            break;
                        case @"-a":
                        case @"/a":
                            //認証方式　のとき
                            if (args.Length > i + 1)
                            {
                                authmode = argcheck(args[i + 1]);
                                i++;
                            }
                            else
                            {
                                authmode = string.Empty;
                            }
                            // Defaults to 1, as for the setting, when the value is not a number.
                            if (!int.TryParse(authmode, out authType))
                            {
                                authType = (int)HABOHS.HABDataService.MAINTE_AUTHTYPE.MAINTE_Basic;
                            }
                            break;
                        case @"-g":
                        case @"/g":
                            //グループ名の時
                            if (args.Length > i + 1)
                            {
                                groupName = argcheck(args[i + 1]);
                                i++;
                            }
                            else
                            {
                                groupName = string.Empty;
                            }
                            break;
                        default:
                            break;
                    }
                }
                
                // A run without any mode switch stops here, before any path check.
                if ( (! isGroupImport ) && (! isGroupExport) && (!isUserImport) && (!isUserExport)) {
                    //実行モードを判定。
                    throw new Exception("インポート(/I)、エクスポート(/E)、ユーザーインポート（/UI）、ユーザーエクスポート（/UE）の内、いずれか一つを指定してください。");                    
                }
                
                // params 設定により複数指定した時はエラーとする
                if ((Type == typGroupImport && (isGroupExport || isUserImport || isUserExport)) 
                 || (Type == typGroupExport && (isGroupImport || isUserImport || isUserExport))
                 || (Type == typUserImport && (isGroupImport || isGroupExport || isUserExport))
                 || (Type == typUserExport && (isGroupImport || isGroupExport || isUserImport)))
                {
                    // Reached when another mode's flag is set besides the one in Type. For
                    // example, "/I /E" sets Type to E with isGroupImport still true. Repeating one
                    // switch, as "/I /I", passes.
                    throw new Exception("インポート(/I)、エクスポート(/E)、ユーザーインポート（/UI）、ユーザーエクスポート（/UE）は、同時に指定しないでください。");
                }

                //インポートflg=true
                IsImport = (Type == typGroupImport || Type == typUserImport) ? true : false;

                // IsImport, set just above, decides which file checks CheckFile applies, so the
                // two lines must stay in this order.
                CheckFile(FilePath, logpath);

                // A user name is required only for MAINTE_Basic; other auth types may run with an
                // empty /U and /P.
                if (authType == (int)HABOHS.HABDataService.MAINTE_AUTHTYPE.MAINTE_Basic && string.IsNullOrEmpty(Username))
                {
                    throw new Exception("管理者ユーザー(/U)を指定してください。");
                }
                // All settings and switches meet here, and from now on the run works only through
                // HABCSV. groupName is passed in every mode.
                HABCSV = new HABAddressBookGroupCsvIo(url, Username, Password, logpath, authType, proxyUse, proxyUseAddress, proxy, proxyport, proxyname, proxypass, Proxyauth, retryCount, retryInterval, Type, groupName);

                if (!IsImport)
                {
                    //エクスポートモード
                    if (!string.IsNullOrEmpty(groupName))
                    {
                        Guid tmpid = Guid.Empty;
                        // For exports with /G, the name must resolve through GetGroupId before
                        // ExportStart or any other export call is made; otherwise the run stops
                        // with the group message.
                        if (!HABCSV.GetGroupId(groupName, ref tmpid))
                        {
                            throw new Exception("グループ名(/G)に該当する利用グループが存在しません。");
                        }
                    }
                }

                // These counters drive the progress line, and fail alone sets the exit code. For
                // imports they are read from HABCSV; for exports they are counted here from the
                // yielded values.
                int sucsess = 0;
                int fail = 0;
                int total = 0;
                int totalCount = 0;

                Console.WriteLine((IsImport ? "CSVインポート" : "CSVエクスポート") + "を開始します。");
                switch (Type)
                {
                    case typGroupImport:
                        //CSVファイル解析
                        HABCSV.AnalyzeCsvGroup(FilePath);
                        // The total is known only after the CSV has been analysed, so analysis
                        // must come before the count and before ImportStart.
                        totalCount = HABCSV.GetImportCountGroup();

                        HABCSV.ImportStart();

                        // Moving the cursor to column 0 before each write makes every update
                        // overwrite the same line. The text is built by concatenation and then
                        // used as a format string for the two counts, e.g. "3/10（成功：{0}件、失敗：{1}件）"
                        // filled with 2 and 1.
                        Console.SetCursorPosition(0, Console.CursorTop);
                        Console.Write(total.ToString() + "/" + totalCount.ToString() + "（成功：{0}件、失敗：{1}件）", 0, 0);
                        foreach (bool isSuccess in HABCSV.CSVImportGroup())
                        {
                            // On import the loop stops at the first false value, a request that
                            // failed after its retries, which counts as one failure. The other
                            // counts come from HABCSV, not from counting the yielded values.
                            if (!isSuccess) { fail++; break; }
                            // Cancelling does not leave the loop. The loop keeps taking results
                            // until the enumerator ends, so how soon it stops is up to HABCSV.
                            if (Cancelflg)
                            {
                                //Ctrl+cキャンセル
                                HABCSV.ImportCancel();
                            }
                            sucsess = HABCSV.SuccessCount;
                            fail = HABCSV.ErrorCount;
                            // total is rebuilt from the two counts each time; e.g. SuccessCount 7
                            // and ErrorCount 2 show as 9 out of totalCount.
                            total = sucsess + fail;
                            Console.SetCursorPosition(0, Console.CursorTop);
                            Console.Write(total.ToString() + "/" + totalCount.ToString() + "（成功：{0}件、失敗：{1}件）", sucsess, fail);
                        }
                        break;
                    case typGroupExport:
                        // For exports the data is fetched before the count is taken, and
                        // ExportStart comes first of the three calls.
                        HABCSV.ExportStart();
                        HABCSV.GetExportDataGroup();
                        totalCount = HABCSV.GetExportCountGroup();
                        Console.SetCursorPosition(0, Console.CursorTop);
                        Console.Write(total.ToString() + "/" + totalCount.ToString() + "（成功：{0}件、失敗：{1}件）", 0, 0);

                        foreach (bool isSuccess in HABCSV.CSVExportGroup(FilePath))
                        {
                            try
                            {
                                // Unlike import, each yielded value counts as one row here, and a
                                // false value does not stop the loop.
                                if (isSuccess)
                                {
                                    sucsess++;
                                }
                                else
                                {
                                    fail++;
                                }
                            }
                            catch
                            {
                                fail++;
                            }
                            if (Cancelflg)
                            {
                                //Ctrl+cキャンセル
                                HABCSV.ExportCancel();
                            }
                            total += 1;
                            Console.SetCursorPosition(0, Console.CursorTop);
                            Console.Write(total.ToString() + "/" + totalCount.ToString() + "（成功：{0}件、失敗：{1}件）", sucsess, fail);
                        }
                        // ExportComplete receives the number of rows that succeeded. It is also
                        // reached after a cancel, because the loop ends normally.
                        HABCSV.ExportComplete(sucsess);
                        break;
                    case typUserImport:
                        //CSVファイル解析
                        HABCSV.AnalyzeCsvGroupUser(FilePath);
                        // This follows the same sequence as group import, using the group-user
                        // analysis and count.
                        totalCount = HABCSV.GetImportCountGroupUser();

                        HABCSV.ImportStart();

                        Console.SetCursorPosition(0, Console.CursorTop);
                        Console.Write(total.ToString() + "/" + totalCount.ToString() + "（成功：{0}件、失敗：{1}件）", 0, 0);
                        foreach (bool isSuccess in HABCSV.CSVImportGroupUser())
                        {
                            // As in group import, the first false value adds one failure and ends
                            // the loop.
                            if (!isSuccess) { fail++; break; }
                            if (Cancelflg)
                            {
                                //Ctrl+cキャンセル
                                HABCSV.ImportCancel();
                            }
                            sucsess = HABCSV.SuccessCount;
                            fail = HABCSV.ErrorCount;
                            total = sucsess + fail;
                            Console.SetCursorPosition(0, Console.CursorTop);
                            Console.Write(total.ToString() + "/" + totalCount.ToString() + "（成功：{0}件、失敗：{1}件）", sucsess, fail);
                        }
                        break;
                    case typUserExport:
                        HABCSV.ExportStart();
                        // This follows the same flow as group export, but for group users.
                        HABCSV.GetExportDataGroupUser();
                        totalCount = HABCSV.GetExportCountGroupUser();
                        Console.SetCursorPosition(0, Console.CursorTop);
                        Console.Write(total.ToString() + "/" + totalCount.ToString() + "（成功：{0}件、失敗：{1}件）", 0, 0);

                        foreach (bool isSuccess in HABCSV.CSVExportGroupUser(FilePath))
                        {
                            try
                            {
                                if (isSuccess)
                                {
                                    sucsess++;
                                }
                                else
                                {
                                    fail++;
                                }
                            }
                            catch
                            {
                                fail++;
                            }
                            if (Cancelflg)
                            {
                                //Ctrl+cキャンセル
                                HABCSV.ExportCancel();
                            }
                            total += 1;
                            Console.SetCursorPosition(0, Console.CursorTop);
                            Console.Write(total.ToString() + "/" + totalCount.ToString() + "（成功：{0}件、失敗：{1}件）", sucsess, fail);
                        }
                        HABCSV.ExportComplete(sucsess);
                        break;
                }

                Console.WriteLine(" ");
                Console.WriteLine(" ");
                Console.WriteLine((IsImport ? "CSVインポート" : "CSVエクスポート") + "が完了しました。");
                // The exit code is 0 only when no failure was counted. Any failed row, or an
                // import stopped by a false result, ends the run with 1.
                if (fail == 0)
                {
                    Environment.ExitCode = 0;
                }
                else
                {
                    Environment.ExitCode = 1;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the settings, switches, checks or HABCSV all end here. The
                // message is shown, then written to logpath, which is the setting, the /L value,
                // or the setting again if CheckFile rejected /L. A failure while logging is
                // ignored, so the exit code is still set.
                Console.WriteLine(" ");
                Console.WriteLine(ANALYZE_ERR);
                Console.WriteLine(ex.Message);
                try
                {
                    HABCSVLog log = new HABCSVLog(logpath);
                    log.LogOutput(ANALYZE_ERR, ex);
                }
                catch { }
                Environment.ExitCode = 1;
            }
        }
        static void Main(string[] args)
        {
            // TLSを使用する様に変更
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // The protocol is set above before any request is made. The constructor registers the
            // Ctrl+C handler, so the instance must exist before Run starts.
            HABAddressBookGroupImportTool tool = new HABAddressBookGroupImportTool();
            tool.Run(args);

        }
    }
}
