/*
 * Dialog that collects and confirms a new password for one user and, on a valid OK, stores it in
 * InputValue.Password for the caller to read.
 */
using System;
using System.Windows.Forms;

namespace DrameVia
{
	public partial class PasswordResetForm : Form
	{
		public UserProperty InputValue;

		public PasswordResetForm(string userId)
		{
			InitializeComponent();
			this.Text = this.Text.Replace("User", userId);

			this.InputValue = new UserProperty()
			{
				UserId = userId
			};
		}

		private void BtnOk_Click(object sender, EventArgs e)
		{
			if (UserProperty.IsWrongPassword(this.TxtNewPassword, this.TxtNewPasswordConfirm))
			{
				// Overrides the OK button's DialogResult so the dialog stays open for correction.
				this.DialogResult = DialogResult.None;
				return;
			}

			this.InputValue.Password = this.TxtNewPassword.Text;
		}

		private void PasswordResetForm_Load(object sender, EventArgs e)
		{
			this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
			this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
		}
	}

}
