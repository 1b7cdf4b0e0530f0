/*
 * Fetches a signed e-sign PDF, records its signing details against an eKyc document row in Oracle,
 * and offers two small string checks. getPDFDocDownload gets the PDF bytes in one of two ways: two
 * authenticated HTTP GETs on the DIGIO path, or a file already on disk on the DEFAULT path. Every
 * file path goes through GetPathInFolder, which keeps the resolved path inside the given folder.
 * The method then runs a select, an update of the signing fields and an audit-row delete, choosing
 * schema-qualified tables when tnAngleselection is 1 and a second connection for the select
 * otherwise. Results come back through the return value, the out file name and
 * loLdcommon.gcErrormessage.
 */
namespace Ekyc
{
    using BLL;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using Oracle.ManagedDataAccess.Client;
    using clientlevel;

    public partial class EkycData : BLL.BllDisposable
    {
        /// <summary>
        /// Returns "Sign Successful" when the statements commit, or null with the reason in
        /// loLdcommon.gcErrormessage. On the DIGIO path tcFinalFilename gets the expire_on text,
        /// which also names the saved file and fills the file_name filter; the DEFAULT path does
        /// not set it. loLdcommon's connection is disposed on every exit through the try block, and
        /// loCCMcon is disposed when tnAngleselection is 2, so callers must not reuse either
        /// afterwards.
        /// </summary>
        public string getPDFDocDownload(Cliole loLdcommon, int tnAngleselection, string tcClientcode, string tcDocumentID, long tnEkycDocumentno, string tcFilepath, Cliole loCCMcon, string tcEsignmethod, string tcEsignPdffilename, string tcEsignfileinfo, out string tcFinalFilename, bool tlCalledfromClosure)
        {
            string strsql = string.Empty;
            string tcResult = string.Empty;
            string tcResult1 = string.Empty;
            string lcDigiourl = string.Empty;
            string lcDigiPassword = string.Empty;
            tcFinalFilename = "";
            OracleTransaction Ldctrn = null;
            // The command is created before the open check; it is attached to Ldctrn later and
            // reused for the update and the delete.
            OracleCommand Ldcommand = loLdcommon.gcConn.CreateCommand();
            OracleTransaction ccmtrn = null;
            // A closed connection returns null with code "89" before the try block, so the finally
            // block does not run and nothing is disposed on this path.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "89";
                return null;
            }
            // Only a 32-bit process on a 64-bit OS is refused; a 64-bit process, or any process on
            // a 32-bit OS, continues. This return is also outside the try, so the connection is
            // closed here but not disposed.
            if (Environment.Is64BitOperatingSystem == true)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loLdcommon.gcErrormessage = "ADG Error in Getting Auth Code";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }

