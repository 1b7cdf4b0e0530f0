/*
 * Fetches client rows for a closure request by building one query string from numbered text
 * fragments and running it over an Oracle connection held in the shared Cliole object. The caller
 * supplies up to three client identifiers and a firm number, and at least one identifier must be
 * non-blank. The result is a filled DataTable, or null with the reason left in gcErrormessage.
 * Whenever the try block is entered, the data adapter and the connection are disposed and nulled
 * before returning, so the caller must supply a fresh connection for the next call.
 */
using System;
using System.Text;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Diagnostics;
using BLL;

using System.Net.Http;
using System.Net.Http.Headers;
using clientlevel;
using System.Reflection;
using System.Security.Cryptography;
using EncodedStrings;


namespace Ekyc
{
    /// <summary>
    /// Holds the closure lookup and its quote-escaping helper, and inherits disposal behaviour from
    /// BllDisposable.
    /// </summary>
    public class EkycData : BllDisposable
    {
       
        /// <summary>
        /// Returns the matching rows, or null after a failed check, an empty result or an
        /// exception. Every outcome also writes a message to loLdcommon.gcErrormessage, including a
        /// row-count message on success.
        /// </summary>
        public DataTable getclientdetailsforClosure(Cliole loLdcommon, String tcCDSLClientboid, String tcNSDLBoid, String tcLdClientcode, String tcLdFirmnumber)
        {
            string lcSql = string.Empty;
            string lcErrmsg = string.Empty;
            // The connection must already be open. This return and the bitness return below come
            // before the try block, so the finally clean-up does not run for them and gcConn stays
            // set.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(24);
                return null;
            }

