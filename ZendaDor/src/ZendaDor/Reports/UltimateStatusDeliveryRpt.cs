/*
 * A DevExpress report with top and bottom margin bands, an empty detail band, a logo picture box
 * in the top margin and eleven named parameters. The constructor keeps the row table and the logo
 * stream. Both are applied only when the report raises DataSourceDemanded, so the caller can fill
 * parameter values in between, and the rows bind at render or export time.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;

namespace SolvoRa.Report.Report.QueryData.ClientwiseDetails.GlobalReports
{
    /// <summary>
    /// Built by ZendaDor.getUltimateDelvStatus (ZendaDor.ReportsPaymentsChat.cs); no file of the project held it.
    /// The plainest report for that caller: it takes what the caller passes, registers the
    /// parameters the caller sets by name and binds the rows it is given.
    /// </summary>
    public class UltimateStatusDeliveryRpt : SolvoRa.Report.ReportBase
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
        private Parameter OutputCriteria;
        private Parameter FirmSelected;
        private Parameter CustomeParameter;
        private Parameter FileName;
        private Parameter OnlyMismatch;
        private Parameter TermCode;
        private MemoryStream mLogo = null;
        private DataTable moData = null;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Subscribing here instead of binding at once puts off decoding the logo and binding the
        /// rows until DevExpress asks for data.
        /// </summary>
        public UltimateStatusDeliveryRpt(DataTable dtData, MemoryStream logo, string tcFirmNumber, string tcFinancialYear, bool llSecPaid, bool llHoldPaid, string tcPanNo, string tcBranchId)
        {
            InitializeComponent();
            mLogo = logo;
            moData = dtData;
            DataSourceDemanded += UltimateStatusDeliveryRpt_DataSourceDemanded;
        }

        /// <summary>
        /// Shows the logo when one was passed and binds the rows.
        /// </summary>
        private void UltimateStatusDeliveryRpt_DataSourceDemanded(object sender, EventArgs e)
        {
            // An empty stream is skipped because Image.FromStream cannot build an image from zero
            // bytes. With no logo, the picture box stays blank.
            if (mLogo != null && mLogo.Length > 0)
                xrCompanyLogo.Image = Image.FromStream(mLogo);
            DataSource = moData;
        }

        /// <summary>
        /// Each parameter's Name equals its field name, and that name is the key callers use in
        /// Parameters[...]. The BeginInit/EndInit pair brackets the whole setup.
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
            this.OutputCriteria = new Parameter();
            this.FirmSelected = new Parameter();
            this.CustomeParameter = new Parameter();
            this.FileName = new Parameter();
            this.OnlyMismatch = new Parameter();
            this.TermCode = new Parameter();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.TopMargin.Controls.AddRange(new XRControl[] { this.xrCompanyLogo });
            this.CompanyName.Name = "CompanyName";
            this.FinYear.Name = "FinYear";
            this.Address1.Name = "Address1";
            this.Address2.Name = "Address2";
            this.TxnDate.Name = "TxnDate";
            this.OutputCriteria.Name = "OutputCriteria";
            this.FirmSelected.Name = "FirmSelected";
            this.CustomeParameter.Name = "CustomeParameter";
            this.FileName.Name = "FileName";
            this.OnlyMismatch.Name = "OnlyMismatch";
            this.TermCode.Name = "TermCode";
            this.Bands.AddRange(new Band[] { this.TopMargin, this.Detail, this.BottomMargin });
            this.Parameters.AddRange(new Parameter[] {
            this.CompanyName,
            this.FinYear,
            this.Address1,
            this.Address2,
            this.TxnDate,
            this.OutputCriteria,
            this.FirmSelected,
            this.CustomeParameter,
            this.FileName,
            this.OnlyMismatch,
            this.TermCode});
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
