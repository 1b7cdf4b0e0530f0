using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraPrinting;
using System.IO;
using DevExpress.XtraCharts;
using System.Diagnostics;
using PelriZa.Model;
namespace SolvoRa.Report.Report.MainReport
{
    public partial class ClientBillReport : ReportBase // DevExpress.XtraReports.UI.XtraReport
    {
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
        MemoryStream _logo = null;
        string loCompanyDetails = "";
        public DevExpress.XtraReports.Parameters.Parameter lcFinancialYear;
        public DevExpress.XtraReports.Parameters.Parameter tcPageSkip;
        private int RecordCount = 0;
        List<GetClientBill> listCashSeg = null;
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
        public ClientBillReport()
        {
            InitializeComponent();
            this.DataSourceDemanded += new EventHandler<EventArgs>(ClientBillReport_DataSourceDemanded);
            GetRundate();
        }
        public ClientBillReport(DataSet moRpt, string path, MemoryStream logo, string tcFinancialYear, string loCompanyDtls, string OptType = "")
        {
            InitializeComponent();
            _logo = logo;
            // A null or empty logo stream leaves the picture box with its design-time image.
            if (logo != null && logo.Length > 0)
            {
                xrCompanyLogo.Image = Image.FromStream(logo);
            }
            loCompanyDetails = loCompanyDtls;
            List<string> loCompData = new List<string>();
            // The company details string is pipe-delimited. Field 20, if present and not blank, is
            // the special message shown on the bill.
            loCompData.AddRange(loCompanyDetails.Split(new string[] { "|" }, StringSplitOptions.None));
            var loCompany = loCompanyDetails.Split(new string[] { "|" }, StringSplitOptions.None);
            // ElementAtOrDefault returns null past the end, so fewer than 21 fields leave the
            // message label unchanged.
            if (loCompany.ElementAtOrDefault(20) != null)
                this.ctxtSplMsg.Text = !string.IsNullOrWhiteSpace(loCompany[20]) ? loCompany[20] : "";
            this.moRpt = moRpt;
            _FinancialYear = tcFinancialYear;


            this.DataSourceDemanded += new EventHandler<EventArgs>(ClientBillReport_DataSourceDemanded);
        }

        public void ExportPdf(string FileName, string _Password)
        {
            if (!string.IsNullOrWhiteSpace(_Password))
            {
                PdfExportOptions exportOptions = new PdfExportOptions();
                // The password is trimmed before use, so leading or trailing spaces are not part
                // of the open password. A blank or whitespace-only password exports the PDF
                // without protection.
                exportOptions.PasswordSecurityOptions.OpenPassword = _Password.Trim();
                base.ExportToPdf(FileName, exportOptions);
            }
            else
                base.ExportToPdf(FileName);

        }

        private void GetRundate()
        {
            labDate.Visible = labTime.Visible = true;


        }

        /// <summary>
        /// The data is loaded lazily when the report engine asks for it, so the parameters set by
        /// the caller are read at render time, not at construction.
        /// </summary>
        void ClientBillReport_DataSourceDemanded(object sender, EventArgs e)
        {
            AttachDataSource();

        }

