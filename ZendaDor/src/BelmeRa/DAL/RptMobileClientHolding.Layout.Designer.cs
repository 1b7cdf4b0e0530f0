namespace BelmeRa.DAL
{
    partial class RptMobileClientHolding
    {
        /// <summary>
        /// The report came without its designer part. This plainest one creates the bands,
        /// controls and styles its code uses (the layout is set in code) and registers the parameters
        /// that its code and its callers look up by name.
        /// </summary>
        private void InitializeComponent()
        {
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.xrLine2 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblnLogo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell8 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.GroupHeaderClientBandMain = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrTable5 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow17 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell33 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell38 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell31 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrBOIDCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell24 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrPagerundate = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrlblRundate = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel19 = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupFooterHoldingDesc = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.xrTable10 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow20 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell42 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow19 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell41 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow13 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblMrkdate = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell28 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow14 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell35 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow15 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell27 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow16 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrHoldReportnote1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow18 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell40 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrLedgerBal = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable9 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow21 = new DevExpress.XtraReports.UI.XRTableRow();
            this.lblcHoldingGrAllHead = new DevExpress.XtraReports.UI.XRTableCell();
            this.nHoldingGrAllQtyTotal = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell25 = new DevExpress.XtraReports.UI.XRTableCell();
            this.nHoldingGrAllVALTotal = new DevExpress.XtraReports.UI.XRTableCell();
            this.GroupHeader2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrTable30 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow23 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell43 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell39 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow104 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell272 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine7 = new DevExpress.XtraReports.UI.XRLine();
            this.GroupHeader3 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrTable3 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow6 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell14 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell15 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell37 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell52 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow9 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell20 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell21 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell45 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell53 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow10 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell22 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell23 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell46 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell54 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow8 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell18 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell19 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell47 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell55 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow22 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell36 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell44 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell32 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrCustomerCategory = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow7 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell34 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell26 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell49 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell57 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow12 = new DevExpress.XtraReports.UI.XRTableRow();
            this.lblBranch = new DevExpress.XtraReports.UI.XRTableCell();
            this.TxtBranch = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblFamily = new DevExpress.XtraReports.UI.XRTableCell();
            this.TxtFamily = new DevExpress.XtraReports.UI.XRTableCell();
            this.GroupHeader4 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell9 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell10 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell12 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell13 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell30 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell29 = new DevExpress.XtraReports.UI.XRTableCell();
            this.GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.xrTable6 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.lblcHoldingGrHead = new DevExpress.XtraReports.UI.XRTableCell();
            this.nHoldingGrQtyTotal = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell11 = new DevExpress.XtraReports.UI.XRTableCell();
            this.TxtGrpVal = new DevExpress.XtraReports.UI.XRTableCell();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrTable7 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow11 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell16 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell17 = new DevExpress.XtraReports.UI.XRTableCell();
            this.formattingRule1 = new DevExpress.XtraReports.UI.FormattingRule();
            this.ReportHeaderStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.PageHeaderLable = new DevExpress.XtraReports.UI.XRControlStyle();
            this.PageHeaderData = new DevExpress.XtraReports.UI.XRControlStyle();
            this.GroupHeaderLableStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.GroupHeaderDataStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.DetailHeaderFooterStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.DetailHeader2 = new DevExpress.XtraReports.UI.XRControlStyle();
            this.ReportFooterStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.evenStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.oddStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.calcField = new DevExpress.XtraReports.UI.CalculatedField();
            this.pdHoldingDate = new DevExpress.XtraReports.Parameters.Parameter();
            this.pdMarketDate = new DevExpress.XtraReports.Parameters.Parameter();
            this.pcCompanyName = new DevExpress.XtraReports.Parameters.Parameter();
            this.pcCompanyAddr1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pcCompanyAddr2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pcCompanyAddr3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.pcCompanyCitystatepin = new DevExpress.XtraReports.Parameters.Parameter();
            this.pnLedgerAmt = new DevExpress.XtraReports.Parameters.Parameter();
            this.pnClientList = new DevExpress.XtraReports.Parameters.Parameter();
            this.pbPageEject = new DevExpress.XtraReports.Parameters.Parameter();
            this.pnShowrate = new DevExpress.XtraReports.Parameters.Parameter();
            this.pcTelFax = new DevExpress.XtraReports.Parameters.Parameter();
            this.pnSortorder = new DevExpress.XtraReports.Parameters.Parameter();
            this.pcPreprinted = new DevExpress.XtraReports.Parameters.Parameter();
            this.pnPreprintedLine = new DevExpress.XtraReports.Parameters.Parameter();
            this.FileName = new DevExpress.XtraReports.Parameters.Parameter();
            this.NotesFileName = new DevExpress.XtraReports.Parameters.Parameter();
            this.PrintBranchName = new DevExpress.XtraReports.Parameters.Parameter();
            this.PrintFamilyName = new DevExpress.XtraReports.Parameters.Parameter();
            this.pcStRegNo = new DevExpress.XtraReports.Parameters.Parameter();
            this.pcStRegDate = new DevExpress.XtraReports.Parameters.Parameter();
            this.pcCompanytelfaxmail = new DevExpress.XtraReports.Parameters.Parameter();
            this.DualPrinting = new DevExpress.XtraReports.Parameters.Parameter();
            this.ReportPDFPassword = new DevExpress.XtraReports.Parameters.Parameter();
            this.pbRundate = new DevExpress.XtraReports.Parameters.Parameter();
            this.EmailParam = new DevExpress.XtraReports.Parameters.Parameter();
            this.pcHeadLine = new DevExpress.XtraReports.Parameters.Parameter();
            this.pcReportNotes = new DevExpress.XtraReports.Parameters.Parameter();
            this.QueryParameters = new DevExpress.XtraReports.Parameters.Parameter();
            this.FilePath = new DevExpress.XtraReports.Parameters.Parameter();
            this.pReportOutput = new DevExpress.XtraReports.Parameters.Parameter();
            this.pISCLIENTWISEPDF = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.pdHoldingDate.Name = "pdHoldingDate";
            this.pdMarketDate.Name = "pdMarketDate";
            this.pcCompanyName.Name = "pcCompanyName";
            this.pcCompanyAddr1.Name = "pcCompanyAddr1";
            this.pcCompanyAddr2.Name = "pcCompanyAddr2";
            this.pcCompanyAddr3.Name = "pcCompanyAddr3";
            this.pcCompanyCitystatepin.Name = "pcCompanyCitystatepin";
            this.pnLedgerAmt.Name = "pnLedgerAmt";
            this.pnLedgerAmt.Type = typeof(int);
            this.pnClientList.Name = "pnClientList";
            this.pbPageEject.Name = "pbPageEject";
            this.pbPageEject.Type = typeof(bool);
            this.pnShowrate.Name = "pnShowrate";
            this.pnShowrate.Type = typeof(int);
            this.pcTelFax.Name = "pcTelFax";
            this.pnSortorder.Name = "pnSortorder";
            this.pnSortorder.Type = typeof(int);
            this.pcPreprinted.Name = "pcPreprinted";
            this.pnPreprintedLine.Name = "pnPreprintedLine";
            this.pnPreprintedLine.Type = typeof(int);
            this.FileName.Name = "FileName";
            this.NotesFileName.Name = "NotesFileName";
            this.PrintBranchName.Name = "PrintBranchName";
            this.PrintFamilyName.Name = "PrintFamilyName";
            this.pcStRegNo.Name = "pcStRegNo";
            this.pcStRegDate.Name = "pcStRegDate";
            this.pcCompanytelfaxmail.Name = "pcCompanytelfaxmail";
            this.DualPrinting.Name = "DualPrinting";
            this.ReportPDFPassword.Name = "ReportPDFPassword";
            this.ReportPDFPassword.Type = typeof(int);
            this.pbRundate.Name = "pbRundate";
            this.pbRundate.Type = typeof(bool);
            this.EmailParam.Name = "EmailParam";
            this.pcHeadLine.Name = "pcHeadLine";
            this.pcReportNotes.Name = "pcReportNotes";
            this.QueryParameters.Name = "QueryParameters";
            this.FilePath.Name = "FilePath";
            this.pReportOutput.Name = "pReportOutput";
            this.pISCLIENTWISEPDF.Name = "pISCLIENTWISEPDF";
            this.pISCLIENTWISEPDF.Type = typeof(bool);
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.TopMargin,
            this.GroupHeaderClientBandMain,
            this.GroupHeader2,
            this.GroupHeader3,
            this.GroupHeader4,
            this.GroupHeader1,
            this.Detail,
            this.GroupFooterHoldingDesc,
            this.GroupFooter1,
            this.PageFooter,
            this.BottomMargin});
            this.ReportHeaderStyle.Name = "ReportHeaderStyle";
            this.PageHeaderLable.Name = "PageHeaderLable";
            this.PageHeaderData.Name = "PageHeaderData";
            this.GroupHeaderLableStyle.Name = "GroupHeaderLableStyle";
            this.GroupHeaderDataStyle.Name = "GroupHeaderDataStyle";
            this.DetailHeaderFooterStyle.Name = "DetailHeaderFooterStyle";
            this.DetailHeader2.Name = "DetailHeader2";
            this.ReportFooterStyle.Name = "ReportFooterStyle";
            this.evenStyle.Name = "evenStyle";
            this.oddStyle.Name = "oddStyle";
            this.StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] {
            this.ReportHeaderStyle,
            this.PageHeaderLable,
            this.PageHeaderData,
            this.GroupHeaderLableStyle,
            this.GroupHeaderDataStyle,
            this.DetailHeaderFooterStyle,
            this.DetailHeader2,
            this.ReportFooterStyle,
            this.evenStyle,
            this.oddStyle});
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.pdHoldingDate,
            this.pdMarketDate,
            this.pcCompanyName,
            this.pcCompanyAddr1,
            this.pcCompanyAddr2,
            this.pcCompanyAddr3,
            this.pcCompanyCitystatepin,
            this.pnLedgerAmt,
            this.pnClientList,
            this.pbPageEject,
            this.pnShowrate,
            this.pcTelFax,
            this.pnSortorder,
            this.pcPreprinted,
            this.pnPreprintedLine,
            this.FileName,
            this.NotesFileName,
            this.PrintBranchName,
            this.PrintFamilyName,
            this.pcStRegNo,
            this.pcStRegDate,
            this.pcCompanytelfaxmail,
            this.DualPrinting,
            this.ReportPDFPassword,
            this.pbRundate,
            this.EmailParam,
            this.pcHeadLine,
            this.pcReportNotes,
            this.QueryParameters,
            this.FilePath,
            this.pReportOutput,
            this.pISCLIENTWISEPDF});
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
