/*
 * Builds and outputs a DevExpress client holding report whose rows are ReportHoldingSC records,
 * driven by values in the report's Parameters collection. CreateDocument reads those parameters to
 * adjust the letterhead, run date, ledger balance, branch and family fields. It then calls Sort to
 * set the rate columns and the client grouping before any page is generated. The pReportOutput
 * parameter picks the output: an XLS or PDF file under FilePath, one PDF per client, a digital
 * file, pages built at once for email, or a normal preview build. The first data source seen is
 * kept in a field, so later calls can still split the full list after DataSource has been replaced
 * by one client's rows.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using System.IO;
using System.Collections.Generic;
using Model.Reports;
using BelmeRa.DAL;
using System.Net.Configuration;
using System.Net.Mail;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using Model.Authentication;
using System.IO.Compression;
using System.Linq;
using System.Reflection.Emit;
using System.Security.Policy;

namespace BelmeRa.DAL
{
    public partial class RptMobileClientHolding : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRPictureBox lblnLogo;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeaderClientBandMain;
        private DevExpress.XtraReports.UI.XRTable xrTable5;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow17;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell33;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell38;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell31;
        /// <summary>
        /// CreateDocument hooks this cell's BeforePrint and PrintOnPage events on every build.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell xrBOIDCell;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell24;
        private DevExpress.XtraReports.UI.XRPageInfo xrPagerundate;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo2;
        private DevExpress.XtraReports.UI.XRLabel xrlblRundate;
        private DevExpress.XtraReports.UI.XRLabel xrLabel19;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooterHoldingDesc;
        private DevExpress.XtraReports.UI.XRTable xrTable10;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow20;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell42;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow19;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell41;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow13;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTableCell lblMrkdate;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell28;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow14;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell35;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow15;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell27;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow16;
        private DevExpress.XtraReports.UI.XRTableCell xrHoldReportnote1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow18;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell40;
        /// <summary>
        /// CreateDocument binds this cell to nBal only when pnLedgerAmt is 1 and no Text binding
        /// exists yet.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTableCell xrLedgerBal;
        private DevExpress.XtraReports.UI.XRTable xrTable9;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow21;
        private DevExpress.XtraReports.UI.XRTableCell lblcHoldingGrAllHead;
        private DevExpress.XtraReports.UI.XRTableCell nHoldingGrAllQtyTotal;
        private XRTableCell xrTableCell25;
        private XRTableCell nHoldingGrAllVALTotal;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader2;
        private DevExpress.XtraReports.UI.XRTable xrTable30;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow23;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell43;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell39;
        private XRTableRow xrTableRow104;
        private XRTableCell xrTableCell272;
        private XRLabel xrLabel8;
        private XRLine xrLine7;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader3;
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell14;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell15;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell37;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell52;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow9;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell20;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell21;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell45;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell53;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow10;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell22;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell23;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell46;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell54;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell18;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell19;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell47;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell55;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow22;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell36;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell44;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell32;
        private DevExpress.XtraReports.UI.XRTableCell xrCustomerCategory;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell34;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell26;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell49;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell57;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow12;
        private DevExpress.XtraReports.UI.XRTableCell lblBranch;
        private DevExpress.XtraReports.UI.XRTableCell TxtBranch;
        private DevExpress.XtraReports.UI.XRTableCell lblFamily;
        private DevExpress.XtraReports.UI.XRTableCell TxtFamily;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader4;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell10;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell12;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell13;
        private XRTableCell xrTableCell30;
        private XRTableCell xrTableCell29;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        private DevExpress.XtraReports.UI.XRTable xrTable6;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell lblcHoldingGrHead;
        private DevExpress.XtraReports.UI.XRTableCell nHoldingGrQtyTotal;
        private XRTableCell xrTableCell11;
        private XRTableCell TxtGrpVal;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.XRTable xrTable7;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow11;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell16;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell17;
        private DevExpress.XtraReports.UI.FormattingRule formattingRule1;
        private DevExpress.XtraReports.UI.XRControlStyle ReportHeaderStyle;
        private DevExpress.XtraReports.UI.XRControlStyle PageHeaderLable;
        private DevExpress.XtraReports.UI.XRControlStyle PageHeaderData;
        private DevExpress.XtraReports.UI.XRControlStyle GroupHeaderLableStyle;
        private DevExpress.XtraReports.UI.XRControlStyle GroupHeaderDataStyle;
        private DevExpress.XtraReports.UI.XRControlStyle DetailHeaderFooterStyle;
        private DevExpress.XtraReports.UI.XRControlStyle DetailHeader2;
        private DevExpress.XtraReports.UI.XRControlStyle ReportFooterStyle;
        private DevExpress.XtraReports.UI.XRControlStyle evenStyle;
        private DevExpress.XtraReports.UI.XRControlStyle oddStyle;
        private DevExpress.XtraReports.UI.CalculatedField calcField;
        private DevExpress.XtraReports.Parameters.Parameter pdHoldingDate;
        private DevExpress.XtraReports.Parameters.Parameter pdMarketDate;
        private DevExpress.XtraReports.Parameters.Parameter pcCompanyName;
        private DevExpress.XtraReports.Parameters.Parameter pcCompanyAddr1;
        private DevExpress.XtraReports.Parameters.Parameter pcCompanyAddr2;
        private DevExpress.XtraReports.Parameters.Parameter pcCompanyAddr3;
        private DevExpress.XtraReports.Parameters.Parameter pcCompanyCitystatepin;
        private DevExpress.XtraReports.Parameters.Parameter pnLedgerAmt;
        private DevExpress.XtraReports.Parameters.Parameter pnClientList;
        private DevExpress.XtraReports.Parameters.Parameter pbPageEject;
        private DevExpress.XtraReports.Parameters.Parameter pnShowrate;
        private DevExpress.XtraReports.Parameters.Parameter pcTelFax;
        private DevExpress.XtraReports.Parameters.Parameter pnSortorder;
        private DevExpress.XtraReports.Parameters.Parameter pcPreprinted;
        private DevExpress.XtraReports.Parameters.Parameter pnPreprintedLine;
        private DevExpress.XtraReports.Parameters.Parameter FileName;
        private DevExpress.XtraReports.Parameters.Parameter NotesFileName;
        private DevExpress.XtraReports.Parameters.Parameter PrintBranchName;
        private DevExpress.XtraReports.Parameters.Parameter PrintFamilyName;
        private DevExpress.XtraReports.Parameters.Parameter pcStRegNo;
        private DevExpress.XtraReports.Parameters.Parameter pcStRegDate;
        private DevExpress.XtraReports.Parameters.Parameter pcCompanytelfaxmail;
        private DevExpress.XtraReports.Parameters.Parameter DualPrinting;
        private DevExpress.XtraReports.Parameters.Parameter ReportPDFPassword;
        private DevExpress.XtraReports.Parameters.Parameter pbRundate;
        private DevExpress.XtraReports.Parameters.Parameter EmailParam;
        private DevExpress.XtraReports.Parameters.Parameter pcHeadLine;
        private DevExpress.XtraReports.Parameters.Parameter pcReportNotes;
        /// <summary>
        /// Expected to hold a HoldingSC; CreateDocument reads it with an as-cast, so any other
        /// value gives null.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter QueryParameters;
        private DevExpress.XtraReports.Parameters.Parameter FilePath;
        private DevExpress.XtraReports.Parameters.Parameter pReportOutput;
        private DevExpress.XtraReports.Parameters.Parameter pISCLIENTWISEPDF;
        private UserSC CurrUserObj { get; set; }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Logo stream from the two-argument constructor; it stays null with the parameterless one,
        /// so no logo image is drawn.
        /// </summary>
        MemoryStream mLogo = null;
        /// <summary>
        /// Path given to the two-argument constructor; CreateDocument builds its output paths from
        /// the FilePath parameter instead.
        /// </summary>
        string mfilepath = string.Empty;

        /// <summary>
        /// Leaves mLogo null and mfilepath empty, so a build on plain paper shows no logo.
        /// </summary>
        public RptMobileClientHolding()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Image.FromStream reads vLogo later in CreateDocument, and GDI+ needs that stream open
        /// while the image is in use, so the caller must keep it open at least until the document
        /// is built.
        /// </summary>
        public RptMobileClientHolding(MemoryStream vLogo, string lcfilepath)
        {
            InitializeComponent();
            mLogo = vLogo;
            mfilepath = lcfilepath;
        }

        /// <summary>
        /// Query criteria, read again from the QueryParameters parameter on each build.
        /// </summary>
        HoldingSC mHoldingSC = null;

        /// <summary>
        /// Working list for the per-client PDF loop, taken from _HoldingListDatasource.
        /// </summary>
        List<ReportHoldingSC> _HoldingList;
        /// <summary>
        /// Full data source captured on the first build only, so later builds still see every
        /// client after the per-client loop has replaced DataSource with one client's rows.
        /// </summary>
        List<ReportHoldingSC> _HoldingListDatasource;
        /// <summary>
        /// Set to this report on each build.
        /// </summary>
        XtraReport mXtraReport = null;

        /// <summary>
        /// Prepares the layout from parameters, sets grouping through Sort, then routes by
        /// pReportOutput. Only the Email and Preview values reach base.CreateDocument; the XLS, PDF
        /// and Digital values build pages through the export calls or CreateDigitalFile instead.
        /// </summary>
        public override void CreateDocument(bool buildPagesInBackground)
        {
            try
            {    
               
                // An as-cast, so a missing or wrongly typed value leaves mHoldingSC null instead
                // of throwing.
                mHoldingSC = Parameters["QueryParameters"].Value as HoldingSC;
                mXtraReport = this;

                // Captured only once because the per-client PDF branch overwrites DataSource;
                // rereading it later would return just the last client's rows.
                if (_HoldingListDatasource == null)
                    _HoldingListDatasource = DataSource as List<ReportHoldingSC>;
                
                // Cleared first so a preprinted build, or a build with no logo stream, does not
                // show an image from an earlier run.
                lblnLogo.Image = null;
                // Handlers are attached before any export or base build, so they run during page
                // generation.
                this.AfterPrint += new EventHandler(NewHoldingClient_AfterPrint);
                xrBOIDCell.BeforePrint += new PrintEventHandler(xrBOIDCell_BeforePrint);
                xrBOIDCell.PrintOnPage += new DevExpress.XtraReports.UI.PrintOnPageEventHandler(xrBOIDCell_PrintOnPage);

                // Only the exact string N means plain paper. Any other value, including a null
                // that Convert.ToString turns into an empty string, takes the preprinted path.
                if (Convert.ToString(Parameters["pcPreprinted"].Value) == "N")
                {
                    if (mLogo != null)
                        lblnLogo.Image = Image.FromStream(mLogo);
                }
                else
                {
                    // Blanks every company header parameter so nothing prints over the preprinted
                    // letterhead.
                    pcCompanyAddr1.Value = string.Empty;
                    pcCompanyAddr2.Value = string.Empty;
                    pcCompanyAddr3.Value = string.Empty;
                    pcCompanyCitystatepin.Value = string.Empty;
                    pcCompanyName.Value = string.Empty;
                    pcStRegDate.Value = string.Empty;
                    pcStRegNo.Value = string.Empty;
                    pcCompanytelfaxmail.Value = string.Empty;
                    pcTelFax.Value = string.Empty;
                    xrLine2.Visible = false;
                    lblnLogo.ImageUrl = null;
                    // Convert.ToInt32 turns a null into 0. For example, a value of 120 sets the
                    // top margin to 120 report units, while 0 or less keeps the designed height.
                    if (Convert.ToInt32(Parameters["pnPreprintedLine"].Value) > 0)
                        TopMargin.HeightF = Convert.ToInt32(Parameters["pnPreprintedLine"].Value);
                }

                // Convert.ToBoolean turns a null into false, so a missing pbRundate hides the run
                // date and the second page-info field.
                if (!Convert.ToBoolean(Parameters["pbRundate"].Value))
                {
                    xrlblRundate.Text = string.Empty;
                    xrPagerundate.Visible = false;
                    xrLabel3.Text = string.Empty;
                    xrPageInfo2.Visible = false;
                }

                // The null check stops a second Text binding from being added when CreateDocument
                // runs again on the same report.
                if (Convert.ToInt32(Parameters["pnLedgerAmt"].Value) == 1 && this.xrLedgerBal.DataBindings["Text"] == null)
                {
                    // The #.00 format always gives two decimals but no leading zero: 1234.5 prints
                    // as 1234.50, 0.5 as .50 and 0 as .00.
                    this.xrLedgerBal.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { 
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "nBal", "{0:#.00}")});
                }

                // Value must not be null here, because ToString is called on it directly; only N
                // hides the cells.
                if(Parameters["PrintBranchName"].Value.ToString()=="N")
                {
                    lblBranch.Visible=false;
                    TxtBranch.Visible=false;
                }
               
                if(Parameters["PrintFamilyName"].Value.ToString()=="N")
                {
                    lblFamily.Visible=false;
                    TxtFamily.Visible=false;
                }

                // Grouping and column visibility must be set before any export below, because each
                // export builds pages with the current layout.
                Sort(Convert.ToInt32(Parameters["pnSortorder"].Value));
                
                // For example, FilePath Out and FileName Hold give Out\Hold.xls. No later branch
                // matches XLS, so base.CreateDocument is not called for it.
                if (Parameters["pReportOutput"].Value.ToString() == "XLS")
                {
                    string vXls = string.Format("{0}\\{1}.xls", FilePath.Value, FileName.Value);
                    this.ExportToXls(vXls);
                }
                
                // PDF and the Digital and Email values form one else-if chain; Preview is tested
                // separately below.
                if (Parameters["pReportOutput"].Value.ToString() == "PDF")
                {
                    // A null pISCLIENTWISEPDF converts to false, so one combined PDF is written.
                    if (!Convert.ToBoolean(Parameters["pISCLIENTWISEPDF"].Value))
                    {
                        string vPdfFile = string.Format("{0}\\{1}.pdf", FilePath.Value, FileName.Value);
                        this.ExportToPdf(vPdfFile);
                    }
                    else 
                    {
                        // The per-client split reads the first DataSource kept above. It must be a
                        // List<ReportHoldingSC>, or the cast yields null and the OrderBy below
                        // throws.
                        _HoldingList = _HoldingListDatasource;
                        // The same FilePath value is used for every per-client file and passed on
                        // as the folder for WriteFileForDigital.
                        string lcFilepath = Convert.ToString(Parameters["FilePath"].Value);
                        string lcReportName = Convert.ToString(FileName.Value);

                        // Yields one row per BOID, ordered by the lowest INDEX of each client.
                        // Rows with BOID and INDEX pairs A/3, B/1 and A/2 sort to B/1, A/2, A/3,
                        // which gives B first and then A.
                        List<ReportHoldingSC> vBoidList = _HoldingList.OrderBy(p => p.INDEX)
                                                    .GroupBy(p => p.CCLIENTBOID).Select(t => t.First()).ToList();

                        // Each pass rebinds, exports and clears, so one report object writes every
                        // client's PDF in turn.
                        foreach (var item in vBoidList)
                        {
                            // Where keeps the original list order, not INDEX order. Client A above
                            // gets its rows as A/3 then A/2.
                            List<ReportHoldingSC> vTask = _HoldingList.Where(p => p.CCLIENTBOID == item.CCLIENTBOID).ToList();
                            if (vTask != null && vTask.Count > 0)
                            {
                                // DataSource is left as the last client's rows after the loop,
                                // which is why the full list is read from _HoldingListDatasource.
                                this.DataSource = vTask;
                                // The file is named from the BOID plus H, for example X1 gives
                                // FilePath\X1H.pdf. Clients with the same BOID share one file.
                                string vPDFPath = string.Format("{0}\\{1}H.pdf", lcFilepath, item.CCLIENTBOID);
                                this.ExportToPdf(vPDFPath);

                                // Passes the new PDF path, the report name, the folder with a
                                // trailing backslash, and null as the last argument.
                                WriteFileForDigital(vPDFPath, lcReportName, lcFilepath + "\\", null);
                                // Pages from this client's export are dropped before the next
                                // client is rebound.
                                this.Pages.Clear();
                            }
                        }
                    }
                    
                }
                else if (Parameters["pReportOutput"].Value.ToString() == "Digital")
                {
                    // Pages and output for this value come only from CreateDigitalFile.
                    CreateDigitalFile();
                }
                else if (Parameters["pReportOutput"].Value.ToString() == "Email")
                {
                    // Passing false builds every page before the call returns, so the pages exist
                    // as soon as CreateDocument ends.
                    base.CreateDocument(false);
                }
                // Separate from the chain above. Only the exact value Preview builds pages, using
                // the caller's background flag.
                if (Parameters["pReportOutput"].Value.ToString() == "Preview")
                {
                    base.CreateDocument(buildPagesInBackground);
                }
            }
            catch (global::Model.CustomException ex)
            {
                // Only CustomException is rewrapped; any other exception leaves the method
                // unchanged.
                throw new Model.CustomException(ex);
            }
        }
        

        /// <summary>
        /// Sets rate and value column visibility from pnShowrate, then replaces GroupHeader2's
        /// group fields by sort code. It must run before pages are built, because grouping fixes
        /// the order of client blocks.
        /// </summary>
        private void Sort(int vSortOrder)
        {
            // All rate and value cells are made visible first, so a hidden state from an earlier
            // call with pnShowrate 0 does not carry over.
            xrTableCell30.Visible=true;
            xrTableCell29.Visible=true;
            xrTableCell8.Visible=true;
            xrTableCell3.Visible=true;
            nHoldingGrAllVALTotal.Visible=true;
            xrTableCell25.Visible=true;
            // A pnShowrate of 0 hides the rate and value cells and their totals. Any other value
            // keeps them shown.
            if (Convert.ToInt32(Parameters["pnShowrate"].Value) == 0)
            {
                xrTableCell30.Text=" ";
                xrTableCell29.Text=" ";
                xrTableCell30.Visible=false;
                xrTableCell29.Visible=false;
                xrTableCell8.Visible=false;
                xrTableCell3.Visible=false;
                nHoldingGrAllVALTotal.Visible=false;
                xrTableCell25.Visible=false;
                // The quantity cells and both quantity totals are set to 750 to fill the space
                // left by the hidden columns.
                xrTableCell13.WidthF = 750;
                xrTableCell7.WidthF = 750;
                nHoldingGrQtyTotal.WidthF = 750;
                nHoldingGrAllQtyTotal.WidthF = 750;
            }

            // Each case clears the fields first and always ends with CCLIENTBOID, so each group is
            // one client. Codes 1 to 7 work like flags: 1 adds name, 2 adds branch, 4 adds
            // pincode, in the order pincode, branch, name. For example, 5 is 4 plus 1 and groups
            // by pincode, name, then BOID.
            switch (vSortOrder)
            {
                // Code 0 groups by BOID alone.
                case 0:
                    this.GroupHeader2.GroupFields.Clear();
                    GroupField vMainBOIDsort0 = new GroupField("CCLIENTBOID");
                    this.GroupHeader2.GroupFields.Add(vMainBOIDsort0);
                    break;
                case 1:
                    this.GroupHeader2.GroupFields.Clear();
                    GroupField vMainNMEsort1 = new GroupField("CCLIENTNAME");
                    this.GroupHeader2.GroupFields.Add(vMainNMEsort1);
                    GroupField vMainBOIDsort1 = new GroupField("CCLIENTBOID");
                    this.GroupHeader2.GroupFields.Add(vMainBOIDsort1);
                    break;
                case 2:
                    this.GroupHeader2.GroupFields.Clear();
                    GroupField vMainBRNsort2 = new GroupField("CBRANCHNAME");
                    this.GroupHeader2.GroupFields.Add(vMainBRNsort2);
                    GroupField vMainBOIDsort2 = new GroupField("CCLIENTBOID");
                    this.GroupHeader2.GroupFields.Add(vMainBOIDsort2);
                    break;
                case 3:
                    this.GroupHeader2.GroupFields.Clear();
                    GroupField vMainBRNsort3 = new GroupField("CBRANCHNAME");
                    this.GroupHeader2.GroupFields.Add(vMainBRNsort3);
                    GroupField vMainNMEsort3 = new GroupField("CCLIENTNAME");
                    this.GroupHeader2.GroupFields.Add(vMainNMEsort3);
                    GroupField vMainBOIDsort3 = new GroupField("CCLIENTBOID");
                    this.GroupHeader2.GroupFields.Add(vMainBOIDsort3);
                    break;
                case 4:
                    this.GroupHeader2.GroupFields.Clear();
                    GroupField vMainPINsort4= new GroupField("CCLIENTPINCODE");
                    this.GroupHeader2.GroupFields.Add(vMainPINsort4);
                    GroupField vMainBOIDsort4 = new GroupField("CCLIENTBOID");
                    this.GroupHeader2.GroupFields.Add(vMainBOIDsort4);
                    break;
                case 5:
                    this.GroupHeader2.GroupFields.Clear();
                    GroupField vMainPINsort5 = new GroupField("CCLIENTPINCODE");
                    this.GroupHeader2.GroupFields.Add(vMainPINsort5);
                    GroupField vMainNMEsort5 = new GroupField("CCLIENTNAME");
                    this.GroupHeader2.GroupFields.Add(vMainNMEsort5);
                    GroupField vMainBOIDsort5 = new GroupField("CCLIENTBOID");
                    this.GroupHeader2.GroupFields.Add(vMainBOIDsort5);
                    break;
                case 6:
                    this.GroupHeader2.GroupFields.Clear();
                    GroupField vMainPINsort6 = new GroupField("CCLIENTPINCODE");
                    this.GroupHeader2.GroupFields.Add(vMainPINsort6);
                    GroupField vMainBRNsort6 = new GroupField("CBRANCHNAME");
                    this.GroupHeader2.GroupFields.Add(vMainBRNsort6);
                    GroupField vMainBOIDsort6 = new GroupField("CCLIENTBOID");
                    this.GroupHeader2.GroupFields.Add(vMainBOIDsort6);
                    break;
                case 7:
                    this.GroupHeader2.GroupFields.Clear();
                    GroupField vMainPINsort7 = new GroupField("CCLIENTPINCODE");
                    this.GroupHeader2.GroupFields.Add(vMainPINsort7);
                    GroupField vMainBRNsort7 = new GroupField("CBRANCHNAME");
                    this.GroupHeader2.GroupFields.Add(vMainBRNsort7);
                    GroupField vMainNMEsort7 = new GroupField("CCLIENTNAME");
                    this.GroupHeader2.GroupFields.Add(vMainNMEsort7);
                    GroupField vMainBOIDsort7 = new GroupField("CCLIENTBOID");
                    this.GroupHeader2.GroupFields.Add(vMainBOIDsort7);
                    break;
                // Any code outside 0 to 7, such as a negative number or 8, falls back to grouping
                // by BOID alone, the same as code 0.
                default:
                    this.GroupHeader2.GroupFields.Clear();
                    GroupField vMainBOIDsort8 = new GroupField("CCLIENTBOID");
                    this.GroupHeader2.GroupFields.Add(vMainBOIDsort8);
                    break;
            }
        }
    }
}