            // A 32-bit process on a 64-bit OS is rejected and the connection is closed. On a
            // 32-bit OS the check is skipped and the method continues.
            if (Environment.Is64BitOperatingSystem == true)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(228);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }
            try
            {
                // The firm number is not checked here. A call with only a firm number and all
                // three identifiers blank or null is refused before any query text is built.
                if (String.IsNullOrWhiteSpace(tcCDSLClientboid) && String.IsNullOrWhiteSpace(tcNSDLBoid) && String.IsNullOrWhiteSpace(tcLdClientcode))
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loLdcommon.gcErrormessage = StringLookup.GetString(280308);
                    return null;
                }
                // The fixed head of the query is concatenated in a set order, and some fragment
                // numbers appear more than once. Reordering these lines changes the query text
                // itself.
                lcSql = StringLookup.GetString(280415);
                lcSql +=StringLookup.GetString(280516);
                lcSql += StringLookup.GetString(280617);
                lcSql += StringLookup.GetString(280732);
                lcSql += StringLookup.GetString(280847);
                lcSql += StringLookup.GetString(280964);
                lcSql += StringLookup.GetString(281100);
                lcSql += StringLookup.GetString(281147);
                lcSql += StringLookup.GetString(281268);
                lcSql += StringLookup.GetString(281357);
                lcSql += StringLookup.GetString(281545);
                lcSql += StringLookup.GetString(281681);
                lcSql += StringLookup.GetString(281819);
                lcSql += StringLookup.GetString(281934);
                lcSql += StringLookup.GetString(282122);
                lcSql += StringLookup.GetString(282239);
                lcSql += StringLookup.GetString(282288);
                lcSql += StringLookup.GetString(282349);
                lcSql += StringLookup.GetString(282398);
                lcSql += StringLookup.GetString(282521);
                lcSql += StringLookup.GetString(281357);
                lcSql += StringLookup.GetString(282610);
                lcSql += StringLookup.GetString(282746);
                lcSql += StringLookup.GetString(282884);
                lcSql += StringLookup.GetString(281934);
                lcSql += StringLookup.GetString(282999);
                lcSql += StringLookup.GetString(282239);
                lcSql += StringLookup.GetString(283116);
                lcSql += StringLookup.GetString(283177);
                lcSql += StringLookup.GetString(283292);
                lcSql += StringLookup.GetString(283407);
                lcSql += StringLookup.GetString(283522);
                lcSql += StringLookup.GetString(283629);
                lcSql += StringLookup.GetString(283738);
                lcSql += StringLookup.GetString(283859);
                lcSql += StringLookup.GetString(283991);
                lcSql += StringLookup.GetString(284036);
                lcSql += StringLookup.GetString(284097);
                // Each of these three branches picks one of two fragments depending on whether
                // that identifier was given. This fixes the query shape before the filter
                // conditions are appended.
                if (!String.IsNullOrWhiteSpace(tcLdClientcode))
                {
                    lcSql += StringLookup.GetString(284259);
                }
                else
                {
                    lcSql += StringLookup.GetString(284326);
                }
                lcSql += StringLookup.GetString(284403);
                // The firm number is always embedded, escaped by EscapeSqlValue and followed by
                // fragment 893. A null firm number adds nothing between the two fragments, because
                // string concatenation treats null as empty.
                lcSql = lcSql + StringLookup.GetString(284569)+EscapeSqlValue(tcLdFirmnumber)+StringLookup.GetString(893);
                if (!String.IsNullOrWhiteSpace(tcNSDLBoid))
                {
                    lcSql += StringLookup.GetString(284652);
                }
                else
                {
                    lcSql += StringLookup.GetString(284723);
                }
                lcSql += StringLookup.GetString(284804);
                if (!String.IsNullOrWhiteSpace(tcCDSLClientboid))
                {
                    lcSql += StringLookup.GetString(284974);
                }
                else
                {
                    lcSql += StringLookup.GetString(285045);
                }
                lcSql += StringLookup.GetString(285126);
                lcSql += StringLookup.GetString(285296);
                lcSql += StringLookup.GetString(285363);
                lcSql += StringLookup.GetString(285519);
                lcSql += StringLookup.GetString(285586);
                lcSql += StringLookup.GetString(285742);
                lcSql += StringLookup.GetString(285819);
                lcSql += StringLookup.GetString(285985);
                lcSql += StringLookup.GetString(286062);
                lcSql += StringLookup.GetString(286228);
                // Only the non-blank identifiers become filter conditions. Fragment 286322 is
                // placed before a condition only when an earlier condition was already added. For
                // example, with the CDSL value blank and the NSDL value "X", the text is 286333 +
                // X + 893 with no joiner.
                if (!String.IsNullOrWhiteSpace(tcCDSLClientboid))
                {
                    lcSql = lcSql + StringLookup.GetString(286249)+EscapeSqlValue(tcCDSLClientboid) + StringLookup.GetString(893);
                }
                if (!String.IsNullOrWhiteSpace(tcNSDLBoid))
                {
                    lcSql = lcSql + (!String.IsNullOrWhiteSpace(tcCDSLClientboid) ? StringLookup.GetString(286322)  : "") + StringLookup.GetString(286333)+EscapeSqlValue(tcNSDLBoid) + StringLookup.GetString(893);
                }
                if (!String.IsNullOrWhiteSpace(tcLdClientcode))
                {
                    lcSql = lcSql + (!String.IsNullOrWhiteSpace(tcCDSLClientboid) || !String.IsNullOrWhiteSpace(tcNSDLBoid)?StringLookup.GetString(286322):"") + StringLookup.GetString(286406)+ EscapeSqlValue(tcLdClientcode) + StringLookup.GetString(893);
                }
                // The adapter is stored on the shared object so that the finally block can dispose
                // it on every path through try.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                DataTable loDs = new DataTable();
                loLdcommon.moDataadapter.Fill(loDs);
                // All-blank input was refused earlier, so the seven branches below cover every
                // remaining combination of present and blank identifiers, and lcErrmsg is always
                // set. The identifiers are inserted unescaped, since they only go into message
                // text.
                if (loDs.Rows.Count == 0)
                {
                    if (!String.IsNullOrWhiteSpace(tcLdClientcode) && !String.IsNullOrWhiteSpace(tcCDSLClientboid) && !String.IsNullOrWhiteSpace(tcNSDLBoid))
                    {
                        lcErrmsg = StringLookup.GetString(286471) + tcLdClientcode + StringLookup.GetString(286498) + tcCDSLClientboid + StringLookup.GetString(286553) + tcNSDLBoid;
                    }
                    else if (!String.IsNullOrWhiteSpace(tcLdClientcode) && String.IsNullOrWhiteSpace(tcCDSLClientboid) && String.IsNullOrWhiteSpace(tcNSDLBoid))
                    {
                        lcErrmsg = StringLookup.GetString(286584) + tcLdClientcode;
                    }
                    else if (!String.IsNullOrWhiteSpace(tcLdClientcode) && !String.IsNullOrWhiteSpace(tcCDSLClientboid) && String.IsNullOrWhiteSpace(tcNSDLBoid))
                    {
                        lcErrmsg = StringLookup.GetString(286471) + tcLdClientcode + StringLookup.GetString(286498) + tcCDSLClientboid;
                    }
                    else if (!String.IsNullOrWhiteSpace(tcLdClientcode) && String.IsNullOrWhiteSpace(tcCDSLClientboid) && !String.IsNullOrWhiteSpace(tcNSDLBoid))
                    {
                        lcErrmsg = StringLookup.GetString(286471) + tcLdClientcode + StringLookup.GetString(286655) + tcNSDLBoid;
                    }
                    else if (String.IsNullOrWhiteSpace(tcLdClientcode) && !String.IsNullOrWhiteSpace(tcCDSLClientboid) && !String.IsNullOrWhiteSpace(tcNSDLBoid))
                    {
                        lcErrmsg = StringLookup.GetString(286710) + tcCDSLClientboid + StringLookup.GetString(286553) + tcNSDLBoid;
                    }
                    else if (String.IsNullOrWhiteSpace(tcLdClientcode) && String.IsNullOrWhiteSpace(tcCDSLClientboid) && !String.IsNullOrWhiteSpace(tcNSDLBoid))
                    {
                        lcErrmsg = StringLookup.GetString(286789) + tcNSDLBoid;
                    }
                    else if (String.IsNullOrWhiteSpace(tcLdClientcode) && !String.IsNullOrWhiteSpace(tcCDSLClientboid) && String.IsNullOrWhiteSpace(tcNSDLBoid))
                    {
                        lcErrmsg = StringLookup.GetString(286854) + tcCDSLClientboid;
                    }
                    loLdcommon.gcErrormessage = StringLookup.GetString(2802)+ lcErrmsg;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    // The empty table is disposed and null is returned, so callers see the same
                    // null as on the other failure paths.
                    loDs?.Dispose();
                    loDs = null;
                    return null;
                }
                else
                {
                    // For example, 3 rows gives fragment 6065 followed by "3". The table stays
                    // usable after the connection is disposed in finally, because a DataTable
                    // filled by a DataAdapter holds its own copy of the rows.
                    loLdcommon.gcErrormessage = StringLookup.GetString(6065)+ loDs.Rows.Count.ToString();
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    lcSql = null;
                    return loDs;
                
                }
            }
            catch (Exception ex)
            {
                // The line number defaults to 0. It is replaced only when pattern 6075 matches the
                // stack trace at an index above zero. The replacement is the text starting six
                // characters past the first occurrence of fragment 6086, read to the end as an
                // integer.
                int lnerrorline = 0;
                if (Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        lnerrorline = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }

                }
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + ex.Message + Environment.NewLine + StringLookup.GetString(42321) + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + lnerrorline.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The log receives the method name, the stack trace, the composed message, the
                // firm number and whatever query text had been built before the failure, which may
                // be empty.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon!.gcErrormessage!, loLdcommon!.gcFirmnumber!, lcSql!);
                return null;
            }
            finally
            {
                // This runs after every return inside try, whether success, no rows or an
                // exception. Both objects are nulled so that later code on the shared object
                // cannot reuse the disposed instances.
                loLdcommon!.moDataadapter?.Dispose();
                loLdcommon!.moDataadapter = null;

                loLdcommon!.gcConn!.Dispose();
                loLdcommon!.gcConn = null;

            }
        }

        private static string EscapeSqlValue(string tcValue)
        {
            // Each single quote is doubled, so O'Neil becomes O''Neil. A null input returns null
            // through the null-conditional operator instead of throwing.
            return tcValue?.Replace("'", "''");
        }
    }
}
