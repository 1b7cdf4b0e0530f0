/*
 * A DevExpress report base that uses the customReportSheet.repss stylesheet from the application
 * base directory when the file exists, and holds a current user and a physical application path
 * that callers set and read.
 */
using System;
using System.IO;
using DevExpress.XtraReports.UI;
using static PelriZa.Model;

namespace SolvoRa.Report
{
    public class ReportBase : XtraReport
    {
        private TopMarginBand topMarginBand1;
        private DetailBand detailBand1;
        private BottomMarginBand bottomMarginBand1;
        private modUser _currentUser;
        private string _physicalApplicationPath;

        /// <summary>
        /// The stylesheet is applied only when the file is present in the application base
        /// directory; otherwise the report's default styles are used.
        /// </summary>
        public ReportBase()
        {
            // BaseDirectory is joined directly to the file name, with no separator added between
            // them.
            string styleSheetPath = string.Format("{0}customReportSheet.repss", AppDomain.CurrentDomain.BaseDirectory);
            if (File.Exists(styleSheetPath))
                StyleSheetPath = styleSheetPath;
        }

        public modUser CurrentUser
        {
            get { return _currentUser; }
            set { _currentUser = value; }
        }

        public string PhysicalApplicationPath
        {
            get { return _physicalApplicationPath; }
            set { _physicalApplicationPath = value; }
        }

        /// <summary>
        /// Band creation and naming sit between BeginInit and EndInit.
        /// </summary>
        private void InitializeComponent()
        {
            topMarginBand1 = new TopMarginBand();
            detailBand1 = new DetailBand();
            bottomMarginBand1 = new BottomMarginBand();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            topMarginBand1.Name = "topMarginBand1";
            detailBand1.Name = "detailBand1";
            bottomMarginBand1.Name = "bottomMarginBand1";
            Bands.AddRange(new Band[] { topMarginBand1, detailBand1, bottomMarginBand1 });
            Version = "13.1";
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }
    }
}
