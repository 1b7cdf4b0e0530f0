/*
 * Reads one pledge execution value for a firm and financial year through the Oracle connection
 * held by the passed Cliole, returning it as a string or null on any failure. The query is built
 * from looked-up fragments with the firm number and financial year spliced in, then filled into a
 * DataTable whose first two rows decide the result. Every path closes and disposes the caller's
 * connection and adapter and sets them to null, so the Cliole needs a new open connection before
 * each call.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Oracle.ManagedDataAccess.Client;
using System.Text;
using System.Text.RegularExpressions;
using EncodedStrings;
namespace clientlevel.Thinclientlevel
{
    public class Clientlogin : BLL.BllDisposable
    {
        public string getPledgeExecutiondt(Cliole loLdcommon)
        {
            string lcQuery = string.Empty;
            try
            {
                // An unopened connection only sets the message and returns null; the finally block
                // still disposes it.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = "Error in DataBase connection";
                    return null;
                }
                // A 32-bit process on a 64-bit system is turned away before any query runs.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = "Please run this application in x64 mode";
                        if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                        return null;
                    }
                }
                lcQuery = StringLookup.GetString(2007572);
                lcQuery += StringLookup.GetString(2007844);
                lcQuery = lcQuery + StringLookup.GetString(2007945) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcQuery = lcQuery + StringLookup.GetString(2008028) + loLdcommon.gcFinancialyear + StringLookup.GetString(893);
                lcQuery += StringLookup.GetString(2008103);
                lcQuery += StringLookup.GetString(2008126);
                lcQuery += StringLookup.GetString(2008262);
                lcQuery += StringLookup.GetString(2008472);
                // The adapter is kept on the Cliole so the finally block can dispose it however
                // the method exits.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                DataTable dtPledgeexecution = new DataTable();
                loLdcommon.moDataadapter.Fill(dtPledgeexecution);
                string strReturns;
                // At least two rows are needed, since fewer make this indexing throw and end in a
                // null return. If row 0's first column is blank, row 1's code is returned.
                // Otherwise row 1's LASTMODIFICATION is returned when its first column is the
                // later time, and row 1's code when it is not.
                if (!string.IsNullOrWhiteSpace(dtPledgeexecution.Rows[0][0].ToString()))
                {
                    if (Convert.ToDateTime(dtPledgeexecution.Rows[1][0]) > Convert.ToDateTime(dtPledgeexecution.Rows[0][0]))
                    {
                        strReturns = dtPledgeexecution.Rows[1]["LASTMODIFICATION"].ToString();
                    }
                    else
                    {
                        strReturns = dtPledgeexecution.Rows[1]["code"].ToString();
                    }
                }
                else
                {
                    strReturns = dtPledgeexecution.Rows[1]["code"].ToString();
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                dtPledgeexecution.Dispose();
                dtPledgeexecution = null;
                return strReturns;
            }
            catch (Exception lException)
            {
                if (Regex.IsMatch(lException.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(lException.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        Convert.ToInt32(lException.StackTrace.Substring(lException.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                // The log gets the query as built so far, which is empty if the failure came
                // before it was assembled.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, lException.StackTrace,
                                    loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcQuery);
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }

    }
}
