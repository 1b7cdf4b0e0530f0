namespace ZendaDor.Reports
{
    partial class CashSegCumReport
    {

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CashSegCumReport));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            this.xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrLblReportHeader = new DevExpress.XtraReports.UI.XRLabel();
            this.ReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Font = new System.Drawing.Font("Arial", 9F);
            this.Detail.HeightF = 16.66667F;
            this.Detail.Name = "Detail";
            // 
            // xrLine1
            // 
            this.xrLine1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.xrLine1.LineWidth = 5;
            this.xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLine1.Name = "xrLine1";
            this.xrLine1.SizeF = new System.Drawing.SizeF(839.0001F, 5F);
            this.xrLine1.StylePriority.UseForeColor = false;
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(739.0001F, 15F);
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.PageInfo = DevExpress.XtraPrinting.PageInfo.NumberOfTotal;
            this.xrPageInfo1.SizeF = new System.Drawing.SizeF(100F, 23F);
            this.xrPageInfo1.StylePriority.UseFont = false;
            this.xrPageInfo1.Text = "xrPageInfo1";
            // 
            // xrLblReportHeader
            // 
            this.xrLblReportHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.xrLblReportHeader.LocationFloat = new DevExpress.Utils.PointFloat(0F, 15F);
            this.xrLblReportHeader.Name = "xrLblReportHeader";
            this.xrLblReportHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 2, 2, 96F);
            this.xrLblReportHeader.SizeF = new System.Drawing.SizeF(600F, 16F);
            this.xrLblReportHeader.StyleName = "ReportHeader";
            this.xrLblReportHeader.StylePriority.UseForeColor = false;
            this.xrLblReportHeader.Text = "Segment's Cash Position";
            // 
            // ReportFooter
            // 
            this.ReportFooter.Font = new System.Drawing.Font("Arial", 24F);
            this.ReportFooter.HeightF = 54.17F;
            this.ReportFooter.Name = "ReportFooter";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.UI.XRLabel xrLblReportHeader;
        private DevExpress.XtraReports.UI.ReportFooterBand ReportFooter;
    }
}
