namespace HABOnlineClientAuth.MaintenanceDataServices {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// 処理結果
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultInfo", Namespace="http://schemas.datacontract.org/2004/07/HABOnline")]
    public class ResultInfo {
        /// <summary>
        /// Element names are case-sensitive, so ErrorCode and the lowercase isResult must keep
        /// their exact spelling to match the service's contract.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ErrorCodeValue ErrorCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool isResult { get; set; }
    }
    
    /// <summary>
    /// グループCSVの行ごとの処理結果
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultInfoCSVGroup", Namespace="http://schemas.datacontract.org/2004/07/HABOnline")]
    public class ResultInfoCSVGroup : ResultInfo {
        /// <summary>
        /// The serializer writes ResultInfo's members before Index, and ResultInfo must stay a data
        /// contract for this derived type to serialize.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Index { get; set; }
    }
    
    /// <summary>
    /// 住所録CSVの1行
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="CSVRecord", Namespace="http://schemas.datacontract.org/2004/07/HABOnline")]
    public class CSVRecord {
        /// <summary>
        /// The short [DataMember] form resolves through the using directive at the top of the
        /// namespace; without that directive these lines would not compile, while the fully
        /// qualified attributes above would.
        /// </summary>
        [DataMember] public string Operator { get; set; }
        [DataMember] public string ClassObject { get; set; }
        [DataMember] public string DisplayName { get; set; }
        [DataMember] public string DisplayNameKana { get; set; }
        /// <summary>
        /// Priority is text here but an int on AddressBooks. A value moved between the two needs a
        /// conversion such as int.Parse, which throws on empty or non-numeric text.
        /// </summary>
        [DataMember] public string Priority { get; set; }
        [DataMember] public string ParentHierarchyPath { get; set; }
        [DataMember] public string Address { get; set; }
        [DataMember] public string Sn { get; set; }
        [DataMember] public string GivenName { get; set; }
        [DataMember] public string SnKana { get; set; }
        [DataMember] public string GivenNameKana { get; set; }
        [DataMember] public string MailNickname { get; set; }
        [DataMember] public string Title { get; set; }
        [DataMember] public string Department { get; set; }
        [DataMember] public string Company { get; set; }
        [DataMember] public string PhysicalDeliveryOfficeName { get; set; }
        [DataMember] public string L { get; set; }
        [DataMember] public string TelephoneNumber { get; set; }
        [DataMember] public string AddressType { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public string UpdateDisplayName { get; set; }
        [DataMember] public string UpdateAddress { get; set; }
        [DataMember] public string UpdateParentHierarchyPath { get; set; }
        [DataMember] public string AddressBookCode { get; set; }
        /// <summary>
        /// UserItem01 to UserItem15 are fifteen string columns, equal in count to the fifteen
        /// UserItemNNName/UserItemNNEnabled pairs on AddressBooks.
        /// </summary>
        [DataMember] public string UserItem01 { get; set; }
        [DataMember] public string UserItem02 { get; set; }
        [DataMember] public string UserItem03 { get; set; }
        [DataMember] public string UserItem04 { get; set; }
        [DataMember] public string UserItem05 { get; set; }
        [DataMember] public string UserItem06 { get; set; }
        [DataMember] public string UserItem07 { get; set; }
        [DataMember] public string UserItem08 { get; set; }
        [DataMember] public string UserItem09 { get; set; }
        [DataMember] public string UserItem10 { get; set; }
        [DataMember] public string UserItem11 { get; set; }
        [DataMember] public string UserItem12 { get; set; }
        [DataMember] public string UserItem13 { get; set; }
        [DataMember] public string UserItem14 { get; set; }
        [DataMember] public string UserItem15 { get; set; }
        /// <summary>
        /// Guid and int members cannot hold null. When the element is missing, the member keeps
        /// Guid.Empty or 0, which cannot be told apart from an empty value that was actually sent.
        /// </summary>
        [DataMember] public System.Guid Id { get; set; }
        [DataMember] public System.Guid ParentHierarchyId { get; set; }
        [DataMember] public System.Guid UpdateParentHierarchyId { get; set; }
        [DataMember] public int AddressBookID { get; set; }
        /// <summary>
        /// Index appears on each of the three CSV row types and on ResultInfoCSVGroup.
        /// </summary>
        [DataMember] public int Index { get; set; }
    }
    
    /// <summary>
    /// グループCSVの1行
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="CSVGroupRecord", Namespace="http://schemas.datacontract.org/2004/07/HABOnline")]
    public class CSVGroupRecord {
        [DataMember] public string Operator { get; set; }
        [DataMember] public string ClassObject { get; set; }
        [DataMember] public string GroupName { get; set; }
        /// <summary>
        /// Exclusion and Enabled are strings, while AddressBookGroups.IsExclusion and
        /// AddressBookGroupBookIds.Enabled are bool, so the text must be converted when values move
        /// between them.
        /// </summary>
        [DataMember] public string Exclusion { get; set; }
        [DataMember] public string UpdateGroupName { get; set; }
        [DataMember] public string AddressBookCode { get; set; }
        [DataMember] public string Enabled { get; set; }
        [DataMember] public int Index { get; set; }
    }
    
    /// <summary>
    /// グループユーザーCSVの1行
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="CSVGroupUserRecord", Namespace="http://schemas.datacontract.org/2004/07/HABOnline")]
    public class CSVGroupUserRecord {
        [DataMember] public string Operator { get; set; }
        /// <summary>
        /// Rows name their group by GroupName, not by the GroupId Guid that AddressBookGroupUsers
        /// keys on. A name therefore has to be resolved to an ID before a row can meet that entity.
        /// </summary>
        [DataMember] public string GroupName { get; set; }
        [DataMember] public string UserId { get; set; }
        [DataMember] public int Index { get; set; }
    }
    
    /// <summary>
    /// フェデレーション認証の設定
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="FederationConfig", Namespace="http://schemas.datacontract.org/2004/07/HABOnline")]
    public class FederationConfig {
        [DataMember] public string AcsServiceHost { get; set; }
        [DataMember] public string AcsServiceUrl { get; set; }
        [DataMember] public string AcsScopeAudienceUrl { get; set; }
        [DataMember] public string TokenPolicyKey { get; set; }
    }
    
    /// <summary>
    /// SAML認証の設定
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="SAMLConfig", Namespace="http://schemas.datacontract.org/2004/07/HABOnline")]
    public class SAMLConfig {
    }
}
