/*
 * Appends timestamped lines to a Shift_JIS log file, creating its folder first when it is missing.
 * The path comes either from the caller or from the roaming application data folder joined with a
 * fixed subfolder.
 */
using System;
using System.IO;
using System.Text;

namespace DrameVia
{
    class LogIO
    {
        // デフォルトのパス
        public const string DEFAULT_CONFIG_DIRECTORY = @"\BBS.HierarchicalAddressBookMaintenanceTool";
        public const string DEFAULT_CONFIG_FILE = "CSVImportExport.log";

        private string LogFilePath;
        private string LogFile;

        /// <summary>
        /// The folder is taken from the given file path so LogOutput can create it before writing.
        /// </summary>
        public LogIO(string logpath)
        {
            LogFilePath = System.IO.Path.GetDirectoryName(logpath);
            LogFile = logpath;
        }

        public LogIO()
        {
            // Joined by plain string concatenation; the directory constant starts with a
            // backslash, so no separator is added here.
            LogFilePath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + DEFAULT_CONFIG_DIRECTORY;
            LogFile = LogFilePath + @"\CSVImportExport.log";
        }

        public void LogOutput(string LogMessage)
        {
            if (!Directory.Exists(LogFilePath))
            {
                Directory.CreateDirectory(LogFilePath);
            }
            // Each call opens, appends and closes the file. Every line starts with a yyyy/MM/dd
            // HH:mm:ss timestamp and a tab and ends with CRLF.
            File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\t" + LogMessage + "\r\n", Encoding.GetEncoding("shift_jis"));
        }

        public void LogOutput(string LogMessage, Exception ex)
        {
            if (!Directory.Exists(LogFilePath))
            {
                Directory.CreateDirectory(LogFilePath);
            }
            // Written as four separate appends: the timestamped message, the exception message, a
            // header line, then the stack trace.
            File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\t" + LogMessage + "\r\n", Encoding.GetEncoding("shift_jis"));
            File.AppendAllText(LogFile, "Exception Message：\t" + ex.Message + "\r\n", Encoding.GetEncoding("shift_jis"));
            File.AppendAllText(LogFile, "StackTrace：\r\n", Encoding.GetEncoding("shift_jis"));
            File.AppendAllText(LogFile, ex.StackTrace + "\r\n", Encoding.GetEncoding("shift_jis"));
        }

    }
}
