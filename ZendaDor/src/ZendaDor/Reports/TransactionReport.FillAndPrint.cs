/*
 * Part of a DevExpress report that keeps running buy, sell and net lot totals as detail cells
 * print, and colours the option type cell by its value when the report starts printing.
 * FillTransactions turns each row of a DataTable into a TransactionEntity. The LS and LQ helpers
 * convert raw column values to strings, numbers and dates, giving defaults for blank or DBNull
 * input. getValue uses DoubleLS to subtract brokerage from profit or loss.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Web;

namespace ZendaDor.Reports
{
    public partial class TransactionReport : SolvoRa.Report.ReportBase
    {
        private void GroupHeader2_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        private void GroupHeader1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        private void GroupHeader4_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        private void GroupFooter3_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        private void GroupFooter1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        private void GroupFooter2_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }
        private bool TotalLines(double tnRecordCount, double tnCount1, double tnCount2,
            double tnCount3, double tnCount4, double tnCount5, double tnCount6)
        {
            bool loReturn = false;
            return loReturn;
        }
        private void txtSCode_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Prepending "0" makes an empty cell parse as 0, while "12" becomes "012" and still
            // adds 12. The totals are added to on every print of this cell and are not reset here.
            lnBuyLot += Convert.ToDouble("0" + xrTableCell24.Text.ToString());
            lnSellLot += Convert.ToDouble("0" + xrTableCell25.Text.ToString());
            // The net is recomputed from both running totals each time, so buy 1500 and sell 2000
            // give -500.
            lnNetLot = Convert.ToDouble(lnBuyLot - lnSellLot);

            // The three sections are positive, negative and zero. A positive value prints with
            // group separators, so 1234 shows as "1,234". A zero prints as blank. A negative value
            // takes the second section, so in the buy and sell totals -1500 prints as "1500", with
            // no minus sign and no separators, while the net prints it as "-1,500".
            xrTableCell5.Text = string.Format("{0:#,#;#;''}", lnBuyLot);
            xrTableCell9.Text = string.Format("{0:#,#;#;''}", lnSellLot);
            xrTableCell19.Text = string.Format("{0:#,#;-#,#;''}", lnNetLot);
        }
        private void TransactionReport_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {

            // Both rules are built, registered in the sheet and attached to txtOT at the start of
            // printing, so they are in place before any row is drawn.
            FormattingRule formattingRuleCO = new FormattingRule();
            FormattingRule formattingRulePO = new FormattingRule();

            FormattingRuleSheet.AddRange(new FormattingRule[] { formattingRuleCO, formattingRulePO });

            // Both rules evaluate their conditions against the report's own data, so a row whose
            // Optiontype is CO gets a yellow cell, PO gets light green, and any other value keeps
            // the default background.
            formattingRuleCO.DataSource = formattingRulePO.DataSource = DataSource;
            formattingRuleCO.Condition = "Optiontype=='CO'";
            formattingRulePO.Condition = "Optiontype=='PO'";

            formattingRuleCO.Formatting.BackColor = Color.Yellow;
            formattingRulePO.Formatting.BackColor = Color.LightGreen;

            txtOT.FormattingRules.AddRange(new FormattingRule[] { formattingRuleCO, formattingRulePO });
        }
        /// <summary>
        /// Returns null when the table is null and an empty list when it has no rows. Each row is
        /// built by RowBuilder.Build, which gives a default for every absent column.
        /// </summary>
        public List<TransactionEntity> FillTransactions(DataTable dt, bool IsHalfOrderName = false)
        {
            List<TransactionEntity> loResult = null;
            if (dt != null)
                loResult = dt.Rows.Cast<DataRow>().Select(new RowBuilder { dt = dt, loReport = this }.Build).ToList();
            return loResult;
        }

        public string StringLS(object ColumnValue, bool Nullval = true)
        {
            // A null, DBNull or whitespace-only value gives "" when Nullval is true and a single
            // space otherwise; "  AB " comes back as "AB".
            return Convert.ToString(ColumnValue).Trim() != string.Empty && ColumnValue != DBNull.Value ?
                Convert.ToString(ColumnValue).Trim() : Nullval ? string.Empty : " ";
        }

        public double DoubleLS(object ColumnValue)
        {
            try
            {
                // Blank or DBNull gives 0, and text that will not convert, such as "abc", is
                // caught below and also gives 0.
                return Convert.ToString(ColumnValue).Trim() != string.Empty && ColumnValue != DBNull.Value ?
                    Convert.ToDouble(ColumnValue) : 0;
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        public DateTime DateTimeLS(object vColumnname)
        {
            // Blank or DBNull gives the default DateTime, DateTime.MinValue, but unreadable text
            // is not caught and Convert.ToDateTime throws.
            if (!System.DBNull.Value.Equals(vColumnname) && !string.IsNullOrWhiteSpace(Convert.ToString(vColumnname)))
            {
                return Convert.ToDateTime(vColumnname);
            }
            else
            {
                return new DateTime();
            }
        }

        public int Int32LS(object ColumnValue)
        {
            // With no try block, non-numeric text throws here. A double is rounded to even, so 2.5
            // gives 2.
            return Convert.ToString(ColumnValue).Trim() != string.Empty && ColumnValue != DBNull.Value ?
                Convert.ToInt32(ColumnValue) : 0;
        }
        public string StringLQ(object vColumnname)
        {
            // Null and DBNull both convert to an empty string, so this never returns null.
            return Convert.ToString(vColumnname).Trim();
        }

        private double getValue(DataRow dr, DataTable loDataTable, string lcProLoss, string Brokerage)
        {
            // Profit or loss 500 with brokerage 20 gives 480. If either column is absent the
            // result is 0 rather than an exception.
            if (loDataTable.Columns.Contains(Brokerage) && loDataTable.Columns.Contains(lcProLoss))
                return DoubleLS(dr[lcProLoss]) - DoubleLS(dr[Brokerage]);
            else
                return 0;

        }

        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit dispose, before the base
            // report cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
