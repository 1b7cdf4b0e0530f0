/*
 * Wraps a caller-supplied logo stream and row table in a DevExpress report whose bands and named
 * parameters are built in code. The constructor builds the layout, stores both inputs and
 * subscribes to DataSourceDemanded. The logo is decoded and the table bound only when the report
 * is about to build its document.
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
    /// Built by ZendaDor.Shortagedeliveries (ZendaDor.cs); no file of the project held it.
    /// The plainest report for that caller: it takes what the caller passes, registers the
    /// parameters the caller sets by name and binds the rows it is given.
    /// </summary>
    public class GlobalDeliverySharesRpt : SolvoRa.Report.ReportBase
    {
        private TopMarginBand TopMargin;
        private DetailBand Detail;
        private BottomMarginBand BottomMargin;
        private XRPictureBox xrCompanyLogo;
        private Parameter pcCompanyName;
        private Parameter lcFinancialYear;
        private Parameter CompanyAdd1;
        private Parameter CustomeParameter;
        private Parameter lcFileName;
        private Parameter OnlyMismatch;
        private MemoryStream mLogo = null;
        private DataTable moData = null;
        private System.ComponentModel.IContainer components = null;

        public GlobalDeliverySharesRpt(MemoryStream logo, PelriZa.Model.FormTypeName loFormType, DataTable dtData)
        {
            InitializeComponent();
            mLogo = logo;
            moData = dtData;
            // Binding in the event means the rows shown are whatever the stored table holds at
            // print time, not at construction.
            DataSourceDemanded += GlobalDeliverySharesRpt_DataSourceDemanded;
        }

        /// <summary>
        /// Shows the logo when one was passed and binds the rows.
        /// </summary>
        private void GlobalDeliverySharesRpt_DataSourceDemanded(object sender, EventArgs e)
        {
            // A null or zero-length stream leaves the picture box empty instead of failing in
            // Image.FromStream.
            if (mLogo != null && mLogo.Length > 0)
                xrCompanyLogo.Image = Image.FromStream(mLogo);
            DataSource = moData;
        }

        /// <summary>
        /// Each Name is the key callers use to find a parameter in Parameters, so renaming one
        /// means changing the callers too.
        /// </summary>
        private void InitializeComponent()
        {
            this.TopMargin = new TopMarginBand();
            this.Detail = new DetailBand();
            this.BottomMargin = new BottomMarginBand();
            this.xrCompanyLogo = new XRPictureBox();
            this.pcCompanyName = new Parameter();
            this.lcFinancialYear = new Parameter();
            this.CompanyAdd1 = new Parameter();
            this.CustomeParameter = new Parameter();
            this.lcFileName = new Parameter();
            this.OnlyMismatch = new Parameter();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.TopMargin.Controls.AddRange(new XRControl[] { this.xrCompanyLogo });
            this.pcCompanyName.Name = "pcCompanyName";
            this.lcFinancialYear.Name = "lcFinancialYear";
            this.CompanyAdd1.Name = "CompanyAdd1";
            this.CustomeParameter.Name = "CustomeParameter";
            this.lcFileName.Name = "lcFileName";
            this.OnlyMismatch.Name = "OnlyMismatch";
            this.Bands.AddRange(new Band[] { this.TopMargin, this.Detail, this.BottomMargin });
            this.Parameters.AddRange(new Parameter[] {
            this.pcCompanyName,
            this.lcFinancialYear,
            this.CompanyAdd1,
            this.CustomeParameter,
            this.lcFileName,
            this.OnlyMismatch});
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
