/*
 * Registers a new address-book usage group or edits an existing one. The caller sets FormMode,
 * Context, AddressBookList and, in Edit mode, EditingGroup before the form loads. Load fills the
 * checkable book list and, when editing, reads the group's name, exclusion flag, enabled books and
 * member addresses through AddressBookDBData. Register validates with CheckInput, asks for
 * confirmation, then SaveGroup runs three service calls in order: save the group, stage the
 * members, apply them to the group. Import and Export hand the members text to HABCsvIoForm.
 */
using DrameVia.HABDataServiceReference;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DrameVia
{
    /// <summary>
    /// 組織階層情報利用グループ登録・編集
    /// </summary>
    public partial class HABMAddressBooksGroupForm : Form
    {
        #region メンバ変数

        /// <summary>メールアドレスの最大文字数</summary>
        private const int MailAddressMaxLength = 300;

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

        #endregion

        #region プロパティ

        /// <summary>画面モード（新規／編集）</summary>
        public HABMAddressBooksFormMode FormMode { get; set; }

        /// <summary>環境情報へのアクセスを可能にするデータ コンテキストを取得し、設定します。</summary>
        public Entities Context { get; set; }

        /// <summary>編集対象の利用グループ</summary>
        public AddressBookGroups EditingGroup { get; set; }

        /// <summary>アドレス帳リスト</summary>
        public List<AddressBooks> AddressBookList { get; set; }

        /// <summary>
        /// Credentials from the constructor, passed to every service object that
        /// CreateMainteService builds.
        /// </summary>
        private string onUserName = string.Empty;
        private string onPassWord = string.Empty;
        private string onDomain = string.Empty;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="username">username</param>
        /// <param name="password">password</param>
        /// <param name="domain">domain</param>
        public HABMAddressBooksGroupForm(string username, string password, string domain)
        {
            InitializeComponent();
            onUserName = username;
            onPassWord = password;
            onDomain = domain;
        }

        #endregion

        #region フォームイベント

        /// <summary>
        /// フォームロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HABMAddressBooksGroupForm_Load(object sender, EventArgs e)
        {
            // The configuration is reloaded on each load, and a null result is replaced with a new
            // instance so CreateMainteService can read its properties without a null check.
            this.HabManager = new HabConfigrationManager();
            this._config = this.HabManager.LoadClientConfigration();
            if (this._config == null) this._config = new ClientConfigration();
            this.LogWrite = new LogIO();

            // Any failure here disables only the Register button, so a half-loaded group cannot be
            // saved. This includes a null AddressBookList, a null EditingGroup in Edit mode, or a
            // database read error.
            try
            {
                // アドレス帳の一覧（チェック＝有効）
                foreach (var book in this.AddressBookList)
                {
                    var listItem = new ListViewItem(book.DisplayName);
                    listItem.SubItems.Add(book.AddressBookCode);
                    // The Tag holds the book ID as a boxed int; the later (int) casts when
                    // checking and saving depend on it staying an int.
                    listItem.Tag = book.AddressBookID;
                    this.listViewAddressBooks.Items.Add(listItem);
                }

                // In New mode every book stays unchecked and the name and members stay empty.
                if (this.FormMode == HABMAddressBooksFormMode.Edit)
                {
                    this.textGroupName.Text = this.EditingGroup.GroupName;
                    this.checkIsExclusion.Checked = this.EditingGroup.IsExclusion;

                    // Only rows with Enabled set count. For example, with books 1, 2 and 3 listed
                    // and rows {1 enabled, 3 disabled}, only book 1 is checked.
                    var enabledIds = DrameVia.AddressBookDBData.GetAddressBookGroupBookIds(this.Context, this.EditingGroup.GroupId)
                        .Where(b => b.Enabled).Select(b => b.AddressBookID).ToList();
                    foreach (ListViewItem listItem in this.listViewAddressBooks.Items)
                    {
                        listItem.Checked = enabledIds.Contains((int)listItem.Tag);
                    }

                    // Each member's UserId becomes one line, which is the same
                    // one-address-per-line form that GetMailAddresses parses on save.
                    this.textMembers.Lines = DrameVia.AddressBookDBData.GetAddressBookGroupUsers(this.Context, this.EditingGroup.GroupId)
                        .Select(u => u.UserId).ToArray();
                }
            }
            catch (Exception ex)
            {
                // 登録できないようにする
                this.buttonOK.Enabled = false;

                // ログ出力
                this.LogWrite.LogOutput(MessageInfo.LogMsg007, ex);

                // メッセージ
                MessageBox.Show(MessageInfo.LogMsg007 + "\r\n\r\n"
                    + MessageInfo.LogErrTitle + "\r\n"
                    + ex.Message, Properties.Resources.LogError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// [登録]ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // 入力チェック
            string message = this.CheckInput();
            // CheckInput returns the first failing message, or null when every check passes.
            if (message != null)
            {
                MessageBox.Show(message, Properties.Resources.LogWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // 登録確認
            if (MessageBox.Show(MessageInfo.QueMsg001, Properties.Resources.TitleQuestion,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // The finally block puts the cursor back even if saving throws.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                // On failure SaveGroup has already shown its message, so the dialog stays open for
                // correction or retry.
                if (this.SaveGroup())
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// [インポート]ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            // true selects import mode, and the current members text is passed in. The text is
            // replaced only when the import completes, so cancelling leaves the members unchanged.
            using (HABCsvIoForm _csvIoForm = new HABCsvIoForm(true, this.textMembers.Text))
            {
                _csvIoForm.ShowDialog(this);
                if (_csvIoForm.IsImportCompleted)
                {
                    this.textMembers.Text = _csvIoForm.MailAddressesText;
                }
            }
        }

        /// <summary>
        /// [エクスポート]ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            using (HABCsvIoForm _csvIoForm = new HABCsvIoForm(false, this.textMembers.Text))
            {
                _csvIoForm.ShowDialog(this);
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// メンバーのメールアドレス（空行を除く）
        /// </summary>
        private List<string> GetMailAddresses()
        {
            // Lines are trimmed and blank ones dropped, so " a@x ", "" and "b@y" yield ["a@x",
            // "b@y"]. Validation and saving both use this list, so they see the same addresses.
            return this.textMembers.Lines.Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns>エラーメッセージ（エラーなしはnull）</returns>
        private string CheckInput()
        {
            // The trimmed name is used both for the duplicate check and by SaveGroup.
            string groupName = this.textGroupName.Text.Trim();
            if (string.IsNullOrEmpty(groupName))
            {
                return MessageInfo.ErrMsg001;
            }

            // 同名の別グループ
            foreach (var group in DrameVia.AddressBookDBData.GetAddressBookGroupsByName(this.Context, groupName))
            {
                // In New mode any existing group with this name is rejected. In Edit mode only a
                // group with a different GroupId is rejected, so keeping the group's own name
                // passes.
                if (this.FormMode == HABMAddressBooksFormMode.New || group.GroupId != this.EditingGroup.GroupId)
                {
                    return MessageInfo.ErrMsg002;
                }
            }

            List<string> mailAddresses = this.GetMailAddresses();
            // Length is measured after trimming: 300 characters pass and 301 fail.
            if (mailAddresses.Any(m => m.Length > MailAddressMaxLength))
            {
                return MessageInfo.ErrMsg003;
            }
            // Distinct uses ordinal string equality, so "A@x" and "a@x" both pass, while two
            // identical lines are rejected.
            if (mailAddresses.Distinct().Count() != mailAddresses.Count)
            {
                return MessageInfo.ErrMsg004;
            }
            return null;
        }

        /// <summary>
        /// 利用グループ、アドレス帳、メンバーの登録
        /// </summary>
        /// <returns>成否</returns>
        private bool SaveGroup()
        {
            string groupName = this.textGroupName.Text.Trim();
            // The message is picked by mode up front so that a false result and an exception
            // report the same text.
            string errorMessage = this.FormMode == HABMAddressBooksFormMode.New ? MessageInfo.LogMsg025 : MessageInfo.LogMsg026;
            // Every listed book is sent with its check state, so unchecked books go as false
            // rather than being left out.
            List<KeyValuePair<int, bool>> bookList = this.listViewAddressBooks.Items.Cast<ListViewItem>()
                .Select(i => new KeyValuePair<int, bool>((int)i.Tag, i.Checked)).ToList();

            try
            {
                Guid groupId;
                bool result;
                this.CreateMainteService();
                if (this.FormMode == HABMAddressBooksFormMode.New)
                {
                    result = this.HABApp.InsertAddressBookGroups(groupName, this.checkIsExclusion.Checked, bookList);
                    // The insert returns only success, so the new GroupId is looked up by name.
                    // Taking [0] relies on CheckInput having ensured that the name is unique. On
                    // failure Guid.Empty is kept and the later steps are skipped.
                    groupId = result ? DrameVia.AddressBookDBData.GetAddressBookGroupsByName(this.Context, groupName)[0].GroupId : Guid.Empty;
                }
                else
                {
                    groupId = this.EditingGroup.GroupId;
                    result = this.HABApp.UpdateAddressBookGroups(groupId, groupName, this.checkIsExclusion.Checked, bookList);
                }

                // メンバーを一時テーブルへ登録してから利用グループへ反映する
                if (result)
                {
                    // Each step runs only if the previous one returned true, and earlier steps are
                    // not undone here when a later one fails.
                    this.CreateMainteService();
                    // The staged list is the trimmed, non-blank addresses; with no members an
                    // empty list is sent.
                    result = this.HABApp.UpdateTempAddressBookUsers(groupId, 0, true, this.GetMailAddresses());
                }
                if (result)
                {
                    this.CreateMainteService();
                    result = this.HABApp.UpdateAddressBookGroupUsers(groupId);
                }

                // Only a false result reaches here; exceptions go to the catch, which also logs
                // and appends the exception text.
                if (!result)
                {
                    MessageBox.Show(errorMessage, Properties.Resources.LogError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return result;
            }
            catch (Exception ex)
            {
                // ログ出力
                this.LogWrite.LogOutput(errorMessage, ex);

                // メッセージ
                MessageBox.Show(errorMessage + "\r\n\r\n"
                    + MessageInfo.LogErrTitle + "\r\n"
                    + ex.Message, Properties.Resources.LogError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning false keeps the dialog open with the user's input intact.
                return false;
            }
        }

        /// <summary>
        /// メンテサービスオブジェクトの初期化
        /// </summary>
        private void CreateMainteService()
        {
            // One request is sent per service object, so a new one is built for every call.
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

            // The configured cookie is applied to each new service object, so every request
            // carries it.
            this.HABApp.SetCookie(this._config.Cookie);
        }

        #endregion //メソッド
    }
}
