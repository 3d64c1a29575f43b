/*
 * Hosts a user maintenance window that lists user accounts, lets the operator register, edit and
 * delete them, and filters the list by user ID. User data is read and changed through MainteCmd,
 * which the constructor builds from the same user name, password and domain that are also kept for
 * the add dialog and used as the login user name. Toolbar, menu bar and context menu handlers all
 * lead into a few private methods. Each of these opens a modal dialog or asks for confirmation,
 * calls MainteCmd, and on success reloads the list through RefleshListUsers. RefleshControls
 * enables commands from the number of selected rows, and the search box shares the FindIsStay flag
 * with its Enter, Leave and TextChanged handlers to tell grey placeholder text from a real filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DrameVia
{
    /// <summary>
    /// ユーザーメンテナンスフォームクラス
    /// </summary>
    public partial class UserMainteFormOnpre : Form
    {
        /// <summary>
        /// メンテナンス操作用クラス
        /// </summary>
        private MaintenanceCommand MainteCmd;

        /// <summary>
        /// ログ出力メッセージ：処理エラー
        /// </summary>
        private const string LogMsg000 = "処理中にエラーが発生しました。";

        /// <summary>
        /// ログ出力メッセージ：ユーザー登録エラー
        /// </summary>
        private const string LogMsg001 = "ユーザーの登録中にエラーが発生しました。";

        /// <summary>
        /// ログ出力メッセージ：ユーザー更新エラー
        /// </summary>
        private const string LogMsg002 = "ユーザーの更新中にエラーが発生しました。";

        /// <summary>
        /// ログ出力メッセージ：ユーザー削除エラー
        /// </summary>
        private const string LogMsg003 = "ユーザーの削除中にエラーが発生しました。";

        /// <summary>
        /// ログ出力メッセージ：ユーザー一覧取得エラー
        /// </summary>
        private const string LogMsg004 = "データの取得中にエラーが発生しました。";

        /// <summary>
        /// ログ出力メッセージ：既存ユーザーを登録エラー
        /// </summary>
        private const string LogMsg005 = "指定されたユーザーIDは既に登録されています。";

        /// <summary>
        /// ログ出力メッセージ：ログインユーザーを削除エラー
        /// </summary>
        private const string LogMsg006 = "ログインユーザーを削除することはできません。";

        /// <summary>
        /// ログ出力オブジェクト
        /// </summary>
        private LogIO LogWrite;

        /// <summary>
        /// プロキシサーバー認証用ユーザー名
        /// </summary>
        private string ProxyUserName;

        /// <summary>
        /// プロキシサーバー認証用パスワード
        /// </summary>
        private string ProxyPassword;

        /// <summary>
        /// プロキシサーバー認証用ドメイン
        /// </summary>
        private string ProxyDomain;

        /// <summary>
        /// ドメイン情報リスト
        /// </summary>
        public DataTable DomainList { get; set; }


        /// <summary>
        /// 選択されたユーザーのIDを取得するプロパティ
        /// </summary>
        private List<string> SelectedUserIds
        {
            // Builds a fresh list on every read, so callers get a snapshot of the selected IDs in
            // the order SelectedItems reports them; an empty selection gives an empty list, never
            // null.
            get
            {
                List<string> ret = new List<string>();

                // The Text of each row, its first column, holds the user ID, so item.Text is what
                // the rest of the class compares and passes to MainteCmd.
                foreach (ListViewItem item in this.ListUsers.SelectedItems)
                {
                    ret.Add(item.Text);
                }

                return ret;
            }
        }

        /// <summary>
        /// リストに列挙されているユーザーのIDを取得するプロパティ
        /// </summary>
        private List<string> AllUserIds
        {
            // Reads only the rows currently in the list, so while a search filter is active it
            // returns just the matching IDs, not every user MainteCmd knows.
            get
            {
                List<string> ret = new List<string>();

                foreach (ListViewItem item in this.ListUsers.Items)
                {
                    ret.Add(item.Text);
                }

                return ret;
            }
        }

        /// <summary>
        /// 検索バー：入力状態変更フラグ
        /// </summary>
        private bool FindIsStay = true;


        /// <summary>
        /// LoginUserName
        /// </summary>
        private string loginUserName = String.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="username">ユーザー名</param>
        /// <param name="password">パスワード</param>
        /// <param name="domain">ドメイン</param>
        public UserMainteFormOnpre(string username, string password, string domain)
        {
            // The order matters: MainteCmd must exist before RefleshListUsers asks it for users,
            // and RefleshControls then sets the commands for the empty initial selection.
            try
            {
                InitializeComponent();
                LogWrite = new LogIO();
                MainteCmd = new MaintenanceCommand(username,password,domain);
                ProxyUserName = username;
                ProxyPassword = password;
                ProxyDomain = domain;
                // RefleshListUsers catches its own errors, so a failed first load shows a message
                // but leaves the form open instead of reaching the catch below.
                RefleshListUsers();
                RefleshControls();
                // Kept for the self-delete check in ExecuteRemoveUser and passed to
                // ModifyUserForm; it is the same user name that was given to MainteCmd.
                loginUserName = username;
            }
            catch (Exception ex)
            {
                // A failure while building the form or MainteCmd is logged with the data-retrieval
                // message and then ends the whole process with exit code 0.
                LogWrite.LogOutput(LogMsg004, ex);
                MessageBox.Show("処理中にエラーが発生しました。" + "\r\n" + ex.Message, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(0);
            }
        }


        #region//イベントハンドラ

        /// <summary>
        /// リストビューの選択アイテム変更時処理
        /// </summary>
        /// <param name="sender">発行</param>
        /// <param name="e">イベント引数</param>
        private void ListUsers_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Fires once per row whose selection changes, so a change across several rows
            // recomputes the command states several times; the last call reflects the final
            // selection.
            RefleshControls();
        }

        /// <summary>
        /// リストビューのダブルクリック処理
        /// </summary>
        /// <param name="sender">発行元</param>
        /// <param name="e">イベント引数</param>
        private void ListUsers_DoubleClick(object sender, EventArgs e)
        {
            // Opens the edit dialog for the first selected row; if no row is selected, the index
            // in ShowModifyUserForm throws and its catch reports the error.
            ShowModifyUserForm();
        }

        /// <summary>
        /// ユーザーID検索：テキストボックスEnter処理
        /// </summary>
        /// <param name="sender">発行元</param>
        /// <param name="e">イベント引数</param>
        private void TxtFindUserId_Enter(object sender, EventArgs e)
        {
            // Enter and Leave both call the same toggle; FindIsStay decides whether the box is
            // cleared for typing or refilled with the placeholder.
            SwitchTxtFindUserId();
        }

        /// <summary>
        /// ユーザーID検索：テキストボックスLeave処理
        /// </summary>
        /// <param name="sender">発行元</param>
        /// <param name="e">イベント引数</param>
        private void TxtFindUserId_Leave(object sender, EventArgs e)
        {
            SwitchTxtFindUserId();
        }

        /// <summary>
        /// メニュー：終了押下処理
        /// </summary>
        /// <param name="sender">発行元</param>
        /// <param name="e">イベント引数</param>
        private void MenuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 登録操作実行
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            // Toolbar, menu bar and context menu each have handlers for add, modify and remove,
            // and each set calls the same private method, so behaviour changes belong in those
            // methods, not in the handlers.
            ShowAddUserForm();
        }

        /// <summary>
        /// 修正操作実行
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void BtnModify_Click(object sender, EventArgs e)
        {
            ShowModifyUserForm();
        }

        /// <summary>
        /// 削除操作実行
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void BtnRemove_Click(object sender, EventArgs e)
        {
            ExecuteRemoveUser();
        }

        /// <summary>
        /// パスワードリセット実行
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void BtnPassReset_Click(object sender, EventArgs e)
        {
            ShowPasswordResetForm();
        }

        /// <summary>
        /// ロック/アンロック実行
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void BtnLockUnlock_Click(object sender, EventArgs e)
        {
            ExecuteLockoutChange();
        }

        /// <summary>
        /// メニュー＞追加クリック時処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void MenuAdd_Click(object sender, EventArgs e)
        {
            ShowAddUserForm();
        }

        /// <summary>
        /// メニュー＞修正クリック時処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void MenuModify_Click(object sender, EventArgs e)
        {
            ShowModifyUserForm();
        }

        /// <summary>
        /// メニュー＞削除クリック時処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void MenuRemove_Click(object sender, EventArgs e)
        {
            ExecuteRemoveUser();
        }

        /// <summary>
        /// メニュー＞パスワードリセットクリック時処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void MenuPassReset_Click(object sender, EventArgs e)
        {
            ShowPasswordResetForm();
        }

        /// <summary>
        /// メニュー＞ロック/アンロッククリック時処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void MenuLockUnlock_Click(object sender, EventArgs e)
        {
            ExecuteLockoutChange();
        }

        /// <summary>
        /// コンテキストメニュー＞追加クリック時処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void CtmAdd_Click(object sender, EventArgs e)
        {
            ShowAddUserForm();
        }

        /// <summary>
        /// コンテキストメニュー＞修正クリック時処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void CtmModify_Click(object sender, EventArgs e)
        {
            ShowModifyUserForm();
        }

        /// <summary>
        /// コンテキストメニュー＞削除クリック時処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void CtmRemove_Click(object sender, EventArgs e)
        {
            ExecuteRemoveUser();
        }

        /// <summary>
        /// コンテキストメニュー＞パスワードリセットクリック時処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void CtmPassReset_Click(object sender, EventArgs e)
        {
            ShowPasswordResetForm();
        }

        /// <summary>
        /// コンテキストメニュー＞ロック/アンロッククリック時処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void CtmLockUnlock_Click(object sender, EventArgs e)
        {
            ExecuteLockoutChange();
        }

        #endregion//イベントハンドラ

        #region//プライベートメソッド

        /// <summary>
        /// 画面の状態変更を反映する処理
        /// </summary>
        private void RefleshControls()
        {
            // Everything is switched off first and then re-enabled by selection count, so each
            // command's toolbar, menu and context menu entries always end in the same state.
            this.BtnAdd.Enabled = false;
            this.BtnModify.Enabled = false;
            this.BtnRemove.Enabled = false;


            this.MenuAdd.Enabled = false;
            this.MenuModify.Enabled = false;
            this.MenuRemove.Enabled = false;

            this.CtmAdd.Enabled = false;
            this.CtmModify.Enabled = false;
            this.CtmRemove.Enabled = false;

            // 未選択状態
            if (SelectedUserIds.Count == 0)
            {
                // Count is recomputed at each test because SelectedUserIds builds a new list on
                // every read. With nothing selected only Add is offered, as modify and remove need
                // a target.
                this.BtnAdd.Enabled = true;
                this.MenuAdd.Enabled = true;
                this.CtmAdd.Enabled = true;
            }
            // 1項目選択状態
            else if (SelectedUserIds.Count == 1)
            {
                this.BtnAdd.Enabled = true;
                // Exactly one row: Modify is allowed only here because the edit dialog loads a
                // single user, SelectedUserIds[0].
                this.BtnModify.Enabled = true;
                this.BtnRemove.Enabled = true;

                this.MenuAdd.Enabled = true;
                this.MenuModify.Enabled = true;
                this.MenuRemove.Enabled = true;

                this.CtmAdd.Enabled = true;
                this.CtmModify.Enabled = true;
                this.CtmRemove.Enabled = true;
            }
            // 複数項目選択状態
            else if (SelectedUserIds.Count > 1)
            {
                // Two or more rows: Add and Remove are on while Modify stays off; for example,
                // selecting two rows leaves Modify disabled.
                this.BtnAdd.Enabled = true;
                this.BtnRemove.Enabled = true;

                this.MenuAdd.Enabled = true;
                this.MenuRemove.Enabled = true;

                this.CtmAdd.Enabled = true;
                this.CtmRemove.Enabled = true;
            }
        }

        /// <summary>
        /// ユーザー一覧情報を更新する処理
        /// </summary>
        private void RefleshListUsers(bool refresh = false)
        {
            try
            {
                // BeginUpdate stops redrawing while rows are cleared and refilled; the finally
                // block pairs it with EndUpdate even when loading throws.
                this.ListUsers.BeginUpdate();

                // Captured before the search box is reset, because assigning its Text can raise
                // TextChanged, whose handler clears the selection.
                List<string> previusers = this.SelectedUserIds;

                // FindIsStay must be set before Text is assigned. If the text really changes,
                // TextChanged fires, and with FindIsStay already true it shows the full list
                // instead of filtering by the placeholder words; the reload below then restores
                // the selection. If the box already holds the placeholder, no event fires.
                this.FindIsStay = true;
                this.TxtFindUserId.ForeColor = System.Drawing.SystemColors.ControlDark;
                this.TxtFindUserId.Text = "ユーザーID検索";

                ListUsers.Items.Clear();
                // The refresh flag is forwarded unchanged to GetAllUsers; among the callers here
                // only the CSV import path passes true.
                ListUsers.Items.AddRange(MainteCmd.GetAllUsers(refresh));

                // Reselects rows whose ID matches a previously selected one, so after an add or
                // edit the same users stay highlighted; IDs that no longer exist, such as deleted
                // users, find no match. Example: with Test User0 selected before the reload, the
                // new row whose Text is Test User0 is selected again.
                foreach (var item in from li in this.ListUsers.Items.Cast<ListViewItem>()
                                     join s in previusers.AsQueryable()
                                         on li.Text equals s
                                     select li)
                {
                    item.Selected = true;
                }

                // Called explicitly so the command states match the restored selection even when
                // nothing was reselected and no ItemSelectionChanged fired.
                RefleshControls();
            }
            catch (Exception ex)
            {
                // Errors from GetAllUsers land here after Items.Clear, so the list may stay empty
                // while the form remains open.
                LogWrite.LogOutput(LogMsg004, ex);
                MessageBox.Show("処理中にエラーが発生しました。" + "\r\n" + ex.Message, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.ListUsers.EndUpdate();
            }
        }

        /// <summary>
        /// ユーザー検索状態変更処理
        /// </summary>
        private void SwitchTxtFindUserId()
        {
            try
            {
                // FindIsStay true means the box shows the grey placeholder, and entering it clears
                // the text for typing. The flag is set false before Text is emptied, so the
                // resulting TextChanged filters by an empty string, which every ID contains, and
                // shows all users.
                if (FindIsStay)
                {
                    FindIsStay = false;
                    TxtFindUserId.ForeColor = System.Drawing.SystemColors.WindowText;
                    TxtFindUserId.Text = String.Empty;
                }
                else
                {
                    // Leaving with an empty box restores the placeholder; with typed text the
                    // filter and FindIsStay stay as they are, so re-entering later changes nothing
                    // because neither branch acts.
                    if (String.IsNullOrEmpty(TxtFindUserId.Text))
                    {
                        // Flag first, then text, so the TextChanged raised by the placeholder
                        // shows the full list instead of searching for the placeholder words.
                        FindIsStay = true;
                        TxtFindUserId.ForeColor = System.Drawing.SystemColors.ControlDark;
                        TxtFindUserId.Text = "ユーザーID検索";
                    }
                }
            }
            catch (Exception ex)
            {
                LogWrite.LogOutput(LogMsg004, ex);
                MessageBox.Show("処理中にエラーが発生しました。" + "\r\n" + ex.Message, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// ユーザー登録画面を表示する
        /// </summary>
        private void ShowAddUserForm()
        {
            try
            {
                // The dialog receives the IDs currently listed, which under an active filter are
                // only the matching ones, plus the stored proxy credentials.
                using (AddUserForm frm = new AddUserForm(this.AllUserIds, ProxyUserName, ProxyPassword, ProxyDomain))
                {
                    // CheckUser returning true means the ID already exists; that case shows
                    // LogMsg005 without logging it, while a false result from AddUser is both
                    // logged and shown.
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // ユーザー登録処理を実行する
                        if (!MainteCmd.CheckUser(frm.InputValue.UserId))
                        {
                            // 登録処理成功
                            if (MainteCmd.AddUser(frm.InputValue))
                            {
                                // Reloading also resets the search box to its placeholder, so any
                                // active filter is dropped after a successful add.
                                RefleshListUsers();
                            }
                            // 登録処理失敗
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
        /// ユーザー更新画面を表示する
        /// </summary>
        private void ShowModifyUserForm()
        {
            try
            {
                // GetUser loads the current record of the first selected ID before the dialog
                // opens; with no selection the index throws and the catch below reports it.
                using (ModifyUserForm frm = new ModifyUserForm(loginUserName, MainteCmd.GetUser(this.SelectedUserIds[0])))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // ユーザー更新処理を実行
                        if (MainteCmd.ModifyUser(frm.InputValue))
                        {
                            // The reload keeps the edited user selected through the ID matching in
                            // RefleshListUsers.
                            RefleshListUsers();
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
        /// パスワードリセット画面を表示する
        /// </summary>
        private void ShowPasswordResetForm()
        {
            try
            {
                // The dialog is given only the first selected ID, but the reset below is applied
                // to every ID in SelectedUserIds, read again after the dialog closes.
                using (PasswordResetForm frm = new PasswordResetForm(SelectedUserIds[0]))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // パスワードリセット処理
                        if (MainteCmd.PasswordReset(this.SelectedUserIds, frm.InputValue.Password))
                        {
                            RefleshListUsers();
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
        /// ユーザー削除処理を実行する
        /// </summary>
        private void ExecuteRemoveUser()
        {
            // Checked before asking for confirmation: if the logged-in user is anywhere in the
            // selection, nothing is removed. The comparison is exact and case-sensitive, so with
            // login name Test Admin0, selecting Test Admin0 and Test User0 cancels the whole
            // delete.
            foreach (string id in SelectedUserIds)
            {
                if (loginUserName == id)
                {
                    MessageBox.Show(LogMsg006, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // Only an explicit No cancels; the login check and this prompt run outside the try, so
            // only the MainteCmd call below is guarded.
            if (MessageBox.Show("選択したユーザーを削除しますか？" + "\r\n" + "削除したユーザーは復元できません。", "ユーザーメンテナンス : 削除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            // ユーザー削除処理
            try
            {
                // All selected IDs go to RemoveUser in one call; a false result is logged and
                // shown with LogMsg003, and on success the removed IDs are not reselected after
                // the reload.
                if (MainteCmd.RemoveUser(this.SelectedUserIds))
                {
                    RefleshListUsers();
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
        /// ロック状態切り替え処理を実行する
        /// </summary>
        private void ExecuteLockoutChange()
        {
            // Confirms once for the whole selection; LockoutChange then receives every selected
            // ID, and its failures reuse the update message LogMsg002.
            if (MessageBox.Show("選択したユーザーの有効/無効を切り替えますか？", "ユーザーメンテナンス : ロック", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            // ロック状態切り替え処理
            try
            {
                if (MainteCmd.LockoutChange(this.SelectedUserIds))
                {
                    RefleshListUsers();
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


        /// <summary>
        /// Opens the CSV dialog with true; on OK the list is reloaded with true passed as the
        /// refresh argument to GetAllUsers.
        /// </summary>
        private void CSVImportForm()
        {
            using (CsvIoForm frm = new CsvIoForm(true))
            {
                frm.ShowDialog();
                // Reads the form's DialogResult after ShowDialog returns, which is the same value
                // ShowDialog returned.
                if (frm.DialogResult == DialogResult.OK)
                {
                    RefleshListUsers(true);
                }
            }
        }

        /// <summary>
        /// CSVファイル書き出し処理実行
        /// </summary>
        private void CSVExportForm()
        {
            // Opens the same dialog with false; the list is not reloaded afterwards.
            using (CsvIoForm frm = new CsvIoForm(false))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// ユーザー一覧 絞りこみ選択状態 イベントハンドラー
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void TxtFindUserId_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Raised by typing and also by the code's own Text assignments in
                // SwitchTxtFindUserId and RefleshListUsers; FindIsStay tells the placeholder apart
                // from a real search.
                this.ListUsers.BeginUpdate();

                // The user rows are fetched before the placeholder check and then filtered in
                // memory below.
                List<ListViewItem> allUser = MainteCmd.GetAllUsers().ToList();

                // Clearing the selection raises ItemSelectionChanged for each deselected row; the
                // explicit RefleshControls then leaves only Add enabled until the user selects
                // from the new list.
                this.ListUsers.SelectedItems.Clear();

                this.RefleshControls();

                // Placeholder shown: list every user rather than rows containing the placeholder
                // words. The return still runs the finally block, so EndUpdate is not skipped.
                if (FindIsStay)
                {
                    this.ListUsers.Items.Clear();
                    this.ListUsers.Items.AddRange(MainteCmd.GetAllUsers());
                    return;
                }

                // Case-insensitive substring match on the ID, using ToLower on both sides.
                // Example: typing USER keeps Test User0 and drops Test Admin0; an empty box
                // matches every row.
                var query = (from item in allUser
                             where item.Text.ToLower().Contains(this.TxtFindUserId.Text.ToLower())
                             select item);

                this.ListUsers.Items.Clear();

                this.ListUsers.Items.AddRange(query.ToArray());
            }
            catch (Exception ex)
            {
                LogWrite.LogOutput(LogMsg004, ex);
                MessageBox.Show("処理中にエラーが発生しました。" + "\r\n" + ex.Message, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.ListUsers.EndUpdate();
            }
        }

        /// <summary>
        /// 検索ボタン イベントハンドラ
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void BtnFindUserId_Click(object sender, EventArgs e)
        {
            try
            {
                // Applies the same filter as TextChanged to the current box text after fetching
                // fresh rows from MainteCmd; with the placeholder showing it lists every user.
                this.ListUsers.BeginUpdate();

                List<ListViewItem> allUser = MainteCmd.GetAllUsers().ToList();

                this.ListUsers.SelectedItems.Clear();

                this.RefleshControls();

                if (FindIsStay)
                {
                    this.ListUsers.Items.Clear();
                    this.ListUsers.Items.AddRange(MainteCmd.GetAllUsers());
                    return;
                }

                var query = (from item in allUser
                             where item.Text.ToLower().Contains(this.TxtFindUserId.Text.ToLower())
                             select item);

                this.ListUsers.Items.Clear();

                this.ListUsers.Items.AddRange(query.ToArray());
            }
            catch (Exception ex)
            {
                LogWrite.LogOutput(LogMsg004, ex);
                MessageBox.Show("処理中にエラーが発生しました。" + "\r\n" + ex.Message, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.ListUsers.EndUpdate();
            }
        }

        #endregion//プライベートメソッド
    }
}
