// Stand-in for the online address-book service (not the real service): its data, held in memory
// and loaded at every start from seed.xml (built into the exe as a resource). The rows are the client's own entity classes (009), so
// the OData feeds always carry the members the client reads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using DrameVia.HABDataServiceReference;
using DrameVia.OnlineManagementServiceReference;

namespace HABStandIn
{
    /// <summary>
    /// 顧客設定（InsertCustomersConfig / UpdateCustomersConfig で書き込まれる値）
    /// </summary>
    public class CustomersConfig
    {
        public int CookieExpires { get; set; }
        public bool IsDisplayCopy { get; set; }
        public int PageSize { get; set; }
    }

    /// <summary>
    /// The stand-in's tables. Every write of the SOAP service changes them; the OData feeds read them.
    /// </summary>
    public class StandInData
    {
        public static readonly Guid CustomerId = new Guid("00000000-0000-0000-0000-0000000000c1");

        public List<AddressBooks> AddressBooks = new List<AddressBooks>();
        public List<AddressBookUsers> AddressBookUsers = new List<AddressBookUsers>();
        public List<Hierarchies> Hierarchies = new List<Hierarchies>();
        public List<Addresses> Addresses = new List<Addresses>();
        public List<AddressBookGroups> AddressBookGroups = new List<AddressBookGroups>();
        public List<AddressBookGroupBookIds> AddressBookGroupBookIds = new List<AddressBookGroupBookIds>();
        public List<AddressBookGroupUsers> AddressBookGroupUsers = new List<AddressBookGroupUsers>();
        public List<Users> Users = new List<Users>();
        public List<Services> Services = new List<Services>();
        public List<FederationAuthenticationWithoutSaml> FederationAuthenticationWithoutSaml = new List<FederationAuthenticationWithoutSaml>();
        public CustomersConfig CustomersConfig;
        /// <summary>UpdateTempAddressBookUsers の一時登録（キー：グループID/アドレス帳ID）</summary>
        public Dictionary<Tuple<Guid, int>, List<string>> TempUsers = new Dictionary<Tuple<Guid, int>, List<string>>();

        /// <summary>
        /// Reads the seed: each element names a table (the entity class), its attributes the members.
        /// Dates left out are set to the load time.
        /// </summary>
        public static StandInData Load(string path = null)
        {
            var data = new StandInData();
            XDocument seed;
            using (Stream stream = path == null ? typeof(StandInData).Assembly.GetManifestResourceStream("seed.xml") : File.OpenRead(path))
            {
                seed = XDocument.Load(stream);
            }
            foreach (XElement row in seed.Root.Elements())
            {
                FieldInfo table = typeof(StandInData).GetField(row.Name.LocalName);
                if (table == null)
                {
                    throw new InvalidDataException("seed: unknown table " + row.Name.LocalName);
                }
                Type type = table.FieldType.GetGenericArguments()[0];
                object item = Activator.CreateInstance(type);
                Stamp(item, true);
                foreach (XAttribute a in row.Attributes())
                {
                    PropertyInfo prop = type.GetProperty(a.Name.LocalName);
                    prop.SetValue(item, Parse(prop.PropertyType, a.Value));
                }
                ((IList)table.GetValue(data)).Add(item);
            }
            return data;
        }

        /// <summary>Sets CustomerId, CreatedDate (when new) and LastModified where the row has them.</summary>
        public static void Stamp(object item, bool created)
        {
            Type type = item.GetType();
            type.GetProperty("LastModified")?.SetValue(item, DateTime.Now);
            if (created)
            {
                type.GetProperty("CreatedDate")?.SetValue(item, DateTime.Now);
                type.GetProperty("CustomerId")?.SetValue(item, CustomerId);
            }
        }

        /// <summary>Text to a member value (invariant culture; "1"/"0" also read as booleans).</summary>
        public static object Parse(Type type, string text)
        {
            if (type == typeof(string)) return text;
            if (type == typeof(Guid)) return string.IsNullOrEmpty(text) ? Guid.Empty : new Guid(text);
            if (type == typeof(bool)) return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
            if (type == typeof(DateTime)) return DateTime.Parse(text, CultureInfo.InvariantCulture);
            return Convert.ChangeType(string.IsNullOrEmpty(text) ? "0" : text, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The address book that calls without an address book (the plain and legacy operations, an
        /// empty AddressBookCode, AddressBookID 0) work on: the one with the lowest ID.
        /// </summary>
        public int DefaultBookId => AddressBooks.Count == 0 ? 0 : AddressBooks.Min(b => b.AddressBookID);

        public int BookIdOrDefault(int id) => id == 0 ? DefaultBookId : id;

        public bool BookExists(int id) => AddressBooks.Any(b => b.AddressBookID == id) || (id == 0 && AddressBooks.Count == 0);

        public Hierarchies Hierarchy(int book, Guid id) =>
            Hierarchies.FirstOrDefault(h => h.AddressBookID == book && h.HierarchyId == id);

        /// <summary>A parent is the top (Guid.Empty) or a hierarchy of the same address book.</summary>
        public bool ParentExists(int book, Guid parent) => parent == Guid.Empty || Hierarchy(book, parent) != null;

        /// <summary>
        /// Resolves a CSV path such as "本社\営業部" (names joined by backslashes, "" for the top) to the
        /// hierarchy ID, or null when a step is missing.
        /// </summary>
        public Guid? ResolvePath(int book, string path)
        {
            Guid current = Guid.Empty;
            if (string.IsNullOrEmpty(path)) return current;
            foreach (string name in path.Split('\\'))
            {
                Hierarchies step = Hierarchies.FirstOrDefault(h => h.AddressBookID == book && h.ParentHierarchyId == current && h.DisplayName == name);
                if (step == null) return null;
                current = step.HierarchyId;
            }
            return current;
        }

        /// <summary>The hierarchy and every hierarchy below it.</summary>
        public List<Hierarchies> Subtree(Hierarchies top)
        {
            var result = new List<Hierarchies> { top };
            for (int i = 0; i < result.Count; i++)
            {
                result.AddRange(Hierarchies.Where(h => h.AddressBookID == top.AddressBookID && h.ParentHierarchyId == result[i].HierarchyId));
            }
            return result;
        }

        /// <summary>Removes a hierarchy with everything below it, addresses included.</summary>
        public void RemoveHierarchy(Hierarchies top)
        {
            var ids = new HashSet<Guid>(Subtree(top).Select(h => h.HierarchyId));
            Hierarchies.RemoveAll(h => h.AddressBookID == top.AddressBookID && ids.Contains(h.HierarchyId));
            Addresses.RemoveAll(a => a.AddressBookID == top.AddressBookID && ids.Contains(a.ParentHierarchyId));
        }

        public AddressBookGroups Group(string name) => AddressBookGroups.FirstOrDefault(g => g.GroupName == name);

        public void RemoveGroup(Guid groupId)
        {
            AddressBookGroups.RemoveAll(g => g.GroupId == groupId);
            AddressBookGroupBookIds.RemoveAll(g => g.GroupId == groupId);
            AddressBookGroupUsers.RemoveAll(g => g.GroupId == groupId);
        }

        public Users User(string userId) =>
            Users.FirstOrDefault(u => string.Equals(u.UserId, userId, StringComparison.OrdinalIgnoreCase));
    }
}
