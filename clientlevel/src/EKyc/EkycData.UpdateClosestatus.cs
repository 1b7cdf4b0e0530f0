/*
 * Closes an eKYC client record, gets an e-signature document id for the closure form and logs what
 * was sent, all inside one Oracle transaction on the connection held by loCCMcommon.
 * UpdateClosestatus first validates its inputs. It then runs a procedure call built from fragments
 * with bound identifiers and fetches a new details id. Next it obtains a document id through the
 * chosen e-sign method and array-binds one row into EK_SENT_DETAILS. When a holding status is "I",
 * it also writes one row per listed file into EK_SENT_DOCUMENTS, resolving each file name through
 * GetHoldingFilePath before reading it.
 */
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Chilkat;

namespace EKyc
{
    public partial class EkycData : BLL.BllDisposable
    {

        /// <summary>
        /// Returns a summary string on success and null on failure, with the reason left in
        /// loCCMcommon.gcErrormessage. The procedure call takes its firm number from loLDcommon,
        /// while both inserts store lcLdfirmnumber. Every exit inside the try ends with the
        /// connection disposed, so each call needs a freshly opened connection.
        /// </summary>
        public string UpdateClosestatus(clientlevel.Cliole loLDcommon, clientlevel.Cliole loCCMcommon, int tnAngleselection,string tcCDSLClientboid, string tcNSDLBoid, string tcLdClientcode, string tcCdslHoldingstatus, string tcNSDLholdingstatus, string tcFilepath, string tcHoldingformfile, string tcDeviceinfo, string tcUserid, bool tlCalledfromccm, string lcLdfirmnumber,string tcEsignmethod,string tcEsignPdffilename, string tcIdentifier, string tcClientname, out string tceSigndocumentid, bool tlEsignwithClientname, string tcEsigncoordinator)
        {
            // The out value is set first, so every early return leaves it defined.
            tceSigndocumentid = "";
            // This return and the next one sit outside the try, so the finally block does not run
            // and the connection is not disposed here.
            if (loCCMcommon.gcConn.State != ConnectionState.Open)
            {
                loCCMcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            // On a 64-bit OS, a 32-bit process is refused unless the call comes from CCM; the
            // connection is closed before returning.
            if(Environment.Is64BitOperatingSystem == true)
            {
                if(Environment.Is64BitProcess == false && tlCalledfromccm == false)
                {
                    loCCMcommon.gcErrormessage = Bit64MismatchMessage;
                    if (loCCMcommon.gcConn.State == ConnectionState.Open)
                    {
                        loCCMcommon.gcConn.Close();
                    }
                    return null;
                }
            }
            string lcQuery = string.Empty;
            string lcMessage = string.Empty;
            string lcStatus = string.Empty;
            OracleCommand loCmd = loCCMcommon.gcConn.CreateCommand();
            // The transaction begins before validation, so each early exit below only disposes it
            // without committing anything.
            OracleTransaction loTrans = loCCMcommon.gcConn.BeginTransaction();
            loCmd.Transaction = loTrans;
            string lcReturnvalue;
            DataTable loTable = new DataTable();
            try
            {
                // At least one of CDSL BOID, NSDL BOID or LD client code is required; the nested
                // checks add the message only when all three are blank. Messages accumulate, so
                // one call reports every missing field at once.
                if (string.IsNullOrWhiteSpace(tcCDSLClientboid))
                {
                    if (string.IsNullOrWhiteSpace(tcNSDLBoid))
                    {
                        if(string.IsNullOrWhiteSpace(tcLdClientcode))
                        {
                            lcMessage = lcMessage + "Please provide CDSL Boid or NSDL Boid or LD clientcode.";
                        }
                    }
                    
                }
                if (string.IsNullOrWhiteSpace(tcIdentifier))
                {
                    lcMessage = lcMessage + "Please pass correct email or Mobile to get esigned.";
                }
                if (string.IsNullOrWhiteSpace(tcEsignPdffilename))
                {
                    lcMessage = lcMessage + "Please pass actual eSigned file name.";
                }
                if (string.IsNullOrWhiteSpace(tcClientname))
                {
                    lcMessage = lcMessage + "Please pass client name.";
                }
                if(string.IsNullOrWhiteSpace(tcEsignmethod))
                {
                    lcMessage = lcMessage + "Please pass Esignmethod";
                }

                // Any collected message aborts the call; the local objects are released here, and
                // the finally block then disposes the connection.
                if (!string.IsNullOrWhiteSpace(lcMessage))
                {

                    if (loCCMcommon.gcConn.State == ConnectionState.Open)
                    {
                        loCCMcommon.gcConn.Close();
                    }
                    loCCMcommon.gcErrormessage = "Following validation has not be taken care off. Validation reads as " + lcMessage;
                    loTrans?.Dispose();
                    loTrans = null;
                    loCmd?.Parameters?.Clear();
                    loCmd?.Dispose();
                    loTable?.Rows?.Clear();
                    loTable?.Dispose();
                    loTable = null;
                    return null;
                }
                // Firm number and identifiers are bound rather than concatenated into the block,
                // while the updater and request source are fixed literals.
                lcQuery = "BEGIN advisor_open_demat.udp_close_client_in_ekyc_process(PPC_CL_FIRMNO =>";
                lcQuery = lcQuery + ":pcFirmnumber,";
                lcQuery = lcQuery + "PPC_UPDATED_BY =>";
                lcQuery = lcQuery + "'JOHNDOE',";
                lcQuery = lcQuery + "PPC_REQUEST_SOURCE =>";
                lcQuery = lcQuery + "'PLATFORM_WEB',";
                
                // The argument name written before each placeholder depends on which identifiers
                // came earlier. PPC_BOID2 is named only after a CDSL BOID, and PPC_CLCODE only
                // after at least one BOID.
                if (!string.IsNullOrWhiteSpace(tcCDSLClientboid))
                {
                    lcQuery = lcQuery + "PPC_BOID =>"; lcQuery = lcQuery + ":pcCdslBoid,";
                }
                if (!string.IsNullOrWhiteSpace(tcNSDLBoid))
                {
                    lcQuery = lcQuery + ((string.IsNullOrWhiteSpace(tcCDSLClientboid)) ? "" : "PPC_BOID2 =>");
                    lcQuery = lcQuery + ":pcNsdlBoid,";
                }
                if (!string.IsNullOrWhiteSpace(tcLdClientcode))
                {
                    lcQuery = lcQuery + ((string.IsNullOrWhiteSpace(tcCDSLClientboid) && string.IsNullOrWhiteSpace(tcNSDLBoid)  )? "" : "PPC_CLCODE =>" ) ;

                    lcQuery = lcQuery + ":pcLdClientcode,";
                }

                // The block runs through a data adapter so its result set fills loTable. Each
                // optional parameter is added under the same condition that added its placeholder,
                // and BindByName matches them by name.
                loCCMcommon.moDataadapter = new OracleDataAdapter(lcQuery, loCCMcommon.gcConn);
                loCCMcommon.moDataadapter.SelectCommand.BindByName = true;
                loCCMcommon.moDataadapter.SelectCommand.Parameters.Add("pcFirmnumber", loLDcommon.gcFirmnumber);
                if (!string.IsNullOrWhiteSpace(tcCDSLClientboid))
                {
                    loCCMcommon.moDataadapter.SelectCommand.Parameters.Add("pcCdslBoid", tcCDSLClientboid);
                }
                if (!string.IsNullOrWhiteSpace(tcNSDLBoid))
                {
                    loCCMcommon.moDataadapter.SelectCommand.Parameters.Add("pcNsdlBoid", tcNSDLBoid);
                }
                if (!string.IsNullOrWhiteSpace(tcLdClientcode))
                {
                    loCCMcommon.moDataadapter.SelectCommand.Parameters.Add("pcLdClientcode", tcLdClientcode);
                }
                int lnTotalrecordcount = loCCMcommon.moDataadapter.Fill(loTable);
                // An empty result counts as the client not being closed. The message names the
                // CDSL BOID if given, else the NSDL BOID, and appends the client code when
                // present. Example: NSDL BOID X with code C gives "...BOID is X and LD clientcode
                // is C".
                if (loTable.Rows.Count == 0)
                {
                    if (loCCMcommon.gcConn.State == ConnectionState.Open)
                    {
                        loCCMcommon.gcConn.Close();
                    }
                    loCCMcommon.gcErrormessage = "This BOID is not closed in link software. Please check again. BOID is " + ((!string.IsNullOrWhiteSpace(tcCDSLClientboid)) ? tcCDSLClientboid : ((!string.IsNullOrWhiteSpace(tcNSDLBoid)) ? tcNSDLBoid : ""));
                    if (!string.IsNullOrWhiteSpace(tcLdClientcode))
                    {
                        loCCMcommon.gcErrormessage = loCCMcommon.gcErrormessage + " and LD clientcode is " + tcLdClientcode;
                    }
                    loTrans?.Dispose();
                    loTrans = null;
                    loCmd?.Parameters?.Clear();
                    loCmd?.Dispose();
                    loTable?.Rows?.Clear();
                    loTable?.Dispose();
                    loTable = null;
                    return null;
                }
                // PPC_ERRORDESC from the first row becomes lcReturnvalue, which is stored as the
                // UCC code in both inserts and echoed in the success result.
                lcReturnvalue = Convert.ToString(loTable.Rows[0]["PPC_ERRORDESC"]);


                // A fresh table keeps the id query's column apart from the procedure's result.
                loTable = new DataTable();
                lcQuery = "SELECT ADVISOR_OPEN_DEMAT.LAX_PACKAGE_API.FNC_GET_KYC_DETAILSID FROM DUAL";

                loCCMcommon.moDataadapter = new OracleDataAdapter(lcQuery, loCCMcommon.gcConn);
                int lnTotalrecordcount2 = loCCMcommon.moDataadapter.Fill(loTable);
                // This id links the sent-details row and every document row, and for EMUDHRA it is
                // also the returned document id.
                long lnEkyc_detailsid = Convert.ToInt64(loTable.Rows[0]["FNC_GET_KYC_DETAILSID"]);


                

                //call esign
                if (tcEsignmethod.ToUpper().Trim() == "CHILKAT")
                {
                    // The method name is matched after trimming and upper-casing, so " chilkat "
                    // also qualifies. The whole PDF is read into memory and base64-encoded before
                    // being passed to getDocumentid with the signer details.
                    string EsignFileBase64 = Convert.ToBase64String(File.ReadAllBytes(tcEsignPdffilename));
                    tceSigndocumentid = getDocumentid(loLDcommon, Path.GetFileName(tcEsignPdffilename), tcIdentifier, EsignFileBase64, tcClientname, tlEsignwithClientname, false, false, "Pl. sign account opening form at the place marked with pen symbol.", tcEsigncoordinator);
                    // Success is judged by the first two characters of gcErrormessage after the
                    // call; any other prefix aborts before anything is committed.
                    if (loCCMcommon.gcErrormessage.Substring(0, 2) != "f9")
                    {
                        if (loCCMcommon.gcConn.State == ConnectionState.Open)
                        {
                            loCCMcommon.gcConn.Close();
                        }
                        loTrans?.Dispose();
                        loTrans = null;
                        loCmd?.Parameters?.Clear();
                        loCmd?.Dispose();
                        loTable?.Rows?.Clear();
                        loTable?.Dispose();
                        loTable = null;
                        return null;
                    }
                }
                else if (tcEsignmethod.ToUpper().Trim() == "EMUDHRA")
                {
                    // Any method other than CHILKAT or EMUDHRA leaves the document id empty.
                    tceSigndocumentid = Convert.ToString(lnEkyc_detailsid);
                }

                // lcStatus encodes which identifiers were supplied. All three give 1; code only or
                // CDSL only give 2; code with CDSL, or NSDL only, give 3; code with NSDL gives 4;
                // both BOIDs without code give 5. Validation guarantees at least one identifier,
                // so every path sets a value.
                if((!string.IsNullOrWhiteSpace(tcLdClientcode)) && (!string.IsNullOrWhiteSpace(tcCDSLClientboid)) && (!string.IsNullOrWhiteSpace(tcNSDLBoid)))
                {
                    lcStatus = "1";
                }                    
                else if (!string.IsNullOrWhiteSpace(tcLdClientcode) && string.IsNullOrWhiteSpace(tcCDSLClientboid) && string.IsNullOrWhiteSpace(tcNSDLBoid))
                {
                    lcStatus = "2";
                }
                else
                {
                    if ((!string.IsNullOrWhiteSpace(tcLdClientcode)) && (!string.IsNullOrWhiteSpace(tcCDSLClientboid)) && (string.IsNullOrWhiteSpace(tcNSDLBoid)))
                    {
                        lcStatus = "3";
                    }
                    else if ((!string.IsNullOrWhiteSpace(tcLdClientcode)) && (string.IsNullOrWhiteSpace(tcCDSLClientboid)) && (!string.IsNullOrWhiteSpace(tcNSDLBoid)))
                    {
                        lcStatus = "4";
                    }
                    else if ((string.IsNullOrWhiteSpace(tcLdClientcode)) && (!string.IsNullOrWhiteSpace(tcCDSLClientboid)) && (!string.IsNullOrWhiteSpace(tcNSDLBoid)))
                    {
                        lcStatus = "5";
                    }
                    else if ((string.IsNullOrWhiteSpace(tcLdClientcode)) && (string.IsNullOrWhiteSpace(tcCDSLClientboid)) && (!string.IsNullOrWhiteSpace(tcNSDLBoid)))
                    {
                        lcStatus = "3";
                    }
                    else if ((string.IsNullOrWhiteSpace(tcLdClientcode)) && (!string.IsNullOrWhiteSpace(tcCDSLClientboid)) && (string.IsNullOrWhiteSpace(tcNSDLBoid)))
                    {
                        lcStatus = "2";
                    }
                }




                //code for inserting into ek_sent_details table
                List<string> poESD_FIRM_NO = new List<string>();
                // Each column gets a one-element list because the insert below uses Oracle array
                // binding.
                List<string> poESD_UCC_CODE = new List<string>();
                List<long> poESD_SRNO_REF = new List<long>();
                List<string> poESD_DOCUMENT_ID = new List<string>();
                List<string> poESD_DEVICE_IP_ADDRESS = new List<string>();
                List<string> poESD_GEO_LOCATION = new List<string>();
                List<string> poEsd_bosrno = new List<string>();
                List<string> poEsd_bosrno2 = new List<string>();
                List<string> poESD_OPEN_STAT = new List<string>();
                List<string> poESD_OPEN_STAT2 = new List<string>();
                List<string> poESD_SENTBY = new List<string>();

                poESD_FIRM_NO.Add(lcLdfirmnumber);
                poESD_UCC_CODE.Add(lcReturnvalue);
                poESD_SRNO_REF.Add(lnEkyc_detailsid);
                poESD_DOCUMENT_ID.Add(tceSigndocumentid);
                poESD_DEVICE_IP_ADDRESS.Add(tcDeviceinfo);
                poESD_GEO_LOCATION.Add(tcUserid);
                poEsd_bosrno.Add(tcCDSLClientboid);
                poEsd_bosrno2.Add(tcNSDLBoid);
                poESD_OPEN_STAT.Add(tcCdslHoldingstatus);
                poESD_OPEN_STAT2.Add(tcNSDLholdingstatus);
                poESD_SENTBY.Add(lcStatus);


                // Platform, browser header, old status, IP and updater are literals in the SQL,
                // and both date columns take the server's sysdate.
                lcQuery =

    "INSERT INTO ADVISOR_OPEN_DEMAT.EK_SENT_DETAILS " +
    "(ESD_FIRM_NO, " +
    "ESD_UCC_CODE, " +

    "ESD_SRNO_REF, " +
    "ESD_DOCUMENT_ID, " +
    "ESD_DEVICE_IP_ADDRESS, " +
    "ESD_GEO_LOCATION, " +
    "ESD_PLATFORM, " +
    "ESD_BROWSER_ACCEPT_HEADER, " +
    "ESD_BOSRNO, " +
    "ESD_BOSRNO2, " +
    "ESD_OPEN_STAT, " +
    "ESD_OPEN_STAT2, " +
    "ESD_DATE, " +
    "ESD_SENTBY," +
    "ESD_OLD_STATUS, " +
    "ESD_IP, " +
    "ESD_UPDATED_BY, " +
    "ESD_UPDATED_ON)" +
    " VALUES (" +
    ":pcfirm, " +
    ":pcclient, " +
    ":pnEkyc, " +
    ":pcDocument, " +
    ":pcdevice, " +
    ":pcGeo, " +
    "'PLATFORM_WEB'," +
    "null," +
    ":pcBoid, " +
    ":pcBoid2," +
    ":pcCdsl_status," +
    ":pcNsdl_status," +
    "sysdate," +
    ":pcSent_by," +
    "'D'," +
    "'203.0.113.17'," +
    "'JOHNDOE', " +
    "sysdate) ";




                // Parameters are cleared because loCmd is reused. ArrayBindCount 1 with
                // one-element arrays inserts exactly one row.
                loCmd.Parameters.Clear();
                loCmd.CommandText = lcQuery;
                loCmd.CommandType = CommandType.Text;
                loCmd.BindByName = true;
                loCmd.ArrayBindCount = 1;


                OracleParameter p1 = loCmd.Parameters.Add("pcfirm", poESD_FIRM_NO.ToArray());
                OracleParameter p2 = loCmd.Parameters.Add("pcclient", poESD_UCC_CODE.ToArray());
                OracleParameter p4 = loCmd.Parameters.Add("pnEkyc", poESD_SRNO_REF.ToArray());
                OracleParameter p5 = loCmd.Parameters.Add("pcdocument", poESD_DOCUMENT_ID.ToArray());
                loCmd.Parameters.Add("pcdevice", poESD_DEVICE_IP_ADDRESS.ToArray());
                loCmd.Parameters.Add("pcGeo", poESD_GEO_LOCATION.ToArray());
                loCmd.Parameters.Add("pcBoid", poEsd_bosrno.ToArray());
                OracleParameter p12 = loCmd.Parameters.Add("pcBoid2", poEsd_bosrno2.ToArray());
                loCmd.Parameters.Add("pcCdsl_status", poESD_OPEN_STAT.ToArray());
                OracleParameter p19 = loCmd.Parameters.Add("pcNsdl_status", poESD_OPEN_STAT2.ToArray());
                OracleParameter p26 = loCmd.Parameters.Add("pcSent_by", poESD_SENTBY.ToArray());


                // The row stays uncommitted until the documents step finishes.
                int lnCompletedstatus = loCmd.ExecuteNonQuery();

                // Document rows are written only when either holding status is exactly upper-case
                // "I".
                if (tcCdslHoldingstatus == "I" || tcNSDLholdingstatus == "I")
                {
                    List<int> poAnglesel = new List<int>();
                    List<string> poESDO_NAME = new List<string>();
                    List<byte[]> poESDO_FILE = new List<byte[]>();
                    List<string> poESDO_FORM_TYPE = new List<string>();
                    List<string> poESDO_SERIAL_NO = new List<string>();
                    List<string> pcEsdo_Firmno = new List<string>();
                    List<long> poESDO_ESD_SRNO = new List<long>();

                    // With an "I" status the file list is mandatory; returning without a commit
                    // discards the sent-details row.
                    if (string.IsNullOrWhiteSpace(tcHoldingformfile))
                    {
                        if (loCCMcommon.gcConn.State == ConnectionState.Open)
                        {
                            loCCMcommon.gcConn.Close();
                        }
                        loCCMcommon.gcErrormessage = "Holding file names are not sent. Please ensure all the annexure 2 and 3 are available on server and pass the names here. Each file should be separated with | symbol. If file type is a, then send it like anglefilename$a TO BE CONFIRMED.";
                        loTrans?.Dispose();
                        loTrans = null;
                        loCmd?.Parameters?.Clear();
                        loCmd?.Dispose();
                        loTable?.Rows?.Clear();
                        loTable?.Dispose();
                        loTable = null;
                        return null;
                    }
                    string[] lcFiles = tcHoldingformfile.Split('~');
                    string[] newfilenameandtype = null;
                    if (lcFiles.Length > 0)
                    {
                        for (int indx = 0; indx < lcFiles.Length; indx++)
                        {
                            if (lcFiles[indx].Trim() != "")
                            {

                                // IndexOf greater than zero requires at least one character of
                                // name before the "$".
                                if (lcFiles[indx].IndexOf("$") > 0)
                                {
                                    newfilenameandtype = lcFiles[indx].Split('$');
                                    if (newfilenameandtype.Length > 0)
                                    {
                                        // poAnglesel stores the entry's position in the split
                                        // list, and its count later sets how many rows are
                                        // array-bound.
                                        poAnglesel.Add(indx);
                                        poESDO_FORM_TYPE.Add(newfilenameandtype[1]);
                                        if (newfilenameandtype[1] == "I")
                                        {
                                            // Type "I" needs a non-blank third segment as its
                                            // serial number.
                                            if (string.IsNullOrWhiteSpace(newfilenameandtype[2]))
                                            {
                                                loCCMcommon.gcErrormessage = GetChar("Holding file serial number is not sent properly for file name  a") + newfilenameandtype[0];

                                                break;
                                            }
                                        }

                                        if (newfilenameandtype[1] == "I")
                                        {
                                            poESDO_SERIAL_NO.Add(newfilenameandtype[2]);
                                        }
                                        else
                                        {
                                            poESDO_SERIAL_NO.Add("C");
                                        }
                                        // Reading through GetHoldingFilePath means a name that
                                        // resolves outside tcFilepath throws, and the call ends in
                                        // the catch block.
                                        byte[] bytes = File.ReadAllBytes(GetHoldingFilePath(tcFilepath, newfilenameandtype[0]));
                                        poESDO_FILE.Add(bytes);
                                        poESDO_NAME.Add(newfilenameandtype[0]);
                                        pcEsdo_Firmno.Add(lcLdfirmnumber);
                                        poESD_UCC_CODE.Add(lcReturnvalue);
                                        poESDO_ESD_SRNO.Add(lnEkyc_detailsid);

                                    }
                                }
                                else
                                {
                                    byte[] bytes = File.ReadAllBytes(GetHoldingFilePath(tcFilepath, lcFiles[indx]));
                                    // An empty file ends the call, leaving the file name as the
                                    // message.
                                    if (bytes.Length == 0)
                                    {
                                        if (loCCMcommon.gcConn.State == ConnectionState.Open)
                                        {
                                            loCCMcommon.gcConn.Close();
                                        }
                                        loCCMcommon.gcErrormessage = "File " + lcFiles[indx];
                                        return null;
                                    }
                                    poAnglesel.Add(indx);

                                    poESDO_FILE.Add(bytes);
                                    poESDO_SERIAL_NO.Add("C");
                                    poESDO_FORM_TYPE.Add("C");
                                    poESDO_NAME.Add(lcFiles[indx]);
                                    pcEsdo_Firmno.Add(lcLdfirmnumber);
                                    poESD_UCC_CODE.Add(lcReturnvalue);
                                    poESDO_ESD_SRNO.Add(lnEkyc_detailsid);

                                }
                            }
                        }
                    }


                    // ESDO_ESD_SRNO carries the same details id, tying each document row to the
                    // sent-details row.
                    lcQuery = "INSERT INTO ADVISOR_OPEN_DEMAT.EK_SENT_DOCUMENTS(ESDO_FIRM_NO,ESDO_UCC_CODE,ESDO_ESD_SRNO,ESDO_DOCUMENT_NAME,ESDO_DOCUMENT_FILE,ESDO_FORM_TYPE,ESDO_SERIAL_NO,ESDO_UPDATED_BY,ESDO_UPDATED_ON) VALUES";
                    lcQuery = lcQuery + "(:pcEsdo_Firmno,:pcUCC,:pcEsdo_Esdsrn,:pcEsdo_document,:pcfile,:pcFormtype,:pcserial, 'JOHNDOE',SYSDATE)";

                    loCmd.CommandText = lcQuery;
                    loCmd.CommandType = CommandType.Text;
                    loCmd.BindByName = true;
                    // The row count equals the number of accepted entries.
                    loCmd.ArrayBindCount = poAnglesel.Count();
                    // The file parameter is built by hand so its type can be set to Blob, and each
                    // byte array binds as a BLOB value instead of an inferred type.
                    OracleParameter loFiles = new OracleParameter();
                    loFiles = null;
                    loFiles = new OracleParameter();
                    loFiles.OracleDbType = OracleDbType.Blob;
                    loFiles.ParameterName = "pcfile";
                    loFiles.Value = poESDO_FILE.ToArray();

                    OracleParameter p21 = loCmd.Parameters.Add("pcEsdo_Firmno", pcEsdo_Firmno.ToArray());
                    loCmd.Parameters.Add("pcUCC", poESD_UCC_CODE.ToArray());
                    OracleParameter p24 = loCmd.Parameters.Add("pcEsdo_Esdsrn", poESDO_ESD_SRNO.ToArray());

                    loCmd.Parameters.Add(loFiles);
                    OracleParameter p3 = loCmd.Parameters.Add("pcFormtype", poAnglesel.ToArray());

                    OracleParameter p9 = loCmd.Parameters.Add("pcEsdo_document", poESDO_NAME.ToArray());

                    loCmd.ExecuteNonQuery();
                    poAnglesel.Clear();
                    poESDO_NAME.Clear();
                    poESDO_FILE.Clear();
                    poAnglesel = null;
                    poESDO_NAME = null;
                    poESDO_FILE = null;
                }
                // Commit happens only here, after every insert has succeeded; each earlier return
                // leaves the transaction uncommitted.
                loTrans.Commit();
                if (loCCMcommon.gcConn.State == ConnectionState.Open)
                {
                    loCCMcommon.gcConn.Close();
                }
                loTrans?.Dispose();
                loTrans = null;
                loCmd?.Parameters?.Clear();
                loCmd?.Dispose();
                loTable?.Rows?.Clear();
                loTable?.Dispose();
                loTable = null;
                // Example: details id 1045, procedure text ABC and EMUDHRA give "Return value from
                // procedure : 1045,ABC,1045".
                lcReturnvalue = "Return value from procedure : " + lnEkyc_detailsid + "," + lcReturnvalue + "," + tceSigndocumentid;

                return lcReturnvalue;
            }
            catch (Exception loError)
            {
                // lnLinenumber stays 0 unless the stack trace contains "Linenumber" past its first
                // character. In that case the text starting six characters into the match is
                // converted to an integer.
                int lnLinenumber = 0;
                //log query and error also.

                if (Regex.IsMatch(loError.StackTrace, "Linenumber"))
                {
                    if (Regex.Match(loError.StackTrace, "Linenumber").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(loError.StackTrace.Substring((loError.StackTrace.IndexOf("Linenumber", 0)+6)));
                    }
                }

                // The message joins the exception text, the method name and the parsed number. It
                // is written to the error log together with lcQuery, which still holds the last
                // statement prepared before the failure.
                loCCMcommon.gcErrormessage = "Error Message from function : " + loError.Message + Environment.NewLine
                   + "Error Method || " + MethodBase.GetCurrentMethod().Name + "||" + "Error Number||" + lnLinenumber.ToString();

                if (loCCMcommon.gcConn.State == ConnectionState.Open)
                {
                    loCCMcommon.gcConn.Close();
                }

                loCCMcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loError.StackTrace, loCCMcommon.gcErrormessage, loCCMcommon.gcFirmnumber, lcQuery);
                return null;

            }
            finally
            {
                // Runs on every exit inside the try, early returns included. The adapter and the
                // connection are disposed and the caller's references set to null, so loCCMcommon
                // needs a new connection before the next call.
                loCCMcommon.moDataadapter?.Dispose();
                loCCMcommon.moDataadapter = null;
                loCCMcommon.gcConn.Dispose();
                loCCMcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Resolves a holding file name against tcBasepath, or the current directory when that is
        /// empty, and throws UnauthorizedAccessException unless the result lies inside that folder.
        /// The base gets a trailing separator before the case-insensitive prefix test, so a sibling
        /// folder such as forms2 does not match forms. Example: base C:\forms with name ..\x.pdf
        /// resolves to C:\x.pdf, which lacks the prefix C:\forms\ and throws.
        /// </summary>
        private static string GetHoldingFilePath(string tcBasepath, string tcFilename)
        {
            string lcBase = Path.GetFullPath(string.IsNullOrEmpty(tcBasepath) ? "." : tcBasepath);
            string lcFull = Path.GetFullPath(Path.Combine(lcBase, tcFilename));
            string lcPrefix = lcBase.EndsWith(Path.DirectorySeparatorChar.ToString()) ? lcBase : lcBase + Path.DirectorySeparatorChar;
            if (!lcFull.StartsWith(lcPrefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("File " + tcFilename + " is not inside the holding file folder.");
            }
            return lcFull;
        }

    }
}
