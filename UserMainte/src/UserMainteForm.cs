/*
 * Shows the stored users in a list and lets the operator register, edit, delete, reset passwords
 * for, enable or disable users, and import or export them as CSV. The toolbar, the menu bar and
 * the context menu are three parallel entry points that call the same private methods. All data
 * goes through MaintenanceCommand. After each successful change RefleshListUsers reloads the rows,
 * restores the previous selection by user ID and resets the search box. RefleshControls then
 * enables each command according to how many rows are selected. The search box has a grey
 * placeholder state tracked by FindIsStay. Failures are written through LogIO and shown in a
 * message box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DrameVia
{
    public partial class UserMainteForm : Form
    {
        /// <summary>
        /// Every user read and write on this form goes through this object. Both constructors
        /// create it before the first RefleshListUsers call, which fills the list from it.
        /// </summary>
        private MaintenanceCommand MainteCmd;

        /// <summary>
        /// Each LogMsg text is used both as a log entry and as dialog text. LogMsg001 to LogMsg003
        /// are reported when the matching MaintenanceCommand call returns false or throws.
        /// LogMsg002 also covers password reset and the enable toggle.
        /// </summary>
        private const string LogMsg000 = "処理中にエラーが発生しました。";

        private const string LogMsg001 = "ユーザーの登録中にエラーが発生しました。";

        private const string LogMsg002 = "ユーザーの更新中にエラーが発生しました。";

        private const string LogMsg003 = "ユーザーの削除中にエラーが発生しました。";

        private const string LogMsg004 = "データの取得中にエラーが発生しました。";

        /// <summary>
        /// Shown, but not logged, when CheckUser returns true for the ID entered in AddUserForm.
        /// </summary>
        private const string LogMsg005 = "指定されたユーザーIDは既に登録されています。";

        /// <summary>
        /// LogMsg006 and LogMsg007 are the refusals given by the removal and lockout guards when
        /// the selection contains loginUserName.
        /// </summary>
        private const string LogMsg006 = "ログインユーザーを削除することはできません。";

        private const string LogMsg007 = "ログインユーザーを無効に変更することはできません。";

        /// <summary>
        /// Created in the constructors right after InitializeComponent. Every catch block in this
        /// form writes through it.
        /// </summary>
        LogIO LogWrite;

        /// <summary>
        /// テーブルアダプター用仮の接続先プロパティ
        /// </summary>
        public DataTable DomainList { get; set; }

        /// <summary>
        /// 選択中のユーザーIDのリストを取得します。
        /// </summary>
        private List<string> SelectedUserIds
        {
            get
            {
                // Builds a new list from the current selection on every read, taking the
                // first-column text of each row, which is the user ID. Callers that read it
                // several times, such as RefleshControls, scan the selection again on each read.
                List<string> ids = new List<string>();
                foreach (ListViewItem item in this.ListUsers.SelectedItems)
                {
                    ids.Add(item.Text);
                }

                return ids;
            }
        }

        /// <summary>
        /// 全てのユーザーIDのリストを取得します。
        /// </summary>
        private List<string> AllUserIds
        {
            get
            {
                // Holds only the rows currently in the list. While a search filter is active, that
                // means only the matching rows, not every stored user.
                List<string> ids = new List<string>();
                foreach (ListViewItem item in this.ListUsers.Items)
                {
                    ids.Add(item.Text);
                }

                return ids;
            }
        }

        /// <summary>
        /// 検索用テキストボックスが未入力表示の状態かどうか
        /// </summary>
        private bool FindIsStay = true;

        /// <summary>
        /// ログインユーザー名
        /// </summary>
        private string loginUserName = string.Empty;

        /// <summary>
        /// フォームのコンストラクターです。
        /// </summary>
        public UserMainteForm()
        {
            try
            {
                InitializeComponent();
                this.LogWrite = new LogIO();

                this.MainteCmd = new MaintenanceCommand();
                this.RefleshListUsers();
                this.RefleshControls();
            }
            catch (Exception ex)
            {
                this.LogWrite.LogOutput(LogMsg004, ex);
                MessageBox.Show("処理中にエラーが発生しました。" + "\r\n" + ex.Message, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Environment.Exit ends the whole process with exit code 0, so a failed first load
                // does not leave the form open.
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// フォームのコンストラクターです。
        /// ログインユーザーのテーブル内表示名を保持します。
        /// </summary>
        public UserMainteForm(string userName)
        {
            try
            {
                InitializeComponent();
                this.LogWrite = new LogIO();
                
                this.MainteCmd = new MaintenanceCommand();
                this.RefleshListUsers();
                this.RefleshControls();
                // Assigned after the first load, which does not read it. It is read later by the
                // modify dialog and by the removal and lockout guards. With the parameterless
                // constructor it keeps its initial value.
                loginUserName = userName;
            }
            catch (Exception ex)
            {
                this.LogWrite.LogOutput(LogMsg004, ex);
                MessageBox.Show("処理中にエラーが発生しました。" + "\r\n" + ex.Message, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);

                Environment.Exit(0);
            }
        }

        #region フォームのイベント

        /// <summary>
        /// フォーム上でユーザーの選択状態が変更された時のイベントハンドラです。
        /// </summary>
        private void ListUsers_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Raised once for each row whose selection changes, including the re-selection in
            // RefleshListUsers, so the enabled commands follow the selection count.
            this.RefleshControls();
        }

        /// <summary>
        /// ユーザーリスト上をダブルクリックした時のイベントハンドラです。
        /// </summary>
        private void ListUsers_DoubleClick(object sender, EventArgs e)
        {
            // Double-click is not gated by RefleshControls. With several rows selected it edits
            // the first ID in SelectedUserIds. With none selected, the [0] index throws inside
            // ShowModifyUserForm and its catch reports the error.
            this.ShowModifyUserForm();
        }

        /// <summary>
        /// 検索用テキストボックスがフォーカスされた時のイベントハンドラです。
        /// </summary>
        private void TxtFindUserId_Enter(object sender, EventArgs e)
        {
            // Enter and Leave both call the same toggle, and FindIsStay decides which direction it
            // switches.
            this.SwitchTxtFindUserId();
        }

        /// <summary>
        /// 検索用テキストボックスからフォーカスが外れた時のイベントハンドラです。
        /// </summary>
        private void TxtFindUserId_Leave(object sender, EventArgs e)
        {
            this.SwitchTxtFindUserId();
        }

        /// <summary>
        /// メニュー上の終了メニュー選択時のイベントハンドラです。
        /// </summary>
        private void MenuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// ユーザー追加ボタン選択時のイベントハンドラです。
        /// </summary>
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            this.ShowAddUserForm();
        }

        /// <summary>
        /// ユーザー変更ボタン選択時のイベントハンドラです。
        /// </summary>
        private void BtnModify_Click(object sender, EventArgs e)
        {
            this.ShowModifyUserForm();
        }

        /// <summary>
        /// ユーザー削除ボタン選択時のイベントハンドラです。
        /// </summary>
        private void BtnRemove_Click(object sender, EventArgs e)
        {
            this.ExecuteRemoveUser();
        }

        /// <summary>
        /// パスワードリセットボタン選択時のイベントハンドラです。
        /// </summary>
        private void BtnPassReset_Click(object sender, EventArgs e)
        {
            this.ShowPasswordResetForm();
        }

        /// <summary>
        /// 有効／無効ボタン選択時のイベントハンドラです。
        /// </summary>
        private void BtnLockUnlock_Click(object sender, EventArgs e)
        {
            this.ExecuteLockoutChange();
        }

        /// <summary>
        /// ユーザー追加メニュー選択時のイベントハンドラです。
        /// </summary>
        private void MenuAdd_Click(object sender, EventArgs e)
        {
            this.ShowAddUserForm();
        }

        /// <summary>
        /// ユーザー変更メニュー選択時のイベントハンドラです。
        /// </summary>
        private void MenuModify_Click(object sender, EventArgs e)
        {
            this.ShowModifyUserForm();
        }

        /// <summary>
        /// ユーザー削除メニュー選択時のイベントハンドラです。
        /// </summary>
        private void MenuRemove_Click(object sender, EventArgs e)
        {
            this.ExecuteRemoveUser();
        }

        /// <summary>
        /// パスワードリセットメニュー選択時のイベントハンドラです。
        /// </summary>
        private void MenuPassReset_Click(object sender, EventArgs e)
        {
            this.ShowPasswordResetForm();
        }

        /// <summary>
        /// 有効／無効メニュー選択時のイベントハンドラです。
        /// </summary>
        private void MenuLockUnlock_Click(object sender, EventArgs e)
        {
            this.ExecuteLockoutChange();
        }

        /// <summary>
        /// 追加項目選択時のイベントハンドラです。
        /// </summary>
        private void CtmAdd_Click(object sender, EventArgs e)
        {
            this.ShowAddUserForm();
        }

        /// <summary>
        /// 修正項目選択時のイベントハンドラです。
        /// </summary>
        private void CtmModify_Click(object sender, EventArgs e)
        {
            this.ShowModifyUserForm();
        }

        /// <summary>
        /// 削除項目選択時のイベントハンドラです。
        /// </summary>
        private void CtmRemove_Click(object sender, EventArgs e)
        {
            this.ExecuteRemoveUser();
        }

        /// <summary>
        /// パスワードリセットメニュー選択時のイベントハンドラです。
        /// </summary>
        private void CtmPassReset_Click(object sender, EventArgs e)
        {
            this.ShowPasswordResetForm();
        }

        /// <summary>
        /// 有効／無効メニュー選択時のイベントハンドラです。
        /// </summary>
        private void CtmLockUnlock_Click(object sender, EventArgs e)
        {
            this.ExecuteLockoutChange();
        }

        #endregion フォームのイベント

        #region フォーム初期化

        /// <summary>
        /// フォームのコントロールを初期化します。
        /// </summary>
        private void RefleshControls()
        {
            //ボタンとメニューを無効化
            BtnAdd.Enabled = false;
            // Every command is first disabled, so each branch below only lists what it turns back
            // on. Import, export and the search controls are never touched here and stay usable
            // whatever the selection.
            BtnModify.Enabled = false;
            BtnRemove.Enabled = false;
            BtnPassReset.Enabled = false;
            BtnLockUnlock.Enabled = false;

            MenuAdd.Enabled = false;
            MenuModify.Enabled = false;
            MenuRemove.Enabled = false;
            MenuPassReset.Enabled = false;
            MenuLockUnlock.Enabled = false;

            CtmAdd.Enabled = false;
            CtmModify.Enabled = false;
            CtmRemove.Enabled = false;
            CtmPassReset.Enabled = false;
            CtmLockUnlock.Enabled = false;

            //選択状態を反映
            if (this.SelectedUserIds.Count == 0)
            {
                // With no selection only registration is offered, because every other command acts
                // on selected IDs.
                BtnAdd.Enabled = true;

                MenuAdd.Enabled = true;

                CtmAdd.Enabled = true;

                return;
            }

            if (this.SelectedUserIds.Count == 1)
            {
                // With exactly one selection every command is enabled, including modify, which
                // edits SelectedUserIds[0].
                BtnAdd.Enabled = true;
                BtnModify.Enabled = true;
                BtnRemove.Enabled = true;
                BtnPassReset.Enabled = true;
                BtnLockUnlock.Enabled = true;

                MenuAdd.Enabled = true;
                MenuModify.Enabled = true;
                MenuRemove.Enabled = true;
                MenuPassReset.Enabled = true;
                MenuLockUnlock.Enabled = true;

                CtmAdd.Enabled = true;
                CtmModify.Enabled = true;
                CtmRemove.Enabled = true;
                CtmPassReset.Enabled = true;
                CtmLockUnlock.Enabled = true;

                return;
            }

            if (this.SelectedUserIds.Count > 1)
            {
                // With several rows selected, for example three, modify stays disabled because it
                // edits one user. Remove, password reset and the enable toggle act on all three
                // IDs.
                BtnAdd.Enabled = true;

                BtnRemove.Enabled = true;
                BtnPassReset.Enabled = true;
                BtnLockUnlock.Enabled = true;

                MenuAdd.Enabled = true;

                MenuRemove.Enabled = true;
                MenuPassReset.Enabled = true;
                MenuLockUnlock.Enabled = true;

                CtmAdd.Enabled = true;

                CtmRemove.Enabled = true;
                CtmPassReset.Enabled = true;
                CtmLockUnlock.Enabled = true;

                return;
            }
        }

        /// <summary>
        /// フォーム上のユーザーリストを更新します。
        /// </summary>
        private void RefleshListUsers(bool refresh = false)
        {
            try
            {
                // Redrawing is suspended during the clear and refill. The finally block calls
                // EndUpdate even when loading throws.
                this.ListUsers.BeginUpdate();

                // The selection is captured before the search box is reset, since its TextChanged
                // handler clears the selection. It is also captured before Items.Clear discards
                // the rows, so it can be restored by ID afterwards.
                List<string> selectedUserIds = this.SelectedUserIds;

                // Every reload returns the search box to its placeholder state, so a filter that
                // was active before a change is not kept after it.
                this.FindIsStay = true;
                this.TxtFindUserId.ForeColor = SystemColors.ControlDark;
                // Setting Text here also raises TxtFindUserId_TextChanged. Because FindIsStay is
                // already true at that point, that handler just reloads the full list, before the
                // reload below restores the selection.
                this.TxtFindUserId.Text = "ユーザーID検索";

                //アイテム変更
                this.ListUsers.Items.Clear();
                // The refresh flag is passed straight to GetAllUsers. Only the CSV import path
                // passes true.
                this.ListUsers.Items.AddRange(this.MainteCmd.GetAllUsers(refresh));

                //選択状態を反映
                foreach (ListViewItem item in this.ListUsers.Items
                                               .Cast<ListViewItem>()
                                               .Join(selectedUserIds.AsQueryable(),
                                                     li => li.Text,
                                                     s => s,
                                                     (li, s) => li))
                {
                    // The join keeps each new row whose ID was in the saved selection. For
                    // example, if u1 and u3 were selected and u3 was removed, only u1 is selected
                    // again. Setting Selected raises ItemSelectionChanged, which reruns
                    // RefleshControls.
                    item.Selected = true;
                }

                //コントロールを初期化
                this.RefleshControls();
            }
            catch (Exception ex)
            {
                // Unlike the constructors, a failed reload here is logged and shown, and the form
                // stays open.
                this.LogWrite.LogOutput(LogMsg004, ex);
                MessageBox.Show("処理中にエラーが発生しました。" + "\r\n" + ex.Message, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.ListUsers.EndUpdate();
            }
        }

        #endregion フォーム初期化

        /// <summary>
        /// 検索用テキストボックスの状態を切り替えます。
        /// </summary>
        private void SwitchTxtFindUserId()
        {
            try
            {
                // FindIsStay true means the box is showing the grey placeholder. On focus the box
                // is emptied and switched to normal text colour. That Text change raises
                // TextChanged with an empty filter, and every ID contains the empty string, so the
                // full list is shown.
                if (this.FindIsStay)
                {
                    this.FindIsStay = false;
                    this.TxtFindUserId.ForeColor = SystemColors.WindowText;
                    this.TxtFindUserId.Text = string.Empty;
                }
                else
                {
                    // On leaving, the placeholder comes back only if the box was left empty; typed
                    // text and its filter stay. FindIsStay is set before Text, so TextChanged sees
                    // the placeholder state and does not filter on the placeholder words.
                    if (string.IsNullOrEmpty(this.TxtFindUserId.Text))
                    {
                        this.FindIsStay = true;
                        this.TxtFindUserId.ForeColor = SystemColors.ControlDark;
                        this.TxtFindUserId.Text = "ユーザーID検索";
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogWrite.LogOutput(LogMsg004, ex);
                MessageBox.Show("処理中にエラーが発生しました。" + "\r\n" + ex.Message, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// ユーザー登録のフォームを表示します。
        /// </summary>
        private void ShowAddUserForm()
        {
            try
            {
                // AddUserForm receives the IDs currently in the list. While filtered, that is only
                // the visible rows. CheckUser below is asked about the entered ID regardless.
                using (AddUserForm addForm = new AddUserForm(this.AllUserIds))
                {
                    //OKボタンが押された場合のみ
                    if (addForm.ShowDialog() == DialogResult.OK)
                    {
                        // A true result from CheckUser means the ID is taken: the duplicate
                        // message is shown and nothing is added. A false result from AddUser is
                        // logged and shown. Only a success reloads the list.
                        if (!MainteCmd.CheckUser(addForm.InputValue.UserId))
                        {
                            if (MainteCmd.AddUser(addForm.InputValue))
                            {
                                this.RefleshListUsers();
                            }
                            else
                            {
                                LogWrite.LogOutput(LogMsg001);
                                MessageBox.Show(LogMsg001, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            MessageBox.Show(LogMsg005, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWrite.LogOutput(LogMsg001, ex);
                MessageBox.Show("処理中にエラーが発生しました。" + "\r\n" + ex.Message, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// ユーザー変更のフォームを表示します。
        /// </summary>
        private void ShowModifyUserForm()
        {
            try
            {
                // GetUser loads the record for the first selected ID before the dialog opens. The
                // dialog also receives loginUserName.
                using (ModifyUserForm modForm = new ModifyUserForm(this.loginUserName, MainteCmd.GetUser(this.SelectedUserIds[0])))
                {
                    //OKボタンが押された場合のみ
                    if (modForm.ShowDialog() == DialogResult.OK)
                    {
                        // Only an OK result is saved. A false return from ModifyUser is logged and
                        // shown, and the list is reloaded only on success.
                        if (MainteCmd.ModifyUser(modForm.InputValue))
                        {
                            this.RefleshListUsers();
                        }
                        else
                        {
                            LogWrite.LogOutput(LogMsg002);
                            MessageBox.Show(LogMsg002, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWrite.LogOutput(LogMsg002, ex);
                MessageBox.Show("処理中にエラーが発生しました。" + "\r\n" + ex.Message, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// パスワードリセットのフォームを表示
        /// </summary>
        private void ShowPasswordResetForm()
        {
            try
            {
                // The dialog is shown for the first selected ID only. The password entered is then
                // applied to every selected ID in one PasswordReset call, so with three users
                // selected all three get the same new password.
                using (PasswordResetForm resetForm = new PasswordResetForm(this.SelectedUserIds[0]))
                {
                    if (resetForm.ShowDialog() == DialogResult.OK)
                    {
                        if (MainteCmd.PasswordReset(this.SelectedUserIds, resetForm.InputValue.Password))
                        {
                            this.RefleshListUsers();
                        }
                        else
                        {
                            LogWrite.LogOutput(LogMsg002);
                            MessageBox.Show(LogMsg002, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWrite.LogOutput(LogMsg002, ex);
                MessageBox.Show("処理中にエラーが発生しました。" + "\r\n" + ex.Message, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// ユーザー削除を実行します。
        /// </summary>
        private void ExecuteRemoveUser()
        {
            // This guard runs before the confirmation prompt. If any selected ID equals
            // loginUserName, the whole removal is refused rather than that one user being skipped.
            foreach (string id in this.SelectedUserIds)
            {
                if (this.loginUserName == id)
                {
                    MessageBox.Show(LogMsg006, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            if (MessageBox.Show("選択したユーザーを削除しますか？" + "\r\n" + "削除したユーザーは復元できません。", "ユーザーメンテナンス : 削除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            try
            {
                // All selected IDs go to RemoveUser in one call. A false result is logged as a
                // removal failure, and the list is not reloaded.
                if (this.MainteCmd.RemoveUser(this.SelectedUserIds))
                {
                    this.RefleshListUsers();
                }
                else
                {
                    LogWrite.LogOutput(LogMsg003);
                    MessageBox.Show(LogMsg003, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                LogWrite.LogOutput(LogMsg003, ex);
                MessageBox.Show("処理中にエラーが発生しました。" + "\r\n" + ex.Message, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 有効／無効を実行します。
        /// </summary>
        private void ExecuteLockoutChange()
        {
            // Same guard as removal. One selected ID equal to loginUserName blocks the toggle for
            // every selected user.
            foreach (string id in this.SelectedUserIds)
            {
                if (this.loginUserName == id)
                {
                    MessageBox.Show(LogMsg007, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            if (MessageBox.Show("選択したユーザーの有効/無効を切り替えますか？", "ユーザーメンテナンス : ロック", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            try
            {
                // LockoutChange receives every selected ID together. Its failures are reported
                // with the update message LogMsg002.
                if (this.MainteCmd.LockoutChange(SelectedUserIds))
                {
                    this.RefleshListUsers();
                }
                else
                {
                    LogWrite.LogOutput(LogMsg002);
                    MessageBox.Show(LogMsg002, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                LogWrite.LogOutput(LogMsg002, ex);
                MessageBox.Show("処理中にエラーが発生しました。" + "\r\n" + ex.Message, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CSVImportForm()
        {
            // The true argument opens the dialog for import. Only an OK result reloads the list,
            // and that reload passes true through RefleshListUsers to GetAllUsers.
            using (CsvIoForm csvIo = new CsvIoForm(true))
            {
                csvIo.ShowDialog();
                if (csvIo.DialogResult == DialogResult.OK)
                {
                    this.RefleshListUsers(true);
                }
            }
        }

        private void CSVExportForm()
        {
            // The false argument opens the dialog for export. Its result is not checked and the
            // list is not reloaded.
            using (CsvIoForm csvIo = new CsvIoForm(false))
            {
                csvIo.ShowDialog();
            }
        }

        private void TxtFindUserId_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.ListUsers.BeginUpdate();

                // Each text change fetches the users again, clears the selection and refreshes the
                // commands. After filtering, only registration is enabled until a row is picked.
                List<ListViewItem> users = MainteCmd.GetAllUsers(false).ToList();
                this.ListUsers.SelectedItems.Clear();
                this.RefleshControls();

                // In placeholder state the full list is loaded with a second GetAllUsers call.
                // Otherwise a row is kept when its ID contains the typed text, both compared in
                // lower case; typing "adm" keeps "Test Admin0".
                if (this.FindIsStay)
                {
                    this.ListUsers.Items.Clear();
                    this.ListUsers.Items.AddRange(MainteCmd.GetAllUsers(false));
                }
                else
                {
                    var result = from item in users
                                 where item.Text.ToLower().Contains(this.TxtFindUserId.Text.ToLower())
                                 select item;

                    this.ListUsers.Items.Clear();
                    this.ListUsers.Items.AddRange(result.ToArray());
                }
            }
            catch (Exception ex)
            {
                this.LogWrite.LogOutput(LogMsg004, ex);
                MessageBox.Show("処理中にエラーが発生しました。" + "\r\n" + ex.Message, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.ListUsers.EndUpdate();
            }
        }

        private void BtnFindUserId_Click(object sender, EventArgs e)
        {
            try
            {
                this.ListUsers.BeginUpdate();

                // Runs the same fetch and filter as TextChanged, so the button re-applies the
                // current text to freshly fetched users.
                List<ListViewItem> users = MainteCmd.GetAllUsers(false).ToList();
                this.ListUsers.SelectedItems.Clear();
                this.RefleshControls();

                if (this.FindIsStay)
                {
                    this.ListUsers.Items.Clear();
                    this.ListUsers.Items.AddRange(MainteCmd.GetAllUsers(false));
                }
                else
                {
                    var result = from item in users
                                 where item.Text.ToLower().Contains(this.TxtFindUserId.Text.ToLower())
                                 select item;

                    this.ListUsers.Items.Clear();
                    this.ListUsers.Items.AddRange(result.ToArray());
                }
            }
            catch (Exception ex)
            {
                this.LogWrite.LogOutput(LogMsg004, ex);
                MessageBox.Show("処理中にエラーが発生しました。" + "\r\n" + ex.Message, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.ListUsers.EndUpdate();
            }
        }

        private void BtnImport_Click(object sender, EventArgs e)
        {
            // The toolbar buttons and the File menu items share these two dialog methods.
            CSVImportForm();
        }

        private void BtnExport_Click(object sender, EventArgs e)
        {
            CSVExportForm();
        }

        private void MenuImport_Click(object sender, EventArgs e)
        {
            CSVImportForm();
        }

        private void MenuExport_Click(object sender, EventArgs e)
        {
            CSVExportForm();
        }
    }
}
