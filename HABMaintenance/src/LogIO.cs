/*
 * Appends timestamped text lines, optionally followed by an exception's message and stack trace,
 * to a log file encoded in Shift_JIS. Either constructor fixes the log file path and its directory
 * once. After construction, each LogOutput call creates that directory if it is missing and then
 * appends to the file, so no further call order is required.
 */
using System;
using System.IO;
using System.Text;

namespace DrameVia
{
    class LogIO
    {
        #region
        public const string DEFAULT_CONFIG_DIRECTORY = @"\BBS.HierarchicalAddressBookMaintenanceTool";
        public const string DEFAULT_CONFIG_FILE = "CSVImportExport.log";
        #endregion

        #region メンバー
        /// <summary>
        /// Directory part of LogFile, kept separately so LogOutput can create it on demand before
        /// each append.
        /// </summary>
        private string LogFilePath;
        private string LogFile;
        #endregion

        /// <summary>
        /// ログ出力クラス初期設定
        /// </summary>
        /// <param name="logpath">ログファイルのフルパス</param>
        public LogIO(string logpath)
        {
            #region ログディレクトリパス取得
            LogFilePath = Path.GetDirectoryName(logpath);
            #endregion

            #region ログファイル取得
            LogFile = logpath;
            #endregion

        }

        /// <summary>
        /// ログ出力クラス初期設定
        /// </summary>
        public LogIO()
        {
            #region ログパス取得
            // DEFAULT_CONFIG_DIRECTORY begins with a backslash, so plain concatenation yields a
            // subfolder of the roaming application data folder.
            LogFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + DEFAULT_CONFIG_DIRECTORY;
            #endregion

            #region ログファイル取得
            LogFile = LogFilePath + @"\" + DEFAULT_CONFIG_FILE;
            #endregion
        }

        /// <summary>
        /// メッセージを指定のログファイルへ記録する。
        /// </summary>
        /// <param name="LogMessage"></param>
        public void LogOutput(string LogMessage)
        {
            const string TIME_FORMAT = "yyyy/MM/dd HH:mm:ss";
            #region ログ出力
            if (!Directory.Exists(LogFilePath))
            {
                Directory.CreateDirectory(LogFilePath);
            }
            // Each record is one line: timestamp, a tab, the message, then CRLF. In this custom
            // format the '/' is replaced by the current culture's date separator, and
            // AppendAllText creates the file when it is absent.
            File.AppendAllText(LogFile, DateTime.Now.ToString(TIME_FORMAT) + "\t" + LogMessage + "\r\n", Encoding.GetEncoding("shift_jis"));

            #endregion
        }

        /// <summary>
        /// メッセージと例外を指定のログファイルへ記録する。
        /// </summary>
        /// <param name="LogMessage"></param>
        /// <param name="ex"></param>
        public void LogOutput(string LogMessage, Exception ex)
        {
            const string TIME_FORMAT = "yyyy/MM/dd HH:mm:ss";
            #region ログ出力
            if (!Directory.Exists(LogFilePath))
            {
                Directory.CreateDirectory(LogFilePath);
            }
            File.AppendAllText(LogFile, DateTime.Now.ToString(TIME_FORMAT) + "\t" + LogMessage + "\r\n", Encoding.GetEncoding("shift_jis"));
            // The exception block follows its message line. If ex is null, the first line has
            // already been written before ex.Message throws.
            File.AppendAllText(LogFile, "Exception Message：\t" + ex.Message + "\r\n", Encoding.GetEncoding("shift_jis"));
            File.AppendAllText(LogFile, "StackTrace：\r\n", Encoding.GetEncoding("shift_jis"));
            File.AppendAllText(LogFile, ex.StackTrace + "\r\n", Encoding.GetEncoding("shift_jis"));
            #endregion
        }
    }
}
