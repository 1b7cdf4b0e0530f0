/*
 * Runs one Oracle query that returns print-listing rows for the caller's branch and firm, using
 * the open connection and settings held on a Cliole object. It checks the connection, rejects a
 * 32-bit process on a 64-bit OS, and builds the SELECT text by appending looked-up fragments in a
 * fixed order. The firm number, branch condition and client filter are spliced into that text,
 * followed by optional filter and sort clauses. A table or null is returned, gcErrormessage holds
 * the outcome, and the adapter and connection on the Cliole object are disposed and cleared on
 * every exit.
 */
using System;
using System.Text;
using BLL;
using Microsoft.VisualBasic;
using Oracle.ManagedDataAccess.Client;
using System.Reflection;
using System.Data;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using App.Client;
using Clientinformation;
using System.Data.Common;
using Oracle.ManagedDataAccess.Types;
using System.Diagnostics;
using System.Data.Odbc;
using System.Web;
using System.Net.Http;
using System.Net.Http.Headers;
using EncodedStrings;

namespace clientlevel.Thinclientlevel
{
    public class Clientlogin : BLL.BllDisposable
    {
        public DataTable getClientprintinformation(Cliole loLdcommon, string tcClientFilter, int tnAngleselection,int tnSortorder, int tnIgnoreeconfirm)
        {
            string lcSql = string.Empty;

            try
            {
                // This early return still passes through the finally block, so a connection found
                // closed is also disposed and set to null.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = "CONNECTION IS NOT READY, PLEASE LOGIN AGAIN !!";
                    return null;
                }

                // Only a 32-bit process on a 64-bit OS is rejected; a 32-bit OS passes. The
                // connection is closed here and then disposed by the finally block.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = "PLEASE SET PLATFORM TARGET TO: X64";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }

                string lcCondition = "";
                string lcFilingcondition = "";
                // :Branchcode is the only placeholder this method supplies a value for, from
                // gcBranchcode when the parameter is added below, so the branch code never appears
                // in the text itself. lcFilingcondition stays empty and adds nothing.
                lcCondition = " Where A.Branch_Actcode=:Branchcode";
                // Each appended fragment continues the text of the one before it, so the order of
                // these lines is the order of the query and must not change.
                lcSql = "Select";
                lcSql += StringLookup.GetString(1874909);
                lcSql += StringLookup.GetString(318799);
                lcSql += StringLookup.GetString(1874992);
                lcSql += StringLookup.GetString(1875081);
                lcSql += StringLookup.GetString(1875154);
                lcSql += StringLookup.GetString(318590);
                lcSql += StringLookup.GetString(318872);
                lcSql += StringLookup.GetString(318949);
                lcSql += StringLookup.GetString(319030);
                lcSql += StringLookup.GetString(319113);
                lcSql += StringLookup.GetString(319212);
                lcSql += StringLookup.GetString(1875225);
                lcSql += StringLookup.GetString(1875355);
                lcSql += StringLookup.GetString(1875485);
                lcSql += StringLookup.GetString(1875615);
                lcSql += StringLookup.GetString(1875736);
                lcSql += StringLookup.GetString(1875849);
                lcSql += StringLookup.GetString(1875944);
                lcSql += StringLookup.GetString(1876069);
                lcSql += StringLookup.GetString(1876219);
                lcSql += StringLookup.GetString(1876369);
                lcSql += StringLookup.GetString(1876519);
                lcSql += StringLookup.GetString(1876642);
                lcSql += StringLookup.GetString(1876757);
                lcSql += StringLookup.GetString(1876903);
                lcSql += StringLookup.GetString(1877041);
                lcSql += StringLookup.GetString(1877154);
                lcSql += StringLookup.GetString(1877267);
                lcSql += StringLookup.GetString(1877380);
                lcSql += StringLookup.GetString(1877501);
                lcSql += StringLookup.GetString(1877610);
                lcSql += StringLookup.GetString(1877701);
                lcSql += StringLookup.GetString(1877808);
                lcSql += StringLookup.GetString(1877944);
                lcSql += StringLookup.GetString(1878037);
                lcSql += StringLookup.GetString(1878130);
                lcSql += StringLookup.GetString(1878245);
                lcSql += StringLookup.GetString(1878360);
                lcSql += StringLookup.GetString(1878475);
                lcSql += StringLookup.GetString(1878609);
                lcSql += StringLookup.GetString(1878739);
                lcSql += StringLookup.GetString(1878877);
                lcSql += StringLookup.GetString(1879019);
                lcSql += StringLookup.GetString(1879153);
                lcSql += StringLookup.GetString(1879307);
                lcSql += StringLookup.GetString(1879461);
                lcSql += StringLookup.GetString(1879615);
                lcSql += StringLookup.GetString(1879730);
                lcSql += StringLookup.GetString(1879831);
                lcSql += StringLookup.GetString(1879965);
                lcSql = lcSql + StringLookup.GetString(1713546) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSql += StringLookup.GetString(1880115);
                lcSql = lcSql + StringLookup.GetString(1880240) + lcCondition + lcFilingcondition;
                lcSql += StringLookup.GetString(1880357);
                lcSql += StringLookup.GetString(1880468);
                // tcClientFilter is appended exactly as passed, so the caller must give text that
                // is valid SQL at this position; an empty string adds nothing.
                lcSql = lcSql + StringLookup.GetString(1880571) + tcClientFilter;
                lcSql += StringLookup.GetString(1880676);
                lcSql += StringLookup.GetString(1880785);
                lcSql += StringLookup.GetString(1880882);

                // Angle selection 1 keeps rows with Excludeebm = 2, and 2 keeps rows with
                // Excludeebm = 1; any other value adds no filter. These AND clauses rely on the
                // Where already inserted with lcCondition.
                if (tnAngleselection == 1)
                {
                    lcSql += "AND A.Excludeebm = 2 ";
                }
                else if (tnAngleselection == 2)
                {
                    lcSql += "AND A.Excludeebm = 1 ";
                }

                // nvl counts a null Firmsaved as 1. With tnIgnoreeconfirm 1 only rows whose
                // Firmsaved is 2 remain; with 2, rows with Firmsaved 1 or null remain; any other
                // value adds no filter.
                if (tnIgnoreeconfirm == 1)
                {
                    lcSql += "AND nvl(A.Firmsaved, 1) = 2 ";
                }
                else if (tnIgnoreeconfirm == 2)
                {
                    lcSql += "AND nvl(A.Firmsaved, 1) = 1 ";
                }

                // Sort order 1 orders by branch code, then sales date. Every other value,
                // including 0, orders by branch code, then Refnum ascending. The ORDER BY must
                // come after all the filters.
                if (tnSortorder == 1)
                {
                    lcSql += " Order By B.Branchcode, A.Salesdate ";
                }
                else
                {
                    lcSql += " Order By B.Branchcode, A.Refnum asc ";
                }

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("Branchcode", loLdcommon.gcBranchcode));
            
