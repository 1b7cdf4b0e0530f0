/*
 * Defines a DevExpress report, built on SolvoRa.Report.ReportBase, whose fields hold its
 * parameters, bands, labels, lines, tables and styles. A caller can create it with no arguments,
 * or pass a DataSet, a logo stream, a firm number, a financial year and two flags that show or
 * hide the run date and run time. Both constructors run InitializeComponent before touching any
 * control, then attach CashSegmentDetail_DataSourceDemanded to DataSourceDemanded. That handler is
 * where the stored DataSet, logo and firm number are available once the report asks for data.
 */
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;

namespace ZendaDor.Reports
{
    public partial class CashSegmentDetail : SolvoRa.Report.ReportBase
    {
        private Parameter hdExchange;
        private Parameter hdMainHeading;
        private Parameter hdBookType;
        private Parameter hdCode;
        private Parameter hdName;
        /// <summary>
        /// Public, like CompanyAdd1, CompanyAdd2, lcFileName, pcCompanyName and lcFinancialYear, so
        /// code outside the class can set its value, while the hd parameters can be reached only
        /// from inside the class.
        /// </summary>
        public Parameter CustomeParameter;
        private Parameter hdSettlement;
        private Parameter hdSettlementTo;
        private Parameter hdReportNo;
        public Parameter CompanyAdd1;
        public Parameter CompanyAdd2;
        public Parameter lcFileName;
        public Parameter pcCompanyName;
        /// <summary>
        /// Given its value by the second constructor from tcFinancialYear. With the parameterless
        /// constructor it keeps whatever value it had after InitializeComponent.
        /// </summary>
        public Parameter lcFinancialYear;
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
        private XRLine xrLine2;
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
        internal XRLabel xv2;
        internal XRLabel xv1;
        internal XRLabel xv15;
        internal XRLabel xv14;
        internal XRLabel xv13;
        internal XRLabel xv12;
        internal XRLabel xv11;
        internal XRLabel xv10;
        internal XRLabel xv9;
        internal XRLabel xv8;
        internal XRLabel xv7;
        private GroupHeaderBand GroupHeader2;
        internal XRLabel xrLabel44;
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell3;
        internal XRLabel xrLabel45;
        private XRLabel xrLabel47;
        private XRLabel xrLabel46;
        internal XRLabel xrLabel20;
        internal XRLabel xrLabel17;
        internal XRLabel xrLabel18;
        internal XRLabel xrLabel19;
        internal XRLabel xv5;
        internal XRLabel xv4;
        internal XRLabel xv3;
        internal XRLabel xv6;
        private GroupFooterBand GroupFooter2;
        internal XRLabel xs7;
        internal XRLabel xs6;
        internal XRLabel xs8;
        internal XRLabel xs10;
        internal XRLabel xs9;
        internal XRLabel xs2;
        internal XRLabel xs1;
        internal XRLabel xs3;
        internal XRLabel xs5;
        internal XRLabel xs4;
        internal XRLabel xrLabel32;
        internal XRLabel xrLabel33;
        internal XRLabel xrLabel34;
        internal XRLabel xrLabel35;
        internal XRLabel xv16;
        internal XRLabel xv17;
        internal XRLabel xv18;
        internal XRLabel xs11;
        internal XRLabel xs12;
        internal XRLabel xs13;
        private XRLine xrLine3;
        private PageFooterBand PageFooter;
        private XRTable xrTable10;
        private XRTableRow xrTableRow13;
        private XRTableCell xrTableCell48;
        private XRTableCell xrTableCell50;
        private XRTableCell xrTableCell51;
        private XRTableCell xrTableCell52;
        private GroupHeaderBand GroupHeader3;
        internal XRLabel xrLabel42;
        internal XRLabel xrLabel43;
        internal XRLabel xrLabel56;
        internal XRLabel xrLabel57;
        internal XRLabel xrLabel61;
        internal XRLabel xrLabel62;
        internal XRLabel xrLabel63;
        internal XRLabel xrLabel65;
        internal XRLabel xrLabel66;
        internal XRLabel xrLabel68;
        internal XRLabel xrLabel69;
        internal XRLabel xrLabel71;
        internal XRLabel xrLabel73;
        internal XRLabel xrLabel74;
        internal XRLabel xrLabel79;
        internal XRLabel xrLabel86;
        internal XRLabel xrLabel85;
        internal XRLabel xrLabel84;
        internal XRLabel xrLabel82;
        internal XRLabel xrLabel83;
        internal XRLabel xrLabel80;
        internal XRLabel xrLabel81;
        internal XRLabel xr1;
        internal XRLabel xr2;
        internal XRLabel xr7;
        internal XRLabel xr8;
        internal XRLabel xr9;
        internal XRLabel xr10;
        internal XRLabel xr11;
        internal XRLabel xr12;
        internal XRLabel xr13;
        internal XRLabel xr14;
        internal XRLabel xr15;
        internal XRLabel xr3;
        internal XRLabel xr4;
        internal XRLabel xr5;
        internal XRLabel xr6;
        internal XRLabel xr18;
        internal XRLabel xr17;
        internal XRLabel xr16;
        internal XRLabel xt16;
        internal XRLabel xt17;
        internal XRLabel xt18;
        internal XRLabel xt6;
        internal XRLabel xt5;
        internal XRLabel xt4;
        internal XRLabel xt3;
        internal XRLabel xt15;
        internal XRLabel xt14;
        internal XRLabel xt13;
        internal XRLabel xt12;
        internal XRLabel xt11;
        internal XRLabel xt10;
        internal XRLabel xt9;
        internal XRLabel xt8;
        internal XRLabel xt7;
        internal XRLabel xt2;
        internal XRLabel xt1;
        private GroupFooterBand GroupFooter1;
        private XRLabel xrLabel21;
        private FormattingRule formattingRule1;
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
        private XRLabel cellBrCode;
        private XRLabel lblBrCode;
        internal XRLabel xrLabel72;
        /// <summary>
        /// Starts at 0, and neither constructor changes it.
        /// </summary>
        private int RecordCount = 0;
        /// <summary>
        /// Stays an empty string unless the second constructor replaces it with tcFirmNumber.
        /// </summary>
        private string lcFirmNumber = "";
        /// <summary>
        /// Null after the parameterless constructor. The second constructor stores the caller's
        /// stream reference, not a copy, so the caller must not dispose it before the report has
        /// used it.
        /// </summary>
        private MemoryStream mLogo = null;
        /// <summary>
        /// Starts as an empty DataSet, so the parameterless path never leaves it null. The second
        /// constructor replaces it with the caller's object, which may itself be null.
        /// </summary>
        private DataSet moContract = new DataSet();
        /// <summary>
        /// Declared with no value, and neither constructor assigns it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Leaves lcFirmNumber, mLogo and moContract at their field defaults, so the data handler
        /// sees an empty firm number, no logo and an empty DataSet.
        /// </summary>
        public CashSegmentDetail()
        {
            // Must come first, because the parameters and controls have no initializers and are
            // dereferenced only after this call.
            InitializeComponent();
            // DevExpress raises DataSourceDemanded when the report needs its data. Each
            // constructor subscribes exactly once and neither calls the other, so the handler runs
            // once per request.
            this.DataSourceDemanded += new EventHandler<EventArgs>(CashSegmentDetail_DataSourceDemanded);
            GetRundate();
        }

