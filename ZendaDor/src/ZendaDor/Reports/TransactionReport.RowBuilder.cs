/*
 * Turns one row of a transaction DataTable into a TransactionEntity for the report. The nested
 * RowBuilder holds the table and the owning report. Build checks the table's columns to decide
 * which fields to read, and converts each value with the report's StringLS, Int32LS, DoubleLS and
 * DateTimeLS helpers, using defaults where a column is absent. It then splits the signed quantity
 * into separate buy and sell fields, lot counts and a B/S marker. Both fields must be set before
 * Build is called, and each call returns a new entity.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SolvoRa.Report;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;

namespace ZendaDor.Reports
{
    public partial class TransactionReport : ReportBase
    {
        private sealed partial class RowBuilder
        {
            // The table whose columns decide which fields are read, and the report whose
            // conversion helpers read them.
            public DataTable dt;
            public TransactionReport loReport;

            /// <summary>
            /// Builds a transaction entry from a data row, using defaults for absent columns.
            /// </summary>
            public TransactionEntity Build(DataRow dr)
            {
                // The column set comes from dt, so dr is expected to belong to a table with the
                // same schema. Each helper below tests that a column exists before indexing the
                // row.
                DataColumnCollection columns = dt.Columns;

                // The lambdas capture dr and columns, giving one reader per value type for this
                // call. text yields "" for an absent column, integer and number yield 0, and the
                // other two differ as noted below.
                Func<string, string> text = name => columns.Contains(name) ? loReport.StringLS(dr[name], true) : "";
                // Unlike text, this returns a single space both when the column is absent and when
                // StringLS gives null.
                Func<string, string> blankText = name => columns.Contains(name) ? (loReport.StringLS(dr[name], true) ?? " ") : " ";
                Func<string, int> integer = name => columns.Contains(name) ? loReport.Int32LS(dr[name]) : 0;
                Func<string, double> number = name => columns.Contains(name) ? loReport.DoubleLS(dr[name]) : 0d;
                // An absent date column falls back to the current time at the moment of the call,
                // so rows built at different moments get different dates.
                Func<string, DateTime> date = name => columns.Contains(name) ? loReport.DateTimeLS(dr[name]) : DateTime.Now;

                // The lot fields need both columns: the quantity, whose sign picks buy or sell,
                // and the lot count itself.
                bool hasLot = columns.Contains("nquantity") && columns.Contains("NLOT");

                TransactionEntity d = new TransactionEntity();
                d.ClientCode = text("cClientcode");
                d.ClientName = text("cClientname");
                d.TermCode = text("cTermcode");
                d.Family = text("cFamily");
                d.SubCode = text("cSubcode");
                d.BrCode = text("cBranchcode");
                d.SubFamily = text("cSubFamily");
                d.DealerCode = text("cDealercode");
                d.TeamLeader = text("cTeamLeader");
                d.IntroCode = text("cIntroducercode");
                d.RelationCode = text("cRelationshipcode");
                d.ScripName = text("cScripname");
                d.ProductCode = integer("nProductcode");
                d.PRODUCTDESCRIPTION = text("CPRODUCTDESCRIPTION");
                d.Multiplier = integer("nMultiplier");
                d.ExchangeName = text("cExchcode");
                d.BookType = text("cBooktype");
                d.Settlement = integer("nVallan");
                d.TransactionDate = date("dDtoftran");
                d.StrikePrice = number("nstrikeprice");
                d.Optiontype = text("optiontype");
                d.InstructionType = text("cInstrutyp");
                d.BaseUnit = number("nBaseunit");
                d.UnitOfMeasurement = text("cUnitofmeasurement");
                d.UnitOfTrading = text("cUnitofTrading");
                d.PriceNumerator = number("nPricenumerator");
                d.PriceDenominator = number("nPricedenominator");
                d.GeneralNumerator = number("nGeneralnumerator");
                d.GeneralDeNominator = number("nGeneraldenominator");
                d.ExpiryDate = date("Expirydate");
                d.Operation = text("cOperation");
                d.CINTERNALBOOKCODE = text("CINTERNALBOOKCODE");
                d.MarketRate = number("nMarketrate");
                d.MarketValue = number("nMarketvalue");
                d.ProfitLoss = number("nProloss");
                d.ScripCode = text("cScripcode");
                d.Saudatype = text("cSaudatype");
                d.Specialind = text("cSpecialind");
                d.BrokPerContarct = number("nBrokpercontract");
                d.ValueBrokerage = number("nValuebrokerage");
                d.OrderNumber = text("cOrdernumber");
                d.TradeNumber = text("cTradenumber");
                d.OrderTime = text("cOrdertime");
                d.TradeTime = text("cTradetime");
                d.TradingMemberCode = text("cTradingmembercode");
                d.CtclTerminalID = text("cCtclTerminalid");
                d.CtclOrderNumber = text("cCtclOrdernumber ");
                d.Quantity = number("nquantity");
                d.NetRate = number("nfinalrate");
                d.Amount = number("nAmount");
                d.STerminal = text("Sterminal");
                d.BookTypeCode = text("cBooktypeCode");
                d.FutureTurnOver = number("nFutturnover");
                d.OptTurnOver = number("nOptturnover");
                d.DerTurnOver = number("nDerturnover");
                d.BuyQty = number("nBuyquantity");
                d.SellQty = number("nSellquantity");
                d.TotalQty = number("nTotalquantity");
                d.NetQty = number("nNetquantity");
                d.BuyVolume = number("nScripBuyvolume");
                d.SellVolume = number("nScripsellvolume");
                // Each volume defaults to 0 when its column is missing, so the total is still
                // defined. For example, a buy volume of 100 with no sell column gives 100.
                d.PSTotal = number("nScripBuyvolume") + number("nScripsellvolume");
                d.BuyAvg = number("nScripBuyaverage");
                d.SellAvg = number("nScripsellaverage");
                d.NetAvg = number("nScripnetaverage");
                d.CashTurnOver = number("nCashTurnover");
                d.TotalBrok = number("brokerage");

                // The buy-side quantity and rate keep their values only for a positive quantity.
                // The sell-side fields below store magnitudes for a negative one, so a row lands
                // on one side, and a zero quantity leaves both sides at 0.
                d.BQuantity = columns.Contains("nquantity") && loReport.DoubleLS(dr["nquantity"]) > 0d ? loReport.DoubleLS(dr["nquantity"]) : 0d;
                d.BNetRate = columns.Contains("nfinalrate") && loReport.DoubleLS(dr["nquantity"]) > 0d ? loReport.DoubleLS(dr["nfinalrate"]) : 0d;
                // The amount split tests the sign of nAmount itself rather than the sign of
                // nquantity.
                d.BAmount = columns.Contains("nAmount") && loReport.DoubleLS(dr["nAmount"]) > 0d ? loReport.DoubleLS(dr["nAmount"]) : 0d;
                d.BuyLot = hasLot && loReport.DoubleLS(dr["nquantity"]) > 0d ? loReport.DoubleLS(dr["NLOT"]) : 0d;
                d.SellLot = hasLot && loReport.DoubleLS(dr["nquantity"]) < 0d ? loReport.DoubleLS(dr["NLOT"]) : 0d;
                // NetLot keeps the lot positive for a buy and negates it otherwise. With nquantity
                // -50 and NLOT 2, BuyLot is 0, SellLot is 2 and NetLot is -2. A zero quantity also
                // gives the negated lot.
                d.NetLot = hasLot ? (loReport.DoubleLS(dr["nquantity"]) > 0d ? loReport.DoubleLS(dr["NLOT"]) : loReport.DoubleLS(dr["NLOT"]) * -1d) : 0d;
                // The sell quantity is stored as a positive number, so -50 becomes 50.
                d.SQuantity = columns.Contains("nquantity") && loReport.DoubleLS(dr["nquantity"]) < 0d ? loReport.DoubleLS(dr["nquantity"]) * -1d : 0d;
                d.SNetRate = columns.Contains("nfinalrate") && loReport.DoubleLS(dr["nquantity"]) < 0d ? loReport.DoubleLS(dr["nfinalrate"]) : 0d;
                d.SAmount = columns.Contains("nAmount") && loReport.DoubleLS(dr["nAmount"]) < 0d ? loReport.DoubleLS(dr["nAmount"]) * -1d : 0d;
                // Only a negative quantity is marked "S"; zero and positive quantities are marked
                // "B".
                d.BuySell = loReport.DoubleLS(dr["nquantity"]) < 0d ? "S" : "B";

                // These name and code fields fall back to a single space, while the hierarchy
                // fields below fall back to "".
                d.Cregioncode = blankText("CREGIONCODE");
                d.Cregionname = blankText("CREGIONNAME");
                d.Czonalcode = blankText("CZONALCODE");
                d.Czonalname = blankText("CZONALNAME");
                d.Cbranchname = blankText("CBRANCHNAME");
                d.Cfamilyname = blankText("CFAMILYNAME");
                d.Csubfamilyname = blankText("CSUBFAMILYNAME");
                d.Cteamleadername = blankText("CTEAMLEADERNAME");
                d.Cintroducername = blankText("CINTRODUCERNAME");
                d.Crelationshipname = blankText("CRELATIONSHIPNAME");
                d.Cdealername = blankText("CDEALERNAME");

                d.Cnationalheadcode = text("CNATIONALHEADCODE");
                d.Cnationalheadname = text("CNATIONALHEADNAME");
                d.Cregionalheadcode = text("CREGIONALHEADCODE");
                d.Cregionalheadname = text("CREGIONALHEADNAME");
                d.Cregionalmanagercode = text("CREGIONALMANAGERCODE");
                d.Cregionalmanagername = text("CREGIONALMANAGERNAME");
                d.Careamanagercode = text("CAREAMANAGERCODE");
                d.Careamanagername = text("CAREAMANAGERNAME");
                d.Cbranchmanagercode = text("CBRANCHMANAGERCODE");
                d.Cbranchmanagername = text("CBRANCHMANAGERNAME");
                d.Cclusterheadcode = text("CCLUSTERHEADCODE");
                d.Cclusterheadname = text("CCLUSTERHEADNAME");
                d.Cteammanagercode = text("CTEAMMANAGERCODE");
                d.Cteammanagername = text("CTEAMMANAGERNAME");
                // This is read separately from the NLOT value used for the lot split, through the
                // same number helper with a default of 0.
                d.nlot = number("nlot");
                return d;
            }
        }
    }
}