                DataTable loTable = new DataTable();
                int lnI = loLdcommon.moDataadapter.Fill(loTable);
                loLdcommon.gcErrormessage = "SUCCESS,TOTAL RECORD SHOWN: " + loTable.Rows.Count.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                lcSql = null;

                return loTable;
            }
            catch (Exception err)
            {

                int tnLineno = 0;
                if (Regex.IsMatch(err.StackTrace, @":line\s+\d*"))
                {
                    if (Regex.Match(err.StackTrace, @":line\s+\d*").Index > 0)
                    {
                        int.TryParse(Regex.Match(err.StackTrace, @":line\s+(\d+)").Groups[1].Value, out tnLineno);
                    }
                }
                loLdcommon.gcErrormessage = "ERROR: " + err.Message + Environment.NewLine + "METHOD: " + MethodBase.GetCurrentMethod().Name + "LINE NO:" + tnLineno.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(StringLookup.GetString(1881359), err.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "SEARCH SALES");
                return null;
            }
            finally
            {
                // Runs on every exit, whether success, error or early return. Both objects are
                // disposed and their fields set to null, so each call on a Cliole needs a newly
                // opened gcConn.
                if (loLdcommon.moDataadapter != null)
                {
                    loLdcommon.moDataadapter.Dispose();
                }
                if (loLdcommon.gcConn != null)
                {
                    loLdcommon.gcConn.Dispose();
                }
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn = null;
            }
        }
    }
}
