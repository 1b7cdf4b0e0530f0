/*
 * Looks up master lists for the new eKYC flow from Oracle (education codes, IFSC/MICR branch rows,
 * banks, depository participants and introducers) and returns each as a DataTable, or null on
 * failure. Every public method needs a Cliole whose gcConn is already open, rejects a 32-bit
 * process on a 64-bit OS unless tlCalledfromccm is set, and reads firm settings from the options
 * table before its main query. Each query is run through CreateBoundAdapter into the shared
 * moDataadapter field. Outcomes go to gcErrormessage and caught exceptions to WriteToErrorLog.
 * Depending on the method and its show-error flag, gcConn ends up closed, disposed and set to
 * null, so the Cliole then needs a new connection.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using clientlevel;

namespace NewEkyc
{
    public partial class EkycData : BLL.BllDisposable
    {
        /// <summary>
        /// Returns the active education codes (uniqueno, code, value) ordered by code, optionally
        /// narrowed to one code; returns null with gcErrormessage set when the connection is not
        /// open, the process check fails, nothing matches or the query throws. Once the try block
        /// is entered, the finally block always disposes both moDataadapter and gcConn and nulls
        /// them.
        /// </summary>
        public DataTable getEducationcode(Cliole loLdcommon, bool tlCalledfromccm = false, string lcEducationcode = "")
        {
            if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            // A 32-bit process on a 64-bit OS is stopped here unless the call comes with
            // tlCalledfromccm true; on a 32-bit OS the check is skipped entirely. This early
            // return closes the connection but does not dispose it.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    if (!tlCalledfromccm)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
            }
            DataTable dt = new DataTable();
            DataTable loDt = new DataTable();
            string lcCanmaster = "";
            string lcSql = "";
            // This options lookup sits outside the try block, so an exception here reaches the
            // caller without being logged and without the finally cleanup. With no options row,
            // lcCanmaster stays empty.
            lcSql = "select Canmaster from options where firmno=:pfirmno";
            loLdcommon.moDataadapter = CreateBoundAdapter(new Oracle.ManagedDataAccess.Client.OracleCommand(lcSql, loLdcommon.gcConn), new[] { new Oracle.ManagedDataAccess.Client.OracleParameter("pfirmno", loLdcommon.gcFirmnumber) });
            loLdcommon.moDataadapter.Fill(dt);
            if (dt.Rows.Count > 0)
            {
                lcCanmaster = Convert.ToString(dt.Rows[0]["Canmaster"]);
            }
            dt?.Dispose();
            try
            {
                lcSql = "select uniqueno,code,value from esda.newekycvaluedetails ";
                lcSql = lcSql + "where type ='";
                // Only the exact value "1" selects type E_CANCODE. Any other value, including a
                // missing options row, falls through to EDCODE.
                if (lcCanmaster == "1")
                {
                    lcSql = lcSql + "E_CANCODE' ";
                }
                else
                {
                    lcSql = lcSql + "EDCODE' ";
                }
                lcSql = lcSql + " and sactive = '1' ";
                List<Oracle.ManagedDataAccess.Client.OracleParameter> loParams = new List<Oracle.ManagedDataAccess.Client.OracleParameter>();
                // A blank or whitespace code adds no filter and returns every active code.
                // Otherwise the trimmed value is bound by name to :pcode, so "  12 " matches code
                // 12.
                if (!string.IsNullOrWhiteSpace(lcEducationcode))
                {
                    lcSql = lcSql + " and code = :pcode ";
                    loParams.Add(new Oracle.ManagedDataAccess.Client.OracleParameter("pcode", lcEducationcode.Trim()));
                }
                lcSql = lcSql + " order by code";
                loLdcommon.moDataadapter = CreateBoundAdapter(new Oracle.ManagedDataAccess.Client.OracleCommand(lcSql, loLdcommon.gcConn), loParams);
                loLdcommon.moDataadapter.Fill(loDt);
                // An empty result is reported as null rather than as an empty table, so callers
                // test for null, not for zero rows.
                if (loDt.Rows.Count == 0)
                {
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loLdcommon.gcErrormessage = "No Data Found For Educationcode ";
                    loDt?.Dispose();
                    loDt = null;
                    return null;
                }
                // gcErrormessage is written on success too, e.g. "Record Found For Educationcode=
                // 5" for five rows, so its being set does not by itself mean failure.
                loLdcommon.gcErrormessage = "Record Found For Educationcode= " + loDt.Rows.Count.ToString();
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return loDt;
            }
            catch (Exception ex)
            {
                int lnLineNo = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @":line [0-9]+"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line [0-9]+").Index > 0)
                    {
                        lnLineNo = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                // The message becomes "Error: <exception message>", a newline, "Line: " followed
                // by the method name, then " at line N". The failing SQL text is passed to the
                // error log separately.
                loLdcommon.gcErrormessage = "Error: " + ex.Message + Environment.NewLine +
                                            "Line: " + System.Reflection.MethodBase.GetCurrentMethod().Name;
                loLdcommon.gcErrormessage = loLdcommon.gcErrormessage + " at line " + lnLineNo.ToString();
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSql);
                return null;
            }
            finally
            {
                // Runs after every return and catch inside the try, so the caller's Cliole leaves
                // this method with gcConn and moDataadapter both null.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        /// <summary>
        /// Attaches the given parameters to the command and wraps it in a data adapter. An empty
        /// sequence leaves the command with no parameters.
        /// </summary>
        private static Oracle.ManagedDataAccess.Client.OracleDataAdapter CreateBoundAdapter(Oracle.ManagedDataAccess.Client.OracleCommand toCommand, IEnumerable<Oracle.ManagedDataAccess.Client.OracleParameter> toParams)
        {
            // Name binding lets one parameter serve a placeholder that appears more than once, as
            // :pfirmno does in the IFSC query. It also removes any need for the list order to
            // follow the SQL text, which positional binding, the Oracle default, would require.
            toCommand.BindByName = true;
            foreach (Oracle.ManagedDataAccess.Client.OracleParameter loParam in toParams)
            {
                toCommand.Parameters.Add(loParam);
            }
            return new Oracle.ManagedDataAccess.Client.OracleDataAdapter(toCommand);
        }
        /// <summary>
        /// Returns IFSC master rows (state, district, branch, IFSC, MICR, bank code, address),
        /// optionally filtered by IFSC and/or MICR code. lbOnlyMICR switches to a looser query, and
        /// lbShowError decides whether the connection is closed and disposed on the success and
        /// no-match paths.
        /// </summary>
        public DataTable getNewEkycIFSCmaster(Cliole loLdcommon, string tcIfSCcode, bool lbShowError = true, bool tlCalledfromccm = false, bool lbOnlyMICR = false, string tcMICRcode = "")
        {
            string lcSqlstr = string.Empty;
            if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    if (!tlCalledfromccm)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
            }
            try
            {
                DataTable loDt = new DataTable();
                string canifscmasterallowall = string.Empty;
                lcSqlstr = "select  canifscmasterallowall from options where firmno = :pfirmno";
                loLdcommon.moDataadapter = CreateBoundAdapter(new Oracle.ManagedDataAccess.Client.OracleCommand(lcSqlstr, loLdcommon.gcConn), new[] { new Oracle.ManagedDataAccess.Client.OracleParameter("pfirmno", loLdcommon.gcFirmnumber) });
                loLdcommon.moDataadapter.Fill(loDt);
                if (loDt.Rows.Count > 0)
                {
                    canifscmasterallowall = Convert.ToString(loDt.Rows[0]["canifscmasterallowall"]);
                }
                loDt?.Dispose();
                loDt = null;
                lcSqlstr = string.Empty;
                DataTable loDt1 = new DataTable();
                List<Oracle.ManagedDataAccess.Client.OracleParameter> loParams = new List<Oracle.ManagedDataAccess.Client.OracleParameter>();
                // This branch checks only slocked = '0' plus the optional IFSC/MICR filters. It
                // skips the validity date, the allow-all match and the firm's bank list that the
                // other branch applies.
                if (lbOnlyMICR)
                {
                    lcSqlstr = "select uniqueno,mstate,mdistrict,mbranch,ifsccode,micrcode,bankcode,address from esda.newekycifscmaster";
                    lcSqlstr = lcSqlstr + " where slocked = '0'";
                    if (!string.IsNullOrWhiteSpace(tcIfSCcode))
                    {
                        lcSqlstr = lcSqlstr + " and ifsccode = :pifsc";
                        loParams.Add(new Oracle.ManagedDataAccess.Client.OracleParameter("pifsc", tcIfSCcode));
                    }
                    if (!string.IsNullOrWhiteSpace(tcMICRcode))
                    {
                        lcSqlstr = lcSqlstr + " and micrcode = :pmicr";
                        loParams.Add(new Oracle.ManagedDataAccess.Client.OracleParameter("pmicr", tcMICRcode));
                    }
                }
                else
                {
                    lcSqlstr = "select uniqueno,mstate,mdistrict,mbranch,ifsccode,micrcode,bankcode,address from esda.newekycifscmaster";
                    lcSqlstr = lcSqlstr + " where slocked ='0'";
                    // Keeps only rows whose validtill is on or after the firm's valdate in
                    // options.
                    lcSqlstr = lcSqlstr + " and validtill >= (select valdate  from options where firmno=:pfirmno";
                    loParams.Add(new Oracle.ManagedDataAccess.Client.OracleParameter("pfirmno", loLdcommon.gcFirmnumber));
                    // decode rewrites any ifsccode starting with RBIS to 'RBIS0000000' before
                    // comparing it with the firm's canifscmasterallowall. So a setting of
                    // 'RBIS0000000' matches every RBIS-prefixed code, and any other setting must
                    // equal the ifsccode exactly.
                    lcSqlstr = lcSqlstr + ") and addres != '1' and uniqueno >0 and (decode(substr(ifsccode,1,4),'RBIS','RBIS0000000',ifsccode) = :pallowall ";
                    loParams.Add(new Oracle.ManagedDataAccess.Client.OracleParameter("pallowall", canifscmasterallowall));
                    lcSqlstr = lcSqlstr + ")";
                    // Reuses :pfirmno without adding a second parameter; name binding fills both
                    // occurrences from the one added above.
                    lcSqlstr = lcSqlstr + " and bankcode in ( select bankcode from microbankdetails where firmno = :pfirmno";
                    lcSqlstr = lcSqlstr + ")";
                    if (!string.IsNullOrWhiteSpace(tcIfSCcode))
                    {
                        lcSqlstr = lcSqlstr + " and ifsccode = :pifsc";
                        loParams.Add(new Oracle.ManagedDataAccess.Client.OracleParameter("pifsc", tcIfSCcode));
                    }
                    if (!string.IsNullOrWhiteSpace(tcMICRcode))
                    {
                        lcSqlstr = lcSqlstr + " and micrcode = :pmicr";
                        loParams.Add(new Oracle.ManagedDataAccess.Client.OracleParameter("pmicr", tcMICRcode));
                    }
                }
                loLdcommon.moDataadapter = CreateBoundAdapter(new Oracle.ManagedDataAccess.Client.OracleCommand(lcSqlstr, loLdcommon.gcConn), loParams);
                loLdcommon.moDataadapter.Fill(loDt1);
                // "Invalid IFSC code" applies only when an IFSC was supplied. Without one, a query
                // with no matches returns an empty table, not null.
                if (!string.IsNullOrWhiteSpace(tcIfSCcode))
                {
                    if (loDt1.Rows.Count == 0)
                    {
                        loLdcommon.gcErrormessage = "Invalid IFSC code";
                        if (lbShowError && loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        loDt1?.Dispose();
                        loDt1 = null;
                        return null;
                    }
                }
                // When lbShowError is false, the connection stays open on success and on the
                // invalid-IFSC path, so the same Cliole can run further queries. Cleanup is then
                // left to the caller.
                if (lbShowError)
                {
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                }
                return loDt1;
            }
            catch (Exception ex)
            {
                int lnLineNo = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @":line [0-9]+"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line [0-9]+").Index > 0)
                    {
                        lnLineNo = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "Error: " + ex.Message + Environment.NewLine +
                                            "Line: " + System.Reflection.MethodBase.GetCurrentMethod().Name;
                loLdcommon.gcErrormessage = loLdcommon.gcErrormessage + " at line " + lnLineNo.ToString();
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlstr);
                return null;
            }
            finally
            {
                // With lbShowError false, moDataadapter keeps the last adapter and gcConn stays
                // assigned; the catch block still closes the connection either way.
                if (lbShowError)
                {
                    loLdcommon.moDataadapter.Dispose();
                    loLdcommon.moDataadapter = null;
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
        }

        /// <summary>
        /// Returns active banks from microbankdetails, optionally one bank code. Unlike the other
        /// lookups, no-match gives an empty table rather than null, and gcErrormessage is left
        /// untouched on success. The finally block always disposes and nulls moDataadapter and
        /// gcConn.
        /// </summary>
        public DataTable getNewEkycBankmasterdetails(Cliole loLdcommon, string tcBankcode, bool tlCalledfromccm = false)
        {
            DataTable loDt = new DataTable();
            if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    if (!tlCalledfromccm)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
            }
            try
            {
                string lcSqlstr = string.Empty;
                // Column bi joins code and name, e.g. bankcode "HDF" and bank "Sample Bank " give
                // "HDF - Sample Bank" after rtrim.
                lcSqlstr = "select uniqueno,bankcode,rtrim(bankcode||' - '||bank) bi from microbankdetails";
                lcSqlstr = lcSqlstr + " where sactive = '1'";
                List<Oracle.ManagedDataAccess.Client.OracleParameter> loParams = new List<Oracle.ManagedDataAccess.Client.OracleParameter>();
                if (!string.IsNullOrWhiteSpace(tcBankcode))
                {
                    lcSqlstr = lcSqlstr + " and bankcode = :pbankcode";
                    loParams.Add(new Oracle.ManagedDataAccess.Client.OracleParameter("pbankcode", tcBankcode));
                }
                loLdcommon.moDataadapter = CreateBoundAdapter(new Oracle.ManagedDataAccess.Client.OracleCommand(lcSqlstr, loLdcommon.gcConn), loParams);
                loLdcommon.moDataadapter.Fill(loDt);
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return loDt;
            }
            catch (Exception ex)
            {
                int lnLineNo = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @":line [0-9]+"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line [0-9]+").Index > 0)
                    {
                        lnLineNo = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "Error: " + ex.Message + Environment.NewLine +
                                            "Line: " + System.Reflection.MethodBase.GetCurrentMethod().Name;
                loLdcommon.gcErrormessage = loLdcommon.gcErrormessage + " at line " + lnLineNo.ToString();
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "lcSql");
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        /// <summary>
        /// Returns active depository participants (name, dpid, nsdlcdsl), filtered by a category
        /// read from options and optionally by dpid. tbShowerror governs closing, disposal and
        /// whether the no-match message is written.
        /// </summary>
        public DataTable getNewEkycDPMaster(Cliole loLdcommon, string tcDpid, bool tbShowerror = true, bool tlCalledfromccm = false)
        {
            if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    if (!tlCalledfromccm)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
            }
            DataTable dt = new DataTable();
            string lcClientcategory = string.Empty;
            // Reads options.canifscmasterallowall into lcClientcategory. As in getEducationcode,
            // this runs before the try block, so its exceptions are neither caught nor logged
            // here.
            string lcSqlstr = "select  canifscmasterallowall from options where firmno = :pfirmno";
            loLdcommon.moDataadapter = CreateBoundAdapter(new Oracle.ManagedDataAccess.Client.OracleCommand(lcSqlstr, loLdcommon.gcConn), new[] { new Oracle.ManagedDataAccess.Client.OracleParameter("pfirmno", loLdcommon.gcFirmnumber) });
            loLdcommon.moDataadapter.Fill(dt);
            if (dt.Rows.Count > 0)
            {
                lcClientcategory = Convert.ToString(dt.Rows[0]["canifscmasterallowall"]);
            }
            dt = new DataTable();

            try
            {
                lcSqlstr = "select depositoryname,dpid,nsdlcdsl from esda.newekycdpmaster";
                lcSqlstr = lcSqlstr + " where sactive = '1'";
                List<Oracle.ManagedDataAccess.Client.OracleParameter> loParams = new List<Oracle.ManagedDataAccess.Client.OracleParameter>();
                // The category is used as a LIKE pattern, so any % or _ in the stored value acts
                // as a wildcard. A blank value applies no category filter.
                if (!string.IsNullOrWhiteSpace(lcClientcategory))
                {
                    lcSqlstr = lcSqlstr + " and ClientCategory like :pcategory ";
                    loParams.Add(new Oracle.ManagedDataAccess.Client.OracleParameter("pcategory", lcClientcategory));
                }
                if (!string.IsNullOrWhiteSpace(tcDpid))
                {
                    lcSqlstr = lcSqlstr + " and dpid = :pdpid";
                    loParams.Add(new Oracle.ManagedDataAccess.Client.OracleParameter("pdpid", tcDpid));
                }
                loLdcommon.moDataadapter = CreateBoundAdapter(new Oracle.ManagedDataAccess.Client.OracleCommand(lcSqlstr, loLdcommon.gcConn), loParams);
                loLdcommon.moDataadapter.Fill(dt);
                // No rows always returns null; the connection is closed and the message set only
                // when tbShowerror is true.
                if (dt.Rows.Count == 0)
                {
                    if (tbShowerror)
                    {
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        loLdcommon.gcErrormessage = "No Data Found For Educationcode ";
                    }
                    dt?.Dispose();
                    dt = null;
                    return null;
                }
                loLdcommon.gcErrormessage = "Record Found For Educationcode= " + dt.Rows.Count.ToString();
                if (tbShowerror)
                {
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                }
                return dt;
            }
            catch (Exception ex)
            {
                int lnLineNo = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @":line [0-9]+"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line [0-9]+").Index > 0)
                    {
                        lnLineNo = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "Error: " + ex.Message + Environment.NewLine +
                                            "Line: " + System.Reflection.MethodBase.GetCurrentMethod().Name;
                loLdcommon.gcErrormessage = loLdcommon.gcErrormessage + " at line " + lnLineNo.ToString();
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return null;
            }
            finally
            {
                // As with lbShowError above, a false tbShowerror leaves moDataadapter and gcConn
                // assigned for the caller to manage.
                if (tbShowerror)
                {
                    loLdcommon.moDataadapter.Dispose();
                    loLdcommon.moDataadapter = null;
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
        }
        /// <summary>
        /// Returns active introducers from contractuplmaster, filtered by uplratecode equal to
        /// options.canifscmasterallowall when that value is set, and optionally by introducer. Null
        /// on no match or error, with the same tbShowerror handling as getNewEkycDPMaster.
        /// </summary>
        public DataTable getIntroducerMaster(Cliole loLdcommon, string tcIntroducer, bool tbShowerror = true, bool tlCalledfromccm = false)
        {
            if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    if (!tlCalledfromccm)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
            }
            DataTable dt = new DataTable();
            string lcSqlstr = string.Empty;
            string lcUplrate = string.Empty;
            lcSqlstr = "select  canifscmasterallowall from options where firmno = :pfirmno";
            loLdcommon.moDataadapter = CreateBoundAdapter(new Oracle.ManagedDataAccess.Client.OracleCommand(lcSqlstr, loLdcommon.gcConn), new[] { new Oracle.ManagedDataAccess.Client.OracleParameter("pfirmno", loLdcommon.gcFirmnumber) });
            loLdcommon.moDataadapter.Fill(dt);
            if (dt.Rows.Count > 0)
            {
                lcUplrate = Convert.ToString(dt.Rows[0]["canifscmasterallowall"]);
            }
            dt = new DataTable();
            try
            {
                // to_char returns smarginval as text in column marginval, so callers read it as a
                // string rather than a number.
                lcSqlstr = "select uniqueno,introducer,introducername,to_char(smarginval) marginval from contractuplmaster";
                lcSqlstr = lcSqlstr + " where sactive = '1'";
                List<Oracle.ManagedDataAccess.Client.OracleParameter> loParams = new List<Oracle.ManagedDataAccess.Client.OracleParameter>();
                // Unlike the DP lookup, this filter is an exact match, so wildcard characters in
                // the stored value are compared literally.
                if (!string.IsNullOrWhiteSpace(lcUplrate))
                {
                    lcSqlstr = lcSqlstr + " and uplratecode = :puplrate ";
                    loParams.Add(new Oracle.ManagedDataAccess.Client.OracleParameter("puplrate", lcUplrate));
                }
                if (!string.IsNullOrWhiteSpace(tcIntroducer))
                {
                    lcSqlstr = lcSqlstr + " and introducer = :pintroducer";
                    loParams.Add(new Oracle.ManagedDataAccess.Client.OracleParameter("pintroducer", tcIntroducer));
                }
                loLdcommon.moDataadapter = CreateBoundAdapter(new Oracle.ManagedDataAccess.Client.OracleCommand(lcSqlstr, loLdcommon.gcConn), loParams);
                loLdcommon.moDataadapter.Fill(dt);
                // Null is returned for no rows whatever tbShowerror is; the flag only controls the
                // close and the gcErrormessage text.
                if (dt.Rows.Count == 0)
                {
                    if (tbShowerror)
                    {
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        loLdcommon.gcErrormessage = "No Data Found For Educationcode ";
                    }
                    dt?.Dispose();
                    dt = null;
                    return null;
                }
                loLdcommon.gcErrormessage = "Record Found For Educationcode= " + dt.Rows.Count.ToString();
                if (tbShowerror)
                {
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                }
                return dt;
            }
            catch (Exception ex)
            {
                int lnLineNo = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @":line [0-9]+"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line [0-9]+").Index > 0)
                    {
                        lnLineNo = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "Error: " + ex.Message + Environment.NewLine +
               "Line: " + System.Reflection.MethodBase.GetCurrentMethod().Name;
                loLdcommon.gcErrormessage = loLdcommon.gcErrormessage + " at line " + lnLineNo.ToString();
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return null;
            }
            finally
            {
                // Skipping cleanup when tbShowerror is false means a caller can run several
                // lookups on one open connection, then dispose it once.
                if (tbShowerror)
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
