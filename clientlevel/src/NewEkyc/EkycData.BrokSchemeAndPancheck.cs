/*
 * Reads eKYC setup from Oracle and calls a remote PAN verification service. State passes in and
 * out through the shared Cliole object: its open connection gcConn, its adapter slot moDataadapter
 * and its message field gcErrormessage. Both public methods need gcConn already open and refuse to
 * run in a 32-bit process on a 64-bit OS unless tlCalledfromccm is set. Once past those checks,
 * both dispose the connection and set it to null, so a caller must supply a fresh connection for
 * each call. pancheckwithAPI signs the channel id and PAN as CMS with a certificate found through
 * a database record, posts them with the client details, then either returns bank details for a
 * REJECT reply or logs the reply to a table.
 */
namespace NewEkyc
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Data;
    
    using System.Data.OleDb;


    using Oracle.ManagedDataAccess.Client;
    using BLL;
    using clientlevel;
    using MyCertificatePin;
    using System.Security.Cryptography;
    using System.Security.Cryptography.Pkcs;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.IO;
    using Microsoft.VisualBasic;
    using System.Web;
    using System.Security.Cryptography.X509Certificates;
    using System.Net;
    using System.Net.Security;







    public partial class EkycData: BllDisposable
    {

       
        /// <summary>
        /// Returns the rows of BROKER_ESIGN_CERT_MASTER ordered by broker number and bank code,
        /// narrowed to one BROKERNO when lcSchemecode is not empty. It returns null on any failure,
        /// with the reason in gcErrormessage.
        /// </summary>
        public DataTable getBrokSchemeMaster(Cliole loLdcommon, bool tlCalledfromccm = false,String lcSchemecode="")
        {


            
            {

                // This check and the bitness check sit outside the try, so their early returns
                // skip the finally block and leave gcConn and moDataadapter undisposed.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {

                    loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                    return null;
                }


                // A 32-bit process on a 64-bit OS is refused unless tlCalledfromccm is true; the
                // connection is closed, though not disposed, before returning.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess && tlCalledfromccm == false)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;

                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        return null;
                    }

                }


                string lcCmdtxt = "";
                var loEmailTable = new DataTable();
                try
                {
                    lcCmdtxt = "SELECT BANKCODE, BANKNAME, USERID, PSWD, EFORMSUBMISSIONURL, ESIGNURL, CREATED_BY, CREATED_DT,";
                    lcCmdtxt = lcCmdtxt + " EDITED_BY, EDITED_DT, PREV_EDITED_BY, PREV_EDITED_DT, ALIVE, CERT,";
                    lcCmdtxt = lcCmdtxt + " PASSWRD, CERTKEY, ESIGNRESPONSEURL, SECONDARYURL FROM BROKER_ESIGN_CERT_MASTER";

                    // Only the empty string skips the filter. A null lcSchemecode passes this
                    // test, so the WHERE clause is added and the ?? below binds BROKERNO to the
                    // empty string.
                    if (lcSchemecode != string.Empty)
                    {
                        lcCmdtxt = lcCmdtxt + " WHERE BROKERNO=:BROKERNO";
                    }

                    lcCmdtxt = lcCmdtxt + " ORDER BY BROKERNO,BANKCODE";



                    // The code is bound as a parameter rather than concatenated, and the adapter
                    // is stored on loLdcommon so the finally block can dispose it.
                    var loAdapter = new OracleDataAdapter(lcCmdtxt, loLdcommon.gcConn);
                    if (lcSchemecode != string.Empty)
                    {
                        loAdapter.SelectCommand.Parameters.Add(new OracleParameter("BROKERNO", lcSchemecode ?? string.Empty));
                    }
                    loLdcommon.moDataadapter = loAdapter;
                    loLdcommon.moDataadapter.Fill(loEmailTable);

                    // An empty result is treated as missing setup and returns null, the same value
                    // as an error, so only gcErrormessage tells the two cases apart.
                    if (loEmailTable.Rows.Count == 0)
                    {

                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }


                        loLdcommon.gcErrormessage = "No Records Found On Server. Setup Configuration Parameters Before Proceeding. Please Check";

                        if (loEmailTable != null)
                        {
                            loEmailTable.Dispose();
                            loEmailTable = null;
                        }


                        return null;
                    }
                    // On success gcErrormessage holds a count, not an error, e.g. "No of Records
                    // Fetched:3" for three rows.
                    loLdcommon.gcErrormessage = "No of Records Fetched:" + loEmailTable.Rows.Count;



                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }



                    return loEmailTable;


                }
                catch (Exception ex)
                {
                    int lnerrLineno = 0;
                    // The digits after the first ":line " are converted.
                    if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @":line [0-9]+"))
                    {
                        try
                        {
                            if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line [0-9]+").Index > 0)
                                lnerrLineno = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                        }
                        catch (Exception)
                        {
                            // A number too large for Int32 ends up here and falls back to 0.
                            lnerrLineno = 0;
                        }

                    }
                    // The method name comes from reflection. No separator is placed before
                    // LineNumber, e.g. "Method Name:getBrokSchemeMasterLineNumber:94".
                    loLdcommon.gcErrormessage = "Error Message:" + ex.Message + Environment.NewLine + "Method Name:" + System.Reflection.MethodInfo.GetCurrentMethod().Name + "LineNumber:" + lnerrLineno.ToString();

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loLdcommon.WriteToErrorLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcCmdtxt);
                    return null;
                }
                finally
                {
                    // Runs after every return inside the try, including success, so the returned
                    // DataTable leaves this method with gcConn already disposed and set to null.
                    loLdcommon.moDataadapter.Dispose();
                    loLdcommon.moDataadapter = null;

                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }

            }


        }




        /// <summary>
        /// Verifies a PAN with a remote service. It returns a string only for an eleven-field
        /// REJECT reply: "Error Message:" followed by bank name or code, IFSC, MICR and account
        /// number joined by pipes. Every other outcome, success included, returns null and reports
        /// through gcErrormessage.
        /// </summary>
        public string pancheckwithAPI(Cliole loLdcommon, int tnAngleselection , string tcPannumber,bool tlCalledfromccm,string tcName, string tcdob,string tcFathername)

        {



            try
            {

                var lcCmdtxt = string.Empty;

                // Unlike in getBrokSchemeMaster, these checks sit inside the try, so even their
                // early returns reach the finally block that disposes gcConn.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {

                    loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                    return null;
                }


                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess && tlCalledfromccm == false)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;

                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        return null;
                    }

                }



                var loLdtWindDetail = new DataTable();


                //we should load the certifcate details from db otherwise we need to hardcode the certificate code


                string lcurl = "";
                string lcSerialNumber = "";
                string lcCredentials = "";
                string lcChannelId = "";
                string lcPassword = "";
                string lcCertKey = "Y";
                bool blFailure = false;
                string lcNewMsgbody = "";


                // Only the first row is read, so if several live rows share this category, the one
                // used depends on the order the database returns them in.
                lcCmdtxt = "SELECT SERIALNUMBER, CREDENTIALS, CHANNEL_ID, PASSWORD, CERTKEY FROM BROKER_CERT_MASTER WHERE ALIVE=1 AND CATEGORY = 'KYC_API_CERT'";


               

                loLdcommon.moDataadapter = new OracleDataAdapter(lcCmdtxt, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loLdtWindDetail);

                // If no row is found, every value keeps its default: CertKey stays "Y" and the
                // store branch is taken with an empty serial number and an empty service address.
                if (loLdtWindDetail.Rows.Count > 0)
                {


                    lcCredentials = Convert.ToString(loLdtWindDetail.Rows[0]["CREDENTIALS"]);
                    lcSerialNumber = Convert.ToString(loLdtWindDetail.Rows[0]["SERIALNUMBER"]);
                    lcChannelId = Convert.ToString(loLdtWindDetail.Rows[0]["CHANNEL_ID"]);
                    // The stored password is base64 Triple DES text decrypted with the fixed key
                    // passed here; a malformed value throws and is handled in the catch.
                    lcPassword = Decrypt(Convert.ToString(loLdtWindDetail.Rows[0]["PASSWORD"]), "<PASSWORD_DECRYPTION_KEY>");
                    lcurl = Convert.ToString(loLdtWindDetail.Rows[0]["CERTKEY"]);
                    // CERTKEY chooses the signing source: exactly "Y" uses the CurrentUser
                    // personal store, and any other value loads the pfx file from the Certificates
                    // folder under the application base directory.
                    lcCertKey = Convert.ToString(loLdtWindDetail.Rows[0]["CERTKEY"]);
                    
                }
                string lcPath = System.AppDomain.CurrentDomain.BaseDirectory.ToString();
                string tdTimestamp = DateTime.Now.ToString("yyyyMMddHHmmss");

                // The CREDENTIALS column supplies the address that WebRequest.Create uses for the
                // request below.
                string lcuniqueid = lcCredentials;
                // The UniqueId header value is the trimmed channel id, a pipe and the current date
                // as yyyyMMdd; the content signed below uses the untrimmed channel id.
                string lcSubscriberId = lcChannelId.Trim() + "|" + DateTime.Now.ToString("yyyyMMdd");



                string lcPan = tcPannumber.Trim();
                string lcMsgBody1 = "";


                // The signed content is the channel id and the trimmed PAN joined by a pipe,
                // encoded as ASCII, so any non-ASCII character becomes a question mark before
                // signing.
                var lcMsgBody2 = lcChannelId + "|" + lcPan;
                byte[] lcMsg = System.Text.Encoding.ASCII.GetBytes(lcMsgBody2);

                var lcCertificate = new X509Certificate2();



                if (lcCertKey == "Y")
                {
                    var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);


                    // OpenExistingOnly makes Open throw if the store does not exist, and the catch
                    // then reports it.
                    store.Open(OpenFlags.OpenExistingOnly);

                    X509Certificate2Collection MyCerts = store.Certificates;

                    string lccollectstr = string.Empty;

                    foreach (X509Certificate2 certificate in MyCerts)
                    {

                        lccollectstr = lccollectstr + certificate.Issuer + ':' + certificate.SerialNumber + Environment.NewLine;
                    }


                    // With validOnly false the match is by serial number alone, so an expired or
                    // untrusted certificate is still used; only the first match is taken.
                    X509Certificate2Collection signingCert = MyCerts.Find(X509FindType.FindBySerialNumber, lcSerialNumber, false);

                    if (signingCert.Count == 0)
                    {
                        loLdcommon.gcErrormessage = "There are no certificate available with the serial number:" + lcSerialNumber;

                        if (loLdtWindDetail != null)
                        {
                            loLdtWindDetail.Dispose();
                            loLdtWindDetail = null;
                        }


                        return null;

                    }

                    lcCertificate = signingCert[0];

                    //we should set the password for accesing the private key

                    lcCertificate.SetPinForPrivateKey(lcPassword);

                    // The true argument makes the signature detached: the encoded CMS holds the
                    // signature and signer data but not the content, so the receiver must rebuild
                    // channel|PAN to verify it.
                    SignedCms cms = new SignedCms(
                                        new ContentInfo(lcMsg),
                                        true
                                    );

                    // Create a signer object.
                    CmsSigner signer = new CmsSigner(
                            SubjectIdentifierType.IssuerAndSerialNumber,
                            lcCertificate);

                    // Only the signer's own certificate is embedded, not its chain.
                    signer.IncludeOption = X509IncludeOption.EndCertOnly;


                    // With silent set to false, the platform may prompt the user if the private
                    // key requires it.
                    cms.ComputeSignature(signer, false);
                    lcMsg = cms.Encode();

                    // The DER bytes from Encode are base64 encoded here and URL encoded again when
                    // placed in the post body.
                    lcMsgBody1 = Convert.ToBase64String(lcMsg);




                }

                else
                {
                    var lcbinarycertificate = lcPath + @"\\Certificates\\kycresponse.pfx";

                    if (!(File.Exists(lcbinarycertificate)))
                    {
                        // The error text shows only the base directory, not the full pfx path.
                        loLdcommon.gcErrormessage = "Pfx file  does not exists:" + (lcPath);

                        if (loLdtWindDetail != null)
                        {
                            loLdtWindDetail.Dispose();
                            loLdtWindDetail = null;
                        }


                        return null;

                    }

                    // MachineKeySet keeps the loaded private key in the machine key store rather
                    // than the user profile. This branch leaves the signer's include option at its
                    // default.
                    lcCertificate = new X509Certificate2(lcbinarycertificate, lcPassword, X509KeyStorageFlags.MachineKeySet);

                    SignedCms cms = new SignedCms(
                        new ContentInfo(lcMsg),
                        true
                    );

                    // Create a signer object.
                    CmsSigner signer = new CmsSigner(
                            SubjectIdentifierType.IssuerAndSerialNumber,
                            lcCertificate);


                    cms.ComputeSignature(signer, false);
                    lcMsg = cms.Encode();

                    lcMsgBody1 = Convert.ToBase64String(lcMsg);

                }


                // ServicePointManager settings are static and apply to every later HttpWebRequest
                // in the process, not just this call; they are set again before the request stream
                // is opened.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol =

                        SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

                // The callback passes validation only when SslPolicyErrors is None, so a server
                // with a name mismatch or an untrusted chain still fails the handshake.
                ServicePointManager.ServerCertificateValidationCallback =
               new System.Net.Security.RemoteCertificateValidationCallback(
                     AcceptAnyServerCertificate
                  );




                var request = (HttpWebRequest)WebRequest.Create(lcuniqueid);


                // Name, father's name and date of birth are escaped as JSON strings, the signature
                // is URL encoded inside the JSON, and the PAN goes in trimmed but unescaped.
                var lcpostData = $"{{\"PANNO\": \"{lcPan}\", \"Name\": \"{HttpUtility.JavaScriptStringEncode(tcName)}\", \"Father_name\": \"{HttpUtility.JavaScriptStringEncode(tcFathername)}\", \"DOB\": \"{HttpUtility.JavaScriptStringEncode(tcdob)}\", \"authsignature\": \"{HttpUtility.UrlEncode(lcMsgBody1)}\"}}";
                

                byte[] byteArray = Encoding.ASCII.GetBytes(lcpostData);


                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // ASCII encoding gives one byte per character, so lcpostData.Length equals
                // byteArray.Length; a 180-character body sends 180 bytes.
                request.ContentLength = lcpostData.Length;
                // The headers carry fixed user and role values, the channel id, the yyyyMMddHHmmss
                // timestamp taken before signing, and the UniqueId built above.
                request.Headers.Add("channel_id", lcChannelId.Trim());
                request.Headers.Add("userName", "ekyc");
                request.Headers.Add("timestamp", tdTimestamp);
                request.Headers.Add("UniqueId", lcSubscriberId);
                request.Headers.Add("role", "Maker");




                //we added the certicate for api which we going to run

                int i = request.ClientCertificates.Add(lcCertificate);


                ServicePointManager.Expect100Continue = true;

                ServicePointManager.SecurityProtocol =
                     SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

                ServicePointManager.ServerCertificateValidationCallback =
                new System.Net.Security.RemoteCertificateValidationCallback(
                AcceptAnyServerCertificate
                );



                // Writing the body sends the request. TLS or HTTP failures here or in GetResponse
                // throw into the catch, including non-success status codes, which HttpWebRequest
                // raises as WebException.
                using (var dataStream = request.GetRequestStream())
                {
                    dataStream.Write(byteArray, 0, byteArray.Length);
                }



                string lcresponseJSON;
                using (var lresponse = request.GetResponse())
                using (var loReader = new StreamReader(lresponse.GetResponseStream()))
                {
                    lcresponseJSON = loReader.ReadToEnd();
                }






                // Strings.Split with a limit of -1 keeps every field, empty ones included, so the
                // count check below sees exactly how many pipes the reply holds; ten pipes give
                // eleven fields.
                var lcresponseJSONArray = Microsoft.VisualBasic.Strings.Split(lcresponseJSON, "|", -1);


                // Only an eleven-field reply whose first field is REJECT counts as a failure. Any
                // other shape, JSON included, is treated as passed and logged.
                if (lcresponseJSONArray.Count() == 11)
                {


                    string lcVerificationstatus = "";
                    string lcBankCode = "";
                    string lcAccountNo = "";
                    string lcIFSCCode = "";
                    string lcMicrCode = "";

                    lcVerificationstatus = lcresponseJSONArray[0].Trim();


                    //failure(ieif reject)
                    if (lcVerificationstatus == "REJECT")
                    {
                        blFailure = true;
                        // Field 1 is not read; fields 2 to 5 are bank code, account number, IFSC
                        // and MICR.
                        lcBankCode = lcresponseJSONArray[2].Trim();
                        lcAccountNo = lcresponseJSONArray[3].Trim();
                        lcIFSCCode = lcresponseJSONArray[4].Trim();
                        lcMicrCode = lcresponseJSONArray[5].Trim();

                        loLdcommon.gcErrormessage = "";
                        loLdtWindDetail = new DataTable();
                        string lcBankName = "";
                        // The bank code is looked up through a parameter; when no name is found,
                        // the raw code is used in its place in the message.
                        lcCmdtxt = "SELECT BANKNAME FROM BANK_CODE_MASTER WHERE BANKCODE = :BANKCODE";
                        var loBankAdapter = new OracleDataAdapter(lcCmdtxt, loLdcommon.gcConn);
                        loBankAdapter.SelectCommand.Parameters.Add(new OracleParameter("BANKCODE", lcBankCode));
                        loLdcommon.moDataadapter = loBankAdapter;
                        int lnDtarowsaffected = loLdcommon.moDataadapter.Fill(loLdtWindDetail);
                        var lcerrorMessage = string.Empty;

                        if (loLdtWindDetail.Rows.Count > 0)
                        {
                            lcBankName = Convert.ToString(loLdtWindDetail.Rows[0]["BANKNAME"]);
                            lcerrorMessage = lcBankName + "|" + lcIFSCCode + "|" + lcMicrCode + "|" + lcAccountNo;
                        }
                        else
                        {
                            lcerrorMessage = lcBankCode + "|" + lcIFSCCode + "|" + lcMicrCode + "|" + lcAccountNo;
                        }

                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        // gcErrormessage gets a fixed marker while the details go into the return
                        // value. Name X, IFSC I, MICR M and account A give "Error
                        // Message:X|I|M|A".
                        loLdcommon.gcErrormessage = "Bank Health Failed|!!";
                        if (loLdtWindDetail != null)
                        {
                            loLdtWindDetail.Dispose();
                            loLdtWindDetail = null;
                        }

                        return "Error Message:" + lcerrorMessage;

                    }
                    else
                    {
                        blFailure = false;
                        // Tabs, carriage returns and line feeds are removed before the reply is
                        // stored.
                        lcNewMsgbody = System.Text.RegularExpressions.Regex.Replace(lcresponseJSON, @"\t|\n|\r", "");
                    }

                }

                else
                {
                    blFailure = false;
                    lcNewMsgbody = System.Text.RegularExpressions.Regex.Replace(lcresponseJSON, @"\t|\n|\r", "");                    
                }







                if (!blFailure)
                {

                    //Log the response
                    loLdtWindDetail = new DataTable();
                    // Fill runs the INSERT through the adapter's select command, with the cleaned
                    // response text bound as a parameter.
                    lcCmdtxt = "INSERT INTO BANK_HEALTH_API_INFO (STATUS, RESPONSE, CREATED_DT) VALUES ('PASSED', :RESPONSE, SYSDATE)";
                    var loLogAdapter = new OracleDataAdapter(lcCmdtxt, loLdcommon.gcConn);
                    loLogAdapter.SelectCommand.Parameters.Add(new OracleParameter("RESPONSE", lcNewMsgbody));
                    loLdcommon.moDataadapter = loLogAdapter;
                    int lnDtarowsaffected = loLdcommon.moDataadapter.Fill(loLdtWindDetail);
                    string lccomments = string.Empty;

                    // The message depends on whether Fill put rows into the table. With rows, the
                    // first RESPONSE value follows a failure prefix; without rows, the message
                    // carries the whole logged body.
                    if (loLdtWindDetail.Rows.Count > 0)
                    {
                        lccomments = Convert.ToString(loLdtWindDetail.Rows[0]["RESPONSE"]);
                        loLdcommon.gcErrormessage = "Failed-Logging response ; Reason:" +  lccomments;
                    }
                    else
                    {
                        loLdcommon.gcErrormessage = "No records updated in database While Inserting the PAN INFO searc responses :" + lcNewMsgbody;
                    }

                }


                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }





                if (loLdtWindDetail != null)
                {
                    loLdtWindDetail.Dispose();
                    loLdtWindDetail = null;
                }


                // The logged outcome also returns null, so callers must read gcErrormessage to
                // learn what happened.
                return null;

                


            }
            catch (Exception ex)
            {

                int lnerrLineno = 0;
                // Line number extraction works the same way as in getBrokSchemeMaster, but the
                // error log here receives no command text.
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @":line [0-9]+"))
                {
                    try
                    {
                        if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line [0-9]+").Index > 0)
                            lnerrLineno = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);

                    }
                    catch (Exception ex1)
                    {
                        lnerrLineno = 0;
                    }


                }
                loLdcommon.gcErrormessage = "Error Message:" + ex.Message + Environment.NewLine + "Method Name:" + System.Reflection.MethodInfo.GetCurrentMethod().Name + "LineNumber:" + lnerrLineno.ToString();

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                loLdcommon.WriteToErrorLog("pancheckwithAPI", ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return null;
            }
            finally
            {
                // The null-conditional covers a run where no adapter was created, such as an early
                // return from the connection checks.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;

                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }


        /// <summary>
        /// Reverses Triple DES encryption. The key is the 16-byte MD5 hash of the UTF-8 key text,
        /// used in ECB mode with PKCS7 padding, and the plain bytes are read back as UTF-8. Input
        /// that is not base64 throws FormatException, and a wrong key usually fails the padding
        /// check with CryptographicException.
        /// </summary>
        public static string Decrypt(string toDecrypt, string CryptingKey)
        {
            byte[] lbKey;
            byte[] lbResult;
            byte[] lbCipher = Convert.FromBase64String(toDecrypt);

            using (var loHash = new MD5CryptoServiceProvider())
            {
                lbKey = loHash.ComputeHash(Encoding.UTF8.GetBytes(CryptingKey));
                // Clear releases the hash object once the key is derived; the key bytes remain in
                // lbKey.
                loHash.Clear();

                var loTripleDes = new TripleDESCryptoServiceProvider
                {
                    Key = lbKey,
                    Mode = CipherMode.ECB,
                    Padding = PaddingMode.PKCS7
                };

                using (ICryptoTransform loDecryptor = loTripleDes.CreateDecryptor())
                {
                    lbResult = loDecryptor.TransformFinalBlock(lbCipher, 0, lbCipher.Length);
                    loTripleDes.Clear();
                }
            }

            return Encoding.UTF8.GetString(lbResult);
        }


        /// <summary>
        /// Returns true only when the platform reported no SSL policy errors; sender, certificate
        /// and chain are not examined.
        /// </summary>
        private bool AcceptAnyServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }


    }
}
