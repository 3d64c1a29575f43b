namespace HABOnlineClientAuth.MaintenanceDataServices {
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    /// <summary>
    /// Inherits from System.ServiceModel.ClientBase&lt;IHABDataMainteService&gt;
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class HABDataMainteServiceClient : System.ServiceModel.ClientBase<IHABDataMainteService>, IHABDataMainteService {
        /// <summary>
        /// Initializes a new instance of HABDataMainteServiceClient
        /// </summary>
        public HABDataMainteServiceClient() {
        }
        
        /// <summary>
        /// Initializes a new instance of HABDataMainteServiceClient
        /// </summary>
        public HABDataMainteServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Initializes a new instance of HABDataMainteServiceClient
        /// </summary>
        public HABDataMainteServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Initializes a new instance of HABDataMainteServiceClient
        /// </summary>
        public HABDataMainteServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Initializes a new instance of HABDataMainteServiceClient
        /// </summary>
        public HABDataMainteServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool InsertAddresses(System.Guid parentHierarchyId, string address, string displayname, string sn, string givenname, string sn_kana, string given_kana, string displayname_kana, string mailnickname, string title, string department, string company, string officename, string l, string telnumber, int priority, short addresstype) {
            return base.Channel.InsertAddresses(parentHierarchyId, address, displayname, sn, givenname, sn_kana, given_kana, displayname_kana, mailnickname, title, department, company, officename, l, telnumber, priority, addresstype);
        }
        
        public bool InsertAddressesSV(string serviceType, string isMaintenance, System.Guid parentHierarchyId, string address, string displayname, string sn, string givenname, string sn_kana, string given_kana, string displayname_kana, string mailnickname, string title, string department, string company, string officename, string l, string telnumber, int priority, short addresstype) {
            return base.Channel.InsertAddressesSV(serviceType, isMaintenance, parentHierarchyId, address, displayname, sn, givenname, sn_kana, given_kana, displayname_kana, mailnickname, title, department, company, officename, l, telnumber, priority, addresstype);
        }
        
        public bool UpdateAddresses(System.Guid parentHierarchyId, System.Guid addressId, string address, string displayname, string sn, string givenname, string sn_kana, string given_kana, string displayname_kana, string mailnickname, string title, string department, string company, string officename, string l, string telnumber, int priority, short addresstype) {
            return base.Channel.UpdateAddresses(parentHierarchyId, addressId, address, displayname, sn, givenname, sn_kana, given_kana, displayname_kana, mailnickname, title, department, company, officename, l, telnumber, priority, addresstype);
        }
        
        public bool UpdateAddressesSV(string serviceType, string isMaintenance, System.Guid parentHierarchyId, System.Guid addressId, string address, string displayname, string sn, string givenname, string sn_kana, string given_kana, string displayname_kana, string mailnickname, string title, string department, string company, string officename, string l, string telnumber, int priority, short addresstype) {
            return base.Channel.UpdateAddressesSV(serviceType, isMaintenance, parentHierarchyId, addressId, address, displayname, sn, givenname, sn_kana, given_kana, displayname_kana, mailnickname, title, department, company, officename, l, telnumber, priority, addresstype);
        }
        
        public bool DeleteAddresses(System.Guid parentHierarchyId, System.Guid addressId) {
            return base.Channel.DeleteAddresses(parentHierarchyId, addressId);
        }
        
        public bool DeleteAddressesSV(string serviceType, string isMaintenance, System.Guid parentHierarchyId, System.Guid addressId) {
            return base.Channel.DeleteAddressesSV(serviceType, isMaintenance, parentHierarchyId, addressId);
        }
        
        public bool UpdateParentHIdAddresses(System.Guid parentHierarchyId, System.Guid addressId, System.Guid updateparentHId) {
            return base.Channel.UpdateParentHIdAddresses(parentHierarchyId, addressId, updateparentHId);
        }
        
        public bool UpdateParentHIdAddressesSV(string serviceType, string isMaintenance, System.Guid parentHierarchyId, System.Guid addressId, System.Guid updateparentHId) {
            return base.Channel.UpdateParentHIdAddressesSV(serviceType, isMaintenance, parentHierarchyId, addressId, updateparentHId);
        }
        
        public bool InsertHierarchies(System.Guid parentHierarchyId, string displayname, string description, int priority) {
            return base.Channel.InsertHierarchies(parentHierarchyId, displayname, description, priority);
        }
        
        public bool InsertHierarchiesSV(string serviceType, string isMaintenance, System.Guid parentHierarchyId, string displayname, string description, int priority) {
            return base.Channel.InsertHierarchiesSV(serviceType, isMaintenance, parentHierarchyId, displayname, description, priority);
        }
        
        public bool UpdateHierarchies(System.Guid parentHierarchyId, System.Guid hierarchyId, string displayname, string description, int priority) {
            return base.Channel.UpdateHierarchies(parentHierarchyId, hierarchyId, displayname, description, priority);
        }
        
        public bool UpdateHierarchiesSV(string serviceType, string isMaintenance, System.Guid parentHierarchyId, System.Guid hierarchyId, string displayname, string description, int priority) {
            return base.Channel.UpdateHierarchiesSV(serviceType, isMaintenance, parentHierarchyId, hierarchyId, displayname, description, priority);
        }
        
        public bool DeleteHierarchies(System.Guid ParentHierarchyId, System.Guid HierarchyId) {
            return base.Channel.DeleteHierarchies(ParentHierarchyId, HierarchyId);
        }
        
        public bool DeleteHierarchiesSV(string serviceType, string isMaintenance, System.Guid ParentHierarchyId, System.Guid HierarchyId) {
            return base.Channel.DeleteHierarchiesSV(serviceType, isMaintenance, ParentHierarchyId, HierarchyId);
        }
        
        public bool UpdateParentHIdHierarchies(System.Guid parentHierarchyId, System.Guid addressId, System.Guid updateparentHId) {
            return base.Channel.UpdateParentHIdHierarchies(parentHierarchyId, addressId, updateparentHId);
        }
        
        public bool UpdateParentHIdHierarchiesSV(string serviceType, string isMaintenance, System.Guid parentHierarchyId, System.Guid addressId, System.Guid updateparentHId) {
            return base.Channel.UpdateParentHIdHierarchiesSV(serviceType, isMaintenance, parentHierarchyId, addressId, updateparentHId);
        }
        
        public bool InsertAddressesEx(int Addressbookid, System.Guid ParentHierarchyId, string Address, string DisplayName, string sn, string givenName, string sn_kana, string given_kana, string DisplayName_kana, string mailNickname, string Title, string department, string company, string physicalDeliveryOfficeName, string l, string telephoneNumber, int Priority, short AddressType, string UserItem01, string UserItem02, string UserItem03, string UserItem04, string UserItem05, string UserItem06, string UserItem07, string UserItem08, string UserItem09, string UserItem10, string UserItem11, string UserItem12, string UserItem13, string UserItem14, string UserItem15) {
            return base.Channel.InsertAddressesEx(Addressbookid, ParentHierarchyId, Address, DisplayName, sn, givenName, sn_kana, given_kana, DisplayName_kana, mailNickname, Title, department, company, physicalDeliveryOfficeName, l, telephoneNumber, Priority, AddressType, UserItem01, UserItem02, UserItem03, UserItem04, UserItem05, UserItem06, UserItem07, UserItem08, UserItem09, UserItem10, UserItem11, UserItem12, UserItem13, UserItem14, UserItem15);
        }
        
        public bool InsertAddressesExSV(string serviceType, string isMaintenance, int Addressbookid, System.Guid ParentHierarchyId, string Address, string DisplayName, string sn, string givenName, string sn_kana, string given_kana, string DisplayName_kana, string mailNickname, string Title, string department, string company, string physicalDeliveryOfficeName, string l, string telephoneNumber, int Priority, short AddressType, string UserItem01, string UserItem02, string UserItem03, string UserItem04, string UserItem05, string UserItem06, string UserItem07, string UserItem08, string UserItem09, string UserItem10, string UserItem11, string UserItem12, string UserItem13, string UserItem14, string UserItem15) {
            return base.Channel.InsertAddressesExSV(serviceType, isMaintenance, Addressbookid, ParentHierarchyId, Address, DisplayName, sn, givenName, sn_kana, given_kana, DisplayName_kana, mailNickname, Title, department, company, physicalDeliveryOfficeName, l, telephoneNumber, Priority, AddressType, UserItem01, UserItem02, UserItem03, UserItem04, UserItem05, UserItem06, UserItem07, UserItem08, UserItem09, UserItem10, UserItem11, UserItem12, UserItem13, UserItem14, UserItem15);
        }
        
        public bool UpdateAddressesEx(int Addressbookid, System.Guid ParentHierarchyId, System.Guid AddressId, string Address, string DisplayName, string sn, string givenName, string sn_kana, string given_kana, string DisplayName_kana, string mailNickname, string Title, string department, string company, string physicalDeliveryOfficeName, string l, string telephoneNumber, int Priority, short AddressType, string UserItem01, string UserItem02, string UserItem03, string UserItem04, string UserItem05, string UserItem06, string UserItem07, string UserItem08, string UserItem09, string UserItem10, string UserItem11, string UserItem12, string UserItem13, string UserItem14, string UserItem15) {
            return base.Channel.UpdateAddressesEx(Addressbookid, ParentHierarchyId, AddressId, Address, DisplayName, sn, givenName, sn_kana, given_kana, DisplayName_kana, mailNickname, Title, department, company, physicalDeliveryOfficeName, l, telephoneNumber, Priority, AddressType, UserItem01, UserItem02, UserItem03, UserItem04, UserItem05, UserItem06, UserItem07, UserItem08, UserItem09, UserItem10, UserItem11, UserItem12, UserItem13, UserItem14, UserItem15);
        }
        
        public bool UpdateAddressesExSV(string serviceType, string isMaintenance, int Addressbookid, System.Guid ParentHierarchyId, System.Guid AddressId, string Address, string DisplayName, string sn, string givenName, string sn_kana, string given_kana, string DisplayName_kana, string mailNickname, string Title, string department, string company, string physicalDeliveryOfficeName, string l, string telephoneNumber, int Priority, short AddressType, string UserItem01, string UserItem02, string UserItem03, string UserItem04, string UserItem05, string UserItem06, string UserItem07, string UserItem08, string UserItem09, string UserItem10, string UserItem11, string UserItem12, string UserItem13, string UserItem14, string UserItem15) {
            return base.Channel.UpdateAddressesExSV(serviceType, isMaintenance, Addressbookid, ParentHierarchyId, AddressId, Address, DisplayName, sn, givenName, sn_kana, given_kana, DisplayName_kana, mailNickname, Title, department, company, physicalDeliveryOfficeName, l, telephoneNumber, Priority, AddressType, UserItem01, UserItem02, UserItem03, UserItem04, UserItem05, UserItem06, UserItem07, UserItem08, UserItem09, UserItem10, UserItem11, UserItem12, UserItem13, UserItem14, UserItem15);
        }
        
        public bool DeleteAddressesEx(int AddressBookID, System.Guid ParentHierarchyId, System.Guid AddressId) {
            return base.Channel.DeleteAddressesEx(AddressBookID, ParentHierarchyId, AddressId);
        }
        
        public bool DeleteAddressesExSV(string serviceType, string isMaintenance, int AddressBookID, System.Guid ParentHierarchyId, System.Guid AddressId) {
            return base.Channel.DeleteAddressesExSV(serviceType, isMaintenance, AddressBookID, ParentHierarchyId, AddressId);
        }
        
        public bool UpdateParentHIdAddressesEx(int AddressBookID, System.Guid ParentHierarchyId, System.Guid AddressId, System.Guid UpdateParentHId) {
            return base.Channel.UpdateParentHIdAddressesEx(AddressBookID, ParentHierarchyId, AddressId, UpdateParentHId);
        }
        
        public bool UpdateParentHIdAddressesExSV(string serviceType, string isMaintenance, int AddressBookID, System.Guid ParentHierarchyId, System.Guid AddressId, System.Guid UpdateParentHId) {
            return base.Channel.UpdateParentHIdAddressesExSV(serviceType, isMaintenance, AddressBookID, ParentHierarchyId, AddressId, UpdateParentHId);
        }
        
        public bool InsertHierarchiesEx(int AddressBookID, System.Guid ParentHierarchyId, string DisplayName, string Description, int Priority) {
            return base.Channel.InsertHierarchiesEx(AddressBookID, ParentHierarchyId, DisplayName, Description, Priority);
        }
        
        public bool InsertHierarchiesExSV(string serviceType, string isMaintenance, int AddressBookID, System.Guid ParentHierarchyId, string DisplayName, string Description, int Priority) {
            return base.Channel.InsertHierarchiesExSV(serviceType, isMaintenance, AddressBookID, ParentHierarchyId, DisplayName, Description, Priority);
        }
        
        public bool UpdateHierarchiesEx(int AddressBookID, System.Guid ParentHierarchyId, System.Guid HierarchyId, string DisplayName, string Description, int Priority) {
            return base.Channel.UpdateHierarchiesEx(AddressBookID, ParentHierarchyId, HierarchyId, DisplayName, Description, Priority);
        }
        
        public bool UpdateHierarchiesExSV(string serviceType, string isMaintenance, int AddressBookID, System.Guid ParentHierarchyId, System.Guid HierarchyId, string DisplayName, string Description, int Priority) {
            return base.Channel.UpdateHierarchiesExSV(serviceType, isMaintenance, AddressBookID, ParentHierarchyId, HierarchyId, DisplayName, Description, Priority);
        }
        
        public bool DeleteHierarchiesEx(int AddressBookID, System.Guid ParentHierarchyId, System.Guid HierarchyId) {
            return base.Channel.DeleteHierarchiesEx(AddressBookID, ParentHierarchyId, HierarchyId);
        }
        
        public bool DeleteHierarchiesExSV(string serviceType, string isMaintenance, int AddressBookID, System.Guid ParentHierarchyId, System.Guid HierarchyId) {
            return base.Channel.DeleteHierarchiesExSV(serviceType, isMaintenance, AddressBookID, ParentHierarchyId, HierarchyId);
        }
        
        public bool UpdateParentHIdHierarchiesEx(int AddressBookID, System.Guid ParentHierarchyId, System.Guid HierarchyId, System.Guid UpdateParentHId) {
            return base.Channel.UpdateParentHIdHierarchiesEx(AddressBookID, ParentHierarchyId, HierarchyId, UpdateParentHId);
        }
        
        public bool UpdateParentHIdHierarchiesExSV(string serviceType, string isMaintenance, int AddressBookID, System.Guid ParentHierarchyId, System.Guid HierarchyId, System.Guid UpdateParentHId) {
            return base.Channel.UpdateParentHIdHierarchiesExSV(serviceType, isMaintenance, AddressBookID, ParentHierarchyId, HierarchyId, UpdateParentHId);
        }
        
        public bool CheckDuplicateAddressBooks(System.Nullable<int> AddressBookID, string AddressBookCode) {
            return base.Channel.CheckDuplicateAddressBooks(AddressBookID, AddressBookCode);
        }
        
        public bool CheckDuplicateAddressBooksSV(string serviceType, string isMaintenance, System.Nullable<int> AddressBookID, string AddressBookCode) {
            return base.Channel.CheckDuplicateAddressBooksSV(serviceType, isMaintenance, AddressBookID, AddressBookCode);
        }
        
        public bool InsertAddressBooks(string addressBookCode, string displayName, bool enabled, bool accessRegurated, string displayColumns, string userItem01Name, string userItem02Name, string userItem03Name, string userItem04Name, string userItem05Name, string userItem06Name, string userItem07Name, string userItem08Name, string userItem09Name, string userItem10Name, string userItem11Name, string userItem12Name, string userItem13Name, string userItem14Name, string userItem15Name, bool userItem01Enabled, bool userItem02Enabled, bool userItem03Enabled, bool userItem04Enabled, bool userItem05Enabled, bool userItem06Enabled, bool userItem07Enabled, bool userItem08Enabled, bool userItem09Enabled, bool userItem10Enabled, bool userItem11Enabled, bool userItem12Enabled, bool userItem13Enabled, bool userItem14Enabled, bool userItem15Enabled, string[] addressBookUsers) {
            return base.Channel.InsertAddressBooks(addressBookCode, displayName, enabled, accessRegurated, displayColumns, userItem01Name, userItem02Name, userItem03Name, userItem04Name, userItem05Name, userItem06Name, userItem07Name, userItem08Name, userItem09Name, userItem10Name, userItem11Name, userItem12Name, userItem13Name, userItem14Name, userItem15Name, userItem01Enabled, userItem02Enabled, userItem03Enabled, userItem04Enabled, userItem05Enabled, userItem06Enabled, userItem07Enabled, userItem08Enabled, userItem09Enabled, userItem10Enabled, userItem11Enabled, userItem12Enabled, userItem13Enabled, userItem14Enabled, userItem15Enabled, addressBookUsers);
        }
        
        public bool InsertAddressBooksSV(string serviceType, string isMaintenance, string addressBookCode, string displayName, bool enabled, bool accessRegurated, string displayColumns, string userItem01Name, string userItem02Name, string userItem03Name, string userItem04Name, string userItem05Name, string userItem06Name, string userItem07Name, string userItem08Name, string userItem09Name, string userItem10Name, string userItem11Name, string userItem12Name, string userItem13Name, string userItem14Name, string userItem15Name, bool userItem01Enabled, bool userItem02Enabled, bool userItem03Enabled, bool userItem04Enabled, bool userItem05Enabled, bool userItem06Enabled, bool userItem07Enabled, bool userItem08Enabled, bool userItem09Enabled, bool userItem10Enabled, bool userItem11Enabled, bool userItem12Enabled, bool userItem13Enabled, bool userItem14Enabled, bool userItem15Enabled, string[] addressBookUsers) {
            return base.Channel.InsertAddressBooksSV(serviceType, isMaintenance, addressBookCode, displayName, enabled, accessRegurated, displayColumns, userItem01Name, userItem02Name, userItem03Name, userItem04Name, userItem05Name, userItem06Name, userItem07Name, userItem08Name, userItem09Name, userItem10Name, userItem11Name, userItem12Name, userItem13Name, userItem14Name, userItem15Name, userItem01Enabled, userItem02Enabled, userItem03Enabled, userItem04Enabled, userItem05Enabled, userItem06Enabled, userItem07Enabled, userItem08Enabled, userItem09Enabled, userItem10Enabled, userItem11Enabled, userItem12Enabled, userItem13Enabled, userItem14Enabled, userItem15Enabled, addressBookUsers);
        }
        
        public bool InsertAddressBooksV422(string serviceType, string isMaintenance, string addressBookCode, string displayName, bool enabled, bool accessRegurated, string displayColumns, string userItem01Name, string userItem02Name, string userItem03Name, string userItem04Name, string userItem05Name, string userItem06Name, string userItem07Name, string userItem08Name, string userItem09Name, string userItem10Name, string userItem11Name, string userItem12Name, string userItem13Name, string userItem14Name, string userItem15Name, bool userItem01Enabled, bool userItem02Enabled, bool userItem03Enabled, bool userItem04Enabled, bool userItem05Enabled, bool userItem06Enabled, bool userItem07Enabled, bool userItem08Enabled, bool userItem09Enabled, bool userItem10Enabled, bool userItem11Enabled, bool userItem12Enabled, bool userItem13Enabled, bool userItem14Enabled, bool userItem15Enabled, int priority, string[] addressBookUsers) {
            return base.Channel.InsertAddressBooksV422(serviceType, isMaintenance, addressBookCode, displayName, enabled, accessRegurated, displayColumns, userItem01Name, userItem02Name, userItem03Name, userItem04Name, userItem05Name, userItem06Name, userItem07Name, userItem08Name, userItem09Name, userItem10Name, userItem11Name, userItem12Name, userItem13Name, userItem14Name, userItem15Name, userItem01Enabled, userItem02Enabled, userItem03Enabled, userItem04Enabled, userItem05Enabled, userItem06Enabled, userItem07Enabled, userItem08Enabled, userItem09Enabled, userItem10Enabled, userItem11Enabled, userItem12Enabled, userItem13Enabled, userItem14Enabled, userItem15Enabled, priority, addressBookUsers);
        }
        
        public bool InsertAddressBooksV423(string serviceType, string isMaintenance, string addressBookCode, string displayName, bool enabled, bool accessRegurated, string displayColumns, string userItem01Name, string userItem02Name, string userItem03Name, string userItem04Name, string userItem05Name, string userItem06Name, string userItem07Name, string userItem08Name, string userItem09Name, string userItem10Name, string userItem11Name, string userItem12Name, string userItem13Name, string userItem14Name, string userItem15Name, bool userItem01Enabled, bool userItem02Enabled, bool userItem03Enabled, bool userItem04Enabled, bool userItem05Enabled, bool userItem06Enabled, bool userItem07Enabled, bool userItem08Enabled, bool userItem09Enabled, bool userItem10Enabled, bool userItem11Enabled, bool userItem12Enabled, bool userItem13Enabled, bool userItem14Enabled, bool userItem15Enabled, int priority, System.Collections.Generic.KeyValuePair<System.Guid, bool>[] groupList) {
            return base.Channel.InsertAddressBooksV423(serviceType, isMaintenance, addressBookCode, displayName, enabled, accessRegurated, displayColumns, userItem01Name, userItem02Name, userItem03Name, userItem04Name, userItem05Name, userItem06Name, userItem07Name, userItem08Name, userItem09Name, userItem10Name, userItem11Name, userItem12Name, userItem13Name, userItem14Name, userItem15Name, userItem01Enabled, userItem02Enabled, userItem03Enabled, userItem04Enabled, userItem05Enabled, userItem06Enabled, userItem07Enabled, userItem08Enabled, userItem09Enabled, userItem10Enabled, userItem11Enabled, userItem12Enabled, userItem13Enabled, userItem14Enabled, userItem15Enabled, priority, groupList);
        }
        
        public bool UpdateAddressBooks(int addressBookID, string addressBookCode, string displayName, bool enabled, bool accessRegurated, string displayColumns, string userItem01Name, string userItem02Name, string userItem03Name, string userItem04Name, string userItem05Name, string userItem06Name, string userItem07Name, string userItem08Name, string userItem09Name, string userItem10Name, string userItem11Name, string userItem12Name, string userItem13Name, string userItem14Name, string userItem15Name, bool userItem01Enabled, bool userItem02Enabled, bool userItem03Enabled, bool userItem04Enabled, bool userItem05Enabled, bool userItem06Enabled, bool userItem07Enabled, bool userItem08Enabled, bool userItem09Enabled, bool userItem10Enabled, bool userItem11Enabled, bool userItem12Enabled, bool userItem13Enabled, bool userItem14Enabled, bool userItem15Enabled, string[] addressBookUsers) {
            return base.Channel.UpdateAddressBooks(addressBookID, addressBookCode, displayName, enabled, accessRegurated, displayColumns, userItem01Name, userItem02Name, userItem03Name, userItem04Name, userItem05Name, userItem06Name, userItem07Name, userItem08Name, userItem09Name, userItem10Name, userItem11Name, userItem12Name, userItem13Name, userItem14Name, userItem15Name, userItem01Enabled, userItem02Enabled, userItem03Enabled, userItem04Enabled, userItem05Enabled, userItem06Enabled, userItem07Enabled, userItem08Enabled, userItem09Enabled, userItem10Enabled, userItem11Enabled, userItem12Enabled, userItem13Enabled, userItem14Enabled, userItem15Enabled, addressBookUsers);
        }
        
        public bool UpdateAddressBooksSV(string serviceType, string isMaintenance, int addressBookID, string addressBookCode, string displayName, bool enabled, bool accessRegurated, string displayColumns, string userItem01Name, string userItem02Name, string userItem03Name, string userItem04Name, string userItem05Name, string userItem06Name, string userItem07Name, string userItem08Name, string userItem09Name, string userItem10Name, string userItem11Name, string userItem12Name, string userItem13Name, string userItem14Name, string userItem15Name, bool userItem01Enabled, bool userItem02Enabled, bool userItem03Enabled, bool userItem04Enabled, bool userItem05Enabled, bool userItem06Enabled, bool userItem07Enabled, bool userItem08Enabled, bool userItem09Enabled, bool userItem10Enabled, bool userItem11Enabled, bool userItem12Enabled, bool userItem13Enabled, bool userItem14Enabled, bool userItem15Enabled, string[] addressBookUsers) {
            return base.Channel.UpdateAddressBooksSV(serviceType, isMaintenance, addressBookID, addressBookCode, displayName, enabled, accessRegurated, displayColumns, userItem01Name, userItem02Name, userItem03Name, userItem04Name, userItem05Name, userItem06Name, userItem07Name, userItem08Name, userItem09Name, userItem10Name, userItem11Name, userItem12Name, userItem13Name, userItem14Name, userItem15Name, userItem01Enabled, userItem02Enabled, userItem03Enabled, userItem04Enabled, userItem05Enabled, userItem06Enabled, userItem07Enabled, userItem08Enabled, userItem09Enabled, userItem10Enabled, userItem11Enabled, userItem12Enabled, userItem13Enabled, userItem14Enabled, userItem15Enabled, addressBookUsers);
        }
        
        public bool UpdateAddressBooksV422(string serviceType, string isMaintenance, int addressBookID, string addressBookCode, string displayName, bool enabled, bool accessRegurated, string displayColumns, string userItem01Name, string userItem02Name, string userItem03Name, string userItem04Name, string userItem05Name, string userItem06Name, string userItem07Name, string userItem08Name, string userItem09Name, string userItem10Name, string userItem11Name, string userItem12Name, string userItem13Name, string userItem14Name, string userItem15Name, bool userItem01Enabled, bool userItem02Enabled, bool userItem03Enabled, bool userItem04Enabled, bool userItem05Enabled, bool userItem06Enabled, bool userItem07Enabled, bool userItem08Enabled, bool userItem09Enabled, bool userItem10Enabled, bool userItem11Enabled, bool userItem12Enabled, bool userItem13Enabled, bool userItem14Enabled, bool userItem15Enabled, int priority, string[] addressBookUsers) {
            return base.Channel.UpdateAddressBooksV422(serviceType, isMaintenance, addressBookID, addressBookCode, displayName, enabled, accessRegurated, displayColumns, userItem01Name, userItem02Name, userItem03Name, userItem04Name, userItem05Name, userItem06Name, userItem07Name, userItem08Name, userItem09Name, userItem10Name, userItem11Name, userItem12Name, userItem13Name, userItem14Name, userItem15Name, userItem01Enabled, userItem02Enabled, userItem03Enabled, userItem04Enabled, userItem05Enabled, userItem06Enabled, userItem07Enabled, userItem08Enabled, userItem09Enabled, userItem10Enabled, userItem11Enabled, userItem12Enabled, userItem13Enabled, userItem14Enabled, userItem15Enabled, priority, addressBookUsers);
        }
        
        public bool UpdateAddressBooksV423(string serviceType, string isMaintenance, int addressBookID, string addressBookCode, string displayName, bool enabled, bool accessRegurated, string displayColumns, string userItem01Name, string userItem02Name, string userItem03Name, string userItem04Name, string userItem05Name, string userItem06Name, string userItem07Name, string userItem08Name, string userItem09Name, string userItem10Name, string userItem11Name, string userItem12Name, string userItem13Name, string userItem14Name, string userItem15Name, bool userItem01Enabled, bool userItem02Enabled, bool userItem03Enabled, bool userItem04Enabled, bool userItem05Enabled, bool userItem06Enabled, bool userItem07Enabled, bool userItem08Enabled, bool userItem09Enabled, bool userItem10Enabled, bool userItem11Enabled, bool userItem12Enabled, bool userItem13Enabled, bool userItem14Enabled, bool userItem15Enabled, int priority, System.Collections.Generic.KeyValuePair<System.Guid, bool>[] groupList) {
            return base.Channel.UpdateAddressBooksV423(serviceType, isMaintenance, addressBookID, addressBookCode, displayName, enabled, accessRegurated, displayColumns, userItem01Name, userItem02Name, userItem03Name, userItem04Name, userItem05Name, userItem06Name, userItem07Name, userItem08Name, userItem09Name, userItem10Name, userItem11Name, userItem12Name, userItem13Name, userItem14Name, userItem15Name, userItem01Enabled, userItem02Enabled, userItem03Enabled, userItem04Enabled, userItem05Enabled, userItem06Enabled, userItem07Enabled, userItem08Enabled, userItem09Enabled, userItem10Enabled, userItem11Enabled, userItem12Enabled, userItem13Enabled, userItem14Enabled, userItem15Enabled, priority, groupList);
        }
        
        public bool DeleteAddressBooks(int AddressBookID) {
            return base.Channel.DeleteAddressBooks(AddressBookID);
        }
        
        public bool DeleteAddressBooksSV(string serviceType, string isMaintenance, int AddressBookID) {
            return base.Channel.DeleteAddressBooksSV(serviceType, isMaintenance, AddressBookID);
        }
        
        public bool DeleteAddressCustomItemValue(int AddressBookID, string customItemColumnName) {
            return base.Channel.DeleteAddressCustomItemValue(AddressBookID, customItemColumnName);
        }
        
        public bool DeleteAddressCustomItemValueSV(string serviceType, string isMaintenance, int AddressBookID, string customItemColumnName) {
            return base.Channel.DeleteAddressCustomItemValueSV(serviceType, isMaintenance, AddressBookID, customItemColumnName);
        }
        
        public bool SetEnableAddressBooks(string serviceType, string isMaintenance, int AddressBookID, bool enabled) {
            return base.Channel.SetEnableAddressBooks(serviceType, isMaintenance, AddressBookID, enabled);
        }
        
        public bool UpdateAddressBookUsers(string serviceType, string isMaintenance, int AddressBookID) {
            return base.Channel.UpdateAddressBookUsers(serviceType, isMaintenance, AddressBookID);
        }
        
        public bool UpdateTempAddressBookUsers(string serviceType, string isMaintenance, System.Guid groupId, int AddressBookID, bool isRenew, string[] groupUsers) {
            return base.Channel.UpdateTempAddressBookUsers(serviceType, isMaintenance, groupId, AddressBookID, isRenew, groupUsers);
        }
        
        public bool InsertAddressBookGroups(string serviceType, string isMaintenance, string groupName, System.Collections.Generic.KeyValuePair<int, bool>[] bookList) {
            return base.Channel.InsertAddressBookGroups(serviceType, isMaintenance, groupName, bookList);
        }
        
        public bool InsertAddressBookGroupsV431(string serviceType, string isMaintenance, string groupName, bool isExclusion, System.Collections.Generic.KeyValuePair<int, bool>[] bookList) {
            return base.Channel.InsertAddressBookGroupsV431(serviceType, isMaintenance, groupName, isExclusion, bookList);
        }
        
        public bool UpdateAddressBookGroups(string serviceType, string isMaintenance, System.Guid groupId, string groupName, System.Collections.Generic.KeyValuePair<int, bool>[] bookList) {
            return base.Channel.UpdateAddressBookGroups(serviceType, isMaintenance, groupId, groupName, bookList);
        }
        
        public bool UpdateAddressBookGroupsV431(string serviceType, string isMaintenance, System.Guid groupId, string groupName, bool isExclusion, System.Collections.Generic.KeyValuePair<int, bool>[] bookList) {
            return base.Channel.UpdateAddressBookGroupsV431(serviceType, isMaintenance, groupId, groupName, isExclusion, bookList);
        }
        
        public bool DeleteAddressBookGroups(string serviceType, string isMaintenance, System.Guid groupId) {
            return base.Channel.DeleteAddressBookGroups(serviceType, isMaintenance, groupId);
        }
        
        public ResultInfoCSVGroup[] ImportAddressBookGroup(string serviceType, string isMaintenance, CSVGroupRecord[] groupRecord) {
            return base.Channel.ImportAddressBookGroup(serviceType, isMaintenance, groupRecord);
        }
        
        public CSVGroupRecord[] ExportAddressBookGroup(string serviceType, string isMaintenance, string groupName) {
            return base.Channel.ExportAddressBookGroup(serviceType, isMaintenance, groupName);
        }
        
        public bool UpdateAddressBookGroupUsers(string serviceType, string isMaintenance, System.Guid groupId) {
            return base.Channel.UpdateAddressBookGroupUsers(serviceType, isMaintenance, groupId);
        }
        
        public ResultInfoCSVGroup[] ImportAddressBookGroupUsers(string serviceType, string isMaintenance, CSVGroupUserRecord[] groupUserRecord) {
            return base.Channel.ImportAddressBookGroupUsers(serviceType, isMaintenance, groupUserRecord);
        }
        
        public CSVGroupUserRecord[] ExportAddressBookGroupUsers(string serviceType, string isMaintenance, string groupName) {
            return base.Channel.ExportAddressBookGroupUsers(serviceType, isMaintenance, groupName);
        }
        
        public bool IsAdmin(string userid) {
            return base.Channel.IsAdmin(userid);
        }
        
        public FederationConfig GetFederationConfig() {
            return base.Channel.GetFederationConfig();
        }
        
        public SAMLConfig GetSamlConfig() {
            return base.Channel.GetSamlConfig();
        }
        
        public bool InsertUsers(string userId, string password, bool isadmin, short authenticationtype, System.DateTime expdate, bool enabled) {
            return base.Channel.InsertUsers(userId, password, isadmin, authenticationtype, expdate, enabled);
        }
        
        public bool InsertUsersSV(string serviceType, string isMaintenance, string userId, string password, bool isadmin, short authenticationtype, System.DateTime expdate, bool enabled) {
            return base.Channel.InsertUsersSV(serviceType, isMaintenance, userId, password, isadmin, authenticationtype, expdate, enabled);
        }
        
        public bool InsertUsersV422(string serviceType, string isMaintenance, string userId, string password, string passwordSha2, bool isadmin, short authenticationtype, System.DateTime expdate, bool enabled, string o365Identifer, string o365Password, string o365PasswordSha2) {
            return base.Channel.InsertUsersV422(serviceType, isMaintenance, userId, password, passwordSha2, isadmin, authenticationtype, expdate, enabled, o365Identifer, o365Password, o365PasswordSha2);
        }
        
        public bool UpdateUsers(string userId, string password, bool isadmin, short authenticationtype, System.DateTime expdate, bool enabled) {
            return base.Channel.UpdateUsers(userId, password, isadmin, authenticationtype, expdate, enabled);
        }
        
        public bool UpdateUsersSV(string serviceType, string isMaintenance, string userId, string password, bool isadmin, short authenticationtype, System.DateTime expdate, bool enabled) {
            return base.Channel.UpdateUsersSV(serviceType, isMaintenance, userId, password, isadmin, authenticationtype, expdate, enabled);
        }
        
        public bool UpdateUsersV422(string serviceType, string isMaintenance, string userId, string password, string passwordSha2, bool isadmin, short authenticationtype, System.DateTime expdate, bool enabled, string o365Identifer, string o365Password, string o365PasswordSha2) {
            return base.Channel.UpdateUsersV422(serviceType, isMaintenance, userId, password, passwordSha2, isadmin, authenticationtype, expdate, enabled, o365Identifer, o365Password, o365PasswordSha2);
        }
        
        public bool DeleteUsers(string userId) {
            return base.Channel.DeleteUsers(userId);
        }
        
        public bool DeleteUsersSV(string serviceType, string isMaintenance, string userId) {
            return base.Channel.DeleteUsersSV(serviceType, isMaintenance, userId);
        }
        
        public bool UsersPasswordReset(string userId, string password) {
            return base.Channel.UsersPasswordReset(userId, password);
        }
        
        public bool UsersPasswordResetSV(string serviceType, string isMaintenance, string userId, string password) {
            return base.Channel.UsersPasswordResetSV(serviceType, isMaintenance, userId, password);
        }
        
        public bool UsersPasswordResetV422(string serviceType, string isMaintenance, string userId, string password, string passwordSha2, string o365Identifer, string o365Password, string o365PasswordSha2) {
            return base.Channel.UsersPasswordResetV422(serviceType, isMaintenance, userId, password, passwordSha2, o365Identifer, o365Password, o365PasswordSha2);
        }
        
        public bool UsersSetEnable(string userId, bool enabled) {
            return base.Channel.UsersSetEnable(userId, enabled);
        }

        public bool UsersSetEnableSV(string serviceType, string isMaintenance, string userId, bool enabled)
        {
            return base.Channel.UsersSetEnableSV(serviceType, isMaintenance, userId, enabled);
        }

        public bool InsertCustomersConfig(int cookieExpires, bool isDisplayCopy, int pageSize) {
            return base.Channel.InsertCustomersConfig(cookieExpires, isDisplayCopy, pageSize);
        }
        
        public bool InsertCustomersConfigSV(string serviceType, string isMaintenance, int cookieExpires, bool isDisplayCopy, int pageSize) {
            return base.Channel.InsertCustomersConfigSV(serviceType, isMaintenance, cookieExpires, isDisplayCopy, pageSize);
        }
        
        public bool UpdateCustomersConfig(int cookieExpires, bool isDisplayCopy, int pageSize) {
            return base.Channel.UpdateCustomersConfig(cookieExpires, isDisplayCopy, pageSize);
        }
        
        public bool UpdateCustomersConfigSV(string serviceType, string isMaintenance, int cookieExpires, bool isDisplayCopy, int pageSize) {
            return base.Channel.UpdateCustomersConfigSV(serviceType, isMaintenance, cookieExpires, isDisplayCopy, pageSize);
        }
        
        public ResultInfo SetDbCSVData(string serviceType, string isMaintenance, bool isServiceExist, bool isOldVersion, CSVRecord csv) {
            return base.Channel.SetDbCSVData(serviceType, isMaintenance, isServiceExist, isOldVersion, csv);
        }
        
        public bool InsertEmergentContactsSV(string serviceType, string isMaintenance, string userAddress, string CellPhone, string CellPhoneMail, string HomeTelephone, string HomeAddress, string OtherFamily, string FamilyCellPhone, string FamilyMailAddress, string FamilyCompany, string FamilyCompanyAddress, string FamilyCompanyTelephone) {
            return base.Channel.InsertEmergentContactsSV(serviceType, isMaintenance, userAddress, CellPhone, CellPhoneMail, HomeTelephone, HomeAddress, OtherFamily, FamilyCellPhone, FamilyMailAddress, FamilyCompany, FamilyCompanyAddress, FamilyCompanyTelephone);
        }
        
        public bool UpdateEmergentContactsSV(string serviceType, string isMaintenance, string userAddress, string CellPhone, string CellPhoneMail, string HomeTelephone, string HomeAddress, string OtherFamily, string FamilyCellPhone, string FamilyMailAddress, string FamilyCompany, string FamilyCompanyAddress, string FamilyCompanyTelephone) {
            return base.Channel.UpdateEmergentContactsSV(serviceType, isMaintenance, userAddress, CellPhone, CellPhoneMail, HomeTelephone, HomeAddress, OtherFamily, FamilyCellPhone, FamilyMailAddress, FamilyCompany, FamilyCompanyAddress, FamilyCompanyTelephone);
        }

        public short Signin(string username, string password)
        {
            return base.Channel.Signin(username, password);
        }
    }
}
