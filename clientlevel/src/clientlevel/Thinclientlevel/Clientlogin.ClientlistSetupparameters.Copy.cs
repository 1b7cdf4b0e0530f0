/*
 * Reads client rows and setup-criteria rows from an Oracle database through the connection held by
 * the Cliole passed in. Each read returns a DataTable, or returns null with gcErrormessage set.
 * getClientlisttable nests a branch-wide MCLIENT query, narrowed to a firm list or to the current
 * firm, and runs it only for selections 18, 20 or 22 with the sign ignored. Its finally disposes
 * and clears the connection, so every later call needs a new open one. getsetupparameters unions
 * firm numbers with type, group and subcode lists into one criteria table and has no finally, so
 * on success the connection is left as it was.
 */
namespace clientlevel.Thinclientlevel
{
    using BLL;
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using System.Reflection;

    public class Clientlogin : BllDisposable
    {
        /// <summary>
        /// Rows depend on tnAngleselection, tcFirmFilter, the current branch and firm in
        /// loLdcommon, and the two filter strings that are appended to the SQL as they stand.
        /// </summary>
        public DataTable getClientlisttable(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcOrdercriteria,
            string tcMainstring, string tcSubstring, string tcBackend, Cliole loLdcommon, string tcFirmFilter)
        {
            string lcSqlcmd = string.Empty;

            try
            {
                // Even this early return passes through the finally, which disposes the connection
                // and sets gcConn to null.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {

#pragma warning disable
                    loLdcommon.gcErrormessage = "Connection not established";
                    return null;
#pragma warning restore
                }

                // A 32-bit process on a 64-bit operating system is rejected. A 32-bit operating
                // system passes whatever the process size is.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage
                            = "Please first ensure that the application is built as 64 bit only. ";
#pragma warning disable
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        return null;
#pragma warning restore
                    }
                }

                string lcOrderselection;
                string lcSelection;
                string lcNarration;

                lcSelection = "";
                lcOrderselection = "";
                lcSelection = "";

                // The branch code is written straight into the text. to_char makes firmnumber a
                // string column in the result.
                lcSelection = @" select to_char(a.FIRMNUMBER) as firmnumber,FIRMNAME, FIRMTYPE, ACASUBCODE,FIRMGROUP,FIRMCATEGORY,
GSTREGISTERED,GSTREGNUMBER from MCLIENT a WHERE a.BRANCHCODE = " + loLdcommon.gcBranchcode +
" and a.deleteflag = 0";

                // A null or empty filter selects only the current firm. Otherwise double quotes
                // are stripped and the rest becomes an IN list, so "12","15" gives " and
                // a.FIRMNUMBER in(12,15)".
                lcNarration = string.IsNullOrEmpty(tcFirmFilter) ? " and a.FIRMNUMBER  = " + loLdcommon.gcFirmnumber + " " : " and a.FIRMNUMBER in(" + tcFirmFilter.Replace("\"", "") + ")";

                // The case is chosen on the absolute value, but the chkexc condition below tests
                // the signed value. For example, -20 enters the case, matches none of 18, 20 or 22
                // there, and so returns rows with any chkexc.
                int lnAnglstart = Math.Abs(tnAngleselection);

