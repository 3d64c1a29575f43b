/*
 * Runs a console command that reads application settings and switches, validates them, and then
 * drives one of five jobs: address CSV import or export, user CSV import or export, or deleting an
 * address book's data. Main sets TLS 1.2 and builds the tool, whose constructor hooks Ctrl+C. Run
 * then reads the settings, parses the arguments, checks paths through CheckFile, and hands
 * everything to HABCsvIo or HABUserCsvIo. Import and export loop over the boolean results those
 * objects yield, counting successes and failures on one console line and passing on a cancel
 * request after each item. The logpath field is shared by Run, CheckFile and the error handler,
 * and the process exit code is 0 only when nothing failed.
 */
using System;
using System.IO;
using System.Configuration;

/// <summary>
/// CSVインポート・エクスポート管理クラス
/// インポート・エクスポート・サービスへの接続は内部で行います
/// </summary>

namespace DrameVia
{
    class HABImpExPTool
    {
        /// <summary>
        /// Used for address CSV import, address CSV export and DROP; in the user modes it stays
        /// null and only HABUSERCSV is built.
        /// </summary>
        HABCsvIo HABCSV;
        /// <summary>
        /// Built only for /UI and /UE.
        /// </summary>
        HABUserCsvIo HABUSERCSV;//ユーザーcsv用

        /// <summary>
        /// Run compares these mode codes, and it also passes them as the first constructor argument
        /// of HABCsvIo or HABUserCsvIo.
        /// </summary>
        private const string typAddressImport = "I";        //アドレスCSVのインポート
        private const string typAddressExport = "E";        //アドレスCSVのエクスポート
        private const string typUserImport = "UI";          //ユーザーCSVのインポート
        private const string typUserExport = "UE";          //ユーザーCSVのエクスポート
        private const string typDrop = "DROP";              //DROP
        /// <summary>
        /// True for /I, /UI and /DROP. CheckFile reads it to choose between existence checks and
        /// creating the directory, and the console messages use it to pick import or export
        /// wording.
        /// </summary>
        private bool IsImport;                              //インポートフラグ
        /// <summary>
        /// Set only by Ctrl_C_Pressed and never cleared, so once it is set, every remaining loop
        /// iteration calls the cancel method again.
        /// </summary>
        private bool Cancelflg;                             //キャンセルフラグ

        private const string ANALYZE_ERR = "処理中にエラーが発生しました。";

        /// <summary>
        /// Set by /ADDRESSBOOKCODE whether or not a value follows it; Run copies it to
        /// CommandSelctAddressBook and copies its inverse to AllAddressBook.
        /// </summary>
        private bool addressbookflg = false;              // アドレス帳選択フラグ

        /// <summary>
        /// Starts from the LogPath setting and is replaced by the /L value. CheckFile may reset it,
        /// and Run's catch writes the error log to whatever it holds.
        /// </summary>
        private string logpath = string.Empty;

        /// <summary>
        /// The Ctrl+C handler is attached here and never detached, so it stays active for the whole
        /// run.
        /// </summary>
        private HABImpExPTool()
        {
            //処理の中断の処理を追加
            Console.CancelKeyPress += new ConsoleCancelEventHandler(Ctrl_C_Pressed);
        }

        /// <summary>
        /// 処理をキャンセルする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Ctrl_C_Pressed(object sender, ConsoleCancelEventArgs e)
        {
            // Read by the progress loops after each item, so a cancel takes effect only at the
            // next yielded result; e.Cancel keeps the process running until then.
            e.Cancel = true;
            Cancelflg = true;
            // Ends the current progress line before the message, because the loops write progress
            // without a newline.
            Console.WriteLine(" ");
            Console.WriteLine("キャンセルが実行されました。");
        }

