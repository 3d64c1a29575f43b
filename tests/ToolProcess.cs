using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace HAB.Tests
{
    /// <summary>Runs a built console tool under mono as its users run it (MONO_IOMAP=all).</summary>
    internal static class ToolProcess
    {
        /// <summary>Each argument is quoted; environment entries are NAME=value. Returns the exit code and console output.</summary>
        public static (int Code, string Output) Run(string exe, IEnumerable<string> args, string workingDirectory = null, params string[] environment)
        {
            var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8,
            };
            if (workingDirectory != null) start.WorkingDirectory = workingDirectory;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            foreach (string entry in environment)
            {
                start.EnvironmentVariables[entry.Substring(0, entry.IndexOf('='))] = entry.Substring(entry.IndexOf('=') + 1);
            }
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return (process.ExitCode, output);
            }
        }
    }
}
