/*
 * Shows a modal dialog that collects a new user ID and an admin flag. BtnOk carries
 * DialogResult.OK and is the AcceptButton, so clicking it or pressing Enter closes the dialog
 * unless BtnOk_Click sets DialogResult back to None. The ID is checked first against the list
 * passed to the constructor through UserProperty.IsWrongUserId, then through MainteCmd.CheckUser,
 * which is built from the admin credentials. InputValue is filled only when both checks pass, so
 * the caller should read it only after the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace DrameVia
{
    /// <summary>
    /// ユーザー追加フォーム
    /// </summary>
    public partial class AddUserForm : Form
    {
        /// <summary>
        /// ユーザー情報
        /// </summary>
        public UserProperty InputValue;

        /// <summary>
        /// ユーザーIDリスト
        /// </summary>
        private List<string> RegistedUserIds;

        /// <summary>
        /// メンテナンスコマンド
        /// </summary>
        private MaintenanceCommand MainteCmd;

        #region イベント

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="registedUserIds">ユーザーIDリスト</param>
        /// <param name="username">管理ユーザー名</param>
        /// <param name="password">管理ユーザーパスワード</param>
        /// <param name="domain">ドメイン</param>
        public AddUserForm(List<string> registedUserIds, string username, string password, string domain)
        {
            InitializeComponent();

            // Created here so the caller never gets null, even after Cancel; its fields stay at
            // their defaults unless OK succeeds.
            InputValue = new UserProperty();

            RegistedUserIds = registedUserIds;
            // The credentials are used only to build this command; the dialog keeps none of them
            // itself.
            MainteCmd = new MaintenanceCommand(username, password, domain);
        }

        /// <summary>
        /// OKボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            string userId = TxtUserId.Text;

            // ユーザーIDが有効かチェック
            if (UserProperty.IsWrongUserId(TxtUserId, userId, RegistedUserIds))
            {
                // None cancels the close that BtnOk's DialogResult.OK would otherwise cause, so
                // the user can correct the ID.
                DialogResult = DialogResult.None;
                return;
            }

            // 登録済みユーザーとの重複チェック
            if (MainteCmd.CheckUser(userId))
            {
                // The dialog stays open here as well, and this message box is shown after that.
                DialogResult = DialogResult.None;
                MessageBox.Show("ユーザーIDは既に登録されています。", "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // 有効なユーザーIDであった場合は値を格納する
            InputValue.UserId = TxtUserId.Text;
            // The value is stored only after both checks pass. A new user is always stored with
            // Enabled set to true.
            InputValue.IsAdmin = ChkIsAdmin.Checked;
            InputValue.Enabled = true;
        }

        /// <summary>
        /// 画面ロードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddUserForm_Load(object sender, EventArgs e)
        {
            // 位置調整
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
            // This centres the form on the primary screen's working area, for example a height of
            // 1040 and a form height of 180 give Top = (1040 - 180) / 2 = 430.
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
        }

        #endregion
    }
}
