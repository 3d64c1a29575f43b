/*
 * Switches one address book between published and unpublished through web services, from the
 * command line. Main forces TLS 1.2 and calls Run, which reads the options and app settings,
 * checks the log path, proxy and retry settings, and builds two query contexts plus a maintenance
 * client. It then signs in (form authentication only), shares the session cookie, and requires an
 * administrator with a maintenance service. Finally it looks up the book by its code and calls
 * SetEnableAddressBooks. Any exception is printed and logged, and the exit code is set to 1.
 */
using System;
using System.Linq;
using System.Net;
using System.IO;
using System.Configuration;

namespace DrameVia
{
    /// <summary>
    /// 指定したアドレス帳を公開にする
    /// </summary>
    class HABAddressBookOnOffChgTool
    {
        /// <summary>
        /// Query context for HABDataService.svc, used to find the address book by code; it gets the
        /// sign-in cookie or network credentials only after it is built in Run.
        /// </summary>
        private DrameVia.HABDataServiceReference.Entities DbGetApi;
        /// <summary>
        /// Maintenance client that signs in, checks the administrator role and performs the final
        /// SetEnableAddressBooks call.
        /// </summary>
        private HabOnlineMainteApp DbSetApi;
        /// <summary>
        /// Query context for OnlineManagementService.svc, used only for the service check before
        /// the address book lookup.
        /// </summary>
        private DrameVia.OnlineManagementServiceReference.MgmtEntities CommonDBApi;

        /// <summary>
        /// Set only after the administrator check passes; later passed to CreateWebRequest together
        /// with AuthenticationType.
        /// </summary>
        private string AppServiceURL;
        /// <summary>
        /// Holds the cookie taken from DbSetApi after sign-in; it stays empty under Windows
        /// authentication, since no sign-in happens then.
        /// </summary>
        private string AppCookie;

        /// <summary>
        /// Copy of the validated authentication mode (1 or 2), stored after the administrator
        /// check.
        /// </summary>
        private int AuthenticationType;

        // プロキシ使用有無(0：使用しない 1：使用する)
        private bool AppProxyuse;
        // プロキシを手動設定(0：使用しない 1：使用する)
        private bool AppProxymanual;
        // プロキシアドレス
        private string AppProxyaddress = "";
        // プロキシポート番号
        private int AppProxyport;
        // プロキシ認証ID
        private string AppProxyuid = "";
        // プロキシ認証PWD
        private string AppProxypwd = "";
        // プロキシ認証方法
        private int AppProxyauthtype = 2;
        //ユーザーID
        private string uid = "";
        /// <summary>
        /// Created only after CheckFile accepts the path, so errors raised before that are logged
        /// by a separate HABCSVLog built in the catch block.
        /// </summary>
        private HABCSVLog CSVLog;
        private string logpath = string.Empty;

        /// <summary>
        /// Stored in TargetFlg by /N; TargetFlg must end up equal to one of these two constants, or
        /// Run rejects the arguments.
        /// </summary>
        private const string typOn = "N";
        private const string typOff = "F";
        /// <summary>
        /// True only when TargetFlg is typOn; passed straight to SetEnableAddressBooks and used to
        /// choose the console and log wording.
        /// </summary>
        private bool isOn;

        protected const string ANALYZE_IMP01 = "指定されたアドレス帳の公開設定を変更します。";
        /// <summary>
        /// Logged when Signin returns 2.
        /// </summary>
        protected const string ANALYZE_IMP02 = "高度なセキュリティを使用するには、ユーザーのパスワードを再登録して頂く必要があります。";
        /// <summary>
        /// Appended to the user ID when IsAdmin returns false, e.g. "user01" plus this text.
        /// </summary>
        protected const string ANALYZE_ERR11 = "は管理者に設定されていません。";
        /// <summary>
        /// Printed and logged by the catch block in Run for every failure.
        /// </summary>
        protected const string ANALYZE_ERR = "処理中にエラーが発生しました。";

