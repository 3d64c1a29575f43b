// Stand-in for the online address-book service (not the real service): the SOAP 1.1 maintenance
// service HABDataMainteService.svc. The operation is the body's element (SOAPAction names the same);
// parameters are read by element name, case-insensitively, since the client spells one parameter in
// several ways (Addressbookid / AddressBookID). Replies carry <Op>Result in the tempuri namespace;
// data-contract results use the prefix a for the HABOnline namespace, which the client reads by name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DrameVia.HABDataServiceReference;
using DrameVia.OnlineManagementServiceReference;
using HABOnlineClientAuth.MaintenanceDataServices;

namespace HABStandIn
{
    internal class StandInSoap
    {
        private const string DataContractNs = "http://schemas.datacontract.org/2004/07/HABOnline";
        private readonly StandInData data;
        /// <summary>The cookie values handed out by Signin, kept until the server stops.</summary>
        private readonly HashSet<string> sessions = new HashSet<string>();

        public StandInSoap(StandInData data)
        {
            this.data = data;
        }

        /// <summary>The parameters of one call, by element name (case-insensitive); xsi:nil reads as null.</summary>
        private class Args
        {
            private readonly Dictionary<string, XElement> items = new Dictionary<string, XElement>(StringComparer.OrdinalIgnoreCase);

            public Args(XElement parent)
            {
                foreach (XElement e in parent.Elements())
                {
                    items[e.Name.LocalName] = e;
                }
            }

            public bool Has(string name) => S(name) != null;
            public string S(string name) =>
                items.TryGetValue(name, out XElement e) && (string)e.Attribute(XName.Get("nil", "http://www.w3.org/2001/XMLSchema-instance")) != "true" ? e.Value : null;
            public int I(string name) => string.IsNullOrEmpty(S(name)) ? 0 : int.Parse(S(name), CultureInfo.InvariantCulture);
            public Guid G(string name) => string.IsNullOrEmpty(S(name)) ? Guid.Empty : new Guid(S(name));
            public bool B(string name) => (bool)StandInData.Parse(typeof(bool), S(name));
            public XElement E(string name) => items.TryGetValue(name, out XElement e) ? e : new XElement(name);
            public IEnumerable<XElement> Items(string name) => E(name).Elements();
        }

