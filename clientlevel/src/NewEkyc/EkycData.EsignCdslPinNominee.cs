/*
 * Looks up e-sign eligibility for a form code, checks a state, city and pincode against CDSL state
 * data, and loads nominee proof documents and nominee authorisation modes, all through the Oracle
 * connection and data adapter held on the passed clientlevel.Cliole object. Each method first
 * requires that connection to be open and refuses to run as a 32-bit process on a 64-bit OS,
 * reporting problems through gcErrormessage. Query failures are written to the error log with a
 * line number parsed from the stack trace. Most paths close, dispose and null the shared
 * connection, so a caller needs a fresh open connection for each call; ValidateCdslPin with
 * lbShowerror false is the exception.
 */
using System;
using System.Linq;
using BLL;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Reflection;

namespace NewEkyc
{
    public partial class EkycData : BllDisposable
    {
        #region Class Methods


        /// <summary>
        /// Returns true only when the form code matches at least one row of the query. It returns
        /// false for a closed connection, a 32-bit process, no match, or any exception.
        /// </summary>
        public bool getEsignstatus(clientlevel.Cliole loLdcommon, int tnAngleselection, int tnOption, string tcFormcode)
        {
            bool lvReturn = false;
            // This check sits outside the try, so an early return here skips the finally and
            // leaves the connection object on loLdcommon untouched.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {

                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return false;
            }

