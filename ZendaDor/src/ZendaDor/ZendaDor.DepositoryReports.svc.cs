/*
 * Serves depository report requests by fetching data through TelteZa and, when asked, rendering it
 * into PDF or XLS files under the application's base directory. The holding, transaction and
 * financial-statement methods follow one path. TelteZa fills a DataSet and a company-info table
 * through ref parameters. The method then builds two header lines from the first company row,
 * writes the DataSet to XML, and hands one named table to a report class that produces the file.
 * Form 10DB requests go through sendForm10DB, which calls getForm10DBDetails when no file name is
 * supplied. Replies carry a two-character code before a tilde: "99~" with a file name, or "01~"
 * with error text.
 */
using System;

using System.IO;
using System.Globalization;
using System.Data;
using System.Linq;
using System.Web;
using System.ServiceModel;
using TelteZa;

namespace ZendaDor
{
    public partial class ZendaDor : IZendaDor
    {

        /// <summary>
        /// Builds the client holding report. When lbGeneratePdf is false, or when the holding table
        /// is absent, it returns the TelteZa result string unchanged. On success it returns "99~"
        /// followed by the generated file name. Any failure after the fetch returns "01~" with the
        /// parameters, stack trace and message.
        /// </summary>
        public string GetClientHoldingReport(string p_LoginName, string p_Password, Int32 p_nfirmnumber, string p_cHoldingdate, bool p_bShowValue,String p_cClientCode, String p_cFinancialyear, bool lbGeneratePdf,string lcMenuName)
        {
            // Starts empty but is overwritten at once by the TelteZa reply. That reply is what the
            // caller gets whenever no report is generated.
            string lcReturn = "";

            // The password is replaced by "****", so this text can go into the "01~" reply and the
            // service message without carrying it.
            string lcLogParameters = p_LoginName + "," + "****" + "," + p_nfirmnumber + ","
                + p_cHoldingdate + "," + p_bShowValue + "," + p_cClientCode + "," + p_cFinancialyear + "," + lbGeneratePdf;

            // Both objects are passed by ref, so TelteZa may fill or replace them. This is why the
            // DataSet is tested for null again below.
            System.Data.DataSet ldsHolding = new System.Data.DataSet();
            System.Data.DataTable ldtCompanyinfo = new System.Data.DataTable();
            string lcTextFile = "";
            string lcRemark = "";
            MemoryStream logoStream = null;

            // The fetch runs outside the try, so an exception thrown by TelteZa here is not turned
            // into an "01~" reply and leaves the method.
            TelteZa.TelteZaClass TelteZaClassObj = new TelteZa.TelteZaClass();
            string lcMarketDate = string.Empty;
            lcReturn = TelteZaClassObj.GetClientHoldingReport(p_LoginName, p_Password, p_nfirmnumber, p_cHoldingdate, p_bShowValue,
                        p_cClientCode, p_cFinancialyear, ref ldsHolding, ref ldtCompanyinfo,ref lcTextFile,ref lcRemark, ref lcMarketDate);

            try
            {
                if (lbGeneratePdf)
                {
                    // A DataSet that comes back null or without tables skips generation, and the
                    // TelteZa reply is returned unchanged.
                    if (ldsHolding != null && ldsHolding.Tables.Count > 0)
                    {

                        if (ldsHolding.Tables["TblClientHolding"] != null)
                        {
                            // Reads row 0 of the company table. If that table has no rows, or
                            // lacks a column used below, the exception is caught and becomes an
                            // "01~" reply.
                            if (ldtCompanyinfo.Rows[0]["pcompanylogo"] != null)
                            {

                                // A DBNull logo passes the null test above but the "as" cast turns
                                // it into null, so no logo stream is made. An empty array is
                                // skipped the same way, and the report then gets a null logo.
                                var pdataarray = ldtCompanyinfo.Rows[0]["pcompanylogo"] as byte[];
                                if (pdataarray != null && pdataarray.Length > 0)
                                {
                                    // The stream is left positioned at its end after the write. It
                                    // is handed to the report as it is.
                                    MemoryStream stream = new MemoryStream();
                                    stream.Write(pdataarray, 0, pdataarray.Length);
                                    logoStream = stream;
                                }
                            }


                            // Forms "address1 address2" and then appends "address3 city, state,
                            // Pin : pin". Each field is trimmed first.
                            var lcCompanyAddr1 = ldtCompanyinfo.Rows[0]["CADDRESS1"].ToString().Trim() + " " + ldtCompanyinfo.Rows[0]["CADDRESS2"].ToString().Trim();
                            lcCompanyAddr1 = lcCompanyAddr1 + ldtCompanyinfo.Rows[0]["CADDRESS3"].ToString().Trim() + " " +
                                             ldtCompanyinfo.Rows[0]["CCITY"].ToString().Trim()+ ", " + ldtCompanyinfo.Rows[0]["CSTATE"].ToString().Trim()+ ", Pin : " +
                                             ldtCompanyinfo.Rows[0]["CPIN"].ToString().Trim();

                            // Each non-blank item adds a label and a trailing separator, and a
                            // blank item adds nothing. With only a PAN present, the result is
                            // "I.T. Pan : value,   ".
                            var lcCompanyAddr2 = (ldtCompanyinfo.Rows[0]["CITPANNUMBER"].ToString().Trim() != "" ? "I.T. Pan : " + ldtCompanyinfo.Rows[0]["CITPANNUMBER"].ToString().Trim() + ",   " : "") +
                                                 (ldtCompanyinfo.Rows[0]["CCIN"].ToString().Trim() != "" ? "CIN  : " + ldtCompanyinfo.Rows[0]["CCIN"].ToString().Trim() + ",   " : "");

                            // Telephone, fax and email each end with ",  " when present. The
                            // website, if present, comes last with no separator after it.
                            lcCompanyAddr2 = lcCompanyAddr2 +
                                    (ldtCompanyinfo.Rows[0]["CTELEPHONE"].ToString() != "" ? "Tel. Phone : " + ldtCompanyinfo.Rows[0]["CTELEPHONE"].ToString().Trim()  + ",  " : "") +
                                     (ldtCompanyinfo.Rows[0]["CFAX"].ToString().Trim() != "" ? " Fax : " + ldtCompanyinfo.Rows[0]["CFAX"].ToString().Trim() + ",  " : "") +
                                     (ldtCompanyinfo.Rows[0]["CEMAIL"].ToString().Trim() != "" ? " Email : " + ldtCompanyinfo.Rows[0]["CEMAIL"].ToString().Trim() + ",  " : "") +
                                     (ldtCompanyinfo.Rows[0]["CWEBSITE"].ToString().Trim() != "" ? " Web Site  : " + ldtCompanyinfo.Rows[0]["CWEBSITE"].ToString().Trim() : "");

                            // The whole dataset, with its schema, is written as XML to the
                            // TelteZa download folder under a name that TelteZa supplies. This
                            // file is separate from the report file.
                            var xmlFilePath = TelteZaClassObj.getDownloadPath() + TelteZaClassObj.getFileName() + ".xml";

                            // The XML is written before the report is built. A failure writing it
                            // stops generation and produces the "01~" reply, and no report file is
                            // made.
                            ldsHolding.WriteXml(xmlFilePath, XmlWriteMode.WriteSchema);

                            // Copy is needed because a DataTable can belong to only one DataSet,
                            // and the original is still owned by ldsHolding.
                            DataSet FilteredTrial = new DataSet("dsHolding");
                            FilteredTrial.Tables.Add(ldsHolding.Tables["TblClientHolding"].Copy());

                            // The suffix is a 20-digit local timestamp: year, month, day, hour,
                            // minute, second and six fractional-second digits. This keeps names
                            // from colliding when the same client makes repeated requests.
                            var lcFileName = "CDSLHolding_" + p_cClientCode + "_" + DateTime.Now.ToString("yyyyMMddHHmmssffffff"); 
                            // BaseDirectory is joined to "pdfReports" with no separator added, so
                            // the result relies on BaseDirectory's own trailing separator.
                            var lcPdfFilePath = string.Format("{0}pdfReports", AppDomain.CurrentDomain.BaseDirectory);
                            // Only the check matters here. If the client code makes the name
                            // resolve outside pdfReports, an ArgumentException is thrown, caught
                            // below, and returned as "01~".
                            GetPathInFolder(lcPdfFilePath, lcFileName);

                            // The logo stream may be null here, when the company has no logo
                            // bytes.
                            BelmeRa.DAL.RptMobileClientHolding objRpt = new BelmeRa.DAL.RptMobileClientHolding(logoStream, lcPdfFilePath);

                            // The report is bound to the original table in ldsHolding, and
                            // DataMember names that same table.
                            objRpt.DataSource = ldsHolding.Tables["TblClientHolding"]; ;
                            objRpt.DataMember = "TblClientHolding";
                            // Parameters are looked up by string name. Renaming one here or in the
                            // report class must be matched on the other side.
                            objRpt.Parameters["pcPreprinted"].Value = "N";
                            objRpt.Parameters["NotesFileName"].Value = lcTextFile;
                            objRpt.Parameters["pdHoldingDate"].Value = p_cHoldingdate;
                            objRpt.Parameters["pdMarketDate"].Value = lcMarketDate;
                            objRpt.Parameters["pcCompanyName"].Value = ldtCompanyinfo.Rows[0]["ccompanyname"].ToString();
                            objRpt.Parameters["pcCompanyAddr1"].Value = lcCompanyAddr1;
                            objRpt.Parameters["pcCompanyAddr2"].Value = lcCompanyAddr2;
                            objRpt.Parameters["pnShowrate"].Value = 1;
                            // The test is case-sensitive: a menu name such as "holdingxls" selects
                            // XLS, while "HoldingXLS" selects PDF. A null menu name throws inside
                            // the try and gives "01~".
                            objRpt.Parameters["pReportOutput"].Value = lcMenuName.Contains("xls") ? "XLS" : "PDF";
                            // The report gets the folder and a name without an extension. The
                            // extension is added only to the reply below.
                            objRpt.Parameters["FilePath"].Value = lcPdfFilePath;
                            objRpt.Parameters["FileName"].Value = lcFileName;
                            objRpt.Parameters["pISCLIENTWISEPDF"].Value = false;
                            objRpt.CreateDocument();


                            // The reply holds just the file name with ".xls" or ".pdf", not the
                            // folder. The same Contains test as the pReportOutput parameter picks
                            // the extension, so the two always agree.
                            lcReturn = "99~" + lcFileName + (lcMenuName.Contains("xls") ? ".xls" : ".pdf");
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                // The reply carries the masked parameters, stack trace and message, and the same
                // text is written through TelteZa's service message.
                lcReturn = "01~ Could not Generate PDF FileParamter : " + lcLogParameters + System.Environment.NewLine
                    + " Exception in Service : " + ex.StackTrace + System.Environment.NewLine + ex.Message;
                TelteZaClassObj.WriteServiceMessage(lcReturn);
            }


            return lcReturn;
        }


        /// <summary>
        /// Builds the client transaction statement from table TblAllTran. It follows the same
        /// return rules as the holding report: "99~file" on success, the TelteZa result when
        /// nothing is generated, and "01~" on an exception.
        /// </summary>
        public string GetClientTransactionReport(string p_LoginName, string p_Password, Int32 p_nfirmnumber, 
           string p_cTransactionDateFrom,string p_cTransactionDateTo, String p_cClientCode, String p_cFinancialyear, bool lbGeneratePdf, string lcMenuName)
        {
            // Starts empty and then takes the TelteZa reply, which is returned unchanged whenever
            // no report is made.
            string lcReturn = "";
            string lcLogParameters = p_LoginName + "," + "****" + "," + p_nfirmnumber + ","
                + p_cTransactionDateFrom + "," + p_cTransactionDateTo + "," + p_cClientCode + "," + p_cFinancialyear + "," + lbGeneratePdf;
            System.Data.DataSet ldsHolding = new System.Data.DataSet();
            System.Data.DataTable ldtCompanyinfo = new System.Data.DataTable();
            string lcTextFile = "";
            string lcRemark = "";
            MemoryStream logoStream = null;
            TelteZa.TelteZaClass TelteZaClassObj = new TelteZa.TelteZaClass();
            // This TelteZa call does not return a market date, unlike the holding fetch.
            lcReturn = TelteZaClassObj.GetClientTransactionReport(p_LoginName, p_Password, p_nfirmnumber, p_cTransactionDateFrom,
                        p_cTransactionDateTo, p_cClientCode, p_cFinancialyear, ref ldsHolding, ref ldtCompanyinfo, ref lcTextFile, ref lcRemark);

            // Both dates must be exact dd/MM/yyyy strings. These parses sit outside the try, so a
            // badly formed date raises a FormatException that leaves the method instead of
            // becoming "01~". This happens even when lbGeneratePdf is false.
            DateTime fromDate = DateTime.ParseExact(p_cTransactionDateFrom, "dd/MM/yyyy", new CultureInfo("en-US"));
            DateTime toDate = DateTime.ParseExact(p_cTransactionDateTo, "dd/MM/yyyy", new CultureInfo("en-US"));

            try
            {
                if (lbGeneratePdf)
                {
                    if (ldsHolding != null && ldsHolding.Tables.Count > 0)
                    {

                        // Generation needs table TblAllTran. If it is absent, the TelteZa reply is
                        // kept.
                        if (ldsHolding.Tables["TblAllTran"] != null)
                        {
                            if (ldtCompanyinfo.Rows[0]["pcompanylogo"] != null)
                            {

                                var pdataarray = ldtCompanyinfo.Rows[0]["pcompanylogo"] as byte[];
                                if (pdataarray != null && pdataarray.Length > 0)
                                {
                                    MemoryStream stream = new MemoryStream();
                                    stream.Write(pdataarray, 0, pdataarray.Length);
                                    logoStream = stream;
                                }
                            }

                            // Uses the same 20-digit timestamp suffix as the holding report, with
                            // a CDSLTRANSACTION_ prefix.
                            var lcFileName = "CDSLTRANSACTION_" + p_cClientCode + "_" + DateTime.Now.ToString("yyyyMMddHHmmssffffff"); 
                            var lcPdfFilePath = string.Format("{0}pdfReports", AppDomain.CurrentDomain.BaseDirectory);
                            // Throws, and so returns "01~", if the composed name resolves outside
                            // the pdfReports folder.
                            GetPathInFolder(lcPdfFilePath, lcFileName);

                            var lcCompanyAddr1 = ldtCompanyinfo.Rows[0]["CADDRESS1"].ToString().Trim() + " " + ldtCompanyinfo.Rows[0]["CADDRESS2"].ToString().Trim();
                            lcCompanyAddr1 = lcCompanyAddr1 + ldtCompanyinfo.Rows[0]["CADDRESS3"].ToString().Trim() + " " +
                                             ldtCompanyinfo.Rows[0]["CCITY"].ToString().Trim() + ", " + ldtCompanyinfo.Rows[0]["CSTATE"].ToString().Trim() + ", Pin : " +
                                             ldtCompanyinfo.Rows[0]["CPIN"].ToString().Trim();

                            var lcCompanyAddr2 = (ldtCompanyinfo.Rows[0]["CITPANNUMBER"].ToString().Trim() != "" ? "I.T. Pan : " + ldtCompanyinfo.Rows[0]["CITPANNUMBER"].ToString().Trim() + ",   " : "") +
                                                 (ldtCompanyinfo.Rows[0]["CCIN"].ToString().Trim() != "" ? "CIN  : " + ldtCompanyinfo.Rows[0]["CCIN"].ToString().Trim() + ",   " : "");

                            lcCompanyAddr2 = lcCompanyAddr2 +
                                    (ldtCompanyinfo.Rows[0]["CTELEPHONE"].ToString() != "" ? "Tel. Phone : " + ldtCompanyinfo.Rows[0]["CTELEPHONE"].ToString().Trim() + ",  " : "") +
                                     (ldtCompanyinfo.Rows[0]["CFAX"].ToString().Trim() != "" ? " Fax : " + ldtCompanyinfo.Rows[0]["CFAX"].ToString().Trim() + ",  " : "") +
                                     (ldtCompanyinfo.Rows[0]["CEMAIL"].ToString().Trim() != "" ? " Email : " + ldtCompanyinfo.Rows[0]["CEMAIL"].ToString().Trim() + ",  " : "") +
                                     (ldtCompanyinfo.Rows[0]["CWEBSITE"].ToString().Trim() != "" ? " Web Site  : " + ldtCompanyinfo.Rows[0]["CWEBSITE"].ToString().Trim() : "");

                            // The whole DataSet is saved with its schema under a TelteZa-supplied
                            // name before the report is built.
                            var xmlFilePath = TelteZaClassObj.getDownloadPath() + TelteZaClassObj.getFileName() + ".xml";

                            ldsHolding.WriteXml(xmlFilePath, XmlWriteMode.WriteSchema);

                            DataSet FilteredTrial = new DataSet("dsTransaction");
                            FilteredTrial.Tables.Add(ldsHolding.Tables["TblAllTran"].Copy());

                            // Receives the logo stream, which may be null, and the report folder.
                            BelmeRa.DAL.MobileReport.RptMobileClientTransactionSt objRpt = new BelmeRa.DAL.MobileReport.RptMobileClientTransactionSt(logoStream, lcPdfFilePath);


                            objRpt.DataSource = ldsHolding.Tables["TblAllTran"];
                            // The DataMember string differs from the table name used for
                            // DataSource. The pair must be kept as the report class expects.
                            objRpt.DataMember = "TblClientTransaction";
                            objRpt.Parameters["pcPreprinted"].Value = "N";
                            objRpt.Parameters["NotesFileName"].Value = lcTextFile;
                            // The dates are passed as the caller's strings, not as the parsed
                            // DateTime values.
                            objRpt.Parameters["pcFromDate"].Value = p_cTransactionDateFrom;
                            objRpt.Parameters["pcToDate"].Value = p_cTransactionDateTo;
                            objRpt.Parameters["pcCompanyName"].Value = ldtCompanyinfo.Rows[0]["ccompanyname"].ToString();
                            objRpt.Parameters["pcCompanyAddr1"].Value = lcCompanyAddr1;
                            objRpt.Parameters["pcCompanyAddr2"].Value = lcCompanyAddr2;
                            objRpt.Parameters["pcTranZeroPrint"].Value = "N";
                            objRpt.Parameters["pReportOutput"].Value = lcMenuName.Contains("xls") ? "XLS" : "PDF";
                            objRpt.Parameters["FilePath"].Value = lcPdfFilePath;
                            objRpt.Parameters["FileName"].Value = lcFileName;
                            objRpt.Parameters["pISCLIENTWISEPDF"].Value = false;
                            objRpt.CreateDocument();
                            // The report is disposed right after the document is created, before
                            // the reply is formed.
                            objRpt.Dispose();


                            lcReturn = "99~" + lcFileName + (lcMenuName.Contains("xls") ? ".xls" : ".pdf");
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                lcReturn = "01~ Could not Generate PDF FileParamter : " + lcLogParameters + System.Environment.NewLine
                    + " Exception in Service : " + ex.StackTrace + System.Environment.NewLine + ex.Message;
                TelteZaClassObj.WriteServiceMessage(lcReturn);
            }


            return lcReturn;
        }

        /// <summary>
        /// Same flow as the transaction statement, but it needs table TblLedger, uses the
        /// CDSLFINSTMT_ prefix and sets no DataMember. It returns "99~file" on success, the TelteZa
        /// reply when nothing is generated, and "01~" when an exception occurs inside the try.
        /// </summary>
        public string GetCDSLFinancialStatement(string p_LoginName, string p_Password, Int32 p_nfirmnumber,
          string p_cTransactionDateFrom,string p_cTransactionDateTo, String p_cClientCode, String p_cFinancialyear, bool lbGeneratePdf, string lcMenuName)
        {
            string lcReturn = "";
            string lcLogParameters = p_LoginName + "," + "****" + "," + p_nfirmnumber + ","
                + p_cTransactionDateFrom + "," + p_cTransactionDateTo + "," + p_cClientCode + "," + p_cFinancialyear + "," + lbGeneratePdf;
            System.Data.DataSet ldsHolding = new System.Data.DataSet();
            System.Data.DataTable ldtCompanyinfo = new System.Data.DataTable();
            string lcTextFile = "";
            string lcRemark = "";
            MemoryStream logoStream = null;
            TelteZa.TelteZaClass TelteZaClassObj = new TelteZa.TelteZaClass();
            lcReturn = TelteZaClassObj.GetCDSLFinancialStatement(p_LoginName, p_Password, p_nfirmnumber, p_cTransactionDateFrom,
                        p_cTransactionDateTo, p_cClientCode, p_cFinancialyear, ref ldsHolding, ref ldtCompanyinfo, ref lcTextFile, ref lcRemark);

            // As in the transaction report, these parses are outside the try. A date not in
            // dd/MM/yyyy form throws out of the method.
            DateTime fromDate = DateTime.ParseExact(p_cTransactionDateFrom, "dd/MM/yyyy", new CultureInfo("en-US"));
            DateTime toDate = DateTime.ParseExact(p_cTransactionDateTo, "dd/MM/yyyy", new CultureInfo("en-US"));

            try
            {
                if (lbGeneratePdf)
                {
                    if (ldsHolding != null && ldsHolding.Tables.Count > 0)
                    {

                        // Without TblLedger the TelteZa reply is returned unchanged.
                        if (ldsHolding.Tables["TblLedger"] != null)
                        {
                            if (ldtCompanyinfo.Rows[0]["pcompanylogo"] != null)
                            {

                                var pdataarray = ldtCompanyinfo.Rows[0]["pcompanylogo"] as byte[];
                                if (pdataarray != null && pdataarray.Length > 0)
                                {
                                    MemoryStream stream = new MemoryStream();
                                    stream.Write(pdataarray, 0, pdataarray.Length);
                                    logoStream = stream;
                                }
                            }


                            var lcFileName = "CDSLFINSTMT_" + p_cClientCode + "_" + DateTime.Now.ToString("yyyyMMddHHmmssffffff");
                            var lcPdfFilePath = string.Format("{0}pdfReports", AppDomain.CurrentDomain.BaseDirectory);
                            // Rejects, through an ArgumentException caught below, a client code
                            // that would place the file outside pdfReports.
                            GetPathInFolder(lcPdfFilePath, lcFileName);

                            var lcCompanyAddr1 = ldtCompanyinfo.Rows[0]["CADDRESS1"].ToString().Trim() + " " + ldtCompanyinfo.Rows[0]["CADDRESS2"].ToString().Trim();
                            lcCompanyAddr1 = lcCompanyAddr1 + ldtCompanyinfo.Rows[0]["CADDRESS3"].ToString().Trim() + " " +
                                             ldtCompanyinfo.Rows[0]["CCITY"].ToString().Trim() + ", " + ldtCompanyinfo.Rows[0]["CSTATE"].ToString().Trim() + ", Pin : " +
                                             ldtCompanyinfo.Rows[0]["CPIN"].ToString().Trim();

                            var lcCompanyAddr2 = (ldtCompanyinfo.Rows[0]["CITPANNUMBER"].ToString().Trim() != "" ? "I.T. Pan : " + ldtCompanyinfo.Rows[0]["CITPANNUMBER"].ToString().Trim() + ",   " : "") +
                                                 (ldtCompanyinfo.Rows[0]["CCIN"].ToString().Trim() != "" ? "CIN  : " + ldtCompanyinfo.Rows[0]["CCIN"].ToString().Trim() + ",   " : "");

                            lcCompanyAddr2 = lcCompanyAddr2 +
                                    (ldtCompanyinfo.Rows[0]["CTELEPHONE"].ToString() != "" ? "Tel. Phone : " + ldtCompanyinfo.Rows[0]["CTELEPHONE"].ToString().Trim() + ",  " : "") +
                                     (ldtCompanyinfo.Rows[0]["CFAX"].ToString().Trim() != "" ? " Fax : " + ldtCompanyinfo.Rows[0]["CFAX"].ToString().Trim() + ",  " : "") +
                                     (ldtCompanyinfo.Rows[0]["CEMAIL"].ToString().Trim() != "" ? " Email : " + ldtCompanyinfo.Rows[0]["CEMAIL"].ToString().Trim() + ",  " : "") +
                                     (ldtCompanyinfo.Rows[0]["CWEBSITE"].ToString().Trim() != "" ? " Web Site  : " + ldtCompanyinfo.Rows[0]["CWEBSITE"].ToString().Trim() : "");

                            var xmlFilePath = TelteZaClassObj.getDownloadPath() + TelteZaClassObj.getFileName() + ".xml";

                            // Written before the report, so a failure here means no statement file
                            // and an "01~" reply.
                            ldsHolding.WriteXml(xmlFilePath, XmlWriteMode.WriteSchema);


                            DataSet FilteredTrial = new DataSet("dsFinStmt");
                            FilteredTrial.Tables.Add(ldsHolding.Tables["TblLedger"].Copy());

                            BelmeRa.DAL.MobileReport.RptMobileClientFinancialSt objRpt = new BelmeRa.DAL.MobileReport.RptMobileClientFinancialSt(logoStream, lcPdfFilePath);


                            objRpt.DataSource = ldsHolding.Tables["TblLedger"];
                            objRpt.Parameters["pcPreprinted"].Value = "N";
                            // The parameter names use a lower-case "d" ("pcFromdate", "pcTodate"),
                            // unlike the transaction report's names. They must match this report
                            // class.
                            objRpt.Parameters["pcFromdate"].Value = p_cTransactionDateFrom;
                            objRpt.Parameters["pcTodate"].Value = p_cTransactionDateTo;
                  
                            objRpt.Parameters["pcCompanyName"].Value = ldtCompanyinfo.Rows[0]["ccompanyname"].ToString();
                            objRpt.Parameters["pcCompanyAddr1"].Value = lcCompanyAddr1;
                            objRpt.Parameters["pcCompanyAddr2"].Value = lcCompanyAddr2;
                            objRpt.Parameters["pReportOutput"].Value = lcMenuName.Contains("xls") ? "XLS" : "PDF";
                            objRpt.Parameters["FilePath"].Value = lcPdfFilePath;
                            objRpt.Parameters["FileName"].Value = lcFileName;
                            objRpt.Parameters["pISCLIENTWISEPDF"].Value = false;
                            objRpt.CreateDocument();
                            objRpt.Dispose();


                            // The extension follows the same Contains("xls") test that set
                            // pReportOutput.
                            lcReturn = "99~" + lcFileName + (lcMenuName.Contains("xls") ? ".xls" : ".pdf");

                        }
                    }

                }

            }
            catch (Exception ex)
            {
                lcReturn = "01~ Could not Generate PDF FileParamter : " + lcLogParameters + System.Environment.NewLine
                    + " Exception in Service : " + ex.StackTrace + System.Environment.NewLine + ex.Message;
               
                TelteZaClassObj.WriteServiceMessage(lcReturn);
            }



            return lcReturn;
        }


        /// <summary>
        /// This passes straight through to TelteZa with every argument in the same order; adding
        /// or reordering a parameter must be matched there.
        /// </summary>
        public string ClientWiseHolding(string p_UserName, string p_Password, string p_DataString, string p_HoldingDate, string p_ClosingDate, Boolean p_IsClosingDate, Boolean p_EntireClient, string p_BranchCode, string p_FromFamilyCode,
           string p_ToFamilyCode, string p_GroupCode, string p_UDSClientId, string p_FromClientName, string p_ToClientName, string p_FromClientCode, string p_ToClientCode, int p_FirmNumber, long p_SortOrder, string p_FinYear, string p_FiredFrom, Boolean p_Ledgerbal, Boolean p_NoHolding, string p_ReportOption)
        {
            TelteZaClass TelteZaClassObj = new TelteZaClass();
            return TelteZaClassObj.ClientWiseHolding(p_UserName, p_Password, p_DataString, p_HoldingDate, p_ClosingDate, p_IsClosingDate, p_EntireClient, p_BranchCode, p_FromFamilyCode,
            p_ToFamilyCode, p_GroupCode, p_UDSClientId, p_FromClientName, p_ToClientName, p_FromClientCode, p_ToClientCode, p_FirmNumber, p_SortOrder, p_FinYear, p_FiredFrom, p_Ledgerbal, p_NoHolding, p_ReportOption);
        }

        /// <summary>
        /// Passes every argument through to TelteZa in the same order and returns its reply
        /// unchanged. Parameter changes must be mirrored there.
        /// </summary>
        public string ClientWiseTransaction(string p_UserName, string p_Password, string p_DataString, string p_FromTransactionDate, string p_ToTransactionDate, Boolean p_EntireClient, string p_BranchCode, string p_FromFamilyCode, string p_ToFamilyCode, string p_GroupCode,
           string p_UDSClientId, string p_FromClientName, string p_ToClientName, string p_FromClientCode, string p_ToClientCode, int p_FirmNumber, int p_SortOrder, string p_FinYear, string p_FiredFrom, Boolean p_IsLedgerBalance, Boolean p_UnBilledClient, Boolean p_OmitTransaction, string p_ReportOption)
        {
            TelteZaClass TelteZaClassObj = new TelteZaClass();
            return TelteZaClassObj.ClientWiseTransaction(p_UserName, p_Password, p_DataString, p_FromTransactionDate, p_ToTransactionDate, p_EntireClient, p_BranchCode,
           p_FromFamilyCode, p_ToFamilyCode, p_GroupCode, p_UDSClientId, p_FromClientName, p_ToClientName, p_FromClientCode, p_ToClientCode, p_FirmNumber, p_SortOrder, p_FinYear, p_FiredFrom, p_IsLedgerBalance, p_UnBilledClient, p_OmitTransaction, p_ReportOption);
        }

        /// <summary>
        /// Passes through to TelteZa in the same order, with no ledger or report-option flags, and
        /// returns its reply as it is.
        /// </summary>
        public string ClientWiseLedger(string p_UserName, string p_Password, string p_DataString, string p_FromTransactionDate, string p_ToTransactionDate, Boolean p_EntireClient, string p_BranchCode, string p_FromFamilyCode, string p_ToFamilyCode, string p_GroupCode,
         string p_UDSClientId, string p_FromClientName, string p_ToClientName, string p_FromClientCode, string p_ToClientCode, int p_FirmNumber, int p_SortOrder, string p_FinYear, string p_FiredFrom)
        {
            TelteZaClass TelteZaClassObj = new TelteZaClass();
            return TelteZaClassObj.ClientWiseLedger(p_UserName, p_Password, p_DataString, p_FromTransactionDate, p_ToTransactionDate, p_EntireClient, p_BranchCode, p_FromFamilyCode,
             p_ToFamilyCode, p_GroupCode, p_UDSClientId, p_FromClientName, p_ToClientName, p_FromClientCode, p_ToClientCode, p_FirmNumber, p_SortOrder, p_FinYear, p_FiredFrom);
        }

        
        /// <summary>
        /// Makes or accepts a Form 10DB file name and then hands it to TelteZa. An empty lcFileName
        /// triggers generation first. An "01" result stops with a fixed error that names the
        /// client. A name containing "99~" loses its first three characters, and any other name is
        /// passed as given.
        /// </summary>
        public string sendForm10DB(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientcode, string lcLoginDate,
    string lcStartDate, string lcEndDate, string lcExchangeOperation, string lcDataString, string lcFileName, string lcMenuName)
        {
            string lcReturn = "";
            string lcLogParameters = lcFirmNumber + "," + lcFinancialYear + "," + lcBranchId + "," + lcClientcode + "," + lcLoginDate + "," + lcStartDate + "," +
                lcEndDate + "," + lcExchangeOperation + "," + lcDataString;
            TelteZa.TelteZaClass TelteZaClassObj = new TelteZa.TelteZaClass();
            try
            {

                // Only the exact empty string triggers generation. A null name throws at the
                // Substring below and ends in the catch.
                if (lcFileName == "")
                {
                    lcFileName = getForm10DBDetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcClientcode, lcLoginDate,
                        lcStartDate, lcEndDate, lcExchangeOperation, lcDataString, lcMenuName);
                }


                // A name shorter than two characters throws here, and the catch returns
                // "01~Paramter ...".
                if (lcFileName.Substring(0, 2) == "01")
                {
                    lcReturn = "01~Could not find Form 10DB Data for Client Code : " + lcClientcode;
                    // Returning inside the try skips TelteZa entirely, and the detailed error text
                    // from generation is replaced by this shorter message.
                    return lcReturn;
                }
                else
                {
                    if (lcFileName.Contains("99~"))
                    {
                        // Substring(3) strips the three-character prefix:
                        // "99~Form10db_C1_N_C1.pdf" becomes "Form10db_C1_N_C1.pdf".
                        lcReturn = TelteZaClassObj.sendForm10DB(lcFirmNumber, lcFinancialYear, lcBranchId, lcClientcode, lcLoginDate,
                               lcStartDate, lcEndDate, lcExchangeOperation, lcDataString, lcFileName.Substring(3), lcMenuName);

                    }
                    else
                    {
                        lcReturn = TelteZaClassObj.sendForm10DB(lcFirmNumber, lcFinancialYear, lcBranchId, lcClientcode, lcLoginDate,
                            lcStartDate, lcEndDate, lcExchangeOperation, lcDataString, lcFileName, lcMenuName);
                    }
                }
            }
            catch (Exception Ex)
            {
                // The log text for this method contains no password field, so it is built from the
                // raw arguments.
                lcReturn = "01~Paramter : " + lcLogParameters + System.Environment.NewLine
                    + " Exception in Service : " + Ex.StackTrace + System.Environment.NewLine + Ex.Message;
                TelteZaClassObj.WriteServiceMessage(lcReturn);
            }
            return lcReturn;

        }


        /// <summary>
        /// Makes the Form 10DB file for one client and exchange. It returns "99~" with the file
        /// name, or passes through TelteZa text that starts with "01".
        /// </summary>
        public string getForm10DBDetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientcode, string lcLoginDate,
     string lcStartdate, string lcEnddate, string lcExchangeOperation, string lcDataString, string lcMenuName)
        {


            string lcReturn = "";
            string lcLogParameters = lcFirmNumber + "," + lcFinancialYear + "," + lcBranchId + "," + lcClientcode + "," + lcLoginDate + "," + lcStartdate + "," +
                lcEnddate + "," + lcExchangeOperation + "," + lcDataString + "," + lcMenuName;

            TelteZa.TelteZaClass TelteZaClassObj = new TelteZa.TelteZaClass();
            try
            {
                // Both flags default to false. They stay false unless the third table has a row
                // marked "Y".
                bool isRunDate = false;
                bool isRunTime = false;
                MemoryStream LstampStream = null;
                DataSet ds = new DataSet();
                string lcCompanyDetails = "";
                string lcBroker_Undertaking_Code = "";
                string lcDllError = "";

                // TelteZa returns the path of an XML data file and fills the stamp image, the
                // pipe-separated company details, the broker code and an error text through out
                // parameters.
                string documentUrl = TelteZaClassObj.getForm10DBDetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcClientcode, lcLoginDate,
                    lcStartdate, lcEnddate, lcExchangeOperation, lcDataString, lcMenuName, out LstampStream, out lcCompanyDetails, out lcBroker_Undertaking_Code, out lcDllError);
                // A reply starting with "01" is an error from TelteZa and is returned as it is. A
                // reply shorter than two characters throws and is caught.
                if (documentUrl.Substring(0, 2) == "01")
                {
                    lcReturn = documentUrl;
                    return lcReturn;
                }

                // The returned string is read as a file path or URL into the DataSet.
                ds.ReadXml(documentUrl);

                // Indexing table 2 needs at least three tables. With fewer, the index throws
                // before the null test can act, and the catch returns "01~".
                if (ds.Tables[2] != null)
                {
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        // The comparison ignores case, so "y" or "Y" sets the flag. DBNull
                        // converts to an empty string and leaves it false.
                        isRunDate = Convert.ToString(ds.Tables[2].Rows[0]["RUNDATE"]).ToUpperInvariant() == "Y";
                        isRunTime = Convert.ToString(ds.Tables[2].Rows[0]["RUNTIME"]).ToUpperInvariant() == "Y";
                    }
                }


                // The company details must split into at least four pipe-separated parts: name,
                // then three address parts. Fewer parts throw at the indexing below.
                string[] ArrCompanyName = lcCompanyDetails.Split('|');
                // The client code appears twice, the second time trimmed. For client "C1",
                // exchange "N" and a menu name without "xls", the name is "Form10db_C1_N_C1.pdf".
                string lcFileName1 = "Form10db_" + lcClientcode + "_" + lcExchangeOperation + "_" + lcClientcode.Trim() + (lcMenuName.Contains("xls") ? ".xls" : ".pdf");
                // Unlike the other reports, the checked full path is used here, so the file lands
                // in the Form10DB folder under the base directory.
                string lcPdfFilePath2 = GetPathInFolder(string.Format("{0}Form10DB", AppDomain.CurrentDomain.BaseDirectory), lcFileName1);

                var objRpt = new global::ZendaDor.Reports.Form10DB(ds, LstampStream, lcFinancialYear, isRunDate, isRunTime);
                objRpt.Parameters["pcCompanyName"].Value = ArrCompanyName[0];
                objRpt.Parameters["tcfinanceyear"].Value = lcFinancialYear;
                objRpt.Parameters["tcCompanyAddress"].Value = ArrCompanyName[1];
                objRpt.Parameters["tcCompanyAddress1"].Value = ArrCompanyName[2] + "," + ArrCompanyName[3];
                objRpt.Parameters["pcFileName"].Value = "";
                objRpt.Parameters["hdExchange"].Value = "All";
                objRpt.Parameters["hdBookType"].Value = "All";
                // "N", "B" and "M" each map to an exchange name. Any other value, including an
                // empty one, falls to the commodity and derivatives exchange name.
                objRpt.Parameters["hdExchangeOperation"].Value = (lcExchangeOperation == "N" ? "The National Stock Exchange" :
                    lcExchangeOperation == "B" ? "The Bombay Stock Exchange" : lcExchangeOperation == "M" ?
                    "Multi Commodity Exchange of India Ltd " : "National Commodity & Derivatives Exchange ");

                // The settlement range is fixed at 1 to 9999999 and the exchange and book filters
                // at "All". Only the dates and member code vary per request.
                objRpt.Parameters["hdSettlement"].Value = "1";
                objRpt.Parameters["hdSettlementTo"].Value = "9999999";
                objRpt.Parameters["hdFromDate"].Value = lcStartdate;
                objRpt.Parameters["hdToDate"].Value = lcEnddate;
                objRpt.Parameters["hdMemberCode"].Value = lcBroker_Undertaking_Code;

                // The name has no timestamp, so a repeat request for the same client and exchange
                // reuses the path. The old file is removed before exporting.
                if (File.Exists(lcPdfFilePath2)) File.Delete(lcPdfFilePath2);

                if (lcMenuName.Contains("xls"))
                    objRpt.ExportToXls(lcPdfFilePath2);
                else
                    objRpt.ExportToPdf(lcPdfFilePath2);

                // Only the bare file name goes back. Callers such as sendForm10DB strip the "99~"
                // prefix before use.
                lcReturn = "99~" + lcFileName1;
            }
            catch (Exception Ex)
            {
                lcReturn = "01~Paramter : " + lcLogParameters + System.Environment.NewLine
                    + " Exception in Service : " + Ex.StackTrace + System.Environment.NewLine + Ex.Message;
                TelteZaClassObj.WriteServiceMessage(lcReturn);
            }
            return lcReturn;
        }

        /// <summary>
        /// Converts the include-charges flag to an integer and forwards both the string and the
        /// integer forms to getShortTermLongTerm, returning its reply unchanged.
        /// </summary>
        public string getShortLongDetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientcode, string lcLoginDate, string lcStartdate, string lcEnddate, string lcIncludeCharges, string lcDataString, string lcMenuName, int lnShowPendingTrades)
        {
            string lcReturn = "";
            // Not inside a try: a null string converts to 0, but a non-numeric value throws a
            // FormatException out of the method.
            int chkIncludeCharges = Convert.ToInt32(lcIncludeCharges);
            int ChkShow_PendingTrades = chkIncludeCharges;
            string lcLogParameters = lcFirmNumber + "," + lcFinancialYear + "," + lcBranchId + "," + lcClientcode + "," + lcLoginDate + "," + lcStartdate + "," +
                lcEnddate + "," + lcIncludeCharges + "," + lcDataString;

            lcReturn = getShortTermLongTerm(lcFirmNumber, lcStartdate, lcEnddate, lcIncludeCharges, chkIncludeCharges, lcClientcode, lcBranchId, lcFinancialYear, lcDataString,
                lcMenuName, lnShowPendingTrades);

            return lcReturn;
        }

        /// <summary>
        /// Resolves a file name against a folder and rejects any result outside that folder. Names
        /// with ".." segments or rooted paths are the cases it catches.
        /// </summary>
        private static string GetPathInFolder(string lcFolder, string lcFileName)
        {
            // A trailing separator is forced onto the base so the prefix test cannot match a
            // sibling folder. "pdfReportsOld" does not start with "pdfReports" plus a separator.
            string lcBase = Path.GetFullPath(lcFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Path.Combine returns the file name itself when it is rooted, and GetFullPath
            // collapses "..". With folder "D\pdfReports" and name "..\x", the result is "D\x".
            string lcFull = Path.GetFullPath(Path.Combine(lcBase, lcFileName));
            // The prefix test ignores case. A path that escapes the folder throws an
            // ArgumentException, which each caller's catch turns into an "01~" reply.
            if (!lcFull.StartsWith(lcBase, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("File name is outside the report folder : " + lcFileName);
            return lcFull;
        }
    }
}
