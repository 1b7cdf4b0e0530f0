/*
 * Defines the fields and runtime behaviour of a DevExpress ledger report built on
 * SolvoRa.Report.ReportBase. The caller hands in one or two DataSets and may also pass a logo
 * stream, firm number and financial year, all kept in fields. Each constructor first builds the
 * designer controls, then stores its inputs, then hooks DataSourceDemanded so that data binding
 * goes through AttachDatasource. ExportPdf copies the client-code parameter into a public field
 * before writing the PDF. RunDateTime hides four footer controls for one particular firm number.
 */
using System;
using System.Data;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using Model;
using System.IO;

namespace ZendaDor.Reports
{
    public partial class RptFinLedger : SolvoRa.Report.ReportBase
    {
        /// <summary>
        /// ExportPdf fills this from the tcClientCode parameter just before export, so it holds the
        /// client code that was in effect for the last export.
        /// </summary>
        public string lcClientcodeFilter;
        public string lcClientCode;
        public string lcComplianceOfficer ;
        public string lcComplianceEmailId ;
        public string lcComplianceContact ;
        public string lcCompanayPANNo;
        /// <summary>
        /// The three header strings start empty, while lcLastLine2 to lcLastLine5 below have no
        /// initializer and stay null until set.
        /// </summary>
        public string lcHeader1 = string.Empty;
        public string lcHeader2 = string.Empty;
        public string lcHeader3 = string.Empty;
        public string lcLastLine1 = string.Empty;
        public string lcLastLine2;
        public string lcLastLine3;
        public string lcLastLine4;
        public string lcLastLine5; 
        /// <summary>
        /// Both constructors assign this public DataSet, so it is set whichever overload is used.
        /// </summary>
        public System.Data.DataSet moRpt;
        /// <summary>
        /// Only the four-argument constructor assigns this; the overload that takes a firm number
        /// leaves it null.
        /// </summary>
        private System.Data.DataSet moDemat;
        private DetailBand LedgerDetail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private PageHeaderBand PageHeader;
        public XRPictureBox logoReportHeader;
        private GroupHeaderBand GroupHeader1;
        /// <summary>
        /// Report parameters whose values are set on the report elsewhere; in this file only
        /// tcClientCode is read, by ExportPdf.
        /// </summary>
        private Parameter tcCompanyname;
        private Parameter tcFileName;
        private Parameter tdfromdate;
        private Parameter tdtodate;
        private Parameter tcfinanceyear;
        private Parameter tcProduct;
        private DetailReportBand FinOpening;
        private DetailBand Detail;
        private GroupHeaderBand FinOpeningGroup;
        private DetailReportBand SegmentDetail;
        private DetailBand Detail1;
        private GroupHeaderBand SegmentGroup;
        private ReportHeaderBand ReportHeader;
        public XRLabel lblExchange;
        public XRLabel lblSegment;
        public XRLabel lblActivation;
        private GroupFooterBand GroupFooter2;
        internal XRTable xrTable7;
        internal XRTableRow xrTableRow7;
        internal XRTableCell xrTableCell7;
        internal XRTable xrTable6;
        internal XRTableRow xrTableRow6;
        internal XRTableCell xrTableCell6;
        private XRLabel xrLabel3;
        private CalculatedField calculatedField1;
        private FormattingRule formattingRule1;
        private XRControlStyle xrControlStyle1;
        private XRTable xrTable9;
        private XRTableRow xrTableRow9;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell10;
        private XRTableCell xrTableCell11;
        private XRTableCell xrTableCell12;
        private XRTableCell xrTableCell21;
        private XRTableCell xrTableCell22;
        private XRTableCell xrTableCell24;
        private XRTableCell xrTableCell25;
        private XRTableCell xrTableCell26;
        private XRTable xrTable8;
        private XRTableRow xrTableRow8;
        private XRTableCell xrTableCell8;
        private CalculatedField calculatedField2;
        private XRLine xrLine1;
        private XRTable xrTable5;
        private XRTableRow xrTableRow5;
        private XRTableCell xrTableCell5;
        private XRTable xrTable4;
        private XRTableRow xrTableRow4;
        private XRTableCell xrTableCell4;
        private XRLine xrLine2;
        private XRLine xrLine3;
        private XRTable xrTable10;
        private XRTableRow xrTableRow10;
        private XRTableCell xrTableCell13;
        private XRTableCell xrTableCell14;
        private XRTableCell xrTableCell15;
        public XRLabel ctxtComplianceOfficer;
        public XRLabel xrLabel19;
        public XRLabel xrLabel20;
        public XRPageInfo xrPageInfo1;
        public XRLabel xrLabel21;
        public XRLabel xrLabel23;
        public XRPageInfo xrPageInfo3;
        public XRLabel xrLabel22;
        public XRPageInfo xrPageInfo2;
        private GroupHeaderBand GroupHeader3;
        public XRLabel lblCrAmount;
        public XRLabel lblNetCrAmount;
        public XRLabel lblCumulativefigure;
        public XRLabel lblDate;
        public XRLabel lblNetDrBalance;
        public XRLabel lblEntryWiseFigure;
        public XRLabel lblMode;
        public XRLabel lblDrAmount;
        public XRLabel xrLabel2;
        public XRLabel lblDescription;
        public XRLabel xrLabel1;
        public XRLabel ctxtHeaderLine2;
        public XRLabel ctxtHeaderLine3;
        public XRLabel ctxtHeaderLine1;
        public XRLabel lblConfirmationofAccounts;
        public XRLabel lblDearSir;
        public XRLabel ctxtState;
        public XRLabel ctxtCountry;
        public XRLabel xrLabel6;
        public XRLabel xrLabel4;
        public XRLabel xrLabel5;
        public XRLabel ctxtFromToDate;
        public XRLabel ctxtPartyName;
        public XRLabel ctxtComplianceDetails;
        public XRLabel ctxtCompanyName;
        public XRLabel ctxtPartyCode2;
        public XRLabel ctxtAddress1;
        public XRLabel ctxtAddress3;
        public XRLabel ctxtCityPincode;
        public XRLabel ctxtProductDescription;
        public XRLabel ctxtAddress2;
        private GroupHeaderBand GroupHeader4;
        private GroupHeaderBand GroupHeader2;
        public XRLabel xrLabel55;
        public XRLabel xrLabel54;
        public XRLabel xrLabel56;
        public XRLabel xrLabel58;
        public XRLabel xrLabel57;
        private GroupHeaderBand GroupHeader5;
        public XRLabel xrLabel67;
        public XRLabel xrLabel66;
        public XRLabel xrLabel65;
        public XRLabel xrLabel70;
        public XRLabel xrLabel69;
        public XRLabel xrLabel68;
        public XRLabel xrLabel61;
        public XRLabel xrLabel60;
        public XRLabel xrLabel64;
        public XRLabel xrLabel63;
        public XRLabel xrLabel62;
        public XRLabel xrLabel35;
        public XRLabel ctxtCompanyAddress;
        private Parameter tcCompanyAddress;
        private CalculatedField calcAddress1;
        private CalculatedField calcAddress2;
        private CalculatedField calcAddress3;
        private CalculatedField calCityPincode;
        private CalculatedField calcCountry;
        private XRLine xrLine7;
        public XRLabel xrLabel34;
        private PageFooterBand PageFooter;
        private XRLine xrLine6;
        private Parameter ExchangeSebiNo;
        public XRLabel xrLabel42;
        public XRPageInfo xrPageInfo8;
        public XRLabel xrLabel40;
        public XRPageInfo xrPageInfo9;
        public XRLabel xrLabel50;
        public XRPageInfo xrPageInfo7;
        public XRLabel xrLabel41;
        public XRLabel xrLabel43;
        public XRLabel xrTxtFromDate;
        private Parameter tcFromDate;
        private Parameter tcCINNo;
        private GroupFooterBand GroupFooter4;
        private GroupFooterBand GroupFooter3;
        private XRLine xrLine4;
        private GroupFooterBand GroupFooter1;
        public XRLabel ctxtComplianceContact;
        public XRLabel xrLabel36;
        public XRLabel ctxtComplianceEmail;
        public XRLabel xrLabel13;
        public XRLabel xrLabel12;
        /// <summary>
        /// ExportPdf reads this parameter's Value and converts it to a string before exporting.
        /// </summary>
        private Parameter tcClientCode;
        private Parameter tcbexchange;
        private Parameter tlrundate;
        private Parameter tlruntime;
        private Parameter IsBenHolding;
        private Parameter moFile;
        private GroupFooterBand GroupFooter5;
        private XRSubreport xrSubreport1;
        private Parameter tlShowDemat;
        private CalculatedField calcAdd1;
        private CalculatedField calcAdd2;
        private CalculatedField calcAdd3;
        private CalculatedField calcAdd4;
        private Parameter tlSingleLine;
        public XRLabel ctxtFooterLine3;
        public XRLabel ctxtFooterLine1;
        public XRLabel ctxtFooterLine2;
        public XRLabel ctxtFooterLine5;
        public XRLabel ctxtFooterLine4;
        private XRLine xrLine8;
        private Parameter tlShowPageNumber;
        private Parameter tlFinConfirmation;
        private Parameter tcSpecialMessage;
        private GroupHeaderBand GroupHeader6;
        public XRLabel txtPinCode;
        public XRLabel txtAdd1;
        public XRLabel txtAdd2;
        public XRLabel txtCountry;
        public XRLabel xrLabel38;
        public XRLabel xrLabel16;
        public XRLabel txtAdd3;
        private GroupFooterBand GroupFooter6;
        public XRLabel xrLabel9;
        public XRLabel xrLabel7;
        private XRLine xrLine9;
        public XRLabel ctxtSpecialMessage;
        public XRLabel ctxtFooterLine13;
        public XRLabel ctxtFooterLine12;
        public XRLabel ctxtFooterLine11;
        public XRLabel ctxtFooterLine9;
        public XRLabel ctxtFooterLine10;
        public XRLabel ctxtFooterLine8;
        public XRLabel ctxtFooterLine7;
        public XRLabel ctxtFooterLine6;
        public XRLabel ctxtFooterLine14;
        public XRLabel ctxtFooterLine15;
        public XRLabel xrLabel17;
        public XRLabel xrLabel18;
        private XRPictureBox xrCompanyLogo;
        private XRLabel xrLabel26;
        private XRLabel xrLabel_DradeNorFooter;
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
        private XRPictureBox xrPictureBox1;
        private XRLabel xrLabel45;
        public XRLabel xrLabel39;
        public XRLabel xrLabel29;
        public XRLabel xrLabel33;
        public XRLabel xrLabel32;
        public XRLabel xrLabel28;
        public XRLabel xrLabel30;
        public XRLabel xrLabel31;
        public XRLabel xrLabel128;
        public XRLabel xrLabel8;
        public XRLabel xrLabel10;
        public XRLabel xrLabel11;
        public XRLabel xrLabel24;
        public XRLabel xrLabel25;
        private Parameter tnSkipPage;
        private GroupFooterBand GroupFooter7;
        public XRLabel xrLabel46;
        public XRLabel xrLabel47;
        public XRPageInfo xrPageInfo4;
        public XRLabel xrLabel48;
        public XRPageInfo xrPageInfo5;
        public XRLabel xrLabel49;
        public XRPageInfo xrPageInfo6;
        public XRLabel xrLabel51;
        public XRLabel xrLabel59;
        public XRLabel xrLabel53;
        public XRLabel xrLabel52;
        public XRLabel xrLabel15;
        private XRLabel xrLabel14;
        private XRLabel xrLabel37;
        public XRLabel xrLabel27;

