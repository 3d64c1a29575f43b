/*
 * Exercises HabOnlineMainteApp's write calls against a new StandInServer for each test instance
 * and confirms each write by reading back through AddressBookDBData, the Entities context or the
 * MgmtEntities context. The constructor signs in once as admin and keeps the cookie. App() gives
 * each call a new request carrying that cookie, and Data() and Mgmt() build a new context with the
 * same cookie on every use. Most checks pair a successful write with a repeated or invalid one
 * that must return false or a specific error code. Seeded books, hierarchies, groups and users are
 * the baseline the expected counts and names rely on.
 */
using System;
using System.Collections.Generic;
using System.Data.Services.Client;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using DrameVia;
using DrameVia.HABDataServiceReference;
using DrameVia.OnlineManagementServiceReference;
using HABOnlineClientAuth.MaintenanceDataServices;
using HABStandIn;
using Xunit;

namespace HAB.Tests
{
    /// <summary>
    /// HabOnlineMainteApp's calls against the stand-in server (fresh seed per test), each read back
    /// through AddressBookDBData or the OData classes with the sign-in cookie.
    /// </summary>
    public class StandInServerTests : IDisposable
    {
        /// <summary>
        /// The root hierarchy of BOOK01; new hierarchies are placed under it, and an address is
        /// moved back to it.
        /// </summary>
        private static readonly Guid Head = new Guid("10000000-0000-0000-0000-000000000001");   // BOOK01 本社
        /// <summary>
        /// The seeded group's ID, linked to a new book on insert, with that link expected to
        /// disappear when the update passes an empty link list.
        /// </summary>
        private static readonly Guid Sales = new Guid("30000000-0000-0000-0000-000000000001");  // 営業グループ
        private readonly StandInServer server = StandInServer.StartOnFreePort();
        private readonly HabOnlineMainteApp app;
        private readonly string cookie;

        public StandInServerTests()
        {
            app = new HabOnlineMainteApp(Url);
            // 1 means an accepted forms sign-in; if it fails, the constructor throws and every
            // test in the class fails.
            Assert.Equal(1, app.Signin("admin", "admin123"));
            cookie = app.Cookie;
        }

        public void Dispose() => server.Dispose();

        private string Url => server.BaseAddress + "/HABDataMainteService.svc";

        /// <summary>The client reuses one request: a new one and the cookie before each call, as its callers do.</summary>
        private HabOnlineMainteApp App()
        {
            // The same shared app object is returned each time, so each App() call replaces the
            // request the previous call used.
            app.CreateWebRequest(Url);
            app.SetCookie(cookie);
            return app;
        }

        private Entities Data() => new Entities(new Uri(server.BaseAddress + "/HABDataService.svc")) { Cookie = cookie };
        private MgmtEntities Mgmt() => new MgmtEntities(new Uri(server.BaseAddress + "/OnlineManagementService.svc")) { Cookie = cookie };
        /// <summary>
        /// A separate client per sign-in, so these checks never replace the shared app's request or
        /// cookie.
        /// </summary>
        private short Signin(string user, string password) => new HabOnlineMainteApp(Url).Signin(user, password);

        /// <summary>
        /// Hashes the UTF-8 bytes and Base64-encodes the digest, producing the SHA-1 and SHA-256
        /// forms that InsertUsers, UpdateUsers and the password reset take.
        /// </summary>
        private static string Hash(HashAlgorithm algorithm, string text) => Convert.ToBase64String(algorithm.ComputeHash(Encoding.UTF8.GetBytes(text)));