        /// <summary>
        /// Receives the validated RetryCount setting (1 to 10) near the end of Run.
        /// </summary>
        private int RetryCount;

        /// <summary>
        /// Private, so the only instance is the one Main creates; the Ctrl+C handler is attached
        /// before Run starts.
        /// </summary>
        private HABAddressBookOnOffChgTool()
        {
            Console.CancelKeyPress += new ConsoleCancelEventHandler(Ctrl_C_Pressed);

        }

        /// <summary>
        /// Ctrl + Cイベントを処理する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Ctrl_C_Pressed(object sender, ConsoleCancelEventArgs e)
        {
            // e.Cancel is left false, so the process still terminates after these messages are
            // printed.
            Console.WriteLine(" ");
            Console.WriteLine("キャンセルが実行されました。");
        }

        /// <summary>
        /// ログパスをチェックする
        /// </summary>
        /// <param name="log"></param>
        private void CheckFile(string log)
        {
            // Both null and "" are rejected.
            if (string.IsNullOrEmpty(log))
            {
                throw new Exception("ログファイルを指定してください。");
            }

            // The path needs a directory, a file name and an extension; "app.log" fails for lack
            // of a directory, and "C:\Logs\app" fails for lack of an extension.
            if (string.IsNullOrEmpty(Path.GetDirectoryName(log)) || string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(log)) || string.IsNullOrEmpty(Path.GetExtension(log)))
            {
                throw new Exception("ログファイルのパスが正しく指定されていません。");
            }