        public void AttachDataSource()
        {
            try
            {
                List<getClientlisttable> listAccounts;
                string[] loCompData = this.loCompanyDetails.Split(new string[] { "|" }, StringSplitOptions.None);
                if (loCompData.Length > 20)
                    this.ctxtSplMsg.Text = !string.IsNullOrWhiteSpace(loCompData[20]) ? loCompData[20] : "";
                // A non-blank file name replaces whatever DataSet the constructor supplied with
                // one read from "<download path>\<name>.xml". With a blank name the report keeps
                // using moRpt as it was passed in.
                if (((lcFileName.Value)).ToString().Trim() != string.Empty)
                {
                    this.moRpt = new DataSet();
                    if (_logo != null && _logo.Length > 0)
                    {
                        xrCompanyLogo.Image = Image.FromStream(_logo);
                        xrCompanyLogo.Sizing = ImageSizeMode.StretchImage;
                    }
                    string lcFil = (lcFileName.Value).ToString();
                    string xmlFilePath = DrariTecBOService.bllBase.getDownloadPath() + "\\" + Convert.ToString(lcFil) + ".xml";
                    string[] pcSubTitle = ((CustomeParameter.Value)).ToString().Split(',');
                    this.moRpt.ReadXml(xmlFilePath);

                }
                listAccounts = null;
                // With fewer than three tables, listAccounts, listCashSeg and listSebiRegJuri stay
                // null, or keep their values from an earlier run. The CIN lookup just below then
                // dereferences a null, and the catch records it.
                if (this.moRpt.Tables.Count >= 3)
                {
                    listAccounts = FillAccounts(this.moRpt.Tables[0]);
                    listCashSeg = FillClientBill(this.moRpt.Tables[1], true);
                    listSebiRegJuri = FillExchangemaster(this.moRpt.Tables[2]);

                }

                // Only the first exchange-master row supplies the CIN. An empty table gives
                // FirstOrDefault a null, and the exception goes to the catch block.
                if (string.IsNullOrWhiteSpace(listSebiRegJuri.FirstOrDefault().CCINNUMBER.ToString()))
                    xrCINNo.Text = string.Empty;
                else
                    xrCINNo.Text = "CIN NO :" + listSebiRegJuri.FirstOrDefault().CCINNUMBER.ToString();

                // The client names are filled in before the report is bound, because the group
                // headers show CCLIENTNAME. If listAccounts is null because the export had fewer
                // than three tables, this step is skipped, but listCashSeg is then null too, so
                // the call throws first.
                listCashSeg.ForEach(delegate(GetClientBill m)
                {
                    if (listAccounts != null)
                    {
                        if (string.IsNullOrWhiteSpace(m.CCLIENTNAME))
                        {
                            // A client code in the accounts table carries a "/50" or "/06" suffix,
                            // so the bill's bare code is tried with both. FirstOrDefault takes
                            // whichever matching row comes first. When no row matches, the name
                            // stays blank.
                            var row = listAccounts.Where(p => p.CCLIENTCODE == m.CCLIENTCODE + "/50" || p.CCLIENTCODE == m.CCLIENTCODE + "/06").FirstOrDefault();
                            if (row != null)
                                m.CCLIENTNAME = row.CCLIENTNAME;
                        }
                        else
                        {
                            // Only RM, CM and CS book types have an existing name replaced, and
                            // only by an accounts row whose name differs from it. Rows of other
                            // book types keep the name they came with.
                            if (m.CBOOKTYPECODE == "RM" || m.CBOOKTYPECODE == "CM" || m.CBOOKTYPECODE == "CS")
                            {
                                var row = listAccounts.Where(p => (p.CCLIENTCODE == m.CCLIENTCODE + "/50" || p.CCLIENTCODE == m.CCLIENTCODE + "/06") && p.CCLIENTNAME != m.CCLIENTNAME).FirstOrDefault();
                                if (row != null)
                                    m.CCLIENTNAME = row.CCLIENTNAME;
                            }
                        }
                    }
                });
                this.Parameters["hdCode"].Value = "Scrip Code";
                this.Parameters["hdName"].Value = "Scrip Name";
                this.Parameters["hdReportNo"].Value = "289";
                this.Parameters["hdMainHeading"].Value = "CLIENT BILL REPORT FOR F.Y.:" + _FinancialYear;

                #region Get Numbers and Date
                // One row is kept per client, exchange and book type, taking the first row of each
                // group, so its bill number, bill date and ledger balance stand for the whole
                // group. The list of kept rows also drives the page-break choice below.
                var ClientwiseSettleNo = listCashSeg.GroupBy(x => new { x.CCLIENTCODE, x.CEXCH, x.CBOOKTYPECODE }).Select(y => y.First()).ToList();
                foreach (var item1 in ClientwiseSettleNo)
                {
                    // This reads Tables[4] even though the count check above only requires three
                    // tables, so an export with fewer than five tables throws here and the catch
                    // below swallows it. Rows are matched on scrip code and client code only; the
                    // settlement check follows.
                    var row = moRpt.Tables[4].AsEnumerable().Where(m => Convert.ToString(m["CSCRIPCODE"]) == item1.CSCRIPCODE && Convert.ToString(m["CCLIENTCODE"]) == item1.CCLIENTCODE).ToList();
                    foreach (DataRow item in row)
                    {
                        // NSETTLEMENT is a double on the bill row but the table value is converted
                        // to Int64 before comparing, so only whole-number settlements match. If
                        // several table rows match, the last one wins.
                        if (Convert.ToInt64(item["NSETTLEMENT"]) == item1.NSETTLEMENT)
                        {
                            item1.CBillnumber = item["BILLNUMBER"].ToString();
                            item1.CBillDate = Convert.ToDateTime(item["BILLDATE"]);
                            item1.NLedgerBalance = Convert.ToDouble(item["NLEDBALANCE"]);
                        }
                    }
                }
                #endregion

                // With page skip "1", each client group ends with a page break, except after the
                // last one, and the footer repeats on every page. Otherwise there is no break, and
                // the footer repeats only when there is a single client/exchange/book group.
                if (((tcPageSkip.Value).ToString()) == "1")
                {
                    this.GroupFooter1.RepeatEveryPage = true;
                    this.GroupFooter2.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBandExceptLastEntry;
                }
                else
                {

                    if (ClientwiseSettleNo.Count > 1)
                        this.GroupFooter1.RepeatEveryPage = false;
                    else
                        this.GroupFooter1.RepeatEveryPage = true;

                    this.GroupFooter2.PageBreak = DevExpress.XtraReports.UI.PageBreak.None;
                }



                // Group fields and bindings are added on every call. If the data source is
                // demanded more than once on the same instance, the same field is added again.
                DevExpress.XtraReports.UI.GroupField field = new DevExpress.XtraReports.UI.GroupField("CCLIENTCODE");
                this.GroupHeader2.GroupFields.Add(field);

                DevExpress.XtraReports.UI.GroupField fieldExch = new DevExpress.XtraReports.UI.GroupField("CEXCH");
                this.GroupHeader3.GroupFields.Add(fieldExch);

                // GroupHeader3 nests exchange and book type inside the client grouping on
                // GroupHeader2. The grouping uses CBOOKTYPE, while the filtering and name fix-up
                // use CBOOKTYPECODE.
                DevExpress.XtraReports.UI.GroupField fieldBookType = new DevExpress.XtraReports.UI.GroupField("CBOOKTYPE");
                this.GroupHeader3.GroupFields.Add(fieldBookType);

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

                this.xrLabel46.Text = "Account Code";
                this.xrLabel46.WordWrap = false;
                this.xrLabel46.Font = new Font("Times New Roman", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
                this.xrLabel47.Text = "Account Name";
                this.xrLabel47.WordWrap = false;
                this.xrLabel47.Font = new Font("Times New Roman", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);

                this.xrLabel44.Font = new Font("Times New Roman", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
                this.xrLabel45.Font = new Font("Times New Roman", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);

                // Rows with book type codes FU, YF, IF and OP are left off this bill. If nothing
                // remains, DataSource is not set, so any source set earlier stays bound.
                List<GetClientBill> listRpt = listCashSeg.Where(item => (item.CBOOKTYPECODE != "FU"
                    && item.CBOOKTYPECODE != "YF" && item.CBOOKTYPECODE != "IF" && item.CBOOKTYPECODE != "OP")).ToList();
                if (listRpt.Count > 0)
                    this.DataSource = listRpt;



            }
            catch (Exception ex)
            {
                // Any failure in loading or binding is written to a file named ClientBillRptError
                // and the report still renders with what was set. The path is joined without a
                // separator, unlike the XML path above.
                System.IO.File.WriteAllText(DrariTecBOService.bllBase.getDownloadPath() + "ClientBillRptError", ex.Message + Environment.NewLine + ex.StackTrace);
            }

        }
        public List<GetSebiRegJurisdiction> FillExchangemaster(DataTable vDataTable)
        {
            List<GetSebiRegJurisdiction> Result = null;

            try
            {
                Result = (from DataRow row in vDataTable.Rows
                          select new GetSebiRegJurisdiction
                          {
                              CAddress = (row["CADDRESS1"] == DBNull.Value ? "" : row["CADDRESS1"].ToString()),
                              CAddress1 = (row["CADDRESS2"] == DBNull.Value ? "" : row["CADDRESS2"].ToString()),
                              City = (row["CCITY"] == DBNull.Value ? "" : row["CCITY"].ToString()),
                              CCLIENTCODE = (row["CCLIENTCODE"] == DBNull.Value ? "" : row["CCLIENTCODE"].ToString()),
                              CCLIENTNAME = (row["CCLIENTNAME"] == DBNull.Value ? "" : row["CCLIENTNAME"].ToString()),
                              CCLIENTTYPE = (row["CCLIENTTYPE"] == DBNull.Value ? "" : row["CCLIENTTYPE"].ToString()),
                              CCOUNTRYCODE = (row["CCOUNTRYCODE"] == DBNull.Value ? "" : row["CCOUNTRYCODE"].ToString()),
                              CSTATECODE = (row["CSTATECODE"] == DBNull.Value ? "" : row["CSTATECODE"].ToString()),
                              CCITYNAME = (row["CCITYNAME"] == DBNull.Value ? "" : row["CCITYNAME"].ToString()),
                              CCOUNTRYNAME = (row["CCOUNTRYNAME"] == DBNull.Value ? "" : row["CCOUNTRYNAME"].ToString()),
                              CJURIDICTIONNAME = (row["CJURIDICTIONNAME"] == DBNull.Value ? "" : row["CJURIDICTIONNAME"].ToString()),
                              CJURIDICTIONCODE = (row["CJURIDICTIONCODE"] == DBNull.Value ? "" : row["CJURIDICTIONCODE"].ToString()),
                              CSTATENAME = (row["CSTATENAME"] == DBNull.Value ? "" : row["CSTATENAME"].ToString()),
                              CINSTITUTIONNAME = (row["CINSTITUTIONNAME"] == DBNull.Value ? "" : row["CINSTITUTIONNAME"].ToString()),
                              CREGNCODE = (row["CREGNCODE"] == DBNull.Value ? "" : row["CREGNCODE"].ToString()),
                              CREGNNAME = (row["CREGNNAME"] == DBNull.Value ? "" : row["CREGNNAME"].ToString()),
                              CCINNUMBER = (row["CCINNUMBER"] == DBNull.Value ? "" : row["CCINNUMBER"].ToString()),

                          }).ToList();

            }
            finally
            {
            }

            return Result;
        }
        /// <summary>
        /// Returns "" for any row whose scrip code starts with "*". Such rows are shown without
        /// their code or credit/debit markers. An unknown column name also gives "", and so does
        /// any exception.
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
        /// Maps each bill row to a GetClientBill. Every listed column must exist in the table, or
        /// the indexer throws. DBNull gives 0 or "" for most fields. HideChargesSymbol is not read
        /// here.
        /// </summary>
        public List<GetClientBill> FillClientBill(DataTable vDataTable, bool HideChargesSymbol = false)
        {
            List<GetClientBill> Result = null;
            DateTime? tempDate = null;
            DateTime parsedDate;
            double? tempBlank = 0;
            try
            {
                Result = (from DataRow row in vDataTable.Rows
                          select new GetClientBill
                          {
                              NSETTLEMENT = (row["NSETTLEMENT"] == DBNull.Value ? 0 : Convert.ToDouble(row["NSETTLEMENT"])),
                              CSCRIPCODE = (row["CSCRIPCODE"] == DBNull.Value ? "" : row["CSCRIPCODE"].ToString()),
                              PCSCRIPNAME = (row["PCSCRIPNAME"] == DBNull.Value ? "" : row["PCSCRIPNAME"].ToString()),
                              CCLIENTCODE = (row["CCLIENTCODE"] == DBNull.Value ? "" : row["CCLIENTCODE"].ToString()),
                              CCLIENTTYPE = (row["CCLIENTTYPE"] == DBNull.Value ? "" : row["CCLIENTTYPE"].ToString()),
                              CCLIENTNAME = (row["CCLIENTNAME"] == DBNull.Value ? "" : row["CCLIENTNAME"].ToString()),

                              CTRAN = (row["CTRAN"] == DBNull.Value ? "" : row["CTRAN"].ToString()),
                              NQUANTITY = (row["NQUANTITY"] == DBNull.Value ? 0 : Convert.ToDouble(row["NQUANTITY"])),
                              NPURRATE = (row["NPURRATE"] == DBNull.Value ? 0 : Convert.ToDouble(row["NPURRATE"])),
                              NSALERATE = (row["NSALERATE"] == DBNull.Value ? 0 : Convert.ToDouble(row["NSALERATE"])),

                              NPURVALUE = (row["NPURVALUE"] == DBNull.Value ? 0 : Convert.ToDouble(row["NPURVALUE"])),
                              NSALEVALUE = (row["NSALEVALUE"] == DBNull.Value ? 0 : Convert.ToDouble(row["NSALEVALUE"])),
                              CSALEPURCH = (row["CSALEPURCH"] == DBNull.Value ? "" : row["CSALEPURCH"].ToString()),
                              NBROKERAGE = (row["NBROKERAGE"] == DBNull.Value ? 0 : Convert.ToDouble(row["NBROKERAGE"])),

                              NVALUEDIFF = (row["NVALUEDIFF"] == DBNull.Value ? 0 : Convert.ToDouble(row["NVALUEDIFF"])),
                              NOTHERCHARGES = (row["NOTHERCHARGES"] == DBNull.Value ? 0 : Convert.ToDouble(row["NOTHERCHARGES"])),

                              CEXCH = (row["CEXCH"] == DBNull.Value ? "" : row["CEXCH"].ToString()),
                              CBOOKTYPE = (row["CBOOKTYPE"] == DBNull.Value ? "" : row["CBOOKTYPE"].ToString()),
                              CBRANCHCODE = (row["CBRANCHCODE"] == DBNull.Value ? "" : row["CBRANCHCODE"].ToString()),
                              CPRODUCT = (row["CPRODUCT"] == DBNull.Value ? "" : row["CPRODUCT"].ToString()),
                              CBOOKTYPECODE = (row["CBOOKTYPECODE"] == DBNull.Value ? "" : row["CBOOKTYPECODE"].ToString()),

                              CAddress1 = (row["CADDRESS1"] == DBNull.Value ? "" : row["CADDRESS1"].ToString()),
                              CAddress2 = (row["CADDRESS2"] == DBNull.Value ? "" : row["CADDRESS2"].ToString()),
                              City = (row["CCITY"] == DBNull.Value ? "" : row["CCITY"].ToString()),

                              CBrkAppAccNo = (row["CBRKAPPACCNO"] == DBNull.Value ? "" : row["CBRKAPPACCNO"].ToString()),
                              CBankAccNo = (row["CBANKACCNO"] == DBNull.Value ? "" : row["CBANKACCNO"].ToString()),
                              NPAN = (row["NPAN"] == DBNull.Value ? "" : row["NPAN"].ToString()),
                              CGSTSTATENO = (row["CGSTSTATENO"] == DBNull.Value ? "" : row["CGSTSTATENO"].ToString()),

                              PCCAUTONAME = (row["PCCAUTONAME"] == DBNull.Value ? "" : row["PCCAUTONAME"].ToString()),
                              PCMOBILENO = (row["CSTDCODE"] == DBNull.Value ? "" : row["CSTDCODE"].ToString()) + (row["CMOBILENUMBER"] == DBNull.Value ? "" : row["CMOBILENUMBER"].ToString()),
                              CWEBSITE = (row["CWEBSITE"] == DBNull.Value ? "" : row["CWEBSITE"].ToString()),

                              CBILLNUMBER = (row["CBILLNUMBER"] == DBNull.Value ? "" : row["CBILLNUMBER"].ToString()),

                              NAMOUNT = (row["NAMOUNT"] == DBNull.Value ? 0 : Convert.ToDouble(row["NAMOUNT"])),

                              CCRMARKER = (row["CCRMARKER"] == DBNull.Value ? "" : row["CCRMARKER"].ToString()),
                              CDRMARKER = (row["CDRMARKER"] == DBNull.Value ? "" : row["CDRMARKER"].ToString()),
                              NBILLAMOUNT = (row["NBILLAMOUNT"] == DBNull.Value ? 0 : Convert.ToDouble(row["NBILLAMOUNT"])),
                              CPAYMENTNARRATION = (row["CPAYMENTNARRATION"] == DBNull.Value ? "" : row["CPAYMENTNARRATION"].ToString()),
                              CRMARKER = (row["CRMARKER"] == DBNull.Value ? "" : row["CRMARKER"].ToString()),
                              NLEDAMOUNT = (row["NLEDAMOUNT"] == DBNull.Value ? 0 : Convert.ToDouble(row["NLEDAMOUNT"])),
                              CLEDGERNARRATION = (row["CLEDGERNARRATION"] == DBNull.Value ? "" : row["CLEDGERNARRATION"].ToString()),


                              CCONTRACTTYPE = (row["CCONTRACTTYPE"] == DBNull.Value ? "" : row["CCONTRACTTYPE"].ToString()),
                              COPTIONTYPE = (row["COPTIONTYPE"] == DBNull.Value ? "" : row["COPTIONTYPE"].ToString()),
                              CSCRIP = (row["CSCRIP"] == DBNull.Value ? "" : row["CSCRIP"].ToString()),
                              CHARGEVALUE = (row["CHARGEVALUE"] == DBNull.Value ? 0 : Convert.ToDouble(row["CHARGEVALUE"])),
                              CHARGESRATE = (row["CHARGESRATE"] == DBNull.Value ? 0 : Convert.ToDouble(row["CHARGESRATE"])),
                              STARTWITHCHARGES = (row["CSCRIPCODE"] == DBNull.Value ? "" : row["CSCRIPCODE"].ToString()),

                              ADTRADATE = (DateTime.TryParse(row["ADTRADATE"].ToString(), out parsedDate) == true ? parsedDate : tempDate),

                              NOTHERCHARG1 = (row["NOTHERCHARG1"] == DBNull.Value ? 0 : Convert.ToDouble(row["NOTHERCHARG1"])),
                              NOTHERCHARG2 = (row["NOTHERCHARG2"] == DBNull.Value ? 0 : Convert.ToDouble(row["NOTHERCHARG2"])),
                              NOTHERCHARG3 = (row["NOTHERCHARG3"] == DBNull.Value ? 0 : Convert.ToDouble(row["NOTHERCHARG3"])),
                              CACSEGMENT = (row["CACSEGMENT"] == DBNull.Value ? "" : row["CACSEGMENT"].ToString()),
                              CACSEGMENT1 = (row["CACSEGMENT1"] == DBNull.Value ? "" : row["CACSEGMENT1"].ToString()),
                              CACSEGMENT2 = (row["CACSEGMENT2"] == DBNull.Value ? "" : row["CACSEGMENT2"].ToString()),
                              CACSEGMENT3 = (row["CACSEGMENT3"] == DBNull.Value ? "" : row["CACSEGMENT3"].ToString()),
                              CACSEGMENT4 = (row["CACSEGMENT4"] == DBNull.Value ? "" : row["CACSEGMENT4"].ToString()),
                              NBROKAPPL = (row["NBROKAPPL"] == DBNull.Value ? "" : row["NBROKAPPL"].ToString()),
                              NASSESMENT = (row["NASSESMENT"] == DBNull.Value ? 0 : Convert.ToDouble(row["NASSESMENT"])),
                              NGST = (row["NGST"] == DBNull.Value ? 0 : Convert.ToDouble(row["NGST"])),
                              CACNAME1 = (row["CACNAME1"] == DBNull.Value ? "" : row["CACNAME1"].ToString()),
                              CACNAME2 = (row["CACNAME2"] == DBNull.Value ? "" : row["CACNAME2"].ToString()),
                              CACNAME3 = (row["CACNAME3"] == DBNull.Value ? "" : row["CACNAME3"].ToString()),
                              CGSTNO = (row["CGSTNO"] == DBNull.Value ? "" : row["CGSTNO"].ToString()),
                              NCESS = (row["NCESS"] == DBNull.Value ? "" : row["NCESS"].ToString()),
                              CBILLNUM = (row["NSEBILLSRNO"] == DBNull.Value ? "" : row["NSEBILLSRNO"].ToString()),
                              NSTT = (row["NSTT"] == DBNull.Value ? 0 : Convert.ToDouble(row["NSTT"])),
                              CTRADETYPE = (row["CTRADETYPE"] == DBNull.Value ? "" : row["CTRADETYPE"].ToString()),
                              NMSEVAT = (row["NMSEVAT"] == DBNull.Value ? 0 : Convert.ToDouble(row["NMSEVAT"])),

                              NSERVICETAX = (row["NSERVICETAX"] == DBNull.Value ? 0 : Convert.ToDouble(row["NSERVICETAX"])),
                              NSEBROKAPPL = (row["NSEBROKAPPL"] == DBNull.Value ? 0 : Convert.ToDouble(row["NSEBROKAPPL"])),
                              NCESSWITHGST = (row["NCESSWITHGST"] == DBNull.Value ? 0 : Convert.ToDouble(row["NCESSWITHGST"])),

                              CTRANSTATUS = (row["CTRANSTATUS"] == DBNull.Value ? "" : row["CTRANSTATUS"].ToString()),
                              CSETTTYPE = (row["CSETTTYPE"] == DBNull.Value ? "" : row["CSETTTYPE"].ToString()),

                              BILLDATE = (DateTime.TryParse(row["BILLDATE"] == DBNull.Value ? DateTime.Now.Date.ToShortDateString() : row["BILLDATE"].ToString(), out parsedDate) == true ? parsedDate : tempDate),

                              NLEDBALANCE = (row["NLEDBALANCE"] == DBNull.Value ? tempBlank : Convert.ToDouble(row["NLEDBALANCE"])),

                              FINBALANCE = (row["FINBALANCE"] == DBNull.Value ? tempBlank : Convert.ToDouble(row["FINBALANCE"])),

                              NGRPAMT = (row["DAMT"] == DBNull.Value ? tempBlank : Convert.ToDouble(row["DAMT"])),
                              NCGRPAMT = (row["CAMT"] == DBNull.Value ? tempBlank : Convert.ToDouble(row["CAMT"])),

                              CGSTCODE = (row["CGSTCODE"] == DBNull.Value ? "" : row["CGSTCODE"].ToString()),
                              CGSTNAME = (row["CGSTNAME"] == DBNull.Value ? "" : row["CGSTNAME"].ToString()),

                              NIGSTAMT = (row["NIGSTAMT"] == DBNull.Value ? 0 : Convert.ToDouble(row["NIGSTAMT"])),
                              NCGSTAMT = (row["NCGSTAMT"] == DBNull.Value ? 0 : Convert.ToDouble(row["NCGSTAMT"])),
                              NSGSTAMT = (row["NSGSTAMT"] == DBNull.Value ? 0 : Convert.ToDouble(row["NSGSTAMT"])),
                              NGST18STAMT = (row["NGST18STAMT"] == DBNull.Value ? 0 : Convert.ToDouble(row["NGST18STAMT"])),
                              NGST18CTAMT = (row["NGST18CTAMT"] == DBNull.Value ? 0 : Convert.ToDouble(row["NGST18CTAMT"])),
                              NGST18ITAMT = (row["NGST18ITAMT"] == DBNull.Value ? 0 : Convert.ToDouble(row["NGST18ITAMT"])),
                              NGST18TAMT = (row["NGST18TAMT"] == DBNull.Value ? 0 : Convert.ToDouble(row["NGST18TAMT"])),

                              IGSTON = (row["IGSTON"] == DBNull.Value ? "" : row["IGSTON"].ToString()),

                              NodAmt = (row["NODAMT"] == DBNull.Value ? tempBlank : Convert.ToDouble(row["NODAMT"])),
                              CODDESCRIP = (row["CODDESCRIP"] == DBNull.Value ? "" : row["CODDESCRIP"].ToString()),

                              COD_DETAILREF1 = (row["COD_DETAILREF1"] == DBNull.Value ? "" : row["COD_DETAILREF1"].ToString()),

                              Column1 = (row["COLUMN1"] == DBNull.Value ? tempBlank : Convert.ToDouble(row["COLUMN1"])),

                              SEGRUPAMT = (row["DAMT"] == DBNull.Value ? tempBlank : Convert.ToDouble(row["DAMT"])),

                              PCCCIRNUMBER = (row["PCCCIRNUMBER"] == DBNull.Value ? "" : row["PCCCIRNUMBER"].ToString()),
                              PCCCIRDATE = (DateTime.TryParse(row["PCCCIRDATE"] == DBNull.Value ? DateTime.Now.Date.ToShortDateString() : row["PCCCIRDATE"].ToString(), out parsedDate) == true ? parsedDate : tempDate),
                              EXPIRYDATE = (DateTime.TryParse(row["EXPIRYDATE"] == DBNull.Value ? DateTime.Now.Date.ToShortDateString() : row["EXPIRYDATE"].ToString(), out parsedDate) == true ? parsedDate : tempDate),

                              CCLBILLNUMBER = (row["CCLBILLNUMBER"] == DBNull.Value ? "" : row["CCLBILLNUMBER"].ToString()),

                              NCGSTRATE = (row["NCGSTRATE"] == DBNull.Value ? 0 : Convert.ToDouble(row["NCGSTRATE"])),
                              NSGSTRATE = (row["NSGSTRATE"] == DBNull.Value ? 0 : Convert.ToDouble(row["NSGSTRATE"])),
                              NIGSTRATE = (row["NIGSTRATE"] == DBNull.Value ? 0 : Convert.ToDouble(row["NIGSTRATE"])),

                              NCGSTTAX = (row["NCGSTTAX"] == DBNull.Value ? 0 : Convert.ToDouble(row["NCGSTTAX"])),
                              NSGSTTAX = (row["NSGSTTAX"] == DBNull.Value ? 0 : Convert.ToDouble(row["NSGSTTAX"])),
                              NIGSTTAX = (row["NIGSTTAX"] == DBNull.Value ? 0 : Convert.ToDouble(row["NIGSTTAX"])),

                              NCGST9 = (row["NCGST9"] == DBNull.Value ? 0 : Convert.ToDouble(row["NCGST9"])),
                              NCGST10 = (row["NCGST10"] == DBNull.Value ? 0 : Convert.ToDouble(row["NCGST10"])),

                              NCGST25 = (row["NCGST25"] == DBNull.Value ? 0 : Convert.ToDouble(row["NCGST25"])),
                              NCGST12 = (row["NCGST12"] == DBNull.Value ? 0 : Convert.ToDouble(row["NCGST12"])),

                              NCGST36 = (row["NCGST36"] == DBNull.Value ? 0 : Convert.ToDouble(row["NCGST36"])),
                              NCGST6 = (row["NCGST6"] == DBNull.Value ? 0 : Convert.ToDouble(row["NCGST6"])),
                              NCGST5 = (row["NCGST5"] == DBNull.Value ? 0 : Convert.ToDouble(row["NCGST5"])),
                              NCGST4 = (row["NCGST4"] == DBNull.Value ? 0 : Convert.ToDouble(row["NCGST4"])),
                              NCGST2 = (row["NCGST2"] == DBNull.Value ? 0 : Convert.ToDouble(row["NCGST2"])),

                              NSGST9 = (row["NSGST9"] == DBNull.Value ? 0 : Convert.ToDouble(row["NSGST9"])),
                              NSGST10 = (row["NSGST10"] == DBNull.Value ? 0 : Convert.ToDouble(row["NSGST10"])),

                              NSGST25 = (row["NSGST25"] == DBNull.Value ? 0 : Convert.ToDouble(row["NSGST25"])),

                              NSGST36 = (row["NSGST36"] == DBNull.Value ? 0 : Convert.ToDouble(row["NSGST36"])),
                              NSGST12 = (row["NSGST12"] == DBNull.Value ? 0 : Convert.ToDouble(row["NSGST12"])),
                              NSGST6 = (row["NSGST6"] == DBNull.Value ? 0 : Convert.ToDouble(row["NSGST6"])),
                              NSGST5 = (row["NSGST5"] == DBNull.Value ? 0 : Convert.ToDouble(row["NSGST5"])),
                              NSGST4 = (row["NSGST4"] == DBNull.Value ? 0 : Convert.ToDouble(row["NSGST4"])),
                              NSGST2 = (row["NSGST2"] == DBNull.Value ? 0 : Convert.ToDouble(row["NSGST2"])),

                              NIGST18 = (row["NIGST18"] == DBNull.Value ? 0 : Convert.ToDouble(row["NIGST18"])),
                              NIGST28 = (row["NIGST28"] == DBNull.Value ? 0 : Convert.ToDouble(row["NIGST28"])),
                              NIGST5 = (row["NIGST5"] == DBNull.Value ? 0 : Convert.ToDouble(row["NIGST5"])),
                              NIGST12 = (row["NIGST12"] == DBNull.Value ? 0 : Convert.ToDouble(row["NIGST12"])),
                              NIGST6 = (row["NIGST6"] == DBNull.Value ? 0 : Convert.ToDouble(row["NIGST6"])),
                              NIGST4 = (row["NIGST4"] == DBNull.Value ? 0 : Convert.ToDouble(row["NIGST4"])),
                              NIGST2 = (row["NIGST2"] == DBNull.Value ? 0 : Convert.ToDouble(row["NIGST2"])),

                              CSEBITYPE = (row["SEBITYPE"] == DBNull.Value ? "" : row["SEBITYPE"].ToString())


                          }).ToList();
            }
            finally
            {
            }

            return Result;
        }
        /// <summary>
        /// A null table gives a null list, and callers then skip the name fix-up.
        /// </summary>
        public List<getClientlisttable> FillAccounts(DataTable vDataTable)
        {
            List<getClientlisttable> Result = null;

            try
            {
                if (vDataTable != null)
                {
                    Result = (from DataRow row in vDataTable.Rows
                              select new getClientlisttable
                              {

                                  CCLIENTCODE = (row["CCLIENTCODE"] == DBNull.Value ? "" : row["CCLIENTCODE"].ToString()),
                                  CCLIENTNAME = (row["CCLIENTNAME"] == DBNull.Value ? "" : row["CCLIENTNAME"].ToString()),
                                  PAN = (row["PAN"] == DBNull.Value ? "" : row["PAN"].ToString())
                              }).ToList();
                }
            }
            finally
            {
            }

            return Result;
        }
    }
}
