/*
 * Main window of a maintenance tool for an address book's department hierarchy that sits behind
 * two web services: a data service queried through the Entities context and a maintenance service
 * called through HABApp. On first show it alternates a logon dialog and Logon until sign-in and an
 * admin check succeed, then saves the configuration, builds the context and loads the address book
 * list. Choosing a book makes HierarchyRefresh fetch that book's departments and every address
 * into a cache, and the tree selection and the advanced search filter that cache into the list
 * view. Move and copy pick a target in HABMSelect, call the maintenance service with
 * ResetMainteRequest before each call, and then reload the tree. The credentials kept in the on*
 * fields are handed to each child dialog.
 */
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
        /// <summary>
        /// The password is held only here in memory; Logon copies the URL, type, user name and
        /// cookie into _config before saving it, but never the password.
        /// </summary>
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
            // InitializeComponent runs first so the designer controls exist. The configuration is
            // loaded here so the logon dialog can prefill the last URL, type and user ID.
            InitializeComponent();

            // 保存された設定の読込（初回は既定値）
            this.HabManager = new HabConfigrationManager();
            this._config = this.HabManager.LoadClientConfigration();
            // A null result from loading is replaced by a default object, so later code reads its
            // fields without null checks.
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
            // Paint the form now, because the logon and data calls below run synchronously on the
            // UI thread and would otherwise leave it blank.
            this.Refresh();

            // サービスURLがありWindows認証の場合のみ入力なしでログオンする
            bool needInput = string.IsNullOrEmpty(this._config.ServiceUrl) || this._config.AuthenticationType == 1;
            string message = null;
            // Repeat until Logon returns null. After any failure needInput is forced to true, so
            // each later pass shows the dialog prefilled with the values just tried; Cancel is the
            // only other way out.
            do
            {
                if (needInput && !this.ShowLogonDialog())
                {
                    // キャンセル時は終了
                    this.Close();
                    // Returning here keeps the address book load from running on a form that is
                    // closing.
                    return;
                }

                // The wait cursor is set by hand because Logon blocks the UI thread; it is
                // restored before any message box appears.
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
                // The maintenance menu is enabled only after the book list has loaded; when
                // DataSourceRefresh throws, this line is skipped and the error is logged and shown
                // instead.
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
                // Clears the loading text that DataSourceRefresh put in the status bar, on success
                // and on failure.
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
            // The child dialog receives the same credentials used for logon; using disposes it
            // when it closes.
            using (HABMAddressBooksGroupListForm _groupListForm = new HABMAddressBooksGroupListForm(this.onUserName, this.onPassWord, this.onDomain))
            {
                // The logged-on context and the already loaded book list are handed over by
                // reference, so the dialog does not log on or fetch the books again.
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
            // Type 1 (form authentication) opens UserMainteForm with the saved login name; any
            // other type opens UserMainteFormOnpre with the in-memory credentials.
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
                // The grid has two columns and five rows: rows 0 to 3 hold a label and its input,
                // and row 4 holds the buttons, spanning both columns.
                TableLayoutPanel panel = new TableLayoutPanel() { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 5, Padding = new Padding(10) };
                TextBox textUrl = new TextBox() { Text = this._config.ServiceUrl, Width = 280 };
                ComboBox comboAuth = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Width = 280 };
                comboAuth.Items.AddRange(new object[] { "1：フォーム認証", "2：Windows認証" });
                comboAuth.SelectedIndex = this._config.AuthenticationType == 2 ? 1 : 0;
                TextBox textUser = new TextBox() { Text = this._config.LoginUserName, Width = 280 };
                TextBox textPassword = new TextBox() { UseSystemPasswordChar = true, Width = 280 };
                Button buttonOK = new Button() { Text = "OK" };
                // Only Cancel has a fixed DialogResult. OK has none, so its click handler can keep
                // the dialog open when input is invalid.
                Button buttonCancel = new Button() { Text = "キャンセル", DialogResult = DialogResult.Cancel };
                // With RightToLeft flow, Cancel, which is added first, ends up at the right edge
                // and OK sits to its left.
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
                    // The first failing rule wins: an empty URL, then, for form authentication
                    // only, an empty user ID, then an empty password. The URL and user ID are
                    // trimmed but the password is not, so a password of spaces passes. Windows
                    // authentication needs only the URL.
                    string message = string.IsNullOrEmpty(textUrl.Text.Trim()) ? MessageInfo.InfoMsg001
                        : comboAuth.SelectedIndex == 0 && string.IsNullOrEmpty(textUser.Text.Trim()) ? Properties.Resources.InputUserIdMessage
                        : comboAuth.SelectedIndex == 0 && string.IsNullOrEmpty(textPassword.Text) ? Properties.Resources.InputPasswordMessage
                        : null;
                    if (message != null)
                    {
                        MessageBox.Show(message, Properties.Resources.TitleLogon, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Returning without setting DialogResult leaves the modal dialog open for
                        // correction.
                        return;
                    }
                    // Setting DialogResult on a modal form closes it, and ShowDialog below returns
                    // OK.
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

                // On cancel nothing in _config or the on* fields changes.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                // The values are written only to the in-memory configuration here; they reach
                // storage only when Logon succeeds.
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
            // The attempted values go into _config before the call, so if it fails the next logon
            // dialog is prefilled with them.
            this._config.ServiceUrl = serviceUrl;
            this._config.AuthenticationType = authenticationType;
            this._config.LoginUserName = userId;
            this.onUserName = userId;
            this.onPassWord = password;

            try
            {
                // A new maintenance client is built on each attempt. Its endpoint is the base URL
                // with the maintenance service file appended, and the proxy settings come from the
                // configuration.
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
                // Form authentication signs in against the service; the admin check below then
                // uses the entered user ID.
                if (this._config.AuthenticationType == 1)
                {
                    // フォーム認証
                    short result = this.HABApp.Signin(this.onUserName, this.onPassWord);
                    // A sign-in result of 0 is a failure and returns the message; 2 shows an
                    // information message but the logon continues; any other value continues
                    // without a message.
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
                    // A user who is not an admin is rejected before anything is saved, and the
                    // message sends the Shown loop back to the dialog.
                    return MessageInfo.InfoMsg003;
                }

                // 設定の保存（各画面はここで保存した設定を読む）
                this._config.Cookie = this.HABApp.Cookie ?? string.Empty;
                // A null cookie is saved as an empty string. LoginUserName is replaced by the name
                // that passed the admin check, so a blank Windows logon saves the OS user name.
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
                // An empty user name means the current Windows identity authenticates. Otherwise
                // an explicit NetworkCredential is built from the user name and password only;
                // onDomain is not passed.
                if (string.IsNullOrEmpty(this.onUserName))
                {
                    this.Context.Credentials = CredentialCache.DefaultCredentials;
                }
                else
                {
                    this.Context.Credentials = new NetworkCredential(this.onUserName, this.onPassWord);
                }
                // Only form authentication carries the sign-in cookie into the data context.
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
                // Any exception is logged and turned into a formatted message, so the Shown loop
                // shows it and prompts again instead of ending.
                return string.Format(Properties.Resources.LogonFailed, ex.Message);
            }
        }

        /// <summary>
        /// アドレス帳一覧の取得
        /// </summary>
        private void DataSourceRefresh()
        {
            // The status strip is repainted right away because the fetch below blocks the UI
            // thread.
            this.statusLabel.Text = Properties.Resources.LoadingHabMessage;
            this.statusStrip.Refresh();

            // There is no catch here; exceptions go to the caller, which logs them under
            // LogMsg007.
            this.AddressBookList = DrameVia.AddressBookDBData.GetAddressBooks(this.Context);
            // DisplayMember is set before DataSource so the items show by display name from the
            // first binding.
            this.comboAddressBooks.DisplayMember = "DisplayName";
            this.comboAddressBooks.DataSource = this.AddressBookList;
        }

        #endregion //メソッド

        #region 階層・アドレス（表示、CSV、検索、移動・コピー）

        /// <summary>部署の種類（HABMSelect）</summary>
        private const int KindDepartment = 1;

        /// <summary>アドレスの種類（HABMSelect）</summary>
        private const int KindAddress = 5;

        /// <summary>移動（HABMSelect）</summary>
        private const int ModeMove = 1;

        /// <summary>コピー（HABMSelect）</summary>
        private const int ModeCopy = 2;

        /// <summary>選択中のアドレス帳のアドレス</summary>
        private List<Addresses> addressList = new List<Addresses>();

        /// <summary>選択中のアドレス帳の検索条件</summary>
        private SearchCondition searchCondition;

        /// <summary>選択中のアドレス帳</summary>
        private AddressBooks SelectedAddressBook
        {
            // Null when nothing is selected, which callers such as HierarchyRefresh check for.
            get { return this.comboAddressBooks.SelectedItem as AddressBooks; }
        }

        /// <summary>
        /// アドレス帳の選択（階層とアドレスの表示）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboAddressBooks_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A search condition belongs to one address book, so it is dropped. Passing null makes
            // the refresh select the root node.
            this.searchCondition = null;
            this.HierarchyRefresh(null);
        }

        /// <summary>
        /// 部署の選択（所属するアドレスの表示）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeHierarchies_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Filters the cached addresses by comparing the parent GUID as a string with the
            // node's ID, with no service call. Selecting the root shows addresses whose parent ID
            // equals the root's ID.
            string hierarchyId = ((HAB_Data)e.Node.Tag).Hab_HierarchyId;
            this.ShowAddresses(this.addressList.FindAll(a => a.ParentHierarchyId.ToString() == hierarchyId));
            this.statusLabel.Text = string.Empty;
        }

        /// <summary>
        /// 部署の右クリック（メニューはクリックした部署に対して動作する）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeHierarchies_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A right-click selects the node first, because the context menu actions work on
            // SelectedNode; the selection also refreshes the address list.
            if (e.Button == MouseButtons.Right)
            {
                this.treeHierarchies.SelectedNode = e.Node;
            }
        }

        /// <summary>
        /// [CSVインポート]メニュー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuCsvImport_Click(object sender, EventArgs e)
        {
            this.ShowCsvIoForm(true);
        }

        /// <summary>
        /// [CSVエクスポート]メニュー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuCsvExport_Click(object sender, EventArgs e)
        {
            this.ShowCsvIoForm(false);
        }

        /// <summary>
        /// [高度な検索]メニュー（条件に該当するアドレスの表示）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuSearch_Click(object sender, EventArgs e)
        {
            // The condition is created once per book and kept, so reopening the search shows the
            // previous entries until another book is chosen.
            if (this.searchCondition == null)
            {
                this.searchCondition = new SearchCondition(this.SelectedAddressBook);
            }
            // The dialog gets the same condition instance, and the result is read back from that
            // instance after OK.
            using (HABSpecialSearchCondition _searchForm = new HABSpecialSearchCondition(this.searchCondition))
            {
                if (_searchForm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            // 条件なしは選択中の部署の表示に戻す
            if (!this.searchCondition.IsEnableCondition)
            {
                // With no condition entered, the current node's AfterSelect is replayed, which
                // restores its department's address list.
                this.treeHierarchies_AfterSelect(this.treeHierarchies, new TreeViewEventArgs(this.treeHierarchies.SelectedNode));
                return;
            }

            // The search covers the whole book's cache, not just the selected department.
            List<Addresses> found = this.addressList.FindAll(this.IsMatch);
            this.ShowAddresses(found);
            this.statusLabel.Text = found.Count > 0 ? Properties.Resources.AddressFoundAfterSearch : Properties.Resources.AddressNotFoundAfterSearch;
        }

        /// <summary>
        /// [移動]メニュー（ツリー：選択中の部署）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuMoveHierarchy_Click(object sender, EventArgs e)
        {
            // ModeMove and ModeCopy, together with the address flag, select one of four paths in
            // MoveOrCopy.
            this.MoveOrCopy(ModeMove, false);
        }

        /// <summary>
        /// [コピー]メニュー（ツリー：選択中の部署）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuCopyHierarchy_Click(object sender, EventArgs e)
        {
            this.MoveOrCopy(ModeCopy, false);
        }

        /// <summary>
        /// [移動]メニュー（一覧：選択中のアドレス）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuMoveAddress_Click(object sender, EventArgs e)
        {
            this.MoveOrCopy(ModeMove, true);
        }

        /// <summary>
        /// [コピー]メニュー（一覧：選択中のアドレス）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuCopyAddress_Click(object sender, EventArgs e)
        {
            this.MoveOrCopy(ModeCopy, true);
        }

        /// <summary>
        /// 選択中のアドレス帳の階層ツリーとアドレスの取得と表示
        /// </summary>
        /// <param name="selectHierarchyId">表示後に選択する部署のID（null：最上位）</param>
        private void HierarchyRefresh(string selectHierarchyId)
        {
            AddressBooks book = this.SelectedAddressBook;
            // No book selected (for example, an empty list) leaves the tree and list unchanged.
            if (book == null)
            {
                return;
            }

            try
            {
                this.statusLabel.Text = Properties.Resources.LoadingHabMessage;
                this.statusStrip.Refresh();

                // The departments are fetched before the tree is touched, and Nodes.Clear comes
                // only after both fetches, so a failure keeps the previous tree on screen.
                List<Hierarchies> hierarchies = this.GetHierarchies(book.AddressBookID);
                this.addressList = new List<Addresses>();
                List<Addresses> page;
                do
                {
                    // Addresses are paged 10000 at a time, with skip set to the count fetched so
                    // far. Example: 25000 addresses take pages of 10000, 10000 and 5000; exactly
                    // 20000 takes a third call that returns 0. The loop stops on the first page
                    // shorter than 10000.
                    page = new List<Addresses>(this.Context.CreateQuery<Addresses>("/GetAllAddressesExSVV443")
                        .AddQueryOption("serviceType", "'0'").AddQueryOption("isMaintenance", "'1'")
                        .AddQueryOption("AddressBookID", book.AddressBookID)
                        .AddQueryOption("skip", this.addressList.Count).AddQueryOption("take", 10000));
                    this.addressList.AddRange(page);
                }
                while (page.Count == 10000);

                // 最上位はアドレス帳（各部署のタグは HAB_Data）
                TreeNode root = new TreeNode(book.DisplayName) { Tag = new HAB_Data(Guid.Empty.ToString(), book.DisplayName, 0, null) };
                // The root is tagged with Guid.Empty as its ID and a null parent ID, so
                // departments whose parent ID matches that ID become first-level nodes.
                this.AddHierarchyNodes(root, hierarchies);
                // BeginUpdate and EndUpdate keep the tree from repainting on every node added
                // during the rebuild.
                this.treeHierarchies.BeginUpdate();
                this.treeHierarchies.Nodes.Clear();
                this.treeHierarchies.Nodes.Add(root);
                this.treeHierarchies.ExpandAll();
                this.treeHierarchies.EndUpdate();
                // A null ID never matches, because every tag holds a non-null ID, and an ID no
                // longer in the tree also falls back to the root.
                TreeNode selected = this.FindHierarchyNode(root, selectHierarchyId) ?? root;
                selected.EnsureVisible();
                // Setting SelectedNode raises AfterSelect, which fills the address list for the
                // chosen department.
                this.treeHierarchies.SelectedNode = selected;
                this.statusLabel.Text = string.Empty;
            }
            catch (Exception ex)
            {
                this.statusLabel.Text = string.Empty;
                this.LogWrite.LogOutput(MessageInfo.LogMsg005, ex);
                MessageBox.Show(MessageInfo.LogMsg005 + "\r\n\r\n"
                    + MessageInfo.LogErrTitle + "\r\n"
                    + ex.Message, Properties.Resources.LogError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// アドレス帳の部署一覧の取得
        /// </summary>
        /// <param name="addressBookId">アドレス帳ID</param>
        /// <returns>部署一覧</returns>
        private List<Hierarchies> GetHierarchies(int addressBookId)
        {
            // The service returns the book's departments as one flat list. The string options are
            // sent as quoted literals and the book ID as a number.
            return new List<Hierarchies>(this.Context.CreateQuery<Hierarchies>("/GetHABTreeExSV")
                .AddQueryOption("serviceType", "'0'").AddQueryOption("isMaintenance", "'1'")
                .AddQueryOption("AddressBookID", addressBookId));
        }

        /// <summary>
        /// 子の部署ノードを表示順（優先度の高い順）に追加する
        /// </summary>
        /// <param name="parent">親ノード</param>
        /// <param name="hierarchies">部署一覧</param>
        private void AddHierarchyNodes(TreeNode parent, List<Hierarchies> hierarchies)
        {
            // Each call scans the whole flat list for children of this node and recurses into each
            // child, so the tree is built depth first.
            string parentId = ((HAB_Data)parent.Tag).Hab_HierarchyId;
            List<Hierarchies> children = hierarchies.FindAll(h => h.ParentHierarchyId.ToString() == parentId);
            // Sorted descending by comparing y with x. Example: priorities 3, 10, 5 are added as
            // 10, 5, 3.
            children.Sort((x, y) => y.Priority.CompareTo(x.Priority));
            foreach (Hierarchies hierarchy in children)
            {
                TreeNode node = new TreeNode(hierarchy.DisplayName)
                {
                    Tag = new HAB_Data(hierarchy.HierarchyId.ToString(), hierarchy.Description, hierarchy.Priority, parentId)
                };
                // Each node's tag keeps its parent's ID, which a department move later reads as
                // the old parent.
                parent.Nodes.Add(node);
                this.AddHierarchyNodes(node, hierarchies);
            }
        }

        /// <summary>
        /// 部署IDのノードを探す
        /// </summary>
        /// <param name="node">検索を始めるノード</param>
        /// <param name="hierarchyId">部署ID</param>
        /// <returns>該当ノード（なければnull）</returns>
        private TreeNode FindHierarchyNode(TreeNode node, string hierarchyId)
        {
            // A pre-order depth-first search that returns the first node whose tag ID matches, or
            // null.
            if (((HAB_Data)node.Tag).Hab_HierarchyId == hierarchyId)
            {
                return node;
            }
            foreach (TreeNode child in node.Nodes)
            {
                TreeNode found = this.FindHierarchyNode(child, hierarchyId);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// アドレス一覧の表示（項目は既定の定義一覧）
        /// </summary>
        /// <param name="addresses">表示するアドレス</param>
        private void ShowAddresses(List<Addresses> addresses)
        {
            this.listAddresses.BeginUpdate();
            this.listAddresses.Items.Clear();
            // Columns are built once, on the first call, from the comma-separated default keys.
            // Each header's text comes from the view item whose second sub item holds that key,
            // and each column is 100 pixels wide.
            if (this.listAddresses.Columns.Count == 0)
            {
                List<ListViewItem> viewItems = HABMAddressBooksViewItemUtil.GetAllViewItemList();
                foreach (string key in HABMAddressBooksViewItemUtil.InitialViewItem.Split(','))
                {
                    this.listAddresses.Columns.Add(key, viewItems.Find(i => i.SubItems[1].Text == key).Text, 100);
                }
            }
            foreach (Addresses address in addresses)
            {
                ListViewItem row = new ListViewItem() { Tag = address };
                foreach (ColumnHeader column in this.listAddresses.Columns)
                {
                    // 市区町村の項目キーは全角の「ｌ」、アドレスの項目は l
                    string name = column.Name == HABMAddressBooksViewItemUtil.Key_ｌ ? "l" : column.Name;
                    // Every column key, after the l mapping, must name a string property of
                    // Addresses; the value is read by reflection and cast to string.
                    string value = (string)typeof(Addresses).GetProperty(name).GetValue(address, null);
                    // The first column's value becomes the item text and the rest become sub
                    // items, in column order.
                    if (column.Index == 0)
                    {
                        row.Text = value;
                    }
                    else
                    {
                        row.SubItems.Add(value);
                    }
                }
                this.listAddresses.Items.Add(row);
            }
            this.listAddresses.EndUpdate();
        }

        /// <summary>
        /// 検索条件の判定（入力された項目をすべて含むアドレス）
        /// </summary>
        /// <param name="address">アドレス</param>
        /// <returns>該当する場合 true</returns>
        private bool IsMatch(Addresses address)
        {
            // Every public property of SearchCondition is tried as a filter. It applies only when
            // Addresses has a property of the same name and the condition value is a non-empty
            // string; any other kind of property gives null and is skipped.
            foreach (System.Reflection.PropertyInfo condition in typeof(SearchCondition).GetProperties())
            {
                System.Reflection.PropertyInfo item = typeof(Addresses).GetProperty(condition.Name);
                string value = condition.GetValue(this.searchCondition, null) as string;
                // Each active condition must appear as a case-insensitive substring, and a null
                // address value counts as empty. Example: a condition of sales matches Sales Div;
                // with no active condition every address matches.
                if (item != null && !string.IsNullOrEmpty(value)
                    && ((string)item.GetValue(address, null) ?? string.Empty).IndexOf(value, StringComparison.OrdinalIgnoreCase) < 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 選択中のアドレス帳のCSVインポート／エクスポート
        /// </summary>
        /// <param name="isImport">インポートの場合 true</param>
        private void ShowCsvIoForm(bool isImport)
        {
            AddressBooks book = this.SelectedAddressBook;
            // The dialog works on the selected book's code and ID and receives the logon
            // credentials.
            using (HABCsvIoForm _csvForm = new HABCsvIoForm(isImport, this.onUserName, this.onPassWord, this.onDomain, false, book.AddressBookCode, book.AddressBookID))
            {
                // エクスポートは全アドレス帳も選べる
                _csvForm.VisibleCheckBox = !isImport;
                _csvForm.ShowDialog(this);
                // The tree and cache are reloaded only after a completed import, because an export
                // changes nothing on the service.
                if (_csvForm.IsImportCompleted)
                {
                    this.HierarchyRefresh(null);
                }
            }
        }

        /// <summary>
        /// 部署またはアドレスの移動・コピー（移動先・コピー先はHABMSelectで選択）
        /// </summary>
        /// <param name="mode">1：移動／2：コピー</param>
        /// <param name="isAddress">アドレスの場合 true（部署の場合 false）</param>
        private void MoveOrCopy(int mode, bool isAddress)
        {
            AddressBooks book = this.SelectedAddressBook;
            // The tree's first node is the book's root; HierarchyRefresh builds only that one
            // top-level node.
            TreeNode root = this.treeHierarchies.Nodes.Count > 0 ? this.treeHierarchies.Nodes[0] : null;
            List<TreeNode> sources = new List<TreeNode>();
            List<int> kinds = new List<int>();
            List<Addresses> addresses = new List<Addresses>();
            if (isAddress)
            {
                // アドレスは所属する部署のノードで指定する
                foreach (ListViewItem item in this.listAddresses.SelectedItems)
                {
                    Addresses address = (Addresses)item.Tag;
                    addresses.Add(address);
                    // sources, kinds and addresses are parallel lists: each selected address adds
                    // its own department's node and the address kind.
                    sources.Add(this.FindHierarchyNode(root, address.ParentHierarchyId.ToString()));
                    kinds.Add(KindAddress);
                }
            }
            else if (this.treeHierarchies.SelectedNode != null && this.treeHierarchies.SelectedNode.Parent != null)
            {
                sources.Add(this.treeHierarchies.SelectedNode);
                kinds.Add(KindDepartment);
            }
            // Nothing selected, or the root selected, means there is nothing to move or copy.
            if (sources.Count == 0)
            {
                return;
            }

            // HABMSelectには複製したツリーを渡す（ノードは部署IDで照合される）
            TreeNode target;
            // The picker works on a copy of the tree, so its selection and expansion leave the
            // main tree alone.
            using (HABMSelect _selectForm = new HABMSelect((TreeNode)root.Clone(), sources, kinds, mode))
            {
                if (_selectForm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                target = _selectForm.selectedNode;
            }

            // The target's department ID is parsed from its tag; it is also used to reselect the
            // target after the refresh.
            Guid targetId = new Guid(((HAB_Data)target.Tag).Hab_HierarchyId);
            // Copying a department reports LogMsg013; the other three operations report LogMsg009.
            string message = !isAddress && mode != ModeMove ? MessageInfo.LogMsg013 : MessageInfo.LogMsg009;
            try
            {
                bool result = true;
                // The list is empty for department operations, so this loop runs only for
                // addresses. With &=, one failure makes the result false but the remaining
                // addresses are still processed.
                foreach (Addresses address in addresses)
                {
                    if (mode == ModeMove)
                    {
                        this.ResetMainteRequest();
                        // A move re-parents the address from its current department to the target.
                        result &= this.HABApp.UpdateParentHIdAddressesEx(book.AddressBookID, address.ParentHierarchyId, address.AddressId, targetId);
                    }
                    else
                    {
                        result &= this.CopyAddress(book.AddressBookID, address, targetId);
                    }
                }
                // Assigning the result here instead of combining it is harmless, because the
                // address loop did nothing for departments.
                if (!isAddress && mode == ModeMove)
                {
                    HAB_Data department = (HAB_Data)sources[0].Tag;
                    this.ResetMainteRequest();
                    // The move sends the old parent from the tag's parent ID, the department's own
                    // ID and the new parent.
                    result = this.HABApp.UpdateParentHIdHierarchiesEx(book.AddressBookID, new Guid(department.Hab_HierarchyId_p), new Guid(department.Hab_HierarchyId), targetId);
                }
                else if (!isAddress)
                {
                    result = this.CopyHierarchy(book.AddressBookID, sources[0], targetId);
                }
                if (!result)
                {
                    MessageBox.Show(message, Properties.Resources.LogError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                this.LogWrite.LogOutput(message, ex);
                MessageBox.Show(message + "\r\n\r\n"
                    + MessageInfo.LogErrTitle + "\r\n"
                    + ex.Message, Properties.Resources.LogError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The tree is reloaded after success, failure or an exception, so it reflects the
            // service's state, and the target department is selected.
            this.HierarchyRefresh(targetId.ToString());
        }

        /// <summary>
        /// 部署のコピー（配下の部署とアドレスを含む）
        /// </summary>
        /// <param name="addressBookId">アドレス帳ID</param>
        /// <param name="source">コピー元の部署ノード</param>
        /// <param name="targetId">コピー先の部署ID</param>
        /// <returns>すべて登録できた場合 true</returns>
        private bool CopyHierarchy(int addressBookId, TreeNode source, Guid targetId)
        {
            HAB_Data department = (HAB_Data)source.Tag;
            // The new department is inserted under the target with the source's display text,
            // description and priority.
            this.ResetMainteRequest();
            if (!this.HABApp.InsertHierarchiesEx(addressBookId, targetId, source.Text, department.Hab_Description, department.Hab_Priority))
            {
                return false;
            }

            // 登録した部署のIDを取得する
            Guid copyId = this.GetHierarchies(addressBookId).Find(h => h.ParentHierarchyId == targetId && h.DisplayName == source.Text).HierarchyId;
            bool result = true;
            // Addresses come from the cache loaded before the copy began, so addresses copied
            // during this run are not copied again.
            foreach (Addresses address in this.addressList.FindAll(a => a.ParentHierarchyId.ToString() == department.Hab_HierarchyId))
            {
                result &= this.CopyAddress(addressBookId, address, copyId);
            }
            foreach (TreeNode child in source.Nodes)
            {
                // Each child department is copied under the new copy, so the whole subtree is
                // reproduced. Example: a department with two sub-departments takes three inserts
                // and three list fetches, plus one insert per address.
                result &= this.CopyHierarchy(addressBookId, child, copyId);
            }
            return result;
        }

        /// <summary>
        /// アドレスのコピー
        /// </summary>
        /// <param name="addressBookId">アドレス帳ID</param>
        /// <param name="a">コピー元のアドレス</param>
        /// <param name="targetId">コピー先の部署ID</param>
        /// <returns>登録できた場合 true</returns>
        private bool CopyAddress(int addressBookId, Addresses a, Guid targetId)
        {
            this.ResetMainteRequest();
            // Every field, including priority and address type, is sent unchanged; only the parent
            // becomes the target department.
            return this.HABApp.InsertAddressesEx(addressBookId, targetId, a.Address, a.DisplayName, a.sn, a.givenName, a.sn_kana,
                a.given_kana, a.DisplayName_kana, a.mailNickname, a.Title, a.department, a.company,
                a.physicalDeliveryOfficeName, a.l, a.telephoneNumber, a.Priority, a.AddressType,
                a.UserItem01, a.UserItem02, a.UserItem03, a.UserItem04, a.UserItem05,
                a.UserItem06, a.UserItem07, a.UserItem08, a.UserItem09, a.UserItem10,
                a.UserItem11, a.UserItem12, a.UserItem13, a.UserItem14, a.UserItem15);
        }

        /// <summary>
        /// メンテサービスの要求を作り直す（要求は1回の呼び出しごとに使い切り）
        /// </summary>
        private void ResetMainteRequest()
        {
            // This runs before each maintenance call. It rebuilds the request with the current
            // URL, type and credentials and reapplies the saved cookie, so form-authentication
            // calls carry the sign-in session.
            this.HABApp.CreateWebRequest(this._config.ServiceUrl + "/HABDataMainteService.svc", this._config.AuthenticationType, this.onUserName, this.onPassWord, this.onDomain);
            this.HABApp.SetCookie(this._config.Cookie);
        }

        #endregion //階層・アドレス
    }
}
