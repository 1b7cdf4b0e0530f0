/*
 * Reads scheme master rows and verifies a PAN through a remote HTTPS service, both over an Oracle
 * connection held on the passed Cliole object. Each public method requires that connection to be
 * open, and it refuses a 32-bit process on a 64-bit OS unless tlCalledfromccm is set. Results come
 * back as return values, while status or error text is left in gcErrormessage. Once a method
 * enters its try block, its finally disposes the data adapter and the connection and sets both to
 * null, so each call needs a freshly opened connection. The PAN check signs the input with an
 * X.509 certificate as CMS, posts it, and parses a separator-delimited reply; it uses Decrypt to
 * recover the certificate password, and it takes all SQL, field names and messages from
 * StringLookup by number.
 */
using BLL;
using clientlevel;
using EncodedStrings;
using System;
using System.Data;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Web;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Microsoft.VisualBasic;
using System.Security.Cryptography.Pkcs;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;

namespace NewEkyc
{
    /// <summary>
    /// The methods shown keep their working state on the Cliole instance passed in rather than on
    /// this object: its gcConn, moDataadapter, gcErrormessage and error log.
    /// </summary>
    public class EkycData : BllDisposable
    {
        /// <summary>
        /// This function gets CCM details from database
        /// </summary>
        /// <param name="loLdcommon"></param>
        /// <param name="tlCalledfromccm"></param>
        /// <param name="lcSchemecode"></param>
        /// <returns></returns>
        public DataTable getBrokSchemeMaster(Cliole loLdcommon, bool tlCalledfromccm = false, string lcSchemecode = "")
        {
            // Returns early without touching the connection when it isn't open. Because this
            // return and the one below come before the try, the finally block does not run for
            // them and gcConn is left in place; the 64-bit check closes the connection before
            // returning.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(24);
                return null;
            }
            // A 32-bit process on a 64-bit OS is refused unless tlCalledfromccm is true; on a
            // 32-bit OS the check is skipped entirely.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess && !tlCalledfromccm)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(228);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }

            string lcStrsql = string.Empty;
            DataTable loDtbl = new DataTable();

            try
            {
                // The query is built from four fixed fragments, and the optional scheme filter
                // goes before the closing fragment added at 66, so it must stay between them.
                lcStrsql = StringLookup.GetString(76366);
                lcStrsql += StringLookup.GetString(76578);
                lcStrsql += StringLookup.GetString(76786);
                lcStrsql += StringLookup.GetString(29364);

                // The default "" skips the filter. Single quotes are doubled before the value is
                // placed between quoted fragments, e.g. AB'C becomes AB''C. A null scheme code
                // also passes this check, and ?. then appends nothing between the fragments.
                if (lcSchemecode != string.Empty)
                {
                    lcStrsql = lcStrsql + StringLookup.GetString(29427) + lcSchemecode?.Replace("'", "''") + StringLookup.GetString(738);
                }

                lcStrsql += StringLookup.GetString(29472);



                // The adapter is stored on loLdcommon so finally can dispose it; Fill on an
                // already open connection leaves it open, so it is closed explicitly below.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcStrsql, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loDtbl);

                // An empty result counts as failure: the table is disposed and null is returned,
                // so only gcErrormessage tells this case apart from a query error.
                if (loDtbl.Rows.Count == 0)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    loLdcommon.gcErrormessage = StringLookup.GetString(71760);
                    loDtbl?.Dispose();
                    loDtbl = null;
                    return null;
                }

                // On success gcErrormessage carries a fixed prefix followed by the row count, e.g.
                // 3 rows gives the prefix then "3".
                loLdcommon.gcErrormessage = StringLookup.GetString(6065) + loDtbl.Rows.Count.ToString();

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                return loDtbl;
            }

