/*
 * Reads client and account details for one exchange from Oracle into a DataSet, and converts
 * delimited record text into a DataTable. getCommodityitemdet needs the caller's Cliole to hold an
 * already open connection. It reports its outcome through gcErrormessage on that object, and
 * returns null on failure. Once it enters its try block, it disposes and clears the adapter and
 * connection held by that object. GetChar and JsonStringToDataTable are standalone helpers that
 * share no state with the query method.
 */
using System;
using System.Data;
using System.Data.Common;
using Oracle.ManagedDataAccess.Client;
using BLL;
using clientlevel;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using EncodedStrings;

namespace EKyc
{
    public partial class EkycData : BLL.BllDisposable
    {
        /*
         * To Get Client scheme,Entity level account no etc
         */
        public DataSet getCommodityitemdet(Cliole loLdcommon, string tcFirmnumber,string tcEntitycode, string tcSubcategory,string tcExchange)
        {
            String l_SQL = string.Empty;
            // The connection is never opened here, so the caller must open gcConn first; otherwise
            // null comes back with the message set.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            // A 32-bit process on a 64-bit OS is refused. This return comes before the try, so the
            // connection is closed here but not disposed.
            if (Environment.Is64BitOperatingSystem == true && Environment.Is64BitProcess == false)
            {
                loLdcommon.gcErrormessage = Bit64MismatchMessage;
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();
                return null;
            }

            try
            {
                // ALLOWEDMODULES is 'ADVORDER,EDIT' only when BO.CATEGORY is 'BULLION' and null
                // otherwise. For example, 'BULLION' gives 'EBOINBULL', which wraps to
                // ',EBOINBULL,' and matches the LIKE. The birth date is split into day, month and
                // year columns, and a PINCODE of one space becomes null.
                l_SQL = "SELECT IC.CGRPCODE, IC.BILLOWNID, BO.EXCHCD,BO.CATEGORY, BO.BRKRID,IC.NADREF, IC.NAMESADD1, IC.NAMESADD2, IC.NAMESADD3, IC.NAMESADD4, IC.LOCAL_ADD1,LOCAL_ADD2,LOCAL_ADD3,LOCAL_ADD4,FATHERNAME,STATECODE,CITYCODE,COUNTRYCODE, DAY(BIRTHDATE) BIRTHDAY, MONTH(BIRTHDATE) BIRTHMONTH,YEAR(BIRTHDATE) BIRTHYEAR, OCCUPATION, GENDER, LTRIM(RTRIM(TRIM(NULLIF(PINCODE,' ')))) PINCODE, IND_INCOME,NETWORTH, IC.COMM_MODE, IC.ISNOREFRAL,IC.DPNAME, IC.DPID, IC.CLIENTID, IC.EMAILID1, IC.EMAILID2, IC.MOBILENO, " +
                  "IC.PAN,NULL CKYCIDNO,'KR' CKYCREGION,((CASE WHEN ((',' || NULLIF(CASE WHEN BO.CATEGORY = 'BULLION'THEN 'EBOINBULL'END,'') || ',') LIKE ('%,EBOINBULL,%')) THEN 'ADVORDER,EDIT'END))ALLOWEDMODULES,IC.CHARGEDATE,SBR.NAME EXECUTIVE " +
                  "FROM" +
                  "(SELECT * FROM INTCONTMAST) IC " +
                  "LEFT JOIN"+
                  "(SELECT * FROM SUBBROKERS) SBR " +
                  "ON (1 = 1) " +
                  "LEFT JOIN "+
                  "(SELECT * FROM BILLOWNER WHERE ACCLEVEL = 0) BO " +
                  "ON (1 = 1) " +
                  "WHERE 1 = 1 ";
                // Quotes in the exchange code are doubled, so O'X becomes O''X inside the literal.
                // A null tcExchange throws here and ends in the catch block.
                l_SQL += "AND BO.EXCHCD = '" + tcExchange.Replace("'", "''") + "'";
                l_SQL += "";

                loLdcommon.moDataadapter = new OracleDataAdapter(l_SQL, loLdcommon.gcConn);
                DataTable dtl_User = new DataTable();
                loLdcommon.moDataadapter.Fill(dtl_User);
                dtl_User.TableName = "table1";
                DataTable dtl_User2 = new DataTable();
                // table2 is added with no columns or rows beside the filled table1.
                dtl_User2.TableName = "table2";
                DataSet LdataSet = new DataSet();
                LdataSet.Tables.Add(dtl_User);
                LdataSet.Tables.Add(dtl_User2);
                // The message is set on success too and carries the row count.
                loLdcommon.gcErrormessage = "Data thave been generated for "+ dtl_User.Rows.Count;
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();
                l_SQL = null;
                return LdataSet;
            }
            catch (Exception ex)
            {
                Int32 liLine_no = 0;

                // The line number comes from a ":line N" part of the stack trace, which .NET
                // includes only when symbols are available. Otherwise it stays 0.
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "\\b(line)\\b") == true)
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "\\b(line)\\b").Index > 0)
                        liLine_no = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                }

                loLdcommon.gcErrormessage = "Program Error  Msg :" + ex.Message +
                                Environment.NewLine + "Function Name :" + System.Reflection.MethodBase.GetCurrentMethod().Name + ",Line No. :" + liLine_no
                                ;
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();
                // The SQL built so far is logged with the error message and firm number.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, l_SQL);
                return null;

            }
            finally
            {
                // This runs after the success and failure returns alike, leaving gcConn null on
                // loLdcommon, so a new connection must be assigned before the next call.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        static public String GetChar(string cString)
        {
            // Each '#' becomes 'a' and each '@' becomes 's', and every '*' is removed. For
            // example, "#b@*" becomes "ab@*", then "abs*", then "abs". A null argument throws.
            return Convert.ToString(cString.ToString().Replace('#', 'a').Replace('@', 's').Replace("*", ""));
        }

        // Copied from EkycData.JsonStringToDataTable.StringLookup.cs (namespace Ekyc, the other copy, left out of the build): family A calls it.
        /// <summary>
        /// Columns come only from the first record, so keys that appear only in later records get
        /// no column. A null input fails before any check.
        /// </summary>
        public DataTable JsonStringToDataTable(string jsonString)//json to table
        {

            DataTable dt = new DataTable();

            // Wrapper text is removed first, then the text is split into records by a regex
            // pattern. All markers are looked up by number in StringLookup.
            string[] items = Regex.Split(jsonString.Replace(StringLookup.GetString(80102), "").Replace(StringLookup.GetString(80105), ""), StringLookup.GetString(80108));
            List<string> coloums = new List<string>();    
            foreach (string col in Regex.Split(items[0].Replace(StringLookup.GetString(80115), "").Replace(StringLookup.GetString(80118), ""), StringLookup.GetString(31565)))
            {
                try
                {
                    int k = col.IndexOf(StringLookup.GetString(77838));
                    // The key stops one character before the separator. A piece with no separator,
                    // or one starting with it, makes Substring throw, which is rethrown with the
                    // piece in the message.
                    string key = col.Substring(0, k-1).Replace(StringLookup.GetString(80126), "");
                    if (!coloums.Contains(key))
                    {
                        coloums.Add(key);
                    }
                }
                catch (Exception)
                {
                    throw new Exception(string.Format(StringLookup.GetString(80129), col));
                }
            }
            //deal key
            foreach (string column in coloums)
            {                
                // Names are trimmed only after the duplicate check, so two keys differing only in
                // surrounding spaces would clash in Columns.Add.
                DataColumn dc = dt.Columns.Add((column.Trim()));
            }
            foreach (string item in items)
            {
                string[] r = Regex.Split(item.Replace(StringLookup.GetString(80115), "").Replace(StringLookup.GetString(80118), ""), StringLookup.GetString(31565));
                DataRow dr = dt.NewRow();
                foreach (string row in r)
                {
                    try
                    {
                        // The value starts one character after the separator. Pieces that fail, or
                        // whose key has no column, are skipped, and those cells stay DBNull.
                        int i = row.IndexOf(StringLookup.GetString(77838));
                        string key = row.Substring(0, i-1).Replace(StringLookup.GetString(80126), "");
                        string value = row.Substring(i + 1).Replace(StringLookup.GetString(80126), "");
                        dr[key.Trim()] = value;
                    }
                    catch (Exception)
                    {
                    }
                }
                // Every record adds a row, even when all of its pieces were skipped.
                dt.Rows.Add(dr);
            }
            return dt;
        }
    }
}
