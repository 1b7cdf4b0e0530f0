/*
 * Builds two Oracle queries for one client of a firm from StringLookup text fragments, inserting
 * the caller's identifiers after EscapeSql doubles their single quotes, and turns both results
 * into one string. The first query's REQUEST_ID values are rewritten row by row and joined with
 * commas. The second query supplies one REUPD value from its first row. The caller must pass a
 * Cliole with an open connection. Once the try block is entered, its adapter and connection are
 * disposed and set to null on every exit, so each call needs a new connection. Failures return
 * null with gcErrormessage set, and exceptions are also logged with the SQL built so far.
 */
using BLL;
using System;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using Oracle.ManagedDataAccess.Client;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using clientlevel;
using System.Text.RegularExpressions;
using System.Net.Http;
using EncodedStrings;

namespace Ekyc
{
#pragma warning disable 1591
    public class EkycData : BllDisposable
    {
        /// <summary>
        /// Returns null on every failure, so callers learn the reason only from
        /// loLdcommon.gcErrormessage.
        /// </summary>
        public string getPendingrequests(Cliole loLdcommon, string tcCDSLClientboid, string tcNSDLBoid, string tcLdClientcode, string tcLdFirmnumber)
        {
            string lcQuery = string.Empty;
            string REQS = string.Empty;
            string MSGS = string.Empty;
            // These checks run before the try block, so on these paths the finally block does not
            // run and gcConn stays set on loLdcommon. A null gcConn throws here and reaches the
            // caller unlogged.
            if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = clsConnection.EbkMessages.DbConnectionClosedOpen_210;
                return null;
            }
            // A 32-bit process on a 64-bit OS is rejected. The connection is closed but not
            // disposed, because the finally block is not reached.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)//checking to confirm if any app is installed for 32-bit only
                {
                    loLdcommon.gcErrormessage = clsConnection.EbkMessages.HOSTING32BITAPPLICATION_155;
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) loLdcommon.gcConn.Close();
                    return null;
                }
            }
            try
            {
                #region Validation
                // This check sits inside the try, so this return still disposes the adapter and
                // connection in the finally block.
                if (string.IsNullOrWhiteSpace(tcCDSLClientboid) && string.IsNullOrWhiteSpace(tcNSDLBoid) && string.IsNullOrWhiteSpace(tcLdClientcode))
                {
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) loLdcommon.gcConn.Close();
                    loLdcommon.gcErrormessage = "Provide any one of the value of BOID or Dicode";
                    return null;
                }
                #endregion
                lcQuery = StringLookup.GetString(286919);
                lcQuery = lcQuery + StringLookup.GetString(286954);
                lcQuery = lcQuery + StringLookup.GetString(287033);
                lcQuery = lcQuery + StringLookup.GetString(287106);
                // The firm number sits between two fragments with its quotes doubled, so O'Neil is
                // inserted as O''Neil. A null firm number makes EscapeSql return null, and the
                // concatenation then adds nothing.
                lcQuery = lcQuery + StringLookup.GetString(212090) + EscapeSql(tcLdFirmnumber) + StringLookup.GetString(893);
                lcQuery = lcQuery + StringLookup.GetString(287268);
                lcQuery = lcQuery + StringLookup.GetString(287345);
                lcQuery = lcQuery + StringLookup.GetString(287511);
                lcQuery = lcQuery + StringLookup.GetString(287588);
                lcQuery = lcQuery + StringLookup.GetString(286228);
                // Each identifier adds its filter only when it is not blank. The validation above
                // ensures at least one of them is appended.
                if (!string.IsNullOrWhiteSpace(tcCDSLClientboid))
                {
                    lcQuery = lcQuery + StringLookup.GetString(286249) + EscapeSql(tcCDSLClientboid) + StringLookup.GetString(893);
                }
                if (!string.IsNullOrWhiteSpace(tcNSDLBoid))
                {
                    lcQuery = lcQuery + StringLookup.GetString(286322) + StringLookup.GetString(286333) + EscapeSql(tcNSDLBoid) + StringLookup.GetString(893);
                }
                if (!string.IsNullOrWhiteSpace(tcLdClientcode))
                {
                    lcQuery = lcQuery + StringLookup.GetString(286322) + StringLookup.GetString(286406) + EscapeSql(tcLdClientcode) + StringLookup.GetString(893);
                }
                lcQuery = lcQuery + StringLookup.GetString(287754);
                lcQuery = lcQuery + StringLookup.GetString(287803);
                lcQuery = lcQuery + StringLookup.GetString(210956);
                lcQuery = lcQuery + StringLookup.GetString(211092);
                lcQuery = lcQuery + StringLookup.GetString(287918);
                lcQuery = lcQuery + StringLookup.GetString(211371);
                lcQuery = lcQuery + StringLookup.GetString(288033);
                lcQuery = lcQuery + StringLookup.GetString(288132);
                lcQuery = lcQuery + StringLookup.GetString(288211);
                lcQuery = lcQuery + StringLookup.GetString(288343);
                lcQuery = lcQuery + StringLookup.GetString(288402);
                lcQuery = lcQuery + StringLookup.GetString(288507);
                lcQuery = lcQuery + StringLookup.GetString(212307);
                lcQuery = lcQuery + StringLookup.GetString(212420);

                DataTable tempdt = new DataTable();
                // Kept on loLdcommon so the finally block disposes it on every path through the
                // try.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                int lnRetval = loLdcommon.moDataadapter.Fill(tempdt);
                if (tempdt.Rows.Count > 0)
                {
                    // A single "DATABASE UNREACHABLE" row ends the call and discards the text
                    // already gathered from earlier rows.
                    for (int counter = 0; counter <= tempdt.Rows.Count - 1; counter++)
                    {
                        if (Convert.ToString(tempdt.Rows[counter]["REQUEST_ID"]) == "DATABASE UNREACHABLE")
                        {
                            // hh gives a 12-hour clock with no AM or PM marker, so 14:05:09 prints
                            // as 02:05:09.
                            loLdcommon.gcErrormessage = "DATABASE UNREACHABLE after "+ Convert.ToDateTime(tempdt.Rows[counter]["REQDT"]).ToString("dd/MM/yyyy hh:mm:ss")+" "+tempdt.Rows[counter]["MSGS"]?.ToString();
                            if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) loLdcommon.gcConn.Close();
                            tempdt?.Dispose();tempdt = null;
                            return null;
                        }
                        else
                        {

                            // Commas become '#' so the comma added below only separates records.
                            // "A,B" becomes "A#B".
                            string MSGS1 = Convert.ToString(tempdt.Rows[counter]["REQUEST_ID"]).Replace(',', '#');
                            // Each step clears the whole text when its marker is already present,
                            // and otherwise replaces a character. "12/34" becomes "12\34", while
                            // any text containing a backslash ends as an empty string. Once
                            // cleared, the text stays empty through every later step.
                            MSGS1 = MSGS1.IndexOf(@"\") < 0 ? MSGS1.Replace(@"/", @"\") : "";
                            MSGS1 = MSGS1.IndexOf("&lt;") < 0 ? MSGS1.Replace(@"<", @"&lt;") : "";
                            MSGS1 = MSGS1.IndexOf("&gt;") < 0 ? MSGS1.Replace(@">", @"&gt;") : "";
                            MSGS1 = MSGS1.IndexOf("&quot;") < 0 ? MSGS1.Replace(@""""+"", @"&quot;") : "";
                            MSGS1 = MSGS1.IndexOf("&apos;") < 0 ? MSGS1.Replace(@"'", @"&apos;") : "";
                            MSGS1 = MSGS1.IndexOf("&amp;amp;") < 0 ? MSGS1.Replace(@"&amp;", @"&amp;") : "";
                            MSGS1 = MSGS1.IndexOf("&lsquo;") < 0 ? MSGS1.Replace(@"‘", @"&lsquo;") : "";
                            MSGS1 = MSGS1.IndexOf("&rsquo;") < 0 ? MSGS1.Replace(@"’", @"&rsquo;") : "";
                            MSGS1 = MSGS1.IndexOf("&ldquo;") < 0 ? MSGS1.Replace(@"“", @"&ldquo;") : "";
                            MSGS1 = MSGS1.IndexOf("&rdquo;") < 0 ? MSGS1.Replace(@"”", @"&rdquo;") : "";
                            MSGS1 = MSGS1.IndexOf("&hellip;") < 0 ? MSGS1.Replace(@"…", @"&hellip;") : "";

                            // Records are joined with commas and no leading one: rows "X" and "Y"
                            // give "X,Y", and no rows give an empty string.
                            MSGS = MSGS + (MSGS.Length > 0 ? "," : "") + MSGS1;
                        }
                    }
                }
                
                // The second query repeats the firm and identifier filters from the first, using
                // the same blank checks.
                tempdt = new DataTable();
                lcQuery = StringLookup.GetString(288840);
                lcQuery = lcQuery + StringLookup.GetString(288998);
                lcQuery = lcQuery + StringLookup.GetString(289051);
                lcQuery = lcQuery + StringLookup.GetString(287033);
                lcQuery = lcQuery + StringLookup.GetString(287106);
                lcQuery = lcQuery + StringLookup.GetString(212090) + EscapeSql(tcLdFirmnumber) + StringLookup.GetString(893);
                lcQuery = lcQuery + StringLookup.GetString(287268);
                lcQuery = lcQuery + StringLookup.GetString(287345);
                lcQuery = lcQuery + StringLookup.GetString(287511);
                lcQuery = lcQuery + StringLookup.GetString(287588);
                lcQuery = lcQuery + StringLookup.GetString(286228);
                if (!string.IsNullOrWhiteSpace(tcCDSLClientboid))
                {
                    lcQuery = lcQuery + StringLookup.GetString(286249) + EscapeSql(tcCDSLClientboid) + StringLookup.GetString(893);
                }
                if (!string.IsNullOrWhiteSpace(tcNSDLBoid))
                {
                    lcQuery = lcQuery + StringLookup.GetString(286322) + StringLookup.GetString(286333) + EscapeSql(tcNSDLBoid) + StringLookup.GetString(893);
                }
                if (!string.IsNullOrWhiteSpace(tcLdClientcode))
                {
                    lcQuery = lcQuery + StringLookup.GetString(286322) + StringLookup.GetString(286406) + EscapeSql(tcLdClientcode) + StringLookup.GetString(893);
                }
                loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                lnRetval = loLdcommon.moDataadapter.Fill(tempdt);
                if (tempdt.Rows.Count > 0)
                {
                    // Only the first row is read. With no rows, REQS stays an empty string.
                    REQS = Convert.ToString(tempdt.Rows[0]["REUPD"]);
                }

                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) loLdcommon.gcConn.Close();
                tempdt?.Rows?.Clear();
                tempdt?.Dispose();
                tempdt = null;
                lcQuery = null;
                // The joined records and REQS go into a fixed frame, and the same StringLookup
                // fragment follows each of them.
                return "{\"DATA\":[" + MSGS + StringLookup.GetString(28532) + REQS + StringLookup.GetString(28532);
            }
            catch (Exception ex)
            {
                int lnLinenumber = 0;
                // The pattern needs ":line" and digits at the very end of the trace. The number
                // taken is from the first ":line" match, and it stays 0 otherwise.
                if (Regex.IsMatch(ex.StackTrace, @":line \d+$"))
                {
                    if (Regex.Match(ex.StackTrace, @":line \d+$").Index > 0) lnLinenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line (\d+)").Groups[1].Value);
                }
                loLdcommon.gcErrormessage = "Error : " + ex.Message + Environment.NewLine +
                "Exception: " + MethodBase.GetCurrentMethod().Name +
                ", Line Number: " + lnLinenumber;
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) loLdcommon.gcConn.Close();
                // lcQuery holds whatever SQL was built before the failure, or is empty if nothing
                // was built yet.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcQuery);
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                // gcConn is set to null, so a later call on the same loLdcommon throws at the
                // first state check unless a new connection is assigned.
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Doubles every single quote, so a quote in the value stays inside the quoted SQL literal.
        /// A null value returns null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }
    }
}
