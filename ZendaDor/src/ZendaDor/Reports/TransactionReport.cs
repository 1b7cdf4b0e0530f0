/*
 * Builds a DevExpress transaction report whose rows are grouped by exchange, book type, settlement
 * and product, and then by client or by scrip depending on the FormType parameter. Nothing is
 * loaded in the constructors: the DataSourceDemanded handler picks a source table, turns it into
 * TransactionEntity rows through FillTransactions, adds the group fields and detail bindings, and
 * sets DataSource last. BeforePrint handlers then rewrite cell texts at print time, shortening
 * order and trade numbers and computing net volume, total turnover, brokerage percentage, net
 * amount and Dr/Cr. The buy and sell sum fields are shared between the summary handlers,
 * txtNetSum1 and txDrCr, so the Dr/Cr text depends on the sums stored most recently.
 */
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using SolvoRa.Report;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using Convert = System.Convert;

namespace ZendaDor.Reports
{
    public partial class TransactionReport : ReportBase
    {
        #region Report controls
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private PageHeaderBand PageHeader;
        private XRPageInfo TimePageInfo;
        private XRLabel xrLabel3;
        private XRPageInfo xrPageInfo3;
        private XRLabel labDate;
        private XRPageInfo DatePageInfo;
        private XRLabel labTime;
        private XRLine xrLine1;
        private XRLabel lblAdd2;
        private XRLabel lblAdd1;
        private XRLabel CTxtRptCompanyName;
        private XRTable xrTable3;
        private XRTableRow xrTableRow5;
        private XRTableCell xrTableCell28;
        private XRTableCell xrTableCell29;
        private XRTableRow xrTableRow6;
        private XRTableCell xrTableCell30;
        private XRTableCell xrTableCell31;
        private XRTableRow xrTableRow12;
        private XRTableCell xrTableCell15;
        /// <summary>
        /// txtTransactionDate is public, unlike most cells, so code outside the class can reach it
        /// directly.
        /// </summary>
        public XRTableCell txtTransactionDate;
        private GroupHeaderBand GroupHeader1;
        private GroupHeaderBand GroupHeader2;
        private FormattingRule formattingRule1;
        private GroupFooterBand GroupFooter2;
        private FormattingRule formattingRule2;
        private GroupHeaderBand GroupHeader3;
        /// <summary>
        /// These public parameters can be set by the caller before the report builds; of them, the
        /// handler reads only FileName.
        /// </summary>
        public Parameter CompanyName;
        public Parameter FinYear;
        public Parameter Address1;
        public Parameter Address2;
        public Parameter TxnDate;
        public Parameter CustomeParameter;
        private GroupHeaderBand GroupHeader4;
        private GroupFooterBand GroupFooter3;
        public Parameter FileName;
        private XRLabel lblScripName;
        private XRLabel lblScripCode;
        private XRLabel xrLabel6;
        private XRLabel xrLabel7;
        private XRTable xrTable19;
        private XRTableRow xrTableRow22;
        private XRTableCell xrTableCell17;
        private XRTableCell txtExchange;
        private XRTableCell xrTableCell2;
        private XRTableCell txtBookType;
        private XRTableCell xrTableCell82;
        private XRTableCell txtSettlement;
        private XRTable xrTable17;
        private XRTableRow xrTableRow19;
        private XRTableCell lblCcode;
        private XRTableCell txtCCode;
        private XRTableCell lblTermCode;
        private XRTableCell txtTermCode;
        private XRTableCell lblCName;
        private XRTableCell txtCName;
        private XRLabel xrLabel4;
        private XRLabel xrLabel5;
        private XRLabel xrLabel8;
        private XRTable xrTable5;
        private XRTableRow xrTableRow4;
        private XRTableCell txtSCode;
        private XRTableCell txtSName;
        private XRTableCell txtTT;
        private XRTableCell txtStrikePrice;
        private XRTableCell txtOT;
        private XRTableCell txtExpDt;
        private XRTableCell txtOrder;
        private XRTableCell txtTrade;
        private XRTableCell txtTime;
        private XRTableCell txtMarket;
        private XRTableCell txtPurQty;
        private XRTableCell txtPurNetRate;
        private XRTableCell txtPurAmt;
        private XRTableCell txtSaleQty;
        private XRTableCell txtSaleNetRate;
        private XRTableCell txtSaleAmt;
        private XRTableCell txtBrokerage;
        private XRTableCell txtCount;
        private XRTable xrTable7;
        private XRTableRow xrTableRow8;
        private XRTableCell xrTableCell67;
        private XRTableCell txtTotalPur;
        private XRTableCell xrTableCell70;
        private XRTableCell xrTableCell71;
        private XRTableCell txtTotalSale;
        private XRTableCell xrTableCell73;
        private XRTableCell xrTableCell74;
        private XRTableCell txtTotalPS;
        private XRTableCell xrTableCell77;
        private XRTableCell xrTableCell78;
        private XRTableCell txtNetVol;
        private XRTableCell txtbrokttl;
        private XRTable xrTable6;
        private XRTableRow xrTableRow7;
        private XRTableCell xrTableCell16;
        private XRTableCell txtboughtQty;
        private XRTableCell xrTableCell56;
        private XRTableCell xrTableCell57;
        private XRTableCell txtSoldQty;
        private XRTableCell xrTableCell59;
        private XRTableCell xrTableCell60;
        private XRTableCell txtTtlQty;
        private XRTableCell xrTableCell63;
        private XRTableCell xrTableCell64;
        private XRTableCell txtttlBrok;
        private XRTableCell xrTableCell61;
        private XRTable xrTable8;
        private XRTableRow xrTableRow9;
        private XRTableCell xrTableCell81;
        private XRTableCell txtBoughtAvg;
        private XRTableCell xrTableCell84;
        private XRTableCell xrTableCell85;
        private XRTableCell txtSoldAvg;
        private XRTableCell xrTableCell87;
        private XRTableCell xrTableCell88;
        private XRTableCell txtNetQty;
        private XRTableCell xrTableCell91;
        private XRTableCell xrTableCell92;
        private XRTableCell txtNetAvg;
        private XRTableCell xrTableCell65;
        private XRTableCell xrTableCell33;
        private XRTableCell txtBrCode;
        internal XRLabel xrLabel11;
        private XRLabel xrLabel1;
        private XRLabel xrLabel10;
        private XRLabel xrLabel14;
        private XRLabel xrLabel2;
        private XRLabel xrLabel9;
        private XRLabel xrLabel12;
        private XRLabel xrLabel13;
        private XRLabel xrLabel15;
        private XRLabel xrLabel16;
        private XRLabel xrLabel17;
        private XRLabel xrLabel18;
        private XRLabel xrLabel19;
        private XRLabel xrLabel20;
        private GroupFooterBand GroupFooter1;
        private XRTable xrTable9;
        private XRTableRow xrTableRow10;
        private XRTableCell xrTableCell46;
        private XRTableCell xrTableCell36;
        private XRTableCell txtBuySum;
        private XRTableCell xrTableCell49;
        private XRTableCell txtSellSum;
        private XRTableCell xrTableCell11;
        private XRTableRow xrTableRow11;
        private XRTableCell xrTableCell3;
        private XRTableCell txtNetSum1;
        private XRTableCell txDrCr;
        private XRTableCell xrTableCell18;
        private XRTableCell tcCashTurn;
        private XRTableCell xrTableCell37;
        private XRTableCell tcDerTurn;
        private XRTableCell xrTableCell39;
        private XRTableCell txtTotalTurn;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell34;
        private XRTableCell txtFutureTurn;
        private XRTableCell xrTableCell14;
        private XRTableCell txtOptTurn;
        private XRTableCell xrTableCell8;
        private XRTableCell txtTotalBrok;
        private XRTableCell xrTableCell13;
        private XRTableCell txtPie;
        private XRTableCell xrTableCell1;
        private XRTableCell txtProductCode;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell4;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell10;
        private XRTableCell xrTableCell12;
        private XRTableCell xrTableCell19;
        private XRTableCell xrTableCell20;
        private XRTableCell xrTableCell21;
        private XRTableCell xrTableCell22;
        private XRTableCell xrTableCell23;
        private XRTable xrTable1;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell24;
        private XRTableCell xrTableCell25;
        private XRTableCell xrTableCell26;
        private XRTableCell xrTableCell27;
        private XRTableCell xrTableCell32;
        private XRTableCell xrTableCell35;
        private XRTableCell xrTableCell38;
        private XRTableCell xrTableCell40;
        private XRTableCell xrTableCell41;
        private XRTableCell xrTableCell42;
        private XRTableCell xrTableCell43;
        private XRTableCell xrTableCell44;
        private XRTableCell xrTableCell45;
        private XRTableCell xrTableCell47;
        private XRTableCell xrTableCell48;
        private XRTableCell xrTableCell50;
        private XRTableCell xrTableCell51;
        private XRTableCell xrTableCell52;
        private XRLabel xrLabel21;
        private XRTableCell xrTableCell53;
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
        private XRLine xrLine3;
        private XRLine xrLine2;
        private PageFooterBand PageFooter;
        private XRLine xrLine4;
        /// <summary>
        /// The handler reads FormType, ClientName, Terminal and BranchCode through their Value,
        /// converted with Convert.ToString, so an unset value becomes an empty string.
        /// </summary>
        private Parameter FormType;
        private Parameter ClientName;
        private Parameter Terminal;
        private Parameter BranchCode;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Variables
        XRPictureBox xrCompanyLogo;
        /// <summary>
        /// Stays null until the DataSourceDemanded handler replaces it with the result of
        /// FillTransactions; the empty list from the DataTable constructor is overwritten there
        /// too.
        /// </summary>
        List<TransactionEntity> _listTransactionEntity = null;
        double lnBuyLot = 0, lnSellLot = 0, lnNetLot = 0;
        /// <summary>
        /// Set by the summary handlers and by txtNetSum1_BeforePrint, and read by
        /// txDrCr_BeforePrint.
        /// </summary>
        double dblBuySum = 0, dblSellSum = 0, dblNetSum = 0;
        string loCompanyDetails = string.Empty;
        int RecordCount = 0;
        int lnCount1 = 0, lnCount2 = 0, lnCount3 = 0, lnCount4 = 0, lnCount5 = 0, lnCount6 = 0; int lnTotalLinesCount = 0;
        bool lPageBreak = false;
        bool lFirstRecord = true;
        /// <summary>
        /// Starts as an empty table so ReadXml has a target even when the parameterless constructor
        /// is used.
        /// </summary>
        private DataTable dt = new DataTable();
        private MemoryStream mLogo = null;
        /// <summary>
        /// A non-empty table here takes precedence over dt in the handler.
        /// </summary>
        DataTable moContract = new DataTable();
        #endregion