        /// <summary>
        /// 入力値のチェックを行う処理
        /// </summary>
        /// <param name="file"></param>
        /// <param name="log"></param>
        private void CheckFile(string file, string log, string type)
        {
            // DROP needs no CSV file, so for that mode only the log path is checked.
            if (type != typDrop)
            {
                if (string.IsNullOrEmpty(file))
                {
                    throw new Exception("対象のファイル(/F)を指定してください。");
                }
                // A path must have a directory, a file name and an extension. For example,
                // data.csv is rejected because its directory part is empty, while C:\out\data.csv
                // passes.
                if (string.IsNullOrEmpty(Path.GetDirectoryName(file)) ||
                    string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(file)) ||
                    string.IsNullOrEmpty(Path.GetExtension(file)))
                {
                    throw new Exception("ファイルのパスが正しく指定されていません。");

                }
                // An import reads the file, so both the directory and the file must already exist;
                // nothing is created.
                if (IsImport)
                {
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
                    // An export writes the file, so a missing directory is created here. Any error
                    // from the creation is swallowed, and the recheck below reports the failure
                    // instead.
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
            }

            // Every failure of the log path checks below resets logpath to the configured value before
            // throwing, so Run's catch writes the error to the configured log instead of the rejected path.
            if (string.IsNullOrEmpty(log))
            {
                logpath = ConfigurationManager.AppSettings["LogPath"];
                throw new Exception("ログファイル(/L)を指定してください。");
            }

            try
            {
                // Called only for its exception: an invalid path can make it throw, and that
                // exception is rethrown after logpath is reset.
                Path.GetDirectoryName(log);
            }
            catch
            {
                logpath = ConfigurationManager.AppSettings["LogPath"];
                throw;
            }

            // The same shape rule as for the CSV file applies: directory, name and extension must
            // all be present, so a bare name such as run.log is rejected.
            if (string.IsNullOrEmpty(Path.GetDirectoryName(log)) ||
                string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(log)) ||
                    string.IsNullOrEmpty(Path.GetExtension(log)))
            {

                logpath = ConfigurationManager.AppSettings["LogPath"];

                throw new Exception("ログファイルのパスが正しく指定されていません。");

            }

            // Creating the log directory here lets HABCSVLog append to it later. Errors are
            // swallowed and left to the recheck below.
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
        /// 引数を比較チェック
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        private string argcheck(string arg)
        {
            string resultstr = string.Empty;
            // Returns an empty string for any recognized value switch, so a switch placed right
            // after /F, /U, /P, /L, /S or /A becomes an empty value. Run has already stepped past
            // it, so that switch is not processed itself. /DROP and /ADDRESSBOOKCODE are not in
            // this list and come back unchanged.
            switch (arg.ToLower())
            {
                case "-ui":
                case "/ui":
                case "-ue":
                case "/ue":
                case "-i":
                case "/i":
                case "-e":
                case "/e":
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
                    break;
                default:
                    // Double quotes are removed anywhere in the value, not only at its ends; for
                    // example a"b becomes ab.
                    resultstr = arg.Replace("\"", "");
                    break;

            }
            return resultstr;
        }

