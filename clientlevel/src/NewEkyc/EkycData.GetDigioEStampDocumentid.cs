/*
 * Reads stamp-service settings from the database, posts a local PDF as Base64 inside a JSON
 * request, and stores the returned signing-party value against the form code in one transaction.
 * The caller's Cliole object supplies the connection, the error-message slot and the data adapter.
 * Status and failure text are reported through gcErrormessage, not through exceptions. Every path
 * that enters the main try block ends in the finally block, which disposes the connection and sets
 * it to null. The two early returns before that block skip this cleanup.
 */
using System;
using System.Collections.Generic;
using Oracle.ManagedDataAccess.Client;
using System.Text;
using System.Data;
using BLL;
using System.IO;
using System.Reflection;
using System.Net;
using System.Net.Security;
using System.Text.RegularExpressions;
using clientlevel;
using Resources;


namespace NewEkyc
{
    public partial class EkycData : BllDisposable
    {



        /// <summary>
        /// Returns null on most failures, the error text itself when the response has no
        /// signing_parties, and otherwise the signing-party value, which may be empty.
        /// tcidentifier2 is used both as the request's top-level identifier and in a later
        /// fragment. tcClientname is never read.
        /// </summary>
        public string getDigioEStampDocumentid(Cliole loLdcommon, string tcFormcode, string tcFilename, string tcidentifier1, string tcidentifier2, string tcClientname, bool tbCalledfromccm, string tcCoordinates)
        {
            string lcParmfields = string.Empty;
            string data = string.Empty;
            string lcPostdata = string.Empty;
            string lcdigAPIkey2 = string.Empty;
            string lcEstampurl = string.Empty;

            // The command is created before the open check so it can carry the transaction-bound
            // update near the end of the method.
            OracleCommand loCmdupdate = loLdcommon.gcConn.CreateCommand();
            OracleTransaction loTransaction = null;


            // This return comes before the try block, so the finally cleanup does not run and
            // gcConn stays assigned on the caller's object.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            // When tbCalledfromccm is true the bitness check is skipped. A 32-bit operating system
            // always passes, and only a 32-bit process on a 64-bit operating system is refused.
            if (!tbCalledfromccm)
            {
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        loTransaction?.Dispose();
                        loTransaction = null;
                        loCmdupdate?.Parameters?.Clear();

                        loCmdupdate?.Dispose();
                        loCmdupdate = null;
                        return null;
                    }
                }
            }



