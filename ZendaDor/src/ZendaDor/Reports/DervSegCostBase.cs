/*
 * Builds a DevExpress report that stores a dataset and an optional logo stream from its
 * constructor and applies them only when the report asks for data. The designer setup creates
 * three bands with a logo picture box in the top margin and registers eleven named parameters.
 * Binding waits for DataSourceDemanded, so the rows and logo are read at render time.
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
    public class DervSegCostBase : SolvoRa.Report.ReportBase
    {
        private TopMarginBand TopMargin;
        private DetailBand Detail;
        private BottomMarginBand BottomMargin;
        private XRPictureBox xrCompanyLogo;
        private Parameter pcCompanyName;
        private Parameter CompanyAdd1;
        private Parameter CompanyAdd2;
        private Parameter XMLCLIENTSPEC;
        private Parameter tcExchange;
        private Parameter tcBookType;
        private Parameter tcClientName;
        private Parameter tcBranchCode;
        private Parameter tdFromdate;
        private Parameter tdTodate;
        private Parameter tcOptionType;
        private MemoryStream mLogo = null;
        private DataSet moData = null;
        private System.ComponentModel.IContainer components = null;

        public DervSegCostBase(DataSet moRpt, MemoryStream logo, string tcFirmNumber, string tcFinancialYear, bool llRunDate, bool llRunTime)
        {
            InitializeComponent();
            mLogo = logo;
            moData = moRpt;
            // The handler reads mLogo and moData, so both are assigned before it is attached.
            DataSourceDemanded += DervSegCostBase_DataSourceDemanded;
        }

        /// <summary>
        /// Shows the logo when one was passed and binds the rows.
        /// </summary>
        private void DervSegCostBase_DataSourceDemanded(object sender, EventArgs e)
        {
            // A null or empty stream leaves the picture box without an image.
            if (mLogo != null && mLogo.Length > 0)
                xrCompanyLogo.Image = Image.FromStream(mLogo);
            DataSource = moData;
        }

        /// <summary>
        /// Parameters are registered by name so callers can set them through Parameters; only
        /// tdFromdate and tdTodate get a DateTime type, the rest keep the default.
        /// </summary>
        private void InitializeComponent()
        {
            this.TopMargin = new TopMarginBand();
            this.Detail = new DetailBand();
            this.BottomMargin = new BottomMarginBand();
            this.xrCompanyLogo = new XRPictureBox();
            this.pcCompanyName = new Parameter();
            this.CompanyAdd1 = new Parameter();
            this.CompanyAdd2 = new Parameter();
            this.XMLCLIENTSPEC = new Parameter();
            this.tcExchange = new Parameter();
            this.tcBookType = new Parameter();
            this.tcClientName = new Parameter();
            this.tcBranchCode = new Parameter();
            this.tdFromdate = new Parameter();
            this.tdTodate = new Parameter();
            this.tcOptionType = new Parameter();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.TopMargin.Controls.AddRange(new XRControl[] { this.xrCompanyLogo });
            this.pcCompanyName.Name = "pcCompanyName";
            this.CompanyAdd1.Name = "CompanyAdd1";
            this.CompanyAdd2.Name = "CompanyAdd2";
            this.XMLCLIENTSPEC.Name = "XMLCLIENTSPEC";
            this.tcExchange.Name = "tcExchange";
            this.tcBookType.Name = "tcBookType";
            this.tcClientName.Name = "tcClientName";
            this.tcBranchCode.Name = "tcBranchCode";
            this.tdFromdate.Name = "tdFromdate";
            this.tdFromdate.Type = typeof(DateTime);
            this.tdTodate.Name = "tdTodate";
            this.tdTodate.Type = typeof(DateTime);
            this.tcOptionType.Name = "tcOptionType";
            this.Bands.AddRange(new Band[] { this.TopMargin, this.Detail, this.BottomMargin });
            this.Parameters.AddRange(new Parameter[] {
            this.pcCompanyName,
            this.CompanyAdd1,
            this.CompanyAdd2,
            this.XMLCLIENTSPEC,
            this.tcExchange,
            this.tcBookType,
            this.tcClientName,
            this.tcBranchCode,
            this.tdFromdate,
            this.tdTodate,
            this.tcOptionType});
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
