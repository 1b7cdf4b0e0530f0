namespace ZendaDor.Reports
{
    partial class DerivativeSegGlobalRep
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
            this.cclientname = new DevExpress.XtraReports.UI.XRLabel();
            this.xcdcode = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel28 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel27 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel26 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel25 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel24 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel23 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel22 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel21 = new DevExpress.XtraReports.UI.XRLabel();
            this.grosspurch = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupHeader2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrLabel44 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel45 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel47 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel46 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel17 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel19 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel18 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel20 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel38 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtOption = new DevExpress.XtraReports.UI.XRLabel();
            this.NStrkPrice = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel29 = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupFooter2 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.xrLabel33 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel36 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel32 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel41 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel30 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel31 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel39 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel40 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel48 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel49 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel50 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel59 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel60 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel51 = new DevExpress.XtraReports.UI.XRLabel();
            this.dtxtFromDate = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel52 = new DevExpress.XtraReports.UI.XRLabel();
            this.dtxtToDate = new DevExpress.XtraReports.UI.XRLabel();
            this.hdFromDate = new DevExpress.XtraReports.Parameters.Parameter();
            this.hdToDate = new DevExpress.XtraReports.Parameters.Parameter();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.xrTable10 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow13 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell48 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell50 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell51 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell52 = new DevExpress.XtraReports.UI.XRTableCell();
            this.GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.xrLabel78 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtSpecialMessage = new DevExpress.XtraReports.UI.XRLabel();
            this.pcSpecialMessage = new DevExpress.XtraReports.Parameters.Parameter();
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
            this.xrLabel54 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel53 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPanel2 = new DevExpress.XtraReports.UI.XRPanel();
            this.FirmNumber = new DevExpress.XtraReports.Parameters.Parameter();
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
            this.hdFromDate.Name = "hdFromDate";
            this.hdToDate.Name = "hdToDate";
            this.pcSpecialMessage.Name = "pcSpecialMessage";
            this.FirmNumber.Name = "FirmNumber";
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.TopMargin,
            this.PageHeader,
            this.GroupHeader1,
            this.GroupHeader2,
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
            this.lcFinancialYear,
            this.hdFromDate,
            this.hdToDate,
            this.pcSpecialMessage,
            this.FirmNumber});
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