            try
            {
                // Inside the try, every return still runs the finally block, so these guard
                // failures also leave gcConn disposed and null.
                if (string.IsNullOrWhiteSpace(tcCoordinates))
                {
                    loLdcommon.gcErrormessage = "Document coordinates cannot be passed empty or null";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    loTransaction?.Dispose();
                    loTransaction = null;
                    loCmdupdate?.Parameters?.Clear();

                    loCmdupdate?.Dispose();
                    loCmdupdate = null;
                    return null;
                }

                // Only null or empty is rejected here. A missing file or a non-PDF path fails
                // later at the file read and is handled by the outer catch.
                if (string.IsNullOrEmpty(tcFilename))
                {
                    loLdcommon.gcErrormessage = "PDF file(.PDF) path required and make sure file has .pdf extension";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    loTransaction?.Dispose();
                    loTransaction = null;
                    loCmdupdate?.Parameters?.Clear();

                    loCmdupdate?.Dispose();
                    loCmdupdate = null;
                    return null;
                }


                lcEstampurl = string.Empty;
                lcPostdata = string.Empty;
                data = string.Empty;
                lcdigAPIkey2 = string.Empty;
                string _digiAPI_URL = string.Empty;
                string lcsendmessagecode = string.Empty;
                string lcStampdetails = string.Empty;

                lcParmfields = string.Empty;
                // The settings query is assembled from resource fragments in this fixed order. Its
                // single result row must expose every column that is read by name below.
                lcParmfields += StringDecoder.ReadResourceString(187862);
                lcParmfields += StringDecoder.ReadResourceString(187941);
                lcParmfields += StringDecoder.ReadResourceString(188022);
                lcParmfields += StringDecoder.ReadResourceString(188101);
                lcParmfields += StringDecoder.ReadResourceString(198183);
                lcParmfields += StringDecoder.ReadResourceString(198266);
                lcParmfields += StringDecoder.ReadResourceString(198351);
                lcParmfields += StringDecoder.ReadResourceString(198438);
                lcParmfields += StringDecoder.ReadResourceString(198561);
                lcParmfields += StringDecoder.ReadResourceString(198648);

                // The adapter is stored on the shared object, so the finally block can dispose it
                // on every path.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcParmfields, loLdcommon.gcConn);
                DataTable loLtemp = new DataTable();
                int lnFill = loLdcommon.moDataadapter.Fill(loLtemp);

                // Nothing in this method sets gcErrormessage before this test, so it reads
                // whatever value the caller's object carried in. A null value, or one shorter than
                // two characters, makes the Substring call throw, and the outer catch handles that
                // exception.
                if (loLdcommon.gcErrormessage.Substring(0, 2) == "OK")
                {
                    // Only the first row is used, even if the query returns several.
                    if (loLtemp.Rows.Count > 0)
                    {
                        // This column is the URL the request is posted to; the key and the GST
                        // details below come from the same settings row.
                        lcEstampurl = Convert.ToString(loLtemp.Rows[0]["digi_ESTP_URL"]);
                        lcdigAPIkey2 = Convert.ToString(loLtemp.Rows[0]["digiAPIkey"]);
                        string lcgstinfo = Convert.ToString(loLtemp.Rows[0]["digigstinfo"]);
                        lcsendmessagecode = Convert.ToString(loLtemp.Rows[0]["sendmessagecode"]);
                        _digiAPI_URL = Convert.ToString(loLtemp.Rows[0]["digiAPI_URL"]);
                        string lctransidprefix = Convert.ToString(loLtemp.Rows[0]["transidprefix"]);
                        string lcExtrainfo = Convert.ToString(loLtemp.Rows[0][StringDecoder.ReadResourceString(198798)]);
                        lcStampdetails = Convert.ToString(loLtemp.Rows[0][StringDecoder.ReadResourceString(198829)]);
                    }
                    else
                    {
                        loLdcommon.gcErrormessage = "API Doc Id Not Maintained at Branch Level.";

                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        loTransaction?.Dispose();
                        loTransaction = null;
                        loCmdupdate?.Parameters?.Clear();

                        loCmdupdate?.Dispose();
                        loCmdupdate = null;

                        loLtemp?.Rows?.Clear();
                        loLtemp?.Dispose();
                        loLtemp = null;


                        return null;
                    }
                }
                else
                {
                    // The existing gcErrormessage is left unchanged here, so the caller sees the
                    // message that failed the OK test.
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    loTransaction?.Dispose();
                    loTransaction = null;
                    loCmdupdate?.Parameters?.Clear();

                    loCmdupdate?.Dispose();
                    loCmdupdate = null;

                    loLtemp?.Rows?.Clear();
                    loLtemp?.Dispose();
                    loLtemp = null;
                    return null;
                }


                string lcsigndocumentid = string.Empty;
                string _document = string.Empty;
                string _docname = StringDecoder.ReadResourceString(198953);

                string _Pdfname = Path.GetFileName(tcFilename);
                string lcResponse = string.Empty;


                DataTable loLdt = new DataTable();
                StreamReader reader = null;
                HttpWebResponse response = null;

                // The whole file is held in memory, and Base64 grows it by a third. For example, a
                // 3 MB PDF becomes about 4 MB of text before UTF-8 encoding.
                byte[] bytes = File.ReadAllBytes(tcFilename);
                string _stringpdf = Convert.ToBase64String(bytes);
                // The body is a JSON array holding one object, built by string concatenation. The
                // values are inserted as they stand, and the expiry is fixed at 30 days.
                data = "[{";
                data += "\"identifier\":\"" + tcidentifier2 + "\",";
                data += "\"reason\":\"" + _docname + "\",";
                data += "\"expire_in_days\":30,";
                data += "\"display_on_page\":\"custom\",";

                if (tcCoordinates.Substring(0, 1) == "\"")
                {
                    tcCoordinates = tcCoordinates.Substring(0, 2);
                }

                data += "\"file_name\":\"" + _Pdfname + "\",";
                data += "\"file_data\":\"" + _stringpdf + "\",";
                // Each resource fragment from here on is followed by its value, so the order of
                // these appends decides the shape of the payload.
                data += StringDecoder.ReadResourceString(199261) + tcidentifier1;
                data += StringDecoder.ReadResourceString(199308) + tcCoordinates;
                data += StringDecoder.ReadResourceString(199321) + tcidentifier2;
                data += StringDecoder.ReadResourceString(199330) + tcCoordinates;
                data += StringDecoder.ReadResourceString(199341);
                data += StringDecoder.ReadResourceString(199346) + _digiAPI_URL;
                data += StringDecoder.ReadResourceString(199417) + lcsendmessagecode;
                data += StringDecoder.ReadResourceString(199506) + lcStampdetails;
                data += StringDecoder.ReadResourceString(199513);


                byte[] _bytedata = System.Text.Encoding.UTF8.GetBytes(data);

                // These ServicePointManager settings are process-wide. They also apply to every
                // later HttpWebRequest in the same process, not just this call.
                ServicePointManager.Expect100Continue = true;

                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls13 | SecurityProtocolType.Tls12;


                // Only certificates that raise no SSL policy error are accepted.
                ServicePointManager.ServerCertificateValidationCallback = (s, cert, chain, ssl) => ssl == SslPolicyErrors.None;

                HttpWebRequest loWebrequest1 = (HttpWebRequest)WebRequest.Create(lcEstampurl);

                // Basic authentication here is the Base64 of the stored key text in UTF-8. For
                // example, a key of "ab" would be sent as "Basic YWI=".
                lcPostdata = Convert.ToBase64String(Encoding.UTF8.GetBytes(lcdigAPIkey2));
                loWebrequest1.ContentType = "application/json";
                loWebrequest1.Headers.Add("Authorization", "Basic " + lcPostdata);
                loWebrequest1.Method = WebRequestMethods.Http.Post;
                loWebrequest1.Accept = "application/json";

                // The whole body is written and the stream is closed before GetResponse, which is
                // what sends the request.
                var loStreamdata = loWebrequest1.GetRequestStream();

                loStreamdata.Write(_bytedata, 0, _bytedata.Length);
                loStreamdata.Close();

                loWebrequest1.KeepAlive = true;

                try
                {
                    // A non-success HTTP status raises a WebException, which is handled just
                    // below. Any other exception goes to the outer catch.
                    response = (HttpWebResponse)loWebrequest1.GetResponse();
                    reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);

                    lcResponse = reader.ReadToEnd();
                    loLdt = JsonStringToDataTable(lcResponse, false);
                }
                catch (WebException wex)
                {
                    // data now holds the error text instead of the payload, and the outer catch's
                    // log entry includes whichever of the two is current.
                    data = wex.Message + ": " + wex.InnerException?.ToString();

                    if (wex.Response != null)
                    {
                        using (var errorResponse = new StreamReader(wex.Response.GetResponseStream()))
                        {
                            lcResponse = errorResponse.ReadToEnd();
                        }

                        // The error body is parsed with the same helper as a success body, to look
                        // for a code column.
                        loLdt = JsonStringToDataTable(lcResponse, false);

                        if (loLdt != null)
                        {
                            if (loLdt.Rows.Count > 0)
                            {
                                // When the error body parses to rows with a code column, the
                                // method returns null without changing gcErrormessage. The finally
                                // block still disposes the connection.
                                if (loLdt.Columns.Contains("code"))
                                {
                                    loLdt?.Dispose();
                                    loLdt = null;

                                    loLtemp?.Dispose();
                                    loLtemp = null;
                                    return null;

                                }
                            }
                        }
                        loLdt?.Dispose();
                        loLdt = null;
                    }
                }

