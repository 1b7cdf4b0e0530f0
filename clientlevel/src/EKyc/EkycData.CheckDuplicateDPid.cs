/*
 * Checks an Oracle table for whether a DP id and demat account pair is already linked to a client,
 * and returns a message naming that client, or gscommonOutput when no row matches. It returns null
 * on failure after setting gcErrormessage. It uses the connection held in the Cliole object, which
 * must already be open, and it closes that connection on errors. When lbShowerror is true, the
 * connection and data adapter are also disposed and nulled, so callers must create new ones before
 * reuse.
 */
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Web;
using System.Security.Cryptography;
using System.Net.Http;
using clientlevel;
using System.Data.SqlClient;
using System.Data.Common;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Web.Security;
using Microsoft.SqlServer.Server;
using System.Reflection;
using System.Diagnostics;

namespace EKyc
{
    public partial class EkycData : BLL.BllDisposable
    {
        public string checkDuplicateDPid(Cliole loLdcommon, int tnAngleselection, string tcClientcode, string tcDpid, string tcDpcode, bool tlCalledfromccm = false, bool lbShowerror = false)
        {
            // When the connection is not open, the method returns null at once and leaves the
            // connection as it is.
            if (loLdcommon.gcConn.State == ConnectionState.Open) { } else { loLdcommon.gcErrormessage = ConnectionNotOpenMessage; return null; }
            {
                if (System.Environment.Is64BitOperatingSystem == true)
                {
                    // On a 64-bit operating system, a 32-bit process is rejected unless
                    // tlCalledfromccm is set, and the connection is closed first.
                    if (System.Environment.Is64BitProcess == false && tlCalledfromccm == false)
                    {
                        loLdcommon.gcErrormessage = Bit64MismatchMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                        return null;
                    }
                }
            }
            String loSql = string.Empty;
            try
            {
                // Mode 1 looks for a different client with the same firm, account number and DP id
                // among rows whose AUTOMATIC_FLAG is 'N'.
                if (tnAngleselection == 1)
                {
                    loSql = "SELECT  CLIENT_CODE FROM MULTIDPPANDEKYC WHERE CLIENT_CODE<>:clientcode";
                    loSql = loSql + " AND DP_FIRM=:firmnumber";
                    loSql = loSql + " AND DEMAT_ACCNO=:dpcode AND DPID=:dpid AND AUTOMATIC_FLAG='N'";
                }
                else
                {
                    loSql = "SELECT  CLIENT_CODE FROM MULTIDPPANDEKYC WHERE";
                    // From ccm the query searches other clients; otherwise it reads the given
                    // client's own rows, leaving out 'SAVE' rows and any client that has flagged
                    // rows with this DP id and another account.
                    if (tlCalledfromccm)
                    {
                        loSql += " CLIENT_CODE<>:clientcode";
                    }
                    else
                    {
                        loSql += " CLIENT_CODE=:clientcode";
                    }
                    loSql = loSql + " AND DP_FIRM=:firmnumber AND PRIMARY_HLDR_PAN<>'SAVE'";
                    loSql += " AND (CLIENT_CODE NOT IN ";
                    loSql += " (SELECT DISTINCT CLIENT_CODE FROM MULTIDPPANDEKYC WHERE";
                    loSql = loSql + " DAUTOMATIC_FLAG='Y' AND DEMAT_ACCNO<>:dpcode AND DPID=:dpid))";
                }

                OracleCommand loCommand = new OracleCommand(loSql, loLdcommon.gcConn);
                // Both query shapes use all four parameter names, so binding by name makes the
                // order of the Add calls irrelevant.
                loCommand.BindByName = true;
                loCommand.Parameters.Add("clientcode", tcClientcode);
                loCommand.Parameters.Add("firmnumber", loLdcommon.gcFirmnumber);
                loCommand.Parameters.Add("dpcode", tcDpcode);
                loCommand.Parameters.Add("dpid", tcDpid);
                loLdcommon.moDataadapter = new OracleDataAdapter(loCommand);
                DataTable lotable = new DataTable();
                loLdcommon.moDataadapter.Fill(lotable);
                string lcOut;
                // Only the first row is reported. For example, DP id X and code Y held by client C
                // give "Somebody else is using {X}-{Y} - C".
                if (lotable.Rows.Count > 0)
                {
                    //'Somebody else is using this DP id/Dp Code. Please Enter Another Dp id/Dp Code
                    lcOut = "Somebody else is using {" + tcDpid + "}-{" + tcDpcode + "} - " + System.Convert.ToString(lotable.Rows[0]["CLIENT_CODE"]);
                }
                else
                {
                    lcOut = gscommonOutput;
                }
                // Without lbShowerror the connection stays open for the caller.
                if (lbShowerror == true)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                }
                lotable?.Dispose();
                lotable = null;
                return lcOut;
            }
            catch (Exception ex)
            {
                int nLinenumber = 0;
                // The line number is read from the ":line N" text of the stack trace, and it stays
                // 0 when the first digit sits at position 0.
                if (Regex.IsMatch(ex.StackTrace, @"[0-9]+"))
                {
                    if (Regex.Match(ex.StackTrace, @"[0-9]+").Index > 0)
                        nLinenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                }
                loLdcommon.gcErrormessage = "Class Name::"
                        + ex.Message + System.Environment.NewLine
                        + "Function Name::" + System.Reflection.MethodBase.GetCurrentMethod().Name +
                        "Line::" + nLinenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, loSql);
                return null;
            }
            finally
            {
                // This runs after every return path; with lbShowerror the shared adapter and
                // connection are disposed and cleared.
                if (lbShowerror == true)
                {
                    loLdcommon.moDataadapter.Dispose();
                    loLdcommon.moDataadapter = null;
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
        }

    }

}