        /// <summary>
        /// 実行処理
        /// </summary>
        private void Run(string[] args)
        {
            try
            {
                string mode = string.Empty;
                string file = string.Empty;
                // Settings are read before the arguments, so /S, /L and /A can override them.
                string url = ConfigurationManager.AppSettings["SerivceURL"];
                logpath = ConfigurationManager.AppSettings["LogPath"];
                string username = string.Empty;
                string password = string.Empty;
                int number;
                int auth;

                //認証方式
                string strauth = ConfigurationManager.AppSettings["Authentication"];

                // A missing or non-numeric Authentication setting falls back to 1, which later
                // makes /U mandatory.
                if (!int.TryParse(strauth, out auth))
                {
                    auth = 1;
                }

                // The proxy values keep these defaults unless Proxy_Use is 1, so without a proxy
                // the service objects receive an empty address, port 0 and proxyauth 2.
                bool useproxy = false;
                bool proxyexsist = false;
                string proxyadr = "";
                int proxyport = 0;
                string proxyuser = "";
                string proxypass = "";
                int proxyauth = 2;

                int retrycount = 0;
                int retryinterval = 0;
                string strretrycount = string.Empty;
                string strretryinterval = string.Empty;

                string addressbookcode = string.Empty;

                // strauth is reused as a scratch string for each of the following settings.
                strauth = ConfigurationManager.AppSettings["Proxy_Use"];

                if (!int.TryParse(strauth, out number))
                {
                    throw new Exception("設定ファイルの[Proxy_Use]を正しく設定してください。");
                }

                // Only 0 and 1 are accepted; any other number fails the same way as a non-numeric
                // value.
                if (number == 0 || number == 1)
                {
                    useproxy = (number == 0) ? false : true;
                }
                else
                {
                    throw new Exception("設定ファイルの[Proxy_Use]を正しく設定してください。");
                }

                if (useproxy)
                {
                    proxyadr = ConfigurationManager.AppSettings["Proxy_Address"];
                    // An empty Proxy_Address leaves proxyexsist false and the port at 0. A
                    // non-numeric Proxy_Port also leaves the port at 0, without an error.
                    if (!string.IsNullOrEmpty(proxyadr))
                    {
                        proxyexsist = true;
                        strauth = ConfigurationManager.AppSettings["Proxy_Port"];
                        if (int.TryParse(strauth, out number))
                        {
                            proxyport = number;
                        }
                    }

                    // Proxy_Authentication is required whenever the proxy is used, even with no
                    // address, and it must be 1, 2 or 3.
                    strauth = ConfigurationManager.AppSettings["Proxy_Authentication"];
                    if (!int.TryParse(strauth, out number))
                    {
                        throw new Exception("設定ファイルの[Proxy_Authentication]を正しく設定してください。");
                    }
                    if (number == 1 || number == 2 || number == 3)
                    {
                        proxyauth = number;
                    }
                    else
                    {
                        throw new Exception("設定ファイルの[Proxy_Authentication]を正しく設定してください。");
                    }

                    // Proxy credentials are read only for method 3; for methods 1 and 2 they stay
                    // empty.
                    if (proxyauth == 3)
                    {
                        proxyuser = ConfigurationManager.AppSettings["Proxy_UserName"];
                        proxypass = ConfigurationManager.AppSettings["Proxy_Password"];
                    }
                }

                strretrycount = ConfigurationManager.AppSettings["RetryCount"];
                if (!int.TryParse(strretrycount, out number))
                {
                    throw new Exception("設定ファイルの[RetryCount]を正しく設定してください。");
                }
                // RetryCount is accepted from 1 to 10 inclusive; for example, 0 or 11 throws.
                if (number >= 1 && number <= 10)
                {
                    retrycount = number;
                }
                else
                {
                    throw new Exception("設定ファイルの[RetryCount]は、1～10の値を設定してください。");
                }

                strretryinterval = ConfigurationManager.AppSettings["RetryInterval"];
                if (!int.TryParse(strretryinterval, out number))
                {
                    throw new Exception("設定ファイルの[RetryInterval]を正しく設定してください。");
                }
                // The interval must be 1000 to 10000.
                if (number >= 1000 && number <= 10000)
                {
                    retryinterval = number;
                }
                else
                {
                    throw new Exception("設定ファイルの[RetryInterval]は、1000～10000の値を設定してください。");
                }

                // Each flag records whether its mode switch was seen, while mode keeps only the
                // last mode switch. The check after the loop compares them to reject mixed modes.
                bool importflg = false;
                bool exportflg = false;
                bool userimportflg = false;
                bool userexportflg = false;
                bool delflg = false;

                // Switch names match case-insensitively with either a - or a / prefix. Unknown
                // arguments are ignored, and a value switch at the end of the list leaves its
                // variable unchanged.
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i].ToLower())
                    {
                        case "-drop":
                        case "/drop":
                            mode = typDrop;
                            delflg = true;
                            break;
                        case "-ui":
                        case "/ui":
                            mode = typUserImport;
                            userimportflg = true;
                            break;
                        case "-ue":
                        case "/ue":
                            mode = typUserExport;
                            userexportflg = true;
                            break;
                        case "-i":
                        case "/i":
                            mode = typAddressImport;
                            importflg = true;
                            break;
                        case "-e":
                        case "/e":
                            mode = typAddressExport;
                            exportflg = true;
                            break;
                        case "-f":
                        case "/f":
                            if (args.Length > i + 1)
                            {
                                file = argcheck(args[++i]);
                            }
                            break;
                        case "-u":
                        case "/u":
                            if (args.Length > i + 1)
                            {
                                username = argcheck(args[++i]);
                            }
                            break;
                        case "-p":
                        case "/p":
                            if (args.Length > i + 1)
                            {
                                password = argcheck(args[++i]);
                            }
                            break;
                        case "-l":
                        case "/l":
                            if (args.Length > i + 1)
                            {
                                logpath = argcheck(args[++i]);
                            }
                            break;
                        case "-s":
                        case "/s":
                            if (args.Length > i + 1)
                            {
                                url = argcheck(args[++i]);
                            }
                            break;
                        case "-a":
                        case "/a":
                            if (args.Length > i + 1)
                            {
                                strauth = argcheck(args[++i]);
                            }
                            // TryParse sets auth to 0 when the value is not a number, and only
                            // auth 1 requires /U below.
                            int.TryParse(strauth, out auth);
                            break;
                        case "-addressbookcode":
                        case "/addressbookcode":
                            if (args.Length > i + 1)
                            {
                                addressbookcode = argcheck(args[++i]);
                            }
                            addressbookflg = true;
                            break;
                    }
                }

