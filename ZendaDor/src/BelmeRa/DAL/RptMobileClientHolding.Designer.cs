using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace BelmeRa.DAL
{
    public partial class RptMobileClientHolding : DevExpress.XtraReports.UI.XtraReport
    {
        private void CreateDigitalFile()
        {
            try
            {
                _HoldingList = this.DataSource as List<Model.Reports.ReportHoldingSC>;
                List<string> lstFiles = new List<string>();
                String lcFilePath = Convert.ToString(this.Parameters["FilePath"].Value);

                List<Model.Reports.ReportHoldingSC> lstCClientholding = (_HoldingList.OrderBy(p => p.INDEX).GroupBy(p => p.CCLIENTBOID).Select(t => t.First()).ToList());
                string DigitalfileName = string.Empty;
                if (!string.IsNullOrWhiteSpace(mHoldingSC.cDigitalSchedularFileName))
                    DigitalfileName = mHoldingSC.cDigitalSchedularFileName;
                else
                    DigitalfileName = string.Format("DG{0:ddMMyy_hhmmssff}", DateTime.Now);

                lstFiles.Add(DigitalfileName + ".txt");


                foreach (var item in lstCClientholding)
                {
                    List<Model.Reports.ReportHoldingSC> lstRecord = _HoldingList.Where(p => p.CCLIENTBOID == item.CCLIENTBOID).ToList();
                    if (lstRecord != null && lstRecord.Count > 0)
                    {
                        String fileName = string.Format(@"{0}\{1}H.{2}", lcFilePath, item.CCLIENTBOID, ("PDF").ToLowerInvariant());
                        fileName = fileName.Replace(@"\\", @"\");

                        lstFiles.Add(string.Format(@"{0}H.{1}", item.CCLIENTBOID, ("PDF").ToLowerInvariant()));

                        PdfExportOptions pdfOptions = this.ExportOptions.Pdf;
                        string FilePath = string.Format(@"{0}\{1}H.{2}", mfilepath, item.CCLIENTBOID, "PDF".ToLowerInvariant());

                        string pdfpassword = string.Empty;
                        if (Convert.ToInt32(this.Parameters["ReportPDFPassword"].Value) != 0)
                        {
                            if (Convert.ToInt32(this.Parameters["ReportPDFPassword"].Value) == 1)
                                pdfpassword = item.CCLIENTBOID;
                            else if (Convert.ToInt32(this.Parameters["ReportPDFPassword"].Value) == 2)
                                pdfOptions = null;
                            else if (Convert.ToInt32(this.Parameters["ReportPDFPassword"].Value) == 3)
                                pdfpassword = item.CITPANNUMBERORIGINAL;

                            if (pdfOptions != null)
                                pdfOptions.PasswordSecurityOptions.OpenPassword = pdfpassword;
                        }
                        DevExpress.XtraReports.UI.XtraReport sReport = this;
                        CreateDigitalSignature(sReport, fileName, "PDF", pdfOptions, lstRecord);

                        string content = @"""{0}""~""{1}""~""{2}""~";
                        content = string.Format(content, Convert.ToString(item.NFIRMNUMBER).Trim(), item.CFINANCIALYEAR, item.CCLIENTBOID);
                        content = string.Format(@"{0}""{1}""~""CL-Holding""~""{2}""~"" ""~"" ""~ ~", content, item.CCLIENTNAME.Trim(), DateTime.Now.ToString("dd/MM/yyyy"));
                        string attachmentFormat = @"{0}""{1}""~""{2}""~"" ""~""{3}""~";
                        content = string.Format(attachmentFormat, content, FilePath, string.Empty, item.CEMAILADDRESSCC.Trim());
                        string addressFormat = @"{0}""{1}""~""{2}""~1~""{3}""~""{4}""";
                        content = string.Format(addressFormat, content, item.CEMAILADDRESSBCC.Trim(), item.CEMAILADDRESSORIGINAL.Trim()
                            , item.CITPANNUMBERORIGINAL, item.CBRANCHCODE);
                        WriteFileForDigital(content, DigitalfileName, lcFilePath + @"\");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }


        public static void CreateDigitalSignature(DevExpress.XtraReports.UI.XtraReport report, string FileName, string Reportoutput, PdfExportOptions vPdfExportOptions, Object vDataSource)
        {
            report.DataSource = null;
            report.DataSource = vDataSource;
            switch (Reportoutput)
            {
                case "PDF":
                    if (vPdfExportOptions != null)
                        report.ExportToPdf(FileName, vPdfExportOptions);
                    else
                        report.ExportToPdf(FileName);
                    break;
                case "HTML":
                    HtmlExportOptions vHtmlExportOptions = new HtmlExportOptions();
                    vHtmlExportOptions.EmbedImagesInHTML = true; // set it false for images as different image files; make sure to set the html as utf-8
                    report.ExportToHtml(FileName, vHtmlExportOptions);
                    break;
            }
            report.Pages.Clear();
        }


        public static bool WriteFileForDigital(string content, string filename, string FilePath, string baseDirectory = null)
        {
            // Get the directory of the file to write to: it can either be a specific file path or just the name of the file 
            // (which requires a base directory).

            string filepath = FilePath;
            bool resp = false;
            try
            {


                // Get the directory of the file to write to: it can either be a specific file path or just the name of the file 
                // (which requires a base directory).
                filepath = getLogFileName(FilePath, filename);

                StreamWriter sw = new StreamWriter(filepath, true);
                sw.WriteLine(content);
                sw.Flush();
                sw.Close();
                resp = true;
            }
            catch (System.Exception ex)
            {
                resp = false;
            }

            return resp;
        }

        public static string getLogFileName(string DirectoryPath, string filename)
        {
            try
            {
                string[] file = filename.Split('.');
                string File = string.Empty;
                if (file.Length == 2)
                    if (file[1].Substring(0, 2).ToUpper() == "LD")
                        File = string.Format("{0}{1}", DirectoryPath, filename);
                    else
                        File = string.Format("{0}{1}.txt", DirectoryPath, filename);
                else
                    File = string.Format("{0}{1}.txt", DirectoryPath, filename);

                if (!System.IO.File.Exists(File))
                {
                    FileStream fs = new FileStream(File, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
                    fs.Close();
                }
                return File;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void xrTableCell1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            xrTableCell1.Visible = true;
            if (Convert.ToString(xrTableCell1.Text) == "XXXXXXXXXXXX")
                xrTableCell1.Visible = false;
        }

        private void GroupHeader2_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (Convert.ToBoolean(pbPageEject.Value))
                GroupHeader2.PageBreak = PageBreak.BeforeBand;
            else
                GroupHeader2.PageBreak = PageBreak.None;
        }

        /// <summary>
        /// The event handler for paint of the column cell.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xrTableCell42_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (Convert.ToInt32(this.Parameters["pnLedgerAmt"].Value) == 1)
            {
                if (!string.IsNullOrWhiteSpace(xrLedgerBal.Text))
                {
                    xrTableCell42.Text = string.Format(@"It has been observed from our records that an amount of Rs. {0} is payable by you towards the depository"
                             , xrLedgerBal.Text);
                    xrTableCell41.Text = @"services provided by us. You are requested to settle the said amount within 30 days.";
                    xrTableCell42.Visible = true;
                    xrTableCell41.Visible = true;
                }
                else
                {
                    xrTableCell42.Text = null;
                    xrTableCell41.Text = null;
                    xrTableCell42.Visible = false;
                    xrTableCell41.Visible = false;
                }
            }
        }


        private void NewHoldingClient_AfterPrint(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The event handler for paint of the control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xrBOIDCell_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            ((DevExpress.XtraReports.UI.XRLabel)sender).Tag = GetCurrentColumnValue("CCLIENTBOID");
        }

        private void xrBOIDCell_PrintOnPage(object sender, DevExpress.XtraReports.UI.PrintOnPageEventArgs e)
        {
            String lsBOID = Convert.ToString(((DevExpress.XtraReports.UI.XRLabel)sender).Tag);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