                // Any other selection leaves lcSqlcmd empty, and the adapter is given an empty
                // command.
                switch (lnAnglstart)
                {
                    case 18:
                    case 20:
                    case 22:

                        lcSqlcmd = @" select * from (";
                        lcSqlcmd += @"SELECT * from  (";
                        lcSqlcmd += @"select firmnumber,altercode,firmname,firmtype,gstnumber,statecode";
                        lcSqlcmd += @",gstcitycode,CHEQUENAME,CHEQUEADDRESS,CHEQUEACCT,CHEQUEBANKCODE,CHEQUEBANKNAME,CHEQUEBRANCH,CHEQUEIFCSCODE,iscash";
                        lcSqlcmd += ",GSTREGISTERED,GSTREGNUMBER,ACASUBCODE,FIRMGROUP,FIRMCATEGORY,firmdetailslist, TRANSFERABLE, CONFIRM, BANKAREA  ";
                        // chkexc is '2' when gstnumber is null or '0'. Otherwise it is whatever
                        // ProcessExcVATTransfer returns for that number and '0404'.
                        lcSqlcmd += ",(case when nvl(gstnumber,'0') <> '0' then ProcessExcVATTransfer(gstnumber,'0404') else '2' end) as chkexc ";
                        lcSqlcmd += " from (" + lcSelection + lcNarration + ")";
                        // The "where 1=1" lets each later condition start with "and" whether or
                        // not anything comes before it.
                        lcSqlcmd += @")q) q where 1=1 ";

                        // 18 keeps chkexc '1', 22 keeps '2', and 20 keeps '1', '2' or '3'.
                        lcSqlcmd += (tnAngleselection == 18) ? " and chkexc = '1' " : (tnAngleselection == 22) ? " and chkexc = '2' " : (tnAngleselection == 20) ? " and chkexc in ('1','2','3') " : "";

                        // Both strings are inserted after the chkexc condition and before the
                        // ORDER BY, so each must be empty or a complete condition beginning with
                        // "and".
                        lcSqlcmd += tcMainstring + tcSubstring + lcOrderselection;

                        lcSqlcmd += " Order by ";
                        lcSqlcmd += "firmname";

                        break;
                }

                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client
                    .OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);

                DataTable loLdctable = new DataTable();
                Int32 lnLdcrecords;
                lnLdcrecords = loLdcommon.moDataadapter.Fill(loLdctable);
                // The message reports the row count even when it is zero, and a zero-row table is
                // still returned rather than null.
                loLdcommon.gcErrormessage = "Records Fetched: " + loLdctable.Rows.Count;

                // The connection is closed here, and the finally then disposes it.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return loLdctable;
            }
            catch (Exception ex)
            {
                // The number stays 0 when "line" is absent from the trace or is found only at
                // position 0.
                Int32 lncurrentlinenumber = 0;

                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "line"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "line").Index > 0)
                    {
                        int.TryParse(new string(ex.StackTrace
                        .Substring(ex.StackTrace.IndexOf("line", 0) + 4).TrimStart().TakeWhile(char.IsDigit).ToArray()), out lncurrentlinenumber);
                    }
                }
                loLdcommon.gcErrormessage = "Error: " + ex.Message + Environment.NewLine + "Current Method Name: "
                + MethodBase.GetCurrentMethod().Name + " Line Number: " + lncurrentlinenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The log entry carries the stack trace, the message built above and the current
                // firm number.
                loLdcommon.WriteToErrorLog("Clientlogin", ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "BMS");
                return null;
            }

            finally
            {
                // This runs on every path, including early returns. Afterward both fields are null
                // and must not be reused.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }

        }

        /// <summary>
        /// Only loLdcommon affects the query. It supplies the connection, the firm number and the
        /// financial year.
        /// </summary>
        public DataTable getsetupparameters(int tnDatasessionid, int tnAngleselection, Cliole loLdcommon)
        {

            try
            {
                // Unlike getClientlisttable, this method has no finally, so an early return leaves
                // the connection untouched.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {

                    loLdcommon.gcErrormessage = "Connection not established";
                    return null;
                }

                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage
                            = "Please first ensure that the application is built as 64 bit only. ";
#pragma warning disable
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        return null;
#pragma warning restore
                    }
                }

                // UNION ALL matches columns by position and takes its names from the first branch.
                // Every branch must therefore keep the same count and order of columns, and the
                // aliases in later branches do not rename anything.
                string lcSqlcmd = string.Empty;

                // Firm numbers come from every non-deleted mclient row, with no branch filter.
                lcSqlcmd += @"SELECT FIRMNUMBER as codevalues, mclient.FIRMNAME as descriptionvalue,'BMAIN' as headdesign,";
                lcSqlcmd += @"'BCLIENT' as DBFNAME,'DESCRIPTIO' as tabdescription, ";
                lcSqlcmd += @"'FIRMNUMBER' AS critrianname,'NUMERIC' as datatype, 
'0' as maxLength, '35' as smvarchlen, '70' as mvarchlen, '6' as bvarchlen, '0' as NFIELD_LENGTH, '  ' as cFILTERCONDITION, '6' AS NDECIMAL_LENGTH,
'FIRMNUMBER' as columnnames, ";
                lcSqlcmd += @" '0' as NITEM_NO, '1' as FETCHDATA,
