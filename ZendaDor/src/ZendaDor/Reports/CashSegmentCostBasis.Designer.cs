namespace ZendaDor.Reports
{
    partial class CashSegmentCostBasis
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
            this.tcFileName = new DevExpress.XtraReports.Parameters.Parameter();
            this.tcFileExt = new DevExpress.XtraReports.Parameters.Parameter();
            this.pcCompanyName = new DevExpress.XtraReports.Parameters.Parameter();
            this.lcFinancialYear = new DevExpress.XtraReports.Parameters.Parameter();
            this.tcOptionType = new DevExpress.XtraReports.Parameters.Parameter();
            this.tdFromdate = new DevExpress.XtraReports.Parameters.Parameter();
            this.tdTodate = new DevExpress.XtraReports.Parameters.Parameter();
            this.tcExchange = new DevExpress.XtraReports.Parameters.Parameter();
            this.tcBookType = new DevExpress.XtraReports.Parameters.Parameter();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.GroupHeader2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.DatePageInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.labDate = new DevExpress.XtraReports.UI.XRLabel();
            this.labTime = new DevExpress.XtraReports.UI.XRLabel();
            this.TimePageInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.CTxtRptCompanyName = new DevExpress.XtraReports.UI.XRLabel();
            this.lblAdd1 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblAdd2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCompanyLogo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrPageInfo3 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCode = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel18 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel20 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel17 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPurch = new DevExpress.XtraReports.UI.XRLabel();
            this.xrBrkClass = new DevExpress.XtraReports.UI.XRLabel();
            this.xrAcctName = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel19 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrLabel47 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel46 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel45 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel44 = new DevExpress.XtraReports.UI.XRLabel();
            this.xcdcode = new DevExpress.XtraReports.UI.XRLabel();
            this.cclientname = new DevExpress.XtraReports.UI.XRLabel();
            this.grosspurch = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel21 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel22 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel23 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel24 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel25 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel29 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel30 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel31 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel48 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel49 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrProLossSum = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel60 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPanel1 = new DevExpress.XtraReports.UI.XRPanel();
            this.xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLine2 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrrunrptno = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrProLoss = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel12 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrNetAvg = new DevExpress.XtraReports.UI.XRLabel();
            this.xrOSStkVI = new DevExpress.XtraReports.UI.XRLabel();
            this.xrOSStk = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel33 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel16 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel14 = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupHeader3 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrLabel26 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel27 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel28 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel32 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel34 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel35 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel36 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel37 = new DevExpress.XtraReports.UI.XRLabel();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.xrTable10 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow13 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell48 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell50 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell51 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell52 = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcReportType = new DevExpress.XtraReports.Parameters.Parameter();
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
            this.tcClientName = new DevExpress.XtraReports.Parameters.Parameter();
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
            this.tcFileName.Name = "tcFileName";
            this.tcFileExt.Name = "tcFileExt";
            this.pcCompanyName.Name = "pcCompanyName";
            this.lcFinancialYear.Name = "lcFinancialYear";
            this.tcOptionType.Name = "tcOptionType";
            this.tdFromdate.Name = "tdFromdate";
            this.tdTodate.Name = "tdTodate";
            this.tcExchange.Name = "tcExchange";
            this.tcBookType.Name = "tcBookType";
            this.tcReportType.Name = "tcReportType";
            this.tcClientName.Name = "tcClientName";
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.TopMargin,
            this.PageHeader,
            this.GroupHeader1,
            this.GroupHeader2,
            this.GroupHeader3,
            this.Detail,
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
            this.tcFileName,
            this.tcFileExt,
            this.pcCompanyName,
            this.lcFinancialYear,
            this.tcOptionType,
            this.tdFromdate,
            this.tdTodate,
            this.tcExchange,
            this.tcBookType,
            this.tcReportType,
            this.tcClientName});
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
