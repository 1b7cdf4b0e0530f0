/*
 * Requests a DigiLocker KYC link for a PAN or UID by posting a JSON request to a configured
 * endpoint with Basic authentication, then records the outcome in Oracle. The method first checks
 * the open connection, the process bitness and the identifier. It then reads endpoint, credentials
 * and redirect URL through getDigiodetails. After the HTTP call, a response containing "success"
 * fills the one-row output table, and a non-blank success value inserts a row into AITDIGILOCKER
 * in a transaction. Results and errors flow back through the return value and
 * loLdcommon.gcErrormessage.
 */
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using BLL;
using clientlevel;

namespace NewEkyc
{
    public partial class EkycData : BllDisposable
    {
        #region "getDigilockerKYCrequest"
        /// <summary>
        /// Returns the "success" value from the response, with tblKyc holding that value and the
        /// "url" column. It returns null, with gcErrormessage set, when a precondition,
        /// configuration read, error response or exception stops it. An empty string can also come
        /// back, either when the response lacks "success" or when a WebException carries no JSON
        /// "message"; in both cases tblKyc has no columns. Every return from inside the try block
        /// passes through the finally block, which disposes loLdcommon.gcConn and sets it to null,
        /// so callers must open a fresh connection before reusing loLdcommon.
        /// </summary>
        public string getDigilockerKYCrequest(Cliole loLdcommon, string tcIdentifier, string tcFormcode, out DataTable tblKyc)
        {
            // The caller must pass an already open connection; this method never opens one.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage; tblKyc = null;
                return null;
            }

