/*
 * Drives the two user-maintenance parts through reflection: their MaintenanceCommand types are
 * created by assembly-qualified name, and their non-public methods are called the way the forms
 * call them. Results are checked through the list rows and through fresh sign-ins. Every part
 * reads the configuration a HABMaintenance sign-in saved, so each test first signs in with type 1
 * or 2, into a per-test XDG_CONFIG_HOME folder that Dispose restores and deletes. Form tests show
 * the form and run actions inside Driving, whose timers record and close message boxes and answer
 * the modify dialog so that modal calls return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DrameVia;
using HABStandIn;
using Xunit;

namespace HAB.Tests
{
    /// <summary>
    /// User maintenance (011 UserMainte, forms authentication; 012 UserMainteOnpre, Windows
    /// authentication) against the stand-in: each action through the part's MaintenanceCommand as its
    /// form calls it, after the main window's sign-in has saved the configuration (to a temporary
    /// application-data folder: XDG_CONFIG_HOME under Mono), and the rules for the login user.
    /// </summary>
    public class UserMainteTests : IDisposable
    {
        /// <summary>
        /// Covers members of any visibility, so the helpers can reach private fields, methods and
        /// constructors.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly string configHome = Path.Combine(Path.GetTempPath(), "habusers" + Guid.NewGuid().ToString("N"));
        private readonly string oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        /// <summary>
        /// Started in a field initializer, before the constructor redirects the configuration
        /// folder.
        /// </summary>
        private readonly StandInServer server = StandInServer.StartOnFreePort();

        public UserMainteTests()
        {
            Directory.CreateDirectory(configHome);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
        }

        public void Dispose()
        {
            server.Dispose();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
            Directory.Delete(configHome, true);
        }

        private static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, Any).Invoke(target, args);

        /// <summary>
        /// Reads an instance field by name; the cast throws if the field holds another type.
        /// </summary>
        private static T Field<T>(object target, string name) => (T)target.GetType().GetField(name, Any).GetValue(target);

        /// <summary>Signs in as admin through the main window, which saves the configuration the parts read.</summary>
        private void SignIn(int authenticationType)
        {
            using (var window = new HABMaintenance())
            {
                // The window can be disposed straight after sign-in, because the parts read the
                // saved configuration, not the window.
                Assert.Null(Call(window, "Logon", server.BaseAddress, authenticationType, "admin", "admin123"));
            }
        }

        /// <summary>011's MaintenanceCommand (forms authentication), as UserMainteForm creates it.</summary>
        private object Forms()
        {
            SignIn(1);
            // The true argument lets Activator use a non-public parameterless constructor;
            // throwOnError makes a missing assembly or type throw here.
            return Activator.CreateInstance(Type.GetType("DrameVia.MaintenanceCommand, UserMainte", true), true);
        }

        /// <summary>012's MaintenanceCommand (Windows authentication), as UserMainteFormOnpre creates it.</summary>
        private object Onpre()
        {
            SignIn(2);
            // This command's constructor takes the user name, the password and a third string, and
            // it is found among constructors of any visibility.
            return Activator.CreateInstance(Type.GetType("DrameVia.MaintenanceCommand, UserMainteOnpre", true), Any, null, new object[] { "admin", "admin123", "" }, null);
        }

        /// <summary>The list rows (user ID, then the other columns joined by '|'), reloaded from the service.</summary>
        private static Dictionary<string, string> Rows(object command) =>
            ((ListViewItem[])Call(command, "GetAllUsers", true)).ToDictionary(i => i.Text,
                i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(s => s.Text)));

        /// <summary>
        /// Returns the raw sign-in code: 1 accepted, 0 refused, and 2 for the seeded olduser.
        /// </summary>
        private short SignInAs(string user, string password) =>
            new HabOnlineMainteApp(server.BaseAddress + "/habdatamainteservice.svc").Signin(user, password);

        [Fact]
        public void ListShowsEveryUserAndTheDomainsToAddUnder()
        {
            object command = Forms();
            Dictionary<string, string> rows = Rows(command);
            // The seed holds exactly these three users, and the IDs are sorted so the list order
            // does not matter.
            Assert.Equal(new[] { "admin", "olduser", "user1" }, rows.Keys.OrderBy(k => k));
            // The columns after the ID are role, authentication type, expiry and enabled mark;
            // later columns are not checked.
            Assert.StartsWith("管理者|フォーム認証|2099/12/31|○|", rows["admin"]);
            Assert.StartsWith("一般|フォーム認証|2020/03/31|○|", rows["olduser"]);
            // GetDomainList returns a DataTable whose value column lists the domains offered for
            // new users; the seed has one.
            Assert.Equal(new[] { "example.local" }, ((System.Data.DataTable)Call(command, "GetDomainList")).Rows.Cast<System.Data.DataRow>().Select(r => (string)r["value"]));
        }

        [Fact]
        public void SearchShowsTheUsersWhoseIdContainsTheText()
        {
            SignIn(1);
            using (var form = new UserMainteForm("admin"))
            {
                var find = Field<ToolStripTextBox>(form, "TxtFindUserId");
                // Called before the text is set; the upper-case query still finds both IDs
                // containing it and leaves admin out.
                Call(form, "SwitchTxtFindUserId");
                find.Text = "USER";
                Assert.Equal(new[] { "olduser", "user1" }, Field<ListView>(form, "ListUsers").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
            }
        }

        [Fact]
        public void AddedUserIsListedAndSignsInWithItsPassword()
        {
            object command = Forms();
            var user = new UserProperty("taro@example.local") { Password = "taro-pw", IsAdmin = true, AuthType = 1, ExpDate = new DateTime(2030, 3, 31) };
            // CheckUser reports whether the ID exists: false before the add and true after it.
            Assert.False((bool)Call(command, "CheckUser", user.UserId));
            Assert.True((bool)Call(command, "AddUser", user));
            Assert.True((bool)Call(command, "CheckUser", user.UserId));
            Assert.StartsWith("管理者|フォーム認証|2030/03/31|○|", Rows(command)["taro@example.local"]);
            Assert.Equal(1, SignInAs("taro@example.local", "taro-pw"));
        }

        [Fact]
        public void ModifiedUserKeepsItsPassword()
        {
            object command = Forms();
            // ModifyUser changes the role and the expiry, and the old password still signs in
            // afterwards.
            var user = (UserProperty)Call(command, "GetUser", "user1");
            user.IsAdmin = true;
            user.ExpDate = new DateTime(2031, 1, 31);
            Assert.True((bool)Call(command, "ModifyUser", user));
            Assert.StartsWith("管理者|フォーム認証|2031/01/31|○|", Rows(command)["user1"]);
            Assert.Equal(1, SignInAs("user1", "user123"));
        }

        [Fact]
        public void RemoveDeletesEverySelectedUser()
        {
            object command = Forms();
            // Both IDs go in one call, leaving only admin.
            Assert.True((bool)Call(command, "RemoveUser", new List<string> { "user1", "olduser" }));
            Assert.Equal(new[] { "admin" }, Rows(command).Keys);
        }

        [Fact]
        public void PasswordResetGivesEverySelectedUserTheNewPassword()
        {
            object command = Forms();
            Assert.True((bool)Call(command, "PasswordReset", new List<string> { "user1", "olduser" }, "fresh-pw"));
            Assert.Equal(1, SignInAs("user1", "fresh-pw"));
            // olduser gets 2 with the new password, as it does with its seeded one; the point is
            // that it is not 0.
            Assert.Equal(2, SignInAs("olduser", "fresh-pw"));
            Assert.Equal(0, SignInAs("user1", "user123"));
        }

        [Fact]
        public void EnableDisableTurnsEachSelectedUserOverAndBack()
        {
            object command = Forms();
            // LockoutChange flips the enabled state of each listed user: both turn to the cross
            // mark, and a second call with one ID turns only that user back.
            Assert.True((bool)Call(command, "LockoutChange", new List<string> { "user1", "olduser" }));
            Assert.Contains("|×|", Rows(command)["user1"]);
            Assert.Contains("|×|", Rows(command)["olduser"]);
            Assert.Equal(0, SignInAs("user1", "user123"));
            Assert.True((bool)Call(command, "LockoutChange", new List<string> { "user1" }));
            Assert.Contains("|○|", Rows(command)["user1"]);
        }

        [Fact]
        public void CsvImportAddsTheFileUsersAndExportWritesEveryUser()
        {
            SignIn(1);
            string csv = Path.Combine(configHome, "users.csv");
            // An ASCII file with a header and three rows: two adds, one of them with Enabled 0,
            // and a remove of an ID that does not exist.
            File.WriteAllText(csv, "Operator,UserId,Password,IsAdmin,AuthenticationType,ExpirationDate,Enabled\r\n"
                + "add,jiro@example.local,jiro-pw,0,1,2030/03/31,1\r\nadd,saburo@example.local,saburo-pw,1,1,2031/04/30,0\r\n"
                + "remove,nobody@example.local,,,,,\r\n", Encoding.ASCII);
            // CsvIoForm's HABUserCsvIo (010), whose CSVRecord is not handed on to this project
            Type csvIo = Type.GetType("DrameVia.HABUserCsvIo, HABUserCsvIo", true);
            object io = Activator.CreateInstance(csvIo);
            // AnalyzeCsv parses the file before the count and the import are asked for.
            Call(io, "AnalyzeCsv", csv);
            Assert.Equal(3, Call(io, "GetImportCount"));
            // One bool per row in file order; the remove of the unknown ID is the one false.
            Assert.Equal(new[] { true, true, false }, ((IEnumerable<bool>)Call(io, "CSVImport")).ToArray());
            Assert.Equal(1, SignInAs("jiro@example.local", "jiro-pw"));

            // The export runs on a new instance, filled by GetExportData before counting and
            // writing.
            io = Activator.CreateInstance(csvIo);
            Call(io, "GetExportData");
            // Five users: the three seeded plus the two imported.
            Assert.Equal(5, Call(io, "GetUsersCount"));
            Assert.Equal(5, ((IEnumerable<bool>)Call(io, "CSVExport", csv)).Count(ok => ok));
            // The export overwrites the same file as UTF-16, with an unquoted header, every field
            // quoted, update as the operator and an empty password.
            string[] lines = File.ReadAllLines(csv, Encoding.Unicode);
            Assert.Equal("Operator,UserId,Password,IsAdmin,AuthenticationType,ExpirationDate,Enabled", lines[0]);
            Assert.Contains("\"update\",\"saburo@example.local\",\"\",\"1\",\"1\",\"2031/04/30\",\"0\"", lines);
        }

        [Fact]
        public void CsvExportThatCannotWriteItsFileIsNotReportedAsCompleted()
        {
            SignIn(1);
            // a folder stands where the file is to be written
            string target = Path.Combine(configHome, "out.csv");
            // A directory stands at the target path, so writing the file must fail.
            Directory.CreateDirectory(target);
            // CsvIoForm is created by name with one bool argument and shown, so its click handler
            // runs against a live window.
            using (var form = (Form)Activator.CreateInstance(Type.GetType("DrameVia.CsvIoForm, UserMainte", true), new object[] { false }))
            {
                form.Show();
                Field<TextBox>(form, "Txt_File").Text = target;
                List<string> messages = Driving(() =>
                {
                    // The loop pumps messages for up to 30 seconds until the report shows one
                    // failure, then one second more so the last message box and status change
                    // arrive.
                    Call(form, "Btn_OK_Click", form, EventArgs.Empty);
                    DateTime end = DateTime.Now.AddSeconds(30);
                    while (DateTime.Now < end && !Field<TextBox>(form, "Txt_Report").Text.Contains("失敗：1 件")) Application.DoEvents();
                    end = DateTime.Now.AddSeconds(1);
                    while (DateTime.Now < end) Application.DoEvents();
                });
                // The error message box appeared, and the status label kept its in-progress text
                // instead of reporting completion.
                Assert.Contains(messages, m => m.EndsWith(":エクスポート処理中にエラーが発生しました。"));
                Assert.Equal("データのエクスポート中", Field<Label>(form, "StatusLabel").Text);
            }
        }

        /// <summary>
        /// Runs a form action while a timer drives the dialogs it opens: each message box is recorded
        /// and closed; a user-property dialog gets the administrator box cleared and OK clicked once,
        /// and is cancelled when it is still open after that.
        /// </summary>
        private static List<string> Driving(Action action)
        {
            // Both timers are Windows Forms timers, so they tick only while the UI thread pumps
            // messages, for example inside a modal dialog or DoEvents.
            var messages = new List<string>();
            var clicked = new HashSet<Form>();
            var closer = new Timer { Interval = 100 };
            var driver = new Timer { Interval = 300 };
            closer.Tick += (s, e) =>
            {
                // Forms are matched by type name; ToList copies OpenForms first because Close
                // changes that collection during the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    // Each entry is the caption, a colon, then the message text, the form the
                    // assertions compare against.
                    messages.Add(box.Text + ":" + Field<string>(box, "msgbox_text"));
                    box.Close();
                }
            };
            driver.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "ModifyUserForm").ToList())
                {
                    // HashSet.Add is true only the first time a dialog is seen, so it is clicked
                    // once; if it is still open on a later tick, it is cancelled.
                    if (clicked.Add(dialog))
                    {
                        // Clearing the administrator box is what makes modifying the login user a
                        // demotion, which the form refuses.
                        Field<CheckBox>(dialog, "ChkIsAdmin").Checked = false;
                        Field<Button>(dialog, "BtnOk").PerformClick();
                    }
                    else
                    {
                        // Setting DialogResult on a modal form closes it.
                        dialog.DialogResult = DialogResult.Cancel;
                    }
                }
            };
            closer.Start();
            driver.Start();
            try
            {
                action();
            }
            finally
            {
                // Disposing stops both timers even when the action throws, so no tick reaches a
                // later test.
                closer.Dispose();
                driver.Dispose();
            }
            return messages;
        }

        private static void Select(Form form, string userId)
        {
            foreach (ListViewItem item in Field<ListView>(form, "ListUsers").Items)
            {
                // Every item is set, so only the given user stays selected.
                item.Selected = item.Text == userId;
            }
        }

        [Fact]
        public void LoginUserIsNeitherRemovedNorDisabledNorDemoted()
        {
            SignIn(1);
            using (var form = new UserMainteForm("admin"))
            {
                form.Show();
                Select(form, "admin");
                // Each refused action shows exactly one message box with the form's caption.
                Assert.Equal(new[] { "ユーザーメンテナンス:ログインユーザーを削除することはできません。" }, Driving(() => Call(form, "ExecuteRemoveUser")));
                Assert.Equal(new[] { "ユーザーメンテナンス:ログインユーザーを無効に変更することはできません。" }, Driving(() => Call(form, "ExecuteLockoutChange")));
                Assert.Equal(new[] { "ユーザーメンテナンス:ログインユーザーの権限を管理者以外に変更することはできません。" }, Driving(() => Call(form, "ShowModifyUserForm")));
                Select(form, "user1");
                // For user1 the demotion is allowed: the dialog takes the click and no message
                // appears.
                Assert.Empty(Driving(() => Call(form, "ShowModifyUserForm")));
            }
            // A new command re-reads the service: admin is unchanged and user1 is now a general
            // user.
            object command = Activator.CreateInstance(Type.GetType("DrameVia.MaintenanceCommand, UserMainte", true), true);
            Assert.StartsWith("管理者|フォーム認証|2099/12/31|○|", Rows(command)["admin"]);
            Assert.StartsWith("一般|", Rows(command)["user1"]);
        }

        [Fact]
        public void OnpreListShowsRoleAndDatesAndAddedUser()
        {
            object command = Onpre();
            // Onpre rows hold the role and two date-time columns, with no authentication-type
            // column.
            Assert.Matches(@"^管理者\|\d{4}/\d\d/\d\d \d\d:\d\d\|\d{4}/\d\d/\d\d \d\d:\d\d$", Rows(command)["admin"]);
            // A domain-qualified ID, added with no password.
            var user = new UserProperty("DOMAIN\\ichiro") { IsAdmin = true, Enabled = true };
            Assert.True((bool)Call(command, "AddUser", user));
            Assert.True((bool)Call(command, "CheckUser", "DOMAIN\\ichiro"));
            Assert.StartsWith("管理者|", Rows(command)["DOMAIN\\ichiro"]);
        }

        [Fact]
        public void OnpreModifyChangesTheRole()
        {
            object command = Onpre();
            var user = (UserProperty)Call(command, "GetUser", "user1");
            user.IsAdmin = true;
            Assert.True((bool)Call(command, "ModifyUser", user));
            Assert.StartsWith("管理者|", Rows(command)["user1"]);
        }

        [Fact]
        public void OnpreRemoveDeletesEverySelectedUser()
        {
            object command = Onpre();
            Assert.True((bool)Call(command, "RemoveUser", new List<string> { "user1", "olduser" }));
            Assert.Equal(new[] { "admin" }, Rows(command).Keys);
        }

        [Fact]
        public void OnpreLoginUserIsNeitherRemovedNorDemoted()
        {
            SignIn(2);
            using (var form = new UserMainteFormOnpre("admin", "admin123", ""))
            {
                form.Show();
                Select(form, "admin");
                Assert.Equal(new[] { "ユーザーメンテナンス:ログインユーザーを削除することはできません。" }, Driving(() => Call(form, "ExecuteRemoveUser")));
                Assert.Equal(new[] { "ユーザーメンテナンス:ログインユーザーの権限を管理者以外に変更することはできません。" }, Driving(() => Call(form, "ShowModifyUserForm")));
            }
            object command = Activator.CreateInstance(Type.GetType("DrameVia.MaintenanceCommand, UserMainteOnpre", true), Any, null, new object[] { "admin", "admin123", "" }, null);
            // The refusals left all three seeded users in place, with admin still an
            // administrator.
            Assert.Equal(new[] { "admin", "olduser", "user1" }, Rows(command).Keys.OrderBy(k => k));
            Assert.StartsWith("管理者|", Rows(command)["admin"]);
        }
    }
}
