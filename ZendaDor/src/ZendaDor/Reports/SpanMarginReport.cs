/*
 * A DevExpress report that stores the rows and logo handed to its constructor and binds them in
 * its DataSourceDemanded handler rather than at construction. The constructor lays out the bands
 * and the eight named parameters before saving the inputs and attaching the handler, so every
 * member the handler touches already exists.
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
    /// Built by ZendaDor.getSpanMarginBreakUp (ZendaDor.ReportsPaymentsChat.cs); no file of the project held it.
    /// The plainest report for that caller: it takes what the caller passes, registers the
    /// parameters the caller sets by name and binds the rows it is given.
    /// </summary>
    public class SpanMarginReport : SolvoRa.Report.ReportBase
    {
        private TopMarginBand TopMargin;
        private DetailBand Detail;
        private BottomMarginBand BottomMargin;
        private XRPictureBox xrCompanyLogo;
        private Parameter CompanyName;
        private Parameter FinYear;
        private Parameter Address1;
        private Parameter Address2;
        private Parameter TxnDate;
        private Parameter CustomeParameter;
        private Parameter FileName;
        private Parameter FormType;
        private MemoryStream mLogo = null;
        private DataTable moData = null;
        private System.ComponentModel.IContainer components = null;

        public SpanMarginReport(DataTable dtData, MemoryStream logo, string tcFirmNumber, string tcFinancialYear, bool llSecPaid, bool llHoldPaid)
        {
            InitializeComponent();
            mLogo = logo;
            moData = dtData;
            // Deferring to this event means an unused report never decodes the logo or touches the
            // table.
            DataSourceDemanded += SpanMarginReport_DataSourceDemanded;
        }

        /// <summary>
        /// Shows the logo when one was passed and binds the rows.
        /// </summary>
        private void SpanMarginReport_DataSourceDemanded(object sender, EventArgs e)
        {
            // Only a non-null, non-empty stream is decoded. GDI+ reads it on demand, so it has to
            // stay open for as long as the image is used.
            if (mLogo != null && mLogo.Length > 0)
                xrCompanyLogo.Image = Image.FromStream(mLogo);
            DataSource = moData;
        }

        /// <summary>
        /// Places the logo box in the top margin band, names each parameter and registers it
        /// between BeginInit and EndInit, so the setup is applied as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            this.TopMargin = new TopMarginBand();
            this.Detail = new DetailBand();
            this.BottomMargin = new BottomMarginBand();
            this.xrCompanyLogo = new XRPictureBox();
            this.CompanyName = new Parameter();
            this.FinYear = new Parameter();
            this.Address1 = new Parameter();
            this.Address2 = new Parameter();
            this.TxnDate = new Parameter();
            this.CustomeParameter = new Parameter();
            this.FileName = new Parameter();
            this.FormType = new Parameter();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.TopMargin.Controls.AddRange(new XRControl[] { this.xrCompanyLogo });
            this.CompanyName.Name = "CompanyName";
            this.FinYear.Name = "FinYear";
            this.Address1.Name = "Address1";
            this.Address2.Name = "Address2";
            this.TxnDate.Name = "TxnDate";
            this.CustomeParameter.Name = "CustomeParameter";
            this.FileName.Name = "FileName";
            this.FormType.Name = "FormType";
            this.Bands.AddRange(new Band[] { this.TopMargin, this.Detail, this.BottomMargin });
            this.Parameters.AddRange(new Parameter[] {
            this.CompanyName,
            this.FinYear,
            this.Address1,
            this.Address2,
            this.TxnDate,
            this.CustomeParameter,
            this.FileName,
            this.FormType});
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base Dispose runs regardless of whether components holds anything.
            base.Dispose(disposing);
        }
    }
}