            // Also outside the try: the connection is closed but not disposed or nulled before
            // returning false.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess) // operating system is 64-bit, and the current process is 32-bit
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return false;
                }
            }

            try
            {
                string selectSQL;
                // Because the tb_pre_common conditions are in the WHERE clause, a proof row with
                // no matching active tb_pre_common row whose autrefield7 is 'Y' is filtered out,
                // just as with an inner join.
                selectSQL = "select dp.formcode from tb_proof_document dp ";
                selectSQL += " left outer join tb_pre_common cm on dp.formcode=cm.locode  where upper(cm.activestatus)=upper('Y') ";
                selectSQL += " and upper(cm.autrefield7) =upper('Y') and upper(dp.activestatus)=upper('Y') and dp.formcode=:pformcode";


                OracleDataAdapter loAdapter = new OracleDataAdapter(selectSQL, loLdcommon.gcConn as OracleConnection);
                // Binding by name lets each :name placeholder be matched to the parameter of that
                // name rather than by position.
                loAdapter.SelectCommand.BindByName = true;
                // The code is right-padded with spaces to 10 characters before comparison, e.g.
                // "ABC" is sent as "ABC" followed by seven spaces; a null tcFormcode throws here
                // and ends in the catch, returning false.
                loAdapter.SelectCommand.Parameters.Add("pformcode", tcFormcode.PadRight(10, ' '));
                // The adapter is stored on loLdcommon so the finally block can dispose it
                // whichever path is taken.
                loLdcommon.moDataadapter = loAdapter;
                DataTable dt1 = new DataTable();
                int _result = loLdcommon.moDataadapter.Fill(dt1);
                // Only the row count matters; the selected formcode values are not read.
                if (dt1.Rows.Count > 0)
                {
                    lvReturn = true;
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                dt1?.Rows?.Clear();
                dt1?.Dispose();
                dt1 = null;
                selectSQL = null;
                return lvReturn;
            }
            catch (Exception loE)
            {
                int lnLinenumber = 0;

                if (System.Text.RegularExpressions.Regex.IsMatch(loE.StackTrace, "addrow"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(loE.StackTrace, "addrow").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(loE.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // Example message: "Error!!!" + exception text + " : getEsignstatus - 0" when no
                // addrow line was found.
                loLdcommon.gcErrormessage = "Error!!!" + loE.Message + " : " + MethodBase.GetCurrentMethod().Name + " - " + lnLinenumber.ToString();
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loE.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");

                return false;
            }
            finally
            {
                // Runs after every exit from the try, including the successful return, so the
                // caller's connection is always disposed and set to null here.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        //method to validate CDSL State city pincode
        public DataTable ValidateCdslPin(clientlevel.Cliole loLdcommon, int tnAngleselection, string tcState, string tcCity, string tcPincode, string tcCallingfrom, string tcClientcode, bool lbShowerror = true)
        {
            // Returns null when the connection check fails, the pincode does not validate, or an
            // exception occurs; an empty table when a SPECIFICCLIENT caller's client does not
            // qualify for the check; otherwise the matching rows.
            string loSql = string.Empty;
            // Decides whether the CDSL query runs at all; it stays false when the client lookup
            // finds no row.
            bool lbClentval = false;
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess) // operating system is 64-bit, and the current process is 32-bit
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }
            }

            try
            {
                // Compared case-insensitively through ToUpper; a null tcCallingfrom throws here
                // and is handled by the catch, returning null.
                if (tcCallingfrom.ToUpper() == "SPECIFICCLIENT")
                {
                    DataTable loPrecommonSp = new DataTable();
                    loSql = "select autrefield1 from tb_pre_common where fullcode=:pclientcode";
                    OracleDataAdapter loClientAdapter = new OracleDataAdapter(loSql, loLdcommon.gcConn as OracleConnection);
                    loClientAdapter.SelectCommand.BindByName = true;
                    // A null client code is sent as DBNull, which makes the equality match no row
                    // and leaves lbClentval false.
                    loClientAdapter.SelectCommand.Parameters.Add("pclientcode", (object)tcClientcode ?? DBNull.Value);
                    loLdcommon.moDataadapter = loClientAdapter;

                    int result = loLdcommon.moDataadapter.Fill(loPrecommonSp);
                    if (loPrecommonSp.Rows.Count > 0)
                    {
                        // Only autrefield1 values 2 or 3 enable validation, e.g. 3 runs the CDSL
                        // query while 1 skips it; a DBNull value makes Convert.ToInt16 throw,
                        // ending in the catch.
                        if (Convert.ToInt16(loPrecommonSp.Rows[0]["autrefield1"]) == 2 || Convert.ToInt16(loPrecommonSp.Rows[0]["autrefield1"]) == 3)
                        {
                            lbClentval = true;
                        }
                        else
                        {
                            lbClentval = false;
                        }
                    }
                    loPrecommonSp?.Dispose();
                    loPrecommonSp = null;
                }
                else
                {
                    // Callers other than SPECIFICCLIENT always go through validation.
                    lbClentval = true;
                }

                // When lbClentval is false this table is returned as is, with no rows and no
                // columns.
                DataTable loDatatable = new DataTable();
                if (lbClentval == true)
                {
                    if (tcCallingfrom.ToUpper() == "SPECIFICCLIENT")
                    {
                        // The SPECIFICCLIENT query accepts only rows with cnonewcli 'D' whose
                        // cnowavest–cnowaveend range contains the pincode.
                        loSql = "select 'x'";
                        // The CDSLSTATE column substitutes 'CHANDIGARH' for :pstate when the row's
                        // cdslstate is Chandigarh or its stcodeu is PB or HR, and also requires
                        // the tb_cdsl_state row's autvchfield1 to equal the tb_state value for the
                        // city's state.
                        loSql += " ,(SELECT cs.invalidstate FROM tb_cdsl_state cs  where cs.invalidstate=( CASE WHEN (UPPER(ist.cdslstate)='CHANDIGARH' OR UPPER(ist.stcodeu) = 'PB' OR UPPER(ist.stcodeu) = 'HR') then 'CHANDIGARH'";
                        loSql += " ELSE  :pstate END) AND UPPER(cs.cdslstate)=UPPER(ist.cdslstate) AND CS.AUTVCHFIELD1 = ( SELECT DISTINCT AUTVCHFIELD24 FROM TB_STATE WHERE STCODEU IN";
                        // A city entered as "LUDHIANA" is compared as 'LUDIANA' against tb_city;
                        // any other city is compared trimmed as given.
                        loSql += " (SELECT STCODEU FROM tb_city WHERE TRIM(CITCODEU) = TRIM(CASE WHEN UPPER(:pcity) = 'LUDHIANA' THEN 'LUDIANA' ELSE :pcity END)))";
                        loSql += " ) AS CDSLSTATE,autrefield1  from fin_invalid_state ist where  invalidstate=:pstate";
                        loSql += " and ist.cnonewcli='D' and ist.autrefield1=(select distinct autrefield24 from TB_STATE where stcodeu=:pstate)";
                        // Pincodes are compared with BETWEEN, so both range ends are inclusive.
                        loSql += " and :ppincode between ist.cnowavest and ist.cnowaveend";
                    }
                    else
                    {
                        // The general query skips rows with ep_output 4 and requires autrefield1
                        // to equal the tb_state value of the given state code.
                        loSql = "select 'x'";
                        loSql += " ,(SELECT cs.invalidstate FROM tb_cdsl_state cs  where cs.invalidstate=( CASE WHEN (UPPER(ist.cdslstate)='CHANDIGARH' OR UPPER(ist.stcodeu) = 'PB' OR UPPER(ist.stcodeu) = 'HR') then 'CHANDIGARH' ELSE  :pstate END) AND UPPER(cs.cdslstate)=UPPER(ist.cdslstate)";
                        loSql += " AND CS.AUTVCHFIELD1 = ( SELECT DISTINCT AUTVCHFIELD24 FROM TB_STATE WHERE STCODEU IN";
                        loSql += " (SELECT STCODEU FROM tb_city WHERE TRIM(CITCODEU) = TRIM(CASE WHEN UPPER(:pcity) = 'LUDHIANA' THEN 'LUDIANA' ELSE :pcity END)))";
                        loSql += " ) AS CDSLSTATE,autrefield1 from fin_invalid_state ist where ep_output<>4 and invalidstate=:pstate";
                        loSql += " and ((ist.cnonewcli in('D','C') and :ppincode between ist.cnowavest and ist.cnowaveend) or (ist.cnoiff_cli in ('DI') and ist.cnowaveend=0)";
                        loSql += " or (ist.cnonewcli in('I','C') and :ppincode between ist.cnoiff_cli and ist.cnoiffrando))";
                        loSql += " and ist.autrefield1=(select distinct autrefield24 from TB_STATE where stcodeu=:pstate) ";
                    }


                    OracleDataAdapter loAdapter = new OracleDataAdapter(loSql, loLdcommon.gcConn as OracleConnection);
                    loAdapter.SelectCommand.BindByName = true;
                    // Each name is added once even though :pstate and :pcity occur several times
                    // in the SQL; binding by name binds every occurrence to this single value.
                    loAdapter.SelectCommand.Parameters.Add("pstate", (object)tcState ?? DBNull.Value);
                    loAdapter.SelectCommand.Parameters.Add("pcity", (object)tcCity ?? DBNull.Value);
                    loAdapter.SelectCommand.Parameters.Add("ppincode", (object)tcPincode ?? DBNull.Value);
                    loLdcommon.moDataadapter = loAdapter;
                    loLdcommon.moDataadapter.Fill(loDatatable);

                    // No matching row means the combination is invalid; the message is set for the
                    // caller and null is returned.
                    if (loDatatable.Rows.Count == 0)
                    {
                        loLdcommon.gcErrormessage = "Invalid CDSL State '" + tcState + "' for City '" + tcCity + "' and Pincode '" + tcPincode;
                        // Closing depends on lbShowerror; when it is false the connection stays
                        // open and the message is still set.
                        if (lbShowerror)
                        {
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }
                        }

                        loDatatable?.Dispose();
                        loDatatable = null;
                        return null;
                    }

                }
                // With lbShowerror false the connection is left open and the table is returned for
                // the caller to keep using the same connection.
                if (lbShowerror)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                }

                return loDatatable;
            }
            catch (Exception loE)
            {
                int lnLinenumber = 0;

                // Same stack-trace line extraction as in getEsignstatus: 0 unless "addrow" appears
                // after the first character.
                if (System.Text.RegularExpressions.Regex.IsMatch(loE.StackTrace, "addrow"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(loE.StackTrace, "addrow").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(loE.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                loLdcommon.gcErrormessage = "Error!!!" + loE.Message + " : " + MethodBase.GetCurrentMethod().Name + " - " + lnLinenumber.ToString();
                // loSql holds whichever query was assigned last, so the log shows the client
                // lookup or the CDSL query depending on where the failure occurred.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loE.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, loSql);

                return null;
            }
            finally
            {
                // Only when lbShowerror is true are the adapter and connection released; otherwise
                // both stay on loLdcommon and the caller must dispose them.
                if (lbShowerror)
                {
                    loLdcommon.moDataadapter.Dispose();
                    loLdcommon.moDataadapter = null;
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
        }

        /// <summary>
        /// Returns the active proof documents for the 'NOMINEE' form ordered by the required
        /// column, or null on a closed connection, a blocked 32-bit process, no rows, or an
        /// exception.
        /// </summary>
        public DataTable getNomineeproofdet(clientlevel.Cliole loLdcommon, bool tlCalledfromccm = false)
        {
            try
            {
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                    return null;
                }

                if (Environment.Is64BitOperatingSystem)
                {
                    // tlCalledfromccm true skips the 32-bit process check, so the query runs even
                    // in a 32-bit process on a 64-bit OS.
                    if (!Environment.Is64BitProcess && !tlCalledfromccm) // operating system is 64-bit, and the current process is 32-bit
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;

                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        return null;
                    }
                }


                string selectSQL;
                // The query is constant text with no parameters, so the result depends only on
                // table contents.
                selectSQL = "select distinct PRECODE,PRENAME,formcode,required from TB_PROOF_DOCUMENT dp where dp.FORMCODE='NOMINEE' and dp.ACTIVESTATUS='Y' order by required";

                loLdcommon.moDataadapter = new OracleDataAdapter(selectSQL, loLdcommon.gcConn as OracleConnection);
                DataTable myDt = new DataTable();
                loLdcommon.moDataadapter.Fill(myDt);
                // An empty result is reported as null with "No records created.", which a caller
                // cannot tell apart from a failure by the return value alone.
                if (myDt.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "No records created.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    myDt?.Dispose();
                    myDt = null;
                    return null;
                }

                // gcErrormessage is set on success too and carries the row count, e.g. "Number of
                // Records selected - 4".
                loLdcommon.gcErrormessage = "Number of Records selected - " + Convert.ToString(myDt.Rows.Count);

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                selectSQL = null;
                return myDt;
            }
            catch (Exception loE)
            {
                int lnLinenumber = 0;

                if (System.Text.RegularExpressions.Regex.IsMatch(loE.StackTrace, "addrow"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(loE.StackTrace, "addrow").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(loE.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                loLdcommon.gcErrormessage = "Error!!!" + loE.Message + Environment.NewLine + MethodBase.GetCurrentMethod().Name + " - " + lnLinenumber.ToString();

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loE.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return null;
            }
            finally
            {
                // Because the early checks are inside the try, this finally also runs on those
                // returns and disposes the connection; the null-conditional covers an adapter that
                // was never created.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }


        /// <summary>
        /// Returns the distinct authorisation modes from tb_pre_common for guardian type 'NOP',
        /// ordered by name, with the same null returns and connection handling as
        /// getNomineeproofdet.
        /// </summary>
        public DataTable getNomineeauthmodedet(clientlevel.Cliole loLdcommon, bool tlCalledfromccm = false)
        {
            try
            {
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                    return null;
                }

                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess && !tlCalledfromccm) // operating system is 64-bit, and the current process is 32-bit
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;

                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        return null;
                    }
                }

                string selectSQL;
                // Names containing "--" anywhere are excluded by the NOT LIKE pattern, and only
                // rows with activestatus 'Y' are returned.
                selectSQL = "SELECT DISTINCT LOCODE,LONAME FROM  TB_PRE_COMMON CM WHERE LONAME NOT LIKE('%--%') and activestatus = 'Y'  and guardiantype = 'NOP' order by loname";


                loLdcommon.moDataadapter = new OracleDataAdapter(selectSQL, loLdcommon.gcConn as OracleConnection);
                DataTable myDt = new DataTable();
                int result = loLdcommon.moDataadapter.Fill(myDt);
                if (myDt.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "No records created.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    myDt?.Dispose();
                    myDt = null;
                    return null;
                }

                // As in getNomineeproofdet, a successful call leaves the row count in
                // gcErrormessage.
                loLdcommon.gcErrormessage = "Number of Records selected - " + Convert.ToString(myDt.Rows.Count);

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                selectSQL = null;
                return myDt;
            }
            catch (Exception loE)
            {
                int lnLinenumber = 0;

                if (System.Text.RegularExpressions.Regex.IsMatch(loE.StackTrace, "addrow"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(loE.StackTrace, "addrow").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(loE.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                loLdcommon.gcErrormessage = "Error!!!" + loE.Message + Environment.NewLine + MethodBase.GetCurrentMethod().Name + " - " + lnLinenumber.ToString();

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loE.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return null;
            }
            finally
            {
                // Disposes and nulls the shared adapter and connection on every exit from the try,
                // including the early returns for a closed connection or a 32-bit process.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        #endregion
    }
}