            // On a 64-bit OS only a 64-bit process may continue; a 32-bit process is rejected and
            // the connection is closed.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage; if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    tblKyc = null;
                    return null;
                }
            }
            tblKyc = new DataTable();

            string lcSqlcmd = String.Empty;
            string lcResult = string.Empty;
            string lcJsoncall = string.Empty;
            string lcpostdata = string.Empty;
            string lcpostmessage = string.Empty;
            OracleCommand loCmd = loLdcommon.gcConn.CreateCommand();
            OracleTransaction loDataTrans = null;
            // An all-digit identifier must be exactly 10 characters, so "123456789012" (12 digits)
            // is rejected, and an empty string is rejected too because All returns true for it and
            // its length is 0. A non-numeric identifier is rejected only when it begins with
            // "UKOWN"; "ABCDE1234F" passes.
            if (((tcIdentifier.All(char.IsDigit)) && (tcIdentifier.Length != 10)) || ((!tcIdentifier.All(char.IsDigit)) && (tcIdentifier.IndexOf("UKOWN") == 0)))
            {
                // This return happens before the try block, so the connection is closed here but
                // not disposed by the finally block.
                loLdcommon.gcErrormessage = "Please check the input pan number / UID " + tcIdentifier.Trim(); if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                tblKyc?.Dispose();
                tblKyc = null;
                loDataTrans?.Dispose();
                loDataTrans = null;
                loCmd?.Parameters?.Clear();
                loCmd?.Dispose();
                loCmd = null;
                return null;
            }
            try
            {
                DataTable digiodetails = new DataTable();
                string lcretuurl = string.Empty;
                string lcdigiouser = string.Empty;
                string lcdigiopwd = string.Empty;

                // getDigiodetails reports its status through gcErrormessage, which must start with
                // "OK" for the configuration row to be used; only the first row is read.
                digiodetails = new EKyc.EkycData().getDigiodetails(loLdcommon, false, false);
                if (loLdcommon.gcErrormessage.Substring(0, 2) == "OK")
                {
                    if (digiodetails.Rows.Count > 0)
                    {
                        lcpostmessage = Convert.ToString(digiodetails.Rows[0]["DIGIOURL"]);
                        lcdigiouser = Convert.ToString(digiodetails.Rows[0]["DIGIOUSER"]);
                        lcdigiopwd = Convert.ToString(digiodetails.Rows[0]["DIGIOPWD"]);
                        lcretuurl = Convert.ToString(digiodetails.Rows[0]["DIGIOKEY"]);
                    }
                    else
                    {
                        loLdcommon.gcErrormessage = "Please check the DIGILOCKER Details - Call DBA to Configure for proceeding further"; if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                        tblKyc?.Dispose();
                        digiodetails?.Dispose();
                        tblKyc = null;
                        digiodetails = null;
                        loDataTrans?.Dispose();
                        loDataTrans = null;
                        loCmd?.Parameters?.Clear();
                        loCmd?.Dispose();
                        loCmd = null;
                        return null;

                    }
                }
                else
                {
                    // gcErrormessage is left as getDigiodetails set it, so the caller sees that
                    // call's message.
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    tblKyc?.Dispose();
                    digiodetails?.Dispose();
                    tblKyc = null;
                    digiodetails = null;
                    loDataTrans?.Dispose();
                    loDataTrans = null;
                    loCmd?.Parameters?.Clear();
                    loCmd?.Dispose();
                    loCmd = null;
                    return null;
                }
                // lcretuurl comes from the DIGIOKEY column and is sent as redirect_url, so a blank
                // value stops the request before any network call.
                if (string.IsNullOrEmpty(lcretuurl))
                {
                    loLdcommon.gcErrormessage = "Please check the return URl for DIGILOCKER Configuration"; if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    tblKyc?.Dispose();
                    digiodetails?.Dispose();
                    tblKyc = null;
                    digiodetails = null;
                    loDataTrans?.Dispose();
                    loDataTrans = null;
                    loCmd?.Parameters?.Clear();
                    loCmd?.Dispose();
                    loCmd = null;
                    return null;
                }

                // Builds the Basic authorization value as Base64 of "user:password" in UTF-8.
                var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(lcdigiouser + ":" + lcdigiopwd);
                var authorisation = Convert.ToBase64String(plainTextBytes);
                // The JSON body is built by concatenation with no escaping, so tcIdentifier,
                // tcFormcode and the redirect URL are inserted exactly as given. The link request
                // expires after 1 day and single sign-on is off.
                lcpostdata = "{\"id\":\"" + tcIdentifier + "\","
                                         + "\"form_code\":\"" + tcFormcode + "\","
                                         + "\"redirect_url\":\"" + lcretuurl + "\","
                                         + "\"consent\":true,"
                                         + "\"days_to_expire\": 1,"
                                         + "\"request_explanation\":\"getting details as the subscriber has signed up to process the request\","
                                         + "\"single_signon\": false}";
                byte[] data = Encoding.UTF8.GetBytes(lcpostdata);
                // These ServicePointManager settings are process-wide and affect every later
                // HttpWebRequest in the process. The certificate callback accepts a server
                // certificate only when there are no SSL policy errors.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13; ServicePointManager.ServerCertificateValidationCallback = delegate (object s, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors) { return sslPolicyErrors == SslPolicyErrors.None; };

                HttpWebRequest request = WebRequest.Create(lcpostmessage) as HttpWebRequest;
                request.ContentType = "application/json";
                request.Headers.Add("Authorization", "Basic " + authorisation);
                request.Method = "POST";
                request.Accept = "application/json";
                // The body is written and the request stream closed before GetResponse; a
                // non-success HTTP status raises a WebException, which the inner catch handles.
                Stream stream = request.GetRequestStream();
                stream.Write(data, 0, data.Length);
                stream.Close();
                request.KeepAlive = true;
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                StreamReader srd = new StreamReader(response.GetResponseStream(), Encoding.UTF8);

                string srd_read = "";
                DataTable tblErr = new DataTable();
                try
                {
                    srd_read = srd.ReadToEnd();
                    // The raw response body is written to the log on every successful read, before
                    // any parsing.
                    loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Reading digilocker response", loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, srd_read);
                    // A plain substring test decides the branch, so any body containing the text
                    // "success" is parsed. If it lacks the "results" key, or the values are not
                    // strings, the exception goes to the outer catch.
                    if (srd_read.Contains("success"))
                    {
                        // JavaScriptSerializer yields nested dictionaries, so results is indexed
                        // by key; MaxJsonLength is raised to int.MaxValue so large responses do
                        // not fail on length.
                        dynamic stuff = new System.Web.Script.Serialization.JavaScriptSerializer { MaxJsonLength = int.MaxValue }.DeserializeObject(srd_read);
                        dynamic results = stuff["results"];
                        lcResult = results["success"];
                        lcJsoncall = results["url"];
                        // tblKyc gets its two columns only on this path; other paths leave it as
                        // an empty table or null.
                        tblKyc.Columns.Add("success");
                        tblKyc.Columns.Add("url");
                        DataRow newRow = tblKyc.NewRow();
                        newRow["success"] = lcResult;
                        newRow["url"] = lcJsoncall;
                        tblKyc.Rows.Add(newRow);
                        tblKyc.AcceptChanges();

                        // The database row is written only when the success value is not blank;
                        // otherwise the caller gets the message below even though tblKyc already
                        // holds the row.
                        if (!string.IsNullOrWhiteSpace(lcResult))
                        {
                            List<string> textlist = new List<string>();
                            List<string> textpan = new List<string>();
                            List<string> textlistpan = new List<string>();
                            // The form code is right-padded to 10 characters; the SQL applies
                            // UPPER(TRIM()) before DECODE, so the padding does not affect the
                            // match.
                            textlist.Add(tcFormcode.PadRight(10, ' '));
                            textpan.Add(tcIdentifier);
                            textlistpan.Add(lcResult);

                            loCmd.CommandType = CommandType.Text;
                            // The insert runs in its own transaction; if ExecuteNonQuery throws,
                            // the outer catch rolls it back.
                            loDataTrans = loLdcommon.gcConn.BeginTransaction();
                            loCmd.Transaction = loDataTrans;
                            lcSqlcmd = " INSERT into AITDIGILOCKER(PANNO,FORM_CODE,LIELEDGER,UNQID,DOCUMENTNO,SOURCEFROM,DATARECIEVED,SUCCESS)";
                            // PANNO is taken from the first active PAN document row for the ledger
                            // and party, preferring the highest DEFAULTDOC. FORM_CODE is mapped by
                            // DECODE, so '13', '14' and '15' become 7, 8 and 9 and anything else
                            // becomes 0.
                            lcSqlcmd = lcSqlcmd + " VALUES ((SELECT LTRIM(RTRIM(DELCHA)) FROM AIT WHERE IS_ACTIVE=1 AND DELDOC IN ('PAN','PAN/GIR CARD') AND LIELEDGER=:04lielegder AND LIEPARTY=:05liepatyno ORDER BY DEFAULTDOC DESC FETCH FIRST 1 ROWS ONLY),";
                            lcSqlcmd = lcSqlcmd + " DECODE(UPPER(TRIM(:03Formcode03)),'13',7,'14',8,'15',9,0), :04lielegder, :05liepatyno, :06refuid06, 'Portal', SYSTIMESTAMP,:07Success)";
                            loCmd.CommandText = lcSqlcmd;
                            loCmd.CommandType = CommandType.Text;
                            // BindByName makes parameters match by their names in the SQL rather
                            // than by position. ArrayBindCount of 1 matches the single element in
                            // each bound array.
                            loCmd.BindByName = true;
                            loCmd.ArrayBindCount = 1;
                            loCmd.Parameters.Clear();
                            loCmd.Parameters.Add("03Formcode03", textlist.ToArray());
                            OracleParameter param = loCmd.Parameters.Add("05liepatyno", textpan.ToArray());
                            loCmd.Parameters.Add("06refuid06", textlistpan.ToArray());

                            int par_out = loCmd.ExecuteNonQuery();
                            loDataTrans.Commit();
                        }
                        else
                        {
                            loLdcommon.gcErrormessage = "No data available for the pan entered";
                        }

                    }
                    else
                    {
                        loLdcommon.gcErrormessage = "No data available for the pan entered";
                    }

                }
                catch (WebException wex)
                {
                    // lcpostdata is overwritten with the exception text so the later log entry
                    // records the failure instead of the request body.
                    lcpostdata = wex.Message + Environment.NewLine + wex.InnerException?.ToString();
                    if (wex.Response != null)
                    {
                        StreamReader sr = new StreamReader(wex.Response.GetResponseStream());
                        srd_read = sr.ReadToEnd();
                        sr?.Close();
                        sr?.Dispose();

                        // An error body that converts to a table with a "message" column ends the
                        // call with null; any other error body falls through to the normal cleanup
                        // and returns the still empty lcResult.
                        tblErr = JsonStringToDataTable(srd_read, false);
                        if (tblErr != null)
                        {
                            if (tblErr.Rows.Count > 0)
                            {
                                if (tblErr.Columns.Contains("message") == true)
                                {
                                    loLdcommon.gcErrormessage = "No data available for the pan entered";
                                    loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, wex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcpostmessage + Environment.NewLine + lcpostdata);
                                    tblErr?.Dispose();
                                    tblErr = null;
                                    digiodetails?.Dispose();
                                    digiodetails = null;
                                    return null;
                                }
                            }
                        }
                        tblErr?.Dispose();
                        tblErr = null;
                    }
                }

                // Shared cleanup for the success path and for WebExceptions without a "message"
                // column; the connection is closed here and disposed again in finally.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loDataTrans?.Dispose();
                loDataTrans = null;
                loCmd?.Parameters?.Clear();
                loCmd?.Dispose();
                loCmd = null;
                stream?.Dispose();
                response?.Dispose();
                tblErr?.Dispose();
                digiodetails?.Dispose();
                tblErr = null;
                digiodetails = null;
                if (srd != null)
                {
                    srd.Close();
                }
                srd?.Dispose();
                srd = null;
                return lcResult;
            }
            catch (Exception ex)
            {
                // lnLinenumber stays 0 unless the stack trace mentions tcxml.cs, so the reported
                // line number is usually 0.
                int lnLinenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, "tcxml.cs"))
                {
                    if (Regex.Match(ex.StackTrace, "tcxml.cs").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf("tcxml.cs:line", 0) + 6));
                    }
                }
                loLdcommon.gcErrormessage = "Error accessed " + ex.Message + Environment.NewLine + "Subroutine Name : " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line Number : " + lnLinenumber.ToString();
                // Rollback is attempted only when a transaction was started and still reports a
                // connection.
                if (loDataTrans != null)
                {
                    if (loDataTrans.Connection != null)
                    {
                        loDataTrans.Rollback();
                    }
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // Two log entries are written: one with the SQL text (empty if no insert was
                // built) and one with the endpoint and request data.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlcmd);
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcpostmessage + Environment.NewLine + lcpostdata);

                return null;
            }
            finally
            {
                // Runs after every return inside try, including the error paths, so the caller's
                // data adapter and connection are always released and nulled once validation has
                // passed.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        #endregion
    }
}
