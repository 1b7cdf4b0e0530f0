/*
 * Fills a DevExpress report from one DataSet, groups its rows by OOWNCODE, and rewrites the
 * printed text of table cells while the report renders. A constructor stores the DataSet, the logo
 * stream and the year. When the report asks for data, the DataSourceDemanded handler does the
 * setup: it loads the logo, fills the year and place labels, applies the page-break choice, adds
 * the grouping and binds the main and detail data. BeforePrint handlers then copy each row's xr
 * cell texts into five small tables and round one column of each to whole units. They keep two
 * totals in fields that GroupHeader1_BeforePrint clears.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.ComponentModel;
using DevExpress.XtraReports.UI;

namespace ZendaDor.Reports
{
    public partial class Form10DB : SolvoRa.Report.ReportBase
    {
        #region Global Declaration
        /// <summary>
        /// Source data for the report. The handler reads the first row of its Esetup table, binds
        /// it as the report's data source, and uses its loMainRelation member for the detail
        /// report. The parameterless constructor leaves it null, so it must be set before data is
        /// demanded.
        /// </summary>
        public DataSet moRpt;
        /// <summary>
        /// Sum of the five column-3 amounts of the current row. xd3_BeforePrint assigns it afresh
        /// on each call instead of adding to it.
        /// </summary>
        private double lnTotalColumn1 = 0.00;
        /// <summary>
        /// Running sum of the whole-unit column-4 amounts across every row handled since the last
        /// reset in GroupHeader1_BeforePrint.
        /// </summary>
        private double lnTotalColumn2 = 0.00;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private GroupHeaderBand GroupHeader1;
        internal XRPageInfo TimePageInfo;
        internal XRLabel labTime;
        internal XRLabel labDate;
        internal XRPageInfo DatePageInfo;
        internal XRPageInfo xrPageInfo3;
        internal XRLabel xrLabel5;
        private DevExpress.XtraReports.Parameters.Parameter pcCompanyName;
        private XRPanel xrPanel1;
        internal XRLabel xrLabel35;
        private DevExpress.XtraReports.Parameters.Parameter hdExchange;
        private DevExpress.XtraReports.Parameters.Parameter hdBookType;
        private DevExpress.XtraReports.Parameters.Parameter hdSettlement;
        private DevExpress.XtraReports.Parameters.Parameter hdSettlementTo;
        private DevExpress.XtraReports.Parameters.Parameter pcFileName;
        private DevExpress.XtraReports.Parameters.Parameter tcfinanceyear;
        private DevExpress.XtraReports.Parameters.Parameter tcCompanyAddress;
        private CalculatedField calcAddress1;
        private CalculatedField calcAddress2;
        private CalculatedField calcAddress3;
        private CalculatedField calcAddress4;
        private DevExpress.XtraReports.Parameters.Parameter hdToDate;
        private DevExpress.XtraReports.Parameters.Parameter hdFromDate;
        private XRControlStyle xrControlStyle1;
        private DetailReportBand FORM10DB_DetailReport;
        private DetailBand Detail1;
        private XRTable tbRow;
        private XRTableRow xrTableRow1;
        private XRTableCell xr1;
        private XRTableCell xr2;
        private XRTableCell xr3;
        private XRTableCell xr5;
        private XRTableCell xr7;
        private XRTableCell xr9;
        private GroupHeaderBand GroupHeader2;
        internal XRLabel xrLabel52;
        internal XRLabel xrLabel48;
        internal XRLabel xrLabel46;
        internal XRLabel xrLabel45;
        internal XRLabel xrLabel40;
        internal XRLabel xrLabel16;
        internal XRLabel xrLabel14;
        internal XRLabel xrLabel13;
        private XRLabel CTxtRptCompanyName;
        internal XRLabel xrLabel49;
        internal XRLabel xrLabel50;
        internal XRLabel xrLabel44;
        internal XRLabel ctxtClientAddress1;
        internal XRLabel xrLabel38;
        internal XRLabel xrLabel39;
        internal XRLabel xrLabel33;
        internal XRLabel xrLabel32;
        internal XRLabel xrLabel34;
        internal XRLabel xrLabel31;
        internal XRLabel xrLabel27;
        internal XRLabel xrLabel36;
        internal XRLabel xrLabel54;
        internal XRLabel xrLabel29;
        internal XRLabel xrLabel22;
        internal XRLabel xrLabel21;
        internal XRLabel xrLabel30;
        internal XRLabel xrLabel24;
        internal XRLabel xrLabel37;
        internal XRLabel xrLabel53;
        private GroupFooterBand GroupFooter1;
        private XRLabel xrLabel9;
        private XRTable xrTable2;
        private XRTableRow xrTableRow3;
        private XRTableCell xt1;
        private XRTableCell xt2;
        private XRTableCell xt3;
        private XRTableCell xt4;
        private XRTableCell xt5;
        private XRLabel xrLabel20;
        internal XRLabel xrLabel10;
        private XRLabel xrLabel8;
        internal XRPageInfo xrPageInfo1;
        private XRLabel xrLabel17;
        private XRLabel xrLabel18;
        private XRLabel xrLabel19;
        private XRLabel xrLabel61;
        private XRLabel xrLabel15;
        private XRTable xrTable6;
        private XRTableRow xrTableRow7;
        private XRTableCell xe1;
        private XRTableCell xe2;
        private XRTableCell xe3;
        private XRTableCell xe4;
        private XRTableCell xe5;
        private XRTableCell xe6;
        private XRTable xrTable5;
        private XRTableRow xrTableRow6;
        private XRTableCell xd1;
        private XRTableCell xd2;
        private XRTableCell xd3;
        private XRTableCell xd4;
        private XRTableCell xd5;
        private XRTableCell xd6;
        private XRTable xrTable4;
        private XRTableRow xrTableRow5;
        private XRTableCell xc1;
        private XRTableCell xc2;
        private XRTableCell xc3;
        private XRTableCell xc4;
        private XRTableCell xc5;
        private XRTableCell xc6;
        private XRTable xrTable3;
        private XRTableRow xrTableRow4;
        private XRTableCell xb1;
        private XRTableCell xb2;
        private XRTableCell xb3;
        private XRTableCell xb4;
        private XRTableCell xb5;
        private XRTableCell xb6;
        private XRTable xrTable1;
        private XRTableRow xrTableRow2;
        private XRTableCell xa1;
        private XRTableCell xa2;
        private XRTableCell xa3;
        private XRTableCell xa4;
        private XRTableCell xa5;
        private XRTableCell xa6;
        private XRTableCell xr4;
        private XRTableCell xr6;
        private XRTableCell xr8;
        private XRTableCell xr10;
        private XRTableCell xr11;
        private DevExpress.XtraReports.Parameters.Parameter tcCompanyAddress1;
        private XRLabel ctxtPlace;
        internal XRLabel xrLabel23;
        private CalculatedField calcClientName;
        private CalculatedField calcCountry;
        internal XRLabel xrLabel11;
        internal XRLabel ctxtCountryName;
        private DevExpress.XtraReports.Parameters.Parameter hdSkipPage;
        private XRPictureBox xrCompanyLogo;
        internal XRLabel xrLabel26;
        internal XRLabel xrLabel12;
        internal XRLabel xrLabel25;
        private DevExpress.XtraReports.Parameters.Parameter hdExchangeOperation;
        private DevExpress.XtraReports.Parameters.Parameter hdMemberCode;
        internal XRLabel xrLabel28;
        private XRLabel xrLabel41;
        internal XRLabel xrLabel42;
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
        private XRControlStyle xrControlStyle2;
        private XRLine xrLine3;
        private XRTable xrTable7;
        private XRTableRow xrTableRow8;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell3;
        private XRTableCell xrTableCell4;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell6;
        /// <summary>
        /// Logo image stream supplied by the caller. It is used only when it is non-null and
        /// non-empty, and this class never disposes it.
        /// </summary>
        MemoryStream _logo = null;
        string lcFileName = string.Empty;
        /// <summary>
        /// City read from the Esetup table and shown in ctxtPlace.
        /// </summary>
        string lcPlace = string.Empty;
        string lcFinancialYear = string.Empty;
        /// <summary>
        /// Container released in Dispose. It stays null unless InitializeComponent assigns it.
        /// </summary>
        private IContainer components = null;

        #endregion
        /// <summary>
        /// Builds the report without data. moRpt must be assigned through the public field before
        /// the report asks for data, because the handler reads it directly.
        /// </summary>
        public Form10DB()
        {
            InitializeComponent();
            GetRundate();
            this.DataSourceDemanded += new System.EventHandler<System.EventArgs>(this.Form10DB_DataSourceDemanded);
        }

        /// <summary>
        /// Stores the data, logo and year and hooks the data-source handler. The run-date and
        /// run-time controls keep their designed visibility.
        /// </summary>
        public Form10DB(DataSet moRpt, string path, System.IO.MemoryStream logo, string tcFinancialYear)
        {
            InitializeComponent();
            _logo = logo;
            this.moRpt = moRpt;
            lcFinancialYear = tcFinancialYear;
            this.DataSourceDemanded += new System.EventHandler<System.EventArgs>(this.Form10DB_DataSourceDemanded);
        }

        /// <summary>
        /// Same as the other data constructor, but llRunDate and llRunTime also show or hide each
        /// run label together with its page-info field.
        /// </summary>
        public Form10DB(DataSet moRpt, MemoryStream logo, string tcFinancialYear, bool llRunDate, bool llRunTime)
        {
            InitializeComponent();
            _logo = logo;
            this.moRpt = moRpt;
            lcFinancialYear = tcFinancialYear;
            labDate.Visible = DatePageInfo.Visible = llRunDate;
            labTime.Visible = TimePageInfo.Visible = llRunTime;

            this.DataSourceDemanded += new System.EventHandler<System.EventArgs>(this.Form10DB_DataSourceDemanded);
        }

        private void GetRundate()
        {
        }

        /// <summary>
        /// Runs when the report needs its data. It loads the logo, fills the year and place,
        /// applies the page-break setting, and then adds the grouping and binds the data.
        /// </summary>
        private void Form10DB_DataSourceDemanded(object sender, EventArgs e)
        {
            // An empty stream is skipped, so Image.FromStream is never called on zero bytes.
            // StretchImage fills the logo box whatever the image's aspect ratio.
            if (_logo != null && _logo.Length > 0)
            {
                xrCompanyLogo.Image = System.Drawing.Image.FromStream(_logo);
                xrCompanyLogo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            }

            xrLabel48.Text = Convert.ToString(tcfinanceyear.Value);
            // Row 0 of Esetup must exist. An empty or missing table throws here, before any
            // binding happens.
            lcPlace = moRpt.Tables["Esetup"].Rows[0]["CITY"].ToString().Trim();
            ctxtPlace.Text = lcPlace;

            // Convert.ToBoolean turns a null value into false. When hdSkipPage is false, the
            // footer's page break is removed so groups run on; when it is true, GroupFooter1 keeps
            // the page break it already has.
            if (!Convert.ToBoolean(this.Parameters["hdSkipPage"].Value))
            {
                GroupFooter1.PageBreak = PageBreak.None;
            }

            // Groups the master rows by OOWNCODE, so GroupHeader1 and GroupFooter1 repeat for each
            // code value.
            GroupHeader1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("OOWNCODE")
            });
            // The main report and the detail band share the same DataSet. The detail band reads
            // its rows through the loMainRelation member.
            this.DataSource = moRpt;
            this.FORM10DB_DetailReport.DataMember = "loMainRelation";
            this.FORM10DB_DetailReport.DataSource = moRpt;
        }

        /// <summary>
        /// Writes the rendered report to the given path as a PDF through the DevExpress exporter.
        /// </summary>
        public void ExportPdf(string FileName)
        {
            this.ExportToPdf(FileName);
        }

        private void xr1_BeforePrint(object sender, PrintEventArgs e)
        {
        }

        /// <summary>
        /// Zeroes both totals. When this runs at the start of each OOWNCODE group, xt3 then counts
        /// only that group's rows.
        /// </summary>
        private void GroupHeader1_BeforePrint(object sender, PrintEventArgs e)
        {
            lnTotalColumn1 = 0.00;
            lnTotalColumn2 = 0.00;
        }
        /// <summary>
        /// Reformats one row. It blanks zero xr amounts and copies the label from xr1 into the
        /// first cell of the five tables. For each table it then puts one xr amount in column 3 and
        /// a whole-unit xr amount in column 4, adds column 4 to lnTotalColumn2, and shows the
        /// running total in xt3.
        /// </summary>
        private void xa1_BeforePrint(object sender, PrintEventArgs e)
        {
            // Texts that read exactly 0.00 become empty; the later IsNullOrWhiteSpace checks turn
            // them back into 0 before parsing.
            xr2.Text = xr2.Text.Trim() == "0.00" ? string.Empty : xr2.Text;
            xr3.Text = xr3.Text.Trim() == "0.00" ? string.Empty : xr3.Text;
            xr4.Text = xr4.Text.Trim() == "0.00" ? string.Empty : xr4.Text;
            xr5.Text = xr5.Text.Trim() == "0.00" ? string.Empty : xr5.Text;
            xr6.Text = xr6.Text.Trim() == "0.00" ? string.Empty : xr6.Text;
            xr7.Text = xr7.Text.Trim() == "0.00" ? string.Empty : xr7.Text;
            xr8.Text = xr8.Text.Trim() == "0.00" ? string.Empty : xr8.Text;
            xr9.Text = xr9.Text.Trim() == "0.00" ? string.Empty : xr9.Text;
            xr10.Text = xr10.Text.Trim() == "0.00" ? string.Empty : xr10.Text;
            xr11.Text = xr11.Text.Trim() == "0.00" ? string.Empty : xr11.Text;
            xa1.Text = xr1.Text;
            xb1.Text = xr1.Text;
            xc1.Text = xr1.Text;
            xd1.Text = xr1.Text;
            xe1.Text = xr1.Text;
            
            xa3.Text = string.Empty;
            xb3.Text = string.Empty;
            xc3.Text = string.Empty;
            xd3.Text = string.Empty;
            xe3.Text = string.Empty;

            // The format has positive, negative and zero sections, and the zero section is empty,
            // so a zero amount prints as an empty cell. The pairs map xr2/xr3 to table xa, xr4/xr5
            // to xb, xr6/xr7 to xc, xr8/xr9 to xd and xr10/xr11 to xe.
            xa3.Text = String.Format("{0:#,0.00;0.00;''}", Convert.ToDouble(string.IsNullOrWhiteSpace(xr2.Text) ? "0" : xr2.Text));
            // Rounds first to two decimals, then to a whole number with halves away from zero. For
            // example, 1234.5 gives 1235 and the text 1,235.00, while 1234.49 gives 1234.
            xa4.Text = String.Format("{0:#,0.00;0.00;''}", Math.Round(Math.Round(Convert.ToDouble(string.IsNullOrWhiteSpace(xr3.Text) ? "0" : xr3.Text), 2), 0, MidpointRounding.AwayFromZero));
            lnTotalColumn2 += Convert.ToDouble(xa4.Text.Trim() == string.Empty ? "0" + xa4.Text : xa4.Text);

            xb3.Text = String.Format("{0:#,0.00;0.00;''}", Convert.ToDouble(string.IsNullOrWhiteSpace(xr4.Text) ? "0" : xr4.Text));
            xb4.Text = String.Format("{0:#,0.00;0.00;''}", Math.Round(Math.Round(Convert.ToDouble(string.IsNullOrWhiteSpace(xr5.Text) ? "0" : xr5.Text), 2), 0, MidpointRounding.AwayFromZero));
            lnTotalColumn2 += Convert.ToDouble(xb4.Text.Trim() == string.Empty ? "0" + xb4.Text : xb4.Text);

            xc3.Text = String.Format("{0:#,0.00;0.00;''}", Convert.ToDouble(string.IsNullOrWhiteSpace(xr6.Text) ? "0" : xr6.Text));
            xc4.Text = String.Format("{0:#,0.00;0.00;''}", Math.Round(Math.Round(Convert.ToDouble(string.IsNullOrWhiteSpace(xr7.Text) ? "0" : xr7.Text), 2), 0, MidpointRounding.AwayFromZero));
            lnTotalColumn2 += Convert.ToDouble(xc4.Text.Trim() == string.Empty ? "0" + xc4.Text : xc4.Text);

            xd3.Text = String.Format("{0:#,0.00;0.00;''}", Convert.ToDouble(string.IsNullOrWhiteSpace(xr8.Text) ? "0" : xr8.Text));
            xd4.Text = String.Format("{0:#,0.00;0.00;''}", Math.Round(Math.Round(Convert.ToDouble(string.IsNullOrWhiteSpace(xr9.Text) ? "0" : xr9.Text), 2), 0, MidpointRounding.AwayFromZero));
            lnTotalColumn2 += Convert.ToDouble(xd4.Text.Trim() == string.Empty ? "0" + xd4.Text : xd4.Text);
            
            xe3.Text = String.Format("{0:#,#.00;#.00;''}", Convert.ToDouble(string.IsNullOrWhiteSpace(xr10.Text) ? "0" : xr10.Text));
            xe4.Text = String.Format("{0:#,#.00;#.00;''}", Math.Round(Math.Round(Convert.ToDouble(string.IsNullOrWhiteSpace(xr11.Text) ? "0" : xr11.Text), 2), 0, MidpointRounding.AwayFromZero));
            lnTotalColumn2 += Convert.ToDouble(xe4.Text.Trim() == string.Empty ? "0" + xe4.Text : xe4.Text);

            // Every column-4 value added is already whole, so this rounding only removes
            // floating-point noise. xt3 is rewritten on each row and holds the total as of the
            // latest row.
            xt3.Text = String.Format("{0:#,#.00;#.00;''}", Math.Round(lnTotalColumn2, 0));
        }

        private void xt1_BeforePrint(object sender, PrintEventArgs e)
        {
        }

        /// <summary>
        /// Normalizes the xa4 text at print time: blank becomes 0, the value is rounded again to a
        /// whole number, and zero prints empty. xa1_BeforePrint already stored a whole number, so a
        /// value such as 1,235.00 comes out unchanged.
        /// </summary>
        private void xa4_BeforePrint(object sender, PrintEventArgs e)
        {
            xa4.Text = String.IsNullOrWhiteSpace(xa4.Text.Trim()) ? "0" : xa4.Text;
            xa4.Text = String.Format("{0:#,#.00;#.00;''}", Math.Round(Math.Round(Convert.ToDouble(xa4.Text), 2), 0, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// Same normalization as xa4_BeforePrint, applied to xc4.
        /// </summary>
        private void xc4_BeforePrint(object sender, PrintEventArgs e)
        {
            xc4.Text = String.IsNullOrWhiteSpace(xc4.Text.Trim()) ? "0" : xc4.Text;
            xc4.Text = String.Format("{0:#,#.00;#.00;''}", Math.Round(Math.Round(Convert.ToDouble(xc4.Text), 2), 0, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// Same normalization as xa4_BeforePrint, applied to xe4.
        /// </summary>
        private void xe4_BeforePrint(object sender, PrintEventArgs e)
        {
            xe4.Text = String.IsNullOrWhiteSpace(xe4.Text.Trim()) ? "0" : xe4.Text;
            xe4.Text = String.Format("{0:#,#.00;#.00;''}", Math.Round(Math.Round(Convert.ToDouble(xe4.Text), 2), 0, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// Same normalization as xa4_BeforePrint, applied to xb4.
        /// </summary>
        private void xb4_BeforePrint(object sender, PrintEventArgs e)
        {
            xb4.Text = String.IsNullOrWhiteSpace(xb4.Text.Trim()) ? "0" : xb4.Text;
            xb4.Text = String.Format("{0:#,#.00;#.00;''}", Math.Round(Math.Round(Convert.ToDouble(xb4.Text), 2), 0, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// Sums the five column-3 cells into xt2. It reads the texts that xa1_BeforePrint wrote, so
        /// the result is the current row's sum only if that handler has already run for the row.
        /// Empty cells count as 0, so 10.00, empty, 2.50, empty and .50 give 13 and the text 13.00.
        /// </summary>
        private void xd3_BeforePrint(object sender, PrintEventArgs e)
        {
            // Assignment rather than addition restarts the sum on every call, so earlier rows
            // never carry into xt2.
            lnTotalColumn1 = Convert.ToDouble(xa3.Text.Trim() == string.Empty ? "0" + xa3.Text : xa3.Text);
            lnTotalColumn1 += Convert.ToDouble(xb3.Text.Trim() == string.Empty ? "0" + xb3.Text : xb3.Text);
            lnTotalColumn1 += Convert.ToDouble(xc3.Text.Trim() == string.Empty ? "0" + xc3.Text : xc3.Text);
            lnTotalColumn1 += Convert.ToDouble(xd3.Text.Trim() == string.Empty ? "0" + xd3.Text : xd3.Text);
            lnTotalColumn1 += Convert.ToDouble(xe3.Text.Trim() == string.Empty ? "0" + xe3.Text : xe3.Text);
            xt2.Text = String.Format("{0:#,#.00;#.00;''}", lnTotalColumn1);
        }

        #region Dispose
        /// <summary>
        /// Releases the component container only when disposing. The logo stream and moRpt are not
        /// disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
