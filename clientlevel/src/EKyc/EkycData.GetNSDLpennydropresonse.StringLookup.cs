/*
 * Sends a bank-account inquiry for a client's account number, IFSC code and name to a remote JSON
 * endpoint and returns the parsed reply as a DataTable. The endpoint and credentials are read from
 * the cliebank table over the open Oracle connection held by the passed Cliole object, which also
 * carries the error message and the error log. The request fields are joined into one string and
 * signed through signaturechecksum, and the signature goes into a JSON body built from
 * StringLookup fragments. Each failure path returns null with gcErrormessage set, closing the
 * connection if it is open; a successful call leaves the connection open.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Text.RegularExpressions;
using System.Data.Common;
using System.Net.Http;
using System.IO;
using System.Net;
using System.Dynamic;
using System.Web;
using System.Web.SessionState;
using EncodedStrings;

namespace Ekyc
{
    public partial class EkycData : BLL.BllDisposable
    {
	/// <summary>
	/// Returns the table built from the endpoint's JSON reply, or null on any failure. Callers
	/// should check for null and then read loLdcommon.gcErrormessage. tlCalledfromccm only relaxes
	/// the 32-bit-process check below.
	/// </summary>
	public DataTable getNSDLpennydropresonse( clientlevel.Cliole loLdcommon, string tcBankacnumber, string tcIFSCcode, string tcClientname,
		string tcMachineIP , out string tcChantranid , bool tlCalledfromccm = false )
        {
            string lcSql = string.Empty;
            string lcHttpWResponse_Data = string.Empty;
            string lcendpoint = string.Empty;
            // The out parameter must be assigned before any return, so every early exit hands back
            // an empty string.
            tcChantranid = string.Empty;

            // The connection is never opened here, so the caller must open gcConn first. Nothing
            // is closed on this path because the connection is not open.
            if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(24);
                return null;
            }
            // 32-bit process on a 64-bit operating system
            if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
            {
                // A 32-bit process on a 64-bit OS is rejected and the connection closed unless
                // tlCalledfromccm is true, in which case execution simply continues.
                if (!tlCalledfromccm)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(228);
                    // Close
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }

            try
            {
                // input validation
                if (String.IsNullOrEmpty(tcBankacnumber))
                {
                    // Only the account number and IFSC code are checked for null or empty.
                    // tcClientname and tcMachineIP are trimmed later without a check, so a null in
                    // either throws there and ends in the catch block.
                    loLdcommon.gcErrormessage = StringLookup.GetString(267724);
                    // Close
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;

                }
                if (String.IsNullOrEmpty(tcIFSCcode))
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(267801);
                    // Close
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }

                // Client Code.
                string lcClienttype = string.Empty;
                // These four values stay empty unless matching cliebank rows are found. Each one
                // is checked after the loop.
                string lcUserid = string.Empty;
                string lcPassword = string.Empty;

                // The clock is read twice. lcTransdtTime and lcTxntime come from separate reads
                // and use different format strings, so they can differ slightly if the clock ticks
                // between reads.
                DateTime ldDt = DateTime.Now;
                string lcTransdtTime = ldDt.ToString(StringLookup.GetString(267858));
                string lcsourcetype = StringLookup.GetString(267895);
                string lcchannel = StringLookup.GetString(267902);
                string lcinquirytype = StringLookup.GetString(267476);
                string lcenquiryacpurpose = StringLookup.GetString(267911);
                string lcip = StringLookup.GetString(267936);
                // The channel transaction id is "DPPD", then the IFSC code, a looked-up separator,
                // and the transaction time. For example, IFSC ABCD0123456 gives "DPPDABCD0123456"
                // followed by the separator and the timestamp.
                string lcchantranid = "DPPD" + tcIFSCcode + StringLookup.GetString(6143) + lcTransdtTime;
                ldDt = DateTime.Now;
                string lcTxntime = ldDt.ToString(StringLookup.GetString(267980));
                string lcsynctype = StringLookup.GetString(267491);

                // Sql
                lcSql = "select ctype,cvalue from cliebank";
                // The adapter is stored on loLdcommon and replaces any adapter left there by an
                // earlier call. The query reads the whole cliebank table.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                DataTable tDt = new DataTable();
                int li = loLdcommon.moDataadapter.Fill(tDt);

                if (tDt != null && tDt.Rows.Count > 0)
                {
                        foreach (DataRow lRow in tDt.Rows)
                        {
                            // The ctype values are matched after trimming and upper-casing, so "
                            // banklink " also matches. A later row with the same ctype overwrites
                            // an earlier one, and rows with any other ctype are ignored.
                            if (System.Convert.ToString(lRow["ctype"]).ToUpper().Trim() == "BANKLINK")
                            {
                                lcendpoint = System.Convert.ToString(lRow["cvalue"]);
                                continue;
                            }
                            if (System.Convert.ToString(lRow["ctype"]).ToUpper().Trim() == "MAC")
                            {
                                lcClienttype = System.Convert.ToString(lRow["cvalue"]);
                                continue;
                            }
                            if (System.Convert.ToString(lRow["ctype"]).ToUpper().Trim() == "USERNAME")
                            {
                                lcUserid = System.Convert.ToString(lRow["cvalue"]);
                                continue;
                            }
                            if (System.Convert.ToString(lRow["ctype"]).ToUpper().Trim() == "PASSWORD")
                            {
                                lcPassword = System.Convert.ToString(lRow["cvalue"]);
                                continue;
                            }
                        }
                        // Validation
                        if (String.IsNullOrEmpty(lcendpoint))
                        {
                            // The settings are checked in a fixed order: endpoint, MAC value,
                            // password, then user name. Only the first missing one is reported,
                            // and the temporary table is disposed before returning.
                            loLdcommon.gcErrormessage = StringLookup.GetString(104315);
                            // Close
                            if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }
                            // Destroy
                            tDt?.Dispose();
                            tDt = null;
                            return null;

                        }
                        if (String.IsNullOrEmpty(lcClienttype))
                        {
                            loLdcommon.gcErrormessage = StringLookup.GetString(267175);
                            // Close
                            if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }
                            // Destroy
                            tDt?.Dispose();
                            tDt = null;
                            return null;
                        }
                        if (String.IsNullOrEmpty(lcPassword))
                        {
                            loLdcommon.gcErrormessage = StringLookup.GetString(104459);
                            // Close
                            if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }
                            // Destroy
                            tDt?.Dispose();
                            tDt = null;
                            return null;
                        }
                        if (String.IsNullOrEmpty(lcUserid))
                        {
                            loLdcommon.gcErrormessage = StringLookup.GetString(267266);
                            // Close
                            if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }
                            // Destroy
                            tDt?.Dispose();
                            tDt = null;
                            return null;
                        }
                }
                else
                {
                    // An empty cliebank table gets its own message, separate from the per-setting
                    // messages above.
                    loLdcommon.gcErrormessage = StringLookup.GetString(267381);
                    // Close
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    // Destroy
                    tDt?.Dispose();
                    tDt = null;
                    return null;
                }

                //TLS 1.2 MANDATE
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                // The order of this concatenation is part of the signature. The transaction time
                // appears twice, matching the two body fields filled from it. Changing the order,
                // or a field's value without changing it in the body, makes the signature disagree
                // with what is sent.
                string lcFinalstrtosign = lcClienttype.Trim() + lcUserid.Trim()
                        + lcinquirytype.Trim() + lcTransdtTime.Trim() 
                        + lcTransdtTime.Trim() + lcip.Trim()
                        + tcBankacnumber.Trim()+ tcClientname.Trim() + tcIFSCcode.Trim()
                        + lcchantranid.Trim() + lcenquiryacpurpose.Trim() + tcMachineIP.Trim()
                        + lcchannel.Trim() + lcsourcetype.Trim() + lcTxntime.Trim()
                        + lcsynctype.Trim() ;

                // The password is not sent as a field. It goes only to signaturechecksum as the
                // first argument, and the returned value is placed in the body below.
                string lcHashkey = signaturechecksum(lcPassword, lcFinalstrtosign);

                // Build String to Post
                lcHttpWResponse_Data = StringLookup.GetString(267496);
                // Each step appends a looked-up opening fragment, one trimmed value, and a
                // looked-up closing fragment. The same values used for the signature are inserted
                // here, so both must stay in step.
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(267501) + lcClienttype.Trim() + StringLookup.GetString(101450);
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(267528) + lcUserid.Trim() + StringLookup.GetString(101450);
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(267555);
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(267588) + lcinquirytype.Trim() + StringLookup.GetString(101450);
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(267611) + lcTransdtTime.Trim() + StringLookup.GetString(101450);
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(267644) + lcTransdtTime.Trim() + StringLookup.GetString(78178);
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(268009);
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(268038) + lcchantranid.Trim() + StringLookup.GetString(101450);
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(268071) + lcenquiryacpurpose.Trim() + StringLookup.GetString(101450);
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(268096) + tcMachineIP.Trim() + StringLookup.GetString(151187);
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(268127);
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(268134);
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(268163) + lcip.Trim() + StringLookup.GetString(101450);
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(268200) + tcBankacnumber.Trim() + StringLookup.GetString(101450);
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(268227) + tcClientname.Trim() + StringLookup.GetString(78178);
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(268248) + tcIFSCcode.Trim() + StringLookup.GetString(151187);
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(267675);
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(268269) + lcchannel.Trim() + StringLookup.GetString(101450);
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(268296) + lcsourcetype.Trim() + StringLookup.GetString(101450);
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(268327) + lcTxntime.Trim() + StringLookup.GetString(151187);
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(267675);
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(267684) + lcsynctype.Trim() + StringLookup.GetString(101450);
                // The signature value is the last field inserted before the closing fragment.
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(267703) + lcHashkey.Trim() + StringLookup.GetString(80126);
                lcHttpWResponse_Data = lcHttpWResponse_Data + StringLookup.GetString(151493);

                // The body is sent as UTF-8. Non-ASCII characters in the client name therefore
                // take more than one byte each.
                byte[] data = Encoding.UTF8.GetBytes(lcHttpWResponse_Data);

                // ServicePointManager settings apply to the whole process, so every later request
                // in the process also uses them.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                // WebRequest.Create throws for an endpoint string that is not a valid URI. That
                // exception lands in the catch block.
                HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(lcendpoint);
                webrequest.ContentType = "application/json";
                webrequest.Method = "POST";
                webrequest.Accept = "application/json";
                // Writing the body happens before GetResponse, which actually waits for the
                // server's reply. An HTTP error status there raises a WebException, which is
                // handled by the catch block.
                Stream postData = webrequest.GetRequestStream();
                postData.Write(data, 0, data.Length);
                postData.Close();
                postData.Dispose();

                webrequest.KeepAlive = true;


                HttpWebResponse webreply = (HttpWebResponse)webrequest.GetResponse();
                StreamReader responseLine = new StreamReader(webreply.GetResponseStream(), Encoding.UTF8);
                String lcResponse = responseLine.ReadToEnd().ToString();

                // Create a new datatable
                DataTable Dt = new DataTable();

                // JsonStringToDataTable turns the raw reply text into the returned table. The
                // empty table created on the previous line is replaced by this result.
                Dt = JsonStringToDataTable(lcResponse);
                // The caller receives the formatted transaction time, which is the same value that
                // ends lcchantranid.
                tcChantranid = lcTransdtTime;

                // Destroy Response
                webreply?.Dispose();
                // Close Stream
                responseLine.Close();
                // Destroy Reader
                responseLine?.Dispose();
                responseLine = null;
                // Request data
                Array.Clear(data, 0, data.Length);
                data = null;

                return Dt;
            }
            catch (Exception x)
            {
                // Any exception from the query, the request or the parsing arrives here. The code
                // pulls a line number out of its stack trace, and li stays 0 when none is found.
                int li = 0;
                if (Regex.IsMatch(x.StackTrace, @":line \d+"))
                {
                    if (Regex.Match(x.StackTrace, @":line \d+").Index > 0)
                    {
                        li = Convert.ToInt32(Regex.Match(x.StackTrace, @":line \d+").Value.Substring(6));
                    }
                }
                // Close
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The message combines the exception text, the method name and the extracted
                // number. It overwrites any earlier gcErrormessage.
                loLdcommon.gcErrormessage = "Error! " + x.Message + "\nat " + System.Reflection.MethodBase.GetCurrentMethod().Name + ": line " + li.ToString();
                // Two log entries are written: the first with the SQL text, the second with the
                // endpoint.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, x.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSql);
                // The endpoint is logged with two leading spaces. It is empty if the exception
                // occurred before the cliebank rows were read.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, x.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "  " + lcendpoint);
                return null;
            }

        }
    }
}
