/*
 * Holds one user's fields as edited in the maintenance screens. Static helpers turn stored values
 * into display labels and back, and input checks show a message box and move focus to the bad text
 * box. Both constructors set the same defaults and differ only in UserId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace DrameVia
{
	/// <summary>
	/// ユーザー情報クラス
	/// </summary>
	public class UserProperty
	{
		public const string DATE_FORMAT = "yyyy/MM/dd HH:mm";

		public string UserId;

		public string Password;

        public string PasswordSha2;

        public bool IsAdmin;

		public short AuthType;

		public DateTime ExpDate;

		public bool Enabled;

		public DateTime CreatedDate;

		public DateTime LastModified;

		/// <summary>
		/// 初期処理
		/// </summary>
		public UserProperty()
		{
			this.UserId = string.Empty;
			this.Password = string.Empty;
			this.PasswordSha2 = string.Empty;
			this.IsAdmin = false;
			// 3 is mapped by neither GetAuthString nor GetAuthType, so a new object shows an empty
			// auth label until AuthType is set.
			this.AuthType = 3;
			this.ExpDate = DateTime.Parse("2099/12/31");
			this.Enabled = true;
			this.CreatedDate = DateTime.Now;
			this.LastModified = DateTime.Now;
		}

		/// <summary>
		/// 初期処理（ユーザーIDを指定する）
		/// </summary>
		/// <param name="userId">ユーザーID</param>
		public UserProperty(string userId)
		{
			this.UserId = userId;
			this.Password = string.Empty;
			this.PasswordSha2 = string.Empty;
			this.IsAdmin = false;
			this.AuthType = 3;
			this.ExpDate = DateTime.Parse("2099/12/31");
			this.Enabled = true;
			this.CreatedDate = DateTime.Now;
			this.LastModified = DateTime.Now;
		}

		/// <summary>
		/// 管理者判定値文字列取得
		/// </summary>
		/// <param name="isAdmin"></param>
		/// <returns></returns>
		public static string GetIsAdminString(object isAdmin)
		{
			bool isadmin;
			// The value goes through ToString and then TryParse, so a bool or the text "true" or
			// "false" in any letter case parses. Anything unparseable leaves false, which is shown
			// as a general user. A null argument throws on ToString.
			bool.TryParse(isAdmin.ToString(), out isadmin);

			if (isadmin == false)
			{
				return "一般";
			}

			return "管理者";
		}

		/// <summary>
		/// 認証方式文字列取得
		/// </summary>
		/// <param name="authType"></param>
		/// <returns></returns>
		public static string GetAuthString(object authType)
		{
			int type;
			// Unparseable input leaves 0, which falls to the default and gives an empty string.
			int.TryParse(authType.ToString(), out type);

			switch (type)
			{
				case 1:
					return "フォーム認証";

				case 2:
					return "ADFS";

				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// 有効化状態文字列取得
		/// </summary>
		/// <param name="enabled"></param>
		/// <returns></returns>
		public static string GetEnabledString(object enabled)
		{
			bool ena;
			bool.TryParse(enabled.ToString(), out ena);

			if (!ena)
			{
				return "×";
			}

			return "○";
		}

		/// <summary>
		/// 作成日文字列取得
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public static string GetDateString(object date)
		{
			DateTime d;
			// The value round-trips through text parsed with the current culture. If that parse
			// fails, the result is an empty string rather than an exception.
			if (DateTime.TryParse(date.ToString(), out d))
			{
				return d.ToString(DATE_FORMAT);
			}
			return string.Empty;
		}

		public static string GetDateString(object date,string customformat)
		{
			DateTime d;
			if (DateTime.TryParse(date.ToString(), out d))
			{
				return d.ToString(customformat);
			}
			return string.Empty;
		}

		public static string GetExpirationDate(DateTime date,string customformat)
		{
			return date.ToString(customformat);
		}
        /// <summary>
        /// 認証方式（数値）取得
        /// </summary>
        /// <param name="authType"></param>
        /// <returns></returns>
        public static short GetAuthType(string authType)
		{
			// Inverse of GetAuthString for its two labels; any other text, including empty, gives
			// -1.
			switch (authType)
			{
				case "フォーム認証":
					return 1;

				case "ADFS":
					return 2;

				default:
					return -1;
			}
		}

		/// <summary>
		/// UserIDの入力ミスをチェックする（登録時）
		/// </summary>
		public static bool IsWrongUserId(TextBox txtuserId, string userid, List<string> registedUserIds)
		{

			// Only the text box is tested for emptiness, while the duplicate check uses the
			// separate userid argument with an exact, case-sensitive match. True means the input
			// is wrong.
			if (string.IsNullOrEmpty(txtuserId.Text))
			{
				MessageBox.Show("ユーザーIDが入力されていません。", "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtuserId.SelectAll();
				txtuserId.Focus();
				return true;
			}

			if (registedUserIds.Where(a => a == userid).Count() > 0)
			{
				MessageBox.Show("ユーザーIDは既に登録されています。", "ユーザーメンテナンス", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtuserId.SelectAll();
				txtuserId.Focus();
				return true;
			}
			return false;
		}

		/// <summary>
		/// パスワードの入力ミスをチェックする
		/// </summary>
		public static bool IsWrongPassword(TextBox password, TextBox passwordConfirmation)
		{

			// Checks run in order: empty password, empty confirmation, then mismatch. The first
			// failure shows its message, selects the offending box and returns true.
			if (string.IsNullOrEmpty(password.Text))
			{
				MessageBox.Show("パスワードが入力されていません。");
				password.SelectAll();
				password.Focus();
				return true;
			}

			if (string.IsNullOrEmpty(passwordConfirmation.Text))
			{
				MessageBox.Show("確認用パスワードが入力されていません。");
				passwordConfirmation.SelectAll();
				passwordConfirmation.Focus();
				return true;
			}

			if (password.Text != passwordConfirmation.Text)
			{
				MessageBox.Show("パスワードが一致していません。");
				passwordConfirmation.SelectAll();
				passwordConfirmation.Focus();
				return true;
			}

			return false;
		}
	}
}
