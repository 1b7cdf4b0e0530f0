/*
 * Downloads a stamped PDF for one client document from a web service and stores it, and reads the
 * branch master list, both through the database connection held by the shared clientlevel.Cliole
 * object. getStampPDFDownload reads the service address and key from a settings query and calls
 * the service with the document ID. It writes the decoded PDF to disk, then in one transaction
 * saves the PDF bytes and the response details to the database. getBranchMaster runs one
 * firm-filtered query and returns its rows. Both methods report status through gcErrormessage, and
 * once they reach their try block they close and dispose gcConn and set it to null, so each call
 * needs a freshly opened connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Net.Http;
using System.Linq;
using Oracle.ManagedDataAccess.Client;
using System.Security.Cryptography;
using System.Text;
using System.Web.Script.Serialization;

namespace NewEkyc
{
    public partial class EkycData : BLL.BllDisposable
    {
        /// <summary>
        /// Returns the success text from resource 5998 once both database statements have
        /// committed, or null on any failure, with the reason left in loLdcommon.gcErrormessage;
        /// tnAngleselection and tlCalledfromccm are not read by this code.
        /// </summary>
        public string getStampPDFDownload(clientlevel.Cliole loLdcommon, int tnAngleselection, string tcClientcode, string tcDocumentID, long tnEkycDocumentno, string tcFilepath, bool tlCalledfromccm = false)
        {
            string lcSqlCommand = string.Empty;
            string lcDownLoadWebServer = string.Empty;
            string lcDownLoadWebServerURL=string.Empty;
            OracleTransaction loUpdateTransaction = null;
            // The update command is created from gcConn before the state checks below, so it is
            // bound to the same connection the transaction is later started on.
            OracleCommand loUpdateCommand = loLdcommon.gcConn.CreateCommand();

            string lcConnMsg = string.Empty;
            string lcFilename = string.Empty;
            string lcDownLoadWebServerKey = string.Empty;
            string lcBase64str = string.Empty;

            // This return happens before the try block, so the finally block does not run and
            // gcConn is left in the caller's hands on this path.
            if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            // Only a 64-bit operating system running a 32-bit process is refused; a 32-bit
            // operating system passes this check.
            if (Environment.Is64BitOperatingSystem)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)  { loLdcommon.gcConn.Close(); }
                    return null;
                }
            }

            try
            {
                // The settings query is assembled from resource fragments, and only its first row
                // is read, for the download server address and its key.
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(187862);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(187941);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(190363);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(188362);
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlCommand, loLdcommon.gcConn);
                DataTable dt_EkycSetting = new DataTable();
                int nReturnValue = loLdcommon.moDataadapter.Fill(dt_EkycSetting);

                // Success is judged by the first two characters of the shared gcErrormessage
                // matching resource 14725, not by the row count Fill returns in nReturnValue.
                if (loLdcommon.gcErrormessage.Substring(0, 2) == Resources.StringDecoder.ReadResourceString(14725))
                {
                    if (dt_EkycSetting.Rows.Count > 0)
                    {
                        lcDownLoadWebServer = Convert.ToString(dt_EkycSetting.Rows[0][Resources.StringDecoder.ReadResourceString(188413)]);
                        lcDownLoadWebServerKey = Convert.ToString(dt_EkycSetting.Rows[0][Resources.StringDecoder.ReadResourceString(188438)]);
                    } else
                    {
                        // An empty settings table is the only failure here that sets its own
                        // message; returning inside try still runs the finally block, which
                        // disposes the adapter and connection.
                        loLdcommon.gcErrormessage = Resources.StringDecoder.ReadResourceString(141554);
                        if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                        dt_EkycSetting?.Dispose();
                        dt_EkycSetting = null;
                        return null;
                    }
                }
                else
                {
                    // When the status prefix does not match, null is returned with whatever
                    // message gcErrormessage already held.
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    dt_EkycSetting?.Dispose();
                    dt_EkycSetting = null;
                    return null;
                }

                // ServicePointManager settings apply to the whole application domain, so this also
                // limits later HTTP requests made elsewhere in the process to TLS 1.2 or 1.3.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
                // The request URL is the configured server address, a fixed path fragment and the
                // document ID, and the configured key is sent as a request header.
                HttpWebRequest httpJSONRequest = (HttpWebRequest)HttpWebRequest.Create(lcDownLoadWebServer + Resources.StringDecoder.ReadResourceString(190440) + tcDocumentID);
                httpJSONRequest.ContentType = Resources.StringDecoder.ReadResourceString(106083);
                httpJSONRequest.Headers.Add(Resources.StringDecoder.ReadResourceString(189031), lcDownLoadWebServerKey);
                httpJSONRequest.Method = Resources.StringDecoder.ReadResourceString(141070);
                httpJSONRequest.Accept = Resources.StringDecoder.ReadResourceString(106083);
                httpJSONRequest.KeepAlive = true;

                // For an error HTTP status GetResponse throws a WebException, which the catch
                // block turns into a null return.
                HttpWebResponse respJSONResponse = (HttpWebResponse)httpJSONRequest.GetResponse();

                StreamReader sr = new StreamReader(respJSONResponse.GetResponseStream(), System.Text.Encoding.UTF8);
                string json = sr.ReadToEnd();

                DataTable dt_ResponseDetails = JsonStringToDataTable(json, false);
                string lcFinalPdfDownLoadFilename = string.Empty;

                // The file name joins the client code, a separator fragment, the eKYC document
                // number and a suffix fragment; the bare name, without tcFilepath, is what later
                // gets stored in the database.
                lcFilename = tcClientcode + Resources.StringDecoder.ReadResourceString(190465) + tnEkycDocumentno.ToString() + Resources.StringDecoder.ReadResourceString(190468);

                // These lists get at most one entry each and feed the array-bound second
                // statement, which needs every bound array to hold exactly ArrayBindCount
                // elements.
                List<string> arr_Firmnumber = new List<string>();
                List<string> arr_Documentid = new List<string>();
                List<string> arr_Ekycresponsepdfstatus = new List<string>();
                List<string> arr_responsePdfStatusSirviceDetails = new List<string>();
                List<string> arr_finalresponsePdfStatusFilename = new List<string>();
                List<string> arr_finalresDocTypestampDone = new List<string>();
                List<string> arr_finalresponseurl = new List<string>();
                List<long> arr_ekycdocumentno = new List<long>();
                List<string> arr_clientcode = new List<string>();
                List<String> arr_Ekycresstatus = new List<string>();
                byte[] lydata = null;


                List<string> arr_Returnvalue = new List<string>();


                // The response is sorted by which column it carries: the first branch holds the
                // document data and the second holds an error text from the service.
                if (dt_ResponseDetails.Rows.Count > 0)
                {
                    if (dt_ResponseDetails.Columns.Contains(Resources.StringDecoder.ReadResourceString(189056)))
                    {
                        // Only row 0 of the response is read; the firm number, document ID, PDF
                        // status and service details are trimmed, and one fragment is removed from
                        // the details before they are stored.
                        arr_Firmnumber.Add(Convert.ToString(dt_ResponseDetails.Rows[0][Resources.StringDecoder.ReadResourceString(189056)]).Trim());
                        arr_Documentid.Add(Convert.ToString(dt_ResponseDetails.Rows[0][Resources.StringDecoder.ReadResourceString(190477)]).Trim());
                        arr_Ekycresponsepdfstatus.Add(Convert.ToString(dt_ResponseDetails.Rows[0][Resources.StringDecoder.ReadResourceString(190486)]).Trim());
                        arr_responsePdfStatusSirviceDetails.Add(Convert.ToString(dt_ResponseDetails.Rows[0][Resources.StringDecoder.ReadResourceString(190497)]).Replace(Resources.StringDecoder.ReadResourceString(190512), "").Trim());
                        arr_finalresponsePdfStatusFilename.Add(lcFilename);
                        arr_clientcode.Add(tcClientcode);
                        arr_ekycdocumentno.Add(tnEkycDocumentno);
                        // File.Create replaces any existing file at this path, so a repeated
                        // download for the same client and document number overwrites the earlier
                        // file.
                        lcFilename = Path.Combine(tcFilepath, lcFilename);
                        using (FileStream fs = File.Create(lcFilename))
                        {
                            // The PDF arrives as base64 text; text that is not valid base64 makes
                            // FromBase64String throw a FormatException, which the catch block
                            // handles.
                            lydata = Convert.FromBase64String(Convert.ToString(dt_ResponseDetails.Rows[0][Resources.StringDecoder.ReadResourceString(190535)]));
                            fs.Write(lydata, 0, lydata.Length);
                        }
                        
                    }
                    else if (dt_ResponseDetails.Columns.Contains(Resources.StringDecoder.ReadResourceString(106402)))
                    {
                        if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }

                        // The service's own error text is appended to a resource prefix, so the
                        // caller sees the reason the service gave.
                        loLdcommon.gcErrormessage = Resources.StringDecoder.ReadResourceString(2041) + dt_ResponseDetails.Rows[0][Resources.StringDecoder.ReadResourceString(106402)];
                        dt_EkycSetting?.Dispose();
                        dt_EkycSetting = null;
                        dt_ResponseDetails?.Dispose();
                        dt_ResponseDetails = null;
                        sr?.Dispose();
                        respJSONResponse?.Dispose();

                        return null;
                    }
                }

                respJSONResponse?.Dispose();
                // This writes the same decoded bytes again to the path built above.
                File.WriteAllBytes(lcFilename, lydata);

                // This base64 copy is not what the method returns; lcBase64str is replaced with
                // the success text after the commit.
                lcBase64str = Convert.ToBase64String(lydata, 0, lydata.Length);
                arr_Ekycresstatus.Add(lcBase64str);

                DataTable loDataTableFIRMDB = new DataTable();
                // The firm number stored with the PDF comes from gcFirmnumber, and the database is
                // queried only when it is exactly empty; if that query returns no row, an empty
                // firm number is stored.
                string lsfirmno = loLdcommon.gcFirmnumber;
                if (lsfirmno == string.Empty)
                {
                    lcSqlCommand = Resources.StringDecoder.ReadResourceString(99108);
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlCommand, loLdcommon.gcConn);
                    int nReturnValueFirm = loLdcommon.moDataadapter.Fill(loDataTableFIRMDB);
                    if (loDataTableFIRMDB.Rows.Count > 0)
                    {
                        lsfirmno = Convert.ToString(loDataTableFIRMDB.Rows[0][Resources.StringDecoder.ReadResourceString(45897)]);
                    }
                }
                loDataTableFIRMDB.Dispose();
                arr_Returnvalue.Add(lsfirmno);

                // The PDF bytes are bound as a BLOB input parameter instead of being placed in the
                // SQL text.
                OracleParameter PDFIMAGEparm = new OracleParameter(Resources.StringDecoder.ReadResourceString(51749), OracleDbType.Blob, ParameterDirection.Input);
                // Both statements below run in this one transaction, so the saved PDF and the
                // response details are committed together or, in the catch block, rolled back
                // together.
                loUpdateTransaction = loLdcommon.gcConn.BeginTransaction();
                loUpdateCommand.Transaction = loUpdateTransaction;

                lcSqlCommand = string.Empty;
                lcSqlCommand = Resources.StringDecoder.ReadResourceString(190546);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(190617);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(190841);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(191045);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(191355);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(191400);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(191437);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(40208);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(191562);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(191589);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(191785);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(191810);

                loUpdateCommand.CommandType = CommandType.Text;
                loUpdateCommand.CommandText = lcSqlCommand;
                loUpdateCommand.BindByName = true;
                // ArrayBindCount 0 keeps scalar binding, so this statement runs once with single
                // values; with BindByName the parameters are matched by name, not by the order
                // they are added.
                loUpdateCommand.ArrayBindCount = 0;
                loUpdateCommand.Parameters.Clear();
                PDFIMAGEparm.Value = lydata;

                // The firm number, client code, document number, PDF BLOB and bare file name are
                // bound from the first entry of each list built above.
                loUpdateCommand.Parameters.Add(Resources.StringDecoder.ReadResourceString(192034), arr_Returnvalue[0]);
                OracleParameter Clientcode = loUpdateCommand.Parameters.Add(Resources.StringDecoder.ReadResourceString(192059), arr_clientcode[0]);
                loUpdateCommand.Parameters.Add(Resources.StringDecoder.ReadResourceString(192084), arr_ekycdocumentno[0]);
                OracleParameter pdfimage = loUpdateCommand.Parameters.Add(PDFIMAGEparm);
                OracleParameter Doctypestampedfilename = loUpdateCommand.Parameters.Add(Resources.StringDecoder.ReadResourceString(192117), arr_finalresponsePdfStatusFilename[0]);
                int ReturnValue_Commit = loUpdateCommand.ExecuteNonQuery();

                lcSqlCommand = Resources.StringDecoder.ReadResourceString(189203);

                lcSqlCommand += Resources.StringDecoder.ReadResourceString(192138);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(192368);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(192572);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(192856);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(189556);

                lcSqlCommand += Resources.StringDecoder.ReadResourceString(23483);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(39035);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(192895);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(40208);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(53339);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(193285);

                lcSqlCommand += Resources.StringDecoder.ReadResourceString(40784);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(193597);

                loUpdateCommand.CommandText = lcSqlCommand;
                loUpdateCommand.CommandType = CommandType.Text;
                loUpdateCommand.BindByName = true;
                // Setting ArrayBindCount to 1 makes the driver run the statement once per array
                // element; each array below holds the one entry added for this document, and the
                // client code and document number parameters reuse the names from the first
                // statement.
                loUpdateCommand.ArrayBindCount = 1;
                loUpdateCommand.Parameters.Clear();
                OracleParameter Angle_locking_code = loUpdateCommand.Parameters.Add(Resources.StringDecoder.ReadResourceString(192059), arr_clientcode.ToArray());
                OracleParameter Angle_locking_code_ekycdocumentno = loUpdateCommand.Parameters.Add(Resources.StringDecoder.ReadResourceString(192084), arr_ekycdocumentno.ToArray());
                OracleParameter Angle_Instance_ID = loUpdateCommand.Parameters.Add(Resources.StringDecoder.ReadResourceString(193935), arr_Firmnumber.ToArray());
                OracleParameter Angle_KYC_Details_ID = loUpdateCommand.Parameters.Add(Resources.StringDecoder.ReadResourceString(193960), arr_Documentid.ToArray());
                OracleParameter Angle_Resp_PDF_Status = loUpdateCommand.Parameters.Add(Resources.StringDecoder.ReadResourceString(193985), arr_Ekycresponsepdfstatus.ToArray());
                OracleParameter Angle_Resp_PDF_IMAGE = loUpdateCommand.Parameters.Add(Resources.StringDecoder.ReadResourceString(194010), arr_responsePdfStatusSirviceDetails.ToArray());

                loUpdateCommand.ExecuteNonQuery();

                // The commit covers both statements; if either one throws, control goes to the
                // catch block before this line.
                loUpdateTransaction.Commit();



                // The connection is closed here and disposed again in the finally block, which
                // also disposes the data adapter.
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }

                loUpdateTransaction?.Dispose();
                loUpdateTransaction = null;
                loUpdateCommand?.Parameters.Clear();
                loUpdateCommand?.Dispose();
                loUpdateCommand = null;
                lcSqlCommand = null;
                PDFIMAGEparm?.Dispose();
                loDataTableFIRMDB?.Dispose();
                loDataTableFIRMDB = null;
                dt_EkycSetting?.Dispose();
                dt_EkycSetting = null;
                dt_ResponseDetails?.Dispose();
                dt_ResponseDetails = null;
                sr?.Dispose();
                lydata = null;



                // On success the caller receives this fixed resource text, not the PDF content.
                lcBase64str = Resources.StringDecoder.ReadResourceString(5998);
            }
            catch (System.Exception e)
            {
                int errorLine = 0;
                // When the line-number pattern matches after the start of the stack trace, the
                // text six characters past the marker from resource 6019 is parsed as the error
                // line; otherwise errorLine stays 0.
                if (Regex.IsMatch(e.StackTrace, Resources.StringDecoder.ReadResourceString(6008)))
                {
                    if (Regex.Match(e.StackTrace, Resources.StringDecoder.ReadResourceString(6008)).Index > 0)
                    {
                        errorLine = Convert.ToInt32(e.StackTrace.Substring(e.StackTrace.IndexOf(Resources.StringDecoder.ReadResourceString(6019), 0) + 6));
                    }
                }
                loLdcommon.gcErrormessage = Resources.StringDecoder.ReadResourceString(65886) + e.Message + Environment.NewLine + Resources.StringDecoder.ReadResourceString(65933) + MethodBase.GetCurrentMethod().Name + Resources.StringDecoder.ReadResourceString(65952) + errorLine.ToString();
                // The error log gets the method name, stack trace, composed message, firm number
                // and the last SQL text built, which shows which statement was being run when the
                // error occurred.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlCommand);

                // A rollback is attempted only if the transaction was started, meaning the failure
                // came after the settings query, the download and the firm lookup.
                if (loUpdateTransaction != null)
                {
                    loUpdateTransaction.Rollback();
                }

                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }

                return null;
            }
            finally
            {
                // This runs after every exit from the try block, including the early returns, so
                // every caller loses gcConn and moDataadapter after this method.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
            
            return lcBase64str;
        }

        /// <summary>
        /// Returns the branch rows for the current firm, possibly zero, or null on failure; on
        /// success gcErrormessage is the success text from resource 5998 followed by the row count.
        /// </summary>
        public DataTable getBranchMaster(clientlevel.Cliole loLdcommon)
        {
            string lcSqlCommand = string.Empty;
            try
            {
                // Unlike the download method, these checks are inside the try block, so their
                // early returns also run the finally block and dispose the connection.
                if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                    return null;
                }

                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                        return null;
                    }
                }

                lcSqlCommand = Resources.StringDecoder.ReadResourceString(194041);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(194122);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(194201);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(194268);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(194353);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(194438);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(194523);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(194604);
                // The firm number goes into the SQL text directly; a null becomes empty and each
                // single quote is doubled, the SQL rule for a quote inside a string literal.
                lcSqlCommand = lcSqlCommand + Resources.StringDecoder.ReadResourceString(194768) + (loLdcommon.gcFirmnumber ?? string.Empty).Replace("'", "''") + Resources.StringDecoder.ReadResourceString(568);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(194829);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(194961);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(195078);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(195228);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(195353);
                lcSqlCommand += Resources.StringDecoder.ReadResourceString(195372);

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlCommand, loLdcommon.gcConn);
                DataTable BranchDt = new DataTable();
                int nReturnValue1 = loLdcommon.moDataadapter.Fill(BranchDt);

                // The connection is closed once Fill has loaded the rows into BranchDt, and the
                // finally block then disposes it.
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }

                loLdcommon.gcErrormessage = Resources.StringDecoder.ReadResourceString(5998) + BranchDt.Rows.Count.ToString();
                lcSqlCommand = null;
                return BranchDt;
            }
            catch (System.Exception e)
            {
                // Here the error line is kept as the raw text after the marker, not parsed as a
                // number, so any trailing stack-trace text stays in the message.
                string errorLine = string.Empty;
                if (Regex.IsMatch(e.StackTrace, Resources.StringDecoder.ReadResourceString(6008)))
                {
                    if (Regex.Match(e.StackTrace, Resources.StringDecoder.ReadResourceString(6008)).Index > 0)
                    {
                        errorLine = Convert.ToString(e.StackTrace.Substring(e.StackTrace.IndexOf(Resources.StringDecoder.ReadResourceString(6019), 0) + 6));
                    }
                }
                loLdcommon.gcErrormessage = Resources.StringDecoder.ReadResourceString(65886) + e.Message + Environment.NewLine + Resources.StringDecoder.ReadResourceString(65933) + MethodBase.GetCurrentMethod().Name + Resources.StringDecoder.ReadResourceString(195407) + errorLine;
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlCommand);
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }

                return null;
            }
            finally
            {
                // The null-conditional is needed because the early returns leave moDataadapter
                // unassigned by this method.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

    }
}
