using System;
using System.IO;
using System.Text;

namespace DrameVia
{
    /// <summary>
    /// HABOnlineのCSVログを記述するクラス
    /// </summary>
    internal class HABCSVLog
    {
        /// <summary>
        /// ログファイル初期化ディレクトリ
        /// </summary>
        public const string DEFAULT_CONFIG_DIRECTORY = @"C:\Logs\";

        /// <summary>
        /// ログファイル初期化ファイル
        /// </summary>
        public const string DEFAULT_CONFIG_FILE = "fensarexAddressBookOnOff.log";

        /// <summary>
        /// ログの出力ディレクトリ
        /// </summary>
        private string LogFilePath;

        /// <summary>
        /// ログ出力ファイルパス名
        /// </summary>
        private string LogFile;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="logpath"></param>
        public HABCSVLog(string logpath)
        {
            
            // Path.GetDirectoryName returns an empty string for a bare file name (a LogPath
            // setting without a folder); the log is then written in the current directory.
            LogFilePath = Path.GetDirectoryName(logpath);
            LogFile = logpath;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HABCSVLog()
        {

            LogFilePath = HABCSVLog.DEFAULT_CONFIG_DIRECTORY;
            // The directory constant already ends in a backslash, so this path holds a doubled
            // separator; Windows still resolves it to the same file.
            LogFile = LogFilePath + @"\" + DEFAULT_CONFIG_FILE;

        }

        /// <summary>
        /// ログ出力
        /// </summary>
        /// <param name="LogMessage"></param>
        public void LogOutput(string LogMessage)
        {
            // The directory is checked on every write, so a log folder removed while the tool runs
            // is created again.
            if (!string.IsNullOrEmpty(LogFilePath) && !Directory.Exists(LogFilePath))
            {
                Directory.CreateDirectory(LogFilePath);
            }

            // Each entry is one line: local time, a tab, then the message, written in Shift_JIS
            // and appended.
            File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\t" + LogMessage + "\r\n", Encoding.GetEncoding("shift_jis"));

        }

        /// <summary>
        /// ログ出力
        /// </summary>
        /// <param name="LogMessage"></param>
        /// <param name="ex"></param>
        public void LogOutput(string LogMessage, Exception ex)
        {

            if (!string.IsNullOrEmpty(LogFilePath) && !Directory.Exists(LogFilePath))
            {
                Directory.CreateDirectory(LogFilePath);
            }

            // These four appends each open and close the file, so another writer can interleave
            // lines between them.
            File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\t" + LogMessage + "\r\n", Encoding.GetEncoding("shift_jis"));
            File.AppendAllText(LogFile, "Exception Message：\t" + ex.Message + "\r\n", Encoding.GetEncoding("shift_jis"));
            File.AppendAllText(LogFile, "StackTrace：\r\n", Encoding.GetEncoding("shift_jis"));
            // ex.StackTrace is null for an exception that was never thrown; concatenation then
            // writes just the line break.
            File.AppendAllText(LogFile, ex.StackTrace + "\r\n", Encoding.GetEncoding("shift_jis"));

        }
    }       
}
