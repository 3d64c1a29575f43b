/*
 * Reads e-mail addresses either from a newline-separated string given to the constructor or by
 * regex-scanning each line of a CSV file, then removes duplicates for import and export.
 * AnalyzeCsv or the constructor fills the prepared list, which both CSVImport and GetExportData
 * read. CSVImport and CSVExport are lazy iterators that yield one bool per address, so a caller
 * must enumerate them to do any work. Export needs GetExportData called first, because CSVExport
 * and both count methods read the list it builds. Both directions share one cancel flag, and
 * nothing in this class clears it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;

namespace DrameVia
{
    /// <summary>
    /// メールアドレスCSV入出力クラス
    /// </summary>
    public class HABMailAddressCsvIo : HABCsvIo
    {
        /// <summary>メールアドレスの正規表現</summary>
        private const string MailAddressMatchExpression = @"[^\s,;:""<>()\[\]@]+@[a-zA-z0-9\.\-_]+";
        /// <summary>処理の間隔のミリ秒</summary>
        private const int ThreadSleepTime = 10;
        /// <summary>ログクラス</summary>
        LogIO Log;
        /// <summary>メールアドレスリスト</summary>
        List<string> ListPreparedAddresses;
        /// <summary>取込メールアドレスリスト</summary>
        List<string> ListImportedAddresses;
        /// <summary>出力メールアドレスリスト</summary>
        List<string> ListExportingAddresses;
        /// <summary>処理の中断フラグ</summary>
        bool IsCancel;
        /// <summary>重複メールアドレスリスト</summary>
        private List<string> listDupplicateAddresses;

        /// <summary>
        /// 重複メールアドレスリスト
        /// </summary>
        public List<string> ListDupplicateAddresses
        {
            // Only CSVImport adds entries, and only the constructor creates the list, so
            // duplicates from repeated imports on one instance pile up.
            get { return this.listDupplicateAddresses; }
        }

        /// <summary>
        /// 取込メールアドレスのテキスト
        /// </summary>
        public string MailAddressesText
        {
            get
            {
                if (this.ListImportedAddresses == null)
                {
                    return string.Empty;
                }
                // Entries are joined in the order they were first seen, one address per line.
                return string.Join(Environment.NewLine, this.ListImportedAddresses.ToArray());
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mailAddressText">テスト用メールアドレステキスト</param>
        public HABMailAddressCsvIo(string mailAddressText)
            : base("", "", "", "", "", 1, false, false, "", 0, "", "", 2, 0, 0, "")
        {
            this.Log = new LogIO();
            this.listDupplicateAddresses = new List<string>();
            // If the text is null, the prepared list stays null until AnalyzeCsv runs, and
            // GetImportCount returns -1 until then.
            if (mailAddressText != null)
            {
                this.ListPreparedAddresses = new List<string>();
                // Blank lines are dropped, so "a@x", an empty line, then "b@y" gives the two
                // entries a@x and b@y.
                this.ListPreparedAddresses.AddRange(mailAddressText.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            }
        }

        /// <summary>
        /// ＣＳＶデータ解析メソッド
        /// </summary>
        /// <param name="filePath">CSVファイルのパス</param>
        public override void AnalyzeCsv(string filePath)
        {
            this.Log.LogOutput("CSVファイルの読み込みを開始します。");
            // Each call replaces the prepared list, dropping addresses from the constructor or
            // from an earlier file.
            this.ListPreparedAddresses = new List<string>();
            using (StreamReader sr = new StreamReader(filePath, this.ENCODING_READ))
            {
                while (!sr.EndOfStream)
                {
                    //文字列を対象に正規表現に一致する文字列を列挙取得
                    MatchCollection matches = Regex.Matches(sr.ReadLine(), MailAddressMatchExpression, System.Text.RegularExpressions.RegexOptions.RightToLeft);

                    Regex regex = new Regex("\".*\"");
                    foreach (var item in matches)
                    {
                        // A match stops at a separator (blank, comma, semicolon, quote, bracket),
                        // so other columns and a quoted display name stay out of the address; a
                        // quoted "..." span left in a match is removed and the rest trimmed.
                        string mail = regex.Replace(item.ToString(), "");
                        this.ListPreparedAddresses.Add(mail.Trim());
                    }
                }
                sr.Close();
            }
            this.Log.LogOutput("CSVファイルの読み込みが完了しました。");

        }

        /// <summary>
        /// CSVファイルインポートメソッド
        /// </summary>
        public override System.Collections.Generic.IEnumerable<bool> CSVImport()
        {
            this.Log.LogOutput("CSVインポートを開始しました。");
            this.ListImportedAddresses = new List<string>();

            int SuccessCount = 0;
            int ErrorCount = 0;

            // Duplicates are found with a linear search over the addresses already taken, using
            // ordinal string equality, so "A@x" and "a@x" are both kept.
            foreach (var address in this.ListPreparedAddresses)
            {
                if (this.IsCancel)
                {
                    // Leaving here skips the completion log, so a cancelled run writes no counts.
                    yield break;
                }

                if (this.ListImportedAddresses.Contains(address))
                {
                    ErrorCount++;
                    this.listDupplicateAddresses.Add(address);
                    // For the input a, b, a the iterator yields true, true, false; the imported
                    // list ends as a, b and the duplicate list as a.
                    yield return false;
                    continue;
                }

                this.ListImportedAddresses.Add(address);
                SuccessCount++;
                yield return true;
            }
            this.Log.LogOutput("CSVインポートが完了しました。(成功：" + SuccessCount + "件、失敗(重複)：" + ErrorCount + "件)");
        }

        /// <summary>
        /// メールアドレス数取得
        /// </summary>
        /// <returns>
        /// メールアドレス数
        /// </returns>
        public override int GetImportCount()
        {
            if (this.ListPreparedAddresses == null)
            {
                // -1 means no source has been loaded yet, as opposed to 0, which means a source
                // was loaded but held no address.
                return -1;
            }
            return this.ListPreparedAddresses.Count;
        }

        /// <summary>
        /// 処理の中断を行います。
        /// </summary>
        public override void ImportCancel()
        {
            this.Log.LogOutput("処理が中断されました。");
            this.IsCancel = true;
        }

        /// <summary>
        /// 中断フラグを管理します。
        /// </summary>
        public override bool IsImportCancel()
        {
            return this.IsCancel;
        }

        /// <summary>
        /// エクスポートデータを取得し、
        /// 重複を除いたメールアドレスを準備します
        /// </summary>
        /// <returns>
        /// 常時'true'
        /// </returns>
        public override bool GetExportData()
        {
            this.Log.LogOutput("CSVエクスポートを開始しました。");
            this.ListExportingAddresses = new List<string>();
            // Reads the prepared list, not the imported one, so it does not depend on CSVImport
            // having run, and it keeps the first occurrence of each address in order.
            foreach (var address in this.ListPreparedAddresses)
            {
                if (!this.ListExportingAddresses.Contains(address))
                {
                    this.ListExportingAddresses.Add(address);
                }
            }

            return true;
        }

        /// <summary>
        /// CSVファイルにエクスポートメソッド
        /// </summary>
        /// <param name="csvfile">出力するCSVファイルのパス</param>
        public override System.Collections.Generic.IEnumerable<bool> CSVExport(string csvfile)
        {
            this.Log.LogOutput(@"CSVファイルへの出力を開始します。");

            try
            {
                // Any error while deleting is ignored; the writer below opens with append set to
                // false, so an existing file is overwritten anyway.
                if (System.IO.File.Exists(csvfile))
                {
                    System.IO.File.Delete(csvfile);
                }
            }
            catch
            { }

            // The file is not opened until the caller first asks for a result from the iterator.
            using (StreamWriter sw = new StreamWriter(csvfile, false, this.ENCODING_WRITE))
            {
                foreach (string address in this.ListExportingAddresses)
                {
                    if (this.IsCancel)
                    {
                        // Leaving the loop still disposes the writer, so a cancelled export leaves
                        // a file with the lines written so far.
                        yield break;
                    }

                    // Every address costs at least 10 ms, so exporting 1000 addresses takes at
                    // least 10 seconds.
                    Thread.Sleep(ThreadSleepTime);

                    sw.WriteLine(address);
                    yield return true;
                }
                sw.Close();
            }

        }

        /// <summary>
        /// 出力件数を取得
        /// </summary>
        /// <returns>
        /// 出力件数
        /// </returns>
        public override int GetExportCount()
        {
            // Returns the same count as GetAddressesCount, because both read the list built by
            // GetExportData.
            return this.ListExportingAddresses.Count;
        }

        /// <summary>
        /// メールアドレス数を取得
        /// </summary>
        /// <returns>
        /// メールアドレス数
        /// </returns>
        public override int GetAddressesCount()
        {
            return this.ListExportingAddresses.Count;
        }

        /// <summary>
        /// 階層数を取得
        /// </summary>
        /// <returns>
        /// 常時0
        /// </returns>
        public override int GetHierarchiesCount()
        {
            // A plain address list has no hierarchy levels, so the count is fixed at 0.
            return 0;
        }

        /// <summary>
        /// エクスポート処理を中断します
        /// </summary>
        public override void ExportCancel()
        {
            // Sets the same flag as ImportCancel, but does not log.
            this.IsCancel = true;
        }

        /// <summary>
        /// 中断フラグを管理します
        /// </summary>
        /// <returns>
        /// 中断フラグ
        /// </returns>
        public override bool IsExportCancel()
        {
            return this.IsCancel;
        }
    }
}
