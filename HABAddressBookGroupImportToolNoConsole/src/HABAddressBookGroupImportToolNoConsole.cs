/*
 * A command-line tool that reads connection, proxy and retry settings from the application
 * configuration and parses switches to choose one of four modes: group import, group export, user
 * import or user export. It then runs the chosen mode through a HABAddressBookGroupCsvIo object.
 * Run checks every setting and argument first, CheckFile then checks the CSV path and the log
 * path, and only then is the service object built and called in a fixed order for each mode. The
 * logpath field is shared by Run and CheckFile, so any failure is written through HABCSVLog, and
 * the exit code becomes 1 on an error or 0 otherwise. A Ctrl+C handler sets a flag that the mode
 * loops check after each step.
 */
using DrameVia;
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Runtime.InteropServices;
namespace DrameVia
{
    /// <summary>
    /// Holds the state for one run: the chosen mode, the service object, the cancel flag and the
    /// log path. Main creates one instance and calls Run exactly once.
    /// </summary>
    class HABAddressBookGroupImportToolNoConsole
    {
        /// <summary>
        /// Created in Run only after configuration, arguments and paths have all passed their
        /// checks, so it stays null whenever validation throws.
        /// </summary>
        HABAddressBookGroupCsvIo HABCSV;
        /// <summary>
        /// The four mode codes are stored in the local typ, passed to the service object, and used
        /// by the final switch in Run to pick the call sequence.
        /// </summary>
        const string typGroupImport = "I";
        const string typGroupExport = "E";
        const string typUserImport = "UI";
        const string typUserExport = "UE";
        /// <summary>
        /// Set in Run just before CheckFile is called: true for group import and user import.
        /// CheckFile reads it to decide whether the CSV must already exist or its directory may be
        /// created.
        /// </summary>
        bool IsImport = false;
        /// <summary>
        /// Read only inside the per-item loops in Run. It is never reset, so once set, every later
        /// step calls the cancel method again.
        /// </summary>
        bool Cancelflg = false;
        /// <summary>
        /// Passed to HABCSVLog.LogOutput together with the caught exception when Run fails for any
        /// reason.
        /// </summary>
        const string ANALYZE_ERR = "処理中にエラーが発生しました。";
        /// <summary>
        /// Shared by Run and CheckFile. Run first loads it from configuration and /L may override
        /// it. CheckFile resets it to the configured value before throwing on any log-path problem,
        /// so the error log is never aimed at the rejected path.
        /// </summary>
        private string logpath = string.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        HABAddressBookGroupImportToolNoConsole()
        {
        }
        /// <summary>
        /// CTRL_C処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Ctrl_C_Pressed(object sender, ConsoleCancelEventArgs e)
        {
            // Only records the request; the import and export loops in Run act on it the next time
            // they check.
            Cancelflg = true;
        }
        /// <summary>
        /// CSVファイルパスをチェック
        /// </summary>
        /// <param name="file"></param>
        /// <param name="log"></param>
        private void CheckFile(string file, string log)
        {
            //対象のファイル
            if (string.IsNullOrEmpty(file))
            {
                // Errors about the CSV path do not touch logpath, so the error goes to whatever /L
                // gave, or to the configured LogPath if /L was absent.
                throw new Exception("対象のファイル(/F)を指定してください。");
            }
            // A path must have a directory, a file name and an extension. For example,
            // "groups.csv" fails because it has no directory part, and "C:\data\groups" fails
            // because it has no extension.
            if (string.IsNullOrEmpty(Path.GetDirectoryName(file)) ||
                string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(file)) ||
                string.IsNullOrEmpty(Path.GetExtension(file))
                )
            {
                throw new Exception("ファイルのパスが正しく指定されていません。");
            }
            // Imports read the CSV, so both the folder and the file must exist. Exports write the
            // CSV, so only the folder is needed and it may be created here.
            if (IsImport)
            {
                //インポート
                if (!Directory.Exists(Path.GetDirectoryName(file)))
                {
                    throw new Exception("ファイルに指定されたディレクトリが存在しません。");
                }
                if (!File.Exists(file))
                {
                    throw new Exception("指定されたファイルが存在しません。");
                }
            }
            else
            {
                // Any error while creating the folder is swallowed; the existence check that
                // follows turns that failure into the reported message.
                try
                {
                    if (!Directory.Exists(Path.GetDirectoryName(file)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(file));
                    }
                }
                catch
                {
                }
                if (!Directory.Exists(Path.GetDirectoryName(file)))
                {
                    throw new Exception("ファイルに指定されたディレクトリが存在しません。");
                }
            }
            // From here on, each failure about the log path first resets logpath to the configured
            // LogPath. That way Run's catch block writes to a usable default instead of the
            // rejected path.
            if (string.IsNullOrEmpty(log))
            {
                logpath = ConfigurationManager.AppSettings["LogPath"];
                throw new Exception("ログファイル(/L)を指定してください。");
            }
            try
            {
                // The returned value is thrown away; the call is made only so that a malformed log
                // path raises its exception here, where logpath can be reset first.
                Path.GetDirectoryName(log);
            }
            catch
            {
                logpath = ConfigurationManager.AppSettings["LogPath"];
                // A bare throw rethrows the original exception unchanged, so Run logs the
                // framework's own message for the malformed path.
                throw;
            }
            if (string.IsNullOrEmpty(Path.GetDirectoryName(log)) ||
                 string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(log)) ||
                 string.IsNullOrEmpty(Path.GetExtension(log))
                 )
            {
                logpath = ConfigurationManager.AppSettings["LogPath"];
                throw new Exception("ログファイルのパスが正しく指定されていません。");
            }
            // The same create-then-recheck pattern as for the export folder: errors from creating
            // the folder are ignored, and the check below reports the result.
            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(log)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(log));
                }
            }
            catch
            {
            }
            if (!Directory.Exists(Path.GetDirectoryName(log)))
            {
                logpath = ConfigurationManager.AppSettings["LogPath"];
                throw new Exception("ログファイルパスに指定されたディレクトリが存在しません。");
            }
        }
        /// <summary>
        /// 引数からダブルクォートを除去
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        private string argcheck(string arg)
        {
            // A token that exactly matches a lowercase switch comes back empty, and any other
            // token comes back with every double quote removed. For example, C:\"my dir"\a.csv
            // becomes C:\my dir\a.csv. The match is case-sensitive, so "/F" used as a value is
            // returned unchanged.
            string tmp = string.Empty;
            switch (arg)
            {
                case "-i":
                case "/i":
                case "-e":
                case "/e":
                case "-ui":
                case "/ui":
                case "-ue":
                case "/ue":
                case "-f":
                case "/f":
                case "-u":
                case "/u":
                case "-p":
                case "/p":
                case "-l":
                case "/l":
                case "-s":
                case "/s":
                case "-a":
                case "/a":
                case "-g":
                case "/g":
                    break;
                default:
                    tmp = arg.Replace("\"", "");
                    break;
            }
            return tmp;
        }
        /// <summary>
        /// 実行
        /// </summary>
        /// <param name="args">引数</param>
        private void Run(string[] args)
        {
            // Every failure, whether in configuration, arguments, paths or the service calls,
            // lands in the single catch at the end. It logs the failure and sets exit code 1.
            try
            {
                string typ = string.Empty;
                string csvfile = string.Empty;
                // The service URL and log path from configuration are defaults; the /S and /L
                // switches below can replace them.
                string url = ConfigurationManager.AppSettings["SerivceURL"];
                logpath = ConfigurationManager.AppSettings["LogPath"];
                string admin = string.Empty;
                string apass = string.Empty;
                int settingValue = 0;

                int authType;
                string auth = ConfigurationManager.AppSettings["Authentication"];
                // A missing or non-numeric Authentication setting falls back to Basic; a later /A
                // switch can still change it.
                if (!int.TryParse(auth, out authType)) { authType = (int)HABOHS.HABDataService.MAINTE_AUTHTYPE.MAINTE_Basic; }

                // proxy
                bool Proxy_Use = false;
                bool Proxy_Address_Use = false;
                string Proxy_Address = "";
                int Proxy_Port = 0;
                string Proxy_UserName = "";
                string Proxy_Password = "";
                // Keeps the value 2 when the proxy is off, because the proxy authentication
                // setting is read only when Proxy_Use is 1.
                int Proxy_Authentication = 2;

                //retry
                int RetryCount = 0;
                int RetryInterval = 0;

                // Stays null when /G is absent and becomes empty when /G has no value after it;
                // both cases skip the group lookup for exports.
                string group = null;

                bool isImport = false;
                bool isExport = false;
                bool isUserImport = false;
                bool isUserExport = false;

                //system
                string settingText = ConfigurationManager.AppSettings["Proxy_Use"];
                // A missing Proxy_Use key fails TryParse and is rejected in the same way as any
                // value other than 0 or 1.
                if (!int.TryParse(settingText, out settingValue))
                {
                    throw new Exception("設定ファイルの[Proxy_Use]を正しく設定してください。");
                }
                if (settingValue == 0 || settingValue == 1)
                {
                    Proxy_Use = settingValue == 0 ? false : true;
                }
                else
                {
                    throw new Exception("設定ファイルの[Proxy_Use]を正しく設定してください。");
                }

                if (Proxy_Use == true)
                {
                    Proxy_Address = ConfigurationManager.AppSettings["Proxy_Address"];
                    // An empty proxy address leaves Proxy_Address_Use false and the port at 0. A
                    // port that does not parse also leaves 0, without any error.
                    if (!string.IsNullOrEmpty(Proxy_Address))
                    {
                        Proxy_Address_Use = true;

                        settingText = ConfigurationManager.AppSettings["Proxy_Port"];
                        if (int.TryParse(settingText, out settingValue))
                        {
                            Proxy_Port = settingValue;
                        }
                    }

                    settingText = ConfigurationManager.AppSettings["Proxy_Authentication"];
                    if (!int.TryParse(settingText, out settingValue))
                    {
                        throw new Exception("設定ファイルの[Proxy_Authentication]を正しく設定してください。");
                    }
                    // Only 1, 2 or 3 are accepted. Only the value 3 causes the proxy user name and
                    // password to be read below.
                    if (settingValue == 1 || settingValue == 2 || settingValue == 3)
                    {
                        Proxy_Authentication = settingValue;
                    }
                    else
                    {
                        throw new Exception("設定ファイルの[Proxy_Authentication]を正しく設定してください。");
                    }

                    if (Proxy_Authentication == 3)
                    {
                        Proxy_UserName = ConfigurationManager.AppSettings["Proxy_UserName"];
                        Proxy_Password = ConfigurationManager.AppSettings["Proxy_Password"];
                    }
                }

                settingText = ConfigurationManager.AppSettings["RetryCount"];
                if (!int.TryParse(settingText, out settingValue))
                {
                    throw new Exception("設定ファイルの[RetryCount]を正しく設定してください。");
                }
                // The bounds are inclusive, so 1 and 10 are accepted while 0 or 11 throw.
                // RetryInterval below is checked the same way against 1000 and 10000.
                if (settingValue >= 1 && settingValue <= 10)
                {
                    RetryCount = settingValue;
                }
                else
                {
                    throw new Exception("設定ファイルの[RetryCount]は、1～10の値を設定してください。");
                }

                settingText = ConfigurationManager.AppSettings["RetryInterval"];
                if (!int.TryParse(settingText, out settingValue))
                {
                    throw new Exception("設定ファイルの[RetryInterval]を正しく設定してください。");
                }
                if (settingValue >= 1000 && settingValue <= 10000)
                {
                    RetryInterval = settingValue;
                }
                else
                {
                    throw new Exception("設定ファイルの[RetryInterval]は、1000～10000の値を設定してください。");
                }

                //Argument
                for (int i = 0; i < args.Length; i++)
                {
                    // Lowercasing makes switches case-insensitive, and tokens that match no switch
                    // are ignored. A value switch takes the next token through ++i, and if it is
                    // the last token its value becomes empty. If the next token is itself a
                    // lowercase switch, argcheck returns empty and that switch is used up without
                    // being acted on. For example, "/f /i" leaves csvfile empty and never sets the
                    // import flag.
                    switch (args[i].ToLower())
                    {
                        case "-i":
                        case "/i":
                            isImport = true;
                            typ = typGroupImport;
                            break;
                        case "-e":
                        case "/e":
                            isExport = true;
                            typ = typGroupExport;
                            break;
                        case "-ui":
                        case "/ui":
                            isUserImport = true;
                            typ = typUserImport;
                            break;
                        case "-ue":
                        case "/ue":
                            isUserExport = true;
                            typ = typUserExport;
                            break;
                        case "-f":
                        case "/f":
                            if (args.Length > i + 1)
                            {
                                csvfile = argcheck(args[++i]);
                            }
                            else
                            {
                                csvfile = string.Empty;
                            }
                            break;
                        case "-u":
                        case "/u":
                            if (args.Length > i + 1)
                            {
                                admin = argcheck(args[++i]);
                            }
                            else
                            {
                                admin = string.Empty;
                            }
                            break;
                        case "-p":
                        case "/p":
                            if (args.Length > i + 1)
                            {
                                apass = argcheck(args[++i]);
                            }
                            else
                            {
                                apass = string.Empty;
                            }
                            break;
                        case "-l":
                        case "/l":
                            if (args.Length > i + 1)
                            {
                                logpath = argcheck(args[++i]);
                            }
                            else
                            {
                                logpath = string.Empty;
                            }
                            break;
                        case "-s":
                        case "/s":
                            if (args.Length > i + 1)
                            {
                                url = argcheck(args[++i]);
                            }
                            else
                            {
                                url = string.Empty;
                            }
                            break;
                        case "-a":
                        case "/a":
                            if (args.Length > i + 1)
                            {
                                auth = argcheck(args[++i]);
                            }
                            else
                            {
                                auth = string.Empty;
                            }
                            // When /A does not parse, the default 1 is used.
                            if (!int.TryParse(auth, out authType)) { authType = (int)HABOHS.HABDataService.MAINTE_AUTHTYPE.MAINTE_Basic; }
                            break;
                        case "-g":
                        case "/g":
                            if (args.Length > i + 1)
                            {
                                group = argcheck(args[++i]);
                            }
                            else
                            {
                                group = string.Empty;
                            }
                            break;
                    }
                }

                //Parameter Check
                if (isImport == false && isExport == false && isUserImport == false && isUserExport == false)
                {
                    throw new Exception("インポート(/I)、エクスポート(/E)、ユーザーインポート（/UI）、ユーザーエクスポート（/UE）の内、いずれか一つを指定してください。");
                }
                // typ holds the last mode switch seen, and any other mode flag means a conflict.
                // For example, "/I /E" leaves typ as "E" with isImport true, so it is rejected,
                // while "/I /I" is accepted.
                if ((typ == typGroupImport && (isExport || isUserImport || isUserExport)) ||
                    (typ == typGroupExport && (isImport || isUserImport || isUserExport)) ||
                    (typ == typUserImport && (isImport || isExport || isUserExport)) ||
                    (typ == typUserExport && (isImport || isExport || isUserImport)))
                {
                    throw new Exception("インポート(/I)、エクスポート(/E)、ユーザーインポート（/UI）、ユーザーエクスポート（/UE）は、同時に指定しないでください。");
                }
                // Must come before CheckFile, which reads this field to choose between the import
                // and export path rules.
                IsImport = (typ == typGroupImport || typ == typUserImport) ? true : false;
                //CSVファイルパスをチェック
                CheckFile(csvfile, logpath);
                //認証モードが1の場合は、管理者ユーザーをチェック
                if (authType == (int)HABOHS.HABDataService.MAINTE_AUTHTYPE.MAINTE_Basic && string.IsNullOrEmpty(admin))
                {
                    throw new Exception("管理者ユーザー(/U)を指定してください。");
                }

                // Built only after every check has passed. It receives all of the validated
                // settings together with the mode code and the optional group name.
                HABCSV = new HABAddressBookGroupCsvIo(url, admin, apass, logpath, authType, Proxy_Use, Proxy_Address_Use,
                    Proxy_Address, Proxy_Port, Proxy_UserName, Proxy_Password, Proxy_Authentication,
                    RetryCount, RetryInterval, typ, group);

                //エクスポートの場合
                if (!IsImport && !string.IsNullOrEmpty(group))
                {
                    // Applies only to the two export modes and only when /G has a non-empty value.
                    // The id found by GetGroupId is not used here; the call serves only to reject
                    // a group name that matches nothing.
                    Guid gid = Guid.Empty;
                    if (!HABCSV.GetGroupId(group, ref gid))
                    {
                        throw new Exception("グループ名(/G)に該当する利用グループが存在しません。");
                    }
                }


                // These counts decide the exit code after the switch ends.
                int SucecssCount = 0, ErrorCount = 0, TotalCount = 0;
                switch (typ)
                {
                    case typGroupImport:
                        HABCSV.AnalyzeCsvGroup(csvfile);
                        HABCSV.GetImportCountGroup();
                        HABCSV.ImportStart();
                        // Import progress comes from the service object's own SuccessCount and
                        // ErrorCount rather than per-item results. A false from the enumerator (a
                        // request that failed after its retries) stops the loop at once and adds
                        // one failure to the counts from the last completed step.
                        foreach (bool isSuccess in HABCSV.CSVImportGroup())
                        {
                            if (!isSuccess) { ErrorCount++; break; }
                            if (Cancelflg)
                            {
                                HABCSV.ImportCancel();
                            }
                            SucecssCount = HABCSV.SuccessCount;
                            ErrorCount = HABCSV.ErrorCount;
                            TotalCount = SucecssCount + ErrorCount;
                        }
                        break;
                    // The export call order is ExportStart, then fetching the data, then the
                    // count, then enumerating the CSV writer. Each yielded value adds one to
                    // either the success count or the error count. ExportComplete receives the
                    // final success count after the loop ends, including when it was cancelled.
                    case typGroupExport:
                        HABCSV.ExportStart();
                        HABCSV.GetExportDataGroup();
                        HABCSV.GetExportCountGroup();
                        foreach (bool isSuccess in HABCSV.CSVExportGroup(csvfile))
                        {
                            try
                            {
                                if (isSuccess)
                                {
                                    SucecssCount++;
                                }
                                else
                                {
                                    ErrorCount++;
                                }
                            }
                            catch
                            {
                                ErrorCount++;
                            }
                            if (Cancelflg)
                            {
                                HABCSV.ExportCancel();
                            }
                            TotalCount++;
                        }
                        HABCSV.ExportComplete(SucecssCount);
                        break;
                    // Mirrors group import: analyze the CSV and count its rows before ImportStart,
                    // then read the running totals from the service object after each step.
                    case typUserImport:
                        HABCSV.AnalyzeCsvGroupUser(csvfile);
                        HABCSV.GetImportCountGroupUser();
                        HABCSV.ImportStart();
                        foreach (bool isSuccess in HABCSV.CSVImportGroupUser())
                        {
                            if (!isSuccess) { ErrorCount++; break; }
                            if (Cancelflg)
                            {
                                HABCSV.ImportCancel();
                            }
                            SucecssCount = HABCSV.SuccessCount;
                            ErrorCount = HABCSV.ErrorCount;
                            TotalCount = SucecssCount + ErrorCount;
                        }
                        break;
                    case typUserExport:
                        HABCSV.ExportStart();
                        HABCSV.GetExportDataGroupUser();
                        HABCSV.GetExportCountGroupUser();
                        foreach (bool isSuccess in HABCSV.CSVExportGroupUser(csvfile))
                        {
                            try
                            {
                                if (isSuccess)
                                {
                                    SucecssCount++;
                                }
                                else
                                {
                                    ErrorCount++;
                                }
                            }
                            catch
                            {
                                ErrorCount++;
                            }
                            if (Cancelflg)
                            {
                                HABCSV.ExportCancel();
                            }
                            TotalCount++;
                        }
                        HABCSV.ExportComplete(SucecssCount);
                        break;
                }

                // Any single recorded error gives exit code 1. An exception thrown above skips
                // this and reaches the catch, which also sets 1.
                if (ErrorCount == 0)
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
                // Logging failures are swallowed so that the exit code below is still set. logpath
                // may be the /L value or the configured fallback, depending on where the failure
                // happened.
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
            ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;    // OSの既定の設定に従い、サーバーのプロトコルに合わせて選ぶ
            
            // The protocol setting above comes before any use of the service object, so every
            // request it sends is covered.
            HABAddressBookGroupImportToolNoConsole habCSVNoConsole = new HABAddressBookGroupImportToolNoConsole();
            habCSVNoConsole.Run(args);
	    }
    }
}
