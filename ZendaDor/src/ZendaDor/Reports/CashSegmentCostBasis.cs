/*
 * Builds a DevExpress cash segment report from the first table of a supplied DataSet. When the
 * report asks for data, the DataSourceDemanded handler turns each row into a
 * CashSegmentCostPriceSC object, sets the heading parameters and adds one group field and the
 * label bindings, then assigns the list as DataSource. The value of tcOptionType picks the layout.
 * One layout groups by scrip code and lists clients in the detail rows. The other groups by client
 * code and lists scrips. The *LS helpers turn DBNull or blank cells into an empty string, 0 or a
 * default DateTime, so the mapping and bindings never see DBNull.
 */
using SolvoRa.Report;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data.SqlClient;
using System.Data;
using System.ComponentModel;
using System.Drawing;

using System.Web.Hosting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
namespace ZendaDor.Reports
{
    public partial class CashSegmentCostBasis : ReportBase
    {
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
        public Parameter tcFileName;
        public Parameter tcFileExt;
        public Parameter pcCompanyName;
        public Parameter lcFinancialYear;
        public Parameter tcOptionType;
        public Parameter tdFromdate;
        public Parameter tdTodate;
        public Parameter tcExchange;
        public Parameter tcBookType;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private PageHeaderBand PageHeader;
        private GroupHeaderBand GroupHeader1;
        private GroupHeaderBand GroupHeader2;
        private GroupFooterBand GroupFooter1;
        internal XRPageInfo DatePageInfo;
        internal XRLabel labDate;
        internal XRLabel labTime;
        internal XRPageInfo TimePageInfo;
        private XRLabel CTxtRptCompanyName;
        private XRLabel lblAdd1;
        private XRLabel lblAdd2;
        private XRPictureBox xrCompanyLogo;
        internal XRPageInfo xrPageInfo3;
        internal XRLabel xrLabel5;
        internal XRLabel xrCode;
        internal XRLabel xrLabel18;
        internal XRLabel xrLabel20;
        internal XRLabel xrLabel17;
        internal XRLabel xrLabel10;
        internal XRLabel xrLabel9;
        internal XRLabel xrLabel1;
        internal XRLabel xrLabel8;
        internal XRLabel xrLabel6;
        internal XRLabel xrLabel3;
        internal XRLabel xrPurch;
        internal XRLabel xrBrkClass;
        internal XRLabel xrAcctName;
        internal XRLabel xrLabel19;
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell3;
        private XRLabel xrLabel47;
        private XRLabel xrLabel46;
        internal XRLabel xrLabel45;
        internal XRLabel xrLabel44;
        internal XRLabel xcdcode;
        internal XRLabel cclientname;
        internal XRLabel grosspurch;
        internal XRLabel xrLabel21;
        internal XRLabel xrLabel22;
        internal XRLabel xrLabel23;
        internal XRLabel xrLabel24;
        internal XRLabel xrLabel25;
        internal XRLabel xrLabel29;
        internal XRLabel xrLabel30;
        internal XRLabel xrLabel31;
        internal XRLabel xrLabel48;
        internal XRLabel xrLabel49;
        internal XRLabel xrProLossSum;
        internal XRLabel xrLabel60;
        private XRPanel xrPanel1;
        internal XRLabel xrLabel13;
        private XRLine xrLine1;
        private XRLine xrLine2;
        internal XRLabel xrLabel2;
        internal XRLabel xrrunrptno;
        internal XRLabel xrLabel11;
        internal XRLabel xrLabel7;
        internal XRLabel xrLabel4;
        internal XRLabel xrProLoss;
        internal XRLabel xrLabel12;
        internal XRLabel xrNetAvg;
        internal XRLabel xrOSStkVI;
        internal XRLabel xrOSStk;
        internal XRLabel xrLabel33;
        internal XRLabel xrLabel16;
        internal XRLabel xrLabel15;
        internal XRLabel xrLabel14;
        private GroupHeaderBand GroupHeader3;
        private XRLabel xrLabel26;
        private XRLabel xrLabel27;
        private XRLabel xrLabel28;
        private XRLabel xrLabel32;
        private XRLabel xrLabel34;
        private XRLabel xrLabel35;
        private XRLabel xrLabel36;
        private XRLabel xrLabel37;
        private PageFooterBand PageFooter;
        private XRTable xrTable10;
        private XRTableRow xrTableRow13;
        private XRTableCell xrTableCell48;
        private XRTableCell xrTableCell50;
        private XRTableCell xrTableCell51;
        private XRTableCell xrTableCell52;
        public Parameter tcReportType;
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
        private Parameter tcClientName;

