namespace HABOnlineClientAuth.MaintenanceDataServices {
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="MaintenanceDataServices.IHABDataMainteService")]
    public interface IHABDataMainteService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/InsertAddresses", ReplyAction="http://tempuri.org/IHABDataMainteService/InsertAddressesResponse")]
        bool InsertAddresses(System.Guid parentHierarchyId, string address, string displayname, string sn, string givenname, string sn_kana, string given_kana, string displayname_kana, string mailnickname, string title, string department, string company, string officename, string l, string telnumber, int priority, short addresstype);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/InsertAddressesSV", ReplyAction="http://tempuri.org/IHABDataMainteService/InsertAddressesSVResponse")]
        bool InsertAddressesSV(string serviceType, string isMaintenance, System.Guid parentHierarchyId, string address, string displayname, string sn, string givenname, string sn_kana, string given_kana, string displayname_kana, string mailnickname, string title, string department, string company, string officename, string l, string telnumber, int priority, short addresstype);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateAddresses", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateAddressesResponse")]
        bool UpdateAddresses(System.Guid parentHierarchyId, System.Guid addressId, string address, string displayname, string sn, string givenname, string sn_kana, string given_kana, string displayname_kana, string mailnickname, string title, string department, string company, string officename, string l, string telnumber, int priority, short addresstype);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateAddressesSV", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateAddressesSVResponse")]
        bool UpdateAddressesSV(string serviceType, string isMaintenance, System.Guid parentHierarchyId, System.Guid addressId, string address, string displayname, string sn, string givenname, string sn_kana, string given_kana, string displayname_kana, string mailnickname, string title, string department, string company, string officename, string l, string telnumber, int priority, short addresstype);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/DeleteAddresses", ReplyAction="http://tempuri.org/IHABDataMainteService/DeleteAddressesResponse")]
        bool DeleteAddresses(System.Guid parentHierarchyId, System.Guid addressId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/DeleteAddressesSV", ReplyAction="http://tempuri.org/IHABDataMainteService/DeleteAddressesSVResponse")]
        bool DeleteAddressesSV(string serviceType, string isMaintenance, System.Guid parentHierarchyId, System.Guid addressId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateParentHIdAddresses", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateParentHIdAddressesResponse")]
        bool UpdateParentHIdAddresses(System.Guid parentHierarchyId, System.Guid addressId, System.Guid updateparentHId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateParentHIdAddressesSV", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateParentHIdAddressesSVResponse")]
        bool UpdateParentHIdAddressesSV(string serviceType, string isMaintenance, System.Guid parentHierarchyId, System.Guid addressId, System.Guid updateparentHId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/InsertHierarchies", ReplyAction="http://tempuri.org/IHABDataMainteService/InsertHierarchiesResponse")]
        bool InsertHierarchies(System.Guid parentHierarchyId, string displayname, string description, int priority);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/InsertHierarchiesSV", ReplyAction="http://tempuri.org/IHABDataMainteService/InsertHierarchiesSVResponse")]
        bool InsertHierarchiesSV(string serviceType, string isMaintenance, System.Guid parentHierarchyId, string displayname, string description, int priority);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateHierarchies", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateHierarchiesResponse")]
        bool UpdateHierarchies(System.Guid parentHierarchyId, System.Guid hierarchyId, string displayname, string description, int priority);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateHierarchiesSV", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateHierarchiesSVResponse")]
        bool UpdateHierarchiesSV(string serviceType, string isMaintenance, System.Guid parentHierarchyId, System.Guid hierarchyId, string displayname, string description, int priority);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/DeleteHierarchies", ReplyAction="http://tempuri.org/IHABDataMainteService/DeleteHierarchiesResponse")]
        bool DeleteHierarchies(System.Guid ParentHierarchyId, System.Guid HierarchyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/DeleteHierarchiesSV", ReplyAction="http://tempuri.org/IHABDataMainteService/DeleteHierarchiesSVResponse")]
        bool DeleteHierarchiesSV(string serviceType, string isMaintenance, System.Guid ParentHierarchyId, System.Guid HierarchyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateParentHIdHierarchies", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateParentHIdHierarchiesResponse")]
        bool UpdateParentHIdHierarchies(System.Guid parentHierarchyId, System.Guid addressId, System.Guid updateparentHId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateParentHIdHierarchiesSV", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateParentHIdHierarchiesSVResponse")]
        bool UpdateParentHIdHierarchiesSV(string serviceType, string isMaintenance, System.Guid parentHierarchyId, System.Guid addressId, System.Guid updateparentHId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/InsertAddressesEx", ReplyAction="http://tempuri.org/IHABDataMainteService/InsertAddressesExResponse")]
        bool InsertAddressesEx(int Addressbookid, System.Guid ParentHierarchyId, string Address, string DisplayName, string sn, string givenName, string sn_kana, string given_kana, string DisplayName_kana, string mailNickname, string Title, string department, string company, string physicalDeliveryOfficeName, string l, string telephoneNumber, int Priority, short AddressType, string UserItem01, string UserItem02, string UserItem03, string UserItem04, string UserItem05, string UserItem06, string UserItem07, string UserItem08, string UserItem09, string UserItem10, string UserItem11, string UserItem12, string UserItem13, string UserItem14, string UserItem15);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/InsertAddressesExSV", ReplyAction="http://tempuri.org/IHABDataMainteService/InsertAddressesExSVResponse")]
        bool InsertAddressesExSV(string serviceType, string isMaintenance, int Addressbookid, System.Guid ParentHierarchyId, string Address, string DisplayName, string sn, string givenName, string sn_kana, string given_kana, string DisplayName_kana, string mailNickname, string Title, string department, string company, string physicalDeliveryOfficeName, string l, string telephoneNumber, int Priority, short AddressType, string UserItem01, string UserItem02, string UserItem03, string UserItem04, string UserItem05, string UserItem06, string UserItem07, string UserItem08, string UserItem09, string UserItem10, string UserItem11, string UserItem12, string UserItem13, string UserItem14, string UserItem15);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateAddressesEx", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateAddressesExResponse")]
        bool UpdateAddressesEx(int Addressbookid, System.Guid ParentHierarchyId, System.Guid AddressId, string Address, string DisplayName, string sn, string givenName, string sn_kana, string given_kana, string DisplayName_kana, string mailNickname, string Title, string department, string company, string physicalDeliveryOfficeName, string l, string telephoneNumber, int Priority, short AddressType, string UserItem01, string UserItem02, string UserItem03, string UserItem04, string UserItem05, string UserItem06, string UserItem07, string UserItem08, string UserItem09, string UserItem10, string UserItem11, string UserItem12, string UserItem13, string UserItem14, string UserItem15);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateAddressesExSV", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateAddressesExSVResponse")]
        bool UpdateAddressesExSV(string serviceType, string isMaintenance, int Addressbookid, System.Guid ParentHierarchyId, System.Guid AddressId, string Address, string DisplayName, string sn, string givenName, string sn_kana, string given_kana, string DisplayName_kana, string mailNickname, string Title, string department, string company, string physicalDeliveryOfficeName, string l, string telephoneNumber, int Priority, short AddressType, string UserItem01, string UserItem02, string UserItem03, string UserItem04, string UserItem05, string UserItem06, string UserItem07, string UserItem08, string UserItem09, string UserItem10, string UserItem11, string UserItem12, string UserItem13, string UserItem14, string UserItem15);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/DeleteAddressesEx", ReplyAction="http://tempuri.org/IHABDataMainteService/DeleteAddressesExResponse")]
        bool DeleteAddressesEx(int AddressBookID, System.Guid ParentHierarchyId, System.Guid AddressId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/DeleteAddressesExSV", ReplyAction="http://tempuri.org/IHABDataMainteService/DeleteAddressesExSVResponse")]
        bool DeleteAddressesExSV(string serviceType, string isMaintenance, int AddressBookID, System.Guid ParentHierarchyId, System.Guid AddressId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateParentHIdAddressesEx", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateParentHIdAddressesExResponse")]
        bool UpdateParentHIdAddressesEx(int AddressBookID, System.Guid ParentHierarchyId, System.Guid AddressId, System.Guid UpdateParentHId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateParentHIdAddressesExSV", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateParentHIdAddressesExSVResponse")]
        bool UpdateParentHIdAddressesExSV(string serviceType, string isMaintenance, int AddressBookID, System.Guid ParentHierarchyId, System.Guid AddressId, System.Guid UpdateParentHId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/InsertHierarchiesEx", ReplyAction="http://tempuri.org/IHABDataMainteService/InsertHierarchiesExResponse")]
        bool InsertHierarchiesEx(int AddressBookID, System.Guid ParentHierarchyId, string DisplayName, string Description, int Priority);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/InsertHierarchiesExSV", ReplyAction="http://tempuri.org/IHABDataMainteService/InsertHierarchiesExSVResponse")]
        bool InsertHierarchiesExSV(string serviceType, string isMaintenance, int AddressBookID, System.Guid ParentHierarchyId, string DisplayName, string Description, int Priority);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateHierarchiesEx", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateHierarchiesExResponse")]
        bool UpdateHierarchiesEx(int AddressBookID, System.Guid ParentHierarchyId, System.Guid HierarchyId, string DisplayName, string Description, int Priority);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateHierarchiesExSV", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateHierarchiesExSVResponse")]
        bool UpdateHierarchiesExSV(string serviceType, string isMaintenance, int AddressBookID, System.Guid ParentHierarchyId, System.Guid HierarchyId, string DisplayName, string Description, int Priority);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/DeleteHierarchiesEx", ReplyAction="http://tempuri.org/IHABDataMainteService/DeleteHierarchiesExResponse")]
        bool DeleteHierarchiesEx(int AddressBookID, System.Guid ParentHierarchyId, System.Guid HierarchyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/DeleteHierarchiesExSV", ReplyAction="http://tempuri.org/IHABDataMainteService/DeleteHierarchiesExSVResponse")]
        bool DeleteHierarchiesExSV(string serviceType, string isMaintenance, int AddressBookID, System.Guid ParentHierarchyId, System.Guid HierarchyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateParentHIdHierarchiesEx", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateParentHIdHierarchiesExResponse")]
        bool UpdateParentHIdHierarchiesEx(int AddressBookID, System.Guid ParentHierarchyId, System.Guid HierarchyId, System.Guid UpdateParentHId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateParentHIdHierarchiesExSV", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateParentHIdHierarchiesExSVResponse")]
        bool UpdateParentHIdHierarchiesExSV(string serviceType, string isMaintenance, int AddressBookID, System.Guid ParentHierarchyId, System.Guid HierarchyId, System.Guid UpdateParentHId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/CheckDuplicateAddressBooks", ReplyAction="http://tempuri.org/IHABDataMainteService/CheckDuplicateAddressBooksResponse")]
        bool CheckDuplicateAddressBooks(System.Nullable<int> AddressBookID, string AddressBookCode);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/CheckDuplicateAddressBooksSV", ReplyAction="http://tempuri.org/IHABDataMainteService/CheckDuplicateAddressBooksSVResponse")]
        bool CheckDuplicateAddressBooksSV(string serviceType, string isMaintenance, System.Nullable<int> AddressBookID, string AddressBookCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/InsertAddressBooks", ReplyAction="http://tempuri.org/IHABDataMainteService/InsertAddressBooksResponse")]
        bool InsertAddressBooks(string addressBookCode, string displayName, bool enabled, bool accessRegurated, string displayColumns, string userItem01Name, string userItem02Name, string userItem03Name, string userItem04Name, string userItem05Name, string userItem06Name, string userItem07Name, string userItem08Name, string userItem09Name, string userItem10Name, string userItem11Name, string userItem12Name, string userItem13Name, string userItem14Name, string userItem15Name, bool userItem01Enabled, bool userItem02Enabled, bool userItem03Enabled, bool userItem04Enabled, bool userItem05Enabled, bool userItem06Enabled, bool userItem07Enabled, bool userItem08Enabled, bool userItem09Enabled, bool userItem10Enabled, bool userItem11Enabled, bool userItem12Enabled, bool userItem13Enabled, bool userItem14Enabled, bool userItem15Enabled, string[] addressBookUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/InsertAddressBooksSV", ReplyAction="http://tempuri.org/IHABDataMainteService/InsertAddressBooksSVResponse")]
        bool InsertAddressBooksSV(string serviceType, string isMaintenance, string addressBookCode, string displayName, bool enabled, bool accessRegurated, string displayColumns, string userItem01Name, string userItem02Name, string userItem03Name, string userItem04Name, string userItem05Name, string userItem06Name, string userItem07Name, string userItem08Name, string userItem09Name, string userItem10Name, string userItem11Name, string userItem12Name, string userItem13Name, string userItem14Name, string userItem15Name, bool userItem01Enabled, bool userItem02Enabled, bool userItem03Enabled, bool userItem04Enabled, bool userItem05Enabled, bool userItem06Enabled, bool userItem07Enabled, bool userItem08Enabled, bool userItem09Enabled, bool userItem10Enabled, bool userItem11Enabled, bool userItem12Enabled, bool userItem13Enabled, bool userItem14Enabled, bool userItem15Enabled, string[] addressBookUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/InsertAddressBooksV422", ReplyAction="http://tempuri.org/IHABDataMainteService/InsertAddressBooksV422Response")]
        bool InsertAddressBooksV422(string serviceType, string isMaintenance, string addressBookCode, string displayName, bool enabled, bool accessRegurated, string displayColumns, string userItem01Name, string userItem02Name, string userItem03Name, string userItem04Name, string userItem05Name, string userItem06Name, string userItem07Name, string userItem08Name, string userItem09Name, string userItem10Name, string userItem11Name, string userItem12Name, string userItem13Name, string userItem14Name, string userItem15Name, bool userItem01Enabled, bool userItem02Enabled, bool userItem03Enabled, bool userItem04Enabled, bool userItem05Enabled, bool userItem06Enabled, bool userItem07Enabled, bool userItem08Enabled, bool userItem09Enabled, bool userItem10Enabled, bool userItem11Enabled, bool userItem12Enabled, bool userItem13Enabled, bool userItem14Enabled, bool userItem15Enabled, int priority, string[] addressBookUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/InsertAddressBooksV423", ReplyAction="http://tempuri.org/IHABDataMainteService/InsertAddressBooksV423Response")]
        bool InsertAddressBooksV423(string serviceType, string isMaintenance, string addressBookCode, string displayName, bool enabled, bool accessRegurated, string displayColumns, string userItem01Name, string userItem02Name, string userItem03Name, string userItem04Name, string userItem05Name, string userItem06Name, string userItem07Name, string userItem08Name, string userItem09Name, string userItem10Name, string userItem11Name, string userItem12Name, string userItem13Name, string userItem14Name, string userItem15Name, bool userItem01Enabled, bool userItem02Enabled, bool userItem03Enabled, bool userItem04Enabled, bool userItem05Enabled, bool userItem06Enabled, bool userItem07Enabled, bool userItem08Enabled, bool userItem09Enabled, bool userItem10Enabled, bool userItem11Enabled, bool userItem12Enabled, bool userItem13Enabled, bool userItem14Enabled, bool userItem15Enabled, int priority, System.Collections.Generic.KeyValuePair<System.Guid, bool>[] groupList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateAddressBooks", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateAddressBooksResponse")]
        bool UpdateAddressBooks(int addressBookID, string addressBookCode, string displayName, bool enabled, bool accessRegurated, string displayColumns, string userItem01Name, string userItem02Name, string userItem03Name, string userItem04Name, string userItem05Name, string userItem06Name, string userItem07Name, string userItem08Name, string userItem09Name, string userItem10Name, string userItem11Name, string userItem12Name, string userItem13Name, string userItem14Name, string userItem15Name, bool userItem01Enabled, bool userItem02Enabled, bool userItem03Enabled, bool userItem04Enabled, bool userItem05Enabled, bool userItem06Enabled, bool userItem07Enabled, bool userItem08Enabled, bool userItem09Enabled, bool userItem10Enabled, bool userItem11Enabled, bool userItem12Enabled, bool userItem13Enabled, bool userItem14Enabled, bool userItem15Enabled, string[] addressBookUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateAddressBooksSV", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateAddressBooksSVResponse")]
        bool UpdateAddressBooksSV(string serviceType, string isMaintenance, int addressBookID, string addressBookCode, string displayName, bool enabled, bool accessRegurated, string displayColumns, string userItem01Name, string userItem02Name, string userItem03Name, string userItem04Name, string userItem05Name, string userItem06Name, string userItem07Name, string userItem08Name, string userItem09Name, string userItem10Name, string userItem11Name, string userItem12Name, string userItem13Name, string userItem14Name, string userItem15Name, bool userItem01Enabled, bool userItem02Enabled, bool userItem03Enabled, bool userItem04Enabled, bool userItem05Enabled, bool userItem06Enabled, bool userItem07Enabled, bool userItem08Enabled, bool userItem09Enabled, bool userItem10Enabled, bool userItem11Enabled, bool userItem12Enabled, bool userItem13Enabled, bool userItem14Enabled, bool userItem15Enabled, string[] addressBookUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateAddressBooksV422", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateAddressBooksV422Response")]
        bool UpdateAddressBooksV422(string serviceType, string isMaintenance, int addressBookID, string addressBookCode, string displayName, bool enabled, bool accessRegurated, string displayColumns, string userItem01Name, string userItem02Name, string userItem03Name, string userItem04Name, string userItem05Name, string userItem06Name, string userItem07Name, string userItem08Name, string userItem09Name, string userItem10Name, string userItem11Name, string userItem12Name, string userItem13Name, string userItem14Name, string userItem15Name, bool userItem01Enabled, bool userItem02Enabled, bool userItem03Enabled, bool userItem04Enabled, bool userItem05Enabled, bool userItem06Enabled, bool userItem07Enabled, bool userItem08Enabled, bool userItem09Enabled, bool userItem10Enabled, bool userItem11Enabled, bool userItem12Enabled, bool userItem13Enabled, bool userItem14Enabled, bool userItem15Enabled, int priority, string[] addressBookUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateAddressBooksV423", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateAddressBooksV423Response")]
        bool UpdateAddressBooksV423(string serviceType, string isMaintenance, int addressBookID, string addressBookCode, string displayName, bool enabled, bool accessRegurated, string displayColumns, string userItem01Name, string userItem02Name, string userItem03Name, string userItem04Name, string userItem05Name, string userItem06Name, string userItem07Name, string userItem08Name, string userItem09Name, string userItem10Name, string userItem11Name, string userItem12Name, string userItem13Name, string userItem14Name, string userItem15Name, bool userItem01Enabled, bool userItem02Enabled, bool userItem03Enabled, bool userItem04Enabled, bool userItem05Enabled, bool userItem06Enabled, bool userItem07Enabled, bool userItem08Enabled, bool userItem09Enabled, bool userItem10Enabled, bool userItem11Enabled, bool userItem12Enabled, bool userItem13Enabled, bool userItem14Enabled, bool userItem15Enabled, int priority, System.Collections.Generic.KeyValuePair<System.Guid, bool>[] groupList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/DeleteAddressBooks", ReplyAction="http://tempuri.org/IHABDataMainteService/DeleteAddressBooksResponse")]
        bool DeleteAddressBooks(int AddressBookID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/DeleteAddressBooksSV", ReplyAction="http://tempuri.org/IHABDataMainteService/DeleteAddressBooksSVResponse")]
        bool DeleteAddressBooksSV(string serviceType, string isMaintenance, int AddressBookID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/DeleteAddressCustomItemValue", ReplyAction="http://tempuri.org/IHABDataMainteService/DeleteAddressCustomItemValueResponse")]
        bool DeleteAddressCustomItemValue(int AddressBookID, string customItemColumnName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/DeleteAddressCustomItemValueSV", ReplyAction="http://tempuri.org/IHABDataMainteService/DeleteAddressCustomItemValueSVResponse")]
        bool DeleteAddressCustomItemValueSV(string serviceType, string isMaintenance, int AddressBookID, string customItemColumnName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/SetEnableAddressBooks", ReplyAction="http://tempuri.org/IHABDataMainteService/SetEnableAddressBooksResponse")]
        bool SetEnableAddressBooks(string serviceType, string isMaintenance, int AddressBookID, bool enabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateAddressBookUsers", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateAddressBookUsersResponse")]
        bool UpdateAddressBookUsers(string serviceType, string isMaintenance, int AddressBookID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateTempAddressBookUsers", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateTempAddressBookUsersResponse")]
        bool UpdateTempAddressBookUsers(string serviceType, string isMaintenance, System.Guid groupId, int AddressBookID, bool isRenew, string[] groupUsers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/InsertAddressBookGroups", ReplyAction="http://tempuri.org/IHABDataMainteService/InsertAddressBookGroupsResponse")]
        bool InsertAddressBookGroups(string serviceType, string isMaintenance, string groupName, System.Collections.Generic.KeyValuePair<int, bool>[] bookList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/InsertAddressBookGroupsV431", ReplyAction="http://tempuri.org/IHABDataMainteService/InsertAddressBookGroupsV431Response")]
        bool InsertAddressBookGroupsV431(string serviceType, string isMaintenance, string groupName, bool isExclusion, System.Collections.Generic.KeyValuePair<int, bool>[] bookList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateAddressBookGroups", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateAddressBookGroupsResponse")]
        bool UpdateAddressBookGroups(string serviceType, string isMaintenance, System.Guid groupId, string groupName, System.Collections.Generic.KeyValuePair<int, bool>[] bookList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateAddressBookGroupsV431", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateAddressBookGroupsV431Response")]
        bool UpdateAddressBookGroupsV431(string serviceType, string isMaintenance, System.Guid groupId, string groupName, bool isExclusion, System.Collections.Generic.KeyValuePair<int, bool>[] bookList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/DeleteAddressBookGroups", ReplyAction="http://tempuri.org/IHABDataMainteService/DeleteAddressBookGroupsResponse")]
        bool DeleteAddressBookGroups(string serviceType, string isMaintenance, System.Guid groupId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/ImportAddressBookGroup", ReplyAction="http://tempuri.org/IHABDataMainteService/ImportAddressBookGroupResponse")]
        ResultInfoCSVGroup[] ImportAddressBookGroup(string serviceType, string isMaintenance, CSVGroupRecord[] groupRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/ExportAddressBookGroup", ReplyAction="http://tempuri.org/IHABDataMainteService/ExportAddressBookGroupResponse")]
        CSVGroupRecord[] ExportAddressBookGroup(string serviceType, string isMaintenance, string groupName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateAddressBookGroupUsers", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateAddressBookGroupUsersResponse")]
        bool UpdateAddressBookGroupUsers(string serviceType, string isMaintenance, System.Guid groupId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/ImportAddressBookGroupUsers", ReplyAction="http://tempuri.org/IHABDataMainteService/ImportAddressBookGroupUsersResponse")]
        ResultInfoCSVGroup[] ImportAddressBookGroupUsers(string serviceType, string isMaintenance, CSVGroupUserRecord[] groupUserRecord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/ExportAddressBookGroupUsers", ReplyAction="http://tempuri.org/IHABDataMainteService/ExportAddressBookGroupUsersResponse")]
        CSVGroupUserRecord[] ExportAddressBookGroupUsers(string serviceType, string isMaintenance, string groupName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/IsAdmin", ReplyAction="http://tempuri.org/IHABDataMainteService/IsAdminResponse")]
        bool IsAdmin(string userid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/GetFederationConfig", ReplyAction="http://tempuri.org/IHABDataMainteService/GetFederationConfigResponse")]
        FederationConfig GetFederationConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/GetSamlConfig", ReplyAction="http://tempuri.org/IHABDataMainteService/GetSamlConfigResponse")]
        SAMLConfig GetSamlConfig();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/InsertUsers", ReplyAction="http://tempuri.org/IHABDataMainteService/InsertUsersResponse")]
        bool InsertUsers(string userId, string password, bool isadmin, short authenticationtype, System.DateTime expdate, bool enabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/InsertUsersSV", ReplyAction="http://tempuri.org/IHABDataMainteService/InsertUsersSVResponse")]
        bool InsertUsersSV(string serviceType, string isMaintenance, string userId, string password, bool isadmin, short authenticationtype, System.DateTime expdate, bool enabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/InsertUsersV422", ReplyAction="http://tempuri.org/IHABDataMainteService/InsertUsersV422Response")]
        bool InsertUsersV422(string serviceType, string isMaintenance, string userId, string password, string passwordSha2, bool isadmin, short authenticationtype, System.DateTime expdate, bool enabled, string o365Identifer, string o365Password, string o365PasswordSha2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateUsers", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateUsersResponse")]
        bool UpdateUsers(string userId, string password, bool isadmin, short authenticationtype, System.DateTime expdate, bool enabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateUsersSV", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateUsersSVResponse")]
        bool UpdateUsersSV(string serviceType, string isMaintenance, string userId, string password, bool isadmin, short authenticationtype, System.DateTime expdate, bool enabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateUsersV422", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateUsersV422Response")]
        bool UpdateUsersV422(string serviceType, string isMaintenance, string userId, string password, string passwordSha2, bool isadmin, short authenticationtype, System.DateTime expdate, bool enabled, string o365Identifer, string o365Password, string o365PasswordSha2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/DeleteUsers", ReplyAction="http://tempuri.org/IHABDataMainteService/DeleteUsersResponse")]
        bool DeleteUsers(string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/DeleteUsersSV", ReplyAction="http://tempuri.org/IHABDataMainteService/DeleteUsersSVResponse")]
        bool DeleteUsersSV(string serviceType, string isMaintenance, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UsersPasswordReset", ReplyAction="http://tempuri.org/IHABDataMainteService/UsersPasswordResetResponse")]
        bool UsersPasswordReset(string userId, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UsersPasswordResetSV", ReplyAction="http://tempuri.org/IHABDataMainteService/UsersPasswordResetSVResponse")]
        bool UsersPasswordResetSV(string serviceType, string isMaintenance, string userId, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UsersPasswordResetV422", ReplyAction="http://tempuri.org/IHABDataMainteService/UsersPasswordResetV422Response")]
        bool UsersPasswordResetV422(string serviceType, string isMaintenance, string userId, string password, string passwordSha2, string o365Identifer, string o365Password, string o365PasswordSha2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UsersSetEnable", ReplyAction="http://tempuri.org/IHABDataMainteService/UsersSetEnableResponse")]
        bool UsersSetEnable(string userId, bool enabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UsersSetEnableSV", ReplyAction="http://tempuri.org/IHABDataMainteService/UsersSetEnableSVResponse")]
        bool UsersSetEnableSV(string serviceType, string isMaintenance, string userId, bool enabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/InsertCustomersConfig", ReplyAction="http://tempuri.org/IHABDataMainteService/InsertCustomersConfigResponse")]
        bool InsertCustomersConfig(int cookieExpires, bool isDisplayCopy, int pageSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/InsertCustomersConfigSV", ReplyAction="http://tempuri.org/IHABDataMainteService/InsertCustomersConfigSVResponse")]
        bool InsertCustomersConfigSV(string serviceType, string isMaintenance, int cookieExpires, bool isDisplayCopy, int pageSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateCustomersConfig", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateCustomersConfigResponse")]
        bool UpdateCustomersConfig(int cookieExpires, bool isDisplayCopy, int pageSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateCustomersConfigSV", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateCustomersConfigSVResponse")]
        bool UpdateCustomersConfigSV(string serviceType, string isMaintenance, int cookieExpires, bool isDisplayCopy, int pageSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/SetDbCSVData", ReplyAction="http://tempuri.org/IHABDataMainteService/SetDbCSVDataResponse")]
        ResultInfo SetDbCSVData(string serviceType, string isMaintenance, bool isServiceExist, bool isOldVersion, CSVRecord csv);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/InsertEmergentContactsSV", ReplyAction="http://tempuri.org/IHABDataMainteService/InsertEmergentContactsSVResponse")]
        bool InsertEmergentContactsSV(string serviceType, string isMaintenance, string userAddress, string CellPhone, string CellPhoneMail, string HomeTelephone, string HomeAddress, string OtherFamily, string FamilyCellPhone, string FamilyMailAddress, string FamilyCompany, string FamilyCompanyAddress, string FamilyCompanyTelephone);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/UpdateEmergentContactsSV", ReplyAction="http://tempuri.org/IHABDataMainteService/UpdateEmergentContactsSVResponse")]
        bool UpdateEmergentContactsSV(string serviceType, string isMaintenance, string userAddress, string CellPhone, string CellPhoneMail, string HomeTelephone, string HomeAddress, string OtherFamily, string FamilyCellPhone, string FamilyMailAddress, string FamilyCompany, string FamilyCompanyAddress, string FamilyCompanyTelephone);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHABDataMainteService/Signin", ReplyAction="http://tempuri.org/IHABDataMainteService/SigninResponse")]
        short Signin(string username, string password);
    }
}
