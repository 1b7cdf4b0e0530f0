/*
 * A DevExpress report that lists derivatives positions from a DataSet, grouped by client or by
 * scrip depending on the first entry of a comma-separated custom parameter. The second constructor
 * supplies the data set and an optional logo stream, and both constructors subscribe the
 * DataSourceDemanded and BeforePrint handlers. When the data source is demanded, the handler sets
 * heading and report-number parameters, adds the group fields and the label bindings for the
 * chosen variant, and assigns the stored DataSet as DataSource as its last step. BeforePrint adds
 * formatting rules that colour the option-type cell by the row's COPTIONTYPE value.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using System.Data;
using System.IO;
using DevExpress.XtraPrinting;
using System.Drawing;
using System.Linq;
using DevExpress.XtraReports.Parameters;
using SolvoRa.Report;


namespace ZendaDor.Reports
{
    public partial class DerivativeSegGlobalRep : ReportBase
    {
        private DevExpress.XtraReports.Parameters.Parameter hdExchange;
        private DevExpress.XtraReports.Parameters.Parameter hdMainHeading;
        private DevExpress.XtraReports.Parameters.Parameter hdBookType;
		private DevExpress.XtraReports.Parameters.Parameter hdCode;
		private DevExpress.XtraReports.Parameters.Parameter hdName;
        /// <summary>
        /// Comma-separated settings read in DataSourceDemanded; entry 0 selects the report variant
        /// and entries 1 to 3 feed labels and the page-break flag.
        /// </summary>
        public DevExpress.XtraReports.Parameters.Parameter CustomeParameter;
		private DevExpress.XtraReports.Parameters.Parameter hdSettlement;
		private DevExpress.XtraReports.Parameters.Parameter hdSettlementTo;
        private DevExpress.XtraReports.Parameters.Parameter hdReportNo;
        public DevExpress.XtraReports.Parameters.Parameter CompanyAdd1;
        public DevExpress.XtraReports.Parameters.Parameter CompanyAdd2;
        public DevExpress.XtraReports.Parameters.Parameter lcFileName; 
        public DevExpress.XtraReports.Parameters.Parameter pcCompanyName;
        public DevExpress.XtraReports.Parameters.Parameter lcFinancialYear;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private PageHeaderBand PageHeader;
        private XRLabel lblAdd1;
        private XRLabel CTxtRptCompanyName;
        private XRLabel lblAdd2;
        private XRPictureBox xrPictureBox1;
        private XRPanel xrPanel1;
        internal XRLabel xrLabel12;
        private XRLabel xrLabel4;
        internal XRLabel xrLabel7;
        internal XRLabel xrLabel11;
        internal XRLabel xrLabel13;
        internal XRLabel labTime;
        internal XRLabel xrLabel5;
        internal XRPageInfo xrPageInfo3;
        internal XRLabel labDate;
        internal XRPageInfo DatePageInfo;
        internal XRPageInfo TimePageInfo;
        private XRLine xrLine1;
        private GroupHeaderBand GroupHeader1;
        internal XRLabel xrAcctName;
        internal XRLabel xrCode;
        internal XRLabel xrLabel2;
        internal XRLabel xrLabel1;
        internal XRLabel xrBrkClass;
        internal XRLabel xrPurch;
        internal XRLabel xrLabel6;
        internal XRLabel xrLabel3;
        internal XRLabel xrLabel10;
        internal XRLabel xrLabel9;
        internal XRLabel xrLabel8;
        internal XRLabel xrLabel16;
        internal XRLabel xrLabel15;
        internal XRLabel xrLabel14;
        internal XRLabel cclientname;
        internal XRLabel xcdcode;
        internal XRLabel xrLabel28;
        internal XRLabel xrLabel27;
        internal XRLabel xrLabel26;
        internal XRLabel xrLabel25;
        internal XRLabel xrLabel24;
        internal XRLabel xrLabel23;
        internal XRLabel xrLabel22;
        internal XRLabel xrLabel21;
        internal XRLabel grosspurch;
        private System.ComponentModel.IContainer components = null;
        private GroupHeaderBand GroupHeader2;
        internal XRLabel xrLabel44;
        internal XRLabel xrLabel45;
        private XRLabel xrLabel47;
        private XRLabel xrLabel46;
        internal XRLabel xrLabel17;
        internal XRLabel xrLabel19;
        internal XRLabel xrLabel18;
        internal XRLabel xrLabel20;
        private int RecordCount = 0;
        internal XRLabel xrLabel38;
        internal XRLabel txtOption;
        internal XRLabel NStrkPrice;
        internal XRLabel xrLabel29;
        private GroupFooterBand GroupFooter2;
        internal XRLabel xrLabel33;
        internal XRLabel xrLabel36;
        internal XRLabel xrLabel32;
        internal XRLabel xrLabel41;
        internal XRLabel xrLabel30;
        internal XRLabel xrLabel31;
        internal XRLabel xrLabel39;
        internal XRLabel xrLabel40;
        internal XRLabel xrLabel48;
        internal XRLabel xrLabel49;
        internal XRLabel xrLabel50;
        internal XRLabel xrLabel59;
        internal XRLabel xrLabel60;
        private XRLabel xrLabel51;
        private XRLabel dtxtFromDate;
        private XRLabel xrLabel52;
        private XRLabel dtxtToDate;
        public Parameter hdFromDate;
        public Parameter hdToDate;
        /// <summary>
        /// Logo image stream; when null or of zero length the picture box keeps the image set in
        /// the designer.
        /// </summary>
        private MemoryStream mLogo = null;
        /// <summary>
        /// Starts as an empty DataSet, so a report built with the parameterless constructor binds
        /// to no tables; the second constructor replaces it.
        /// </summary>
        private DataSet moContract = new DataSet();
        private PageFooterBand PageFooter;
        private XRTable xrTable10;
        private XRTableRow xrTableRow13;
        private XRTableCell xrTableCell48;
        private XRTableCell xrTableCell50;
        private XRTableCell xrTableCell51;
        private XRTableCell xrTableCell52;
        private GroupFooterBand GroupFooter1;
        private XRLabel xrLabel78;
        internal XRLabel ctxtSpecialMessage;
        private Parameter pcSpecialMessage;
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
        private XRLine xrLine4;
        internal XRLabel xrLabel54;
        private XRLabel xrLabel53;
        private XRPanel xrPanel2;
        /// <summary>
        /// Its value is compared with "UTI-000001" to decide whether xrLabel78 and GroupFooter1 are
        /// shown.
        /// </summary>
        private Parameter FirmNumber;

        /// <summary>
        /// Leaves mLogo null and moContract empty, so the report renders from an empty DataSet.
        /// </summary>
        public DerivativeSegGlobalRep()
        {
            InitializeComponent();
            DataSourceDemanded +=new EventHandler<EventArgs>(DerivativeSegGlobalRep_DataSourceDemanded);
            BeforePrint += new System.Drawing.Printing.PrintEventHandler(DerivativeSegGlobalRep_BeforePrint);
            GetRundate();
        }
        /// <summary>
        /// Keeps the data set and logo for DataSourceDemanded, which binds the data set and loads
        /// the image.
        /// </summary>
        public DerivativeSegGlobalRep(System.Data.DataSet moRpt, MemoryStream logo, string tcFirmNumber,string tcFinancialYear, bool llRunDate, bool llRunTime)
        {
            InitializeComponent();
            mLogo = logo;
            moContract = moRpt;
            BeforePrint += new System.Drawing.Printing.PrintEventHandler(DerivativeSegGlobalRep_BeforePrint);
            DataSourceDemanded += new EventHandler<EventArgs>(DerivativeSegGlobalRep_DataSourceDemanded);
 
        }

        /// <summary>
        /// Each call builds two rules over the report's current DataSource, one per option type,
        /// and attaches them to both the rule sheet and txtOption.
        /// </summary>
        private void DerivativeSegGlobalRep_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            var calls = new FormattingRule();
            var puts = new FormattingRule();
            FormattingRuleSheet.AddRange(new FormattingRule[] { calls, puts });

            calls.DataSource = puts.DataSource = DataSource;
            // A row with COPTIONTYPE 'CO' matches this rule and gets a yellow cell; 'PO' matches
            // the next rule and gets light green; any other value matches neither and keeps the
            // default background.
            calls.Condition = "COPTIONTYPE=='CO'";
            puts.Condition = "COPTIONTYPE=='PO'";

            calls.Formatting.BackColor = Color.Yellow;
            puts.Formatting.BackColor = Color.LightGreen;
            txtOption.FormattingRules.AddRange(new FormattingRule[] { calls, puts });
        }

        private void GetRundate()
        {
        }

        private void DerivativeSegGlobalRep_DataSourceDemanded(object sender, EventArgs e)
        {
            // Convert.ToString turns a null parameter value into a string without throwing, so an
            // unset firm number fails the match and leaves the label and footer as designed.
            if (System.Convert.ToString(FirmNumber.Value) == "UTI-000001")
            {
                xrLabel78.Visible = true;
                GroupFooter1.Visible = true;
            }

            // The Length check skips an empty stream, which has no image to read.
            if (mLogo != null && mLogo.Length > 0)
            {
                xrPictureBox1.Image = System.Drawing.Image.FromStream(mLogo);
            }
            
            // The custom parameter is a comma-separated list. Entry 0 picks the report variant,
            // and entry 3 equal to "1" turns on a page break per group. The non-"scnofo285" branch
            // also shows entries 1 to 3, and an entry that is missing shows empty.
            String[] TCUstomeparameterValue = CustomeParameter.Value.ToString().Split(',');
            // Split always returns at least one entry, so entry 0 is available below, but entry 3
            // needs this count check before GetValue(3).
            if (TCUstomeparameterValue.Count() > 3)
            {
                // Example: "glnocade1453,A,B,1" has four entries and entry 3 is "1", so each
                // GroupFooter2 ends its page except the last, and the page number follows
                // GroupHeader2.
                if (TCUstomeparameterValue.GetValue(3).ToString() == "1")
                {
                    GroupFooter2.PageBreak = PageBreak.AfterBandExceptLastEntry;
                    if (TCUstomeparameterValue.GetValue(0).ToString() == "glnocade1453") xrPageInfo3.RunningBand = GroupHeader2;
                }
            }
            // In this variant GroupHeader2 groups by scrip, so the group header shows scrip code
            // and name and the detail rows list client code and name.
            if (TCUstomeparameterValue.GetValue(0).ToString() == "scnofo285")
            {
                Parameters["hdCode"].Value = "Client Code";
                Parameters["hdName"].Value = "Client Name";

                Parameters["hdReportNo"].Value = "199";

                Parameters["hdMainHeading"].Value = "SCRIP GLOBAL NET  DERIVATIVES POSITION";
                // CSCRIPCODE is added before CSCRIPNAME, so rows are grouped by code first and
                // then by name within each code.
                GroupField FamilyGroupFields = new GroupField("CSCRIPCODE");
                GroupHeader2.GroupFields.Add(FamilyGroupFields);

                GroupField FamilyGroupFields1 = new GroupField("CSCRIPNAME");
                GroupHeader2.GroupFields.Add(FamilyGroupFields1);

                xcdcode.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "CCLIENTCODE") });
                cclientname.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "CCLIENTNAME") });


                xrLabel45.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "CSCRIPCODE") });
                xrLabel44.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "CSCRIPNAME") });

                xrLabel46.Text = "Scrip Code";
                xrLabel47.Text = "Scrip Name";
                // These two labels are hidden because this branch gives xrLabel54 no text.
                xrLabel53.Visible = false;
                xrLabel54.Visible = false;
            }
            else
            {
                // In this variant GroupHeader2 groups by client and the detail rows list scrip
                // code and name, the reverse of the branch above.
                Parameters["hdCode"].Value = "Scrip Code";
                Parameters["hdName"].Value = "Scrip Name";

                Parameters["hdReportNo"].Value = "064";
                // Only the "glnocade1453" variant gets this heading; every other value of entry 0
                // outside "scnofo285" gets the generic client heading.
                if (TCUstomeparameterValue.GetValue(0).ToString() == "glnocade1453") Parameters["hdMainHeading"].Value = "CLIENT GLOBAL NET OUTSTANDING (OPTIONS CLOSING)";
                else Parameters["hdMainHeading"].Value = "CLIENT GLOBAL NET DERIVATIVES POSITION";

                // A single group field is used here, so rows for one client code form one group
                // even if the name varies.
                GroupField FamilyGroupFields = new GroupField("CCLIENTCODE");
                GroupHeader2.GroupFields.Add(FamilyGroupFields);

               
                xcdcode.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "CSCRIPCODE") });
                cclientname.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "CSCRIPNAME") });

                // These header labels get fixed text from the parameter rather than a data
                // binding, so the same text appears in every group header.
                xrLabel45.Text = TCUstomeparameterValue.ElementAtOrDefault(1);
                xrLabel44.Text = TCUstomeparameterValue.ElementAtOrDefault(2);

                // Entry 3 is also the page-break flag, so when page breaks are on this label shows
                // "1".
                xrLabel54.Text = TCUstomeparameterValue.ElementAtOrDefault(3);

                xrLabel46.Text = "Client Code";
                xrLabel47.Text = "Client Name";

                if (TCUstomeparameterValue.GetValue(0).ToString() == "glnocade1453")
                {
                    // Convert.ToString turns a null special-message value into a string, so the
                    // label shows nothing rather than throwing.
                    ctxtSpecialMessage.Text = System.Convert.ToString(Parameters["pcSpecialMessage"].Value);
                    ctxtSpecialMessage.Visible = true;


                    // The count is checked again because this branch is reached without the
                    // earlier guard; the header repeats on each page only when page breaks per
                    // group are on.
                    if (TCUstomeparameterValue.Count() > 3 && TCUstomeparameterValue.GetValue(3).ToString() == "1")
                    {
                        GroupHeader2.RepeatEveryPage = true;
                    }
                    
                }
                
            }

            // Assigned after the group fields and bindings are set up, so the report binds with
            // the configuration chosen above.
            DataSource = moContract;
        } 


        #region Designer Code


        private void Detail_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {

        }

        private void txtOption_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created no container-owned components, so the
            // null check is needed before disposing it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
