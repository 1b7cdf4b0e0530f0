/*
 * Builds a DevExpress client bill report from a DataSet. The DataSet is either passed to the
 * constructor or read from an XML file named by the lcFileName parameter. When the report asks for
 * its data source, AttachDataSource turns tables 0 to 2 into account, bill and exchange-master
 * lists. It then fills in client names from the accounts and copies bill number, bill date and
 * ledger balance from table 4 onto one row per client, exchange and book-type group. Last, it sets
 * grouping, bindings and page breaks and binds the filtered bill rows. ExportPdf writes the
 * result, with or without an open password.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraPrinting;
using System.IO;
using System.Diagnostics;
using static PelriZa.Model;
namespace SolvoRa.Report.Report.MainReport
{
    public partial class ClientBillReport : ReportBase // DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Source tables for the report; AttachDataSource reads tables 0, 1, 2 and 4 by index and
        /// replaces this set when lcFileName is non-blank.
        /// </summary>
        public DataSet moRpt = null;
        private DevExpress.XtraReports.Parameters.Parameter hdExchange;
        private DevExpress.XtraReports.Parameters.Parameter hdMainHeading;
        private DevExpress.XtraReports.Parameters.Parameter hdBookType;
        private DevExpress.XtraReports.Parameters.Parameter hdCode;
        private DevExpress.XtraReports.Parameters.Parameter hdName;
        public DevExpress.XtraReports.Parameters.Parameter CustomeParameter;
        private DevExpress.XtraReports.Parameters.Parameter hdSettlement;
        private DevExpress.XtraReports.Parameters.Parameter hdSettlementTo;
        private DevExpress.XtraReports.Parameters.Parameter hdReportNo;
        public DevExpress.XtraReports.Parameters.Parameter CompanyAdd1;
        public DevExpress.XtraReports.Parameters.Parameter CompanyAdd2;
        public DevExpress.XtraReports.Parameters.Parameter lcFileName;
        public DevExpress.XtraReports.Parameters.Parameter pcCompanyName;
        /// <summary>
        /// Logo stream kept so AttachDataSource can load the picture again; it is decoded only when
        /// it holds at least one byte.
        /// </summary>
        MemoryStream _logo = null;
        /// <summary>
        /// Pipe-separated company details; field index 20 holds the special message shown in
        /// ctxtSplMsg. The default empty string splits into one empty field, so no message is set.
        /// </summary>
        string loCompanyDetails = "";
        public DevExpress.XtraReports.Parameters.Parameter lcFinancialYear;
        /// <summary>
        /// The string "1" turns on a page break after each client group footer; any other value
        /// keeps all groups flowing on.
        /// </summary>
        public DevExpress.XtraReports.Parameters.Parameter tcPageSkip;
        private int RecordCount = 0;
        /// <summary>
        /// Bill rows from table 1; their client names and bill details are changed in place by
        /// AttachDataSource before the filtered copy is bound.
        /// </summary>
        List<GetClientBill> listCashSeg = null;
        /// <summary>
        /// Exchange-master rows from table 2; only the first one is read, for the CIN label.
        /// </summary>
        List<GetSebiRegJurisdiction> listSebiRegJuri = null;
        List<GetClientBill> listSummaryInfo = null;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader2;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        private DevExpress.XtraReports.UI.XRLabel CTxtRptCompanyName;
        private DevExpress.XtraReports.UI.XRLabel lblAdd1;
        private DevExpress.XtraReports.UI.XRLabel lblAdd2;
        public DevExpress.XtraReports.UI.XRPictureBox xrCompanyLogo;
        internal DevExpress.XtraReports.UI.XRLabel labDate;
        internal DevExpress.XtraReports.UI.XRPageInfo DatePageInfo;
        internal DevExpress.XtraReports.UI.XRLabel labTime;
        internal DevExpress.XtraReports.UI.XRPageInfo TimePageInfo;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel5;
        internal DevExpress.XtraReports.UI.XRPageInfo xrPageInfo3;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel13;
        internal DevExpress.XtraReports.UI.XRLabel xrCode;
        internal DevExpress.XtraReports.UI.XRLabel xrAcctName;
        internal DevExpress.XtraReports.UI.XRLabel xrBrkClass;
        internal DevExpress.XtraReports.UI.XRLabel xrPurch;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel3;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel1;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel8;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel9;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel10;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel47;
        private DevExpress.XtraReports.UI.XRLabel xrLabel46;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel45;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel44;
        private DevExpress.XtraReports.UI.XRLine xrLine7;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader3;
        private DevExpress.XtraReports.UI.XRTable xrTable19;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow22;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell17;
        private DevExpress.XtraReports.UI.XRTableCell te;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell tb;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell82;
        private DevExpress.XtraReports.UI.XRTableCell ts;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel18;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel17;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel57;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel58;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel59;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel60;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel61;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel62;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel63;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel64;
        internal DevExpress.XtraReports.UI.XRLabel xcdcode;
        internal DevExpress.XtraReports.UI.XRLabel cclientname;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        /// <summary>
        /// Appended to the main heading parameter, for example "CLIENT BILL REPORT FOR F.Y.:"
        /// followed by this value.
        /// </summary>
        string _FinancialYear = string.Empty;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel14;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel15;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrSettleMentDt;
        public DevExpress.XtraReports.Parameters.Parameter DSettlementDate;
        private DevExpress.XtraReports.UI.XRLabel xrCINNo;
        private DevExpress.XtraReports.UI.XRLabel xrLabel16;
        private DevExpress.XtraReports.UI.XRLabel xrLabelBillNo;
        private DevExpress.XtraReports.UI.XRLabel xrLabel19;
        private DevExpress.XtraReports.UI.XRLabel xrBillDate;
        private DevExpress.XtraReports.UI.XRLabel xrClientName;
        private DevExpress.XtraReports.UI.XRLabel xrClientAdd1;
        private DevExpress.XtraReports.UI.XRLabel xrClientAdd2;
        private DevExpress.XtraReports.UI.XRLabel xrCity;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private DevExpress.XtraReports.UI.XRLabel xrSubjectTo;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private DevExpress.XtraReports.UI.XRLabel xrClearingNo;
        private DevExpress.XtraReports.UI.XRLabel xrLabel12;
        private DevExpress.XtraReports.UI.XRLabel xrSebiRegn;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel49;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel50;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRLabel xrDueToYouUs;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel53;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel54;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel21;
        private DevExpress.XtraReports.UI.XRLabel xrLabel20;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRLabel xrFinBalance;
        private DevExpress.XtraReports.UI.XRLabel ctxtSplMsg;
        private DevExpress.XtraReports.UI.XRControlStyle OrangeHeaderStyle;
        private DevExpress.XtraReports.UI.XRControlStyle BlueHeaderStyle;
        private DevExpress.XtraReports.UI.XRControlStyle BlueHeaderForeColorStyle;
        private DevExpress.XtraReports.UI.XRControlStyle OranageForecolorStyle;
        private DevExpress.XtraReports.UI.XRControlStyle SilverBackgroundStyle;
        string ClientExchDet = string.Empty;
        private DevExpress.XtraReports.UI.XRLabel xrLabel22;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel23;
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
        internal DevExpress.XtraReports.UI.XRLabel xrLabel26;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel25;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel24;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel27;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel28;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel29;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel33;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel34;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel35;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel32;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel31;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel30;
        double lnCrAmount = 0;
        double lnDrAmount = 0;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Unlike the other constructor, this one calls GetRundate, and it leaves loCompanyDetails
        /// empty, so no special message is set later.
        /// </summary>
        public ClientBillReport()
        {
            InitializeComponent();
            // Data is attached lazily: DevExpress raises DataSourceDemanded when it needs the
            // data, which runs AttachDataSource.
            this.DataSourceDemanded += new EventHandler<EventArgs>(ClientBillReport_DataSourceDemanded);
            GetRundate();
        }
        /// <summary>
        /// Stores the data, logo and company details for AttachDataSource; the special message is
        /// set here and again when the data is attached.
        /// </summary>
        public ClientBillReport(DataSet moRpt, string path, MemoryStream logo, string tcFinancialYear, string loCompanyDtls, string OptType = "")
        {
            InitializeComponent();
            _logo = logo;
            // An empty or null stream leaves the designed picture untouched, because
            // Image.FromStream needs actual image bytes.
            if (logo != null && logo.Length > 0)
            {
                xrCompanyLogo.Image = Image.FromStream(logo);
            }
            loCompanyDetails = loCompanyDtls;
            List<string> loCompData = new List<string>();
            // StringSplitOptions.None keeps empty fields, so positions stay fixed: "A||C" gives
            // three fields, and index 2 is "C".
            loCompData.AddRange(loCompanyDetails.Split(new string[] { "|" }, StringSplitOptions.None));
            var loCompany = loCompanyDetails.Split(new string[] { "|" }, StringSplitOptions.None);
            // ElementAtOrDefault returns null when there are fewer than 21 fields, so a short
            // details string leaves the message label as designed.
            if (loCompany.ElementAtOrDefault(20) != null)
                this.ctxtSplMsg.Text = !string.IsNullOrWhiteSpace(loCompany[20]) ? loCompany[20] : "";
            this.moRpt = moRpt;
            _FinancialYear = tcFinancialYear;


            // Same lazy hook as the parameterless constructor; nothing from moRpt is bound until
            // DevExpress demands it.
            this.DataSourceDemanded += new EventHandler<EventArgs>(ClientBillReport_DataSourceDemanded);
        }

        /// <summary>
        /// Writes the rendered report to FileName through the base class export.
        /// </summary>
        public void ExportPdf(string FileName, string _Password)
        {
            // A null, empty or whitespace-only password exports without protection. Otherwise the
            // trimmed password is needed to open the PDF, so " abc " becomes "abc".
            if (!string.IsNullOrWhiteSpace(_Password))
            {
                PdfExportOptions exportOptions = new PdfExportOptions();
                exportOptions.PasswordSecurityOptions.OpenPassword = _Password.Trim();
                base.ExportToPdf(FileName, exportOptions);
            }
            else
                base.ExportToPdf(FileName);

        }

        /// <summary>
        /// Makes the run date and time labels visible; the values themselves come from the
        /// page-info controls.
        /// </summary>
        private void GetRundate()
        {
            labDate.Visible = labTime.Visible = true;


        }

        /// <summary>
        /// Runs on each DataSourceDemanded event raised by DevExpress.
        /// </summary>
        void ClientBillReport_DataSourceDemanded(object sender, EventArgs e)
        {
            AttachDataSource();

        }

        /// <summary>
        /// Loads the data, resolves client names, adds bill details, configures groups and
        /// bindings, and sets DataSource. Any exception is caught at the end and written to a file
        /// instead of being thrown.
        /// </summary>
        public void AttachDataSource()
        {
            try
            {
                List<getClientlisttable> listAccounts;
                string[] loCompData = this.loCompanyDetails.Split(new string[] { "|" }, StringSplitOptions.None);
                // Same index-20 rule as the constructor, checked by array length; more than 20
                // fields means index 20 exists.
                if (loCompData.Length > 20)
                    this.ctxtSplMsg.Text = !string.IsNullOrWhiteSpace(loCompData[20]) ? loCompData[20] : "";
                // A non-blank file name switches the source to XML in the download folder, for
                // example "bill01" reads "<download path>\bill01.xml".
                if (((lcFileName.Value)).ToString().Trim() != string.Empty)
                {
                    // Drops any DataSet given to the constructor, so the XML file becomes the only
                    // data source.
                    this.moRpt = new DataSet();
                    if (_logo != null && _logo.Length > 0)
                    {
                        xrCompanyLogo.Image = Image.FromStream(_logo);
                        // Stretches the logo to fill the picture box, whatever the image's own
                        // proportions.
                        xrCompanyLogo.Sizing = ImageSizeMode.StretchImage;
                    }
                    string lcFil = (lcFileName.Value).ToString();
                    string xmlFilePath = LdMobileBOService.bllBase.getDownloadPath() + "\\" + lcFil + ".xml";
                    string[] pcSubTitle = ((CustomeParameter.Value)).ToString().Split(',');
                    this.moRpt.ReadXml(xmlFilePath);

                }
                listAccounts = null;
                // With fewer than three tables the lists are not rebuilt, and the lines after this
                // use whatever the fields held before.
                if (this.moRpt.Tables.Count >= 3)
                {
                    listAccounts = FillAccounts(this.moRpt.Tables[0]);
                    listCashSeg = FillClientBill(this.moRpt.Tables[1], true);
                    listSebiRegJuri = FillExchangemaster(this.moRpt.Tables[2]);

                }

                // Only the first exchange-master row supplies the CIN. An empty table leaves the
                // CIN label blank.
                var loFirstExch = listSebiRegJuri.FirstOrDefault();
                if (loFirstExch == null || string.IsNullOrWhiteSpace(loFirstExch.CCINNUMBER))
                    xrCINNo.Text = string.Empty;
                else
                    xrCINNo.Text = "CIN NO :" + loFirstExch.CCINNUMBER;

                // Name resolution needs the account list; when FillAccounts got no table it
                // returns null and every bill row keeps its own name.
                listCashSeg.ForEach(delegate(GetClientBill m)
                {
                    if (listAccounts != null)
                    {
                        // A blank name takes FIBSACCT from the first account whose OOWNCODE is the
                        // client code plus "/50" or "/06". For client "A1" that means "A1/50" or
                        // "A1/06".
                        if (string.IsNullOrWhiteSpace(m.CCLIENTNAME))
                        {
                            var row = listAccounts.Where(p => p.OOWNCODE == m.CCLIENTCODE + "/50" || p.OOWNCODE == m.CCLIENTCODE + "/06").FirstOrDefault();
                            if (row != null)
                                m.CCLIENTNAME = row.FIBSACCT;
                        }
                        else
                        {
                            // For book types RM, CM and CS, an existing name is replaced by the
                            // first matching account with a different FIBSACCT. If every match
                            // carries the same name, it stays unchanged. Other book types keep
                            // their name.
                            if (m.CBOOKTYPECODE == "RM" || m.CBOOKTYPECODE == "CM" || m.CBOOKTYPECODE == "CS")
                            {
                                var row = listAccounts.Where(p => (p.OOWNCODE == m.CCLIENTCODE + "/50" || p.OOWNCODE == m.CCLIENTCODE + "/06") && p.FIBSACCT != m.CCLIENTNAME).FirstOrDefault();
                                if (row != null)
                                    m.CCLIENTNAME = row.FIBSACCT;
                            }
                        }
                    }
                });
                // Fixed heading texts, looked up by parameter name, so these names must match the
                // parameters created in the designer.
                this.Parameters["hdCode"].Value = "Scrip Code";
                this.Parameters["hdName"].Value = "Scrip Name";
                this.Parameters["hdReportNo"].Value = "289";
                this.Parameters["hdMainHeading"].Value = "CLIENT BILL REPORT FOR F.Y.:" + _FinancialYear;

                #region Get Numbers and Date
                // Keeps the first row of each client, exchange and book-type code combination.
                // These rows are the same objects held in listCashSeg, so the details set below
                // show up in the bound data.
                var ClientwiseSettleNo = listCashSeg.GroupBy(x => new { x.CCLIENTCODE, x.CEXCH, x.CBOOKTYPECODE }).Select(y => y.First()).ToList();
                foreach (var item1 in ClientwiseSettleNo)
                {
                    // Table 4 rows are matched on scrip code and client code, then on settlement
                    // number. When several rows match, the last one's values remain.
                    var row = moRpt.Tables[4].AsEnumerable().Where(m => Convert.ToString(m["CSCRIPCODE"]) == item1.CSCRIPCODE && Convert.ToString(m["CCLIENTCODE"]) == item1.CCLIENTCODE).ToList();
                    foreach (DataRow item in row)
                    {
                        if (Convert.ToInt64(item["NSETTLEMENT"]) == item1.NSETTLEMENT)
                        {
                            item1.CBillnumber = item["BILLNUMBER"].ToString();
                            item1.CBillDate = Convert.ToDateTime(item["BILLDATE"]);
                            item1.NLedgerBalance = Convert.ToDouble(item["NLEDBALANCE"]);
                        }
                    }
                }
                #endregion

                // With page skip on, GroupFooter1 repeats on every page and each GroupFooter2
                // breaks the page, except the last.
                if (((tcPageSkip.Value).ToString()) == "1")
                {
                    this.GroupFooter1.RepeatEveryPage = true;
                    this.GroupFooter2.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBandExceptLastEntry;
                }
                else
                {

                    // Without page skip, GroupFooter1 repeats only when there is at most one
                    // group. Two combinations, say one client on two exchanges, give a count of 2,
                    // so it is not repeated.
                    if (ClientwiseSettleNo.Count > 1)
                        this.GroupFooter1.RepeatEveryPage = false;
                    else
                        this.GroupFooter1.RepeatEveryPage = true;

                    this.GroupFooter2.PageBreak = DevExpress.XtraReports.UI.PageBreak.None;
                }



                // GroupHeader2 groups by client code. GroupHeader3 groups by exchange, then by
                // CBOOKTYPE, which differs from the CBOOKTYPECODE used for the groups found
                // earlier.
                DevExpress.XtraReports.UI.GroupField field = new DevExpress.XtraReports.UI.GroupField("CCLIENTCODE");
                this.GroupHeader2.GroupFields.Add(field);

                DevExpress.XtraReports.UI.GroupField fieldExch = new DevExpress.XtraReports.UI.GroupField("CEXCH");
                this.GroupHeader3.GroupFields.Add(fieldExch);

                DevExpress.XtraReports.UI.GroupField fieldBookType = new DevExpress.XtraReports.UI.GroupField("CBOOKTYPE");
                this.GroupHeader3.GroupFields.Add(fieldBookType);

                // Bindings with a null data source resolve their data member against the report's
                // own DataSource, which is set at the end of this method.
                this.xrTableCell5.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                    new DevExpress.XtraReports.UI.XRBinding("Text", null, "CBILLNUMBER")
            });

                this.xcdcode.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                    new DevExpress.XtraReports.UI.XRBinding("Text", null, "CSCRIPCODE")});

                this.cclientname.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                    new DevExpress.XtraReports.UI.XRBinding("Text", null, "PCSCRIPNAME")});

                this.xrLabel45.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                    new DevExpress.XtraReports.UI.XRBinding("Text", null, "CCLIENTCODE")});

                this.xrLabel21.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                    new DevExpress.XtraReports.UI.XRBinding("Text", null, "CCLIENTCODE")});

                this.xrLabel44.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                    new DevExpress.XtraReports.UI.XRBinding("Text", null, "CCLIENTNAME")});

                // The client name bound here is the value after the name resolution above, not the
                // raw table 1 value.
                this.xrClientName.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                    new DevExpress.XtraReports.UI.XRBinding("Text", null, "CCLIENTNAME")});

                this.xrClientAdd1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                    new DevExpress.XtraReports.UI.XRBinding("Text", null, "CAddress1")});

                this.xrClientAdd2.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                    new DevExpress.XtraReports.UI.XRBinding("Text", null, "CAddress2")});

                this.xrCity.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                    new DevExpress.XtraReports.UI.XRBinding("Text", null, "City")});

                this.xrLabel23.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                    new DevExpress.XtraReports.UI.XRBinding("Text", null, "CBRANCHCODE")});

                // Column header captions and fonts for the account code and name labels; word wrap
                // is off, so long text is not wrapped onto extra lines.
                this.xrLabel46.Text = "Account Code";
                this.xrLabel46.WordWrap = false;
                this.xrLabel46.Font = new Font("Times New Roman", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                this.xrLabel47.Text = "Account Name";
                this.xrLabel47.WordWrap = false;
                this.xrLabel47.Font = new Font("Times New Roman", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);

                // Bold fonts set the bound client code and name apart from their regular-weight
                // captions.
                this.xrLabel44.Font = new Font("Times New Roman", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
                this.xrLabel45.Font = new Font("Times New Roman", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);

                // Removes rows whose book type code is FU, YF, IF or OP. Those rows still count
                // toward the page-break decision above.
                List<GetClientBill> listRpt = listCashSeg.Where(item => (item.CBOOKTYPECODE != "FU"
                    && item.CBOOKTYPECODE != "YF" && item.CBOOKTYPECODE != "IF" && item.CBOOKTYPECODE != "OP")).ToList();
                // An empty filtered list leaves DataSource unset, so the bindings have no rows
                // from this method to show.
                if (listRpt.Count > 0)
                    this.DataSource = listRpt;



            }
            catch (Exception ex)
            {
                // The message and stack trace go to a path made by joining the download path and
                // "ClientBillRptError" directly. Nothing is rethrown, so the report renders with
                // whatever was set before the failure.
                System.IO.File.WriteAllText(LdMobileBOService.bllBase.getDownloadPath() + "ClientBillRptError", ex.Message + Environment.NewLine + ex.StackTrace);
            }

        }
        /// <summary>
        /// Maps each exchange-master row through FormatGetSebiRegJurisdictionData. The empty
        /// finally adds no handling, so errors reach the caller, where AttachDataSource catches
        /// them.
        /// </summary>
        public List<GetSebiRegJurisdiction> FillExchangemaster(DataTable vDataTable)
        {
            List<GetSebiRegJurisdiction> Result = null;

            try
            {
                Result = (from DataRow row in vDataTable.Rows
                          select FormatGetSebiRegJurisdictionData(row, vDataTable)).ToList();

            }
            finally
            {
            }

            return Result;
        }
        /// <summary>
        /// Returns the named column's text only when the row's scrip code does not start with "*".
        /// A scrip code of "*BRK", a null row, an unknown column name or any exception gives an
        /// empty string.
        /// </summary>
        public string HideChargesStartWithStar(DataRow vDataRow, string vCallingFromColumn)
        {
            string retString = string.Empty;
            try
            {
                if (vDataRow != null)
                {
                    string loScripCode = Convert.ToString(vDataRow["CSCRIPCODE"]);
                    if (!loScripCode.StartsWith("*"))
                    {
                        switch (vCallingFromColumn)
                        {
                            // Only these three column names are recognised; any other name falls
                            // through to default and returns empty.
                            case "CCRMARKER":
                                retString = Convert.ToString(vDataRow["CCRMARKER"]);
                                break;
                            case "CDRMARKER":
                                retString = Convert.ToString(vDataRow["CDRMARKER"]);
                                break;
                            case "CSCRIPCODE":
                                retString = Convert.ToString(vDataRow["CSCRIPCODE"]);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            return retString;
        }
        /// <summary>
        /// Maps each bill row to a GetClientBill through FormatGetClientBillData, which reads each
        /// column only when the table has it.
        /// </summary>
        public List<GetClientBill> FillClientBill(DataTable vDataTable, bool HideChargesSymbol = false)
        {
            List<GetClientBill> Result = null;
            DateTime? tempDate = null;
            DateTime parsedDate;
            double? tempBlank = 0;
            try
            {
                // HideChargesSymbol is passed on to each row's formatter; AttachDataSource calls
                // this with true for table 1.
                Result = (from DataRow row in vDataTable.Rows
                          select FormatGetClientBillData(row, vDataTable, HideChargesSymbol)).ToList();
            }
            finally
            {
            }

            return Result;
        }
        /// <summary>
        /// Maps table 0 rows to account entries used for name lookup by OOWNCODE and FIBSACCT.
        /// </summary>
        public List<getClientlisttable> FillAccounts(DataTable vDataTable)
        {
            List<getClientlisttable> Result = null;

            try
            {
                // A null table leaves the result null, which AttachDataSource treats as having no
                // accounts; an empty table gives an empty list, so no names match.
                if (vDataTable != null)
                {
                    Result = (from DataRow row in vDataTable.Rows
                              select FormatGetClientListData(row, vDataTable)).ToList();
                }
            }
            finally
            {
            }

            return Result;
        }
    }
}
