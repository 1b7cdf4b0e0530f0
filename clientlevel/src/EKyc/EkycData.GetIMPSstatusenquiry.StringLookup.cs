/*
 * Looks up the IMPS status-enquiry settings (service URL, client reference, client code and hash
 * key) in an Oracle table, POSTs a JSON status request for one pair of transaction references, and
 * returns the parsed JSON reply as a DataTable. The query runs on loLdcommon.gcConn through
 * loLdcommon.moDataadapter. Failures put text in loLdcommon.gcErrormessage and return null. Once
 * the try block is entered, the finally disposes the adapter and connection and sets gcConn to
 * null, so a caller must assign a fresh open connection before calling again. The checksum comes
 * from signaturechecksum and the reply is parsed by JsonStringToDataTable, both in this partial
 * class.
 */
using System;
using BLL.BllExceptions;
using System.Data;
using BLL;
using RENRARIA;
using System.Web;
using clientlevel;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using EncodedStrings;

namespace Ekyc
{
    public partial class EkycData: BllDisposable
    {
        public DataTable getIMPSstatusenquiry (Cliole loLdcommon, string tcChantxnrefno, string tcUsrtxnrefno, bool tlCalledfromccm=false)
        {
            string lcQry = string.Empty;
            string lcPostDat = string.Empty;
            string lcUrl = string.Empty;


            // This check and the bitness check below sit outside the try, so on these returns the
            // finally never runs. The connection is not disposed and gcConn keeps its value.
            if (loLdcommon.gcConn.State!=ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Common Module :: DbConn is not open. CheckImpsStatus";
                return null;
            }

            // A 32-bit process on a 64-bit OS is refused unless tlCalledfromccm is true. The
            // connection is closed here but not disposed.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess && tlCalledfromccm==false)
                {
                    loLdcommon.gcErrormessage = "OS is 64-bit and App is 32-bit, please use ClientLevelEkycCcm/CustomerContactModule";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }




            try
            {
                // From here on, early returns also pass through the finally, which disposes gcConn
                // after it has been closed.
                if (string.IsNullOrEmpty (tcChantxnrefno))
                {
                    loLdcommon.gcErrormessage = "tcChantxnrefno cannot be null. CheckImpsStatus";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
                if (string.IsNullOrEmpty(tcUsrtxnrefno))
                {
                    loLdcommon.gcErrormessage = "tcUsrtxnrefno cannot be null. CheckImpsStatus";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
                string lcClientref = string.Empty;
                string lcClientcode = string.Empty;
                string lcHashkey = string.Empty;

                // Only rows for these fixed firm, partner, level, module and product values are
                // read. The loop below picks out the settings it needs by METHODCODE.
                lcQry = "SELECT METHODCODE, PARAMVALUE FROM VTIGER.KYC_URLPARAMETERS WHERE FIRMNUMBER='999' AND PARTNERCODE='99999' AND APILEVEL='HIGH' AND MODULECODE='SERVICE' AND PRODUCTCODE='ALL' AND METHODCODE LIKE '%IMPS'";


                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcQry, loLdcommon.gcConn);
                DataTable tbl_kyc_url = new DataTable();
                int NoofRecords = loLdcommon.moDataadapter.Fill(tbl_kyc_url);
                if (tbl_kyc_url != null)
                {
                    if (tbl_kyc_url.Rows.Count > 0)
                    {
                        // Each METHODCODE is upper-cased and trimmed before comparison, so
                        // "verifyimps " still matches. Unrecognised codes are ignored. If two rows
                        // share a code, the last row read wins.
                        foreach (DataRow lrDataRow in tbl_kyc_url.Rows)
                        {
                            if (Convert.ToString(lrDataRow["METHODCODE"]).ToUpper().Trim() == "VERIFYIMPS")
                            {
                                lcUrl = Convert.ToString(lrDataRow["PARAMVALUE"]);
                            }
                            else if (Convert.ToString(lrDataRow["METHODCODE"]).ToUpper().Trim() == "CLIENTREFEINC")
                            {
                                lcClientref = Convert.ToString(lrDataRow["PARAMVALUE"]);
                            }
                            else if (Convert.ToString(lrDataRow["METHODCODE"]).ToUpper().Trim() == "CLIENTCODEINC")
                            {
                                lcClientcode = Convert.ToString(lrDataRow["PARAMVALUE"]);
                            }
                            else if (Convert.ToString(lrDataRow["METHODCODE"]).ToUpper().Trim() == "HASHKEYINC")
                            {
                                lcHashkey = Convert.ToString(lrDataRow["PARAMVALUE"]);
                            }
                        }

                        // Settings are checked in the order URL, client reference, hash key,
                        // client code. The first one missing sets its message, disposes the table
                        // and returns null.
                        if (string.IsNullOrEmpty(lcUrl))
                        {
                            loLdcommon.gcErrormessage = "invalid url. CheckImpsStatus";
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }
                            if (tbl_kyc_url != null)
                            {
                                tbl_kyc_url.Dispose();
                                tbl_kyc_url = null;
                            }
                            return null;
                        }
                        if (string.IsNullOrEmpty(lcClientref))
                        {
                            loLdcommon.gcErrormessage = "invalid  not configured. CheckImpsStatus";
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }
                            if (tbl_kyc_url != null)
                            {
                                tbl_kyc_url.Dispose();
                                tbl_kyc_url = null;
                            }
                            return null;
                        }
                        if (string.IsNullOrEmpty(lcHashkey))
                        {
                            loLdcommon.gcErrormessage = "hashkey not configured. CheckImpsStatus";
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }
                            if (tbl_kyc_url != null)
                            {
                                tbl_kyc_url.Dispose();
                                tbl_kyc_url = null;
                            }
                            return null;
                        }
                        if (string.IsNullOrEmpty(lcClientcode))
                        {
                            loLdcommon.gcErrormessage = "invalid clientcode. CheckImpsStatus";
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }
                            if (tbl_kyc_url != null)
                            {
                                tbl_kyc_url.Dispose();
                                tbl_kyc_url = null;
                            }
                            return null;
                        }
                    }
                    else
                    {
                        // An empty result set has its own message, taken from StringLookup.
                        loLdcommon.gcErrormessage = StringLookup.GetString(267381);
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        if (tbl_kyc_url != null)
                        {
                            tbl_kyc_url.Dispose();
                            tbl_kyc_url = null;
                        }
                        return null;
                    }
                }
                else
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(267381);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    if (tbl_kyc_url != null)
                    {
                        tbl_kyc_url.Dispose();
                        tbl_kyc_url = null;
                    }
                    return null;
                }

                string clientref = lcClientref;
                string clientcode = lcClientcode;
                string chantxnrefno = tcChantxnrefno;
                string hashkey = lcHashkey;
                string usertrxnrefnumber = tcUsrtxnrefno;
                string firmnumber = StringLookup.GetString(267476);
                string lcExtraparam = StringLookup.GetString(267491);
                // The checksum input is the four trimmed values joined with no separator. For
                // example, clientref "A1", clientcode "B2", firm number "F" and channel reference
                // "C9" give "A1B2FC9".
                string lcQueryString = string.Concat(clientref.Trim(),clientcode.Trim(),firmnumber.Trim(),chantxnrefno.Trim());
                // The hash key read from the table is the key for signaturechecksum. Its trimmed
                // result goes into the CHECKSUM field.
                string lcChecksumkey = signaturechecksum(hashkey,lcQueryString);
                // The body is built by plain string concatenation, field by field, in a fixed
                // order. Some separators and one field name come from StringLookup.
                lcPostDat = "{";
                lcPostDat = string.Concat(lcPostDat,"\"CLIENTREF\":\"",clientref.Trim(),"\",");
                lcPostDat = string.Concat(lcPostDat, "\"CLIENTCODE\":\"", clientcode.Trim(), "\",");
                lcPostDat += "\"VERSION\":\"5.0\",";
                lcPostDat = string.Concat(lcPostDat,"\"FIRMNO\":\"",firmnumber.Trim(),"\",");
                lcPostDat = string.Concat(lcPostDat,"\"CHANTXNREFNO\":\"",chantxnrefno.Trim(),"\",");
                lcPostDat = string.Concat(lcPostDat,"\"USERTXNREFNO\":\"",usertrxnrefnumber.Trim(),StringLookup.GetString(151187));
                lcPostDat += "\"AREA\":\"IN\",";
                lcPostDat = string.Concat(lcPostDat,StringLookup.GetString(267684),lcExtraparam.Trim(),"\",");
                lcPostDat = string.Concat(lcPostDat,"\"CHECKSUM\":\"",lcChecksumkey.Trim(),StringLookup.GetString(80126));
                lcPostDat += StringLookup.GetString(151493);
                // The finished JSON is sent as UTF-8 bytes.
                byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(lcPostDat);


                var operationUrl = lcUrl;


                // These ServicePointManager settings are process-wide. They stay in force for
                // every later request made in the process, not only this one. The callback accepts
                // a server certificate only when there are no SSL policy errors.
                System.Net.ServicePointManager.Expect100Continue = true;
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                System.Net.ServicePointManager.ServerCertificateValidationCallback = delegate (object o, X509Certificate cert, X509Chain chain, System.Net.Security.SslPolicyErrors errors) { return (errors == System.Net.Security.SslPolicyErrors.None); };

                //Send the POST request    
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(operationUrl);
                request.ContentType = "application/json";
                request.Method = "POST";
                request.Accept = "application/json";

                // The body must be fully written and the stream closed before GetResponse is
                // called.
                System.IO.Stream stream1 = request.GetRequestStream();
                stream1.Write(byteArray, 0, byteArray.Length);
                stream1.Close();
                if( stream1==null)
                {
                
                }
                else
                {
                   stream1.Dispose();
                   stream1 = null;
                }
                request.KeepAlive = true;

                // HttpWebRequest throws WebException for error status codes. That lands in the
                // catch, which logs the error and returns null.
                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                stream1 = response.GetResponseStream();
                System.IO.StreamReader sr = new System.IO.StreamReader(stream1, System.Text.Encoding.UTF8);
                // The whole reply is read as UTF-8. Whatever JsonStringToDataTable returns, null
                // included, is what the caller gets.
                string loReturnjson = sr.ReadToEnd().ToString();
                DataTable ltblreg = new DataTable();
                ltblreg = JsonStringToDataTable(loReturnjson);



                // Dispose objects
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    // On success the connection is closed here, and the finally then disposes it.
                    loLdcommon.gcConn.Close();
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



                if (byteArray != null)
                {
                    // The request body, which holds the checksum and references, is zeroed before
                    // the reference is dropped.
                    Array.Clear(byteArray,0,byteArray.Length);
                }

                byteArray = null;



                return ltblreg;

            }
            catch (Exception e)
            {

                int currentlinenum = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(e.StackTrace, @":line (\d+)$"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(e.StackTrace, @":line (\d+)$").Index > 0)
                    {
                        currentlinenum = Convert.ToInt32(e.StackTrace.Substring(e.StackTrace.LastIndexOf(StringLookup.GetString(6086)) + 6));
                    }

                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // The label says "File=", but the value is the method name.
                loLdcommon.gcErrormessage = "Exception Occured. Message=" + e.Message + " File=" + System.Reflection.MethodBase.GetCurrentMethod().Name + "  LineNum=" + currentlinenum;

                // Two log entries are written: one carries the SQL query, the other the URL and
                // posted body joined by a StringLookup separator. A failure before the body is
                // built logs it as empty.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber,lcQry);
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(28532) + lcUrl + StringLookup.GetString(28532) + lcPostDat);
                return null;
            }
            finally
            {
                // Runs on early returns too; before the adapter is created moDataadapter may hold
                // whatever the caller left there, and a null value here is skipped.
                if (loLdcommon.moDataadapter != null)
                {
                    // The adapter is disposed on every path that entered the try, including the
                    // early validation returns.
                    loLdcommon.moDataadapter.Dispose();
                }
                loLdcommon.moDataadapter = null;

                // Setting gcConn to null means later code on loLdcommon must not reuse the
                // connection without assigning a new one.
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