                // mode is still empty when no mode switch was given, so that case fails here.
                if (mode != typAddressImport && mode != typAddressExport && mode != typUserImport && mode != typUserExport && mode != typDrop)
                {
                    throw new Exception("インポート(/I)、エクスポート(/E)、ユーザーインポート（/UI）、ユーザーエクスポート（/UE）、アドレス帳内全件削除（/DROP）の内、いずれか一つを指定してください。");
                }

                // Example: /I /E leaves mode as E with importflg also true, so the E branch
                // throws. Repeating the same switch, such as /I /I, passes.
                if ((mode == typAddressImport && (exportflg | userimportflg | userexportflg | delflg) || (mode == typAddressExport && (importflg | userimportflg | userexportflg | delflg) || (mode == typUserImport && (importflg | exportflg | userexportflg | delflg) || (mode == typUserExport && (importflg | exportflg | userimportflg | delflg)) || (mode == typDrop && (importflg | exportflg | userimportflg | userexportflg))))))
                {
                    throw new Exception("インポート(/I)、エクスポート(/E)、ユーザーインポート（/UI）、ユーザーエクスポート（/UE）、アドレス帳内全件削除（/DROP）は、同時に指定しないでください。");
                }

                // DROP counts as an import too, although CheckFile skips the file checks for it and
                // it prints its own start and end messages.
                IsImport = (mode == typAddressImport || mode == typUserImport || mode == typDrop) ? true : false;
                // logpath already holds any /L value here, so a rejected log path is reset to the
                // setting before Run's catch uses it.
                CheckFile(file, logpath, mode);


                // The address book code is required only for DROP; the other modes pass along
                // whatever was given, possibly an empty string.
                if (mode == typDrop && String.IsNullOrWhiteSpace(addressbookcode))
                {
                    throw new Exception("アドレス帳コード(/ADDRESSBOOKCODE)を指定してください。");
                }

                // Only authentication method 1 needs an administrator user name; no method checks
                // the password.
                if (auth == 1)
                {
                    if (string.IsNullOrEmpty(username))
                    {
                        throw new Exception("管理者ユーザー(/U)を指定してください。");
                    }
                }

