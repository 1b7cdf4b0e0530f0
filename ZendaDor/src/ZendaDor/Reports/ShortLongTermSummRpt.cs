/*
 * A DevExpress report that holds a caller-supplied data table and logo stream and binds them
 * lazily from its DataSourceDemanded handler. InitializeComponent runs before the fields are
 * stored and the handler is attached, so by the time data is demanded the parameters exist and
 * both inputs are in place. It matches the capital-gains report's parameter set, with
 * tcInclCharges added.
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
    /// Built by The short/long term gains operation (ZendaDor.GetShortTermLongTerm.svc.cs, codes 910 and 91); no file of the project held it.
    /// The plainest report for that caller: it takes what the caller passes, registers the
    /// parameters the caller sets by name and binds the rows it is given.
    /// </summary>
    public class ShortLongTermSummRpt : SolvoRa.Report.ReportBase
    {
        private TopMarginBand TopMargin;
        private DetailBand Detail;
        private BottomMarginBand BottomMargin;
        private XRPictureBox xrCompanyLogo;
        private Parameter tcInclCharges;
        private Parameter tcBookType;
        private Parameter tcExchange;
        private Parameter tcOptionType;
        private Parameter tdFromdate;
        private Parameter tdTodate;
        private Parameter XMLCLIENTSPEC;
        /// <summary>
        /// Of all the parameters registered here, only tlPageSkip is given an explicit type, bool.
        /// </summary>
        private Parameter tlPageSkip;
        private Parameter tcReportType;
        private Parameter tcTermcode;
        private Parameter tcBranchcode;
        private MemoryStream mLogo = null;
        private DataTable moData = null;
        private System.ComponentModel.IContainer components = null;

        public ShortLongTermSummRpt(MemoryStream logo, DataTable dtData, PelriZa.Model.modUser loUser, string tcAccountName)
        {
            InitializeComponent();
            mLogo = logo;
            moData = dtData;
            // Subscribing here defers both the image load and the data binding until the report
            // asks for data.
            DataSourceDemanded += ShortLongTermSummRpt_DataSourceDemanded;
        }

        /// <summary>
        /// Shows the logo when one was passed and binds the rows.
        /// </summary>
        private void ShortLongTermSummRpt_DataSourceDemanded(object sender, EventArgs e)
        {
            // A null or empty stream leaves the logo blank. Any other stream is decoded by GDI+,
            // which needs the stream kept open for the image's lifetime.
            if (mLogo != null && mLogo.Length > 0)
                xrCompanyLogo.Image = Image.FromStream(mLogo);
            DataSource = moData;
        }

        private void InitializeComponent()
        {
            this.TopMargin = new TopMarginBand();
            this.Detail = new DetailBand();
            this.BottomMargin = new BottomMarginBand();
            this.xrCompanyLogo = new XRPictureBox();
            this.tcInclCharges = new Parameter();
            this.tcBookType = new Parameter();
            this.tcExchange = new Parameter();
            this.tcOptionType = new Parameter();
            this.tdFromdate = new Parameter();
            this.tdTodate = new Parameter();
            this.XMLCLIENTSPEC = new Parameter();
            this.tlPageSkip = new Parameter();
            this.tcReportType = new Parameter();
            this.tcTermcode = new Parameter();
            this.tcBranchcode = new Parameter();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.TopMargin.Controls.AddRange(new XRControl[] { this.xrCompanyLogo });
            this.tcInclCharges.Name = "tcInclCharges";
            this.tcBookType.Name = "tcBookType";
            this.tcExchange.Name = "tcExchange";
            this.tcOptionType.Name = "tcOptionType";
            this.tdFromdate.Name = "tdFromdate";
            this.tdTodate.Name = "tdTodate";
            this.XMLCLIENTSPEC.Name = "XMLCLIENTSPEC";
            this.tlPageSkip.Name = "tlPageSkip";
            this.tlPageSkip.Type = typeof(bool);
            this.tcReportType.Name = "tcReportType";
            this.tcTermcode.Name = "tcTermcode";
            this.tcBranchcode.Name = "tcBranchcode";
            this.Bands.AddRange(new Band[] { this.TopMargin, this.Detail, this.BottomMargin });
            this.Parameters.AddRange(new Parameter[] {
            this.tcInclCharges,
            this.tcBookType,
            this.tcExchange,
            this.tcOptionType,
            this.tdFromdate,
            this.tdTodate,
            this.XMLCLIENTSPEC,
            this.tlPageSkip,
            this.tcReportType,
            this.tcTermcode,
            this.tcBranchcode});
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Base disposal always follows, even when components is null.
            base.Dispose(disposing);
        }
    }
}