            try
            {
                string lcDigioauthstring = string.Empty;
                string lcapirequesturl = string.Empty;
                string lcDigiocreatedate = string.Empty;
                string lcDigioExpiredate = string.Empty;
                string lcDigiosignrequestdetails = string.Empty;
                string lcDigiosigningstatus = string.Empty;
                byte[] lcdocbyte = null;
                DateTime ldtdocsigneddate = new DateTime();
                DateTime ldtdocexpiredate = new DateTime();
                DateTime ldtdigiocreatedate = new DateTime();
                // The method text is trimmed and upper-cased, so " digio " matches. A value other
                // than DIGIO or DEFAULT skips both branches, and the database steps below then run
                // with null document bytes and DateTime.MinValue dates.
                if (tcEsignmethod.ToUpper().Trim() == "DIGIO")
                {
                    DataTable lodigiodetails = new DataTable();
                    // The second argument is true when the firm number is null or whitespace.
                    // Success needs gcErrormessage to start with "00" and at least one row; only
                    // the first row is read.
                    lodigiodetails = getDigiodetails(loLdcommon, string.IsNullOrWhiteSpace(loLdcommon.gcFirmnumber), false);
                    if (loLdcommon.gcErrormessage.Substring(0, 2) == "00" && lodigiodetails.Rows.Count > 0)
                    {
                        lcapirequesturl = Convert.ToString(lodigiodetails.Rows[0]["lcsignergene"]);
                        lcDigiourl = Convert.ToString(lodigiodetails.Rows[0]["loparagment5"]);
                        lcDigiPassword = Convert.ToString(lodigiodetails.Rows[0]["loparagment4"]);
                        lcDigioauthstring = Convert.ToString(lodigiodetails.Rows[0]["loparagment6"]);
                        // ServicePointManager settings are process-wide, so they affect every
                        // later HttpWebRequest in the process, not just the two below.
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                        // Basic authentication is built from the loparagment5 value and the
                        // loparagment4 value joined by a colon, UTF-8 encoded, then Base64; the
                        // same header goes on both requests.
                        string encoded = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(lcDigiourl + ":" + lcDigiPassword));
                        // The first GET, to the loparagment6 base URL plus the document ID,
                        // returns the signing metadata as JSON; GetResponse throws on an error
                        // status, which lands in the catch block before any database change.
                        HttpWebRequest requestForDigio = WebRequest.Create(lcDigioauthstring + tcDocumentID) as HttpWebRequest;
                        requestForDigio.ContentType = "application/json";
                        requestForDigio.Headers.Add("Authorization", "Basic " + encoded);
                        requestForDigio.Method = "GET";
                        requestForDigio.Accept = "application/json";
                        requestForDigio.KeepAlive = true;
                        StreamReader genresponseStreamreader = new StreamReader(((HttpWebResponse)requestForDigio.GetResponse()).GetResponseStream(), System.Text.Encoding.UTF8);
                        string genresponseString = genresponseStreamreader.ReadToEnd().ToString();
                        // Only the first row of the parsed JSON is read. With no rows the dates
                        // stay at DateTime.MinValue and lcDigioExpiredate stays unset, yet the
                        // download below still runs.
                        DataTable lodigiodetailstable = this.JsonStringToDataTable(genresponseString);
                        if (lodigiodetailstable.Rows.Count > 0)
                        {
                            lcDigioExpiredate = Convert.ToString(lodigiodetailstable.Rows[0]["expire_on"]);
                            tcFinalFilename = lcDigioExpiredate;
                            lcDigiocreatedate = Convert.ToString(lodigiodetailstable.Rows[0]["created_at"]);
                            // The text "signed_by" is removed from last_signed_by wherever it
                            // occurs.
                            lcDigiosignrequestdetails = Convert.ToString(lodigiodetailstable.Rows[0]["last_signed_by"]).Replace("signed_by", "");
                            // ParseExact with this format needs exactly three fraction digits and
                            // a trailing Z; any other shape throws FormatException into the catch.
                            // The fraction is dropped later when the value is written back at
                            // seconds precision.
                            ldtdigiocreatedate = DateTime.ParseExact(Convert.ToString(lodigiodetailstable.Rows[0]["created_at"]), "yyyy-MM-dd HH:mm:ss.fffZ", new CultureInfo("en-US"));
                            ldtdocexpiredate = DateTime.ParseExact(Convert.ToString(lodigiodetailstable.Rows[0]["expire_on"]), "yyyy-MM-dd HH:mm:ss.fffZ", new CultureInfo("en-US"));
                            lcDigiosigningstatus = Convert.ToString(lodigiodetailstable.Rows[0]["signing_parties"]).ToUpper();
                            ldtdocsigneddate = DateTime.ParseExact(Convert.ToString(lodigiodetailstable.Rows[0]["updated_at"]), "yyyy-MM-dd HH:mm:ss.fffZ", new CultureInfo("en-US"));
                        }

                        ServicePointManager.Expect100Continue = true;
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                        // The second GET, to the lcsignergene base URL plus the document ID,
                        // returns the PDF, which is buffered fully in memory before being written.
                        HttpWebRequest genrequestForDigio = WebRequest.Create(lcapirequesturl + tcDocumentID) as HttpWebRequest;
                        genrequestForDigio.Headers.Add("Authorization", "Basic " + encoded);
                        genrequestForDigio.ContentType = "application/json";
                        genrequestForDigio.Method = "GET";
                        genrequestForDigio.Accept = "application/json";
                        genrequestForDigio.KeepAlive = true;
                        HttpWebResponse gengenresponseDownLoad = (HttpWebResponse)genrequestForDigio.GetResponse();
                        var gengenoResponseStream = new MemoryStream();
                        gengenresponseDownLoad.GetResponseStream().CopyTo(gengenoResponseStream);
                        lcdocbyte = gengenoResponseStream.ToArray();
                        // GetPathInFolder throws UnauthorizedAccessException when the expire_on
                        // name resolves outside tcFilepath; the catch then returns null before any
                        // database change.
                        File.WriteAllBytes(GetPathInFolder(tcFilepath, lcDigioExpiredate), lcdocbyte);

                        // This cleanup of the branch's tables, reader, response and stream runs
                        // only when every step above succeeded.
                        lodigiodetailstable?.Dispose();
                        lodigiodetailstable = null;
                        lodigiodetails?.Dispose();
                        lodigiodetails = null;
                        if (genresponseStreamreader != null)
                        {
                            genresponseStreamreader.Close();
                        }

                        genresponseStreamreader?.Dispose();
                        if (gengenresponseDownLoad == null)
                        {

                        }
                        else
                        {
                            gengenresponseDownLoad.Dispose();
                        }

                        gengenoResponseStream?.Dispose();
                        gengenoResponseStream = null;
                    }
                    else
                    {
                        // A "00" code with no rows becomes the FF8 message; any other code from
                        // getDigiodetails is kept. This return is inside the try, so the finally
                        // block disposes the connection.
                        if (loLdcommon.gcErrormessage.Substring(0, 2) == "00")
                        {
                            loLdcommon.gcErrormessage = "FF8 Digio Details not maintained";
                        }

                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        lodigiodetails?.Dispose();
                        lodigiodetails = null;
                        return null;
                    }
                }
                else if (tcEsignmethod.ToUpper().Trim() == "DEFAULT")
                {
                    // DEFAULT reads a PDF already on disk, named by tcEsignPdffilename, through
                    // the same folder check used for downloads.
                    lcDigioExpiredate = tcEsignPdffilename;
                    lcdocbyte = System.IO.File.ReadAllBytes(GetPathInFolder(tcFilepath, lcDigioExpiredate));
                    // tcEsignfileinfo holds '~'-separated fields: field 0 becomes
                    // lcDigiocreatedate, field 1 the sign request details and field 4 the signing
                    // status; fields 2, 3 and 5 are read but not used. Split returns at least one
                    // element, so the check passes, and fewer than six fields throws
                    // IndexOutOfRangeException into the catch. The date variables stay at
                    // DateTime.MinValue on this path.
                    string[] lcdefaultdocdetails = tcEsignfileinfo.Split('~');
                    if (lcdefaultdocdetails.Length > 0)
                    {
                        lcDigiocreatedate = Convert.ToString(lcdefaultdocdetails[0]);
                        lcDigiosignrequestdetails = Convert.ToString(lcdefaultdocdetails[1]);
                        string lcmethanamehere = Convert.ToString(lcdefaultdocdetails[2]);
                        string lcZonenamehere = Convert.ToString(lcdefaultdocdetails[3]);
                        lcDigiosigningstatus = Convert.ToString(lcdefaultdocdetails[4]);
                        string lcmethodnamehere = Convert.ToString(lcdefaultdocdetails[5]);
                    }
                }

