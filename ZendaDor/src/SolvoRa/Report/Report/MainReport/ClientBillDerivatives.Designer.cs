namespace SolvoRa.Report.Report.MainReport
{
    partial class ClientBillDerivatives
    {
        /// <summary>
        /// The report came without its designer part. This plainest one creates the bands,
        /// controls and styles its code uses (the layout is set in code) and registers the parameters
        /// that its code and its callers look up by name.
        /// </summary>
        private void InitializeComponent()
        {
            this.hdExchange = new DevExpress.XtraReports.Parameters.Parameter();
            this.hdMainHeading = new DevExpress.XtraReports.Parameters.Parameter();
            this.hdBookType = new DevExpress.XtraReports.Parameters.Parameter();
            this.hdCode = new DevExpress.XtraReports.Parameters.Parameter();
            this.hdName = new DevExpress.XtraReports.Parameters.Parameter();
            this.CustomeParameter = new DevExpress.XtraReports.Parameters.Parameter();
            this.hdSettlement = new DevExpress.XtraReports.Parameters.Parameter();
            this.hdSettlementTo = new DevExpress.XtraReports.Parameters.Parameter();
            this.hdReportNo = new DevExpress.XtraReports.Parameters.Parameter();
            this.CompanyAdd1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.CompanyAdd2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.lcFileName = new DevExpress.XtraReports.Parameters.Parameter();
            this.pcCompanyName = new DevExpress.XtraReports.Parameters.Parameter();
            this.lcFinancialYear = new DevExpress.XtraReports.Parameters.Parameter();
            this.tcPageSkip = new DevExpress.XtraReports.Parameters.Parameter();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.GroupHeader2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.labDate = new DevExpress.XtraReports.UI.XRLabel();
            this.DatePageInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            this.labTime = new DevExpress.XtraReports.UI.XRLabel();
            this.TimePageInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPageInfo3 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrCompanyLogo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.CTxtRptCompanyName = new DevExpress.XtraReports.UI.XRLabel();
            this.lblAdd1 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblAdd2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine7 = new DevExpress.XtraReports.UI.XRLine();
            this.GroupHeader3 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrTable19 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow22 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell17 = new DevExpress.XtraReports.UI.XRTableCell();
            this.te = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tb = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell82 = new DevExpress.XtraReports.UI.XRTableCell();
            this.ts = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrLabel12 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel57 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel58 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel59 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel60 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel61 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel62 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel63 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel64 = new DevExpress.XtraReports.UI.XRLabel();
            this.xcdcode = new DevExpress.XtraReports.UI.XRLabel();
            this.cclientname = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupFooter2 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.xrTable10 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow13 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell48 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell50 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell51 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell52 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrLabel14 = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupFooter3 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrSubjectTo = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel16 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel21 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel22 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrSebiRegn = new DevExpress.XtraReports.UI.XRLabel();
            this.xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrSettlementDtDer = new DevExpress.XtraReports.UI.XRTableCell();
            this.DerSettlementDate = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrClearingNo = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCINNo = new DevExpress.XtraReports.UI.XRLabel();
            this.xrClientDerName = new DevExpress.XtraReports.UI.XRLabel();
            this.xrClientDerAdd1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrClientDerAdd2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrDerCity = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel25 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrFutTotalMtm = new DevExpress.XtraReports.UI.XRLabel();
            this.xrBillDrCrWithoutSpan = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel26 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel27 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel28 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel50 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel30 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrDueToYouUs = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel53 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel35 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel31 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrFinBalance = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtSplMsg = new DevExpress.XtraReports.UI.XRLabel();
            this.OrangeHeaderStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.BlueHeaderStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.BlueHeaderForeColorStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.OranageForecolorStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.SilverBackgroundStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel29 = new DevExpress.XtraReports.UI.XRLabel();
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
            this.xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel18 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPurch = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel20 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrAcctName = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCode = new DevExpress.XtraReports.UI.XRLabel();
            this.xrBrkClass = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel19 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel23 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel24 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel48 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel32 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel17 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel33 = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.hdExchange.Name = "hdExchange";
            this.hdMainHeading.Name = "hdMainHeading";
            this.hdBookType.Name = "hdBookType";
            this.hdCode.Name = "hdCode";
            this.hdName.Name = "hdName";
            this.CustomeParameter.Name = "CustomeParameter";
            this.hdSettlement.Name = "hdSettlement";
            this.hdSettlementTo.Name = "hdSettlementTo";
            this.hdReportNo.Name = "hdReportNo";
            this.CompanyAdd1.Name = "CompanyAdd1";
            this.CompanyAdd2.Name = "CompanyAdd2";
            this.lcFileName.Name = "lcFileName";
            this.pcCompanyName.Name = "pcCompanyName";
            this.lcFinancialYear.Name = "lcFinancialYear";
            this.tcPageSkip.Name = "tcPageSkip";
            this.DerSettlementDate.Name = "DerSettlementDate";
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.TopMargin,
            this.PageHeader,
            this.GroupHeader1,
            this.GroupHeader2,
            this.GroupHeader3,
            this.Detail,
            this.GroupFooter2,
            this.GroupFooter3,
            this.PageFooter,
            this.BottomMargin});
            this.OrangeHeaderStyle.Name = "OrangeHeaderStyle";
            this.BlueHeaderStyle.Name = "BlueHeaderStyle";
            this.BlueHeaderForeColorStyle.Name = "BlueHeaderForeColorStyle";
            this.OranageForecolorStyle.Name = "OranageForecolorStyle";
            this.SilverBackgroundStyle.Name = "SilverBackgroundStyle";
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
            this.OrangeHeaderStyle,
            this.BlueHeaderStyle,
            this.BlueHeaderForeColorStyle,
            this.OranageForecolorStyle,
            this.SilverBackgroundStyle,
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
            this.hdExchange,
            this.hdMainHeading,
            this.hdBookType,
            this.hdCode,
            this.hdName,
            this.CustomeParameter,
            this.hdSettlement,
            this.hdSettlementTo,
            this.hdReportNo,
            this.CompanyAdd1,
            this.CompanyAdd2,
            this.lcFileName,
            this.pcCompanyName,
            this.lcFinancialYear,
            this.tcPageSkip,
            this.DerSettlementDate});
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