        public TransactionReport()
        {
            InitializeComponent();
            // Data is built in the DataSourceDemanded handler rather than here, so parameter
            // values set after construction are in place when it runs.
            DataSourceDemanded += TransactionReport_DataSourceDemanded;            
                GetRundate();
        }

        public TransactionReport(DataTable moRpt, MemoryStream logo, string tcFirmNumber, string tcFinancialYear, bool llRunDate, bool llRunTime)
        {
            InitializeComponent();
            // The logo stream is kept and decoded only when the handler runs, so it must still be
            // readable then.
            mLogo = logo;
            // Stored apart from dt, and checked in the handler after the XML file load, so a
            // non-empty table here wins over both.
            moContract = moRpt;
            DataSourceDemanded += TransactionReport_DataSourceDemanded; 
        }

        public TransactionReport(DataTable Dtable)
        {
            InitializeComponent();
            _listTransactionEntity = new List<TransactionEntity>();
            // This table is used unless an XML file named by FileName adds rows to it or a
            // non-empty moContract replaces it.
            dt = Dtable;
            DataSourceDemanded += TransactionReport_DataSourceDemanded;
            GetRundate();
        }

        #region Methods
         
        void GetRundate()
        {
        }

        private void TransactionReport_DataSourceDemanded(object sender, EventArgs e)
        {
            // A null or zero-length stream leaves the logo unchanged; Image.FromStream throws
            // ArgumentException if the bytes are not a valid image.
            if (mLogo != null && mLogo.Length > 0)
            {
                xrCompanyLogo.Image = Image.FromStream(mLogo);
            }

            if (!string.IsNullOrEmpty(Convert.ToString(FileName.Value)))
            {
                // For a FileName value of T1 the path is the application base directory followed
                // by Download\T1.xml.
                string lcFilePath = string.Format("{0}\\Download", AppDomain.CurrentDomain.BaseDirectory) + "\\" + Convert.ToString(FileName.Value) + ".xml";
                // A missing file is skipped silently and dt keeps whatever the constructor gave
                // it.
                if (System.IO.File.Exists(lcFilePath))
                    dt.ReadXml(lcFilePath);
            }

            txtCName.Text = Convert.ToString(ClientName.Value);
            txtTermCode.Text = Convert.ToString(Terminal.Value);
            txtBrCode.Text = Convert.ToString(BranchCode.Value);

            // This comes after the XML load, so the file's contents are discarded whenever
            // moContract has rows.
            if (moContract != null && moContract.Rows.Count > 0)
                dt = moContract;

            // The list built from the chosen table becomes the report's data source at the end of
            // this method.
            _listTransactionEntity = FillTransactions(dt,false);

            // The comparisons are exact and case-sensitive, and StockExchnageWise must be spelled
            // as written; any other value adds no client or scrip grouping and no bindings for
            // these cells, leaving only the GroupHeader1 grouping below.
            if (Convert.ToString(FormType.Value) == "ClientWise" || Convert.ToString(FormType.Value) == "StockExchnageWise")
            {
                if (Convert.ToString(FormType.Value) == "StockExchnageWise")
                {
                    lblCName.Text = "Exch. Name";
                    lblCcode.Text = "Exch. Code";
                }
                

                // Group field names must match TransactionEntity property names exactly, because
                // the data source is a list of those entities.
                GroupField CompanyField = new GroupField("ClientCode");
                GroupHeader2.GroupFields.Add(CompanyField);

                GroupField CompanyField1 = new GroupField("ScripCode");
                GroupHeader4.GroupFields.Add(CompanyField1);

                GroupField CompanyField2 = new GroupField("StrikePrice");
                GroupHeader4.GroupFields.Add(CompanyField2);

                GroupField CompanyField3 = new GroupField("Optiontype");
                GroupHeader4.GroupFields.Add(CompanyField3);

                // The bindings are added in code so that the same cells show scrip data in this
                // mode and client data in scrip-wise mode.
                txtSCode.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ScripCode")});
                txtSName.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ScripName")});
                txtCCode.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ClientCode")});
            }
            else if (Convert.ToString(FormType.Value) == "ScripWise")
            {
                // Scrip-wise swaps the roles: the outer group is the scrip, and the detail cells
                // carry client code and name.
                GroupField CompanyField = new GroupField("ScripCode");
                GroupHeader2.GroupFields.Add(CompanyField);

                GroupField CompanyField1 = new GroupField("ClientCode");
                GroupHeader4.GroupFields.Add(CompanyField1);

                GroupField CompanyField2 = new GroupField("StrikePrice");
                GroupHeader4.GroupFields.Add(CompanyField2);

                GroupField CompanyField3 = new GroupField("Optiontype");
                GroupHeader4.GroupFields.Add(CompanyField3);

                lblScripCode.Text = "C. Code";
                lblScripName.Text = "Client Name";

                lblCName.Text = "Scrip Code :";
                lblCcode.Text = "Scrip Name :";
                // The terminal code doesn't apply when grouping by scrip, so both its label and
                // its value are hidden.
                lblTermCode.Visible = false;
                txtTermCode.Visible = false;
                txtSCode.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ClientCode")});
                txtSName.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ClientName")});
                txtCCode.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
                new DevExpress.XtraReports.UI.XRBinding("Text", null, "ScripCode")});
            }