                // One BLOB parameter is created and bound into whichever select runs; it is
                // disposed after the commit.
                OracleParameter param = new OracleParameter("p_blob", OracleDbType.Blob, ParameterDirection.Input);
                // The BLOB select, the signing-details update and the audit delete run on
                // Ldctrn (the BLOB select on ccmtrn when tnAngleselection is 2).
                Ldctrn = loLdcommon.gcConn.BeginTransaction();
                Ldcommand.Transaction = Ldctrn;
                strsql = string.Empty;
                // Form type 99 is concatenated into each statement as a literal rather than bound.
                int lnFormtype = 99;
                string lcfrmnum;
                // The firm number is used as given unless the call comes from closure with a blank
                // firm number; that number is right-padded with spaces to ten characters, so three
                // spaces become ten.
                if (tlCalledfromClosure == false || !string.IsNullOrWhiteSpace(loLdcommon.gcFirmnumber))
                {
                    lcfrmnum = loLdcommon.gcFirmnumber;
                }
                else
                {
                    lcfrmnum = loLdcommon.gcFirmnumber.PadRight(10, ' ');
                }

                // Value 1 runs the select on loLdcommon's connection against the ccm-schema table;
                // any other value uses loCCMcon and the unqualified table name.
                if (tnAngleselection == 1)
                {
                    strsql = " select doc from ccm.xfs_ekyc_docmmain x where ";
                    strsql = strsql + " ccm_firm = :ccm_firm and reg_code = :reg_code";
                    strsql = strsql + " and docmseqno = :docmseqno and form_type = " + lnFormtype + " and file_name = :file_name";
                    strsql = strsql + " and nvl(x.method_name,'NA') = '" + "'";
                    strsql = strsql + " and nvl(x.zone_name,'NA') = '" + "'";
                    strsql = strsql + " and nvl(x.signing_status,'NA') = '" + "COMPLETED'";
                    strsql = strsql + " and nvl(x.signing_method,'NA') = '" + "'";
                    strsql = strsql + " and nvl(x.base64string,'NA') = '" + "'";
                    Ldcommand.CommandType = CommandType.Text;
                    Ldcommand.CommandText = strsql;
                    // BindByName makes the Oracle provider match parameters by name rather than by
                    // position, so the order of the Add calls does not matter.
                    Ldcommand.BindByName = true;
                    Ldcommand.ArrayBindCount = 0;
                    Ldcommand.Parameters.Clear();
                    param.Value = lcdocbyte;
                    Ldcommand.Parameters.Add(param);
                    Ldcommand.Parameters.Add("ccm_firm", OracleDbType.Char).Value = lcfrmnum;
                    Ldcommand.Parameters.Add("reg_code", OracleDbType.Char).Value = tcClientcode;
                    Ldcommand.Parameters.Add("docmseqno", OracleDbType.Int64).Value = tnEkycDocumentno;
                    Ldcommand.Parameters.Add("file_name", OracleDbType.Char).Value = lcDigioExpiredate;
                    // ExecuteNonQuery runs the select without reading any rows; its count is kept
                    // only in a local.
                    int gnResult = Ldcommand.ExecuteNonQuery();
                }
                else
                {
                    strsql = " select doc from xfs_ekyc_docmmain x where ";
                    strsql = strsql + " ccm_firm = :ccm_firm and reg_code = :reg_code";
                    strsql = strsql + " and docmseqno = :docmseqno and form_type = " + lnFormtype + " and file_name = :file_name";
                    strsql = strsql + " and nvl(x.method_name,'NA') = '" + "'";
                    strsql = strsql + " and nvl(x.zone_name,'NA') = '" + "'";
                    strsql = strsql + " and nvl(x.signing_status,'NA') = '" + "COMPLETED'";
                    strsql = strsql + " and nvl(x.signing_method,'NA') = '" + "'";
                    strsql = strsql + " and nvl(x.base64string,'NA') = '" + "'";
                    // This command belongs to loCCMcon's connection, so the select is outside
                    // Ldctrn.
                    OracleCommand CcmCommand = loCCMcon.gcConn.CreateCommand();
                    ccmtrn = loCCMcon.gcConn.BeginTransaction();
                    // When tnAngleselection is 2, ccmtrn is started on loCCMcon, and this command
                    // runs on ccmtrn.
                    CcmCommand.Transaction = ccmtrn;
                    CcmCommand.CommandType = CommandType.Text;
                    CcmCommand.CommandText = strsql;
                    CcmCommand.BindByName = true;
                    CcmCommand.ArrayBindCount = 0;
                    CcmCommand.Parameters.Clear();
                    param.Value = lcdocbyte;
                    OracleParameter gcParam = CcmCommand.Parameters.Add(param);
                    CcmCommand.Parameters.Add("ccm_firm", OracleDbType.Char).Value = lcfrmnum;
                    CcmCommand.Parameters.Add("reg_code", OracleDbType.Char).Value = tcClientcode;
                    CcmCommand.Parameters.Add("docmseqno", OracleDbType.Int64).Value = tnEkycDocumentno;
                    CcmCommand.Parameters.Add("file_name", OracleDbType.Char).Value = lcDigioExpiredate;
                    int gnResult = CcmCommand.ExecuteNonQuery();
                }

