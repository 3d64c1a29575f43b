namespace DrameVia.HABDataServiceReference
{
    /// <summary>
    /// アドレスを表すクライアント側エンティティ クラスです。
    /// </summary>
    [System.Data.Services.Common.EntitySet("Addresses")]
    [System.Data.Services.Common.DataServiceKey("CustomerId", "ParentHierarchyId", "AddressId", "AddressBookID")]
    public class Addresses : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Guid _CustomerId;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Guid _ParentHierarchyId;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Guid _AddressId;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Address;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _DisplayName;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _sn;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _givenName;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _sn_kana;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _given_kana;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _DisplayName_kana;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _mailNickname;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Title;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _department;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _company;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _physicalDeliveryOfficeName;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _l;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _telephoneNumber;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _Priority;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private short _AddressType;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.DateTime _CreatedDate;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.DateTime _LastModified;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _AddressBookID;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _UserItem01;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _UserItem02;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _UserItem03;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _UserItem04;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _UserItem05;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _UserItem06;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _UserItem07;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _UserItem08;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _UserItem09;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _UserItem10;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _UserItem11;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _UserItem12;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _UserItem13;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _UserItem14;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _UserItem15;

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public static Addresses CreateAddresses(System.Guid customerId, System.Guid parentHierarchyId, System.Guid addressId, string address, string displayName, string sn, string givenName, string sn_kana, string given_kana, string displayName_kana, string mailNickname, string title, string department, string company, string physicalDeliveryOfficeName, string l, string telephoneNumber, int priority, short addressType, System.DateTime createdDate, System.DateTime lastModified, int addressBookID)
        {
            Addresses addresses = new Addresses();
            addresses.CustomerId = customerId;
            addresses.ParentHierarchyId = parentHierarchyId;
            addresses.AddressId = addressId;
            addresses.Address = address;
            addresses.DisplayName = displayName;
            addresses.sn = sn;
            addresses.givenName = givenName;
            addresses.sn_kana = sn_kana;
            addresses.given_kana = given_kana;
            addresses.DisplayName_kana = displayName_kana;
            addresses.mailNickname = mailNickname;
            addresses.Title = title;
            addresses.department = department;
            addresses.company = company;
            addresses.physicalDeliveryOfficeName = physicalDeliveryOfficeName;
            addresses.l = l;
            addresses.telephoneNumber = telephoneNumber;
            addresses.Priority = priority;
            addresses.AddressType = addressType;
            addresses.CreatedDate = createdDate;
            addresses.LastModified = lastModified;
            addresses.AddressBookID = addressBookID;
            return addresses;
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Guid CustomerId
        {
            get
            {
                return this._CustomerId;
            }
            set
            {
                this._CustomerId = value;
                this.OnPropertyChanged("CustomerId");
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Guid ParentHierarchyId
        {
            get
            {
                return this._ParentHierarchyId;
            }
            set
            {
                this._ParentHierarchyId = value;
                this.OnPropertyChanged("ParentHierarchyId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Guid AddressId
        {
            get
            {
                return this._AddressId;
            }
            set
            {
                this._AddressId = value;
                this.OnPropertyChanged("AddressId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Address
        {
            get
            {
                return this._Address;
            }
            set
            {
                this._Address = value;
                this.OnPropertyChanged("Address");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string DisplayName
        {
            get
            {
                return this._DisplayName;
            }
            set
            {
                this._DisplayName = value;
                this.OnPropertyChanged("DisplayName");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string sn
        {
            get
            {
                return this._sn;
            }
            set
            {
                this._sn = value;
                this.OnPropertyChanged("sn");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string givenName
        {
            get
            {
                return this._givenName;
            }
            set
            {
                this._givenName = value;
                this.OnPropertyChanged("givenName");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string sn_kana
        {
            get
            {
                return this._sn_kana;
            }
            set
            {
                this._sn_kana = value;
                this.OnPropertyChanged("sn_kana");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string given_kana
        {
            get
            {
                return this._given_kana;
            }
            set
            {
                this._given_kana = value;
                this.OnPropertyChanged("given_kana");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string DisplayName_kana
        {
            get
            {
                return this._DisplayName_kana;
            }
            set
            {
                this._DisplayName_kana = value;
                this.OnPropertyChanged("DisplayName_kana");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string mailNickname
        {
            get
            {
                return this._mailNickname;
            }
            set
            {
                this._mailNickname = value;
                this.OnPropertyChanged("mailNickname");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Title
        {
            get
            {
                return this._Title;
            }
            set
            {
                this._Title = value;
                this.OnPropertyChanged("Title");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string department
        {
            get
            {
                return this._department;
            }
            set
            {
                this._department = value;
                this.OnPropertyChanged("department");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string company
        {
            get
            {
                return this._company;
            }
            set
            {
                this._company = value;
                this.OnPropertyChanged("company");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string physicalDeliveryOfficeName
        {
            get
            {
                return this._physicalDeliveryOfficeName;
            }
            set
            {
                this._physicalDeliveryOfficeName = value;
                this.OnPropertyChanged("physicalDeliveryOfficeName");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string l
        {
            get
            {
                return this._l;
            }
            set
            {
                this._l = value;
                this.OnPropertyChanged("l");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string telephoneNumber
        {
            get
            {
                return this._telephoneNumber;
            }
            set
            {
                this._telephoneNumber = value;
                this.OnPropertyChanged("telephoneNumber");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int Priority
        {
            get
            {
                return this._Priority;
            }
            set
            {
                this._Priority = value;
                this.OnPropertyChanged("Priority");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public short AddressType
        {
            get
            {
                return this._AddressType;
            }
            set
            {
                this._AddressType = value;
                this.OnPropertyChanged("AddressType");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.DateTime CreatedDate
        {
            get
            {
                return this._CreatedDate;
            }
            set
            {
                this._CreatedDate = value;
                this.OnPropertyChanged("CreatedDate");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.DateTime LastModified
        {
            get
            {
                return this._LastModified;
            }
            set
            {
                this._LastModified = value;
                this.OnPropertyChanged("LastModified");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int AddressBookID
        {
            get
            {
                return this._AddressBookID;
            }
            set
            {
                this._AddressBookID = value;
                this.OnPropertyChanged("AddressBookID");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string UserItem01
        {
            get
            {
                return this._UserItem01;
            }
            set
            {
                this._UserItem01 = value;
                this.OnPropertyChanged("UserItem01");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string UserItem02
        {
            get
            {
                return this._UserItem02;
            }
            set
            {
                this._UserItem02 = value;
                this.OnPropertyChanged("UserItem02");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string UserItem03
        {
            get
            {
                return this._UserItem03;
            }
            set
            {
                this._UserItem03 = value;
                this.OnPropertyChanged("UserItem03");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string UserItem04
        {
            get
            {
                return this._UserItem04;
            }
            set
            {
                this._UserItem04 = value;
                this.OnPropertyChanged("UserItem04");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string UserItem05
        {
            get
            {
                return this._UserItem05;
            }
            set
            {
                this._UserItem05 = value;
                this.OnPropertyChanged("UserItem05");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string UserItem06
        {
            get
            {
                return this._UserItem06;
            }
            set
            {
                this._UserItem06 = value;
                this.OnPropertyChanged("UserItem06");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string UserItem07
        {
            get
            {
                return this._UserItem07;
            }
            set
            {
                this._UserItem07 = value;
                this.OnPropertyChanged("UserItem07");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string UserItem08
        {
            get
            {
                return this._UserItem08;
            }
            set
            {
                this._UserItem08 = value;
                this.OnPropertyChanged("UserItem08");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string UserItem09
        {
            get
            {
                return this._UserItem09;
            }
            set
            {
                this._UserItem09 = value;
                this.OnPropertyChanged("UserItem09");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string UserItem10
        {
            get
            {
                return this._UserItem10;
            }
            set
            {
                this._UserItem10 = value;
                this.OnPropertyChanged("UserItem10");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string UserItem11
        {
            get
            {
                return this._UserItem11;
            }
            set
            {
                this._UserItem11 = value;
                this.OnPropertyChanged("UserItem11");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string UserItem12
        {
            get
            {
                return this._UserItem12;
            }
            set
            {
                this._UserItem12 = value;
                this.OnPropertyChanged("UserItem12");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string UserItem13
        {
            get
            {
                return this._UserItem13;
            }
            set
            {
                this._UserItem13 = value;
                this.OnPropertyChanged("UserItem13");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string UserItem14
        {
            get
            {
                return this._UserItem14;
            }
            set
            {
                this._UserItem14 = value;
                this.OnPropertyChanged("UserItem14");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string UserItem15
        {
            get
            {
                return this._UserItem15;
            }
            set
            {
                this._UserItem15 = value;
                this.OnPropertyChanged("UserItem15");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    /// <summary>
    /// 階層を表すクライアント側エンティティ クラスです。
    /// </summary>
    [System.Data.Services.Common.EntitySet("Hierarchies")]
    [System.Data.Services.Common.DataServiceKey("CustomerId", "ParentHierarchyId", "HierarchyId", "AddressBookID")]
    public class Hierarchies : System.ComponentModel.INotifyPropertyChanged
    {
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Guid _CustomerId;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Guid _ParentHierarchyId;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Guid _HierarchyId;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _DisplayName;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Description;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _Priority;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.DateTime _CreatedDate;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.DateTime _LastModified;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _AddressBookID;

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public static Hierarchies CreateHierarchies(System.Guid customerId, System.Guid parentHierarchyId, System.Guid hierarchyId, string displayName, int priority, System.DateTime createdDate, System.DateTime lastModified, int addressBookID)
        {
            Hierarchies hierarchies = new Hierarchies();
            hierarchies.CustomerId = customerId;
            hierarchies.ParentHierarchyId = parentHierarchyId;
            hierarchies.HierarchyId = hierarchyId;
            hierarchies.DisplayName = displayName;
            hierarchies.Priority = priority;
            hierarchies.CreatedDate = createdDate;
            hierarchies.LastModified = lastModified;
            hierarchies.AddressBookID = addressBookID;
            return hierarchies;
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Guid CustomerId
        {
            get
            {
                return this._CustomerId;
            }
            set
            {
                this._CustomerId = value;
                this.OnPropertyChanged("CustomerId");
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Guid ParentHierarchyId
        {
            get
            {
                return this._ParentHierarchyId;
            }
            set
            {
                this._ParentHierarchyId = value;
                this.OnPropertyChanged("ParentHierarchyId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Guid HierarchyId
        {
            get
            {
                return this._HierarchyId;
            }
            set
            {
                this._HierarchyId = value;
                this.OnPropertyChanged("HierarchyId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string DisplayName
        {
            get
            {
                return this._DisplayName;
            }
            set
            {
                this._DisplayName = value;
                this.OnPropertyChanged("DisplayName");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
                this.OnPropertyChanged("Description");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int Priority
        {
            get
            {
                return this._Priority;
            }
            set
            {
                this._Priority = value;
                this.OnPropertyChanged("Priority");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.DateTime CreatedDate
        {
            get
            {
                return this._CreatedDate;
            }
            set
            {
                this._CreatedDate = value;
                this.OnPropertyChanged("CreatedDate");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.DateTime LastModified
        {
            get
            {
                return this._LastModified;
            }
            set
            {
                this._LastModified = value;
                this.OnPropertyChanged("LastModified");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int AddressBookID
        {
            get
            {
                return this._AddressBookID;
            }
            set
            {
                this._AddressBookID = value;
                this.OnPropertyChanged("AddressBookID");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
}
