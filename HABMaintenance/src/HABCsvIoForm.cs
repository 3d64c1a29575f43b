/*
 * Runs a dialog that imports a CSV file through an HABCsvIo object, or exports that object's data
 * to a CSV file; which HABCsvIo variant is used depends on the constructor called. The file panel
 * collects a path and shows record counts. OK validates the path and, for import, parses the file
 * again; it then swaps the file panel for the status panel and starts ImportThread or ExportThread
 * on a pool thread through a delegate's BeginInvoke. The worker counts each yielded bool as a
 * success or a failure and marshals SetProgressValue to the UI thread after each item, then
 * SetEnabled once at the end. Cancel only sets a flag on the HABCsvIo object, which ImportThread
 * and SetEnabled read back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using DrameVia.Properties;

namespace DrameVia
{
    /// --------------------------------------------- 
    /// <summary>CSVインポート・エクスポート画面</summary>
    /// <remarks> 
    /// CSVインポート・エクスポートの処理を行う。
    /// </remarks>
    public partial class HABCsvIoForm : Form
    {
        #region 変数定義
        /// <summary>インポート操作か否か</summary>
        private bool _IsImport;
        /// <summary>
        /// Becomes true only when ImportThread finishes its loop without an exception and without
        /// the import being flagged as cancelled.
        /// </summary>
        public bool IsImportCompleted { get { return isImportCompleted; } }
        private bool isImportCompleted = false; // インポートの成否
        /// <summary>
        /// Both constructors reset this to false, so a caller must set it after construction and
        /// before the form is shown; Shown copies it to the checkbox once.
        /// </summary>
        public bool VisibleCheckBox { get; set; }

        /// <summary>CSV制御クラスのインスタンス</summary>
        private HABCsvIo HABCSV;

        /// <summary>ログ制御クラスのインスタンス</summary>
        private LogIO _LogIO;

        /// <summary>バックグラウンド作業者デリゲート</summary>
        private MainteDelegate _MainteDelegate;

        /// <summary>成功数</summary>
        private int SuccessCount;

        /// <summary>失敗数</summary>
        private int FailedCount;

        /// <summary>エクスポートデータ数</summary>
        private int ExportDataCount;

        /// <summary>インポートデータ数</summary>
        private int ImoportDataCount;
        #endregion

        #region プロパティ
        /// <summary>
        /// Yields text only for the mail-address variant and an empty string for the service-backed
        /// variant.
        /// </summary>
        public string MailAddressesText
        {
            get
            {
                if(this.HABCSV is HABMailAddressCsvIo)
                {
                    return ((HABMailAddressCsvIo)this.HABCSV).MailAddressesText;
                }
                return String.Empty;
            }
        }
        #endregion

        #region イベント
        /// <summary>
        /// Builds the mail-address variant, seeded with the given address text; unlike the other
        /// constructor, it reads no retry settings.
        /// </summary>
        public HABCsvIoForm(bool IsImport, string mailAddressText)
        {
            InitializeComponent();

            this._IsImport = IsImport;
            this.VisibleCheckBox = false;

            SetTitle();
            // Shrinks the window to one panel's height and moves StatusPanel onto FilePanel's
            // spot, so only one of the two panels is meant to be visible at a time.
            Height = 213;
            StatusPanel.Top = 0;

            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HABCSV = new HABMailAddressCsvIo(mailAddressText);
            this._LogIO = new LogIO();
        }
        /// <summary>
        /// CSV制御クラス取得
        /// </summary>
        /// <param name="IsImport">インポート操作か否か</param>
        public HABCsvIoForm(bool IsImport, string username, string password, string domain,bool oldVersion, string select_adressbookcode, int select_addressbookid)
        {
            InitializeComponent();

            this._IsImport = IsImport;
            this.VisibleCheckBox = false;

            SetTitle();
            Height = 213;
            StatusPanel.Top = 0;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
#region メールアドレス帳Webサービスの引数
            // Both settings must parse as integers and fall in range before the service-backed
            // HABCsvIo is created; a missing key gives TryParse a null string and takes the first
            // error branch.
            int retryCount = 0;
            int retryInterval = 0;

            try
            {
                int settingValue = 0;

                if (!int.TryParse(System.Configuration.ConfigurationManager.AppSettings["RetryCount"], out settingValue))
                {
                    throw new Exception("設定ファイルの[RetryCount]を正しく設定してください。");
                }

                // For example, RetryCount "0" parses but is out of range, so the message asking
                // for a value from 1 to 10 is shown.
                if (settingValue >= 1 && settingValue <= 10)
                {
                    retryCount = settingValue;
                }
                else
                {
                    throw new Exception("設定ファイルの[RetryCount]は、1～10の値を設定してください。");
                }

                if (!int.TryParse(System.Configuration.ConfigurationManager.AppSettings["RetryInterval"], out settingValue))
                {
                    throw new Exception("設定ファイルの[RetryInterval]を正しく設定してください。");
                }

                if (settingValue >= 1000 && settingValue <= 10000)
                {
                    retryInterval = settingValue;
                }
                else
                {
                    throw new Exception("設定ファイルの[RetryInterval]は、1000～10000の値を設定してください。");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DrameVia.Properties.Resources.LogWarning,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The constructor returns before HABCSV is assigned, leaving it null; disabling
                // these two buttons keeps the user from starting a run, and the Shown handler
                // skips counting in this case.
                Btn_OK.Enabled = false;
                Btn_FileSelect.Enabled = false;
                return;
            }
#endregion メールサービスの引数
            this.HABCSV = new HABCsvIo(username, password, domain, select_adressbookcode, select_addressbookid, retryCount, retryInterval, oldVersion);
            this._LogIO = new LogIO();
        }
        /// <summary>
        /// ShownイベントFunction
        /// </summary>
        /// <param name="sender">送信元のオブジェクト</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void HABCsvIoForm_Shown(object sender, EventArgs e)
        {
            // Done here rather than in the constructor because callers set VisibleCheckBox only
            // after construction.
            this.Chek_AddressBook.Visible = this.VisibleCheckBox;

            // HABCSV is null when the constructor refused the retry settings: there is nothing to count.
            if (!this._IsImport && this.HABCSV != null)
            {
                GetCountData();
            }
        }
        /// <summary>
        /// エクスポート対象の件数取得
        /// </summary>
        private void GetCountData()
        {
            try
            {
                // Every input is locked while the export query runs synchronously on the UI
                // thread.
                Btn_OK.Enabled = false;
                Btn_Exit.Enabled = false;
                Txt_File.Enabled = false;
                Btn_FileSelect.Enabled = false;

                Txt_Detail.Text = "エクスポートデータの検索中です...";
                // Refresh and DoEvents let the searching message paint before GetExportData blocks
                // the UI thread.
                Refresh();
                System.Windows.Forms.Application.DoEvents();

                try
                {
                    this.HABCSV.GetExportData();
                }
                catch (Exception ex)
                {
                    // On failure, the return leaves OK, the path box and Browse disabled; only the
                    // finally block re-enables the exit button, so the only way out is to close
                    // the dialog.
                    this._LogIO.LogOutput(MessageInfo.CSVLogMsg003, ex);
                    MessageBox.Show(MessageInfo.CSVLogMsg003, DrameVia.Properties.Resources.LogError,
                                                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Txt_Detail.Text = "";
                    return;
                }

                // The mail-address variant reports only an address count; the other variant
                // reports hierarchy and address counts.
                if (this.HABCSV is HABMailAddressCsvIo)
                {
                    Txt_Detail.Text = "アドレスデータ：" + this.HABCSV.GetAddressesCount().ToString() + "件\r\n";
                }
                else
                {
                    Txt_Detail.Text = "階層データ：" + this.HABCSV.GetHierarchiesCount().ToString() + "件\r\n";
                    Txt_Detail.Text += "アドレスデータ：" + this.HABCSV.GetAddressesCount().ToString() + "件\r\n";
                }

                Btn_OK.Enabled = true;
                Txt_File.Enabled = true;
                Btn_FileSelect.Enabled = true;
            }
            finally
            {
                // Runs on both the success path and the failure path, so the dialog can always be
                // closed.
                Btn_Exit.Enabled = true;
                Refresh();
            }
        }
        /// <summary>
        /// OKボタンクリック時Function
        /// </summary>
        /// <param name="sender">送信元のオブジェクト</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void Btn_OK_Click(object sender, EventArgs e)
        {
            // ファイル欄の空白チェック
            if (string.IsNullOrEmpty(Txt_File.Text.Trim()))
            {
                MessageBox.Show(_IsImport ? MessageInfo.CSVInfoMsg002 : MessageInfo.CSVInfoMsg004, DrameVia.Properties.Resources.LogWarning, 
                                                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;

            }
            try
            {
                // CheckFile reports problems by throwing, and its message is shown as a warning;
                // nothing has been started yet at this point.
                this.CheckFile(Txt_File.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DrameVia.Properties.Resources.LogWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (this._IsImport)
            {
                this.Btn_Import();
            }
            else
            {
                this.Btn_Export();
            }
        }
        /// <summary>
        /// キャンセルボタンのクリック時Function
        /// </summary>
        /// <param name="sender">送信元のオブジェクト</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            // Button2, Cancel, is the default, so pressing Enter on the prompt does not stop the
            // run.
            if(MessageBox.Show(MessageInfo.CSVInfoMsg001, DrameVia.Properties.Resources.TitleQuestion,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            if (this._IsImport)
            {
                // Only sets the cancel flag on HABCSV; the worker thread is not stopped here.
                this.HABCSV.ImportCancel();
            }
            else
            {
                this.HABCSV.ExportCancel();
            }

            StatusLabel.Text = this._IsImport ? MessageInfo.CSVInfoMsg010 : MessageInfo.CSVInfoMsg012;
            // The Close button sits at the same position as Cancel, so swapping visibility
            // replaces one with the other; its DialogResult is OK.
            btn_Close.Visible = true;
            Btn_Cancel.Visible = false;
        }
        #endregion

        #region 処理
        /// <summary>
        /// インポート処理
        /// </summary>
        private void Btn_Import()
        {
            try
            {
                // Parses the file again even if the file dialog already parsed it, because the
                // path may have been typed or edited after browsing.
                this.HABCSV.AnalyzeCsv(Txt_File.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DrameVia.Properties.Resources.LogWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this.ImoportDataCount = this.HABCSV.GetImportCount();
            // A file that parses but holds no records is refused before the panels switch.
            if(this.ImoportDataCount < 1)
            {
                MessageBox.Show(MessageInfo.CSVInfoMsg003, DrameVia.Properties.Resources.LogWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            StatusPanel.Visible = true;
            FilePanel.Visible = false;
            Btn_Cancel.Focus();

            Prg_Status.Minimum = 0;
            // The bar's maximum equals the record count, so each SetProgressValue call advances it
            // by one item.
            Prg_Status.Maximum = this.ImoportDataCount;
            Prg_Status.Value = 0;

            Txt_Report.Text = "";

            this._MainteDelegate = new MainteDelegate(this.ImportThread);
            // BeginInvoke queues ImportThread on a pool thread, and ThreadEnd is the completion
            // callback. SetEnabled and SetProgressValue are passed in so the worker can run them
            // on the UI thread through Invoke.
            this._MainteDelegate.BeginInvoke(new SetEnabledDelegate(this.SetEnabled), new SetProgressDelegate(this.SetProgressValue),
                                                                                             new AsyncCallback(this.ThreadEnd), null);
        }
        /// <summary>
        /// インポート処理(別スレッド)
        /// </summary>
        private void ImportThread(SetEnabledDelegate _bdlg, SetProgressDelegate _pdlg)
        {
            // The counters are written on this worker thread and read by SetProgressValue on the
            // UI thread; the synchronous Invoke after each increment orders the two.
            this.SuccessCount = 0;
            this.FailedCount = 0;

            try
            {
                // Each yielded bool is the outcome of one record, so the loop runs once per
                // imported record.
                IEnumerable<bool> results = this.HABCSV.CSVImport();
                foreach(bool result in results)
                {
                    if (result)
                    {
                        this.SuccessCount++;
                    }
                    else
                    {
                        this.FailedCount++;
                    }
                    // Invoke blocks until the UI thread has updated the report, so the display
                    // keeps pace with the loop.
                    this.Invoke(_pdlg);
                }
                
                // A loop that ends after Cancel leaves IsImportCompleted false.
                if (!this.HABCSV.IsImportCancel()){ this.isImportCompleted = true; }
            }
            catch(Exception ex)
            {
                // The exception itself counts as one failure. Flagging the import as cancelled
                // also makes SetEnabled return early, so the completion message and the Close
                // button are not shown on this path.
                this.FailedCount++;
                this.HABCSV.ImportCancel();

                this._LogIO.LogOutput(MessageInfo.CSVLogMsg001, ex);
                MessageBox.Show(MessageInfo.CSVLogMsg001 + "\r\n\r\n" + ex.Message, DrameVia.Properties.Resources.LogError,
                                                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // One last progress update after the loop or the exception. For example, with 3
                // records the label shows 0/3, 1/3, 2/3 during the loop and 3/3 here, while the
                // bar stays at 3 because it is already at its maximum.
                this.Invoke(_pdlg);
            }
            // Runs after the final progress update, so the completion state is shown only once the
            // counts are final.
            this.Invoke(_bdlg);
        }
        /// <summary>
        /// エクスポート処理
        /// </summary>
        private void Btn_Export()
        {
            // Unlike import, the panels switch before the export count is read; the path has
            // already passed CheckFile.
            StatusPanel.Visible = true;
            FilePanel.Visible = false;
            Btn_Cancel.Focus();

            this.ExportDataCount = this.HABCSV.GetExportCount();
            Prg_Status.Minimum = 0;
            Prg_Status.Maximum = this.ExportDataCount;
            Prg_Status.Value = 0;
            StatusLabel.Text = MessageInfo.CSVInfoMsg008;

            Txt_Report.Text = "";

            // Copies the checkbox state again just before the run, so the run uses the scope the
            // user sees even if CheckedChanged was never raised.
            this.HABCSV.AllAddressBook = Chek_AddressBook.Checked;
            this._MainteDelegate = new MainteDelegate(this.ExportThread);
            this._MainteDelegate.BeginInvoke(new SetEnabledDelegate(this.SetEnabled), new SetProgressDelegate(this.SetProgressValue),
                                                                                             new AsyncCallback(this.ThreadEnd), null);
        }
        /// <summary>
        /// エクスポート処理(別スレッド)
        /// </summary>
        private void ExportThread(SetEnabledDelegate _bdlg, SetProgressDelegate _pdlg)
        {
            this.SuccessCount = 0;
            this.FailedCount = 0;

            // The path is trimmed here, while CheckFile received the untrimmed text.
            string filePath = this.Txt_File.Text.Trim();
            try
            {
                // Each yielded bool is the outcome of one exported item, counted the same way as
                // in ImportThread.
                IEnumerable<bool> results = this.HABCSV.CSVExport(filePath);
                foreach (bool result in results)
                {
                    if (result)
                    {
                        this.SuccessCount++;
                    }
                    else
                    {
                        this.FailedCount++;
                    }
                    this.Invoke(_pdlg);
                }
            }
            catch (Exception ex)
            {
                // Flagging the export as cancelled makes SetEnabled return early; unlike the
                // import path, the dialog shows only the fixed message, without the exception
                // text.
                this.FailedCount++;
                this.HABCSV.ExportCancel();

                this._LogIO.LogOutput(MessageInfo.CSVLogMsg002, ex);
                MessageBox.Show(MessageInfo.CSVLogMsg002, DrameVia.Properties.Resources.LogError,
                                                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Invoke(_pdlg);
            }
            this.Invoke(_bdlg);
        }
        /// <summary>
        /// スレッド終了後の処理
        /// </summary>
        private void ThreadEnd(IAsyncResult ar)
        {
            // Completes the BeginInvoke call on the pool thread; the worker methods catch
            // exceptions themselves before this point.
            this._MainteDelegate.EndInvoke(ar);
        }
        /// <summary>
        /// プログレスバーの進捗状況表示
        /// </summary>
        private void SetProgressValue()
        {
            // Rebuilds the whole report on every call instead of appending to it, so the counts
            // always show current totals.
            Txt_Report.Text = string.Format("成功：{0} 件\r\n失敗：{1} 件\r\n", this.SuccessCount, this.FailedCount);

            HABMailAddressCsvIo mail = this.HABCSV as HABMailAddressCsvIo;
            // Only the mail-address variant keeps a duplicate list; each entry is listed on its
            // own indented line below the counts.
            if(mail != null && mail.ListDupplicateAddresses.Count > 0)
            {
                Txt_Report.Text += "\r\n失敗(重複)データ：\r\n";
                foreach(string data in mail.ListDupplicateAddresses)
                {
                    Txt_Report.Text += "\t" + data + "\r\n";
                }
            }

            Txt_Report.Refresh();

            // Shows the bar value from before this call's increment, so the label trails the bar
            // by one until the final call.
            Lbl_Result.Text = Prg_Status.Value + " / " + (this._IsImport ? this.ImoportDataCount : this.ExportDataCount);
            Lbl_Result.Refresh();
            // The guard stops the extra update from the worker's finally block from pushing the
            // value past the maximum.
            if (Prg_Status.Value < Prg_Status.Maximum)
            {
                Prg_Status.Value++;
            }
            System.Windows.Forms.Application.DoEvents();
        }
        /// <summary>
        /// CSVを閉じるボタンを押せるようにする
        /// </summary>
        private void SetEnabled()
        {
            // After a cancel, the status text and button swap were already done by
            // Btn_Cancel_Click or are skipped on the exception path, so this returns without
            // touching them.
            if (this._IsImport)
            {
                if (this.HABCSV.IsImportCancel())
                {
                    return;
                }
            }
            else
            {
                if (this.HABCSV.IsExportCancel())
                {
                    return;
                }
            }

            StatusLabel.Text = this._IsImport ? MessageInfo.CSVInfoMsg011 : MessageInfo.CSVInfoMsg009;
            btn_Close.Visible = true;
            Btn_Cancel.Visible = false;
        }
        /// <summary>
        /// ファイル存在チェック
        /// </summary>
        private void CheckFile(string file)
        {
            // Needs a directory, a base name and an extension. For example, "data.csv" fails
            // because it has no directory part, and "C:\work\data" fails because it has no
            // extension.
            if (string.IsNullOrEmpty(Path.GetDirectoryName(file)) || string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(file)) || string.IsNullOrEmpty(Path.GetExtension(file)))
            {
                throw new Exception(MessageInfo.CSVInfoMsg005);
            }

            if (!Directory.Exists(Path.GetDirectoryName(file)))
            {
                throw new Exception(MessageInfo.CSVInfoMsg006);
            }

            // Only import needs the file to exist already; export may write a new file into an
            // existing directory.
            if (this._IsImport && !File.Exists(file))
            {
                throw new Exception(MessageInfo.CSVInfoMsg007);
            }
        }
        /// <summary>
        /// 参照ボタンクリック
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void Btn_FileSelect_Click(object sender, EventArgs e)
        {
            if (this._IsImport)
            {
                // Clears the designer's default name; the chosen path is handled in the FileOk
                // event rather than from ShowDialog's return value.
                openFileDialog1.FileName = "";
                openFileDialog1.ShowDialog();
            }
            else
            {
                if (this.HABCSV is HABMailAddressCsvIo)
                {
                    // Suggests a default file name with a minute-resolution timestamp; the
                    // dialog's DefaultExt adds the csv extension.
                    saveFileDialog1.FileName = "AddressbookUserExport" + DateTime.Now.ToString("yyyyMMddHHmm");
                }
                else
                {
                    saveFileDialog1.FileName = "HABExport" + DateTime.Now.ToString("yyyyMMddHHmm");
                }
                saveFileDialog1.ShowDialog();
            }
        }
        /// <summary>
        /// ファイル読込時情報取得
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The path is stored before parsing, so it stays in the box even if parsing fails. The
            // handler never sets e.Cancel, so the dialog closes on every path.
            this.Txt_File.Text = ((OpenFileDialog)sender).FileName;

            try
            {
                this.HABCSV.AnalyzeCsv(this.Txt_File.Text);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, DrameVia.Properties.Resources.LogError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Txt_Detail is updated only when the file holds at least one record; otherwise it
            // keeps its previous text.
            int count = this.HABCSV.GetImportCount();
            if (count < 1)
            {
                MessageBox.Show(MessageInfo.CSVInfoMsg003, DrameVia.Properties.Resources.LogWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this.Txt_Detail.Text = "対象データ：" + count.ToString() + "件";
        }

        /// <summary>
        /// ファイル保存情報
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void saveFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            this.Txt_File.Text = ((SaveFileDialog)sender).FileName;
        }

        /// <summary>
        /// タイトル表示処理
        /// </summary>
        private void SetTitle()
        {
            // Run from both constructors before any panel is shown, so the captions match the
            // direction of the run.
            if (this._IsImport)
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

        /// <summary>
        /// 終了ボタンクリック時Function
        /// </summary>
        /// <param name="sender">送信元のオブジェクト</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void Btn_Exit_Click(object sender, EventArgs e)
        {
            // The exit button also has DialogResult Cancel set in the designer.
            Close();
        }

        /// <summary>
        /// 閉じるボタンクリック時Function
        /// </summary>
        /// <param name="sender">送信元のオブジェクト</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void btn_Close_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 全てのアドレスデータ設定
        /// </summary>
        /// <param name="sender">送信元のオブジェクト</param>
        /// <param name="e">イベントデータを格納しているクラス</param>
        private void Chek_AddressBook_CheckedChanged(object sender, EventArgs e)
        {
            // Changing the export scope changes the counts, so the export data is fetched again
            // and the counts are redisplayed.
            this.HABCSV.AllAddressBook = this.Chek_AddressBook.Checked;
            this.GetCountData();
        }
        #endregion

    }
}
