/*
 * Reads signature, DP master, IFSC master and KRA address proof rows from an Oracle database, and
 * computes an HMAC-SHA512 signature for a string. Each query method needs loLdcommon.gcConn to be
 * open on entry. Unless tlCalledfromccm is set, each one refuses a 32-bit process on a 64-bit OS.
 * Each builds its SQL from StringLookup fragments, with caller values passed through
 * EscapeSqlLiteral, and fills a DataTable through loLdcommon.moDataadapter. Each returns the table
 * on success and null otherwise, leaves text in gcErrormessage, and sends exceptions to
 * WriteToErrorLog. Once the query is attempted, getClientsignature and getKraAddressProof always
 * dispose and null the adapter and connection; getDPMaster and getIFSCmaster do so only when their
 * show-error flag is true.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Web;
using BLL;
using Oracle.ManagedDataAccess.Client;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Drawing.Imaging;
using System.Web.UI.WebControls;
using System.Web.UI;
using Ekyc;
using clientlevel;
using EncodedStrings;
using Microsoft.Win32;
using System.Security;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.Xml;

namespace Ekyc
{
    public partial class EkycData : BLL.BllDisposable
    {


        /// <summary>
        /// Returns the rows for one client in one firm, or null with gcErrormessage set; the
        /// connection is closed on every path that reaches the query.
        /// </summary>
        public DataTable getClientsignature(Cliole loLdcommon, string tcClientcode, string tcFirmnumber,bool tlCalledfromccm)
        {

            // A closed connection is reported but left as it is: it is neither disposed nor set to
            // null, and the finally block below does not run for this return.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Connection is closed..";
                return null;
            }

            // On a 64-bit OS with a 32-bit process and tlCalledfromccm false, the open connection
            // is closed before null is returned; with tlCalledfromccm true the query goes ahead.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    if (!tlCalledfromccm)
                    {
                        loLdcommon.gcErrormessage = "Please change Solution platform to x64 and re build the project..";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }

                }
            }
            // Declared outside the try so the catch block can pass the assembled statement to
            // WriteToErrorLog.
            string lcSql = string.Empty;


            try
            {
                lcSql = StringLookup.GetString(262585);
                lcSql += StringLookup.GetString(262835);
                lcSql += StringLookup.GetString(262920);
                // The firm number is escaped and placed between two looked-up fragments; for
                // example a value of A'B becomes A''B in the statement text.
                lcSql = lcSql + StringLookup.GetString(263003) + EscapeSqlLiteral(tcFirmnumber) + StringLookup.GetString(738);
                lcSql = lcSql + StringLookup.GetString(263076) + EscapeSqlLiteral(tcClientcode) + StringLookup.GetString(893);
                lcSql += StringLookup.GetString(263147);
                lcSql += StringLookup.GetString(263299);
                lcSql += StringLookup.GetString(263324);
                lcSql += StringLookup.GetString(263576);
                lcSql += StringLookup.GetString(262920);
                // The same firm-number and client-code fragments are appended a second time after
                // further fragments, so both values appear twice in the final statement.
                lcSql = lcSql + StringLookup.GetString(263003) + EscapeSqlLiteral(tcFirmnumber) + StringLookup.GetString(738);
                lcSql = lcSql + StringLookup.GetString(263076) + EscapeSqlLiteral(tcClientcode) + StringLookup.GetString(893);
                lcSql += StringLookup.GetString(263655);
                lcSql += StringLookup.GetString(263809);

                // The adapter is kept on loLdcommon rather than in a local so the finally block
                // can dispose it however the try exits.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                DataTable loDt = new DataTable();
                // The connection is already open, so Fill runs on it and leaves it open; it is
                // closed explicitly below.
                int noOfRows = loLdcommon.moDataadapter.Fill(loDt);

                // An empty result counts as a failure: the caller gets null and the message, never
                // an empty table.
                if (loDt.Rows.Count == 0)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loLdcommon.gcErrormessage = "No record found for this client.";
                    loDt?.Dispose();
                    loDt = null;
                    lcSql = null;
                    return null;

                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                lcSql = null;
                return loDt;
            }
            catch (Exception ex)
            {
                int errLineno = 0;
                if (Regex.IsMatch(ex.StackTrace, "ld[A-Za-z]{1,}.cs:línea"))
                {
                    if (Regex.Match(ex.StackTrace, "ld[A-Za-z]{1,}.cs:línea").Index > 0)
                    {
                        // The digits after the ":línea" marker are read as the line number; when
                        // none are found errLineno stays 0.
                        int.TryParse(Regex.Match(ex.StackTrace, "ld[A-Za-z]{1,}.cs:línea\\s*(\\d+)").Groups[1].Value, out errLineno);
                    }
                }

                loLdcommon.gcErrormessage = "Error : " + ex.Message + Environment.NewLine + "Method : " + MethodBase.GetCurrentMethod().Name + " Line No : " + errLineno.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSql);
                return null;
            }
            finally
            {
                // After this runs, gcConn and moDataadapter are null. Each query method starts by
                // reading gcConn.State, so a new connection must be assigned before any of them is
                // called again on this object.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;

            }
        }

        /// <summary>
        /// Returns DP master rows for the firm in loLdcommon.gcFirmnumber, optionally for a single
        /// DP id. When tbShowerror is false, the connection is left open and undisposed for further
        /// use by the caller.
        /// </summary>
        public DataTable getDPMaster(Cliole loLdcommon, string tcDpid, bool tbShowerror = true, bool tlCalledfromccm = false)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Connection is closed..";
                return null;
            }

            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    if (!tlCalledfromccm)
                    {
                        loLdcommon.gcErrormessage = "Please change Solution platform to x64 and re build the project..";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }

                }
            }

            try
            {
                //STORING SQL
                string lcSql = StringLookup.GetString(75145);
                lcSql += StringLookup.GetString(263977);
                lcSql += StringLookup.GetString(264088);
                // The firm filter comes from loLdcommon.gcFirmnumber, not from a parameter, so the
                // caller must set it before calling.
                lcSql = lcSql + StringLookup.GetString(264151) + EscapeSqlLiteral(loLdcommon.gcFirmnumber) + StringLookup.GetString(738);


                //CONDITION FOR SINGLE DP ID  WILL COME ON CLICK ON DP ID DROPDOWN
                if (!String.IsNullOrWhiteSpace(tcDpid))
                {
                    // With a null, empty or blank tcDpid this fragment is skipped, and only the
                    // firm filter applies.
                    lcSql = lcSql + StringLookup.GetString(75729) + EscapeSqlLiteral(tcDpid) + StringLookup.GetString(893);
                }


                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                DataTable loDt = new DataTable();

                int noOfRows = loLdcommon.moDataadapter.Fill(loDt);

                // Dont close connection here as we need to use for batch insert
                //if no records found for particular dp id
                if (loDt.Rows.Count == 0)
                {
                    // With tbShowerror false and no rows, gcErrormessage is left unchanged and the
                    // connection stays open, so a null return is the only sign that nothing
                    // matched.
                    if (tbShowerror)
                    {
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        //error msg
                        loLdcommon.gcErrormessage = "No records exist in the database for selected dp id";
                    }
                    // The DataTable is disposed on this path because the caller receives null
                    // instead of it.
                    loDt?.Dispose();
                    loDt = null;
                    return null;
                }
                if (tbShowerror)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                }
                // On success gcErrormessage carries a row-count message, so non-empty text there
                // does not by itself mean the call failed.
                loLdcommon.gcErrormessage = "No of records fetched from dp master : " + loDt.Rows.Count.ToString();
                lcSql = null;
                return loDt;

            }
            catch (Exception ex)
            {
                int errLineno = 0;
                if (Regex.IsMatch(ex.StackTrace, "ld[A-Za-z]{1,}.cs:línea"))
                {
                    if (Regex.Match(ex.StackTrace, "ld[A-Za-z]{1,}.cs:línea").Index > 0)
                    {
                        errLineno = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(".cs:línea", 0) + 6));
                    }
                }


                loLdcommon.gcErrormessage = "Error : " + ex.Message + Environment.NewLine + "Method : " + MethodBase.GetCurrentMethod().Name + " Line No : " + errLineno.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // lcSql is scoped inside the try, so an empty string is logged in place of the
                // statement.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return null;
            }
            finally
            {
                // The flag that decides closing also decides disposal, so with tbShowerror false
                // both the adapter and the connection remain on loLdcommon.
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
        /// Searches the IFSC master by any mix of IFSC code, bank name, city and state; blank
        /// arguments add no condition. Only an IFSC search with no match returns null; other empty
        /// searches return an empty table.
        /// </summary>
        public DataTable getIFSCmaster(Cliole loLdcommon, string tcIfSCcode, string tcBankname, string tcBankcity, string tcBankstate, Boolean lbShowError = true, bool tlCalledfromccm = false)
        {
            string lcSql = string.Empty;
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Connection is closed..";
                return null;
            }

            // A 32-bit process on a 64-bit OS is rejected unless the call comes from ccm.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    if (!tlCalledfromccm)
                    {
                        loLdcommon.gcErrormessage = "Please change Solution platform to x64 and re build the project..";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
            }
            try
            {
                //STORING SQL
                lcSql = StringLookup.GetString(264218);
                lcSql += StringLookup.GetString(264648);
                lcSql += StringLookup.GetString(264691);
                lcSql += StringLookup.GetString(265001);
                lcSql += StringLookup.GetString(74125);
                lcSql += StringLookup.GetString(265080);
                lcSql += StringLookup.GetString(265388);
                // The firm filter again uses loLdcommon.gcFirmnumber, escaped like the other
                // values.
                lcSql = lcSql + StringLookup.GetString(74504) + EscapeSqlLiteral(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                lcSql += StringLookup.GetString(265684);
                lcSql += StringLookup.GetString(74759);
                lcSql += StringLookup.GetString(265854);
                lcSql += StringLookup.GetString(265961);
                lcSql += StringLookup.GetString(266054);
                //SEARCH FOR IFSC, BANKNAME, BANKCITY, BANKSTATE
                if (!String.IsNullOrWhiteSpace(tcIfSCcode))//ifsc
                {
                    lcSql = lcSql + StringLookup.GetString(73191) + EscapeSqlLiteral(tcIfSCcode) + StringLookup.GetString(893);
                }
                if (!String.IsNullOrWhiteSpace(tcBankname))
                {
                    // The name is upper-cased and right-padded to 40 characters before escaping;
                    // for example hdfc becomes HDFC followed by 36 spaces. PadRight does not
                    // shorten, so a name longer than 40 characters is used at full length.
                    lcSql = lcSql + StringLookup.GetString(266222) + EscapeSqlLiteral(tcBankname.ToUpper().PadRight(40, ' ')) + StringLookup.GetString(893);
                }
                if (!String.IsNullOrWhiteSpace(tcBankcity))
                {
                    // The city is treated the same way with a width of 15; Pune becomes PUNE plus
                    // 11 spaces.
                    lcSql = lcSql + StringLookup.GetString(266279) + EscapeSqlLiteral(tcBankcity.ToUpper().PadRight(15, ' ')) + StringLookup.GetString(893);
                }
                if (!String.IsNullOrWhiteSpace(tcBankstate))
                {
                    // The state is padded to 20 characters; goa becomes GOA plus 17 spaces.
                    lcSql = lcSql + StringLookup.GetString(266328) + EscapeSqlLiteral(tcBankstate.ToUpper().PadRight(20, ' ')) + StringLookup.GetString(893);
                }
                
                lcSql += StringLookup.GetString(266379);

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                DataTable loDt = new DataTable();
                int noOfRows = loLdcommon.moDataadapter.Fill(loDt);
                //if type ifsc and records not found in the table
                //doesnt disply error msg for inline grid for ifsc, else gets error msg in error display section after entering bank code and press enter
                if (!String.IsNullOrWhiteSpace(tcIfSCcode) && loDt.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "No records exist in the database for selected IFSC code";
                    if (lbShowError)
                    {
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                    }
                    loDt?.Dispose();
                    loDt = null;
                    return null;
                }
                if (lbShowError)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                }
                lcSql = null;
                return loDt;
            }
            catch (Exception ex)
            {
                int errLineno = 0;
                if (Regex.IsMatch(ex.StackTrace, "ld[A-Za-z]{1,}.cs:línea"))
                {
                    if (Regex.Match(ex.StackTrace, "ld[A-Za-z]{1,}.cs:línea").Index > 0)
                    {
                        errLineno = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(".cs:línea", 0) + 6));
                    }
                }
                loLdcommon.gcErrormessage = "Error : " + ex.Message + Environment.NewLine + "Method : " + MethodBase.GetCurrentMethod().Name + " Line No : " + errLineno.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The last log argument is a looked-up string, not the assembled lcSql.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
                return null;
            }

            finally
            {
                // With lbShowError false the adapter and connection remain on loLdcommon, matching
                // the open connection left by the branches above.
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
        /// Returns all KRA address proof rows, or only those selected by an extra fragment when
        /// lbOnlyCKycproof is true. This method takes no caller values, so it uses no escaping.
        /// </summary>
        public DataTable getKraAddressProof(Cliole loLdcommon, bool tlCalledfromccm = false, bool lbOnlyCKycproof = false)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Connection is closed..";
                return null;
            }

            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    if (!tlCalledfromccm)
                    {
                        loLdcommon.gcErrormessage = "Please change Solution platform to x64 and re build the project..";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }

                }
            }
            string lcSql = string.Empty;
            try
            {
                //STORING SQL
                lcSql = StringLookup.GetString(170314);
                lcSql += StringLookup.GetString(170458);
                lcSql += StringLookup.GetString(170598);

                if (lbOnlyCKycproof)
                {
                    // This fragment is appended last, after the three fixed fragments.
                    lcSql += StringLookup.GetString(266446);
                }

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                DataTable loDt = new DataTable();

                int noOfRows = loLdcommon.moDataadapter.Fill(loDt);

                if (loDt.Rows.Count == 0)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    //error msg
                    loLdcommon.gcErrormessage = StringLookup.GetString(71760);
                    loDt?.Dispose();
                    loDt = null;
                    return null;
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // As in getDPMaster, a successful call leaves a count message in gcErrormessage.
                loLdcommon.gcErrormessage = StringLookup.GetString(6065) + loDt.Rows.Count.ToString();
                lcSql = null;
                return loDt;

            }
            catch (Exception ex)
            {
                int errLineno = 0;
                if (Regex.IsMatch(ex.StackTrace, "ld[A-Za-z]{1,}.cs:línea"))
                {
                    if (Regex.Match(ex.StackTrace, "ld[A-Za-z]{1,}.cs:línea").Index > 0)
                    {
                        errLineno = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(".cs:línea", 0) + 6));
                    }
                }
                loLdcommon.gcErrormessage = "Error : " + ex.Message + Environment.NewLine + "Method : " + MethodBase.GetCurrentMethod().Name + " Line No : " + errLineno.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSql);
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
        /// Keys HMAC-SHA512 with the UTF-8 bytes of secretkey, hashes the UTF-8 bytes of checksum,
        /// and returns the 64-byte result as Base64. That is 22 four-character groups, so 88
        /// characters ending in two padding characters. Failures come back as text, not as
        /// exceptions.
        /// </summary>
        public string signaturechecksum(string secretkey, string checksum)
        {
            try
            {
                using (var crypto = new HMACSHA512())
                {
                    // Setting Key replaces the random key the parameterless constructor creates; a
                    // null secretkey makes GetBytes throw, which the catch below turns into an
                    // error string.
                    crypto.Key = Encoding.UTF8.GetBytes(secretkey);

                    var hash = crypto.ComputeHash(Encoding.UTF8.GetBytes(checksum));
                    var base64hash = Convert.ToBase64String(hash);
                    // The raw hash bytes are zeroed once the Base64 copy exists, so only the
                    // returned string holds the result.
                    Array.Clear(hash, 0, hash.Length);
                    hash = null;
                    return base64hash;
                }
            }
            catch (Exception ex)
            {
                int errLineno = 0;
                if (Regex.IsMatch(ex.StackTrace, "ld[A-Za-z]{1,}.cs:línea"))
                {
                    if (Regex.Match(ex.StackTrace, "ld[A-Za-z]{1,}.cs:línea").Index > 0)
                    {
                        errLineno = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(".cs:línea", 0) + 6));
                    }
                }
                // Callers can only tell failure apart from a hash by this ERROR: prefix. A null
                // InnerException adds nothing to the concatenation.
                return "ERROR: Msg:" + ex.Message + StringLookup.GetString(6143) + ex.InnerException + " " + errLineno;
            }
        }

        /// <summary>
        /// Doubles each single quote so a value stays inside its quoted SQL literal; for example
        /// D'SOUZA becomes D''SOUZA. A null value stays null, and concatenating null into the
        /// statement adds no text.
        /// </summary>
        private static string EscapeSqlLiteral(string tcValue)
        {
            return tcValue == null ? null : tcValue.Replace("'", "''");
        }

    }
}
