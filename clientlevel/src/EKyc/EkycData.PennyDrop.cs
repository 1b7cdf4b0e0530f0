/*
 * Verifies a bank account and branch code pair, and counts how often that has been done today,
 * using the Oracle connection held in the shared Cliole object. getbankresponce reads provider
 * settings from unitable. It then either delegates to getNSDLpennydropresonse or posts to a URL
 * taken from getDigiodetails, and on a successful answer writes a VERIFYBANKACCOUNT row to
 * tnsdl_evkyc_request_log inside a transaction. getPennydropcount reads those same rows back to
 * count today's verifications. Both methods need gcConn open on entry, and every exit from their
 * try blocks disposes gcConn and moDataadapter and sets them to null, so each call needs a fresh
 * open connection.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Data.Common;
using System.Web.Script.Serialization;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using System.IO;
using clientlevel;
using static clientlevel.Cliole;
using BLL;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using Oracle.ManagedDataAccess.Types;
using System.Net.Http.Headers;
using System.Web;
using System.Runtime.InteropServices.ComTypes;


namespace EKyc
{
    public partial class EkycData : BllDisposable
    {
        /// <summary>
        /// Returns the provider's parsed table, or an empty table when the web request failed
        /// without a recognised error body. It returns null on failure, with the reason in
        /// gcErrormessage. tcChantranid is filled only by getNSDLpennydropresonse and stays empty
        /// on the web-service route.
        /// </summary>
        public DataTable getbankresponce(Cliole loLdcommon
                               , string tcBankacnumber
                               , string tcIFSCcode
                               , string tcClientname
                               , string tcMachineIP
                               , out string tcChantranid
                               , Boolean tbIgnorefirm = false
                               , Boolean tlCalledfromccm = false
                               , string tcAccessFrom = "9 ")
        {
            string sqlstring = string.Empty;
            string lcJsonString = string.Empty;
            String lcEncoded = string.Empty;
            string pennydrop = string.Empty;
            Boolean lbsendrequest = true;
            tcChantranid = string.Empty;
            // cmdtrans is used only for the log insert and is tied to the transaction once
            // BeginTransaction has run.
            OracleCommand cmdtrans = loLdcommon.gcConn.CreateCommand();
            OracleTransaction lotrans = null;
            // This check and the architecture check run before the try, so their returns skip the
            // finally: the connection object stays on loLdcommon, closed in the architecture case,
            // instead of being disposed.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            // A 32-bit process on a 64-bit OS is rejected unless tlCalledfromccm is true; on a
            // 32-bit OS the check is skipped altogether.
            if (Environment.Is64BitOperatingSystem)
            {
                //We have to ensure that we are working with 64-bit process, 
                //working with 32-bit process is not supported
                if (!Environment.Is64BitProcess && !tlCalledfromccm)
                {
                    loLdcommon.gcErrormessage = Bit64MismatchMessage;

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }
            }

            try
            {
                // Only null and empty inputs are rejected here, so an all-space account number or
                // branch code passes on to the query and the provider.
                if (string.IsNullOrEmpty(tcBankacnumber))
                {
                    loLdcommon.gcErrormessage = "Bank account number is required.";

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }

                if (string.IsNullOrEmpty(tcIFSCcode))
                {
                    loLdcommon.gcErrormessage = "IFSC code is required.";

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }

                var loDatatable = new DataTable();
                var loDatatable1 = new DataTable();
                var tcurl = string.Empty;
                var lcauthorization = string.Empty;

                // This is to check whether the firms has requested for the other services using ekyc provider, if so then go ahead with ekyc otherwise exit
                sqlstring = @"select reqtype,reqvalue from unitable where reqtype in ('EKYCPROVIDER','PENNYDROPPROVIDER')  and reqname in (:accessfrom,'*') order by reqname  ";

                // The query returns rows of both setting types stored under the caller's
                // tcAccessFrom name and under '*', so the same reqtype can appear more than once.
                loLdcommon.moDataadapter = new OracleDataAdapter(sqlstring, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                // The default "9 " is bound exactly as passed, trailing space included.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("accessfrom", OracleDbType.Varchar2).Value = tcAccessFrom;
                var foundRows = loLdcommon.moDataadapter.Fill(loDatatable);

                if (loDatatable != null)
                {
                    if (loDatatable.Rows.Count > 0)
                    {
                        string lcekycprovider = "";
                        string lcpennydropprovider = "";
                        int ln = 0;

                        // Each row overwrites the value for its reqtype, so the last row of each
                        // type wins; with order by reqname, whether the '*' row or the
                        // tcAccessFrom row comes last follows the database's sort order for those
                        // names.
                        for (ln = 0; ln <= loDatatable.Rows.Count - 1; ln++)
                        {
                            if (Convert.ToString(loDatatable.Rows[ln]["reqtype"]) == "EKYCPROVIDER")
                            {
                                lcekycprovider = Convert.ToString(loDatatable.Rows[ln]["reqvalue"]);
                            }
                            else if (Convert.ToString(loDatatable.Rows[ln]["reqtype"]) == "PENNYDROPPROVIDER")
                            {
                                lcpennydropprovider = Convert.ToString(loDatatable.Rows[ln]["reqvalue"]);
                            }
                        }

                        // Only the two provider values tested here continue. Any other value ends
                        // the call with that value in the message, including an empty one when
                        // only PENNYDROPPROVIDER rows came back. When no rows came back at all,
                        // this whole block is skipped and the web-service route is used.
                        if (lcekycprovider != "EKYC")
                        {
                            if (lcekycprovider != "EKYCSIGNZY")
                            {
                                loLdcommon.gcErrormessage = "EKYC Provider Desired is for " + lcekycprovider;

                                if (loLdcommon.gcConn.State == ConnectionState.Open)
                                {
                                    loLdcommon.gcConn.Close();
                                }

                                if (loDatatable != null)
                                {
                                    loDatatable.Dispose();
                                    loDatatable = null;
                                }

                                if (loDatatable1 != null)
                                {
                                    loDatatable1.Dispose();
                                    loDatatable1 = null;
                                }

                                return null;
                            }
                        }

                        // lbsendrequest becomes false only for these two exact pairs; provider
                        // "EKYC" with an empty or different pennydrop value still goes to the web
                        // service.
                        if ((lcekycprovider == "EKYC" && lcpennydropprovider == "NSDL") || (lcekycprovider == "EKYCSIGNZY" && lcpennydropprovider == "SIGNZY"))
                        {
                            lbsendrequest = false;
                        }
                    }
                }

                string lcekyc_status_fromresponse = string.Empty;
                string lcekyc_remarks_fromresponse = string.Empty;
                string lcekyc_rrn_response = string.Empty;
                string lcekyc_eip_tranid_response = string.Empty;

                // The transaction starts only after the settings checks. The returns further down
                // the web-service route close the connection with it still open, but nothing has
                // been written under it by then.
                lotrans = loLdcommon.gcConn.BeginTransaction();
                cmdtrans.Transaction = lotrans;

                if (!lbsendrequest) //Send request to NSDL web services
                {
                    loDatatable1 = getNSDLpennydropresonse(loLdcommon
                                                           , tcBankacnumber
                                                           , tcIFSCcode
                                                           , tcClientname
                                                           , tcMachineIP
                                                           , out tcChantranid
                                                           , tlCalledfromccm); ;

                    if (loDatatable1 != null)
                    {
                        if (loDatatable1.Rows.Count > 0)
                        {
                            // A row counts as success when ucc_status reads SUCCESS in any letter
                            // case, or when the table has penny_drop_eip_active_flag set to Y.
                            // Columns are read by name, so a missing ucc_status, acc_title or
                            // chn_tranid column throws into the outer catch. So does a missing
                            // flag column on the SUCCESS branch.
                            if (Convert.ToString(loDatatable1.Rows[0]["ucc_status"]).ToUpper() == "SUCCESS" || (loDatatable1.Columns.Contains("penny_drop_eip_active_flag") && Convert.ToString(loDatatable1.Rows[0]["penny_drop_eip_active_flag"]).ToUpper() == "Y"))
                            {
                                // The captured status is the flag, not ucc_status, so a SUCCESS
                                // row whose flag is empty leaves the status blank and no log row
                                // is written.
                                lcekyc_status_fromresponse = Convert.ToString(loDatatable1.Rows[0]["penny_drop_eip_active_flag"]);
                                lcekyc_remarks_fromresponse = Convert.ToString(loDatatable1.Rows[0]["acc_title"]);
                                DateTime dt = DateTime.Now;
                                // The rrn value is the local time as 17 digits, year through
                                // milliseconds; a time of 14:07:09.123 contributes 140709123 after
                                // the eight date digits.
                                lcekyc_rrn_response = dt.ToString("yyyyMMddHHmmssfff");
                                lcekyc_eip_tranid_response = Convert.ToString(loDatatable1.Rows[0]["chn_tranid"]);
                            }
                        }
                    }
                }
                else
                {
                    // On this route the getDigiodetails row must supply url as the endpoint,
                    // reqvalue as the user part and possiblevalues as the password part of Basic
                    // authentication; each empty value ends the call with its own message.
                    loDatatable = getDigiodetails(loLdcommon, tbIgnorefirm, false);

                    if (loDatatable != null)
                    {
                        if (loDatatable.Rows.Count > 0)
                        {
                            pennydrop = Convert.ToString(loDatatable.Rows[0]["url"]);

                            tcurl = Convert.ToString(loDatatable.Rows[0]["reqvalue"]);

                            lcauthorization = Convert.ToString(loDatatable.Rows[0]["possiblevalues"]);

                            if (string.IsNullOrEmpty(pennydrop))
                            {
                                loLdcommon.gcErrormessage = "URL not maintained to proceed with verification.";

                                if (loLdcommon.gcConn.State == ConnectionState.Open)
                                {
                                    loLdcommon.gcConn.Close();
                                }

                                if (loDatatable != null)
                                {
                                    loDatatable.Dispose();
                                    loDatatable = null;
                                }

                                if (loDatatable1 != null)
                                {
                                    loDatatable1.Dispose();
                                    loDatatable1 = null;
                                }

                                return null;
                            }

                            if (string.IsNullOrEmpty(tcurl))
                            {
                                loLdcommon.gcErrormessage = "Key details not maintaned to proceed with verification";

                                if (loLdcommon.gcConn.State == ConnectionState.Open)
                                {
                                    loLdcommon.gcConn.Close();
                                }

                                if (loDatatable != null)
                                {
                                    loDatatable.Dispose();
                                }

                                if (loDatatable1 != null)
                                {
                                    loDatatable1.Dispose();
                                }

                                return null;
                            }

                            if (string.IsNullOrEmpty(lcauthorization))
                            {
                                loLdcommon.gcErrormessage = "Authorization Key hasn't been maintained to send request";

                                if (loLdcommon.gcConn.State == ConnectionState.Open)
                                {
                                    loLdcommon.gcConn.Close();
                                }

                                if (loDatatable != null)
                                {
                                    loDatatable.Dispose();
                                }

                                if (loDatatable1 != null)
                                {
                                    loDatatable1.Dispose();
                                }

                                return null;
                            }

                            // For reqvalue "u" and possiblevalues "p" the encoded text is base64
                            // of the UTF-8 bytes of "u:p", which is "dTpw", sent after "Basic ".
                            lcEncoded = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(tcurl + ":" + lcauthorization));
                        }
                        else
                        {
                            // A getDigiodetails result with no rows and a null result both end
                            // with this same message.
                            loLdcommon.gcErrormessage = "E-kyc - Not Subscribed";
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }

                            if (loDatatable != null)
                            {
                                loDatatable.Dispose();
                                loDatatable = null;
                            }

                            if (loDatatable1 != null)
                            {
                                loDatatable1.Dispose();
                                loDatatable1 = null;
                            }

                            return null;
                        }
                    }
                    else
                    {
                        loLdcommon.gcErrormessage = "E-kyc - Not Subscribed";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        if (loDatatable != null)
                        {
                            loDatatable.Dispose();
                            loDatatable = null;
                        }

                        if (loDatatable1 != null)
                        {
                            loDatatable1.Dispose();
                            loDatatable1 = null;
                        }

                        return null;
                    }

                    // The body is the text ?no=<account>&ifsc=<code> with both values inserted
                    // unencoded; account 123 and code ABC0001 give ?no=123&ifsc=ABC0001.
                    lcJsonString = "?no=" + tcBankacnumber + "&ifsc=" + tcIFSCcode + "";

                    byte[] Data = new UTF8Encoding(false).GetBytes(lcJsonString);

                    // Only WebException is caught here; any other exception, such as a parsed
                    // response missing a column read below, goes to the outer catch, which rolls
                    // back.
                    try
                    {
                        ServicePointManager.Expect100Continue = true;
                        // ServicePointManager holds static settings, so this assignment decides
                        // the protocols for every later request in the process, here TLS 1.2 and
                        // 1.3 only, until something assigns them again.
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

                        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(pennydrop); //URL is for Digio 
                        request.ContentType = "application/json";
                        request.Headers.Add("Authorization", "Basic " + lcEncoded);
                        request.Method = "POST";
                        request.Accept = "application/json";

                        Stream reqStream = request.GetRequestStream();
                        reqStream.Write(Data, 0, Data.Length);
                        reqStream.Close();
                        if (reqStream != null)
                        {
                            reqStream.Dispose();
                        }
                        request.KeepAlive = true;

                        // An error status such as 401 or 500 throws from GetResponse, so the
                        // parsing below only ever sees a success body.
                        HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                        StreamReader sr = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8);

                        //Response class
                        string strRes = sr.ReadToEnd();
                        loDatatable1 = JsonStringToDataTable(strRes);

                        if (loDatatable1 != null)
                        {
                            if (loDatatable1.Rows.Count > 0)
                            {
                                // Only a status of SUCCESS, in any letter case, captures the four
                                // fields. The parsed table is returned to the caller whatever the
                                // status, and the status, remarks, rrn and eip_tranid columns must
                                // exist.
                                if (Convert.ToString(loDatatable1.Rows[0]["status"]).ToUpper() == "SUCCESS")
                                {
                                    lcekyc_status_fromresponse = Convert.ToString(loDatatable1.Rows[0]["status"]);
                                    lcekyc_remarks_fromresponse = Convert.ToString(loDatatable1.Rows[0]["remarks"]);
                                    lcekyc_rrn_response = Convert.ToString(loDatatable1.Rows[0]["rrn"]);
                                    lcekyc_eip_tranid_response = Convert.ToString(loDatatable1.Rows[0]["eip_tranid"]);
                                }
                            }
                        }

                        if (response == null)
                        {
                        }
                        else
                        {
                            response.Dispose();
                        }

                        if (sr != null)
                        {
                            sr.Close();
                        }

                        if (sr != null)
                        {
                            sr.Dispose();
                        }

                        sr = null;

                        // Data carries the account number and is overwritten with zeros once the
                        // response has been handled; a thrown exception skips this.
                        if (Data != null)
                        {
                            Array.Clear(Data, 0, Data.Length);
                        }

                        Data = null;
                    }
                    catch (WebException oLdWebEx)
                    {
                        // The endpoint URL and the exception text go to the error log as two
                        // entries before any error body is examined.
                        loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "URL", "", "", pennydrop);

                        lcJsonString = oLdWebEx.Message + Environment.NewLine + oLdWebEx.InnerException?.ToString();
                        loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Exception", "", "", lcJsonString);

                        // Response is null when no HTTP answer arrived, such as on a timeout or
                        // name-resolution failure. Execution then falls through with no status
                        // captured, so no log row is written and the method returns the empty
                        // table created at the start.
                        if (oLdWebEx.Response != null)
                        {
                            StreamReader errorReader = new StreamReader(oLdWebEx.Response.GetResponseStream());
                            string strErrorRes = errorReader.ReadToEnd();
                            errorReader?.Close();
                            if (errorReader != null)
                            {
                                errorReader.Dispose();
                            }

                            DataTable loErrortable = JsonStringToDataTable(strErrorRes);

                            if (loErrortable != null)
                            {
                                if (loErrortable.Rows.Count > 0)
                                {
                                    // Only an error body whose parsed table has an "error" column
                                    // becomes the failure message and a null return, which passes
                                    // through the outer finally; nothing has been written under
                                    // the transaction at this point. Any other error body falls
                                    // through like a missing response.
                                    if (loErrortable.Columns.Contains("error"))
                                    {
                                        loLdcommon.gcErrormessage = "Bank account verification failed.";

                                        loErrortable?.Dispose();
                                        loDatatable?.Dispose();

                                        return null;
                                    }
                                }
                            }

                            loErrortable?.Dispose();
                        }
                    }
                }

                // The row is written only when a status was captured, and the status text itself
                // is not stored. Firm, branch, sub-broker and client type go in as null, and
                // entrytime is the database's sysdate, which getPennydropcount filters on.
                if (!string.IsNullOrWhiteSpace(lcekyc_status_fromresponse))
                {
                    sqlstring = "insert into tnsdl_evkyc_request_log(firm_number, branch_code, sub_broker, clienttype, trantype, entrytime"
                                                                + ", accountnumber, ifsccode, remarks, rrn_no, EIP_tranid) "
                                                                + " values(null,null,null, null, 'VERIFYBANKACCOUNT', sysdate"
                                                                + ", :accountnumber, :ifsccode, :remarks, :rrn_no, :eip_tranid)";

                    cmdtrans.CommandText = sqlstring;
                    cmdtrans.CommandType = CommandType.Text;
                    cmdtrans.BindByName = true;
                    cmdtrans.ArrayBindCount = 0;
                    cmdtrans.Parameters.Add("accountnumber", OracleDbType.Varchar2).Value = tcBankacnumber;
                    cmdtrans.Parameters.Add("ifsccode", OracleDbType.Varchar2).Value = tcIFSCcode;
                    cmdtrans.Parameters.Add("remarks", OracleDbType.Varchar2).Value = lcekyc_remarks_fromresponse;
                    cmdtrans.Parameters.Add("rrn_no", OracleDbType.Varchar2).Value = lcekyc_rrn_response;
                    cmdtrans.Parameters.Add("eip_tranid", OracleDbType.Varchar2).Value = lcekyc_eip_tranid_response;
                    cmdtrans.ExecuteNonQuery();
                    // When no status was captured this block is skipped, and the transaction ends
                    // only when the connection closes and it is disposed.
                    lotrans.Commit();
                }

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // The transaction is disposed after the connection has closed.
                if (lotrans != null)
                {
                    lotrans.Dispose();
                }

                if (cmdtrans != null)
                {
                    cmdtrans.Parameters?.Clear();
                    cmdtrans.Dispose();
                }

                if (loDatatable != null)
                {
                    loDatatable.Dispose();
                    loDatatable = null;
                }

                // loDatatable1 holds the provider's parsed table. On the web route, when no
                // response was parsed, it is the empty table from the start. The settings table in
                // loDatatable has already been disposed.
                return loDatatable1;
            }
            catch (Exception oLdEx)
            {
                // This first log entry passes an empty firm number; the two later entries carry
                // gcFirmnumber, with the SQL text and the endpoint URL.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, oLdEx.StackTrace, loLdcommon.gcErrormessage, "", sqlstring);

                int lnLinenumber = 0;

                if (Regex.IsMatch(oLdEx.StackTrace, @"\.cs:"))
                {
                    if (Regex.Match(oLdEx.StackTrace, @"\.cs:").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(Regex.Match(oLdEx.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                // A failure in the settings query or the input checks leaves lotrans null. Later
                // failures, including a failed insert, are rolled back under it.
                if (lotrans != null)
                {
                    lotrans.Rollback();
                }

                if (loLdcommon.gcConn != null)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                }

                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, oLdEx.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, sqlstring);

                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, oLdEx.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, pennydrop);

                // The message has three lines, for example "Error : <message>", "Method Name :
                // getbankresponce" and "Line No : 42"; the caller receives null alongside it.
                loLdcommon.gcErrormessage = "Error : " + oLdEx.Message + Environment.NewLine + "Method Name : " + System.Reflection.MethodBase.GetCurrentMethod().Name + Environment.NewLine + "Line No : " + lnLinenumber.ToString(); ;
                return null;
            }
            finally
            {
                //dispose Data Adapter
                if ((loLdcommon.moDataadapter != null))
                {
                    loLdcommon.moDataadapter.Dispose();
                }

                loLdcommon.moDataadapter = null;

                // Disposing gcConn and setting it to null on every exit from the try means the
                // next call on loLdcommon needs a new open connection.
                if ((loLdcommon.gcConn != null))
                {
                    loLdcommon.gcConn.Dispose();
                }

                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Counts today's bank-account verifications logged by getbankresponce and returns a
        /// one-row table with column cnt_per_day. tcMainstring replaces the account and branch
        /// filter only when tlCalledfromccm is true.
        /// </summary>
        public DataTable getPennydropcount(Cliole loLdcommon, string tcBankacnumber, string tcIFSCcode, Boolean tlCalledfromccm, string tcMainstring = "")
        {
            string sqlstring = string.Empty;
            Boolean lbBindaccount = false;

            // As in getbankresponce, this check and the architecture check return before the try,
            // so the connection is not disposed on those paths.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            if (Environment.Is64BitOperatingSystem)
            {
                //We have to ensure that we are working with 64-bit process, 
                //working with 32-bit process is not supported
                if (!Environment.Is64BitProcess && !tlCalledfromccm)
                {
                    loLdcommon.gcErrormessage = Bit64MismatchMessage;

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }
            }

            try
            {
                // count(unique ...) counts distinct strings of usercode plus date. Every row kept
                // has today's date, so this is the number of distinct usercode values: rows for
                // users A, A and B give 2. Oracle's || treats null as empty, so rows without a
                // usercode together add one. An aggregate without GROUP BY always yields exactly
                // one row, with 0 when nothing matches.
                sqlstring = @"select nvl(count(unique usercode||to_char(entrytime,'DD-MM-YYYY') ),0) as cnt_per_day 
                                                      from tnsdl_evkyc_request_log 
                                                      where trantype='VERIFYBANKACCOUNT' ";

                // Comparing formatted dates selects rows whose entrytime falls on the database
                // server's current calendar day.
                sqlstring = sqlstring + @"and to_char(entrytime,'DD-MM-YYYY')=to_char(sysdate,'DD-MM-YYYY') ";

                // The caller's text is appended verbatim after " and ", so it must be a complete
                // Oracle condition; the account and branch arguments are then ignored and no
                // parameters are bound.
                if (tlCalledfromccm && !string.IsNullOrWhiteSpace(tcMainstring))
                {
                    sqlstring = sqlstring + " and " + tcMainstring;
                }
                else
                {
                    // Otherwise the count is limited to this account and branch code, and
                    // lbBindaccount records that the two named parameters must be added.
                    sqlstring = sqlstring + " and accountnumber=:accountnumber";
                    sqlstring = sqlstring + " and ifsccode=:ifsccode";
                    lbBindaccount = true;
                }

                loLdcommon.moDataadapter = new OracleDataAdapter(sqlstring, loLdcommon.gcConn);

                if (lbBindaccount)
                {
                    loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("accountnumber", OracleDbType.Varchar2).Value = tcBankacnumber;
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("ifsccode", OracleDbType.Varchar2).Value = tcIFSCcode;
                }

                var loDatatable = new DataTable();
                var foundRows = loLdcommon.moDataadapter.Fill(loDatatable);

                // Because the query is an aggregate, this message always reads "No of Rows fetched
                // - 1" on success; the count itself is in cnt_per_day.
                loLdcommon.gcErrormessage = "No of Rows fetched - " + Convert.ToString(loDatatable.Rows.Count);

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                sqlstring = null;

                return loDatatable;
            }
            catch (Exception oLdEx)
            {
                int lnLinenumber = 0;

                if (Regex.IsMatch(oLdEx.StackTrace, @"\.cs:"))
                {
                    if (Regex.Match(oLdEx.StackTrace, @"\.cs:").Index > 0)
                    {
                        // The same parse as in getbankresponce takes the first ":line N" when the
                        // trace has a ".cs:" path, and otherwise leaves 0.
                        lnLinenumber = Convert.ToInt32(Regex.Match(oLdEx.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                // No space separates "Unable to perform operation." from the exception text.
                loLdcommon.gcErrormessage = "Unable to perform operation." + oLdEx.Message + Environment.NewLine + "Method Name : " + System.Reflection.MethodBase.GetCurrentMethod().Name + Environment.NewLine + "Line No : " + lnLinenumber.ToString(); ;

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, oLdEx.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, sqlstring);

                return null;
            }
            finally
            {
                if ((loLdcommon.moDataadapter != null))
                {
                    loLdcommon.moDataadapter.Dispose();
                }

                loLdcommon.moDataadapter = null;

                // gcConn is disposed and set to null on every exit from the try, including the
                // successful return.
                if ((loLdcommon.gcConn != null))
                {
                    loLdcommon.gcConn.Dispose();
                }

                loLdcommon.gcConn = null;
            }
        }
    }
}
