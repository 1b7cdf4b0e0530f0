/*
 * Reads KRA lookup masters (countries, states, nominee residual and relationship codes) and eKYC
 * configuration from Oracle tables, returning each as a DataTable. Every method follows the same
 * path: it requires the Cliole object's gcConn to be open already, rejects a 32-bit process on a
 * 64-bit OS unless the ccm flag is set, builds the SQL text, and fills a new DataTable through the
 * shared moDataadapter field on that same object. Inside the try, the finally block disposes and
 * nulls both gcConn and moDataadapter, so each successful or failed query uses up the connection,
 * and the caller must assign a fresh open one before the next call. On failure the method returns
 * null, puts the message in gcErrormessage and writes an error log entry.
 */
using System;
using System.Data;
using System.Net.Sockets;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;
using System.Web;
using System.Net.Http;
using System.Net.Http.Headers;

namespace NewEkyc
{
    public partial class EkycData : BLL.BllDisposable
    {
        // -------------------------- KRA Country master -------------------------------------

        public DataTable getKRACountrymaster(clientlevel.Cliole loLdcommon, string tcCountrydesc, bool tlCalledfromccm = false)
        {
            // This check sits before the try, so returning here skips the finally block: gcConn
            // and moDataadapter are left as they were, not disposed or nulled.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            // The bitness guard applies only on a 64-bit OS, where a 32-bit process is refused
            // unless tlCalledfromccm is true; on a 32-bit OS every process passes. Because this is
            // also outside the try, the connection is closed here but not disposed or set to null.
            if (Environment.Is64BitOperatingSystem)
            {
                if (Environment.Is64BitProcess == false && tlCalledfromccm == false)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    return null;
                }
            }
            try
            {
                string lcSqlcmd = string.Empty;
                DataTable loResult = new DataTable();
                // The CTE numbers the rows within each tkrscode, newest first by tduid and then
                // ddupdate, and only rn=1 is kept, giving one row per country code; for two rows
                // with the same code and tduid 5 and 7, the row with 7 is returned.
                lcSqlcmd = "WITH main AS ( ";
                lcSqlcmd = lcSqlcmd + "SELECT tkrscountryid, tkrscode, tkdesc, ";
                lcSqlcmd = lcSqlcmd + "ROW_NUMBER() OVER(PARTITION BY tkrscode ORDER BY tduid DESC, ddupdate DESC) AS rn ";
                lcSqlcmd = lcSqlcmd + "FROM CLIENTMASTERS.KRACOUNTRIES)";
                lcSqlcmd = lcSqlcmd + "SELECT tkrscountryid, tkrscode, tkdesc FROM main WHERE rn=1 ";
                // The description filter is added only for a non-empty argument; null or ""
                // returns every de-duplicated country.
                if (!string.IsNullOrEmpty(tcCountrydesc))
                {
                    lcSqlcmd = lcSqlcmd + " AND tkdesc= :tkdesc ";
                }
                // ORDER BY is appended after the optional AND so that it closes the outer SELECT
                // in both cases.
                lcSqlcmd = lcSqlcmd + "ORDER BY tkdesc ASC";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
                if (!string.IsNullOrEmpty(tcCountrydesc))
                {
                    // The value is upper-cased and right-padded with spaces to 50 characters
                    // before binding, so it only equals a stored value with the same case and
                    // trailing blanks; "abc" is bound as "ABC" followed by 47 spaces, and a value
                    // already longer than 50 characters is bound unpadded.
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("tkdesc", tcCountrydesc.PadRight(50, ' ').ToUpper()));
                }
                // Fill leaves an already open connection open, which is why the explicit Close
                // follows.
                loLdcommon.moDataadapter.Fill(loResult);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The return value is captured before the finally block runs, so the caller gets
                // the table even though the connection is then disposed and set to null.
                return loResult;
            }
            catch (Exception e)
            {
                int lnLinenumber = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(e.StackTrace, "line"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(e.StackTrace, "line").Index > 0)
                        lnLinenumber = System.Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(e.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                }
                // The message combines the exception text, the method name from reflection and the
                // extracted line number, and is left in gcErrormessage for the caller to read
                // after the null return.
                loLdcommon.gcErrormessage = "Error while fetching data  " + e.Message + System.Environment.NewLine + "Method Name: " + MethodBase.GetCurrentMethod().Name + " on line : " + lnLinenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                // The log entry gets the method name, the raw stack trace, the message just built,
                // the firm number and the fixed category "Server Error".
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "Server Error");
                return null;
            }
            finally
            {
                // The finally block runs after every return inside the try, including the catch
                // path, so the adapter and connection on loLdcommon are always released and nulled
                // there.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        // -------------------------- KRA State master -------------------------------------

        public DataTable getKRAStatemaster(clientlevel.Cliole loLdcommon, string tcStatedesc, bool tlCalledfromccm = false)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            if (Environment.Is64BitOperatingSystem)
            {
                if (Environment.Is64BitProcess == false && tlCalledfromccm == false)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    return null;
                }
            }
            try
            {
                string lcSqlcmd = string.Empty;
                DataTable loResult = new DataTable();
                lcSqlcmd = "WITH main AS ( ";
                lcSqlcmd = lcSqlcmd + "SELECT tkrsstateid, tkrsstatecode, tkdesc, ";
                // Unlike the country query, rows are partitioned by tkdesc, so de-duplication is
                // by description: two rows sharing a description keep only the one with the
                // highest tduid, then the latest ddupdate, even when their state codes differ.
                lcSqlcmd = lcSqlcmd + "ROW_NUMBER() OVER(PARTITION BY tkdesc ORDER BY tduid DESC, ddupdate DESC) AS rn ";
                lcSqlcmd = lcSqlcmd + "FROM CLIENTMASTERS.KRASTATES)";
                lcSqlcmd = lcSqlcmd + "SELECT tkrsstateid, tkrsstatecode, tkdesc FROM main WHERE rn=1 ";
                if (!string.IsNullOrEmpty(tcStatedesc))
                {
                    lcSqlcmd = lcSqlcmd + " AND tkdesc= :tkdesc ";
                }
                lcSqlcmd = lcSqlcmd + "ORDER BY tkdesc ASC";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
                if (!string.IsNullOrEmpty(tcStatedesc))
                {
                    // The state description is trimmed and upper-cased but not padded, so "  abc "
                    // is bound as "ABC".
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("tkdesc", tcStatedesc.Trim().ToUpper()));
                }
                int FillResult = loLdcommon.moDataadapter.Fill(loResult);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return loResult;
            }
            catch (Exception e)
            {
                int lnLinenumber = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(e.StackTrace, "line"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(e.StackTrace, "line").Index > 0)
                        lnLinenumber = System.Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(e.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                }
                loLdcommon.gcErrormessage = "Error while fetching data  " + e.Message + System.Environment.NewLine + "Method Name: " + MethodBase.GetCurrentMethod().Name + " on line : " + lnLinenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "Server Error");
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

        // -------------------------- KRA Nominee residential code -------------------------------------

        public DataTable getNomineeResidualcode(clientlevel.Cliole loLdcommon, string tcResidualcode, bool tlCalledfromccm = false)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            // The same bitness rule as the other methods, written as one condition.
            if (Environment.Is64BitOperatingSystem && Environment.Is64BitProcess == false && tlCalledfromccm == false)
            {
                loLdcommon.gcErrormessage = Not64BitProcessMessage;
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                return null;
            }

            try
            {
                string lcSqlcmd = string.Empty;
                DataTable loResult = new DataTable();

                DataTable loResult1 = new DataTable();
                // "1.0" is the version used when the parameter row for KRA_HOLDING_NOMINEE does
                // not exist.
                string ckraversionNominee = "1.0";
                // The CASE turns a null or all-blank tparavalue2 into '1.0'; in Oracle TRIM of
                // only spaces gives NULL. Any other value is returned untrimmed.
                lcSqlcmd = "SELECT  CASE WHEN TRIM(tparavalue2) IS NULL THEN '1.0' ELSE tparavalue2 END tparavalue2 FROM CLIENTMASTERS.NFAPARAMETERS1 WHERE TPARACODE='KRA_HOLDING_NOMINEE' ";
                // The adapter field is used for this lookup and then replaced by a new adapter for
                // the main query, so only the second one is disposed in the finally block.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
                int FillResult1 = loLdcommon.moDataadapter.Fill(loResult1);
                if (loResult1.Rows.Count > 0)
                {
                    // Only the first row is read; with no ORDER BY, which row comes first is not
                    // fixed if the code appears more than once.
                    ckraversionNominee = Convert.ToString(loResult1.Rows[0]["tparavalue2"]);
                }
                loResult1?.Rows?.Clear();
                loResult1?.Dispose();
                loResult1 = null;

                lcSqlcmd = "SELECT KRES.tnomresidualcode, KRES.tnomresidualcodedesc ";
                lcSqlcmd = lcSqlcmd + "FROM CLIENTMASTERS.NFAKRANOMINEERESIDUALCODE KRES ";
                // Only the exact text "1.0" selects version 1.0 rows; "2.0", "3", or a stored "
                // 1.0" with a space, which the CASE returns untrimmed, all fall into the '2.0'
                // branch.
                if (ckraversionNominee == "1.0")
                {
                    lcSqlcmd = lcSqlcmd + " WHERE KRES.tclvers = '1.0' ";
                }
                else
                {
                    lcSqlcmd = lcSqlcmd + " WHERE KRES.tclvers = '2.0' ";
                }
                // The filter uses IsNullOrEmpty, so a whitespace-only code passes, is trimmed to
                // "" and bound; Oracle treats "" as NULL, so the equality matches no row and an
                // empty table comes back.
                if (!string.IsNullOrEmpty(tcResidualcode))
                {
                    lcSqlcmd = lcSqlcmd + " AND KRES.tnomresidualcode= :tnomresidualcode ";
                }
                lcSqlcmd = lcSqlcmd + "ORDER BY tnomresidualcode ASC";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
                if (!string.IsNullOrEmpty(tcResidualcode))
                {
                    // The residual code is trimmed before binding, so " A1 " is bound as "A1".
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("tnomresidualcode", tcResidualcode.Trim()));
                }
                int FillResult = loLdcommon.moDataadapter.Fill(loResult);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return loResult;
            }
            catch (Exception e)
            {
                int lnLinenumber = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(e.StackTrace, "line"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(e.StackTrace, "line").Index > 0)
                        lnLinenumber = System.Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(e.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                }
                loLdcommon.gcErrormessage = "Error while fetching data  " + e.Message + System.Environment.NewLine + "Method Name: " + MethodBase.GetCurrentMethod().Name + " on line : " + lnLinenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "Server Error");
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

        // -------------------------- KRA Nominee relationship code -------------------------------------

        public DataTable getNomineeRelationcode(clientlevel.Cliole loLdcommon, string tnRelationcode, bool tlCalledfromccm = false)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            if (Environment.Is64BitOperatingSystem)
            {
                if (Environment.Is64BitProcess == false && tlCalledfromccm == false)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    return null;
                }
            }
            try
            {
                string lcSqlcmd = string.Empty;
                DataTable loResult = new DataTable();

                DataTable loResult1 = new DataTable();
                string ckraversionNominee = "1.0";
                // Same version lookup as the residual-code method, with the same '1.0' default for
                // a missing or blank value.
                lcSqlcmd = "SELECT  CASE WHEN TRIM(tparavalue2) IS NULL THEN '1.0' ELSE tparavalue2 END tparavalue2 FROM CLIENTMASTERS.NFAPARAMETERS1 WHERE TPARACODE='KRA_HOLDING_NOMINEE' ";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
                int FillResult1 = loLdcommon.moDataadapter.Fill(loResult1);
                if (loResult1.Rows.Count > 0)
                {
                    ckraversionNominee = Convert.ToString(loResult1.Rows[0]["tparavalue2"]);
                }
                // The temporary table is disposed without first clearing its rows, unlike the
                // residual-code method; only the version string taken from it is used afterwards.
                loResult1?.Dispose();
                loResult1 = null;

                lcSqlcmd = "SELECT tnomrelationcode, tnomrelationcodedesc ";
                lcSqlcmd = lcSqlcmd + "  FROM CLIENTMASTERS.NFAKRANOMINEERELATION ";
                // As with the residual codes, any version text other than exactly "1.0" selects
                // the '2.0' relationship rows.
                if (ckraversionNominee == "1.0")
                {
                    lcSqlcmd = lcSqlcmd + " WHERE tclvers = '1.0' ";
                }
                else
                {
                    lcSqlcmd = lcSqlcmd + " WHERE tclvers = '2.0' ";
                }
                // IsNullOrWhiteSpace is used here, so a blank or whitespace-only code returns
                // every relationship row for the version instead of binding an empty value.
                if (!string.IsNullOrWhiteSpace(tnRelationcode))
                {
                    lcSqlcmd = lcSqlcmd + " AND tnomrelationcode = :tnomrelationcode";
                }
                lcSqlcmd = lcSqlcmd + " ORDER BY tnomrelationcode ASC";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
                if (!string.IsNullOrWhiteSpace(tnRelationcode))
                {
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("tnomrelationcode", tnRelationcode.Trim()));
                }
                int FillResult = loLdcommon.moDataadapter.Fill(loResult);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return loResult;
            }
            catch (Exception e)
            {
                int lnLinenumber = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(e.StackTrace, "line"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(e.StackTrace, "line").Index > 0)
                        lnLinenumber = System.Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(e.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                }
                loLdcommon.gcErrormessage = "Error while fetching data  " + e.Message + System.Environment.NewLine + "Method Name: " + MethodBase.GetCurrentMethod().Name + " on line : " + lnLinenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "Server Error");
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
        /// Returns the single most recent row of NFAPARAMETERS, following the same connection rules
        /// and the same disposal in the finally block as the master lookups above.
        /// </summary>
        public DataTable getEkycParameter(clientlevel.Cliole loLdcommon, bool tlCalledfromccm = false)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            if (Environment.Is64BitOperatingSystem)
            {
                if (Environment.Is64BitProcess == false && tlCalledfromccm == false)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    return null;
                }
            }
            try
            {
                string lcSqlcmd = string.Empty;
                DataTable loResult = new DataTable();

                lcSqlcmd = "WITH main AS ( SELECT AdhApplicable, EsignApplicable, DematApplicable, AdhEkycMode, UserId, IsPassword, ";
                lcSqlcmd = lcSqlcmd + "NVL(IkycNo, '') IkycNo, NVL(FatcaCountry, '') FatcaCountry, NVL(FplFilename ,'') FplFilename, ";
                lcSqlcmd = lcSqlcmd + "NVL(AllowedChars ,'') AllowedChars, NVL(InputFolder, '') InputFolder, NVL(PdfPassword, '') PdfPassword, NVL(MailPassword, '') MailPassword, ";
                lcSqlcmd = lcSqlcmd + "NVL(OutputFolder, '') OutputFolder, NVL(IdCrmDeilvery, '') IdCrmDeilvery, NVL(CrmOutputfolder, '') CrmOutputfolder, ";
                // ROW_NUMBER has no PARTITION BY, so the whole table is ranked by tDUPDATE
                // descending and rn = 1 keeps exactly one row; rows tied on tDUPDATE have no fixed
                // order, and an empty table gives an empty DataTable, not null.
                lcSqlcmd = lcSqlcmd + "ROW_NUMBER() OVER(ORDER BY tDUPDATE desc) AS rn ";
                lcSqlcmd = lcSqlcmd + "FROM CLIENTMASTERS.NFAPARAMETERS ";
                lcSqlcmd = lcSqlcmd + ") SELECT AdhApplicable, EsignApplicable, DematApplicable, AdhEkycMode, UserId, IsPassword, ";
                // The outer SELECT repeats the CTE's column list by name, so a column added to the
                // CTE must also be added here to reach the result.
                lcSqlcmd = lcSqlcmd + "IkycNo, FatcaCountry, FplFilename, AllowedChars, InputFolder, PdfPassword, MailPassword, OutputFolder, IdCrmDeilvery, CrmOutputfolder ";
                lcSqlcmd = lcSqlcmd + "FROM main WHERE rn = 1 ";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
                // The filled table has at most one row, because of the rn = 1 filter.
                int FillResult1 = loLdcommon.moDataadapter.Fill(loResult);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return loResult;
            }
            catch (Exception e)
            {
                int lnLinenumber = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(e.StackTrace, "line"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(e.StackTrace, "line").Index > 0)
                        lnLinenumber = System.Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(e.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                }
                loLdcommon.gcErrormessage = "Error while fetching data  " + e.Message + System.Environment.NewLine + "Method Name: " + MethodBase.GetCurrentMethod().Name + " on line : " + lnLinenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "Server Error");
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
        /// Returns every row of EKYC_DEFAULT_VALUES with the same connection checks and the same
        /// disposal in the finally block as the other lookups.
        /// </summary>
        public DataTable getEkycDefaultvalues(clientlevel.Cliole loLdcommon, bool tlCalledfromccm = false)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            if (Environment.Is64BitOperatingSystem)
            {
                if (Environment.Is64BitProcess == false && tlCalledfromccm == false)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    return null;
                }
            }
            try
            {
                DataTable loResult = new DataTable();
                string lcSqlcmd = string.Empty;
                // The leading block comment is only part of the command text sent to Oracle and
                // has no effect on the rows returned.
                lcSqlcmd = "/* Formatted on 30-Jul-2025 18:23:09 (QP5 v5.391) */ ";
                lcSqlcmd = lcSqlcmd + "select CONFIG_GROUP, CONFIG_KEY, CONFIG_VALUE, STATUS, IS_EDITABLE, ORDER_SEQ ";
                lcSqlcmd = lcSqlcmd + "  from CLIENTMASTERS.EKYC_DEFAULT_VALUES ";
                // No STATUS filter is applied, so rows with any status are returned, grouped by
                // CONFIG_GROUP and ordered by ORDER_SEQ within each group.
                lcSqlcmd = lcSqlcmd + "order by CONFIG_GROUP, ORDER_SEQ ";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
                int FillResult1 = loLdcommon.moDataadapter.Fill(loResult);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return loResult;
            }
            catch (Exception e)
            {
                int lnLinenumber = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(e.StackTrace, "line"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(e.StackTrace, "line").Index > 0)
                        lnLinenumber = System.Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(e.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                }
                loLdcommon.gcErrormessage = "Error while fetching data  " + e.Message + System.Environment.NewLine + "Method Name: " + MethodBase.GetCurrentMethod().Name + " on line : " + lnLinenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "Server Error");
                return null;
            }
            finally
            {
                // The connection is disposed and set to null here too, so a following call on the
                // same Cliole needs a newly opened gcConn.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

    }
}
