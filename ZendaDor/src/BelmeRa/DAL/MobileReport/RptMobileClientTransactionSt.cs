/*
 * A DevExpress report that prints a transaction statement for each client, grouped by client BO
 * id. CreateDocument sets up the layout from the report parameters: the logo or a blank margin for
 * preprinted paper, run date and time, the balance format, the ledger-balance note and the branch
 * and family rows. It then picks an output from pReportOutput and REPORTOUTPUTTYPE: an XLS or PDF
 * export, one PDF per client, mail-to-client files with a delimited index file, or a normal
 * document build for viewing. For per-client output it swaps DataSource to one client's rows at a
 * time and then puts the full list back. Any exception stops the run quietly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;
using Model;
using Model.Reports;
using System.IO;
namespace BelmeRa.DAL.MobileReport
{
    public partial class RptMobileClientTransactionSt : DevExpress.XtraReports.UI.XtraReport
    {

        private Model.Authentication.UserSC CurrUserObj { get; set; }

        private String PhysicalApplicationPath;
        /// <summary>
        /// The full row list read from DataSource, kept so the per-client loops can filter it and
        /// later restore it.
        /// </summary>
        private List<Model.Reports.ReportTranSC> _TransactionList;
        long lnscriptcont;
        double lnscriptbalance;
        #region Private variables
        DevExpress.XtraReports.UI.XtraReport mXtraReport = null;
        TransactionSC mTransactionSC = null;
        double lntotdr = 0;
        double lntotcr = 0;
        #endregion
        #region Protected variables

        /// <summary>
        /// Logo stream from the constructor, read again whenever a non-preprinted document is
        /// built.
        /// </summary>
        MemoryStream mLogo = null;
        #endregion

        /// <summary>
        /// Folder written into each client's line of the index file, which can differ from the
        /// FilePath parameter where the PDFs are actually saved.
        /// </summary>
        string mfilepath = string.Empty;
        public RptMobileClientTransactionSt()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Shows the logo at once when a stream is given; a null stream leaves the picture box
        /// empty.
        /// </summary>
        public RptMobileClientTransactionSt(System.IO.MemoryStream vLogo, string lcfilepath)
        {
            InitializeComponent();
            this.mLogo = vLogo;
            if (this.mLogo != null)
                this.lblnLogo.Image = System.Drawing.Image.FromStream(this.mLogo);
            mfilepath = lcfilepath;
        }

        #region Events
        public override void CreateDocument(bool buildPagesInBackground)
        {
            try
            {

                #region Validations
                // QueryParameters must hold a TransactionSC, because REPORTOUTPUTTYPE is read from
                // it further down.
                mTransactionSC = Parameters["QueryParameters"].Value as TransactionSC;
                mXtraReport = this;
                // The logo is cleared first and reloaded only for plain paper ("N"); any other
                // pcPreprinted value leaves it blank.
                this.lblnLogo.Image = null;
                if (System.Convert.ToString(Parameters["pcPreprinted"].Value) == "N")
                {
                    if (this.mLogo != null)
                        this.lblnLogo.Image = System.Drawing.Image.FromStream(this.mLogo);
                }
                else
                {
                    // On preprinted stationery the company header is already on the paper, so
                    // every company parameter bound in the header is blanked.
                    pcCompanyAddr1.Value = string.Empty;
                    pcCompanyAddr2.Value = string.Empty;
                    pcCompanyAddr3.Value = string.Empty;
                    pcCompanyCitystatepin.Value = string.Empty;
                    pcCompanyName.Value = string.Empty;
                    pcStRegDate.Value = string.Empty;
                    pcStRegNo.Value = string.Empty;
                    pcCompanytelfaxmail.Value = string.Empty;
                    xrLine2.Visible = false;
                    lblnLogo.ImageUrl = null;
                    // A positive value becomes the top margin band height; for example 120 leaves
                    // 120 units of blank space above the content for the printed heading.
                    if (System.Convert.ToInt32(Parameters["pnPreprintedLine"].Value) > 0)
                        this.TopMargin.HeightF = System.Convert.ToInt32(Parameters["pnPreprintedLine"].Value);
                }

                // When run dates are off, both the labels and the page-info values for run date
                // and run time are hidden.
                if (!Convert.ToBoolean(Parameters["pbRundate"].Value))
                {
                    xrlblRundate.Text = string.Empty;
                    xrPagerundate.Visible = false;
                    xrLabel3.Text = string.Empty;
                    xrPageInfo2.Visible = false;
                }
                // In the three-part format the sections are positive, negative and zero, so with
                // "N" a zero balance prints as a blank: 12.5 gives "12.500", -3 gives "-3.000" and
                // 0 gives " ". Otherwise 0 prints as "0.00".
                if (System.Convert.ToString(Parameters["pcTranZeroPrint"].Value) == "N")
                {
                    this.xrTableCell8.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[1]
                    {
				new DevExpress.XtraReports.UI.XRBinding("Text", null, "NBALQTY", "{0:0.000;-0.000; }")
                    });
                    this.xrTableCell28.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[1]
                    {
				new DevExpress.XtraReports.UI.XRBinding("Text", null, "NBALQTY", "{0:0.000;-0.000; }")
                    });
                }
                else
                {
                    this.xrTableCell8.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[1]
                    {
				new DevExpress.XtraReports.UI.XRBinding("Text", null, "NBALQTY", "{0:0.000;-0.000;0.00}")
                    });
                    this.xrTableCell28.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[1]
                    {
				new DevExpress.XtraReports.UI.XRBinding("Text", null, "NBALQTY", "{0:0.000;-0.000;0.00}")
                    });
                }
                // The null check stops a second Text binding on a repeated build. The "#.00"
                // format turns 1234.5 into "1234.50" and 0.5 into ".50".
                if (System.Convert.ToInt32(Parameters["pnLedgerBal"].Value) == 1 && this.nLedgerAmt.DataBindings["Text"] == null)
                {
                    this.nLedgerAmt.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[1]
                    {
				new DevExpress.XtraReports.UI.XRBinding("Text", null, "nbal", "{0:#.00}")
                    });
                }
                if (Parameters["PrintBranchName"].Value.ToString() == "N")
                {
                    lblBranch.Visible = false;
                    TxtBranch.Visible = false;
                }
                else
                {
                    lblBranch.Visible = true;
                    TxtBranch.Visible = true;
                }
                if (Parameters["PrintFamilyName"].Value.ToString() == "N")
                {
                    lblFamily.Visible = false;
                    TxtFamily.Visible = false;
                }
                else
                {
                    lblFamily.Visible = true;
                    TxtFamily.Visible = true;
                }

                // When both rows are switched off, null text with Suppress lets the empty row take
                // up no space.
                if (Parameters["PrintBranchName"].Value.ToString() == "N" && Parameters["PrintFamilyName"].Value.ToString() == "N")
                {
                    lblBranch.Text = null;
                    TxtBranch.Text = null;
                    lblBranch.ProcessNullValues = ValueSuppressType.Suppress;
                    TxtBranch.ProcessNullValues = ValueSuppressType.Suppress;

                    lblFamily.Text = null;
                    TxtFamily.Text = null;
                    lblFamily.ProcessNullValues = ValueSuppressType.Suppress;
                    TxtFamily.ProcessNullValues = ValueSuppressType.Suppress;

                }

                #endregion

                if (Parameters["pReportOutput"].Value.ToString() == "XLS")
                {
                    string filename = string.Format(@"{0}\{1}.xls", FilePath.Value, FileName.Value);
                    this.ExportToXls(filename);
                }
                // PDF is handled here. Any other output goes on to the mail-to-client or
                // PDF_Password checks, and the View check below runs whatever was chosen.
                if (Parameters["pReportOutput"].Value.ToString() == "PDF")
                {
                    // Without client-wise PDFs the whole report goes into one file named from
                    // FilePath and FileName.
                    if (!Convert.ToBoolean(Parameters["pISCLIENTWISEPDF"].Value))
                    {
                        string filename = string.Format(@"{0}\{1}.pdf", FilePath.Value, FileName.Value);
                        this.ExportToPdf(filename);
                    }
                    else
                    {
                        _TransactionList = this.DataSource as List<Model.Reports.ReportTranSC>;
                        String filepath = System.Convert.ToString(Parameters["FilePath"].Value);
                        string filename = System.Convert.ToString(FileName.Value);
                        // Ordering by INDEX and taking the first row of each BO-id group gives one
                        // row per client, in the order of that client's first row.
                        var result = _TransactionList.OrderBy(p => p.INDEX).
                                GroupBy(p => p.CCLIENTBOID).
                                Select(t => t.First()).
                                ToList();
                        foreach (var item in result)
                        {
                            var tlist = _TransactionList.Where(p => p.CCLIENTBOID == item.CCLIENTBOID).ToList();

                            if (tlist != null)
                            {
                                if (tlist.Count > 0)
                                {
                                    // DataMember and DataSource are cleared before the assignment,
                                    // so the export binds only this client's rows.
                                    DataMember = null;
                                    DataSource = null;
                                    DataSource = tlist;
                                    string docpath = string.Format(@"{0}\{1}H.pdf", filepath, item.CCLIENTBOID);
                                    this.ExportToPdf(docpath);
                                    // Clears the pages built for this client so the next export
                                    // starts empty.
                                    this.Pages.Clear();
                                }
                            }
                        }
                        // Puts back the full list that was replaced inside the loop.
                        DataSource = _TransactionList;
                    }
                }
                else
                    if (this.mTransactionSC.REPORTOUTPUTTYPE == ReportOutputType.Mail_to_Client)
                        CreateDigitalFile();
                    else
                        if (this.mTransactionSC.REPORTOUTPUTTYPE == ReportOutputType.PDF_Password)
                        {
                            base.CreateDocument(false);
                        }
                // Only View builds the on-screen document, using the caller's background-build
                // flag.
                if (mTransactionSC.REPORTOUTPUTTYPE == ReportOutputType.View)
                {
                    base.CreateDocument(buildPagesInBackground);
                }
            }
            catch (CustomException)
            {
            }
            catch (Exception)
            {
            }

        }
        #endregion

        /// <summary>
        /// Exports one PDF per client and adds a line for each to a single index text file. Errors
        /// are thrown again as a plain Exception carrying only the message, which CreateDocument
        /// then catches.
        /// </summary>
        private void CreateDigitalFile()
        {
            try
            {
                _TransactionList = this.DataSource as List<Model.Reports.ReportTranSC>;
                List<string> lstfilename = new List<string>();
                String filepath = System.Convert.ToString(Parameters["FilePath"].Value);
                var result = _TransactionList.OrderBy(p => p.INDEX).
                                GroupBy(p => p.CCLIENTBOID).
                                Select(t => t.First()).
                                ToList();
                // hh is the 12-hour clock, so a run at 14:05:09.37 gives a time part of "020509"
                // followed by "37".
                string filename = string.Format("DG{0:ddMMyy_hhmmssff}", DateTime.Now);
                lstfilename.Add(filename + ".txt");
                foreach (var item in result)
                {
                    var tlist = _TransactionList.Where(p => p.CCLIENTBOID == item.CCLIENTBOID).ToList();

                    if (tlist != null)
                    {
                        if (tlist.Count > 0)
                        {
                            // The extension is always lower-case "pdf". Collapsing doubled
                            // backslashes covers a FilePath that already ends with one.
                            string lfilename = string.Format(@"{0}\{1}H.{2}", filepath, item.CCLIENTBOID, "PDF".ToLowerInvariant());
                            lfilename = lfilename.Replace(@"\\", @"\");
                            lstfilename.Add(string.Format(@"{0}H.{1}", item.CCLIENTBOID, "PDF".ToLowerInvariant()));
                            string dfilename = string.Format(@"{0}\{1}H.{2}", mfilepath, item.CCLIENTBOID, "PDF".ToLowerInvariant());



                            // The password is written into the report's own PDF export options.
                            // Value 2 sends null instead, so the plain ExportToPdf overload is
                            // used.
                            global::DevExpress.XtraPrinting.PdfExportOptions PdfExportOptions = this.ExportOptions.Pdf;

                            string LsPassword = string.Empty;

                            if (System.Convert.ToInt32(Parameters["ReportPDFPassword"].Value) != 0)
                            {
                                if (System.Convert.ToInt32(Parameters["ReportPDFPassword"].Value) == 1)
                                    LsPassword = item.CCLIENTBOID;
                                else
                                    if (System.Convert.ToInt32(Parameters["ReportPDFPassword"].Value) == 2)
                                    PdfExportOptions = null;
                                else
                                        if (System.Convert.ToInt32(Parameters["ReportPDFPassword"].Value) == 3)
                                    LsPassword = item.CITPANNUMBERORIGINAL;

                                // An empty BO id or PAN gives this client's PDF no password.
                                if (PdfExportOptions != null)
                                    PdfExportOptions.PasswordSecurityOptions.OpenPassword = LsPassword;
                            }

                            XtraReport report = this;
                            CreateDigitalSignature(report, lfilename, "PDF", PdfExportOptions, this.mTransactionSC);

                            string fileContent = string.Empty;
                            // Builds a tilde-separated record of quoted fields: firm number,
                            // financial year, BO id, client name, a fixed statement tag, today's
                            // date, the recorded PDF path, file name, CC, BCC and original email
                            // addresses, a literal 1, PAN and branch code.
                            fileContent = string.Format("\"{0}\"~\"{1}\"~\"{2}\"~",
                                                               System.Convert.ToString(item.NFIRMNUMBER).Trim(), item.CFINANCIALYEAR, item.CCLIENTBOID);

                            fileContent = string.Format("{0}\"{1}\"~\"CL-TrnStmt\"~\"{2}\"~\" \"~\" \"~ ~", fileContent, (item.CCLIENTNAME).Trim(), DateTime.Now.ToString("dd/MM/yyyy"));

                            fileContent = string.Format("{0}\"{1}\"~\"{2}\"~\" \"~\"{3}\"~", fileContent, dfilename, item.CFILENAME, (item.CEMAILADDRESSCC).Trim());
                            fileContent = string.Format("{0}\"{1}\"~\"{2}\"~1~\"{3}\"~\"{4}\"", fileContent, (item.CEMAILADDRESSBCC).Trim(), (item.CEMAILADDRESSORIGINAL).Trim(), item.CITPANNUMBERORIGINAL, item.CBRANCHCODE);
                            // Every client's record is added as one line to the same DG index file
                            // in FilePath.
                            WriteFileForDigital(fileContent, filename, filepath + "\\");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }
        /// <summary>
        /// Replaces the report's data source with vDataSource, exports to FileName as PDF (with the
        /// given options if any) or as HTML with embedded images, then clears the pages. Any other
        /// format writes nothing.
        /// </summary>
        public static void CreateDigitalSignature(DevExpress.XtraReports.UI.XtraReport report, string FileName, string Reportoutput, global::DevExpress.XtraPrinting.PdfExportOptions vPdfExportOptions, object vDataSource)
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
                    var ExportOptions = new global::DevExpress.XtraPrinting.HtmlExportOptions { EmbedImagesInHTML = true };
                    report.ExportToHtml(FileName, ExportOptions);
                    break;
                default:
                    break;

            }
            report.Pages.Clear();
        }
        /// <summary>
        /// Adds content as one line to the file named by getLogFileName. Any failure is caught and
        /// reported as false rather than thrown.
        /// </summary>
        public static bool WriteFileForDigital(string content, string filename, string FilePath, string baseDirectory = null)
        {
            string filePath = FilePath;
            bool canWriteFile = false;
            try
            {
                filePath = getLogFileName(FilePath, filename);
                System.IO.StreamWriter sw = new StreamWriter(filePath, true);
                sw.WriteLine(content);
                sw.Flush();
                sw.Close();
                canWriteFile = true;
            }
            catch (Exception)
            {
                canWriteFile = false;
            }
            return canWriteFile;
        }

        public static string getLogFileName(string DirectoryPath, string filename)
        {
            try
            {
                string[] words = filename.Split('.');
                string textFileFullPath = string.Empty;
                // The name is kept as given only when it has exactly one dot and an extension that
                // starts with "LD" in any case. All other names, such as the dotless DG names, get
                // ".txt" added.
                if (words.Length == 2 && words[1].Substring(0, 2).ToUpper() == "LD")
                    textFileFullPath = string.Format("{0}{1}", DirectoryPath, filename);
                else
                    textFileFullPath = string.Format("{0}{1}.txt", DirectoryPath, filename);
                // The file is created empty in advance, so the appending writer always finds it.
                if (!File.Exists(textFileFullPath))
                {
                    var fs = new FileStream(textFileFullPath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    fs.Close();
                }
                return textFileFullPath;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region EVENTS
        /// <summary>
        /// The payable notice depends on nLedgerAmt, a hidden cell that gets its nbal binding in
        /// CreateDocument only when pnLedgerBal is 1. With any other value both notice cells keep
        /// their design state.
        /// </summary>
        private void xrTableCell27_BeforePrint(object sender, PrintEventArgs e)
        {
            if (System.Convert.ToInt32(Parameters["pnLedgerBal"].Value) == 1)
            {
                // A blank amount hides both lines. A bound 250 shows "Rs. 250.00" in the first
                // sentence, and the text carries on in the second cell.
                if (!string.IsNullOrWhiteSpace(this.nLedgerAmt.Text))
                {
                    this.xrTableCell27.Text = string.Format("It has been observed from our records that an amount of Rs. {0} is payable by you towards the depository", this.nLedgerAmt.Text);
                    this.xrTableCell42.Text = "services provided by us. You are requested to settle the said amount within 30 days.";
                    this.xrTableCell27.Visible = true;
                    this.xrTableCell42.Visible = true;
                }
                else
                {
                    this.xrTableCell27.Visible = false;
                    this.xrTableCell42.Visible = false;
                }

            }
        }
        #endregion
    }
}