        void GetRundate()
        {
           
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one does not call GetRundate; instead the two
        /// flags decide whether the run date and time are shown.
        /// </summary>
        public CashSegmentDetail(DataSet moRpt, MemoryStream logo, string tcFirmNumber, string tcFinancialYear, bool llRunDate, bool llRunTime)
        {
            // Runs before the assignments below, which write to lcFinancialYear, labDate,
            // DatePageInfo, labTime and TimePageInfo, all of which are null until then.
            InitializeComponent();
            lcFirmNumber = tcFirmNumber;
            mLogo = logo;
            moContract = moRpt;
            lcFinancialYear.Value = tcFinancialYear;
            // The chained assignment gives the caption and the date value the same flag, so they
            // appear or hide together. For example, llRunDate false hides both labDate and
            // DatePageInfo.
            labDate.Visible = DatePageInfo.Visible = llRunDate;
            // Same pairing for the time: llRunTime true shows both labTime and TimePageInfo, and
            // false hides both.
            labTime.Visible = TimePageInfo.Visible = llRunTime;
            // Attached only after the fields above are set, so the handler can read the caller's
            // DataSet, logo and firm number from the first request onward.
            this.DataSourceDemanded += new EventHandler<EventArgs>(CashSegmentDetail_DataSourceDemanded);

        }
    }
}
