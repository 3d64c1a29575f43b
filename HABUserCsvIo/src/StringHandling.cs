/*
 * Static helpers for CSV text: turning null into empty, and quoting one field for output.
 */
using System;

namespace DrameVia
{
    public class StringHandling
    {
        /// <summary>
        /// 文字列のnullを変更する。
        /// </summary>
        /// <param name="str">文字列</param>
        /// <returns>変更文字列</returns>
        public static string NullToEmpty(string str)
        {
            if (!string.IsNullOrEmpty(str))
            {
               return str;
            }
            return string.Empty;
        }

        /// <summary>
        /// 文字列に(")で囲む。
        /// </summary>
        /// <param name="str">文字列</param>
        /// <returns>変更文字列</returns>
        public static string TakeDblQuote(string str)
        {
            // Doubles inner quotes and then wraps the value, so ab"c becomes "ab""c".
            return "\"" + str.Replace("\"", "\"\"") + "\"";
        }
    }
}
