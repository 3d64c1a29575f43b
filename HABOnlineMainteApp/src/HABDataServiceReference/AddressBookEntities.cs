/*
 * Declares the client-side types that WCF Data Services materializes from the address book
 * service's feeds: address books, groups, and three link types joining books, groups and users.
 * DataServiceKey marks each class as an entity and names the members that identify a row. The
 * client builds edit links and tracks identity from those members, and EntitySet names the set the
 * links point into. Property names and types must match the feed's properties, because the client
 * throws on a property it cannot find unless IgnoreMissingProperties is set on the context.
 */
namespace DrameVia.HABDataServiceReference
{
    using System;

    /// <summary>
    /// アドレス帳を表すクライアント側エンティティ クラスです。
    /// </summary>
    [System.Data.Services.Common.EntitySet("AddressBooks")]
    [System.Data.Services.Common.DataServiceKey("AddressBookID")]
    public class AddressBooks
    {
        /// <summary>
        /// AddressBookID is the only key member here, but the same name appears in the composite
        /// keys of AddressBookUsers and AddressBookGroupBookIds below.
        /// </summary>
        public int AddressBookID { get; set; }
        public string AddressBookCode { get; set; }
        public string DisplayName { get; set; }
        public bool Enabled { get; set; }
        public bool AccessRegurated { get; set; }
        public string DisplayColumns { get; set; }
        public int Priority { get; set; }
        public string UserItem01Name { get; set; }
        public bool UserItem01Enabled { get; set; }
        public string UserItem02Name { get; set; }
        public bool UserItem02Enabled { get; set; }
        public string UserItem03Name { get; set; }
        public bool UserItem03Enabled { get; set; }
        public string UserItem04Name { get; set; }
        public bool UserItem04Enabled { get; set; }
        public string UserItem05Name { get; set; }
        public bool UserItem05Enabled { get; set; }
        public string UserItem06Name { get; set; }
        public bool UserItem06Enabled { get; set; }
        public string UserItem07Name { get; set; }
        public bool UserItem07Enabled { get; set; }
        public string UserItem08Name { get; set; }
        public bool UserItem08Enabled { get; set; }
        public string UserItem09Name { get; set; }
        public bool UserItem09Enabled { get; set; }
        public string UserItem10Name { get; set; }
        public bool UserItem10Enabled { get; set; }
        public string UserItem11Name { get; set; }
        public bool UserItem11Enabled { get; set; }
        public string UserItem12Name { get; set; }
        public bool UserItem12Enabled { get; set; }
        public string UserItem13Name { get; set; }
        public bool UserItem13Enabled { get; set; }
        public string UserItem14Name { get; set; }
        public bool UserItem14Enabled { get; set; }
        public string UserItem15Name { get; set; }
        public bool UserItem15Enabled { get; set; }
        /// <summary>
        /// CreatedDate and LastModified are non-nullable DateTime values, so a null date in the
        /// feed makes materialization fail instead of leaving the date empty.
        /// </summary>
        public DateTime CreatedDate { get; set; }
        public DateTime LastModified { get; set; }
    }

    /// <summary>
    /// アドレス帳グループを表すクライアント側エンティティ クラスです。
    /// </summary>
    [System.Data.Services.Common.EntitySet("AddressBookGroups")]
    [System.Data.Services.Common.DataServiceKey("GroupId")]
    public class AddressBookGroups
    {
        /// <summary>
        /// The key is a Guid, so an edit link has the form AddressBookGroups(GroupId=guid'...').
        /// GroupName is not part of the key, and renaming a group keeps its identity.
        /// </summary>
        public Guid GroupId { get; set; }
        public string GroupName { get; set; }
        public bool IsExclusion { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime LastModified { get; set; }
    }

    /// <summary>
    /// アドレス帳の担当者を表すクライアント側エンティティ クラスです。
    /// </summary>
    [System.Data.Services.Common.EntitySet("AddressBookUsers")]
    [System.Data.Services.Common.DataServiceKey("AddressBookID", "UserId")]
    public class AddressBookUsers
    {
        /// <summary>
        /// With a two-part key, book 1 and user user1 give the edit link
        /// AddressBookUsers(AddressBookID=1,UserId='user1'), and two rows with the same pair count
        /// as one entity to the context.
        /// </summary>
        public int AddressBookID { get; set; }
        public string UserId { get; set; }
    }

    /// <summary>
    /// グループのメンバーを表すクライアント側エンティティ クラスです。
    /// </summary>
    [System.Data.Services.Common.EntitySet("AddressBookGroupUsers")]
    [System.Data.Services.Common.DataServiceKey("GroupId", "UserId")]
    public class AddressBookGroupUsers
    {
        /// <summary>
        /// The same user in the same group is one entity to the context, because GroupId and UserId
        /// together form the key.
        /// </summary>
        public Guid GroupId { get; set; }
        public string UserId { get; set; }
    }

    /// <summary>
    /// グループに含まれるアドレス帳を表すクライアント側エンティティ クラスです。
    /// </summary>
    [System.Data.Services.Common.EntitySet("AddressBookGroupBookIds")]
    [System.Data.Services.Common.DataServiceKey("GroupId", "AddressBookID")]
    public class AddressBookGroupBookIds
    {
        public Guid GroupId { get; set; }
        public int AddressBookID { get; set; }
        /// <summary>
        /// Enabled is outside the key, so the GroupId/AddressBookID pair identifies the row and
        /// Enabled is the only value an update can change.
        /// </summary>
        public bool Enabled { get; set; }
    }
}
