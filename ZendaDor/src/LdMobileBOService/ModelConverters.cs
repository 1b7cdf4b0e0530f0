/*
 * Turns loosely typed values, mostly DataRow cells, into typed values, giving a default instead of
 * an exception on the whole. DBNull, blank or unparsable input becomes 0, false, empty, null or
 * DateTime.MinValue, depending on the method. The DataRow extensions check for the column where
 * shown, then pass the cell to the matching object converter. The nested Nullable class maps zero
 * or the minimum date to null, so that "no value" is kept apart from a real number.
 */
using System;
using System.Data;
using System.Globalization;

namespace LdMobileBOService
{
    public static class ModelConverters
    {
        /// <summary>
        /// Returns the date as dd/MM/yyyy text. Blank input, input shorter than 10 characters, or
        /// text that no parse accepts all give an empty string.
        /// </summary>
        public static string GetDateInStringFormat(string vColumnname)
        {
            string result = string.Empty;
            try
            {
                if (string.IsNullOrWhiteSpace(vColumnname))
                    return string.Empty;
                if (vColumnname.Length >= 10)
                {
                    System.DateTime parsed;
                    // The day-first en-GB parse is tried first.
                    bool isParsed = System.DateTime.TryParse(vColumnname, new CultureInfo("en-GB"), DateTimeStyles.AdjustToUniversal, out parsed);
                    if (isParsed)
                        result = parsed.ToString("dd/MM/yyyy");
                    else
                    {
                        // If the en-GB parse rejects the text, it gets a second try against these
                        // month-first patterns. A ParseExact failure is caught below and gives an
                        // empty string.
                        string[] formats = new string[] { "M/d/yyyy h:mm:ss tt", "M/d/yyyy h:mm tt", "MM/dd/yyyy hh:mm:ss", "M/d/yyyy h:mm:ss", "M/d/yyyy hh:mm tt", "M/d/yyyy hh tt", "M/d/yyyy h:mm", "M/d/yyyy h:mm", "MM/dd/yyyy hh:mm", "M/dd/yyyy hh:mm", "MM/d/yyyy HH:mm:ss.ffffff" };
                        parsed = System.DateTime.ParseExact(vColumnname, formats, new CultureInfo("en-GB"), DateTimeStyles.None);
                        result = parsed.ToString("dd/MM/yyyy");
                    }
                }
            }
            catch (Exception)
            {
                result = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Convert.ToString gives "" for null and DBNull, so this never returns null.
        /// </summary>
        public static string String(object vColumnname)
        {
            return Convert.ToString(vColumnname).Trim();
        }

        public static string StringWithoutTrim(object vColumnname)
        {
            return Convert.ToString(vColumnname);
        }

        /// <summary>
        /// DBNull gives 0. Any other value goes through its string form, and TryParse leaves 0 when
        /// that text is not a whole number in range, so "12.5" or "70000" both give 0. Int32, Int64
        /// and Double below follow the same pattern.
        /// </summary>
        public static short Int16(object vColumnname)
        {
            try
            {
                if (!DBNull.Value.Equals(vColumnname))
                {
                    short value = 0;
                    short.TryParse(string.Empty + vColumnname, out value);
                    return value;
                }
                return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static int Int32(object vColumnname)
        {
            try
            {
                if (!DBNull.Value.Equals(vColumnname))
                {
                    int value = 0;
                    int.TryParse(string.Empty + vColumnname, out value);
                    return value;
                }
                return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static long Int64(object vColumnname)
        {
            try
            {
                if (!DBNull.Value.Equals(vColumnname))
                {
                    long value = 0L;
                    long.TryParse(string.Empty + vColumnname, out value);
                    return value;
                }
                return 0L;
            }
            catch (Exception)
            {
                return 0L;
            }
        }

        /// <summary>
        /// Anything that is not a byte[] fails the cast, and the catch turns that into null.
        /// </summary>
        public static byte[] Byte(object vColumnname)
        {
            try
            {
                if (!DBNull.Value.Equals(vColumnname))
                    return (byte[])vColumnname;
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Only text that bool.TryParse accepts, "True" or "False" in any case, gives true or
        /// false. Values such as "1" or "Y" give false.
        /// </summary>
        public static bool Boolean(object vColumnname)
        {
            try
            {
                if (!DBNull.Value.Equals(vColumnname))
                {
                    bool value = false;
                    bool.TryParse(string.Empty + vColumnname, out value);
                    return value;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Blank, null and DBNull give 0. Unlike the converters around it, non-numeric text is not
        /// caught here, so Convert.ToDecimal's exception reaches the caller.
        /// </summary>
        public static decimal Decimal(object ColumnValue)
        {
            return Convert.ToString(ColumnValue).Trim() != string.Empty && ColumnValue != DBNull.Value ? Convert.ToDecimal(ColumnValue) : 0m;
        }

        public static double Double(object vColumnname)
        {
            try
            {
                if (!DBNull.Value.Equals(vColumnname))
                {
                    double value = 0d;
                    double.TryParse(string.Empty + vColumnname, out value);
                    return value;
                }
                return 0d;
            }
            catch (Exception)
            {
                return 0d;
            }
        }

        /// <summary>
        /// A blank or non-date string makes Convert.ToDateTime throw, and the catch returns
        /// DateTime.MinValue.
        /// </summary>
        public static System.DateTime DateTime(object vColumnname)
        {
            try
            {
                if (!DBNull.Value.Equals(vColumnname))
                    return Convert.ToDateTime(vColumnname);
                return default(System.DateTime);
            }
            catch (Exception)
            {
                return default(System.DateTime);
            }
        }

        /// <summary>
        /// A string argument selects this overload, not the object one. The dd-MM-yyyy short
        /// pattern makes the parse day-first, so "05-03-2021" reads as 5 March 2021.
        /// </summary>
        public static System.DateTime DateTime(string vDateString)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(vDateString))
                    return default(System.DateTime);
                DateTimeFormatInfo formatInfo = new DateTimeFormatInfo();
                formatInfo.ShortDatePattern = "dd-MM-yyyy";
                return Convert.ToDateTime(vDateString, formatInfo);
            }
            catch (Exception)
            {
                return default(System.DateTime);
            }
        }

        /// <summary>
        /// Parses with the current culture. A value equal to the minimum date, for example a
        /// default DateTime taken from a column, comes back as null.
        /// </summary>
        public static System.DateTime? NullableDateTime(object vColumnname)
        {
            System.DateTime value;
            if (System.DateTime.TryParse(String(vColumnname), out value))
            {
                if (value == Convert.ToDateTime("01/01/0001 12:00:00 AM"))
                    return null;
                return value;
            }
            return null;
        }

        /// <summary>
        /// Same day-first parse as DateTime(string), but blank or unparsable input gives null
        /// instead of the minimum date.
        /// </summary>
        public static System.DateTime? NullableDateTime(string vDateString)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(vDateString))
                    return null;
                DateTimeFormatInfo formatInfo = new DateTimeFormatInfo();
                formatInfo.ShortDatePattern = "dd-MM-yyyy";
                return Convert.ToDateTime(vDateString, formatInfo);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Only blank input is changed, to "N". Any other value comes back as it is, untrimmed and
        /// not limited to Y or N.
        /// </summary>
        public static string ToYN(object vColumnname)
        {
            string value = string.Empty;
            value = Convert.ToString(vColumnname);
            if (string.IsNullOrWhiteSpace(value))
                return "N";
            return value;
        }

        /// <summary>
        /// A missing column gives "" instead of the ArgumentException the row indexer would throw.
        /// </summary>
        public static string GetString(this DataRow vDataRow, string vColumnName)
        {
            if (vDataRow.Table.Columns.Contains(vColumnName))
                return String(vDataRow[vColumnName]);
            return "";
        }

        /// <summary>
        /// The column is looked up in dt, not in the row's own table. So dt must have the same
        /// schema as the row's table, or the indexer can still throw.
        /// </summary>
        public static string GetString(this DataRow vDataRow, string vColumnName, DataTable dt)
        {
            if (dt.Columns.Contains(vColumnName))
                return String(vDataRow[vColumnName]);
            return "";
        }

        /// <summary>
        /// No column check is made here, so a bad index or name throws from the indexer.
        /// </summary>
        public static string GetStringWithoutTrim(this DataRow vDataRow, int vColumnName)
        {
            return StringWithoutTrim(vDataRow[vColumnName]);
        }

        public static string GetStringWithoutTrim(this DataRow vDataRow, string vColumnName)
        {
            return StringWithoutTrim(vDataRow[vColumnName]);
        }

        public static int GetInt32(this DataRow vDataRow, string vColumnName)
        {
            if (vDataRow.Table.Columns.Contains(vColumnName))
                return Int32(vDataRow[vColumnName]);
            return 0;
        }

        public static int GetInt32(this DataRow vDataRow, int vColumnName)
        {
            return Int32(vDataRow[vColumnName]);
        }

        public static double GetDouble(this DataRow vDataRow, string vColumnName)
        {
            if (vDataRow.Table.Columns.Contains(vColumnName))
                return Double(vDataRow[vColumnName]);
            return 0d;
        }

        public static class Nullable
        {
            /// <summary>
            /// Blank, null and DBNull give null, and so does a parsed 0. Non-blank text that is not
            /// an integer, such as "abc", gives 0 and not null.
            /// </summary>
            public static int? Int32(object vColumnname)
            {
                try
                {
                    if (string.IsNullOrWhiteSpace(Convert.ToString(vColumnname)))
                        return null;
                    if (!DBNull.Value.Equals(vColumnname))
                    {
                        int value = 0;
                        if (int.TryParse(string.Empty + vColumnname, out value))
                        {
                            if (value == 0)
                                return null;
                            return value;
                        }
                        return value;
                    }
                    return 0;
                }
                catch (Exception)
                {
                    return 0;
                }
            }

            /// <summary>
            /// Unlike Int32 above, only DBNull gives null. Null or blank text fails the parse and
            /// returns 0, while a parsed 0 returns null.
            /// </summary>
            public static long? Int64(object vColumnname)
            {
                try
                {
                    if (!DBNull.Value.Equals(vColumnname))
                    {
                        long value = 0L;
                        if (long.TryParse(string.Empty + vColumnname, out value))
                        {
                            if (value == 0L)
                                return null;
                            return value;
                        }
                        return value;
                    }
                    return null;
                }
                catch (Exception)
                {
                    return 0L;
                }
            }

            public static System.DateTime? DateTime(object vValue)
            {
                System.DateTime value;
                if (System.DateTime.TryParse(ModelConverters.String(vValue), out value))
                {
                    if (value == Convert.ToDateTime("01/01/0001 12:00:00 AM"))
                        return null;
                    return value;
                }
                return null;
            }

            /// <summary>
            /// A parsed 0 and a blank string give null. Null input and non-numeric text such as
            /// "abc" give 0.
            /// </summary>
            public static double? Double(object vColumnname)
            {
                try
                {
                    if (!DBNull.Value.Equals(vColumnname))
                    {
                        double value = 0d;
                        if (double.TryParse(string.Empty + vColumnname, out value))
                        {
                            if (value == 0d)
                                return null;
                            return value;
                        }
                        if (vColumnname != null)
                        {
                            string text = Convert.ToString(vColumnname);
                            if (string.IsNullOrWhiteSpace(text))
                                return null;
                            return value;
                        }
                        return value;
                    }
                    return null;
                }
                catch (Exception)
                {
                    return 0d;
                }
            }
        }
    }
}
