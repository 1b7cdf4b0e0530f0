/*
 * Turns the rows of a cash-segment cost-basis query into a list of CashSegmentCostPriceSC objects
 * for the CashSegmentCostBasis report. The single method passes the caller's filters to
 * GetCashSegmentCostBasisData: term, dealer, family, sub, team-leader, introducer, book-type,
 * scrip and date-range codes. It then maps each returned DataRow to one object by column name. A
 * property is read only when its source column exists in the returned table, so one mapping serves
 * result sets of different shapes, and absent columns get fixed defaults. The list is returned
 * typed as object, so callers must cast it to List<CashSegmentCostPriceSC> before use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Imaging;
using System.Linq;
using System.Security.Cryptography;
using DevExpress.XtraReports.UI;
using SolvoRa.Report;
using ZendaDor.EFModel;
using ZendaDor.Model;

namespace ZendaDor.Reports
{
    [ToolboxItem(false)]
    public partial class CashSegmentCostBasis : ReportBase
    {
        #region Methods

        /// <summary>
        /// Builds the rows for the cost-price part of the report. The filter strings, including the
        /// dates in GDTFROM and GDTTO, are handed on unchanged, with no parsing or checking here.
        /// The result has one entry per row of the query's table, in row order. When the column
        /// test passes, the value always goes through the converter (StringLS, DoubleLS, Int32LS or
        /// DateTimeLS), even in a row where the cell holds DBNull. What such a row receives
        /// therefore depends on that converter, not on the defaults written here.
        /// </summary>
        private object GetCashSegmentTransactionCostPrice(string lscCTERMCODE, string lscRequestType, string lscCDEALERCODE, string lscCFAMILYCODE, string lscCSUBCODE, string lscCTEAMLEADERCODE, string lscCINTRODUCERCODE, string GCBOOKTYPE, string GCBOOKTYPECODE, string GCSCRIPCODE, string GDTFROM, string GDTTO, bool switchCol = false)
        {
            // Starts empty so the method always returns a list. AddRange below appends either the
            // mapped rows or an empty list, so a null table leaves this list empty instead of
            // producing a null result.
            List<CashSegmentCostPriceSC> cashSegmentCostPriceSCs = new List<CashSegmentCostPriceSC>();
            // The leading 10 is the first argument of GetCashSegmentCostBasisData, placed ahead of
            // the filter codes, and its meaning rests with that method. The returned table may be
            // null, which the conditional below guards against before touching Rows or Columns.
            DataTable loDataTable = GetCashSegmentCostBasisData(10, lscCTERMCODE, lscCDEALERCODE, lscCFAMILYCODE, lscCSUBCODE, lscCTEAMLEADERCODE, lscCINTRODUCERCODE, GCBOOKTYPE, GCBOOKTYPECODE, GCSCRIPCODE, GDTFROM, GDTTO);

            // Every property tests Columns.Contains for its source column, otherwise a default is
            // used. Client, scrip, exchange, book-type and option-type text default to a single
            // space, also used when StringLS returns null; other text defaults to string.Empty,
            // numbers to 0 and dates to DateTime.Now. NPROLOSS and NPROFITLOSS both read
            // NPROFITLOSS. NSELLCHARGES reads NSALECHARGES and OPTIONTYPE reads COPTIONTYPE.
            // EXPIRYDATE falls back to DEXPIRYDATE, and CBRANCHCODE to CBRCODE: with only CBRCODE
            // present it takes that value, with neither it is string.Empty. BrokPlusPL comes from
            // getValue with NPROFITLOSS and NBROKERAGE.
            cashSegmentCostPriceSCs.AddRange(loDataTable != null ? loDataTable.Rows.Cast<DataRow>().Select(dr => new CashSegmentCostPriceSC
            {
                CCLIENTCODE = loDataTable.Columns.Contains("CCLIENTCODE") ? (StringLS(dr["CCLIENTCODE"]) ?? " ") : " ",
                CSCRIPCODE = loDataTable.Columns.Contains("CSCRIPCODE") ? (StringLS(dr["CSCRIPCODE"]) ?? " ") : " ",
                CSCRIPNAME = loDataTable.Columns.Contains("CSCRIPNAME") ? (StringLS(dr["CSCRIPNAME"]) ?? " ") : " ",
                NPURCHQTY = loDataTable.Columns.Contains("NPURCHQTY") ? DoubleLS(dr["NPURCHQTY"]) : 0,
                NPURCHVALUE = loDataTable.Columns.Contains("NPURCHVALUE") ? DoubleLS(dr["NPURCHVALUE"]) : 0,
                NPURCHAVG = loDataTable.Columns.Contains("NPURCHAVG") ? DoubleLS(dr["NPURCHAVG"]) : 0,
                NSALESQTY = loDataTable.Columns.Contains("NSALESQTY") ? DoubleLS(dr["NSALESQTY"]) : 0,
                NSALESVALUE = loDataTable.Columns.Contains("NSALESVALUE") ? DoubleLS(dr["NSALESVALUE"]) : 0,
                NSALESAVG = loDataTable.Columns.Contains("NSALESAVG") ? DoubleLS(dr["NSALESAVG"]) : 0,
                NOSSTOCK = loDataTable.Columns.Contains("NOSSTOCK") ? DoubleLS(dr["NOSSTOCK"]) : 0,
                NOSSTOCKAVG = loDataTable.Columns.Contains("NOSSTOCKAVG") ? DoubleLS(dr["NOSSTOCKAVG"]) : 0,
                NOSSTOCKVALUE = loDataTable.Columns.Contains("NOSSTOCKVALUE") ? DoubleLS(dr["NOSSTOCKVALUE"]) : 0,
                NPROLOSS = loDataTable.Columns.Contains("NPROFITLOSS") ? DoubleLS(dr["NPROFITLOSS"]) : 0,
                NMARKETRATE = loDataTable.Columns.Contains("NMARKETRATE") ? DoubleLS(dr["NMARKETRATE"]) : 0,
                NMARKETVALUE = loDataTable.Columns.Contains("NMARKETVALUE") ? DoubleLS(dr["NMARKETVALUE"]) : 0,
                NUNREALPRLO = loDataTable.Columns.Contains("NUNREALPRLO") ? DoubleLS(dr["NUNREALPRLO"]) : 0,
                NPROFITLOSS1 = loDataTable.Columns.Contains("NPROFITLOSS1") ? DoubleLS(dr["NPROFITLOSS1"]) : 0,
                NOVERALLPRLO = loDataTable.Columns.Contains("NOVERALLPRLO") ? DoubleLS(dr["NOVERALLPRLO"]) : 0,
                NPRVCLOSEPRICE = loDataTable.Columns.Contains("NPRVCLOSEPRICE") ? DoubleLS(dr["NPRVCLOSEPRICE"]) : 0,
                NHIGHPRICE = loDataTable.Columns.Contains("NHIGHPRICE") ? DoubleLS(dr["NHIGHPRICE"]) : 0,
                NLOWPRICE = loDataTable.Columns.Contains("NLOWPRICE") ? DoubleLS(dr["NLOWPRICE"]) : 0,
                NLOWERCIRCUITLIMIT = loDataTable.Columns.Contains("NLOWERCIRCUITLIMIT") ? DoubleLS(dr["NLOWERCIRCUITLIMIT"]) : 0,
                NOPENPRICE = loDataTable.Columns.Contains("NOPENPRICE") ? DoubleLS(dr["NOPENPRICE"]) : 0,
                NUPPERCIRCUITLIMIT = loDataTable.Columns.Contains("NUPPERCIRCUITLIMIT") ? DoubleLS(dr["NUPPERCIRCUITLIMIT"]) : 0,
                NNOOFTRADES = loDataTable.Columns.Contains("NNOOFTRADES") ? DoubleLS(dr["NNOOFTRADES"]) : 0,               
                NVOLTRADEDTODAY = loDataTable.Columns.Contains("NVOLTRADEDTODAY") ? DoubleLS(dr["NVOLTRADEDTODAY"]) : 0,               
                NVOLQUANTITY = loDataTable.Columns.Contains("NVOLQUANTITY") ? DoubleLS(dr["NVOLQUANTITY"]) : 0,   
                DLASTUPDATEDATE = loDataTable.Columns.Contains("DLASTUPDATEDATE") ? DateTimeLS(dr["DLASTUPDATEDATE"]) : DateTime.Now,
                N52WEEKLOW = loDataTable.Columns.Contains("N52WEEKLOW") ? DoubleLS(dr["N52WEEKLOW"]) : 0,           
                N52WEEKHIGH = loDataTable.Columns.Contains("N52WEEKHIGH") ? DoubleLS(dr["N52WEEKHIGH"]) : 0,      
                CCLIENTNAME = loDataTable.Columns.Contains("CCLIENTNAME") ? (StringLS(dr["CCLIENTNAME"]) ?? " ") : " ",
                CEXCHCODE = loDataTable.Columns.Contains("CEXCHCODE") ? (StringLS(dr["CEXCHCODE"]) ?? " ") : " ",
                CBOOKTYPE = loDataTable.Columns.Contains("CBOOKTYPE") ? (StringLS(dr["CBOOKTYPE"]) ?? " ") : " ",
                CBOOKTYPECODE = loDataTable.Columns.Contains("CBOOKTYPECODE") ? (StringLS(dr["CBOOKTYPECODE"]) ?? " ") : " ",
                NSETTLEMENT = loDataTable.Columns.Contains("NSETTLEMENT") ? Int32LS(dr["NSETTLEMENT"]) : 0,
                NSTRIKEPRICE = loDataTable.Columns.Contains("NSTRIKEPRICE") ? DoubleLS(dr["NSTRIKEPRICE"]) : 0,
                OPTIONTYPE = loDataTable.Columns.Contains("COPTIONTYPE") ? (StringLS(dr["COPTIONTYPE"]) ?? " ") : " ",
                EXPIRYDATE = loDataTable.Columns.Contains("EXPIRYDATE") ? DateTimeLS(dr["EXPIRYDATE"]) : loDataTable.Columns.Contains("DEXPIRYDATE") ? DateTimeLS(dr["DEXPIRYDATE"]) : DateTime.Now,
                DBUYDATE = loDataTable.Columns.Contains("DBUYDATE") ? DateTimeLS(dr["DBUYDATE"]) : DateTime.Now,
                DSELLDATE = loDataTable.Columns.Contains("DSELLDATE") ? DateTimeLS(dr["DSELLDATE"]) : DateTime.Now,
                NBUYQUANTITY = loDataTable.Columns.Contains("NBUYQUANTITY") ? DoubleLS(dr["NBUYQUANTITY"]) : 0,
                NBUYNETRATE = loDataTable.Columns.Contains("NBUYNETRATE") ? DoubleLS(dr["NBUYNETRATE"]) : 0,
                NBOUGHTAMT = loDataTable.Columns.Contains("NBOUGHTAMT") ? DoubleLS(dr["NBOUGHTAMT"]) : 0,
                NSELLQUANTITY = loDataTable.Columns.Contains("NSELLQUANTITY") ? DoubleLS(dr["NSELLQUANTITY"]) : 0,
                NSELLNETRATE = loDataTable.Columns.Contains("NSELLNETRATE") ? DoubleLS(dr["NSELLNETRATE"]) : 0,
                NSALESAMT = loDataTable.Columns.Contains("NSALESAMT") ? DoubleLS(dr["NSALESAMT"]) : 0,
                NPROFITLOSS = loDataTable.Columns.Contains("NPROFITLOSS") ? DoubleLS(dr["NPROFITLOSS"]) : 0,
                NSTOCKQUANTITY = loDataTable.Columns.Contains("NSTOCKQUANTITY") ? DoubleLS(dr["NSTOCKQUANTITY"]) : 0,
                NSHORTPRLO = loDataTable.Columns.Contains("NSHORTPRLO") ? DoubleLS(dr["NSHORTPRLO"]) : 0,
                NLONGPRLO = loDataTable.Columns.Contains("NLONGPRLO") ? DoubleLS(dr["NLONGPRLO"]) : 0,
                NSPECPRLO = loDataTable.Columns.Contains("NSPECPRLO") ? DoubleLS(dr["NSPECPRLO"]) : 0,
                COPERATION = loDataTable.Columns.Contains("COPERATION") ? StringLS(dr["COPERATION"]) : string.Empty,
                CINSTRUTYP = loDataTable.Columns.Contains("CINSTRUTYP") ? StringLS(dr["CINSTRUTYP"]) : string.Empty,
                CUNITOFMEASUREMENT = loDataTable.Columns.Contains("CUNITOFMEASUREMENT") ? StringLS(dr["CUNITOFMEASUREMENT"]) : string.Empty,
                CUNITOFTRADING = loDataTable.Columns.Contains("CUNITOFTRADING") ? StringLS(dr["CUNITOFTRADING"]) : string.Empty,
                NBASEUNIT = loDataTable.Columns.Contains("NBASEUNIT") ? DoubleLS(dr["NBASEUNIT"]) : 0,
                NGENERALDENOMINATOR = loDataTable.Columns.Contains("NGENERALDENOMINATOR") ? DoubleLS(dr["NGENERALDENOMINATOR"]) : 0,
                NGENERALNUMERATOR = loDataTable.Columns.Contains("NGENERALNUMERATOR") ? DoubleLS(dr["NGENERALNUMERATOR"]) : 0,
                NPRICEDENOMINATOR = loDataTable.Columns.Contains("NPRICEDENOMINATOR") ? DoubleLS(dr["NPRICEDENOMINATOR"]) : 0,
                NTRADEABLELOT = loDataTable.Columns.Contains("NTRADEABLELOT") ? DoubleLS(dr["NTRADEABLELOT"]) : 0,
                NPRICENUMERATOR = loDataTable.Columns.Contains("NPRICENUMERATOR") ? DoubleLS(dr["NPRICENUMERATOR"]) : 0,
                NCHARGES = loDataTable.Columns.Contains("NCHARGES") ? DoubleLS(dr["NCHARGES"]) : 0,
                NGROSSBOOKEDPROFIT = loDataTable.Columns.Contains("NGROSSBOOKEDPROFIT") ? DoubleLS(dr["NGROSSBOOKEDPROFIT"]) : 0,
                NGROSSBOOKEDLOSS = loDataTable.Columns.Contains("NGROSSBOOKEDLOSS") ? DoubleLS(dr["NGROSSBOOKEDLOSS"]) : 0,
                NGROSSMTM = loDataTable.Columns.Contains("NGROSSMTM") ? DoubleLS(dr["NGROSSMTM"]) : 0,
                NGROSSRETURN = loDataTable.Columns.Contains("NGROSSRETURN") ? DoubleLS(dr["NGROSSRETURN"]) : 0,
                NBROKERAGE = loDataTable.Columns.Contains("NBROKERAGE") ? DoubleLS(dr["NBROKERAGE"]) : 0,
                NSTTCHARGES = loDataTable.Columns.Contains("NSTTCHARGES") ? DoubleLS(dr["NSTTCHARGES"]) : 0,
                NOTHERCHARGES = loDataTable.Columns.Contains("NOTHERCHARGES") ? DoubleLS(dr["NOTHERCHARGES"]) : 0,
                NNETRETURN = loDataTable.Columns.Contains("NNETRETURN") ? DoubleLS(dr["NNETRETURN"]) : 0,
                CTERMCODE = loDataTable.Columns.Contains("CTERMCODE") ? StringLS(dr["CTERMCODE"]) : string.Empty,
                CBRANCHCODE = loDataTable.Columns.Contains("CBRANCHCODE") ? StringLS(dr["CBRANCHCODE"]) : loDataTable.Columns.Contains("CBRCODE") ? StringLS(dr["CBRCODE"]) : string.Empty,
                CDEALERCODE = loDataTable.Columns.Contains("CDEALERCODE") ? StringLS(dr["CDEALERCODE"]) : string.Empty,
                CFAMILYCODE = loDataTable.Columns.Contains("CFAMILYCODE") ? StringLS(dr["CFAMILYCODE"]) : string.Empty,
                CSUBCODE = loDataTable.Columns.Contains("CSUBCODE") ? StringLS(dr["CSUBCODE"]) : string.Empty,
                CTEAMLEADERCODE = loDataTable.Columns.Contains("CTEAMLEADERCODE") ? StringLS(dr["CTEAMLEADERCODE"]) : string.Empty,
                CINTRODUCERCODE = loDataTable.Columns.Contains("CINTRODUCERCODE") ? StringLS(dr["CINTRODUCERCODE"]) : string.Empty,
                NNOOFDAYS = loDataTable.Columns.Contains("NNOOFDAYS") ? DoubleLS(dr["NNOOFDAYS"]) : 0,
                NBUYCHARGES = loDataTable.Columns.Contains("NBUYCHARGES") ? DoubleLS(dr["NBUYCHARGES"]) : 0,
                NSELLCHARGES = loDataTable.Columns.Contains("NSALECHARGES") ? DoubleLS(dr["NSALECHARGES"]) : 0,
                NOSBUYQUANTITY = loDataTable.Columns.Contains("NOSBUYQUANTITY") ? DoubleLS(dr["NOSBUYQUANTITY"]) : 0,
                NOSBOUGHTAMT = loDataTable.Columns.Contains("NOSBOUGHTAMT") ? DoubleLS(dr["NOSBOUGHTAMT"]) : 0,
                NOSSELLQUANTITY = loDataTable.Columns.Contains("NOSSELLQUANTITY") ? DoubleLS(dr["NOSSELLQUANTITY"]) : 0,
                NOSSALESAMT = loDataTable.Columns.Contains("NOSSALESAMT") ? DoubleLS(dr["NOSSALESAMT"]) : 0,
                BrokPlusPL = getValue(dr, loDataTable, "NPROFITLOSS", "NBROKERAGE"),
                NBOUGHTQTY = loDataTable.Columns.Contains("NBOUGHTQTY") ? DoubleLS(dr["NBOUGHTQTY"]) : 0,
                NBOUGHTAMOUNT = loDataTable.Columns.Contains("NBOUGHTAMOUNT") ? DoubleLS(dr["NBOUGHTAMOUNT"]) : 0,
                NSOLDQTY = loDataTable.Columns.Contains("NSOLDQTY") ? DoubleLS(dr["NSOLDQTY"]) : 0,
                NSOLDAMOUNT = loDataTable.Columns.Contains("NSOLDAMOUNT") ? DoubleLS(dr["NSOLDAMOUNT"]) : 0,
                NSHORTPRLOTOTAL = loDataTable.Columns.Contains("NSHORTPRLOTOTAL") ? DoubleLS(dr["NSHORTPRLOTOTAL"]) : 0,
                NLONGPRLOTOTAL = loDataTable.Columns.Contains("NLONGPRLOTOTAL") ? DoubleLS(dr["NLONGPRLOTOTAL"]) : 0,
                NSPECPRLOTOTAL = loDataTable.Columns.Contains("NSPECPRLOTOTAL") ? DoubleLS(dr["NSPECPRLOTOTAL"]) : 0,
                NOSPURCHQTY = loDataTable.Columns.Contains("NOSPURCHQTY") ? DoubleLS(dr["NOSPURCHQTY"]) : 0,
                NOSPURCHVALUE = loDataTable.Columns.Contains("NOSPURCHVALUE") ? DoubleLS(dr["NOSPURCHVALUE"]) : 0,
                NOSSALESQTY = loDataTable.Columns.Contains("NOSSALESQTY") ? DoubleLS(dr["NOSSALESQTY"]) : 0,
                NOSSALESVALUE = loDataTable.Columns.Contains("NOSSALESVALUE") ? DoubleLS(dr["NOSSALESVALUE"]) : 0,
                nCutoffrate = loDataTable.Columns.Contains("nCutoffrate") ? DoubleLS(dr["nCutoffrate"]) : 0,
                nCutofflongprlo = loDataTable.Columns.Contains("nCutofflongprlo") ? DoubleLS(dr["nCutofflongprlo"]) : 0,
                NCUTOFFLONGPRLOTOTAL = loDataTable.Columns.Contains("NCUTOFFLONGPRLOTOTAL") ? DoubleLS(dr["NCUTOFFLONGPRLOTOTAL"]) : 0,
                NERRORFLAG = loDataTable.Columns.Contains("NERRORFLAG") ? DoubleLS(dr["NERRORFLAG"]) : 0,

            }).ToList() : new List<CashSegmentCostPriceSC>());

            // The date defaults call DateTime.Now as each row is mapped, not once per call. In a
            // table lacking DBUYDATE, DSELLDATE, DLASTUPDATEDATE or both expiry columns, entries
            // in this list can therefore carry slightly different times, so those fields should
            // not be compared across rows as one shared stamp. The list is returned as object, so
            // the caller has to cast it back to List<CashSegmentCostPriceSC>.
            return cashSegmentCostPriceSCs;
        }
        #endregion
    }
}
