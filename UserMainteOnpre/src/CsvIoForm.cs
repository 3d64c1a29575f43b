/*
 * One form runs either a user CSV import or a user CSV export, chosen by the constructor flag. The
 * user picks a path, filled into Txt_File by the dialog FileOk handlers. OK validates it with
 * CheckFile and then calls Btn_Import or Btn_Export, which swaps FilePanel for StatusPanel and
 * starts ImportThread or ExportThread on a pool thread through delegate BeginInvoke. The worker
 * walks the bool sequence from HABCSV, counts successes and failures into shared fields, and hands
 * each UI update back with Invoke: SetProgressValue per row, then SetEnabled at the end. Cancel
 * raises a flag in HABCSV that SetEnabled checks, so a cancelled run keeps its cancel text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace DrameVia
{
    /// <summary>
    /// ユーザーCSVインポート/エクスポートフォーム
    /// </summary>
    public partial class CsvIoForm : Form
    {
        #region メッセージ

        /// <summary>
        /// Message texts: the Info ones go to message boxes and StatusLabel, the Log ones also go
        /// to the log file.
        /// </summary>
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

        #endregion

        #region プロパティ

        private bool _IsImport;
        private HABUserCsvIo HABCSV;
        private LogIO _LogIO;

        /// <summary>
        /// Reset and written by the worker thread, and read by SetProgressValue on the UI thread
        /// while the worker waits inside Invoke.
        /// </summary>
        private int SuccessCount;
        private int FailedCount;
        private int ExportDataCount;
        private int ImoportDataCount;

        #endregion

        #region 外部プロパティ定義

        /// <summary>
        /// ユーザーCSVインポートフォームインスタンス
        /// </summary>
        /// <param name="IsImport">true:ユーザーのインポート, false:ユーザーのエクスポート</param>
        public CsvIoForm(bool IsImport)
        {
            InitializeComponent();

            _IsImport = IsImport;
            HABCSV = new HABUserCsvIo();
            _LogIO = new LogIO();

            SetTitle(); // インポート/エクスポート
            // Both panels are 179 pixels high. Moving StatusPanel to the top makes it overlap
            // FilePanel, and Btn_Import/Btn_Export choose which one is seen through Visible.
            this.Height = 190 + 16;
            StatusPanel.Top = 0; // StatusPanel
            this.FormBorderStyle = FormBorderStyle.FixedSingle;

            // For export, the data is loaded now so the count can be shown. On failure the form
            // still opens with an empty Txt_Detail, and Btn_Export loads the data again before
            // running.
            if (!_IsImport)
            {
                try
                {
                    HABCSV.GetExportData();
                }
                catch (Exception ex)
                {
                    _LogIO.LogOutput(LogMsg003, ex);
                    MessageBox.Show(LogMsg003, DrameVia.Properties.Resources.LogError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // With 25 users this shows "ユーザーデータ：25件".
                Txt_Detail.Text = "ユーザーデータ：" + HABCSV.GetUsersCount() + "件" + "\r\n";
            }
        }

        #endregion

        #region イベント

        /// <summary>
        /// BeginInvoke on MainteDelegate runs the worker on a pool thread. The two callbacks are
        /// passed in so the worker can marshal them back with Invoke.
        /// </summary>
        private delegate void MainteDelegate(SetEnabledDelegate _bdlg, SetProgressDelegate _pdlg);
        private delegate void SetEnabledDelegate();
        private delegate void SetProgressDelegate();
        /// <summary>
        /// Kept in a field so ThreadEnd can call EndInvoke on the same delegate instance that
        /// started the call.
        /// </summary>
        private MainteDelegate _MainteDelegate;

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_OK_Click(object sender, EventArgs e)
        {
            // ファイル名チェック
            if (String.IsNullOrEmpty(Txt_File.Text))
            {
                // The warning text depends on the mode: a file to import, or an output path to
                // export to.
                MessageBox.Show(_IsImport ? InfoMsg002 : InfoMsg004, DrameVia.Properties.Resources.LogWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // CheckFile reports every problem by throwing an Exception whose message is shown
                // as a warning, and nothing starts.
                CheckFile(Txt_File.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DrameVia.Properties.Resources.LogWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (_IsImport)
            {// インポート
                Btn_Import();
            }
            else
            {// エクスポート
                Btn_Export();
            }
        }

        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            // Button2 (Cancel) is the default, so pressing Enter dismisses the question without
            // cancelling the run.
            if (MessageBox.Show(InfoMsg001, DrameVia.Properties.Resources.TitleQuestion, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                if (_IsImport)
                {
                    // This only raises the cancel flag in HABCSV. The label and buttons switch
                    // now, and SetEnabled later leaves them alone because it checks the same flag.
                    HABCSV.ImportCancel();	// キャンセル
                }
                else
                {
                    HABCSV.ExportCancel();	// キャンセル

                }

                StatusLabel.Text = _IsImport ? InfoMsg010 : InfoMsg012;
                btn_Close.Visible = true;
                Btn_Cancel.Visible = false;
            }

        }

        /// <summary>
        /// CSVインポート
        /// </summary>
        private void Btn_Import()
        {
            // ファイル解析
            try
            {
                // The file is analysed again here, not only in FileOk, because the path may have
                // been typed by hand.
                HABCSV.AnalyzeCsv(Txt_File.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DrameVia.Properties.Resources.LogWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // With zero rows the form warns and stays on FilePanel.
            ImoportDataCount = HABCSV.GetImportCount();
            if (ImoportDataCount < 1)
            {
                MessageBox.Show(InfoMsg003, DrameVia.Properties.Resources.LogWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            StatusPanel.Visible = true;
            FilePanel.Visible = false;

            // SetProgressValue shows Value before incrementing it. With 3 rows, the four calls
            // (three rows plus the finally call) show 1/3, 2/3, 3/3, 3/3, because Value stops at
            // Maximum.
            Prg_Status.Minimum = 1;
            Prg_Status.Maximum = ImoportDataCount;
            Prg_Status.Value = 1;
            Txt_Report.Text = "";

            // ThreadEnd is the completion callback; the state argument is unused (null).
            _MainteDelegate = new MainteDelegate(ImportThread);
            _MainteDelegate.BeginInvoke(new SetEnabledDelegate(SetEnabled),
                new SetProgressDelegate(SetProgressValue),
                new AsyncCallback(ThreadEnd), null);
        }

        /// <summary>
        /// CSVインポート　スレッド
        /// </summary>
        private void ImportThread(SetEnabledDelegate _bdlg, SetProgressDelegate _pdlg)
        {
            // The counters are reset on each run, on the worker thread.
            SuccessCount = 0;
            FailedCount = 0;

            try
            {
                // Each bool is one row's result. Invoke blocks the worker until the UI has redrawn
                // the counts.
                foreach (bool result in HABCSV.CSVImport())
                {
                    if (result) SuccessCount++; else FailedCount++;
                    this.Invoke(_pdlg);
                }
            }
            catch (Exception ex)
            {
                // An exception counts as one extra failure and raises the cancel flag, so
                // SetEnabled later skips the completion message.
                FailedCount++;
                HABCSV.ImportCancel();	// キャンセル
                _LogIO.LogOutput(LogMsg001, ex);
                // Shown on the UI thread: a message box made on this pool thread would leave a Windows Forms
                // synchronization context on it, on which later service calls can wait under Mono.
                this.Invoke(new Action(() => MessageBox.Show("インポート処理中にエラーが発生しました。" + "\r\n\r\n" + ex.Message, DrameVia.Properties.Resources.LogError, MessageBoxButtons.OK, MessageBoxIcon.Error)));
            }
            finally
            {
                // One last refresh so the count shown includes any failure added in the catch
                // block.
                this.Invoke(_pdlg);	// 完了！
            }
            // Runs after finally, so the completion state is set only after the final progress
            // update.
            this.Invoke(_bdlg);
        }

        /// <summary>
        /// CSVエクスポート
        /// </summary>
        private void Btn_Export()
        {
            try
            {
                HABCSV.GetExportData();
            }
            catch (Exception ex)
            {
                _LogIO.LogOutput(LogMsg003, ex);
                MessageBox.Show(LogMsg003, DrameVia.Properties.Resources.LogError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            StatusPanel.Visible = true;
            FilePanel.Visible = false;

            ExportDataCount = HABCSV.GetExportCount();

            Prg_Status.Minimum = 1;
            Prg_Status.Maximum = ExportDataCount;
            // With no users, Maximum 0 lowers Minimum to 0 as well.
            Prg_Status.Value = Prg_Status.Minimum;
            StatusLabel.Text = InfoMsg008;
            Txt_Report.Text = "";

            _MainteDelegate = new MainteDelegate(ExportThread);
            _MainteDelegate.BeginInvoke(new SetEnabledDelegate(SetEnabled),
                new SetProgressDelegate(SetProgressValue),
                new AsyncCallback(ThreadEnd), null);
        }

        /// <summary>
        /// CSVエクスポート　スレッド
        /// </summary>
        private void ExportThread(SetEnabledDelegate _bdlg, SetProgressDelegate _pdlg)
        {
            SuccessCount = 0;
            FailedCount = 0;

            // Txt_File belongs to the UI thread, so its text is read through Invoke.
            string ExportFile = (string)this.Invoke(new Func<string>(() => Txt_File.Text));

            try
            {
                
                // CSVExport yields one bool per user written to ExportFile, and it is counted the
                // same way as in import.
                foreach (bool result in HABCSV.CSVExport(ExportFile))
                {
                    if (result) SuccessCount++; else FailedCount++;
                    this.Invoke(_pdlg);
                }
            }
            catch (Exception ex)
            {
                FailedCount++;
                // As in import, this raises the cancel flag, so SetEnabled leaves the status text
                // as it is.
                HABCSV.ExportCancel();	// キャンセル
                _LogIO.LogOutput(LogMsg002, ex);
                this.Invoke(new Action(() => MessageBox.Show(LogMsg002, DrameVia.Properties.Resources.LogError, MessageBoxButtons.OK, MessageBoxIcon.Error)));
            }
            finally
            {
                this.Invoke(_pdlg);	// 完了！
            }
            this.Invoke(_bdlg);
        }

        /// <summary>
        /// スレッド終了
        /// </summary>
        /// <param name="ar"></param>
        private void ThreadEnd(IAsyncResult ar)
        {
            // EndInvoke completes the BeginInvoke call on the pool thread and rethrows any
            // exception that escaped the worker.
            _MainteDelegate.EndInvoke(ar);
        }

        /// <summary>
        /// 進捗表示
        /// </summary>
        private void SetProgressValue()
        {
            // Reads the counters the worker wrote; each call rebuilds the report text from
            // scratch.
            Txt_Report.Text = "成功：" + SuccessCount + " 件" + "\r\n";
            Txt_Report.Text += "失敗：" + FailedCount + " 件" + "\r\n";
            Lbl_Result.Text = Prg_Status.Value.ToString() + " / " + (_IsImport ? ImoportDataCount.ToString() : ExportDataCount.ToString());

            // The cap keeps Value within the range set in Btn_Import/Btn_Export.
            if (Prg_Status.Value < Prg_Status.Maximum) Prg_Status.Value++;
        }

        /// <summary>
        /// 制御可能に設定
        /// </summary>
        private void SetEnabled()
        {
            // After a cancel, whether from the button or from a worker's catch block, the label
            // and buttons are left as they are.
            if (_IsImport ? HABCSV.IsImportCancel() : HABCSV.IsExportCancel()) return;

            StatusLabel.Text = (_IsImport ? InfoMsg011 : InfoMsg009);
            btn_Close.Visible = true;
            Btn_Cancel.Visible = false;
        }

        /// <summary>
        /// ファイルパスが正しく指定されているかどうかチェック
        /// </summary>
        /// <param name="file"></param>
        private void CheckFile(String file)
        {
            if (String.IsNullOrEmpty(Path.GetDirectoryName(file))
                || String.IsNullOrEmpty(Path.GetFileNameWithoutExtension(file))
                || String.IsNullOrEmpty(Path.GetExtension(file)))
            {
                throw new Exception(InfoMsg005);
            }

            // The directory must exist in both modes; the file itself must exist only for import.
            if (!Directory.Exists(Path.GetDirectoryName(file)))
            {
                throw new Exception(InfoMsg006);
            }

            if (_IsImport && !File.Exists(file))
            {
                throw new Exception(InfoMsg007);
            }
        }

        /// <summary>
        /// ファイル指定ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_FileSelect_Click(object sender, EventArgs e)
        {
            if (_IsImport)
            {
                openFileDialog1.FileName = "";
                openFileDialog1.ShowDialog();
            }
            else
            {
                // The suggested name is stamped to the minute; DefaultExt adds ".csv".
                saveFileDialog1.FileName = "UserExport" + System.DateTime.Now.ToString("yyyyMMddHHmm");
                saveFileDialog1.ShowDialog();
            }
        }

        /// <summary>
        /// ファイル選択ダイアログOK　※参照のみ※
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            // The path is set first, so it stays in Txt_File even if analysis fails. e.Cancel is
            // never set, so the dialog closes either way.
            Txt_File.Text = ((OpenFileDialog)sender).FileName;

            try
            {
                HABCSV.AnalyzeCsv(Txt_File.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DrameVia.Properties.Resources.LogError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            int count = HABCSV.GetImportCount();
            if (count < 1)
            {
                MessageBox.Show(InfoMsg003, DrameVia.Properties.Resources.LogWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // This only previews the row count; Btn_Import analyses the file again at OK.
            Txt_Detail.Text = "対象データ：" + count.ToString() + "件";
        }

        /// <summary>
        /// ファイル選択ダイアログOK　※参照のみ※
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            // The path is not checked here; CheckFile validates it when OK is pressed.
            Txt_File.Text = ((SaveFileDialog)sender).FileName;
        }

        /// <summary>
        /// タイトル表示
        /// </summary>
        private void SetTitle()
        {
            // This replaces the designer's captions, which are written for import, with the texts
            // for the chosen mode.
            if (_IsImport)
            {
                this.Text = "CSVインポート";
                Title1.Text = "インポートするファイル";
                Title2.Text = "ファイル内容";
            }
            else
            {
                this.Text = "CSVエクスポート";
                Title1.Text = "CSVファイル出力先";
                Title2.Text = "エクスポートデータ";
            }
        }

        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Exit_Click(object sender, EventArgs e)
        {
            // Btn_Exit also carries DialogResult.Cancel, so the dialog returns Cancel.
            Close();
        }

        /// <summary>
        /// 　閉じるボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Close_Click(object sender, EventArgs e)
        {
            // This repeats the OK that btn_Close carries from the designer before closing the
            // form.
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion

    }
}
