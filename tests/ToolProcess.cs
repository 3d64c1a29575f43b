using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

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

        /// <summary>
        /// Runs, in workingDirectory, a copy of the tool whose App.config has another value for one setting; its
        /// assemblies come from the tool's own folder (MONO_PATH).
        /// </summary>
        public static (int Code, string Output) RunWithSetting(string exe, string key, string value, IEnumerable<string> args, string workingDirectory)
        {
            string copy = Path.Combine(workingDirectory, "copy", Path.GetFileName(exe));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(exe, copy, true);
            File.WriteAllText(copy + ".config", Regex.Replace(File.ReadAllText(exe + ".config"),
                "key=\"" + key + "\" value=\"[^\"]*\"", "key=\"" + key + "\" value=\"" + value + "\""));
            return Run(copy, args, workingDirectory, "LC_ALL=C.UTF-8", "MONO_PATH=" + Path.GetDirectoryName(exe));
        }
    }
}
