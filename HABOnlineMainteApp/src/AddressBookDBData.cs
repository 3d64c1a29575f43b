/*
 * Wraps calls to the HAB data service's named operations for address books, their users, groups,
 * group members and group-to-book links, each built on the caller's Entities context. Each method
 * creates a query against one operation path, adds the fixed serviceType '0' and isMaintenance '1'
 * options plus any key as a literal, and runs it with ToList, so each call makes a request and
 * returns a fresh list. GetAddressBooksByName instead reuses GetAddressBooksQuery and adds LINQ
 * filtering and ordering on top of it; nothing is cached or shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Services.Client;
using DrameVia;
using DrameVia.HABDataServiceReference;

namespace DrameVia
{
    public static class AddressBookDBData
    {
        /// <summary>
        /// アドレス帳取得クエリを作る
        /// </summary>
        /// <returns></returns>
        public static DataServiceQuery<AddressBooks> GetAddressBooksQuery(Entities Context)
        {
            // Only builds the query; no request is sent until it is enumerated. The option values
            // are quoted as string literals ('0', '1') in the URI, so the service receives them as
            // text rather than numbers.
            return Context.CreateQuery<AddressBooks>("/GetAddressBooksV422")
                                .AddQueryOption("serviceType", "'0'")
                                .AddQueryOption("isMaintenance", "'1'");
        }

        /// <summary>
        /// アドレス帳一覧を取得する
        /// </summary>
        /// <returns></returns>
        public static List<AddressBooks> GetAddressBooks(Entities Context)
        {
            DataServiceQuery<AddressBooks> query = GetAddressBooksQuery(Context);

            // ToList enumerates the query, which sends the request and materializes the returned
            // entities; an empty result gives an empty list, and transport or service errors
            // surface as exceptions from here.
            return query.ToList();
        }

        /// <summary>
        /// 同じ名称のアドレス含まれる場合最新のデータのみ取得する
        /// </summary>
        /// <param name="addressBookName"></param>
        /// <returns></returns>
        public static AddressBooks GetAddressBooksByName(Entities Context, string addressBookName)
        {
            // The Where, OrderByDescending and FirstOrDefault are composed onto the
            // service-operation query and sent with it, so when several books share the display
            // name only the one with the latest CreatedDate comes back; with no match the result
            // is null.
            return GetAddressBooksQuery(Context)
                .Where(t => t.DisplayName == addressBookName)
                .OrderByDescending(t => t.CreatedDate)
                .FirstOrDefault();
        }

        /// <summary>
        /// アドレス帳に登録された担当者をを取得する
        /// </summary>
        /// <returns></returns>
        public static List<AddressBookUsers> GetAddressBookUsers(Entities Context, int addressBookId)
        {
            // The book id is passed as an unquoted number, unlike the quoted serviceType and
            // isMaintenance strings.
            DataServiceQuery<AddressBookUsers> query = Context.CreateQuery<AddressBookUsers>("/GetAddressBookUsersSV")
                                .AddQueryOption("serviceType", "'0'")
                                .AddQueryOption("isMaintenance", "'1'")
                                .AddQueryOption("addressBookID", addressBookId);
            return query.ToList();
        }

        /// <summary>
        /// グループ一覧を取得する
        /// </summary>
        /// <returns></returns>
        public static List<AddressBookGroups> GetAddressBookGroups(Entities Context)
        {
            DataServiceQuery<AddressBookGroups> query = Context.CreateQuery<AddressBookGroups>("/GetAddressBookGroupsV431")
                                .AddQueryOption("serviceType", "'0'")
                                .AddQueryOption("isMaintenance", "'1'");

            return query.ToList();
        }

        /// <summary>
        ///　同一名のグループ名を一覧で取得する
        /// </summary>
        /// <returns></returns>
        public static List<AddressBookGroups> GetAddressBookGroupsByName(Entities Context, string groupName)
        {
            // The name becomes a quoted string literal after null is turned into empty and each
            // single quote is doubled, so O'Hara is sent as 'O''Hara' and a null name as ''.
            DataServiceQuery<AddressBookGroups> query = Context.CreateQuery<AddressBookGroups>("/GetAddressBookGroupsByNameV431")
                                .AddQueryOption("serviceType", "'0'")
                                .AddQueryOption("isMaintenance", "'1'")
                                .AddQueryOption("groupName", "'" + (groupName ?? string.Empty).Replace("'", "''") + "'");

            return query.ToList();
        }

        /// <summary>
        /// グループのメンバーを取得する
        /// </summary>
        /// <returns></returns>
        public static List<AddressBookGroupUsers> GetAddressBookGroupUsers(Entities Context, Guid groupId)
        {
            // The Guid is sent in the Guid'...' form, the OData typed literal syntax for Guid
            // values, rather than as a plain quoted string.
            DataServiceQuery<AddressBookGroupUsers> query = Context.CreateQuery<AddressBookGroupUsers>("/GetAddressBookGroupUsers")
                                .AddQueryOption("serviceType", "'0'")
                                .AddQueryOption("isMaintenance", "'1'")
                                .AddQueryOption("groupId", "Guid'" + groupId.ToString() + "'");

            return query.ToList();
        }

        /// <summary>
        /// グループのメンバーを取得する
        /// </summary>
        /// <returns></returns>
        public static List<AddressBookGroupUsers> GetAddressBookGroupUsersByName(Entities Context, string groupName)
        {
            // Uses the same escaping as GetAddressBookGroupsByName; the two must stay in step if
            // the quoting rule changes.
            DataServiceQuery<AddressBookGroupUsers> query = Context.CreateQuery<AddressBookGroupUsers>("/GetAddressBookGroupUsersByName")
                                .AddQueryOption("serviceType", "'0'")
                                .AddQueryOption("isMaintenance", "'1'")
                                .AddQueryOption("groupName", "'" + (groupName ?? string.Empty).Replace("'", "''") + "'");

            return query.ToList();
        }

        /// <summary>
        /// グループのメンバー全員を取得
        /// </summary>
        /// <returns></returns>
        public static List<AddressBookGroupUsers> GetAddressBookGroupUsersAll(Entities Context)
        {
            // Passes no group key, only the two fixed options.
            DataServiceQuery<AddressBookGroupUsers> query = Context.CreateQuery<AddressBookGroupUsers>("/GetAddressBookGroupUsersAll")
                                .AddQueryOption("serviceType", "'0'")
                                .AddQueryOption("isMaintenance", "'1'");

            return query.ToList();
        }

        /// <summary>
        /// グループに含まれるアドレス帳をを取得する
        /// </summary>
        /// <returns></returns>
        public static List<AddressBookGroupBookIds> GetAddressBookGroupBookIds(Entities Context, Guid groupId)
        {
            // Lists book links for one group, keyed by the same Guid literal form as
            // GetAddressBookGroupUsers.
            DataServiceQuery<AddressBookGroupBookIds> query = Context.CreateQuery<AddressBookGroupBookIds>("/GetAddressBookGroupBookIds")
                                .AddQueryOption("serviceType", "'0'")
                                .AddQueryOption("isMaintenance", "'1'")
                                .AddQueryOption("groupId", "Guid'" + groupId.ToString() + "'");

            return query.ToList();
        }

        /// <summary>
        /// 指定アドレス帳を含むグループを取得する
        /// </summary>
        /// <returns></returns>
        public static List<AddressBookGroupBookIds> GetAddressBookGroupBookIdsByBookId(Entities Context, int bookId)
        {
            // Looks up the same link type from the book side, passing the int book id unquoted.
            DataServiceQuery<AddressBookGroupBookIds> query = Context.CreateQuery<AddressBookGroupBookIds>("/GetAddressBookGroupBookIdsByBookId")
                                .AddQueryOption("serviceType", "'0'")
                                .AddQueryOption("isMaintenance", "'1'")
                                .AddQueryOption("bookId", bookId);

            return query.ToList();
        }

        /// <summary>
        /// 全アドレス帳を含むグループを取得する
        /// </summary>
        /// <returns></returns>
        public static List<AddressBookGroupBookIds> GetAddressBookGroupBookIdsAll(Entities Context)
        {
            // Sends only the two fixed options, with no group or book key.
            DataServiceQuery<AddressBookGroupBookIds> query = Context.CreateQuery<AddressBookGroupBookIds>("/GetAddressBookGroupBookIdsAll")
                                .AddQueryOption("serviceType", "'0'")
                                .AddQueryOption("isMaintenance", "'1'");

            return query.ToList();
        }
    }
}
