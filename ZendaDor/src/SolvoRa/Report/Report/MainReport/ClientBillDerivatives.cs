/*
 * Builds a derivatives client bill report from a DataSet that is either passed to the constructor
 * or read from an XML file named by the lcFileName parameter. AttachDataSource turns tables 0 to 2
 * into account, bill and exchange-master lists and copies each client's name and address onto its
 * bill rows. It then stamps bill number, date and ledger balance from table 4, sets page-break
 * behaviour, binds labels and makes the futures and options rows the report's DataSource.
 * BeforePrint adds rules that colour two labels by option type. ExportPdf writes the finished
 * report, adding an open password when one is given.
 */
namespace SolvoRa.Report.Report.MainReport
{
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraReports.Parameters;
    using DevExpress.XtraPrinting;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;    //Used for data accessing of dataset table 
    using System.Web;

    using static PelriZa.Model;
    using SolvoRa;
    using SolvoRa.Report;

    /// <summary>
    /// Summary description for ClientBill.
    /// </summary>
    public partial class ClientBillDerivatives : ReportBase
    {

        /// <summary>
        /// Kept so AttachDataSource can put the logo on the report again after it loads data, not
        /// only in the constructor.
        /// </summary>
        private System.IO.MemoryStream _logo = null;
        /// <summary>
        /// Pipe-delimited company details from the constructor; only field 20, the special message,
        /// is read here.
        /// </summary>
        string loCompanyDetails = "";

        List<GetSebiRegJurisdiction> listSebiRegJuri = null;
        List<getClientlisttable> listAccounts = null;

        /// <summary>
        /// Tables are read by position: 0 is accounts, 1 is bill rows, 2 is the exchange master
        /// holding the CIN number, and 4 holds bill numbers and dates.
        /// </summary>
        public DataSet moRpt;

        List<GetClientBill> listCashSeg = null;
        /// <summary>
        /// Holds the bill rows with a futures or options book type; this list becomes the report's
        /// DataSource.
        /// </summary>
        List<GetClientBill> _listFilter = null;
        int RecordCount = 0;

