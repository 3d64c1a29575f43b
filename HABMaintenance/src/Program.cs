/*
 * Starts the maintenance form on an STA thread unless another process with the same executable
 * name is already running. In that case Main returns without showing any window.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Principal;
using System.Net;

namespace DrameVia
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            #region プロセス存在チェック
            if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
            {
                Application.Exit();
            }
            else
            {
                // TLS 1.2 is set for outgoing connections before the form opens.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new HABMaintenance());
            }
            #endregion プロセス存在チェック
        }
    }
}
