/*
 * Reads eKYC stamping settings from CLIENTLEVEL.CL_CONTROL_EKYC and uses them to send a document
 * for stamping. getEkycHelpdetails returns a firm's live control rows. getStampDocumentid looks up
 * one form code's service URL, auth key, phrase and stamp type, builds a JSON body by hand with
 * EscapeJsonText, POSTs it, and stores the returned request id in ekyc_log inside a transaction.
 * Both methods work on the caller's Cliole object: they need gcConn open on entry, report status
 * through gcErrormessage, and in their finally blocks dispose and null gcConn and moDataadapter,
 * so each call needs a freshly assigned connection.
 */
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace NewEkyc
{
    public partial class EkycData : BLL.BllDisposable
    {
        /// <summary>
        /// Returns the live eKYC control rows for firm lcFirmnumber, or null with the reason in
        /// gcErrormessage. On success gcErrormessage holds the row count, e.g. three rows give
        /// "Total No of Records = 3". tcOption, when non-empty, adds a control_group filter.
        /// </summary>
        public DataTable getEkycHelpdetails(clientlevel.Cliole loLdcommon, bool tlCalledfromccm = false, string tcOption = "", String lcFirmnumber = "" )
        {
            string strSql = string.Empty;

            try
            {
                // This return is inside the try, so the finally block still disposes gcConn and
                // sets it to null even though it was never opened here.
                if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                    return null;
                }

                // A 32-bit process on a 64-bit OS is rejected, unless tlCalledfromccm is set, in
                // which case the query runs anyway.
                if (System.Environment.Is64BitOperatingSystem == true)
                {
                    if (System.Environment.Is64BitProcess == false)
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

                strSql = @"SELECT TABLEID, getstamppdfdoc.formcode ";
                strSql = strSql + @" ,getstamppdfdoc.SERVICEURL ";
                strSql = strSql + @" ,getstamppdfdoc.serviceauthkey ";
                strSql = strSql + @" ,getstamppdfdoc.servicephrase ";
                strSql = strSql + @" ,getstamppdfdoc.oAuthToken ";
                strSql = (strSql + @" ,getstamppdfdoc.stamptype from CLIENTLEVEL.CL_CONTROL_EKYC GETSTAMPPDFDOC WHERE GETSTAMPPDFDOC.FIRMNO = :firmno");

                // The control-group clause and its parameter (bound further down) are both added
                // only when tcOption is non-empty, so the placeholders and the bound parameters
                // stay in step.
                if (tcOption != string.Empty) {
                    strSql = strSql + " And control_group in (:controlgroup) Order By C.T_Index";
                }

                strSql = (strSql + @" AND APP_SOURCE_CODE IN (SELECT CODE FROM app_source where appname = 'ekycro') And status = 'live' Order By TABLEID ");
                
                loLdcommon.moDataadapter = new OracleDataAdapter(strSql, loLdcommon.gcConn);
                // BindByName makes Oracle match :firmno and :controlgroup by name rather than by
                // the order they are added.
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("firmno", lcFirmnumber);
                if (tcOption != string.Empty)
                {
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("controlgroup", tcOption);
                }
                DataTable dataValue1 = new DataTable();
                int lnLoop = loLdcommon.moDataadapter.Fill(dataValue1);

                // An empty result returns null rather than an empty table, so callers must test
                // for null, not for Rows.Count == 0.
                if (dataValue1.Rows.Count == 0)
                {
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loLdcommon.gcErrormessage = "No Data!!!";
                    (dataValue1)?.Dispose();
                    dataValue1 = null;
                    return null;
                }
                else {
                    loLdcommon.gcErrormessage = "Total No of Records = " + dataValue1.Rows.Count;
                }

                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                strSql = null;
                return dataValue1;
            }
            catch (Exception ex )
            {
                int lnLineNumber = 0;
                if (Regex.IsMatch(ex.StackTrace, @":line (\d+)$"))
                {
                    if (Regex.Match(ex.StackTrace, @":line (\d+)$").Index > 0)
                        lnLineNumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                }

                loLdcommon.gcErrormessage = "In Error!Kindly find the error below...." + Environment.NewLine + "Error= " + ex.Message + Environment.NewLine + "Module Function Name=" + System.Reflection.MethodBase.GetCurrentMethod().Name + ";Line#" + lnLineNumber;

                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // strSql is logged as context; it may be empty or partly built, depending on where
                // the exception was thrown.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, strSql);
                return null;
            }
            finally
            {
                // Runs on every path, success included: the adapter and the connection are
                // disposed and set to null, so the caller must assign a new gcConn before calling
                // any method here again.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// On success returns the xsrequestid from the stamping service and leaves gcErrormessage
        /// set to "1 ". If the response has no "responseData", it returns the error text itself. On
        /// other failures it returns null, so callers need gcErrormessage to tell an id from an
        /// error string.
        /// </summary>
        public string getStampDocumentid(clientlevel.Cliole loLdcommon, string tcFormcode, string tcFilename, string tcEmailID, string tcMobile, string tcFiledata, string tcClientname, bool tbCalledfromccm = false, string tcCoordinates = "")
        {
            string strSql = string.Empty;

            String lcServiceURL = string.Empty;
            String lcRequestBody = string.Empty;
            String lcServicephrase = string.Empty;
            String lcServiceauthkey = string.Empty;
            String lcStamptype = string.Empty;

            // The command is created before any check so that every early exit can dispose it; the
            // transaction is started only just before the insert.
            OracleCommand loCommand1 = loLdcommon.gcConn.CreateCommand();
            OracleTransaction loTrans = null;

            // This check sits before the try, so returning here skips the finally block and leaves
            // gcConn undisposed.
            if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            // Same 64-bit rule as getEkycHelpdetails, but the tbCalledfromccm flag is tested
            // first; the outcome is the same.
            if (!tbCalledfromccm)
            {
                if (System.Environment.Is64BitOperatingSystem == true)
                {
                    if (System.Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        (loTrans)?.Dispose();
                        loTrans = null;
                        (loCommand1)?.Parameters?.Clear();
                        (loCommand1)?.Dispose();
                        loCommand1 = null;
                        return null;
                    }
                }
            }

            try
            {

                // Both file name and file data must be non-empty. Each early return closes the
                // connection and disposes the command before returning null.
                if (string.IsNullOrEmpty(tcFilename))
                {
                    loLdcommon.gcErrormessage = "Filename is Empty";
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    (loTrans)?.Dispose();
                    loTrans = null;
                    (loCommand1)?.Parameters?.Clear();
                    (loCommand1)?.Dispose();
                    loCommand1 = null;
                    return null;
                } 
                if (string.IsNullOrEmpty(tcFiledata))
                {
                    loLdcommon.gcErrormessage = "tcFiledata Passed is Empty";
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    (loTrans)?.Dispose();
                    loTrans = null;
                    (loCommand1)?.Parameters?.Clear();
                    (loCommand1)?.Dispose();
                    loCommand1 = null;
                    return null;
                }

                lcServiceURL = string.Empty;
                lcStamptype = string.Empty;
                string lcPhrase = string.Empty;


                strSql = @"SELECT formcode ";
                strSql = strSql + @" ,getstamppdfdoc.formcode ";
                strSql = strSql + @" ,getstamppdfdoc.SERVICEURL ";
                strSql = strSql + @" ,getstamppdfdoc.serviceauthkey ";
                strSql = strSql + @" ,getstamppdfdoc.servicephrase ";
                strSql = strSql + @" ,getstamppdfdoc.oAuthToken ";
                // IN with a single bound value behaves as equality on tcFormcode. If several rows
                // match, they come back ordered by TABLEID and only the first is used.
                strSql = (strSql + @" ,getstamppdfdoc.stamptype from CLIENTLEVEL.CL_CONTROL_EKYC getstamppdfdoc  WHERE getstamppdfdoc.formcode IN (:formcode) AND APP_SOURCE_CODE IN (SELECT CODE FROM app_source where appname = 'ekycro') And status = 'live' Order By TABLEID ");

                loLdcommon.moDataadapter = new OracleDataAdapter(strSql, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("formcode", tcFormcode);
                DataTable dataValue1 = new DataTable();
                int lnLoop = loLdcommon.moDataadapter.Fill(dataValue1);
                // The lookup is used only when gcErrormessage already starts with "1 ", the same
                // marker this method writes at the end. A message shorter than two characters
                // makes Substring throw, which the catch reports. Otherwise the method returns
                // null and gcErrormessage is left as it was.
                if (loLdcommon.gcErrormessage.Substring(0, 2) == "1 ")
                {
                    if (dataValue1.Rows.Count > 0)
                    {
                        lcServiceURL = Convert.ToString(dataValue1.Rows[0]["SERVICEURL"]);
                        lcServiceauthkey = Convert.ToString(dataValue1.Rows[0]["serviceauthkey"]);
                        lcStamptype = Convert.ToString(dataValue1.Rows[0]["stamptype"]);
                        String lcoAuthToken = Convert.ToString(dataValue1.Rows[0]["oAuthToken"]);
                        String lcFormcode = Convert.ToString(dataValue1.Rows[0]["formcode"]);
                        lcPhrase = Convert.ToString(dataValue1.Rows[0]["servicephrase"]);
                    }
                    else
                    {
                        loLdcommon.gcErrormessage = "No Document found!";
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        (loTrans)?.Dispose();
                        loTrans = null;
                        (loCommand1)?.Parameters?.Clear();
                        (loCommand1)?.Dispose();
                        loCommand1 = null;
                        (dataValue1)?.Rows?.Clear();
                        (dataValue1)?.Dispose();
                        dataValue1 = null;
                        return null;
                    }
                }
                else
                {
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    (loTrans)?.Dispose();
                    loTrans = null;
                    (loCommand1)?.Parameters?.Clear();
                    (loCommand1)?.Dispose();
                    loCommand1 = null;
                    (dataValue1)?.Rows?.Clear();
                    (dataValue1)?.Dispose();
                    dataValue1 = null;
                    return null;
                }
                
                String lcReturn = string.Empty;
                String lcXSRequestID = string.Empty;
                String filename = Path.GetFileName(tcFilename);

                // The body is built by string concatenation:
                // {"data":{"ServicePhrase":…,"Document":{…},"Signers":[{…}]},"meta-data":{"scope":…}}.
                // Caller strings go through EscapeJsonText, but tcCoordinates is inserted raw, so
                // it must already be a valid JSON value.
                lcRequestBody = @"{";
                lcRequestBody = lcRequestBody + @"""data"": {""ServicePhrase"": """ + EscapeJsonText(lcPhrase) + @""",";
                lcRequestBody += @"""Document"": {";
                lcRequestBody = lcRequestBody + @"""FileName"": """ + EscapeJsonText(tcFilename) + @""",";
                lcRequestBody = lcRequestBody + @"""FileData"": """ + EscapeJsonText(tcFiledata) + @"""";
                lcRequestBody += @"},";
                lcRequestBody += @"""Signers"": [";
                lcRequestBody += @"{";
                lcRequestBody = lcRequestBody + @"""AuthorisedPersonEmail"": """ + EscapeJsonText(tcClientname) + @""",";
                lcRequestBody = lcRequestBody + @"""SingerEmails"": """ + EscapeJsonText(tcEmailID) + @""",";
                lcRequestBody = lcRequestBody + @"""SignerMobile"": """ + EscapeJsonText(tcMobile) + @"""";
                if (!string.IsNullOrEmpty(tcCoordinates))
                {
                    lcRequestBody += @",""signingCoordinates"" :";
                    lcRequestBody += tcCoordinates;
                    lcRequestBody += "";
                }
                lcRequestBody += @"}";
                lcRequestBody += @"]},";
                lcRequestBody = lcRequestBody + @"""meta-data"": {""scope"": """ + EscapeJsonText(lcStamptype) + @"""";
                lcRequestBody += @"}}";

                // These are process-wide ServicePointManager settings, so they also affect every
                // later HttpWebRequest in the process. TLS 1.2 and 1.3 are allowed.
                System.Net.ServicePointManager.Expect100Continue = true;
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

                HttpWebRequest request2 = (HttpWebRequest)WebRequest.Create(lcServiceURL);
                request2.ContentType = "application/json";
                request2.Headers.Add("x-Signdesk-ClientID", lcServiceauthkey);
                request2.Method = "POST";
                request2.Accept = "application/json";

                // The UTF-8 body is written and the stream closed before GetResponse. A
                // non-success HTTP status makes GetResponse throw a WebException, which the catch
                // below handles.
                byte[] arrBytesRequest = Encoding.UTF8.GetBytes(lcRequestBody);
                System.IO.Stream streamReqbody = request2.GetRequestStream();
                streamReqbody.Write(arrBytesRequest, 0, arrBytesRequest.Length);
                streamReqbody.Close();

                request2.KeepAlive = true;
                HttpWebResponse response = (HttpWebResponse)request2.GetResponse();
                StreamReader rdr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                string data = rdr.ReadToEnd();

                // Convert Json To DataTable
                DataTable dataValue = JsonStringToDataTable(data, false);

                // This is a plain substring test on the raw response. If "responseData" is present
                // but parsing yields no rows, lcReturn stays empty and the insert is skipped. A
                // missing xsrequestid column throws and ends in the catch.
                if (data.Contains("responseData"))
                {
                    if (dataValue.Rows.Count > 0)
                    {
                        lcReturn = Convert.ToString(dataValue.Rows[0]["responseData"]);
                        // All double quotes are removed from the stored response value, not just
                        // the surrounding ones.
                        lcReturn = lcReturn.Replace(@"""", "");
                        lcXSRequestID = Convert.ToString(dataValue.Rows[0]["xsrequestid"]);
                    }
                }
                else
                {
                    // This branch returns the message text instead of null. It does not close the
                    // connection, but the finally block still disposes it.
                    loLdcommon.gcErrormessage = "Error in Stamp Document Response!";

                    (loTrans)?.Dispose();
                    loTrans = null;

                    (loCommand1)?.Parameters?.Clear();
                    (loCommand1)?.Dispose();
                    loCommand1 = null;

                    (dataValue)?.Rows?.Clear();
                    (dataValue)?.Dispose();
                    dataValue = null;

                    (dataValue1)?.Rows?.Clear();
                    (dataValue1)?.Dispose();
                    dataValue1 = null;

                    rdr?.Dispose();
                    streamReqbody?.Dispose();
                    response?.Dispose();

                    return loLdcommon.gcErrormessage;
                }



                if (!string.IsNullOrWhiteSpace(lcReturn))
                {
                    List<string> forms = new List<string>();
                    List<string> stampresponse = new List<string>();
                    List<string> xsrequestid = new List<string>();


                    // The form code is right-padded with spaces to 10 characters, e.g. "KYC1"
                    // becomes "KYC1" followed by six spaces.
                    forms.Add(tcFormcode.PadRight(10, ' '));
                    stampresponse.Add(lcReturn);
                    xsrequestid.Add(lcXSRequestID);


                    loCommand1.CommandType = CommandType.Text;
                    // The insert runs inside a transaction that is committed after
                    // ExecuteNonQuery. If anything throws after this point, the catch rolls it
                    // back.
                    loTrans = loLdcommon.gcConn.BeginTransaction();
                    loCommand1.Transaction = loTrans;
                    strSql = @"insert into ekyc_log (kyc_form_code,A_VALUE,KYC_START_TIME,USER_NAME,PORTFOLIO_NO,ENTITY_CODE,";
                    strSql += @"KYC_END_TIME,stamp_response,BARCERT_FILENAME,xsrequestid,ekyc_status)";
                    strSql += @" VALUES (:forms, ";
                    strSql += @"NULL, ";
                    strSql += @"NULL, ";
                    strSql += @"NULL, NULL, NULL, ";
                    strSql += @"NULL, :stampresponse, ";
                    strSql += @"NULL, ";
                    strSql += @":xsrequestid, ";
                    strSql += @"'started') ";
                    strSql += @"ON CONFLICT(ekyc_status) UPDATE ";
                    strSql += @"SET stamp_response = :stampresponse, xsrequestid = :xsrequestid";


                    loCommand1.CommandText = strSql;
                    loCommand1.CommandType = CommandType.Text;
                    // BindByName is needed because :stampresponse and :xsrequestid each appear
                    // twice in the statement text.
                    loCommand1.BindByName = true;

                    // Array binding with a count of 1 binds each parameter to a one-element array,
                    // so the statement executes once.
                    loCommand1.ArrayBindCount = 1;
                    loCommand1.Parameters.Clear();

                    loCommand1.Parameters.Add("forms", forms.ToArray());
                    OracleParameter registrationresponse = loCommand1.Parameters.Add("stampresponse", stampresponse.ToArray());
                    OracleParameter xsrequestidData = loCommand1.Parameters.Add("xsrequestid", xsrequestid.ToArray());

                    int lnNoOfRows = loCommand1.ExecuteNonQuery();

                    loTrans.Commit();
                }
                else
                {
                    loLdcommon.gcErrormessage = "Document id not found.";
                }

                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // gcErrormessage is overwritten with "1 " on every path that reaches here,
                // including the one that just set "Document id not found.".
                loLdcommon.gcErrormessage = "1 ";

                (loTrans)?.Dispose();
                loTrans = null;

                (loCommand1)?.Parameters?.Clear();
                (loCommand1)?.Dispose();
                loCommand1 = null;

                (dataValue)?.Rows?.Clear();
                (dataValue)?.Dispose();
                dataValue = null;

                (dataValue1)?.Rows?.Clear();
                (dataValue1)?.Dispose();
                dataValue1 = null;

                rdr?.Dispose();
                streamReqbody?.Dispose();
                response?.Dispose();

                // This may be an empty string if the service returned no xsrequestid value.
                return lcXSRequestID;
            }

            catch (Exception ex5)
            {
                int lnLineNumber = 0;
                if (Regex.IsMatch(ex5.StackTrace, @":line (\d+)$"))
                {
                    if (Regex.Match(ex5.StackTrace, @":line (\d+)$").Index > 0)
                        lnLineNumber = Convert.ToInt32(Regex.Match(ex5.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                }

                loLdcommon.gcErrormessage = "In Error!Kindly find the error below...." + Environment.NewLine + "Error= " + ex5.Message + Environment.NewLine + "Module Function Name=" + System.Reflection.MethodBase.GetCurrentMethod().Name + ";Line#" + lnLineNumber;

                (loTrans)?.Rollback();

                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // Logs the service URL and lcServicephrase for context, alongside the formatted
                // message and the firm number.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex5.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcServiceURL + Environment.NewLine + lcServicephrase);
                return null;
            }
            finally
            {
                // As in getEkycHelpdetails, the connection is disposed and set to null on every
                // path that entered the try.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        private static string EscapeJsonText(string value)
        {
            if (value == null) return string.Empty;
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    default:
                        if (c < 0x20) sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }
    }
}