        private Parameter hdExchange;
        private Parameter hdMainHeading;
        private Parameter hdBookType;
        private Parameter hdCode;
        private Parameter hdName;
        public Parameter CustomeParameter;
        private Parameter hdSettlement;
        private Parameter hdSettlementTo;
        private Parameter hdReportNo;
        public Parameter CompanyAdd1;
        public Parameter CompanyAdd2;
        public Parameter lcFileName;
        public Parameter pcCompanyName;
        /// <summary>
        /// Set by the constructor and appended to the main heading in AttachDataSource.
        /// </summary>
        string _FinancialYear = string.Empty;
        public Parameter lcFinancialYear;
        /// <summary>
        /// A value of "1" puts each client group on its own page; any other value keeps groups
        /// running on.
        /// </summary>
        public Parameter tcPageSkip;
        string ClientExchDet = string.Empty;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private PageHeaderBand PageHeader;
        private GroupHeaderBand GroupHeader1;
        private GroupHeaderBand GroupHeader2;
        internal XRLabel labDate;
        internal XRPageInfo DatePageInfo;
        internal XRLabel xrLabel13;
        internal XRLabel labTime;
        internal XRPageInfo TimePageInfo;
        internal XRLabel xrLabel5;
        internal XRPageInfo xrPageInfo3;
        public XRPictureBox xrCompanyLogo;
        XRLabel CTxtRptCompanyName;
        XRLabel lblAdd1;
        XRLabel lblAdd2;
        XRLine xrLine7;
        private GroupHeaderBand GroupHeader3;
        private XRTable xrTable19;
        private XRTableRow xrTableRow22;
        private XRTableCell xrTableCell17;
        private XRTableCell te;
        private XRTableCell xrTableCell2;
        private XRTableCell tb;
        private XRTableCell xrTableCell82;
        private XRTableCell ts;
        internal XRLabel xrLabel12;
        internal XRLabel xrLabel7;
        internal XRLabel xrLabel57;
        internal XRLabel xrLabel58;
        internal XRLabel xrLabel59;
        internal XRLabel xrLabel60;
        internal XRLabel xrLabel61;
        internal XRLabel xrLabel62;
        internal XRLabel xrLabel63;
        internal XRLabel xrLabel64;
        internal XRLabel xcdcode;
        internal XRLabel cclientname;
        internal XRLabel xrLabel11;
        private GroupFooterBand GroupFooter2;
        private PageFooterBand PageFooter;
        private XRTable xrTable10;
        private XRTableRow xrTableRow13;
        private XRTableCell xrTableCell48;
        private XRTableCell xrTableCell50;
        private XRTableCell xrTableCell51;
        private XRTableCell xrTableCell52;
        internal XRLabel xrLabel14;
        private GroupFooterBand GroupFooter3;
        private XRLabel xrLabel15;
        private XRLabel xrSubjectTo;
        private XRLabel xrLabel16;
        internal XRLabel xrLabel21;
        private XRLabel xrLabel22;
        private XRLabel xrSebiRegn;
        private XRTableCell xrTableCell4;
        private XRTableCell xrSettlementDtDer;
        public DevExpress.XtraReports.Parameters.Parameter DerSettlementDate;
        private XRLabel xrClearingNo;
        private XRLabel xrCINNo;
        private XRLabel xrClientDerName;
        private XRLabel xrClientDerAdd1;
        private XRLabel xrClientDerAdd2;
        private XRLabel xrDerCity;
        private XRLabel xrLabel25;
        private XRLabel xrFutTotalMtm;
        private XRLabel xrBillDrCrWithoutSpan;
        private XRLabel xrLabel26;
        internal XRLabel xrLabel27;
        internal XRLabel xrLabel28;
        internal XRLabel xrLabel50;
        internal XRLabel xrLabel30;
        private XRLabel xrDueToYouUs;
        internal XRLabel xrLabel53;
        internal XRLabel xrLabel35;
        internal XRLabel xrLabel31;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell7;
        private XRLabel xrFinBalance;
        private XRLabel ctxtSplMsg;
        private XRControlStyle OrangeHeaderStyle;
        private XRControlStyle BlueHeaderStyle;
        private XRControlStyle BlueHeaderForeColorStyle;
        private XRControlStyle OranageForecolorStyle;
        private XRControlStyle SilverBackgroundStyle;
        private XRLabel xrLabel4;
        internal XRLabel xrLabel29;
        private XRControlStyle ReportHeaderStyle;
        private XRControlStyle PageHeaderLable;
        private XRControlStyle PageHeaderData;
        private XRControlStyle GroupHeaderLableStyle;
        private XRControlStyle GroupHeaderDataStyle;
        private XRControlStyle DetailHeaderFooterStyle;
        private XRControlStyle DetailHeader2;
        private XRControlStyle ReportFooterStyle;
        private XRControlStyle evenStyle;
        private XRControlStyle oddStyle;
        private XRLine xrLine1;
        internal XRLabel xrLabel10;
        internal XRLabel xrLabel9;
        internal XRLabel xrLabel8;
        internal XRLabel xrLabel18;
        internal XRLabel xrLabel6;
        internal XRLabel xrLabel3;
        internal XRLabel xrPurch;
        internal XRLabel xrLabel1;
        internal XRLabel xrLabel20;
        internal XRLabel xrLabel2;
        internal XRLabel xrAcctName;
        internal XRLabel xrCode;
        internal XRLabel xrBrkClass;
        internal XRLabel xrLabel19;
        internal XRLabel xrLabel23;
        private XRLabel xrLabel24;
        internal XRLabel xrLabel48;
        internal XRLabel xrLabel32;
        internal XRLabel xrLabel17;
        internal XRLabel xrLabel33;
        private double lnCrAmount = 0.0;
        private double lnDrAmount = 0.0;
        private double lnCrDueAmount = 0.0;
        private double lnDrDueAmount = 0.0;
        private double _TotalFutMtm = 0.0;
        private double _TotalFutLossMtm = 0.0;
        private double _TotalDrCrSpan = 0.0;
        private double lnTotalFutMTM = 0.0;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Default Constructor
        /// </summary>
        public ClientBillDerivatives()
        {
            // This constructor always wires both handlers, so data loading and formatting rules
            // run when the report is built or printed.
            InitializeComponent();
            this.DataSourceDemanded += new EventHandler<EventArgs>(ClientBillDerivatives_DataSourceDemanded);
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(ClientBillDerivatives_BeforePrint);
            GetRundate();

        }

