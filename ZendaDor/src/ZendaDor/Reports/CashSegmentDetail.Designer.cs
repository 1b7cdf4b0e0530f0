namespace ZendaDor.Reports
{
    partial class CashSegmentDetail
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
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.lblAdd1 = new DevExpress.XtraReports.UI.XRLabel();
            this.CTxtRptCompanyName = new DevExpress.XtraReports.UI.XRLabel();
            this.lblAdd2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPictureBox1 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrPanel1 = new DevExpress.XtraReports.UI.XRPanel();
            this.xrLabel12 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            this.labTime = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPageInfo3 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.labDate = new DevExpress.XtraReports.UI.XRLabel();
            this.DatePageInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.TimePageInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLine2 = new DevExpress.XtraReports.UI.XRLine();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrAcctName = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCode = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrBrkClass = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPurch = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel16 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel14 = new DevExpress.XtraReports.UI.XRLabel();
            this.xv2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xv1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xv15 = new DevExpress.XtraReports.UI.XRLabel();
            this.xv14 = new DevExpress.XtraReports.UI.XRLabel();
            this.xv13 = new DevExpress.XtraReports.UI.XRLabel();
            this.xv12 = new DevExpress.XtraReports.UI.XRLabel();
            this.xv11 = new DevExpress.XtraReports.UI.XRLabel();
            this.xv10 = new DevExpress.XtraReports.UI.XRLabel();
            this.xv9 = new DevExpress.XtraReports.UI.XRLabel();
            this.xv8 = new DevExpress.XtraReports.UI.XRLabel();
            this.xv7 = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupHeader2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrLabel44 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrLabel45 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel47 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel46 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel20 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel17 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel18 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel19 = new DevExpress.XtraReports.UI.XRLabel();
            this.xv5 = new DevExpress.XtraReports.UI.XRLabel();
            this.xv4 = new DevExpress.XtraReports.UI.XRLabel();
            this.xv3 = new DevExpress.XtraReports.UI.XRLabel();
            this.xv6 = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupFooter2 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.xs7 = new DevExpress.XtraReports.UI.XRLabel();
            this.xs6 = new DevExpress.XtraReports.UI.XRLabel();
            this.xs8 = new DevExpress.XtraReports.UI.XRLabel();
            this.xs10 = new DevExpress.XtraReports.UI.XRLabel();
            this.xs9 = new DevExpress.XtraReports.UI.XRLabel();
            this.xs2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xs1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xs3 = new DevExpress.XtraReports.UI.XRLabel();
            this.xs5 = new DevExpress.XtraReports.UI.XRLabel();
            this.xs4 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel32 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel33 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel34 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel35 = new DevExpress.XtraReports.UI.XRLabel();
            this.xv16 = new DevExpress.XtraReports.UI.XRLabel();
            this.xv17 = new DevExpress.XtraReports.UI.XRLabel();
            this.xv18 = new DevExpress.XtraReports.UI.XRLabel();
            this.xs11 = new DevExpress.XtraReports.UI.XRLabel();
            this.xs12 = new DevExpress.XtraReports.UI.XRLabel();
            this.xs13 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine3 = new DevExpress.XtraReports.UI.XRLine();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.xrTable10 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow13 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell48 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell50 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell51 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell52 = new DevExpress.XtraReports.UI.XRTableCell();
            this.GroupHeader3 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrLabel42 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel43 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel56 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel57 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel61 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel62 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel63 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel65 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel66 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel68 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel69 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel71 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel73 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel74 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel79 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel86 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel85 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel84 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel82 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel83 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel80 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel81 = new DevExpress.XtraReports.UI.XRLabel();
            this.xr1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xr2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xr7 = new DevExpress.XtraReports.UI.XRLabel();
            this.xr8 = new DevExpress.XtraReports.UI.XRLabel();
            this.xr9 = new DevExpress.XtraReports.UI.XRLabel();
            this.xr10 = new DevExpress.XtraReports.UI.XRLabel();
            this.xr11 = new DevExpress.XtraReports.UI.XRLabel();
            this.xr12 = new DevExpress.XtraReports.UI.XRLabel();
            this.xr13 = new DevExpress.XtraReports.UI.XRLabel();
            this.xr14 = new DevExpress.XtraReports.UI.XRLabel();
            this.xr15 = new DevExpress.XtraReports.UI.XRLabel();
            this.xr3 = new DevExpress.XtraReports.UI.XRLabel();
            this.xr4 = new DevExpress.XtraReports.UI.XRLabel();
            this.xr5 = new DevExpress.XtraReports.UI.XRLabel();
            this.xr6 = new DevExpress.XtraReports.UI.XRLabel();
            this.xr18 = new DevExpress.XtraReports.UI.XRLabel();
            this.xr17 = new DevExpress.XtraReports.UI.XRLabel();
            this.xr16 = new DevExpress.XtraReports.UI.XRLabel();
            this.xt16 = new DevExpress.XtraReports.UI.XRLabel();
            this.xt17 = new DevExpress.XtraReports.UI.XRLabel();
            this.xt18 = new DevExpress.XtraReports.UI.XRLabel();
            this.xt6 = new DevExpress.XtraReports.UI.XRLabel();
            this.xt5 = new DevExpress.XtraReports.UI.XRLabel();
            this.xt4 = new DevExpress.XtraReports.UI.XRLabel();
            this.xt3 = new DevExpress.XtraReports.UI.XRLabel();
            this.xt15 = new DevExpress.XtraReports.UI.XRLabel();
            this.xt14 = new DevExpress.XtraReports.UI.XRLabel();
            this.xt13 = new DevExpress.XtraReports.UI.XRLabel();
            this.xt12 = new DevExpress.XtraReports.UI.XRLabel();
            this.xt11 = new DevExpress.XtraReports.UI.XRLabel();
            this.xt10 = new DevExpress.XtraReports.UI.XRLabel();
            this.xt9 = new DevExpress.XtraReports.UI.XRLabel();
            this.xt8 = new DevExpress.XtraReports.UI.XRLabel();
            this.xt7 = new DevExpress.XtraReports.UI.XRLabel();
            this.xt2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xt1 = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.xrLabel21 = new DevExpress.XtraReports.UI.XRLabel();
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
            this.xrLine4 = new DevExpress.XtraReports.UI.XRLine();
            this.cellBrCode = new DevExpress.XtraReports.UI.XRLabel();
            this.lblBrCode = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel72 = new DevExpress.XtraReports.UI.XRLabel();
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
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.TopMargin,
            this.PageHeader,
            this.GroupHeader1,
            this.GroupHeader2,
            this.GroupHeader3,
            this.Detail,
            this.GroupFooter2,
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
            this.lcFinancialYear});
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