        /// <summary>Parameter names that stand for a member of another name.</summary>
        private static readonly Dictionary<string, string> Aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "physicalDeliveryOfficeName", "officename" }, { "telephoneNumber", "telnumber" }, { "ExpirationDate", "expdate" },
        };

        /// <summary>Copies every parameter named like a member of the row (or its alias) into it, except the given members.</summary>
        private static void Copy(object row, Args args, params string[] except)
        {
            foreach (PropertyInfo p in row.GetType().GetProperties())
            {
                if (except.Contains(p.Name, StringComparer.OrdinalIgnoreCase) || p.Name == "CustomerId" || p.Name == "CreatedDate" || p.Name == "LastModified")
                {
                    continue;
                }
                string value = args.S(p.Name) ?? (Aliases.TryGetValue(p.Name, out string alias) ? args.S(alias) : null);
                if (value != null)
                {
                    p.SetValue(row, StandInData.Parse(p.PropertyType, value));
                }
            }
        }

        /// <summary>Runs one call; a call other than Signin only when signedIn, else 401.</summary>
        public void Handle(HttpListenerContext context, TextWriter log, bool signedIn)
        {
            XElement envelope = XElement.Load(context.Request.InputStream);
            XElement call = envelope.Elements().First(e => e.Name.LocalName == "Body").Elements().First();
            string op = call.Name.LocalName;
            log?.WriteLine("POST " + context.Request.Url.AbsolutePath + " " + op);
            if (op != "Signin" && !signedIn)
            {
                StandInServer.Unauthorized(context, log);
                return;
            }
            var args = new Args(call);
            string result = op == "Signin" ? Signin(args, context) : Call(op, args);
            if (result == null)
            {
                StandInServer.Reply(context, 500, "text/xml; charset=utf-8",
                    "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><s:Fault><faultcode>s:Client</faultcode>"
                    + "<faultstring>The operation " + SecurityElement.Escape(op) + " is not served by the stand-in.</faultstring></s:Fault></s:Body></s:Envelope>");
                return;
            }
            StandInServer.Reply(context, 200, "text/xml; charset=utf-8",
                "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>"
                + "<" + op + "Response xmlns=\"http://tempuri.org/\"><" + op + "Result xmlns:a=\"" + DataContractNs + "\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">"
                + result + "</" + op + "Result></" + op + "Response></s:Body></s:Envelope>");
        }

        private static string Bool(bool value) => value ? "true" : "false";

        /// <summary>
        /// 1 (signed in, with a Set-Cookie header), 2 (signed in, but the password has expired or has
        /// no SHA-256 form yet: the callers then ask for it to be registered again) or 0 (refused).
        /// </summary>
        private string Signin(Args args, HttpListenerContext context)
        {
            Users user = data.User(args.S("username"));
            if (!Matches(user, args.S("password") ?? ""))
            {
                return "0";
            }
            string session = Guid.NewGuid().ToString("N");
            lock (sessions)
            {
                sessions.Add(session);
            }
            context.Response.Headers.Add("Set-Cookie", ".HABAUTH=" + session + "; path=/; HttpOnly");
            return user.ExpirationDate < DateTime.Now || string.IsNullOrEmpty(user.PasswordSha2) ? "2" : "1";
        }

        /// <summary>An enabled user whose password is this one (as SHA-256, or the older SHA-1 form).</summary>
        private static bool Matches(Users user, string password) =>
            user != null && user.Enabled
                && ((!string.IsNullOrEmpty(user.PasswordSha2) && user.PasswordSha2 == Hash(SHA256.Create(), password))
                    || (!string.IsNullOrEmpty(user.Password) && user.Password == Hash(SHA1.Create(), password)));

        /// <summary>The request carries the .HABAUTH cookie of a successful Signin.</summary>
        public bool HasSession(HttpListenerRequest request)
        {
            Match cookie = Regex.Match(request.Headers["Cookie"] ?? "", @"\.HABAUTH=([0-9a-f]+)");
            lock (sessions)
            {
                return cookie.Success && sessions.Contains(cookie.Groups[1].Value);
            }
        }

        /// <summary>Windows authentication: the Basic answer names an enabled user (a domain\ before the name is ignored) and its password.</summary>
        public bool Authenticates(HttpListenerBasicIdentity identity) =>
            identity != null && Matches(data.User(identity.Name.Substring(identity.Name.LastIndexOf('\\') + 1)), identity.Password);

        /// <summary>Base64 of the hash of the UTF-8 bytes, as the client stores passwords.</summary>
        private static string Hash(HashAlgorithm algorithm, string text)
        {
            using (algorithm)
            {
                return Convert.ToBase64String(algorithm.ComputeHash(Encoding.UTF8.GetBytes(text)));
            }
        }

        /// <summary>Runs one operation; the reply's Result content, or null for an unknown operation.</summary>
        private string Call(string op, Args a)
        {
            // InsertAddressesExSV, InsertAddressesSV, InsertAddressesEx and InsertAddresses do one job.
            string name = Regex.Replace(Regex.Replace(op, "(SV|V[0-9]+)$", ""), "Ex$", "");
            switch (name)
            {
                case "IsAdmin": return Bool(data.User(a.S("userid"))?.IsAdmin == true);

                case "InsertAddresses": return Bool(SaveAddress(a, true));
                case "UpdateAddresses": return Bool(SaveAddress(a, false));
                case "DeleteAddresses": return Bool(DeleteAddress(a));
                case "UpdateParentHIdAddresses": return Bool(MoveAddress(a));
                case "InsertHierarchies": return Bool(SaveHierarchy(a, true));
                case "UpdateHierarchies": return Bool(SaveHierarchy(a, false));
                case "DeleteHierarchies": return Bool(DeleteHierarchy(a));
                case "UpdateParentHIdHierarchies": return Bool(MoveHierarchy(a));
                case "SetDbCSVData": return SetDbCSVData(a);
                case "DropAddressHierarchy": return Bool(DropAddressHierarchy(a));

                case "CheckDuplicateAddressBooks":
                    return Bool(data.AddressBooks.Any(b => b.AddressBookCode == a.S("AddressBookCode") && (!a.Has("AddressBookID") || b.AddressBookID != a.I("AddressBookID"))));
                case "InsertAddressBooks": return Bool(SaveAddressBook(a, true));
                case "UpdateAddressBooks": return Bool(SaveAddressBook(a, false));
                case "DeleteAddressBooks": return Bool(DeleteAddressBook(a.I("AddressBookID")));
                case "DeleteAddressCustomItemValue": return Bool(DeleteCustomItemValue(a));
                case "SetEnableAddressBooks": return Bool(SetEnable(data.AddressBooks.FirstOrDefault(b => b.AddressBookID == a.I("AddressBookID")), a));
                case "UpdateAddressBookUsers": return Bool(CommitAddressBookUsers(a.I("AddressBookID")));
                case "UpdateTempAddressBookUsers": return Bool(UpdateTempUsers(a));

                case "InsertAddressBookGroups": return Bool(SaveGroup(a, true));
                case "UpdateAddressBookGroups": return Bool(SaveGroup(a, false));
                case "DeleteAddressBookGroups": return Bool(DeleteGroup(a.G("groupId")));
                case "UpdateAddressBookGroupUsers": return Bool(CommitGroupUsers(a.G("groupId")));
                case "ImportAddressBookGroup": return ImportGroups(a);
                case "ExportAddressBookGroup": return ExportGroups(a.S("groupName"));
                case "ImportAddressBookGroupUsers": return ImportGroupUsers(a);
                case "ExportAddressBookGroupUsers": return ExportGroupUsers(a.S("groupName"));

                case "InsertUsers": return Bool(SaveUser(a, true));
                case "UpdateUsers": return Bool(SaveUser(a, false));
                case "DeleteUsers": return Bool(DeleteUser(a.S("userId")));
                case "UsersPasswordReset": return Bool(ResetPassword(a));
                case "UsersSetEnable": return Bool(SetEnable(data.User(a.S("userId")), a));

                case "InsertCustomersConfig": return Bool(SaveCustomersConfig(a, true));
                case "UpdateCustomersConfig": return Bool(SaveCustomersConfig(a, false));
                default: return null;
            }
        }

        #region addresses and hierarchies

        /// <summary>
        /// The address book a call works on: AddressBookID when given (the Ex operations), else the
        /// parent hierarchy's, else the default address book.
        /// </summary>
        private int BookOf(Args a, Guid parent)
        {
            if (a.Has("AddressBookID")) return data.BookIdOrDefault(a.I("AddressBookID"));
            Hierarchies h = data.Hierarchies.FirstOrDefault(x => x.HierarchyId == parent);
            return h?.AddressBookID ?? data.DefaultBookId;
        }

        private bool SaveAddress(Args a, bool isNew)
        {
            Guid parent = a.G("ParentHierarchyId");
            int book = BookOf(a, parent);
            if (!data.BookExists(book) || !data.ParentExists(book, parent)) return false;
            Addresses row;
            if (isNew)
            {
                if (string.IsNullOrEmpty(a.S("Address"))
                    || data.Addresses.Any(x => x.AddressBookID == book && x.ParentHierarchyId == parent && x.Address == a.S("Address")))
                {
                    return false;
                }
                row = new Addresses { AddressId = Guid.NewGuid(), ParentHierarchyId = parent, AddressBookID = book };
                StandInData.Stamp(row, true);
                data.Addresses.Add(row);
            }
            else
            {
                row = data.Addresses.FirstOrDefault(x => x.AddressBookID == book && x.AddressId == a.G("AddressId"));
                if (row == null) return false;
            }
            Copy(row, a, "AddressId", "ParentHierarchyId", "AddressBookID");
            StandInData.Stamp(row, false);
            return true;
        }

        private bool DeleteAddress(Args a) =>
            data.Addresses.RemoveAll(x => x.AddressBookID == BookOf(a, a.G("ParentHierarchyId")) && x.AddressId == a.G("AddressId")) > 0;

        private bool MoveAddress(Args a)
        {
            int book = BookOf(a, a.G("ParentHierarchyId"));
            Addresses row = data.Addresses.FirstOrDefault(x => x.AddressBookID == book && x.AddressId == a.G("AddressId"));
            Guid target = a.G("UpdateParentHId");
            if (row == null || !data.ParentExists(book, target)) return false;
            row.ParentHierarchyId = target;
            StandInData.Stamp(row, false);
            return true;
        }

        private bool SaveHierarchy(Args a, bool isNew)
        {
            Guid parent = a.G("ParentHierarchyId");
            int book = BookOf(a, parent);
            if (!data.BookExists(book) || !data.ParentExists(book, parent) || string.IsNullOrEmpty(a.S("DisplayName"))) return false;
            Hierarchies row = isNew ? new Hierarchies { HierarchyId = Guid.NewGuid(), ParentHierarchyId = parent, AddressBookID = book }
                : data.Hierarchy(book, a.G("HierarchyId"));
            if (row == null
                || data.Hierarchies.Any(h => h != row && h.AddressBookID == book && h.ParentHierarchyId == row.ParentHierarchyId && h.DisplayName == a.S("DisplayName")))
            {
                return false;
            }
            if (isNew)
            {
                StandInData.Stamp(row, true);
                data.Hierarchies.Add(row);
            }
            Copy(row, a, "HierarchyId", "ParentHierarchyId", "AddressBookID");
            StandInData.Stamp(row, false);
            return true;
        }

        private bool DeleteHierarchy(Args a)
        {
            Hierarchies row = data.Hierarchy(BookOf(a, a.G("ParentHierarchyId")), a.G("HierarchyId"));
            if (row == null) return false;
            data.RemoveHierarchy(row);
            return true;
        }

        /// <summary>Moves a hierarchy (plain operation: its ID travels as addressId) under UpdateParentHId, never below itself.</summary>
        private bool MoveHierarchy(Args a)
        {
            int book = BookOf(a, a.G("ParentHierarchyId"));
            Hierarchies row = data.Hierarchy(book, a.Has("HierarchyId") ? a.G("HierarchyId") : a.G("addressId"));
            Guid target = a.G("UpdateParentHId");
            if (row == null || !data.ParentExists(book, target) || data.Subtree(row).Any(h => h.HierarchyId == target)) return false;
            row.ParentHierarchyId = target;
            StandInData.Stamp(row, false);
            return true;
        }

        /// <summary>Removes every hierarchy and address of the address book (0: the default one).</summary>
        private bool DropAddressHierarchy(Args a)
        {
            int book = data.BookIdOrDefault(a.I("AddressBookID"));
            if (!data.BookExists(book)) return false;
            data.Hierarchies.RemoveAll(h => h.AddressBookID == book);
            data.Addresses.RemoveAll(x => x.AddressBookID == book);
            return true;
        }

        /// <summary>One row of the address CSV import (006): add, update or remove a hierarchy or an address by its path.</summary>
        private string SetDbCSVData(Args call)
        {
            var csv = new Args(call.E("csv"));
            ErrorCodeValue code = CsvRow(csv, call.B("isServiceExist") && !call.B("isOldVersion"));
            return "<a:ErrorCode>" + code + "</a:ErrorCode><a:isResult>" + Bool(code == ErrorCodeValue.Success) + "</a:isResult>";
        }

        private ErrorCodeValue CsvRow(Args csv, bool byCode)
        {
            string op = csv.S("Operator"), kind = csv.S("ClassObject");
            if (op != "add" && op != "update" && op != "remove") return ErrorCodeValue.ErrorOperatorUnknown;
            if (kind != "hierarchy" && kind != "address") return ErrorCodeValue.ErrorObjectUnknown;
            int book = data.DefaultBookId;
            if (byCode && !string.IsNullOrEmpty(csv.S("AddressBookCode")))
            {
                AddressBooks found = data.AddressBooks.FirstOrDefault(b => b.AddressBookCode == csv.S("AddressBookCode"));
                if (found == null) return ErrorCodeValue.NoDataAddressBook;
                book = found.AddressBookID;
            }
            if (!data.BookExists(book)) return ErrorCodeValue.NoDataAddressBook;
            if (!int.TryParse(string.IsNullOrEmpty(csv.S("Priority")) ? "0" : csv.S("Priority"), out int priority)) return ErrorCodeValue.ErrorPriority;
            if (!short.TryParse(string.IsNullOrEmpty(csv.S("AddressType")) ? "0" : csv.S("AddressType"), out short addressType) || addressType < 0)
            {
                return ErrorCodeValue.ErrorAddressType;
            }
            Guid? parent = data.ResolvePath(book, csv.S("ParentHierarchyPath"));
            if (parent == null) return ErrorCodeValue.NoDataParentHierarchy;
            Guid? target = parent;
            if (op == "update")
            {
                target = data.ResolvePath(book, csv.S("UpdateParentHierarchyPath"));
                if (target == null) return ErrorCodeValue.NoDataUpdateParentHierarchy;
            }

            if (kind == "hierarchy")
            {
                Hierarchies row = data.Hierarchies.FirstOrDefault(h => h.AddressBookID == book && h.ParentHierarchyId == parent && h.DisplayName == csv.S("DisplayName"));
                string newName = op == "update" ? csv.S("UpdateDisplayName") : csv.S("DisplayName");
                if (op != "add" && row == null) return ErrorCodeValue.NoDataHierarchy;
                if (op == "add" && row != null) return ErrorCodeValue.ErrorHierarchyExistence;
                if (op == "remove")
                {
                    data.RemoveHierarchy(row);
                    return ErrorCodeValue.Success;
                }
                if (data.Hierarchies.Any(h => h != row && h.AddressBookID == book && h.ParentHierarchyId == target && h.DisplayName == newName))
                {
                    return ErrorCodeValue.ErrorHierarchyExistence;
                }
                if (row == null)
                {
                    row = new Hierarchies { HierarchyId = Guid.NewGuid(), AddressBookID = book };
                    StandInData.Stamp(row, true);
                    data.Hierarchies.Add(row);
                }
                else if (data.Subtree(row).Any(h => h.HierarchyId == target))
                {
                    return ErrorCodeValue.ErrorUpdateParentHierarchy;
                }
                row.ParentHierarchyId = target.Value;
                row.DisplayName = newName;
                row.Description = csv.S("Description");
                row.Priority = priority;
                StandInData.Stamp(row, false);
                return ErrorCodeValue.Success;
            }

            Addresses address = data.Addresses.FirstOrDefault(x => x.AddressBookID == book && x.ParentHierarchyId == parent && x.Address == csv.S("Address"));
            string newAddress = op == "update" ? csv.S("UpdateAddress") : csv.S("Address");
            if (op != "add" && address == null) return ErrorCodeValue.NoDataAddress;
            if (op == "add" && address != null) return ErrorCodeValue.ErrorAddressExistence;
            if (op == "remove")
            {
                data.Addresses.Remove(address);
                return ErrorCodeValue.Success;
            }
            if (data.Addresses.Any(x => x != address && x.AddressBookID == book && x.ParentHierarchyId == target && x.Address == newAddress))
            {
                return ErrorCodeValue.ErrorAddressExistence;
            }
            if (address == null)
            {
                address = new Addresses { AddressId = Guid.NewGuid(), AddressBookID = book };
                StandInData.Stamp(address, true);
                data.Addresses.Add(address);
            }
            address.ParentHierarchyId = target.Value;
            address.Address = newAddress;
            address.DisplayName = csv.S("DisplayName");
            address.DisplayName_kana = csv.S("DisplayNameKana");
            address.sn = csv.S("Sn");
            address.givenName = csv.S("GivenName");
            address.sn_kana = csv.S("SnKana");
            address.given_kana = csv.S("GivenNameKana");
            address.mailNickname = csv.S("MailNickname");
            address.Title = csv.S("Title");
            address.department = csv.S("Department");
            address.company = csv.S("Company");
            address.physicalDeliveryOfficeName = csv.S("PhysicalDeliveryOfficeName");
            address.l = csv.S("L");
            address.telephoneNumber = csv.S("TelephoneNumber");
            address.Priority = priority;
            address.AddressType = addressType;
            if (byCode)
            {
                Copy(address, csv, typeof(Addresses).GetProperties().Select(p => p.Name).Where(n => !n.StartsWith("UserItem")).ToArray());
            }
            StandInData.Stamp(address, false);
            return ErrorCodeValue.Success;
        }

        #endregion

        #region address books

        private bool SaveAddressBook(Args a, bool isNew)
        {
            string code = a.S("addressBookCode");
            AddressBooks row = isNew ? new AddressBooks { AddressBookID = data.AddressBooks.Select(b => b.AddressBookID).DefaultIfEmpty(0).Max() + 1 }
                : data.AddressBooks.FirstOrDefault(b => b.AddressBookID == a.I("addressBookID"));
            if (row == null || string.IsNullOrEmpty(code) || data.AddressBooks.Any(b => b != row && b.AddressBookCode == code)) return false;
            if (isNew)
            {
                StandInData.Stamp(row, true);
                data.AddressBooks.Add(row);
            }
            Copy(row, a, "AddressBookID");
            StandInData.Stamp(row, false);
            // The group list (V423) and the user list (older versions) are sent in full.
            if (a.Has("groupList"))
            {
                data.AddressBookGroupBookIds.RemoveAll(g => g.AddressBookID == row.AddressBookID);
                foreach (XElement pair in a.Items("groupList"))
                {
                    var entry = new Args(pair);
                    if (data.AddressBookGroups.Any(g => g.GroupId == entry.G("key")))
                    {
                        data.AddressBookGroupBookIds.Add(new AddressBookGroupBookIds { GroupId = entry.G("key"), AddressBookID = row.AddressBookID, Enabled = entry.B("value") });
                    }
                }
            }
            if (a.Has("addressBookUsers"))
            {
                data.AddressBookUsers.RemoveAll(u => u.AddressBookID == row.AddressBookID);
                data.AddressBookUsers.AddRange(a.Items("addressBookUsers").Select(u => u.Value).Distinct()
                    .Select(u => new AddressBookUsers { AddressBookID = row.AddressBookID, UserId = u }));
            }
            return true;
        }

        private bool DeleteAddressBook(int id)
        {
            if (data.AddressBooks.RemoveAll(b => b.AddressBookID == id) == 0) return false;
            data.Hierarchies.RemoveAll(h => h.AddressBookID == id);
            data.Addresses.RemoveAll(x => x.AddressBookID == id);
            data.AddressBookGroupBookIds.RemoveAll(g => g.AddressBookID == id);
            data.AddressBookUsers.RemoveAll(u => u.AddressBookID == id);
            return true;
        }

        /// <summary>Clears one custom item column (UserItem01..UserItem15) in every address of the book.</summary>
        private bool DeleteCustomItemValue(Args a)
        {
            int book = a.I("AddressBookID");
            PropertyInfo column = Regex.IsMatch(a.S("customItemColumnName") ?? "", "^UserItem(0[1-9]|1[0-5])$", RegexOptions.IgnoreCase)
                ? typeof(Addresses).GetProperty(a.S("customItemColumnName"), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase) : null;
            if (column == null || !data.AddressBooks.Any(b => b.AddressBookID == book)) return false;
            foreach (Addresses row in data.Addresses.Where(x => x.AddressBookID == book))
            {
                column.SetValue(row, null);
                StandInData.Stamp(row, false);
            }
            return true;
        }

        /// <summary>Sets Enabled of an address book or a user.</summary>
        private static bool SetEnable(object row, Args a)
        {
            if (row == null) return false;
            row.GetType().GetProperty("Enabled").SetValue(row, a.B("enabled"));
            StandInData.Stamp(row, false);
            return true;
        }

        /// <summary>Stages users for a group / address book (isRenew starts the list afresh).</summary>
        private bool UpdateTempUsers(Args a)
        {
            var key = Tuple.Create(a.G("groupId"), a.I("AddressBookID"));
            if (a.B("isRenew") || !data.TempUsers.ContainsKey(key)) data.TempUsers[key] = new List<string>();
            data.TempUsers[key].AddRange(a.Items("groupUsers").Select(u => u.Value).Where(u => !data.TempUsers[key].Contains(u)));
            return true;
        }

        /// <summary>The staged users of the address book become its users.</summary>
        private bool CommitAddressBookUsers(int book)
        {
            if (!data.AddressBooks.Any(b => b.AddressBookID == book)) return false;
            var staged = data.TempUsers.Where(t => t.Key.Item2 == book).ToList();
            data.AddressBookUsers.RemoveAll(u => u.AddressBookID == book);
            data.AddressBookUsers.AddRange(staged.SelectMany(t => t.Value).Distinct().Select(u => new AddressBookUsers { AddressBookID = book, UserId = u }));
            staged.ForEach(t => data.TempUsers.Remove(t.Key));
            return true;
        }

        #endregion

        #region groups

        private bool SaveGroup(Args a, bool isNew)
        {
            string name = a.S("groupName");
            AddressBookGroups row = isNew ? new AddressBookGroups { GroupId = Guid.NewGuid() } : data.AddressBookGroups.FirstOrDefault(g => g.GroupId == a.G("groupId"));
            if (row == null || string.IsNullOrEmpty(name) || data.AddressBookGroups.Any(g => g != row && g.GroupName == name)) return false;
            if (isNew)
            {
                StandInData.Stamp(row, true);
                data.AddressBookGroups.Add(row);
            }
            row.GroupName = name;
            row.IsExclusion = a.B("isExclusion");
            StandInData.Stamp(row, false);
            data.AddressBookGroupBookIds.RemoveAll(g => g.GroupId == row.GroupId);
            foreach (XElement pair in a.Items("bookList"))
            {
                var entry = new Args(pair);
                if (data.AddressBooks.Any(b => b.AddressBookID == entry.I("key")))
                {
                    data.AddressBookGroupBookIds.Add(new AddressBookGroupBookIds { GroupId = row.GroupId, AddressBookID = entry.I("key"), Enabled = entry.B("value") });
                }
            }
            return true;
        }

        private bool DeleteGroup(Guid groupId)
        {
            if (!data.AddressBookGroups.Any(g => g.GroupId == groupId)) return false;
            data.RemoveGroup(groupId);
            return true;
        }

        /// <summary>The staged users of the group become its members.</summary>
        private bool CommitGroupUsers(Guid groupId)
        {
            if (!data.AddressBookGroups.Any(g => g.GroupId == groupId)) return false;
            var staged = data.TempUsers.Where(t => t.Key.Item1 == groupId).ToList();
            data.AddressBookGroupUsers.RemoveAll(u => u.GroupId == groupId);
            data.AddressBookGroupUsers.AddRange(staged.SelectMany(t => t.Value).Distinct().Select(u => new AddressBookGroupUsers { GroupId = groupId, UserId = u }));
            staged.ForEach(t => data.TempUsers.Remove(t.Key));
            return true;
        }

        /// <summary>"1"/"true" or "0"/"false" (empty: the default); null for anything else.</summary>
        private static bool? Flag(string text, bool empty)
        {
            if (string.IsNullOrEmpty(text)) return empty;
            if (text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase)) return true;
            if (text == "0" || text.Equals("false", StringComparison.OrdinalIgnoreCase)) return false;
            return null;
        }

        private static string Results(IEnumerable<Tuple<int, ErrorCodeValue>> results) =>
            string.Concat(results.Select(r => "<a:ResultInfoCSVGroup><a:ErrorCode>" + r.Item2 + "</a:ErrorCode><a:isResult>" + Bool(r.Item2 == ErrorCodeValue.Success)
                + "</a:isResult><a:Index>" + r.Item1 + "</a:Index></a:ResultInfoCSVGroup>"));

        /// <summary>
        /// The group CSV (003), one result per row. ClassObject "group" adds, updates (renames,
        /// UpdateGroupName) or removes a group; "addressbook" adds, updates (Enabled) or removes one
        /// of its address books (AddressBookCode).
        /// </summary>
        private string ImportGroups(Args a) =>
            Results(a.Items("groupRecord").Select(e => new Args(e)).Select(r => Tuple.Create(r.I("Index"), GroupRow(r))).ToList());

        private ErrorCodeValue GroupRow(Args r)
        {
            string op = (r.S("Operator") ?? "").ToLowerInvariant(), kind = (r.S("ClassObject") ?? "").ToLowerInvariant(), name = r.S("GroupName");
            if (op != "add" && op != "update" && op != "remove") return ErrorCodeValue.ErrorOperatorUnknown;
            if (kind != "group" && kind != "addressbook") return ErrorCodeValue.ErrorObjectUnknown;
            if (string.IsNullOrEmpty(name)) return ErrorCodeValue.ErrorAddressBookGroupsNameEmpty;
            if (name.Length > 100) return ErrorCodeValue.ErrorAddressBookGroupsNameLength;
            AddressBookGroups group = data.Group(name);
            if (kind == "group")
            {
                bool? exclusion = Flag(r.S("Exclusion"), group?.IsExclusion ?? false);
                if (op == "add" && group != null) return ErrorCodeValue.ErrorAddressBookGroupsExistence;
                if (op != "add" && group == null) return ErrorCodeValue.NoDataAddressBookGroups;
                if (op == "remove")
                {
                    data.RemoveGroup(group.GroupId);
                    return ErrorCodeValue.Success;
                }
                if (exclusion == null) return ErrorCodeValue.ErrorExclusionUnknown;
                if (op == "update")
                {
                    string newName = r.S("UpdateGroupName");
                    if (string.IsNullOrEmpty(newName)) return ErrorCodeValue.ErrorAddressBookGroupsUpdateNameEmpty;
                    if (newName.Length > 100) return ErrorCodeValue.ErrorAddressBookGroupsUpdateNameLength;
                    if (data.AddressBookGroups.Any(g => g != group && g.GroupName == newName)) return ErrorCodeValue.ErrorAddressBookGroupsUpdateNameExistence;
                    name = newName;
                }
                else
                {
                    group = new AddressBookGroups { GroupId = Guid.NewGuid() };
                    StandInData.Stamp(group, true);
                    data.AddressBookGroups.Add(group);
                }
                group.GroupName = name;
                group.IsExclusion = exclusion.Value;
                StandInData.Stamp(group, false);
                return ErrorCodeValue.Success;
            }

            if (group == null) return ErrorCodeValue.NoDataAddressBookGroups;
            if (string.IsNullOrEmpty(r.S("AddressBookCode"))) return ErrorCodeValue.ErrorAddressBookCodeEmpty;
            AddressBooks book = data.AddressBooks.FirstOrDefault(b => b.AddressBookCode == r.S("AddressBookCode"));
            if (book == null) return ErrorCodeValue.NoDataAddressBook;
            AddressBookGroupBookIds link = data.AddressBookGroupBookIds.FirstOrDefault(g => g.GroupId == group.GroupId && g.AddressBookID == book.AddressBookID);
            bool? enabled = Flag(r.S("Enabled"), link?.Enabled ?? true);
            if (op == "add" && link != null) return ErrorCodeValue.ErrorAddressBookGroupBookIdsExistence;
            if (op != "add" && link == null) return ErrorCodeValue.NoDataAddressBook;
            if (op == "remove")
            {
                data.AddressBookGroupBookIds.Remove(link);
                return ErrorCodeValue.Success;
            }
            if (enabled == null) return ErrorCodeValue.ErrorEnabledUnknown;
            if (link == null)
            {
                link = new AddressBookGroupBookIds { GroupId = group.GroupId, AddressBookID = book.AddressBookID };
                data.AddressBookGroupBookIds.Add(link);
            }
            link.Enabled = enabled.Value;
            return ErrorCodeValue.Success;
        }

        /// <summary>Each group (or the one named) as an update row, followed by a row per address book.</summary>
        private string ExportGroups(string groupName)
        {
            var rows = new StringBuilder();
            foreach (AddressBookGroups g in data.AddressBookGroups.Where(g => string.IsNullOrEmpty(groupName) || g.GroupName == groupName))
            {
                rows.Append(GroupRecord("group", g.GroupName, g.IsExclusion ? "1" : "0", g.GroupName, "", ""));
                foreach (AddressBookGroupBookIds link in data.AddressBookGroupBookIds.Where(l => l.GroupId == g.GroupId))
                {
                    string code = data.AddressBooks.FirstOrDefault(b => b.AddressBookID == link.AddressBookID)?.AddressBookCode;
                    rows.Append(GroupRecord("addressbook", g.GroupName, "", "", code, link.Enabled ? "1" : "0"));
                }
            }
            return rows.ToString();
        }

        private static string GroupRecord(string kind, string name, string exclusion, string updateName, string code, string enabled) =>
            "<a:CSVGroupRecord><a:AddressBookCode>" + SecurityElement.Escape(code) + "</a:AddressBookCode><a:ClassObject>" + kind
            + "</a:ClassObject><a:Enabled>" + enabled + "</a:Enabled><a:Exclusion>" + exclusion + "</a:Exclusion><a:GroupName>"
            + SecurityElement.Escape(name) + "</a:GroupName><a:Index>0</a:Index><a:Operator>update</a:Operator><a:UpdateGroupName>"
            + SecurityElement.Escape(updateName) + "</a:UpdateGroupName></a:CSVGroupRecord>";

        /// <summary>The group user CSV (003): add or remove a member (a mail address) of a group.</summary>
        private string ImportGroupUsers(Args a) =>
            Results(a.Items("groupUserRecord").Select(e => new Args(e)).Select(r => Tuple.Create(r.I("Index"), GroupUserRow(r))).ToList());

        private ErrorCodeValue GroupUserRow(Args r)
        {
            string op = (r.S("Operator") ?? "").ToLowerInvariant(), name = r.S("GroupName"), user = r.S("UserId");
            if (op != "add" && op != "remove") return ErrorCodeValue.ErrorOperatorUnknown;
            if (string.IsNullOrEmpty(name)) return ErrorCodeValue.ErrorAddressBookGroupsNameEmpty;
            AddressBookGroups group = data.Group(name);
            if (group == null) return ErrorCodeValue.NoDataAddressBookGroups;
            if (string.IsNullOrEmpty(user)) return ErrorCodeValue.ErrorUserIdEmpty;
            if (user.Length > 300) return ErrorCodeValue.ErrorUserIdLength;
            if (!Regex.IsMatch(user, "^[^@]+@[a-zA-Z0-9.\\-_]+$")) return ErrorCodeValue.ErrorUserIdFormat;
            AddressBookGroupUsers member = data.AddressBookGroupUsers.FirstOrDefault(u => u.GroupId == group.GroupId && u.UserId == user);
            if (op == "add")
            {
                if (member != null) return ErrorCodeValue.ErrorAddressBookGroupUsersExistence;
                data.AddressBookGroupUsers.Add(new AddressBookGroupUsers { GroupId = group.GroupId, UserId = user });
                return ErrorCodeValue.Success;
            }
            if (member == null) return ErrorCodeValue.NoDataAddressBookGroupUsers;
            data.AddressBookGroupUsers.Remove(member);
            return ErrorCodeValue.Success;
        }

        private string ExportGroupUsers(string groupName) =>
            string.Concat(from g in data.AddressBookGroups
                          where string.IsNullOrEmpty(groupName) || g.GroupName == groupName
                          from u in data.AddressBookGroupUsers
                          where u.GroupId == g.GroupId
                          select "<a:CSVGroupUserRecord><a:GroupName>" + SecurityElement.Escape(g.GroupName) + "</a:GroupName><a:Index>0</a:Index>"
                              + "<a:Operator>add</a:Operator><a:UserId>" + SecurityElement.Escape(u.UserId) + "</a:UserId></a:CSVGroupUserRecord>");

        #endregion

        #region users and customers config

        /// <summary>Users (SV and V422): the passwords come as the client's SHA1 / SHA256 Base64 hashes.</summary>
        private bool SaveUser(Args a, bool isNew)
        {
            string id = a.S("userId");
            Users row = data.User(id);
            if (string.IsNullOrEmpty(id) || (row != null) == isNew) return false;
            if (isNew)
            {
                row = new Users { UserId = id };
                StandInData.Stamp(row, true);
                data.Users.Add(row);
            }
            Copy(row, a, "UserId");
            StandInData.Stamp(row, false);
            return true;
        }

        private bool DeleteUser(string id)
        {
            Users row = data.User(id);
            if (row == null) return false;
            data.Users.Remove(row);
            data.AddressBookUsers.RemoveAll(u => u.UserId == row.UserId);
            return true;
        }

        private bool ResetPassword(Args a)
        {
            Users row = data.User(a.S("userId"));
            if (row == null) return false;
            row.Password = a.S("password");
            row.PasswordSha2 = a.S("passwordSha2");
            StandInData.Stamp(row, false);
            return true;
        }

        /// <summary>Insert fails when the configuration exists already, update when it doesn't yet.</summary>
        private bool SaveCustomersConfig(Args a, bool isNew)
        {
            if ((data.CustomersConfig == null) != isNew) return false;
            data.CustomersConfig = new CustomersConfig { CookieExpires = a.I("cookieExpires"), IsDisplayCopy = a.B("isDisplayCopy"), PageSize = a.I("pageSize") };
            return true;
        }

        #endregion
    }
}