        /// <summary>
        /// Constructor with DataSet as input
        /// </summary>
        /// <param name="moRpt">DataSet</param>
        public ClientBillDerivatives(DataSet moRpt, string path, MemoryStream logo, string tcFinancialYear, string loCompanyDtls, string CurrentUser,string OptType = "")
        {
            // Same setup as the default constructor, plus the logo, company details and financial
            // year, with handler wiring controlled by OptType.
            InitializeComponent();
            _logo = logo;
            // A null or zero-length stream leaves the logo box empty rather than making
            // Image.FromStream fail on no data.
            if (logo != null && logo.Length > 0)
            {
                this.xrCompanyLogo.Image = System.Drawing.Image.FromStream(logo);
            }
            loCompanyDetails = loCompanyDtls;

            // StringSplitOptions.None keeps empty fields, so every value stays at its fixed
            // position even when some are blank.
            var lcArray = loCompanyDetails.Split(new string[] { "|" }, StringSplitOptions.None);

            // ElementAtOrDefault returns null when there are fewer than 21 fields, and then the
            // label keeps its designed text. With 21 or more fields, a blank or whitespace field
            // 20 clears the label.
            if (lcArray.ElementAtOrDefault(20) != null) ctxtSplMsg.Text = !string.IsNullOrWhiteSpace(lcArray[20]) ? lcArray[20] : "";
            this.moRpt = moRpt;
            _FinancialYear = tcFinancialYear;
           
            // For "PDF" neither handler is attached, so no data is loaded and no formatting rules
            // are added automatically.
            if (OptType!="PDF")
            {
                this.DataSourceDemanded += new EventHandler<EventArgs>(ClientBillDerivatives_DataSourceDemanded);
                this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(ClientBillDerivatives_BeforePrint);
            }
           
        }

        /// <summary>
        /// A non-blank password is trimmed and set as the PDF open password. A null, empty or
        /// whitespace-only password exports with no protection.
        /// </summary>
        public void ExportPdf(String FileName, string _Password)
        {
            if (!string.IsNullOrWhiteSpace(_Password))
            {
                PdfExportOptions pdfOption = new PdfExportOptions();
                pdfOption.PasswordSecurityOptions.OpenPassword = _Password.Trim();
                ExportToPdf(FileName, pdfOption);
            }
            else
                ExportToPdf(FileName);
        }
        /// <summary>
        /// Only turns on the run-date and run-time labels; the page-info controls supply the
        /// values.
        /// </summary>
        private void GetRundate()
        {
            labDate.Visible = labTime.Visible = true;
        }

        private void ClientBillDerivatives_DataSourceDemanded(object sender, EventArgs e)
        {
            AttachDataSource();
        }

        private void ClientBillDerivatives_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Create the formatting rules.
            FormattingRule redRule = new FormattingRule();
            // Both rules use the report's current DataSource, so they test COPTIONTYPE on the same
            // rows the detail band prints.
            FormattingRule greenRule = new FormattingRule();
            FormattingRule[] rulesArray = new FormattingRule[] { redRule, greenRule };

            // Add the created rules to the Formatting Rule Sheet.
            this.FormattingRuleSheet.AddRange(rulesArray);

            // Setup the formatting rules. 

            // Set the rules' DataSources.
            redRule.DataSource = greenRule.DataSource = DataSource;
            // Define conditions for the rules.                                                                                                        
            redRule.Condition = "COPTIONTYPE=='CO'";
            // Rows with "CO" get a yellow background and rows with "PO" get light green; any other
            // option type leaves the labels unchanged.
            greenRule.Condition = "COPTIONTYPE=='PO'";

            // Specify the colors applied to labels if the specified conditions are satisfied.
            redRule.Formatting.BackColor = Color.Yellow;
            greenRule.Formatting.BackColor = Color.LightGreen;

