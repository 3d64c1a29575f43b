/*
 * Appends timestamped lines to a log file in Shift_JIS, creating the folder when it is missing.
 * One constructor takes a full file path; the other builds a default path under the user's
 * ApplicationData folder. The exception overload writes the message line plus the exception
 * message and stack trace. Each line is a separate AppendAllText call, which opens and closes the
 * file every time.
 */
using System;
using System.IO;
using System.Text;

namespace DrameVia
{
    class LogIO
    {
        #region 定数宣言

        /// デフォルトの設定ファイル格納ディレクトリ名
        public const string DEFAULT_CONFIG_DIRECTORY = @"\BBS.HierarchicalAddressBookMaintenanceTool";

        /// デフォルトの設定ファイル名
        public const string DEFAULT_CONFIG_FILE = @"HABMaintemance.log";

        #endregion

        #region プロパティ

        /// ログファイル格納場所（フルパス）
        private String LogFilePath;

        /// ログファイル（フルパス）
        private String LogFile;

        #endregion

        #region 外部メソッド定義

        /// <summary>
        /// 指定されたパスをログファイルとして使用
        /// </summary>
        /// <param name="logpath">ログのパス</param>
        public LogIO(string logpath)
        {
            // The directory part is kept so LogOutput can create it before writing.
            LogFilePath = Path.GetDirectoryName(logpath);

            LogFile = logpath;
        }


        /// <summary>
        /// ログファイルパスとしてアプリケーションデータフォルダを取得
        /// デフォルトのログファイル格納場所、ファイル名を使用します。
        /// </summary>
        public LogIO()
        {
            // The constant starts with a backslash, so plain concatenation yields
            // "<AppData>\BBS.HierarchicalAddressBookMaintenanceTool".
            LogFilePath = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + DEFAULT_CONFIG_DIRECTORY;

            // The file name is joined with an explicit backslash after the directory built above.
            LogFile = LogFilePath + @"\" + DEFAULT_CONFIG_FILE;
        }

        /// <summary>
        /// ログ出力
        /// </summary>
        /// <param name="LogMessage">出力メッセージ</param>
        public void LogOutput(String LogMessage)
        {
            // The directory is checked on every call, so it is created again if it was removed
            // while the program runs.
            if (!Directory.Exists(LogFilePath))
            {// ログ出力ディレクトリがない場合はディレクトリを作成
                Directory.CreateDirectory(LogFilePath);
            }

            // Each entry looks like "yyyy/MM/dd HH:mm:ss", a tab, the message, then CRLF.
            File.AppendAllText(LogFile, System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\t" + LogMessage + "\r\n", System.Text.Encoding.GetEncoding("shift_jis"));

        }

        /// <summary>
        /// ログ出力（エラー出力）
        /// </summary>
        /// <param name="LogMessage">出力メッセージ</param>
        /// <param name="ex">例外</param>
        public void LogOutput(String LogMessage, Exception ex)
        {
            if (!Directory.Exists(LogFilePath))
            {// ログ出力ディレクトリがない場合はディレクトリを作成
                Directory.CreateDirectory(LogFilePath);
            }
            // Writes the same timestamped header line as the single-argument overload.
            File.AppendAllText(LogFile, System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\t" + LogMessage + "\r\n", System.Text.Encoding.GetEncoding("shift_jis"));
            File.AppendAllText(LogFile, "Exception Message：\t" + ex.Message + "\r\n", System.Text.Encoding.GetEncoding("shift_jis"));
            File.AppendAllText(LogFile, "StackTrace：\r\n", System.Text.Encoding.GetEncoding("shift_jis"));
            // StackTrace is null for an exception that was never thrown; the concatenation then
            // writes only the line break.
            File.AppendAllText(LogFile, ex.StackTrace + "\r\n", System.Text.Encoding.GetEncoding("shift_jis"));
        }
        #endregion
    }
}