'0' AS maxvalue,'0' AS minvalue,'0404' AS VCALLCODE  ";
                lcSqlcmd += @" FROM mclient WHERE mclient.deleteflag = 0 ";

                lcSqlcmd += @" UNION ALL  SELECT FIRMTYPE as CODEVALUES, trim(a.description) as descriptionvalue ";
                lcSqlcmd += @",trim(c.ACTCRITERIALISTNAME) as HEADDESIGN,'BCLIENT' as DBFNAME,'FIRMTYPE' FIELDNAME, 'ASCII' as TAGFIELD  ";
                lcSqlcmd += @"  ,'FIRMTYPE' as CRITRIANNAME,'CHARACTER' as datatype  ";
                lcSqlcmd += @", '0' as maxLength, '35' as smvarchlen, '70' as mvarchlen, '6' as bvarchlen, '0' as NFIELD_LENGTH, '  ' as cFILTERCONDITION,'0' AS NDECIMAL_LENGTH,'FIRMTYPE' as columnnames  ";
                lcSqlcmd += @",'0' as NITEM_NO,'1' as FETCHDATA ";
                lcSqlcmd += @",'0' AS maxvalue,'0' AS minvalue,'0404' AS VCALLCODE";
                // Each non-deleted msetupact row whose actcriteriaalter is FIRMTYPE pairs with
                // every FIRMTYPE code, so more than one such row repeats the codes.
                lcSqlcmd += @" FROM  mcommon a  INNER join msetupact c on c.actcriteriaalter = 'FIRMTYPE' ";
                lcSqlcmd += @" and c.deleteflag = 0  WHERE a.CODETYPE = 'FIRMTYPE' and a.DELETEFLAG = 0 ";

                lcSqlcmd += @"UNION ALL  SELECT FIRMGROUP as CODEVALUES, trim(a.description) as descriptionvalue ";
                lcSqlcmd += @",trim(c.ACTCRITERIALISTNAME) as HEADDESIGN,'BCLIENT' as DBFNAME,'FIRMGROUP' FIELDNAME, 'ASCII' as TAGFIELD  ";
                lcSqlcmd += @"  ,'FIRMGROUP' as CRITRIANNAME,'CHARACTER' as datatype  ";
                lcSqlcmd += @", '0' as maxLength, '35' as smvarchlen, '70' as mvarchlen, '6' as bvarchlen, '0' as NFIELD_LENGTH, '  ' as cFILTERCONDITION,'0' AS NDECIMAL_LENGTH,'FIRMGROUP' as columnnames  ";
                lcSqlcmd += @",'0' as NITEM_NO,'1' as FETCHDATA  ";
                lcSqlcmd += @",'0' AS maxvalue,'0' AS minvalue,'0404' AS VCALLCODE";
                lcSqlcmd += @" FROM  mcommon a  INNER join msetupact c on c.actcriteriaalter = 'FIRMGROUP' ";
                lcSqlcmd += @" and c.deleteflag = 0  WHERE a.CODETYPE = 'FIRMGROUP' and a.DELETEFLAG = 0 ";

                lcSqlcmd += @"UNION ALL  SELECT ACASUBCODE as CODEVALUES, trim(a.subname) as descriptionvalue ";
                lcSqlcmd += @",trim(c.ACTCRITERIALISTNAME) as HEADDESIGN,'BCLIENT' as DBFNAME,'ACASUBCODE' FIELDNAME, 'ASCII' as TAGFIELD  ";
                lcSqlcmd += @"  ,'ACASUBCODE' as CRITRIANNAME,'CHARACTER' as datatype  ";
                lcSqlcmd += @", '0' as maxLength, '35' as smvarchlen, '70' as mvarchlen, '6' as bvarchlen, '0' as NFIELD_LENGTH, '  ' as cFILTERCONDITION,'0' AS NDECIMAL_LENGTH,'ACASUBCODE' as columnnames  ";
                lcSqlcmd += @",'0' as NITEM_NO,'1' as FETCHDATA  ";
                lcSqlcmd += @",'0' AS maxvalue,'0' AS minvalue,'0404' AS VCALLCODE ";
                lcSqlcmd += @" FROM  macasub a  INNER join msetupact c on c.actcriteriaalter = 'ACASUBCODE'  ";
                // Subcodes are limited to main accounts listed as control accounts in sma for the
                // current firm and financial year. Both values are written into the text as they
                // stand.
                lcSqlcmd += @"and c.deleteflag = 0 and a.deleteflag = 0 and mainaccode in( select controlaccount from sma where ";
                lcSqlcmd = lcSqlcmd + @" FIRMNUMBER = " + loLdcommon.gcFirmnumber + " ";
                lcSqlcmd = lcSqlcmd + @" and financialyear = " + loLdcommon.gcFinancialyear + " )";
                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client
                    .OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);

                DataTable loDatatable = new DataTable();
                Int32 lnRecords;
                lnRecords = loLdcommon.moDataadapter.Fill(loDatatable);

                // Zero rows sets "Criteria are not set" but still returns the empty table rather
                // than null.
                if (loDatatable.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "Criteria are not set";
                }
                else
                {
                    loLdcommon.gcErrormessage = "Records Fetched: " + loDatatable.Rows.Count.ToString();
                }

                lcSqlcmd = null;

                return loDatatable;
            }
            catch (Exception e)
            {
                // The line number is cut from the stack trace in the same way as in
                // getClientlisttable.
                Int32 lncurrentlinenumber = 0;

                if (System.Text.RegularExpressions.Regex.IsMatch(e.StackTrace, "line"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(e.StackTrace, "line").Index > 0)
                    {
                        int.TryParse(new string(e.StackTrace
                        .Substring(e.StackTrace.IndexOf("line", 0) + 4).TrimStart().TakeWhile(char.IsDigit).ToArray()), out lncurrentlinenumber);
                    }
                }
                loLdcommon.gcErrormessage = "Error: " + e.Message + Environment.NewLine + "Current Method Name: "
                + MethodBase.GetCurrentMethod().Name + " Line Number: " + lncurrentlinenumber.ToString();
                // This is the only place where this method closes the connection.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog("Clientlogin", e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "BMS");
                return null;
            }
        }

    }
}