        /// <summary>
        /// Text added, in upper case, to the end of the main heading in both layouts; it stays
        /// empty when the parameterless constructor is used.
        /// </summary>
        string lcReportHeading = "";

        /// <summary>
        /// Optional logo stream; when it is null or empty the logo picture box is left as designed.
        /// </summary>
        MemoryStream mLogo = null;
        /// <summary>
        /// Source data; the handler reads only Tables[0], so at least one table must be assigned
        /// before the report asks for data.
        /// </summary>
        DataSet moContract = new DataSet();
        int RecordCount = 0;

        /// <summary>
        /// Designer container; Dispose releases it.
        /// </summary>
        private IContainer components = null;
       
        public CashSegmentCostBasis()
        {
            InitializeComponent();

            // The handler removes itself after its first run, so each instance configures bindings
            // and grouping only once.
            DataSourceDemanded += new EventHandler<EventArgs>(CashSegmentCostBasis_DataSourceDemanded);
        }

        /// <summary>
        /// Keeps the data set, logo and heading text for the DataSourceDemanded handler, which does
        /// all the data and layout work.
        /// </summary>
        public CashSegmentCostBasis(DataSet moRpt, MemoryStream logo, string tcFirmNumber, string tcFinancialYear, Boolean llRunDate, Boolean llRunTime, string tcMethodtype)
        {
            InitializeComponent();

            mLogo = logo;
            moContract = moRpt;
            lcReportHeading = tcMethodtype;
            
            DataSourceDemanded += new EventHandler<EventArgs>(CashSegmentCostBasis_DataSourceDemanded);
        }

