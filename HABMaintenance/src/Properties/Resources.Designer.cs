namespace DrameVia.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが
    // ResGen または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションを指定して
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("HABOnline.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   このリソース クラスを使用して、すべてのリソース検索に対する現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   「該当するアドレスが見つかりました。」 に類似した文字列を検索します。
        /// </summary>
        internal static string AddressFoundAfterSearch {
            get {
                return ResourceManager.GetString("AddressFoundAfterSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「検索条件に該当するアドレスがありません」 に類似した文字列を検索します。
        /// </summary>
        internal static string AddressNotFoundAfterSearch {
            get {
                return ResourceManager.GetString("AddressNotFoundAfterSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (ビットマップ) に類似したローカリゼーションされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Bottom {
            get {
                object obj = ResourceManager.GetObject("Bottom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   「クリアしてよろしいですか？」 に類似した文字列を検索します。
        /// </summary>
        internal static string ClearConfirm {
            get {
                return ResourceManager.GetString("ClearConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「確認」 に類似した文字列を検索します。
        /// </summary>
        internal static string Confirm {
            get {
                return ResourceManager.GetString("Confirm", resourceCulture);
            }
        }
        
        internal static string ConfirmMessage_KeepMinutes {
            get {
                return ResourceManager.GetString("ConfirmMessage_KeepMinutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (ビットマップ) に類似したローカリゼーションされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Down {
            get {
                object obj = ResourceManager.GetObject("Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   「アドレス帳」 に類似した文字列を検索します。
        /// </summary>
        internal static string FormTitle_Default {
            get {
                return ResourceManager.GetString("FormTitle_Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「パスワードを入力してください」 に類似した文字列を検索します。
        /// </summary>
        internal static string InputPasswordMessage {
            get {
                return ResourceManager.GetString("InputPasswordMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ユーザーIDを入力してください」 に類似した文字列を検索します。
        /// </summary>
        internal static string InputUserIdMessage {
            get {
                return ResourceManager.GetString("InputUserIdMessage", resourceCulture);
            }
        }
        
        internal static string LoadErrorMessage {
            get {
                return ResourceManager.GetString("LoadErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ディレクトリ情報を取得しています...」 に類似した文字列を検索します。
        /// </summary>
        internal static string LoadingHabMessage {
            get {
                return ResourceManager.GetString("LoadingHabMessage", resourceCulture);
            }
        }
        
        internal static string LogError {
            get {
                return ResourceManager.GetString("LogError", resourceCulture);
            }
        }
        
        internal static string LoginErrorMessage {
            get {
                return ResourceManager.GetString("LoginErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「情報 :		{0} : {1}」 に類似した文字列を検索します。
        /// </summary>
        internal static string LogInformation {
            get {
                return ResourceManager.GetString("LogInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ユーザーID、またはパスワードが異なります。ユーザーID、またはパスワードを確認して再度入力してください。」 に類似した文字列を検索します。
        /// </summary>
        internal static string LoginUserOrPasswordErrorMessage {
            get {
                return ResourceManager.GetString("LoginUserOrPasswordErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ログオンに失敗しました。{0}」 に類似した文字列を検索します。
        /// </summary>
        internal static string LogonFailed {
            get {
                return ResourceManager.GetString("LogonFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「警告 :		{0} : {1}」 に類似した文字列を検索します。
        /// </summary>
        internal static string LogWarning {
            get {
                return ResourceManager.GetString("LogWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「システムエラー」 に類似した文字列を検索します。
        /// </summary>
        internal static string SystemErrorTitle {
            get {
                return ResourceManager.GetString("SystemErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ログオン」 に類似した文字列を検索します。
        /// </summary>
        internal static string TitleLogon {
            get {
                return ResourceManager.GetString("TitleLogon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「質問」 に類似した文字列を検索します。
        /// </summary>
        internal static string TitleQuestion {
            get {
                return ResourceManager.GetString("TitleQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「この内容で検索条件を適用します。」 に類似した文字列を検索します。
        /// </summary>
        internal static string ToMatchConditions_Message {
            get {
                return ResourceManager.GetString("ToMatchConditions_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   (ビットマップ) に類似したローカリゼーションされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Top {
            get {
                object obj = ResourceManager.GetObject("Top", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (ビットマップ) に類似したローカリゼーションされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TurnOff {
            get {
                object obj = ResourceManager.GetObject("TurnOff", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (ビットマップ) に類似したローカリゼーションされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TurnOn {
            get {
                object obj = ResourceManager.GetObject("TurnOn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   (ビットマップ) に類似したローカリゼーションされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Up {
            get {
                object obj = ResourceManager.GetObject("Up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