                // This is a plain substring test on the raw response text. When a WebException
                // carries no response body, lcResponse stays empty and control goes to the else
                // branch.
                if (lcResponse.Contains("signing_parties") == true)
                {
                    if (loLdt.Rows.Count > 0)
                    {
                        // The value is whatever JsonStringToDataTable placed in the first row's
                        // signing_parties cell, converted with Convert.ToString.
                        lcsigndocumentid = Convert.ToString(loLdt.Rows[0]["signing_parties"]);
                    }
                }
                else
                {
                    // On this path the connection is not closed here, but the finally block
                    // disposes it.
                    loLdcommon.gcErrormessage = "Unable To Get Signed Paper Stamp. Pls Contact Selvilor Customer Support..";

                    loTransaction?.Dispose();
                    loTransaction = null;
                    loCmdupdate?.Parameters?.Clear();

                    loCmdupdate?.Dispose();
                    loCmdupdate = null;

                    loLdt?.Rows?.Clear();
                    loLdt?.Dispose();
                    loLdt = null;

                    loLtemp?.Rows?.Clear();
                    loLtemp?.Dispose();
                    loLtemp = null;

                    reader?.Dispose();
                    loStreamdata?.Dispose();
                    response?.Dispose();

                    // Unlike the other failures, this path returns the message text rather than
                    // null, so a non-null result is not by itself a document id.
                    return loLdcommon.gcErrormessage;

                }