        /// <summary>
        /// Runs when the report needs data. It reads the report parameters, converts the source
        /// table, applies the layout for tcOptionType and finally sets DataSource.
        /// </summary>
        void CashSegmentCostBasis_DataSourceDemanded(object sender, EventArgs e)
        {
            try
            {
                // Convert.ToString returns an empty string for a null parameter value, so the
                // label is blanked rather than throwing.
                xrLabel44.Text = Convert.ToString(tcClientName.Value);

                var lodataset = new DataSet();

                // The length check skips a zero-byte stream, which Image.FromStream could not
                // decode.
                if (mLogo != null && mLogo.Length > 0)
                {
                    xrCompanyLogo.Image = Image.FromStream(mLogo);
                }

                var strArray = CustomeParameter.Value.ToString().Split(',');
                var fileName = tcFileName.Value.ToString();

                var CashSegmentCostPrice = new List<CashSegmentCostPriceSC>();
                DataTable Dt = new DataTable();
                // Only the first table of the supplied data set is used.
                Dt = moContract.Tables[0];

                // A null table gives a null list, and an empty table gives an empty list, so the
                // report renders with no detail rows.
                CashSegmentCostPrice = FillCashSegmentCostPrice(Dt);

                // Only for this option value, three extra labels are bound to the purchase
                // average, sales average and market rate. The "{0:n2}" format uses group
                // separators and two decimals, so 1234.5 prints as 1,234.50 in an invariant-like
                // culture.
                if (tcOptionType.Value.ToString() == "glnocade1315")
                {
                    xrLabel22.DataBindings.AddRange(new[] { new XRBinding("Text", null, "NPURCHAVG", "{0:n2}") });
                    xrLabel25.DataBindings.AddRange(new[] { new XRBinding("Text", null, "NSALESAVG", "{0:n2}") });
                    xrLabel29.DataBindings.AddRange(new[] { new XRBinding("Text", null, "NMARKETRATE", "{0:n2}") });
                }

                // This branch and the else branch set the same parameters. They differ only in the
                // heading text, the group field and which fields fill the code and name labels.
                if (tcOptionType.Value.ToString()=="scnofo2483")
                {
                    Parameters["hdCode"].Value = "Client Code";
                    Parameters["hdName"].Value = "Client Name";
                    Parameters["hdReportNo"].Value = "289";
                    Parameters["hdMainHeading"].Value = "SCRIP WISE SEGMENT DETAIL - " + lcReportHeading.ToUpper();

                    // Grouping on CSCRIPCODE gives one GroupHeader2 per scrip. Its header label
                    // shows the scrip code, and the detail labels show the client code and name.
                    GroupField field1 = new GroupField("CSCRIPCODE");
                    GroupHeader2.GroupFields.Add(field1);

                    xcdcode.DataBindings.AddRange(new[] { new XRBinding("Text", null, "CCLIENTCODE") });
                    cclientname.DataBindings.AddRange(new[] { new XRBinding("Text", null, "CCLIENTNAME") });
                    xrLabel45.DataBindings.AddRange(new[] { new XRBinding("Text", null, "CSCRIPCODE") });
                    xrLabel46.Text = "Scrip Code";
                    xrLabel46.WordWrap = false;
                    xrLabel46.Font = new System.Drawing.Font("Times New Roman", 9F, FontStyle.Regular,
                   GraphicsUnit.Point, ((byte)(0)));
                    xrLabel47.Text = "Scrip Name";
                    xrLabel47.WordWrap = false;
                    xrLabel47.Font = new System.Drawing.Font("Times New Roman", 9F, FontStyle.Regular,
                   GraphicsUnit.Point, ((byte)(0)));
                    xrLabel44.Font = new System.Drawing.Font("Times New Roman", 9F, FontStyle.Bold,
                   GraphicsUnit.Point, ((byte)(0)));
                    xrLabel45.Font = new System.Drawing.Font("Times New Roman", 9F, FontStyle.Bold,
                   GraphicsUnit.Point, ((byte)(0)));
                }
                else
                {
                    Parameters["hdCode"].Value = "Client Code";
                    Parameters["hdName"].Value = "Client Name";
                    Parameters["hdReportNo"].Value = "289";
                    Parameters["hdMainHeading"].Value = "CASH SEGMENT DETAIL - " + lcReportHeading.ToUpper();

                    // Grouping on CCLIENTCODE reverses the scrip branch: one group per client,
                    // with scrip code and name in the detail rows.
                    GroupField field1 = new GroupField("CCLIENTCODE");
                    GroupHeader2.GroupFields.Add(field1);

                    xcdcode.DataBindings.AddRange(new[] { new XRBinding("Text", null, "CSCRIPCODE") });
                    cclientname.DataBindings.AddRange(new[] { new XRBinding("Text", null, "CSCRIPNAME") });
                    xrLabel45.DataBindings.AddRange(new[] { new XRBinding("Text", null, "CCLIENTCODE") });
                    xrLabel46.Text = "Account Code";
                    xrLabel46.WordWrap = false;
                    xrLabel46.Font = new System.Drawing.Font("Times New Roman", 9F, FontStyle.Regular,
                   GraphicsUnit.Point, ((byte)(0)));
                    xrLabel47.Text = "Account Name";
                    xrLabel47.WordWrap = false;
                    xrLabel47.Font = new System.Drawing.Font("Times New Roman", 9F, FontStyle.Regular,
                   GraphicsUnit.Point, ((byte)(0)));
                    xrLabel44.Font = new System.Drawing.Font("Times New Roman", 9F, FontStyle.Bold,
                   GraphicsUnit.Point, ((byte)(0)));
                    xrLabel45.Font = new System.Drawing.Font("Times New Roman", 9F, FontStyle.Bold,
                   GraphicsUnit.Point, ((byte)(0)));
                }

                // Unsubscribing stops a later data request from adding a second group field and
                // duplicate bindings to the same labels.
                DataSourceDemanded -= new EventHandler<EventArgs>(CashSegmentCostBasis_DataSourceDemanded);
                // The list is bound directly, so the binding member names used above must match
                // CashSegmentCostPriceSC property names.
                DataSource = CashSegmentCostPrice;
            }

            catch (Exception)
            {
                // Rethrowing with a bare throw keeps the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Projects every DataRow into a CashSegmentCostPriceSC. Each named column must exist in
        /// the table, because the DataRow indexer throws ArgumentException for an unknown column
        /// name. Blank or DBNull text becomes an empty string, and blank or unparsable numbers
        /// become 0.
        /// </summary>
        public List<CashSegmentCostPriceSC> FillCashSegmentCostPrice(DataTable loDataTable)
        {
            List<CashSegmentCostPriceSC> dataList = null;

            try
            {
                {
                    if (loDataTable != null)
                        dataList = loDataTable.Rows.Cast<DataRow>().Select(dr => new CashSegmentCostPriceSC()
                        {
                            CCLIENTCODE = StringLS(dr["CCLIENTCODE"]),
                            CCLIENTNAME = StringLS(dr["CCLIENTNAME"]),
                            CSCRIPCODE = StringLS(dr["CSCRIPCODE"]),
                            CSCRIPNAME = StringLS(dr["CSCRIPNAME"]),

                            NPROLOSS = DoubleLS(dr["NPROLOSS"]),
                            NPURCHQTY = DoubleLS(dr["NPURCHQTY"]),
                            NPURCHVALUE = DoubleLS(dr["NPURCHVALUE"]),
                            NBROKERAGE = DoubleLS(dr["NBROKERAGE"]),
                            NPURCHAVG = DoubleLS(dr["NPURCHAVG"]),
                            NSALESAVG = DoubleLS(dr["NSALESAVG"]),
                            NMARKETRATE = DoubleLS(dr["NMARKETRATE"]),
                        }).ToList();
                }
            }
            finally
            {

            }

            return dataList;
        }

        /// <summary>
        /// Returns the trimmed text of a cell. For example, "  AB " gives "AB". A blank,
        /// whitespace-only or DBNull cell gives an empty string when Nullval is true and a single
        /// space when it is false. Convert.ToString turns DBNull into an empty string, so the blank
        /// check alone already catches it.
        /// </summary>
        public string StringLS(object ColumnValue, bool Nullval = true)
        {
            if ((Convert.ToString(ColumnValue).Trim() != string.Empty && ColumnValue != DBNull.Value))
                return (Convert.ToString(ColumnValue).Trim());
            else
                return (Nullval ? string.Empty : " ");
        }

        public double DoubleLS(object ColumnValue)
        {
            try
            {
                if ((Convert.ToString(ColumnValue).Trim() != string.Empty && ColumnValue != DBNull.Value))
                    return (Convert.ToDouble(ColumnValue));
                else
                    return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the converted date, or new DateTime() (equal to DateTime.MinValue) for DBNull,
        /// null or whitespace. Unlike DoubleLS, a value that cannot be converted throws.
        /// </summary>
        public DateTime DateTimeLS(object vColumnname)
        {
            if (!DBNull.Value.Equals(vColumnname) && !string.IsNullOrWhiteSpace(Convert.ToString(vColumnname)))
            {
                return Convert.ToDateTime(vColumnname);
            }
            else
            {
                return new DateTime();
            }
        }

        /// <summary>
        /// Blank or DBNull cells give 0, and there is no catch, so conversion errors propagate. A
        /// string such as "12.7" throws FormatException, while a double cell is rounded to even:
        /// 12.5 gives 12 and 12.7 gives 13.
        /// </summary>
        public int Int32LS(object ColumnValue)
        {
            if ((Convert.ToString(ColumnValue).Trim() != string.Empty && ColumnValue != DBNull.Value))
                return (Convert.ToInt32(ColumnValue));
            else
                return 0;
        }

        /// <summary>
        /// Returns the profit/loss cell minus the brokerage cell, for example 500 - 20 = 480. It
        /// returns 0 when either column name is missing from the table, so a partial schema does
        /// not throw. Blank values count as 0 through DoubleLS.
        /// </summary>
        private double getValue(DataRow dr, DataTable loDataTable, String lcProLoss, String Brokerage)
        {
            if (loDataTable.Columns.Contains(Brokerage) && loDataTable.Columns.Contains(lcProLoss))
                return DoubleLS(dr[lcProLoss]) - DoubleLS(dr[Brokerage]);
            else
                return 0;

        }

        /// <summary>
        /// Disposes the designer components only during explicit disposal, then lets the base
        /// report release its own resources.
        /// </summary>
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