                switch (mode)
                {
                    case typAddressImport:
                    case typAddressExport:
                        // Both address modes and DROP use HABCsvIo, and the user modes use
                        // HABUserCsvIo. Each object receives the mode code along with every
                        // setting read above.
                        HABCSV = new HABCsvIo(mode, url, username, password, this.logpath,
                            auth, useproxy, proxyexsist, proxyadr, proxyport, proxyuser, proxypass, proxyauth,
                        retrycount, retryinterval, addressbookcode);
                        // Naming an address book switches from all address books to the selected
                        // one, and AllAddressBook is set to the inverse of the flag. DROP does not
                        // set either property.
                        HABCSV.CommandSelctAddressBook = addressbookflg;
                        if (addressbookflg)
                        {
                            HABCSV.AllAddressBook = false;
                        }
                        else
                        {
                            HABCSV.AllAddressBook = true;
                        }
                        break;
                    case typUserImport:
                    case typUserExport:
                        HABUSERCSV = new HABUserCsvIo(mode, url, username, password, this.logpath,
                                auth, useproxy, proxyexsist, proxyadr, proxyport, proxyuser, proxypass, proxyauth,
                                retrycount, retryinterval, addressbookcode);
                        break;
                    case typDrop:
                        HABCSV = new HABCsvIo(mode, url, username, password, this.logpath,
                            auth, useproxy, proxyexsist, proxyadr, proxyport, proxyuser, proxypass, proxyauth,
                            retrycount, retryinterval, addressbookcode);
                        break;
                }

                // counter counts the results actually yielded and is shown against totalcount,
                // which is read before the loop starts.
                int succeedcount = 0;
                int failedcount = 0;
                int totalcount = 0;
                int counter = 0;

                if (delflg)
                {
                    Console.WriteLine("アドレス帳に紐づくアドレス・階層データの削除を開始します。");
                }
                else
                {
                    Console.WriteLine(((IsImport) ? "CSVインポート" : "CSVエクスポート") + "を開始します。");
                }

                switch (mode)
                {
                    case typAddressImport:
                        // The file is analyzed first, then the count is read, then the results are
                        // enumerated; the progress total comes from that count.
                        HABCSV.AnalyzeCsv(file);
                        totalcount = HABCSV.GetImportCount();
                        // Each yielded bool is one item's outcome. The inner try wraps only the
                        // counting, not the enumeration, so an exception thrown while CSVImport
                        // produces a result leaves the loop and reaches Run's catch.
                        foreach (bool result in HABCSV.CSVImport())
                        {
                            try
                            {
                                if (result == true)
                                {
                                    succeedcount += 1;
                                }
                                else
                                {
                                    failedcount += 1;
                                }
                            }
                            catch
                            {
                                failedcount += 1;
                            }
                            // Cancellation is checked after each item, and once the flag is set
                            // the cancel method is called again on every later item for as long as
                            // the sequence continues.
                            if (Cancelflg)
                            {
                                HABCSV.ImportCancel();
                            }
                            counter += 1;
                            // Returning to column 0 rewrites the same line each time, for example
                            // 3/10（成功：2件、失敗：1件） followed by 4/10 with updated counts.
                            Console.SetCursorPosition(0, Console.CursorTop);
                            Console.Write(counter.ToString() + "/" + totalcount.ToString() + "（成功：{0}件、失敗：{1}件）", succeedcount, failedcount);
                        }
                        break;

                    case typUserImport:
                        // Follows the same steps as the address import, using the user CSV object.
                        HABUSERCSV.AnalyzeCsv(file);
                        totalcount = HABUSERCSV.GetImportCount();
                        foreach (bool result in HABUSERCSV.CSVImport())
                        {
                            try
                            {
                                if (result == true)
                                {
                                    succeedcount += 1;
                                }
                                else
                                {
                                    failedcount += 1;
                                }
                            }
                            catch
                            {
                                failedcount += 1;
                            }
                            if (Cancelflg)
                            {
                                HABUSERCSV.ImportCancel();
                            }
                            counter += 1;
                            Console.SetCursorPosition(0, Console.CursorTop);
                            Console.Write(counter.ToString() + "/" + totalcount.ToString() + "（成功：{0}件、失敗：{1}件）", succeedcount, failedcount);
                        }
                        break;

                    case typDrop:
                        // DROP yields no per-item results: a false return counts as one failure,
                        // and no progress line is written.
                        if (!HABCSV.Drop())
                        {
                            failedcount++;
                        }
                        break;

                    case typAddressExport:
                        // The export data is fetched first, then its count is read, then the file
                        // is written item by item while results are counted.
                        HABCSV.GetExportData();
                        totalcount = HABCSV.GetExportCount();
                        foreach (bool result in HABCSV.CSVExport(file))
                        {
                            try
                            {
                                if (result == true)
                                {
                                    succeedcount += 1;
                                }
                                else
                                {
                                    failedcount += 1;
                                }
                            }
                            catch
                            {
                                failedcount += 1;
                            }
                            if (Cancelflg)
                            {
                                HABCSV.ExportCancel();
                            }
                            counter += 1;
                            Console.SetCursorPosition(0, Console.CursorTop);
                            Console.Write(counter.ToString() + "/" + totalcount.ToString() + "（成功：{0}件、失敗：{1}件）", succeedcount, failedcount);
                        }
                        break;

                    case typUserExport:
                        // Follows the same steps as the address export, using the user CSV object.
                        HABUSERCSV.GetExportData();
                        totalcount = HABUSERCSV.GetExportCount();
                        foreach (bool result in HABUSERCSV.CSVExport(file))
                        {
                            try
                            {
                                if (result == true)
                                {
                                    succeedcount += 1;
                                }
                                else
                                {
                                    failedcount += 1;
                                }
                            }
                            catch
                            {
                                failedcount += 1;
                            }
                            if (Cancelflg)
                            {
                                HABUSERCSV.ExportCancel();
                            }
                            counter += 1;
                            Console.SetCursorPosition(0, Console.CursorTop);
                            Console.Write(counter.ToString() + "/" + totalcount.ToString() + "（成功：{0}件、失敗：{1}件）", succeedcount, failedcount);
                        }
                        break;
                }

