namespace DrameVia
{
    partial class HABMAddressBooksGroupForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード.

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HABMAddressBooksGroupForm));
            this.labelGroupName = new System.Windows.Forms.Label();
            this.textGroupName = new System.Windows.Forms.TextBox();
            this.checkIsExclusion = new System.Windows.Forms.CheckBox();
            this.labelAddressBooks = new System.Windows.Forms.Label();
            this.listViewAddressBooks = new System.Windows.Forms.ListView();
            this.columnBookName = new System.Windows.Forms.ColumnHeader();
            this.columnBookCode = new System.Windows.Forms.ColumnHeader();
            this.labelMembers = new System.Windows.Forms.Label();
            this.textMembers = new System.Windows.Forms.TextBox();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelGroupName
            // 
            this.labelGroupName.AutoSize = true;
            this.labelGroupName.Location = new System.Drawing.Point(20, 23);
            this.labelGroupName.Name = "labelGroupName";
            this.labelGroupName.Size = new System.Drawing.Size(61, 12);
            this.labelGroupName.TabIndex = 0;
            this.labelGroupName.Text = "グループ名";
            // 
            // textGroupName
            // 
            this.textGroupName.Location = new System.Drawing.Point(100, 20);
            this.textGroupName.Name = "textGroupName";
            this.textGroupName.Size = new System.Drawing.Size(304, 19);
            this.textGroupName.TabIndex = 1;
            // 
            // checkIsExclusion
            // 
            this.checkIsExclusion.AutoSize = true;
            this.checkIsExclusion.Location = new System.Drawing.Point(100, 48);
            this.checkIsExclusion.Name = "checkIsExclusion";
            this.checkIsExclusion.Size = new System.Drawing.Size(48, 16);
            this.checkIsExclusion.TabIndex = 2;
            this.checkIsExclusion.Text = "除外";
            this.checkIsExclusion.UseVisualStyleBackColor = true;
            // 
            // labelAddressBooks
            // 
            this.labelAddressBooks.AutoSize = true;
            this.labelAddressBooks.Location = new System.Drawing.Point(20, 76);
            this.labelAddressBooks.Name = "labelAddressBooks";
            this.labelAddressBooks.Size = new System.Drawing.Size(173, 12);
            this.labelAddressBooks.TabIndex = 3;
            this.labelAddressBooks.Text = "アドレス帳（チェックしたものが有効）";
            // 
            // listViewAddressBooks
            // 
            this.listViewAddressBooks.CheckBoxes = true;
            this.listViewAddressBooks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnBookName,
            this.columnBookCode});
            this.listViewAddressBooks.FullRowSelect = true;
            this.listViewAddressBooks.GridLines = true;
            this.listViewAddressBooks.HideSelection = false;
            this.listViewAddressBooks.Location = new System.Drawing.Point(20, 94);
            this.listViewAddressBooks.Name = "listViewAddressBooks";
            this.listViewAddressBooks.Size = new System.Drawing.Size(384, 130);
            this.listViewAddressBooks.TabIndex = 4;
            this.listViewAddressBooks.UseCompatibleStateImageBehavior = false;
            this.listViewAddressBooks.View = System.Windows.Forms.View.Details;
            // 
            // columnBookName
            // 
            this.columnBookName.Text = "アドレス帳名";
            this.columnBookName.Width = 240;
            // 
            // columnBookCode
            // 
            this.columnBookCode.Text = "アドレス帳コード";
            this.columnBookCode.Width = 120;
            // 
            // labelMembers
            // 
            this.labelMembers.AutoSize = true;
            this.labelMembers.Location = new System.Drawing.Point(20, 238);
            this.labelMembers.Name = "labelMembers";
            this.labelMembers.Size = new System.Drawing.Size(197, 12);
            this.labelMembers.TabIndex = 5;
            this.labelMembers.Text = "メンバー（メールアドレスを1行に1件）";
            // 
            // textMembers
            // 
            this.textMembers.AcceptsReturn = true;
            this.textMembers.Location = new System.Drawing.Point(20, 256);
            this.textMembers.Multiline = true;
            this.textMembers.Name = "textMembers";
            this.textMembers.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textMembers.Size = new System.Drawing.Size(384, 130);
            this.textMembers.TabIndex = 6;
            // 
            // buttonImport
            // 
            this.buttonImport.Location = new System.Drawing.Point(20, 394);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(90, 24);
            this.buttonImport.TabIndex = 7;
            this.buttonImport.Text = "インポート...";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new System.Drawing.Point(120, 394);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(90, 24);
            this.buttonExport.TabIndex = 8;
            this.buttonExport.Text = "エクスポート...";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(240, 436);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(74, 24);
            this.buttonOK.TabIndex = 9;
            this.buttonOK.Text = "登録";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(330, 436);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(74, 24);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // HABMAddressBooksGroupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(424, 480);
            this.Controls.Add(this.labelGroupName);
            this.Controls.Add(this.textGroupName);
            this.Controls.Add(this.checkIsExclusion);
            this.Controls.Add(this.labelAddressBooks);
            this.Controls.Add(this.listViewAddressBooks);
            this.Controls.Add(this.labelMembers);
            this.Controls.Add(this.textMembers);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HABMAddressBooksGroupForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "組織階層情報 利用グループ";
            this.Load += new System.EventHandler(this.HABMAddressBooksGroupForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion //Windows フォーム デザイナーで生成されたコード.

        private System.Windows.Forms.Label labelGroupName;
        private System.Windows.Forms.TextBox textGroupName;
        private System.Windows.Forms.CheckBox checkIsExclusion;
        private System.Windows.Forms.Label labelAddressBooks;
        private System.Windows.Forms.ListView listViewAddressBooks;
        private System.Windows.Forms.ColumnHeader columnBookName;
        private System.Windows.Forms.ColumnHeader columnBookCode;
        private System.Windows.Forms.Label labelMembers;
        private System.Windows.Forms.TextBox textMembers;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