        [Fact]
        public void SigninAnswersOneWithCookieForTheRightPasswordAndZeroForAWrongOne()
        {
            Assert.StartsWith(".HABAUTH=", cookie);
            var refused = new HabOnlineMainteApp(Url);
            // 0 marks a refused password, and the client then holds no cookie.
            Assert.Equal(0, refused.Signin("admin", "admin124"));
            Assert.True(string.IsNullOrEmpty(refused.Cookie));
            // Without a signed-in session (cookie, or a Windows user's credentials) every call gets 401.
            var error = Assert.Throws<WebException>(() => refused.IsAdmin("admin"));
            Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)error.Response).StatusCode);
            // A cookie with the right name but an unknown value is refused too; the OData client
            // reports this as a DataServiceQueryException rather than a WebException.
            Assert.Throws<DataServiceQueryException>(() => new Entities(new Uri(server.BaseAddress + "/HABDataService.svc")) { Cookie = ".HABAUTH=0123abcd" }
                .CreateQuery<AddressBooks>("/GetAddressBooksV422").ToList());
            // Type 2 sends a domain user's credentials with the request instead of a cookie: the
            // wrong password is refused, and the right one lets IsAdmin through.
            refused.CreateWebRequest(Url, 2, "DOMAIN\\admin", "admin124");
            Assert.Throws<WebException>(() => refused.IsAdmin("admin"));
            refused.CreateWebRequest(Url, 2, "DOMAIN\\admin", "admin123");
            Assert.True(refused.IsAdmin("admin"));
            // The seeded olduser gets 2 with its correct password, a code distinct from both 1 and
            // 0.
            Assert.Equal(2, Signin("olduser", "old123"));
            // IsAdmin answers per user: the seeded admin is an administrator and user1 is not.
            Assert.True(App().IsAdmin("admin"));
            Assert.False(App().IsAdmin("user1"));
        }

        [Fact]
        public void AddressesAndHierarchiesAreWrittenAndReadBack()
        {
            // Inserting the same name under the same parent again returns false, and so does
            // inserting under a GUID that is not a hierarchy of the book.
            Assert.True(App().InsertHierarchiesEx(1, Head, "経理部", "", 3));
            Assert.False(App().InsertHierarchiesEx(1, Head, "経理部", "", 3));
            Assert.False(App().InsertHierarchiesEx(1, Guid.NewGuid(), "無し", "", 0));
            // The tree query takes the book ID as a query option; the new entry is found by
            // display name to get its generated ID.
            Hierarchies accounts = Data().CreateQuery<Hierarchies>("/GetHABTreeExSV").AddQueryOption("AddressBookID", 1).ToList().Single(h => h.DisplayName == "経理部");
            Assert.Equal(Head, accounts.ParentHierarchyId);

            // Arguments are positional; the read-back shows that the 19th argument is stored as
            // UserItem01.
            Assert.True(App().InsertAddressesEx(1, accounts.HierarchyId, "ichiro@example.com", "会計 一郎", "会計", "一郎", null, null, null, null, null, null, null,
                null, null, "03-0000-0009", 1, 0, "A009", null, null, null, null, null, null, null, null, null, null, null, null, null, null));
            Assert.True(App().UpdateHierarchies(Head, accounts.HierarchyId, "経理課", "説明", 2));
            Addresses ichiro = Data().CreateQuery<Addresses>("/GetAllAddressesExSVV443").AddQueryOption("AddressBookID", 1).ToList().Single(a => a.Address == "ichiro@example.com");
            Assert.Equal(accounts.HierarchyId, ichiro.ParentHierarchyId);
            Assert.Equal("A009", ichiro.UserItem01);
            // The address is moved to the root before its hierarchy is deleted, and after the
            // delete it is still found under Head.
            Assert.True(App().UpdateParentHIdAddressesEx(1, accounts.HierarchyId, ichiro.AddressId, Head));
            Assert.True(App().DeleteHierarchiesEx(1, Head, accounts.HierarchyId));
            List<Hierarchies> tree = Data().CreateQuery<Hierarchies>("/GetHABTreeExSV").AddQueryOption("AddressBookID", 1).ToList();
            // After the delete the book holds only its three seeded hierarchies, compared sorted
            // by name.
            Assert.Equal(new[] { "営業部", "本社", "総務部" }, tree.Select(h => h.DisplayName).OrderBy(n => n));
            // Queried without a book ID, the moved address is still found.
            Assert.Equal(Head, Data().CreateQuery<Addresses>("/GetAllAddressesExSVV443").ToList().Single(a => a.Address == "ichiro@example.com").ParentHierarchyId);

            // A CSV add places the address by a backslash-separated path from the book's root,
            // here through two existing levels of BOOK02.
            var row = new CSVRecord { Operator = "add", ClassObject = "address", Address = "csv@example.com", DisplayName = "CSV", ParentHierarchyPath = @"大阪支社\技術課", AddressBookCode = "BOOK02", TelephoneNumber = "" };
            Assert.Equal(ErrorCodeValue.Success, App().SetDbCSVData(true, false, row).ErrorCode);
            // The same row a second time reports that the address already exists instead of adding
            // a copy.
            Assert.Equal(ErrorCodeValue.ErrorAddressExistence, App().SetDbCSVData(true, false, row).ErrorCode);
            row.ParentHierarchyPath = @"大阪支社\無い課";
            ResultInfo missing = App().SetDbCSVData(true, false, row);
            // A path segment that is missing is reported through isResult false and its own error
            // code, not through an exception.
            Assert.False(missing.isResult);
            Assert.Equal(ErrorCodeValue.NoDataParentHierarchy, missing.ErrorCode);
            // Book 2 holds two addresses after one successful CSV add and two failed ones.
            Assert.Equal(2, Data().CreateQuery<Addresses>("/GetAllAddressesExSVV443").AddQueryOption("AddressBookID", 2).ToList().Count);

            // DropAddressHierarchy removes the whole tree of book 2, so the tree query comes back
            // empty.
            Assert.True(App().DropAddressHierarchy(2));
            Assert.Empty(Data().CreateQuery<Hierarchies>("/GetHABTreeExSV").AddQueryOption("AddressBookID", 2).ToList());
        }

        [Fact]
        public void AddressBooksAreWrittenAndReadBack()
        {
            // The fifteen item names stay null and the flags false unless a call sets them, as the
            // update below does for the first item.
            string[] names = new string[15];
            bool[] on = new bool[15];
            // A local function, so identical arguments can be sent twice; the second call, with
            // the same code, returns false.
            bool Insert() => App().InsertAddressBooks("BOOK03", "名古屋", true, false, "", names[0], names[1], names[2], names[3], names[4], names[5], names[6], names[7],
                names[8], names[9], names[10], names[11], names[12], names[13], names[14], on[0], on[1], on[2], on[3], on[4], on[5], on[6], on[7], on[8], on[9], on[10],
                on[11], on[12], on[13], on[14], 1, new List<KeyValuePair<Guid, bool>> { new KeyValuePair<Guid, bool>(Sales, true) });
            Assert.True(Insert());
            Assert.False(Insert());
            AddressBooks book = AddressBookDBData.GetAddressBooks(Data()).Single(b => b.AddressBookCode == "BOOK03");
            // The link list passed on insert creates an enabled link from the seeded group to the
            // new book.
            Assert.Contains(AddressBookDBData.GetAddressBookGroupBookIdsByBookId(Data(), book.AddressBookID), l => l.GroupId == Sales && l.Enabled);

            // A disabled book can still be read by name, with Enabled false.
            Assert.True(App().SetEnableAddressBooks(book.AddressBookID, false));
            Assert.False(AddressBookDBData.GetAddressBooksByName(Data(), "名古屋").Enabled);
            // The update renames the book, sets the first item's name and flag, and passes an
            // empty link list, which removes the insert's group link, as the next check shows.
            Assert.True(App().UpdateAddressBooks(book.AddressBookID, "BOOK03", "名古屋支社", true, true, "", "社員番号", names[1], names[2], names[3], names[4], names[5], names[6],
                names[7], names[8], names[9], names[10], names[11], names[12], names[13], names[14], true, on[1], on[2], on[3], on[4], on[5], on[6], on[7], on[8], on[9],
                on[10], on[11], on[12], on[13], on[14], 1, new List<KeyValuePair<Guid, bool>>()));
            AddressBooks updated = AddressBookDBData.GetAddressBooksByName(Data(), "名古屋支社");
            Assert.Equal("社員番号", updated.UserItem01Name);
            Assert.True(updated.UserItem01Enabled);
            Assert.Empty(AddressBookDBData.GetAddressBookGroupBookIdsByBookId(Data(), book.AddressBookID));

            // Users are staged first under an empty group GUID and the book's ID;
            // UpdateAddressBookUsers then applies them, and exactly that one user is read back.
            Assert.True(App().UpdateTempAddressBookUsers(Guid.Empty, book.AddressBookID, true, new List<string> { "user1" }));
            Assert.True(App().UpdateAddressBookUsers(book.AddressBookID));
            Assert.Equal("user1", AddressBookDBData.GetAddressBookUsers(Data(), book.AddressBookID).Single().UserId);
            Assert.True(App().DeleteAddressBooks(book.AddressBookID));
            Assert.DoesNotContain(AddressBookDBData.GetAddressBooks(Data()), b => b.AddressBookCode == "BOOK03");
        }

        [Fact]
        public void GroupsAndTheirUsersAreWrittenAndReadBack()
        {
            // Links book 2 as enabled; a second insert with the same name returns false even with
            // a different exclusion flag and no links.
            Assert.True(App().InsertAddressBookGroups("新グループ", true, new List<KeyValuePair<int, bool>> { new KeyValuePair<int, bool>(2, true) }));
            Assert.False(App().InsertAddressBookGroups("新グループ", false, new List<KeyValuePair<int, bool>>()));
            AddressBookGroups group = AddressBookDBData.GetAddressBookGroupsByName(Data(), "新グループ").Single();
            Assert.True(group.IsExclusion);
            Assert.Equal(2, AddressBookDBData.GetAddressBookGroupBookIds(Data(), group.GroupId).Single().AddressBookID);

            // Rows are applied in order, so row 3 finds the group under the name row 2 gave it.
            // Row 1 fails because the group exists, row 4 names an unknown book code, and row 5
            // has an operator the import does not know.
            List<ResultInfoCSVGroup> results = App().ImportAddressBookGroups(new List<CSVGroupRecord>
            {
                new CSVGroupRecord { Index = 1, Operator = "add", ClassObject = "group", GroupName = "新グループ" },
                new CSVGroupRecord { Index = 2, Operator = "update", ClassObject = "group", GroupName = "新グループ", UpdateGroupName = "改名グループ", Exclusion = "0" },
                new CSVGroupRecord { Index = 3, Operator = "add", ClassObject = "addressbook", GroupName = "改名グループ", AddressBookCode = "BOOK01", Enabled = "1" },
                new CSVGroupRecord { Index = 4, Operator = "add", ClassObject = "addressbook", GroupName = "改名グループ", AddressBookCode = "BOOK09" },
                new CSVGroupRecord { Index = 5, Operator = "move", ClassObject = "group", GroupName = "改名グループ" },
            });
            // One result per row, carrying that row's Index in input order.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, results.Select(r => r.Index));
            Assert.Equal(new List<ErrorCodeValue> { ErrorCodeValue.ErrorAddressBookGroupsExistence, ErrorCodeValue.Success, ErrorCodeValue.Success,
                ErrorCodeValue.NoDataAddressBook, ErrorCodeValue.ErrorOperatorUnknown }, results.Select(r => r.ErrorCode).ToList());
            Assert.Equal(new[] { false, true, true, false, false }, results.Select(r => r.isResult));

            // A repeated add reports that the user already belongs, and removing a user who is not
            // in the group reports no data.
            results = App().ImportAddressBookGroupUsers(new List<CSVGroupUserRecord>
            {
                new CSVGroupUserRecord { Index = 1, Operator = "add", GroupName = "改名グループ", UserId = "a@example.com" },
                new CSVGroupUserRecord { Index = 2, Operator = "add", GroupName = "改名グループ", UserId = "a@example.com" },
                new CSVGroupUserRecord { Index = 3, Operator = "remove", GroupName = "改名グループ", UserId = "b@example.com" },
            });
            Assert.Equal(new List<ErrorCodeValue> { ErrorCodeValue.Success, ErrorCodeValue.ErrorAddressBookGroupUsersExistence,
                ErrorCodeValue.NoDataAddressBookGroupUsers }, results.Select(r => r.ErrorCode).ToList());
            Assert.Equal("a@example.com", AddressBookDBData.GetAddressBookGroupUsersByName(Data(), "改名グループ").Single().UserId);

            List<CSVGroupRecord> exported = App().ExportAddressBookGroup("改名グループ");
            // The group row comes first, with Exclusion "0" after the rename, then one row per
            // linked book: BOOK02 from the insert before BOOK01 from the import.
            Assert.Equal(new[] { "group:0:", "addressbook::BOOK02", "addressbook::BOOK01" }, exported.Select(r => r.ClassObject + ":" + r.Exclusion + ":" + r.AddressBookCode));
            Assert.Equal("a@example.com", App().ExportAddressBookGroupUsers("改名グループ").Single().UserId);
            // A null name exports every group's users; the seeded group has two.
            Assert.Equal(2, App().ExportAddressBookGroupUsers(null).Count(u => u.GroupName == "営業グループ"));

            // Staging under the group GUID with book 0, then UpdateAddressBookGroupUsers, replaces
            // the group's members, so a single user is read back.
            Assert.True(App().UpdateTempAddressBookUsers(group.GroupId, 0, true, new List<string> { "c@example.com" }));
            Assert.True(App().UpdateAddressBookGroupUsers(group.GroupId));
            Assert.Equal("c@example.com", AddressBookDBData.GetAddressBookGroupUsers(Data(), group.GroupId).Single().UserId);
            // An empty link list removes the group's remaining book link.
            Assert.True(App().UpdateAddressBookGroups(group.GroupId, "改名グループ", false, new List<KeyValuePair<int, bool>>()));
            Assert.Empty(AddressBookDBData.GetAddressBookGroupBookIds(Data(), group.GroupId));
            Assert.True(App().DeleteAddressBookGroups(group.GroupId));
            // After the delete only the seeded group is left.
            Assert.Equal(new[] { "営業グループ" }, AddressBookDBData.GetAddressBookGroups(Data()).Select(g => g.GroupName));
        }

        [Fact]
        public void UsersAreWrittenAndSignInWithTheirPasswords()
        {
            var until = new DateTime(2099, 1, 1);
            // The caller supplies both hashes; the fourth argument is the administrator flag,
            // which UpdateUsers later turns on.
            Assert.True(App().InsertUsers("user2", Hash(SHA1.Create(), "pw2"), Hash(SHA256.Create(), "pw2"), false, 1, until, true));
            Assert.False(App().InsertUsers("user2", Hash(SHA1.Create(), "pw2"), Hash(SHA256.Create(), "pw2"), false, 1, until, true));
            Users user = Mgmt().CreateQuery<Users>("/GetUsersV422").AddQueryOption("userId", "'user2'").ToList().Single();
            // The expiry passed to InsertUsers is read back unchanged.
            Assert.Equal(until, user.ExpirationDate);
            // The plain password whose hashes were stored signs in successfully.
            Assert.Equal(1, Signin("user2", "pw2"));

            Assert.True(App().UsersPasswordReset("user2", Hash(SHA1.Create(), "pw3"), Hash(SHA256.Create(), "pw3")));
            // After the reset the old password is refused and the new one is accepted.
            Assert.Equal(0, Signin("user2", "pw2"));
            Assert.Equal(1, Signin("user2", "pw3"));
            Assert.True(App().UpdateUsers("user2", Hash(SHA1.Create(), "pw3"), Hash(SHA256.Create(), "pw3"), true, 1, until, true));
            // The administrator flag set by UpdateUsers is what IsAdmin now reports.
            Assert.True(App().IsAdmin("user2"));
            Assert.True(App().UsersSetEnable("user2", false));
            // A disabled user is still listed, with Enabled false, and can no longer sign in.
            Assert.False(Mgmt().CreateQuery<Users>("/GetAllUsersV422").Where(u => u.UserId == "user2").SingleOrDefault().Enabled);
            Assert.Equal(0, Signin("user2", "pw3"));
            Assert.True(App().DeleteUsers("user2"));
            // A second delete of the same user returns false.
            Assert.False(App().DeleteUsers("user2"));
            Assert.DoesNotContain(Mgmt().CreateQuery<Users>("/GetAllUsersV422").ToList(), u => u.UserId == "user2");
        }

        [Fact]
        public void CustomersConfigIsInsertedOnceThenUpdated()
        {
            // Update fails while no configuration exists; insert succeeds once and then fails,
            // after which updates succeed.
            Assert.False(App().UpdateCustomersConfig(30, true, 50));
            Assert.True(App().InsertCustomersConfig(30, true, 50));
            Assert.False(App().InsertCustomersConfig(30, true, 50));
            Assert.True(App().UpdateCustomersConfig(60, false, 100));
        }
    }
}