                // These lines end the progress line, which was left without a newline, and add a
                // blank line.
                Console.WriteLine(" ");
                Console.WriteLine(" ");
                if (delflg)
                {
                    // Only for DROP does the result choose between a success message and a failure
                    // message. Import and export always report completion even when items failed,
                    // and leave failures to the counts and the exit code.
                    if (failedcount == 0)
                    {
                        Console.WriteLine("アドレス帳に紐づくアドレス・階層データの削除が完了しました。");
                    }
                    else
                    {
                        Console.WriteLine("アドレス・階層データの削除に失敗しました。");
                    }
                }
                else
                {
                    Console.WriteLine(((IsImport) ? "CSVインポート" : "CSVエクスポート") + "が完了しました。");
                }

                // Exit code 1 means at least one item failed. A cancelled run with no failed items
                // still exits with 0.
                if (failedcount == 0)
                {
                    System.Environment.ExitCode = 0;
                }
                else
                {
                    System.Environment.ExitCode = 1;
                }

            }
            catch (Exception ex)
            {
                // Errors from settings, arguments, paths or the service objects all end up here
                // and set exit code 1.
                Console.WriteLine(" ");
                Console.WriteLine(ANALYZE_ERR);
                Console.WriteLine(ex.Message);
                try
                {
                    // The log goes to whatever logpath holds at this point: the setting, the /L
                    // value, or the setting again after CheckFile rejected /L. A failure to write
                    // the log is ignored so that the exit code is still set.
                    HABCSVLog habLog = new HABCSVLog(logpath);
                    habLog.LogOutput(ANALYZE_ERR, ex);
                }
                catch
                {
                }

                System.Environment.ExitCode = 1;
            }
        }

        /// <summary>
        /// メイン関数
        /// </summary>
        /// <param name="args"></param>
        private static void Main(string[] args)
        {
            //通信プロトコルをtsl1.2にする
            System.Net.ServicePointManager.SecurityProtocol =
                System.Net.SecurityProtocolType.Tls12;

            // The constructor registers the Ctrl+C handler before Run starts any work.
            HABImpExPTool HABTOOL = new HABImpExPTool();
            HABTOOL.Run(args);
        }
    }
}