        /// <summary>
        /// This overload keeps only the two DataSets; it does not set the logo, firm number or
        /// financial year, so those fields keep their defaults (null, empty, empty).
        /// </summary>
        public RptFinLedger(System.Data.DataSet moRpt, System.Data.DataSet moDemat, string path, MemoryStream logo)
        {
            // The designer controls must exist before any field is assigned or any handler is
            // attached, so this call comes first.
            InitializeComponent();
            this.moRpt = moRpt;
            this.moDemat = moDemat;
            // The handler is attached last, after the data fields are set, so a data request never
            // finds moRpt still unset.
            DataSourceDemanded += RptTest_DataSourceDemanded;
        }
        /// <summary>
        /// This overload stores the logo stream, dataset, firm number and financial year; moDemat
        /// stays null here.
        /// </summary>
        public RptFinLedger(System.Data.DataSet moRpt , System.IO.MemoryStream logo,string tcFirmNumber,string tcFinancialYear,bool llRunDate , bool llRunTime)
        {
            InitializeComponent();
            // The stream reference is stored as given; it is not read in this file.
            mLogo = logo;
            this.moRpt = moRpt;
             // If tcFirmNumber is null, lcFirmNumber becomes null, which is the case RunDateTime
             // guards against.
             lcFirmNumber = tcFirmNumber;
            lcFinancialYear = tcFinancialYear;
            // The handler is attached only after every field is set, the same order as the other
            // constructor.
            DataSourceDemanded += RptTest_DataSourceDemanded;
        }

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string loCompanyDetails = "";