                if (tnAngleselection == 1)
                {
                    // The update matches on firm, client code, form type 99, document number and
                    // form_number equal to the e-sign document ID, so it may touch several rows or
                    // none without error.
                    strsql = "update ccm.xfs_ekyc_docmmain CCM set signing_status = :signing_status";
                    strsql = strsql + " , signing_method = :signing_method";
                    strsql = strsql + " , signing_date = to_date(:signing_date,'YYYY-MM-DD HH24:MI:SS')";
                    strsql = strsql + " , expiry_date = to_date(:expiry_date,'YYYY-MM-DD HH24:MI:SS')";
                    strsql = strsql + " , zone_name = :zone_name";
                    strsql = strsql + " , created_at = to_date(:created_at,'YYYY-MM-DD HH24:MI:SS')";
                    strsql = strsql + " Where ccm_firm = :ccm_firm and reg_code = :reg_code";
                    strsql = strsql + " and form_type=" + lnFormtype + " and docmseqno = :docmseqno";
                    strsql = strsql + " and form_number = :form_number";
                }
                else
                {
                    strsql = "update xfs_ekyc_docmmain CCM set signing_status = :signing_status";
                    strsql = strsql + " , signing_method = :signing_method";
                    strsql = strsql + " , signing_date = to_date(:signing_date,'YYYY-MM-DD HH24:MI:SS')";
                    strsql = strsql + " , expiry_date = to_date(:expiry_date,'YYYY-MM-DD HH24:MI:SS')";
                    strsql = strsql + " , zone_name = :zone_name";
                    strsql = strsql + " , created_at = to_date(:created_at,'YYYY-MM-DD HH24:MI:SS')";
                    strsql = strsql + " Where ccm_firm = :ccm_firm and reg_code = :reg_code";
                    strsql = strsql + " and form_type=" + lnFormtype + " and docmseqno = :docmseqno";
                    strsql = strsql + " and form_number = :form_number";
                }

