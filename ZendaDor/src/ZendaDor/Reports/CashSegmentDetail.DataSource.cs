/*
 * Supplies the data for the CashSegmentDetail report when the report demands it. The
 * DataSourceDemanded handler takes the DataSet in moContract and maps its first table into a list
 * of CashSegmentCumulativeSC rows through FillCashSegment. It then reshapes the layout according
 * to the first value of the comma-separated CustomeParameter: each of the four branches sets the
 * heading parameters, group fields, label bindings and page breaks before the list becomes the
 * report's DataSource. The StringLS, DoubleLS, DateTimeLS, Int32LS and StringLQ helpers turn raw
 * column values into typed values, with defaults for DBNull and blanks, and getValue nets one
 * column against another when both exist.
 */
namespace ZendaDor.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using DevExpress.XtraReports.Parameters;
    using DevExpress.XtraReports.UI;
    using SolvoRa.Report;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    /// <summary>
    /// This report is used for CashSegmentDetail.
    /// </summary>
    public partial class CashSegmentDetail : ReportBase
    {
        /// <summary>
        /// This method is used to DataSourceDemanded any event in CashSegmentDetail.
        /// </summary>
        /// <param name="sender">The Parameter is a object.</param>
        /// <param name="e">The Parameter is a EventArgs.</param>
        private void CashSegmentDetail_DataSourceDemanded(object sender, EventArgs e)
        {
            // Shows xrLabel21 only for this one firm number; for any other firm its visibility
            // stays as the designer set it.
            if (lcFirmNumber == "UTI-000001")
                xrLabel21.Visible = true;
            DataSet loDataSet = new DataSet();

            string lcFileName = this.lcFileName.Value.ToString();
            // Both parameters are comma-separated lists read by position; splitting an empty value
            // still yields one empty element, so index 0 is always present.
            string[] lcFileNameArr = lcFileName.Split(',');
            string customeParam = this.CustomeParameter.Value.ToString();
            string[] customeParamArr = customeParam.Split(',');
            // loDataSet refers to the same DataSet object as moContract, so the column renames in
            // the branches below change moContract's tables as well.
            loDataSet = moContract;
            if (mLogo != null && mLogo.Length > 0) { xrPictureBox1.Image = Image.FromStream(mLogo); }
            List<CashSegmentCumulativeSC> loSchemeBalance = null;
            // The list is mapped here, before any branch runs, so column renames made later affect
            // the DataSet's columns but not the values already copied into the list.
            loSchemeBalance = FillCashSegment(loDataSet.Tables[0]);
            // First layout groups rows by client code in GroupHeader2 and shows GroupHeader3 in
            // place of GroupHeader1.
            if (customeParamArr.GetValue(0).ToString() == "alcader1375")
            {
                this.Parameters["hdCode"].Value = "Client Code";
                this.Parameters["hdName"].Value = "Client Name";
                // This branch reads a second value without a length check, so CustomeParameter
                // needs at least two entries here; "1" puts a page break after every client group
                // footer except the last.
                if (customeParamArr.GetValue(1).ToString() == "1")
                    GroupFooter2.PageBreak = PageBreak.AfterBandExceptLastEntry;
                else
                    GroupFooter2.PageBreak = PageBreak.None;
                this.xrLabel45.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CCLIENTCODE") });
                this.xrLabel44.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CCLIENTNAME") });
                this.cellBrCode.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CBRANCHCODE") });
                GroupField ddField = new GroupField("CCLIENTCODE");
                GroupHeader2.GroupFields.Add(ddField);
                this.Parameters["hdReportNo"].Value = "079";
                this.Parameters["hdMainHeading"].Value = " CLIENT DELIVERY + SPECULATION DETAILS";
                this.GroupHeader3.Visible = true;
                this.GroupHeader1.Visible = false;
                this.xrTable10.Visible = false;
                this.PageFooter.HeightF = 25;
                // Only this layout changes these visibilities: the xr and xt controls and the
                // branch-code cell and label are shown, while the xv and xs controls are hidden.
                this.xr1.Visible = this.xr2.Visible = this.xr3.Visible = this.xr4.Visible = this.xr5.Visible = this.xr6.Visible = this.xr7.Visible = this.xr8.Visible = this.xr9.Visible = this.xr10.Visible = this.xr11.Visible = this.xr12.Visible = this.xr13.Visible = this.xr14.Visible = this.xr15.Visible = this.xr16.Visible = this.xr17.Visible = this.xr18.Visible = true;
                this.xt1.Visible = this.xt2.Visible = this.xt3.Visible = this.xt4.Visible = this.xt5.Visible = this.xt6.Visible = this.xt7.Visible = this.xt8.Visible = this.xt9.Visible = this.xt10.Visible = this.xt11.Visible = this.xt12.Visible = this.xt13.Visible = this.xt14.Visible = this.xt15.Visible = this.xt16.Visible = this.xt17.Visible = this.xt18.Visible = this.cellBrCode.Visible = this.lblBrCode.Visible = true;
                this.xv1.Visible = this.xv2.Visible = this.xv3.Visible = this.xv4.Visible = this.xv5.Visible = this.xv6.Visible = this.xv7.Visible = this.xv8.Visible = this.xv9.Visible = this.xv10.Visible = this.xv11.Visible = this.xv12.Visible = this.xv13.Visible = this.xv14.Visible = this.xv15.Visible = this.xv16.Visible = this.xv17.Visible = false;
                this.xv18.Visible = false;
                this.xs1.Visible = this.xs2.Visible = this.xs3.Visible = this.xs4.Visible = this.xs5.Visible = this.xs6.Visible = this.xs7.Visible = this.xs8.Visible = this.xs9.Visible = this.xs10.Visible = this.xs11.Visible = this.xs12.Visible = false;
                this.xs13.Visible = false;
            }
            else if (customeParamArr.GetValue(0).ToString() == "scnofo283")
            {
                this.Parameters["hdCode"].Value = "Client Code";
                this.Parameters["hdName"].Value = "Client Name";
                this.Parameters["hdReportNo"].Value = "079";
                this.Parameters["hdMainHeading"].Value = "SCRIP GLOBAL NET POSITION";
                // The length check lets callers omit the fourth value; "1" there starts a new page
                // before every group footer except the first.
                if (customeParamArr.Length > 3 && customeParamArr.GetValue(3).ToString() == "1")
                    GroupFooter2.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
                else
                    GroupFooter2.PageBreak = PageBreak.None;
                // Grouping by scrip code, then scrip name, in GroupHeader1 places the clients
                // bound to xv1 and xv2 as detail rows under each scrip.
                GroupField ddField = new GroupField("CSCRIPCODE");
                GroupHeader1.GroupFields.Add(ddField);
                GroupField ddField1 = new GroupField("CSCRIPNAME");
                GroupHeader1.GroupFields.Add(ddField1);
                this.xv1.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CCLIENTCODE") });
                this.xv2.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CCLIENTNAME") });
                this.xrLabel45.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CSCRIPCODE") });
                this.xrLabel44.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CSCRIPNAME") });
                xrLabel46.Text = "Scrip Code";
                xrLabel47.Text = "Scrip Name";
            }
            //ExchangeWise Scrip global net position
            else if (customeParamArr.GetValue(0).ToString() == "stglnopos2465")
            {
                // Third layout groups by client code in GroupHeader2 and lists scrips in the
                // detail through xv1 and xv2.
                this.Parameters["hdCode"].Value = "Scrip Code";
                this.Parameters["hdName"].Value = "Scrip Name";
                this.Parameters["hdReportNo"].Value = "236";
                this.Parameters["hdMainHeading"].Value = "EXCHANGE WISE GLOBAL NET POSITION";
                // Needs a second table that has CSCRIPCODE and CSCRIPNAME columns; a missing table
                // throws, and a missing column makes the lookup return null so the rename throws.
                loDataSet.Tables[1].Columns["CSCRIPCODE"].ColumnName = "OOWNCODE";
                loDataSet.Tables[1].Columns["CSCRIPNAME"].ColumnName = "CLIENTNAME";
                GroupField ddField = new GroupField("CCLIENTCODE");
                GroupHeader2.GroupFields.Add(ddField);
                this.xv1.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CSCRIPCODE") });
                this.xv2.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CSCRIPNAME") });
                this.xrLabel45.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CCLIENTCODE") });
                this.xrLabel44.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CCLIENTNAME") });
                xrLabel46.Text = "Account Code";
                // WordWrap off keeps each caption on one line; captions get regular 9-point Times
                // New Roman and the bound group values get the bold variant.
                xrLabel46.WordWrap = false;
                xrLabel46.Font = new Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                xrLabel47.Text = "Account Name";
                xrLabel47.WordWrap = false;
                xrLabel47.Font = new Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                xrLabel44.Font = new Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                xrLabel45.Font = new Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            }
            else
            {
                this.Parameters["hdCode"].Value = "Scrip Code";
                this.Parameters["hdName"].Value = "Scrip Name";
                this.Parameters["hdReportNo"].Value = "236";
                // Any first value not matched above lands in this branch. For a value other than
                // the family one, the fifth value is upper-cased and appended, e.g.
                // "x,a,b,0,equity" gives "CLIENT GLOBAL NET POSITION EQUITY"; with fewer than five
                // values nothing is appended.
                if (customeParamArr.GetValue(0).ToString() == "Famgobnet2742")
                    this.Parameters["hdMainHeading"].Value = "FAMILY GLOBAL NET POSITION";
                else
                    this.Parameters["hdMainHeading"].Value = "CLIENT GLOBAL NET POSITION " + (customeParamArr.Length > 4 ? customeParamArr.GetValue(4).ToString().ToUpper() : "");

                // Renames columns of the first table, which must contain CSCRIPCODE and
                // CSCRIPNAME; this runs after the list was already mapped.
                loDataSet.Tables[0].Columns["CSCRIPCODE"].ColumnName = "OOWNCODE";
                loDataSet.Tables[0].Columns["CSCRIPNAME"].ColumnName = "CLIENTNAME";
                if (customeParamArr.Length > 3 && customeParamArr.GetValue(3).ToString() == "1")
                    GroupFooter2.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
                else
                    GroupFooter2.PageBreak = PageBreak.None;
                // Groups by client code in GroupHeader1, with the scrips for each client in the
                // detail band.
                GroupField ddField = new GroupField("CCLIENTCODE");
                GroupHeader1.GroupFields.Add(ddField);
                this.xv1.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CSCRIPCODE") });
                this.xv2.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CSCRIPNAME") });
                this.xrLabel45.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CCLIENTCODE") });
                this.xrLabel44.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "CCLIENTNAME") });
            }

            // The DataSource is assigned last, after every branch has finished configuring group
            // fields and bindings.
            this.DataSource = loSchemeBalance;
        }

        /// <summary>
        /// This method is used to BeforePrint any event in CashSegmentDetail.
        /// </summary>
        /// <param name="sender">The Parameter is a object.</param>
        /// <param name="e">The Parameter is a PrintEventArgs.</param>
        private void Detail_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        /// <summary>
        /// This method is used to fill CashSegmentDetail data.
        /// </summary>
        /// <param name="loDataTable">The Parameter is a DataTable.</param>
        /// <returns>The return type is a List.</returns>
        public List<CashSegmentCumulativeSC> FillCashSegment(DataTable loDataTable)
        {
            // Returns null rather than an empty list when the table is null, so callers must check
            // before using the result.
            List<CashSegmentCumulativeSC> loClCreditedList = null;
            if (loDataTable != null)
            {
                // RowMapper reads each column only when the table has it; nulls and blanks become
                // an empty string or 0.
                RowMapper loRowMapper = new RowMapper { loDataTable = loDataTable, loReport = this };
                // Produces one CashSegmentCumulativeSC per DataRow, in table order, and hands the
                // mapper this report instance.
                loClCreditedList = loDataTable.Rows.Cast<DataRow>().Select(loRowMapper.MapRow).ToList();
            }
            return loClCreditedList;
        }
        #region Functions and Procedures

        /// <summary>
        /// This method is used to StringLS record in CashSegmentDetail.
        /// </summary>
        /// <param name="ColumnValue">The Parameter is a string.</param>
        /// <param name="Nullval">The Parameter is a bool.</param>
        /// <returns>The return type is a string.</returns>
        public string StringLS(object ColumnValue, bool Nullval = true)
        {
            // Trims the text of the value: "  AB " gives "AB". DBNull and null convert to an empty
            // string, so they fail the first test and reach the Nullval choice below.
            if (Convert.ToString(ColumnValue).Trim() != string.Empty && ColumnValue != DBNull.Value)
            {
                return Convert.ToString(ColumnValue).Trim();
            }
            else
            {
                // Nullval selects the blank result: true returns an empty string, false returns a
                // single space.
                if (Nullval)
                {
                    return string.Empty;
                }
                else
                {
                    return " ";
                }
            }
        }

        /// <summary>
        /// This method is used to DoubleLS record in CashSegmentDetail.
        /// </summary>
        /// <param name="ColumnValue">The Parameter is a string.</param>
        /// <returns>The return type is a double.</returns>
        public double DoubleLS(object ColumnValue)
        {
            // Blank and DBNull give 0.0. Any conversion failure is also caught and gives 0.0, so
            // "12.5" returns 12.5 while "abc" returns 0.0 rather than throwing.
            try
            {
                if (Convert.ToString(ColumnValue).Trim() != string.Empty && ColumnValue != DBNull.Value)
                {
                    return Convert.ToDouble(ColumnValue);
                }
                else
                {
                    return 0.0;
                }
            }
            catch (Exception)
            {
                return 0.0;
            }
        }

        /// <summary>
        /// This method is used to DateTimeLS record in CashSegmentDetail.
        /// </summary>
        /// <param name="vColumnname">The Parameter is a object.</param>
        /// <returns>The return type is a DateTime.</returns>
        public DateTime DateTimeLS(object vColumnname)
        {
            // Whitespace-only text and DBNull give default(DateTime), which equals
            // DateTime.MinValue; text that cannot be parsed is not caught and throws
            // FormatException.
            if (!DBNull.Value.Equals(vColumnname) && !string.IsNullOrWhiteSpace(Convert.ToString(vColumnname)))
            {
                return Convert.ToDateTime(vColumnname);
            }
            else
            {
                return default(DateTime);
            }
        }

        /// <summary>
        /// This method is used to Int32LS record in CashSegmentDetail.
        /// </summary>
        /// <param name="ColumnValue">The Parameter is a object.</param>
        /// <returns>This method is used to Int32LS record in CashSegmentDetail.</returns>
        public int Int32LS(object ColumnValue)
        {
            // Blank and DBNull give 0, but nothing is caught here: the string "2.5" throws
            // FormatException. A double is rounded to the nearest even integer, so 2.5 gives 2 and
            // 3.5 gives 4.
            if (Convert.ToString(ColumnValue).Trim() != string.Empty && ColumnValue != DBNull.Value)
            {
                return Convert.ToInt32(ColumnValue);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// This method is used to StringLQ record in CashSegmentDetail.
        /// </summary>
        /// <param name="vColumnname">The Parameter is a string.</param>
        /// <returns>This method is used to StringLQ record in CashSegmentDetail.</returns>
        public string StringLQ(object vColumnname)
        {
            // Null and DBNull both become an empty string, so unlike StringLS there is no choice
            // of placeholder and no distinction between blank and missing.
            return Convert.ToString(vColumnname).Trim();
        }
        #endregion
        /// <summary>
        /// Subtracts the Brokerage column from the lcProLoss column only when the table has both,
        /// e.g. 1500 and 120 give 1380. If either column is absent the result is 0.0, and blank or
        /// unparsable cells count as 0.0 through DoubleLS.
        /// </summary>
        private double getValue(DataRow dr, DataTable loDataTable, string lcProLoss, string Brokerage)
        {
            if (loDataTable.Columns.Contains(Brokerage) && loDataTable.Columns.Contains(lcProLoss))
                return this.DoubleLS(dr[lcProLoss]) - this.DoubleLS(dr[Brokerage]);
            else
                return 0.0;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components; they are released only on an
            // explicit dispose, and the base report always gets its own Dispose call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
