/*
 * Runs HABAddressBookOnOffChgTool as a separate process against a StandInServer started for each
 * test instance. Each case checks the exit code and the log the tool writes, then confirms the
 * result by querying each book's Enabled flag as an administrator. Every run appends the same
 * admin credentials, log path and server address after the test's own switches, so only /C, /N, /F
 * and /A vary between cases.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using DrameVia;
using DrameVia.HABDataServiceReference;
using HABStandIn;
using Xunit;

namespace HAB.Tests
{
    /// <summary>
    /// HABAddressBookOnOffChgTool (005) run as its users run it: the built exe with its own App.config,
    /// under Mono, against the stand-in server; the address book is read back through GetAddressBooksV422.
    /// </summary>
    public class OnOffChgToolTests : IDisposable
    {
        private readonly StandInServer server = StandInServer.StartOnFreePort();
        /// <summary>
        /// Nothing in the test creates this GUID-named folder, so Dispose checks that it exists
        /// before deleting it.
        /// </summary>
        private readonly string log = Path.Combine(Path.GetTempPath(), "onoff" + Guid.NewGuid().ToString("N"), "onoff.log");

        public void Dispose()
        {
            server.Dispose();
            if (Directory.Exists(Path.GetDirectoryName(log))) Directory.Delete(Path.GetDirectoryName(log), true);
        }

        private int RunTool(params string[] args) => RunToolAs("admin123", args);

        private int RunToolAs(string password, params string[] args)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HABAddressBookOnOffChgTool.exe");
            return ToolProcess.Run(exe, args.Concat(new[] { "/U", "admin", "/P", password, "/L", log, "/S", server.BaseAddress })).Code;
        }

        private bool Enabled(string code)
        {
            // Signs in again on every call, so each check reads the server state after the tool
            // has exited, using that sign-in's cookie.
            var signin = new HabOnlineMainteApp(server.BaseAddress + "/HABDataMainteService.svc");
            signin.Signin("admin", "admin123");
            var data = new Entities(new Uri(server.BaseAddress + "/HABDataService.svc")) { Cookie = signin.Cookie };
            // Maintenance mode lists disabled books too, which is why a book just made non-public
            // can still be found; Single throws if the code is missing.
            return data.CreateQuery<AddressBooks>("/GetAddressBooksV422").AddQueryOption("serviceType", "'0'").AddQueryOption("isMaintenance", "'1'")
                .ToList().Single(b => b.AddressBookCode == code).Enabled;
        }

        /// <summary>
        /// The log is read as Shift_JIS; another encoding would garble the Japanese messages the
        /// tests look for.
        /// </summary>
        private string Log() => File.ReadAllText(log, Encoding.GetEncoding("shift_jis"));

        [Fact]
        public void SwitchesABookNotPublicAndPublicAgain()
        {
            // Windows sign-in with a user ID that has no domain part
            Assert.Equal(0, RunTool("/C", "BOOK02", "/F", "/A", "2"));
            Assert.False(Enabled("BOOK02"));
            Assert.True(Enabled("BOOK01"));
            Assert.Contains("指定したアドレス帳の公開設定を非公開に切り替えました。アドレス帳コード:BOOK02", Log());

            // /N makes the same book public again, and exit code 0 marks success.
            Assert.Equal(0, RunTool("/C", "BOOK02", "/N"));
            Assert.True(Enabled("BOOK02"));
        }

        [Fact]
        public void RefusesAnUnknownCodeBothSwitchesAndAWrongPasswordWithExitCodeOne()
        {
            Assert.Equal(1, RunTool("/C", "NOBOOK", "/F"));
            Assert.Contains("アドレス帳コードが正しく設定されていません。", Log());

            Assert.Equal(1, RunTool("/C", "BOOK01", "/N", "/F"));
            Assert.Contains("公開(/N)と非公開(/F)が両方指定されています。", Log());

            // A refused sign-in: the service refuses the later calls too.
            Assert.Equal(1, RunToolAs("wrongpw", "/C", "BOOK01", "/F"));
            // The refused run changed nothing: both books are still enabled.
            Assert.True(Enabled("BOOK01") && Enabled("BOOK02"));
        }
    }
}
