/*
 * Records a pending closure-style request for a client against one transaction on
 * loCCMcommon.gcConn. It validates the inputs, finds a matching dptrnm row for the firm and the
 * given identifiers, draws an id from the singledocupload sequence, and, depending on the e-sign
 * method, reads the PDF to obtain a document id through getDocumentid. It then inserts one
 * emailsms row, and, when either holding status is "0", array-inserts the holding form files into
 * deliverables before committing. Failures set loCCMcommon.gcErrormessage and return null. Every
 * call ends by disposing the connection and adapter, so each call needs a freshly opened
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BLL;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Text.RegularExpressions;
using System.IO;
using System.Reflection;
using System.Web.Security;
using Chilkat;
using System.Net.Http;
using clientlevel;
using EncodedStrings;

namespace Ekyc
{
    public partial class EkycData : BllDisposable
    {
        #region KYC

        /// <summary>
        /// Returns "V&lt;tran id&gt; : &lt;cl_code&gt;" on success and null on any failure, with
        /// the reason in loCCMcommon.gcErrormessage. loLDcommon supplies the firm number for the
        /// lookup and is handed to getDocumentid, while lcLdfirmnumber is what gets written into
        /// both inserts.
        /// </summary>
        public string UpdateClosestatus(Cliole loLDcommon, Cliole loCCMcommon, Int32 tnAngleselection, string tcCDSLClientboid, string tcNSDLBoid, string tcLdClientcode, string tcCdslHoldingstatus, string tcNSDLholdingstatus, string tcFilepath, string tcHoldingformfile, string tcDeviceinfo, string tcUserid, bool tlCalledfromccm, string lcLdfirmnumber, string tcEsignmethod, string tcEsignPdffilename, String tcIdentifier, String tcClientname, out string tceSigndocumentid, bool tlEsignwithClientname, String tcEsigncoordinator)
        {
            // An out parameter must be assigned on every path, so it starts empty and stays empty
            // unless the UDRIVE or ECMIS branch sets it.
            tceSigndocumentid = "";
            // The caller must pass an already open connection; nothing here opens one.
            if (loCCMcommon.gcConn.State != ConnectionState.Open)
            {
                loCCMcommon.gcErrormessage = "RM01_database_notconnected";
                return null;
            }

            // A 32-bit process on a 64-bit OS is refused unless the call comes from CCM; on a
            // 32-bit OS no check is made.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess && tlCalledfromccm == false)
                {
                    loCCMcommon.gcErrormessage = "RM01_please_use_64bit_login";
                    if (loCCMcommon.gcConn.State == ConnectionState.Open)
                    {
                        loCCMcommon.gcConn.Close();
                    }
                    return null;
                }
            }

            var lcSQL = string.Empty;
            var lcErrormsg = string.Empty;
            string lcReturnresult = string.Empty;

            var loCommand = loCCMcommon.gcConn.CreateCommand();
            // The transaction is begun before validation, so every exit below has to dispose it
            // along with the command and table.
            var loTrn = loCCMcommon.gcConn.BeginTransaction();
            loCommand.Transaction = loTrn;
            DataTable loDatatable;

            string lcAccno;
            Int64 lnTranid;

            try
            {
                // The missing-client code is set only when all three identifiers are blank; any
                // one of them is enough to continue.
                if (string.IsNullOrWhiteSpace(tcCDSLClientboid))
                {
                    if (string.IsNullOrWhiteSpace(tcNSDLBoid))
                    {
                        if (string.IsNullOrWhiteSpace(tcLdClientcode))
                        {
                            lcErrormsg = "LD03_missing_client_detail";
                        }
                    }
                }

                // Codes are appended without a separator, so a blank identifier and a blank client
                // name give "CL38_identifier_not_specifiedCL38_clientname_not_provided".
                if (string.IsNullOrWhiteSpace(tcIdentifier))
                {
                    lcErrormsg += "CL38_identifier_not_specified";
                }

                if (string.IsNullOrWhiteSpace(tcEsignPdffilename))
                {
                    lcErrormsg += "CL38_document_details_not_provided";
                }

                if (string.IsNullOrWhiteSpace(tcClientname))
                {
                    lcErrormsg += "CL38_clientname_not_provided";
                }

                if (string.IsNullOrWhiteSpace(tcEsignmethod))
                {
                    lcErrormsg += "CL38_esignmethod_not_provided";
                }

                loDatatable = new DataTable();
                if (!string.IsNullOrWhiteSpace(lcErrormsg))
                {
                    if (loCCMcommon.gcConn.State == ConnectionState.Open)
                    {
                        loCCMcommon.gcConn.Close();
                    }

                    loCCMcommon.gcErrormessage = "RM01_errors_parameters" + lcErrormsg;

                    loTrn?.Dispose();
                    loTrn = null;
                    loCommand?.Parameters?.Clear();
                    loCommand?.Dispose();
                    loDatatable?.Rows?.Clear();
                    loDatatable?.Dispose();
                    loDatatable = null;
                    return null;
                }

                // Selects dptrnm rows for the firm that were sent with sendto_dp '2', or '9' with
                // respcdsl_status '4', whose dpac_status is 3, 5 or N and trn_status is not 4
                // (null counts as '0'). Because of the left join, a row with no cl_mst match gets
                // 'X' as hold status and still qualifies; only hold status 3 or 4 excludes it.
                lcSQL = "SELECT a.cl_code,a.firm_number FROM dptrnm a ";
                lcSQL += "LEFT OUTER JOIN cl_mst b on a.firm_number=b.firm_number AND a.cl_code=b.cl_code ";
                lcSQL += "WHERE a.firm_number= ";
                lcSQL = lcSQL + ":firm_number ";
                lcSQL += "AND (sendto_dp='2' OR (sendto_dp = '9' AND respcdsl_status = '4')) AND dpac_status IN('3','5','N') ";
                lcSQL += "AND NVL(trn_status,'0')<>'4' AND NVL(NVL(b.hold_status,b.hold_reason),'X') NOT IN('3','4') ";
                lcSQL += "AND source_type IN('19','20') ";

                // The optional filters are appended only for identifiers that were supplied, each
                // after the fixed conditions above with its own "AND".
                if (!string.IsNullOrWhiteSpace(tcCDSLClientboid))
                {
                    lcSQL = lcSQL + "AND cdsl_boid=:cdsl_boid ";
                }

                if (!string.IsNullOrWhiteSpace(tcNSDLBoid))
                {
                    lcSQL = lcSQL + "AND " + "nsdl_boid=:nsdl_boid ";
                }

                if (!string.IsNullOrWhiteSpace(tcLdClientcode))
                {
                    lcSQL = lcSQL + "AND " + "a.cl_code=:cl_code ";
                }

                // BindByName makes the parameters match their :names, so the order of the Add
                // calls does not have to follow the text.
                loCCMcommon.moDataadapter = new OracleDataAdapter(lcSQL, loCCMcommon.gcConn);
                loCCMcommon.moDataadapter.SelectCommand.BindByName = true;
                loCCMcommon.moDataadapter.SelectCommand.Parameters.Add("firm_number", loLDcommon.gcFirmnumber);
                if (!string.IsNullOrWhiteSpace(tcCDSLClientboid))
                {
                    loCCMcommon.moDataadapter.SelectCommand.Parameters.Add("cdsl_boid", tcCDSLClientboid);
                }
                if (!string.IsNullOrWhiteSpace(tcNSDLBoid))
                {
                    loCCMcommon.moDataadapter.SelectCommand.Parameters.Add("nsdl_boid", tcNSDLBoid);
                }
                if (!string.IsNullOrWhiteSpace(tcLdClientcode))
                {
                    loCCMcommon.moDataadapter.SelectCommand.Parameters.Add("cl_code", tcLdClientcode);
                }
                loCCMcommon.moDataadapter.Fill(loDatatable);

                // With CDSL id "1234" the message is "LD01_no_closure_request1234"; with only
                // client code "C1" it is "LD01_no_closure_request for Client code : C1".
                if (loDatatable.Rows.Count == 0)
                {
                    if (loCCMcommon.gcConn.State == ConnectionState.Open)
                    {
                        loCCMcommon.gcConn.Close();
                    }
                    loCCMcommon.gcErrormessage = "LD01_no_closure_request" + (!string.IsNullOrWhiteSpace(tcCDSLClientboid) ? tcCDSLClientboid : !string.IsNullOrWhiteSpace(tcNSDLBoid) ? tcNSDLBoid : "");

                    if (!string.IsNullOrWhiteSpace(tcLdClientcode))
                    {
                        loCCMcommon.gcErrormessage += " for Client code : " + tcLdClientcode;
                    }

                    loTrn?.Dispose();
                    loTrn = null;
                    loCommand?.Parameters?.Clear();
                    loCommand?.Dispose();
                    loDatatable?.Rows?.Clear();
                    loDatatable?.Dispose();
                    loDatatable = null;
                    return null;
                }
                // Only the first matching row is used; with no ORDER BY, which row that is among
                // several matches is not defined.
                lcAccno = Convert.ToString(loDatatable.Rows[0]["cl_code"]);

                loDatatable = new DataTable();
                // This sequence value is the key that ties the emailsms row to its deliverables
                // rows, and it is also part of the returned text.
                lcSQL = "SELECT singledocupload.NEXTVAL AS tran_id FROM dual";
                loCCMcommon.moDataadapter = new OracleDataAdapter(lcSQL, loCCMcommon.gcConn);
                loCCMcommon.moDataadapter.Fill(loDatatable);
                lnTranid = Convert.ToInt64(loDatatable.Rows[0]["tran_id"]);

                // The method name is compared trimmed and upper-cased. UDRIVE reads the whole PDF
                // into memory as Base64; a method other than UDRIVE or ECMIS leaves the document
                // id empty.
                if (tcEsignmethod.ToUpper().Trim() == "UDRIVE")
                {
                    string base64Data = Convert.ToBase64String(File.ReadAllBytes(tcEsignPdffilename));

                    tceSigndocumentid = getDocumentid(loLDcommon, Path.GetFileName(tcEsignPdffilename), tcIdentifier, base64Data, tcClientname, tlEsignwithClientname, false, false,"N",tcEsigncoordinator);

                    // The result of getDocumentid is accepted only when loCCMcommon.gcErrormessage
                    // begins with "OK". Any other text stays as the error, and the method returns
                    // before anything is inserted.
                    if (loCCMcommon.gcErrormessage.Substring(0, 2) != "OK")
                    {
                        if (loCCMcommon.gcConn.State == ConnectionState.Open)
                        {
                            loCCMcommon.gcConn.Close();
                        }
                        loTrn?.Dispose();
                        loTrn = null;
                        loCommand?.Parameters?.Clear();
                        loCommand?.Dispose();
                        loDatatable?.Rows?.Clear();
                        loDatatable?.Dispose();
                        loDatatable = null;
                        return null;

                    }
                }
                else if (tcEsignmethod.ToUpper().Trim() == "ECMIS")
                {
                    // For ECMIS the sequence value itself serves as the document id.
                    tceSigndocumentid = Convert.ToString(lnTranid);
                }

                // The response text depends on which identifiers were supplied. Validation already
                // rejects the case where all three are blank, so exactly one of these seven
                // branches sets lcReturnresult.
                if (!string.IsNullOrWhiteSpace(tcLdClientcode) && !string.IsNullOrWhiteSpace(tcCDSLClientboid) && !string.IsNullOrWhiteSpace(tcNSDLBoid))
                {
                    lcReturnresult = "BO ID details of client code successfully updated";
                }
                else if (!string.IsNullOrWhiteSpace(tcLdClientcode) && string.IsNullOrWhiteSpace(tcCDSLClientboid) && string.IsNullOrWhiteSpace(tcNSDLBoid))
                {
                    lcReturnresult = "BO ID details of client code, BO ID successfully updated";
                }
                else if (!string.IsNullOrWhiteSpace(tcLdClientcode) && !string.IsNullOrWhiteSpace(tcCDSLClientboid) && string.IsNullOrWhiteSpace(tcNSDLBoid))
                {
                    lcReturnresult = "BO ID details of client code successfully updated";
                }
                else if (!string.IsNullOrWhiteSpace(tcLdClientcode) && string.IsNullOrWhiteSpace(tcCDSLClientboid) && !string.IsNullOrWhiteSpace(tcNSDLBoid))
                {
                    lcReturnresult = "BO ID details of client code successfully updated";
                }
                else if (string.IsNullOrWhiteSpace(tcLdClientcode) && !string.IsNullOrWhiteSpace(tcCDSLClientboid) && !string.IsNullOrWhiteSpace(tcNSDLBoid))
                {
                    lcReturnresult = StringLookup.GetString(290042);
                }
                else if (string.IsNullOrWhiteSpace(tcLdClientcode) && string.IsNullOrWhiteSpace(tcCDSLClientboid) && !string.IsNullOrWhiteSpace(tcNSDLBoid))
                {
                    lcReturnresult = "ECMIS";
                }
                else if (string.IsNullOrWhiteSpace(tcLdClientcode) && !string.IsNullOrWhiteSpace(tcCDSLClientboid) && string.IsNullOrWhiteSpace(tcNSDLBoid))
                {
                    lcReturnresult = "ed_signature";
                }

                // The placeholders here are bound by position (BindByName is false below), so the
                // Add calls must keep the same order as the VALUES list.
                lcSQL = "INSERT INTO emailsms(firm_number,cl_code,singledocupload_tran_id,";
                lcSQL += "esigndocumentid,device_info,";
                lcSQL += "userid,cdsl_boid,nsdl_boid,cdsl_status,nsdl_status,";
                lcSQL += "responsemess) ";
                lcSQL += "VALUES(:firm_number,:cl_code,:tran_id,:esigndocumentid,:device_info,";
                lcSQL = lcSQL + ":userid,:cdsl_boid,:nsdl_boid,:cdsl_status,";
                lcSQL = lcSQL + ":nsdl_status,:responsemess)";

                loCommand.Parameters.Clear();
                loCommand.CommandText = lcSQL;
                loCommand.CommandType = CommandType.Text;
                loCommand.BindByName = false;
                // The command object is reused, so ArrayBindCount is reset to 0 to make this a
                // single-row execution.
                loCommand.ArrayBindCount = 0;
                loCommand.Parameters.Add("firm_number", lcLdfirmnumber);
                loCommand.Parameters.Add("cl_code", lcAccno);
                loCommand.Parameters.Add("tran_id", lnTranid.ToString());
                loCommand.Parameters.Add("esigndocumentid", tceSigndocumentid);
                loCommand.Parameters.Add("device_info", tcDeviceinfo);
                loCommand.Parameters.Add("userid", tcUserid);
                loCommand.Parameters.Add("cdsl_boid", tcCDSLClientboid);
                loCommand.Parameters.Add("nsdl_boid", tcNSDLBoid);
                loCommand.Parameters.Add("cdsl_status", tcCdslHoldingstatus);
                loCommand.Parameters.Add("nsdl_status", tcNSDLholdingstatus);
                loCommand.Parameters.Add("responsemess", lcReturnresult);
                loCommand.ExecuteNonQuery();

                // A holding form is required as soon as either the CDSL or the NSDL holding status
                // is "0".
                if (tcCdslHoldingstatus == "0" || tcNSDLholdingstatus == "0")
                {
                    List<int> lcIndex = new List<int>();
                    List<string> lcFilenames = new List<string>();
                    List<byte[]> lcData = new List<byte[]>();

                    if (string.IsNullOrWhiteSpace(tcHoldingformfile))
                    {
                        if (loCCMcommon.gcConn.State == ConnectionState.Open)
                        {
                            loCCMcommon.gcConn.Close();
                        }
                        loCCMcommon.gcErrormessage = "Holding form is not provided.";
                        loTrn?.Dispose();
                        loTrn = null;
                        loCommand?.Parameters?.Clear();
                        loCommand?.Dispose();
                        loDatatable?.Rows?.Clear();
                        loDatatable?.Dispose();
                        loDatatable = null;
                        return null;
                    }

                    // File names are separated by '~', and blank parts are skipped while the loop
                    // index still advances. For example, "a.pdf~~b.pdf" stores sr_no 0 and 2,
                    // keeping each file's original position.
                    string[] pcParts = tcHoldingformfile.Split('~');
                    if (pcParts.Length > 0)
                    {
                        for (int i = 0; i < pcParts.Length; i++)
                        {
                            if (!string.IsNullOrWhiteSpace(pcParts[i]))
                            {
                                string lcHoldingfilepath = Path.Combine(tcFilepath, pcParts[i]);
                                // Each name is resolved against tcFilepath, and a name like
                                // "..\\x.pdf" that resolves outside that folder is rejected. Empty
                                // files are rejected with the same code.
                                if (!IsPathInsideFolder(tcFilepath, lcHoldingfilepath))
                                {
                                    if (loCCMcommon.gcConn.State == ConnectionState.Open)
                                    {
                                        loCCMcommon.gcConn.Close();
                                    }
                                    loCCMcommon.gcErrormessage = "LD02_deliverables_filenot_valid" + pcParts[i];
                                    return null;
                                }
                                byte[] buffer = File.ReadAllBytes(lcHoldingfilepath);
                                if (buffer.Length == 0)
                                {
                                    if (loCCMcommon.gcConn.State == ConnectionState.Open)
                                    {
                                        loCCMcommon.gcConn.Close();
                                    }
                                    loCCMcommon.gcErrormessage = "LD02_deliverables_filenot_valid" + pcParts[i];
                                    return null;
                                }
                                lcIndex.Add(i);
                                lcData.Add(buffer);
                                lcFilenames.Add(pcParts[i]);
                            }
                        }
                    }

                    lcSQL = "INSERT INTO deliverables(";
                    lcSQL = lcSQL + "firm_number,cl_code,singledocupload_tran_id,sr_no,blob_data,";
                    lcSQL = lcSQL + "filename) ";
                    lcSQL = lcSQL + "VALUES(:firm_number,:cl_code,:tran_id,";
                    lcSQL += ":sr_no,:blob_data,:filename)";

                    loCommand.Parameters.Clear();

                    loCommand.CommandText = lcSQL;
                    loCommand.CommandType = CommandType.Text;
                    // Array binding inserts lcIndex.Count rows in one execution, so every
                    // parameter array must have that length; firm, client and tran id are repeated
                    // for each row. Binding by name lets sr_no be added after blob_data.
                    loCommand.BindByName = true;
                    loCommand.ArrayBindCount = lcIndex.Count();

                    loCommand.Parameters.Add("firm_number", Enumerable.Repeat(lcLdfirmnumber, lcIndex.Count).ToArray());
                    loCommand.Parameters.Add("cl_code", Enumerable.Repeat(lcAccno, lcIndex.Count).ToArray());
                    loCommand.Parameters.Add("tran_id", Enumerable.Repeat(lnTranid.ToString(), lcIndex.Count).ToArray());
                    OracleParameter data = new OracleParameter();
                    // The type is set explicitly so that each byte array is bound as a BLOB and
                    // not inferred from the value.
                    data.OracleDbType = OracleDbType.Blob;
                    data.ParameterName = "blob_data";
                    data.Value = lcData.ToArray();
                    loCommand.Parameters.Add(data);
                    loCommand.Parameters.Add("sr_no", lcIndex.ToArray());
                    OracleParameter pram = loCommand.Parameters.Add("filename", lcFilenames.ToArray());
                    loCommand.ExecuteNonQuery();

                    lcIndex?.Clear();
                    lcFilenames?.Clear();
                    lcData?.Clear();

                    lcIndex = null;
                    lcFilenames = null;
                    lcData = null;
                }

                // The commit comes only after both inserts, so the emailsms row and its
                // deliverables rows are saved together or not at all.
                loTrn.Commit();
                if (loCCMcommon.gcConn.State == ConnectionState.Open)
                {
                    loCCMcommon.gcConn.Close();
                }

                loTrn?.Dispose();
                loTrn = null;
                loCommand?.Parameters?.Clear();
                loCommand?.Dispose();
                loDatatable?.Rows?.Clear();
                loDatatable?.Dispose();
                loDatatable = null;

                // With tran id 1005 and cl_code "C1", this returns "V1005 : C1".
                return "V" + lnTranid.ToString() + " : " + lcAccno;
            }
            catch (Exception err)
            {
                int lnErrorno = 0;
                // Tries to pull the number that follows "line" in the stack trace so it can go
                // into the message; lnErrorno stays 0 when the trace has no digits or the first
                // digit run is at index 0.
                if (Regex.IsMatch(err.StackTrace, "([0-9]{1,5})"))
                {
                    if (Regex.Match(err.StackTrace, "([0-9]{1,5})").Index > 0)
                    {
                        lnErrorno = Convert.ToInt32(Regex.Match(err.StackTrace, @"line\s+(\d+)").Groups[1].Value);
                    }
                }
                loCCMcommon.gcErrormessage = "RM01_while_operation" + err.Message + Environment.NewLine + "Caller : " + MethodBase.GetCurrentMethod().Name + "Error line number : " + lnErrorno.ToString();

                if (loCCMcommon.gcConn.State == ConnectionState.Open)
                {
                    loCCMcommon.gcConn.Close();
                }
                // The log entry gets the method name, the stack trace, the composed message, the
                // firm number and the last SQL text that was built.
                loCCMcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, err.StackTrace, loCCMcommon.gcErrormessage, loCCMcommon.gcFirmnumber, lcSQL);
                return null;
            }
            finally
            {
                // This runs on every exit, including the early returns, and leaves both the
                // adapter and the connection null on loCCMcommon.
                loCCMcommon.moDataadapter.Dispose();
                loCCMcommon.moDataadapter = null;
                loCCMcommon.gcConn.Dispose();
                loCCMcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Resolves both paths to absolute form and checks that the full path starts with the base
        /// folder, ignoring case. An empty base means the current directory. The trailing separator
        /// keeps "C:\\files" from matching "C:\\files2\\x.pdf", while "C:\\files\\x.pdf" passes.
        /// </summary>
        private static bool IsPathInsideFolder(string tcBasefolder, string tcFullpath)
        {
            string lcBase = Path.GetFullPath(string.IsNullOrEmpty(tcBasefolder) ? "." : tcBasefolder);
            if (!lcBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                lcBase += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(tcFullpath).StartsWith(lcBase, StringComparison.OrdinalIgnoreCase);
        }

        #endregion
    }
}
