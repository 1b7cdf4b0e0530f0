/*
 * Declares a flat record type nested inside the partial TransactionReport class, which derives
 * from ReportBase. The type has only auto-implemented public get/set properties, with no
 * constructor, methods or validation. Every property is independent storage: setting one never
 * changes another, so totals, nets and averages hold only what a caller assigns. Until assigned,
 * string properties are null, numeric ones are zero and DateTime ones are DateTime.MinValue.
 */
using System;
using System.Web;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using TelteZa;
using SolvoRa;
using SolvoRa.Report;
using Model;

namespace ZendaDor.Reports
{
    public partial class TransactionReport : ReportBase
    {
        #region Entities
        /// <summary>
        /// Being public and nested, it is referenced from outside as
        /// TransactionReport.TransactionEntity. It has only the implicit parameterless constructor,
        /// so instances are filled through property setters or an object initializer.
        /// </summary>
        public class TransactionEntity
        {
            /// <summary>
            /// Client and hierarchy codes are kept as strings, so codes with leading zeros or
            /// letters survive unchanged.
            /// </summary>
            public string ClientCode { get; set; }
            public string ClientName { get; set; }
            public string TermCode { get; set; }
            public string BrCode { get; set; }
            public string Family { get; set; }
            public string SubCode { get; set; }
            public string SubFamily { get; set; }
            public string DealerCode { get; set; }
            public string TeamLeader { get; set; }
            public string IntroCode { get; set; }
            public string RelationCode { get; set; }
            /// <summary>
            /// Unlike the string codes, ProductCode and Multiplier are int, so a caller must
            /// convert any text value before assigning it, and an unassigned one reads as 0.
            /// </summary>
            public int ProductCode { get; set; }
            public string PRODUCTDESCRIPTION { get; set; }
            public int Multiplier { get; set; }
            public string CINTERNALBOOKCODE { get; set; }
            public string ExchangeName { get; set; }
            public string BookType { get; set; }
            public string BookTypeCode { get; set; }
            public int Settlement { get; set; }
            /// <summary>
            /// TransactionDate and ExpiryDate are non-nullable DateTime, so a row with no date set
            /// cannot be told apart from one holding DateTime.MinValue.
            /// </summary>
            public DateTime TransactionDate { get; set; }
            public double StrikePrice { get; set; }
            public string ScripName { get; set; }
            public string ScripCode { get; set; }
            public string Optiontype { get; set; }
            public string InstructionType { get; set; }
            public double BaseUnit { get; set; }
            public string UnitOfMeasurement { get; set; }
            public string UnitOfTrading { get; set; }
            public double TradeablLot { get; set; }
            /// <summary>
            /// Numerators and denominators are stored as plain doubles with no check, so a zero
            /// denominator is accepted and kept as is.
            /// </summary>
            public double PriceNumerator { get; set; }
            public double PriceDenominator { get; set; }
            public double GeneralNumerator { get; set; }
            public double GeneralDeNominator { get; set; }
            public DateTime ExpiryDate { get; set; }
            public string Operation { get; set; }
            /// <summary>
            /// These turnover figures are separate values; DerTurnOver is not computed from
            /// FutureTurnOver and OptTurnOver here, so it holds only what is assigned.
            /// </summary>
            public double FutureTurnOver { get; set; }
            public double OptTurnOver { get; set; }
            public double DerTurnOver { get; set; }
            /// <summary>
            /// Quantities are independent: with BuyQty 10 and SellQty 4, TotalQty and NetQty stay 0
            /// unless a caller sets them, for instance to 14 and 6.
            /// </summary>
            public double BuyQty { get; set; }
            public double SellQty { get; set; }
            public double TotalQty { get; set; }
            public double NetQty { get; set; }
            public double BuyVolume { get; set; }
            public double SellVolume { get; set; }
            public double BuyAvg { get; set; }
            public double SellAvg { get; set; }
            public double NetAvg { get; set; }
            public double CashTurnOver { get; set; }
            public double TotalBrok { get; set; }
            public double MarketRate { get; set; }
            public double MarketValue { get; set; }
            public double ProfitLoss { get; set; }
            public string Saudatype { get; set; }
            public string Specialind { get; set; }
            public double BrokPerContarct { get; set; }
            public double ValueBrokerage { get; set; }
            public string OrderNumber { get; set; }
            public string TradeNumber { get; set; }
            public string OrderTime { get; set; }
            public string TradeTime { get; set; }
            public string TradingMemberCode { get; set; }
            public string CtclTerminalID { get; set; }
            public string CtclOrderNumber { get; set; }
            public double Quantity { get; set; }
            public double NetRate { get; set; }
            public double Amount { get; set; }
            public string STerminal { get; set; }
            /// <summary>
            /// BuySell and the B- and S-prefixed quantity, rate and amount fields that follow are
            /// separate properties. Nothing here keeps them consistent with one another or with
            /// Quantity, NetRate and Amount.
            /// </summary>
            public string BuySell { get; set; }
            public double BQuantity { get; set; }
            public double BNetRate { get; set; }
            public double BAmount { get; set; }
            public double SQuantity { get; set; }
            public double SNetRate { get; set; }
            public double SAmount { get; set; }
            public double PSTotal { get; set; }
            public double INCLUDESERVICETAX { get; set; }
            public double NINCLUDECESS { get; set; }
            public double NINCLUDETURNOVERTAX { get; set; }
            public double NINCLUDESTAMPCHARGES { get; set; }
            public double NINCLUDESTTAMOUNT { get; set; }
            /// <summary>
            /// Organisation codes and names from here on are paired strings, and no link between a
            /// code and its name is enforced.
            /// </summary>
            public string Cregioncode { get; set; }
            public string Cregionname { get; set; }
            public string Czonalcode { get; set; }
            public string Czonalname { get; set; }
            public string Cbranchname { get; set; }
            public string Cfamilyname { get; set; }
            public string Csubfamilyname { get; set; }
            public string Cdealername { get; set; }
            public string Cteamleadername { get; set; }
            public string Cintroducername { get; set; }
            public string Crelationshipname { get; set; }
            public string Cnationalheadcode { get; set; }
            public string Cnationalheadname { get; set; }
            public string Cregionalheadcode { get; set; }
            public string Cregionalheadname { get; set; }
            public string Cregionalmanagercode { get; set; }
            public string Cregionalmanagername { get; set; }
            public string Careamanagercode { get; set; }
            public string Careamanagername { get; set; }
            public string Cbranchmanagercode { get; set; }
            public string Cbranchmanagername { get; set; }
            public string Cclusterheadcode { get; set; }
            public string Cclusterheadname { get; set; }
            public string Cteammanagercode { get; set; }
            public string Cteammanagername { get; set; }
            /// <summary>
            /// Lot counts are doubles like the quantities, so fractional values are stored without
            /// rounding. NetLot is not derived from BuyLot and SellLot.
            /// </summary>
            public double nlot { get; set; }
            public double BuyLot { get; set; }
            public double SellLot { get; set; }
            public double NetLot { get; set; }
        #endregion
        }
    }
}