            catch (Exception caughtException)
            {
                // Tries to recover a line number from the stack trace. Only when the pattern
                // matches past position 0 is the text 6 characters after the marker read up to the
                // first non-digit; with no digits there TryParse leaves lnLineNumber at 0.
                int lnLineNumber = 0;

                if (Regex.IsMatch(caughtException.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(caughtException.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        int.TryParse(new string(caughtException.StackTrace.Substring(caughtException.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6).TakeWhile(char.IsDigit).ToArray()), out lnLineNumber);
                    }
                }

                // The message combines the exception text, the method name from reflection and the
                // line number, which is 0 when none was found.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + caughtException.Message + Environment.NewLine + StringLookup.GetString(42321) + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + lnLineNumber.ToString();

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // Logs the SQL built so far, so a failure during Fill records the exact query
                // including any scheme filter.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, caughtException.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcStrsql);
                return null;
            }

            finally
            {
                // Runs after every return inside try, including success. Afterwards
                // loLdcommon.gcConn is null, so a caller must assign and open a new connection
                // before the next call.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }


        /// <summary>
        /// This function validate the pan
        /// </summary>
        /// <param name="loLdcommon"></param>
        /// <param name="tnAngleselection"></param>
        /// <param name="tcPannumber"></param>
        /// <param name="tlCalledfromccm"></param>
        /// <param name="tcName"></param>
        /// <param name="tcdob"></param>
        /// <param name="tcFathername"></param>
        /// <returns></returns>
        public string pancheckwithAPI(Cliole loLdcommon, int tnAngleselection, string tcPannumber, bool tlCalledfromccm, string tcName,
            string tcdob, string tcFathername)
        {
            // Unlike getBrokSchemeMaster, the connection and architecture checks sit inside the
            // try, so even these early returns reach finally and dispose the connection.
            try
            {
                string lcStrsql = string.Empty;
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(24);
                    return null;
                }
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess && !tlCalledfromccm)
                    {
                        loLdcommon.gcErrormessage = StringLookup.GetString(228);
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
                DataTable loDtbl = new DataTable();
                string lcUserid = string.Empty;
                string lcCert_serial = string.Empty;
                string lcAes_key = string.Empty;
                string lcCert_password = string.Empty;
                string lcUploadurl = string.Empty;
                // This default app flag stays in effect when the configuration query returns no
                // row; the flag decides below which certificate source is used.
                string lcAppFlag = StringLookup.GetString(6790);
                bool llPanvalid = false;

                // Eight fixed fragments form the configuration query. Only the first row is read;
                // any further rows are ignored.
                lcStrsql = StringLookup.GetString(77052);
                lcStrsql += StringLookup.GetString(77129);
                lcStrsql += StringLookup.GetString(77198);
                lcStrsql += StringLookup.GetString(77271);
                lcStrsql += StringLookup.GetString(77340);
                lcStrsql += StringLookup.GetString(77415);
                lcStrsql += StringLookup.GetString(77488);
                lcStrsql += StringLookup.GetString(77559);

                loLdcommon.moDataadapter = new OracleDataAdapter(lcStrsql, loLdcommon.gcConn);
                int lnAddedrows = loLdcommon.moDataadapter.Fill(loDtbl);

                if (loDtbl.Rows.Count > 0)
                {
                    // If no row comes back, all of these stay empty and the later steps run with
                    // empty values.
                    lcUserid = Convert.ToString(loDtbl.Rows[0][StringLookup.GetString(77602)]);
                    lcCert_serial = Convert.ToString(loDtbl.Rows[0][StringLookup.GetString(77629)]);
                    lcAes_key = Convert.ToString(loDtbl.Rows[0][StringLookup.GetString(77658)]);
                    // The stored certificate password is Base64 TripleDES ciphertext, recovered
                    // with Decrypt and a fixed key from StringLookup.
                    lcCert_password = Decrypt(Convert.ToString(loDtbl.Rows[0][StringLookup.GetString(77691)]), StringLookup.GetString(77720));
                    lcUploadurl = Convert.ToString(loDtbl.Rows[0][StringLookup.GetString(77733)]);
                    lcAppFlag = Convert.ToString(loDtbl.Rows[0][StringLookup.GetString(77766)]);
                }

                string lcExecutable = AppDomain.CurrentDomain.BaseDirectory.ToString();


                string lcDateTime = DateTime.Now.ToString(StringLookup.GetString(77799));
                // The HTTP request is sent to the value read at 186 into lcUserid.
                string tcUrl = lcUserid;
                // AppID joins the trimmed key, a fixed separator and the current time in a second
                // format; both it and lcDateTime come from the local clock at call time.
                string AppID = lcAes_key.Trim() + StringLookup.GetString(77838) + DateTime.Now.ToString(StringLookup.GetString(77841));
                string Inputstringdata = tcPannumber.Trim();
                string lcSignedAadhaarData = "";

                // The signed content is the AES-key column value, a separator and the trimmed PAN,
                // encoded as ASCII. The signature is detached (true at 236), so only the signature
                // block is sent, not this content.
                byte[] encodedMessage = System.Text.Encoding.ASCII.GetBytes(lcAes_key + StringLookup.GetString(6072) + Inputstringdata);

                X509Certificate2 certImp = new X509Certificate2();

                // With the matching flag, the certificate comes from the current user's personal
                // store by serial number; otherwise a certificate file under the application base
                // directory is loaded with the decrypted password.
                if (lcAppFlag == StringLookup.GetString(6787))
                {
                    X509Store moStore = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                    moStore.Open(OpenFlags.OpenExistingOnly);
                    X509Certificate2Collection cers = moStore.Certificates;
                    string lcStoreData = string.Empty;

                    foreach (X509Certificate2 cer in cers)
                    {
                        lcStoreData = lcStoreData + cer.Issuer + StringLookup.GetString(31565) + cer.SerialNumber + StringLookup.GetString(77882);
                    }



                    // Find with validOnly false also returns expired or untrusted certificates.
                    // When none has the serial, the method returns null with the serial in the
                    // message.
                    X509Certificate2Collection certCol = cers.Find(X509FindType.FindBySerialNumber, lcCert_serial, false);
                    if (certCol.Count == 0)
                    {
                        loLdcommon.gcErrormessage = StringLookup.GetString(77889) + lcCert_serial;

                        loDtbl?.Dispose();
                        loDtbl = null;
                        return null;
                    }

                    certImp = certCol[0];


                    // Sets the private key's PIN before signing. ComputeSignature is called with
                    // silent false, which would let a PIN prompt appear if the key still needed
                    // one.
                    MyCertificatePin.X509Certificate2Extension.SetPinForPrivateKey(certImp, lcCert_password);

                    SignedCms cms = new SignedCms(new ContentInfo(encodedMessage), true);
                    CmsSigner cmsSigner = new CmsSigner(SubjectIdentifierType.IssuerAndSerialNumber, certImp);
                    if (lcAppFlag == StringLookup.GetString(6787))
                    {
                        // EndCertOnly puts just the signing certificate, not its chain, into the
                        // CMS message.
                        cmsSigner.IncludeOption = X509IncludeOption.EndCertOnly;
                    }
                    cms.ComputeSignature(cmsSigner, false);
                    // After Encode, encodedMessage holds the DER-encoded signature block, which is
                    // Base64 encoded for the form post.
                    encodedMessage = cms.Encode();
                    lcSignedAadhaarData = Convert.ToBase64String(encodedMessage);
                }

                else
                {
                    // The file must exist before loading. MachineKeySet keeps the imported private
                    // key in the machine key store rather than the user profile.
                    string lcCertpath = lcExecutable + StringLookup.GetString(78004);

                    if (!File.Exists(lcCertpath))
                    {
                        loLdcommon.gcErrormessage = StringLookup.GetString(78033) + lcExecutable;
                        loDtbl?.Dispose();
                        loDtbl = null;
                        return null;
                    }

                    certImp = new X509Certificate2(lcCertpath, lcCert_password, X509KeyStorageFlags.MachineKeySet);

                    SignedCms cms = new SignedCms(new ContentInfo(encodedMessage), true);
                    CmsSigner cmsSigner = new CmsSigner(SubjectIdentifierType.IssuerAndSerialNumber, certImp);
                    if (lcAppFlag == StringLookup.GetString(6787))
                    {
                        cmsSigner.IncludeOption = X509IncludeOption.EndCertOnly;
                    }
                    cms.ComputeSignature(cmsSigner, false);
                    encodedMessage = cms.Encode();
                    lcSignedAadhaarData = Convert.ToBase64String(encodedMessage);
                }


                // These ServicePointManager settings are process-wide and affect later HTTP
                // requests in the application domain. The callback accepts the server certificate
                // only when there are no SSL policy errors.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(AcceptAnyCertificate);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(tcUrl);
                string postData = StringLookup.GetString(78130);
                // Each user value is URL-encoded before being joined with fixed field names and
                // separators into a form body.
                postData += StringLookup.GetString(78163) + HttpUtility.UrlEncode(Inputstringdata) + StringLookup.GetString(78178);
                postData += StringLookup.GetString(78183) + HttpUtility.UrlEncode(tcName) + StringLookup.GetString(78178);
                postData += StringLookup.GetString(78200) + HttpUtility.UrlEncode(tcFathername) + StringLookup.GetString(78178);
                postData += StringLookup.GetString(78229) + HttpUtility.UrlEncode(tcdob);
                postData += StringLookup.GetString(78244);
                postData += StringLookup.GetString(78253) + HttpUtility.UrlEncode(lcSignedAadhaarData);
                postData += StringLookup.GetString(78282);
                byte[] byteArray = System.Text.Encoding.ASCII.GetBytes(postData);

                request.Method = StringLookup.GetString(78291);
                request.ContentType = StringLookup.GetString(78300);
                // ContentLength is set from the character count; it must equal the number of bytes
                // written at 306, which holds while ASCII encoding yields one byte per character.
                request.ContentLength = postData.Length;

                request.Headers.Add(StringLookup.GetString(78367), lcAes_key.Trim());
                request.Headers.Add(StringLookup.GetString(78382), StringLookup.GetString(78409));
                request.Headers.Add(StringLookup.GetString(78412), lcDateTime);
                request.Headers.Add(StringLookup.GetString(78437), AppID);
                request.Headers.Add(StringLookup.GetString(78466), StringLookup.GetString(78481));

                // The same certificate that signed the data is presented as the TLS client
                // certificate.
                request.ClientCertificates.Add(certImp);

                ServicePointManager.Expect100Continue = true;
                // Narrows the protocol to TLS 1.2 only, replacing the wider set from 274, before
                // GetRequestStream opens the connection.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(AcceptAnyCertificate);


                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(byteArray, 0, byteArray.Length);
                }
                // GetResponse throws WebException on an HTTP error status, so such replies end in
                // the catch block rather than in the parsing below.
                WebResponse response = request.GetResponse();
                Stream dataStream = ((HttpWebResponse)response).GetResponseStream();
                StreamReader reader = new StreamReader(dataStream);
                string responseFromServer = reader.ReadToEnd();



                // The reply is split on the separator with no limit. Only a reply of exactly 11
                // fields whose first field equals the success marker counts as a valid PAN.
                string[] stringArray = Strings.Split(responseFromServer, StringLookup.GetString(6072), -1, CompareMethod.Binary);
                if (stringArray.Count() == 11)
                {
                    string lcPanNumber = "";
                    string lcFathersName = "";
                    string lcDob = "";
                    string lcErrors = "";
                    string lcNsdlSeedingResponse = "";

                    lcErrors = stringArray[0].Trim();

                    if (lcErrors == StringLookup.GetString(78409))
                    {
                        llPanvalid = true;

                        // Fields 2 to 5 are taken as PAN, father's name, date of birth and status;
                        // fields 1 and 6 to 10 are not read.
                        lcPanNumber = stringArray[2].Trim();
                        lcFathersName = stringArray[3].Trim();
                        lcDob = stringArray[4].Trim();
                        string lcStatusCD = stringArray[5].Trim();


                        loLdcommon.gcErrormessage = "";
                        loDtbl = new DataTable();
                        // A second query on the still-open connection looks up the returned PAN,
                        // with quotes doubled. This is why the connection is closed only after it.
                        lcStrsql = StringLookup.GetString(78484) + lcPanNumber.Replace("'", "''") + StringLookup.GetString(738);


                        loLdcommon.moDataadapter = new OracleDataAdapter(lcStrsql, loLdcommon.gcConn);
                        int lnrowsadded = loLdcommon.moDataadapter.Fill(loDtbl);


                        string lcVname = string.Empty;
                        lcNsdlSeedingResponse = "";
                        // When a row is found, its name column replaces the PAN as the first
                        // field. Without a row the result is the prefix, then PAN, DOB, status and
                        // father's name joined by the separator.
                        if (loDtbl.Rows.Count > 0)
                        {
                            lcVname = Convert.ToString(loDtbl.Rows[0][StringLookup.GetString(78680)]);
                            lcNsdlSeedingResponse = lcVname + StringLookup.GetString(6072) + lcDob + StringLookup.GetString(6072) + lcStatusCD + StringLookup.GetString(6072) + lcFathersName;
                        }
                        else
                        {
                            lcNsdlSeedingResponse = lcPanNumber + StringLookup.GetString(6072) + lcDob + StringLookup.GetString(6072) + lcStatusCD + StringLookup.GetString(6072) + lcFathersName;
                        }

                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        // On success gcErrormessage holds a fixed message and the data goes out in
                        // the return value, which starts with the same prefix getBrokSchemeMaster
                        // uses before its row count.
                        loLdcommon.gcErrormessage = StringLookup.GetString(11542);
                        loDtbl?.Dispose();
                        loDtbl = null;

                        return StringLookup.GetString(6065) + lcNsdlSeedingResponse;
                    }

                    else
                    {
                        llPanvalid = false;
                    }

                }

                // Reached for any reply that is not a valid 11-field success. A pattern is
                // stripped from the raw reply before it is used as a lookup key.
                string LcErrormess1 = Regex.Replace(responseFromServer, StringLookup.GetString(78705), "");

                if (!llPanvalid)
                {
                    loDtbl = new DataTable();
                    // Looks up a stored text for the reply. If one is found, gcErrormessage gets a
                    // prefix plus that text; otherwise it gets a different prefix plus the
                    // stripped reply.
                    lcStrsql = StringLookup.GetString(78722) + LcErrormess1.Replace("'", "''") + StringLookup.GetString(738);
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcStrsql, loLdcommon.gcConn);
                    int lnrowsadded = loLdcommon.moDataadapter.Fill(loDtbl);

                    string lcVname = string.Empty;
                    if (loDtbl.Rows.Count > 0)
                    {
                        lcVname = Convert.ToString(loDtbl.Rows[0][StringLookup.GetString(78680)]);

                        loLdcommon.gcErrormessage = StringLookup.GetString(78918) + lcVname;
                    }
                    else
                    {
                        loLdcommon.gcErrormessage = StringLookup.GetString(78975) + LcErrormess1;
                    }
                }

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loDtbl?.Dispose();
                loDtbl = null;

                // A null return therefore always means failure, with the reason left in
                // gcErrormessage.
                return null;
            }

