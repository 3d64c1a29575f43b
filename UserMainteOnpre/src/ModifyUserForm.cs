using System;
using System.Windows.Forms;

namespace DrameVia
{
    /// <summary>
    /// User のプロパティ画面
    /// </summary>
    public partial class ModifyUserForm : Form
    {
        public UserProperty InputValue; // ユーザ情報
        private bool isOK;              // ＯＫ？
        
        // MessageBox用メッセージ
        private const string ErrMsg001 = "ログインユーザーの権限を管理者以外に変更することはできません。";
                
        private string loginUserName = string.Empty;    // ログインユーザー
        
        /// <summary>
        /// クラスコンストラクタ
        /// </summary>
        /// <param name="inputValue">ユーザー情報</param>
        public ModifyUserForm(string userName, UserProperty inputValue)
        {
            InitializeComponent();

            // Puts the ID in the title, e.g. "User のプロパティ" becomes "u01 のプロパティ".
            this.Text = this.Text.Replace("User", inputValue.UserId);

            this.InputValue = new UserProperty(inputValue.UserId);

            TxtUserId.Text = inputValue.UserId;
            TxtCreatedDate.Text = inputValue.CreatedDate.ToString();
            TxtLastModified.Text = inputValue.LastModified.ToString();

            ChkIsAdmin.Checked = inputValue.IsAdmin;
            this.InputValue = inputValue;
            
            loginUserName = userName;
        }

        /// <summary>
        /// ＯＫボタンクリックイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            // The OK button has no DialogResult of its own: it is set here, after isOK, so that
            // FormClosing runs after this click also under Mono, which raises it as soon as
            // DialogResult is set.
            InputValue.IsAdmin = ChkIsAdmin.Checked;
            InputValue.Enabled = true;
            
            isOK = true;
            DialogResult = DialogResult.OK;
        }
        
        /// <summary>
        /// ユーザーのプロパティ Loadイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModifyUserForm_Load(object sender, EventArgs e)
        {
            // Centres on the primary screen's working area.
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;

            this.ChkIsAdmin.Focus();
        }

        /// <summary>
        /// フォームクローズ時イベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModifyUserForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close started by the OK button is checked; Cancel, Esc and the close box pass
            // through unchecked.
            if(isOK)
            {
                // Cleared before the check so that, if the close is refused, a later Cancel or
                // close-box close is not checked again.
                isOK = false;

                // Plain case-sensitive comparison of the login name with the shown ID.
                if (loginUserName == TxtUserId.Text && ChkIsAdmin.Checked == false)
                {
                    MessageBox.Show(ErrMsg001, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    e.Cancel = true;
                }
            }
        }
    }
}