            // Add the rules to the label to apply them.
            xrLabel7.FormattingRules.AddRange(new FormattingRule[] { redRule, greenRule });
            // Only xrLabel7 and xrLabel11 carry the rules, so only those two cells are coloured.
            xrLabel11.FormattingRules.AddRange(new FormattingRule[] { redRule, greenRule });
        }
        /// <summary>
        /// Prepares all report data; it must run before rendering because the group field, label
        /// bindings and DataSource are set here.
        /// </summary>
        public void  AttachDataSource()
        {
            // A non-blank lcFileName replaces any DataSet passed to the constructor with one read
            // from disk.
            if (lcFileName.Value.ToString().Trim() != string.Empty)
            {
                moRpt = new DataSet();

                if (_logo != null && _logo.Length > 0)
                {
                    xrCompanyLogo.Image = System.Drawing.Image.FromStream(_logo);
                    xrCompanyLogo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
                }

                string lcfilename = lcFileName.Value.ToString();
                // For example, lcFileName "bill01" gives the download path followed by
                // "\bill01.xml".
                string lcRptPath = LdMobileBOService.bllBase.getDownloadPath() + @"\" + lcfilename + ".xml";

                var arrParam = CustomeParameter.Value.ToString().Split(',');

                moRpt.ReadXml(lcRptPath);
            }

            // The three lists are built only when the DataSet has at least three tables.
            if (moRpt.Tables.Count >= 3)
            {
                listAccounts = FillAccounts(moRpt.Tables[0]);
                listCashSeg = FillClientBill(moRpt.Tables[1], true);
                listSebiRegJuri = FillExchangemaster(moRpt.Tables[2]);
            }
            // The CIN label is left blank when the exchange master has no row or the first row's
            // CCINNUMBER is blank. Otherwise it shows "CIN No :" followed by that number.
            if (listSebiRegJuri.FirstOrDefault() == null || string.IsNullOrWhiteSpace(listSebiRegJuri.FirstOrDefault().CCINNUMBER)) xrCINNo.Text = string.Empty;
            else xrCINNo.Text = "CIN No :" + listSebiRegJuri.FirstOrDefault().CCINNUMBER;

            listCashSeg.ForEach(p =>
            {
                // A row matches an account only when client code, branch code and terminal code
                // all agree, and the first matching account is used. Rows with no matching account
                // keep their own name and address.
                var clientDetail = listAccounts.Where(q => q.OOWNCODE == p.CCLIENTCODE && q.BRCODE == p.CBRANCHCODE && q.CTERMCODE == p.Cterminalcode).FirstOrDefault();
                if (clientDetail == null) return;
                p.CCLIENTNAME = clientDetail.FIBSACCT;
                p.CAddress1 = clientDetail.Address1;
                // Address2 and Address3 are always joined with a comma, so an empty Address3
                // leaves a trailing comma, for example "Main Road,".
                p.CAddress2 = clientDetail.Address2 + "," + clientDetail.Address3;
                // Produces "CityName-PinCode,Country", for example a city, a dash, its pin code, a
                // comma and the country.
                p.City = clientDetail.CityName + "-" + clientDetail.PinCode + "," + clientDetail.Country;
                p.CBRANCHCODE = clientDetail.BRCODE;
                p.Cterminalcode = clientDetail.CTERMCODE;
            });

            // These header parameters are looked up by name in the Parameters collection, so each
            // name must match a defined parameter.
            Parameters["hdCode"].Value = "Scrip Code";
            Parameters["hdName"].Value = "Scrip Name";
            Parameters["hdReportNo"].Value = "289";
            Parameters["hdMainHeading"].Value = "CLIENT BILL REPORT FOR F.Y. :" + _FinancialYear;

            #region Bill Number and Date
            // For Publish the BillNumber and Date , Remove the Hardcoding and pick from Bill Table
            var cClientData = listCashSeg.GroupBy(x => new { x.CCLIENTCODE, x.CEXCH, x.CBOOKTYPECODE }).Select(y => y.First()).ToList();
            foreach (var item1 in cClientData)
            {
                // Scans every table-4 row with the same client code. When several share the
                // settlement number, the last one read wins.
                foreach (DataRow dr in moRpt.Tables[4].AsEnumerable().Where(row => row["CCLIENTCODE"].ToString() == item1.CCLIENTCODE))
                {
                    if (Convert.ToInt64(dr["NSETTLEMENT"]) == item1.NSETTLEMENT)
                    {
                        item1.CBillnumber = dr["BILLNUMBER"].ToString();
                        item1.CBillDate = Convert.ToDateTime(dr["BILLDATE"]);
                        item1.NLedgerBalance = Convert.ToDouble(dr["NLEDBALANCE"]);
                    }
                }

            }
            #endregion

            // Page skip "1" repeats the client footer on every page and breaks the page after each
            // client footer except the last.
            if (tcPageSkip.Value.ToString() == "1")
            {
                this.GroupFooter3.RepeatEveryPage = true;
                this.GroupFooter2.PageBreak = PageBreak.AfterBandExceptLastEntry;
            }
            else
            {
                // The count is of client, exchange and book-type groups, not of clients. One
                // client with both FU and OP rows gives two groups, so the footer stops repeating.
                if(cClientData.Count > 1)
                    this.GroupFooter3.RepeatEveryPage = false;
                else
                    this.GroupFooter3.RepeatEveryPage = true;

                this.GroupFooter2.PageBreak = PageBreak.None;
            }


            // Grouping by CCLIENTCODE starts a new group header for each client, and the
            // client-level labels below print there.
            GroupField field = new GroupField("CCLIENTCODE");
            GroupHeader1.GroupFields.Add(field);
            // The bindings use field names of the bill row type, so these names must match its
            // properties exactly.
            xcdcode.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "CSCRIPCODE") });
            cclientname.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "PCSCRIPNAME") });
            xrLabel23.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "CTERMINALCODE") });
            xrLabel27.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "CCLIENTCODE") });
            xrClientDerName.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "CCLIENTNAME") });

            xrClientDerAdd1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "CAddress1") });
            xrClientDerAdd2.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "CAddress2") });
            xrDerCity.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "City") });
            xrLabel29.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "CBRANCHCODE") });
            // Keeps only book types FU, YF, IF and OP; the non-short-circuit | gives the same
            // result as || for these plain comparisons.
            _listFilter = listCashSeg.Where(item => item.CBOOKTYPECODE == "FU" | item.CBOOKTYPECODE == "YF" | item.CBOOKTYPECODE == "IF" | item.CBOOKTYPECODE == "OP").ToList();
            // When no row matches, DataSource is left as it was, not set to an empty list.
            if (_listFilter.Count > 0) DataSource = _listFilter;
        }
        #region "Data Table Filling Method"
        /// <summary>
        /// Returns null when the table is null or when LoadGetClientListing throws, because the
        /// exception is caught and discarded.
        /// </summary>
        public List<getClientlisttable> FillAccounts(DataTable vDataTable)
        {
            List<getClientlisttable> loData = null;
            try
            {
                if (vDataTable != null)
                {
                    loData = LoadGetClientListing(vDataTable);
                }
            }
            catch (Exception e)
            {

            }
            return loData;
        }
        /// <summary>
        /// HideChargesSymbol is passed straight to LoadGetClientBill. A null table or an exception
        /// from the loader returns null.
        /// </summary>
        public List<GetClientBill> FillClientBill(DataTable vDataTable, bool HideChargesSymbol = false)
        {
            List<GetClientBill> loData = null;
            try
            {
                DateTime? tempDate = null;
                double? tempBlank = 0;
                if (vDataTable != null)
                {
                    loData = LoadGetClientBill(vDataTable, HideChargesSymbol);
                }
            }
            catch (Exception e)
            {

            }
            return loData;
        }
        /// <summary>
        /// Builds the exchange-master list that supplies the CIN number. A null table or a loader
        /// exception returns null.
        /// </summary>
        public List<GetSebiRegJurisdiction> FillExchangemaster(DataTable vDataTable)
        {
            List<GetSebiRegJurisdiction> loData = null;
            try
            {
                if (vDataTable != null)
                {
                    loData = LoadGetSebiReg(vDataTable);
                }
            }
            catch (Exception e)
            {

            }
            return loData;
        }
        #endregion
        
    }
}
