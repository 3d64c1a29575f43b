/*
 * Runs the built import/export executables as child processes against a StandInServer, then checks
 * the exit code, the console output, the Shift_JIS log and the server's in-memory Data. xUnit
 * builds a new instance for each test, so each test gets its own server, seed and temporary
 * directory, and Dispose removes them. Run adds the log path, the credentials and the server
 * address to every call, so a test passes only the action and file switches. The Ctrl+C test
 * drives the tool through tmux so that the interrupt reaches it as it would from a terminal.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using DrameVia.HABDataServiceReference;
using HABStandIn;
using Xunit;

namespace HAB.Tests
{
    /// <summary>
    /// The group import/export tools (004, and 001 without a console) run as a user runs them,
    /// against the stand-in server (fresh seed per test: 営業グループ with BOOK01 on, BOOK02 off and
    /// two members).
    /// </summary>
    public class GroupImportToolTests : IDisposable
    {
        /// <summary>
        /// Both executable names are resolved by Built, so the tools must be copied next to the
        /// test assembly.
        /// </summary>
        private const string Tool = "HABAddressBookGroupImportTool.exe";
        private const string NoConsoleTool = "HABAddressBookGroupImportToolNoConsole.exe";
        /// <summary>
        /// Current seven-column layout; the old layout is the same without Exclusion.
        /// </summary>
        private const string GroupHeader = "Operator,ClassObject,GroupName,Exclusion,UpdateGroupName,AddressBookCode,Enabled";
        /// <summary>
        /// The port is chosen when the server starts, and BaseAddress is handed to the tool through
        /// /S.
        /// </summary>
        private readonly StandInServer server = StandInServer.StartOnFreePort();
        private readonly string dir = Path.Combine(Path.GetTempPath(), "habgroup" + Guid.NewGuid().ToString("N"));

        public GroupImportToolTests() => Directory.CreateDirectory(dir);

        public void Dispose()
        {
            server.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Every run in one test writes to this same path, so later assertions can also see
        /// messages from earlier runs.
        /// </summary>
        private string Log => Path.Combine(dir, "tool.log");

        private static string Built(string file) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);

        /// <summary>mono &lt;tool&gt; args /L log /U admin /P admin123 /S stand-in: exit code and console output.</summary>
        private (int Code, string Output) Run(string tool, params string[] args) =>
            ToolProcess.Run(Built(tool), args.Concat(new[] { "/L", Log, "/U", "admin", "/P", "admin123", "/S", server.BaseAddress }), dir, "LC_ALL=C.UTF-8");

        /// <summary>A CSV as users write it (Shift_JIS).</summary>
        private string Csv(string name, params string[] lines)
        {
            string path = Path.Combine(dir, name);
            // Lines are joined with CRLF, and the file ends with one.
            File.WriteAllText(path, string.Join("\r\n", lines) + "\r\n", Encoding.GetEncoding("shift_jis"));
            return path;
        }

        private string LogText() => File.ReadAllText(Log, Encoding.GetEncoding("shift_jis"));

        /// <summary>
        /// Returns null when no group has the name; it throws if two groups share it.
        /// </summary>
        private AddressBookGroups Group(string name) => server.Data.AddressBookGroups.SingleOrDefault(g => g.GroupName == name);

        /// <summary>
        /// Gives one "id:Enabled" entry per link, sorted by AddressBookID; for example, the seed's
        /// BOOK01 (on) and BOOK02 (off) give "1:True", "2:False". Group must exist, or
        /// Group(name).GroupId throws.
        /// </summary>
        private string[] Books(string name) =>
            server.Data.AddressBookGroupBookIds.Where(l => l.GroupId == Group(name).GroupId).OrderBy(l => l.AddressBookID)
                .Select(l => l.AddressBookID + ":" + l.Enabled).ToArray();

        [Fact]
        public void GroupImportAddsUpdatesAndRemovesRowsInTheCurrentAndTheOldLayout()
        {
            // The seeded group is removed. The first new group gets exclusion and BOOK01 enabled.
            // The second is renamed by the update row, which also sets exclusion. Its BOOK02 link
            // is added disabled and then updated to enabled, which gives 7 successes.
            var (code, output) = Run(Tool, "/I", "/F", Csv("groups.csv", GroupHeader,
                "remove,group,営業グループ",
                "add,group,除外グループ,1,,,",
                "add,addressbook,除外グループ,,,BOOK01,1",
                "add,group,開発グループ,0,,,",
                "update,group,開発グループ,1,開発部グループ,,",
                "add,addressbook,開発部グループ,,,BOOK02,0",
                "update,addressbook,開発部グループ,,,BOOK02,1"));
            Assert.Equal(0, code);
            Assert.Contains("CSVインポートが完了しました。", output);
            Assert.Contains("CSVインポートが完了しました。(成功：7件、失敗：0件)", LogText());
            Assert.Null(Group("営業グループ"));
            Assert.True(Group("除外グループ").IsExclusion);
            Assert.Equal(new[] { "1:True" }, Books("除外グループ"));
            Assert.Null(Group("開発グループ"));
            Assert.True(Group("開発部グループ").IsExclusion);
            Assert.Equal(new[] { "2:True" }, Books("開発部グループ"));

            // The old layout has no Exclusion column.
            Assert.Equal(0, Run(Tool, "/I", "/F", Csv("old.csv", "Operator,ClassObject,GroupName,UpdateGroupName,AddressBookCode,Enabled",
                "add,group,旧形式グループ,,,",
                "add,addressbook,旧形式グループ,,BOOK02,0",
                "update,group,旧形式グループ,旧形式グループ2,,")).Code);
            // Without an Exclusion column the new group is not an exclusion group. The rename
            // carries the disabled BOOK02 link along.
            Assert.False(Group("旧形式グループ2").IsExclusion);
            Assert.Equal(new[] { "2:False" }, Books("旧形式グループ2"));
        }

        [Fact]
        public void GroupImportLogsEachRejectedRowWithItsLineAndExitsOne()
        {
            var (code, _) = Run(Tool, "/I", "/F", Csv("groups.csv", GroupHeader,
                "add,group,営業グループ,0,,,",
                "add,group,新グループ,0,,,",
                "add,addressbook,新グループ,,,NOBOOK,1",
                "update,group,新グループ,0,営業グループ,,",
                "delete,group,新グループ,,,,"));
            Assert.Equal(1, code);
            string log = LogText();
            Assert.Contains("2行目 GroupNameに該当する利用グループが既に存在します。", log);
            Assert.Contains("4行目 AddressBookCodeに該当するアドレス帳が存在しません。", log);
            Assert.Contains("5行目 UpdateGroupNameに該当する利用グループが既に存在します。", log);
            Assert.Contains("6行目 Operatorが正しく設定されていません。", log);
            Assert.Contains("(成功：1件、失敗：4件)", log);
            // Rejected rows do not undo the successful row, so the new group stays, with no books.
            Assert.NotNull(Group("新グループ"));
            Assert.Empty(Books("新グループ"));
        }

        [Fact]
        public void GroupExportListsEveryStoredGroupOrTheOneNamedByG()
        {
            server.Data.AddressBookGroups.Add(new AddressBookGroups { GroupId = Guid.NewGuid(), GroupName = "総務グループ", IsExclusion = true });
            // Nothing creates the out folder, so export must succeed when the folder does not
            // exist yet.
            string all = Path.Combine(dir, "out", "groups.csv");
            Assert.Equal(0, Run(Tool, "/E", "/F", all).Code);
            // Every field is quoted. Groups use update with UpdateGroupName set to their own name,
            // so the file reads back as a no-op. The count of 4 is one row for each group plus one
            // row for each book link.
            Assert.Equal(new[] { GroupHeader,
                "\"update\",\"group\",\"営業グループ\",\"0\",\"営業グループ\",\"\",\"\"",
                "\"update\",\"addressbook\",\"営業グループ\",\"\",\"\",\"BOOK01\",\"1\"",
                "\"update\",\"addressbook\",\"営業グループ\",\"\",\"\",\"BOOK02\",\"0\"",
                "\"update\",\"group\",\"総務グループ\",\"1\",\"総務グループ\",\"\",\"\"" }, File.ReadAllLines(all));
            Assert.Contains("CSVエクスポートが完了しました。(4件)", LogText());

            string one = Path.Combine(dir, "one.csv");
            Assert.Equal(0, Run(Tool, "/E", "/F", one, "/G", "総務グループ").Code);
            // The header plus a single group row, because the added group has no book links.
            Assert.Equal(2, File.ReadAllLines(one).Length);

            // An export read back in changes nothing.
            Assert.Equal(0, Run(Tool, "/I", "/F", all).Code);
            Assert.Equal(new[] { "1:True", "2:False" }, Books("営業グループ"));

            var (code, output) = Run(Tool, "/E", "/F", one, "/G", "ないグループ");
            Assert.Equal(1, code);
            Assert.Contains("グループ名(/G)に該当する利用グループが存在しません。", output);
        }

        [Fact]
        public void GroupUserImportAddsAndRemovesMembersAndLogsRejectedRows()
        {
            // Row 2's ID is stored trimmed, and row 3 removes a seeded member. Row 4 repeats an
            // existing member, row 5 is not a mail address, row 6 names an unknown group and row 7
            // has no UserId. That leaves 2 successes and 4 failures.
            var (code, _) = Run(Tool, "/UI", "/F", Csv("users.csv", "Operator,GroupName,UserId",
                "add,営業グループ, jiro.suzuki@example.com ",
                "remove,営業グループ,hanako.sato@example.com",
                "add,営業グループ,taro.yamada@example.com",
                "add,営業グループ,not-a-mail",
                "add,ないグループ,a@example.com",
                "add,営業グループ"));
            Assert.Equal(1, code);
            string log = LogText();
            Assert.Contains("4行目 UserIdに該当する利用グループのユーザーが既に存在します。", log);
            Assert.Contains("5行目 UserIdがメールアドレス形式ではありません。", log);
            Assert.Contains("6行目 GroupNameに該当する利用グループが存在しません。", log);
            Assert.Contains("7行目 UserIdが指定されていません。", log);
            Assert.Contains("(成功：2件、失敗：4件)", log);
            Assert.Equal(new[] { "jiro.suzuki@example.com", "taro.yamada@example.com" },
                server.Data.AddressBookGroupUsers.Select(u => u.UserId).OrderBy(u => u).ToArray());
        }

        [Fact]
        public void GroupUserExportListsTheStoredMembers()
        {
            string path = Path.Combine(dir, "users.csv");
            Assert.Equal(0, Run(Tool, "/UE", "/F", path, "/G", "営業グループ").Code);
            // Members come out in stored seed order, not sorted.
            Assert.Equal(new[] { "Operator,GroupName,UserId",
                "\"add\",\"営業グループ\",\"taro.yamada@example.com\"",
                "\"add\",\"営業グループ\",\"hanako.sato@example.com\"" }, File.ReadAllLines(path));

            // Windows sign-in with a user ID that has no domain part
            File.Delete(path);
            Assert.Equal(0, Run(Tool, "/UE", "/F", path, "/G", "営業グループ", "/A", "2").Code);
            Assert.Equal(3, File.ReadAllLines(path).Length);
        }

        [Fact]
        public void BadFileArgumentsGiveTheirMessageAndExitOne()
        {
            // The file exists in dir, so the relative name in the second case is rejected for its
            // form, not because the file is missing.
            Csv("groups.csv", GroupHeader);
            foreach (var (args, message) in new[] {
                (new[] { "/I" }, "対象のファイル(/F)を指定してください。"),
                (new[] { "/I", "/F", "groups.csv" }, "ファイルのパスが正しく指定されていません。"),
                (new[] { "/I", "/F", Path.Combine(dir, "none", "groups.csv") }, "ファイルに指定されたディレクトリが存在しません。"),
                (new[] { "/I", "/F", Path.Combine(dir, "none.csv") }, "指定されたファイルが存在しません。"),
                (new[] { "/I", "/E", "/F", Path.Combine(dir, "groups.csv") }, "同時に指定しないでください。") })
            {
                var (code, output) = Run(Tool, args);
                Assert.Equal(1, code);
                Assert.Contains(message, output);
                // Each message must also reach the /L log that Run adds.
                Assert.Contains(message, LogText());
            }
        }

        [Fact]
        public void ImportWhoseRequestsTheServiceFailsExitsOne()
        {
            // the stand-in then answers every group import request with an error (HTTP 500)
            server.Data.AddressBookGroups.Add(null);
            // Both the console and the no-console tool must report the failed requests with exit
            // code 1.
            string csv = Csv("groups.csv", GroupHeader, "add,group,新グループ,0,,,");
            Assert.Equal(1, Run(Tool, "/I", "/F", csv).Code);
            Assert.Equal(1, Run(NoConsoleTool, "/I", "/F", csv).Code);
            Assert.Contains("処理を中断します。", LogText());
        }

        [Fact]
        public void ErrorGoesToTheLogPathSettingWhenItIsAFileNameAlone()
        {
            // No /L and no /S are given. A bare file name in LogPath must still produce the error,
            // and the log is read from dir.
            var (code, output) = ToolProcess.RunWithSetting(Built(Tool), "LogPath", "grouptool.log", new[] { "/I", "/F", Csv("groups.csv", GroupHeader), "/U", "admin", "/P", "admin123" }, dir);
            Assert.Equal(1, code);
            Assert.Contains("ログファイルのパスが正しく指定されていません。", output);
            Assert.Contains("ログファイルのパスが正しく指定されていません。", File.ReadAllText(Path.Combine(dir, "grouptool.log"), Encoding.GetEncoding("shift_jis")));
        }

        [Fact]
        public void CtrlCDuringAnImportCancelsTheRestAndTheToolEndsByItself()
        {
            // 2000 rows keep the import running long enough for Ctrl+C to arrive partway through.
            string csv = Csv("many.csv", new[] { GroupHeader }.Concat(Enumerable.Range(1, 2000).Select(i => "add,group,G" + i + ",0,,,")).ToArray());
            // in a terminal (tmux), where Ctrl+C reaches the tool as it reaches a user's
            string socket = "hab" + Guid.NewGuid().ToString("N");
            // The tool's requests are still changing Data, so the count is read under a lock on
            // server.Data.
            Func<int> groups = () => { lock (server.Data) return server.Data.AddressBookGroups.Count; };
            try
            {
                Tmux(socket, new[] { "new-session", "-d", "-x", "200", "-y", "30", "mono", Built(Tool), "/I", "/F", csv, "/L", Log,
                    "/U", "admin", "/P", "admin123", "/S", server.BaseAddress });
                // Waits up to 600 × 100 ms = 60 s, until at least 20 groups exist.
                for (int i = 0; i < 600 && groups() < 20; i++) Thread.Sleep(100);
                Tmux(socket, "send-keys", "C-c");
                // has-session returns 0 while the session lives, so the loop waits up to 60 s for
                // the tool to exit on its own.
                for (int i = 0; i < 600 && Tmux(socket, "has-session") == 0; i++) Thread.Sleep(100);
                Assert.Contains("処理が中断されました。", LogText());
                // Between 20 and 1000 groups shows the import stopped well before all 2000 rows.
                Assert.InRange(groups(), 20, 1000);
            }
            finally
            {
                // Killing this socket's tmux server clears the session even when an assertion
                // failed.
                Tmux(socket, "kill-server");
            }
        }

        /// <summary>tmux on its own server (socket name); the tool's session gets MONO_IOMAP=all.</summary>
        private static int Tmux(string socket, params string[] args)
        {
            // Each argument is wrapped in double quotes, so a path with spaces stays one argument.
            var start = new System.Diagnostics.ProcessStartInfo("tmux", "-L " + socket + " " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardError = true,
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var tmux = System.Diagnostics.Process.Start(start))
            {
                // Standard error is drained before WaitForExit, so a full pipe cannot block tmux.
                tmux.StandardError.ReadToEnd();
                tmux.WaitForExit();
                return tmux.ExitCode;
            }
        }

        [Fact]
        public void NoConsoleToolImportsAndExportsWithItsLogAndExitCode()
        {
            Assert.Equal(1, Run(NoConsoleTool, "/I", "/F", Csv("groups.csv", GroupHeader,
                "add,group,新グループ,1,,,",
                "add,group,新グループ,0,,,")).Code);
            Assert.Contains("3行目 GroupNameに該当する利用グループが既に存在します。", LogText());
            Assert.True(Group("新グループ").IsExclusion);

            Assert.Equal(0, Run(NoConsoleTool, "/UI", "/F", Csv("users.csv", "Operator,GroupName,UserId", "add,新グループ,user1@example.com")).Code);
            string path = Path.Combine(dir, "users-out.csv");
            var (code, output) = Run(NoConsoleTool, "/UE", "/F", path, "/G", "新グループ");
            Assert.Equal(0, code);
            // The no-console tool writes nothing to the console, even on success.
            Assert.Equal("", output);
            Assert.Equal(new[] { "Operator,GroupName,UserId", "\"add\",\"新グループ\",\"user1@example.com\"" }, File.ReadAllLines(path));

            // A relative path is rejected for export too, with exit code 1.
            Assert.Equal(1, Run(NoConsoleTool, "/E", "/F", "groups.csv").Code);
            Assert.Contains("ファイルのパスが正しく指定されていません。", LogText());
        }
    }
}
