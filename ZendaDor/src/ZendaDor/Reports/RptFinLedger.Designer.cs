namespace ZendaDor.Reports
{
    partial class RptFinLedger
    {
        /// <summary>
        /// The report came without its designer part. This plainest one creates the bands,
        /// controls and styles its code uses (the layout is set in code) and registers the parameters
        /// that its code and its callers look up by name.
        /// </summary>
        private void InitializeComponent()
        {
            this.LedgerDetail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.logoReportHeader = new DevExpress.XtraReports.UI.XRPictureBox();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.tcCompanyname = new DevExpress.XtraReports.Parameters.Parameter();
            this.tcFileName = new DevExpress.XtraReports.Parameters.Parameter();
            this.tdfromdate = new DevExpress.XtraReports.Parameters.Parameter();
            this.tdtodate = new DevExpress.XtraReports.Parameters.Parameter();
            this.tcfinanceyear = new DevExpress.XtraReports.Parameters.Parameter();
            this.tcProduct = new DevExpress.XtraReports.Parameters.Parameter();
            this.FinOpening = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.FinOpeningGroup = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.SegmentDetail = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail1 = new DevExpress.XtraReports.UI.DetailBand();
            this.SegmentGroup = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.lblExchange = new DevExpress.XtraReports.UI.XRLabel();
            this.lblSegment = new DevExpress.XtraReports.UI.XRLabel();
            this.lblActivation = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupFooter2 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.xrTable7 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow7 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable6 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow6 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.calculatedField1 = new DevExpress.XtraReports.UI.CalculatedField();
            this.formattingRule1 = new DevExpress.XtraReports.UI.FormattingRule();
            this.xrControlStyle1 = new DevExpress.XtraReports.UI.XRControlStyle();
            this.xrTable9 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow9 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell9 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell10 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell11 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell12 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell21 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell22 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell24 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell25 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell26 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable8 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow8 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell8 = new DevExpress.XtraReports.UI.XRTableCell();
            this.calculatedField2 = new DevExpress.XtraReports.UI.CalculatedField();
            this.xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            this.xrTable5 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable4 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrLine2 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLine3 = new DevExpress.XtraReports.UI.XRLine();
            this.xrTable10 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow10 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell13 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell14 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell15 = new DevExpress.XtraReports.UI.XRTableCell();
            this.ctxtComplianceOfficer = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel19 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel20 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrLabel21 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel23 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPageInfo3 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrLabel22 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPageInfo2 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.GroupHeader3 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.lblCrAmount = new DevExpress.XtraReports.UI.XRLabel();
            this.lblNetCrAmount = new DevExpress.XtraReports.UI.XRLabel();
            this.lblCumulativefigure = new DevExpress.XtraReports.UI.XRLabel();
            this.lblDate = new DevExpress.XtraReports.UI.XRLabel();
            this.lblNetDrBalance = new DevExpress.XtraReports.UI.XRLabel();
            this.lblEntryWiseFigure = new DevExpress.XtraReports.UI.XRLabel();
            this.lblMode = new DevExpress.XtraReports.UI.XRLabel();
            this.lblDrAmount = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblDescription = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtHeaderLine2 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtHeaderLine3 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtHeaderLine1 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblConfirmationofAccounts = new DevExpress.XtraReports.UI.XRLabel();
            this.lblDearSir = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtState = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtCountry = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtFromToDate = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtPartyName = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtComplianceDetails = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtCompanyName = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtPartyCode2 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtAddress1 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtAddress3 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtCityPincode = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtProductDescription = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtAddress2 = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupHeader4 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.GroupHeader2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrLabel55 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel54 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel56 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel58 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel57 = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupHeader5 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrLabel67 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel66 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel65 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel70 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel69 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel68 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel61 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel60 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel64 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel63 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel62 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel35 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtCompanyAddress = new DevExpress.XtraReports.UI.XRLabel();
            this.tcCompanyAddress = new DevExpress.XtraReports.Parameters.Parameter();
            this.calcAddress1 = new DevExpress.XtraReports.UI.CalculatedField();
            this.calcAddress2 = new DevExpress.XtraReports.UI.CalculatedField();
            this.calcAddress3 = new DevExpress.XtraReports.UI.CalculatedField();
            this.calCityPincode = new DevExpress.XtraReports.UI.CalculatedField();
            this.calcCountry = new DevExpress.XtraReports.UI.CalculatedField();
            this.xrLine7 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLabel34 = new DevExpress.XtraReports.UI.XRLabel();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.xrLine6 = new DevExpress.XtraReports.UI.XRLine();
            this.ExchangeSebiNo = new DevExpress.XtraReports.Parameters.Parameter();
            this.xrLabel42 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPageInfo8 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrLabel40 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPageInfo9 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrLabel50 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPageInfo7 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrLabel41 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel43 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrTxtFromDate = new DevExpress.XtraReports.UI.XRLabel();
            this.tcFromDate = new DevExpress.XtraReports.Parameters.Parameter();
            this.tcCINNo = new DevExpress.XtraReports.Parameters.Parameter();
            this.GroupFooter4 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.GroupFooter3 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.xrLine4 = new DevExpress.XtraReports.UI.XRLine();
            this.GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.ctxtComplianceContact = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel36 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtComplianceEmail = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel12 = new DevExpress.XtraReports.UI.XRLabel();
            this.tcClientCode = new DevExpress.XtraReports.Parameters.Parameter();
            this.tcbexchange = new DevExpress.XtraReports.Parameters.Parameter();
            this.tlrundate = new DevExpress.XtraReports.Parameters.Parameter();
            this.tlruntime = new DevExpress.XtraReports.Parameters.Parameter();
            this.IsBenHolding = new DevExpress.XtraReports.Parameters.Parameter();
            this.moFile = new DevExpress.XtraReports.Parameters.Parameter();
            this.GroupFooter5 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.xrSubreport1 = new DevExpress.XtraReports.UI.XRSubreport();
            this.tlShowDemat = new DevExpress.XtraReports.Parameters.Parameter();
            this.calcAdd1 = new DevExpress.XtraReports.UI.CalculatedField();
            this.calcAdd2 = new DevExpress.XtraReports.UI.CalculatedField();
            this.calcAdd3 = new DevExpress.XtraReports.UI.CalculatedField();
            this.calcAdd4 = new DevExpress.XtraReports.UI.CalculatedField();
            this.tlSingleLine = new DevExpress.XtraReports.Parameters.Parameter();
            this.ctxtFooterLine3 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtFooterLine1 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtFooterLine2 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtFooterLine5 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtFooterLine4 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine8 = new DevExpress.XtraReports.UI.XRLine();
            this.tlShowPageNumber = new DevExpress.XtraReports.Parameters.Parameter();
            this.tlFinConfirmation = new DevExpress.XtraReports.Parameters.Parameter();
            this.tcSpecialMessage = new DevExpress.XtraReports.Parameters.Parameter();
            this.GroupHeader6 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.txtPinCode = new DevExpress.XtraReports.UI.XRLabel();
            this.txtAdd1 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtAdd2 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtCountry = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel38 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel16 = new DevExpress.XtraReports.UI.XRLabel();
            this.txtAdd3 = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupFooter6 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine9 = new DevExpress.XtraReports.UI.XRLine();
            this.ctxtSpecialMessage = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtFooterLine13 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtFooterLine12 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtFooterLine11 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtFooterLine9 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtFooterLine10 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtFooterLine8 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtFooterLine7 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtFooterLine6 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtFooterLine14 = new DevExpress.XtraReports.UI.XRLabel();
            this.ctxtFooterLine15 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel17 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel18 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrCompanyLogo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrLabel26 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_DradeNorFooter = new DevExpress.XtraReports.UI.XRLabel();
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
            this.xrPictureBox1 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrLabel45 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel39 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel29 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel33 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel32 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel28 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel30 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel31 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel128 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel24 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel25 = new DevExpress.XtraReports.UI.XRLabel();
            this.tnSkipPage = new DevExpress.XtraReports.Parameters.Parameter();
            this.GroupFooter7 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.xrLabel46 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel47 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPageInfo4 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrLabel48 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPageInfo5 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrLabel49 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPageInfo6 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrLabel51 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel59 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel53 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel52 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel14 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel37 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel27 = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.tcCompanyname.Name = "tcCompanyname";
            this.tcFileName.Name = "tcFileName";
            this.tdfromdate.Name = "tdfromdate";
            this.tdtodate.Name = "tdtodate";
            this.tcfinanceyear.Name = "tcfinanceyear";
            this.tcProduct.Name = "tcProduct";
            this.tcCompanyAddress.Name = "tcCompanyAddress";
            this.ExchangeSebiNo.Name = "ExchangeSebiNo";
            this.tcFromDate.Name = "tcFromDate";
            this.tcCINNo.Name = "tcCINNo";
            this.tcClientCode.Name = "tcClientCode";
            this.tcbexchange.Name = "tcbexchange";
            this.tlrundate.Name = "tlrundate";
            this.tlruntime.Name = "tlruntime";
            this.IsBenHolding.Name = "IsBenHolding";
            this.moFile.Name = "moFile";
            this.tlShowDemat.Name = "tlShowDemat";
            this.tlShowDemat.Type = typeof(bool);
            this.tlSingleLine.Name = "tlSingleLine";
            this.tlSingleLine.Type = typeof(bool);
            this.tlShowPageNumber.Name = "tlShowPageNumber";
            this.tlShowPageNumber.Type = typeof(bool);
            this.tlFinConfirmation.Name = "tlFinConfirmation";
            this.tlFinConfirmation.Type = typeof(bool);
            this.tcSpecialMessage.Name = "tcSpecialMessage";
            this.tnSkipPage.Name = "tnSkipPage";
            this.tnSkipPage.Type = typeof(double);
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.TopMargin,
            this.ReportHeader,
            this.PageHeader,
            this.GroupHeader1,
            this.FinOpeningGroup,
            this.SegmentGroup,
            this.GroupHeader3,
            this.GroupHeader4,
            this.GroupHeader2,
            this.GroupHeader5,
            this.GroupHeader6,
            this.LedgerDetail,
            this.Detail,
            this.Detail1,
            this.FinOpening,
            this.SegmentDetail,
            this.GroupFooter2,
            this.GroupFooter4,
            this.GroupFooter3,
            this.GroupFooter1,
            this.GroupFooter5,
            this.GroupFooter6,
            this.GroupFooter7,
            this.PageFooter,
            this.BottomMargin});
            this.xrControlStyle1.Name = "xrControlStyle1";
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
            this.xrControlStyle1,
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
            this.tcCompanyname,
            this.tcFileName,
            this.tdfromdate,
            this.tdtodate,
            this.tcfinanceyear,
            this.tcProduct,
            this.tcCompanyAddress,
            this.ExchangeSebiNo,
            this.tcFromDate,
            this.tcCINNo,
            this.tcClientCode,
            this.tcbexchange,
            this.tlrundate,
            this.tlruntime,
            this.IsBenHolding,
            this.moFile,
            this.tlShowDemat,
            this.tlSingleLine,
            this.tlShowPageNumber,
            this.tlFinConfirmation,
            this.tcSpecialMessage,
            this.tnSkipPage});
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
