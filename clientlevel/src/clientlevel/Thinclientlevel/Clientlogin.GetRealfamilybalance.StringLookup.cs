/*
 * Builds an SQL query from looked-up text fragments and caller values, runs it through an Oracle
 * data adapter on the caller's connection, and returns the rows as a DataTable, or null on
 * failure. The shared Cliole object carries the connection, adapter, firm number, financial year
 * and error message. Results and errors are reported through gcErrormessage rather than thrown.
 * Every exit disposes and clears both the adapter and the connection.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess.Types;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using EncodedStrings;

namespace clientlevel.Thinclientlevel
{
    public class Clientlogin :BLL.BllDisposable 
    {

        public System.Data.DataTable getRealfamilybalance(System.DateTime tdEnddate, int tnAngleselection, string tcRealfamilyfilter, Cliole loLdcommon, bool tlMobile, int tnIncludemarginaccount, int tnEntireexchange, string tcExchangecode, int tnEntireproduct)
        {
            string lcSql = string.Empty;
            try
            {
                // The caller must open gcConn first. A closed connection returns null here, and
                // the finally block still disposes it.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = "Connection was lost";
                    return null;
                }


                // Only a 32-bit process on a 64-bit OS is refused. On a 32-bit OS the query still
                // runs.
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = "Plese run on 64 bit environment.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
                string lcExchcodes = "";
                System.Data.DataTable loRetdt = new System.Data.DataTable();
                // Each comma-separated code is trimmed of spaces and quotes, then re-quoted with
                // inner quotes doubled, so "A, 'B'" becomes 'A','B'. A null tcExchangecode makes
                // Split throw, which the catch turns into a null result. When tnEntireexchange is
                // non-zero the filter stays empty.
                if (tnEntireexchange == 0)
                {
                    lcExchcodes = " and trim(productcode) in (select productcode from masterdb.exg_mst_tblproductmaster where trim(exchangecode) in (" + string.Join(",", tcExchangecode.Split(new[] { ',' }).Select(c => "'" + c.Trim().Trim('\'').Replace("'", "''") + "'")) + "))";
                }

                lcSql = lcSql + StringLookup.GetString(2015132);
                lcSql = lcSql + StringLookup.GetString(964186);
                // Only 1 selects this pair and any other value takes the else branch, but only 0
                // adds the extra fragment further down.
                if (tnEntireproduct == 1)
                {
                    lcSql = lcSql + StringLookup.GetString(2015213);
                    lcSql = lcSql + StringLookup.GetString(2015262);
                }
                else
                {
                    lcSql = lcSql + StringLookup.GetString(2015339);
                    lcSql = lcSql + StringLookup.GetString(2015422);
                }
                lcSql = lcSql + StringLookup.GetString(2015564);
                lcSql = lcSql + StringLookup.GetString(2015689);
                lcSql = lcSql + StringLookup.GetString(2015847);
                lcSql = lcSql + StringLookup.GetString(2015892);
                lcSql = lcSql + StringLookup.GetString(2015985);
                lcSql = lcSql + StringLookup.GetString(2016102);
                lcSql = lcSql + StringLookup.GetString(2016211);
                lcSql = lcSql + StringLookup.GetString(2016276);
                lcSql = lcSql + StringLookup.GetString(2016393);
                // The int goes in as plain digits.
                lcSql = lcSql + StringLookup.GetString(2016510) + tnIncludemarginaccount.ToString() + StringLookup.GetString(2016642);
                lcSql = lcSql + StringLookup.GetString(2016655);
                lcSql = lcSql + StringLookup.GetString(2016738);
                lcSql = lcSql + StringLookup.GetString(2016851);
                lcSql = lcSql + StringLookup.GetString(2016970) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                // The MMM part uses the current culture's month abbreviation.
                lcSql = lcSql + StringLookup.GetString(2017031) + tdEnddate.ToString("dd/MMM/yyyy") + StringLookup.GetString(41112);
                // Substring throws if gcFinancialyear is null or shorter than four characters, and
                // the catch reports it.
                lcSql = lcSql + StringLookup.GetString(312190) + loLdcommon.gcFinancialyear.Substring(0, 4) + StringLookup.GetString(6143);
                lcSql = lcSql + StringLookup.GetString(2017106) + lcExchcodes + StringLookup.GetString(1296873);
                // A null filter adds nothing here because of the null-conditional, and its quotes
                // are doubled.
                lcSql = lcSql + StringLookup.GetString(2017115) + tcRealfamilyfilter?.Replace("'", "''") + StringLookup.GetString(893);
                lcSql = lcSql + StringLookup.GetString(2017182);
                if (tnEntireproduct == 0)
                {
                    lcSql = lcSql + StringLookup.GetString(2017205);
                }
                lcSql = lcSql + StringLookup.GetString(2017256);

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loRetdt);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                lcSql = null;
                // The row count is stored in gcErrormessage on success as well.
                loLdcommon.gcErrormessage = "record count " + loRetdt.Rows.Count.ToString();
                return loRetdt;
            }
            catch (Exception ex)
            {
                int linebreak = 0;


                // The trailing ":line N" of the stack trace gives the reported line. It stays 0
                // when the trace has no line info or the match starts at index 0.
                if (Regex.IsMatch(ex.StackTrace, @":line ([0-9]+)$"))
                {
                    if (Regex.Match(ex.StackTrace, @":line ([0-9]+)$").Index > 0)
                    {
                        linebreak =
                            Convert.ToInt32(Regex.Match(ex.StackTrace, @":line ([0-9]+)$").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "Error processing in Function " + ex.Message + Environment.NewLine + "Function " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Break at line " + linebreak.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The connection is closed before logging, and the finally block still disposes
                // it.
                loLdcommon.WriteToErrorLog("Function " + "gettopcollateraldtl", ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, tcRealfamilyfilter); 
                return null;
            }
            finally
            {
                // This runs after each return above, so the adapter and connection never outlive
                // the call and the next call needs a fresh open connection.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();  
                loLdcommon.gcConn = null;
            }
        }

    }
}
