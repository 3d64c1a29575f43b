using DrameVia.HABDataServiceReference;
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;

namespace DrameVia
{
    /// <summary>
    /// 組織階層情報メンテナンスツール（メイン画面）
    /// </summary>
    public partial class HABMaintenance : Form
    {
        #region メンバ変数

        /// <summary>アプリケーションインスタンス</summary>
        protected HabOnlineMainteApp HABApp;

        /// <summary>
        /// コンフィグレーション管理のインスタンスです。
        /// </summary>
        private HabConfigrationManager HabManager;

        /// <summary>
        /// コンフィグレーションデータを格納する変数です。
        /// </summary>
        protected ClientConfigration _config;

        /// <summary>ログファイル入出力ライブラリ</summary>
        private LogIO LogWrite;

        /// <summary>ログオンしたユーザーの資格情報（各画面へ引き渡す）</summary>
        private string onUserName = string.Empty;
        private string onPassWord = string.Empty;
        private string onDomain = string.Empty;

        #endregion

        #region プロパティ

        /// <summary>環境情報へのアクセスを可能にするデータ コンテキストを取得し、設定します。</summary>
        public Entities Context { get; set; }

        /// <summary>アドレス帳リスト</summary>
        public List<AddressBooks> AddressBookList { get; set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HABMaintenance()
        {
            InitializeComponent();

            // 保存された設定の読込（初回は既定値）
            this.HabManager = new HabConfigrationManager();
            this._config = this.HabManager.LoadClientConfigration();
            if (this._config == null) this._config = new ClientConfigration();
            this.LogWrite = new LogIO();
        }

        #endregion

        #region フォームイベント

        /// <summary>
        /// 初期表示（ログオンとアドレス帳の取得）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HABMaintenance_Shown(object sender, EventArgs e)
        {
            this.Refresh();

            // サービスURLがありWindows認証の場合のみ入力なしでログオンする
            bool needInput = string.IsNullOrEmpty(this._config.ServiceUrl) || this._config.AuthenticationType == 1;
            string message = null;
            do
            {
                if (needInput && !this.ShowLogonDialog())
                {
                    // キャンセル時は終了
                    this.Close();
                    return;
                }

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                message = this.Logon(this._config.ServiceUrl, this._config.AuthenticationType, this.onUserName, this.onPassWord);
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                if (message != null)
                {
                    MessageBox.Show(message, Properties.Resources.TitleLogon, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    needInput = true;
                }
            }
            while (message != null);

            // アドレス帳一覧の取得
            try
            {
                this.DataSourceRefresh();
                this.menuMainte.Enabled = true;
            }
            catch (Exception ex)
            {
                // ログ出力
                this.LogWrite.LogOutput(MessageInfo.LogMsg007, ex);

                // メッセージ
                MessageBox.Show(MessageInfo.LogMsg007 + "\r\n\r\n"
                    + MessageInfo.LogErrTitle + "\r\n"
                    + ex.Message, Properties.Resources.LogError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.statusLabel.Text = string.Empty;
            }
        }

        /// <summary>
        /// [終了]メニュー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// [利用グループ]メニュー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuGroups_Click(object sender, EventArgs e)
        {
            using (HABMAddressBooksGroupListForm _groupListForm = new HABMAddressBooksGroupListForm(this.onUserName, this.onPassWord, this.onDomain))
            {
                _groupListForm.Context = this.Context;
                _groupListForm.AddressBookList = this.AddressBookList;
                _groupListForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// [ユーザー]メニュー（フォーム認証：UserMainteForm／Windows認証：UserMainteFormOnpre）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuUsers_Click(object sender, EventArgs e)
        {
            using (Form _userForm = this._config.AuthenticationType == 1
                ? (Form)new UserMainteForm(this._config.LoginUserName)
                : new UserMainteFormOnpre(this.onUserName, this.onPassWord, this.onDomain))
            {
                _userForm.ShowDialog(this);
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// ログオン画面（サービスURL、認証方式、ユーザーID、パスワード）
        /// </summary>
        /// <returns>OKで閉じた場合 true</returns>
        private bool ShowLogonDialog()
        {
            using (Form dialog = new Form())
            {
                TableLayoutPanel panel = new TableLayoutPanel() { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 5, Padding = new Padding(10) };
                TextBox textUrl = new TextBox() { Text = this._config.ServiceUrl, Width = 280 };
                ComboBox comboAuth = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Width = 280 };
                comboAuth.Items.AddRange(new object[] { "1：フォーム認証", "2：Windows認証" });
                comboAuth.SelectedIndex = this._config.AuthenticationType == 2 ? 1 : 0;
                TextBox textUser = new TextBox() { Text = this._config.LoginUserName, Width = 280 };
                TextBox textPassword = new TextBox() { UseSystemPasswordChar = true, Width = 280 };
                Button buttonOK = new Button() { Text = "OK" };
                Button buttonCancel = new Button() { Text = "キャンセル", DialogResult = DialogResult.Cancel };
                FlowLayoutPanel buttons = new FlowLayoutPanel() { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill, AutoSize = true };
                buttons.Controls.AddRange(new Control[] { buttonCancel, buttonOK });

                string[] labels = { "サービスのURL", "認証方式", "ユーザーID", "パスワード" };
                Control[] inputs = { textUrl, comboAuth, textUser, textPassword };
                for (int i = 0; i < labels.Length; i++)
                {
                    panel.Controls.Add(new Label() { Text = labels[i], AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
                    panel.Controls.Add(inputs[i], 1, i);
                }
                panel.Controls.Add(buttons, 0, 4);
                panel.SetColumnSpan(buttons, 2);

                // 入力チェック（フォーム認証はユーザーIDとパスワードが必須）
                buttonOK.Click += (s, ev) =>
                {
                    string message = string.IsNullOrEmpty(textUrl.Text.Trim()) ? MessageInfo.InfoMsg001
                        : comboAuth.SelectedIndex == 0 && string.IsNullOrEmpty(textUser.Text.Trim()) ? Properties.Resources.InputUserIdMessage
                        : comboAuth.SelectedIndex == 0 && string.IsNullOrEmpty(textPassword.Text) ? Properties.Resources.InputPasswordMessage
                        : null;
                    if (message != null)
                    {
                        MessageBox.Show(message, Properties.Resources.TitleLogon, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    dialog.DialogResult = DialogResult.OK;
                };

                dialog.Text = Properties.Resources.TitleLogon;
                dialog.ClientSize = new System.Drawing.Size(400, 170);
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.MaximizeBox = false;
                dialog.MinimizeBox = false;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.AcceptButton = buttonOK;
                dialog.CancelButton = buttonCancel;
                dialog.Controls.Add(panel);
                // 未入力の項目から入力する
                dialog.Shown += (s, ev) => Array.Find(inputs, c => c.Text.Length == 0 || c == textPassword).Focus();

                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                this._config.ServiceUrl = textUrl.Text.Trim();
                this._config.AuthenticationType = comboAuth.SelectedIndex + 1;
                this.onUserName = textUser.Text.Trim();
                this.onPassWord = textPassword.Text;
                return true;
            }
        }

        /// <summary>
        /// サインイン、管理者権限の確認、設定の保存、データコンテキストの生成
        /// </summary>
        /// <param name="serviceUrl">サービスのURL</param>
        /// <param name="authenticationType">認証方式（1：フォーム認証／2：Windows認証）</param>
        /// <param name="userId">ユーザーID</param>
        /// <param name="password">パスワード</param>
        /// <returns>エラーメッセージ（成功時はnull）</returns>
        private string Logon(string serviceUrl, int authenticationType, string userId, string password)
        {
            this._config.ServiceUrl = serviceUrl;
            this._config.AuthenticationType = authenticationType;
            this._config.LoginUserName = userId;
            this.onUserName = userId;
            this.onPassWord = password;

            try
            {
                this.HABApp = new HabOnlineMainteApp(
                    this._config.ServiceUrl + "/HABDataMainteService.svc"
                    , this._config.AuthenticationType
                    , this._config.ProxyUse
                    , this._config.ProxyManual
                    , this._config.ProxyAddress
                    , this._config.ProxyPort
                    , this._config.ProxyUID
                    , this._config.ProxyPWD
                    , this._config.ProxyCredentialType
                    , this.onUserName
                    , this.onPassWord
                    , this.onDomain
                    );

                string userName = this.onUserName;
                if (this._config.AuthenticationType == 1)
                {
                    // フォーム認証
                    short result = this.HABApp.Signin(this.onUserName, this.onPassWord);
                    if (result == 0)
                    {
                        return MessageInfo.InfoMsg002;
                    }
                    if (result == 2)
                    {
                        MessageBox.Show(MessageInfo.InfoMsg006, Properties.Resources.TitleLogon, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else if (string.IsNullOrEmpty(userName))
                {
                    // Windows認証（ログオン中のユーザー）
                    userName = Environment.UserName;
                }

                // 管理者権限の確認
                if (!this.HABApp.IsAdmin(userName))
                {
                    return MessageInfo.InfoMsg003;
                }

                // 設定の保存（各画面はここで保存した設定を読む）
                this._config.Cookie = this.HABApp.Cookie ?? string.Empty;
                this._config.LoginUserName = userName;
                this.HabManager.SaveClientConfigration(this._config);

                // データコンテキストの生成
                this.Context = new Entities(new Uri(this._config.ServiceUrl + "/HABDataService.svc"))
                {
                    MergeOption = System.Data.Services.Client.MergeOption.OverwriteChanges,
                    MainteAuthType = this._config.AuthenticationType,
                    ProxyUse = this._config.ProxyUse,
                    ProxyManual = this._config.ProxyManual,
                    ProxyCredentialType = this._config.ProxyCredentialType,
                    ProxyAddress = this._config.ProxyAddress,
                    ProxyPort = this._config.ProxyPort,
                    ProxyUID = this._config.ProxyUID,
                    ProxyPWD = this._config.ProxyPWD,
                    ProxyUserName = this.onUserName,
                    ProxyPassword = this.onPassWord,
                    ProxyDomain = this.onDomain
                };
                if (string.IsNullOrEmpty(this.onUserName))
                {
                    this.Context.Credentials = CredentialCache.DefaultCredentials;
                }
                else
                {
                    this.Context.Credentials = new NetworkCredential(this.onUserName, this.onPassWord);
                }
                if (this._config.AuthenticationType == 1)
                {
                    this.Context.Cookie = this._config.Cookie;
                }
                return null;
            }
            catch (Exception ex)
            {
                // ログ出力
                this.LogWrite.LogOutput(MessageInfo.LogMsg002, ex);
                return string.Format(Properties.Resources.LogonFailed, ex.Message);
            }
        }

        /// <summary>
        /// アドレス帳一覧の取得
        /// </summary>
        private void DataSourceRefresh()
        {
            this.statusLabel.Text = Properties.Resources.LoadingHabMessage;
            this.statusStrip.Refresh();

            this.AddressBookList = DrameVia.AddressBookDBData.GetAddressBooks(this.Context);
            this.comboAddressBooks.DisplayMember = "DisplayName";
            this.comboAddressBooks.DataSource = this.AddressBookList;
        }

        #endregion //メソッド
    }
}
