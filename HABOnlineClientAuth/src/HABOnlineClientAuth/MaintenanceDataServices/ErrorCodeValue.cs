namespace HABOnlineClientAuth.MaintenanceDataServices {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// エラーコード定義
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorCodeValue", Namespace="http://schemas.datacontract.org/2004/07/HABOnline")]
    public enum ErrorCodeValue : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoDataParentHierarchy = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoDataUpdateParentHierarchy = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoDataHierarchy = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoDataAddress = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoDataAddressBook = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorParentHierarchy = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorUpdateParentHierarchy = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddressBookCode = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorHierarchy = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorHierarchyExistence = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorHierarchyInsert = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorHierarchyUpdate = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorHierarchyDelete = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddress = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddressExistence = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddressInsert = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddressUpdate = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddressDelete = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorObjectUnknown = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorOperatorUnknown = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorPriority = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddressType = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddressBookGroupsNameEmpty = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddressBookGroupsNameLength = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddressBookGroupsUpdateNameEmpty = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddressBookGroupsUpdateNameLength = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddressBookGroupsUpdateNameExistence = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorExclusionUnknown = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoDataAddressBookGroups = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddressBookGroupsExistence = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddressBookGroupsInsert = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddressBookGroupsDelete = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddressBookGroupsUpdate = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddressBookCodeEmpty = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddressBookGroupBookIdsExistence = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddressBookGroupBookIdsInsert = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddressBookGroupBookIdsDelete = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorEnabledUnknown = 39,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorUserIdEmpty = 40,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorUserIdLength = 41,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorUserIdFormat = 42,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoDataAddressBookGroupUsers = 43,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddressBookGroupUsersExistence = 44,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddressBookGroupUsersInsert = 45,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorAddressBookGroupUsersDelete = 46,
    }
}
