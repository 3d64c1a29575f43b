namespace DrameVia
{
	partial class PasswordResetForm
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label LblNewPassword;
		private System.Windows.Forms.Button BtnOk;
		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Label LblNewPasswordConfirm;
		private System.Windows.Forms.TextBox TxtNewPasswordConfirm;
		private System.Windows.Forms.Label LblCaption1;
		private System.Windows.Forms.TextBox TxtNewPassword;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナーで生成されたコード

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasswordResetForm));
			this.TxtNewPassword = new System.Windows.Forms.TextBox();
			this.LblNewPassword = new System.Windows.Forms.Label();
			this.BtnOk = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.LblNewPasswordConfirm = new System.Windows.Forms.Label();
			this.TxtNewPasswordConfirm = new System.Windows.Forms.TextBox();
			this.LblCaption1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// TxtNewPassword
			// 
			this.TxtNewPassword.Location = new System.Drawing.Point(133, 17);
			this.TxtNewPassword.Name = "TxtNewPassword";
			this.TxtNewPassword.PasswordChar = '●';
			this.TxtNewPassword.Size = new System.Drawing.Size(242, 19);
			this.TxtNewPassword.TabIndex = 0;
			// 
			// LblNewPassword
			// 
			this.LblNewPassword.AutoSize = true;
			this.LblNewPassword.Location = new System.Drawing.Point(12, 20);
			this.LblNewPassword.Name = "LblNewPassword";
			this.LblNewPassword.Size = new System.Drawing.Size(83, 12);
			this.LblNewPassword.TabIndex = 4;
			this.LblNewPassword.Text = "新しいパスワード";
			// 
			// BtnOk
			// 
			this.BtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOk.Location = new System.Drawing.Point(195, 98);
			this.BtnOk.Name = "BtnOk";
			this.BtnOk.Size = new System.Drawing.Size(87, 31);
			this.BtnOk.TabIndex = 2;
			this.BtnOk.Text = "変更する";
			this.BtnOk.UseVisualStyleBackColor = true;
			this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
			// 
			// BtnCancel
			// 
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.Location = new System.Drawing.Point(288, 98);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(87, 31);
			this.BtnCancel.TabIndex = 3;
			this.BtnCancel.Text = "キャンセル";
			this.BtnCancel.UseVisualStyleBackColor = true;
			// 
			// LblNewPasswordConfirm
			// 
			this.LblNewPasswordConfirm.AutoSize = true;
			this.LblNewPasswordConfirm.Location = new System.Drawing.Point(12, 45);
			this.LblNewPasswordConfirm.Name = "LblNewPasswordConfirm";
			this.LblNewPasswordConfirm.Size = new System.Drawing.Size(110, 12);
			this.LblNewPasswordConfirm.TabIndex = 5;
			this.LblNewPasswordConfirm.Text = "パスワードの確認入力";
			// 
			// TxtNewPasswordConfirm
			// 
			this.TxtNewPasswordConfirm.Location = new System.Drawing.Point(133, 42);
			this.TxtNewPasswordConfirm.Name = "TxtNewPasswordConfirm";
			this.TxtNewPasswordConfirm.PasswordChar = '●';
			this.TxtNewPasswordConfirm.Size = new System.Drawing.Size(242, 19);
			this.TxtNewPasswordConfirm.TabIndex = 1;
			// 
			// LblCaption1
			// 
			this.LblCaption1.AutoSize = true;
			this.LblCaption1.Location = new System.Drawing.Point(12, 73);
			this.LblCaption1.Name = "LblCaption1";
			this.LblCaption1.Size = new System.Drawing.Size(275, 12);
			this.LblCaption1.TabIndex = 6;
			this.LblCaption1.Text = "[キャンセル] をクリックすると、パスワードは変更されません。";
			// 
			// PasswordResetForm
			// 
			this.AcceptButton = this.BtnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.BtnCancel;
			this.ClientSize = new System.Drawing.Size(389, 136);
			this.Controls.Add(this.LblCaption1);
			this.Controls.Add(this.TxtNewPasswordConfirm);
			this.Controls.Add(this.LblNewPasswordConfirm);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.BtnOk);
			this.Controls.Add(this.LblNewPassword);
			this.Controls.Add(this.TxtNewPassword);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PasswordResetForm";
			this.ShowInTaskbar = false;
			this.Text = "Userのパスワードリセット";
			this.Load += new System.EventHandler(this.PasswordResetForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
