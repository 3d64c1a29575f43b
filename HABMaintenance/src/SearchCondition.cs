/*
 * Holds one address book search: fixed text fields for standard directory attributes plus fifteen
 * numbered user items, each with an enabled flag, a label and a search value. The constructor
 * first resets every field through InitializeClass. When an address book is given, it then copies
 * only each item's enabled flag and label from it by reflection, leaving all search values empty
 * for the caller to fill.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace DrameVia
{
    /// <summary>
    ///  アドレス帳の検索条件定義
    /// </summary>
    public class SearchCondition
    {
        #region 条件文字キー

        /// <summary>
        /// Starts false after construction; nothing in this class sets it to true.
        /// </summary>
        public Boolean IsEnableCondition { get; set; }
        public string DisplayName { get; set; }

        public string DisplayName_kana { get; set; }
        public string sn { get; set; }
        public string sn_kana { get; set; }
        public string givenName { get; set; }
        public string given_kana { get; set; }

        public string Title { get; set; }
        public string mailNickname { get; set; }
        public string Address { get; set; }
        public string company { get; set; }
        public string department { get; set; }

        public string telephoneNumber { get; set; }
        public string l { get; set; }
        public string physicalDeliveryOfficeName { get; set; }


        /// <summary>
        /// The fifteen UserItemNN triples are reached by name through reflection. Renaming one or
        /// changing its two-digit number therefore breaks both loops at run time rather than at
        /// compile time.
        /// </summary>
        public Boolean UserItem01Enabled { get; set; }
        public string UserItem01Name { get; set; }
        public string UserItem01 { get; set; }

        public Boolean UserItem02Enabled { get; set; }
        public string UserItem02Name { get; set; }
        public string UserItem02 { get; set; }

        public Boolean UserItem03Enabled { get; set; }
        public string UserItem03Name { get; set; }
        public string UserItem03 { get; set; }

        public Boolean UserItem04Enabled { get; set; }
        public string UserItem04Name { get; set; }
        public string UserItem04 { get; set; }

        public Boolean UserItem05Enabled { get; set; }
        public string UserItem05Name { get; set; }
        public string UserItem05 { get; set; }

        public Boolean UserItem06Enabled { get; set; }
        public string UserItem06Name { get; set; }
        public string UserItem06 { get; set; }

        public Boolean UserItem07Enabled { get; set; }
        public string UserItem07Name { get; set; }
        public string UserItem07 { get; set; }

        public Boolean UserItem08Enabled { get; set; }
        public string UserItem08Name { get; set; }
        public string UserItem08 { get; set; }

        public Boolean UserItem09Enabled { get; set; }
        public string UserItem09Name { get; set; }
        public string UserItem09 { get; set; }

        public Boolean UserItem10Enabled { get; set; }
        public string UserItem10Name { get; set; }
        public string UserItem10 { get; set; }

        public Boolean UserItem11Enabled { get; set; }
        public string UserItem11Name { get; set; }
        public string UserItem11 { get; set; }

        public Boolean UserItem12Enabled { get; set; }
        public string UserItem12Name { get; set; }
        public string UserItem12 { get; set; }

        public Boolean UserItem13Enabled { get; set; }
        public string UserItem13Name { get; set; }
        public string UserItem13 { get; set; }

        public Boolean UserItem14Enabled { get; set; }
        public string UserItem14Name { get; set; }
        public string UserItem14 { get; set; }

        public Boolean UserItem15Enabled { get; set; }
        public string UserItem15Name { get; set; }
        public string UserItem15 { get; set; }
        #endregion
        #region アドレス設定情報
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="addressBook">アドレス情報</param>
        public SearchCondition(HABDataServiceReference.AddressBooks addressBook)
        {
            //初期化
            this.InitializeClass();

            // With a null address book, every property keeps the empty or false value set just
            // above.
            if (addressBook != null)
            {
                // 取得したアドレス帳を該当のプロパティを検索し、プロパティを追加する
                Type type = addressBook.GetType();
                Type thisClass = this.GetType();

                for (int i = 1; i <= 15; ++i)
                {
                    // The {0:00} format pads to two digits, so i = 7 produces UserItem07Enabled
                    // and i = 15 produces UserItem15Enabled.
                    string format_userItemEnabled = string.Format("UserItem{0:00}Enabled", i);
                    PropertyInfo propertyInfoEnabled = type.GetProperty(format_userItemEnabled);
                    // Both the address book type and this class must expose a property with this
                    // exact name, and the value read must be assignable to the Boolean target.
                    // Otherwise GetProperty yields null or SetValue rejects the value, and the
                    // call throws.
                    thisClass.GetProperty(format_userItemEnabled).SetValue(this, propertyInfoEnabled.GetValue(addressBook, null), null);

                    string format_userItemName = string.Format("UserItem{0:00}Name", i);
                    PropertyInfo propertyInfoName = type.GetProperty(format_userItemName);
                    // The label is copied the same way, but the matching UserItemNN search value
                    // is not taken from the address book.
                    thisClass.GetProperty(format_userItemName).SetValue(this, propertyInfoName.GetValue(addressBook, null), null);
                }
            }
        }

        /// <summary>
        /// searchconditionクラスの初期化
        /// </summary>
        private void InitializeClass()
        {
            // Strings start empty rather than null, so callers can compare or trim them without
            // null checks.
            this.IsEnableCondition = false;
            this.DisplayName = string.Empty;

            this.DisplayName_kana = string.Empty;
            this.sn = string.Empty;
            this.sn_kana = string.Empty;
            this.givenName = string.Empty;
            this.given_kana = string.Empty; 

            this.Title = string.Empty;
            this.mailNickname = string.Empty;
            this.Address = string.Empty;
            this.company = string.Empty;
            this.department = string.Empty;

            this.telephoneNumber = string.Empty;
            this.l = string.Empty;
            this.physicalDeliveryOfficeName = string.Empty;

            // Reflection on this instance's runtime type sets the fifteen numbered items without
            // forty-five separate assignments.
            Type type = this.GetType();

            for (int i = 1; i <= 15; ++i)
            {
                type.GetProperty(string.Format("UserItem{0:00}Enabled", i)).SetValue(this, false, null);
                type.GetProperty(string.Format("UserItem{0:00}Name", i)).SetValue(this, string.Empty, null);
                // Each pass of i resets three properties. For i = 3, UserItem03Enabled becomes
                // false, and UserItem03Name and UserItem03 become empty.
                type.GetProperty(string.Format("UserItem{0:00}", i)).SetValue(this, string.Empty, null);
            }
        }

        #endregion
    }
}
