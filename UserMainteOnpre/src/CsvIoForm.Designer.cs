namespace DrameVia
{
    partial class CsvIoForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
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

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CsvIoForm));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.FilePanel = new System.Windows.Forms.Panel();
            this.Title2 = new System.Windows.Forms.Label();
            this.Title1 = new System.Windows.Forms.Label();
            this.Btn_Exit = new System.Windows.Forms.Button();
            this.Btn_OK = new System.Windows.Forms.Button();
            this.Txt_Detail = new System.Windows.Forms.TextBox();
            this.Btn_FileSelect = new System.Windows.Forms.Button();
            this.Txt_File = new System.Windows.Forms.TextBox();
            this.StatusPanel = new System.Windows.Forms.Panel();
            this.Btn_Cancel = new System.Windows.Forms.Button();
            this.btn_Close = new System.Windows.Forms.Button();
            this.Txt_Report = new System.Windows.Forms.TextBox();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.Lbl_Result = new System.Windows.Forms.Label();
            this.Prg_Status = new System.Windows.Forms.ProgressBar();
            this.FilePanel.SuspendLayout();
            this.StatusPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "csv";
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "CSV (カンマ区切り)(*.csv)|*.csv";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "csv";
            this.saveFileDialog1.Filter = "CSV (カンマ区切り)(*.csv)|*.csv";
            this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
            // 
            // FilePanel
            // 
            this.FilePanel.Controls.Add(this.Title2);
            this.FilePanel.Controls.Add(this.Title1);
            this.FilePanel.Controls.Add(this.Btn_Exit);
            this.FilePanel.Controls.Add(this.Btn_OK);
            this.FilePanel.Controls.Add(this.Txt_Detail);
            this.FilePanel.Controls.Add(this.Btn_FileSelect);
            this.FilePanel.Controls.Add(this.Txt_File);
            this.FilePanel.Location = new System.Drawing.Point(0, 0);
            this.FilePanel.Name = "FilePanel";
            this.FilePanel.Size = new System.Drawing.Size(494, 179);
            this.FilePanel.TabIndex = 17;
            // 
            // Title2
            // 
            this.Title2.AutoSize = true;
            this.Title2.Location = new System.Drawing.Point(25, 52);
            this.Title2.Name = "Title2";
            this.Title2.Size = new System.Drawing.Size(73, 12);
            this.Title2.TabIndex = 15;
            this.Title2.Text = "ファイルの内容";
            // 
            // Title1
            // 
            this.Title1.AutoSize = true;
            this.Title1.Location = new System.Drawing.Point(25, 10);
            this.Title1.Name = "Title1";
            this.Title1.Size = new System.Drawing.Size(104, 12);
            this.Title1.TabIndex = 14;
            this.Title1.Text = "インポートするファイル";
            // 
            // Btn_Exit
            // 
            this.Btn_Exit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btn_Exit.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.Btn_Exit.Location = new System.Drawing.Point(393, 143);
            this.Btn_Exit.Name = "Btn_Exit";
            this.Btn_Exit.Size = new System.Drawing.Size(75, 23);
            this.Btn_Exit.TabIndex = 13;
            this.Btn_Exit.Text = "キャンセル";
            this.Btn_Exit.UseVisualStyleBackColor = true;
            this.Btn_Exit.Click += new System.EventHandler(this.Btn_Exit_Click);
            // 
            // Btn_OK
            // 
            this.Btn_OK.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.Btn_OK.Location = new System.Drawing.Point(309, 143);
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.Size = new System.Drawing.Size(75, 23);
            this.Btn_OK.TabIndex = 12;
            this.Btn_OK.Text = "OK";
            this.Btn_OK.UseVisualStyleBackColor = true;
            this.Btn_OK.Click += new System.EventHandler(this.Btn_OK_Click);
            // 
            // Txt_Detail
            // 
            this.Txt_Detail.Location = new System.Drawing.Point(23, 67);
            this.Txt_Detail.Multiline = true;
            this.Txt_Detail.Name = "Txt_Detail";
            this.Txt_Detail.ReadOnly = true;
            this.Txt_Detail.Size = new System.Drawing.Size(445, 57);
            this.Txt_Detail.TabIndex = 11;
            // 
            // Btn_FileSelect
            // 
            this.Btn_FileSelect.Location = new System.Drawing.Point(393, 24);
            this.Btn_FileSelect.Name = "Btn_FileSelect";
            this.Btn_FileSelect.Size = new System.Drawing.Size(75, 23);
            this.Btn_FileSelect.TabIndex = 10;
            this.Btn_FileSelect.Text = "参照(&B)";
            this.Btn_FileSelect.UseVisualStyleBackColor = true;
            this.Btn_FileSelect.Click += new System.EventHandler(this.Btn_FileSelect_Click);
            // 
            // Txt_File
            // 
            this.Txt_File.Location = new System.Drawing.Point(23, 25);
            this.Txt_File.Name = "Txt_File";
            this.Txt_File.Size = new System.Drawing.Size(361, 19);
            this.Txt_File.TabIndex = 9;
            // 
            // StatusPanel
            // 
            this.StatusPanel.Controls.Add(this.Btn_Cancel);
            this.StatusPanel.Controls.Add(this.btn_Close);
            this.StatusPanel.Controls.Add(this.Txt_Report);
            this.StatusPanel.Controls.Add(this.StatusLabel);
            this.StatusPanel.Controls.Add(this.Lbl_Result);
            this.StatusPanel.Controls.Add(this.Prg_Status);
            this.StatusPanel.Location = new System.Drawing.Point(0, 173);
            this.StatusPanel.Name = "StatusPanel";
            this.StatusPanel.Size = new System.Drawing.Size(494, 179);
            this.StatusPanel.TabIndex = 18;
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.Btn_Cancel.Location = new System.Drawing.Point(210, 142);
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new System.Drawing.Size(82, 23);
            this.Btn_Cancel.TabIndex = 14;
            this.Btn_Cancel.Text = "キャンセル";
            this.Btn_Cancel.UseVisualStyleBackColor = true;
            this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_Close.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.btn_Close.Location = new System.Drawing.Point(210, 142);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(82, 23);
            this.btn_Close.TabIndex = 21;
            this.btn_Close.Text = "閉じる";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Visible = false;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // Txt_Report
            // 
            this.Txt_Report.Location = new System.Drawing.Point(23, 40);
            this.Txt_Report.Multiline = true;
            this.Txt_Report.Name = "Txt_Report";
            this.Txt_Report.ReadOnly = true;
            this.Txt_Report.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Txt_Report.Size = new System.Drawing.Size(440, 63);
            this.Txt_Report.TabIndex = 20;
            // 
            // StatusLabel
            // 
            this.StatusLabel.AutoSize = true;
            this.StatusLabel.Location = new System.Drawing.Point(25, 19);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(69, 12);
            this.StatusLabel.TabIndex = 16;
            this.StatusLabel.Text = "データ更新中";
            // 
            // Lbl_Result
            // 
            this.Lbl_Result.AutoSize = true;
            this.Lbl_Result.Location = new System.Drawing.Point(412, 138);
            this.Lbl_Result.Name = "Lbl_Result";
            this.Lbl_Result.Size = new System.Drawing.Size(31, 12);
            this.Lbl_Result.TabIndex = 13;
            this.Lbl_Result.Text = "- / -";
            this.Lbl_Result.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Prg_Status
            // 
            this.Prg_Status.Location = new System.Drawing.Point(23, 109);
            this.Prg_Status.Name = "Prg_Status";
            this.Prg_Status.Size = new System.Drawing.Size(440, 23);
            this.Prg_Status.TabIndex = 12;
            // 
            // CsvIoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(497, 354);
            this.Controls.Add(this.FilePanel);
            this.Controls.Add(this.StatusPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HABCsvIoForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ユーザー CSVインポート";
            this.FilePanel.ResumeLayout(false);
            this.FilePanel.PerformLayout();
            this.StatusPanel.ResumeLayout(false);
            this.StatusPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Panel FilePanel;
        private System.Windows.Forms.Label Title2;
        private System.Windows.Forms.Label Title1;
        private System.Windows.Forms.Button Btn_Exit;
        private System.Windows.Forms.Button Btn_OK;
        private System.Windows.Forms.TextBox Txt_Detail;
        private System.Windows.Forms.Button Btn_FileSelect;
        private System.Windows.Forms.TextBox Txt_File;
        private System.Windows.Forms.Panel StatusPanel;
        private System.Windows.Forms.Label StatusLabel;
        private System.Windows.Forms.Button Btn_Cancel;
        private System.Windows.Forms.Label Lbl_Result;
        private System.Windows.Forms.ProgressBar Prg_Status;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.TextBox Txt_Report;
    }
}