                // A blank value skips the database write entirely.
                if (!string.IsNullOrWhiteSpace(lcsigndocumentid))
                {
                    loCmdupdate.CommandType = CommandType.Text;

                    // The transaction is begun on the shared connection, and the outer catch rolls
                    // it back if the update throws.
                    loTransaction = loLdcommon.gcConn.BeginTransaction();
                    loCmdupdate.Transaction = loTransaction;

                    List<string> loLstrecordid = new List<string> { };
                    List<string> loLstDocumentstring = new List<string> { };
                    List<string> loLstbloblength = new List<string> { };

                    // PadRight(10) fixes the record key width. For example, "F123" is stored
                    // followed by six spaces, and codes of ten or more characters are left as they
                    // are.
                    loLstrecordid.Add(tcFormcode.PadRight(10, ' '));
                    loLstDocumentstring.Add(lcsigndocumentid);

                    // _document is never assigned after its empty initialization, so this bind
                    // value is an empty string.
                    loLstbloblength.Add(_document);

                    lcParmfields = string.Empty;
                    lcParmfields += StringDecoder.ReadResourceString(189203);
                    lcParmfields += StringDecoder.ReadResourceString(199633);
                    lcParmfields += StringDecoder.ReadResourceString(189556);
                    lcParmfields += StringDecoder.ReadResourceString(23483);
                    lcParmfields += StringDecoder.ReadResourceString(39035);
                    lcParmfields += StringDecoder.ReadResourceString(189706);
                    lcParmfields += StringDecoder.ReadResourceString(189809);
                    lcParmfields += StringDecoder.ReadResourceString(40208);
                    lcParmfields += StringDecoder.ReadResourceString(53339);
                    lcParmfields += StringDecoder.ReadResourceString(189902);
                    lcParmfields += StringDecoder.ReadResourceString(40784);
                    lcParmfields += StringDecoder.ReadResourceString(199915);


                    loCmdupdate.CommandText = lcParmfields;
                    loCmdupdate.CommandType = CommandType.Text;
                    // With BindByName, the parameter names below must match the placeholders in
                    // the assembled statement. ArrayBindCount of 1 with one-element arrays runs
                    // the statement once.
                    loCmdupdate.BindByName = true;
                    loCmdupdate.ArrayBindCount = 1;

                    loCmdupdate.Parameters.Clear();
                    OracleParameter loParmrecid = loCmdupdate.Parameters.Add("tcrecordid", loLstrecordid.ToArray());
                    OracleParameter loParmDocumentstring = loCmdupdate.Parameters.Add("tcDocumentstring", loLstDocumentstring.ToArray());
                    loCmdupdate.Parameters.Add("lcbloblength", loLstbloblength.ToArray());


                    // The affected-row count is kept but not tested, so the commit follows even
                    // when no row matched.
                    int loRtOrders = loCmdupdate.ExecuteNonQuery();

                    loTransaction.Commit();

                }
                else
                {
                    loLdcommon.gcErrormessage = "Can't Get Sign Document Id From Server. Pls Contact Customer Support";
                }


                // The connection is closed here and then disposed and cleared in finally.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.gcErrormessage = "OK";

                loTransaction?.Dispose();
                loTransaction = null;
                loCmdupdate?.Parameters?.Clear();

                loCmdupdate?.Dispose();
                loCmdupdate = null;

                loLdt?.Rows?.Clear();
                loLdt?.Dispose();
                loLdt = null;


                loLtemp?.Rows?.Clear();
                loLtemp?.Dispose();
                loLtemp = null;

                reader?.Dispose();
                loStreamdata?.Dispose();
                response?.Dispose();

                // The returned value has already been stored in the database when it was
                // non-blank.
                return lcsigndocumentid;
            }
            catch (Exception ex)
            {

                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, "(Eowlevel_|DYNAMIC_|ButtonClick)"))
                {
                    Match loMatchln = System.Text.RegularExpressions.Regex.Match(ex.StackTrace, "(Eowlevel_|DYNAMIC_|ButtonClick)");
                    if (loMatchln.Index > 0)
                    {
                        int lnLinenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                // The message carries the exception text, this method's name from reflection and
                // the stack trace, and it replaces any earlier status.
                loLdcommon.gcErrormessage = "Catched Exeption In: " + ex.Message + Environment.NewLine + "Method Name..:" + MethodBase.GetCurrentMethod().Name + " " + ex.StackTrace;

                // The transaction is non-null only once the update branch has begun it, so
                // failures before that point have nothing to roll back.
                if (loTransaction != null)
                {
                    loTransaction.Rollback();
                }

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // The log's context field joins data, which is the JSON payload or the
                // WebException text, with the service URL.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, data + ": " + lcEstampurl);

                return null;
            }
            finally
            {
                // The finally block runs for every return inside the try, including the success
                // return.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;

                // After any call that reaches the try, the caller's object has no connection, and
                // it needs a new one before it is used again.
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
