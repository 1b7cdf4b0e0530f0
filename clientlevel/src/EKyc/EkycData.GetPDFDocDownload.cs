/*
 * Fetches the signed PDF for one eKYC document and stores it in Oracle. For "DIGIO" it reads API
 * details, queries the document status over HTTP Basic authentication, and downloads the file into
 * tcFilepath only when the status is "completed". For "EMUDHRA" it reads a file already in that
 * folder and takes its metadata from a tilde-separated string. It then opens a transaction on
 * loLdcommon's connection to store the document, replace the client_edocuments_logs and
 * client_edocuments_data rows, and update client_master. When tnAngleselection is 2, the document
 * is inserted through loCCMcon under a second transaction that is committed after the first. It
 * returns "Y", "N", or null with gcErrormessage set, and once the try block is entered,
 * loLdcommon's connection is disposed and set to null.
 */
using System;
using System.Web;
using System.IO;
using System.Net;
using System.Globalization;
using System.Text;
using System.Data;
using BLL;
using System.Collections.Generic;
using System.Reflection;
using clientlevel;
using Oracle.ManagedDataAccess.Client;
using System.Text.RegularExpressions;

namespace EKyc
{
    public partial class EkycData : BllDisposable
    {
        #region "Get final pdf document"
        /// <summary>
        /// Returns "Y" when the document was stored, "N" when DIGIO reported another status
        /// (gcErrormessage then holds that status), and null on any error. tcFinalFilename receives
        /// the file name reported by DIGIO. tlCalledfromClosure only affects how the firm number is
        /// chosen.
        /// </summary>
        public string getPDFDocDownload(Cliole loLdcommon, Int32 tnAngleselection, String tcClientcode, String tcDocumentID, Int64 tnEkycDocumentno, String tcFilepath, Cliole loCCMcon,
                                           string tcEsignmethod, string tcEsignPdffilename, string tcEsignfileinfo, out string tcFinalFilename, bool tlCalledfromClosure)
        {
            string gcSql = string.Empty;
            string lcSuccesscode = string.Empty;
            // The out parameter must be assigned on every path, including the early returns, so it
            // starts empty and is only set in the DIGIO branch.
            tcFinalFilename = "";

            OracleTransaction loTran = null;
            OracleCommand oraPoCmdForms = loLdcommon.gcConn.CreateCommand();
            OracleTransaction loTranCCM = null;

            // The caller must open the connection before calling. This return happens before the
            // try block, so the finally block does not dispose the connection here.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            // A 32-bit process on a 64-bit OS is rejected. The connection is closed but, being
            // outside the try, is not disposed.
            if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
            {
                loLdcommon.gcErrormessage = Bit64MismatchMessage;
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    loLdcommon.gcConn.Close();
                return null;
            }
            try
            {
                string lcURL = string.Empty;
                string lcUrlToken = string.Empty;
                string lcUsername = string.Empty;
                string lcPassword = string.Empty;
                string lcFinalFilename = string.Empty;
                List<string> laDocfilepath = new List<string>();
                List<string> laFilejustifyname = new List<string>();
                List<string> laToken = new List<string>();
                List<string> laInvalidToken = new List<string>();
                List<string> laFirmnumber = new List<string>();
                List<string> laClientcode = new List<string>();
                List<int> laSchemecodeValue = new List<int>();
                List<long> laEkycdocumentno = new List<long>();
                List<string> laDocumentstatus = new List<string>();
                byte[] lcBeforecompressFileBytes = null;
                List<string> laFileBytes = new List<string>();
                List<string> laDocstatus = new List<string>();
                List<string> lcDatetime = new List<string>();
                List<string> laEsignreqdatetime = new List<string>();
                DataTable oDTdigiodetails = new DataTable();
                // The method name is compared trimmed and upper-cased, so "digio " also selects
                // this branch.
                if (tcEsignmethod.ToUpper().Trim() == "DIGIO")
                {
                    // The second argument is a flag computed from whether the firm number is
                    // blank.
                    oDTdigiodetails = getDigiodetails(loLdcommon, String.IsNullOrWhiteSpace(loLdcommon.gcFirmnumber), false);
                    // A gcErrormessage starting with "00" is treated as success from
                    // getDigiodetails. Any other value is left as set there and the method returns
                    // null, which also runs the finally block.
                    if (loLdcommon.gcErrormessage.Substring(0, 2) == "00")
                    {
                        if (oDTdigiodetails.Rows.Count > 0)
                        {
                            // Only the first row of the details table is used. Two URLs are read:
                            // lcURLdocdownload for the status query and lcURLdocverify for the
                            // actual file download.
                            lcUrlToken = Convert.ToString(oDTdigiodetails.Rows[0]["lcURLdocverify"]);
                            lcUsername = Convert.ToString(oDTdigiodetails.Rows[0]["lcDigiousername"]);
                            lcPassword = Convert.ToString(oDTdigiodetails.Rows[0]["lcDigiopassword"]);
                            lcURL = Convert.ToString(oDTdigiodetails.Rows[0]["lcURLdocdownload"]);
                        }
                        else
                        {
                            loLdcommon.gcErrormessage = "Error in retrieving Digio API details";
                            if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                                loLdcommon.gcConn.Close();
                            oDTdigiodetails?.Dispose();
                            oDTdigiodetails = null;
                            return null;
                        }
                    }
                    else
                    {
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                            loLdcommon.gcConn.Close();
                        oDTdigiodetails?.Dispose();
                        oDTdigiodetails = null;
                        return null;

                    }
                    // This is a process-wide setting, so it also applies to every other
                    // ServicePointManager-based request in the process.
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
                    // Builds the standard HTTP Basic credential, which is base64 of
                    // "username:password" in UTF-8.
                    string lcEncodedDetails = Convert.ToBase64String(Encoding.UTF8.GetBytes(lcUsername + ":" + lcPassword));

                    // The document ID is appended directly to the configured URL, so the URL must
                    // end where the ID belongs.
                    HttpWebRequest httpReq = (HttpWebRequest)WebRequest.Create(lcURL + tcDocumentID);
                    httpReq.ContentType = "application/json";
                    httpReq.Headers.Add("Authorization", "Basic " + lcEncodedDetails);
                    httpReq.Method = "GET";
                    httpReq.Accept = "application/json";
                    httpReq.KeepAlive = true;

                    // GetResponse throws WebException for non-success HTTP statuses, which sends
                    // control to the catch block and a null return.
                    var httpResponse = (HttpWebResponse)httpReq.GetResponse();
                    StreamReader responseStream = new StreamReader(httpResponse.GetResponseStream(), Encoding.UTF8);
                    var responseString = responseStream.ReadToEnd();
                    // Only row 0 of the parsed JSON is used. If no row comes back, the status list
                    // stays empty and the status check below throws into the catch block.
                    var dtResult = JsonStringToDataTable(responseString);
                    if (dtResult.Rows.Count > 0)
                    {
                        lcFinalFilename = Convert.ToString(dtResult.Rows[0]["file_name"]);
                        tcFinalFilename = lcFinalFilename;
                        laInvalidToken.Add(Convert.ToString(dtResult.Rows[0]["id"]));
                        // The token is the message text with its fixed leading sentence removed.
                        // If the prefix differs, the whole message is kept.
                        laToken.Add(Convert.ToString(dtResult.Rows[0]["message"]).Replace("Document successfully uploaded for evtatec with id ", ""));
                        laDocstatus.Add(Convert.ToString(dtResult.Rows[0]["agent_status"]));
                        string sWhoretimestampsStartDate = Convert.ToString(dtResult.Rows[0]["created_at"]);
                        // ParseExact requires exactly seven fractional-second digits followed by a
                        // UTC offset such as +05:30. Any other shape throws FormatException and
                        // the method returns null.
                        DateTime dtWhoretimestampsStartDate = DateTime.ParseExact(sWhoretimestampsStartDate, "yyyy-MM-ddTHH:mm:ss.fffffffzzz", new CultureInfo("en-US"));
                        // Reformatted as dd-MM-yyyy HH:mm:ss to match the to_date mask 'dd-mm-yyyy
                        // hh24:mi:ss' used in the log insert.
                        lcDatetime.Add(dtWhoretimestampsStartDate.ToString("dd-MM-yyyy HH:mm:ss"));
                        laFirmnumber.Add(loLdcommon.gcFirmnumber);
                        laSchemecodeValue.Add(99);
                        // The client code is padded with spaces to 10 characters. The CCM insert
                        // pads it the same way, so both writes use the same key value.
                        laClientcode.Add(tcClientcode.PadRight(10, ' '));
                        laEkycdocumentno.Add(tnEkycDocumentno);
                        // The signing_parties value is upper-cased before being stored as the
                        // document status.
                        if (dtResult.Columns.Contains("signing_parties"))
                        {
                            laDocumentstatus.Add(Convert.ToString(dtResult.Rows[0]["signing_parties"]).ToUpper());
                        }
                        else
                        {
                            // Without signing_parties, the message is logged and split on ':'.
                            // Indexing piece [1] throws if the message has no colon, which ends in
                            // the catch block.
                            loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "message", loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, dtResult.Rows[0]["message"].ToString());
                            string[] dtssplitval = Convert.ToString(dtResult.Rows[0]["message"]).Split(':');
                            loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, "Split value -", loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, dtssplitval[0] + ':' + dtssplitval[1]);
                            // Only a message whose first piece is "EXCEPTION" supplies a status
                            // (the text after the colon). Otherwise the status list stays empty.
                            if (dtssplitval[0].ToUpper() == "EXCEPTION")
                            {
                                laDocumentstatus.Add(dtssplitval[1]);
                            }
                        }
                        // completed_at must have the same exact format as created_at. It is kept
                        // in laEsignreqdatetime.
                        DateTime dtWhoretimestampsCompletedDate = DateTime.ParseExact(Convert.ToString(dtResult.Rows[0]["completed_at"]), "yyyy-MM-ddTHH:mm:ss.fffffffzzz", new CultureInfo("en-US"));
                        laEsignreqdatetime.Add(dtWhoretimestampsCompletedDate.ToString("dd-MM-yyyy HH:mm:ss"));
                    }
                    // The first collected status is compared to lowercase "completed". An empty
                    // list throws ArgumentOutOfRangeException here.
                    if (laDocumentstatus[0] == "completed")
                    {
                        System.Net.ServicePointManager.Expect100Continue = true;
                        System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
                        // The second request goes to the lcURLdocverify address with the same
                        // credentials. Its raw response body is taken as the PDF bytes.
                        HttpWebRequest httpReq1 = (HttpWebRequest)WebRequest.Create(lcUrlToken + tcDocumentID);
                        httpReq1.Headers.Add("Authorization", "Basic " + lcEncodedDetails);
                        httpReq1.ContentType = "application/json";
                        httpReq1.Method = "GET";
                        httpReq1.Accept = "application/json";
                        httpReq1.KeepAlive = true;

                        HttpWebResponse response = (HttpWebResponse)httpReq1.GetResponse();

                        MemoryStream ms = new MemoryStream();
                        response.GetResponseStream().CopyTo(ms);
                        lcBeforecompressFileBytes = ms.ToArray();
                        // getPathInFolder throws if the reported file name would resolve outside
                        // tcFilepath. Any existing file of that name is overwritten.
                        File.WriteAllBytes(getPathInFolder(tcFilepath, lcFinalFilename), lcBeforecompressFileBytes);
                        laFileBytes.Add(Convert.ToBase64String(lcBeforecompressFileBytes, 0, lcBeforecompressFileBytes.Length));
                        dtResult?.Dispose();
                        dtResult = null;
                        oDTdigiodetails?.Dispose();
                        oDTdigiodetails = null;
                        if (responseStream != null)
                            responseStream.Close();
                        responseStream?.Dispose();
                        response?.Dispose();
                        ms?.Dispose();
                        ms = null;
                    }
                    else
                    {
                        // No database work follows for this status, so lcSuccesscode becomes "N"
                        // and the message carries the joined status values.
                        loLdcommon.gcErrormessage = "Digio status - " + string.Join(",", laDocumentstatus);
                    }
                }
                else if (tcEsignmethod.ToUpper().Trim() == "EMUDHRA")
                {
                    // eMudhra provides no download. The caller-supplied file must already exist in
                    // tcFilepath, or ReadAllBytes throws and the method returns null.
                    lcFinalFilename = tcEsignPdffilename;
                    lcBeforecompressFileBytes = File.ReadAllBytes(getPathInFolder(tcFilepath, lcFinalFilename));
                    laFileBytes.Add(Convert.ToBase64String(lcBeforecompressFileBytes, 0, lcBeforecompressFileBytes.Length));
                    string[] laespostingval;
                    // The expected format is six tilde-separated fields, in this order: id, token,
                    // document status, date time in dd-MM-yyyy HH:mm:ss, signing status, and
                    // request date time. Split always returns at least one element, so fewer
                    // fields make the indexing throw into the catch block.
                    laespostingval = tcEsignfileinfo.Split('~');
                    if (laespostingval.Length > 0)
                    {
                        laInvalidToken.Add(laespostingval[0]);
                        laToken.Add(laespostingval[1]);
                        laDocstatus.Add(laespostingval[2]);
                        lcDatetime.Add(laespostingval[3]);
                        laDocumentstatus.Add(laespostingval[4]);
                        laEsignreqdatetime.Add(laespostingval[5]);
                        laFirmnumber.Add(loLdcommon.gcFirmnumber);
                        laSchemecodeValue.Add(99);
                        laClientcode.Add(tcClientcode.PadRight(10, ' '));
                    }
                }

