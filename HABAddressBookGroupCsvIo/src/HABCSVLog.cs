/*
 * Appends timestamped lines to a Shift-JIS text log, either at a path the caller gives or at a
 * fixed file under the user's roaming application-data folder. Each write first creates the log's
 * directory if it is missing, then appends the date and time as yyyy/MM/dd HH:mm:ss, a tab, the
 * message and CRLF.
 */
using System;
using System.IO;
using System.Text;

namespace DrameVia
{
    public class HABCSVLog
    {
        public const string DEFAULT_CONFIG_DIRECTORY = "\\FENSAREX.HierarchicalAddressBookMaintenanceTool";
        public const string DEFAULT_CONFIG_FILE = "CSVImportExport.log";
        private string LogFilePath;
        private string LogFile;

        public HABCSVLog(string logpath)
        {
            // For a bare file name this is empty: the log is then written in the current directory.
            this.LogFilePath = Path.GetDirectoryName(logpath);
            this.LogFile = logpath;
        }
        public HABCSVLog()
        {
            // DEFAULT_CONFIG_DIRECTORY begins with a backslash, so plain concatenation makes it a
            // subfolder of the application-data path.
            this.LogFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + DEFAULT_CONFIG_DIRECTORY;
            this.LogFile = this.LogFilePath + "\\" + DEFAULT_CONFIG_FILE;
        }
        public void LogOutput(string LogMessage)
        {
            // The empty check matters because Directory.CreateDirectory throws on an empty path.
            if (!string.IsNullOrEmpty(LogFilePath) && !Directory.Exists(LogFilePath))
            {
                Directory.CreateDirectory(LogFilePath);
            }
            File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\t" + LogMessage + "\r\n", Encoding.GetEncoding("shift_jis"));
        }
        public void LogOutput(string LogMessage, Exception ex)
        {
            if (!string.IsNullOrEmpty(LogFilePath) && !Directory.Exists(LogFilePath))
            {
                Directory.CreateDirectory(LogFilePath);
            }
            File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\t" + LogMessage + "\r\n", Encoding.GetEncoding("shift_jis"));

            // The inner exception's message replaces the outer one when present, but the stack
            // trace below is always the outer exception's.
            File.AppendAllText(LogFile, "Exception Message：\t" + (ex.InnerException != null ? ex.InnerException.Message : ex.Message) + "\r\n", Encoding.GetEncoding("shift_jis"));
            File.AppendAllText(LogFile, "StackTrace：\r\n", Encoding.GetEncoding("shift_jis"));
            File.AppendAllText(LogFile, ex.StackTrace + "\r\n", Encoding.GetEncoding("shift_jis"));
        }
    }
}