            // Creation errors are swallowed on purpose, because the existence check below decides
            // the outcome and gives a clearer message.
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
                throw new Exception("ログファイルパスに指定されたディレクトリが存在しません。");
            }
        }




        /// <summary>
        /// 実行処理
        /// Main メソッドから呼び出して実行する
        /// </summary>
        /// <param name="args"></param>
        private void Run(string[] args)
        {
            // Every validation failure below is thrown as an exception, so the single catch turns
            // it into a console message, a log entry and exit code 1.
            try
            {

            #region 変数宣言

            //公開フラグ
            string TargetFlg = string.Empty;
            //アドレス帳コード
            string addresscode = string.Empty;
            //接続先URL
            string serviceurl = System.Configuration.ConfigurationManager.AppSettings["SerivceURL"];
            
            // This local shadows the uid field; the field is assigned separately once the
            // authentication mode is known.
            string uid = string.Empty;
            string pwd = string.Empty;
            int settingValue = 0;
            // Counts every /N and /F seen, so a repeated or conflicting switch can be detected
            // after the loop.
            int onOffSwitchCount = 0;

            //ログ出力先
             logpath = System.Configuration.ConfigurationManager.AppSettings["LogPath"];

            #endregion

                #region 引数チェック

                int authentication;
                string settingText = System.Configuration.ConfigurationManager.AppSettings["Authentication"];

                // A missing or non-numeric Authentication setting falls back to 1, the mode that
                // requires a user ID and password.
                if (!int.TryParse(settingText, out authentication))
                {
                    authentication = 1;
                }

                // Options are case-insensitive and may start with "-" or "/". Value options
                // consume the next argument through ++cnt, so an option given last throws an index
                // exception, which ends in the catch.
                for (int cnt = 0; cnt < args.Length; cnt++)
                {


                    //アドレス帳コード
                    if (args[cnt].ToLower() == "-c" | args[cnt].ToLower() == "/c")
                    {
                        // Handled before the switch; after the increment, the switch tests the
                        // code value itself rather than "/C".
                        addresscode = args[++cnt];
                    }

                    switch (args[cnt].ToLower())
                    {
                        case "-n":
                        case "/n":
                            TargetFlg = HABAddressBookOnOffChgTool.typOn;
                            // When both switches are given, the last one wins here, but the count
                            // still triggers the error below.
                            onOffSwitchCount += 1;
                            break;
                        case "-f":
                        case "/f":
                            TargetFlg = HABAddressBookOnOffChgTool.typOff;
                            onOffSwitchCount += 1;
                            break;
                        case "-u":
                        case "/u":
                            uid = args[++cnt];
                            break;
                        case "-p":
                        case "/p":
                            pwd = args[++cnt];
                            break;
                        case "-s":
                        case "/s":
                            serviceurl = args[++cnt];
                            break;
                        case "-a":
                        case "/a":
                            // settingText keeps the raw /A text, and the uid/pwd check below
                            // compares that text, not the parsed number.
                            settingText = args[++cnt];
                            // A non-numeric value makes TryParse set authentication to 0, e.g. "/A
                            // x" gives 0, which the 1-or-2 check later rejects.
                            int.TryParse(settingText, out authentication);
                            break;
                        case "-l":
                        case "/l":
                            logpath = args[++cnt];
                            break;
                    }
                }


                // ログファイルチェック
                CheckFile(logpath);
                // ErrLogクラス生成
                CSVLog = new HABCSVLog(logpath);
                // The log gets this line before the empty-argument check, so even a run with no
                // arguments writes it when a valid LogPath is configured.
                CSVLog.LogOutput("指定されたアドレス帳の公開設定を変更します。アドレス帳コード:"+addresscode);
                if (args.Length == 0)
                {
                    throw new Exception("引数を指定してください。");
                }

                // A user ID and password are required unless the raw Authentication text (config
                // value or /A) is exactly "2"; "02" parses as 2 but still requires both.
                if (settingText != "2")
                {
                    if (uid == "")
                    {
                        throw new Exception("ユーザーIDを指定してください");
                    }
                    if (pwd == "")
                    {
                        throw new Exception("パスワードを指定してください。");
                    }
                }

                if (TargetFlg != HABAddressBookOnOffChgTool.typOn && TargetFlg != HABAddressBookOnOffChgTool.typOff)
                {
                    throw new Exception("公開(/N)または非公開(/F)を指定してください。");
                }

                if (authentication == 1 && string.IsNullOrEmpty(uid))
                {
                    throw new Exception("ユーザIDを指定してください。");
                }

                // "/N /N" also fails, because the count is 2 even though the values agree.
                if (onOffSwitchCount >= 2)
                {
                    throw new Exception("公開(/N)と非公開(/F)が両方指定されています。");
                }

                // Runs after the user ID check, so an invalid /A value with no user ID reports the
                // user ID message first.
                if (!(authentication == 1 | authentication == 2))
                {
                    throw new Exception("認証方法(/A)に1(フォーム認証)または2(Windwos認証)を指定してください。");

                }

                if (TargetFlg == HABAddressBookOnOffChgTool.typOn)
                {
                    isOn = true;
                }
                else
                {
                    isOn = false;
                }

                // プロキシ関連
                bool appProxyuse = false;
                bool appProxyManual = false;
                string appProxyaddress = "";
                int appProxyport = 0;
                string appProxyuid = "";
                string appProxypwd = "";
                int appProxyauthtype = 2;

                // プロキシ使用有無(0：使用しない 1：使用する)
                settingText = System.Configuration.ConfigurationManager.AppSettings["Proxy_Use"];
                // Proxy_Use must parse as an integer, and only 0 or 1 is accepted; anything else
                // stops the run.
                if (!int.TryParse(settingText, out settingValue))
                {
                    throw new Exception("設定ファイルの[Proxy_Use]を正しく設定してください。");
                }
                if (settingValue == 0 || settingValue == 1)
                {
                    appProxyuse = (settingValue == 0) ? false : true;
                }
                else
                {
                    throw new Exception("設定ファイルの[Proxy_Use]を正しく設定してください。");

                }

                // プロキシ使用時の処理
                if (appProxyuse == true)
                {
                    // プロキシアドレス
                    appProxyaddress = System.Configuration.ConfigurationManager.AppSettings["Proxy_Address"];
                    // A non-empty Proxy_Address switches to a manual proxy; an unparseable
                    // Proxy_Port leaves the port at 0 without an error.
                    if (!string.IsNullOrEmpty(appProxyaddress))
                    {
                        appProxyManual = true;
                        // プロキシポート番号
                        settingText = System.Configuration.ConfigurationManager.AppSettings["Proxy_Port"];
                        if (int.TryParse(settingText, out settingValue))
                        {
                            appProxyport = settingValue;
                        }
                    }
                    // プロキシ認証方法(1：匿名認証, 2：ユーザー認証_デフォルト, 3：ユーザー認証(ID/PWD入力))
                    settingText = System.Configuration.ConfigurationManager.AppSettings["Proxy_Authentication"];
                    // Proxy_Authentication is read whenever a proxy is used, even without an
                    // address, and must be 1, 2 or 3.
                    if (!int.TryParse(settingText, out settingValue))
                    {
                        throw new Exception("設定ファイルの[Proxy_Authentication]を正しく設定してください。");
                    }
                    if (settingValue == 1 || settingValue == 2 || settingValue == 3)
                    {
                        appProxyauthtype = settingValue;
                    }
                    else
                    {
                        throw new Exception("設定ファイルの[Proxy_Authentication]を正しく設定してください。");

                    }
                    // The proxy user name and password are read only for type 3; the other types
                    // pass empty strings on.
                    if (appProxyauthtype == 3)
                    {
                        // プロキシ認証ユーザー
                        appProxyuid = System.Configuration.ConfigurationManager.AppSettings["Proxy_UserName"];

                        // プロキシ認証パスワード
                        appProxypwd = System.Configuration.ConfigurationManager.AppSettings["Proxy_Password"];
                    }
                }

                int retryCount;
                settingText = System.Configuration.ConfigurationManager.AppSettings["RetryCount"];

                // RetryCount must be an integer from 1 to 10 inclusive, e.g. 0 or 11 stops the
                // run.
                if (!int.TryParse(settingText, out settingValue))
                {
                    throw new Exception("設定ファイルの[RetryCount]を正しく設定してください。");
                }

                if (settingValue >= 1 && settingValue <= 10)
                {
                    retryCount = settingValue;
                }
                else
                {
                    throw new Exception("設定ファイルの[RetryCount]は、1～10の値を設定してください。");
                }

                int retryInterval;
                settingText = System.Configuration.ConfigurationManager.AppSettings["RetryInterval"];

                // RetryInterval must be an integer from 1000 to 10000 inclusive.
                if (!int.TryParse(settingText, out settingValue))
                {
                    throw new Exception("設定ファイルの[RetryInterval]を正しく設定してください。");
                }

                if (settingValue >= 1000 && settingValue <= 10000)
                {
                    retryInterval = settingValue;
                }
                else
                {
                    throw new Exception("設定ファイルの[RetryInterval]は、1000～10000の値を設定してください。");
                }

                #endregion

               #region オンライン連携DB
                Console.WriteLine("指定したアドレス帳を" + (isOn == true ? "公開" : "非公開") + "にします。");

                string cookie = string.Empty;

                this.DbGetApi = new DrameVia.HABDataServiceReference.Entities(new Uri(serviceurl + @"/HABDataService.svc")) { ServiceUri = serviceurl, MainteAuthType = authentication, ProxyUse = appProxyuse, ProxyManual = appProxyManual, ProxyCredentialType = appProxyauthtype, ProxyAddress = appProxyaddress, ProxyPort = appProxyport, ProxyUID = appProxyuid, ProxyPWD = appProxypwd };
                this.CommonDBApi = new DrameVia.OnlineManagementServiceReference.MgmtEntities(new Uri(serviceurl + @"/OnlineManagementService.svc")) { ServiceUri = serviceurl, MainteAuthType = authentication, ProxyUse = appProxyuse, ProxyManual = appProxyManual, ProxyCredentialType = appProxyauthtype, ProxyAddress = appProxyaddress, ProxyPort = appProxyport, ProxyUID = appProxyuid, ProxyPWD = appProxypwd };

                // uname is the bare account name given to IsAdmin; cadUID and cadPWD are the
                // credentials given to the maintenance client and the network credentials.
                string uname = string.Empty;
                string cadUID = string.Empty;
                string cadPWD = string.Empty;

                // Form authentication passes the user and password to both query contexts and all
                // three credential variables.
                if (authentication == 1)
                {
                    //DB接続用変数格納
                    uname = uid;
                    cadUID = uid;
                    cadPWD = pwd;
                    this.uid = uid;
                    this.DbGetApi.UserName = this.uid;
                    this.DbGetApi.Password = pwd;
                    this.CommonDBApi.UserName = this.uid;
                    this.CommonDBApi.Password = pwd;
                }
                else if (string.IsNullOrEmpty(uid))
                {
                    // Windows authentication without /U uses the current Windows user for the role
                    // check and leaves cadUID empty, which selects the default credentials later.
                    this.uid = System.Environment.UserName;
                    uname = this.uid;
                }
                else
                {
                    if (uid.Contains("\\"))
                    {
                        uname = uid.Split('\\')[1];

                    }
                    else if (uid.Contains("@"))
                    {
                        uname = uid.Split('@')[0];

                    }
                    else
                    {
                        uname = uid;
                    }
                    this.uid = uid;
                    cadUID = uid;
                    cadPWD = pwd;
                }


                // Built after the contexts so the same proxy settings and credentials reach all
                // three service endpoints.
                DbSetApi = new HabOnlineMainteApp(serviceurl + @"/HABDataMainteService.svc", authentication, appProxyuse, appProxyManual, appProxyaddress, appProxyport, appProxyuid, appProxypwd, appProxyauthtype, cadUID, cadPWD, "");
                if (authentication == 1)
                {
                    // Signin runs only for form authentication, and its cookie is copied to both
                    // query contexts before either one is queried.
                    int result = DbSetApi.Signin(cadUID, cadPWD);
                    // アカウント有効期限切れ時
                    if (result == 2)
                    {
                        CSVLog.LogOutput(ANALYZE_IMP02);
                    }
                    cookie = DbSetApi.Cookie;
                    // data部品構築時にCookieを設定
                    this.DbGetApi.Cookie = cookie;
                    this.CommonDBApi.Cookie = cookie;

                }

                // ユーザーが管理者ロールかチェック
                if (!DbSetApi.IsAdmin(uname))
                {
                    // The role check runs for both authentication modes, using uname, while the
                    // message shows the full this.uid.
                    throw new Exception(this.uid + HABAddressBookOnOffChgTool.ANALYZE_ERR11);
                }
                // Saved into fields only after the role check, so they are set only for an
                // administrator.
                AppServiceURL = serviceurl + @"/HABDataMainteService.svc";
                AuthenticationType = authentication;
                AppProxyuse = appProxyuse;
                AppProxymanual = appProxyManual;
                AppProxyaddress = appProxyaddress;
                AppProxyport = appProxyport;
                AppProxyuid = appProxyuid;
                AppProxypwd = appProxypwd;
                AppProxyauthtype = appProxyauthtype;

                // For Windows authentication, both contexts get explicit credentials: the default
                // ones when cadUID is empty, otherwise the supplied user and password.
                if (DbGetApi.MainteAuthType != 1)
                {
                    if (string.IsNullOrEmpty(cadUID))
                    {

                        this.DbGetApi.Credentials = CredentialCache.DefaultCredentials;
                        this.CommonDBApi.Credentials = CredentialCache.DefaultCredentials;

                    }
                    else
                    {
                        this.DbGetApi.Credentials = new NetworkCredential(cadUID, cadPWD);
                        this.CommonDBApi.Credentials = new NetworkCredential(cadUID, cadPWD);
                    }
                }



                #region サービス管理者かのチェック

                // Asks GetServicesSV for maintenance services and keeps those with ServiceType 1;
                // when none remain, the address book cannot be changed.
                bool Isservice = CommonDBApi.CreateQuery<DrameVia.OnlineManagementServiceReference.Services>("/GetServicesSV")
                                                            .AddQueryOption("serviceType", "'0'")
                                                            .AddQueryOption("isMaintenance", "'1'").Where(s => s.ServiceType == 1).Count() == 0 ? false : true;
                if (!Isservice)
                {
                    throw new Exception("アドレス帳コードを指定できません。");

                }
                #endregion


                AppCookie = cookie;
                RetryCount = retryCount;



                //指定したアドレス帳コードが設定されていなかったら
                DrameVia.HABDataServiceReference.AddressBooks addressBook = DbGetApi.CreateQuery<DrameVia.HABDataServiceReference.AddressBooks>("/GetAddressBooksV422")
                                            .AddQueryOption("serviceType", "'0'")
                                            .AddQueryOption("isMaintenance", "'1'").ToList().Where(book => book.AddressBookCode == addresscode).FirstOrDefault();

                // The full list is fetched before filtering, and the code must match exactly,
                // including case; no match means the code is rejected.
                if (addressBook == null)
                {
                    throw new Exception("アドレス帳コードが正しく設定されていません。");
                }

                //DB接続
                DbSetApi.CreateWebRequest(AppServiceURL, AuthenticationType, cadUID, cadPWD, "");
                // The sign-in cookie is applied after CreateWebRequest sets up the request for the
                // maintenance endpoint.
                DbSetApi.SetCookie(AppCookie);

                // アドレス帳の公開設定を変更
                DbSetApi.SetEnableAddressBooks(addressBook.AddressBookID, isOn);

                Console.WriteLine(" ");
                Console.WriteLine(" ");

                // Reached only when SetEnableAddressBooks returns without throwing; the same
                // wording is then written to the log with the code.
                Console.WriteLine("指定したアドレス帳の公開設定を" + (isOn == true ? "公開" : "非公開") + "に切り替えました。");

                CSVLog.LogOutput("指定したアドレス帳の公開設定を" + (isOn == true ? "公開" : "非公開") + "に切り替えました。アドレス帳コード:" + addresscode);
               
                #endregion
                // Set only on full success; any earlier exception skips this and leaves 1 from the
                // catch.
                Environment.ExitCode = 0;

            }
            catch (Exception e)
            {
                // The message goes to the console first, so it is still shown if writing the log
                // fails.
                Console.WriteLine(" ");
                Console.WriteLine(HABAddressBookOnOffChgTool.ANALYZE_ERR);
                Console.WriteLine(e.Message);

                // An empty or missing logpath means no LogPath setting and no /L, so the fixed
                // default log location is used.
                if (string.IsNullOrEmpty(logpath))
                {
                    HABCSVLog CSVErrLog = new HABCSVLog();
                    // ログ出力
                    CSVErrLog.LogOutput(HABAddressBookOnOffChgTool.ANALYZE_ERR, e);
                }
                else
                {
                    HABCSVLog CSVErrLog = new HABCSVLog(logpath);
                    // ログ出力
                    CSVErrLog.LogOutput(HABAddressBookOnOffChgTool.ANALYZE_ERR, e);
                }

                // Marks any failure, whether from validation, a service call or logging setup,
                // with exit code 1.
                Environment.ExitCode = 1;

            }
        }

        /// <summary>
        /// メイン処理
        /// </summary>
        /// <param name="args">引数</param>
        static void Main(string[] args)
        {
            // Set before any service object is created, so all requests made by this process use
            // TLS 1.2.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // インスタンスを生成して実行
            HABAddressBookOnOffChgTool habchgtool = new HABAddressBookOnOffChgTool();

            // Run catches its own exceptions, so Main relies on Environment.ExitCode to report the
            // result.
            habchgtool.Run(args);
            
        }
    }

    

  
}
