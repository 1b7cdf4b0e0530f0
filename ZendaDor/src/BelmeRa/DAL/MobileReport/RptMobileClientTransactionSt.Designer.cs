using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace BelmeRa.DAL.MobileReport
{
    partial class RptMobileClientTransactionSt
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            XRSummary xrSummary1 = new XRSummary();
            XRSummary xrSummary2 = new XRSummary();
            this.Detail = new DetailBand();
            this.xrTable6 = new XRTable();
            this.xrTableRow2 = new XRTableRow();
            this.xrTableCell3 = new XRTableCell();
            this.xrTableCell33 = new XRTableCell();
            this.xrTableCell5 = new XRTableCell();
            this.xrTableCell6 = new XRTableCell();
            this.xrTableCell40 = new XRTableCell();
            this.xrTableCell7 = new XRTableCell();
            this.xrTableCell8 = new XRTableCell();
            this.TopMargin = new TopMarginBand();
            this.xrLabel1 = new XRLabel();
            this.pcCompanyName = new Parameter();
            this.xrLine2 = new XRLine();
            this.lblnLogo = new XRPictureBox();
            this.BottomMargin = new BottomMarginBand();
            this.GroupHeader1 = new GroupHeaderBand();
            this.xrTable3 = new XRTable();
            this.xrTableRow6 = new XRTableRow();
            this.xrTableCell14 = new XRTableCell();
            this.xrTableCell15 = new XRTableCell();
            this.xrTableCell37 = new XRTableCell();
            this.xrTableCell52 = new XRTableCell();
            this.xrTableRow9 = new XRTableRow();
            this.xrTableCell20 = new XRTableCell();
            this.xrTableCell21 = new XRTableCell();
            this.xrTableCell45 = new XRTableCell();
            this.xrTableCell53 = new XRTableCell();
            this.xrTableRow10 = new XRTableRow();
            this.xrTableCell22 = new XRTableCell();
            this.xrTableCell23 = new XRTableCell();
            this.xrTableCell46 = new XRTableCell();
            this.xrTableCell54 = new XRTableCell();
            this.xrTableRow8 = new XRTableRow();
            this.xrTableCell18 = new XRTableCell();
            this.xrTableCell19 = new XRTableCell();
            this.xrTableCell47 = new XRTableCell();
            this.xrTableCell55 = new XRTableCell();
            this.xrTableRow22 = new XRTableRow();
            this.xrTableCell36 = new XRTableCell();
            this.xrTableCell44 = new XRTableCell();
            this.xrTableCell71 = new XRTableCell();
            this.xrClientCategory = new XRTableCell();
            this.xrTableRow7 = new XRTableRow();
            this.xrTableCell34 = new XRTableCell();
            this.xrTableCell26 = new XRTableCell();
            this.xrTableCell49 = new XRTableCell();
            this.xrTableCell57 = new XRTableCell();
            this.xrTableRow12 = new XRTableRow();
            this.lblBranch = new XRTableCell();
            this.TxtBranch = new XRTableCell();
            this.lblFamily = new XRTableCell();
            this.TxtFamily = new XRTableCell();
            this.GroupHeader2 = new GroupHeaderBand();
            this.xrTable12 = new XRTable();
            this.xrTableRow19 = new XRTableRow();
            this.xrTableCell50 = new XRTableCell();
            this.ReportName = new Parameter();
            this.xrTable9 = new XRTable();
            this.xrTableRow15 = new XRTableRow();
            this.xrTableCell38 = new XRTableCell();
            this.xrLine1 = new XRLine();
            this.xrTable11 = new XRTable();
            this.xrTableRow5 = new XRTableRow();
            this.xrTableCell25 = new XRTableCell();
            this.pcStRegNo = new Parameter();
            this.xrTableRow23 = new XRTableRow();
            this.xrTableCell63 = new XRTableCell();
            this.pcCompanytelfaxmail = new Parameter();
            this.GroupHeader3 = new GroupHeaderBand();
            this.xrTable5 = new XRTable();
            this.xrTableRow24 = new XRTableRow();
            this.xrTableCell64 = new XRTableCell();
            this.xrTableCell65 = new XRTableCell();
            this.xrTableRow3 = new XRTableRow();
            this.xrTableCell31 = new XRTableCell();
            this.xrTableCell32 = new XRTableCell();
            this.xrTableCell43 = new XRTableCell();
            this.xrTableCell68 = new XRTableCell();
            this.pcFromDate = new Parameter();
            this.xrTableCell4 = new XRTableCell();
            this.xrTableCell24 = new XRTableCell();
            this.pcToDate = new Parameter();
            this.GroupHeader5 = new GroupHeaderBand();
            this.xrTable1 = new XRTable();
            this.xrTableRow4 = new XRTableRow();
            this.xrTableCell30 = new XRTableCell();
            this.xrTableCell1 = new XRTableCell();
            this.GroupHeader6 = new GroupHeaderBand();
            this.xrTable7 = new XRTable();
            this.xrTableRow11 = new XRTableRow();
            this.xrTableCell16 = new XRTableCell();
            this.xrTableCell17 = new XRTableCell();
            this.GroupFooter1 = new GroupFooterBand();
            this.xrTable8 = new XRTable();
            this.xrTableRow13 = new XRTableRow();
            this.xrTableCell39 = new XRTableCell();
            this.xrTableCell41 = new XRTableCell();
            this.xrTableCell48 = new XRTableCell();
            this.xrTableCell28 = new XRTableCell();
            this.GroupFooter3 = new GroupFooterBand();
            this.xrTable10 = new XRTable();
            this.xrTableRow25 = new XRTableRow();
            this.xrTableCell27 = new XRTableCell();
            this.xrTableRow26 = new XRTableRow();
            this.xrTableCell42 = new XRTableCell();
            this.xrTableRow16 = new XRTableRow();
            this.xrTableCell59 = new XRTableCell();
            this.nLedgerAmt = new XRTableCell();
            this.xrTableRow17 = new XRTableRow();
            this.xrTableCell60 = new XRTableCell();
            this.xrTableRow18 = new XRTableRow();
            this.xrHoldReportnote1 = new XRTableCell();
            this.pcReportNotes = new Parameter();
            this.PageFooter = new PageFooterBand();
            this.xrLabel19 = new XRLabel();
            this.xrPagerundate = new XRPageInfo();
            this.xrLabel3 = new XRLabel();
            this.xrPageInfo2 = new XRPageInfo();
            this.xrlblRundate = new XRLabel();
            this.xrPageInfo1 = new XRPageInfo();
            this.GroupFooter2 = new GroupFooterBand();
            this.xrTable4 = new XRTable();
            this.xrTableRow14 = new XRTableRow();
            this.xrTableCell35 = new XRTableCell();
            this.GroupHeader4 = new GroupHeaderBand();
            this.xrTable2 = new XRTable();
            this.xrTableRow1 = new XRTableRow();
            this.xrTableCell11 = new XRTableCell();
            this.xrTableCell2 = new XRTableCell();
            this.xrTableCell12 = new XRTableCell();
            this.xrTableCell9 = new XRTableCell();
            this.xrTableCell29 = new XRTableCell();
            this.xrTableCell13 = new XRTableCell();
            this.xrTableCell10 = new XRTableCell();
            this.xrControlStyle1 = new XRControlStyle();
            this.AlternetRow = new XRControlStyle();
            this.xrControlStyle2 = new XRControlStyle();
            this.GroupHeader = new XRControlStyle();
            this.EvenRow = new XRControlStyle();
            this.DescriptionDetails = new XRControlStyle();
            this.DescriptionHeader = new XRControlStyle();
            this.FooterStyle = new XRControlStyle();
            this.HeaderStyle = new XRControlStyle();
            this.pcCompanyAddr1 = new Parameter();
            this.pcCompanyAddr2 = new Parameter();
            this.pcCompanyAddr3 = new Parameter();
            this.pcCompanyCitystatepin = new Parameter();
            this.pbRundate = new Parameter();
            this.pbRuntime = new Parameter();
            this.pbPageBreak = new Parameter();
            this.pcTranZeroPrint = new Parameter();
            this.pnClientList = new Parameter();
            this.pnLedgerBal = new Parameter();
            this.pcPreprinted = new Parameter();
            this.pnPreprintedLine = new Parameter();
            this.FileName = new Parameter();
            this.NotesFileName = new Parameter();
            this.PrintBranchName = new Parameter();
            this.PrintFamilyName = new Parameter();
            this.pcStRegDate = new Parameter();
            this.ReportPDFPassword = new Parameter();
            this.EmailParam = new Parameter();
            this.FilePath = new Parameter();
            this.QueryParameters = new Parameter();
            this.pReportOutput = new Parameter();
            this.pISCLIENTWISEPDF = new Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new XRControl[] {
            this.xrTable6});
            this.Detail.HeightF = 20F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrTable6
            // 
            this.xrTable6.EvenStyleName = "EvenRow";
            this.xrTable6.LocationFloat = new DevExpress.Utils.PointFloat(9.16667F, 0F);
            this.xrTable6.Name = "xrTable6";
            this.xrTable6.OddStyleName = "AlternetRow";
            this.xrTable6.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow2});
            this.xrTable6.SizeF = new SizeF(773.0111F, 20F);
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableRow2.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell3,
            this.xrTableCell33,
            this.xrTableCell5,
            this.xrTableCell6,
            this.xrTableCell40,
            this.xrTableCell7,
            this.xrTableCell8});
            this.xrTableRow2.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.StylePriority.UseBorders = false;
            this.xrTableRow2.StylePriority.UseFont = false;
            this.xrTableRow2.Weight = 0.8D;
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "dtransactiondate", "{0:dd/MM/yyyy}")});
            this.xrTableCell3.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell3.Name = "xrTableCell3";
            this.xrTableCell3.StylePriority.UseFont = false;
            this.xrTableCell3.Text = "xrTableCell32";
            this.xrTableCell3.Weight = 0.7799603530945329D;
            // 
            // xrTableCell33
            // 
            this.xrTableCell33.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "ncdsltransactionno")});
            this.xrTableCell33.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell33.Name = "xrTableCell33";
            this.xrTableCell33.StylePriority.UseFont = false;
            this.xrTableCell33.Text = "xrTableCell33";
            this.xrTableCell33.Weight = 0.6875966581997187D;
            // 
            // xrTableCell5
            // 
            this.xrTableCell5.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "ccountersettlementid")});
            this.xrTableCell5.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell5.Name = "xrTableCell5";
            this.xrTableCell5.StylePriority.UseFont = false;
            this.xrTableCell5.Text = "xrTableCell36";
            this.xrTableCell5.Weight = 0.913374618033997D;
            // 
            // xrTableCell6
            // 
            this.xrTableCell6.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "CCDSLDESCRIPTION")});
            this.xrTableCell6.Font = new Font("Times New Roman", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell6.Name = "xrTableCell6";
            this.xrTableCell6.StylePriority.UseFont = false;
            this.xrTableCell6.Text = "xrTableCell37";
            this.xrTableCell6.Weight = 2.6725640734525973D;
            // 
            // xrTableCell40
            // 
            this.xrTableCell40.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "NDRQTY", "{0:0.000;-0.000; }")});
            this.xrTableCell40.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell40.Name = "xrTableCell40";
            this.xrTableCell40.Padding = new PaddingInfo(0, 3, 0, 0, 100F);
            this.xrTableCell40.StylePriority.UseFont = false;
            this.xrTableCell40.StylePriority.UsePadding = false;
            this.xrTableCell40.StylePriority.UseTextAlignment = false;
            this.xrTableCell40.Text = "xrTableCell40";
            this.xrTableCell40.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell40.Weight = 0.9331457243374556D;
            // 
            // xrTableCell7
            // 
            this.xrTableCell7.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "NCRQTY", "{0:0.000;-0.000; }")});
            this.xrTableCell7.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell7.Name = "xrTableCell7";
            this.xrTableCell7.Padding = new PaddingInfo(0, 3, 0, 0, 100F);
            this.xrTableCell7.StylePriority.UseFont = false;
            this.xrTableCell7.StylePriority.UsePadding = false;
            this.xrTableCell7.StylePriority.UseTextAlignment = false;
            this.xrTableCell7.Text = "xrTableCell42";
            this.xrTableCell7.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell7.Weight = 0.9514160121356348D;
            // 
            // xrTableCell8
            // 
            this.xrTableCell8.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell8.Name = "xrTableCell8";
            this.xrTableCell8.Padding = new PaddingInfo(0, 3, 0, 0, 100F);
            this.xrTableCell8.StylePriority.UseFont = false;
            this.xrTableCell8.StylePriority.UsePadding = false;
            this.xrTableCell8.StylePriority.UseTextAlignment = false;
            this.xrTableCell8.Text = "xrTableCell43";
            this.xrTableCell8.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell8.Weight = 0.9950744978471311D;
            // 
            // TopMargin
            // 
            this.TopMargin.Controls.AddRange(new XRControl[] {
            this.xrLabel1,
            this.xrLine2,
            this.lblnLogo});
            this.TopMargin.HeightF = 84.375F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrLabel1
            // 
            this.xrLabel1.DataBindings.AddRange(new XRBinding[] {
            new XRBinding(this.pcCompanyName, "Text", "")});
            this.xrLabel1.Font = new Font("Times New Roman", 12F, FontStyle.Bold);
            this.xrLabel1.ForeColor = Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(101)))), ((int)(((byte)(138)))));
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(9.16667F, 33.24999F);
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel1.ProcessNullValues = ValueSuppressType.SuppressAndShrink;
            this.xrLabel1.SizeF = new SizeF(692.8854F, 20.00002F);
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.StylePriority.UseForeColor = false;
            this.xrLabel1.StylePriority.UseTextAlignment = false;
            this.xrLabel1.Text = "xrLabel14";
            this.xrLabel1.TextAlignment = TextAlignment.BottomLeft;
            // 
            // pcCompanyName
            // 
            this.pcCompanyName.Description = "Parameter1";
            this.pcCompanyName.Name = "pcCompanyName";
            this.pcCompanyName.Visible = false;
            // 
            // xrLine2
            // 
            this.xrLine2.BackColor = Color.Transparent;
            this.xrLine2.ForeColor = Color.Gray;
            this.xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(9.16667F, 70.16666F);
            this.xrLine2.Name = "xrLine2";
            this.xrLine2.SizeF = new SizeF(773.011F, 10F);
            this.xrLine2.StylePriority.UseBackColor = false;
            this.xrLine2.StylePriority.UseForeColor = false;
            // 
            // lblnLogo
            // 
            this.lblnLogo.LocationFloat = new DevExpress.Utils.PointFloat(712.1777F, 20.25F);
            this.lblnLogo.Name = "lblnLogo";
            this.lblnLogo.SizeF = new SizeF(68.82227F, 49.91665F);
            this.lblnLogo.Sizing = ImageSizeMode.StretchImage;
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 11.45833F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new XRControl[] {
            this.xrTable3});
            this.GroupHeader1.GroupFields.AddRange(new GroupField[] {
            new GroupField("cclientboid", XRColumnSortOrder.Ascending)});
            this.GroupHeader1.HeightF = 144.7917F;
            this.GroupHeader1.KeepTogether = true;
            this.GroupHeader1.Level = 3;
            this.GroupHeader1.Name = "GroupHeader1";
            // 
            // xrTable3
            // 
            this.xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(9.16667F, 0F);
            this.xrTable3.Name = "xrTable3";
            this.xrTable3.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow6,
            this.xrTableRow9,
            this.xrTableRow10,
            this.xrTableRow8,
            this.xrTableRow22,
            this.xrTableRow7,
            this.xrTableRow12});
            this.xrTable3.SizeF = new SizeF(773.0192F, 140F);
            // 
            // xrTableRow6
            // 
            this.xrTableRow6.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell14,
            this.xrTableCell15,
            this.xrTableCell37,
            this.xrTableCell52});
            this.xrTableRow6.Name = "xrTableRow6";
            this.xrTableRow6.Weight = 0.7272727885335569D;
            // 
            // xrTableCell14
            // 
            this.xrTableCell14.Name = "xrTableCell14";
            this.xrTableCell14.StyleName = "DescriptionHeader";
            this.xrTableCell14.Text = "Address ";
            this.xrTableCell14.Weight = 0.42125061530329955D;
            // 
            // xrTableCell15
            // 
            this.xrTableCell15.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cclientaddress1")});
            this.xrTableCell15.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell15.Name = "xrTableCell15";
            this.xrTableCell15.StyleName = "DescriptionDetails";
            this.xrTableCell15.StylePriority.UseFont = false;
            this.xrTableCell15.Text = "xrTableCell15";
            this.xrTableCell15.Weight = 1.4776881314706183D;
            // 
            // xrTableCell37
            // 
            this.xrTableCell37.BackColor = Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.xrTableCell37.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell37.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell37.Name = "xrTableCell37";
            this.xrTableCell37.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell37.StyleName = "DescriptionHeader";
            this.xrTableCell37.StylePriority.UseFont = false;
            this.xrTableCell37.Text = "Type";
            this.xrTableCell37.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell37.Weight = 0.4108043906776453D;
            // 
            // xrTableCell52
            // 
            this.xrTableCell52.BackColor = Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.xrTableCell52.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell52.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cCustomerStatus")});
            this.xrTableCell52.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell52.Name = "xrTableCell52";
            this.xrTableCell52.StyleName = "DescriptionDetails";
            this.xrTableCell52.StylePriority.UseFont = false;
            this.xrTableCell52.Text = "xrTableCell52";
            this.xrTableCell52.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell52.Weight = 1.0009289159511345D;
            // 
            // xrTableRow9
            // 
            this.xrTableRow9.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell20,
            this.xrTableCell21,
            this.xrTableCell45,
            this.xrTableCell53});
            this.xrTableRow9.Name = "xrTableRow9";
            this.xrTableRow9.Weight = 0.7272727885335568D;
            // 
            // xrTableCell20
            // 
            this.xrTableCell20.BackColor = Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(213)))));
            this.xrTableCell20.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell20.Name = "xrTableCell20";
            this.xrTableCell20.StylePriority.UseBackColor = false;
            this.xrTableCell20.StylePriority.UseBorders = false;
            this.xrTableCell20.Weight = 0.421250626904351D;
            // 
            // xrTableCell21
            // 
            this.xrTableCell21.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cclientaddress2")});
            this.xrTableCell21.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell21.Name = "xrTableCell21";
            this.xrTableCell21.StyleName = "DescriptionDetails";
            this.xrTableCell21.StylePriority.UseFont = false;
            this.xrTableCell21.Text = "xrTableCell21";
            this.xrTableCell21.Weight = 1.4776881027967654D;
            // 
            // xrTableCell45
            // 
            this.xrTableCell45.BackColor = Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.xrTableCell45.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell45.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell45.Name = "xrTableCell45";
            this.xrTableCell45.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell45.StyleName = "DescriptionHeader";
            this.xrTableCell45.StylePriority.UseFont = false;
            this.xrTableCell45.Text = "Sub Type";
            this.xrTableCell45.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell45.Weight = 0.4108043736167918D;
            // 
            // xrTableCell53
            // 
            this.xrTableCell53.BackColor = Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.xrTableCell53.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell53.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cCustomerSubStatus")});
            this.xrTableCell53.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell53.Name = "xrTableCell53";
            this.xrTableCell53.StyleName = "DescriptionDetails";
            this.xrTableCell53.StylePriority.UseFont = false;
            this.xrTableCell53.Text = "xrTableCell53";
            this.xrTableCell53.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell53.Weight = 1.00092895008479D;
            // 
            // xrTableRow10
            // 
            this.xrTableRow10.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell22,
            this.xrTableCell23,
            this.xrTableCell46,
            this.xrTableCell54});
            this.xrTableRow10.Name = "xrTableRow10";
            this.xrTableRow10.Weight = 0.7272727191754216D;
            // 
            // xrTableCell22
            // 
            this.xrTableCell22.BackColor = Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(213)))));
            this.xrTableCell22.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell22.Name = "xrTableCell22";
            this.xrTableCell22.StylePriority.UseBackColor = false;
            this.xrTableCell22.StylePriority.UseBorders = false;
            this.xrTableCell22.Weight = 0.4212506131395976D;
            // 
            // xrTableCell23
            // 
            this.xrTableCell23.CanShrink = true;
            this.xrTableCell23.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cclientaddress3")});
            this.xrTableCell23.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell23.Name = "xrTableCell23";
            this.xrTableCell23.StyleName = "DescriptionDetails";
            this.xrTableCell23.StylePriority.UseFont = false;
            this.xrTableCell23.Text = "xrTableCell23";
            this.xrTableCell23.Weight = 1.47768807401161D;
            // 
            // xrTableCell46
            // 
            this.xrTableCell46.BackColor = Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.xrTableCell46.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell46.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell46.Name = "xrTableCell46";
            this.xrTableCell46.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell46.StyleName = "DescriptionHeader";
            this.xrTableCell46.StylePriority.UseFont = false;
            this.xrTableCell46.Text = "Status";
            this.xrTableCell46.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell46.Weight = 0.4108044019514032D;
            // 
            // xrTableCell54
            // 
            this.xrTableCell54.BackColor = Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.xrTableCell54.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell54.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cdpstatusdescription")});
            this.xrTableCell54.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell54.Name = "xrTableCell54";
            this.xrTableCell54.StyleName = "DescriptionDetails";
            this.xrTableCell54.StylePriority.UseFont = false;
            this.xrTableCell54.Text = "xrTableCell54";
            this.xrTableCell54.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell54.Weight = 1.0009289643000867D;
            // 
            // xrTableRow8
            // 
            this.xrTableRow8.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell18,
            this.xrTableCell19,
            this.xrTableCell47,
            this.xrTableCell55});
            this.xrTableRow8.Name = "xrTableRow8";
            this.xrTableRow8.Weight = 0.7272727272727147D;
            // 
            // xrTableCell18
            // 
            this.xrTableCell18.BackColor = Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(213)))));
            this.xrTableCell18.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell18.Name = "xrTableCell18";
            this.xrTableCell18.StylePriority.UseBackColor = false;
            this.xrTableCell18.StylePriority.UseBorders = false;
            this.xrTableCell18.Weight = 0.42125062534541113D;
            // 
            // xrTableCell19
            // 
            this.xrTableCell19.CanShrink = true;
            this.xrTableCell19.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cclientstatecountrypin")});
            this.xrTableCell19.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell19.Name = "xrTableCell19";
            this.xrTableCell19.StyleName = "DescriptionDetails";
            this.xrTableCell19.StylePriority.UseFont = false;
            this.xrTableCell19.Text = "xrTableCell19";
            this.xrTableCell19.Weight = 1.4776880593849946D;
            // 
            // xrTableCell47
            // 
            this.xrTableCell47.BackColor = Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.xrTableCell47.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell47.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell47.Name = "xrTableCell47";
            this.xrTableCell47.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell47.StyleName = "DescriptionHeader";
            this.xrTableCell47.StylePriority.UseFont = false;
            this.xrTableCell47.Text = "Ld Code";
            this.xrTableCell47.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell47.Weight = 0.4108043931771279D;
            // 
            // xrTableCell55
            // 
            this.xrTableCell55.BackColor = Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.xrTableCell55.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell55.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "CLDCLIENTCODE")});
            this.xrTableCell55.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell55.Name = "xrTableCell55";
            this.xrTableCell55.StyleName = "DescriptionDetails";
            this.xrTableCell55.StylePriority.UseFont = false;
            this.xrTableCell55.Text = "xrTableCell55";
            this.xrTableCell55.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell55.Weight = 1.0009289754951645D;
            // 
            // xrTableRow22
            // 
            this.xrTableRow22.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell36,
            this.xrTableCell44,
            this.xrTableCell71,
            this.xrClientCategory});
            this.xrTableRow22.Name = "xrTableRow22";
            this.xrTableRow22.Weight = 0.727272763866769D;
            // 
            // xrTableCell36
            // 
            this.xrTableCell36.BackColor = Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(213)))));
            this.xrTableCell36.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell36.Name = "xrTableCell36";
            this.xrTableCell36.StylePriority.UseBackColor = false;
            this.xrTableCell36.StylePriority.UseBorders = false;
            this.xrTableCell36.Weight = 0.42125064088869585D;
            // 
            // xrTableCell44
            // 
            this.xrTableCell44.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "CCLIENTPHONEFAXNO")});
            this.xrTableCell44.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell44.Name = "xrTableCell44";
            this.xrTableCell44.StyleName = "DescriptionDetails";
            this.xrTableCell44.StylePriority.UseFont = false;
            this.xrTableCell44.Text = "xrTableCell44";
            this.xrTableCell44.Weight = 1.4776880774601004D;
            // 
            // xrTableCell71
            // 
            this.xrTableCell71.BackColor = Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.xrTableCell71.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell71.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold);
            this.xrTableCell71.Name = "xrTableCell71";
            this.xrTableCell71.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell71.StylePriority.UseBackColor = false;
            this.xrTableCell71.StylePriority.UseBorders = false;
            this.xrTableCell71.StylePriority.UseFont = false;
            this.xrTableCell71.StylePriority.UsePadding = false;
            this.xrTableCell71.StylePriority.UseTextAlignment = false;
            this.xrTableCell71.Text = "Category";
            this.xrTableCell71.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell71.Weight = 0.4108043904964891D;
            // 
            // xrClientCategory
            // 
            this.xrClientCategory.BackColor = Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.xrClientCategory.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrClientCategory.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "ccustomercategory")});
            this.xrClientCategory.Name = "xrClientCategory";
            this.xrClientCategory.StylePriority.UseBackColor = false;
            this.xrClientCategory.StylePriority.UseBorders = false;
            this.xrClientCategory.StylePriority.UseTextAlignment = false;
            this.xrClientCategory.Text = "xrClientCategory";
            this.xrClientCategory.TextAlignment = TextAlignment.MiddleLeft;
            this.xrClientCategory.Weight = 1.000928944557413D;
            // 
            // xrTableRow7
            // 
            this.xrTableRow7.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell34,
            this.xrTableCell26,
            this.xrTableCell49,
            this.xrTableCell57});
            this.xrTableRow7.Name = "xrTableRow7";
            this.xrTableRow7.Weight = 0.7272727753779626D;
            // 
            // xrTableCell34
            // 
            this.xrTableCell34.BackColor = Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.xrTableCell34.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell34.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell34.Name = "xrTableCell34";
            this.xrTableCell34.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell34.StyleName = "DescriptionHeader";
            this.xrTableCell34.StylePriority.UseBorders = false;
            this.xrTableCell34.StylePriority.UseFont = false;
            this.xrTableCell34.Text = "Second Holder";
            this.xrTableCell34.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell34.Weight = 0.42124049393096197D;
            // 
            // xrTableCell26
            // 
            this.xrTableCell26.BackColor = Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.xrTableCell26.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell26.CanShrink = true;
            this.xrTableCell26.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cclientshname")});
            this.xrTableCell26.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell26.Name = "xrTableCell26";
            this.xrTableCell26.StyleName = "DescriptionDetails";
            this.xrTableCell26.StylePriority.UseBorders = false;
            this.xrTableCell26.StylePriority.UseFont = false;
            this.xrTableCell26.Text = "xrTableCell26";
            this.xrTableCell26.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell26.Weight = 1.477688072656297D;
            // 
            // xrTableCell49
            // 
            this.xrTableCell49.BackColor = Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.xrTableCell49.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell49.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell49.Name = "xrTableCell49";
            this.xrTableCell49.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell49.StyleName = "DescriptionHeader";
            this.xrTableCell49.StylePriority.UseFont = false;
            this.xrTableCell49.Text = "Third Holder";
            this.xrTableCell49.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell49.Weight = 0.4108009216853359D;
            // 
            // xrTableCell57
            // 
            this.xrTableCell57.BackColor = Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.xrTableCell57.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell57.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cclientthname")});
            this.xrTableCell57.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell57.Name = "xrTableCell57";
            this.xrTableCell57.StyleName = "DescriptionDetails";
            this.xrTableCell57.StylePriority.UseFont = false;
            this.xrTableCell57.Text = "xrTableCell57";
            this.xrTableCell57.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell57.Weight = 1.0009425651301034D;
            // 
            // xrTableRow12
            // 
            this.xrTableRow12.Cells.AddRange(new XRTableCell[] {
            this.lblBranch,
            this.TxtBranch,
            this.lblFamily,
            this.TxtFamily});
            this.xrTableRow12.Name = "xrTableRow12";
            this.xrTableRow12.Weight = 0.7272727548736635D;
            // 
            // lblBranch
            // 
            this.lblBranch.BackColor = Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.lblBranch.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.lblBranch.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblBranch.Name = "lblBranch";
            this.lblBranch.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            this.lblBranch.StyleName = "DescriptionHeader";
            this.lblBranch.StylePriority.UseBorders = false;
            this.lblBranch.StylePriority.UseFont = false;
            this.lblBranch.Text = "Branch";
            this.lblBranch.TextAlignment = TextAlignment.MiddleLeft;
            this.lblBranch.Weight = 0.4212506297237902D;
            // 
            // TxtBranch
            // 
            this.TxtBranch.BackColor = Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.TxtBranch.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.TxtBranch.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cbranchname")});
            this.TxtBranch.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.TxtBranch.Name = "TxtBranch";
            this.TxtBranch.StyleName = "DescriptionDetails";
            this.TxtBranch.StylePriority.UseFont = false;
            this.TxtBranch.StylePriority.UseTextAlignment = false;
            this.TxtBranch.Text = "TxtBranch";
            this.TxtBranch.TextAlignment = TextAlignment.MiddleLeft;
            this.TxtBranch.Weight = 1.4776881149782295D;
            // 
            // lblFamily
            // 
            this.lblFamily.BackColor = Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.lblFamily.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.lblFamily.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblFamily.Name = "lblFamily";
            this.lblFamily.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            this.lblFamily.StyleName = "DescriptionHeader";
            this.lblFamily.StylePriority.UseFont = false;
            this.lblFamily.Text = "Family";
            this.lblFamily.TextAlignment = TextAlignment.MiddleLeft;
            this.lblFamily.Weight = 0.41079073153762036D;
            // 
            // TxtFamily
            // 
            this.TxtFamily.BackColor = Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.TxtFamily.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.TxtFamily.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cfamilyname")});
            this.TxtFamily.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.TxtFamily.Name = "TxtFamily";
            this.TxtFamily.StyleName = "DescriptionDetails";
            this.TxtFamily.StylePriority.UseFont = false;
            this.TxtFamily.TextAlignment = TextAlignment.MiddleLeft;
            this.TxtFamily.Weight = 1.000942577163058D;
            // 
            // GroupHeader2
            // 
            this.GroupHeader2.Controls.AddRange(new XRControl[] {
            this.xrTable12,
            this.xrTable9,
            this.xrLine1,
            this.xrTable11});
            this.GroupHeader2.GroupFields.AddRange(new GroupField[] {
            new GroupField("cclientboid", XRColumnSortOrder.Ascending)});
            this.GroupHeader2.HeightF = 103.9584F;
            this.GroupHeader2.Level = 5;
            this.GroupHeader2.Name = "GroupHeader2";
            this.GroupHeader2.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBand;
            // 
            // xrTable12
            // 
            this.xrTable12.LocationFloat = new DevExpress.Utils.PointFloat(241.1667F, 74.12497F);
            this.xrTable12.Name = "xrTable12";
            this.xrTable12.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow19});
            this.xrTable12.SizeF = new SizeF(307.3058F, 25F);
            this.xrTable12.StylePriority.UseTextAlignment = false;
            this.xrTable12.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // xrTableRow19
            // 
            this.xrTableRow19.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell50});
            this.xrTableRow19.Name = "xrTableRow19";
            this.xrTableRow19.Weight = 1D;
            // 
            // xrTableCell50
            // 
            this.xrTableCell50.DataBindings.AddRange(new XRBinding[] {
            new XRBinding(this.ReportName, "Text", "")});
            this.xrTableCell50.Font = new Font("Times New Roman", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell50.Name = "xrTableCell50";
            this.xrTableCell50.StylePriority.UseFont = false;
            this.xrTableCell50.Weight = 1D;
            // 
            // ReportName
            // 
            this.ReportName.Name = "ReportName";
            this.ReportName.Visible = false;
            // 
            // xrTable9
            // 
            this.xrTable9.LocationFloat = new DevExpress.Utils.PointFloat(9.99999F, 0F);
            this.xrTable9.Name = "xrTable9";
            this.xrTable9.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow15});
            this.xrTable9.SizeF = new SizeF(772.1776F, 20F);
            // 
            // xrTableRow15
            // 
            this.xrTableRow15.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell38});
            this.xrTableRow15.Name = "xrTableRow15";
            this.xrTableRow15.Weight = 1D;
            // 
            // xrTableCell38
            // 
            this.xrTableCell38.Name = "xrTableCell38";
            this.xrTableCell38.StylePriority.UseTextAlignment = false;
            this.xrTableCell38.Text = "[Parameters.pcCompanyAddr1] [Parameters.pcCompanyAddr2] [Parameters.pcCompanyAddr3] [Parameters.pcCompanyCitystatepin]";
            this.xrTableCell38.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell38.Weight = 1D;
            // 
            // xrLine1
            // 
            this.xrLine1.BackColor = Color.Transparent;
            this.xrLine1.ForeColor = Color.Gray;
            this.xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(9.999998F, 62.47915F);
            this.xrLine1.Name = "xrLine1";
            this.xrLine1.SizeF = new SizeF(773.011F, 11.64584F);
            this.xrLine1.StylePriority.UseBackColor = false;
            this.xrLine1.StylePriority.UseForeColor = false;
            // 
            // xrTable11
            // 
            this.xrTable11.LocationFloat = new DevExpress.Utils.PointFloat(9.16667F, 20F);
            this.xrTable11.Name = "xrTable11";
            this.xrTable11.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow5,
            this.xrTableRow23});
            this.xrTable11.SizeF = new SizeF(773.011F, 42.47916F);
            // 
            // xrTableRow5
            // 
            this.xrTableRow5.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell25});
            this.xrTableRow5.Name = "xrTableRow5";
            this.xrTableRow5.Weight = 0.5813289298169673D;
            // 
            // xrTableCell25
            // 
            this.xrTableCell25.DataBindings.AddRange(new XRBinding[] {
            new XRBinding(this.pcStRegNo, "Text", "")});
            this.xrTableCell25.Name = "xrTableCell25";
            this.xrTableCell25.ProcessNullValues = ValueSuppressType.SuppressAndShrink;
            this.xrTableCell25.StylePriority.UseTextAlignment = false;
            this.xrTableCell25.Text = "xrTableCell25";
            this.xrTableCell25.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell25.Weight = 3D;
            // 
            // pcStRegNo
            // 
            this.pcStRegNo.Description = "Parameter1";
            this.pcStRegNo.Name = "pcStRegNo";
            this.pcStRegNo.Visible = false;
            // 
            // xrTableRow23
            // 
            this.xrTableRow23.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell63});
            this.xrTableRow23.Name = "xrTableRow23";
            this.xrTableRow23.Weight = 0.6533893657158907D;
            // 
            // xrTableCell63
            // 
            this.xrTableCell63.DataBindings.AddRange(new XRBinding[] {
            new XRBinding(this.pcCompanytelfaxmail, "Text", "")});
            this.xrTableCell63.Name = "xrTableCell63";
            this.xrTableCell63.ProcessNullValues = ValueSuppressType.SuppressAndShrink;
            this.xrTableCell63.StylePriority.UseTextAlignment = false;
            this.xrTableCell63.Text = "xrTableCell63";
            this.xrTableCell63.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell63.Weight = 3D;
            // 
            // pcCompanytelfaxmail
            // 
            this.pcCompanytelfaxmail.Description = "Parameter1";
            this.pcCompanytelfaxmail.Name = "pcCompanytelfaxmail";
            this.pcCompanytelfaxmail.Visible = false;
            // 
            // GroupHeader3
            // 
            this.GroupHeader3.Controls.AddRange(new XRControl[] {
            this.xrTable5});
            this.GroupHeader3.GroupFields.AddRange(new GroupField[] {
            new GroupField("cclientboid", XRColumnSortOrder.Ascending)});
            this.GroupHeader3.HeightF = 40F;
            this.GroupHeader3.Level = 4;
            this.GroupHeader3.Name = "GroupHeader3";
            this.GroupHeader3.RepeatEveryPage = true;
            // 
            // xrTable5
            // 
            this.xrTable5.LocationFloat = new DevExpress.Utils.PointFloat(9.16667F, 0F);
            this.xrTable5.Name = "xrTable5";
            this.xrTable5.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow24,
            this.xrTableRow3});
            this.xrTable5.SizeF = new SizeF(773.011F, 40F);
            // 
            // xrTableRow24
            // 
            this.xrTableRow24.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell64,
            this.xrTableCell65});
            this.xrTableRow24.Name = "xrTableRow24";
            this.xrTableRow24.Weight = 1.1428571428571428D;
            // 
            // xrTableCell64
            // 
            this.xrTableCell64.BackColor = Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.xrTableCell64.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell64.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold);
            this.xrTableCell64.Name = "xrTableCell64";
            this.xrTableCell64.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell64.StylePriority.UseBackColor = false;
            this.xrTableCell64.StylePriority.UseBorders = false;
            this.xrTableCell64.StylePriority.UseFont = false;
            this.xrTableCell64.StylePriority.UsePadding = false;
            this.xrTableCell64.StylePriority.UseTextAlignment = false;
            this.xrTableCell64.Text = "Client Name";
            this.xrTableCell64.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell64.Weight = 0.6593415161450564D;
            // 
            // xrTableCell65
            // 
            this.xrTableCell65.BackColor = Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.xrTableCell65.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "CCLIENTNAME")});
            this.xrTableCell65.Name = "xrTableCell65";
            this.xrTableCell65.StylePriority.UseBackColor = false;
            this.xrTableCell65.StylePriority.UseTextAlignment = false;
            this.xrTableCell65.Text = "xrTableCell65";
            this.xrTableCell65.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell65.Weight = 4.522597710595601D;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell31,
            this.xrTableCell32,
            this.xrTableCell43,
            this.xrTableCell68,
            this.xrTableCell4,
            this.xrTableCell24});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 1.142857142857143D;
            // 
            // xrTableCell31
            // 
            this.xrTableCell31.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell31.Name = "xrTableCell31";
            this.xrTableCell31.StyleName = "DescriptionHeader";
            this.xrTableCell31.StylePriority.UseFont = false;
            this.xrTableCell31.Text = "Client Bo Id";
            this.xrTableCell31.Weight = 0.6593415161450564D;
            // 
            // xrTableCell32
            // 
            this.xrTableCell32.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "CCLIENTBOID")});
            this.xrTableCell32.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell32.Name = "xrTableCell32";
            this.xrTableCell32.StyleName = "DescriptionDetails";
            this.xrTableCell32.StylePriority.UseFont = false;
            this.xrTableCell32.Text = "xrTableCell32";
            this.xrTableCell32.Weight = 1.1564523450193533D;
            // 
            // xrTableCell43
            // 
            this.xrTableCell43.BackColor = Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.xrTableCell43.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold);
            this.xrTableCell43.Name = "xrTableCell43";
            this.xrTableCell43.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell43.StylePriority.UseBackColor = false;
            this.xrTableCell43.StylePriority.UseFont = false;
            this.xrTableCell43.StylePriority.UsePadding = false;
            this.xrTableCell43.StylePriority.UseTextAlignment = false;
            this.xrTableCell43.Text = "From Date";
            this.xrTableCell43.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell43.Weight = 0.5782261725096767D;
            // 
            // xrTableCell68
            // 
            this.xrTableCell68.BackColor = Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.xrTableCell68.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell68.DataBindings.AddRange(new XRBinding[] {
            new XRBinding(this.pcFromDate, "Text", "")});
            this.xrTableCell68.Name = "xrTableCell68";
            this.xrTableCell68.StylePriority.UseBackColor = false;
            this.xrTableCell68.StylePriority.UseBorders = false;
            this.xrTableCell68.StylePriority.UseTextAlignment = false;
            this.xrTableCell68.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell68.Weight = 0.5782261725096767D;
            // 
            // pcFromDate
            // 
            this.pcFromDate.Description = "Parameter1";
            this.pcFromDate.Name = "pcFromDate";
            this.pcFromDate.Visible = false;
            // 
            // xrTableCell4
            // 
            this.xrTableCell4.BackColor = Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.xrTableCell4.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell4.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell4.Name = "xrTableCell4";
            this.xrTableCell4.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell4.StyleName = "DescriptionHeader";
            this.xrTableCell4.StylePriority.UseFont = false;
            this.xrTableCell4.Text = "To Date";
            this.xrTableCell4.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell4.Weight = 0.643032627041635D;
            // 
            // xrTableCell24
            // 
            this.xrTableCell24.BackColor = Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.xrTableCell24.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell24.DataBindings.AddRange(new XRBinding[] {
            new XRBinding(this.pcToDate, "Text", "")});
            this.xrTableCell24.Font = new Font("Times New Roman", 9.75F);
            this.xrTableCell24.Name = "xrTableCell24";
            this.xrTableCell24.StyleName = "DescriptionDetails";
            this.xrTableCell24.StylePriority.UseFont = false;
            this.xrTableCell24.StylePriority.UseTextAlignment = false;
            this.xrTableCell24.Text = "xrTableCell24";
            this.xrTableCell24.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell24.Weight = 1.5666603935152594D;
            // 
            // pcToDate
            // 
            this.pcToDate.Description = "Parameter1";
            this.pcToDate.Name = "pcToDate";
            this.pcToDate.Visible = false;
            // 
            // GroupHeader5
            // 
            this.GroupHeader5.Controls.AddRange(new XRControl[] {
            this.xrTable1});
            this.GroupHeader5.GroupFields.AddRange(new GroupField[] {
            new GroupField("CISINSHORTNAMECODE", XRColumnSortOrder.Ascending)});
            this.GroupHeader5.HeightF = 21.875F;
            this.GroupHeader5.Level = 1;
            this.GroupHeader5.Name = "GroupHeader5";
            this.GroupHeader5.RepeatEveryPage = true;
            // 
            // xrTable1
            // 
            this.xrTable1.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(140)))), ((int)(((byte)(0)))));
            this.xrTable1.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTable1.ForeColor = Color.White;
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(9.16667F, 0F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow4});
            this.xrTable1.SizeF = new SizeF(773.0111F, 20F);
            this.xrTable1.StyleName = "FooterStyle";
            this.xrTable1.StylePriority.UseBackColor = false;
            this.xrTable1.StylePriority.UseBorders = false;
            this.xrTable1.StylePriority.UseForeColor = false;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableRow4.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell30,
            this.xrTableCell1});
            this.xrTableRow4.Font = new Font("Microsoft Sans Serif", 9.75F);
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.StylePriority.UseBorders = false;
            this.xrTableRow4.StylePriority.UseFont = false;
            this.xrTableRow4.Weight = 1.152D;
            // 
            // xrTableCell30
            // 
            this.xrTableCell30.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cisincode")});
            this.xrTableCell30.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell30.Name = "xrTableCell30";
            this.xrTableCell30.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell30.StylePriority.UseFont = false;
            this.xrTableCell30.StylePriority.UsePadding = false;
            this.xrTableCell30.StylePriority.UseTextAlignment = false;
            this.xrTableCell30.Text = "xrTableCell30";
            this.xrTableCell30.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell30.Weight = 0.5997306678126959D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "cisinshortname")});
            this.xrTableCell1.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell1.StylePriority.UseBackColor = false;
            this.xrTableCell1.StylePriority.UseFont = false;
            this.xrTableCell1.StylePriority.UsePadding = false;
            this.xrTableCell1.StylePriority.UseTextAlignment = false;
            this.xrTableCell1.Text = "xrTableCell31";
            this.xrTableCell1.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell1.Weight = 2.586146579244386D;
            // 
            // GroupHeader6
            // 
            this.GroupHeader6.Controls.AddRange(new XRControl[] {
            this.xrTable7});
            this.GroupHeader6.GroupFields.AddRange(new GroupField[] {
            new GroupField("cfreeorder", XRColumnSortOrder.Ascending)});
            this.GroupHeader6.HeightF = 21.875F;
            this.GroupHeader6.Name = "GroupHeader6";
            this.GroupHeader6.RepeatEveryPage = true;
            // 
            // xrTable7
            // 
            this.xrTable7.BackColor = Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(196)))), ((int)(((byte)(222)))));
            this.xrTable7.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTable7.LocationFloat = new DevExpress.Utils.PointFloat(9.16667F, 0F);
            this.xrTable7.Name = "xrTable7";
            this.xrTable7.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow11});
            this.xrTable7.SizeF = new SizeF(773.0111F, 20F);
            this.xrTable7.StylePriority.UseBackColor = false;
            this.xrTable7.StylePriority.UseBorders = false;
            // 
            // xrTableRow11
            // 
            this.xrTableRow11.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableRow11.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell16,
            this.xrTableCell17});
            this.xrTableRow11.Name = "xrTableRow11";
            this.xrTableRow11.StylePriority.UseBorders = false;
            this.xrTableRow11.Weight = 1.1111111111111112D;
            // 
            // xrTableCell16
            // 
            this.xrTableCell16.BorderColor = Color.White;
            this.xrTableCell16.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell16.Font = new Font("Times New Roman", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell16.ForeColor = Color.White;
            this.xrTableCell16.Name = "xrTableCell16";
            this.xrTableCell16.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell16.StylePriority.UseBorderColor = false;
            this.xrTableCell16.StylePriority.UseBorders = false;
            this.xrTableCell16.StylePriority.UseFont = false;
            this.xrTableCell16.StylePriority.UseForeColor = false;
            this.xrTableCell16.StylePriority.UsePadding = false;
            this.xrTableCell16.StylePriority.UseTextAlignment = false;
            this.xrTableCell16.Text = "Holding Description";
            this.xrTableCell16.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell16.Weight = 1.5095811259894418D;
            // 
            // xrTableCell17
            // 
            this.xrTableCell17.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "CTRANSACTIONTYPE")});
            this.xrTableCell17.ForeColor = Color.White;
            this.xrTableCell17.Name = "xrTableCell17";
            this.xrTableCell17.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            this.xrTableCell17.StylePriority.UseForeColor = false;
            this.xrTableCell17.StylePriority.UsePadding = false;
            this.xrTableCell17.StylePriority.UseTextAlignment = false;
            this.xrTableCell17.Text = "xrTableCell17";
            this.xrTableCell17.TextAlignment = TextAlignment.MiddleLeft;
            this.xrTableCell17.Weight = 6.509585382902259D;
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Controls.AddRange(new XRControl[] {
            this.xrTable8});
            this.GroupFooter1.HeightF = 20F;
            this.GroupFooter1.Name = "GroupFooter1";
            // 
            // xrTable8
            // 
            this.xrTable8.BackColor = Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(101)))), ((int)(((byte)(138)))));
            this.xrTable8.EvenStyleName = "EvenRow";
            this.xrTable8.LocationFloat = new DevExpress.Utils.PointFloat(9.16667F, 0F);
            this.xrTable8.Name = "xrTable8";
            this.xrTable8.OddStyleName = "AlternetRow";
            this.xrTable8.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow13});
            this.xrTable8.SizeF = new SizeF(773.0111F, 20F);
            this.xrTable8.StyleName = "xrControlStyle2";
            this.xrTable8.StylePriority.UseBackColor = false;
            // 
            // xrTableRow13
            // 
            this.xrTableRow13.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableRow13.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell39,
            this.xrTableCell41,
            this.xrTableCell48,
            this.xrTableCell28});
            this.xrTableRow13.Font = new Font("Microsoft Sans Serif", 9.75F);
            this.xrTableRow13.Name = "xrTableRow13";
            this.xrTableRow13.StylePriority.UseBorders = false;
            this.xrTableRow13.StylePriority.UseFont = false;
            this.xrTableRow13.Weight = 1.500000357627954D;
            // 
            // xrTableCell39
            // 
            this.xrTableCell39.BorderColor = Color.White;
            this.xrTableCell39.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell39.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell39.ForeColor = Color.White;
            this.xrTableCell39.Name = "xrTableCell39";
            this.xrTableCell39.Padding = new PaddingInfo(0, 8, 0, 0, 100F);
            this.xrTableCell39.StylePriority.UseBorderColor = false;
            this.xrTableCell39.StylePriority.UseBorders = false;
            this.xrTableCell39.StylePriority.UseFont = false;
            this.xrTableCell39.StylePriority.UseForeColor = false;
            this.xrTableCell39.StylePriority.UsePadding = false;
            this.xrTableCell39.StylePriority.UseTextAlignment = false;
            this.xrTableCell39.Text = "Total";
            this.xrTableCell39.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell39.Weight = 5.053496329162463D;
            // 
            // xrTableCell41
            // 
            this.xrTableCell41.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell41.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "NDRQTY")});
            this.xrTableCell41.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell41.ForeColor = Color.White;
            this.xrTableCell41.Name = "xrTableCell41";
            this.xrTableCell41.Padding = new PaddingInfo(0, 3, 0, 0, 100F);
            this.xrTableCell41.StylePriority.UseBorders = false;
            this.xrTableCell41.StylePriority.UseFont = false;
            this.xrTableCell41.StylePriority.UseForeColor = false;
            this.xrTableCell41.StylePriority.UsePadding = false;
            this.xrTableCell41.StylePriority.UseTextAlignment = false;
            xrSummary1.FormatString = "{0:0.000;-0.000; }";
            xrSummary1.IgnoreNullValues = true;
            xrSummary1.Running = SummaryRunning.Group;
            this.xrTableCell41.Summary = xrSummary1;
            this.xrTableCell41.Text = "xrTableCell41";
            this.xrTableCell41.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell41.Weight = 0.9331451554333471D;
            // 
            // xrTableCell48
            // 
            this.xrTableCell48.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell48.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "NCRQTY")});
            this.xrTableCell48.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell48.ForeColor = Color.White;
            this.xrTableCell48.Name = "xrTableCell48";
            this.xrTableCell48.Padding = new PaddingInfo(0, 3, 0, 0, 100F);
            this.xrTableCell48.StylePriority.UseBorderColor = false;
            this.xrTableCell48.StylePriority.UseBorders = false;
            this.xrTableCell48.StylePriority.UseFont = false;
            this.xrTableCell48.StylePriority.UseForeColor = false;
            this.xrTableCell48.StylePriority.UsePadding = false;
            this.xrTableCell48.StylePriority.UseTextAlignment = false;
            xrSummary2.FormatString = "{0:0.000;-0.000; }";
            xrSummary2.IgnoreNullValues = true;
            xrSummary2.Running = SummaryRunning.Group;
            this.xrTableCell48.Summary = xrSummary2;
            this.xrTableCell48.Text = "xrTableCell48";
            this.xrTableCell48.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell48.Weight = 0.9514173216006535D;
            // 
            // xrTableCell28
            // 
            this.xrTableCell28.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell28.ForeColor = Color.White;
            this.xrTableCell28.Name = "xrTableCell28";
            this.xrTableCell28.StylePriority.UseFont = false;
            this.xrTableCell28.StylePriority.UseForeColor = false;
            this.xrTableCell28.StylePriority.UseTextAlignment = false;
            this.xrTableCell28.Text = "d";
            this.xrTableCell28.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell28.Weight = 0.9950731309046047D;
            // 
            // GroupFooter3
            // 
            this.GroupFooter3.Controls.AddRange(new XRControl[] {
            this.xrTable10});
            this.GroupFooter3.HeightF = 91.91672F;
            this.GroupFooter3.Level = 2;
            this.GroupFooter3.Name = "GroupFooter3";
            // 
            // xrTable10
            // 
            this.xrTable10.BorderColor = Color.Transparent;
            this.xrTable10.LocationFloat = new DevExpress.Utils.PointFloat(9.16667F, 0F);
            this.xrTable10.Name = "xrTable10";
            this.xrTable10.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow25,
            this.xrTableRow26,
            this.xrTableRow16,
            this.xrTableRow17,
            this.xrTableRow18});
            this.xrTable10.SizeF = new SizeF(771.8333F, 90F);
            this.xrTable10.StylePriority.UseBorderColor = false;
            // 
            // xrTableRow25
            // 
            this.xrTableRow25.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell27});
            this.xrTableRow25.Name = "xrTableRow25";
            this.xrTableRow25.Weight = 1D;
            // 
            // xrTableCell27
            // 
            this.xrTableCell27.CanShrink = true;
            this.xrTableCell27.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold);
            this.xrTableCell27.Name = "xrTableCell27";
            this.xrTableCell27.ProcessNullValues = ValueSuppressType.SuppressAndShrink;
            this.xrTableCell27.StylePriority.UseFont = false;
            this.xrTableCell27.Weight = 8.015D;
            // 
            // xrTableRow26
            // 
            this.xrTableRow26.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell42});
            this.xrTableRow26.Name = "xrTableRow26";
            this.xrTableRow26.Weight = 1D;
            // 
            // xrTableCell42
            // 
            this.xrTableCell42.CanShrink = true;
            this.xrTableCell42.Font = new Font("Times New Roman", 9.75F, FontStyle.Bold);
            this.xrTableCell42.Name = "xrTableCell42";
            this.xrTableCell42.ProcessNullValues = ValueSuppressType.SuppressAndShrink;
            this.xrTableCell42.StylePriority.UseFont = false;
            this.xrTableCell42.Weight = 8.015D;
            // 
            // xrTableRow16
            // 
            this.xrTableRow16.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell59,
            this.nLedgerAmt});
            this.xrTableRow16.Name = "xrTableRow16";
            this.xrTableRow16.Weight = 1D;
            // 
            // xrTableCell59
            // 
            this.xrTableCell59.Font = new Font("Times New Roman", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell59.Name = "xrTableCell59";
            this.xrTableCell59.StylePriority.UseFont = false;
            this.xrTableCell59.Text = "This is computer generated statement and hence it does not require any signature.";
            this.xrTableCell59.Weight = 7.128864098373677D;
            // 
            // nLedgerAmt
            // 
            this.nLedgerAmt.Name = "nLedgerAmt";
            this.nLedgerAmt.Text = "nLedgerAmt";
            this.nLedgerAmt.Visible = false;
            this.nLedgerAmt.Weight = 0.8861359016263228D;
            // 
            // xrTableRow17
            // 
            this.xrTableRow17.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell60});
            this.xrTableRow17.Name = "xrTableRow17";
            this.xrTableRow17.Weight = 1D;
            // 
            // xrTableCell60
            // 
            this.xrTableCell60.Font = new Font("Times New Roman", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell60.Name = "xrTableCell60";
            this.xrTableCell60.StylePriority.UseFont = false;
            this.xrTableCell60.Text = "Notes :-";
            this.xrTableCell60.Weight = 8.015D;
            // 
            // xrTableRow18
            // 
            this.xrTableRow18.Cells.AddRange(new XRTableCell[] {
            this.xrHoldReportnote1});
            this.xrTableRow18.Name = "xrTableRow18";
            this.xrTableRow18.Weight = 1D;
            // 
            // xrHoldReportnote1
            // 
            this.xrHoldReportnote1.DataBindings.AddRange(new XRBinding[] {
            new XRBinding(this.pcReportNotes, "Text", "")});
            this.xrHoldReportnote1.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrHoldReportnote1.Multiline = true;
            this.xrHoldReportnote1.Name = "xrHoldReportnote1";
            this.xrHoldReportnote1.StylePriority.UseFont = false;
            this.xrHoldReportnote1.Text = "xrHoldReportnote1";
            this.xrHoldReportnote1.Weight = 8.015D;
            // 
            // pcReportNotes
            // 
            this.pcReportNotes.Description = "Parameter1";
            this.pcReportNotes.Name = "pcReportNotes";
            this.pcReportNotes.Visible = false;
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new XRControl[] {
            this.xrLabel19,
            this.xrPagerundate,
            this.xrLabel3,
            this.xrPageInfo2,
            this.xrlblRundate,
            this.xrPageInfo1});
            this.PageFooter.HeightF = 36.45833F;
            this.PageFooter.Name = "PageFooter";
            // 
            // xrLabel19
            // 
            this.xrLabel19.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrLabel19.LocationFloat = new DevExpress.Utils.PointFloat(639.3334F, 6.00001F);
            this.xrLabel19.Name = "xrLabel19";
            this.xrLabel19.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel19.SizeF = new SizeF(66.66663F, 13.33333F);
            this.xrLabel19.StylePriority.UseFont = false;
            this.xrLabel19.Text = "Page No";
            // 
            // xrPagerundate
            // 
            this.xrPagerundate.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrPagerundate.LocationFloat = new DevExpress.Utils.PointFloat(63.95833F, 6.000007F);
            this.xrPagerundate.Name = "xrPagerundate";
            this.xrPagerundate.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPagerundate.PageInfo = PageInfo.DateTime;
            this.xrPagerundate.SizeF = new SizeF(71.66667F, 13.33333F);
            this.xrPagerundate.StylePriority.UseFont = false;
            this.xrPagerundate.TextFormatString = "{0:dd/MM/yyyy}";
            // 
            // xrLabel3
            // 
            this.xrLabel3.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(314.0417F, 6.00001F);
            this.xrLabel3.Name = "xrLabel3";
            this.xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel3.SizeF = new SizeF(60F, 13.33333F);
            this.xrLabel3.StylePriority.UseFont = false;
            this.xrLabel3.Text = "Run Time";
            // 
            // xrPageInfo2
            // 
            this.xrPageInfo2.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(374.0417F, 6.00001F);
            this.xrPageInfo2.Name = "xrPageInfo2";
            this.xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo2.PageInfo = PageInfo.DateTime;
            this.xrPageInfo2.SizeF = new SizeF(57.5F, 13.33333F);
            this.xrPageInfo2.StylePriority.UseFont = false;
            this.xrPageInfo2.TextFormatString = "{0:HH:mm:ss}";
            // 
            // xrlblRundate
            // 
            this.xrlblRundate.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrlblRundate.LocationFloat = new DevExpress.Utils.PointFloat(3.958321F, 6.000007F);
            this.xrlblRundate.Name = "xrlblRundate";
            this.xrlblRundate.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrlblRundate.SizeF = new SizeF(60F, 13.33333F);
            this.xrlblRundate.StylePriority.UseFont = false;
            this.xrlblRundate.Text = "Run Date";
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(714.3334F, 6.00001F);
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo1.PageInfo = PageInfo.Number;
            this.xrPageInfo1.SizeF = new SizeF(66.66656F, 13.33333F);
            this.xrPageInfo1.StylePriority.UseFont = false;
            // 
            // GroupFooter2
            // 
            this.GroupFooter2.Controls.AddRange(new XRControl[] {
            this.xrTable4});
            this.GroupFooter2.HeightF = 24.16668F;
            this.GroupFooter2.Level = 1;
            this.GroupFooter2.Name = "GroupFooter2";
            // 
            // xrTable4
            // 
            this.xrTable4.BackColor = Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(101)))), ((int)(((byte)(138)))));
            this.xrTable4.EvenStyleName = "EvenRow";
            this.xrTable4.LocationFloat = new DevExpress.Utils.PointFloat(9.16667F, 0F);
            this.xrTable4.Name = "xrTable4";
            this.xrTable4.OddStyleName = "AlternetRow";
            this.xrTable4.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow14});
            this.xrTable4.SizeF = new SizeF(771.8333F, 20F);
            this.xrTable4.StyleName = "xrControlStyle2";
            this.xrTable4.StylePriority.UseBackColor = false;
            // 
            // xrTableRow14
            // 
            this.xrTableRow14.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableRow14.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell35});
            this.xrTableRow14.Font = new Font("Microsoft Sans Serif", 9.75F);
            this.xrTableRow14.Name = "xrTableRow14";
            this.xrTableRow14.StylePriority.UseBorders = false;
            this.xrTableRow14.StylePriority.UseFont = false;
            this.xrTableRow14.Weight = 1.500000357627954D;
            // 
            // xrTableCell35
            // 
            this.xrTableCell35.BorderColor = Color.White;
            this.xrTableCell35.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell35.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "CISINGRBAL")});
            this.xrTableCell35.Font = new Font("Times New Roman", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableCell35.ForeColor = Color.White;
            this.xrTableCell35.Name = "xrTableCell35";
            this.xrTableCell35.Padding = new PaddingInfo(0, 8, 0, 0, 100F);
            this.xrTableCell35.ProcessNullValues = ValueSuppressType.SuppressAndShrink;
            this.xrTableCell35.StylePriority.UseBorderColor = false;
            this.xrTableCell35.StylePriority.UseBorders = false;
            this.xrTableCell35.StylePriority.UseFont = false;
            this.xrTableCell35.StylePriority.UseForeColor = false;
            this.xrTableCell35.StylePriority.UsePadding = false;
            this.xrTableCell35.StylePriority.UseTextAlignment = false;
            this.xrTableCell35.Text = "Total";
            this.xrTableCell35.TextAlignment = TextAlignment.MiddleRight;
            this.xrTableCell35.Weight = 7.933131937101068D;
            // 
            // GroupHeader4
            // 
            this.GroupHeader4.Controls.AddRange(new XRControl[] {
            this.xrTable2});
            this.GroupHeader4.GroupFields.AddRange(new GroupField[] {
            new GroupField("cclientboid", XRColumnSortOrder.Ascending)});
            this.GroupHeader4.HeightF = 20F;
            this.GroupHeader4.Level = 2;
            this.GroupHeader4.Name = "GroupHeader4";
            this.GroupHeader4.RepeatEveryPage = true;
            // 
            // xrTable2
            // 
            this.xrTable2.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(9.999998F, 0F);
            this.xrTable2.Name = "xrTable2";
            this.xrTable2.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow1});
            this.xrTable2.SizeF = new SizeF(773.8444F, 20F);
            this.xrTable2.StyleName = "HeaderStyle";
            this.xrTable2.StylePriority.UseBorders = false;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell11,
            this.xrTableCell2,
            this.xrTableCell12,
            this.xrTableCell9,
            this.xrTableCell29,
            this.xrTableCell13,
            this.xrTableCell10});
            this.xrTableRow1.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.StylePriority.UseFont = false;
            this.xrTableRow1.Weight = 0.7999997558594495D;
            // 
            // xrTableCell11
            // 
            this.xrTableCell11.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell11.Name = "xrTableCell11";
            this.xrTableCell11.StylePriority.UseBorders = false;
            this.xrTableCell11.Text = "Date ";
            this.xrTableCell11.Weight = 0.3092047635713845D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.StylePriority.UseBorders = false;
            this.xrTableCell2.Text = "Tran No";
            this.xrTableCell2.Weight = 0.2725884101609289D;
            // 
            // xrTableCell12
            // 
            this.xrTableCell12.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell12.Name = "xrTableCell12";
            this.xrTableCell12.StylePriority.UseBorders = false;
            this.xrTableCell12.Text = "SettlementId";
            this.xrTableCell12.Weight = 0.36209505493386684D;
            // 
            // xrTableCell9
            // 
            this.xrTableCell9.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell9.Name = "xrTableCell9";
            this.xrTableCell9.StylePriority.UseBorders = false;
            this.xrTableCell9.Text = "Description";
            this.xrTableCell9.Weight = 1.0595021847452812D;
            // 
            // xrTableCell29
            // 
            this.xrTableCell29.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell29.Name = "xrTableCell29";
            this.xrTableCell29.StylePriority.UseBorders = false;
            this.xrTableCell29.Text = "Debit";
            this.xrTableCell29.Weight = 0.369932872065225D;
            // 
            // xrTableCell13
            // 
            this.xrTableCell13.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell13.Name = "xrTableCell13";
            this.xrTableCell13.StylePriority.UseBorders = false;
            this.xrTableCell13.Text = "Credit";
            this.xrTableCell13.Weight = 0.37717656946471134D;
            // 
            // xrTableCell10
            // 
            this.xrTableCell10.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.xrTableCell10.Name = "xrTableCell10";
            this.xrTableCell10.StylePriority.UseBorders = false;
            this.xrTableCell10.Text = "Balance";
            this.xrTableCell10.Weight = 0.39787363569090267D;
            // 
            // xrControlStyle1
            // 
            this.xrControlStyle1.Name = "xrControlStyle1";
            // 
            // AlternetRow
            // 
            this.AlternetRow.BackColor = Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.AlternetRow.Font = new Font("Microsoft Sans Serif", 7.2F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.AlternetRow.Name = "AlternetRow";
            this.AlternetRow.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.AlternetRow.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrControlStyle2
            // 
            this.xrControlStyle2.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.xrControlStyle2.Name = "xrControlStyle2";
            // 
            // GroupHeader
            // 
            this.GroupHeader.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.GroupHeader.Font = new Font("Microsoft Sans Serif", 7.2F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.GroupHeader.Name = "GroupHeader";
            // 
            // EvenRow
            // 
            this.EvenRow.Font = new Font("Microsoft Sans Serif", 7.2F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.EvenRow.Name = "EvenRow";
            this.EvenRow.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // DescriptionDetails
            // 
            this.DescriptionDetails.BackColor = Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.DescriptionDetails.BorderColor = Color.White;
            this.DescriptionDetails.BorderDashStyle = BorderDashStyle.Solid;
            this.DescriptionDetails.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.DescriptionDetails.BorderWidth = 1F;
            this.DescriptionDetails.Font = new Font("Times New Roman", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.DescriptionDetails.Name = "DescriptionDetails";
            this.DescriptionDetails.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // DescriptionHeader
            // 
            this.DescriptionHeader.BackColor = Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.DescriptionHeader.BorderColor = Color.White;
            this.DescriptionHeader.BorderDashStyle = BorderDashStyle.Solid;
            this.DescriptionHeader.Borders = ((BorderSide)((BorderSide.Right | BorderSide.Bottom)));
            this.DescriptionHeader.BorderWidth = 1F;
            this.DescriptionHeader.Font = new Font("Times New Roman", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.DescriptionHeader.Name = "DescriptionHeader";
            this.DescriptionHeader.Padding = new PaddingInfo(8, 0, 0, 0, 100F);
            this.DescriptionHeader.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // FooterStyle
            // 
            this.FooterStyle.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(140)))), ((int)(((byte)(0)))));
            this.FooterStyle.Font = new Font("Times New Roman", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FooterStyle.Name = "FooterStyle";
            // 
            // HeaderStyle
            // 
            this.HeaderStyle.BackColor = Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(101)))), ((int)(((byte)(138)))));
            this.HeaderStyle.Font = new Font("Times New Roman", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.HeaderStyle.ForeColor = Color.White;
            this.HeaderStyle.Name = "HeaderStyle";
            this.HeaderStyle.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // pcCompanyAddr1
            // 
            this.pcCompanyAddr1.Description = "Parameter1";
            this.pcCompanyAddr1.Name = "pcCompanyAddr1";
            this.pcCompanyAddr1.Visible = false;
            // 
            // pcCompanyAddr2
            // 
            this.pcCompanyAddr2.Description = "Parameter1";
            this.pcCompanyAddr2.Name = "pcCompanyAddr2";
            this.pcCompanyAddr2.Visible = false;
            // 
            // pcCompanyAddr3
            // 
            this.pcCompanyAddr3.Description = "Parameter1";
            this.pcCompanyAddr3.Name = "pcCompanyAddr3";
            this.pcCompanyAddr3.Visible = false;
            // 
            // pcCompanyCitystatepin
            // 
            this.pcCompanyCitystatepin.Description = "Parameter1";
            this.pcCompanyCitystatepin.Name = "pcCompanyCitystatepin";
            this.pcCompanyCitystatepin.Visible = false;
            // 
            // pbRundate
            // 
            this.pbRundate.Description = "Parameter1";
            this.pbRundate.Name = "pbRundate";
            this.pbRundate.Type = typeof(bool);
            this.pbRundate.ValueInfo = "False";
            this.pbRundate.Visible = false;
            // 
            // pbRuntime
            // 
            this.pbRuntime.Description = "Parameter1";
            this.pbRuntime.Name = "pbRuntime";
            this.pbRuntime.Type = typeof(bool);
            this.pbRuntime.ValueInfo = "False";
            this.pbRuntime.Visible = false;
            // 
            // pbPageBreak
            // 
            this.pbPageBreak.Description = "Parameter1";
            this.pbPageBreak.Name = "pbPageBreak";
            this.pbPageBreak.Type = typeof(bool);
            this.pbPageBreak.ValueInfo = "False";
            this.pbPageBreak.Visible = false;
            // 
            // pcTranZeroPrint
            // 
            this.pcTranZeroPrint.Description = "Parameter1";
            this.pcTranZeroPrint.Name = "pcTranZeroPrint";
            this.pcTranZeroPrint.Visible = false;
            // 
            // pnClientList
            // 
            this.pnClientList.Description = "Parameter1";
            this.pnClientList.Name = "pnClientList";
            this.pnClientList.Type = typeof(int);
            this.pnClientList.ValueInfo = "0";
            this.pnClientList.Visible = false;
            // 
            // pnLedgerBal
            // 
            this.pnLedgerBal.Description = "Parameter1";
            this.pnLedgerBal.Name = "pnLedgerBal";
            this.pnLedgerBal.Type = typeof(int);
            this.pnLedgerBal.ValueInfo = "0";
            this.pnLedgerBal.Visible = false;
            // 
            // pcPreprinted
            // 
            this.pcPreprinted.Description = "Parameter1";
            this.pcPreprinted.Name = "pcPreprinted";
            this.pcPreprinted.Visible = false;
            // 
            // pnPreprintedLine
            // 
            this.pnPreprintedLine.Description = "Parameter1";
            this.pnPreprintedLine.Name = "pnPreprintedLine";
            this.pnPreprintedLine.Type = typeof(int);
            this.pnPreprintedLine.ValueInfo = "0";
            this.pnPreprintedLine.Visible = false;
            // 
            // FileName
            // 
            this.FileName.Description = "Parameter1";
            this.FileName.Name = "FileName";
            this.FileName.Visible = false;
            // 
            // NotesFileName
            // 
            this.NotesFileName.Description = "Parameter1";
            this.NotesFileName.Name = "NotesFileName";
            this.NotesFileName.Visible = false;
            // 
            // PrintBranchName
            // 
            this.PrintBranchName.Description = "Parameter1";
            this.PrintBranchName.Name = "PrintBranchName";
            this.PrintBranchName.Visible = false;
            // 
            // PrintFamilyName
            // 
            this.PrintFamilyName.Description = "Parameter1";
            this.PrintFamilyName.Name = "PrintFamilyName";
            this.PrintFamilyName.Visible = false;
            // 
            // pcStRegDate
            // 
            this.pcStRegDate.Description = "Parameter1";
            this.pcStRegDate.Name = "pcStRegDate";
            this.pcStRegDate.Visible = false;
            // 
            // ReportPDFPassword
            // 
            this.ReportPDFPassword.Description = "Parameter1";
            this.ReportPDFPassword.Name = "ReportPDFPassword";
            this.ReportPDFPassword.Type = typeof(int);
            this.ReportPDFPassword.ValueInfo = "0";
            this.ReportPDFPassword.Visible = false;
            // 
            // EmailParam
            // 
            this.EmailParam.Description = "EmailParam";
            this.EmailParam.Name = "EmailParam";
            this.EmailParam.Visible = false;
            // 
            // FilePath
            // 
            this.FilePath.Name = "FilePath";
            this.FilePath.Visible = false;
            // 
            // QueryParameters
            // 
            this.QueryParameters.Description = "Parameter1";
            this.QueryParameters.Name = "QueryParameters";
            this.QueryParameters.Visible = false;
            // 
            // pReportOutput
            // 
            this.pReportOutput.Description = "Parameter1";
            this.pReportOutput.Name = "pReportOutput";
            this.pReportOutput.Visible = false;
            // 
            // pISCLIENTWISEPDF
            // 
            this.pISCLIENTWISEPDF.Description = "Parameter1";
            this.pISCLIENTWISEPDF.Name = "pISCLIENTWISEPDF";
            this.pISCLIENTWISEPDF.Type = typeof(bool);
            this.pISCLIENTWISEPDF.ValueInfo = "False";
            this.pISCLIENTWISEPDF.Visible = false;
            // 
            // RptMobileClientTransactionSt
            // 
            this.Bands.AddRange(new Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.GroupHeader1,
            this.GroupHeader2,
            this.GroupHeader3,
            this.GroupHeader5,
            this.GroupHeader6,
            this.GroupFooter1,
            this.GroupFooter3,
            this.PageFooter,
            this.GroupFooter2,
            this.GroupHeader4});
            this.BorderColor = Color.White;
            this.Margins = new Margins(12, 24, 84, 11);
            this.PageHeight = 1169;
            this.PageWidth = 827;
            this.PaperKind = PaperKind.A4;
            this.Parameters.AddRange(new Parameter[] {
            this.pcCompanyName,
            this.pcCompanyAddr1,
            this.pcCompanyAddr2,
            this.pcCompanyAddr3,
            this.pcCompanyCitystatepin,
            this.pcFromDate,
            this.pcToDate,
            this.pbRundate,
            this.pbRuntime,
            this.pbPageBreak,
            this.pcTranZeroPrint,
            this.pnClientList,
            this.pnLedgerBal,
            this.pcPreprinted,
            this.pnPreprintedLine,
            this.FileName,
            this.NotesFileName,
            this.PrintBranchName,
            this.PrintFamilyName,
            this.pcCompanytelfaxmail,
            this.pcStRegNo,
            this.pcStRegDate,
            this.ReportPDFPassword,
            this.EmailParam,
            this.FilePath,
            this.QueryParameters,
            this.pcReportNotes,
            this.ReportName,
            this.pReportOutput,
            this.pISCLIENTWISEPDF});
            this.StyleSheet.AddRange(new XRControlStyle[] {
            this.xrControlStyle1,
            this.AlternetRow,
            this.xrControlStyle2,
            this.GroupHeader,
            this.EvenRow,
            this.DescriptionDetails,
            this.DescriptionHeader,
            this.FooterStyle,
            this.HeaderStyle});
            this.Version = "17.2";
            ((System.ComponentModel.ISupportInitialize)(this.xrTable6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DetailBand Detail;
        private XRTable xrTable6;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell3;
        private XRTableCell xrTableCell33;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell40;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell8;
        private TopMarginBand TopMargin;
        private XRLabel xrLabel1;
        private XRLine xrLine2;
        private XRPictureBox lblnLogo;
        private BottomMarginBand BottomMargin;
        private GroupHeaderBand GroupHeader1;
        private XRTable xrTable3;
        private XRTableRow xrTableRow6;
        private XRTableCell xrTableCell14;
        private XRTableCell xrTableCell15;
        private XRTableCell xrTableCell37;
        private XRTableCell xrTableCell52;
        private XRTableRow xrTableRow9;
        private XRTableCell xrTableCell20;
        private XRTableCell xrTableCell21;
        private XRTableCell xrTableCell45;
        private XRTableCell xrTableCell53;
        private XRTableRow xrTableRow10;
        private XRTableCell xrTableCell22;
        private XRTableCell xrTableCell23;
        private XRTableCell xrTableCell46;
        private XRTableCell xrTableCell54;
        private XRTableRow xrTableRow8;
        private XRTableCell xrTableCell18;
        private XRTableCell xrTableCell19;
        private XRTableCell xrTableCell47;
        private XRTableCell xrTableCell55;
        private XRTableRow xrTableRow22;
        private XRTableCell xrTableCell36;
        private XRTableCell xrTableCell44;
        private XRTableCell xrTableCell71;
        private XRTableCell xrClientCategory;
        private XRTableRow xrTableRow7;
        private XRTableCell xrTableCell34;
        private XRTableCell xrTableCell26;
        private XRTableCell xrTableCell49;
        private XRTableCell xrTableCell57;
        private XRTableRow xrTableRow12;
        private XRTableCell lblBranch;
        private XRTableCell TxtBranch;
        private XRTableCell lblFamily;
        private XRTableCell TxtFamily;
        private GroupHeaderBand GroupHeader2;
        private XRTable xrTable12;
        private XRTableRow xrTableRow19;
        private XRTableCell xrTableCell50;
        private XRTable xrTable9;
        private XRTableRow xrTableRow15;
        private XRTableCell xrTableCell38;
        private XRLine xrLine1;
        private XRTable xrTable11;
        private XRTableRow xrTableRow5;
        private XRTableCell xrTableCell25;
        private XRTableRow xrTableRow23;
        private XRTableCell xrTableCell63;
        private GroupHeaderBand GroupHeader3;
        private XRTable xrTable5;
        private XRTableRow xrTableRow24;
        private XRTableCell xrTableCell64;
        private XRTableCell xrTableCell65;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell31;
        private XRTableCell xrTableCell32;
        private XRTableCell xrTableCell43;
        private XRTableCell xrTableCell68;
        private XRTableCell xrTableCell4;
        private XRTableCell xrTableCell24;
        private GroupHeaderBand GroupHeader5;
        private XRTable xrTable1;
        private XRTableRow xrTableRow4;
        private XRTableCell xrTableCell30;
        private XRTableCell xrTableCell1;
        private GroupHeaderBand GroupHeader6;
        private XRTable xrTable7;
        private XRTableRow xrTableRow11;
        private XRTableCell xrTableCell16;
        private XRTableCell xrTableCell17;
        private GroupFooterBand GroupFooter1;
        private XRTable xrTable8;
        private XRTableRow xrTableRow13;
        private XRTableCell xrTableCell39;
        private XRTableCell xrTableCell41;
        private XRTableCell xrTableCell48;
        private XRTableCell xrTableCell28;
        private GroupFooterBand GroupFooter3;
        private XRTable xrTable10;
        private XRTableRow xrTableRow25;
        private XRTableCell xrTableCell27;
        private XRTableRow xrTableRow26;
        private XRTableCell xrTableCell42;
        private XRTableRow xrTableRow16;
        private XRTableCell xrTableCell59;
        private XRTableCell nLedgerAmt;
        private XRTableRow xrTableRow17;
        private XRTableCell xrTableCell60;
        private XRTableRow xrTableRow18;
        private XRTableCell xrHoldReportnote1;
        private PageFooterBand PageFooter;
        private XRLabel xrLabel19;
        private XRPageInfo xrPagerundate;
        private XRLabel xrLabel3;
        private XRPageInfo xrPageInfo2;
        private XRLabel xrlblRundate;
        private XRPageInfo xrPageInfo1;
        private GroupFooterBand GroupFooter2;
        private XRTable xrTable4;
        private XRTableRow xrTableRow14;
        private XRTableCell xrTableCell35;
        private GroupHeaderBand GroupHeader4;
        private XRTable xrTable2;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell11;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell12;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell29;
        private XRTableCell xrTableCell13;
        private XRTableCell xrTableCell10;
        private XRControlStyle xrControlStyle1;
        private XRControlStyle AlternetRow;
        private XRControlStyle xrControlStyle2;
        private XRControlStyle GroupHeader;
        private XRControlStyle EvenRow;
        private XRControlStyle DescriptionDetails;
        private XRControlStyle DescriptionHeader;
        private XRControlStyle FooterStyle;
        private XRControlStyle HeaderStyle;
        private Parameter pcCompanyName;
        private Parameter pcCompanyAddr1;
        private Parameter pcCompanyAddr2;
        private Parameter pcCompanyAddr3;
        private Parameter pcCompanyCitystatepin;
        private Parameter pcFromDate;
        private Parameter pcToDate;
        private Parameter pbRundate;
        private Parameter pbRuntime;
        private Parameter pbPageBreak;
        private Parameter pcTranZeroPrint;
        private Parameter pnClientList;
        private Parameter pnLedgerBal;
        private Parameter pcPreprinted;
        private Parameter pnPreprintedLine;
        private Parameter FileName;
        private Parameter NotesFileName;
        private Parameter PrintBranchName;
        private Parameter PrintFamilyName;
        private Parameter pcCompanytelfaxmail;
        private Parameter pcStRegNo;
        private Parameter pcStRegDate;
        private Parameter ReportPDFPassword;
        private Parameter EmailParam;
        private Parameter FilePath;
        private Parameter QueryParameters;
        private Parameter pcReportNotes;
        private Parameter ReportName;
        private Parameter pReportOutput;
        private Parameter pISCLIENTWISEPDF;
    }
}
