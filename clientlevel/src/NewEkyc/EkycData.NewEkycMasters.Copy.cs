/*
 * Loads eKYC master lookups from Oracle tables into DataTables for a caller that passes a Cliole
 * holding an already-open connection, an adapter slot and an error-message field. Every public
 * method takes the same path: refuse a closed connection, refuse a 32-bit process on a 64-bit OS
 * unless flagged as called from ccm, then build a parameterised SELECT from the optional filters
 * and fill a table. Most methods first read a check-type value from FIRM_CHECKTYPE to pick or
 * filter rows. Results come back as the return value, null on failure, with details left in
 * gcErrormessage. Once the try block is entered, the shared connection and adapter are disposed
 * and set to null in finally, in some methods only when the show-error flag is true, so the next
 * call needs a fresh open connection.
 */
using System;
using System.Reflection;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Text.RegularExpressions;
using BLL;

namespace NewEkyc
{

    /// <summary>
    /// Declares no fields of its own; each method reads and writes state only through the Cliole
    /// argument, so the connection, adapter and message it carries are what ties a sequence of
    /// calls together.
    /// </summary>
    public class EkycData : BllDisposable {

        /// <summary>
        /// Returns education codes and qualifications ordered by code, optionally narrowed to one
        /// code. The first query's APPLNORMAL_CHECKTYPE value picks which firm number's rows are
        /// read. Returns null when nothing matches or on an exception, and in both cases
        /// gcErrormessage explains why.
        /// </summary>
        public DataTable getEducationcode(clientlevel.Cliole loLdcommon, bool tlCalledfromccm = false, string lcEducationcode = "") {
            string lcsqlctring;

            // The early returns here and below happen before the try, so the finally block does
            // not run and the caller still owns gcConn.
            if (loLdcommon.gcConn.State != ConnectionState.Open) {
                loLdcommon.gcErrormessage = "01. Connection is not open...";
                return null;
            }

            // A 32-bit process on a 64-bit OS is rejected unless tlCalledfromccm is true; on a
            // 32-bit OS the check is skipped entirely. On rejection the connection is closed but
            // not disposed, and gcConn is not set to null.
            if (Environment.Is64BitOperatingSystem) {
                if (!Environment.Is64BitProcess) {
                    if (!tlCalledfromccm) {
                        loLdcommon.gcErrormessage = "03. You cannot proceed. Please open application in 64 bit mode...";
                        if (loLdcommon.gcConn.State == ConnectionState.Open) {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
            }

            DataTable loDatatable;
            string lcapptype = "";

            loDatatable = new DataTable();
            // This lookup sits outside the try, so an exception from it propagates to the caller
            // instead of being logged, and the finally does not dispose the connection.
            lcsqlctring = "SELECT APPLNORMAL_CHECKTYPE FROM FIRM_CHECKTYPE WHERE FIRMNUMBER = 'FIRM01' ";

            loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlctring, loLdcommon.gcConn);
            loLdcommon.moDataadapter.Fill(loDatatable);
            // With no FIRM_CHECKTYPE row, lcapptype stays empty, which is not "Y", so the else
            // branch below is taken.
            if (loDatatable.Rows.Count > 0) {
                lcapptype = Convert.ToString(loDatatable.Rows[0]["APPLNORMAL_CHECKTYPE"]);
            }
            loDatatable?.Dispose();

            loDatatable = new DataTable();
            try {
                lcsqlctring = "SELECT EDUCATIONCODE,EDUCATIONALQULIFICATION ";
                lcsqlctring = lcsqlctring + "FROM NEWEKYC_EDUCATION WHERE ";
                // The check type must be exactly "Y", case-sensitive and with no spaces, to select
                // the first firm number; any other value, including empty, selects the second.
                if (lcapptype == "Y") {
                    lcsqlctring = lcsqlctring + " FIRMNUMBER= 'FIRM01' ";
                }
                else {
                    lcsqlctring = lcsqlctring + " FIRMNUMBER = 'FIRM02' ";
                }
                // A blank or whitespace-only code adds no filter and returns every education row
                // for the chosen firm.
                if (!string.IsNullOrWhiteSpace(lcEducationcode)) {
                    lcsqlctring = lcsqlctring + "AND EDUCATIONCODE = :EDUCATIONCODE ";
                }
                lcsqlctring = lcsqlctring + "ORDER BY EDUCATIONCODE ";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlctring, loLdcommon.gcConn);
                // ODP.NET binds parameters by position unless BindByName is set; by name, the
                // optional parameters can be added in any order without matching their place in
                // the SQL.
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                if (!string.IsNullOrWhiteSpace(lcEducationcode)) {
                    // The code is trimmed before binding, so " 12 " matches a stored "12"; the
                    // other methods in this class bind their codes untrimmed.
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("EDUCATIONCODE", lcEducationcode.ToString().Trim());
                }
                int ln_count = loLdcommon.moDataadapter.Fill(loDatatable);

                // An empty result counts as failure: the table is disposed and null returned, so
                // callers can test for null rather than for zero rows.
                if (loDatatable.Rows.Count == 0) {
                    if (loLdcommon.gcConn.State == ConnectionState.Open) {
                        loLdcommon.gcConn.Close();
                    }
                    loLdcommon.gcErrormessage = "1174. Educationcodes not found in master";
                    loDatatable?.Dispose();
                    loDatatable = null;
                    return null;
                }

                // On success gcErrormessage holds the row count, not an error; for example, three
                // rows leave "Count: 3".
                loLdcommon.gcErrormessage = "Count: " + loDatatable.Rows.Count;
                if (loLdcommon.gcConn.State == ConnectionState.Open) {
                    loLdcommon.gcConn.Close();
                }
                return loDatatable;
            }
            catch (Exception loError) {
                int lnLinenumber = 0;
                if (Regex.IsMatch(loError.StackTrace, @":line\s*\d*")) {
                    if (Regex.Match(loError.StackTrace, @":line\s*\d*").Index > 0) {
                        int.TryParse(Regex.Match(loError.StackTrace.Substring(loError.StackTrace.IndexOf(@":line") + 6), @"^\d+").Value, out lnLinenumber);
                    }
                }

                loLdcommon.gcErrormessage = "Message: Cannot create Connection. Please contact software team - " + loError.Message + Environment.NewLine
                                                + "Method Name: " + MethodBase.GetCurrentMethod().Name + " Line Number: " + lnLinenumber;
                if (loLdcommon.gcConn.State == ConnectionState.Open) {
                    loLdcommon.gcConn.Close();
                }
                // The SQL text that was running is logged with the stack trace; if the failure
                // came from building the second query, lcsqlctring holds whatever had been built
                // so far.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loError.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcsqlctring);
                return null;
            }
            finally {
                // Runs after every path through the try, including the successful return, so the
                // returned DataTable is the only thing the caller can still use; gcConn is null
                // afterwards.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Returns bank branch rows from M_BANKMASTER, optionally filtered by IFSC and MICR code.
        /// With lbOnlyMICR the table is read directly with only those filters; otherwise a UNION
        /// adds rows that are currently valid for the firm's EXTERNAL_CHECKTYPE. When lbShowError
        /// is false the connection and adapter stay open and assigned afterwards, so a caller can
        /// chain further lookups on the same connection.
        /// </summary>
        public DataTable getNewEkycIFSCmaster(clientlevel.Cliole loLdcommon, string tcIfSCcode, bool lbShowError = true, bool tlCalledfromccm = false, bool lbOnlyMICR = false, string tcMICRcode = "") {
            string lcsqlctring = string.Empty;

            if (loLdcommon.gcConn.State != ConnectionState.Open) {
                loLdcommon.gcErrormessage = "01. Connection is not open...";
                return null;
            }

            if (Environment.Is64BitOperatingSystem) {
                if (!Environment.Is64BitProcess) {
                    if (!tlCalledfromccm) {
                        loLdcommon.gcErrormessage = "03. You cannot proceed. Please open application in 64 bit mode...";
                        if (loLdcommon.gcConn.State == ConnectionState.Open) {
                            loLdcommon.gcConn.Close();
                        };
                        return null;
                    }
                }

            }
            try {
                DataTable loDatatable = new DataTable();
                string lcapptype = string.Empty;
                lcsqlctring = string.Empty;

                // The check-type lookup runs even when lbOnlyMICR is set, although that branch
                // never binds APPTYPE.
                lcsqlctring = "SELECT EXTERNAL_CHECKTYPE FROM FIRM_CHECKTYPE WHERE FIRMNUMBER = 'FIRM01' ";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlctring, loLdcommon.gcConn);
                int ln_count = loLdcommon.moDataadapter.Fill(loDatatable);
                if (loDatatable.Rows.Count > 0) {
                    lcapptype = Convert.ToString(loDatatable.Rows[0]["EXTERNAL_CHECKTYPE"]);
                }
                loDatatable?.Dispose();
                loDatatable = null;

                lcsqlctring = string.Empty;
                loDatatable = new DataTable();
                // WHERE 1=1 lets each optional filter be appended with a leading AND whether or
                // not earlier ones were added; with both codes blank, the whole table is returned.
                if (lbOnlyMICR) {
                    lcsqlctring = "SELECT BRANCH_IFSC_CODE,MICR_CODE,BRANCH_NAME,BRANCH_ADDRESS,BANK_CODE,BANK_NAME,STATE,DISTRICT,CITY FROM M_BANKMASTER WHERE 1=1 ";

                    if (!string.IsNullOrWhiteSpace(tcIfSCcode)) {
                        lcsqlctring = lcsqlctring + "AND BRANCH_IFSC_CODE = :IFSCCODE ";
                    }

                    if (!string.IsNullOrWhiteSpace(tcMICRcode)) {
                        lcsqlctring = lcsqlctring + "AND MICR_CODE = :MICRCODE ";
                    }
                }
                else {
                    // UNION, unlike UNION ALL, drops rows duplicated across the two SELECTs, so a
                    // branch present in both comes back once.
                    lcsqlctring = "SELECT BRANCH_IFSC_CODE,MICR_CODE,BRANCH_NAME,BRANCH_ADDRESS,BANK_CODE,BANK_NAME,STATE,DISTRICT,CITY FROM M_BANKMASTER WHERE CALC_CHECK = 'A' ";

                    // The IFSC and MICR filters appended below are added after the last AND
                    // condition of this second SELECT.
                    lcsqlctring = lcsqlctring + "UNION ";
                    lcsqlctring = lcsqlctring + "SELECT DISTINCT BRANCH_IFSC_CODE,MICR_CODE,BRANCH_NAME,BRANCH_ADDRESS,BANK_CODE,BANK_NAME,STATE,DISTRICT,CITY FROM M_BANKMASTER WHERE ";
                    // SYSDATE is rendered as YYYY-MM-DD text, so the validity window is a text
                    // comparison against VALID_FROM and VALID_TO; that ordering matches date order
                    // only while the columns hold the same zero-padded format.
                    lcsqlctring = lcsqlctring + "VALID_FROM <= TO_CHAR(SYSDATE,'YYYY-MM-DD') ";
                    lcsqlctring = lcsqlctring + "AND VALID_TO >= TO_CHAR(SYSDATE,'YYYY-MM-DD') ";
                    lcsqlctring = lcsqlctring + "AND CALC_CHECK = 'Y' ";
                    // SRC is trimmed on the database side before being compared with the check
                    // type, so trailing spaces in stored SRC values do not prevent a match.
                    lcsqlctring = lcsqlctring + "AND TRIM(SRC) = :APPTYPE ";
                    if (!string.IsNullOrWhiteSpace(tcIfSCcode)) {
                        lcsqlctring = lcsqlctring + "AND BRANCH_IFSC_CODE = :IFSCCODE ";
                    }

                    if (!string.IsNullOrWhiteSpace(tcMICRcode)) {
                        lcsqlctring = lcsqlctring + "AND MICR_CODE = :MICRCODE ";
                    }
                }
               
                loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlctring, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                // APPTYPE is bound only when the UNION query was built, because the lbOnlyMICR SQL
                // has no :APPTYPE placeholder.
                if (!lbOnlyMICR) {
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("APPTYPE", lcapptype);
                }
                if (!string.IsNullOrWhiteSpace(tcIfSCcode)) {
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("IFSCCODE", tcIfSCcode);
                }
                if (!string.IsNullOrWhiteSpace(tcMICRcode)) {
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("MICRCODE", tcMICRcode);
                }
                loLdcommon.moDataadapter.Fill(loDatatable);

                // A missing row is an error only when an IFSC code was given; a lookup by MICR
                // code alone, or with no codes, returns an empty table instead of null.
                if (!string.IsNullOrWhiteSpace(tcIfSCcode)) {
                    if (loDatatable.Rows.Count == 0) {
                        loLdcommon.gcErrormessage = "295. IFSC code not found in master";
                        if (lbShowError) {
                            if (loLdcommon.gcConn.State == ConnectionState.Open) {
                                loLdcommon.gcConn.Close();
                            }
                        }

                        loDatatable?.Dispose();
                        loDatatable = null;
                        return null;
                    }
                }
                // Closing here is tied to lbShowError, so with it false the connection stays open
                // for the caller after both success and not-found.
                if (lbShowError) {
                    if (loLdcommon.gcConn.State == ConnectionState.Open) {
                        loLdcommon.gcConn.Close();
                    }
                }

                return loDatatable;
            }
            catch (Exception loError) {
                int lnLinenumber = 0;
                if (Regex.IsMatch(loError.StackTrace, @":line\s*\d*")) {
                    if (Regex.Match(loError.StackTrace, @":line\s*\d*").Index > 0) {
                        int.TryParse(Regex.Match(loError.StackTrace.Substring(loError.StackTrace.IndexOf(@":line") + 6), @"^\d+").Value, out lnLinenumber);
                    }
                }

                loLdcommon.gcErrormessage = "Message: Cannot create Connection. Please contact software team - " + loError.Message + Environment.NewLine
                                                + "Method Name: " + MethodBase.GetCurrentMethod().Name + " Line Number: " + lnLinenumber;
                if (loLdcommon.gcConn.State == ConnectionState.Open) {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loError.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcsqlctring);
                return null;
            }
            finally {
                // With lbShowError false, neither object is disposed and gcConn stays assigned, so
                // the caller remains responsible for closing and disposing them.
                if (lbShowError) {
                    loLdcommon.moDataadapter.Dispose();
                    loLdcommon.moDataadapter = null;
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
        }

        /// <summary>
        /// Returns bank name and address columns from BANKMASTER_NOTIFY, filtered by bank code when
        /// one is given. Unlike the other lookups it reads no check type, and it returns an empty
        /// table rather than null when nothing matches.
        /// </summary>
        public DataTable getNewEkycBankmasterdetails(clientlevel.Cliole loLdcommon, string tcBankcode, bool tlCalledfromccm = false) {
            DataTable loDatatable = new DataTable();
            if (loLdcommon.gcConn.State != ConnectionState.Open) {
                loLdcommon.gcErrormessage = "01. Connection is not open...";
                return null;
            }

            if (Environment.Is64BitOperatingSystem) {
                if (!Environment.Is64BitProcess) {
                    if (!tlCalledfromccm) {
                        loLdcommon.gcErrormessage = "03. You cannot proceed. Please open application in 64 bit mode...";
                        if (loLdcommon.gcConn.State == ConnectionState.Open) {
                            loLdcommon.gcConn.Close();
                        };
                        return null;
                    }
                }
            }
            try {
                string lcsqlctring = string.Empty;

                lcsqlctring = "SELECT BANK_NAME,BANK_ADDRESS_L1,BANK_ADDRESS_L2,BANK_CITY,BANK_STATE ";
                lcsqlctring = lcsqlctring + "FROM BANKMASTER_NOTIFY ";
                lcsqlctring = lcsqlctring + "WHERE 1=1 ";
                // A blank bank code adds no filter, so every row in the table is returned.
                if (!string.IsNullOrWhiteSpace(tcBankcode)) {
                    lcsqlctring = lcsqlctring + "AND BANK_CODE = :BANKCODE ";
                }

                loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlctring, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                if (!string.IsNullOrWhiteSpace(tcBankcode)) {
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("BANKCODE", tcBankcode);
                }
                // No empty-result check follows, so zero rows still count as success and
                // gcErrormessage is left unchanged.
                int ln_count = loLdcommon.moDataadapter.Fill(loDatatable);

                // The close happens before the return, and the finally then disposes the
                // connection, so every call that enters the try consumes the connection.
                if (loLdcommon.gcConn.State == ConnectionState.Open) {
                    loLdcommon.gcConn.Close();
                }

                return loDatatable;
            }
            catch (Exception loError) {
                int lnLinenumber = 0;
                if (Regex.IsMatch(loError.StackTrace, @":line\s*\d*")) {
                    if (Regex.Match(loError.StackTrace, @":line\s*\d*").Index > 0) {
                        int.TryParse(Regex.Match(loError.StackTrace.Substring(loError.StackTrace.IndexOf(@":line") + 6), @"^\d+").Value, out lnLinenumber);
                    }
                }

                loLdcommon.gcErrormessage = "Message: Cannot create Connection. Please contact software team - " + loError.Message + Environment.NewLine
                                                + "Method Name: " + MethodBase.GetCurrentMethod().Name + " Line Number: " + lnLinenumber;
                if (loLdcommon.gcConn.State == ConnectionState.Open) {
                    loLdcommon.gcConn.Close();
                }
                // An empty string is logged in place of the SQL text.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loError.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return null;
            }
            finally {
                // Unconditional, as in getEducationcode: after any call that reaches the try,
                // gcConn is null.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Returns DP master rows (CUST_DPID, DP_NAME, BROK_CODE), filtered by the firm's
        /// EXTERNAL_CHECKTYPE as SRC when that is set and by DP id when one is given. Zero rows
        /// return null. When tbShowerror is false the connection stays open, and no message is
        /// written for an empty result.
        /// </summary>
        public DataTable getNewEkycDPMaster(clientlevel.Cliole loLdcommon, string tcDpid, bool tbShowerror = true, bool tlCalledfromccm = false) {
            if (loLdcommon.gcConn.State != ConnectionState.Open) {
                loLdcommon.gcErrormessage = "01. Connection is not open...";
                return null;
            }

            if (Environment.Is64BitOperatingSystem) {
                if (!Environment.Is64BitProcess) {
                    if (!tlCalledfromccm) {
                        loLdcommon.gcErrormessage = "03. You cannot proceed. Please open application in 64 bit mode...";
                        if (loLdcommon.gcConn.State == ConnectionState.Open) {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
            }

            DataTable loDatatable = new DataTable();
            string lcapptype = string.Empty;
            // This lookup runs outside the try, so its exceptions go straight to the caller
            // without being logged.
            string lcsqlctring = "SELECT EXTERNAL_CHECKTYPE FROM FIRM_CHECKTYPE WHERE FIRMNUMBER = 'FIRM01' ";

            loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlctring, loLdcommon.gcConn);
            int ln_count = loLdcommon.moDataadapter.Fill(loDatatable);
            if (loDatatable.Rows.Count > 0) {
                lcapptype = Convert.ToString(loDatatable.Rows[0]["EXTERNAL_CHECKTYPE"]);
            }

            loDatatable = new DataTable();
            try {
                lcsqlctring = "SELECT CUST_DPID,DP_NAME,BROK_CODE ";
                lcsqlctring = lcsqlctring + "FROM M_DP_MASTER WHERE 1=1 ";
                // If FIRM_CHECKTYPE had no row or a blank value, no SRC filter is added, so rows
                // from every source are returned.
                if (!string.IsNullOrWhiteSpace(lcapptype)) {
                    lcsqlctring = lcsqlctring + "AND SRC = :APPTYPE ";
                }

                if (!string.IsNullOrWhiteSpace(tcDpid)) {
                    lcsqlctring = lcsqlctring + "AND CUST_DPID = :DPID ";
                }

                loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlctring, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                if (!string.IsNullOrWhiteSpace(lcapptype)) {
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("APPTYPE", lcapptype);
                }
                if (!string.IsNullOrWhiteSpace(tcDpid)) {
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("DPID", tcDpid);
                }
                // ln_count is reassigned but not read; the empty check below uses Rows.Count
                // instead.
                ln_count = loLdcommon.moDataadapter.Fill(loDatatable);

                // With tbShowerror false, an empty result still returns null but leaves both the
                // connection and gcErrormessage as they were, so a caller chaining lookups must
                // test the return value instead of the message.
                if (loDatatable.Rows.Count == 0) {
                    if (tbShowerror) {
                        if (loLdcommon.gcConn.State == ConnectionState.Open) {
                            loLdcommon.gcConn.Close();
                        }
                        loLdcommon.gcErrormessage = "1174. Educationcodes not found in master";
                    }
                    loDatatable?.Dispose();
                    loDatatable = null;
                    return null;
                }

                loLdcommon.gcErrormessage = "Count: " + loDatatable.Rows.Count;

                // As in the IFSC lookup, closing is tied to the flag, so with tbShowerror false
                // the caller can run another lookup on the same open connection.
                if (tbShowerror) {
                    if (loLdcommon.gcConn.State == ConnectionState.Open) {
                        loLdcommon.gcConn.Close();
                    }
                }

                return loDatatable;
            }
            catch (Exception loError) {
                int lnLinenumber = 0;
                if (Regex.IsMatch(loError.StackTrace, @":line\s*\d*")) {
                    if (Regex.Match(loError.StackTrace, @":line\s*\d*").Index > 0) {
                        int.TryParse(Regex.Match(loError.StackTrace.Substring(loError.StackTrace.IndexOf(@":line") + 6), @"^\d+").Value, out lnLinenumber);
                    }
                }

                loLdcommon.gcErrormessage = "Message: Cannot create Connection. Please contact software team - " + loError.Message + Environment.NewLine
                                                + "Method Name: " + MethodBase.GetCurrentMethod().Name + " Line Number: " + lnLinenumber;
                if (loLdcommon.gcConn.State == ConnectionState.Open) {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loError.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return null;
            }
            finally {
                // Skipped when tbShowerror is false, so the adapter and connection outlive the
                // call and stay the caller's to dispose.
                if (tbShowerror) {
                    loLdcommon.moDataadapter.Dispose();
                    loLdcommon.moDataadapter = null;
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
        }

        /// <summary>
        /// Returns introducer codes and names from NEWEKYC_INTRODUCER_MASTER, filtered by the
        /// firm's EXTERNAL_CHECKTYPE as SRC and by introducer code when those are non-blank. It
        /// follows the same empty-result, message and disposal rules as getNewEkycDPMaster, all
        /// tied to tbShowerror.
        /// </summary>
        public DataTable getIntroducerMaster(clientlevel.Cliole loLdcommon, string tcIntroducer, bool tbShowerror = true, bool tlCalledfromccm = false) {
            if (loLdcommon.gcConn.State != ConnectionState.Open) {
                loLdcommon.gcErrormessage = "01. Connection is not open...";
                return null;
            }

            if (Environment.Is64BitOperatingSystem) {
                if (!Environment.Is64BitProcess) {
                    if (!tlCalledfromccm) {
                        loLdcommon.gcErrormessage = "03. You cannot proceed. Please open application in 64 bit mode...";
                        if (loLdcommon.gcConn.State == ConnectionState.Open) {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
            }
            DataTable loDatatable = new DataTable();
            string lcsqlctring = string.Empty;
            string lcapptype = string.Empty;

            // As in getNewEkycDPMaster, this read is outside the try and its failure reaches the
            // caller unlogged.
            lcsqlctring = "SELECT EXTERNAL_CHECKTYPE FROM FIRM_CHECKTYPE WHERE FIRMNUMBER = 'FIRM01' ";

            loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlctring, loLdcommon.gcConn);
            loLdcommon.moDataadapter.Fill(loDatatable);
            if (loDatatable.Rows.Count > 0) {
                lcapptype = Convert.ToString(loDatatable.Rows[0]["EXTERNAL_CHECKTYPE"]);
            }

            loDatatable = new DataTable();
            try {
                lcsqlctring = "SELECT INTRODUCERCODE,INTRODUCERNAME ";
                lcsqlctring = lcsqlctring + "FROM NEWEKYC_INTRODUCER_MASTER WHERE 1=1 ";

                // Both filters are optional; with both blank, every introducer row is returned.
                if (!string.IsNullOrWhiteSpace(lcapptype)) {
                    lcsqlctring = lcsqlctring + "AND SRC = :APPTYPE ";
                }
                if (!string.IsNullOrWhiteSpace(tcIntroducer)) {
                    lcsqlctring = lcsqlctring + "AND INTRODUCERCODE = :INTRODUCERCODE ";
                }

                loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlctring, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                if (!string.IsNullOrWhiteSpace(lcapptype)) {
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("APPTYPE", lcapptype);
                }
                if (!string.IsNullOrWhiteSpace(tcIntroducer)) {
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("INTRODUCERCODE", tcIntroducer);
                }
                int ln_count = loLdcommon.moDataadapter.Fill(loDatatable);

                // Zero rows always return null; only when tbShowerror is true is the connection
                // closed and the message written.
                if (loDatatable.Rows.Count == 0) {
                    if (tbShowerror) {
                        if (loLdcommon.gcConn.State == ConnectionState.Open) {
                            loLdcommon.gcConn.Close();
                        }
                        loLdcommon.gcErrormessage = "1174. Educationcodes not found in master";
                    }
                    loDatatable?.Dispose();
                    loDatatable = null;
                    return null;
                }

                loLdcommon.gcErrormessage = "Count: " + loDatatable.Rows.Count;
                // Success writes the row count to gcErrormessage whatever the flag, so "Count: 5"
                // there means five introducers came back.
                if (tbShowerror) {
                    if (loLdcommon.gcConn.State == ConnectionState.Open) {
                        loLdcommon.gcConn.Close();
                    }
                }

                return loDatatable;
            }
            catch (Exception loError) {
                int lnLinenumber = 0;
                if (Regex.IsMatch(loError.StackTrace, @":line\s*\d*")) {
                    if (Regex.Match(loError.StackTrace, @":line\s*\d*").Index > 0) {
                        int.TryParse(Regex.Match(loError.StackTrace.Substring(loError.StackTrace.IndexOf(@":line") + 6), @"^\d+").Value, out lnLinenumber);
                    }
                }

                loLdcommon.gcErrormessage = "Message: Cannot create Connection. Please contact software team - " + loError.Message + Environment.NewLine
                                                + "Method Name: " + MethodBase.GetCurrentMethod().Name + " Line Number: " + lnLinenumber;
                if (loLdcommon.gcConn.State == ConnectionState.Open) {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loError.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return null;
            }
            finally {
                // With tbShowerror false the shared objects are left in place, matching the open
                // connection kept by the branches above.
                if (tbShowerror) {
                    loLdcommon.moDataadapter.Dispose();
                    loLdcommon.moDataadapter = null;
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
        }
    }
}
