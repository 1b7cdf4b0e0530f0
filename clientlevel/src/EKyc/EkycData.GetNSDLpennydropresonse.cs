/*
 * Posts a client's bank account number, IFSC code and name as a signed JSON request to a web
 * endpoint, and returns the reply as a DataTable. getNSDLpennydropresonse checks the shared
 * connection, process bitness and inputs, reads the endpoint URL and licence values from the
 * ISETNG table, computes a checksum, builds and posts the body, and hands the reply to
 * JsonStringToDataTable. Every failure sets gcErrormessage on the passed Cliole object and returns
 * null; failures after the first check also close that object's connection. EscapeJsonStringValue
 * escapes caller-supplied text before it goes into the body.
 */
using System;
using System.Text;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using BLL;
using System.Net;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography;
using clientlevel;
using Resources;

namespace EKyc
{
  public partial class EkycData:BllDisposable 
    {
    /// <summary>
    /// Requires loLdcommon.gcConn to be open already, since the settings query runs on it.
    /// tcClientname and tcMachineIP are trimmed without a null check, so a null there raises an
    /// exception inside the try and ends as a null return with the message set. tcChantranid stays
    /// empty unless a reply is received and parsed.
    /// </summary>
    public DataTable getNSDLpennydropresonse(Cliole loLdcommon, string tcBankacnumber, string tcIFSCcode, string tcClientname, string tcMachineIP, out string tcChantranid, bool tlCalledfromccm = false)
        {
            string lcSql = string.Empty;
            string lcSql1 = string.Empty;
            string lcApiurl = string.Empty;
            tcChantranid = string.Empty; ;

            // This early exit leaves the connection untouched, unlike every later failure path.
            if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
			{
				loLdcommon.gcErrormessage = ConnectionNotOpenMessage;

				return null;
			}

            // A 32-bit process on a 64-bit system is refused unless tlCalledfromccm is true; on a
            // 32-bit system no check is made.
            if (Environment.Is64BitOperatingSystem)
            {
                if (Environment.Is64BitProcess == false)
                {
                    if (!tlCalledfromccm)
                    {
                        loLdcommon.gcErrormessage = Bit64MismatchMessage;


                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();

                        }
                        return null;

                    }

                }

            }

            try
            {

                // Only null or empty values are refused here; the values are trimmed later when
                // the request is built.
                if (string.IsNullOrEmpty(tcBankacnumber))
                {
                    loLdcommon.gcErrormessage = "error:Bank Account Number can not be empty";

                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;

                }

                if (string.IsNullOrEmpty(tcIFSCcode))
                {
                    loLdcommon.gcErrormessage = "error:IFSC Code can not be empty";



                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;

                }


                string lcLictype = string.Empty;
                string lcLicnum = string.Empty;
                string lcMembercode = string.Empty;

                // "HH" is a 24-hour clock. The value is 14 digits, day first.
                string lcReqtime = DateTime.Now.ToString("ddMMyyyyHHmmss");
                // These resource strings supply fixed request values that are used both in the
                // checksum input and in the JSON body, so each must stay the same in both places.
                string lcSourcesystem = StringDecoder.ReadResourceString(371697);
                string lcResponsefmt = "1";

                string lcChantype = StringDecoder.ReadResourceString(371278);
                string lcBulkchannel = StringDecoder.ReadResourceString(371713);
                string lcBankacnumber = StringDecoder.ReadResourceString(371738);
                // The source transaction id joins a resource prefix, the caller's IFSC code, a
                // resource separator and the 14-digit request time, so two calls with the same
                // IFSC code in the same second share an id.
                string lcSourcetranid = StringDecoder.ReadResourceString(371753) + tcIFSCcode + StringDecoder.ReadResourceString(4495) + lcReqtime;

                // Unlike lcReqtime, this value is year first and ends in two digits of hundredths
                // of a second, 16 digits in all.
                string lcDateonly = DateTime.Now.ToString("yyyyMMddHHmmssff");
                string lcAccounttype = "Savings";

                string lcpreloginmess = "";

                // The adapter is stored in the shared moDataadapter field of loLdcommon, replacing
                // whatever it held before.
                lcSql = "SELECT CVALUE,CENTRYCD  FROM ISETNG WHERE CENTRYCD IN ('115','116','117','118','119')";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                DataTable lotb = new DataTable();

                int i = loLdcommon.moDataadapter.Fill(lotb);
                if (lotb != null)
                {
                    if (lotb.Rows.Count > 0)
                    {
                        // Codes are trimmed and upper-cased before matching; rows with any other
                        // code are ignored, and if a code appears twice, the value from the last
                        // row read wins.
                        foreach (DataRow rw in lotb.Rows)
                        {
                            if (Convert.ToString(rw["CENTRYCD"]).ToUpper().Trim() == StringDecoder.ReadResourceString(370807))
                            {
                                lcApiurl = Convert.ToString(rw["CVALUE"]);
                            }
                            else if (Convert.ToString(rw["CENTRYCD"]).ToUpper().Trim() == "119")
                            {
                                lcLictype = Convert.ToString(rw["CVALUE"]);
                            }
                            else if (Convert.ToString(rw["CENTRYCD"]).ToUpper().Trim() == "115")
                            {
                                lcLicnum = Convert.ToString(rw["CVALUE"]);
                            }
                            else if (Convert.ToString(rw["CENTRYCD"]).ToUpper().Trim() == "117")
                            {
                                lcMembercode = Convert.ToString(rw["CVALUE"]);

                            }




                        }

                        // The URL is checked first, then licence type, member code and licence
                        // number, so only the first missing value is reported.
                        if (string.IsNullOrEmpty(lcApiurl))
                        {
                            loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(141305);


                            if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();

                            }

                            if (lotb != null)
                            {
                                lotb.Dispose();
                                lotb = null;
                            }


                            return null;

                        }

                        if (string.IsNullOrEmpty(lcLictype))
                        {
                            loLdcommon.gcErrormessage = "error:Lictype can not be blank";


                            if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();

                            }

                            if (lotb != null)
                            {
                                lotb.Dispose();
                                lotb = null;
                            }


                            return null;

                        }

                        if (string.IsNullOrEmpty(lcMembercode))
                        {
                            loLdcommon.gcErrormessage = "error:Member Code can not be blank";

                            if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();

                            }

                            if (lotb != null)
                            {
                                lotb.Dispose();
                                lotb = null;
                            }

                            return null;

                        }

