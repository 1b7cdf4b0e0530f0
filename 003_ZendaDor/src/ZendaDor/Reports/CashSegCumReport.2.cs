using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using SolvoRa.Report;

namespace ZendaDor.Reports
{
    public partial class CashSegCumReport : ReportBase
    {
        #region Sort Method

        public class CashSegmentCumulativeSC
        {
            public string capitalmarket { get; set; }
            public string fostatus { get; set; }
            public double OpeningBalance { get; set; }
            public double CloseBalance { get; set; }
            public double Received { get; set; }
            public double Paid { get; set; }
            public double Diff { get; set; }
            public double ProfitLoss { get; set; }
            public double Others { get; set; }
            public double Blocked { get; set; }
            public double Brokerage { get; set; }
            public double NetAmount { get; set; }
            public double FF { get; set; }
            public double SR { get; set; }
            public double WI { get; set; }
            public double AF { get; set; }
            public double CR { get; set; }
            public double DF { get; set; }
        }


        #endregion

        #region Column Fillers

        /// <summary>
        /// A null table gives null rather than an empty list; a table with no rows gives an empty
        /// list.
        /// </summary>
        public List<CashSegmentCumulativeSC> FillCashSegment(DataTable loDataTable)
        {
            List<CashSegmentCumulativeSC> resultLookup = null;
            try
            {
                if (loDataTable != null)
                {
                    // Each absent column falls back to an empty string or 0, so tables with
                    // differing column sets all map without error.
                    resultLookup = loDataTable.Rows.Cast<DataRow>().Select(dr => new CashSegmentCumulativeSC()
                    {
                        capitalmarket = dr.Table.Columns.Contains("MarketType") ? StringLQ(dr["MarketType"]) : string.Empty,
                        fostatus = dr.Table.Columns.Contains("Fostatus") ? StringLQ(dr["Fostatus"]) : string.Empty,
                        OpeningBalance = dr.Table.Columns.Contains("OPBal") ? DoubleLS(dr["OPBal"]) : 0,
                        CloseBalance = dr.Table.Columns.Contains("Balance") ? DoubleLS(dr["Balance"]) : 0,
                        Received = dr.Table.Columns.Contains("CrAmt") ? DoubleLS(dr["CrAmt"]) : 0,
                        Paid = dr.Table.Columns.Contains("DrAmt") ? DoubleLS(dr["DrAmt"]) : 0,
                        Diff = getValue(dr, loDataTable, "CrAmt","DrAmt"),
                        ProfitLoss = dr.Table.Columns.Contains("ProfitLoss") ? DoubleLS(dr["ProfitLoss"]) : 0,
                        Others = dr.Table.Columns.Contains("Others") ? DoubleLS(dr["Others"]) : 0,
                        Blocked = dr.Table.Columns.Contains("Blocked") ? DoubleLS(dr["Blocked"]) : 0,
                        Brokerage = dr.Table.Columns.Contains("Brokerage") ? DoubleLS(dr["Brokerage"]) : 0,
                        NetAmount = getValue(dr, loDataTable, "ProfitLoss","Brokerage"),
                        FF = dr.Table.Columns.Contains("FF") ? DoubleLS(dr["FF"]) : 0,
                        SR = dr.Table.Columns.Contains("SR") ? DoubleLS(dr["SR"]) : 0,
                        WI = dr.Table.Columns.Contains("WI") ? DoubleLS(dr["WI"]) : 0,
                        AF = dr.Table.Columns.Contains("AF") ? DoubleLS(dr["AF"]) : 0,
                        CR = dr.Table.Columns.Contains("CR") ? DoubleLS(dr["CR"]) : 0,
                        DF = dr.Table.Columns.Contains("DF") ? DoubleLS(dr["DF"]) : 0

                    }).ToList<CashSegmentCumulativeSC>();

                }
            }
            finally { }

            return resultLookup;
        }

        #endregion

        #region string/numeric value
        public string StringLS(object ColumnValue, bool Nullval = true)
        {
            // A blank or DBNull value gives an empty string, or a single space when Nullval is
            // false.
            return (Convert.ToString(ColumnValue).Trim() != string.Empty && ColumnValue != DBNull.Value) ? Convert.ToString(ColumnValue).Trim() : Nullval ? string.Empty : " ";
        }
        public double DoubleLS(object ColumnValue)
        {
            try
            {
                // Null, DBNull, blank and whitespace-only values count as 0.
                return (Convert.ToString(ColumnValue).Trim() != string.Empty && ColumnValue != DBNull.Value) ? Convert.ToDouble(ColumnValue) : 0;
            }
            catch (Exception)
            {

                // Values that cannot be converted to a double also count as 0 rather than stopping
                // the report.
                return 0;
            }
        }
        public DateTime DateTimeLS(Object vColumnname)
        {
            if ((!DBNull.Value.Equals(vColumnname) && (!String.IsNullOrWhiteSpace(Convert.ToString(vColumnname)))))
            {
                return Convert.ToDateTime(vColumnname);
            }
            else
            {
                // Blank or DBNull gives DateTime.MinValue.
                return new DateTime();
            }
        }

        public int Int32LS(object ColumnValue)
        {
            // Blank and DBNull give 0, but unlike DoubleLS a failed conversion is not caught here.
            return (Convert.ToString(ColumnValue).Trim() != string.Empty && ColumnValue != DBNull.Value) ? Convert.ToInt32(ColumnValue) : 0;
        }

        public string StringLQ(Object vColumnname)
        {
            // Null and DBNull both convert to an empty string here.
            string value = string.Empty;
            value = Convert.ToString(vColumnname).Trim();

            return value;
        }


        /// <summary>
        /// Returns the first column's value minus the second's, and 0 unless both columns exist,
        /// even if one does. Diff is CrAmt minus DrAmt, so 500 received and 200 paid give 300;
        /// NetAmount is ProfitLoss minus Brokerage.
        /// </summary>
        private double getValue(DataRow dr, DataTable loDataTable,string lcProLoss,string Brokerage)
        {
            if (loDataTable.Columns.Contains(Brokerage) && loDataTable.Columns.Contains(lcProLoss))
                return DoubleLS(dr[lcProLoss]) - DoubleLS(dr[Brokerage]);
            else
                return 0;
        }
        #endregion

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
