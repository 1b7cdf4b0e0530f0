/*
 * Queries a remote service for the status of one transaction, identified by a channel reference
 * and a user reference. It returns the parsed reply as a DataTable, or null with the reason placed
 * in the caller's error message. The endpoint URL, credentials and batch id are read as key/value
 * rows from a configured Oracle query on the caller's open connection. A signed JSON body is built
 * from them, posted over HTTPS, and the reply text is handed to JsonStringToDataTable. The Cliole
 * argument carries the shared state: its connection, adapter and error message are read and
 * written here.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Data;
using Oracle.ManagedDataAccess.Client;

using System.Data.SqlClient;
using System.Data.OleDb;
using System.Text.RegularExpressions;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Drawing.Imaging;
using System.Reflection;
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Cryptography;
using clientlevel;
using Resources;




namespace EKyc
{
   public partial class EkycData : BLL.BllDisposable
    {
        /// <summary>
        /// Both reference strings must be non-empty. tlCalledfromccm only relaxes the
        /// process-bitness check below. Every failure path returns null and leaves its reason in
        /// loLdcommon.gcErrormessage.
        /// </summary>
        public DataTable getIMPSstatusenquiry(Cliole loLdcommon, string tcChantxnrefno, string tcUsrtxnrefno, bool tlCalledfromccm = false)
        {
            string lcSql = string.Empty;
            string lcJsonData = string.Empty;
            string lcUrl = string.Empty;


            // These two checks run before the try, so the finally does not run for them. A closed
            // connection is left as it was, and on a bitness mismatch the connection is closed but
            // not disposed.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            // A 32-bit process on a 64-bit OS is refused unless tlCalledfromccm is true, while any
            // process on a 32-bit OS passes. For example, a 32-bit process on a 64-bit OS with the
            // default flag returns null here.
            if (Environment.Is64BitOperatingSystem)
            {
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
                // Both references are validated before any query runs, so a missing reference
                // never touches the database.
                if (string.IsNullOrEmpty(tcChantxnrefno))
                {
                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(370368);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }

                if (string.IsNullOrEmpty(tcUsrtxnrefno))
                {
                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(370463);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }

                string UserId = string.Empty;
                string Password = string.Empty;
                string gcBatchId = string.Empty;

                // The query is expected to return key/value rows. Each row's key column is
                // upper-cased and trimmed before it is compared with the four expected keys, and
                // the value comes from one shared value column.
                lcSql = StringDecoder.ReadResourceString(370560);
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);


                DataTable dr = new DataTable();
                loLdcommon.moDataadapter.Fill(dr);

                if (dr != null)
                {
                    if (dr.Rows.Count > 0)
                    {

                        // Rows whose key matches none of the four are ignored. If a key appears
                        // twice, the later row's value overwrites the earlier one.
                        foreach (DataRow odr in dr.Rows)
                        {
                            if (Convert.ToString(odr[StringDecoder.ReadResourceString(370798)]).ToUpper().Trim() == StringDecoder.ReadResourceString(370807))
                            {
                                lcUrl = Convert.ToString(odr[StringDecoder.ReadResourceString(300341)]);
                            }
                            else if (Convert.ToString(odr[StringDecoder.ReadResourceString(370798)]).ToUpper().Trim() == StringDecoder.ReadResourceString(370840))
                            {
                                Password = Convert.ToString(odr[StringDecoder.ReadResourceString(300341)]);
                            }
                            else if (Convert.ToString(odr[StringDecoder.ReadResourceString(370798)]).ToUpper().Trim() == StringDecoder.ReadResourceString(370885))
                            {
                                UserId = Convert.ToString(odr[StringDecoder.ReadResourceString(300341)]);
                            }
                            else if (Convert.ToString(odr[StringDecoder.ReadResourceString(370798)]).ToUpper().Trim() == StringDecoder.ReadResourceString(370932))
                            {
                                gcBatchId = Convert.ToString(odr[StringDecoder.ReadResourceString(300341)]);
                            }
                        }

                        // The four values are checked in the order URL, password, batch id, user
                        // id, so only the first missing one is reported. Each failure also
                        // disposes the fetched table.
                        if (string.IsNullOrEmpty(lcUrl))
                        {
                            loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(141305);
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }
                            if (dr != null)
                            {
                                dr.Dispose();
                                dr = null;
                            }
                            return null;
                        }

                        if (string.IsNullOrEmpty(Password))
                        {
                            loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(370977);
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }

                            if (dr != null)
                            {
                                dr.Dispose();
                                dr = null;
                            }
                            return null;
                        }

                        if (string.IsNullOrEmpty(gcBatchId))
                        {
                            loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(141449);
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }

                            if (dr != null)
                            {
                                dr.Dispose();
                                dr = null;
                            }
                            return null;
                        }

                        if (string.IsNullOrEmpty(UserId))
                        {
                            loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(371068);
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }

                            if (dr != null)
                            {
                                dr.Dispose();
                                dr = null;
                            }
                            return null;
                        }

                    }
                    else
                    {
                        // An empty result set gets its own message, distinct from a result that
                        // lacks one of the keys.
                        loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(371183);
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        if (dr != null)
                        {
                            dr.Dispose();
                            dr = null;
                        }
                        return null;
                    }
                }


                // The time and path placed in the body and signature are fixed resource values,
                // not computed at call time.
                string lctime = StringDecoder.ReadResourceString(371278);
                string lcpath = StringDecoder.ReadResourceString(371293);
                string lcSignedstring = "";
                // ServicePointManager settings apply to the whole process, so this restricts every
                // later outgoing request to TLS 1.2 or 1.3, not just this one.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
                // The signed string joins the trimmed password, user id, time and channel
                // reference in that order, with no separators. Reordering or dropping the trimming
                // changes the checksum that is sent.
                lcSignedstring = Password.Trim() + UserId.Trim() + lctime.Trim() + tcChantxnrefno.Trim();
                // The batch id is passed as the first argument, together with the concatenated
                // string, and the returned value is trimmed before it is placed in the body.
                string hash = signaturechecksum(gcBatchId, lcSignedstring);

                // The body is assembled by wrapping each trimmed value between resource fragments.
                // The user reference and the hash are closed by different fragments from the other
                // values, so the fragment order here fixes the shape of the JSON.
                lcJsonData = StringDecoder.ReadResourceString(371298);
                lcJsonData += StringDecoder.ReadResourceString(371303) + Password.Trim() + StringDecoder.ReadResourceString(138084);
                lcJsonData += StringDecoder.ReadResourceString(371330) + UserId.Trim() + StringDecoder.ReadResourceString(138084);
                lcJsonData += StringDecoder.ReadResourceString(371357);
                lcJsonData += StringDecoder.ReadResourceString(371390) + lctime.Trim() + StringDecoder.ReadResourceString(138084);
                lcJsonData += StringDecoder.ReadResourceString(371413) + tcChantxnrefno.Trim() + StringDecoder.ReadResourceString(138084);
                lcJsonData += StringDecoder.ReadResourceString(371446) + tcUsrtxnrefno.Trim() + StringDecoder.ReadResourceString(188718);
                lcJsonData += StringDecoder.ReadResourceString(371477);
                lcJsonData += StringDecoder.ReadResourceString(371486) + lcpath.Trim() + StringDecoder.ReadResourceString(138084);
                lcJsonData += StringDecoder.ReadResourceString(371505) + hash.Trim() + StringDecoder.ReadResourceString(106475);
                lcJsonData += StringDecoder.ReadResourceString(189024);

                // The body is sent as UTF-8, and the same resource string is used for both
                // ContentType and Accept.
                byte[] data = Encoding.UTF8.GetBytes(lcJsonData);
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;


                HttpWebRequest request = WebRequest.Create(lcUrl) as HttpWebRequest;
                request.ContentType = StringDecoder.ReadResourceString(106083);
                request.Method = StringDecoder.ReadResourceString(104640);
                request.Accept = StringDecoder.ReadResourceString(106083);

                // The body is written and the stream closed before GetResponse is called, so the
                // full payload is sent first.
                Stream stream = request.GetRequestStream();
                stream.Write(data, 0, data.Length);
                stream.Close();
                if (stream != null)
                {
                    stream.Dispose();
                }

                // KeepAlive is set after the body is written and before the response is requested.
                request.KeepAlive = true;

                // HttpWebRequest throws WebException on an error status or a network failure, so
                // those cases end in the catch block rather than here.
                HttpWebResponse reqresponse = request.GetResponse() as HttpWebResponse;

                StreamReader readersr = new StreamReader(reqresponse.GetResponseStream(), Encoding.UTF8);
                string resultData = readersr.ReadToEnd();

                DataTable dt = new DataTable();
                // Whatever JsonStringToDataTable produces from the reply text is returned
                // unchanged; the reply is not inspected here.
                dt = JsonStringToDataTable(resultData);

                // The connection is closed before the response objects are released; the finally
                // then disposes it.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                if (reqresponse != null)
                {
                    reqresponse.Dispose();
                }
                if (readersr != null)
                {
                    readersr.Close();
                    readersr.Dispose();
                    readersr = null;
                }
                if (data != null)
                {
                    // The request bytes hold the password and the signature, and they are zeroed
                    // before the reference is dropped.
                    Array.Clear(data, 0, data.Length);
                }
                data = null;
                return dt;
            }
            catch (Exception ex)
            {
                // A line number is pulled from the stack trace when the resource pattern matches
                // at a position greater than zero. Parsing starts six characters past the first
                // occurrence of a second marker and reads the leading digits; if there are none,
                // TryParse fails and LineNumber stays 0.
                int LineNumber = 0;
                if (Regex.IsMatch(ex.StackTrace, StringDecoder.ReadResourceString(6008)))
                {
                    if (Regex.Match(ex.StackTrace, StringDecoder.ReadResourceString(6008)).Index > 0)
                    {
                        int.TryParse(Regex.Match(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringDecoder.ReadResourceString(6019), 0) + 6), @"^\d+").Value, out LineNumber);
                    }
                }

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // The message joins a fixed prefix, the exception text, the method name and the
                // parsed line number, so a 0 means no line was found.
                loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(2041) + ex.Message + StringDecoder.ReadResourceString(6032) + MethodBase.GetCurrentMethod().Name + StringDecoder.ReadResourceString(6053) + LineNumber.ToString();
                // Two log entries are written: one with the SQL text and one with the URL after a
                // prefix. Either can be empty if the exception came before that value was set.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSql);
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringDecoder.ReadResourceString(43995) + lcUrl);

                return null;
            }
            finally
            {
                // This finally runs on every exit from the try, the early returns included, so the
                // caller's adapter, if one exists, and connection are always disposed and set to
                // null here. A caller must supply a new connection before calling again.
                if (loLdcommon.moDataadapter != null)
                {
                    loLdcommon.moDataadapter.Dispose();
                }
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
