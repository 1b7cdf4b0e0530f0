namespace ZendaDor.Reports
{
    partial class Form10DB
    {
        #region Designer Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resourceManager = new System.ComponentModel.ComponentResourceManager(typeof(Form10DB));
            Detail = new DevExpress.XtraReports.UI.DetailBand();

            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrLine3 = new DevExpress.XtraReports.UI.XRLine();
            xrCompanyLogo = new DevExpress.XtraReports.UI.XRPictureBox();
            xrPageInfo3 = new DevExpress.XtraReports.UI.XRPageInfo();
            xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            TimePageInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            labTime = new DevExpress.XtraReports.UI.XRLabel();
            labDate = new DevExpress.XtraReports.UI.XRLabel();
            DatePageInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            xrPanel1 = new DevExpress.XtraReports.UI.XRPanel();
            xrLabel35 = new DevExpress.XtraReports.UI.XRLabel();
            pcCompanyName = new DevExpress.XtraReports.Parameters.Parameter();
            tcCompanyAddress = new DevExpress.XtraReports.Parameters.Parameter();
            hdSettlementTo = new DevExpress.XtraReports.Parameters.Parameter();
            hdToDate = new DevExpress.XtraReports.Parameters.Parameter();
            hdFromDate = new DevExpress.XtraReports.Parameters.Parameter();
            hdSettlement = new DevExpress.XtraReports.Parameters.Parameter();
            hdBookType = new DevExpress.XtraReports.Parameters.Parameter();
            hdExchange = new DevExpress.XtraReports.Parameters.Parameter();
            pcFileName = new DevExpress.XtraReports.Parameters.Parameter();
            tcfinanceyear = new DevExpress.XtraReports.Parameters.Parameter();
            calcAddress1 = new DevExpress.XtraReports.UI.CalculatedField();
            calcAddress2 = new DevExpress.XtraReports.UI.CalculatedField();
            calcAddress3 = new DevExpress.XtraReports.UI.CalculatedField();
            calcAddress4 = new DevExpress.XtraReports.UI.CalculatedField();
            xrControlStyle1 = new DevExpress.XtraReports.UI.XRControlStyle();
            FORM10DB_DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            Detail1 = new DevExpress.XtraReports.UI.DetailBand();
            xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            xa1 = new DevExpress.XtraReports.UI.XRTableCell();
            xa2 = new DevExpress.XtraReports.UI.XRTableCell();
            xa3 = new DevExpress.XtraReports.UI.XRTableCell();
            xa4 = new DevExpress.XtraReports.UI.XRTableCell();
            xa5 = new DevExpress.XtraReports.UI.XRTableCell();
            xa6 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable3 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            xb1 = new DevExpress.XtraReports.UI.XRTableCell();
            xb2 = new DevExpress.XtraReports.UI.XRTableCell();
            xb3 = new DevExpress.XtraReports.UI.XRTableCell();
            xb4 = new DevExpress.XtraReports.UI.XRTableCell();
            xb5 = new DevExpress.XtraReports.UI.XRTableCell();
            xb6 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable4 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            xc1 = new DevExpress.XtraReports.UI.XRTableCell();
            xc2 = new DevExpress.XtraReports.UI.XRTableCell();
            xc3 = new DevExpress.XtraReports.UI.XRTableCell();
            xc4 = new DevExpress.XtraReports.UI.XRTableCell();
            xc5 = new DevExpress.XtraReports.UI.XRTableCell();
            xc6 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable5 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow6 = new DevExpress.XtraReports.UI.XRTableRow();
            xd1 = new DevExpress.XtraReports.UI.XRTableCell();
            xd2 = new DevExpress.XtraReports.UI.XRTableCell();
            xd3 = new DevExpress.XtraReports.UI.XRTableCell();
            xd4 = new DevExpress.XtraReports.UI.XRTableCell();
            xd5 = new DevExpress.XtraReports.UI.XRTableCell();
            xd6 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable6 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow7 = new DevExpress.XtraReports.UI.XRTableRow();
            xe1 = new DevExpress.XtraReports.UI.XRTableCell();
            xe2 = new DevExpress.XtraReports.UI.XRTableCell();
            xe3 = new DevExpress.XtraReports.UI.XRTableCell();
            xe4 = new DevExpress.XtraReports.UI.XRTableCell();
            xe5 = new DevExpress.XtraReports.UI.XRTableCell();
            xe6 = new DevExpress.XtraReports.UI.XRTableCell();
            tbRow = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            xr1 = new DevExpress.XtraReports.UI.XRTableCell();
            xr2 = new DevExpress.XtraReports.UI.XRTableCell();
            xr3 = new DevExpress.XtraReports.UI.XRTableCell();
            xr4 = new DevExpress.XtraReports.UI.XRTableCell();
            xr5 = new DevExpress.XtraReports.UI.XRTableCell();
            xr6 = new DevExpress.XtraReports.UI.XRTableCell();
            xr7 = new DevExpress.XtraReports.UI.XRTableCell();
            xr8 = new DevExpress.XtraReports.UI.XRTableCell();
            xr9 = new DevExpress.XtraReports.UI.XRTableCell();
            xr10 = new DevExpress.XtraReports.UI.XRTableCell();
            xr11 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupHeader2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            xrLabel28 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel41 = new DevExpress.XtraReports.UI.XRLabel();
            hdMemberCode = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel42 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel26 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel12 = new DevExpress.XtraReports.UI.XRLabel();
            hdExchangeOperation = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel25 = new DevExpress.XtraReports.UI.XRLabel();
            ctxtCountryName = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel52 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel48 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel46 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel45 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel40 = new DevExpress.XtraReports.UI.XRLabel();
            tcCompanyAddress1 = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel16 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel14 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            CTxtRptCompanyName = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel49 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel50 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel44 = new DevExpress.XtraReports.UI.XRLabel();
            ctxtClientAddress1 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel38 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel39 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel33 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel32 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel34 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel31 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel27 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel36 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel54 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel29 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel22 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel21 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel30 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel24 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel37 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel53 = new DevExpress.XtraReports.UI.XRLabel();
            xrTable7 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow8 = new DevExpress.XtraReports.UI.XRTableRow();
            xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            ctxtPlace = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel23 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            xt1 = new DevExpress.XtraReports.UI.XRTableCell();
            xt2 = new DevExpress.XtraReports.UI.XRTableCell();
            xt3 = new DevExpress.XtraReports.UI.XRTableCell();
            xt4 = new DevExpress.XtraReports.UI.XRTableCell();
            xt5 = new DevExpress.XtraReports.UI.XRTableCell();
            xrLabel20 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            xrLabel17 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel18 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel19 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel61 = new DevExpress.XtraReports.UI.XRLabel();
            xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
            calcClientName = new DevExpress.XtraReports.UI.CalculatedField();
            calcCountry = new DevExpress.XtraReports.UI.CalculatedField();
            hdSkipPage = new DevExpress.XtraReports.Parameters.Parameter();
            ReportHeaderStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            PageHeaderLable = new DevExpress.XtraReports.UI.XRControlStyle();
            PageHeaderData = new DevExpress.XtraReports.UI.XRControlStyle();
            GroupHeaderLableStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            GroupHeaderDataStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            DetailHeaderFooterStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            DetailHeader2 = new DevExpress.XtraReports.UI.XRControlStyle();
            ReportFooterStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            evenStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            oddStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            xrControlStyle2 = new DevExpress.XtraReports.UI.XRControlStyle();
            ((System.ComponentModel.ISupportInitialize)(xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tbRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            Detail.Expanded = false;
            Detail.HeightF = 0F;
            Detail.Name = "Detail";
            Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 7.291667F;
            TopMargin.Name = "TopMargin";
            TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 10.41667F;
            BottomMargin.Name = "BottomMargin";
            BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // GroupHeader1
            // 
            GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLine3, xrCompanyLogo, xrPageInfo3, xrLabel5, TimePageInfo, labTime, labDate, DatePageInfo, xrPanel1 });
            GroupHeader1.HeightF = 93.66666F;
            GroupHeader1.Name = "GroupHeader1";
            GroupHeader1.RepeatEveryPage = true;
            GroupHeader1.BeforePrint += GroupHeader1_BeforePrint;
            // 
            // xrLine3
            // 
            xrLine3.ForeColor = System.Drawing.Color.Black;
            xrLine3.LocationFloat = new DevExpress.Utils.PointFloat(9.603882F, 91.66666F);
            xrLine3.Name = "xrLine3";
            xrLine3.SizeF = new System.Drawing.SizeF(801.0001F, 2F);
            xrLine3.StylePriority.UseForeColor = false;
            // 
            // xrCompanyLogo
            // 
            xrCompanyLogo.LocationFloat = new DevExpress.Utils.PointFloat(661F, 6.166665F);
            xrCompanyLogo.Name = "xrCompanyLogo";
            xrCompanyLogo.SizeF = new System.Drawing.SizeF(155F, 54F);
            // 
            // xrPageInfo3
            // 
            xrPageInfo3.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            xrPageInfo3.LocationFloat = new DevExpress.Utils.PointFloat(540.0215F, 6.166664F);
            xrPageInfo3.Name = "xrPageInfo3";
            xrPageInfo3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo3.RunningBand = GroupHeader1;
            xrPageInfo3.SizeF = new System.Drawing.SizeF(69.37439F, 15F);
            xrPageInfo3.StylePriority.UseFont = false;
            xrPageInfo3.StylePriority.UseTextAlignment = false;
            xrPageInfo3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel5
            // 
            xrLabel5.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            xrLabel5.ForeColor = System.Drawing.Color.Black;
            xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(482.9375F, 6.166664F);
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel5.SizeF = new System.Drawing.SizeF(57.08344F, 15F);
            xrLabel5.StylePriority.UseFont = false;
            xrLabel5.StylePriority.UseForeColor = false;
            xrLabel5.StylePriority.UseTextAlignment = false;
            xrLabel5.Text = "Page No:";
            xrLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // TimePageInfo
            // 
            TimePageInfo.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            TimePageInfo.LocationFloat = new DevExpress.Utils.PointFloat(313.6249F, 6.166664F);
            TimePageInfo.Name = "TimePageInfo";
            TimePageInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            TimePageInfo.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            TimePageInfo.SizeF = new System.Drawing.SizeF(57.5F, 15F);
            TimePageInfo.StylePriority.UseFont = false;
            TimePageInfo.StylePriority.UseTextAlignment = false;
            TimePageInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            TimePageInfo.TextFormatString = "{0:HH:mm:ss}";
            // 
            // labTime
            // 
            labTime.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            labTime.ForeColor = System.Drawing.Color.Black;
            labTime.LocationFloat = new DevExpress.Utils.PointFloat(253.2085F, 6.166664F);
            labTime.Name = "labTime";
            labTime.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            labTime.SizeF = new System.Drawing.SizeF(60F, 15F);
            labTime.StylePriority.UseFont = false;
            labTime.StylePriority.UseForeColor = false;
            labTime.StylePriority.UseTextAlignment = false;
            labTime.Text = "Run Time :";
            labTime.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // labDate
            // 
            labDate.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            labDate.ForeColor = System.Drawing.Color.Black;
            labDate.LocationFloat = new DevExpress.Utils.PointFloat(8.875214F, 6.166664F);
            labDate.Name = "labDate";
            labDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            labDate.SizeF = new System.Drawing.SizeF(60F, 15F);
            labDate.StylePriority.UseFont = false;
            labDate.StylePriority.UseForeColor = false;
            labDate.StylePriority.UseTextAlignment = false;
            labDate.Text = "Run Date :";
            labDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // DatePageInfo
            // 
            DatePageInfo.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            DatePageInfo.LocationFloat = new DevExpress.Utils.PointFloat(69.20851F, 6.166664F);
            DatePageInfo.Name = "DatePageInfo";
            DatePageInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            DatePageInfo.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            DatePageInfo.SizeF = new System.Drawing.SizeF(77.29167F, 15F);
            DatePageInfo.StylePriority.UseFont = false;
            DatePageInfo.StylePriority.UseTextAlignment = false;
            DatePageInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            DatePageInfo.TextFormatString = "{0:dd/MM/yyyy}";
            // 
            // xrPanel1
            // 
            xrPanel1.BackColor = System.Drawing.Color.Transparent;
            xrPanel1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrLabel35 });
            xrPanel1.LocationFloat = new DevExpress.Utils.PointFloat(16.87521F, 63F);
            xrPanel1.Name = "xrPanel1";
            xrPanel1.SizeF = new System.Drawing.SizeF(785.7491F, 23.99999F);
            xrPanel1.StyleName = "ReportHeaderStyle";
            xrPanel1.StylePriority.UseBorderColor = false;
            xrPanel1.StylePriority.UsePadding = false;
            xrPanel1.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel35
            // 
            xrLabel35.BackColor = System.Drawing.Color.Transparent;
            xrLabel35.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold);
            xrLabel35.ForeColor = System.Drawing.Color.Black;
            xrLabel35.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLabel35.Name = "xrLabel35";
            xrLabel35.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 0, 0, 100F);
            xrLabel35.SizeF = new System.Drawing.SizeF(485.9157F, 24F);
            xrLabel35.StyleName = "ReportHeaderStyle";
            xrLabel35.StylePriority.UseBorderColor = false;
            xrLabel35.StylePriority.UsePadding = false;
            xrLabel35.StylePriority.UseTextAlignment = false;
            xrLabel35.Text = "FORM NO: 10 DB";
            xrLabel35.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // pcCompanyName
            // 
            pcCompanyName.Description = "pcCompanyName";
            pcCompanyName.Name = "pcCompanyName";
            pcCompanyName.Visible = false;
            // 
            // tcCompanyAddress
            // 
            tcCompanyAddress.Description = "tcCompanyAddress";
            tcCompanyAddress.Name = "tcCompanyAddress";
            tcCompanyAddress.Visible = false;
            // 
            // hdSettlementTo
            // 
            hdSettlementTo.Description = "hdSettlementTo";
            hdSettlementTo.Name = "hdSettlementTo";
            hdSettlementTo.Visible = false;
            // 
            // hdToDate
            // 
            hdToDate.Description = "hdToDate";
            hdToDate.Name = "hdToDate";
            hdToDate.Type = typeof(System.DateTime);
            hdToDate.Visible = false;
            // 
            // hdFromDate
            // 
            hdFromDate.Description = "hdFromDate";
            hdFromDate.Name = "hdFromDate";
            hdFromDate.Type = typeof(System.DateTime);
            hdFromDate.Visible = false;
            // 
            // hdSettlement
            // 
            hdSettlement.Description = "hdSettlement";
            hdSettlement.Name = "hdSettlement";
            hdSettlement.Visible = false;
            // 
            // hdBookType
            // 
            hdBookType.Description = "hdBookType";
            hdBookType.Name = "hdBookType";
            hdBookType.Visible = false;
            // 
            // hdExchange
            // 
            hdExchange.Description = "hdExchange";
            hdExchange.Name = "hdExchange";
            hdExchange.Visible = false;
            // 
            // pcFileName
            // 
            pcFileName.Description = "pcFileName";
            pcFileName.Name = "pcFileName";
            pcFileName.Visible = false;
            // 
            // tcfinanceyear
            // 
            tcfinanceyear.Description = "tcfinanceyear";
            tcfinanceyear.Name = "tcfinanceyear";
            tcfinanceyear.Visible = false;
            // 
            // calcAddress1
            // 
            calcAddress1.Expression = "Iif(Trim([CCORRADDRESS1])=='',[ADDRESS1],[CCORRADDRESS1])";
            calcAddress1.Name = "calcAddress1";
            // 
            // calcAddress2
            // 
            calcAddress2.Expression = "Iif(Trim([CCORRADDRESS1])=='',[ADDRESS2],[CCORRADDRESS2])";
            calcAddress2.Name = "calcAddress2";
            // 
            // calcAddress3
            // 
            calcAddress3.Expression = "Iif(Trim([CCORRADDRESS1])=='',[ADDRESS3],[CCORRADDRESS3])";
            calcAddress3.Name = "calcAddress3";
            // 
            // calcAddress4
            // 
            calcAddress4.Expression = resourceManager.GetString("calcAddress4.Expression");
            calcAddress4.Name = "calcAddress4";
            // 
            // xrControlStyle1
            // 
            xrControlStyle1.BackColor = System.Drawing.Color.Silver;
            xrControlStyle1.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            xrControlStyle1.Name = "xrControlStyle1";
            xrControlStyle1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // FORM10DB_DetailReport
            // 
            FORM10DB_DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Detail1, GroupHeader2, GroupFooter1 });
            FORM10DB_DetailReport.Level = 0;
            FORM10DB_DetailReport.Name = "FORM10DB_DetailReport";
            // 
            // Detail1
            // 
            Detail1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable1, xrTable3, xrTable4, xrTable5, xrTable6, tbRow });
            Detail1.HeightF = 100F;
            Detail1.Name = "Detail1";
            Detail1.OddStyleName = "evenStyle";
            Detail1.StyleName = "oddStyle";
            // 
            // xrTable1
            // 
            xrTable1.BorderColor = System.Drawing.Color.Transparent;
            xrTable1.EvenStyleName = "xrControlStyle1";
            xrTable1.Font = new System.Drawing.Font("Times New Roman", 7F);
            xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(5.419983F, 0F);
            xrTable1.Name = "xrTable1";
            xrTable1.OddStyleName = "oddStyle";
            xrTable1.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow2 });
            xrTable1.SizeF = new System.Drawing.SizeF(804.9999F, 20F);
            xrTable1.StyleName = "evenStyle";
            xrTable1.StylePriority.UseBorderColor = false;
            xrTable1.StylePriority.UseBorderWidth = false;
            xrTable1.StylePriority.UseFont = false;
            xrTable1.StylePriority.UsePadding = false;
            xrTable1.StylePriority.UseTextAlignment = false;
            xrTable1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow2
            // 
            xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xa1, xa2, xa3, xa4, xa5, xa6 });
            xrTableRow2.Name = "xrTableRow2";
            xrTableRow2.Weight = 1D;
            // 
            // xa1
            // 
            xa1.BorderColor = System.Drawing.Color.Black;
            xa1.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;
            xa1.CanGrow = false;
            xa1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "Client.loMainRelation.CCLIENTCODE") });
            xa1.EvenStyleName = "evenStyle";
            xa1.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            xa1.ForeColor = System.Drawing.Color.Black;
            xa1.Name = "xa1";
            xa1.OddStyleName = "oddStyle";
            xa1.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            xa1.StylePriority.UseBorderColor = false;
            xa1.StylePriority.UsePadding = false;
            xa1.StylePriority.UseTextAlignment = false;
            xa1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xa1.Weight = 0.8826499352965071D;
            xa1.WordWrap = false;
            xa1.BeforePrint += xa1_BeforePrint;
            // 
            // xa2
            // 
            xa2.BorderColor = System.Drawing.Color.Black;
            xa2.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            xa2.CanGrow = false;
            xa2.EvenStyleName = "evenStyle";
            xa2.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            xa2.ForeColor = System.Drawing.Color.Black;
            xa2.Name = "xa2";
            xa2.OddStyleName = "oddStyle";
            xa2.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            xa2.StylePriority.UseBorderColor = false;
            xa2.StylePriority.UseBorders = false;
            xa2.StylePriority.UseFont = false;
            xa2.StylePriority.UsePadding = false;
            xa2.StylePriority.UseTextAlignment = false;
            xa2.Text = "01";
            xa2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xa2.Weight = 0.7039315877476424D;
            xa2.WordWrap = false;
            // 
            // xa3
            // 
            xa3.BorderColor = System.Drawing.Color.Black;
            xa3.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            xa3.CanGrow = false;
            xa3.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "Client.loMainRelation.NSTTPDELVALUE", "{0:#,#.00;#.00;''}") });
            xa3.EvenStyleName = "evenStyle";
            xa3.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            xa3.ForeColor = System.Drawing.Color.Black;
            xa3.Name = "xa3";
            xa3.OddStyleName = "oddStyle";
            xa3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            xa3.StylePriority.UseBorderColor = false;
            xa3.StylePriority.UseBorders = false;
            xa3.StylePriority.UseFont = false;
            xa3.StylePriority.UsePadding = false;
            xa3.StylePriority.UseTextAlignment = false;
            xa3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xa3.Weight = 1.5492363427895186D;
            xa3.WordWrap = false;
            // 
            // xa4
            // 
            xa4.BorderColor = System.Drawing.Color.Black;
            xa4.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            xa4.CanGrow = false;
            xa4.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "Client.loMainRelation.NSTTPONDEL", "{0:#,#.00;#.00;''}") });
            xa4.EvenStyleName = "evenStyle";
            xa4.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            xa4.ForeColor = System.Drawing.Color.Black;
            xa4.Name = "xa4";
            xa4.OddStyleName = "oddStyle";
            xa4.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            xa4.StylePriority.UseBorderColor = false;
            xa4.StylePriority.UseBorders = false;
            xa4.StylePriority.UseFont = false;
            xa4.StylePriority.UsePadding = false;
            xa4.StylePriority.UseTextAlignment = false;
            xa4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xa4.Weight = 1.5391677827845112D;
            xa4.WordWrap = false;
            xa4.BeforePrint += xa4_BeforePrint;
            // 
            // xa5
            // 
            xa5.BorderColor = System.Drawing.Color.Black;
            xa5.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            xa5.CanGrow = false;
            xa5.EvenStyleName = "evenStyle";
            xa5.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            xa5.ForeColor = System.Drawing.Color.Black;
            xa5.Name = "xa5";
            xa5.OddStyleName = "oddStyle";
            xa5.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            xa5.StylePriority.UseBorderColor = false;
            xa5.StylePriority.UseBorders = false;
            xa5.StylePriority.UseFont = false;
            xa5.StylePriority.UsePadding = false;
            xa5.StylePriority.UseTextAlignment = false;
            xa5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xa5.Weight = 1.5107890279393428D;
            xa5.WordWrap = false;
            // 
            // xa6
            // 
            xa6.BorderColor = System.Drawing.Color.Black;
            xa6.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            xa6.CanGrow = false;
            xa6.EvenStyleName = "evenStyle";
            xa6.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            xa6.Name = "xa6";
            xa6.OddStyleName = "oddStyle";
            xa6.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            xa6.StylePriority.UseBorderColor = false;
            xa6.StylePriority.UseBorders = false;
            xa6.StylePriority.UseFont = false;
            xa6.StylePriority.UsePadding = false;
            xa6.StylePriority.UseTextAlignment = false;
            xa6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xa6.Weight = 1.5374113421455018D;
            xa6.WordWrap = false;
            // 
            // xrTable3
            // 
            xrTable3.BorderColor = System.Drawing.Color.Transparent;
            xrTable3.Font = new System.Drawing.Font("Times New Roman", 7F);
            xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(5.419983F, 20F);
            xrTable3.Name = "xrTable3";
            xrTable3.OddStyleName = "xrControlStyle1";
            xrTable3.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            xrTable3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow4 });
            xrTable3.SizeF = new System.Drawing.SizeF(805F, 20F);
            xrTable3.StylePriority.UseBorderColor = false;
            xrTable3.StylePriority.UseBorderWidth = false;
            xrTable3.StylePriority.UseFont = false;
            xrTable3.StylePriority.UsePadding = false;
            xrTable3.StylePriority.UseTextAlignment = false;
            xrTable3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow4
            // 
            xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xb1, xb2, xb3, xb4, xb5, xb6 });
            xrTableRow4.Name = "xrTableRow4";
            xrTableRow4.Weight = 1D;
            // 
            // xb1
            // 
            xb1.BorderColor = System.Drawing.Color.Black;
            xb1.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;
            xb1.CanGrow = false;
            xb1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "Client.loMainRelation.CCLIENTCODE") });
            xb1.EvenStyleName = "evenStyle";
            xb1.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            xb1.ForeColor = System.Drawing.Color.Black;
            xb1.Name = "xb1";
            xb1.OddStyleName = "oddStyle";
            xb1.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            xb1.StylePriority.UseBorderColor = false;
            xb1.StylePriority.UseForeColor = false;
            xb1.StylePriority.UsePadding = false;
            xb1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xb1.Weight = 0.8835589624728037D;
            xb1.WordWrap = false;
            // 
            // xb2
            // 
            xb2.BorderColor = System.Drawing.Color.Black;
            xb2.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            xb2.CanGrow = false;
            xb2.EvenStyleName = "evenStyle";
            xb2.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            xb2.ForeColor = System.Drawing.Color.Black;
            xb2.Name = "xb2";
            xb2.OddStyleName = "oddStyle";
            xb2.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            xb2.StylePriority.UseBorderColor = false;
            xb2.StylePriority.UseBorders = false;
            xb2.StylePriority.UseFont = false;
            xb2.StylePriority.UsePadding = false;
            xb2.StylePriority.UseTextAlignment = false;
            xb2.Text = "02";
            xb2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xb2.Weight = 0.7030225605713458D;
            xb2.WordWrap = false;
            // 
            // xb3
            // 
            xb3.BorderColor = System.Drawing.Color.Black;
            xb3.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            xb3.CanGrow = false;
            xb3.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "Client.loMainRelation.NSTTSDELVALUE", "{0:#,#.00;#.00;''}") });
            xb3.EvenStyleName = "evenStyle";
            xb3.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            xb3.ForeColor = System.Drawing.Color.Black;
            xb3.Name = "xb3";
            xb3.OddStyleName = "oddStyle";
            xb3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            xb3.StylePriority.UseBorderColor = false;
            xb3.StylePriority.UseBorders = false;
            xb3.StylePriority.UseFont = false;
            xb3.StylePriority.UsePadding = false;
            xb3.StylePriority.UseTextAlignment = false;
            xb3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xb3.Weight = 1.5492354622772972D;
            xb3.WordWrap = false;
            // 
            // xb4
            // 
            xb4.BorderColor = System.Drawing.Color.Black;
            xb4.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            xb4.CanGrow = false;
            xb4.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] { new DevExpress.XtraReports.UI.XRBinding("Text", null, "Client.loMainRelation.NSTTSONDEL", "{0:#,#.00;#.00;''}") });
            xb4.EvenStyleName = "evenStyle";
            xb4.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            xb4.ForeColor = System.Drawing.Color.Black;
            xb4.Name = "xb4";
            xb4.OddStyleName = "oddStyle";
            xb4.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            xb4.StylePriority.UseBorderColor = false;
            xb4.StylePriority.UseBorders = false;
            xb4.StylePriority.UseFont = false;
            xb4.StylePriority.UsePadding = false;
            xb4.StylePriority.UseTextAlignment = false;
            xb4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xb4.Weight = 1.5391688096898695D;
            xb4.WordWrap = false;
            xb4.BeforePrint += xb4_BeforePrint;
            // 
            // xb5
            // 
            xb5.BorderColor = System.Drawing.Color.Black;
            xb5.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            xb5.CanGrow = false;
            xb5.EvenStyleName = "evenStyle";
            xb5.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            xb5.ForeColor = System.Drawing.Color.Black;
            xb5.Name = "xb5";
            xb5.OddStyleName = "oddStyle";
            xb5.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            xb5.StylePriority.UseBorderColor = false;
            xb5.StylePriority.UseBorders = false;
            xb5.StylePriority.UseFont = false;
            xb5.StylePriority.UsePadding = false;
            xb5.StylePriority.UseTextAlignment = false;
            xb5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xb5.Weight = 1.5107868320421325D;
            xb5.WordWrap = false;
            // 
            // xb6
            // 
            xb6.BorderColor = System.Drawing.Color.Black;
            xb6.Borders = DevExpress.XtraPrinting.BorderSide.Right;
            xb6.CanGrow = false;
            xb6.EvenStyleName = "evenStyle";
            xb6.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            xb6.Name = "xb6";
            xb6.OddStyleName = "oddStyle";
            xb6.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            xb6.StylePriority.UseBorderColor = false;
            xb6.StylePriority.UsePadding = false;
            xb6.StylePriority.UseTextAlignment = false;
            xb6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xb6.Weight = 1.5374139772221231D;
            xb6.WordWrap = false;
            // 
            // xrTable4
            // 
            xrTable4.BorderColor = System.Drawing.Color.Transparent;
            xrTable4.EvenStyleName = "xrControlStyle1";
            xrTable4.Font = new System.Drawing.Font("Times New Roman", 7F);
            xrTable4.LocationFloat = new DevExpress.Utils.PointFloat(5.419983F, 40F);
            xrTable4.Name = "xrTable4";
            xrTable4.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            xrTable4.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow5 });
            xrTable4.SizeF = new System.Drawing.SizeF(805F, 20F);
            xrTable4.StylePriority.UseBorderColor = false;
            xrTable4.StylePriority.UseBorderWidth = false;
            xrTable4.StylePriority.UseFont = false;
            xrTable4.StylePriority.UsePadding = false;
            xrTable4.StylePriority.UseTextAlignment = false;
            xrTable4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow5
            // 
            xrTableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { xc1, xc2, xc3, xc4, xc5, xc6 });
            xrTableRow5.Name = "xrTableRow5";
            xrTableRow5.Weight = 1D;
            // 
            // xc1
            // 
            xc1.BorderColor = System.Drawing.Color.Black;
            xc1.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
        }

        #endregion
    }
}