                        if (string.IsNullOrEmpty(lcLicnum))
                        {
                            loLdcommon.gcErrormessage = "error:Lic Number can not be blank";


                            if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();

                            }

                            if (lotb != null)
                            {
                                lotb.Dispose();
                                lotb = null;
                            }

                            return null;

                        }




                    }
                    else
                    {

                        // An empty result from the settings query ends the call here with its own
                        // message.
                        loLdcommon.gcErrormessage = "error:Sys Param setting is not available";



                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        if (lotb != null)
                        {
                            lotb.Dispose();
                            lotb = null;
                        }

                        return null;
                    }
                }


                // ServicePointManager settings apply to the whole process, so this also affects
                // later requests made elsewhere in it.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 |
      SecurityProtocolType.Tls13;

                // The checksum input is every request value trimmed and joined with no separators,
                // with the request time appearing twice; adding, dropping or reordering a field
                // here changes the checksum sent with the request.
                lcpreloginmess = lcLictype.Trim() + lcLicnum.Trim() + lcChantype.Trim() + lcReqtime.Trim() + lcReqtime.Trim() + lcBankacnumber.Trim() + tcBankacnumber.Trim() + tcClientname.Trim() + tcIFSCcode.Trim() + lcSourcetranid.Trim() + lcBulkchannel.Trim()+tcMachineIP.Trim()+ lcResponsefmt.Trim() + lcSourcesystem.Trim() + lcDateonly.Trim() + lcAccounttype.Trim();
               // The member code read from the settings is passed with the joined message to
               // signaturechecksum, whose result becomes the msgChecksum value.
               string lcnewsignature = signaturechecksum(lcMembercode, lcpreloginmess);

                // Despite its name, lcSql1 holds the JSON request body, built by concatenation;
                // several keys, separators and closing braces come from resource strings, so the
                // text must be edited with them in mind.
                lcSql1 = "{\"head\": { ";

                lcSql1 = lcSql1 + "    \"licType\" : \"" + lcLictype.Trim() + "\",";

                lcSql1 = lcSql1 + "    \"licCode\" : \"" + lcLicnum.Trim() + "\",";

                lcSql1 = lcSql1 + StringDecoder.ReadResourceString(371357);

                lcSql1 = lcSql1 + "    \"chanType\" : \"" + lcChantype.Trim() + "\",";
                lcSql1 = lcSql1 + "    \"reqTime\" : \"" + lcReqtime.Trim() + "\",";

                lcSql1 = lcSql1 + "    \"sourceSysTranTime\" : \"" + lcReqtime.Trim() + "\"},";


                lcSql1 = lcSql1 + "\"body\": {";

                // Values from the caller pass through EscapeJsonStringValue; settings values and
                // fixed values are inserted as they are.
                lcSql1 = lcSql1 + StringDecoder.ReadResourceString(371840) + EscapeJsonStringValue(lcSourcetranid.Trim()) + "\",";

                lcSql1 = lcSql1 + StringDecoder.ReadResourceString(371873) + lcBulkchannel.Trim() + "\",";

                lcSql1 = lcSql1 + "    \"requestor_ip\" : \"" + EscapeJsonStringValue(tcMachineIP.Trim()) + StringDecoder.ReadResourceString(188718);

                lcSql1 = lcSql1 + StringDecoder.ReadResourceString(371929);

                lcSql1 = lcSql1 + StringDecoder.ReadResourceString(371936);

                lcSql1 = lcSql1 + StringDecoder.ReadResourceString(371965) + lcBankacnumber.Trim() + "\",";

                lcSql1 = lcSql1 + "    \"bankAccountNo\" : \"" + EscapeJsonStringValue(tcBankacnumber.Trim()) + "\",";

                lcSql1 = lcSql1 + "    \"name\" : \"" + EscapeJsonStringValue(tcClientname.Trim()) + "\"},";


                lcSql1 = lcSql1 + "    \"bankIFSC\" : \"" + EscapeJsonStringValue(tcIFSCcode.Trim()) + StringDecoder.ReadResourceString(188718);

                lcSql1 = lcSql1 + StringDecoder.ReadResourceString(371477);

                lcSql1 = lcSql1 + "    \"responseType\" : \"" + lcResponsefmt.Trim() + "\",";

                lcSql1 = lcSql1 + StringDecoder.ReadResourceString(372098) + lcSourcesystem.Trim() + "\",";

                lcSql1 = lcSql1 + StringDecoder.ReadResourceString(372129) + lcDateonly.Trim() + StringDecoder.ReadResourceString(188718);

                lcSql1 = lcSql1 + StringDecoder.ReadResourceString(371477);

                lcSql1 = lcSql1 + StringDecoder.ReadResourceString(371486) + lcAccounttype.Trim() + "\",";

                // The checksum object is the last part of the body before the closing fragment
                // from the resource string.
                lcSql1 = lcSql1 + "\"signature\" : " + "{"+"\"msgChecksum\":"+"\"" + lcnewsignature.Trim() + StringDecoder.ReadResourceString(106475);

                lcSql1 = lcSql1 + StringDecoder.ReadResourceString(189024);

                // The body is sent as UTF-8, matching the encoding used to read the reply.
                byte[] data = Encoding.UTF8.GetBytes(lcSql1);
			
                //Declaring the Http request

                ServicePointManager.Expect100Continue = true;
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

                // WebRequest.Create needs an absolute URI; a bad URL from the settings throws and
                // is logged by the catch block with the URL.
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(lcApiurl);
                httpRequest.ContentType = "application/json";
                httpRequest.Method = "POST";
                httpRequest.Accept = "application/json";

                // The whole body is written and the request stream closed before GetResponse is
                // called.
                Stream stream = httpRequest.GetRequestStream();
                stream.Write(data, 0, data.Length);

                stream.Close();
                stream.Dispose();
                stream = null;
                httpRequest.KeepAlive = true;

                //Getting response
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                // GetResponse throws a WebException for an error status or a network failure, so
                // such replies never reach this reader and end in the catch block.
                StreamReader reader = new StreamReader(httpResponse.GetResponseStream(), Encoding.UTF8);
                string lcResult = reader.ReadToEnd();
                DataTable lotbresponse = new DataTable();
                // The table returned to the caller is whatever JsonStringToDataTable builds from
                // the raw reply text.
                lotbresponse = JsonStringToDataTable(lcResult);
                // The caller receives the 14-digit request time, the same value sent as reqTime
                // and used in the source transaction id.
                tcChantranid = lcReqtime;



                //Finally closing and clearing all the resources
                if (httpResponse != null)
                {
                    httpResponse.Dispose();
                }
                if (reader != null)
                {
                    reader.Close();
                }
                
                reader.Dispose();
                reader = null;
                if (data != null)
                {
                    // The request bytes hold the account number and client name, so the buffer is
                    // zeroed before its reference is dropped.
                    Array.Clear(data, 0, data.Length);
                }
                data = null;

                return lotbresponse;

            }
            catch (Exception loError)
            {
                int lnPos = 0;
                // Without a multiline option, $ here matches only at the end of the whole stack
                // trace, so only a trace ending in "tran:" text followed by a final digit is
                // parsed.
                if (System.Text.RegularExpressions.Regex.IsMatch(loError.StackTrace, "tran:.*[0-9]$"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(loError.StackTrace, "tran:.*[0-9]$").Index > 0)
                    {
                        // The number starts six characters after "tran:", skipping the marker and
                        // one following character; a trace ending in "tran: 42" gives 42.
                        lnPos = Convert.ToInt32(loError.StackTrace.Substring(loError.StackTrace.IndexOf("tran:", 0) + 6));
                    }
                }


                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }


                // With no position found, the message ends in "Position:0".
                loLdcommon.gcErrormessage = "error:" + loError.Message + "...Function:" + MethodBase.GetCurrentMethod().Name + "... Position:" + lnPos;

                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loError.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSql);
                // A second log entry holds the URL, so the target of a failed request can be
                // seen.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loError.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "\t" + lcApiurl);


                return null;
            }


        }

        /// <summary>
        /// Escapes a double quote as \" and a backslash as \\; a null argument throws at the Length
        /// call.
        /// </summary>
        private static string EscapeJsonStringValue(string tcValue)
        {
            StringBuilder loBuilder = new StringBuilder(tcValue.Length);
            foreach (char lcChar in tcValue)
            {
                switch (lcChar)
                {
                    case '"': loBuilder.Append("\\\""); break;
                    case '\\': loBuilder.Append("\\\\"); break;
                    default:
                        if (lcChar < ' ')
                            loBuilder.Append("\\u").Append(((int)lcChar).ToString("x4"));
                        else
                            loBuilder.Append(lcChar);
                        break;
                }
            }
            return loBuilder.ToString();
        }



      
      
    }
}
