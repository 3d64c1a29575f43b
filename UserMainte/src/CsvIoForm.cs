/*
 * Runs a user CSV import or export as a modal dialog, with the direction fixed by the constructor
 * flag. The user picks a path, and OK validates it and hands the work to HABCSV. The record loop
 * runs on a thread-pool thread started through MainteDelegate.BeginInvoke. That worker counts each
 * boolean result in the shared counters and sends every screen update back to the UI thread
 * through Invoke: the progress callback after each record, then the completion callback at the
 * end. Cancel only sets the HABCSV cancel state and shows a message, and SetEnabled checks that
 * state so the finish message does not replace it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DrameVia
{
    public class CsvIoForm : System.Windows.Forms.Form
    {
        private const string InfoMsg001 = "キャンセルしますか？";
        private const string InfoMsg002 = "インポートするファイルを指定してください。";
        private const string InfoMsg003 = "インポートデータがありません。";
        private const string InfoMsg004 = "CSVファイルの出力先を指定してください。";
        private const string InfoMsg005 = "ファイルのパスが正しく指定されていません。";
        private const string InfoMsg006 = "指定されたディレクトリが存在しません。";
        private const string InfoMsg007 = "指定されたファイルが存在しません。";
        private const string InfoMsg008 = "データのエクスポート中";
        private const string InfoMsg009 = "データのエクスポートが完了しました。";
        private const string InfoMsg010 = "CSVインポートをキャンセルしました。";
        private const string InfoMsg011 = "CSVファイルのインポートが完了しました。";
        private const string InfoMsg012 = "CSVエクスポートをキャンセルしました。";
        private const string LogMsg001 = "インポート処理中にエラーが発生しました。";
        private const string LogMsg002 = "エクスポート処理中にエラーが発生しました。";
        private const string LogMsg003 = "エクスポートデータの取得中にエラーが発生しました。";

        /// <summary>
        /// The worker gets its two UI callbacks as arguments and runs each one through Invoke, so
        /// it never touches controls directly.
        /// </summary>
        private delegate void MainteDelegate(SetEnabledDelegate _bdlg, SetProgressDelegate _pdlg);
        private delegate void SetEnabledDelegate();
        private delegate void SetProgressDelegate();

        /// <summary>
        /// Fixed at construction; every handler uses it to choose between the import and export
        /// messages, calls and counts below.
        /// </summary>
        private bool _IsImport;
        private HABUserCsvIo HABCSV;
        private LogIO _LogIO;
        /// <summary>
        /// SuccessCount and FailedCount are written by the worker thread and read by
        /// SetProgressValue on the UI thread. Those reads happen inside synchronous Invoke calls
        /// while the worker waits, and both counters are reset to zero at the start of each run.
        /// </summary>
        private int SuccessCount;
        private int FailedCount;
        /// <summary>
        /// These totals set the progress bar maximum and the right side of the "n / total" label,
        /// one for each direction.
        /// </summary>
        private int ExportDataCount;
        private int ImoportDataCount;
        /// <summary>
        /// Kept in a field so ThreadEnd can call EndInvoke on the same delegate instance that
        /// started the run.
        /// </summary>
        private MainteDelegate _MainteDelegate;

        private IContainer components = null;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private Panel FilePanel;
        private Label Title2;
        private Label Title1;
        private Button Btn_Exit;
        private Button Btn_OK;
        private TextBox Txt_Detail;
        private Button Btn_FileSelect;
        private TextBox Txt_File;
        private Panel StatusPanel;
        private Label StatusLabel;
        private Button Btn_Cancel;
        private Label Lbl_Result;
        private ProgressBar Prg_Status;
        private Button btn_Close;
        private TextBox Txt_Report;

        public CsvIoForm(bool IsImport)
        {
            InitializeComponent();
            _IsImport = IsImport;
            HABCSV = new HABUserCsvIo();
            _LogIO = new LogIO();
            SetTitle();
            // The height shows only the top area. The status panel is moved to the same spot as
            // the file panel, and the two are switched by visibility when a run starts.
            Height = 213;
            StatusPanel.Top = 0;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            // For export, the data is fetched here only to show the user count. On failure the
            // error is logged and shown, the constructor returns early and the detail box stays
            // empty, but the form is still created. Btn_Export fetches the data again before
            // exporting.
            if (!IsImport)
            {
                try
                {
                    HABCSV.GetExportData();
                }
                catch (Exception ex)
                {
                    _LogIO.LogOutput(LogMsg003, ex);
                    MessageBox.Show(LogMsg003, Properties.Resources.LogError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                Txt_Detail.Text = "ユーザーデータ：" + HABCSV.GetUsersCount() + "件\r\n";
            }

        }

        private void Btn_OK_Click(object sender, EventArgs e)
        {
            // Checked before CheckFile so an empty box gets the "choose a file" or "choose an
            // output" message rather than a path error.
            if (string.IsNullOrEmpty(Txt_File.Text))
            {
                MessageBox.Show(_IsImport ? InfoMsg002 : InfoMsg004, Properties.Resources.LogWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            try
            {
                // CheckFile reports problems by throwing; its message is shown as a warning and
                // nothing starts.
                CheckFile(Txt_File.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.LogWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (_IsImport)
                Btn_Import();
            else
                Btn_Export();

            return;

        }

        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            // Button2 is the default, so pressing Enter on this prompt does not cancel.
            if (MessageBox.Show(InfoMsg001, Properties.Resources.TitleQuestion, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                // Nothing here stops the worker directly; it only sets the cancel state in HABCSV.
                // SetEnabled checks that state later, so this message and the Close button stay in
                // place.
                if (_IsImport)
                    HABCSV.ImportCancel();
                else
                    HABCSV.ExportCancel();
                StatusLabel.Text = _IsImport ? InfoMsg010 : InfoMsg012;
                btn_Close.Visible = true;
                Btn_Cancel.Visible = false;
            }

        }

        private void Btn_Import()
        {
            try
            {
                // The file is analysed again even though openFileDialog1_FileOk already did so,
                // because the path in the text box may have been typed or edited since.
                HABCSV.AnalyzeCsv(Txt_File.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.LogWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            ImoportDataCount = HABCSV.GetImportCount();
            // A file with zero records stops here with a warning, so a run is never started with
            // nothing to import.
            if (ImoportDataCount < 1)
            {
                MessageBox.Show(InfoMsg003, Properties.Resources.LogWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            StatusPanel.Visible = true;
            FilePanel.Visible = false;
            Prg_Status.Minimum = 0;
            Prg_Status.Maximum = ImoportDataCount;
            Prg_Status.Value = 0;
            Txt_Report.Text = "";
            _MainteDelegate = ImportThread;
            // BeginInvoke runs ImportThread on a thread-pool thread with SetEnabled and
            // SetProgressValue as its callbacks; ThreadEnd is the completion callback and null is
            // the state object. It returns at once, so the form stays responsive.
            _MainteDelegate.BeginInvoke(SetEnabled, SetProgressValue, ThreadEnd, null);
        }

        private void ImportThread(SetEnabledDelegate _bdlg, SetProgressDelegate _pdlg)
        {
            SuccessCount = 0;
            FailedCount = 0;

            try
            {
                // Each yielded value is one record's outcome: true counts as a success and false
                // as a failure. The UI is refreshed after every record.
                foreach (bool result in HABCSV.CSVImport())
                {
                    if (result)
                        SuccessCount = SuccessCount + 1;
                    else
                        FailedCount = FailedCount + 1;
                    Invoke(_pdlg);
                }

            }
            catch (Exception ex)
            {
                // The exception itself adds one failure, the run is put into the cancelled state,
                // and the error is logged before it is shown.
                FailedCount = FailedCount + 1;
                HABCSV.ImportCancel();
                _LogIO.LogOutput(LogMsg001, ex);
                // Shown on the UI thread: a message box made on this pool thread would leave a Windows Forms
                // synchronization context on it, on which later service calls can wait under Mono.
                Invoke(new Action(() => MessageBox.Show("インポート処理中にエラーが発生しました。\r\n\r\n" + ex.Message, Properties.Resources.LogError, MessageBoxButtons.OK, MessageBoxIcon.Hand)));
            }
            finally
            {
                // Runs once more after the loop, whether the loop finished or threw.
                // SetProgressValue writes the label before it advances the bar, so with 3 records
                // the label reads 0, 1 and 2 during the loop and reaches 3 / 3 only on this extra
                // call.
                Invoke(_pdlg);
            }

            // Placed after finally so it runs on both success and error. After an error the run is
            // in the cancelled state, so SetEnabled returns without showing the completion
            // message.
            Invoke(_bdlg);

        }

        private void Btn_Export()
        {
            try
            {
                HABCSV.GetExportData();
            }
            catch (Exception ex)
            {
                _LogIO.LogOutput(LogMsg003, ex);
                MessageBox.Show(LogMsg003, Properties.Resources.LogError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            StatusPanel.Visible = true;
            FilePanel.Visible = false;
            // Unlike import, there is no zero-count check here: with no records the bar maximum is
            // 0 and the worker is still started.
            ExportDataCount = HABCSV.GetExportCount();
            Prg_Status.Minimum = 0;
            Prg_Status.Maximum = ExportDataCount;
            Prg_Status.Value = 0;
            StatusLabel.Text = InfoMsg008;
            Txt_Report.Text = "";
            _MainteDelegate = ExportThread;
            _MainteDelegate.BeginInvoke(SetEnabled, SetProgressValue, ThreadEnd, null);
        }

        private void ExportThread(SetEnabledDelegate _bdlg, SetProgressDelegate _pdlg)
        {
            SuccessCount = 0;
            FailedCount = 0;
            // The path is read once at the start, before the loop, so the file used does not
            // follow later edits to the text box; the text box is read on the UI thread.
            string file = (string)Invoke(new Func<string>(() => Txt_File.Text));

            try
            {
                // Counts results the same way as ImportThread; CSVExport writes to the path
                // captured above.
                foreach (bool result in HABCSV.CSVExport(file))
                {
                    if (result)
                        SuccessCount = SuccessCount + 1;
                    else
                        FailedCount = FailedCount + 1;
                    Invoke(_pdlg);
                }
            }
            catch (Exception ex)
            {
                FailedCount = FailedCount + 1;
                HABCSV.ExportCancel();
                _LogIO.LogOutput(LogMsg002, ex);
                // Only the fixed message is shown; the exception detail goes to the log.
                Invoke(new Action(() => MessageBox.Show(LogMsg002, Properties.Resources.LogError, MessageBoxButtons.OK, MessageBoxIcon.Hand)));

            }
            finally
            {
                Invoke(_pdlg);
            }

            Invoke(_bdlg);
        }

        private void ThreadEnd(IAsyncResult ar)
        {
            // Runs on the pool thread as the asynchronous callback; EndInvoke completes the call
            // and rethrows any exception that escaped the worker method.
            _MainteDelegate.EndInvoke(ar);
        }

        private void SetProgressValue()
        {
            // The label uses the bar value before it is incremented, so it trails the counters by
            // one until the extra call from finally. The bar is clamped at Maximum, so that extra
            // call does not set Value past the limit.
            Txt_Report.Text = "成功：" + SuccessCount + " 件\r\n";
            Txt_Report.Text += "失敗：" + FailedCount + " 件\r\n";
            this.Lbl_Result.Text = Prg_Status.Value + " / " + (_IsImport ? ImoportDataCount : ExportDataCount);

            if (Prg_Status.Value < Prg_Status.Maximum)
                Prg_Status.Value = Prg_Status.Value + 1;
        }

        private void SetEnabled()
        {
            // && binds tighter than ||, so this reads as "importing and the import was cancelled,
            // or exporting and the export was cancelled". In that case the cancel message set by
            // Btn_Cancel_Click stays on screen.
            if (_IsImport && HABCSV.IsImportCancel() || !_IsImport && HABCSV.IsExportCancel())
                return;

            StatusLabel.Text = _IsImport ? InfoMsg011 : InfoMsg009;
            btn_Close.Visible = true;
            Btn_Cancel.Visible = false;
        }

        private void CheckFile(string file)
        {
            if (string.IsNullOrEmpty(Path.GetDirectoryName(file)) || string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(file)) || string.IsNullOrEmpty(Path.GetExtension(file)))
            {
                throw new Exception(InfoMsg005);
            }

            // Export needs only an existing folder. The file itself is checked only for import,
            // since export writes a new one.
            if (!Directory.Exists(Path.GetDirectoryName(file)))
            {
                throw new Exception(InfoMsg006);
            }

            if (_IsImport && !File.Exists(file))
            {
                throw new Exception(InfoMsg007);
            }

        }


        private void Btn_FileSelect_Click(object sender, EventArgs e)
        {
            if (_IsImport)
            {
                // Clearing the name keeps the designer default "openFileDialog1" out of the
                // dialog.
                openFileDialog1.FileName = "";
                // The chosen path reaches Txt_File through the FileOk handlers, not through the
                // dialog's return value.
                openFileDialog1.ShowDialog();
            }
            else
            {
                // The default export name is a fixed prefix plus the current time as yyyyMMddHHmm,
                // and DefaultExt supplies the .csv extension.
                saveFileDialog1.FileName = "UserExport" + DateTime.Now.ToString("yyyyMMddHHmm");
                saveFileDialog1.ShowDialog();
            }
        }

        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Txt_File is filled before the analysis, so the path stays in the box even if
            // analysis fails or finds no data. e.Cancel is never set, so these early returns still
            // let the dialog close.
            Txt_File.Text = ((OpenFileDialog)sender).FileName;
            try
            {
                HABCSV.AnalyzeCsv(Txt_File.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.LogError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            int count = HABCSV.GetImportCount();
            if (count < 1)
            {
                MessageBox.Show(InfoMsg003, Properties.Resources.LogWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Only the count reaches the detail box; the import itself waits for OK.
            Txt_Detail.Text = "対象データ：" + count + "件";
        }

        private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Txt_File.Text = ((SaveFileDialog)sender).FileName;
        }

        private void SetTitle()
        {
            if (_IsImport)
            {
                Text = "CSVインポート";
                Title1.Text = "インポートするファイル";
                Title2.Text = "ファイル内容";
            }
            else
            {
                Text = "CSVエクスポート";
                Title1.Text = "CSVファイル出力先";
                Title2.Text = "エクスポートデータ";
            }

        }

        private void Btn_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            // The designer also gives btn_Close this result, so the caller can tell a close after
            // a run from Btn_Exit, whose result is Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both panels are 494 by 179. FilePanel sits at the top and StatusPanel starts below it at
        /// y 173, while btn_Close is hidden and placed on the same spot as Btn_Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CsvIoForm));
            this.openFileDialog1 = new OpenFileDialog();
            this.saveFileDialog1 = new SaveFileDialog();
            this.FilePanel = new Panel();
            this.Title2 = new Label();
            this.Title1 = new Label();
            this.Btn_Exit = new Button();
            this.Btn_OK = new Button();
            this.Txt_Detail = new TextBox();
            this.Btn_FileSelect = new Button();
            this.Txt_File = new TextBox();
            this.StatusPanel = new Panel();
            this.Btn_Cancel = new Button();
            this.btn_Close = new Button();
            this.Txt_Report = new TextBox();
            this.StatusLabel = new Label();
            this.Lbl_Result = new Label();
            this.Prg_Status = new ProgressBar();
            this.FilePanel.SuspendLayout();
            this.StatusPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "csv";
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "CSV (カンマ区切り)(*.csv)|*.csv";
            this.openFileDialog1.FileOk += new CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "csv";
            this.saveFileDialog1.Filter = "CSV (カンマ区切り)(*.csv)|*.csv";
            this.saveFileDialog1.FileOk += new CancelEventHandler(this.saveFileDialog1_FileOk);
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
            this.FilePanel.Location = new Point(0, 0);
            this.FilePanel.Name = "FilePanel";
            this.FilePanel.Size = new Size(494, 179);
            this.FilePanel.TabIndex = 17;
            // 
            // Title2
            // 
            this.Title2.AutoSize = true;
            this.Title2.Location = new Point(25, 52);
            this.Title2.Name = "Title2";
            this.Title2.Size = new Size(73, 12);
            this.Title2.TabIndex = 15;
            this.Title2.Text = "ファイルの内容";
            // 
            // Title1
            // 
            this.Title1.AutoSize = true;
            this.Title1.Location = new Point(25, 10);
            this.Title1.Name = "Title1";
            this.Title1.Size = new Size(104, 12);
            this.Title1.TabIndex = 14;
            this.Title1.Text = "インポートするファイル";
            // 
            // Btn_Exit
            // 
            this.Btn_Exit.DialogResult = DialogResult.Cancel;
            this.Btn_Exit.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.Btn_Exit.Location = new Point(393, 143);
            this.Btn_Exit.Name = "Btn_Exit";
            this.Btn_Exit.Size = new Size(75, 23);
            this.Btn_Exit.TabIndex = 13;
            this.Btn_Exit.Text = "キャンセル";
            this.Btn_Exit.UseVisualStyleBackColor = true;
            this.Btn_Exit.Click += new EventHandler(this.Btn_Exit_Click);
            // 
            // Btn_OK
            // 
            this.Btn_OK.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.Btn_OK.Location = new Point(309, 143);
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.Size = new Size(75, 23);
            this.Btn_OK.TabIndex = 12;
            this.Btn_OK.Text = "OK";
            this.Btn_OK.UseVisualStyleBackColor = true;
            this.Btn_OK.Click += new EventHandler(this.Btn_OK_Click);
            // 
            // Txt_Detail
            // 
            this.Txt_Detail.Location = new Point(23, 67);
            this.Txt_Detail.Multiline = true;
            this.Txt_Detail.Name = "Txt_Detail";
            this.Txt_Detail.ReadOnly = true;
            this.Txt_Detail.Size = new Size(445, 57);
            this.Txt_Detail.TabIndex = 11;
            // 
            // Btn_FileSelect
            // 
            this.Btn_FileSelect.Location = new Point(393, 24);
            this.Btn_FileSelect.Name = "Btn_FileSelect";
            this.Btn_FileSelect.Size = new Size(75, 23);
            this.Btn_FileSelect.TabIndex = 10;
            this.Btn_FileSelect.Text = "参照(&B)";
            this.Btn_FileSelect.UseVisualStyleBackColor = true;
            this.Btn_FileSelect.Click += new EventHandler(this.Btn_FileSelect_Click);
            // 
            // Txt_File
            // 
            this.Txt_File.Location = new Point(23, 25);
            this.Txt_File.Name = "Txt_File";
            this.Txt_File.Size = new Size(361, 19);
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
            this.StatusPanel.Location = new Point(0, 173);
            this.StatusPanel.Name = "StatusPanel";
            this.StatusPanel.Size = new Size(494, 179);
            this.StatusPanel.TabIndex = 18;
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.Btn_Cancel.Location = new Point(210, 142);
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new Size(82, 23);
            this.Btn_Cancel.TabIndex = 14;
            this.Btn_Cancel.Text = "キャンセル";
            this.Btn_Cancel.UseVisualStyleBackColor = true;
            this.Btn_Cancel.Click += new EventHandler(this.Btn_Cancel_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.DialogResult = DialogResult.OK;
            this.btn_Close.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.btn_Close.Location = new Point(210, 142);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new Size(82, 23);
            this.btn_Close.TabIndex = 21;
            this.btn_Close.Text = "閉じる";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Visible = false;
            this.btn_Close.Click += new EventHandler(this.btn_Close_Click);
            // 
            // Txt_Report
            // 
            this.Txt_Report.Location = new Point(23, 40);
            this.Txt_Report.Multiline = true;
            this.Txt_Report.Name = "Txt_Report";
            this.Txt_Report.ReadOnly = true;
            this.Txt_Report.ScrollBars = ScrollBars.Vertical;
            this.Txt_Report.Size = new Size(440, 63);
            this.Txt_Report.TabIndex = 20;
            // 
            // StatusLabel
            // 
            this.StatusLabel.AutoSize = true;
            this.StatusLabel.Location = new Point(25, 19);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new Size(69, 12);
            this.StatusLabel.TabIndex = 16;
            this.StatusLabel.Text = "データ更新中";
            // 
            // Lbl_Result
            // 
            this.Lbl_Result.AutoSize = true;
            this.Lbl_Result.Location = new Point(412, 138);
            this.Lbl_Result.Name = "Lbl_Result";
            this.Lbl_Result.Size = new Size(31, 12);
            this.Lbl_Result.TabIndex = 13;
            this.Lbl_Result.Text = "- / -";
            this.Lbl_Result.TextAlign = ContentAlignment.TopRight;
            // 
            // Prg_Status
            // 
            this.Prg_Status.Location = new Point(23, 109);
            this.Prg_Status.Name = "Prg_Status";
            this.Prg_Status.Size = new Size(440, 23);
            this.Prg_Status.TabIndex = 12;
            // 
            // CsvIoForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(497, 354);
            this.Controls.Add(this.FilePanel);
            this.Controls.Add(this.StatusPanel);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HABCsvIoForm";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ユーザー CSVインポート";
            this.FilePanel.ResumeLayout(false);
            this.FilePanel.PerformLayout();
            this.StatusPanel.ResumeLayout(false);
            this.StatusPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
