using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DrameVia
{
    partial class ModifyUserForm
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナのサポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ModifyUserForm));
            this.BtnCancel = new Button();
            this.BtnOk = new Button();
            this.ChkIsAdmin = new CheckBox();
            this.LblUserId = new Label();
            this.TxtUserId = new TextBox();
            this.TxtLastModified = new TextBox();
            this.LblLastModified = new Label();
            this.TxtCreatedDate = new TextBox();
            this.LblCreatedDate = new Label();
            this.SuspendLayout();
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(164, 191);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(100, 25);
            this.BtnCancel.TabIndex = 7;
            this.BtnCancel.Text = "キャンセル";
            this.BtnCancel.UseVisualStyleBackColor = true;
            // 
            // BtnOk
            // 
            this.BtnOk.Location = new System.Drawing.Point(58, 191);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new System.Drawing.Size(100, 25);
            this.BtnOk.TabIndex = 6;
            this.BtnOk.Text = "OK";
            this.BtnOk.UseVisualStyleBackColor = true;
            this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // ChkIsAdmin
            // 
            this.ChkIsAdmin.AutoSize = true;
            this.ChkIsAdmin.Location = new System.Drawing.Point(24, 56);
            this.ChkIsAdmin.Name = "ChkIsAdmin";
            this.ChkIsAdmin.Size = new System.Drawing.Size(145, 16);
            this.ChkIsAdmin.TabIndex = 0;
            this.ChkIsAdmin.Text = "管理者として登録する(&A)";
            this.ChkIsAdmin.UseVisualStyleBackColor = true;
            // 
            // LblUserId
            // 
            this.LblUserId.AutoSize = true;
            this.LblUserId.Location = new System.Drawing.Point(24, 10);
            this.LblUserId.Name = "LblUserId";
            this.LblUserId.Size = new System.Drawing.Size(56, 12);
            this.LblUserId.TabIndex = 8;
            this.LblUserId.Text = "ユーザーID";
            // 
            // TxtUserId
            // 
            this.TxtUserId.Location = new System.Drawing.Point(24, 25);
            this.TxtUserId.Name = "TxtUserId";
            this.TxtUserId.ReadOnly = true;
            this.TxtUserId.Size = new System.Drawing.Size(200, 19);
            this.TxtUserId.TabIndex = 9;
            // 
            // TxtLastModified
            // 
            this.TxtLastModified.Location = new System.Drawing.Point(24, 153);
            this.TxtLastModified.MaxLength = 500;
            this.TxtLastModified.Name = "TxtLastModified";
            this.TxtLastModified.ReadOnly = true;
            this.TxtLastModified.Size = new System.Drawing.Size(200, 19);
            this.TxtLastModified.TabIndex = 13;
            // 
            // LblLastModified
            // 
            this.LblLastModified.AutoSize = true;
            this.LblLastModified.Location = new System.Drawing.Point(24, 138);
            this.LblLastModified.Name = "LblLastModified";
            this.LblLastModified.Size = new System.Drawing.Size(41, 12);
            this.LblLastModified.TabIndex = 12;
            this.LblLastModified.Text = "更新日";
            // 
            // TxtCreatedDate
            // 
            this.TxtCreatedDate.Location = new System.Drawing.Point(24, 105);
            this.TxtCreatedDate.MaxLength = 500;
            this.TxtCreatedDate.Name = "TxtCreatedDate";
            this.TxtCreatedDate.ReadOnly = true;
            this.TxtCreatedDate.Size = new System.Drawing.Size(200, 19);
            this.TxtCreatedDate.TabIndex = 11;
            // 
            // LblCreatedDate
            // 
            this.LblCreatedDate.AutoSize = true;
            this.LblCreatedDate.Location = new System.Drawing.Point(24, 90);
            this.LblCreatedDate.Name = "LblCreatedDate";
            this.LblCreatedDate.Size = new System.Drawing.Size(41, 12);
            this.LblCreatedDate.TabIndex = 10;
            this.LblCreatedDate.Text = "登録日";
            // 
            // ModifyUserForm
            // 
            this.AcceptButton = this.BtnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(276, 232);
            this.Controls.Add(this.TxtLastModified);
            this.Controls.Add(this.LblLastModified);
            this.Controls.Add(this.TxtCreatedDate);
            this.Controls.Add(this.LblCreatedDate);
            this.Controls.Add(this.TxtUserId);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.ChkIsAdmin);
            this.Controls.Add(this.LblUserId);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModifyUserForm";
            this.ShowInTaskbar = false;
            this.Text = "User のプロパティ";
            this.Load += new System.EventHandler(this.ModifyUserForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.ModifyUserForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Button BtnCancel;
        private Button BtnOk;
        private CheckBox ChkIsAdmin;
        private Label LblUserId;
        private TextBox TxtUserId;
        private TextBox TxtLastModified;
        private Label LblLastModified;
        private TextBox TxtCreatedDate;
        private Label LblCreatedDate;
    }
}