                Ldcommand.CommandType = CommandType.Text;
                Ldcommand.CommandText = strsql;
                Ldcommand.BindByName = true;
                Ldcommand.ArrayBindCount = 0;
                Ldcommand.Parameters.Clear();
                // Values follow the variables as the code names them: signing_status gets the
                // created_at text, signing_method the last_signed_by text, signing_date the parsed
                // created_at, expiry_date the parsed expire_on, zone_name the upper-cased
                // signing_parties, and created_at the parsed updated_at.
                Ldcommand.Parameters.Add("signing_status", OracleDbType.Char).Value = lcDigiocreatedate;
                Ldcommand.Parameters.Add("signing_method", OracleDbType.Char).Value = lcDigiosignrequestdetails;
                // The format matches the to_date mask in the SQL; a DateTime.MinValue is written
                // with year 0001.
                Ldcommand.Parameters.Add("signing_date", OracleDbType.Char).Value = ldtdigiocreatedate.ToString("yyyy-MM-dd HH:mm:ss");
                Ldcommand.Parameters.Add("expiry_date", OracleDbType.Char).Value = ldtdocexpiredate.ToString("yyyy-MM-dd HH:mm:ss");
                Ldcommand.Parameters.Add("zone_name", OracleDbType.Char).Value = lcDigiosigningstatus;
                Ldcommand.Parameters.Add("created_at", OracleDbType.Char).Value = ldtdocsigneddate.ToString("yyyy-MM-dd HH:mm:ss");
                Ldcommand.Parameters.Add("ccm_firm", OracleDbType.Char).Value = lcfrmnum;
                Ldcommand.Parameters.Add("reg_code", OracleDbType.Char).Value = tcClientcode;
                Ldcommand.Parameters.Add("docmseqno", OracleDbType.Int64).Value = tnEkycDocumentno;
                Ldcommand.Parameters.Add("form_number", OracleDbType.Char).Value = tcDocumentID;
                int gnResult1 = Ldcommand.ExecuteNonQuery();
                // The audit delete goes through Ldcommand on loLdcommon's connection in both
                // cases; only the schema prefix changes with tnAngleselection.
                if (tnAngleselection == 1)
                {
                    Ldcommand.CommandText = "delete from ccm.ccm_audit where upper(sourceform) = 'XFS_EKYC_DOCMMAIN'";
                    Ldcommand.CommandText = Ldcommand.CommandText + " and ccm_firm = :ccm_firm";
                    Ldcommand.CommandText = Ldcommand.CommandText + " and reg_code = :reg_code";
                    Ldcommand.CommandText = Ldcommand.CommandText + " and formrefe = :formrefe";
                    Ldcommand.CommandText = Ldcommand.CommandText + " and pk_name = :pk_name";
                }
                else
                {
                    Ldcommand.CommandText = "delete from ccm_audit where upper(sourceform) = 'XFS_EKYC_DOCMMAIN'";
                    Ldcommand.CommandText = Ldcommand.CommandText + " and ccm_firm = :ccm_firm";
                    Ldcommand.CommandText = Ldcommand.CommandText + " and reg_code = :reg_code";
                    Ldcommand.CommandText = Ldcommand.CommandText + " and formrefe = :formrefe";
                    Ldcommand.CommandText = Ldcommand.CommandText + " and pk_name = :pk_name";
                }

