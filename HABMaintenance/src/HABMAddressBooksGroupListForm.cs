/*
 * Shows the address-book groups in a list view and lets the user create, edit or delete them. Load
 * reads the client configuration and creates the logger, and Shown then fills the list through
 * DataSourceRefresh, which queries AddressBookDBData with the Context the caller set. New and Edit
 * open HABMAddressBooksGroupForm as a modal dialog and reload the list when it returns OK. Delete
 * calls the maintenance service built by CreateMainteService and then reloads. Row i of the list
 * view is built from addressBookGroupsList[i], and that is how a selected index becomes a group.
 */
using DrameVia.HABDataServiceReference;
using System;
using System.Collections.Generic;
using System.Data.Services.Client;
using System.Windows.Forms;

namespace DrameVia
{
    /// <summary>
    /// 組織階層情報利用グループ一覧
    /// </summary>
    public partial class HABMAddressBooksGroupListForm : Form
    {
        #region メンバ変数

        /// <summary>
        /// Written into the second column for groups whose IsExclusion is true; other groups get an
        /// empty cell there.
        /// </summary>
        private const string CheckText = "✔";

        /// <summary>アプリケーションインスタンス</summary>
        protected HabOnlineMainteApp HABApp;

        /// <summary>アドレス帳利用グループリスト</summary>
        private List<AddressBookGroups> addressBookGroupsList;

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

        /// <summary>環境情報へのアクセスを可能にするデータ コンテキストを取得し、設定します。</summary>
        public Entities Context { get; set; }

        /// <summary>アドレス帳リスト</summary>
        public List<AddressBooks> AddressBookList { get; set; }

        /// <summary>
        /// Credentials given to the constructor; they are passed both to the group dialog and to
        /// HabOnlineMainteApp, and stay empty strings when the parameterless constructor is used.
        /// </summary>
        private  string onUserName = string.Empty;
        private  string onPassWord = string.Empty;
        private  string onDomain = string.Empty;

        #endregion