            // The GroupHeader1 grouping is added in every mode. GroupFields.Add and
            // DataBindings.AddRange append, so each run of this handler adds another set.
            GroupField CompanyField4 = new GroupField("ExchangeName");
            GroupField CompanyField5 = new GroupField("BookType");
            GroupField CompanyField6 = new GroupField("Settlement");
            GroupField CompanyField7 = new GroupField("ProductCode");
            GroupHeader1.GroupFields.Add(CompanyField4);
            GroupHeader1.GroupFields.Add(CompanyField5);
            GroupHeader1.GroupFields.Add(CompanyField6);
            GroupHeader1.GroupFields.Add(CompanyField7);

            // The data source is assigned last, so grouping and bindings are complete before the
            // engine reads the rows.
            DataSource = this._listTransactionEntity;
        }

        private void txtBuySum_SummaryCalculated(object sender, DevExpress.XtraReports.UI.TextFormatEventArgs e)
        {
            dblBuySum = Convert.ToDouble(e.Value);
        }

        private void txtSellSum_SummaryCalculated(object sender, DevExpress.XtraReports.UI.TextFormatEventArgs e)
        {
            dblSellSum = Convert.ToDouble(e.Value);
        }
        #endregion

        private void txtTrade_BeforePrint(object sender, PrintEventArgs e)
        {

            // Text longer than 8 characters keeps only its last 8, e.g. 1234567890 has length 10,
            // so Substring(2, 8) gives 34567890. The trimmed length is above 8, so the raw text
            // has at least 9 characters and PadLeft(9) leaves it unchanged.
            if (this.txtTrade.Text.Trim() != string.Empty & this.txtTrade.Text.Trim().Length > 8)
                this.txtTrade.Text = this.txtTrade.Text.PadLeft(9).Substring((this.txtTrade.Text).Length-8 ,8);


        }

        private void txtOrder_BeforePrint(object sender, PrintEventArgs e)
        {
            // The order number uses the same last-8-characters rule as the trade number; shorter
            // or blank text is printed as bound.
            if (this.txtOrder.Text.Trim() != string.Empty & this.txtOrder.Text.Trim().Length > 8)
                this.txtOrder.Text = this.txtOrder.Text.PadLeft(9).Substring((this.txtOrder.Text).Length - 8, 8);
        }

        private void txtCount_BeforePrint(object sender, PrintEventArgs e)
        {
            // Convert.ToInt16 throws OverflowException if the count exceeds 32767.
            int count = Convert.ToInt16(txtCount.Summary.GetResult());
            // A group with a single row prints no GroupFooter3 totals, since they would repeat
            // that row.
            if (count == 1)
                GroupFooter3.Visible = false;
            else
                GroupFooter3.Visible = true;
        }

        private void txtNetVol_BeforePrint(object sender, PrintEventArgs e)
        {
            // Both totals must be non-empty; the difference keeps its sign, e.g. 1500.5 and 1200
            // give 300.50, and swapping them gives -300.50.
            if (txtTotalPur.Text != "" & txtTotalSale.Text != "")
            {
                double i = Convert.ToDouble(txtTotalPur.Text);
                double j = Convert.ToDouble(txtTotalSale.Text);
                txtNetVol.Text = Convert.ToString( String.Format("{0:0.00}", (i-j)));
            }
        }

        private void txtExpDt_BeforePrint(object sender, PrintEventArgs e)
        {
            // Every occurrence of 01/01 is removed wherever it appears in the text, not only as a
            // whole date, e.g. 01/01/0001 becomes /0001.
            txtExpDt.Text = txtExpDt.Text.Replace("01/01", string.Empty);
        }

        private void txtPie_BeforePrint(object sender, PrintEventArgs e)
        {
            // This reads the text txtTotalTurn holds when this handler runs, and does nothing
            // while that text is empty.
            if (this.txtTotalTurn.Text != "")
            {
                double i = Convert.ToDouble(this.txtTotalTurn.Text);
                // A null brokerage summary converts to 0, which skips the division below.
                double j = Convert.ToDouble(txtTotalBrok.Summary.GetResult());
                double k =0;
                // The percentage is brokerage over turnover times 100, e.g. 250 and 1,000,000 give
                // 0.0250.
                if (j > 0)
                    k = (j * 100) / i;
                // A zero or negative result leaves the cell's existing text in place.
                if (k > 0)
                    txtPie.Text = Convert.ToString(String.Format("{0:0.0000}", (k)));
            }

           

        }

        private void txtOT_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtTotalTurn_BeforePrint(object sender, PrintEventArgs e)
        {
            // Runs when at least one turnover cell has text; an empty cell counts as 0.
            if (this.tcCashTurn.Text != "" | this.tcDerTurn.Text != "")
            {
                double i = this.tcCashTurn.Text != "" ? Convert.ToDouble(this.tcCashTurn.Text) : 0;
                double j = this.tcDerTurn.Text != "" ? Convert.ToDouble(this.tcDerTurn.Text) : 0;

                // For example, cash 1,200.00 and an empty derivative cell give 1,200.00. The 0,0
                // pattern requires two integer digits, so 5 prints as 05.00.
                this.txtTotalTurn.Text = Convert.ToString(String.Format("{0:0,0.00}", (i + j)));
            }
        }

        private void txtNetSum1_BeforePrint(object sender, PrintEventArgs e)
        {
            // The sums are read fresh from both summaries, so txDrCr sees the values for the group
            // being printed.
            dblBuySum = Convert.ToDouble(txtBuySum.Summary.GetResult());
            dblSellSum = Convert.ToDouble(txtSellSum.Summary.GetResult());

            dblNetSum = (dblBuySum - dblSellSum);
            // The net amount is printed without a sign, e.g. buy 10,000 and sell 12,500 give
            // 2,500.00; the direction goes to txDrCr instead.
            if (dblNetSum < 0)
                dblNetSum = dblNetSum * -1;

            // Equal sums give 0, and the cell then keeps its existing text.
            if (dblNetSum > 0) txtNetSum1.Text = (String.Format("{0:0,0.00}", dblNetSum));
        }

        private void txDrCr_BeforePrint(object sender, PrintEventArgs e)
        {
            // Depends on the sums stored last by txtNetSum1_BeforePrint or the summary handlers:
            // buy above sell gives Dr, sell above buy gives Cr, and equal sums leave the text
            // unchanged.
            if (dblBuySum > dblSellSum)
                txDrCr.Text = "Dr";
            if (dblBuySum < dblSellSum)
                txDrCr.Text = "Cr";
        }

        private void Detail_BeforePrint(object sender, PrintEventArgs e)
        {

        }
    }
}
