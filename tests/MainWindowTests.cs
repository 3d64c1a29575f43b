/*
 * Drives HABMaintenance and HABMAddressBooksGroupForm by calling their non-public methods through
 * reflection, so sign-in, configuration saving and group editing run without any dialog being
 * shown. Each test instance makes its own temporary folder in the constructor and points
 * XDG_CONFIG_HOME at it. Dispose restores the earlier value and deletes the folder, so
 * HabConfigrationManager only ever sees that test's files. Each test starts its own StandInServer
 * on a free port. The group test signs in and refreshes the window first, then hands the window's
 * Context and AddressBookList to each form, so the forms' saves and the later reads use the same
 * context object.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrameVia;
using DrameVia.HABDataServiceReference;
using HABStandIn;
using Xunit;

namespace HAB.Tests
{
    /// <summary>
    /// 002's main window (sign-in, saved configuration) and usage-group form (checks, save) against
    /// the stand-in, called as the forms call them. The saved configuration goes to a temporary
    /// application-data folder (XDG_CONFIG_HOME under Mono).
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance gives each test its own folder, so a configuration saved by
        /// one test is never loaded by another.
        /// </summary>
        private readonly string configHome = Path.Combine(Path.GetTempPath(), "habmain" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the value from
        /// before the redirect, including null when the variable was unset.
        /// </summary>
        private readonly string oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public MainWindowTests()
        {
            Directory.CreateDirectory(configHome);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
            // The recursive delete also removes whatever configuration files the window wrote
            // during the test.
            Directory.Delete(configHome, true);
        }

        /// <summary>
        /// Only non-public instance methods are searched, and Invoke returns the method's result
        /// boxed, or null for a void method; the tests read a null from Logon and CheckInput as
        /// success.
        /// </summary>
        private static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);

        /// <summary>
        /// The true argument searches nested containers too, and Single throws unless exactly one
        /// control has the name.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        [Fact]
        public void SignInChecksAdminRightsThenSavesTheConfigurationAndListsTheBooks()
        {
            using (var server = StandInServer.StartOnFreePort())
            using (var window = new HABMaintenance())
            {
                // Each refusal returns its own message: a wrong password, a valid user without
                // administrator rights, and a port with no server, whose message starts with the
                // fixed logon-failure text and goes on with details.
                Assert.Equal(MessageInfo.InfoMsg002, Call(window, "Logon", server.BaseAddress, 1, "admin", "wrong"));
                Assert.Equal(MessageInfo.InfoMsg003, Call(window, "Logon", server.BaseAddress, 1, "user1", "user123"));
                Assert.StartsWith("ログオンに失敗しました。", (string)Call(window, "Logon", "http://127.0.0.1:1", 1, "admin", "admin123"));
                // None of the refused attempts may leave a saved configuration; the load gives
                // null while nothing has been written.
                Assert.Null(new HabConfigrationManager().LoadClientConfigration());

                // Null means success, and only now is the configuration written, with the URL,
                // authentication type 1, the user name and a non-empty cookie.
                Assert.Null(Call(window, "Logon", server.BaseAddress, 1, "admin", "admin123"));
                ClientConfigration saved = new HabConfigrationManager().LoadClientConfigration();
                Assert.Equal(server.BaseAddress, saved.ServiceUrl);
                Assert.Equal(1, saved.AuthenticationType);
                Assert.Equal("admin", saved.LoginUserName);
                Assert.False(string.IsNullOrEmpty(saved.Cookie));

                // DataSourceRefresh fills AddressBookList from the server; the codes are sorted
                // before comparison, so the order the service returns does not matter.
                Call(window, "DataSourceRefresh");
                Assert.Equal(new[] { "BOOK01", "BOOK02" }, window.AddressBookList.Select(b => b.AddressBookCode).OrderBy(c => c));
            }
        }

        [Fact]
        public void GroupFormChecksItsInputAndSavesNameBooksAndMembers()
        {
            using (var server = StandInServer.StartOnFreePort())
            using (var window = new HABMaintenance())
            {
                Assert.Null(Call(window, "Logon", server.BaseAddress, 1, "admin", "admin123"));
                Call(window, "DataSourceRefresh");
                Entities context = window.Context;

                // New mode, with the same credentials the window signed in with and the window's
                // book list, so the list view can show both seeded books.
                using (var form = new HABMAddressBooksGroupForm("admin", "admin123", "")
                { FormMode = HABMAddressBooksFormMode.New, Context = context, AddressBookList = window.AddressBookList })
                {
                    // The form is never shown, so its Load handler is called directly to fill the
                    // book list view before any check.
                    Call(form, "HABMAddressBooksGroupForm_Load", form, EventArgs.Empty);
                    var name = Find<TextBox>(form, "textGroupName");
                    var members = Find<TextBox>(form, "textMembers");
                    // CheckInput returns the first failing rule: empty name, then a name the
                    // seeded group already uses, then an over-long address (290 x's plus the
                    // 12-character domain is 302 characters), then a repeated address.
                    Assert.Equal(MessageInfo.ErrMsg001, Call(form, "CheckInput"));
                    name.Text = "営業グループ";
                    Assert.Equal(MessageInfo.ErrMsg002, Call(form, "CheckInput"));
                    name.Text = "開発グループ";
                    members.Text = "a@example.com\r\n" + new string('x', 290) + "@example.com";
                    Assert.Equal(MessageInfo.ErrMsg003, Call(form, "CheckInput"));
                    members.Text = "a@example.com\r\nb@example.com\r\na@example.com";
                    Assert.Equal(MessageInfo.ErrMsg004, Call(form, "CheckInput"));
                    // A blank line between addresses passes the check, and the saved members below
                    // are exactly two, so empty lines are not stored.
                    members.Text = "a@example.com\r\n\r\nb@example.com";
                    Find<CheckBox>(form, "checkIsExclusion").Checked = true;
                    // Checking every item links both seeded books, which the read after the save
                    // expects as IDs 1 and 2.
                    foreach (ListViewItem book in Find<ListView>(form, "listViewAddressBooks").Items) book.Checked = true;
                    Assert.Null(Call(form, "CheckInput"));
                    Assert.True((bool)Call(form, "SaveGroup"));
                }

                AddressBookGroups group = AddressBookDBData.GetAddressBookGroupsByName(context, "開発グループ").Single();
                Assert.True(group.IsExclusion);
                // Only links with Enabled set count, and the IDs are sorted before comparison.
                Assert.Equal(new[] { 1, 2 }, AddressBookDBData.GetAddressBookGroupBookIds(context, group.GroupId).Where(b => b.Enabled).Select(b => b.AddressBookID).OrderBy(i => i));
                Assert.Equal(new[] { "a@example.com", "b@example.com" }, AddressBookDBData.GetAddressBookGroupUsers(context, group.GroupId).Select(u => u.UserId).OrderBy(u => u));

                // Edit mode loads the saved group, so both books start checked, and CheckInput
                // accepts the name because it belongs to the group being edited.
                using (var form = new HABMAddressBooksGroupForm("admin", "admin123", "")
                { FormMode = HABMAddressBooksFormMode.Edit, EditingGroup = group, Context = context, AddressBookList = window.AddressBookList })
                {
                    Call(form, "HABMAddressBooksGroupForm_Load", form, EventArgs.Empty);
                    var books = Find<ListView>(form, "listViewAddressBooks");
                    Assert.Equal(2, books.CheckedItems.Count);
                    Assert.Null(Call(form, "CheckInput"));
                    // Each item's Tag holds the book ID as an int; unchecking ID 2 leaves only
                    // book 1 enabled after the save.
                    books.Items.Cast<ListViewItem>().Single(i => (int)i.Tag == 2).Checked = false;
                    Find<TextBox>(form, "textMembers").Text = "c@example.com";
                    Assert.True((bool)Call(form, "SaveGroup"));
                }

                // The edit also replaces the members: the earlier two are gone and only the one
                // new address remains.
                Assert.Equal(new[] { 1 }, AddressBookDBData.GetAddressBookGroupBookIds(context, group.GroupId).Where(b => b.Enabled).Select(b => b.AddressBookID));
                Assert.Equal(new[] { "c@example.com" }, AddressBookDBData.GetAddressBookGroupUsers(context, group.GroupId).Select(u => u.UserId));
            }
        }
    }
}
