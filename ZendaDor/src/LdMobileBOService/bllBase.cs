/*
 * Converts database cell values into plain types and builds names for downloaded files. Null,
 * DBNull and whitespace-only values become 0, an empty string or DateTime.MinValue. Apart from
 * Double, any other text that does not convert lets Convert's exception reach the caller. The two
 * file helpers share one static Random.
 */
using System;

namespace LdMobileBOService
{
    public class bllBase
    {
        private static Random RandomNumber = new Random();

        public static double Double(object ColumnValue)
        {
            try
            {
                return Convert.ToString(ColumnValue).Trim() != string.Empty && ColumnValue != DBNull.Value ? Convert.ToDouble(ColumnValue) : 0d;
            }
            catch (Exception)
            {
                return 0d;
            }
        }

        public static int Int32(object ColumnValue)
        {
            return Convert.ToString(ColumnValue).Trim() != string.Empty && ColumnValue != DBNull.Value ? Convert.ToInt32(ColumnValue) : 0;
        }

        /// <summary>
        /// When Nullval is false, blank input becomes a single space instead of "".
        /// </summary>
        public static string String(object ColumnValue, bool Nullval = true)
        {
            return Convert.ToString(ColumnValue).Trim() != string.Empty && ColumnValue != DBNull.Value ? Convert.ToString(ColumnValue).Trim() : (Nullval ? string.Empty : " ");
        }

        public static long Int64(object ColumnValue)
        {
            return Convert.ToString(ColumnValue).Trim() != string.Empty && ColumnValue != DBNull.Value ? Convert.ToInt64(ColumnValue) : 0L;
        }

        public static System.DateTime DateTime(object vColumnname)
        {
            if (!DBNull.Value.Equals(vColumnname) && !string.IsNullOrWhiteSpace(Convert.ToString(vColumnname)))
                return Convert.ToDateTime(vColumnname);
            return default(System.DateTime);
        }

        /// <summary>
        /// With SameVal true, the value comes back untouched. With SameVal false, a 10-character
        /// value is trimmed and any other value is trimmed with one space added, so "AB  " becomes
        /// "AB ".
        /// </summary>
        public static string StringWithoutTrim(object ColumnValue, bool SameVal = true)
        {
            if (!string.IsNullOrWhiteSpace(Convert.ToString(ColumnValue)))
            {
                if (SameVal)
                    return Convert.ToString(ColumnValue);
                if (Convert.ToString(ColumnValue).Length == 10)
                    return Convert.ToString(ColumnValue).Trim();
                return Convert.ToString(ColumnValue).Trim() + " ";
            }
            return Convert.ToString(ColumnValue);
        }

        public static string getDownloadPath()
        {
            // The folder name and backslash are added to the application base directory, and the
            // path ends with a separator.
            return string.Format("{0}Download\\", AppDomain.CurrentDomain.BaseDirectory);
        }

        public static string getFileName()
        {
            // A random number from 1 to 999999 is joined to the UTC time of day with colons and
            // dots removed. For example, 4821 at 13:05:09.1234567 gives "48211305091234567". No
            // extension is added.
            return string.Format("{0}{1}", RandomNumber.Next(1, 1000000), Convert.ToString(System.DateTime.UtcNow.TimeOfDay).Replace(":", "").Replace(".", ""));
        }
    }
}
