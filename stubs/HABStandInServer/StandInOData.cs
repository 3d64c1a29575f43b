// Stand-in for the online address-book service (not the real service): the OData service
// operations of HABDataService.svc and OnlineManagementService.svc, answered as Atom feeds that
// System.Data.Services.Client materializes into the client's entity classes (009). Honours the
// operation parameters and $filter (eq/ne joined by and), $orderby, $skip, $top and /$count.
using System;
using System.Collections.Generic;
using System.Data.Services.Common;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace HABStandIn
{
    internal class StandInOData
    {
        private static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";
        private static readonly XNamespace D = "http://schemas.microsoft.com/ado/2007/08/dataservices";
        private static readonly XNamespace M = "http://schemas.microsoft.com/ado/2007/08/dataservices/metadata";

        private readonly StandInData data;

        public StandInOData(StandInData data)
        {
            this.data = data;
        }

        public void Handle(HttpListenerContext context)
        {
            string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimEnd('/');
            bool count = path.EndsWith("/$count");
            if (count)
            {
                path = path.Substring(0, path.Length - "/$count".Length);
            }
            int slash = path.LastIndexOf('/');
            // GetUsersV422() or, for a key lookup the client makes of Where(key == value), GetAllUsersV422('user1')
            Match segment = Regex.Match(path.Substring(slash + 1), @"^(\w+)(?:\((.*)\))?$");
            string op = segment.Groups[1].Value;
            var query = ParseQuery(context.Request.Url.Query);

            IEnumerable<object> rows = Operation(op, query);
            if (rows == null)
            {
                // Only the message text matches a WCF Data Services host, which returns this 404
                // inside an XML error document; this stub sends it as plain text.
                StandInServer.Reply(context, 404, "text/plain", "Resource not found for the segment '" + op + "'.");
                return;
            }
            rows = Apply(ByKey(rows, segment.Groups[2].Value), query);
            if (count)
            {
                context.Response.Headers.Add("DataServiceVersion", "2.0;");
                StandInServer.Reply(context, 200, "text/plain;charset=utf-8", rows.Count().ToString(CultureInfo.InvariantCulture));
                return;
            }
            string serviceRoot = context.Request.Url.GetLeftPart(UriPartial.Authority) + path.Substring(0, slash);
            context.Response.Headers.Add("DataServiceVersion", "1.0;");
            StandInServer.Reply(context, 200, "application/atom+xml;charset=utf-8", Feed(serviceRoot, op, rows).ToString());
        }

        /// <summary>The rows an operation returns for its parameters; null for an unknown operation.</summary>
        private IEnumerable<object> Operation(string op, Dictionary<string, string> q)
        {
            string Text(string name) => q.TryGetValue(name, out string v) ? Literal(v) : null;
            int Int(string name) => int.Parse(Text(name) ?? "0", CultureInfo.InvariantCulture);
            bool book = q.ContainsKey("AddressBookID");
            int bookId = data.BookIdOrDefault(Int("AddressBookID"));

            switch (op)
            {
                // HABDataService.svc
                case "GetAddressBooksV422": return data.AddressBooks.OrderByDescending(b => b.Priority).ThenBy(b => b.AddressBookID);
                case "GetAddressBookUsersSV": return data.AddressBookUsers.Where(u => u.AddressBookID == Int("addressBookID"));
                case "GetAddressBookGroupsV431": return data.AddressBookGroups;
                case "GetAddressBookGroupsByNameV431": return data.AddressBookGroups.Where(g => g.GroupName == Text("groupName"));
                case "GetAddressBookGroupUsers": return data.AddressBookGroupUsers.Where(u => u.GroupId == new Guid(Text("groupId")));
                case "GetAddressBookGroupUsersByName":
                    return data.AddressBookGroupUsers.Where(u => data.AddressBookGroups.Any(g => g.GroupId == u.GroupId && g.GroupName == Text("groupName")));
                case "GetAddressBookGroupUsersAll": return data.AddressBookGroupUsers;
                case "GetAddressBookGroupBookIds": return data.AddressBookGroupBookIds.Where(b => b.GroupId == new Guid(Text("groupId")));
                case "GetAddressBookGroupBookIdsByBookId": return data.AddressBookGroupBookIds.Where(b => b.AddressBookID == Int("bookId"));
                case "GetAddressBookGroupBookIdsAll": return data.AddressBookGroupBookIds;
                case "GetHABTreeSV": return data.Hierarchies.Where(h => h.AddressBookID == data.DefaultBookId);
                case "GetHABTreeExSV": return data.Hierarchies.Where(h => !book || h.AddressBookID == bookId);
                case "GetAllAddressesSVV443":
                case "GetAllAddressesExSVV443":
                    return data.Addresses.Where(a => op == "GetAllAddressesExSVV443" ? !book || a.AddressBookID == bookId : a.AddressBookID == data.DefaultBookId)
                        .Skip(Int("skip")).Take(q.ContainsKey("take") ? Int("take") : int.MaxValue);
                // OnlineManagementService.svc
                case "GetServicesSV": return data.Services;
                case "GetDomainNameSV": return data.FederationAuthenticationWithoutSaml;
                case "GetUsersV422": return data.Users.Where(u => string.Equals(u.UserId, Text("userId"), StringComparison.OrdinalIgnoreCase));
                case "GetAllUsersV422": return data.Users;
                default: return null;
            }
        }

        private static Dictionary<string, string> ParseQuery(string query)
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string pair in query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string name = Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq));
                result[name] = eq < 0 ? "" : Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
            }
            return result;
        }

        /// <summary>
        /// An OData literal as plain text: 'it''s' -> it's, guid'..' -> the GUID, datetime'..' -> the
        /// date; numbers lose their type suffix.
        /// </summary>
        private static string Literal(string literal)
        {
            Match m = Regex.Match(literal.Trim(), @"^(\w*)'(.*)'$", RegexOptions.Singleline);
            if (m.Success)
            {
                string text = m.Groups[2].Value.Replace("''", "'");
                if (m.Groups[1].Value.Equals("guid", StringComparison.OrdinalIgnoreCase)) return text.ToLowerInvariant();
                if (m.Groups[1].Value.Equals("datetime", StringComparison.OrdinalIgnoreCase)) return Text(DateTime.Parse(text, CultureInfo.InvariantCulture));
                return text;
            }
            return Regex.Replace(literal.Trim(), "^(-?[0-9.]+)[LMDFlmdf]$", "$1");
        }

        /// <summary>A member value as the text Literal() gives for the same value.</summary>
        private static string Text(object value)
        {
            switch (value)
            {
                case null: return "null";
                case bool b: return b ? "true" : "false";
                case DateTime dt: return dt.ToString("yyyy-MM-ddTHH:mm:ss.fffffff", CultureInfo.InvariantCulture);
                case Guid g: return g.ToString();
                case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
                default: return value.ToString();
            }
        }

        private static object Member(object row, string name) => row.GetType().GetProperty(name)?.GetValue(row);

        /// <summary>The rows whose key is the one given: 'user1' (a single key) or Name=value,...</summary>
        private static IEnumerable<object> ByKey(IEnumerable<object> rows, string key)
        {
            foreach (string part in key.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = part.Split(new[] { '=' }, 2);
                rows = rows.Where(r => Text(Member(r, pair.Length == 2 ? pair[0]
                    : r.GetType().GetCustomAttribute<DataServiceKeyAttribute>().KeyNames[0])) == Literal(pair.Last())).ToList();
            }
            return rows;
        }

        /// <summary>$filter, $orderby, $skip and $top, in that order.</summary>
        private static IEnumerable<object> Apply(IEnumerable<object> rows, Dictionary<string, string> q)
        {
            if (q.TryGetValue("$filter", out string filter))
            {
                foreach (string term in Regex.Split(filter, @"\s+and\s+"))
                {
                    Match m = Regex.Match(term.Trim(), @"^\(*\s*(\w+)\s+(eq|ne)\s+(.*?)\s*\)*$", RegexOptions.Singleline);
                    // A WCF Data Services host also accepts gt, ge, lt, le, or, not and functions
                    // in $filter, whereas this stub throws NotSupportedException for any such
                    // term.
                    if (!m.Success) throw new NotSupportedException("$filter term not supported: " + term);
                    string name = m.Groups[1].Value, value = Literal(m.Groups[3].Value);
                    bool equal = m.Groups[2].Value == "eq";
                    rows = rows.Where(r => (Text(Member(r, name)) == value) == equal).ToList();
                }
            }
            if (q.TryGetValue("$orderby", out string orderby))
            {
                IOrderedEnumerable<object> sorted = null;
                foreach (string key in orderby.Split(','))
                {
                    string[] parts = key.Trim().Split(' ');
                    bool desc = parts.Length > 1 && parts[1] == "desc";
                    Func<object, object> select = r => Member(r, parts[0]);
                    var comparer = Comparer<object>.Create((x, y) => x is string sx ? string.CompareOrdinal(sx, (string)y) : Comparer<object>.Default.Compare(x, y));
                    sorted = sorted == null
                        ? (desc ? rows.OrderByDescending(select, comparer) : rows.OrderBy(select, comparer))
                        : (desc ? sorted.ThenByDescending(select, comparer) : sorted.ThenBy(select, comparer));
                }
                rows = sorted;
            }
            if (q.TryGetValue("$skip", out string skip)) rows = rows.Skip(int.Parse(skip));
            if (q.TryGetValue("$top", out string top)) rows = rows.Take(int.Parse(top));
            return rows.ToList();
        }

        private static XElement Feed(string serviceRoot, string op, IEnumerable<object> rows)
        {
            string now = XmlNow();
            return new XElement(Atom + "feed",
                new XAttribute(XNamespace.Xml + "base", serviceRoot + "/"),
                new XAttribute(XNamespace.Xmlns + "d", D.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "m", M.NamespaceName),
                new XElement(Atom + "title", new XAttribute("type", "text"), op),
                new XElement(Atom + "id", serviceRoot + "/" + op),
                new XElement(Atom + "updated", now),
                new XElement(Atom + "link", new XAttribute("rel", "self"), new XAttribute("title", op), new XAttribute("href", op)),
                rows.Select(row => Entry(serviceRoot, row, now)));
        }

        /// <summary>One entry: id and edit link from the class's EntitySet and DataServiceKey, every public member as a property.</summary>
        private static XElement Entry(string serviceRoot, object row, string now)
        {
            Type type = row.GetType();
            string set = type.GetCustomAttribute<EntitySetAttribute>().EntitySet;
            string key = string.Join(",", type.GetCustomAttribute<DataServiceKeyAttribute>().KeyNames.Select(k =>
            {
                object v = Member(row, k);
                string text = v is string s ? "'" + s.Replace("'", "''") + "'" : v is Guid ? "guid'" + v + "'" : Text(v);
                return k + "=" + Uri.EscapeDataString(text);
            }));
            string href = set + "(" + key + ")";
            return new XElement(Atom + "entry",
                new XElement(Atom + "id", serviceRoot + "/" + href),
                new XElement(Atom + "title", new XAttribute("type", "text")),
                new XElement(Atom + "updated", now),
                new XElement(Atom + "author", new XElement(Atom + "name")),
                new XElement(Atom + "link", new XAttribute("rel", "edit"), new XAttribute("title", type.Name), new XAttribute("href", href)),
                new XElement(Atom + "content", new XAttribute("type", "application/xml"),
                    new XElement(M + "properties", type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Select(p => Property(p, p.GetValue(row))))));
        }

        private static XElement Property(PropertyInfo p, object value)
        {
            var element = new XElement(D + p.Name);
            string edm = p.PropertyType == typeof(int) ? "Edm.Int32" : p.PropertyType == typeof(short) ? "Edm.Int16"
                : p.PropertyType == typeof(bool) ? "Edm.Boolean" : p.PropertyType == typeof(DateTime) ? "Edm.DateTime"
                : p.PropertyType == typeof(Guid) ? "Edm.Guid" : null;
            if (edm != null) element.Add(new XAttribute(M + "type", edm));
            if (value == null) element.Add(new XAttribute(M + "null", "true"));
            else element.Value = Text(value);
            return element;
        }

        private static string XmlNow() => DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
    }
}
