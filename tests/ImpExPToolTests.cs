/*
 * Runs the built import/export tool as a separate process against a server that is started for
 * each test, then checks three things: the exit code, the server's data afterwards, and the
 * Shift-JIS log. Each test gets its own temporary directory and server, and Dispose removes both.
 * Csv writes the input files into that directory. Run always appends the log path and server
 * address switches and points XDG_CONFIG_HOME at the empty config subdirectory. Expect wraps Run
 * with an exit-code check that prints the log on a mismatch.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DrameVia;
using DrameVia.HABDataServiceReference;
using DrameVia.OnlineManagementServiceReference;
using HABStandIn;
using Xunit;

namespace HAB.Tests
{
    /// <summary>
    /// 007 HABImpExPTool run as its users run it (mono, the switches, CSV files in Shift-JIS) against
    /// the stand-in; the saved GUI configuration comes from a temporary XDG_CONFIG_HOME.
    /// </summary>
    public class ImpExPToolTests : IDisposable
    {
        /// <summary>
        /// The 23 columns of an address row. UserItems adds 15 more, so a file for one book has 38
        /// columns, and a file with the AddressBookCode column between them has 39.
        /// </summary>
        private const string AddressHeader = "Operator,ClassObject,DisplayName,DisplayNameKana,Priority,ParentHierarchyPath,Address,Sn,GivenName,SnKana,GivenNameKana,MailNickname,Title,Department,Company,PhysicalDeliveryOfficeName,L,TelephoneNumber,AddressType,Description,UpdateDisplayName,UpdateAddress,UpdateParentHierarchyPath";
        private const string UserItems = ",UserItem01,UserItem02,UserItem03,UserItem04,UserItem05,UserItem06,UserItem07,UserItem08,UserItem09,UserItem10,UserItem11,UserItem12,UserItem13,UserItem14,UserItem15";
        /// <summary>
        /// Input files and the tool's log use this code page; exported files are read back as
        /// UTF-16 instead.
        /// </summary>
        private static readonly Encoding ShiftJis = Encoding.GetEncoding("shift_jis");

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a fresh directory and a
        /// server of its own.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "habtool" + Guid.NewGuid().ToString("N"));
        private readonly StandInServer server = StandInServer.StartOnFreePort();

        public ImpExPToolTests()
        {
            // This empty subdirectory becomes the tool's XDG_CONFIG_HOME, so the tool starts with
            // no saved GUI configuration until a test writes one.
            Directory.CreateDirectory(Path.Combine(dir, "config"));
        }

        public void Dispose()
        {
            // The server is disposed first; then the directory holding the inputs, outputs and log
            // is removed recursively.
            server.Dispose();
            Directory.Delete(dir, true);
        }

        private static string Exe
        {
            get
            {
                // Takes the folder of the test assembly, climbs four levels to the sibling tool
                // project and reuses the build configuration folder name. For a test folder
                // X/tests/bin/Debug/net48, the result is
                // X/HABImpExPTool/bin/Debug/net48/HABImpExPTool.exe.
                string testDir = Path.GetDirectoryName(new Uri(typeof(ImpExPToolTests).Assembly.CodeBase).LocalPath);
                return Path.GetFullPath(Path.Combine(testDir, "..", "..", "..", "..", "HABImpExPTool", "bin",
                    new DirectoryInfo(testDir).Parent.Name, "net48", "HABImpExPTool.exe"));
            }
        }

        /// <summary>Runs the tool with /L dir/tool.log and /S the stand-in; returns its exit code.</summary>
        private int Run(params string[] args) =>
            ToolProcess.Run(Exe, args.Concat(new[] { "/L", Path.Combine(dir, "tool.log"), "/S", server.BaseAddress }),
                null, "XDG_CONFIG_HOME=" + Path.Combine(dir, "config")).Code;

        /// <summary>Writes a Shift-JIS CSV; rows are padded with empty cells to the header's width.</summary>
        private string Csv(string name, string header, params string[] rows)
        {
            string path = Path.Combine(dir, name);
            // Cell counts come from splitting on commas, with no handling of quotes. A header of
            // 38 cells and a row of 24 cells gets 14 commas appended; a row wider than the header
            // makes the count negative, and new string throws.
            int width = header.Split(',').Length;
            File.WriteAllLines(path, new[] { header }.Concat(rows.Select(r => r + new string(',', width - r.Split(',').Length))), ShiftJis);
            return path;
        }

        /// <summary>Runs the tool and checks its exit code; a mismatch shows the tool's log.</summary>
        private void Expect(int exitCode, params string[] args)
        {
            int actual = Run(args);
            // The log is added to the failure message only if it exists, since the tool may exit
            // before writing one.
            Assert.True(actual == exitCode, "exit code " + actual + Environment.NewLine + (File.Exists(Path.Combine(dir, "tool.log")) ? Log() : ""));
        }

        private string Log() => File.ReadAllText(Path.Combine(dir, "tool.log"), ShiftJis);

        /// <summary>
        /// Base64 of the digest of the UTF-8 bytes, which is the form in which the server's user
        /// rows hold both password hashes.
        /// </summary>
        private static string Hash(HashAlgorithm algorithm, string text) => Convert.ToBase64String(algorithm.ComputeHash(Encoding.UTF8.GetBytes(text)));

        [Fact]
        public void ImportAddsUpdatesAndRemovesByPathForOneBookOrByCodeColumnAndLogsRejectedRows()
        {
            // Without an AddressBookCode column, the whole file goes to the book given by
            // /ADDRESSBOOKCODE. The department row comes before the address row whose path runs
            // through it.
            string oneBook = Csv("book02.csv", AddressHeader + UserItems,
                "add,hierarchy,設計課,,1,大阪支社,,,,,,,,,,,,,,新設,,,",
                "add,address,伊藤 四郎,,1,大阪支社\\設計課,shiro.ito@example.com,伊藤,四郎,,,,,,,,,,0,,,,,B001");
            Expect(0, "/I", "/F", oneBook, "/U", "admin", "/P", "admin123", "/ADDRESSBOOKCODE", "BOOK02");
            Addresses ito = server.Data.Addresses.Single(a => a.Address == "shiro.ito@example.com");
            // The book code maps to AddressBookID 2 in the server data.
            Assert.Equal(2, ito.AddressBookID);
            Assert.Equal("設計課", server.Data.Hierarchies.Single(h => h.HierarchyId == ito.ParentHierarchyId).DisplayName);

            // With the code column and no switch, each row names its own book. The update row
            // moves the address from its ParentHierarchyPath to its UpdateParentHierarchyPath and
            // sets a new Title.
            string byCode = Csv("all.csv", AddressHeader + ",AddressBookCode" + UserItems,
                "update,address,佐藤 花子,,5,本社\\総務部,hanako.sato@example.com,,,,,,主任,,,,,,0,,,hanako.sato@example.com,本社\\営業部,BOOK01",
                "remove,address,,,,大阪支社\\技術課,jiro.suzuki@example.com,,,,,,,,,,,,,,,,,BOOK02",
                "add,address,誰か,,1,本社\\企画部,nobody@example.com,,,,,,,,,,,,0,,,,,BOOK01",
                "add,hierarchy,名古屋,,1,,,,,,,,,,,,,,,,,,,BOOK99",
                "updte,address,佐藤 花子,,5,本社\\営業部,hanako.sato@example.com,,,,,,係長,,,,,,0,,,,,BOOK01");
            // Rejected rows make the exit code 1, but the rows that succeeded stay applied.
            Expect(1, "/I", "/F", byCode, "/U", "admin", "/P", "admin123");
            Addresses sato = server.Data.Addresses.Single(a => a.Address == "hanako.sato@example.com");
            Assert.Equal("主任", sato.Title);
            Assert.Equal("営業部", server.Data.Hierarchies.Single(h => h.HierarchyId == sato.ParentHierarchyId).DisplayName);
            Assert.DoesNotContain(server.Data.Addresses, a => a.Address == "jiro.suzuki@example.com" || a.Address == "nobody@example.com");
            string log = Log();
            Assert.Contains("4行目 指定されたパスに該当する部署が存在しません。(ParentHierarchyPath)", log);
            Assert.Contains("5行目 AddressBookCodeに該当するアドレス帳が存在しません。", log);
            Assert.Contains("6行目 Operatorが正しく設定されていません。", log);
            // Rows 2 and 3 succeed and rows 4 to 6 fail, which accounts for all five data rows.
            Assert.Contains("(成功：2件、失敗：3件)", log);
        }

        [Fact]
        public void ExportWritesTheTreeAndAddressesOfAllBooksOrOfOneBookAndRefusesAnUnknownCode()
        {
            // The test never creates the out directory, so the tool has to create it for an export
            // to succeed.
            string all = Path.Combine(dir, "out", "all.csv"), one = Path.Combine(dir, "out", "book01.csv");
            Expect(0, "/E", "/F", all, "/U", "admin", "/P", "admin123");
            Expect(0, "/E", "/F", one, "/U", "admin", "/P", "admin123", "/ADDRESSBOOKCODE", "BOOK01");
            Expect(1, "/E", "/F", Path.Combine(dir, "out", "none.csv"), "/U", "admin", "/P", "admin123", "/ADDRESSBOOKCODE", "NOBOOK");
            Assert.Contains("AddressBookCodeに該当するアドレス帳が存在しません。", Log());
            // An unknown code fails before any file is written.
            Assert.False(File.Exists(Path.Combine(dir, "out", "none.csv")));

            // Exports are UTF-16, with an unquoted header and every value quoted. The all-books
            // file holds the header and 8 rows, with hierarchies included as update rows that
            // carry their book code.
            string[] allLines = File.ReadAllLines(all, Encoding.Unicode);
            Assert.Equal(AddressHeader + ",AddressBookCode" + UserItems, allLines[0]);
            Assert.Equal(9, allLines.Length);
            Assert.Contains(allLines, l => l.StartsWith("\"update\",\"hierarchy\",\"技術課\",\"\",\"1\",\"大阪支社\",") && l.Contains(",\"BOOK02\","));
            string[] oneLines = File.ReadAllLines(one, Encoding.Unicode);
            Assert.Equal(AddressHeader + UserItems, oneLines[0]);
            // The one-book file has 5 rows and no AddressBookCode column.
            Assert.Equal(6, oneLines.Length);
            Assert.Contains("\"update\",\"address\",\"山田 太郎\",\"ヤマダ タロウ\",\"10\",\"本社\\営業部\",\"taro.yamada@example.com\",", oneLines[4]);
            // The three Update columns repeat the row's current display name, address and path.
            // They are followed by the 15 user items, of which only the first two are set.
            Assert.EndsWith(",\"山田 太郎\",\"taro.yamada@example.com\",\"本社\\営業部\",\"A001\",\"101\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"", oneLines[4]);
        }

        [Fact]
        public void DropRemovesTheHierarchiesAndAddressesOfTheGivenBookOnlyWithFormsOrWindowsSignIn()
        {
            // An unknown code is refused with exit code 1.
            Expect(1, "/DROP", "/U", "admin", "/P", "admin123", "/ADDRESSBOOKCODE", "NOBOOK");
            // Windows authentication: each call carries the user's credentials.
            Expect(0, "/DROP", "/A", "2", "/U", "DOMAIN\\admin", "/P", "admin123", "/ADDRESSBOOKCODE", "BOOK02");
            // Both the hierarchies and the addresses of book ID 2 are gone, while book 1 keeps its
            // 3 hierarchies.
            Assert.DoesNotContain(server.Data.Hierarchies, h => h.AddressBookID == 2);
            Assert.DoesNotContain(server.Data.Addresses, a => a.AddressBookID == 2);
            Assert.Equal(3, server.Data.Hierarchies.Count(h => h.AddressBookID == 1));
            Assert.Contains("アドレス帳に紐づくアドレス・階層データの削除が完了しました。(ADDRESSBOOKCODE：BOOK02)", Log());

            // a refused /L: the error goes to the LogPath setting, here a file name alone (in the working directory)
            Assert.Equal(1, ToolProcess.RunWithSetting(Exe, "LogPath", "imptool.log",
                new[] { "/DROP", "/U", "admin", "/P", "admin123", "/ADDRESSBOOKCODE", "BOOK01", "/L", "drop.log", "/S", server.BaseAddress }, dir).Code);
            // Here the error is read from the LogPath file in dir. The run ends with exit code 1,
            // and book 1 still has its 3 hierarchies.
            Assert.Contains("ログファイルのパスが正しく指定されていません。", File.ReadAllText(Path.Combine(dir, "imptool.log"), ShiftJis));
            Assert.Equal(3, server.Data.Hierarchies.Count(h => h.AddressBookID == 1));
        }

        [Fact]
        public void UserImportHashesPasswordsChecksDomainsAndProtectsTheSavedLoginUser()
        {
            // The user CSV has its own 7 columns. Rows shorter than these are padded by Csv, as
            // the remove row is.
            const string header = "Operator,UserId,Password,IsAdmin,AuthenticationType,ExpirationDate,Enabled";
            // No configuration saved by the GUI yet: the tool still runs.
            string first = Csv("users.csv", header,
                "add,boss@example.local,boss123,1,1,2099/12/31,1",
                "add,someone@other.example,pw,0,1,2099/12/31,1",
                "add,user2,pw,0,1,2099/12/31,1");
            // A failed sign-in stops the whole run, so not even the valid first row is applied.
            Expect(1, "/UI", "/F", first, "/U", "admin", "/P", "wrongpw");
            Assert.DoesNotContain(server.Data.Users, u => u.UserId == "boss@example.local");
            // Row 2 is applied and rows 3 and 4 are rejected, so the exit code stays 1.
            Expect(1, "/UI", "/F", first, "/U", "admin", "/P", "admin123");
            Users boss = server.Data.Users.Single(u => u.UserId == "boss@example.local");
            // Both hashes of the plain password are stored, and they are compared with Hash using
            // the same algorithms.
            Assert.Equal(Hash(SHA1.Create(), "boss123"), boss.Password);
            Assert.Equal(Hash(SHA256.Create(), "boss123"), boss.PasswordSha2);
            Assert.True(boss.IsAdmin);
            Assert.Contains("3行目 UserIdに指定された電子メールアドレスのドメイン名が登録されていません。", Log());
            Assert.Contains("4行目 UserIdは電子メールアドレスを指定してください。", Log());
            // A user who signs in without admin rights is refused for the whole file.
            Expect(1, "/UI", "/F", first, "/U", "user1", "/P", "user123");
            Assert.Contains("user1は管理者に設定されていません。", Log());

            // Saves a GUI configuration naming the admin added above as the login user. It goes
            // into the directory the tool reads through XDG_CONFIG_HOME, so the next run protects
            // that user.
            new HabConfigrationManager().SaveClientConfigration(new ClientConfigration { ServiceUrl = server.BaseAddress, AuthenticationType = 1, LoginUserName = "boss@example.local" },
                Path.Combine(dir, "config") + HabConfigrationManager.DEFAULT_CONFIG_DIRECTORY, HabConfigrationManager.DEFAULT_CONFIG_FILE);
            string second = Csv("users2.csv", header,
                "update,boss@example.local,,0,1,2099/12/31,1",
                "remove,boss@example.local,,,,,",
                "update,user1@example.local,pw,0,1,2099/12/31,1");
            // Every row fails: demoting or removing the saved login user is refused, and the third
            // row's user ID does not exist on the server.
            Expect(1, "/UI", "/F", second, "/U", "admin", "/P", "admin123");
            // The refused demotion leaves the user an admin.
            Assert.True(server.Data.Users.Single(u => u.UserId == "boss@example.local").IsAdmin);
            Assert.Contains("2行目 ログインユーザーの権限を管理者以外に変更することはできません。", Log());
            Assert.Contains("3行目 ログインユーザーを削除することはできません。", Log());
            Assert.Contains("4行目 指定されたデータが存在しません。", Log());
        }

        [Fact]
        public void UserExportWritesEveryUserAsAnUpdateRowWithoutPassword()
        {
            string file = Path.Combine(dir, "users.csv");
            // Users are written as UTF-16, each as an update row, with an empty Password column,
            // IsAdmin as 1 or 0, and dates as year/month/day.
            Expect(0, "/UE", "/F", file, "/U", "admin", "/P", "admin123");
            Assert.Equal(new[]
            {
                "Operator,UserId,Password,IsAdmin,AuthenticationType,ExpirationDate,Enabled",
                "\"update\",\"admin\",\"\",\"1\",\"1\",\"2099/12/31\",\"1\"",
                "\"update\",\"user1\",\"\",\"0\",\"1\",\"2099/12/31\",\"1\"",
                "\"update\",\"olduser\",\"\",\"0\",\"1\",\"2020/03/31\",\"1\"",
            }, File.ReadAllLines(file, Encoding.Unicode));
        }
    }
}
