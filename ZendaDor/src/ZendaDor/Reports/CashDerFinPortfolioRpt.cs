/*
 * A DevExpress report that shows a caller-supplied DataSet, with an optional logo in the top
 * margin. The constructor builds the layout, stores the data and logo stream, and subscribes to
 * DataSourceDemanded. The rows and the image are only applied when the report requests its data.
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
    /// Built by ZendaDor.getglobalportfolio (ZendaDor.ReportsPaymentsChat.cs); no file of the project held it.
    /// The plainest report for that caller: it takes what the caller passes, registers the
    /// parameters the caller sets by name and binds the rows it is given.
    /// </summary>
    public class CashDerFinPortfolioRpt : SolvoRa.Report.ReportBase
    {
        private TopMarginBand TopMargin;
        private DetailBand Detail;
        private BottomMarginBand BottomMargin;
        private XRPictureBox xrCompanyLogo;
        private Parameter CFile;
        private Parameter ClientCode;
        private Parameter Clientname;
        private Parameter BranchCode;
        private MemoryStream mLogo = null;
        private DataSet moData = null;
        private System.ComponentModel.IContainer components = null;

        public CashDerFinPortfolioRpt(DataSet dsPortfolio, MemoryStream logo, string tcFirmNumber, string tcFinancialYear, bool llPortfolioPercentage, bool llPortfolioPercentageAll, string[] laHeading)
        {
            // This must run first so that xrCompanyLogo exists before the handler sets its image.
            InitializeComponent();
            mLogo = logo;
            moData = dsPortfolio;
            // Binding waits for this event, so rows and logo are applied when the report is
            // generated, not when it is constructed.
            DataSourceDemanded += CashDerFinPortfolioRpt_DataSourceDemanded;
        }

        /// <summary>
        /// Shows the logo when one was passed and binds the rows.
        /// </summary>
        private void CashDerFinPortfolioRpt_DataSourceDemanded(object sender, EventArgs e)
        {
            // A null or zero-length stream leaves the picture box empty rather than passing an
            // empty stream to Image.FromStream.
            if (mLogo != null && mLogo.Length > 0)
                xrCompanyLogo.Image = Image.FromStream(mLogo);
            DataSource = moData;
        }

        /// <summary>
        /// The bands and parameters are added between BeginInit and EndInit, so the report takes
        /// them in as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            this.TopMargin = new TopMarginBand();
            this.Detail = new DetailBand();
            this.BottomMargin = new BottomMarginBand();
            this.xrCompanyLogo = new XRPictureBox();
            this.CFile = new Parameter();
            this.ClientCode = new Parameter();
            this.Clientname = new Parameter();
            this.BranchCode = new Parameter();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.TopMargin.Controls.AddRange(new XRControl[] { this.xrCompanyLogo });
            this.CFile.Name = "CFile";
            this.ClientCode.Name = "ClientCode";
            this.Clientname.Name = "Clientname";
            this.BranchCode.Name = "BranchCode";
            this.Bands.AddRange(new Band[] { this.TopMargin, this.Detail, this.BottomMargin });
            this.Parameters.AddRange(new Parameter[] {
            this.CFile,
            this.ClientCode,
            this.Clientname,
            this.BranchCode});
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        protected override void Dispose(bool disposing)
        {
            // No shown code assigns components, so only base.Dispose does any work here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
