/*
 * Stores, clears and reassigns records for an application form through an open Oracle connection
 * held by the Cliole argument. Each public method first checks the connection and process bitness,
 * then checks the form code or user name against the database. It then runs its changes in one
 * transaction and returns "~" on success. On failure it returns null and leaves the message in
 * gcErrormessage. The connection and data adapter are disposed in the finally block, with gcConn
 * set to null, so a Cliole instance must be given a new open connection before the next call.
 * GetDocumentFilePath turns each uploaded file name into a full path under the document folder
 * before UpdateDocumentDetails reads it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Http;
using System.Web.Http.Tracing;
using System.Xml.Serialization;
using Newtonsoft.Json.Linq;
using Oracle.ManagedDataAccess.Client;
using BLL;
using clientlevel;
using System.Windows;
using System.Windows.Forms;
using System.Net.Security;
using System.Net.Http;
using System.Net.Http.Headers;
using NORREREX_NEWEKYC_RESTAPI;

namespace NewEkyc
{
    public partial class EkycData : BllDisposable
    {
        /// <summary>
        /// Builds the full path of a document from its folder and file name, and throws
        /// UnauthorizedAccessException when the result resolves outside that folder. The two
        /// strings are joined without adding a separator, so the folder is expected to end with
        /// one.
        /// </summary>
        private static string GetDocumentFilePath(string tcFilePath, string tcFileName)
        {
            // Appending "_" makes GetDirectoryName return the folder itself when tcFilePath ends
            // with a separator. For example, "C:\docs\" becomes "C:\docs\_", which gives
            // "C:\docs". A null folder is treated as empty, which resolves against the current
            // directory.
            string lcBaseDir = Path.GetDirectoryName(Path.GetFullPath((tcFilePath ?? string.Empty) + "_"));
            if (!lcBaseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                lcBaseDir += Path.DirectorySeparatorChar;
            }
            // Path.GetFullPath collapses ".." segments, so "C:\docs\" plus "..\x.pdf" resolves to
            // "C:\x.pdf". That path does not start with "C:\docs\", so the call throws. The
            // comparison ignores case.
            string lcFullPath = Path.GetFullPath((tcFilePath ?? string.Empty) + tcFileName);
            if (!lcFullPath.StartsWith(lcBaseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("Document file name is outside the document folder.");
            }
            return lcFullPath;
        }
        /// <summary>
        /// To Save Documents
        /// </summary>
        /// <param name="loLdcommon">Cliole</param>
        /// <param name="tcFormcode">Sting</param>
        /// <param name="tcFilePath">Sting</param>
        /// <param name="tcDocdetails">Sting</param>
        /// <returns>Sting</returns>
        public string UpdateDocumentDetails(Cliole loLdcommon, Int32 tnAngleselection, string tcFormcode, string tcFilePath, string tcDocdetails)
        {
            // Kept outside the try block so that the catch can roll back any transaction begun
            // before a failure. It stays null while validation is still running.
            OracleTransaction loTransactions = null;

            // The connection must already be open when the method is called. These two early
            // returns happen before the try block, so the finally cleanup does not run for them.
            if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = AdminMsg.DBERRMSG;
                return null;
            }

            // Rejects a 32-bit process running on a 64-bit OS. The connection is closed but not
            // disposed here.
            if (Environment.Is64BitOperatingSystem == true && Environment.Is64BitProcess == false)
            {
                loLdcommon.gcErrormessage = AdminMsg.NOT64BITERR;
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                return null;
            }
            try
            {
                string lcQuery = string.Empty;
                string lcStrnquery = string.Empty;
                DataTable loValidateform = new DataTable();

                // Problems are gathered into lcQuery as "~"-ended messages. A non-empty lcQuery
                // stops the method before any write is made.
                if (string.IsNullOrWhiteSpace(tcFormcode))
                {
                    lcQuery += "biometric form code is null~";
                }
                else
                {
                    // Only whether rows come back matters. The form code is bound as a CHAR
                    // parameter, and the selected columns are not read afterwards.
                    lcStrnquery = "SELECT CMCFORMCD, CMCFORMNM, CMCFROMIP, CMCDEVICE, CMCUSERCD, CMCACPTD FROM CLTCFM WHERE CMCFORMCD = :lp_formcd ";
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcStrnquery, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("lp_formcd", OracleDbType.Char).Value = tcFormcode;
                    loLdcommon.moDataadapter.Fill(loValidateform);

                    if (loValidateform.Rows.Count == 0)
                    {
                        lcQuery += "Given application form code is not exist in database.~";
                    }
                }

                if (!string.IsNullOrWhiteSpace(lcQuery))
                {
                    // TrimStart removes only leading "~" characters, so the message keeps its
                    // trailing "~", as in "CLIENTLEVEL:biometric form code is null~". This return
                    // is inside the try block, so the finally block still disposes the connection.
                    loLdcommon.gcErrormessage = "CLIENTLEVEL:" + lcQuery.TrimStart('~');
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loValidateform?.Rows?.Clear();
                    loValidateform = null;

                    return null;
                }

                OracleCommand loInsertcmd = loLdcommon.gcConn.CreateCommand();

                // The delete, the array insert and the count update below all share this one
                // transaction. The catch rolls back all three if any step throws.
                loTransactions = loLdcommon.gcConn.BeginTransaction();
                loInsertcmd.Transaction = loTransactions;

                // These five lists stay index-aligned: element i of each one describes the same
                // document and becomes row i of the array-bound insert.
                List<byte[]> laDocumentdata = new List<byte[]>();
                List<string> laPagenumbers = new List<string>();
                List<int> laDocumentid = new List<int>();
                List<string> laDocumentname = new List<string>();
                List<string> laFilename = new List<string>();

                // These parameters are created once and given whole arrays later. Each array must
                // have exactly ArrayBindCount elements.
                OracleParameter lpDocId = new OracleParameter("lp_docid", OracleDbType.NChar, ParameterDirection.Input);
                OracleParameter lpDocPgnos = new OracleParameter("lp_docpgnos", OracleDbType.NChar, ParameterDirection.Input);
                OracleParameter lpDocra03 = new OracleParameter("lp_docra03", OracleDbType.Blob, ParameterDirection.Input);
                OracleParameter lpFileNm = new OracleParameter("lp_filenm", OracleDbType.Char, ParameterDirection.Input);
                OracleParameter lpDocName = new OracleParameter("lp_docname", OracleDbType.Char, ParameterDirection.Input);
                OracleParameter lpFormcd = new OracleParameter("lp_formcd", OracleDbType.Char, ParameterDirection.Input);

                string lcOldDocIds = string.Empty;

                // tcDocdetails holds "|"-separated records, each of which is "~"-separated as
                // page-number~document-id~file-name~document-name. Empty records are skipped. A
                // record with fewer than four fields, or a non-numeric id, throws and rolls
                // everything back. A null tcDocdetails also throws here.
                string[] laDocdetails = tcDocdetails.Split('|');

                if (laDocdetails.Length > 0)
                {
                    for (int i = 0; i <= laDocdetails.Length - 1; i++)
                    {
                        if (!string.IsNullOrWhiteSpace(laDocdetails[i]))
                        {
                            string[] laSingleDocDetail = laDocdetails[i].Split('~');

                            if (laSingleDocDetail.Length > 0)
                            {


                                // The comparison uses the first field, which is also the value
                                // stored as the page number. Records marked "DOCSCN" or "DOCINC"
                                // have their numeric document id gathered into the IN list of the delete below.
                                if (laSingleDocDetail[0] == "DOCSCN" || laSingleDocDetail[0] == "DOCINC")
                                {
                                    // Builds a comma-separated id list. For example,
                                    // "DOCSCN~3~a.pdf~X|DOCINC~5~b.pdf~Y" gives "3,5". A comma is
                                    // added only once the list is non-empty. Because each id
                                    // passes through Convert.ToInt32, only digits and commas reach
                                    // the SQL text.
                                    lcOldDocIds = lcOldDocIds + (!string.IsNullOrWhiteSpace(lcOldDocIds.Trim()) ? "," : null) + Convert.ToInt32(laSingleDocDetail[1]);
                                }
                                laPagenumbers.Add(laSingleDocDetail[0]);
                                laDocumentid.Add(Convert.ToInt32(laSingleDocDetail[1]));

                                // Every listed file is read fully into memory before anything is
                                // written. A missing file, or a name outside the folder, throws
                                // before the delete runs.
                                byte[] laArrayData = System.IO.File.ReadAllBytes(GetDocumentFilePath(tcFilePath, laSingleDocDetail[2]));
                                laDocumentdata.Add(laArrayData);
                                laDocumentname.Add(laSingleDocDetail[3]);
                                laFilename.Add(laSingleDocDetail[2]);
                            }
                        }
                    }

                }

                if (!string.IsNullOrWhiteSpace(lcOldDocIds))
                {
                    // Removes the stored rows for the flagged ids so that the insert below can add
                    // them again. Ids from records with other markers are inserted without a prior
                    // delete.
                    lcStrnquery = "DELETE FROM CLTCDT WHERE CMCFORMCD = :lp_formcd AND CMDOCID IN (" + lcOldDocIds + ")";
                    loInsertcmd.Parameters.Clear();
                    loInsertcmd.CommandText = lcStrnquery;
                    loInsertcmd.CommandType = CommandType.Text;

                    loInsertcmd.BindByName = true;
                    // ArrayBindCount is reset to 0 because the same command object is reused for
                    // all three statements.
                    loInsertcmd.ArrayBindCount = 0;
                    loInsertcmd.Parameters.Add("lp_formcd", OracleDbType.Char).Value = tcFormcode;
                    int lnrowcount = loInsertcmd.ExecuteNonQuery();

                }

                // INSERT ALL ... SELECT adds one row per execution for each row the SELECT
                // returns. SELECT DISTINCT 1 returns at most one row, and only when the form
                // exists in CLTCFM. CMREFMID is always written as an empty string.
                lcStrnquery = "INSERT ALL ";
                lcStrnquery = lcStrnquery +
               " INTO CLTCDT(CMCFORMCD, CMREFMID, " +
                    "CMDOCID, CMDOCNAME, " +
                    "CMFILENAME, " +
                    "CMDOCDATA, CMDOCPAGES, CRTDATE, " +
                    "LSTUPDDT) VALUES (" +
                    ":lp_formcd, '', :lp_docid,:lp_docname,:lp_filenm,:lp_docra03,:lp_docpgnos, SYSDATE, SYSDATE)";

                lcStrnquery = lcStrnquery + " SELECT DISTINCT 1 FROM CLTCFM WHERE CMCFORMCD = :lp_formcd";

                loInsertcmd.Parameters.Clear();
                loInsertcmd.CommandText = lcStrnquery;
                loInsertcmd.CommandType = CommandType.Text;

                loInsertcmd.BindByName = true;
                // With array binding, the statement runs once per document. Each named parameter
                // supplies element i for the i-th execution.
                loInsertcmd.ArrayBindCount = laDocumentdata.Count;


                lpDocId.Value = laDocumentid.ToArray();
                lpDocPgnos.Value = laPagenumbers.ToArray();
                lpDocra03.Value = laDocumentdata.ToArray();
                lpDocName.Value = laDocumentname.ToArray();
                lpFileNm.Value = laFilename.ToArray();
                // The form code is repeated once per document so that this parameter's array
                // length matches ArrayBindCount, like the other arrays.
                lpFormcd.Value = Enumerable.Repeat(tcFormcode, laDocumentdata.Count).ToArray();

                loInsertcmd.Parameters.Add(lpDocId);
                OracleParameter lpinsdocPgNos = loInsertcmd.Parameters.Add(lpDocPgnos);
                loInsertcmd.Parameters.Add(lpDocra03);
                loInsertcmd.Parameters.Add(lpDocName);
                OracleParameter lpinsdocFl = loInsertcmd.Parameters.Add(lpFileNm);
                loInsertcmd.Parameters.Add(lpFormcd);
                int lninsert = loInsertcmd.ExecuteNonQuery();

                // Recounts the form's documents after the insert. The count covers distinct ids
                // that have data, excluding id 6, so rows whose data was cleared by
                // DeleteDocuments are not counted.
                lcStrnquery = "UPDATE CLTCFM SET CMCDCNT = (SELECT COUNT(DISTINCT CMDOCID) FROM CLTCDT WHERE CLTCDT.CMCFORMCD = CLTCFM.CMCFORMCD AND CMDOCID NOT IN (6) AND CMDOCDATA IS NOT NULL) WHERE CMCFORMCD = :lp_formcd  ";


                loInsertcmd.Parameters.Clear();
                loInsertcmd.CommandText = lcStrnquery;
                loInsertcmd.CommandType = CommandType.Text;

                loInsertcmd.BindByName = true;
                loInsertcmd.ArrayBindCount = 0;
                // The form code is right-padded with spaces to 10 characters for this comparison.
                // For example, "F123" becomes "F123      ". The two earlier statements bind it
                // unpadded.
                loInsertcmd.Parameters.Add("lp_formcd", OracleDbType.Char).Value = tcFormcode.PadRight(10, ' ');
                int lnCmupdate = loInsertcmd.ExecuteNonQuery();


                // Commits only after all three statements succeed. The cleanup that follows runs
                // only on this success path.
                loTransactions.Commit();
                loTransactions?.Dispose(); loTransactions = null;


                loInsertcmd?.Parameters?.Clear();
                loInsertcmd?.Dispose();
                loInsertcmd = null;



                loValidateform?.Rows?.Clear();
                loValidateform?.Dispose();
                loValidateform = null;

                lpDocId?.Dispose();
                lpDocPgnos?.Dispose();
                lpDocra03?.Dispose();
                lpDocName?.Dispose();
                lpFileNm?.Dispose();
                lpFormcd?.Dispose();


                lpDocId = null;
                lpDocPgnos = null;
                lpDocra03 = null;
                lpDocName = null;
                lpFileNm = null;
                lpFormcd = null;

                laDocumentdata?.Clear();
                laPagenumbers?.Clear();
                laDocumentid?.Clear();
                laDocumentname?.Clear();
                laFilename?.Clear();

                laDocumentdata = null;
                laPagenumbers = null;
                laDocumentid = null;
                laDocumentname = null;
                laFilename = null;

                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // "~" signals success to the caller. Failure returns null with gcErrormessage set.
                return "~";
            }
            catch (Exception ex)
            {
                // Stays 0 when the stack trace has no ":line N" text or when the match is at index
                // 0. Otherwise it takes the number from the first ":line" match.
                Int32 linenumber = 0;
                // The line number is parsed from the first ":line " in the stack trace.
                if (Regex.IsMatch(ex.StackTrace, @":line \d+"))
                {
                    if (Regex.Match(ex.StackTrace, @":line \d+").Index > 0)
                        linenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                }

                // Non-null only once BeginTransaction has run. It is set back to null after
                // Commit, so a failure during the cleanup after Commit does not roll back.
                if (loTransactions != null)
                {
                    loTransactions.Rollback();
                }

                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // Message format: "CLIENTLEVEL:<exception message>~ User Error in function
                // :UpdateDocumentDetails,in Line : <n>".
                loLdcommon.gcErrormessage = "CLIENTLEVEL:" + ex.Message + "~ User Error in function :" + System.Reflection.MethodBase.GetCurrentMethod().Name + ",in Line : " + linenumber;

                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "ekycdetail");
                return null;
            }
            finally
            {

                // Runs on every exit from the try block, including validation failures. The
                // adapter is null-checked because the lookup is skipped when the form code is
                // blank.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;

                // gcConn is disposed and cleared on every path through the try block. The caller
                // must not reuse this Cliole's connection after the call.
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }

        }

        /// <summary>
        /// To Delete multiple document Details
        /// </summary>
        /// <param name="loLdcommon">Cliole</param>
        /// <param name="tcFormcode">Sting</param>
        /// <param name="tnDcoumentid">Sting</param>
        /// <returns>Sting</returns>
        public string DeleteDocuments(Cliole loLdcommon, Int32 tnAngleselection, string tcFormcode, Int32 tnDcoumentid)
        {
            // Declared before the try block because the SELECT text built during validation stays
            // in this variable. It is only replaced when tnAngleselection is 2.
            string lcStrnquery = string.Empty;
            OracleTransaction loTransactions = null;

            // Same entry checks as UpdateDocumentDetails: the connection must be open and the
            // process must not be 32-bit on a 64-bit OS. Both returns skip the finally block.
            if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = AdminMsg.DBERRMSG;
                return null;
            }

            if (Environment.Is64BitOperatingSystem == true && Environment.Is64BitProcess == false)
            {
                loLdcommon.gcErrormessage = AdminMsg.NOT64BITERR;
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return null;
            }
            try
            {

                string lcQuery = string.Empty;
                string lcStrnquery1 = string.Empty;
                DataTable loValidateform = new DataTable();

                // Validates the form code the same way as UpdateDocumentDetails, collecting
                // "~"-ended messages in lcQuery.
                if (string.IsNullOrWhiteSpace(tcFormcode))
                {
                    lcQuery += "biometric form code is null~";
                }
                else
                {
                    lcStrnquery = "SELECT CMCFORMCD, CMCFORMNM, CMCFROMIP, CMCDEVICE, CMCUSERCD, CMCACPTD FROM CLTCFM WHERE CMCFORMCD = :lp_formcd ";
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcStrnquery, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("lp_formcd", OracleDbType.Char).Value = tcFormcode;

                    int lnloads = loLdcommon.moDataadapter.Fill(loValidateform);

                    if (loValidateform.Rows.Count == 0)
                    {
                        lcQuery += "Given application form code is not exist in database.~";
                    }
                }

                if (!string.IsNullOrWhiteSpace(lcQuery))
                {
                    // The leading-"~" trim leaves the trailing "~" in the message, as it does in
                    // the other methods.
                    loLdcommon.gcErrormessage = "CLIENTLEVEL:" + lcQuery.TrimStart('~');
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loValidateform?.Dispose();
                    loValidateform = null;
                    return null;
                }


                OracleCommand locmd = loLdcommon.gcConn.CreateCommand();

                // The transaction covers the single statement below. It is committed before the
                // connection is closed.
                loTransactions = loLdcommon.gcConn.BeginTransaction();
                locmd.Transaction = loTransactions;

                // When tnAngleselection is 2, the document row is kept and only its CMDOCDATA is
                // set to null. Because the count query in UpdateDocumentDetails counts only
                // non-null data, the row then drops out of CMCDCNT the next time that count is
                // run. The id is an Int32, so its text holds only digits and an optional minus
                // sign.
                if (tnAngleselection == 2)
                {
                    lcStrnquery = "";
                    lcStrnquery = lcStrnquery + "UPDATE CLTCDT SET ";
                    lcStrnquery = lcStrnquery + " CMDOCDATA = null  ";
                    lcStrnquery = lcStrnquery + " WHERE CMCFORMCD = :lp_formcd ";
                    lcStrnquery = lcStrnquery + " and cmdocid = " + tnDcoumentid.ToString() + " ";
                }

                locmd.CommandText = lcStrnquery;
                locmd.CommandType = CommandType.Text;
                locmd.BindByName = true;
                locmd.ArrayBindCount = 0;
                // lp_formcd is the only bound parameter. The document id is placed directly in the
                // SQL text.
                locmd.Parameters.Add("lp_formcd", OracleDbType.Char).Value = tcFormcode;
                Int32 listdt = locmd.ExecuteNonQuery();

                // Commit happens before the close. If no row matches the form and id, the
                // statement still succeeds and "~" is returned.
                loTransactions.Commit();
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                loTransactions?.Dispose();
                loTransactions = null;
                locmd?.Parameters?.Clear();
                locmd?.Dispose();
                loValidateform?.Dispose();
                loValidateform = null;

                return "~";
            }
            catch (Exception ex)
            {
                // Same stack-trace line parsing as in UpdateDocumentDetails: it yields 0 unless a
                // ":line N" match is found past index 0.
                Int32 linenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, @":line \d+"))
                {
                    if (Regex.Match(ex.StackTrace, @":line \d+").Index > 0)
                        linenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                }

                if (loTransactions != null)
                {
                    loTransactions.Rollback();
                }

                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                loLdcommon.gcErrormessage = "CLIENTLEVEL:" + ex.Message + "~ User Error in function :" + System.Reflection.MethodBase.GetCurrentMethod().Name + ",in Line : " + linenumber;
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "ekycdetail");
                return null;
            }
            finally
            {
                // The adapter is always set during validation here, because a blank form code
                // returns before this point without reaching the finally block.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        /// <summary>
        /// To update username
        /// </summary>
        /// <param name="loLdcommon">Cliole</param>
        /// <param name="tcUsername">String</param>
        /// <returns>String</returns>
        public string UpdateAssignuser(Cliole loLdcommon, Int32 tnAngleselection, string tcUsername)
        {
            // Holds CMUSERID from the user lookup. The update below uses it to find the form rows
            // to reassign.
            string lcStrnquery = string.Empty;
            string lcUserid = string.Empty;
            OracleTransaction loTransactions = null;

            if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = AdminMsg.DBERRMSG;
                return null;
            }

            if (Environment.Is64BitOperatingSystem == true && Environment.Is64BitProcess == false)
            {
                loLdcommon.gcErrormessage = AdminMsg.NOT64BITERR;
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return null;
            }

            // In this method the validation runs before the try block. A database error during the
            // lookups is therefore not caught here, and the finally cleanup does not run for it.
            string lcQuery = string.Empty; ;

            if (string.IsNullOrWhiteSpace(tcUsername))
            {
                lcQuery += "user name is null~";
            }
            else
            {
                // The user is looked up by the trimmed, upper-cased name. For example, " abc " is
                // searched as "ABC".
                DataTable loValidateuser = new DataTable();
                lcStrnquery = "";
                lcStrnquery = lcStrnquery + "SELECT CMUSERID, CMUSERNM,CMBRANCHCD, CMCOMPID,CMSEGMENTCD,CMFIRMCD ";
                lcStrnquery = lcStrnquery + "FROM MFSS_AUTH.MFSAURM WHERE CMUSERNM = :lp_usernm ";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcStrnquery, loLdcommon.gcConn);
                // The first lookup only decides whether the first message is added. The second
                // lookup below repeats the same query and also supplies the user id.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("lp_usernm", OracleDbType.Char).Value = tcUsername.Trim().ToUpper();
                loLdcommon.moDataadapter.Fill(loValidateuser);
                if (loValidateuser.Rows.Count == 0)
                {
                    lcQuery += "Given user is not exist in the authcontrol config file.~";
                }

                loValidateuser = new DataTable();
                lcStrnquery = "";
                lcStrnquery = lcStrnquery + "SELECT CMUSERID, CMUSERNM,CMBRANCHCD, CMCOMPID,CMSEGMENTCD,CMFIRMCD ";
                lcStrnquery = lcStrnquery + "FROM MFSS_AUTH.MFSAURM WHERE CMUSERNM = :lp_usernm ";
                lcStrnquery = lcStrnquery + "";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcStrnquery, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("lp_usernm", OracleDbType.Char).Value = tcUsername.Trim().ToUpper();

                Int32 lnCount = loLdcommon.moDataadapter.Fill(loValidateuser);
                if (loValidateuser.Rows.Count == 0)
                {
                    lcQuery += "Given user is not exist in the database.~";
                }
                else
                {
                    // Takes CMUSERID from the first returned row only, in case several rows share
                    // the name.
                    lcUserid = Convert.ToString(loValidateuser.Rows[0]["CMUSERID"]);
                }

                loValidateuser?.Dispose();
                loValidateuser = null;
            }

            // If either lookup found no user, both messages can appear together, for example
            // "...config file.~Given user is not exist in the database.~".
            if (!string.IsNullOrWhiteSpace(lcQuery))
            {
                loLdcommon.gcErrormessage = "CLIENTLEVEL:" + lcQuery.TrimStart('~');
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                return null;
            }

            // The try block begins here, so from this point on, failures roll back and the finally
            // block disposes the connection.
            try
            {
                OracleCommand locmd = loLdcommon.gcConn.CreateCommand();

                loTransactions = loLdcommon.gcConn.BeginTransaction();
                locmd.Transaction = loTransactions;

                if (tnAngleselection == 2)
                {
                    // Sets CMCUSERCD to the user name on every form row where it currently holds
                    // the user's id, turning id references into name references.
                    lcStrnquery = "UPDATE CLTCFM SET CMCUSERCD = :lp_username WHERE CMCUSERCD = :lp_userid ";
                    // The name is written exactly as passed in, without the trim and upper-casing
                    // used for the lookup. For example, " abc " is stored with its spaces and
                    // lower case.
                    locmd.Parameters.Add("lp_username", OracleDbType.Varchar2).Value = tcUsername;
                    locmd.Parameters.Add("lp_userid", OracleDbType.Char).Value = lcUserid;
                }
                else
                {
                    locmd.Parameters.Add("lp_usernm", OracleDbType.Char).Value = tcUsername.Trim().ToUpper();
                }

                locmd.CommandText = lcStrnquery;
                locmd.CommandType = CommandType.Text;

                locmd.BindByName = true;
                locmd.ArrayBindCount = 0;
                Int32 lnCmupdate = locmd.ExecuteNonQuery();

                // Commits even when no form row matched the user id. The method then still returns
                // "~".
                loTransactions.Commit();


                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                loTransactions?.Dispose();
                loTransactions = null;
                locmd?.Parameters?.Clear();
                locmd?.Dispose();

                return "~";
            }
            catch (Exception ex)
            {
                Int32 linenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, @":line \d+"))
                {
                    if (Regex.Match(ex.StackTrace, @":line \d+").Index > 0)
                        linenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                }

                if (loTransactions != null)
                {
                    loTransactions.Rollback();
                }

                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // Reports the method name and parsed line in the same "CLIENTLEVEL:" format used
                // by the other two methods.
                loLdcommon.gcErrormessage = "CLIENTLEVEL:" + ex.Message + "~ User Error in function :" + System.Reflection.MethodBase.GetCurrentMethod().Name + ",in Line : " + linenumber;

                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "ekycdetail");
                return null;
            }
            finally
            {

                // moDataadapter is always set here, because reaching the try block requires a
                // non-blank user name, and that path runs both lookups.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;

                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
