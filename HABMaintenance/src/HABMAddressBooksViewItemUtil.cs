/*
 * Maps address-book field keys to their Japanese display names and builds list-view rows from
 * those pairs. The Key_ constants hold the keys and the Name_ constants hold the labels shown to
 * the user. GetAllViewItemList creates one ListViewItem per field, with the label as the item text
 * and the key as its only sub-item, and it stores each new item in the matching static Item_ field
 * as well as returning all of them in one list. InitialViewItem is a comma-separated list of keys
 * for the default display. It names the fourteen standard fields in its own order and none of the
 * UserItem keys.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DrameVia
{
    /// <summary>
    /// アドレス帳ビューの項目クラス
    /// </summary>
    public class HABMAddressBooksViewItemUtil
    {
        #region 項目キー定数

        /// <summary>メールアドレス</summary>
        public const string Key_Address = "Address";

        /// <summary>表示名</summary>
        public const string Key_DisplayName = "DisplayName";

        /// <summary>姓</summary>
        public const string Key_sn = "sn";

        /// <summary>名前</summary>
        public const string Key_givenName = "givenName";

        /// <summary>フリガナ(姓)</summary>
        public const string Key_sn_kana = "sn_kana";

        /// <summary>フリガナ(名前)</summary>
        public const string Key_given_kana = "given_kana";

        /// <summary>フリガナ(表示名)</summary>
        public const string Key_DisplayName_kana = "DisplayName_kana";

        /// <summary>エイリアス</summary>
        public const string Key_mailNickname = "mailNickname";

        /// <summary>役職</summary>
        public const string Key_Title = "Title";

        /// <summary>部署</summary>
        public const string Key_department = "department";

        /// <summary>会社</summary>
        public const string Key_company = "company";

        /// <summary>事業所</summary>
        public const string Key_physicalDeliveryOfficeName = "physicalDeliveryOfficeName";

        /// <summary>市区町村</summary>
        public const string Key_ｌ = "ｌ";

        /// <summary>電話番号</summary>
        public const string Key_telephoneNumber = "telephoneNumber";

        /// <summary>カスタム01</summary>
        public const string Key_UserItem01 = "UserItem01";

        /// <summary>カスタム項目02</summary>
        public const string Key_UserItem02 = "UserItem02";

        /// <summary>カスタム項目03</summary>
        public const string Key_UserItem03 = "UserItem03";

        /// <summary>カスタム項目04</summary>
        public const string Key_UserItem04 = "UserItem04";

        /// <summary>カスタム項目05</summary>
        public const string Key_UserItem05 = "UserItem05";

        /// <summary>カスタム項目06</summary>
        public const string Key_UserItem06 = "UserItem06";

        /// <summary>カスタム項目07</summary>
        public const string Key_UserItem07 = "UserItem07";

        /// <summary>カスタム項目08</summary>
        public const string Key_UserItem08 = "UserItem08";

        /// <summary>カスタム項目09</summary>
        public const string Key_UserItem09 = "UserItem09";

        /// <summary>カスタム項目10</summary>
        public const string Key_UserItem10 = "UserItem10";

        /// <summary>カスタム項目11</summary>
        public const string Key_UserItem11 = "UserItem11";

        /// <summary>カスタム項目12</summary>
        public const string Key_UserItem12 = "UserItem12";

        /// <summary>カスタム項目13</summary>
        public const string Key_UserItem13 = "UserItem13";

        /// <summary>カスタム項目14</summary>
        public const string Key_UserItem14 = "UserItem14";

        /// <summary>カスタム項目15</summary>
        public const string Key_UserItem15 = "UserItem15";

        #endregion

        #region 項目名

        /// <summary>メールアドレス</summary>
        public const string Name_Address            = "メールアドレス";

        /// <summary>表示名</summary>
        public const string Name_DisplayName        = "表示名";

        /// <summary>姓</summary>
        public const string Name_sn                 = "姓";

        /// <summary>名前</summary>
        public const string Name_givenName          = "名前";

        /// <summary>フリガナ(姓)</summary>
        public const string Name_sn_kana            = "フリガナ(姓)";

        /// <summary>フリガナ(名前)</summary>
        public const string Name_given_kana         = "フリガナ(名)";

        /// <summary>フリガナ(表示名)</summary>
        public const string Name_DisplayName_kana   = "フリガナ(表示名)";

        /// <summary>エイリアス</summary>
        public const string Name_mailNickname       = "エイリアス";

        /// <summary>役職</summary>
        public const string Name_Title              = "役職";

        /// <summary>部署</summary>
        public const string Name_department         = "部署";

        /// <summary>会社</summary>
        public const string Name_company            = "会社";

        /// <summary>事業所</summary>
        public const string Name_physicalDeliveryOfficeName = "事業所";

        /// <summary>市区町村</summary>
        public const string Name_ｌ                 = "市区町村";

        /// <summary>電話番号</summary>
        public const string Name_telephoneNumber    = "電話番号";

        /// <summary>カスタム項目 01</summary>
        public const string Name_UserItem01         = "カスタム項目01";

        /// <summary>カスタム項目 02</summary>
        public const string Name_UserItem02         = "カスタム項目02";

        /// <summary>カスタム項目 03</summary>
        public const string Name_UserItem03         = "カスタム項目03";

        /// <summary>カスタム項目 04</summary>
        public const string Name_UserItem04         = "カスタム項目04";

        /// <summary>カスタム項目 05</summary>
        public const string Name_UserItem05         = "カスタム項目05";

        /// <summary>カスタム項目 06</summary>
        public const string Name_UserItem06         = "カスタム項目06";

        /// <summary>カスタム項目 07</summary>
        public const string Name_UserItem07         = "カスタム項目07";

        /// <summary>カスタム項目 08</summary>
        public const string Name_UserItem08         = "カスタム項目08";

        /// <summary>カスタム項目 09</summary>
        public const string Name_UserItem09         = "カスタム項目09";

        /// <summary>カスタム項目 10</summary>
        public const string Name_UserItem10         = "カスタム項目10";

        /// <summary>カスタム項目 11</summary>
        public const string Name_UserItem11         = "カスタム項目11";

        /// <summary>カスタム項目 12</summary>
        public const string Name_UserItem12         = "カスタム項目12";

        /// <summary>カスタム項目 13</summary>
        public const string Name_UserItem13         = "カスタム項目13";

        /// <summary>カスタム項目 14</summary>
        public const string Name_UserItem14         = "カスタム項目14";

        /// <summary>カスタム項目 15</summary>
        public const string Name_UserItem15         = "カスタム項目15";

        #endregion

        #region 項目

        // 各項目
        public static ListViewItem Item_Address;
        /// <summary>
        /// Each of these fields points at the item made by the latest GetAllViewItemList call and
        /// is overwritten by the next call; before any call they are null unless set elsewhere.
        /// </summary>
        public static ListViewItem Item_DisplayName;
        public static ListViewItem Item_sn;
        public static ListViewItem Item_givenName;
        public static ListViewItem Item_sn_kana;
        public static ListViewItem Item_given_kana;
        public static ListViewItem Item_DisplayName_kana;
        public static ListViewItem Item_mailNickname;
        public static ListViewItem Item_Title;
        public static ListViewItem Item_department;
        public static ListViewItem Item_company;
        public static ListViewItem Item_physicalDeliveryOfficeName;
        public static ListViewItem Item_ｌ;
        public static ListViewItem Item_telephoneNumber;
        /// <summary>
        /// GetAllViewItemList does not assign this field, and no other code in this class sets it
        /// either.
        /// </summary>
        public static ListViewItem Item_AddressType;
        public static ListViewItem Item_UserItem01;
        public static ListViewItem Item_UserItem02;
        public static ListViewItem Item_UserItem03;
        public static ListViewItem Item_UserItem04;
        public static ListViewItem Item_UserItem05;
        public static ListViewItem Item_UserItem06;
        public static ListViewItem Item_UserItem07;
        public static ListViewItem Item_UserItem08;
        public static ListViewItem Item_UserItem09;
        public static ListViewItem Item_UserItem10;
        public static ListViewItem Item_UserItem11;
        public static ListViewItem Item_UserItem12;
        public static ListViewItem Item_UserItem13;
        public static ListViewItem Item_UserItem14;
        public static ListViewItem Item_UserItem15;
        /// <summary>
        /// These three fields, like Item_AddressType, are not assigned by any method in this class.
        /// </summary>
        public static ListViewItem Item_UserItem13Enabled;
        public static ListViewItem Item_UserItem14Enabled;
        public static ListViewItem Item_UserItem15Enabled;

        #endregion 項目

        #region AD連携定義一覧アイテムの作成

        /// <summary>
        /// AD連携定義一覧アイテムの作成
        /// </summary>
        /// <returns>生成した一覧アイテム</returns>
        internal static List<ListViewItem> GetAllViewItemList()
        {

            // A new list is created on each call, so earlier callers keep their own lists while
            // the static fields move to the new items.
            var _header = new List<ListViewItem>();

            // 各項目
            Item_Address = new ListViewItem(Name_Address);
            // The item's Text is SubItems[0], so the key added here sits at SubItems[1], where a
            // reader would look it up.
            Item_Address.SubItems.Add(Key_Address);
            // The list keeps the order of the Add calls, so Address comes first here even though
            // it is last in InitialViewItem.
            _header.Add(Item_Address);

            // DisplayName is second here but first in InitialViewItem, so the two orders cannot be
            // used interchangeably.
            Item_DisplayName = new ListViewItem(Name_DisplayName);
            Item_DisplayName.SubItems.Add(Key_DisplayName);
            _header.Add(Item_DisplayName);

            // Here the surname and given name come before the kana fields; InitialViewItem lists
            // them as sn, givenName and then the kana fields in reverse order.
            Item_sn = new ListViewItem(Name_sn);
            Item_sn.SubItems.Add(Key_sn);
            _header.Add(Item_sn);

            Item_givenName = new ListViewItem(Name_givenName);
            Item_givenName.SubItems.Add(Key_givenName);
            _header.Add(Item_givenName);

            // This and the two kana entries that follow use keys that end in _kana, and those keys
            // match the entries in InitialViewItem character for character.
            Item_sn_kana = new ListViewItem(Name_sn_kana);
            Item_sn_kana.SubItems.Add(Key_sn_kana);
            _header.Add(Item_sn_kana);

            Item_given_kana = new ListViewItem(Name_given_kana);
            Item_given_kana.SubItems.Add(Key_given_kana);
            _header.Add(Item_given_kana);

            Item_DisplayName_kana = new ListViewItem(Name_DisplayName_kana);
            Item_DisplayName_kana.SubItems.Add(Key_DisplayName_kana);
            _header.Add(Item_DisplayName_kana);

            // The alias uses the key mailNickname, while its label is the Japanese word for alias,
            // so any lookup must match on the key.
            Item_mailNickname = new ListViewItem(Name_mailNickname);
            Item_mailNickname.SubItems.Add(Key_mailNickname);
            _header.Add(Item_mailNickname);

            Item_Title = new ListViewItem(Name_Title);
            Item_Title.SubItems.Add(Key_Title);
            _header.Add(Item_Title);

            Item_department = new ListViewItem(Name_department);
            Item_department.SubItems.Add(Key_department);
            _header.Add(Item_department);

            Item_company = new ListViewItem(Name_company);
            Item_company.SubItems.Add(Key_company);
            _header.Add(Item_company);

            // The longest key here; it must match the physicalDeliveryOfficeName entry in
            // InitialViewItem exactly for the default display to include this field.
            Item_physicalDeliveryOfficeName = new ListViewItem(Name_physicalDeliveryOfficeName);
            Item_physicalDeliveryOfficeName.SubItems.Add(Key_physicalDeliveryOfficeName);
            _header.Add(Item_physicalDeliveryOfficeName);

            // The key is a full-width character; it must stay the same as the ｌ entry in
            // InitialViewItem for that lookup to match.
            Item_ｌ = new ListViewItem(Name_ｌ);
            Item_ｌ.SubItems.Add(Key_ｌ);
            _header.Add(Item_ｌ);

            // The telephone entry is the last standard field; the fifteen custom items follow,
            // which brings the list to twenty-nine entries.
            Item_telephoneNumber = new ListViewItem(Name_telephoneNumber);
            Item_telephoneNumber.SubItems.Add(Key_telephoneNumber);
            _header.Add(Item_telephoneNumber);

            // The custom items run from 01 to 15 with two-digit numbers in both key and label, so
            // UserItem01 pairs with カスタム項目01.
            Item_UserItem01 = new ListViewItem(Name_UserItem01);
            Item_UserItem01.SubItems.Add(Key_UserItem01);
            _header.Add(Item_UserItem01);

            Item_UserItem02 = new ListViewItem(Name_UserItem02);
            Item_UserItem02.SubItems.Add(Key_UserItem02);
            _header.Add(Item_UserItem02);

            Item_UserItem03 = new ListViewItem(Name_UserItem03);
            Item_UserItem03.SubItems.Add(Key_UserItem03);
            _header.Add(Item_UserItem03);

            Item_UserItem04 = new ListViewItem(Name_UserItem04);
            Item_UserItem04.SubItems.Add(Key_UserItem04);
            _header.Add(Item_UserItem04);

            Item_UserItem05 = new ListViewItem(Name_UserItem05);
            Item_UserItem05.SubItems.Add(Key_UserItem05);
            _header.Add(Item_UserItem05);

            Item_UserItem06 = new ListViewItem(Name_UserItem06);
            Item_UserItem06.SubItems.Add(Key_UserItem06);
            _header.Add(Item_UserItem06);

            Item_UserItem07 = new ListViewItem(Name_UserItem07);
            Item_UserItem07.SubItems.Add(Key_UserItem07);
            _header.Add(Item_UserItem07);

            Item_UserItem08 = new ListViewItem(Name_UserItem08);
            Item_UserItem08.SubItems.Add(Key_UserItem08);
            _header.Add(Item_UserItem08);

            Item_UserItem09 = new ListViewItem(Name_UserItem09);
            Item_UserItem09.SubItems.Add(Key_UserItem09);
            _header.Add(Item_UserItem09);

            Item_UserItem10 = new ListViewItem(Name_UserItem10);
            Item_UserItem10.SubItems.Add(Key_UserItem10);
            _header.Add(Item_UserItem10);

            Item_UserItem11 = new ListViewItem(Name_UserItem11);
            Item_UserItem11.SubItems.Add(Key_UserItem11);
            _header.Add(Item_UserItem11);

            Item_UserItem12 = new ListViewItem(Name_UserItem12);
            Item_UserItem12.SubItems.Add(Key_UserItem12);
            _header.Add(Item_UserItem12);

            // The custom items 13 to 15 get ordinary entries here; the separate Enabled fields
            // declared for them are not touched.
            Item_UserItem13 = new ListViewItem(Name_UserItem13);
            Item_UserItem13.SubItems.Add(Key_UserItem13);
            _header.Add(Item_UserItem13);

            Item_UserItem14 = new ListViewItem(Name_UserItem14);
            Item_UserItem14.SubItems.Add(Key_UserItem14);
            _header.Add(Item_UserItem14);

            // The last item added, so it sits at index 28 of the returned list.
            Item_UserItem15 = new ListViewItem(Name_UserItem15);
            Item_UserItem15.SubItems.Add(Key_UserItem15);
            _header.Add(Item_UserItem15);

            // Each call returns twenty-nine new ListViewItem objects; because a ListViewItem can
            // belong to only one ListView at a time, new instances let each call fill a different
            // list view.
            return _header;

        }

        #endregion

        /// <summary>
        /// デフォルトの定義一覧表示
        /// </summary>
        public static string InitialViewItem = "DisplayName,department,Title,telephoneNumber,company,physicalDeliveryOfficeName,ｌ,mailNickname,sn,givenName,DisplayName_kana,given_kana,sn_kana,Address";
    }
}
