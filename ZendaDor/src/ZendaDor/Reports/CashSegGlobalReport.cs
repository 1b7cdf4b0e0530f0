/*
 * Defines a report that stores a DataSet and an optional logo stream when it is built. It applies
 * both only when the report engine raises DataSourceDemanded. InitializeComponent runs before the
 * handler is attached, so the picture box and the named parameters exist before anything reads
 * them.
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
    /// Built by ZendaDor.GlobalNetOutstandingPosition (ZendaDor.ContractsBankOffers.svc.cs); no file of the project held it.
    /// The plainest report for that caller: it takes what the caller passes, registers the
    /// parameters the caller sets by name and binds the rows it is given.
    /// </summary>
    public class CashSegGlobalReport : SolvoRa.Report.ReportBase
    {
        private TopMarginBand TopMargin;
        private DetailBand Detail;
        private BottomMarginBand BottomMargin;
        /// <summary>
        /// Sits in the top margin band and gets its image only inside the DataSourceDemanded
        /// handler.
        /// </summary>
        private XRPictureBox xrCompanyLogo;
        /// <summary>
        /// Callers find these parameters by the Name strings set in InitializeComponent, not by
        /// field name.
        /// </summary>
        private Parameter FirmNumber;
        private Parameter pcCompanyName;
        private Parameter lcFinancialYear2;
        private Parameter CompanyAdd1;
        private Parameter CompanyAdd2;
        private Parameter CustomeParameter;
        private Parameter lcFileName;
        private Parameter hdFromDate;
        private Parameter hdToDate;
        private Parameter pcSpecialMessage;
        /// <summary>
        /// May be null, in which case the logo stays empty.
        /// </summary>
        private MemoryStream mLogo = null;
        private DataSet moData = null;
        private System.ComponentModel.IContainer components = null;

        public CashSegGlobalReport(DataSet moRpt, MemoryStream logo, string tcFirmNumber, string tcFinancialYear, bool llRunDate, bool llRunTime, string tcMethodType)
        {
            InitializeComponent();
            mLogo = logo;
            moData = moRpt;
            // Binding is deferred until the engine asks for data, so the data is attached only
            // when the report is generated.
            DataSourceDemanded += CashSegGlobalReport_DataSourceDemanded;
        }

        /// <summary>
        /// Shows the logo when one was passed and binds the rows.
        /// </summary>
        private void CashSegGlobalReport_DataSourceDemanded(object sender, EventArgs e)
        {
            // An empty stream is skipped because Image.FromStream throws on data it cannot read as
            // an image.
            if (mLogo != null && mLogo.Length > 0)
                xrCompanyLogo.Image = Image.FromStream(mLogo);
            // The whole DataSet is bound without a DataMember.
            DataSource = moData;
        }

        private void InitializeComponent()
        {
            this.TopMargin = new TopMarginBand();
            this.Detail = new DetailBand();
            this.BottomMargin = new BottomMarginBand();
            this.xrCompanyLogo = new XRPictureBox();
            this.FirmNumber = new Parameter();
            this.pcCompanyName = new Parameter();
            this.lcFinancialYear2 = new Parameter();
            this.CompanyAdd1 = new Parameter();
            this.CompanyAdd2 = new Parameter();
            this.CustomeParameter = new Parameter();
            this.lcFileName = new Parameter();
            this.hdFromDate = new Parameter();
            this.hdToDate = new Parameter();
            this.pcSpecialMessage = new Parameter();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.TopMargin.Controls.AddRange(new XRControl[] { this.xrCompanyLogo });
            this.FirmNumber.Name = "FirmNumber";
            this.pcCompanyName.Name = "pcCompanyName";
            this.lcFinancialYear2.Name = "lcFinancialYear2";
            this.CompanyAdd1.Name = "CompanyAdd1";
            this.CompanyAdd2.Name = "CompanyAdd2";
            this.CustomeParameter.Name = "CustomeParameter";
            this.lcFileName.Name = "lcFileName";
            this.hdFromDate.Name = "hdFromDate";
            this.hdFromDate.Type = typeof(DateTime);
            this.hdToDate.Name = "hdToDate";
            this.hdToDate.Type = typeof(DateTime);
            this.pcSpecialMessage.Name = "pcSpecialMessage";
            this.Bands.AddRange(new Band[] { this.TopMargin, this.Detail, this.BottomMargin });
            this.Parameters.AddRange(new Parameter[] {
            this.FirmNumber,
            this.pcCompanyName,
            this.lcFinancialYear2,
            this.CompanyAdd1,
            this.CompanyAdd2,
            this.CustomeParameter,
            this.lcFileName,
            this.hdFromDate,
            this.hdToDate,
            this.pcSpecialMessage});
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so base cleanup always happens.
            base.Dispose(disposing);
        }
    }
}