        #region コンストラクタ...

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HABMAddressBooksGroupListForm()
        {
            // Leaves the three credential fields at their empty-string defaults.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="username">username</param>
        /// <param name="password">password</param>
        /// <param name="domain">domain</param>
        public HABMAddressBooksGroupListForm(string username, string password, string domain)
        {
            InitializeComponent();
            // Stored as given, with no check for null or empty values.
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
        private void HABMAddressBooksUserGroupListForm_Load(object sender, EventArgs e)
        {
            // Load runs before Shown, so _config and LogWrite exist by the time Shown or any
            // button handler reads them.
            this.HabManager = new HabConfigrationManager();
            this._config = this.HabManager.LoadClientConfigration();
            // A null result is replaced by a default ClientConfigration so the ServiceUrl check in
            // Shown does not dereference null; if that ServiceUrl is null or empty, Shown returns
            // without loading anything.
            if (this._config == null) this._config = new ClientConfigration();
            this.LogWrite = new LogIO();

        }

        /// <summary>
        /// 初期表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HABMAddressBooksUserGroupListForm_Shown(object sender, EventArgs e)
        {
            // WaitCursorを表示
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // Repaints the form now so it is fully drawn, with the wait cursor, before the
            // blocking data fetch starts.
            this.Refresh();

            // The finally block restores the cursor on every exit path, including the early return
            // below.
            try
            {
                //　設定情報の初期化が未設定の場合は何もしない
                if (string.IsNullOrEmpty(this._config.ServiceUrl))
                {
                    // Returning here leaves the list empty and the three action buttons disabled
                    // as the designer set them, so only Close can be used.
                    return;
                }

                // データ更新
                this.DataSourceRefresh();

                //最初の「新規登録...」にフォーカスを当てる
                this.buttonNew.Focus();

            }
            catch (Exception ex)
            {
                // 画面コントロール非活性
                this.ErrorControls();

                // ログ出力
                this.LogWrite.LogOutput(MessageInfo.LogMsg007, ex);

                // メッセージ
                MessageBox.Show(MessageInfo.LogMsg007 + "\r\n\r\n"
                    + MessageInfo.LogErrTitle + "\r\n"
                    + ex.Message, Properties.Resources.LogError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // WaitCursor を非表示
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// [新規作成]ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNew_Click(System.Object sender, System.EventArgs e)
        {
            // モーダル表示
            this.ShowHABMAddressBooksGroupForm(HABMAddressBooksFormMode.New, null);
        }

        /// <summary>
        /// [編集]ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEdit_Click(System.Object sender, System.EventArgs e)
        {
            // 選択項目の取得
            int _selectedIndex = this.listViewGroups.SelectedIndices[0];

            // モーダル表示
            this.ShowHABMAddressBooksGroupForm(HABMAddressBooksFormMode.Edit, this.addressBookGroupsList[_selectedIndex]);
        }

        /// <summary>
        /// [削除]ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDelete_Click(System.Object sender, System.EventArgs e)
        {
            // 削除確認
            if (MessageBox.Show(MessageInfo.QueMsg002,
                                "AddressLook",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // 選択項目の取得
                int _selectedIndex = this.listViewGroups.SelectedIndices[0];

                // 削除
                this.CreateMainteService();
                // A fresh service object is built for each delete from the current _config and
                // credentials.
                try
                {
                    // A false result only shows LogMsg027; execution then still falls through to
                    // the refresh below, so the list is reloaded either way.
                    if (!this.HABApp.DeleteAddressBookGroups(this.addressBookGroupsList[_selectedIndex].GroupId))
                    {
                        MessageBox.Show(MessageInfo.LogMsg027,
                            Properties.Resources.LogError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception ex)
                {
                    // ログ出力
                    this.LogWrite.LogOutput(MessageInfo.LogMsg027, ex);

                    // メッセージ
                    MessageBox.Show(MessageInfo.LogMsg027 + "\r\n\r\n"
                        + MessageInfo.LogErrTitle + "\r\n"
                        + ex.Message, Properties.Resources.LogError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // An exception skips the refresh, so the list keeps its previous rows and
                    // selection.
                    return;
                }

                // データ更新
                try
                {
                    // Reloading drops the deleted group, keeps rows aligned with
                    // addressBookGroupsList, and clears the selection so Edit and Delete become
                    // disabled again.
                    this.DataSourceRefresh();
                    return;
                }
                catch (Exception ex)
                {
                    // 画面コントロール非活性
                    this.ErrorControls();

                    // ログ出力
                    this.LogWrite.LogOutput(MessageInfo.LogMsg007, ex);

                    // メッセージ
                    MessageBox.Show(MessageInfo.LogMsg007 + "\r\n\r\n"
                        + MessageInfo.LogErrTitle + "\r\n"
                        + ex.Message, Properties.Resources.LogError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // After a failed reload ErrorControls has left only Close enabled.
                    return;
                }
            }
        }

        /// <summary>
        /// [閉じる]ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // フォームの終了
            this.Close();
        }

        /// <summary>
        /// 各リストビュー選択項目変更時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so the count is 0 or 1; the else branch handles the event raised
            // when a row is deselected.
            if (this.listViewGroups.SelectedIndices.Count > 0)
                this.SetButtonEnabled(true);
            else
                this.SetButtonEnabled(false);
        }

        #endregion

        #region メソッド

        /// <summary>
        /// エラー時のコントロール設定
        /// </summary>
        private void ErrorControls()
        {
            // 画面コントロール非活性
            this.buttonNew.Enabled = false;
            // Unlike SetButtonEnabled, this also disables New, so after a load error nothing but
            // Close acts until a later successful refresh and selection.
            this.buttonEdit.Enabled = false;
            this.buttonDelete.Enabled = false;
            this.buttonClose.Enabled = true;
        }

        /// <summary>
        /// ボタン活性設定
        /// </summary>
        private void SetButtonEnabled(Boolean value)
        {
            // New is enabled on every call regardless of value, so once a refresh succeeds it
            // stays usable; value only governs Edit and Delete, which need a selected row.
            this.buttonNew.Enabled = true;
            this.buttonEdit.Enabled = value;
            this.buttonDelete.Enabled = value;
        }

        /// <summary>
        /// 新規作成および編集画面表示
        /// </summary>
        /// <param name="formMode">画面モード（新規／編集）</param>
        /// <param name="selectedItem">編集対象の利用グループ</param>
        private void ShowHABMAddressBooksGroupForm(HABMAddressBooksFormMode formMode, AddressBookGroups selectedItem)
        {
            // フォームの生成。
            using (HABMAddressBooksGroupForm _addressBookGroupForm = new HABMAddressBooksGroupForm(this.onUserName,this.onPassWord,this.onDomain))
            {
                // All settings are assigned before ShowDialog; the dialog receives the same
                // Context and AddressBookList references this form holds.
                _addressBookGroupForm.FormMode = formMode;
                _addressBookGroupForm.Context = this.Context;
                // Null in New mode; in Edit mode the group taken from addressBookGroupsList at the
                // selected index.
                _addressBookGroupForm.EditingGroup = selectedItem;
                _addressBookGroupForm.AddressBookList = this.AddressBookList;

                // フォームの表示。
                if (_addressBookGroupForm.ShowDialog(this) == DialogResult.OK)
                {
                    // 定義リストビュー項目の初期化
                    try
                    {
                        // Runs only when the dialog returns OK; any other result leaves the list
                        // as it was.
                        this.DataSourceRefresh();
                    }
                    catch (Exception ex)
                    {
                        // 画面コントロール非活性
                        this.ErrorControls();

                        // ログ出力
                        this.LogWrite.LogOutput(MessageInfo.LogMsg007, ex);

                        // メッセージ
                        MessageBox.Show(MessageInfo.LogMsg007 + "\r\n\r\n"
                            + MessageInfo.LogErrTitle + "\r\n"
                            + ex.Message, Properties.Resources.LogError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// データ更新処理
        /// </summary>
        /// <param name="addressBookID">アドレス帳ID</param>
        private void DataSourceRefresh(int? addressBookID = null)
        {
            // 初期化
            this.listViewGroups.Items.Clear();

            // ボタン状態の設定
            this.SetButtonEnabled(false);

            // データの取得
            this.addressBookGroupsList = DrameVia.AddressBookDBData.GetAddressBookGroups(this.Context);

            // 表示
            foreach (var item in this.addressBookGroupsList)
            {
                // Row text is the group name; the sub-items added below fill the exclusion column
                // and then a third value that no column displays.
                var listItem = new ListViewItem(item.GroupName);
                // For example a group with IsExclusion true shows CheckText in the second column,
                // and one with false shows an empty cell.
                if (item.IsExclusion)
                {
                    listItem.SubItems.Add(CheckText);
                }
                else
                {
                    listItem.SubItems.Add(string.Empty);
                }
                // The GroupId is kept as text in a third sub-item; with only two columns defined
                // it is stored but not shown.
                listItem.SubItems.Add(item.GroupId.ToString());
                // Rows are appended in list order, which keeps row index and addressBookGroupsList
                // index equal for Edit and Delete.
                this.listViewGroups.Items.Add(listItem);
            }
        }

        /// <summary>
        /// メンテサービスオブジェクトの初期化
        /// </summary>
        private void CreateMainteService()
        {
            // The service endpoint is ServiceUrl with "/HABDataMainteService.svc" appended as is,
            // followed by the authentication and proxy settings from _config and then the
            // constructor credentials.
            this.HABApp = new HabOnlineMainteApp(
                this._config.ServiceUrl + "/HABDataMainteService.svc"

                ,this._config.AuthenticationType
                ,this._config.ProxyUse
                ,this._config.ProxyManual
                ,this._config.ProxyAddress
                ,this._config.ProxyPort
                ,this._config.ProxyUID
                ,this._config.ProxyPWD
                ,this._config.ProxyCredentialType

                , this.onUserName
                , this.onPassWord
                , this.onDomain
                );

            // The configured cookie is attached after construction and before any service call
            // such as DeleteAddressBookGroups.
            this.HABApp.SetCookie(this._config.Cookie);
        }

        #endregion //メソッド
    }
}
