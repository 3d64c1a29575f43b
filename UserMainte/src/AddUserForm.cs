/*
 * A modal WinForms dialog for entering a new user: the ID's local part plus a domain picked from a
 * list, a password typed twice, an admin flag, an authentication type, an expiry date and an
 * enabled flag. On Load, the domain list is filled from MaintenanceCommand. On OK, the ID, the
 * password pair and a duplicate lookup are checked in that order, and only then are the inputs
 * copied into InputValue for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DrameVia
{
    public class AddUserForm : Form
    {
        private IContainer components;
        private Label LblUserId;
        private Label LblPassword;
        private Label LblPasswordConfirm;
        private Label LblAuthType;
        private Label LblExpDate;
        private Button BtnOk;
        private Button BtnCancel;
        private TextBox TxtPasswordConfirm;
        private TextBox TxtPassword;
        private CheckBox ChkIsAdmin;
        private ComboBox CmbAuthType;
        private DateTimePicker DtpExpDate;
        private CheckBox ChkEnabled;
        private TextBox TxtUserId;
        private ComboBox cmb_domain;
        private Label label1;

        /// <summary>
        /// Populated only when every check in BtnOk_Click passes.
        /// </summary>
        public UserProperty InputValue;
        private List<string> RegistedUserIds;
        //メンテコマンド
        private MaintenanceCommand MainteCmd;

        public AddUserForm(List<string> registedUserIds)
        {
            InitializeComponent();
            InputValue = new UserProperty();
            RegistedUserIds = registedUserIds;
            // The expiry defaults to one month from today, and index 0 preselects the first
            // authentication type.
            DtpExpDate.Value = DateTime.Now.AddMonths(1);
            CmbAuthType.SelectedIndex = 0;
            MainteCmd = new MaintenanceCommand();
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            string userid = this.TxtUserId.Text+ "@" + cmb_domain.SelectedValue.ToString();

            if (UserProperty.IsWrongUserId(TxtUserId, userid, RegistedUserIds))
            {
                // BtnOk carries DialogResult.OK, so resetting it to None here stops the dialog
                // from closing and lets the user correct the input.
                DialogResult = DialogResult.None;
                return;
            }
            if (UserProperty.IsWrongPassword(TxtPassword, TxtPasswordConfirm))
            {
                DialogResult = DialogResult.None;
                return;
            }
            //ユーザーの重複チェック
            if (MainteCmd.CheckUser(userid))
            {
                DialogResult = DialogResult.None;
                MessageBox.Show("ユーザーIDは既に登録されています。", "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            InputValue.UserId = this.TxtUserId.Text + "@" + cmb_domain.SelectedValue.ToString();
            InputValue.Password = TxtPassword.Text;
            InputValue.PasswordSha2 = TxtPassword.Text;
            InputValue.IsAdmin = ChkIsAdmin.Checked;
            InputValue.AuthType = UserProperty.GetAuthType(CmbAuthType.SelectedItem.ToString());
            InputValue.ExpDate = DtpExpDate.Value;
            InputValue.Enabled = ChkEnabled.Checked;
        }

        private void AddUserForm_Load(object sender, EventArgs e)
        {
            // The returned items must expose Name and Value properties, because DisplayMember and
            // ValueMember refer to them by those names.
            cmb_domain.DataSource = MainteCmd.GetDomainList();
            cmb_domain.DisplayMember = "Name";
            cmb_domain.ValueMember = "Value";

            // This centres the form in the primary screen's working area.
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, not during finalization.
            if (disposing && (this.components != null)) this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddUserForm));
            LblUserId = new Label();
            TxtUserId = new TextBox();
            LblPassword = new Label();
            TxtPassword = new TextBox();
            LblPasswordConfirm = new Label();
            TxtPasswordConfirm = new TextBox();
            ChkIsAdmin = new CheckBox();
            CmbAuthType = new ComboBox();
            LblAuthType = new Label();
            DtpExpDate = new DateTimePicker();
            LblExpDate = new Label();
            ChkEnabled = new CheckBox();
            BtnOk = new Button();
            BtnCancel = new Button();
            this.cmb_domain = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            SuspendLayout();
            LblUserId.AutoSize = true;
            LblUserId.Location = new Point(18, 17);
            LblUserId.Name = "LblUserId";
            LblUserId.Size = new Size(72, 12);
            LblUserId.TabIndex = 0;
            LblUserId.Text = "ユーザーID(&U)";
            TxtUserId.Location = new Point(20, 32);
            TxtUserId.MaxLength = 100;
            TxtUserId.Name = "TxtUserId";
            TxtUserId.Size = new Size(108,19);
            TxtUserId.TabIndex = 1;
            LblPassword.AutoSize = true;
            LblPassword.Location = new Point(20, 60);
            LblPassword.Name = "LblPassword";
            LblPassword.Size = new Size(67, 12);
            LblPassword.TabIndex = 2;
            LblPassword.Text = "パスワード(&P)";
            TxtPassword.Location = new Point(20, 75);
            TxtPassword.MaxLength = 500;
            TxtPassword.Name = "TxtPassword";
            TxtPassword.PasswordChar = '●';
            TxtPassword.Size = new Size(200, 19);
            TxtPassword.TabIndex = 3;
            LblPasswordConfirm.AutoSize = true;
            LblPasswordConfirm.Location = new Point(20, 103);
            LblPasswordConfirm.Name = "LblPasswordConfirm";
            LblPasswordConfirm.Size = new Size(102, 12);
            LblPasswordConfirm.TabIndex = 4;
            LblPasswordConfirm.Text = "パスワードの確認(&C)";
            TxtPasswordConfirm.Location = new Point(20, 118);
            TxtPasswordConfirm.MaxLength = 500;
            TxtPasswordConfirm.Name = "TxtPasswordConfirm";
            TxtPasswordConfirm.PasswordChar = '●';
            TxtPasswordConfirm.Size = new Size(200, 19);
            TxtPasswordConfirm.TabIndex = 5;
            ChkIsAdmin.AutoSize = true;
            ChkIsAdmin.Location = new Point(20, 150);
            ChkIsAdmin.Name = "ChkIsAdmin";
            ChkIsAdmin.Size = new Size(145, 16);
            ChkIsAdmin.TabIndex = 6;
            ChkIsAdmin.Text = "管理者として登録する(&A)";
            ChkIsAdmin.UseVisualStyleBackColor = true;
            CmbAuthType.DropDownStyle = ComboBoxStyle.DropDownList;
            CmbAuthType.FormattingEnabled = true;
            CmbAuthType.Items.AddRange(new object[] { "フォーム認証", "ADFS" });
            CmbAuthType.Location = new Point(20, 195);
            CmbAuthType.Name = "CmbAuthType";
            CmbAuthType.Size = new Size(145, 20);
            CmbAuthType.TabIndex = 8;
            LblAuthType.AutoSize = true;
            LblAuthType.Location = new Point(20, 180);
            LblAuthType.Name = "LblAuthType";
            LblAuthType.Size = new Size(78, 12);
            LblAuthType.TabIndex = 7;
            LblAuthType.Text = "認証の種類(&T)";
            DtpExpDate.CustomFormat = "yyyy/MM/dd";
            DtpExpDate.Location = new Point(20, 245);
            DtpExpDate.MinDate = new DateTime(2011, 3, 9, 0, 0, 0, 0);
            DtpExpDate.Name = "DtpExpDate";
            DtpExpDate.Size = new Size(145, 19);
            DtpExpDate.TabIndex = 10;
            LblExpDate.AutoSize = true;
            LblExpDate.Location = new Point(20, 230);
            LblExpDate.Name = "LblExpDate";
            LblExpDate.Size = new Size(69, 12);
            LblExpDate.TabIndex = 9;
            LblExpDate.Text = "有効期限(&D)";
            ChkEnabled.AutoSize = true;
            ChkEnabled.Checked = true;
            ChkEnabled.CheckState = CheckState.Checked;
            ChkEnabled.Location = new Point(20, 280);
            ChkEnabled.Name = "ChkEnabled";
            ChkEnabled.Size = new Size(87, 16);
            ChkEnabled.TabIndex = 11;
            ChkEnabled.Text = "利用許可(&E)";
            ChkEnabled.UseVisualStyleBackColor = true;
            BtnOk.DialogResult = DialogResult.OK;
            BtnOk.Location = new Point(74, 325);
            BtnOk.Name = "BtnOk";
            BtnOk.Size = new Size(100, 25);
            BtnOk.TabIndex = 12;
            BtnOk.Text = "作成";
            BtnOk.UseVisualStyleBackColor = true;
            BtnOk.Click += BtnOk_Click;
            BtnCancel.DialogResult = DialogResult.Cancel;
            BtnCancel.Location = new Point(180, 325);
            BtnCancel.Name = "BtnCancel";
            BtnCancel.Size = new Size(100, 25);
            BtnCancel.TabIndex = 13;
            BtnCancel.Text = "キャンセル";
            BtnCancel.UseVisualStyleBackColor = true;
            this.cmb_domain.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_domain.FormattingEnabled = true;
            this.cmb_domain.Location = new Point(152, 32);
            this.cmb_domain.Name = "cmb_domain";
            this.cmb_domain.Size = new System.Drawing.Size(128, 20);
            this.cmb_domain.TabIndex = 14;
            // label1
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(131, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(19, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "@";
            AcceptButton = BtnOk;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = BtnCancel;
            ClientSize = new Size(294, 362);
            this.Controls.Add(this.cmb_domain);
            Controls.Add(BtnCancel);
            Controls.Add(BtnOk);
            Controls.Add(ChkEnabled);
            Controls.Add(LblExpDate);
            Controls.Add(DtpExpDate);
            Controls.Add(LblAuthType);
            Controls.Add(CmbAuthType);
            Controls.Add(ChkIsAdmin);
            Controls.Add(TxtPasswordConfirm);
            Controls.Add(LblPasswordConfirm);
            Controls.Add(TxtPassword);
            Controls.Add(LblPassword);
            Controls.Add(TxtUserId);
            Controls.Add(this.label1);
            Controls.Add(LblUserId);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddUserForm";
            Text = "新しいユーザー";
            Load += AddUserForm_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
