using DevExpress.XtraPrinting;
using DevExpress.XtraCharts;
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
            // Prefixing "0" lets a blank cell convert as 0 instead of throwing. A value such as
            // "12" becomes "012", which is 12. These totals are fields, so they keep growing
            // across every printed row.
            lnBuyLot += Convert.ToDouble("0" + xrTableCell24.Text.ToString());
            lnSellLot += Convert.ToDouble("0" + xrTableCell25.Text.ToString());
            // The net is recomputed from the running totals on each row rather than accumulated,
            // so it always equals bought minus sold so far.
            lnNetLot = Convert.ToDouble(lnBuyLot - lnSellLot);

            // The three sections are positive, negative and zero. A positive value prints with
            // group separators, so 1234 shows as "1,234". A zero prints as blank. A negative value
            // takes the second section, so -1500 prints as "1500", with no minus sign and no
            // separators.
            xrTableCell5.Text = string.Format("{0:#,#;#;''}", lnBuyLot);
            xrTableCell9.Text = string.Format("{0:#,#;#;''}", lnSellLot);
            xrTableCell19.Text = string.Format("{0:#,#;#;''}", lnNetLot);
        }
        private void TransactionReport_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {

            FormattingRule formattingRuleCO = new FormattingRule();
            FormattingRule formattingRulePO = new FormattingRule();

            FormattingRuleSheet.AddRange(new FormattingRule[] { formattingRuleCO, formattingRulePO });

            // The rules evaluate their conditions against the report's data source, so Optiontype
            // must be a field of that source.
            formattingRuleCO.DataSource = formattingRulePO.DataSource = DataSource;
            formattingRuleCO.Condition = "Optiontype=='CO'";
            formattingRulePO.Condition = "Optiontype=='PO'";

            formattingRuleCO.Formatting.BackColor = Color.Yellow;
            formattingRulePO.Formatting.BackColor = Color.LightGreen;

            // Only txtOT receives the colours. If both conditions could match a row, the later
            // rule in the list would set the final back colour.
            txtOT.FormattingRules.AddRange(new FormattingRule[] { formattingRuleCO, formattingRulePO });
        }
        /// <summary>
        /// Returns null when the table is null and an empty list when it has no rows. Columns read
        /// through a Contains check may be absent and then get a default. Every other column is
        /// indexed directly, so the table must contain it or the row indexer throws.
        /// </summary>
        public List<TransactionEntity> FillTransactions(DataTable dt, bool IsHalfOrderName = false)
        {
            List<TransactionEntity> loResult = null;
            // ModeFlag is built only when a "ModeFlag" column exists, but that column itself is
            // never read. Instead ExchtPcode, Slflag and SlModeFlag are read with blanks turned
            // into " " and then joined. The outer StringLS trims the result, so "A", blank, "B"
            // gives "A B", and three blanks give an empty string. Without the ModeFlag column,
            // only Slflag is used.
            if (dt != null)
                loResult = dt.Rows.Cast<DataRow>().Select(dr => new TransactionEntity
                {
                    Tlid = DoubleLS(dr["Tlid"]),
                    xInstrument = dt.Columns.Contains("xInstrument") ? StringLS(dr["xInstrument"]) : string.Empty,
                    Stamt = DoubleLS(dr["Stamt"]),
                    Brokamt = DoubleLS(dr["Brokamt"]),
                    Loginid = StringLS(dr["Loginid"]),
                    Time = StringLS(dr["Time"]),
                    Cvat = DoubleLS(dr["Cvat"]),
                    Flag = StringLS(dr["Flag"]),
                    Caflag1 = StringLS(dr["Caflag1"]),
                    Ordflag = StringLS(dr["Ordflag"]),
                    Ordflag1 = StringLS(dr["Ordflag1"]),

                    Clptcode = StringLS(dr["Clptcode"]),
                    Pendordno = StringLS(dr["OrderNo"], false),
                    Memberid = StringLS(dr["Memberid"]),
                    Entdate = DateTimeLS(dr["Entdate"]),
                    Cpydate = DateTimeLS(dr["Cpydate"]),
                    Uptolot = DoubleLS(dr["Uptolot"]),
                    Uptotrd = DoubleLS(dr["Uptotrd"]),
                    Orgordno = StringLS(dr["Orgordno"]),
                    Orgauthby = StringLS(dr["Orgauthby"]),
                    OrgAuthtime = StringLS(dr["OrgAuthtime"]),
                    Ctclid = StringLS(dr["Ctclid"]),

                    Buysell = DoubleLS(dr["Buysell"]),
                    Contractno = StringLS(dr["Contractno"], false),
                    Orderby = StringLS(dr["Orderby"]),
                    Shareid = StringLS(dr["Shareid"]),
                    Participantid = StringLS(dr["Participantid"]),
                    Shareptcpntid = StringLS(dr["Shareptcpntid"]),
                    Authoriseby = StringLS(dr["Authoriseby"]),
                    Remarks = StringLS(dr["Remarks"]),
                    ExchtPcode = StringLS(dr["ExchtPcode"]),
                    Partacccode = DoubleLS(dr["Partacccode"]),

                    Instruflag = StringLS(dr["Instruflag"]),
                    Mktflag = DoubleLS(dr["Mktflag"]),
                    Mkttype = StringLS(dr["Mkttype"]),

                    Scripname = StringLS(dr["Scripname"]),
                    Auctionpart = StringLS(dr["Auctionpart"]),
                    Proclient = dt.Columns.Contains("Proclient") ? StringLS(dr["Proclient"]) : string.Empty,
                    Tax = DoubleLS(dr["Tax"]),
                    Stflag = DoubleLS(dr["Stflag"]),
                    Dpclrefno = StringLS(dr["Dpclrefno"]),
                    Scripcode = StringLS(dr["Scripcode"]),
                    Clearan = StringLS(dr["Clearan"]),
                    Ctcltype = StringLS(dr["Ctcltype"]),
                    Sett_no = StringLS(dr["Sett_no"], false),

                    Ca_opt = StringLS(dr["Ordflag1"]),
                    Marketrate = DoubleLS(dr["Marketrate"]),
                    Marketrateinout = DoubleLS(dr["Marketrateinout"]),
                    Expdate = StringLS(dr["Expdate"]),
                    Exrate = StringLS(dr["Exrate"]),
                    Cspread = DoubleLS(dr["Cspread"]),
                    Crate = DoubleLS(dr["Crate"]),
                    Iotm = DoubleLS(dr["Iotm"]),
                    Slot = DoubleLS(dr["Slot"]),
                    Tlot = DoubleLS(dr["Tlot"]),

                    Optiontype = StringLS(dr["Optiontype"]),
                    Strikeprice = DoubleLS(dr["Strikeprice"]),
                    Closerate = DoubleLS(dr["Closerate"]),
                    Cosodate = StringLS(dr["Cosodate"]),
                    BOFlag = dt.Columns.Contains("BOFlag") ? DoubleLS(dr["BOFlag"]) : 0,
                    AutoOrdFlag = dt.Columns.Contains("AutoOrdFlag") ? DoubleLS(dr["AutoOrdFlag"]) : 0,
                    AutoOrdType = dt.Columns.Contains("AutoOrdType") ? StringLS(dr["AutoOrdType"]) : " ",
                    ApiOderType = DoubleLS(dr["ApiOderType"]),
                    Parentid = DoubleLS(dr["Parentid"]),
                    ApiOrderNo = DoubleLS(dr["ApiOrderNo"]),

                    SLInstType = DoubleLS(dr["SLInstType"]),
                    Chartername = StringLS(dr["Chartername"]),
                    CalCulateBrok = DoubleLS(dr["CalCulateBrok"]),

                    Blockstatus = StringLS(dr["Blockstatus"]),

                    Blockden = StringLS(dr["Blockden"], false),
                    Veryfyby = StringLS(dr["Veryefyby"]),
                    Veryfydt = DateTimeLS(dr["Veryefydt"]),
                    Ordchanneltype = StringLS(dr["Ordchanneltype"]),
                    RbType = StringLS(dr["RbType"]),
                    OptionDesc = StringLS(dr["OptionDesc"]),
                    OrderMode = StringLS(dr["OrderMode"]),

                    OrginalBrokerage = DoubleLS(dr["Orginalbrokerage"]),
                    Chargesremarks = StringLS(dr["Chargesremarks"]),

                    Entdateval = StringLS(dr["entdateval"]),
                    Timeval = StringLS(dr["Timeval"]),
                    SlPoints = DoubleLS(dr["SlPoints"]),
                    TargetPoints = DoubleLS(dr["TargetPoints"]),
                    OrderNoPK = StringLS(dr["OrderNoPK"]),
                    EntryTime = dt.Columns.Contains("EntryTime") ? DateTimeLS(dr["EntryTime"]) : new DateTime(),
                    EntryDateTime = dt.Columns.Contains("EntryDateTime") ? DateTimeLS(dr["EntryDateTime"]) : new DateTime(),
                    BockedOrNot = dt.Columns.Contains("BockedOrNot") ? DoubleLS(dr["BockedOrNot"]) : 0,

                    ModifyTimeSpan = dt.Columns.Contains("ModifyTimeSpan") ? DoubleLS(dr["ModifyTimeSpan"]) : 0,
                    NetAmt = dt.Columns.Contains("NetAmt") ? DoubleLS(dr["NetAmt"]) : 0,
                    OrderStatus = dt.Columns.Contains("OrderStatus") ? StringLS(dr["OrderStatus"]) : string.Empty,
                    Ordervalue = dt.Columns.Contains("Ordervalue") ? DoubleLS(dr["Ordervalue"]) : 0,
                    Order_Ref_No = dt.Columns.Contains("Order_Ref_No") ? DoubleLS(dr["Order_Ref_No"]) : 0,
                    Owner = dt.Columns.Contains("Owner") ? StringLS(dr["Owner"]) : string.Empty,
                    Status = dt.Columns.Contains("Status") ? StringLS(dr["Status"]) : string.Empty,
                    Tmark = dt.Columns.Contains("Tmark") ? StringLS(dr["Tmark"]) : string.Empty,
                    GcOrderNo = dt.Columns.Contains("GcOrderNo") ? StringLS(dr["GcOrderNo"]) : string.Empty,
                    Chartno = dt.Columns.Contains("Chartno") ? DoubleLS(dr["Chartno"]) : 0,
                    AlgoType = dt.Columns.Contains("AlgoType") ? StringLS(dr["AlgoType"]) : string.Empty,
                    AlgoValue = dt.Columns.Contains("algoValue") ? DoubleLS(dr["algoValue"]) : 0,
                    AlgoFlag = dt.Columns.Contains("AlgoFlag") ? DoubleLS(dr["AlgoFlag"]) : 0,
                    TriggerPrice = dt.Columns.Contains("TriggerPrice") ? DoubleLS(dr["TriggerPrice"]) : 0,
                    TargetPrice = dt.Columns.Contains("TargetPrice") ? DoubleLS(dr["TargetPrice"]) : 0,
                    Profitbookedamt = dt.Columns.Contains("Profitbookedamt") ? DoubleLS(dr["Profitbookedamt"]) : 0,
                    InvestedAmt = dt.Columns.Contains("InvestedAmt") ? DoubleLS(dr["InvestedAmt"]) : 0,
                    DayPosLot = dt.Columns.Contains("DayPosLot") ? DoubleLS(dr["DayPosLot"]) : 0,
                    KeyValuesID = dt.Columns.Contains("KeyValuesID") ? StringLS(dr["KeyValuesID"]) : "-1",

                    Profitpoint = dt.Columns.Contains("Profitpoint") ? DoubleLS(dr["Profitpoint"]) : 0,
                    ModeFlag = dt.Columns.Contains("ModeFlag") ?
                                    StringLS(StringLS(dr["ExchtPcode"], false) +
                                    StringLS(dr["Slflag"], false) + StringLS(dr["SlModeFlag"], false)) :
                                    StringLS(dr["Slflag"]),
                    OrderConfirmationFlag = dt.Columns.Contains("OrderConfirmationFlag") ? StringLS(dr["OrderConfirmationFlag"], false) : string.Empty,
                    dblClientVAT = dt.Columns.Contains("ClientVAT") ? DoubleLS(dr["ClientVAT"]) : 0,
                    ShareCompany = IsHalfOrderName ? StringLS(dr["LongName"]) : StringLS(dr["Company_Name"]),
                    Entbrok = dt.Columns.Contains("entbrok") ? DoubleLS(dr["entbrok"]) : 0,
                    Rentbrok = dt.Columns.Contains("rentbrok") ? DoubleLS(dr["rentbrok"]) : 0,
                    Extbrok = dt.Columns.Contains("extbrok") ? DoubleLS(dr["extbrok"]) : 0,
                    Dvpcli = dt.Columns.Contains("dvpcli") ? DoubleLS(dr["dvpcli"]) : 0,
                    Stt = dt.Columns.Contains("stt") ? DoubleLS(dr["stt"]) : 0,
                    Exchflag = dt.Columns.Contains("exchflag") ? DoubleLS(dr["exchflag"]) : 0,
                    CA_Process = dt.Columns.Contains("CA_Process") ? StringLS(dr["CA_Process"]) : string.Empty,
                    CA_SCRIP_CODE = dt.Columns.Contains("CA_SCRIP_CODE") ? StringLS(dr["CA_SCRIP_CODE"]) : string.Empty,
                    CA_COMPANY = dt.Columns.Contains("CA_COMPANY") ? StringLS(dr["CA_COMPANY"]) : string.Empty,
                    CA_RECORD_DATE = dt.Columns.Contains("CA_RECORD_DATE") ? StringLS(dr["CA_RECORD_DATE"]) : string.Empty,
                    CA_BOOK_CLOSURE_FROM_DATE = dt.Columns.Contains("CA_BOOK_CLOSURE_FROM_DATE") ? StringLS(dr["CA_BOOK_CLOSURE_FROM_DATE"]) : string.Empty,
                    CA_BOOK_CLOSURE_TO_DATE = dt.Columns.Contains("CA_BOOK_CLOSURE_TO_DATE") ? StringLS(dr["CA_BOOK_CLOSURE_TO_DATE"]) : string.Empty,
                    PendOrderNo = dt.Columns.Contains("PendOrderNo") ? StringLS(dr["PendOrderNo"]) : string.Empty,
                    Company_Name = IsHalfOrderName ? StringLS(dr["LongName"]) : StringLS(dr["Company_Name"]),
                    LongName = StringLS(dr["LongName"]),
                    DPType = dt.Columns.Contains("DPType") ? DoubleLS(dr["DPType"]) : 0,
                    InterestAmt = dt.Columns.Contains("InterestAmt") ? DoubleLS(dr["InterestAmt"]) : 0,
                    InterestRate = dt.Columns.Contains("InterestRate") ? DoubleLS(dr["InterestRate"]) : 0,
                    iinterestBrok = dt.Columns.Contains("iinterestBrok") ? DoubleLS(dr["iinterestBrok"]) : 0,
                    tinterestAmt = dt.Columns.Contains("tinterestAmt") ? DoubleLS(dr["tinterestAmt"]) : 0,
                    BuyerBrokerage = getValue(dr, dt, "BuyerBrokerage", "Brokerage"),
                    SellerBrokerage= getValue ( dr,dt,"SellerBrokerage", "Brokerage"),
                    BranchCode = StringLS(dr["BranchCode"]),
                    SpecialInstructions = StringLS(dr["SpecialInstructions"]),
                    Dp_Charges = DoubleLS(dr["DpCharges"]),
                    Trader_Alias = dt.Columns.Contains("TraderName") ?  StringLS(dr["TraderName"]) : StringLS(dr["Trader_Alias"]),
                    Product1 = StringLS(dr.Table.Columns.Contains("Product1") ? dr["Product1"] : ""),
                    ModifyReason=StringLS(dr["ModifyReason"])
                }).ToList();
            return loResult;
        }

        /// <summary>
        /// Trims the value. A blank, whitespace-only or DBNull value becomes an empty string by
        /// default. It becomes a single space when Nullval is false, which keeps a placeholder
        /// character when values are joined.
        /// </summary>
        public string StringLS(object ColumnValue, bool Nullval = true)
        {
            return Convert.ToString(ColumnValue).Trim() != string.Empty && ColumnValue != DBNull.Value ?
                Convert.ToString(ColumnValue).Trim() : Nullval ? string.Empty : " ";
        }

        /// <summary>
        /// A blank or DBNull value gives 0. Any conversion failure also gives 0, so bad data reads
        /// the same as zero. Strings are parsed with the current culture.
        /// </summary>
        public double DoubleLS(object ColumnValue)
        {
            try
            {
                return Convert.ToString(ColumnValue).Trim() != string.Empty && ColumnValue != DBNull.Value ?
                    Convert.ToDouble(ColumnValue) : 0;
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        /// <summary>
        /// A blank or DBNull value gives DateTime.MinValue, the value of new DateTime(). A
        /// non-blank value that cannot be parsed throws, because nothing catches it.
        /// </summary>
        public DateTime DateTimeLS(object vColumnname)
        {
            if (!System.DBNull.Value.Equals(vColumnname) && !string.IsNullOrWhiteSpace(Convert.ToString(vColumnname)))
            {
                return Convert.ToDateTime(vColumnname);
            }
            else
            {
                return new DateTime();
            }
        }

        /// <summary>
        /// Unlike DoubleLS, a non-numeric value throws here. Fractions are rounded to the nearest
        /// even number, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        public int Int32LS(object ColumnValue)
        {
            return Convert.ToString(ColumnValue).Trim() != string.Empty && ColumnValue != DBNull.Value ?
                Convert.ToInt32(ColumnValue) : 0;
        }
        /// <summary>
        /// DBNull and null both become an empty string. Unlike StringLS, a blank value is never
        /// replaced with a space.
        /// </summary>
        public string StringLQ(object vColumnname)
        {
            string vMStr = string.Empty;
            vMStr = Convert.ToString(vColumnname).Trim();
            return vMStr;
        }

        /// <summary>
        /// Returns the named column minus the brokerage column, or 0 when either column is missing.
        /// For example, 150 in BuyerBrokerage and 20 in Brokerage gives 130. The buyer and seller
        /// figures both subtract the same Brokerage column.
        /// </summary>
        private double getValue(DataRow dr, DataTable loDataTable, string lcProLoss, string Brokerage)
        {
            if (loDataTable.Columns.Contains(Brokerage) && loDataTable.Columns.Contains(lcProLoss))
                return DoubleLS(dr[lcProLoss]) - DoubleLS(dr[Brokerage]);
            else
                return 0;

        }

        /// <summary>
        /// Disposes the designer-created components only on an explicit dispose, then lets the base
        /// report release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
