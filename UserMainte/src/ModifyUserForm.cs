
/*
 * Modal dialog for editing one user's admin flag, authentication type, expiration date and enabled
 * flag. The constructor fills the controls from a UserProperty and keeps it as InputValue.
 * BtnOk_Click writes the control values back into InputValue and sets DialogResult, which starts
 * the close. ModifyUserForm_FormClosing then refuses to close when the edited user is the
 * logged-in one and the values would remove admin rights, disable it or end its validity by today.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DrameVia
{
    /// <summary>
    /// ユーザーメンテナンス画面（編集・追加用）
    /// </summary>
    public partial class ModifyUserForm : Form
    {
        /// <summary>
        /// ユーザー情報
        /// </summary>
        public UserProperty InputValue;

        // OK押下判定フラグ
        private bool isOK;

        // エラーメッセージ
        private const string ErrMsg001 = "ログインユーザーの権限を管理者以外に変更することはできません。";
        private const string ErrMsg002 = "ログインユーザーを無効に変更することはできません。";
        private const string ErrMsg003 = "ログインユーザーの有効期限を本日以前の日付に変更することはできません。";

        /// <summary>
        /// デザイナ使用時に必須
        /// </summary>
        private IContainer components = null;

        // ログインユーザーのユーザー名
        private string loginUserName = string.Empty;
        /// <summary>
        /// userName is the logged-in user's name, compared later with the user ID to decide whether
        /// the closing checks apply.
        /// </summary>
        public ModifyUserForm(string userName, UserProperty inputValue)
        {
            InitializeComponent();
            // Puts the user ID in the title in place of "User", e.g. ID u01 gives "u01 のプロパティ".
            this.Text = this.Text.Replace("User", inputValue.UserId);
            InputValue = new UserProperty(inputValue.UserId);
            TxtUserId.Text = inputValue.UserId;
            TxtCreatedDate.Text = inputValue.CreatedDate.ToString();
            TxtLastModified.Text = inputValue.LastModified.ToString();
            // 管理者を選択状態
            ChkIsAdmin.Checked = inputValue.IsAdmin;
            // A selection happens only if the returned text equals one of the list items, フォーム認証
            // or ADFS.
            CmbAuthType.SelectedItem = UserProperty.GetAuthString(inputValue.AuthType);
            // 有効期限をセット
            DtpExpDate.Value = inputValue.ExpDate;
            ChkEnabled.Checked = inputValue.Enabled;
            // InputValue is replaced by the caller's inputValue here, so the object made near the
            // top of the constructor is not the one BtnOk_Click writes to.
            InputValue = inputValue;
            loginUserName = userName;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // 各設定値をクラスのプロパティにセットする
            InputValue.IsAdmin = ChkIsAdmin.Checked;
            InputValue.AuthType = UserProperty.GetAuthType(CmbAuthType.SelectedItem.ToString());
            InputValue.ExpDate = DtpExpDate.Value;
            InputValue.Enabled = ChkEnabled.Checked;
            // Set before DialogResult so the FormClosing that follows knows the close came from
            // OK.
            isOK = true;
            // OKボタンに DialogResult を持たせず、ここで設定する（Monoは DialogResult 設定時に FormClosing を発生させるため、終了時の入力チェックをこの後に行う）
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// フォームの画面代表位置を中央に設定
        /// </summary>
        private void ModifyUserForm_Load(object sender, EventArgs e)
        {

            // フォーム代表表示位置設定
            Top = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - Height) / 2;
            // Centers on the primary screen's working area with integer division, e.g. a working
            // area 1040 high and a form 392 high give Top 324.
            Left = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - Width) / 2;
            // 先頭フォーカス設定（管理者チェックボックス）
            ChkIsAdmin.Focus();
        }

        /// <summary>
        /// 終了時の入力チェック
        /// </summary>
        private void ModifyUserForm_FormClosing(object sender, FormClosingEventArgs e)
        {

            if (isOK == true)
            {
                // Cleared first, so a later close by Cancel or the title bar after a rejected OK
                // skips these checks.
                isOK = false;

                // Checks apply only when editing the logged-in user; any other user closes with
                // whatever values were chosen.
                if (loginUserName == TxtUserId.Text)
                {
                    // ログイン中のユーザーは、管理者権限変更不可、無効にできない。
                    if(!ChkIsAdmin.Checked)
                    {
                        MessageBox.Show(ErrMsg001, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Cancelling keeps the dialog open; InputValue already holds the rejected
                        // values until the next OK writes them again.
                        e.Cancel = true;
                        return;
                    }

                    if(!ChkEnabled.Checked)
                    {
                        MessageBox.Show(ErrMsg002, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel = true;
                        return;
                    }

                    // DateTime.Now.Date is today at midnight, so an expiration of yesterday fails
                    // while tomorrow passes.
                    if(DtpExpDate.Value <= DateTime.Now.Date)
                    {
                        MessageBox.Show(ErrMsg003, "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel = true;
                        return;
                    }
                }

            }
        }

        //クリーンアップ処理
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
