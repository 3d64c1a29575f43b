/*
 * Creates a record whose constructor assigns a starting value to each inherited property it lists:
 * empty text for the string properties, Guid.Empty for the identifier properties and zero for
 * AddressBookID, so a fresh record has defined values before any CSV data is filled in.
 */
using System;

namespace DrameVia
{
    /// <summary>
    /// The properties set in the constructor come from the base class of the same name in another
    /// namespace.
    /// </summary>
    public class CSVRecord : HABOnlineClientAuth.MaintenanceDataServices.CSVRecord
    {
        public CSVRecord()
        {
            // Text properties, including the Update ones and all fifteen user items, receive
            // string.Empty rather than null.
            Operator = string.Empty;
            ClassObject = string.Empty;
            DisplayName = string.Empty;
            DisplayNameKana = string.Empty;
            Priority = string.Empty;
            ParentHierarchyPath = string.Empty;
            Address = string.Empty;
            Sn = string.Empty;
            GivenName = string.Empty;
            SnKana = string.Empty;
            GivenNameKana = string.Empty;
            MailNickname = string.Empty;
            Title = string.Empty;
            Department = string.Empty;
            Company = string.Empty;
            PhysicalDeliveryOfficeName = string.Empty;
            L = string.Empty;
            TelephoneNumber = string.Empty;
            AddressType = string.Empty;
            Description = string.Empty;
            UpdateDisplayName = string.Empty;
            UpdateAddress = string.Empty;
            UpdateParentHierarchyPath = string.Empty;
            AddressBookCode = string.Empty;
            UserItem01 = string.Empty;
            UserItem02 = string.Empty;
            UserItem03 = string.Empty;
            UserItem04 = string.Empty;
            UserItem05 = string.Empty;
            UserItem06 = string.Empty;
            UserItem07 = string.Empty;
            UserItem08 = string.Empty;
            UserItem09 = string.Empty;
            UserItem10 = string.Empty;
            UserItem11 = string.Empty;
            UserItem12 = string.Empty;
            UserItem13 = string.Empty;
            UserItem14 = string.Empty;
            UserItem15 = string.Empty;
            // Guid.Empty marks an identifier that has not been filled in yet.
            ParentHierarchyId = Guid.Empty;
            Id = Guid.Empty;
            UpdateParentHierarchyId = Guid.Empty;
            // AddressBookID starts at 0 until a value is assigned.
            AddressBookID = 0;
        }

    }
}
