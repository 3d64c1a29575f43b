namespace DrameVia
{
    partial class ModifyUserForm
    {
        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifyUserForm));
            this.BtnCancel = new System.Windows.Forms.Button();
            this.BtnOk = new System.Windows.Forms.Button();
            this.ChkEnabled = new System.Windows.Forms.CheckBox();
            this.LblExpDate = new System.Windows.Forms.Label();
            this.DtpExpDate = new System.Windows.Forms.DateTimePicker();
            this.LblAuthType = new System.Windows.Forms.Label();
            this.CmbAuthType = new System.Windows.Forms.ComboBox();
            this.ChkIsAdmin = new System.Windows.Forms.CheckBox();
            this.LblUserId = new System.Windows.Forms.Label();
            this.TxtUserId = new System.Windows.Forms.TextBox();
            this.TxtLastModified = new System.Windows.Forms.TextBox();
            this.LblLastModified = new System.Windows.Forms.Label();
            this.TxtCreatedDate = new System.Windows.Forms.TextBox();
            this.LblCreatedDate = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(164, 313);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(100, 25);
            this.BtnCancel.TabIndex = 7;
            this.BtnCancel.Text = "キャンセル";
            this.BtnCancel.UseVisualStyleBackColor = true;
            // 
            // BtnOk
            // 
            this.BtnOk.Location = new System.Drawing.Point(58, 313);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new System.Drawing.Size(100, 25);
            this.BtnOk.TabIndex = 6;
            this.BtnOk.Text = "OK";
            this.BtnOk.UseVisualStyleBackColor = true;
            this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // ChkEnabled
            // 
            this.ChkEnabled.AutoSize = true;
            this.ChkEnabled.Checked = true;
            this.ChkEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkEnabled.Location = new System.Drawing.Point(24, 186);
            this.ChkEnabled.Name = "ChkEnabled";
            this.ChkEnabled.Size = new System.Drawing.Size(63, 16);
            this.ChkEnabled.TabIndex = 5;
            this.ChkEnabled.Text = "有効(&E)";
            this.ChkEnabled.UseVisualStyleBackColor = true;
            // 
            // LblExpDate
            // 
            this.LblExpDate.AutoSize = true;
            this.LblExpDate.Location = new System.Drawing.Point(24, 141);
            this.LblExpDate.Name = "LblExpDate";
            this.LblExpDate.Size = new System.Drawing.Size(69, 12);
            this.LblExpDate.TabIndex = 3;
            this.LblExpDate.Text = "有効期限(&D)";
            // 
            // DtpExpDate
            // 
            this.DtpExpDate.CustomFormat = "yyyy/MM/dd";
            this.DtpExpDate.Location = new System.Drawing.Point(24, 156);
            this.DtpExpDate.MinDate = new System.DateTime(2011, 3, 9, 0, 0, 0, 0);
            this.DtpExpDate.Name = "DtpExpDate";
            this.DtpExpDate.Size = new System.Drawing.Size(145, 19);
            this.DtpExpDate.TabIndex = 4;
            // 
            // LblAuthType
            // 
            this.LblAuthType.AutoSize = true;
            this.LblAuthType.Location = new System.Drawing.Point(24, 86);
            this.LblAuthType.Name = "LblAuthType";
            this.LblAuthType.Size = new System.Drawing.Size(78, 12);
            this.LblAuthType.TabIndex = 1;
            this.LblAuthType.Text = "認証の種類(&T)";
            // 
            // CmbAuthType
            // 
            this.CmbAuthType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbAuthType.FormattingEnabled = true;
            this.CmbAuthType.Items.AddRange(new object[] {
            "フォーム認証",
            "ADFS"});
            this.CmbAuthType.Location = new System.Drawing.Point(24, 101);
            this.CmbAuthType.Name = "CmbAuthType";
            this.CmbAuthType.Size = new System.Drawing.Size(145, 20);
            this.CmbAuthType.TabIndex = 2;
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
            this.TxtUserId.Size = new System.Drawing.Size(236, 19);
            this.TxtUserId.TabIndex = 9;
            // 
            // TxtLastModified
            // 
            this.TxtLastModified.Location = new System.Drawing.Point(24, 279);
            this.TxtLastModified.MaxLength = 500;
            this.TxtLastModified.Name = "TxtLastModified";
            this.TxtLastModified.ReadOnly = true;
            this.TxtLastModified.Size = new System.Drawing.Size(200, 19);
            this.TxtLastModified.TabIndex = 13;
            // 
            // LblLastModified
            // 
            this.LblLastModified.AutoSize = true;
            this.LblLastModified.Location = new System.Drawing.Point(24, 264);
            this.LblLastModified.Name = "LblLastModified";
            this.LblLastModified.Size = new System.Drawing.Size(41, 12);
            this.LblLastModified.TabIndex = 12;
            this.LblLastModified.Text = "更新日";
            // 
            // TxtCreatedDate
            // 
            this.TxtCreatedDate.Location = new System.Drawing.Point(24, 231);
            this.TxtCreatedDate.MaxLength = 500;
            this.TxtCreatedDate.Name = "TxtCreatedDate";
            this.TxtCreatedDate.ReadOnly = true;
            this.TxtCreatedDate.Size = new System.Drawing.Size(200, 19);
            this.TxtCreatedDate.TabIndex = 11;
            // 
            // LblCreatedDate
            // 
            this.LblCreatedDate.AutoSize = true;
            this.LblCreatedDate.Location = new System.Drawing.Point(24, 216);
            this.LblCreatedDate.Name = "LblCreatedDate";
            this.LblCreatedDate.Size = new System.Drawing.Size(41, 12);
            this.LblCreatedDate.TabIndex = 10;
            this.LblCreatedDate.Text = "登録日";
            // 
            // ModifyUserForm
            // 
            this.AcceptButton = this.BtnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(276, 353);
            this.Controls.Add(this.TxtLastModified);
            this.Controls.Add(this.LblLastModified);
            this.Controls.Add(this.TxtCreatedDate);
            this.Controls.Add(this.LblCreatedDate);
            this.Controls.Add(this.TxtUserId);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.ChkEnabled);
            this.Controls.Add(this.LblExpDate);
            this.Controls.Add(this.DtpExpDate);
            this.Controls.Add(this.LblAuthType);
            this.Controls.Add(this.CmbAuthType);
            this.Controls.Add(this.ChkIsAdmin);
            this.Controls.Add(this.LblUserId);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModifyUserForm";
            this.Text = "User のプロパティ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ModifyUserForm_FormClosing);
            this.Load += new System.EventHandler(this.ModifyUserForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.Button BtnOk;
        private System.Windows.Forms.CheckBox ChkEnabled;
        private System.Windows.Forms.Label LblExpDate;
        private System.Windows.Forms.DateTimePicker DtpExpDate;
        private System.Windows.Forms.Label LblAuthType;
        private System.Windows.Forms.ComboBox CmbAuthType;
        private System.Windows.Forms.CheckBox ChkIsAdmin;
        private System.Windows.Forms.Label LblUserId;
        private System.Windows.Forms.TextBox TxtUserId;
        private System.Windows.Forms.TextBox TxtLastModified;
        private System.Windows.Forms.Label LblLastModified;
        private System.Windows.Forms.TextBox TxtCreatedDate;
        private System.Windows.Forms.Label LblCreatedDate;
    }
}
