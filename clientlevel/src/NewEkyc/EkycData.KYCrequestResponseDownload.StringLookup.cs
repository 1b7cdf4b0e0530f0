/*
 * Calls a remote KYC service over HTTP for one request id, through four methods: one regenerates a
 * token, one fetches the response, one posts a manager's action and one downloads a document to
 * disk. Each method first needs gcConn open and, on a 64-bit OS, a 64-bit process. It then takes a
 * base URL, client id and secret from the first row returned by getDigiodetails and sends the id
 * and secret as HTTP Basic credentials. JSON replies become tables through JsonStringToDataTable.
 * Each failure sets gcErrormessage, closes gcConn if it is open and returns null, and on success
 * gcConn is left open and is never disposed here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Text;
using System.Text.RegularExpressions;
using EncodedStrings;

namespace NewEkyc
{
    public partial class EkycData : BLL.BllDisposable
    {
        /// <summary>
        /// Posts a regenerate action for one request id to the baseurl column and returns
        /// access_token from the first parsed row. It returns an empty string when the reply parses
        /// to no rows and null on any failure, so callers must tell those two apart.
        /// </summary>
        public string getRegenerateToken(clientlevel.Cliole loLdcommon, string tcIdentifier, string tcKycrequestID)
        {
            string responseString = string.Empty;
            // Nothing has been opened yet, so this return only sets the code and leaves the
            // connection as it is.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "SP2-01N";
                return null;
            }
            // A 32-bit process on a 64-bit OS is refused and the connection is closed. On a 32-bit
            // OS this check always passes.
            if (Environment.Is64BitOperatingSystem == true)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loLdcommon.gcErrormessage = "SP2-01O";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }
            try
            {
                DataTable loDigio = new DataTable();
                string lcBaseUrl = string.Empty;
                string lcClientId = string.Empty;
                string lcClientSecret = string.Empty;
                // getDigiodetails reports its outcome through gcErrormessage, and only a message
                // starting with "SP" goes on. A null message or one shorter than two characters
                // makes Substring throw, which lands in the catch. On any other prefix that
                // message is left unchanged for the caller.
                loDigio = new Ekyc.EkycData().getDigiodetails(loLdcommon, false, false);
                if (loLdcommon.gcErrormessage.Substring(0, 2) == "SP")
                {
                    if (loDigio.Rows.Count > 0)
                    {
                        // Only the first row is read. This method uses the baseurl column, while
                        // the other three methods read baseurl_gettoken.
                        lcBaseUrl = Convert.ToString(loDigio.Rows[0]["baseurl"]);
                        lcClientId = Convert.ToString(loDigio.Rows[0]["client_id"]);
                        lcClientSecret = Convert.ToString(loDigio.Rows[0]["client_secrate"]);
                    }
                    else
                    {
                        loLdcommon.gcErrormessage = "SP2-01P";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        loDigio?.Dispose();
                        loDigio = null;
                        return null;
                    }
                }
                else
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loDigio?.Dispose();
                    loDigio = null;
                    return null;
                }
                string lcTransid = string.Empty;
                // Basic credentials are the base64 of "id:secret" in UTF-8. For id "abc" and
                // secret "xyz" the header value becomes "Basic YWJjOnh5eg==".
                var authbase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(lcClientId + ":" + lcClientSecret));
                // The request id goes into the form body without URL encoding, so an id containing
                // '&', '=' or '+' would change the fields the server reads.
                lcTransid = @"kyc_request_id=" + tcKycrequestID + "&action=regenerate";
                var requestdetail = Encoding.UTF8.GetBytes(lcTransid);
                // These ServicePointManager settings are process-wide. They apply to every later
                // HttpWebRequest in the application domain, not only to this call.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                // The callback accepts a server certificate only when the TLS handshake reported
                // no policy errors.
                ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(lcBaseUrl);
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Headers.Add("Authorization", "Basic " + authbase64.ToString());

                httpWebRequest.Method = "POST";
                httpWebRequest.Accept = "application/json";

                // The body is written and the stream closed before GetResponse, because the
                // request is only sent once the body is complete.
                var requestStream = httpWebRequest.GetRequestStream();
                requestStream.Write(requestdetail, 0, requestdetail.Length);
                requestStream.Close();
                httpWebRequest.KeepAlive = true;
                // HttpWebRequest throws WebException for error status codes. Such a reply
                // therefore reaches the catch and yields null instead of being parsed.
                var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                var responseStream = new StreamReader(httpResponse.GetResponseStream(), Encoding.UTF8);
                var responseString2 = responseStream.ReadToEnd().ToString();
                DataTable dscert = JsonStringToDataTable(responseString2, false);
                if (dscert.Rows.Count > 0)
                {
                    responseString = Convert.ToString(dscert.Rows[0]["access_token"]);
                }
                // On success gcConn is left open, unlike every failure path, so the caller still
                // owns it and must close it.
                loDigio?.Rows?.Clear();
                loDigio?.Dispose();
                loDigio = null;
                dscert?.Rows?.Clear();
                dscert?.Dispose();
                dscert = null;
                responseStream?.Close();

                responseStream?.Dispose();

                httpResponse?.Dispose();

                requestStream?.Dispose();
                requestStream = null;
                return responseString;
            }
            catch (Exception ex)
            {
                var lnLinenumber = default(int);
                if ((Regex.IsMatch(ex.StackTrace, @"(\w+(.cs):line \d+)+")))
                {
                    if (Regex.Match(ex.StackTrace, @"(\w+(.cs):line \d+)+").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @"cs:line (\d+)").Groups[1].Value);
                    }
                }

                // The stored message joins the error code, ex.Message, this method's name and the
                // extracted line number, so the caller can see where the failure came from.
                loLdcommon.gcErrormessage = "SP2-01Q" + ex.Message + Environment.NewLine + "SP2-05W" + System.Reflection.MethodBase.GetCurrentMethod().Name + "SP2-05X" + lnLinenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // Logs the method name, stack trace, composed message and firm number, along with
                // a fixed context string from StringLookup.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
                return null;
            }
        }
        /// <summary>
        /// Fetches the stored response for one request id and returns the table parsed from the
        /// reply. The second argument to getDigiodetails is true only when gcFirmnumber is null,
        /// empty or whitespace.
        /// </summary>
        public DataTable getKYCrequestresponse(clientlevel.Cliole loLdcommon, string tcIdentifier, string tcKycrequestID)
        {
            string lcHeader = string.Empty;
            string lcBaseUrl = string.Empty;
            string authbase64 = string.Empty;
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "SP2-01N";
                return null;
            }
            if (Environment.Is64BitOperatingSystem == true)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loLdcommon.gcErrormessage = "SP2-01O";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }
            try
            {
                DataTable loDigio = new DataTable();
                string lcClientId = string.Empty;
                string lcClientSecret = string.Empty;
                loDigio = new Ekyc.EkycData().getDigiodetails(loLdcommon, string.IsNullOrWhiteSpace(loLdcommon.gcFirmnumber) ? true : false, false);
                if (loLdcommon.gcErrormessage.Substring(0, 2) == "SP")
                {
                    if (loDigio.Rows.Count > 0)
                    {
                        // The URL comes from baseurl_gettoken. An empty value is rejected below
                        // with its own code, before any request is built.
                        lcBaseUrl = Convert.ToString(loDigio.Rows[0]["baseurl_gettoken"]);
                        lcClientId = Convert.ToString(loDigio.Rows[0]["client_id"]);
                        lcClientSecret = Convert.ToString(loDigio.Rows[0]["client_secrate"]);
                    }
                    else
                    {
                        loLdcommon.gcErrormessage = "SP2-01P";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        loDigio?.Dispose();
                        loDigio = null;
                        return null;
                    }
                }
                else
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loDigio?.Dispose();
                    loDigio = null;
                    return null;
                }
                if (string.IsNullOrEmpty(lcBaseUrl))
                {
                    loLdcommon.gcErrormessage = "SP2-01R";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loDigio?.Dispose();
                    loDigio = null;
                    return null;
                }
                // No separator is inserted between the base and the id, so the stored base must
                // end with '/'. For example, "B/" and id "K1" give "B/K1/response/".
                lcBaseUrl = lcBaseUrl + tcKycrequestID + @"/response/";
                authbase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(lcClientId + ":" + lcClientSecret));
                var requestdetail = Encoding.UTF8.GetBytes(lcHeader);
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
                // No request stream is opened, so this POST carries no body, only the Basic
                // header.
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(lcBaseUrl);
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Headers.Add("Authorization", "Basic " + authbase64.ToString());

                httpWebRequest.Method = "POST";
                httpWebRequest.Accept = "application/json";

                httpWebRequest.KeepAlive = true;
                var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                var responseStream = new StreamReader(httpResponse.GetResponseStream(), Encoding.UTF8);
                var responseString = responseStream.ReadToEnd().ToString();
                // The parsed table is returned as is; whether it holds any rows depends on the
                // reply.
                DataTable dt = JsonStringToDataTable(responseString, true);

                responseStream?.Dispose();

                httpResponse?.Dispose();

                loDigio?.Rows?.Clear();
                loDigio?.Dispose();
                loDigio = null;
                return dt;
            }
            catch (Exception ex)
            {
                var lnLinenumber = default(int);
                if ((Regex.IsMatch(ex.StackTrace, @"(\w+(.cs):line \d+)+")))
                {
                    if (Regex.Match(ex.StackTrace, @"(\w+(.cs):line \d+)+").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @"cs:line (\d+)").Groups[1].Value);
                    }
                }

                loLdcommon.gcErrormessage = "SP2-01Q" + ex.Message + Environment.NewLine + "SP2-05W" + System.Reflection.MethodBase.GetCurrentMethod().Name + "SP2-05X" + lnLinenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The logged context is the URL as built so far, followed by a separator code and
                // lcHeader. It holds only the base value, or is empty, when the failure came
                // before the id was appended.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcBaseUrl + "SP2-007SP2-007" + lcHeader);
                return null;
            }
        }
        /// <summary>
        /// Posts an action for one request id to an update endpoint and returns the parsed reply.
        /// tcStatus is placed between single quotes without escaping, so it must not itself contain
        /// a quote.
        /// </summary>
        public DataTable getKYCrequestmanagerapproval(clientlevel.Cliole loLdcommon, string tcIdentifier, string tcKycrequestID, string tcStatus)
        {
            string lcHeader = string.Empty;
            string lcBaseUrl = string.Empty;
            string authbase64 = string.Empty;
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "SP2-01N";
                return null;
            }
            // Same rule as the nested checks in the other methods, written as one condition.
            if (Environment.Is64BitOperatingSystem == true && Environment.Is64BitProcess == false)
            {
                loLdcommon.gcErrormessage = "SP2-01O";
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return null;
            }
            try
            {
                DataTable loDigio = new DataTable();
                string lcClientId = string.Empty;
                string lcClientSecret = string.Empty;
                loDigio = new Ekyc.EkycData().getDigiodetails(loLdcommon, string.IsNullOrWhiteSpace(loLdcommon.gcFirmnumber) ? true : false, false);
                if (loLdcommon.gcErrormessage.Substring(0, 2) == "SP")
                {
                    if (loDigio.Rows.Count > 0)
                    {
                        lcBaseUrl = Convert.ToString(loDigio.Rows[0]["baseurl_gettoken"]);
                        lcClientId = Convert.ToString(loDigio.Rows[0]["client_id"]);
                        lcClientSecret = Convert.ToString(loDigio.Rows[0]["client_secrate"]);
                    }
                    else
                    {
                        loLdcommon.gcErrormessage = "SP2-01P";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        loDigio?.Dispose();
                        return null;
                    }
                }
                else
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loDigio?.Dispose();
                    return null;
                }
                if (string.IsNullOrEmpty(lcBaseUrl))
                {
                    loLdcommon.gcErrormessage = "SP2-01R";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loDigio?.Dispose();
                    return null;
                }
                // A fixed segment from StringLookup sits between the base URL and the id. The path
                // then ends in "/update/".
                lcBaseUrl = lcBaseUrl + StringLookup.GetString(103914) + tcKycrequestID + @"/update/";
                // The body is built by plain concatenation. For status "approve" it reads
                // {'action' : 'approve'}.
                lcHeader = @"{'action' : '" + tcStatus + @"'}";
                authbase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(lcClientId + ":" + lcClientSecret));
                var requestdetail = Encoding.UTF8.GetBytes(lcHeader);
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(lcBaseUrl);
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Headers.Add("Authorization", "Basic " + authbase64.ToString());
                httpWebRequest.Method = "POST";
                httpWebRequest.Accept = "application/json";
                httpWebRequest.KeepAlive = true;
                // The using block closes the request stream before GetResponse, so the whole body
                // has been sent by the time the reply is read.
                using (var requestStream = httpWebRequest.GetRequestStream())
                {
                    requestStream.Write(requestdetail, 0, requestdetail.Length);
                }
                var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                var responseStream = new StreamReader(httpResponse.GetResponseStream(), Encoding.UTF8);
                string responseString = responseStream.ReadToEnd().ToString();
                // As in the response fetch, the parsed table goes back to the caller, and on
                // success gcConn stays open.
                DataTable dt = JsonStringToDataTable(responseString, true);

                responseStream?.Dispose();
                httpResponse?.Dispose();

                loDigio?.Rows?.Clear();
                loDigio?.Dispose();
                loDigio = null;
                return dt;
            }
            catch (Exception ex)
            {
                var lnLinenumber = default(int);
                if ((Regex.IsMatch(ex.StackTrace, @"(\w+(.cs):line \d+)+")))
                {
                    if (Regex.Match(ex.StackTrace, @"(\w+(.cs):line \d+)+").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @"cs:line (\d+)").Groups[1].Value);
                    }
                }

                loLdcommon.gcErrormessage = "SP2-01Q" + ex.Message + Environment.NewLine + "SP2-05W" + System.Reflection.MethodBase.GetCurrentMethod().Name + "SP2-05X" + lnLinenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
                return null;
            }
        }
        /// <summary>
        /// Downloads the document for one request reference and writes it under tcFilepath. It
        /// returns the saved file name, starting with "/", rather than the full path, or null on
        /// any failure.
        /// </summary>
        public string getKYCrequestdownload(clientlevel.Cliole loLdcommon, string tcIdentifier, string tcKycrequestrefid, string tcFilepath)
        {
            string lcHeader = string.Empty;
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "SP2-01N";
                return null;
            }
            if (Environment.Is64BitOperatingSystem == true)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loLdcommon.gcErrormessage = "SP2-01O";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }
            try
            {
                DataTable loDigio = new DataTable();
                string lcBaseUrl = string.Empty;
                string lcClientId = string.Empty;
                string lcClientSecret = string.Empty;
                string lcUrl = string.Empty;
                // The name carries the local time down to the minute, with hh on a 12-hour clock.
                // Calls in the same minute, or at 02:05 and 14:05 on the same day, get the same
                // name, and WriteAllBytes then replaces the earlier file.
                lcUrl = "/" + $@"New_agreement_{DateTime.Now:yyyyMMddhhmm}.pdf";
                Ekyc.EkycData ekycdata = new Ekyc.EkycData();
                loDigio = ekycdata.getDigiodetails(loLdcommon, string.IsNullOrWhiteSpace(loLdcommon.gcFirmnumber), false);
                if (loLdcommon.gcErrormessage.Substring(0, 2) == "SP")
                {
                    if (loDigio.Rows.Count > 0)
                    {
                        lcBaseUrl = Convert.ToString(loDigio.Rows[0]["baseurl_gettoken"]);
                        lcClientId = Convert.ToString(loDigio.Rows[0]["client_id"]);
                        lcClientSecret = Convert.ToString(loDigio.Rows[0]["client_secrate"]);

                    }
                    else
                    {
                        loLdcommon.gcErrormessage = "SP2-01P";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        loDigio?.Dispose();
                        loDigio = null;
                        return null;
                    }
                }
                else
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loDigio?.Dispose();
                    loDigio = null;
                    return null;
                }
                if (string.IsNullOrEmpty(lcBaseUrl))
                {
                    loLdcommon.gcErrormessage = "SP2-01R";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loDigio?.Dispose();
                    loDigio = null;
                    return null;
                }
                // Unlike the response fetch, this method adds the '/' itself. The stored base
                // should therefore not end with one.
                lcBaseUrl = lcBaseUrl + "/" + tcKycrequestrefid;
                lcHeader = "";
                var authbase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(lcClientId + ":" + lcClientSecret));
                var requestdetail = Encoding.UTF8.GetBytes(lcHeader);
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(lcBaseUrl);
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Headers.Add("Authorization", "Basic " + authbase64.ToString());
                // A GET with an empty lcHeader, so no body is written, only the Basic header.
                httpWebRequest.Method = "GET";
                httpWebRequest.Accept = "application/json";
                httpWebRequest.KeepAlive = true;
                var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                System.IO.MemoryStream ms = new MemoryStream();
                var httpResponse1 = (HttpWebResponse)httpWebRequest.GetResponse();
                // The whole reply body is buffered in memory before it is written, so file size is
                // bounded by available memory.
                httpResponse1.GetResponseStream().CopyTo(ms);
                byte[] data1 = ms.ToArray();
                // WriteAllBytes creates or overwrites the file. If the directory does not exist it
                // throws, and the catch returns null.
                System.IO.File.WriteAllBytes(tcFilepath + @"/" + lcUrl, data1);
                httpResponse1?.Dispose();
                ms?.Dispose();
                loDigio?.Rows?.Clear();
                loDigio?.Dispose();
                ms = null;
                loDigio = null;
                // The connection is left open here as well. The caller joins the returned name to
                // its own tcFilepath to reach the file.
                return lcUrl;
            }
            catch (Exception ex)
            {
                var lnLinenumber = default(int);
                if ((Regex.IsMatch(ex.StackTrace, @"(\w+(.cs):line \d+)+")))
                {
                    if (Regex.Match(ex.StackTrace, @"(\w+(.cs):line \d+)+").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @"cs:line (\d+)").Groups[1].Value);
                    }
                }

                loLdcommon.gcErrormessage = "SP2-01Q" + ex.Message + Environment.NewLine + "SP2-05W" + System.Reflection.MethodBase.GetCurrentMethod().Name + "SP2-05X" + lnLinenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
                return null;
            }
        }
    }
}
