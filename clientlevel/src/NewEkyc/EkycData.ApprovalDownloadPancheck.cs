/*
 * Three methods call a remote KYC service whose base URL and login come from the digio master row
 * loaded by getDigiodetails. Each one first requires loLdcommon.gcConn to be open and rejects a
 * 32-bit process on a 64-bit OS. It then reads the first master row, builds a Basic authorization
 * header, sends one HTTP request and returns either a DataTable parsed by JsonStringToDataTable or
 * the name of a saved file. On failure each writes the reason to loLdcommon.gcErrormessage, closes
 * the connection and returns null, so callers must check for null and read that message. The PAN
 * check also disposes and clears gcConn in its finally block, so the caller must set a new open
 * connection before calling any of these methods again.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
namespace NewEkyc
{
    using System;
    using System.Data;
    using System.IO;
    using System.Net;
    using System.Reflection;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Web.Script.Serialization;
    using System.Collections.Generic;
    using Oracle.ManagedDataAccess.Client;
    using BLL;
    using clientlevel;

    public partial class EkycData : BllDisposable
    {


        /// <summary>
        /// Posts a status update for one KYC request to the /status endpoint and returns the
        /// service's JSON reply as a DataTable, or null with gcErrormessage set.
        /// </summary>
        public DataTable getKYCrequestmanagerapproval(clientlevel.Cliole loLdcommon, string tcIdentifier, string tcKycrequestID, string tcStatus)
        {
            string lcUsername = string.Empty;
            string lcPassword = string.Empty;
            string lcurl = string.Empty;
            string lastr = string.Empty;
            string lcEncodedString = string.Empty;
            // The caller owns opening the connection; when it is not open the method returns at
            // once without touching it.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            // The process check only runs on a 64-bit OS, where a 32-bit process is refused; on a
            // 32-bit OS the check is skipped.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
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
                DataTable loMasters = new DataTable();
                string lcEncryptedpassword = string.Empty;
                string lcDecryptedpassword = string.Empty;
                string lcsecretkey = string.Empty;
                EKyc.EkycData loobj = new EKyc.EkycData();
                // The second argument is true only when gcFirmnumber is null, empty or whitespace.
                loMasters = loobj.getDigiodetails(loLdcommon, string.IsNullOrWhiteSpace(loLdcommon.gcFirmnumber), false);
                // Success is read from the message getDigiodetails leaves behind, which must begin
                // with "No". A null message or one shorter than two characters makes this line
                // throw, and the catch block then sets the error text and returns null.
                if (loLdcommon.gcErrormessage.Substring(0, 2) == "No")
                {
                    if (loMasters.Rows.Count > 0)
                    {
                        // Only the first master row is used; any further rows are ignored.
                        lcurl = Convert.ToString(loMasters.Rows[0]["DIGIO_URL"]);
                        lcUsername = Convert.ToString(loMasters.Rows[0]["DIGIO_USERNAME"]);
                        lcPassword = Convert.ToString(loMasters.Rows[0]["DIGIO_PASSWORD"]);
                    }
                    else
                    {
                        loLdcommon.gcErrormessage = "No Records found";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();                         
                        }
                        loMasters?.Dispose();
                        loMasters = null;
                        return null;
                    }
                }
                else
                {
                    // This branch keeps whatever message getDigiodetails wrote, so the caller sees
                    // that text instead of a new one.
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();                      
                    }
                    loMasters?.Dispose();
                    loMasters = null;
                    return null;
                }

                if (string.IsNullOrEmpty(lcurl))
                {
                    loLdcommon.gcErrormessage = "Url is empty in digio masters please check";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loMasters?.Dispose();
                    loMasters = null;
                    return null;
                }

                // The request id is appended as given, without URL encoding. For example, base U
                // and id R become U/status?kyc_request_id=R&type=verification.
                lcurl = lcurl + "/status?kyc_request_id=" + tcKycrequestID + "&type=verification";

                // Basic authorization is the base64 form of "username:password". For example, user
                // a and password b give "a:b", which encodes to YTpi.
                lcEncodedString = Convert.ToBase64String(Encoding.UTF8.GetBytes(lcUsername + ":" + lcPassword));

                // The body is the plain text "status=" followed by tcStatus, with no escaping of
                // the value.
                lastr = "status=" + tcStatus;

                byte[] data = Encoding.UTF8.GetBytes(lastr);

                // These ServicePointManager settings are process-wide, so they also apply to every
                // later request the process makes, not just this one.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(lcurl);
                request.ContentType = "application/json";
                request.Headers.Add("Authorization", "Basic " + lcEncodedString);
                request.Method = "POST";
                request.Accept = "application/json";
                request.KeepAlive = true;

                // The body must be written and the stream closed before GetResponse, which is the
                // call that sends the request.
                Stream stream = request.GetRequestStream();
                stream.Write(data, 0, data.Length);
                stream.Close();

                // For an error status code GetResponse throws a WebException, so a rejected call
                // ends in the catch block and returns null.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                string result = reader.ReadToEnd();
                DataTable dataTable = JsonStringToDataTable(result, true);
                reader?.Dispose();
                response?.Dispose();
                // On this success path gcConn is left open for the caller, unlike in the PAN
                // check.
                loMasters?.Rows?.Clear();
                loMasters?.Dispose();
                loMasters = null;
                return dataTable;

            }
            catch (Exception e)
            {
                int lnErrorLineNo = 0;
                if (Regex.IsMatch(e.StackTrace, @" :line \d+$"))
                {
                    if (Regex.Match(e.StackTrace, @" :line \d+$").Index > 0)
                    {
                        lnErrorLineNo = Convert.ToInt32(Regex.Match(e.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                // The message joins the exception text and the method name with the line number
                // found above, for example "..., Line No.: 0" when no number was found.
                loLdcommon.gcErrormessage = "Risk Logic Error Message : " + e.Message + System.Environment.NewLine
                    + "Method Name : " + MethodBase.GetCurrentMethod().Name + ", Line No.: " + lnErrorLineNo;
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The error log gets an empty string in the last argument because this method
                // builds no SQL.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return null;
            }


        }

        /// <summary>
        /// Downloads the document for one KYC request from the /download endpoint and saves it as a
        /// PDF under tcFilepath. It returns only the generated file name, not the full path, or
        /// null on failure.
        /// </summary>
        public string getKYCrequestdownload(clientlevel.Cliole loLdcommon, string tcIdentifier, string tcKycrequestrefid, string tcFilepath)
        {
            string lcUsername = string.Empty;
            string lcPassword = string.Empty;
            string lcurl = string.Empty;
            string lcEncodedString = string.Empty;
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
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
                DataTable loMasters = new DataTable();
                string lcEncryptedpassword = string.Empty;
                string lcDecryptedpassword = string.Empty;
                string lcsecretkey = string.Empty;
                // The prefix is joined to the timestamp with no separator in between.
                string lcFullpath = "KYCDOCUMENT";
                // The time uses HH, a 24-hour clock. For example, 14:07:09 is written as 140709.
                // A unique suffix keeps downloads in the same second apart.
                string lcdatetime = DateTime.Now.ToString("ddMMyyyyHHmmss") + "_" + Guid.NewGuid().ToString("N") + "_KYC.pdf";

                // The name is "KYCDOCUMENT", then 14 timestamp digits, "_", the 32 hex digits of
                // the Guid in "N" format, and "_KYC.pdf".
                lcFullpath = lcFullpath + lcdatetime + "";

                EKyc.EkycData loobj = new EKyc.EkycData();
                // The same credential lookup and the same "No"-prefix success test as the status
                // method apply here, with the same exits when the lookup fails.
                loMasters = loobj.getDigiodetails(loLdcommon, string.IsNullOrWhiteSpace(loLdcommon.gcFirmnumber), false);
                if (loLdcommon.gcErrormessage.Substring(0, 2) == "No")
                {
                    if (loMasters.Rows.Count > 0)
                    {
                        lcurl = Convert.ToString(loMasters.Rows[0]["DIGIO_URL"]);
                        lcUsername = Convert.ToString(loMasters.Rows[0]["DIGIO_USERNAME"]);
                        lcPassword = Convert.ToString(loMasters.Rows[0]["DIGIO_PASSWORD"]);
                    }
                    else
                    {
                        loLdcommon.gcErrormessage = "No Records found";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        loMasters?.Dispose();
                        loMasters = null;
                        return null;
                    }
                }
                else
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loMasters?.Dispose();
                    loMasters = null;
                    return null;
                }

                if (string.IsNullOrEmpty(lcurl))
                {
                    loLdcommon.gcErrormessage = "Url is empty in digio masters please check";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loMasters?.Dispose();
                    loMasters = null;
                    return null;
                }

                // As in the status call, the reference id is appended without URL encoding.
                lcurl = lcurl + "/download?kyc_request_id=" + tcKycrequestrefid;

                string lastr1 = string.Empty;

                lcEncodedString = Convert.ToBase64String(Encoding.UTF8.GetBytes(lcUsername + ":" + lcPassword));

                byte[] data1 = Encoding.UTF8.GetBytes(lastr1);

                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(lcurl);
                request.ContentType = "application/json";
                request.Headers.Add("Authorization", "Basic " + lcEncodedString);
                // A GET sends no body, so no request stream is opened here.
                request.Method = "GET";
                request.Accept = "application/json";
                request.KeepAlive = true;

                var response = (HttpWebResponse)request.GetResponse();
                HttpWebResponse response1 = (HttpWebResponse)request.GetResponse();
                MemoryStream ms1 = new MemoryStream();
                // The whole response body is buffered in memory and then written in one call.
                // File.WriteAllBytes replaces any existing file of that name, and a missing
                // directory throws into the catch block.
                response1.GetResponseStream().CopyTo(ms1);
                byte[] buffer = ms1.ToArray();
                // The folder and the name are joined with a backslash, so tcFilepath is expected
                // without a trailing separator.
                File.WriteAllBytes(tcFilepath + "\\" + lcFullpath, buffer);
                response1?.Dispose();
                ms1?.Dispose();
                loMasters?.Rows?.Clear();
                loMasters?.Dispose();
                ms1 = null;
                loMasters = null;
                // Callers must join tcFilepath with this name themselves to find the file.
                return lcFullpath;

            }
            catch (Exception e)
            {
                int lnErrorLineNo = 0;
                if (Regex.IsMatch(e.StackTrace, @" :line \d+$"))
                {
                    if (Regex.Match(e.StackTrace, @" :line \d+$").Index > 0)
                    {
                        lnErrorLineNo = Convert.ToInt32(Regex.Match(e.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                loLdcommon.gcErrormessage = "Risk Logic Error Message : " + e.Message + System.Environment.NewLine
                    + "Method Name : " + MethodBase.GetCurrentMethod().Name + ", Line No.: " + lnErrorLineNo;
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return null;
            }

        }

        /// <summary>
        /// Verifies a PAN against the client's name and date of birth by posting JSON to the master
        /// URL itself, with no path added. It returns the reply as a DataTable or null. When
        /// tlCalledfromccm is true, a 32-bit process is allowed through the process check.
        /// </summary>
        public DataTable getPancheckwithdigio(clientlevel.Cliole loLdcommon, string tcPannumber, string tcClientname, string tcDOB, bool tlCalledfromccm = false)
        {
            string lcSql = string.Empty;
            string lcEncodedString = string.Empty;

            // The two early returns before the try block skip the finally block, so in those cases
            // gcConn is not disposed.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess && !tlCalledfromccm)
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
                // The inputs are checked in the order PAN, name, DOB, and the first empty one
                // decides the message. Their formats are not checked, and the DOB goes to the
                // service as given.
                if (string.IsNullOrEmpty(tcPannumber))
                {
                    loLdcommon.gcErrormessage = "PAN number is required, please check.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }
                if (string.IsNullOrEmpty(tcClientname))
                {
                    loLdcommon.gcErrormessage = "Client name is required, please check.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }
                if (string.IsNullOrEmpty(tcDOB))
                {
                    loLdcommon.gcErrormessage = "DOB is required, please check.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }

                DataTable loMasters = new DataTable();
                string lcurl = string.Empty;
                string lcUsername = string.Empty;
                string lcPassword = string.Empty;
                // Unlike the other two methods, this lookup always passes true as the second
                // argument and does not test gcErrormessage; it relies on the row count instead.
                loMasters = new EKyc.EkycData().getDigiodetails(loLdcommon, true, false);

                // A null table and an empty table both lead to the "No records found" branch.
                if (loMasters != null && loMasters.Rows.Count > 0)
                {
                    lcurl = Convert.ToString(loMasters.Rows[0]["DIGIO_URL"]);
                    lcUsername = Convert.ToString(loMasters.Rows[0]["DIGIO_USERNAME"]);
                    lcPassword = Convert.ToString(loMasters.Rows[0]["DIGIO_PASSWORD"]);
                    // The URL, user name and password are each required; each one that is missing
                    // gets its own message.
                    if (string.IsNullOrEmpty(lcurl))
                    {
                        loLdcommon.gcErrormessage = "Url is empty in digio masters please check";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        loMasters.Dispose();
                        loMasters = null;
                        return null;
                    }
                    if (string.IsNullOrEmpty(lcUsername))
                    {
                        loLdcommon.gcErrormessage = "Username is empty in digio masters please check";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        loMasters.Dispose();
                        loMasters = null;
                        return null;
                    }

                    if (string.IsNullOrEmpty(lcPassword))
                    {
                        loLdcommon.gcErrormessage = "Password is empty in digio masters please check";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        loMasters.Dispose();
                        loMasters = null;
                        return null;
                    }

                }
                else
                {
                    loLdcommon.gcErrormessage = "No records found in digio master please check";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loMasters?.Dispose();
                    loMasters = null;
                    return null;
                }

                lcEncodedString = Convert.ToBase64String(Encoding.UTF8.GetBytes(lcUsername + ":" + lcPassword));

                JavaScriptSerializer loJsonSerializer = new JavaScriptSerializer();
                // Serialize quotes and escapes each value, so quotes or backslashes in the input
                // cannot break the JSON. For example, A"B is written as "A\"B". Consent is always
                // sent as "Y".
                string lastr = "{\n" +
                "\"id_no\":" + loJsonSerializer.Serialize(tcPannumber) + ",\n" +
                "\"name\":" + loJsonSerializer.Serialize(tcClientname) + ",\n" +
                "\"dob\":" + loJsonSerializer.Serialize(tcDOB) + ",\n" +
                "\"consent\":\"Y\"\n" +
                "}";

                byte[] data = Encoding.UTF8.GetBytes(lastr);

                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(lcurl);
                request.ContentType = "application/json";
                request.Headers.Add("Authorization", "Basic " + lcEncodedString);
                request.Method = "POST";
                request.Accept = "application/json";

                // As before, the body is written and the stream closed before GetResponse sends
                // the request.
                Stream stream = request.GetRequestStream();
                stream.Write(data, 0, data.Length);
                stream.Close();

                request.KeepAlive = true;

                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                string result = reader.ReadToEnd();
                // The second argument here is false, where the status method passes true.
                DataTable dataTable = JsonStringToDataTable(result, false);
                // This method closes the connection even on success, before the finally block
                // disposes it.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                response?.Dispose();
                reader?.Close();
                reader?.Dispose();
                stream?.Dispose();
                loMasters?.Rows?.Clear();
                loMasters?.Dispose();
                response = null;
                stream = null;
                loMasters = null;
                return dataTable;

            }


            catch (Exception e1)
            {
                // Line number extraction follows the same rule as in the other two catch blocks.
                int lnErrorLineNo = 0;
                if (Regex.IsMatch(e1.StackTrace, @" :line \d+$"))
                {
                    if (Regex.Match(e1.StackTrace, @" :line \d+$").Index > 0)
                    {
                        lnErrorLineNo = Convert.ToInt32(Regex.Match(e1.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                loLdcommon.gcErrormessage = "Error Message : " + e1.Message + System.Environment.NewLine
                    + "Method Name : " + MethodBase.GetCurrentMethod().Name + ", Line No.: " + lnErrorLineNo;
                // lcSql is never assigned after it is declared, so the log always receives an
                // empty SQL string from this method.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e1.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSql);
                return null;
            }
            finally
            {

                // The finally block runs after every return inside the try, including success, so
                // gcConn is disposed and set to null. A later call with the same loLdcommon would
                // then fail on gcConn.State until a new connection is assigned.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }


    }


}