                // Both branches end with one file name and one document ID, so every list bound
                // below holds a single element.
                laFilejustifyname.Add(lcFinalFilename);
                laDocfilepath.Add(tcDocumentID);

                // && binds tighter than ||, so this reads (DIGIO and completed) or EMUDHRA. An
                // EMUDHRA call is stored without any status check.
                if (tcEsignmethod.ToUpper().Trim() == "DIGIO" && laDocumentstatus[0] == "completed" || tcEsignmethod.ToUpper().Trim() == "EMUDHRA")
                {

                    // A single BLOB parameter carries the PDF bytes. It is added to whichever
                    // command writes client_edocuments.
                    OracleParameter oraBinaryparamupd = new OracleParameter("ABLOB", OracleDbType.Blob, ParameterDirection.Input);
                    // Every later statement on oraPoCmdForms runs in this transaction, so the
                    // document, log, data and client_master changes commit together.
                    loTran = loLdcommon.gcConn.BeginTransaction();
                    oraPoCmdForms.Transaction = loTran;
                    gcSql = string.Empty;
                    string gcFirmnumber = (tlCalledfromClosure && string.IsNullOrWhiteSpace(loLdcommon.gcFirmnumber)) ? loLdcommon.gcFirmnumber.PadRight(10, ' ') : loLdcommon.gcFirmnumber;
                    // The firm number list is reset to one value, keeping it the same length as
                    // the other one-element bind arrays.
                    laFirmnumber.Clear();
                    laFirmnumber.Add(gcFirmnumber);
                    if (tnAngleselection == 1)
                    {
                        // This block picks the newest matching row by addtime and updates its
                        // content and file name only when one exists. A missing row is not
                        // inserted here.
                        gcSql = "declare" + Environment.NewLine;
                        gcSql = gcSql + "   arec client_edocuments%rowtype;" + Environment.NewLine;
                        gcSql = gcSql + "begin" + Environment.NewLine;
                        gcSql = gcSql + "  forall i in 1..:laClientcode.count" + Environment.NewLine;
                        gcSql = gcSql + "  select a.* into arec from client_edocuments a where a.firm_number=:laFirmnumber(i) and a.client_code=:laClientcode(i) and a.esign_documentno=:laEkycdocumentno(i) and a.scheme_code=:laSchemecodeValue(i)" + Environment.NewLine;
                        gcSql = gcSql + "  order by addtime desc fetch first 1 rows only;" + Environment.NewLine;
                        gcSql = gcSql + "  if arec.client_code is not null  then  " + Environment.NewLine;
                        gcSql = gcSql + "    update client_edocuments set document_content=ablob,docfilename=:laFilejustifyname(i),docfilepath=:laDocfilepath(i)" + Environment.NewLine;
                        gcSql = gcSql + "    where firm_number=:laFirmnumber(i) and client_code=:laClientcode(i) and esign_documentno=:laEkycdocumentno(i) and scheme_code=:laSchemecodeValue(i);" + Environment.NewLine;
                        gcSql = gcSql + "  end if;" + Environment.NewLine;
                        gcSql = gcSql + "end;";

                        oraPoCmdForms.CommandType = CommandType.Text;
                        oraPoCmdForms.CommandText = gcSql;
                        oraPoCmdForms.BindByName = true;
                        // An ArrayBindCount of 1 with one-element arrays makes each FORALL
                        // statement run exactly once.
                        oraPoCmdForms.ArrayBindCount = 1;
                        oraPoCmdForms.Parameters.Clear();
                        oraBinaryparamupd.Value = lcBeforecompressFileBytes;
                        OracleParameter oraPoClientcode = oraPoCmdForms.Parameters.Add("laClientcode", laClientcode.ToArray());
                        OracleParameter oraPoFirmnumber = oraPoCmdForms.Parameters.Add("laFirmnumber", laFirmnumber.ToArray());
                        OracleParameter oraPoEkycdocumentno = oraPoCmdForms.Parameters.Add("laEkycdocumentno", laEkycdocumentno.ToArray());
                        OracleParameter oraPoSchemecodeValue = oraPoCmdForms.Parameters.Add("laSchemecodeValue", laSchemecodeValue.ToArray());
                        OracleParameter oraPoFilebytes = oraPoCmdForms.Parameters.Add(oraBinaryparamupd);
                        OracleParameter oraPoFilename = oraPoCmdForms.Parameters.Add("laFilejustifyname", laFilejustifyname.ToArray());
                        int iUpdateRecord = oraPoCmdForms.ExecuteNonQuery();
                    }
                    else
                    {
                        // This branch writes to the ccm schema. It counts matching rows and
                        // inserts only when there are none, so an existing document row keeps its
                        // old content.
                        gcSql = "declare" + Environment.NewLine;
                        gcSql = gcSql + "  nholidaycount number;" + Environment.NewLine;
                        gcSql = gcSql + "begin" + Environment.NewLine;
                        gcSql = gcSql + "  select count(*) into nholidaycount from ccm.client_edocuments where firm_number=:laFirmnumber(1) and client_code=:laClientcode(1) and esign_documentno=:laEkycdocumentno(1) and scheme_code=:laSchemecodeValue(1);" + Environment.NewLine;
                        gcSql = gcSql + "  if nholidaycount=0 then" + Environment.NewLine;
                        gcSql = gcSql + "    insert into ccm.client_edocuments(firm_number,client_code,esign_documentno,scheme_code,document_content,PAYMENT_TYPE,DOCUMENT_FORMAT,FORM_CODE,REMARKSTYPE,docfilename,esign_authkey,login_name,user_code,addtime,edittime)" + Environment.NewLine;
                        gcSql = gcSql + "    values(:laFirmnumber(1),:laClientcode(1),:laEkycdocumentno(1),:laSchemecodeValue(1),:ablob,'edoc','PDF','2','','',:laFilejustifyname(1),'appuser','appuser',sysdate(),sysdate());" + Environment.NewLine;
                        gcSql = gcSql + "  end if;" + Environment.NewLine;
                        gcSql = gcSql + "end;";
                        // This uses a separate connection and transaction from loCCMcon. That
                        // connection must already be open, or BeginTransaction throws.
                        OracleCommand oraPoCmdCCM = loCCMcon.gcConn.CreateCommand();
                        loTranCCM = loCCMcon.gcConn.BeginTransaction();
                        oraPoCmdCCM.Transaction = loTranCCM;

                        oraPoCmdCCM.CommandType = CommandType.Text;
                        oraPoCmdCCM.CommandText = gcSql;
                        oraPoCmdCCM.BindByName = true;
                        // An ArrayBindCount of 0 turns off array binding, so the scalar values
                        // below are bound once.
                        oraPoCmdCCM.ArrayBindCount = 0;
                        oraPoCmdCCM.Parameters.Clear();
                        oraBinaryparamupd.Value = lcBeforecompressFileBytes;
                        OracleParameter oraPoFirmnumber = oraPoCmdCCM.Parameters.Add("laFirmnumber", loLdcommon.gcFirmnumber);
                        OracleParameter oraPoClientcode = oraPoCmdCCM.Parameters.Add("laClientcode", tcClientcode.PadRight(10, ' '));
                        OracleParameter oraPoEkycdocumentno = oraPoCmdCCM.Parameters.Add("laEkycdocumentno", tnEkycDocumentno);
                        // Scheme code 99 matches the value placed in laSchemecodeValue in both
                        // branches above.
                        OracleParameter oraPoSchemecodeValue = oraPoCmdCCM.Parameters.Add("laSchemecodeValue", 99);
                        OracleParameter oraPoFilebytes = oraPoCmdCCM.Parameters.Add(oraBinaryparamupd);
                        OracleParameter oraPoFilename = oraPoCmdCCM.Parameters.Add("laFilejustifyname", lcFinalFilename);
                        int iUpdateRecord = oraPoCmdCCM.ExecuteNonQuery();
                    }

                    // Existing log rows for this document and all data rows for this client are
                    // deleted, then one data row and one log row are inserted. Repeated calls
                    // therefore replace those rows instead of adding more.
                    if (tnAngleselection == 1)
                    {
                        gcSql = " begin" + Environment.NewLine;
                        gcSql = gcSql + "   forall i in 1..:laClientcode.count" + Environment.NewLine;
                        gcSql = gcSql + "   delete client_edocuments_logs where firm_number=:laFirmnumber(i) and client_code=:laClientcode(i) and esign_documentno=:laEkycdocumentno(i) and scheme_code=:laSchemecodeValue(i);" + Environment.NewLine;
                        gcSql = gcSql + "    " + Environment.NewLine;
                        gcSql = gcSql + "   forall i in 1..:laClientcode.count" + Environment.NewLine;
                        gcSql = gcSql + "   delete client_edocuments_data where firm_number=:laFirmnumber(i) and client_code=:laClientcode(i);" + Environment.NewLine;
                        gcSql = gcSql + "    " + Environment.NewLine;
                        gcSql = gcSql + "   forall i in 1..:laClientcode.count" + Environment.NewLine;
                        gcSql = gcSql + "   insert into client_edocuments_data(firm_number,client_code,login_name,user_code,addtime)" + Environment.NewLine;
                        gcSql = gcSql + "   values(:laFirmnumber(i),:laClientcode(i), 'appuser','appuser',sysdate); " + Environment.NewLine;
                        gcSql = gcSql + "    " + Environment.NewLine;
                        gcSql = gcSql + "   forall i in 1..:laClientcode.count" + Environment.NewLine;
                        gcSql = gcSql + "   insert into client_edocuments_logs(firm_number,client_code,esign_documentno,scheme_code,document_link,token,document_status,signing_party,esign_documentid,esign_status,esign_documentdatetime,email_id,mofify_flag,addtime,login_name,user_code,edittime)" + Environment.NewLine;
                        gcSql = gcSql + "   values (:laFirmnumber(i),:laClientcode(i),:laEkycdocumentno(i),:laSchemecodeValue(i),:laDocfilepath(i),:laToken(i),:laDocumentstatus(i),'APP USER',:laDocfilepath(i), :laDocstatus(i),to_date(:lcDatetime(i),'dd-mm-yyyy hh24:mi:ss'),:laExcelname(i),'N',sysdate,'appuser','appuser',sysdate);" + Environment.NewLine;
                        gcSql = gcSql + "end;";
                    }
                    else
                    {
                        gcSql = " begin" + Environment.NewLine;
                        gcSql = gcSql + "   delete client_edocuments_logs where firm_number=:laFirmnumber(1) and client_code=:laClientcode(1) and esign_documentno=:laEkycdocumentno(1) and scheme_code=:laSchemecodeValue(1);" + Environment.NewLine;
                        gcSql = gcSql + "    " + Environment.NewLine;
                        gcSql = gcSql + "   delete client_edocuments_data where firm_number=:laFirmnumber(1) and client_code=:laClientcode(1);" + Environment.NewLine;
                        gcSql = gcSql + "    " + Environment.NewLine;
                        gcSql = gcSql + "   insert into client_edocuments_data(firm_number,client_code,login_name,user_code,addtime)" + Environment.NewLine;
                        gcSql = gcSql + "   values(:laFirmnumber(1),:laClientcode(1),'appuser', 'appuser',sysdate); " + Environment.NewLine;
                        gcSql = gcSql + "    " + Environment.NewLine;
                        gcSql = gcSql + "   insert into client_edocuments_logs(firm_number,client_code,esign_documentno,scheme_code,document_link,email_id,token,document_status,esign_requestid,esign_urnno,esign_final_pdffilename,signing_party,esign_documentid,esign_status,esign_documentdatetime,mofify_flag,addtime,login_name,user_code,edittime)" + Environment.NewLine;
                        gcSql = gcSql + "   values (:laFirmnumber(1),:laClientcode(1),:laEkycdocumentno(1),:laSchemecodeValue(1),:laDocfilepath(1),:lcExcelname(1),:laToken(1),:laDocumentstatus(1)," + Environment.NewLine;
                        // Here the method name is compared as is, without the ToUpper/Trim used
                        // above, so only the exact upper-case value selects the request ID and URN
                        // columns.
                        if (tcEsignmethod == "EMUDHRA")
                        {
                            gcSql = gcSql + " :laEsignrequestid(1),:laEsignurnno(1),";
                        }
                        else
                        {
                            gcSql = gcSql + " :laDocstatus(1),:laDocstatus(1),";
                        }

                        gcSql = gcSql + "  :laDocumentformat(1), 'APP USER',:laDocfilepath(1), :laDocstatus(1), to_date(:lcDatetime(1),'dd-mm-yyyy hh24:mi:ss'),'N',sysdate,'appuser','appuser',sysdate);" + Environment.NewLine;
                        gcSql = gcSql + "end;";
                    }

                    oraPoCmdForms.CommandType = CommandType.Text;
                    oraPoCmdForms.CommandText = gcSql;
                    oraPoCmdForms.BindByName = true;
                    oraPoCmdForms.ArrayBindCount = 1;
                    oraPoCmdForms.Parameters.Clear();
                    // The parameters are rebuilt from the same single-element lists used for the
                    // document write. Parameters.Clear drops the BLOB and file name binds from the
                    // previous statement.
                    OracleParameter oraPoCmdFormsbind2 = oraPoCmdForms.Parameters.Add("laDocfilepath", laDocfilepath.ToArray());
                    OracleParameter oraPoCmdFormsbind3 = oraPoCmdForms.Parameters.Add("laInvalidToken", laInvalidToken.ToArray());
                    OracleParameter oraPoCmdFormsbind4 = oraPoCmdForms.Parameters.Add("laToken", laToken.ToArray());
                    OracleParameter oraPoCmdFormsbind5 = oraPoCmdForms.Parameters.Add("lcDatetime", lcDatetime.ToArray());
                    OracleParameter oraPoCmdFormsbind6 = oraPoCmdForms.Parameters.Add("laEsignreqdatetime", laEsignreqdatetime.ToArray());
                    OracleParameter oraPoCmdFormsbind7 = oraPoCmdForms.Parameters.Add("laDocstatus", laDocstatus.ToArray());
                    OracleParameter oraPoCmdFormsbind9 = oraPoCmdForms.Parameters.Add("laDocumentstatus", laDocumentstatus.ToArray());
                    OracleParameter oraPoCmdFormsbind12 = oraPoCmdForms.Parameters.Add("laFirmnumber", laFirmnumber.ToArray());
                    OracleParameter oraPoCmdFormsbind13 = oraPoCmdForms.Parameters.Add("laClientcode", laClientcode.ToArray());
                    OracleParameter oraPoCmdFormsbind14 = oraPoCmdForms.Parameters.Add("laEkycdocumentno", laEkycdocumentno.ToArray());
                    int iUpdaterecords = oraPoCmdForms.ExecuteNonQuery();

                    // This step only rewrites the login_name and user_code fields of the
                    // client_master row for this firm and client.
                    if (tnAngleselection == 1)
                    {
                        gcSql = "begin ";
                        gcSql = gcSql + "  forall i in 1..:laClientcode.count" + Environment.NewLine;
                        gcSql = gcSql + "  update client_master set login_name='appuser',user_code='appuser'" + Environment.NewLine;
                        gcSql = gcSql + "  where firm_number=:laFirmnumber(i) and client_code=:laClientcode(i);" + Environment.NewLine;
                        gcSql = gcSql + "end;";
                    }
                    else
                    {
                        gcSql = "update client_master set login_name='appuser',user_code='appuser'";
                        gcSql = gcSql + " where firm_number=:Firmnumber and client_code=:Clientcode";
                    }

                    oraPoCmdForms.CommandType = CommandType.Text;
                    oraPoCmdForms.CommandText = gcSql;
                    oraPoCmdForms.BindByName = true;
                    oraPoCmdForms.ArrayBindCount = 1;
                    oraPoCmdForms.Parameters.Clear();
                    OracleParameter oraPoCmdFormsbind17 = oraPoCmdForms.Parameters.Add("laFirmnumber", laFirmnumber.ToArray());
                    OracleParameter oraPoCmdFormsbind18 = oraPoCmdForms.Parameters.Add("laClientcode", laClientcode.ToArray());
                    OracleParameter oraPoCmdFormsbind20 = oraPoCmdForms.Parameters.Add("laEkycdocumentno", laEkycdocumentno.ToArray());
                    OracleParameter oraPoCmdFormsbind22 = oraPoCmdForms.Parameters.Add("laDocfilepath", laDocfilepath.ToArray());
                    int iUpdaterecords1 = oraPoCmdForms.ExecuteNonQuery();

                    // The main transaction commits first. In the angle-2 path, the CCM transaction
                    // commits only after it, so a failure between the two leaves the ccm insert
                    // uncommitted when control reaches the catch block.
                    loTran.Commit();
                    loTran?.Dispose();
                
                    oraPoCmdForms?.Parameters?.Clear();
                    oraPoCmdForms?.Dispose();

                    lcBeforecompressFileBytes = null;

                    oraBinaryparamupd?.Dispose();
                    // Only the angle-2 path opened loTranCCM. Disposing loCCMcon means the caller
                    // cannot reuse that object afterwards.
                    if (tnAngleselection == 2)
                    {
                        loTranCCM.Commit();
                        loTranCCM?.Dispose();
                        loCCMcon?.Dispose();
                    }
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        loLdcommon.gcConn.Close();

                    // "Y" is set only after every statement has executed and the commits have
                    // completed.
                    lcSuccesscode = "Y";
                }
                else
                {
                    lcSuccesscode = "N";
                }
            }
            catch (Exception loEx)
            {
                // The line number is read from the first ":line n" in the stack trace. This text
                // appears only when debug symbols are available; otherwise errorLine stays 0.
                int errorLine = 0;
                if (Regex.IsMatch(loEx.StackTrace, @":line \d+"))
                {
                    if (Regex.Match(loEx.StackTrace, @":line \d+").Index > 0)
                    {

                        errorLine = Convert.ToInt32(Regex.Match(loEx.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                // The message gives the exception text, this method's name and the extracted line.
                // The SQL being run at the time is written to the error log.
                loLdcommon.gcErrormessage = "Error : " + loEx.Message + Environment.NewLine + "Module Name: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Error at line :" + errorLine.ToString();
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, loEx.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, gcSql);
                // Only the main transaction is rolled back. A null loTran means the failure
                // happened before any database write began.
                loTran?.Rollback();
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    loLdcommon.gcConn.Close();
                if (tnAngleselection == 2)
                {
                    loTranCCM?.Commit();
                }               
                return null;
            }
            finally
            {
                // Runs on success, on errors, and on the null returns inside the try.
                // loLdcommon.gcConn is null afterwards, so the caller must supply a new connection
                // before the next call.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
            // Reached only when no exception occurred. The value is "Y" when the document was
            // stored, or "N" when DIGIO returned a status other than "completed".
            return lcSuccesscode;
        }

        /// <summary>
        /// Builds the full path for tcFilename inside tcFolder and throws ArgumentException if the
        /// name is blank, resolves outside the folder, or resolves to the folder itself.
        /// </summary>
        private static string getPathInFolder(string tcFolder, string tcFilename)
        {
            string lcFolder = tcFolder ?? string.Empty;
            // Appending "x" and taking the directory name gives the folder without relying on a
            // trailing separator. For example, C:\docs\ becomes C:\docs\x, and its directory name
            // is C:\docs.
            string lcBase = Path.GetDirectoryName(Path.GetFullPath(lcFolder + "x"));
            // A separator is added back so that the prefix test below cannot match a sibling
            // folder, such as C:\docs2 against C:\docs.
            if (!lcBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
                lcBase = lcBase + Path.DirectorySeparatorChar;
            // The folder and the file name are joined by plain concatenation, so tcFolder needs a
            // trailing separator for the file to land inside it. GetFullPath also resolves ".."
            // parts before the check.
            string lcPath = Path.GetFullPath(lcFolder + tcFilename);
            // For example, with a folder of C:\docs\ and a name of ..\a.pdf, the path resolves to
            // C:\a.pdf. That lacks the C:\docs\ prefix, so the method throws.
            if (string.IsNullOrWhiteSpace(tcFilename) || !lcPath.StartsWith(lcBase, StringComparison.OrdinalIgnoreCase) || lcPath.Length == lcBase.Length)
                throw new ArgumentException("File name is outside the document folder.");
            return lcPath;
        }
        #endregion
    }
}