                Ldcommand.CommandType = CommandType.Text;
                Ldcommand.BindByName = true;
                Ldcommand.ArrayBindCount = 0;
                // Clearing leaves only the four delete parameters bound instead of the update's
                // ten.
                Ldcommand.Parameters.Clear();
                Ldcommand.Parameters.Add("ccm_firm", OracleDbType.Char).Value = lcfrmnum;
                Ldcommand.Parameters.Add("reg_code", OracleDbType.Char).Value = tcClientcode;
                Ldcommand.Parameters.Add("formrefe", OracleDbType.Int64).Value = tnEkycDocumentno;
                Ldcommand.Parameters.Add("pk_name", OracleDbType.Char).Value = tcDocumentID;
                int delRes = Ldcommand.ExecuteNonQuery();
                // Ldctrn commits the update and delete together. It is nulled afterwards, so a
                // later exception does not try to roll back a committed transaction.
                Ldctrn.Commit();
                Ldctrn?.Dispose();
                Ldctrn = null;
                Ldcommand?.Parameters?.Clear();
                Ldcommand?.Dispose();
                Ldcommand = null;
                lcdocbyte = null;
                param?.Dispose();
                param = null;
                // loCCMcon's transaction is committed separately after Ldctrn, so the two commits
                // are not atomic with each other; loCCMcon itself is then disposed.
                if (tnAngleselection == 2)
                {
                    ccmtrn.Commit();
                    ccmtrn?.Dispose();
                    ccmtrn = null;
                    loCCMcon?.Dispose();
                    loCCMcon = null;
                }

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                tcResult = "Sign Successful";
                return tcResult;
            }
            catch (Exception ex)
            {
                int lnErrorline = 0;
                // The line number is taken from the digits of the first ":line N" in the stack
                // trace.
                if (Regex.IsMatch(ex.StackTrace, @":line\s+\d+"))
                {
                    if (Regex.Match(ex.StackTrace, @":line\s+\d+").Index > 0)
                    {
                        lnErrorline = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                // WriteToErrorLog also receives the last SQL text built, which shows the step that
                // failed.
                loLdcommon.gcErrormessage = "Error : " + ex.Message + Environment.NewLine + "Function Name : " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line : " + lnErrorline;
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, strsql);
                // Ldctrn is rolled back before the connection is closed.
                if (Ldctrn != null) { Ldctrn.Rollback(); }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                { loLdcommon.gcConn.Close(); }
                // When tnAngleselection is 2, the pending transaction on the second connection is
                // committed, not rolled back, in this path.
                if (tnAngleselection == 2)
                {
                    if (ccmtrn != null) { ccmtrn.Commit(); }
                }

                tcResult1 = null;
                return tcResult1;
            }
            finally
            {
                // Runs after every return inside the try, including the DIGIO-details failure and
                // the catch, but not after the two early returns before it. The adapter and
                // connection are disposed and nulled, so loLdcommon needs a new connection before
                // further use.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        /// <summary>
        /// Joins folder and file name by plain concatenation, so tcFolder needs its trailing
        /// separator, and then requires the full path to lie under the folder. For "C:\docs\" the
        /// base is the directory of "C:\docs\_", re-terminated as "C:\docs\". The name "a.pdf"
        /// resolves to "C:\docs\a.pdf" and passes, while "..\a.pdf" resolves to "C:\a.pdf" and
        /// throws. Without the trailing separator, "C:\docs" gives the base "C:\" and the file
        /// "C:\docsa.pdf". Relative folders resolve against the current directory, and the prefix
        /// comparison ignores case.
        /// </summary>
        private static string GetPathInFolder(string tcFolder, string tcFilename)
        {
            string lcFolder = tcFolder ?? string.Empty;
            string lcBase = Path.GetDirectoryName(Path.GetFullPath(lcFolder + "_")) ?? string.Empty;
            lcBase = lcBase.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string lcFull = Path.GetFullPath(lcFolder + tcFilename);
            if (!lcFull.StartsWith(lcBase, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("Invalid document file name.");
            }

            return lcFull;
        }
        /// <summary>
        /// Returns the characters from a fixed list that occur anywhere in lcValue, in list order;
        /// an empty result means none were found. '$' appears twice in the list, so "a.b$" yields
        /// ".$$". The options PhoneNo and iFinancePhoneNo, matched exactly and case-sensitively,
        /// put '-' at the front of the list.
        /// </summary>
        public string checkspecialchar(string lcValue, string lcOption = "")
        {
            char[] specialCharacters = "!@(),.$:=$+&".ToCharArray();
            string lcvalue1 = string.Empty;
            if (lcOption == "PhoneNo" || lcOption == "iFinancePhoneNo")
            {
                specialCharacters = "-!@(),.$:=$+&".ToCharArray();
            }

            // Each listed character is added once per place it holds in the list, however often it
            // occurs in lcValue.
            for (int i = 0; i < specialCharacters.Length; i++)
            {
                if (lcValue.Contains(specialCharacters[i]))
                {
                    lcvalue1 = lcvalue1 + specialCharacters[i];
                }
            }

            return lcvalue1;
        }
        /// <summary>
        /// Treats the address as valid if System.Net.Mail.MailAddress can parse it; any exception,
        /// including the one for null, gives false. MailAddress also accepts a display name
        /// followed by an address in angle brackets, so such strings count as valid too.
        /// </summary>
        public bool IsValid(string lcEmail)
        {
            try
            {
                var emailAddress = new System.Net.Mail.MailAddress(lcEmail);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