            catch (Exception caughtException)
            {
                int lnLineNumber = 0;

                if (Regex.IsMatch(caughtException.StackTrace, StringLookup.GetString(6075)))
                {
                    try
                    {
                        if (Regex.Match(caughtException.StackTrace, StringLookup.GetString(6075)).Index > 0)
                        {
                            // Here the whole remainder after the marker is converted, so any text
                            // after the digits makes Convert.ToInt32 throw; the inner catch then
                            // leaves lnLineNumber at 0.
                            lnLineNumber = Convert.ToInt32(caughtException.StackTrace.Substring(caughtException.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                        }
                    }

                    catch (Exception)
                    {
                        lnLineNumber = 0;
                    }
                }

                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + caughtException.Message + Environment.NewLine + StringLookup.GetString(42321) + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + lnLineNumber.ToString();

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // Logs under a fixed name and fixed text instead of the SQL, unlike
                // getBrokSchemeMaster.
                loLdcommon.WriteToErrorLog(StringLookup.GetString(79018), caughtException.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
                return null;
            }

            finally
            {
                // The ?. covers the case where no adapter was created because the method left
                // before the first Fill.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }



        /// <summary>
        /// Hashes the UTF-8 key string with MD5 into a 16-byte key, which TripleDES uses as a
        /// two-key triple DES key. It then decrypts the Base64 input in ECB mode with PKCS7 padding
        /// and returns UTF-8 text. Invalid Base64 throws FormatException, and a padding check that
        /// fails throws CryptographicException.
        /// </summary>
        public static string Decrypt(string toDecrypt, string CryptingKey)
        {
            byte[] keyArray;
            byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);

            MD5CryptoServiceProvider hashMd5 = new MD5CryptoServiceProvider();
            keyArray = hashMd5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(CryptingKey));
            hashMd5.Clear();

            var tdes = new TripleDESCryptoServiceProvider()
            {
                Key = keyArray,
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };

            var cTransform = tdes.CreateDecryptor();

            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            tdes.Clear();
            cTransform?.Dispose();
            hashMd5?.Dispose();
            return System.Text.Encoding.UTF8.GetString(resultArray);
        }



        /// <summary>
        /// Installed as the server certificate validation callback. It returns true only when
        /// SslPolicyErrors is None, so a name mismatch, a chain error or a missing certificate
        /// fails the TLS handshake.
        /// </summary>
        private bool AcceptAnyCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }
}