        /// <summary>
        /// Defaults to true; it is public, so a caller can change it before the report is built.
        /// </summary>
        public bool llShowOpening = true;
        /// <summary>
        /// The debit/credit amount accumulators are public doubles that start at zero and are not
        /// reset anywhere in this file.
        /// </summary>
        public double lnDrAmount = 0, lnCrAmount = 0;
        /// <summary>
        /// The debit/credit balances also start at zero, with no reset shown here.
        /// </summary>
        public double lnDrBalance = 0, lnCrBalance = 0;
        /// <summary>
        /// Empty until the second constructor runs; the first constructor leaves it empty.
        /// </summary>
        private string lcFinancialYear = string.Empty;
        /// <summary>
        /// Defaults to empty, so RunDateTime's null check passes and the comparison fails, leaving
        /// the controls visible unless the second constructor stored the matching value.
        /// </summary>
        private string lcFirmNumber = string.Empty;
        /// <summary>
        /// Starts null; nothing in this file assigns it.
        /// </summary>
        private Image img = null;
        private MemoryStream mLogo = null;
        private System.ComponentModel.IContainer components = null;

        public void ExportPdf(string FileName)
        {
            // A null, empty or whitespace-only file name makes the method return quietly, with no
            // export and no exception.
            if ((!string.IsNullOrWhiteSpace(FileName)))
            {

                // Convert.ToString turns a null parameter value into an empty string, so
                // lcClientcodeFilter is never null after this line; for example, a Value of 1024
                // becomes "1024".
                lcClientcodeFilter = Convert.ToString(this.tcClientCode.Value);
                // The filter field is set before the export so that anything reading it during PDF
                // generation sees the current parameter value.
                base.ExportToPdf(FileName);
                
            }
            
        }

        private void RunDateTime()
        {
            // lcFirmNumber can be null only when the second constructor was passed a null firm
            // number; otherwise it is empty or the passed value.
            if (lcFirmNumber != null)
            {
                // This is an exact, case-sensitive match. Any other value, including an empty
                // string, leaves the four controls visible as designed.
                if (lcFirmNumber == "FOR-000001")
                {
                    // Only visibility changes here; the controls keep their place in the layout
                    // definition.
                    xrLabel42.Visible = false;
                    xrPageInfo8.Visible = false;
                    xrLabel40.Visible = false;
                    xrPageInfo9.Visible = false;
                }
            }
        }

        /// <summary>
        /// Runs each time the report asks for its data source and passes the work straight to
        /// AttachDatasource, so both constructors share one binding path.
        /// </summary>
        private void RptTest_DataSourceDemanded(object sender, EventArgs e)
        {
          AttachDatasource();
        }

    }
}
