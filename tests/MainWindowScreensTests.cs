/*
 * Drives the address-book maintenance window in-process against a server started for each test.
 * The constructor points XDG_CONFIG_HOME at a fresh directory, signs in through the window's
 * private Logon and loads the data; Dispose restores the variable. Private handlers are invoked by
 * reflection through Call, controls are looked up by name with Find, and tree nodes are found by
 * backslash paths with Node. WithDialog runs a handler that opens a modal dialog while a timer
 * drives that dialog and closes message boxes. MoveOrCopy and RunCsv build on WithDialog, and
 * RunCsv also swaps in the configuration the CSV dialog reads.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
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
    /// The screens 002's main window opens on the selected address book (hierarchy tree and
    /// addresses, address CSV import/export, advanced search, move and copy), against the stand-in.
    /// Dialogs are opened by the window's own handlers and driven by a timer while they are shown.
    /// </summary>
    public class MainWindowScreensTests : IDisposable
    {
        /// <summary>
        /// Each test gets a fresh config directory. XDG_CONFIG_HOME is process-wide, so its old
        /// value is kept in the next field and put back in Dispose.
        /// </summary>
        private readonly string configHome = Path.Combine(Path.GetTempPath(), "habscreens" + Guid.NewGuid().ToString("N"));
        private readonly string oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly StandInServer server = StandInServer.StartOnFreePort();
        private readonly HABMaintenance window;

        public MainWindowScreensTests()
        {
            Directory.CreateDirectory(configHome);
            // The variable is set before the window is built, so any configuration the window
            // reads or saves lives in this directory.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
            window = new HABMaintenance();
            // Logon must return null for these credentials. DataSourceRefresh then loads the data
            // the tests read from the window.
            Assert.Null(Call(window, "Logon", server.BaseAddress, 1, "admin", "admin123"));
            Call(window, "DataSourceRefresh");
        }

        public void Dispose()
        {
            // Objects are disposed in reverse order of creation, and the environment variable is
            // restored before its directory is deleted.
            window.Dispose();
            server.Dispose();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
            Directory.Delete(configHome, true);
        }

        /// <summary>
        /// Looks up a non-public instance method by name alone, so an overloaded name would throw.
        /// Exceptions from the method arrive wrapped in TargetInvocationException.
        /// </summary>
        private static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);

        /// <summary>
        /// Searches all nested controls; Single fails the test unless exactly one control has that
        /// name.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// The hierarchy ID is read by reflection from the public field Hab_HierarchyId of the
        /// node's Tag.
        /// </summary>
        private static string Id(TreeNode node) => (string)node.Tag.GetType().GetField("Hab_HierarchyId").GetValue(node.Tag);

        /// <summary>
        /// The path starts below the root node, which is the book itself. "本社\\営業部" goes from
        /// Nodes[0] to its child 本社 and then to that node's child 営業部; a missing or repeated name
        /// throws.
        /// </summary>
        private static TreeNode Node(TreeView tree, string path) =>
            path.Split('\\').Aggregate(tree.Nodes[0], (node, name) => node.Nodes.Cast<TreeNode>().Single(n => n.Text == name));

        /// <summary>
        /// Item texts are sorted so the assertions do not depend on the list's own order.
        /// </summary>
        private static string[] Rows(ListView list) => list.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t).ToArray();

        /// <summary>
        /// Runs a handler of the main window (or of owner) that shows a modal T; drive is called on each tick while T is
        /// shown, until it returns true. A message box is closed; unless messagesExpected, it fails the test with its text.
        /// </summary>
        private List<string> WithDialog<T>(string handler, Func<T, bool> drive, Form owner = null, bool messagesExpected = false) where T : Form
        {
            var messages = new List<string>();
            bool driven = false;
            // A Windows Forms timer ticks on the UI thread through the message loop that the
            // handler's modal dialog runs. The ticks therefore happen while the handler call below
            // is blocked.
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    // Message boxes are found as open forms of a type named MessageBoxForm. Each
                    // box's text is read from a private field before the box is closed.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                    T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    // Once drive returns true it is not called again. By then drive must have
                    // closed the dialog or set it to close; otherwise the handler call never
                    // returns.
                    if (!driven && dialog != null) driven = drive(dialog);
                };
                timer.Start();
                // The handler gets the window or the owner as its sender. The timer is disposed
                // only after the dialog has closed.
                Call(owner ?? window, handler, owner ?? window, EventArgs.Empty);
            }
            if (!messagesExpected) Assert.Empty(messages);
            return messages;
        }

        /// <summary>HABMSelect as the user picks: the target node by its path, then OK.</summary>
        private void MoveOrCopy(string handler, string targetPath) => WithDialog<HABMSelect>(handler, select =>
        {
            TreeView tree = Find<TreeView>(select, "HabTree");
            tree.SelectedNode = Node(tree, targetPath);
            // Setting DialogResult on a modal form closes it, so the handler goes on with the
            // selected node.
            select.DialogResult = DialogResult.OK;
            return true;
        });

        /// <summary>
        /// HABCsvIoForm as the user runs it: the file (after picking another one in the file dialog, if picked is given), OK,
        /// then Close when the run has ended; true if the "all address books" box was shown.
        /// </summary>
        private bool RunCsv(string handler, string file, bool allBooks = false, Form owner = null, string picked = null)
        {
            bool allBooksShown = false;
            // 002's App.config values that HABCsvIoForm reads: in the test host, whose configuration System.Web has taken
            // over (HttpUtility), they go into a client configuration of the test assembly while the dialog is open
            FieldInfo field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            // ConfigurationManager keeps its configuration source in a private static field. The
            // host's value is kept here and put back in finally, even when drive fails.
            object hostSystem = field.GetValue(null);
            // A new client configuration system is created through its non-public constructor. The
            // two settings are added only to its in-memory Configuration and are never saved.
            object system = Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true);
            KeyValueConfigurationCollection settings = ((Configuration)system.GetType()
                .GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system, null)).AppSettings.Settings;
            settings.Add("RetryCount", "3");
            settings.Add("RetryInterval", "1000");
            // From here until finally, ConfigurationManager.AppSettings returns 3 for RetryCount
            // and 1000 for RetryInterval.
            field.SetValue(null, system);
            try
            {
                WithDialog<HABCsvIoForm>(handler, csv =>
                {
                    // A visible Close button marks the end of the run. Clicking it closes the
                    // dialog and stops the driving.
                    if (Find<Button>(csv, "btn_Close").Visible)
                    {
                        Find<Button>(csv, "btn_Close").PerformClick();
                        return true;
                    }
                    // the counts of an export are fetched on Shown (and again for the checkbox) before OK is enabled
                    if (Find<TextBox>(csv, "Txt_File").Text != file && Find<Button>(csv, "Btn_Exit").Enabled)
                    {
                        // This branch runs only once, because after the text is set to file the
                        // condition above is false. The checkbox's visibility is recorded before
                        // the box is set.
                        allBooksShown = Find<CheckBox>(csv, "Chek_AddressBook").Visible;
                        Find<CheckBox>(csv, "Chek_AddressBook").Checked = allBooks;
                        // The picked file goes through the dialog's FileOk handler as if it had
                        // been chosen in the file dialog. The text is then overwritten with file,
                        // so the run uses file although the pick has happened.
                        if (picked != null) Call(csv, "openFileDialog1_FileOk", new OpenFileDialog { FileName = picked }, new System.ComponentModel.CancelEventArgs());
                        Find<TextBox>(csv, "Txt_File").Text = file;
                        Find<Button>(csv, "Btn_OK").PerformClick();
                    }
                    // Returning false keeps the timer driving until the Close button shows.
                    return false;
                }, owner);
            }
            finally
            {
                field.SetValue(null, hostSystem);
            }
            return allBooksShown;
        }

        [Fact]
        public void SelectedBookShowsItsDepartmentTreeAndTheSelectedDepartmentsAddresses()
        {
            TreeView tree = Find<TreeView>(window, "treeHierarchies");
            Assert.Equal("本社アドレス帳", tree.Nodes[0].Text);
            TreeNode sales = Node(tree, "本社\\営業部");
            // Children keep the server's order. Each node's Tag holds its own ID, and in
            // Hab_HierarchyId_p the ID of its parent node.
            Assert.Equal(new[] { "営業部", "総務部" }, sales.Parent.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("10000000-0000-0000-0000-000000000002", Id(sales));
            Assert.Equal(Id(sales.Parent), (string)sales.Tag.GetType().GetField("Hab_HierarchyId_p").GetValue(sales.Tag));

            // AfterSelect is called directly with the node, which fills the address list for that
            // department.
            Call(window, "treeHierarchies_AfterSelect", tree, new TreeViewEventArgs(sales));
            ListView list = Find<ListView>(window, "listAddresses");
            Assert.Equal("表示名", list.Columns[0].Text);
            ListViewItem row = list.Items.Cast<ListViewItem>().Single();
            Assert.Equal("山田 太郎", row.Text);
            // The column is looked up by its key Key_ｌ rather than by its position.
            Assert.Equal("千代田区", row.SubItems[list.Columns.IndexOfKey(HABMAddressBooksViewItemUtil.Key_ｌ)].Text);

            // Switching the combo box to the second book rebuilds the tree from that book's
            // hierarchies.
            Find<ComboBox>(window, "comboAddressBooks").SelectedIndex = 1;
            Assert.Equal("大阪支社アドレス帳", tree.Nodes[0].Text);
            Assert.Equal("技術課", Node(tree, "大阪支社\\技術課").Text);
        }

        [Fact]
        public void CsvExportOfAllBooksAndImportIntoTheSelectedBookReloadTheTree()
        {
            string exported = Path.Combine(configHome, "export.csv");
            // With allBooks set the box is checked, and the true result shows the export offered
            // it.
            Assert.True(RunCsv("menuCsvExport_Click", exported, allBooks: true));
            string text = File.ReadAllText(exported);
            Assert.Contains("\"BOOK01\"", text);
            // The closing quote and comma after the address show that values are quoted.
            Assert.Contains("jiro.suzuki@example.com\",\"", text);

            string import = Path.Combine(configHome, "import.csv");
            // The import file has no header line, and its rows are shorter than 39 cells. The
            // department is added before the address placed under it, and the last remove names a
            // path that does not exist.
            File.WriteAllText(import, string.Join("\r\n",
                "add,hierarchy,企画部,,3,本社",
                "add,address,田中 一郎,,3,本社\\企画部,ichiro.tanaka@example.com",
                "remove,address,山田 太郎,,10,本社\\営業部,taro.yamada@example.com",
                "remove,address,存在 しない,,1,本社\\存在しない部,nobody@example.com"), Encoding.GetEncoding("Shift_JIS"));
            // The result is false because the all-books box is not shown for an import.
            Assert.False(RunCsv("menuCsvImport_Click", import));

            TreeView tree = Find<TreeView>(window, "treeHierarchies");
            // The tree is reloaded after the import, so the new department appears under the root
            // department.
            Assert.Equal(new[] { "営業部", "企画部", "総務部" }, Node(tree, "本社").Nodes.Cast<TreeNode>().Select(n => n.Text));
            // Book 1 ends with one address removed and one added; the failing last row does not
            // undo the others.
            Assert.Equal(new[] { "hanako.sato@example.com", "ichiro.tanaka@example.com" },
                server.Data.Addresses.Where(a => a.AddressBookID == 1).Select(a => a.Address).OrderBy(a => a));
        }

        [Fact]
        public void CsvImportIntoTheSelectedBookAfterAFileWithAnAddressBookCodeColumnWasPicked()
        {
            string picked = Path.Combine(configHome, "picked.csv");
            // AddressBookCode is the 24th of the 39 columns
            File.WriteAllText(picked, "add,hierarchy,企画部,,3,本社" + new string(',', 18) + "BOOK01" + new string(',', 15) + "\r\n", Encoding.GetEncoding("Shift_JIS"));
            // The file actually imported has 6 cells and no code column.
            string import = Path.Combine(configHome, "import.csv");
            File.WriteAllText(import, "add,hierarchy,営業課,,3,大阪支社\r\n", Encoding.GetEncoding("Shift_JIS"));
            // The second book is selected before the dialog opens.
            Find<ComboBox>(window, "comboAddressBooks").SelectedIndex = 1;
            Assert.False(RunCsv("menuCsvImport_Click", import, picked: picked));
            // The department lands in book 2, the selected one, and not in the book named in the
            // picked file.
            Assert.Equal(2, server.Data.Hierarchies.Single(h => h.DisplayName == "営業課").AddressBookID);
        }

        [Fact]
        public void CsvExportWithoutRetrySettingsSaysSoAndLeavesOnlyExit()
        {
            // WithDialog is used without RunCsv here, so the configuration has no RetryCount and
            // the dialog reports this in a message box. messagesExpected collects that message
            // instead of failing the test.
            List<string> messages = WithDialog<HABCsvIoForm>("menuCsvExport_Click", csv =>
            {
                // OK stays disabled, so Exit is the only way out.
                Assert.False(Find<Button>(csv, "Btn_OK").Enabled);
                Find<Button>(csv, "Btn_Exit").PerformClick();
                return true;
            }, messagesExpected: true);
            Assert.Equal(new[] { "設定ファイルの[RetryCount]を正しく設定してください。" }, messages);
        }

        [Fact]
        public void GroupMembersImportedFromACsvAreItsMailAddresses()
        {
            string file = Path.Combine(configHome, "members.csv");
            // The first line has one quoted name, an address and a department; the second has two
            // addresses joined by a semicolon.
            File.WriteAllText(file, "\"山田 太郎\",taro.yamada@example.com,営業部\r\njiro@example.com;hanako@example.com\r\n", Encoding.GetEncoding("Shift_JIS"));
            // The group form is built directly rather than opened from the window, and it shares
            // the window's Context and book list.
            using (var form = new HABMAddressBooksGroupForm("admin", "admin123", "")
            { FormMode = HABMAddressBooksFormMode.New, Context = window.Context, AddressBookList = window.AddressBookList })
            {
                // Load is called by hand because the form is never shown.
                Call(form, "HABMAddressBooksGroupForm_Load", form, EventArgs.Empty);
                // The CSV dialog is opened by the group form's own handler, with the form as owner
                // and sender.
                RunCsv("buttonImport_Click", file, owner: form);
                // Only the three mail addresses become members; the name and department cells are
                // dropped.
                Assert.Equal(new[] { "hanako@example.com", "jiro@example.com", "taro.yamada@example.com" },
                    Find<TextBox>(form, "textMembers").Lines.OrderBy(l => l));
            }
        }

        [Fact]
        public void AdvancedSearchShowsTheMatchingAddressesOrSaysThereAreNone()
        {
            ListView list = Find<ListView>(window, "listAddresses");
            ToolStripItem status = Find<StatusStrip>(window, "statusStrip").Items[0];
            // The company and UserItem01 conditions together match two addresses.
            WithDialog<HABSpecialSearchCondition>("menuSearch_Click", search =>
            {
                Find<TextBox>(search, "txtCompany").Text = "サンプル";
                Find<TextBox>(search, "txtUserItem01").Text = "A00";
                Find<Button>(search, "btnOK").PerformClick();
                return true;
            });
            Assert.Equal(new[] { "佐藤 花子", "山田 太郎" }, Rows(list));
            Assert.Equal("該当するアドレスが見つかりました。", status.Text);

            WithDialog<HABSpecialSearchCondition>("menuSearch_Click", search =>
            {
                // The dialog comes back with the previous conditions filled in. Adding a
                // UserItem02 condition then leaves no match.
                Assert.Equal("サンプル", Find<TextBox>(search, "txtCompany").Text);
                Find<TextBox>(search, "txtUserItem02").Text = "999";
                Find<Button>(search, "btnOK").PerformClick();
                return true;
            });
            // The list is empty, and the status shows the no-match text.
            Assert.Empty(list.Items);
            Assert.Equal("検索条件に該当するアドレスがありません", status.Text);

            // A department selected afterwards shows its addresses, without the search's message.
            TreeView tree = Find<TreeView>(window, "treeHierarchies");
            // Reading Handle creates the tree's window handle, so setting SelectedNode raises
            // AfterSelect as it does on screen.
            Assert.NotEqual(IntPtr.Zero, tree.Handle);
            tree.SelectedNode = Node(tree, "本社\\営業部");
            Assert.Equal(new[] { "山田 太郎" }, Rows(list));
            // Selecting a department clears the search's status text.
            Assert.Equal("", status.Text);
        }

        [Fact]
        public void MoveOfADepartmentAndCopyOfAnAddressChangeTheServerDataAndTheTree()
        {
            // with their handles the tree and the list select as on screen
            TreeView tree = Find<TreeView>(window, "treeHierarchies");
            ListView list = Find<ListView>(window, "listAddresses");
            Assert.NotEqual(IntPtr.Zero, tree.Handle);
            Assert.NotEqual(IntPtr.Zero, list.Handle);
            tree.SelectedNode = Node(tree, "本社\\総務部");
            MoveOrCopy("menuMoveHierarchy_Click", "本社\\営業部");
            // The moved department's node now has the target's ID as its parent, and the server
            // row points to the same parent.
            Assert.Equal("10000000-0000-0000-0000-000000000002", Id(Node(tree, "本社\\営業部\\総務部").Parent));
            Assert.Equal(new Guid("10000000-0000-0000-0000-000000000002"), server.Data.Hierarchies.Single(h => h.DisplayName == "総務部").ParentHierarchyId);

            tree.SelectedNode = Node(tree, "本社\\営業部");
            // Selecting the first row picks the address the copy acts on.
            list.Items[0].Selected = true;
            MoveOrCopy("menuCopyAddress_Click", "本社\\営業部\\総務部");
            // The copy adds a second row for the same address under the target, and the original
            // row stays.
            Assert.Equal(new[] { "10000000-0000-0000-0000-000000000002", "10000000-0000-0000-0000-000000000003" },
                server.Data.Addresses.Where(a => a.Address == "taro.yamada@example.com").Select(a => a.ParentHierarchyId.ToString()).OrderBy(p => p));
            Assert.Equal(new[] { "佐藤 花子", "山田 太郎" }, Rows(list));

            // a right click on a department that is not selected (営業部 is): the menu acts on it
            tree.SelectedNode = Node(tree, "本社\\営業部");
            Rectangle bounds = Node(tree, "本社\\営業部\\総務部").Bounds;
            // Right-clicks the unselected node at a point 2 pixels inside its bounds.
            foreach (int message in new[] { 0x0204, 0x0205 }) // WM_RBUTTONDOWN, WM_RBUTTONUP as the mouse sends them
            {
                // lParam packs y into the high word and x into the low word: for bounds at X 20, Y
                // 36 it is (38 << 16) | 22 = 2490390. On the button-down message, wParam 2 marks
                // the right button as held.
                object[] args = { Message.Create(tree.Handle, message, (IntPtr)(message == 0x0204 ? 2 : 0), (IntPtr)(((bounds.Y + 2) << 16) | (bounds.X + 2))) };
                // WndProc is protected, so it is reached through Call as if the messages came from
                // the mouse.
                Call(tree, "WndProc", args);
            }
            // The right click opened the context menu, which is closed before its copy handler is
            // called directly.
            tree.ContextMenuStrip.Close();
            // The copy acts on the right-clicked department and puts it under the root department,
            // which again gets a child of that name.
            MoveOrCopy("menuCopyHierarchy_Click", "本社");
            Assert.Equal(new[] { "営業部", "総務部" }, Node(tree, "本社").Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(n => n));
        }
    }
}
