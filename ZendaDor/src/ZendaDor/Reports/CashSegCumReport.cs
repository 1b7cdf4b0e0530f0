/*
 * Sets up a DevExpress cash segment report when the report asks for its data. It picks the
 * grouping, field bindings, headings and data source from an option code. The constructor stores a
 * DataSet, a logo stream and a firm number. The DataSourceDemanded handler then reads the
 * comma-separated CustomeParameter, and its first item selects the layout. The Cglobal255 and
 * Sglobal1006 options hide GroupHeader1, group through GroupHeader3, add a name column to
 * Tables[0] from Tables[1] and bind to that table. Every other option binds to the list
 * FillCashSegment builds from Tables[0].
 */
namespace ZendaDor.Reports
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Data;
    using System.Linq;
    using DevExpress.XtraReports.UI;
    using System.IO;
    public partial class CashSegCumReport : SolvoRa.Report.ReportBase
    {
        private DevExpress.XtraReports.Parameters.Parameter hdExchange;
        /// <summary>
        /// Heading parameters such as this one, hdCode, hdName, hdReportNo and hdSubHeading are set
        /// by name through Parameters["..."] in the data handler, not through these fields.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter hdMainHeading;
        private DevExpress.XtraReports.Parameters.Parameter hdBookType;
        private DevExpress.XtraReports.Parameters.Parameter hdCode;
        private DevExpress.XtraReports.Parameters.Parameter hdName;
        /// <summary>
        /// The handler splits this value on commas. Item 0 is the option code that picks the
        /// layout, and item 3, when present, is the page-break flag. Items 1 and 2 are not read in
        /// this class. The value must be set before data is demanded, because a null value throws
        /// when it is converted to a string.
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
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.XRLabel lblAdd1;
        private DevExpress.XtraReports.UI.XRLabel CTxtRptCompanyName;
        private DevExpress.XtraReports.UI.XRLabel lblAdd2;
        internal DevExpress.XtraReports.UI.XRLabel labTime;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel5;
        internal DevExpress.XtraReports.UI.XRPageInfo xrPageInfo3;
        internal DevExpress.XtraReports.UI.XRLabel labDate;
        internal DevExpress.XtraReports.UI.XRPageInfo DatePageInfo;
        internal DevExpress.XtraReports.UI.XRPageInfo TimePageInfo;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        internal DevExpress.XtraReports.UI.XRLabel xrAcctName;
        internal DevExpress.XtraReports.UI.XRLabel xrCode;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel2;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel1;
        internal DevExpress.XtraReports.UI.XRLabel xrBrkClass;
        internal DevExpress.XtraReports.UI.XRLabel xrPurch;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel6;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel3;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel10;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel9;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel8;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel16;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel15;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel14;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel20;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel19;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel18;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel17;
        internal DevExpress.XtraReports.UI.XRLabel cclientname;
        internal DevExpress.XtraReports.UI.XRLabel xcdcode;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel31;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel30;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel29;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel28;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel27;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel26;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel25;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel24;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel23;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel22;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel21;
        internal DevExpress.XtraReports.UI.XRLabel grosspurch;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader3;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter2;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel60;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel59;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel50;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel48;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel53;
        private DevExpress.XtraReports.UI.XRLine xrLine7;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private DevExpress.XtraReports.UI.XRPictureBox xrCompanyLogo;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRTable xrTable10;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow13;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell48;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell50;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell51;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell52;
        private DevExpress.XtraReports.UI.XRLabel xrLabel45;
        private DevExpress.XtraReports.UI.XRLabel xrLabel44;
        private DevExpress.XtraReports.UI.XRLabel xrLabel46;
        private DevExpress.XtraReports.UI.XRLabel xrLabel47;
        private DevExpress.XtraReports.Parameters.Parameter hdSubHeading;
        private DevExpress.XtraReports.UI.XRLabel lblReportNo;
        private DevExpress.XtraReports.UI.XRLabel xrLabel71;
        private DevExpress.XtraReports.UI.XRLabel dtxtFromDate;
        private DevExpress.XtraReports.UI.XRLabel dtxtToDate;
        private DevExpress.XtraReports.UI.XRLabel xrLabel72;
        /// <summary>
        /// This value and hdToDate go through Convert.ToDateTime and are written as dd/MM/yyyy.
        /// This happens only when the Cglobal255 sub-heading is built.
        /// </summary>
        public DevExpress.XtraReports.Parameters.Parameter hdFromDate;
        public DevExpress.XtraReports.Parameters.Parameter hdToDate;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel73;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel74;
        private DevExpress.XtraReports.UI.XRLabel xrLabel75;
        private DevExpress.XtraReports.UI.XRLabel xrLabel76;
        private DevExpress.XtraReports.UI.XRLabel xrLabel77;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel78;
        private DevExpress.XtraReports.UI.XRLabel ctxtSpecialMessage;
        private DevExpress.XtraReports.Parameters.Parameter pcSpecialMessage;
        private DevExpress.XtraReports.UI.XRLine xrLine1;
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
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        internal DevExpress.XtraReports.UI.XRLabel xrLabel56;
        /// <summary>
        /// The handler copies this value and tcTerminal into labels as strings. A null value gives
        /// an empty label, because Convert.ToString returns an empty string for null.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter tcClientName;
        private DevExpress.XtraReports.Parameters.Parameter tcTerminal;

        /// <summary>
        /// This value is set only by the constructor that takes data. With the parameterless
        /// constructor it stays empty, so the firm-number check in the handler never passes.
        /// </summary>
        private string lcFirmNumber = "";
        /// <summary>
        /// When this is null or zero length, no image is loaded and the logo box keeps its designer
        /// setting.
        /// </summary>
        private System.IO.MemoryStream mLogo = null;
        /// <summary>
        /// The handler reads Tables[0] for every option and also Tables[1] for the two global
        /// options. The DataSet given to the constructor must hold those tables. The default empty
        /// DataSet has none.
        /// </summary>
        private System.Data.DataSet moContract = new System.Data.DataSet();
        /// <summary>
        /// This holds item 0 of CustomeParameter and is filled each time data is demanded. Later
        /// checks in the same handler compare against it.
        /// </summary>
        private string tcOptionType = string.Empty;
        private string loCompanyDetails = "";
        private int RecordCount = 0;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// This constructor wires up the data handler but stores no firm number, logo or data. The
        /// handler then depends on whatever moContract holds.
        /// </summary>
        public CashSegCumReport()
        {
            InitializeComponent();
            // DataSourceDemanded fires when the report needs its data, which is after the caller
            // has set parameter values. Because of that, all layout choices are deferred to this
            // point instead of being made in the constructor.
            DataSourceDemanded += CashSegCumReport_DataSourceDemanded;
            GetRundate();
        }

        /// <summary>
        /// Of the arguments, only the DataSet, the logo stream and the firm number are kept. The
        /// DataSet is stored by reference, so columns the handler adds later appear in the caller's
        /// DataSet as well.
        /// </summary>
        public CashSegCumReport(System.Data.DataSet moRpt, System.IO.MemoryStream logo, string tcFirmNumber, String tcFinancialYear, bool llRunDate, Boolean llRunTime)
        {
            InitializeComponent();
            lcFirmNumber = tcFirmNumber;
            mLogo = logo;
            
            moContract = moRpt;
            DataSourceDemanded += CashSegCumReport_DataSourceDemanded;
        }

        private void GetRundate()
        {
        }
        #region [MsumBalPlan]


        /// <summary>
        /// Applies the layout in one pass. It fills the header labels, reads the option list, and
        /// builds the fallback ledger list. It then takes one of two large branches: the global
        /// options bind to Tables[0] directly, and every other option binds to the ledger list.
        /// Each branch adds bindings and group fields to controls and does not remove them.
        /// </summary>
        private void CashSegCumReport_DataSourceDemanded(object sender, EventArgs e)
        {
            xrLabel44.Text= Convert.ToString(tcClientName.Value);
            xrLabel77.Text = Convert.ToString(tcTerminal.Value);
            // Only this exact firm number turns on xrLabel78 and GroupFooter1. For any other firm
            // number they keep their designer visibility.
            if (lcFirmNumber == "UTI-000001")
            {
                xrLabel78.Visible = true;
                GroupFooter1.Visible = true;
            }
            
            DataSet loRptData = new DataSet();
            if (mLogo != null && mLogo.Length > 0)
            {
                xrCompanyLogo.Image = Image.FromStream(mLogo);
            }
            string LOFILENAME = lcFileName.Value.ToString();
            // For example, "Sglobal1006,a,b,1" splits into four items. tcOptionType becomes
            // "Sglobal1006" and item 3 is "1". An empty value splits into a single empty item.
            // That item matches no option code and falls through to the client layout at the end.
            String[] lcParams = CustomeParameter.Value.ToString().Split(new char[]{ ',' });
            tcOptionType = lcParams[0];

            // This refers to the same DataSet as moContract, not a copy. Columns added below
            // therefore change the stored data.
            loRptData = moContract;


            List<CashSegmentCumulativeSC> loSCLedger = null;
            // The list is built from Tables[0] before any name column is added. It is used only by
            // the non-global branches, at the final DataSource assignment.
            loSCLedger = FillCashSegment(loRptData.Tables[0]);


            // These two option codes show the terminal label pair filled above. Both codes also
            // reach the client layout below, where the special message is shown for them too.
            if (lcParams.GetValue(0).ToString() == "glnocade235" ||
                lcParams.GetValue(0).ToString() == "Famgobnet383")
            {
                xrLabel76.Visible = true;
                xrLabel77.Visible = true;
            }
            else
            {
                xrLabel76.Visible = false;
                xrLabel77.Visible = false;
            }

            // The count check keeps GetValue(3) from throwing when fewer than four items are
            // given. Later branches overwrite this BeforeBand setting for the scnofo options, the
            // client layout and Sglobal1006. It therefore remains only for Cglobal255 and
            // glnocade1NEW.
            if (lcParams.Count() > 3) 
            { 
                if (lcParams.GetValue(3).ToString() == "1") 
                {
                    GroupFooter2.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBand;
                }
            }

            // The global layouts hide every per-row label in GroupHeader1 and the header itself.
            // They group through GroupHeader3 and print from the table rows instead of the ledger
            // list.
            if (tcOptionType == "Cglobal255" || tcOptionType == "Sglobal1006")
            {
                xcdcode.Visible = false;
                cclientname.Visible = false;
                grosspurch.Visible = false;
                xrLabel21.Visible = false;
                xrLabel22.Visible = false;
                xrLabel23.Visible = false;
                xrLabel24.Visible = false;
                xrLabel25.Visible = false;
                xrLabel26.Visible = false;
                xrLabel27.Visible = false;
                xrLabel28.Visible = false;
                xrLabel29.Visible = false;
                xrLabel30.Visible = false;
                xrLabel31.Visible = false;
                // Both global codes meet this test, so the date range labels are hidden for every
                // option in this branch.
                if (lcParams.GetValue(0).ToString() == "Sglobal1006" || lcParams.GetValue(0).ToString() == "Cglobal255")
                {
                    xrLabel71.Visible = false;
                    dtxtFromDate.Visible = false;
                    dtxtToDate.Visible = false;
                    xrLabel72.Visible = false;
                }
                
                GroupHeader1.Visible = false;

                if (lcParams.GetValue(0).ToString() == "Cglobal255")
                {
                    // Cglobal255 groups by client code, and its sub-heading shows the From and To
                    // parameter dates as dd/MM/yyyy. Convert.ToDateTime throws if either value
                    // cannot be read as a date.
                    GroupField loGroupFields2 = new GroupField("CCLIENTCODE");
                    GroupHeader3.GroupFields.Add(loGroupFields2);
                    xrLabel47.Text = "Client Name ";
                    xrLabel46.Text = "Client Code ";
                    Parameters["hdMainHeading"].Value = "CLIENT WISE PORTFOLIO POSITION";
                    Parameters["hdSubHeading"].Value = "Transaction From: " + (Convert.ToDateTime(hdFromDate.Value)).ToString("dd/MM/yyyy") + "  To : " + Convert.ToDateTime(hdToDate.Value).ToString("dd/MM/yyyy");
                    moContract = loRptData;
                }
                else
                {
                    GroupField loGroupFields2 = new GroupField("CSCRIPCODE");
                    GroupHeader3.GroupFields.Add(loGroupFields2);
                    if (lcParams.GetValue(0).ToString() == "Sglobal1006")
                    {
                        xrLabel47.Text = "Scrip Name ";
                        xrLabel46.Text = "Scrip Code ";
                        xrLabel47.Visible = true;
                        xrLabel46.Visible = true;
                        // For Sglobal1006 the group footer repeats on every page, and a page break
                        // follows each group except the last one. This replaces any BeforeBand
                        // break set from item 3.
                        GroupFooter2.RepeatEveryPage = true;
                        GroupFooter2.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBandExceptLastEntry;
                        moContract = loRptData;
                    }
                    else
                    {
                        xrLabel47.Text = "Scrip Name ";
                        xrLabel46.Text = "Scrip Code ";
                        xrLabel45.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {

                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "CSCRIPCODE")});
                        DataSource = loRptData.Tables[0];
                    }
                }
                if (tcOptionType == "Sglobal1006" || tcOptionType == "Cglobal255")
                {
                    if (tcOptionType == "Sglobal1006")
                    {
                        // Columns.Add throws if Tables[0] already has a CSCRIPNAME column. The
                        // incoming table must not carry one.
                        loRptData.Tables[0].Columns.Add("CSCRIPNAME", typeof(string));


                        // Each row of Tables[0] takes the name of its first CSCRIPCODE match in
                        // Tables[1], or null when none matches. The group join yields exactly one
                        // result per row, and the results are read back by position.
                        var MyRegions =
                                from p in loRptData.Tables[0].AsEnumerable()
                                join d in loRptData.Tables[1].AsEnumerable() on p.Field<string>("CSCRIPCODE") equals
                     d.Field<string>("CSCRIPCODE") into g
                                select new
                                {
                                    CSCRIPNAME = g.Select(x => x.Field<string>("CSCRIPNAME")).FirstOrDefault()
                                };
                        // Writes the name for row i from the i-th join result. The group join keeps
                        // the order of Tables[0] with one result per row, so positions line up.
                        for (int i = 0; i < loRptData.Tables[0].Rows.Count; i++)
                        {
                            loRptData.Tables[0].Rows[i].SetField("CSCRIPNAME", MyRegions.ElementAt(i).CSCRIPNAME);
                        }
                        // The group header code label shows the scrip code that GroupHeader3
                        // groups on.
                        xrLabel45.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {

                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "CSCRIPCODE")});
                    }
                    else
                    {
                        // The client name comes from the FIBSACCT column of the first Tables[1]
                        // row whose OOWNCODE equals the row's CCLIENTCODE.
                        loRptData.Tables[0].Columns.Add("CCLIENTNAME", typeof(string));


                        var MyRegions =
                                from p in loRptData.Tables[0].AsEnumerable()
                                join d in loRptData.Tables[1].AsEnumerable() on p.Field<string>("CCLIENTCODE") equals
                     d.Field<string>("OOWNCODE") into g
                                select new
                                {
                                    CCLIENTNAME = g.Select(x => x.Field<string>("FIBSACCT")).FirstOrDefault()
                                };
                        // Fills CCLIENTNAME row by row from the join results. A client code with
                        // no OOWNCODE row in Tables[1] gets a null name.
                        for (int i = 0; i < loRptData.Tables[0].Rows.Count; i++)
                        {
                            loRptData.Tables[0].Rows[i].SetField("CCLIENTNAME", MyRegions.ElementAt(i).CCLIENTNAME);
                        }


                        // The group header code label shows the client code that GroupHeader3
                        // groups on for Cglobal255.
                        xrLabel45.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {

                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "CCLIENTCODE")});
                    }
                }

                // The global layouts print from Tables[0] after the name column has been filled.
                // The ledger list built earlier is not used in this branch.
                DataSource = loRptData.Tables[0];
            }
            else
            {
                // The scnofo options group GroupHeader1 by scrip and list client code and name on
                // each row. scnofo287 sets report number 429, and scnofo281 sets 079.
                if (lcParams.GetValue(0).ToString() == "scnofo281" || lcParams.GetValue(0).ToString() == "scnofo287")
                {
                    Parameters["hdCode"].Value = "Client Code";
                    Parameters["hdName"].Value = "Client Name";
                    if (lcParams.GetValue(0).ToString() == "scnofo287")
                        Parameters["hdReportNo"].Value = "429";
                    else
                        Parameters["hdReportNo"].Value = "079";
                    Parameters["hdMainHeading"].Value = "SCRIP GLOBAL NET POSITION";
                    // Item 3, when present, is "1" for a page break after each group.
                    if (lcParams.Count() > 3 && lcParams.GetValue(3).ToString() == "1")
                        GroupFooter2.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBandExceptLastEntry;
                    else
                        GroupFooter2.PageBreak = DevExpress.XtraReports.UI.PageBreak.None;
                    // Two group fields on one header start a new group whenever the scrip code or
                    // the scrip name changes.
                    GroupField loGroupFields = new GroupField("CSCRIPCODE");
                    GroupHeader1.GroupFields.Add(loGroupFields);
                    GroupField loGroupFields1 = new GroupField("CSCRIPNAME");
                    GroupHeader1.GroupFields.Add(loGroupFields1);
                    xcdcode.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "CCLIENTCODE")});
                    cclientname.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "CCLIENTNAME")});

                    xrLabel45.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "CSCRIPCODE")});
                    xrLabel46.Text = "Scrip Code";
                    xrLabel47.Text = "Scrip Name";
                }
                else if (lcParams.GetValue(0).ToString() == "glnocade1NEW")
                {

                    // glnocade1NEW groups GroupHeader3 by client, and each row shows scrip code
                    // and name. The header labels are renamed to Account Code and Account Name.
                    Parameters["hdCode"].Value = "Scrip Code";
                    Parameters["hdName"].Value = "Scrip Name";
                    Parameters["hdReportNo"].Value = "228";
                    Parameters["hdMainHeading"].Value = "EXCHANGE WISE GLOBAL NET POSITION";

                    GroupField loGroupFields = new GroupField("CCLIENTCODE");
                    GroupHeader3.GroupFields.Add(loGroupFields);

                    xcdcode.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "CSCRIPCODE")});
                    cclientname.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "CSCRIPNAME")});

                    xrLabel45.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "CCLIENTCODE")});
                    xrLabel46.Text = "Account Code";
                    xrLabel46.WordWrap = false;
                    xrLabel46.Font = new Font("Times New Roman", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                    xrLabel47.Text = "Account Name";
                    xrLabel47.WordWrap = false;
                    xrLabel47.Font = new Font("Times New Roman", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

                    // These bold fonts replace the regular ones set just above. The two header
                    // labels end up as bold 9-point Times New Roman, with word wrap off.
                    xrLabel47.Font = new Font("Times New Roman", 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                    xrLabel46.Font = new Font("Times New Roman", 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                }
                else
                {
                    // glnocade241 hides the date range labels but otherwise uses the client layout
                    // below.
                    if (lcParams.GetValue(0).ToString() == "glnocade241")
                    {
                        xrLabel71.Visible = false;
                        dtxtFromDate.Visible = false;
                        dtxtToDate.Visible = false;
                        xrLabel72.Visible = false;
                    }

                    // This is the client layout. It covers every option code not matched above,
                    // including an empty one: GroupHeader1 groups by client code and each row
                    // shows scrip code and name.
                    Parameters["hdCode"].Value = "Scrip Code";
                    Parameters["hdName"].Value = "Scrip Name";
                    Parameters["hdReportNo"].Value = "228";
                    Parameters["hdMainHeading"].Value = "CLIENT GLOBAL NET POSITION";
                    // As in the scrip branch, item 3 is read only when present.
                    if (lcParams.Count() > 3 && lcParams.GetValue(3).ToString() == "1")
                        GroupFooter2.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBandExceptLastEntry;
                    else
                        GroupFooter2.PageBreak = DevExpress.XtraReports.UI.PageBreak.None;
                    GroupField loGroupFields = new GroupField("CCLIENTCODE");
                    GroupHeader1.GroupFields.Add(loGroupFields);

                    xcdcode.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "CSCRIPCODE")});
                    cclientname.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "CSCRIPNAME")});

                    xrLabel45.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                        new DevExpress.XtraReports.UI.XRBinding("Text", null, "CCLIENTCODE")});
                    xrLabel46.Text = "Client Code";
                    xrLabel47.Text = "Client Name";
                    // The special message is shown only for these two codes. It is taken from the
                    // pcSpecialMessage parameter, and a null value gives an empty message.
                    if (tcOptionType == "glnocade235" || tcOptionType == "Famgobnet383")
                    {
                        ctxtSpecialMessage.Text = Convert.ToString(Parameters["pcSpecialMessage"].Value);
                        ctxtSpecialMessage.Visible = true;
                    }
                }
                // Every non-global layout prints from the ledger list built from Tables[0]. The
                // bindings above therefore refer to that list's field names.
                DataSource = loSCLedger;
            }


        }

        private void Detail_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {


        }

        private void GroupHeader3_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {

        }
        #endregion
    }
}
