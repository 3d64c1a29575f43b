using System;
using System.Text;

using System.IO;

namespace DrameVia
{
  class HABCSVLog
  {

    /// <summary>
    /// The leading backslash is needed because this is appended directly to the AppData path.
    /// </summary>
    public const string DEFAULT_CONFIG_DIRECTORY = "\\FENSAREX.HierarchicalAddressBookMaintenanceTool";
    public const string DEFAULT_CONFIG_FILE = "CSVImportExport.log";

    /// <summary>出力ログファイルパス</summary>
    private string LogFilePath;
    /// <summary>出力ログファイル</summary>
    private string LogFile;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public HABCSVLog(string logpath)
    {
      // GetDirectoryName returns null for a root path and an empty string for a bare file name;
      // LogOutput then creates no folder and writes in the current directory.
      this.LogFilePath = Path.GetDirectoryName(logpath);
      this.LogFile = logpath;
    }

    /// <summary>
    /// デフォルトコンストラクタ
    /// </summary>
    public HABCSVLog()
    {
      //ログ出力パス
      LogFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + DEFAULT_CONFIG_DIRECTORY;

      //ログ出力ファイル
      LogFile = LogFilePath + "\\" + DEFAULT_CONFIG_FILE;
    }

    /// <summary>
    /// 操作ログ出力
    /// </summary>
    public void LogOutput(string LogMessage)
    {
      //フォルダが存在しない場合は作る
      if (!string.IsNullOrEmpty(LogFilePath) && !Directory.Exists(LogFilePath))
      {
        Directory.CreateDirectory(LogFilePath);
      }

      // Each entry is one line of local time, a tab, then the message, ending in CRLF.
      File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\t" + LogMessage + "\r\n", Encoding.GetEncoding("shift_jis"));
    }

    /// <summary>
    /// 例外ログ出力
    /// </summary>
    public void LogOutput(string LogMessage, System.Exception ex)
    {
      //フォルダが存在しない場合は作る
      if (!string.IsNullOrEmpty(LogFilePath) && !Directory.Exists(LogFilePath))
      {
        Directory.CreateDirectory(LogFilePath);
      }

      File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\t" + LogMessage + "\r\n", Encoding.GetEncoding("shift_jis"));
      // Prefers the inner exception's message when there is one, but the stack trace written
      // below is still the outer exception's.
      File.AppendAllText(LogFile, "Exception Message：\t" + (ex.InnerException != null ? ex.InnerException.Message : ex.Message) + "\r\n", Encoding.GetEncoding("shift_jis"));
      File.AppendAllText(LogFile, "StackTrace：\r\n", Encoding.GetEncoding("shift_jis"));
      // StackTrace is null for an exception that was never thrown, which leaves only the line
      // break.
      File.AppendAllText(LogFile, ex.StackTrace + "\r\n", Encoding.GetEncoding("shift_jis"));
    }
  }
}
