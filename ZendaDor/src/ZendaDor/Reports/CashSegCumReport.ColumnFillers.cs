/*
 * Turns a DataTable of cash segment rows into a list of CashSegmentCumulativeSC by handing it to
 * setRow, and supplies lenient cell converters that turn DBNull or blank cells into an empty
 * string, 0 or a default DateTime. getValue subtracts one named column from another only when the
 * table has both.
 */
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

        #endregion

        #region Column Fillers

        /// <summary>
        /// A null table returns null, not an empty list, and an exception thrown by setRow reaches
        /// the caller.
        /// </summary>
        public List<CashSegmentCumulativeSC> FillCashSegment(DataTable loDataTable)
        {
            List<CashSegmentCumulativeSC> resultLookup = null;
            try
            {
                if (loDataTable != null)
                {
                    // One row per input row, mapped by setRow; an absent column falls back to
                    // a blank or 0.
                    resultLookup = setRow(loDataTable);

                }
            }
            finally { }

            return resultLookup;
        }

        #endregion

        #region string/numeric value
        /// <summary>
        /// Convert.ToString turns DBNull into an empty string. So a blank cell yields "" when
        /// Nullval is true and a single space when it is false.
        /// </summary>
        public string StringLS(object ColumnValue, bool Nullval = true)
        {
            return (Convert.ToString(ColumnValue).Trim() != string.Empty && ColumnValue != DBNull.Value) ? Convert.ToString(ColumnValue).Trim() : Nullval ? string.Empty : " ";
        }
        /// <summary>
        /// A value that cannot be converted yields 0 instead of throwing: "12.5" gives 12.5, and
        /// "abc" gives 0.
        /// </summary>
        public double DoubleLS(object ColumnValue)
        {
            try
            {
                return (Convert.ToString(ColumnValue).Trim() != string.Empty && ColumnValue != DBNull.Value) ? Convert.ToDouble(ColumnValue) : 0;
            }
            catch (Exception)
            {

                return 0;
            }
        }
        /// <summary>
        /// A blank or DBNull cell gives DateTime.MinValue, but text that is not a date still
        /// throws.
        /// </summary>
        public DateTime DateTimeLS(Object vColumnname)
        {
            if ((!DBNull.Value.Equals(vColumnname) && (!String.IsNullOrWhiteSpace(Convert.ToString(vColumnname)))))
            {
                return Convert.ToDateTime(vColumnname);
            }
            else
            {
                return new DateTime();
            }
        }

        /// <summary>
        /// There is no catch here, unlike DoubleLS, so "abc" or "12.5" throws FormatException.
        /// </summary>
        public int Int32LS(object ColumnValue)
        {
            return (Convert.ToString(ColumnValue).Trim() != string.Empty && ColumnValue != DBNull.Value) ? Convert.ToInt32(ColumnValue) : 0;
        }

        public string StringLQ(Object vColumnname)
        {
            string value = string.Empty;
            value = Convert.ToString(vColumnname).Trim();

            return value;
        }


        /// <summary>
        /// With 500 in lcProLoss and 20 in Brokerage, the result is 480. If either column is
        /// absent, the result is 0 and no row lookup is attempted.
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
