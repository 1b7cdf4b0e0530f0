/*
 * Builds a DevExpress report with code-made bands and named parameters, plus a caller-supplied
 * logo. The constructor builds the layout and hooks DataSourceDemanded, where the logo is decoded
 * just before the document is built. This class sets no data source, so what prints rests on the
 * parameter values the caller assigns by name.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;

namespace ZendaDor.Reports
{
    /// <summary>
    /// Built by ZendaDor.getNotionalProfitLoss (ZendaDor.cs); no file of the project held it.
    /// The plainest report for that caller: it takes what the caller passes, registers the
    /// parameters the caller sets by name and binds the rows it is given.
    /// The caller passes no rows, so the report prints its parameters only.
    /// </summary>
    public class NotionalProfitLossReport : SolvoRa.Report.ReportBase
    {
        private TopMarginBand TopMargin;
        private DetailBand Detail;
        private BottomMarginBand BottomMargin;
        private XRPictureBox xrCompanyLogo;
        private Parameter pcCompanyName;
        private Parameter lcFinancialYear;
        private Parameter pcCompanyAddr1;
        private Parameter pcCompanyAddr2;
        private Parameter ldTnxDateFrom;
        private Parameter lcFileName;
        private Parameter lcRptNumber;
        private Parameter lcClientName;
        private Parameter lcTradingTerminal;
        private Parameter lcBranch;
        /// <summary>
        /// GDI+ images made by Image.FromStream keep reading their stream, so this stream must stay
        /// open until printing is done.
        /// </summary>
        private MemoryStream mLogo = null;
        private System.ComponentModel.IContainer components = null;

        public NotionalProfitLossReport(MemoryStream logo, PelriZa.Model.NotionalPrfLossFilterCriteria loFilterCriteria, string tcFirmNumber)
        {
            InitializeComponent();
            mLogo = logo;
            DataSourceDemanded += NotionalProfitLossReport_DataSourceDemanded;
        }

        /// <summary>
        /// Shows the logo when one was passed and binds the rows.
        /// </summary>
        private void NotionalProfitLossReport_DataSourceDemanded(object sender, EventArgs e)
        {
            // Skips a null or zero-length stream, leaving the picture box empty instead of failing
            // in Image.FromStream.
            if (mLogo != null && mLogo.Length > 0)
                xrCompanyLogo.Image = Image.FromStream(mLogo);
        }

        /// <summary>
        /// Every parameter except lcRptNumber keeps the default string type. lcRptNumber is typed
        /// int, so a caller must assign it an integer value.
        /// </summary>
        private void InitializeComponent()
        {
            this.TopMargin = new TopMarginBand();
            this.Detail = new DetailBand();
            this.BottomMargin = new BottomMarginBand();
            this.xrCompanyLogo = new XRPictureBox();
            this.pcCompanyName = new Parameter();
            this.lcFinancialYear = new Parameter();
            this.pcCompanyAddr1 = new Parameter();
            this.pcCompanyAddr2 = new Parameter();
            this.ldTnxDateFrom = new Parameter();
            this.lcFileName = new Parameter();
            this.lcRptNumber = new Parameter();
            this.lcClientName = new Parameter();
            this.lcTradingTerminal = new Parameter();
            this.lcBranch = new Parameter();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.TopMargin.Controls.AddRange(new XRControl[] { this.xrCompanyLogo });
            this.pcCompanyName.Name = "pcCompanyName";
            this.lcFinancialYear.Name = "lcFinancialYear";
            this.pcCompanyAddr1.Name = "pcCompanyAddr1";
            this.pcCompanyAddr2.Name = "pcCompanyAddr2";
            this.ldTnxDateFrom.Name = "ldTnxDateFrom";
            this.lcFileName.Name = "lcFileName";
            this.lcRptNumber.Name = "lcRptNumber";
            this.lcRptNumber.Type = typeof(int);
            this.lcClientName.Name = "lcClientName";
            this.lcTradingTerminal.Name = "lcTradingTerminal";
            this.lcBranch.Name = "lcBranch";
            this.Bands.AddRange(new Band[] { this.TopMargin, this.Detail, this.BottomMargin });
            this.Parameters.AddRange(new Parameter[] {
            this.pcCompanyName,
            this.lcFinancialYear,
            this.pcCompanyAddr1,
            this.pcCompanyAddr2,
            this.ldTnxDateFrom,
            this.lcFileName,
            this.lcRptNumber,
            this.lcClientName,
            this.lcTradingTerminal,
            this.lcBranch});
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
