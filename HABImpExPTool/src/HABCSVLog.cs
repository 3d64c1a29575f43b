using System;
using System.IO;
using System.Text;

namespace DrameVia
{
    /// <summary>
    /// Appends timestamped lines to a single log file, creating its directory on demand. Each call
    /// opens and closes the file, so nothing is held open between writes.
    /// </summary>
    class HABCSVLog
    {
        public const string DEFAULT_CONFIG_DIRECTORY = @"C:\Logs\";
        public const string DEFAULT_CONFIG_FILE = "bbshabcsv.log";

        private string LogFilePath;     //ログファイル参照パス
        private string LogFile;             //ログファイル
        //ログクラスのコンストラクタ
        public HABCSVLog(string logpath)
        {
            // The directory is taken from the given path so LogOutput can create it; a bare file
            // name yields an empty directory, and the log is written in the current directory.
            LogFilePath = Path.GetDirectoryName(logpath);
            LogFile = logpath;
        }

        public HABCSVLog()
        {
            LogFilePath = DEFAULT_CONFIG_DIRECTORY;
            // The default directory already ends in a backslash, so the joined path carries a
            // doubled separator, which Windows path handling accepts.
            LogFile = LogFilePath + "\\" + DEFAULT_CONFIG_FILE;
        }
        /// <summary>
        /// 内部処理のログを出力する
        /// ログ出力１行
        /// </summary>
        /// <param name="LogMessage"></param>
        public void LogOutput(string LogMessage)
        {
            if (!string.IsNullOrEmpty(LogFilePath) && !Directory.Exists(LogFilePath))
            {
                Directory.CreateDirectory(LogFilePath);
            }

            // Shift_JIS is used for every write, so any reader of this file must decode it the
            // same way; characters outside that code page are replaced.
            File.AppendAllText(this.LogFile, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\t" + LogMessage + "\r\n",
                Encoding.GetEncoding("Shift_JIS"));
        }
        /// <summary>
        /// 内部処理のログを出力する
        /// 例外の発生したところにログ出力
        /// </summary>
        /// <param name="LogMessage"></param>
        /// <param name="ex"></param>
        public void LogOutput(string LogMessage, Exception ex)
        {
            if (!string.IsNullOrEmpty(LogFilePath) && !Directory.Exists(LogFilePath))
            {
                Directory.CreateDirectory(LogFilePath);
            }

            // The four appends are separate writes, so another writer to the same file could
            // interleave between the message, exception text and stack trace.
            File.AppendAllText(this.LogFile, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\t" + LogMessage + "\r\n",
                Encoding.GetEncoding("Shift_JIS"));
            File.AppendAllText(this.LogFile, "Exception Message：\t" + ex.Message + "\r\n",
                Encoding.GetEncoding("Shift_JIS"));
            File.AppendAllText(this.LogFile, "StackTrace：\r\n",
                Encoding.GetEncoding("Shift_JIS"));
            // StackTrace is null for an exception that was never thrown; concatenation then writes
            // just the line break.
            File.AppendAllText(this.LogFile, ex.StackTrace + "\r\n",
                Encoding.GetEncoding("Shift_JIS"));
        }

    }
}
