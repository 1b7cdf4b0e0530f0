/*
 * Turns one row of a holdings or trade DataTable into a new CashSegmentCumulativeSC record. Before
 * reading each field, MapRow checks whether loDataTable has the matching column, and it converts
 * every value it reads through the owning report's StringLS, Int32LS, DoubleLS and DateTimeLS
 * helpers. Both public fields must be set before the first call. Callers can then reuse one mapper
 * for every row of the same table. A field whose column is absent gets a fixed default, so tables
 * with different column sets all map to the same record shape.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Data;
using SolvoRa.Report;
using TelteZa;
using SolvoRa;

namespace ZendaDor.Reports
{
    public partial class CashSegmentDetail : ReportBase
    {
        private sealed partial class RowMapper
        {
            // The table whose columns decide which fields are read, and the report whose
            // conversion helpers read them.
            public DataTable loDataTable;
            /// <summary>
            /// Must be non-null before MapRow runs, because every branch whose column exists
            /// converts through it and BrokPlusPL always calls its getValue, whatever columns are
            /// present. Rows passed to MapRow should come from loDataTable or from a table with the
            /// same columns. The row is indexed by every name that loDataTable contains, and
            /// DataRow throws ArgumentException when asked for a column its own table lacks.
            /// </summary>
            public CashSegmentDetail loReport;

            /// <summary>
            /// Maps one DataRow into a new cumulative position record. The columns that exist are
            /// decided by loDataTable, not by the row, so one mapper serves holdings and trade
            /// tables with different column sets.
            /// </summary>
            public CashSegmentCumulativeSC MapRow(DataRow dr)
            {
                // Four fields try a first column and then a second before falling back.
                // CCLIENTNAME prefers FIBSACCT over CCLIENTNAME, CBRANCHCODE prefers CBRANCHCODE
                // over BRCODE, NNETAVERAGE prefers NNETAVERAGE over NNAVERAGE, and NMARKETVALUE
                // prefers NMARKETVALUE over NMARKVALUE. For example, a table holding both FIBSACCT
                // and CCLIENTNAME fills CCLIENTNAME from FIBSACCT, and its CCLIENTNAME column is
                // never read. NNAVERAGE is also stored on its own, so one column can feed two
                // fields. Missing string columns become a single space and missing numbers become
                // 0. Missing dates become DateTime.Now, read separately for each date field on
                // each call, so such defaults can differ between records. Most string fields add
                // ?? " " to replace a null conversion result with a space. CEXCHCODE, CBOOKTYPE,
                // SUBFAMILY and the mixed-case columns from cBsescripcode through cSettlement
                // store the StringLS result as it is.
                CashSegmentCumulativeSC objRecord = new CashSegmentCumulativeSC
                {
                    CCLIENTCODE = loDataTable.Columns.Contains("CCLIENTCODE") ? loReport.StringLS(dr["CCLIENTCODE"], true) ?? " " : " ",
                    CCLIENTNAME = loDataTable.Columns.Contains("FIBSACCT") ? loReport.StringLS(dr["FIBSACCT"], true) ?? " " : loDataTable.Columns.Contains("CCLIENTNAME") ? loReport.StringLS(dr["CCLIENTNAME"], true) ?? " " : " ",
                    CSCRIPCODE = loDataTable.Columns.Contains("CSCRIPCODE") ? loReport.StringLS(dr["CSCRIPCODE"], true) ?? " " : " ",
                    CEXCHCODE = loDataTable.Columns.Contains("CEXCHCODE") ? loReport.StringLS(dr["CEXCHCODE"], true) : " ",
                    CBOOKTYPE = loDataTable.Columns.Contains("CBOOKTYPE") ? loReport.StringLS(dr["CBOOKTYPE"], true) : " ",
                    CBOOKTYPECODE = loDataTable.Columns.Contains("CBOOKTYPECODE") ? loReport.StringLS(dr["CBOOKTYPECODE"], true) ?? " " : " ",
                    CSCRIPNAME = loDataTable.Columns.Contains("CSCRIPNAME") ? loReport.StringLS(dr["CSCRIPNAME"], true) ?? " " : " ",
                    CBRANCHCODE = loDataTable.Columns.Contains("CBRANCHCODE") ? loReport.StringLS(dr["CBRANCHCODE"], true) ?? " " : loDataTable.Columns.Contains("BRCODE") ? loReport.StringLS(dr["BRCODE"], true) ?? " " : " ",
                    CDEALERCODE = loDataTable.Columns.Contains("CDEALERCODE") ? loReport.StringLS(dr["CDEALERCODE"], true) ?? " " : " ",
                    CFAMILYCODE = loDataTable.Columns.Contains("CFAMILYCODE") ? loReport.StringLS(dr["CFAMILYCODE"], true) ?? " " : " ",
                    CSUBCODE = loDataTable.Columns.Contains("CSUBCODE") ? loReport.StringLS(dr["CSUBCODE"], true) ?? " " : " ",
                    NSETTLEMENT = loDataTable.Columns.Contains("NSETTLEMENT") ? loReport.Int32LS(dr["NSETTLEMENT"]) : 0,
                    DTRANSACTIONDATE = loDataTable.Columns.Contains("DTRANSACTIONDATE") ? loReport.DateTimeLS(dr["DTRANSACTIONDATE"]) : DateTime.Now,
                    EXPIRYDATE = loDataTable.Columns.Contains("DEXPIRYDATE") ? loReport.DateTimeLS(dr["DEXPIRYDATE"]) : DateTime.Now,
                    CTEAMLEADERCODE = loDataTable.Columns.Contains("CTEAMLEADERCODE") ? loReport.StringLS(dr["CTEAMLEADERCODE"], true) ?? " " : " ",
                    CINTRODUCERCODE = loDataTable.Columns.Contains("CINTRODUCERCODE") ? loReport.StringLS(dr["CINTRODUCERCODE"], true) ?? " " : " ",
                    NPURCHQTY = loDataTable.Columns.Contains("NPURCHQTY") ? loReport.DoubleLS(dr["NPURCHQTY"]) : 0,
                    NPURCHVALUE = loDataTable.Columns.Contains("NPURCHVALUE") ? loReport.DoubleLS(dr["NPURCHVALUE"]) : 0,
                    NSALESQTY = loDataTable.Columns.Contains("NSALESQTY") ? loReport.DoubleLS(dr["NSALESQTY"]) : 0,
                    NSALESVALUE = loDataTable.Columns.Contains("NSALESVALUE") ? loReport.DoubleLS(dr["NSALESVALUE"]) : 0,
                    NNETQTY = loDataTable.Columns.Contains("NNETQTY") ? loReport.DoubleLS(dr["NNETQTY"]) : 0,
                    NNETVALUE = loDataTable.Columns.Contains("NNETVALUE") ? loReport.DoubleLS(dr["NNETVALUE"]) : 0,
                    NPAVERAGE = loDataTable.Columns.Contains("NPAVERAGE") ? loReport.DoubleLS(dr["NPAVERAGE"]) : 0,
                    NSAVERAGE = loDataTable.Columns.Contains("NSAVERAGE") ? loReport.DoubleLS(dr["NSAVERAGE"]) : 0,
                    NPURCHAVG = loDataTable.Columns.Contains("NPURCHAVG") ? loReport.DoubleLS(dr["NPURCHAVG"]) : 0,
                    NSALESAVG = loDataTable.Columns.Contains("NSALESAVG") ? loReport.DoubleLS(dr["NSALESAVG"]) : 0,
                    NNETAVERAGE = loDataTable.Columns.Contains("NNETAVERAGE") ? loReport.DoubleLS(dr["NNETAVERAGE"]) : loDataTable.Columns.Contains("NNAVERAGE") ? loReport.DoubleLS(dr["NNAVERAGE"]) : 0,
                    NMARKET = loDataTable.Columns.Contains("NMARKET") ? loReport.DoubleLS(dr["NMARKET"]) : 0,
                    NPRVCLOSEPRICE = loDataTable.Columns.Contains("NPRVCLOSEPRICE") ? loReport.DoubleLS(dr["NPRVCLOSEPRICE"]) : 0,
                    NHIGHPRICE = loDataTable.Columns.Contains("NHIGHPRICE") ? loReport.DoubleLS(dr["NHIGHPRICE"]) : 0,
                    NLOWPRICE = loDataTable.Columns.Contains("NLOWPRICE") ? loReport.DoubleLS(dr["NLOWPRICE"]) : 0,
                    NOPENPRICE = loDataTable.Columns.Contains("NOPENPRICE") ? loReport.DoubleLS(dr["NOPENPRICE"]) : 0,
                    NLOWERCIRCUITLIMIT = loDataTable.Columns.Contains("NLOWERCIRCUITLIMIT") ? loReport.DoubleLS(dr["NLOWERCIRCUITLIMIT"]) : 0,
                    NUPPERCIRCUITLIMIT = loDataTable.Columns.Contains("NUPPERCIRCUITLIMIT") ? loReport.DoubleLS(dr["NUPPERCIRCUITLIMIT"]) : 0,
                    NNOOFTRADES = loDataTable.Columns.Contains("NNOOFTRADES") ? loReport.DoubleLS(dr["NNOOFTRADES"]) : 0,
                    NVOLTRADEDTODAY = loDataTable.Columns.Contains("NVOLTRADEDTODAY") ? loReport.DoubleLS(dr["NVOLTRADEDTODAY"]) : 0,
                    NVOLQUANTITY = loDataTable.Columns.Contains("NVOLQUANTITY") ? loReport.DoubleLS(dr["NVOLQUANTITY"]) : 0,
                    NSTRIKEPRICE = loDataTable.Columns.Contains("NSTRIKEPRICE") ? loReport.DoubleLS(dr["NSTRIKEPRICE"]) : 0,
                    OPTIONTYPE = loDataTable.Columns.Contains("COPTIONTYPE") ? loReport.StringLS(dr["COPTIONTYPE"], true) ?? " " : " ",
                    NMULTIPLIER = loDataTable.Columns.Contains("NMULTIPLIER") ? loReport.Int32LS(dr["NMULTIPLIER"]) : 0,
                    DLASTUPDATEDATE = loDataTable.Columns.Contains("DLASTUPDATEDATE") ? loReport.DateTimeLS(dr["DLASTUPDATEDATE"]) : DateTime.Now,
                    N52WEEKLOW = loDataTable.Columns.Contains("N52WEEKLOW") ? loReport.DoubleLS(dr["N52WEEKLOW"]) : 0,
                    N52WEEKHIGH = loDataTable.Columns.Contains("N52WEEKHIGH") ? loReport.DoubleLS(dr["N52WEEKHIGH"]) : 0,
                    NMARKETVALUE = loDataTable.Columns.Contains("NMARKETVALUE") ? loReport.DoubleLS(dr["NMARKETVALUE"]) : loDataTable.Columns.Contains("NMARKVALUE") ? loReport.DoubleLS(dr["NMARKVALUE"]) : 0,
                    NPROLOSS = loDataTable.Columns.Contains("NPROLOSS") ? loReport.DoubleLS(dr["NPROLOSS"]) : 0,
                    CTERMCODE = loDataTable.Columns.Contains("CTERMCODE") ? loReport.StringLS(dr["CTERMCODE"], true) ?? " " : " ",
                    NDRQUANTITY = loDataTable.Columns.Contains("NDRQUANTITY") ? loReport.DoubleLS(dr["NDRQUANTITY"]) : 0,
                    NDEBITVALUE = loDataTable.Columns.Contains("NDEBITVALUE") ? loReport.DoubleLS(dr["NDEBITVALUE"]) : 0,
                    NCRQUANTITY = loDataTable.Columns.Contains("NCRQUANTITY") ? loReport.DoubleLS(dr["NCRQUANTITY"]) : 0,
                    NCREDITVALUE = loDataTable.Columns.Contains("NCREDITVALUE") ? loReport.DoubleLS(dr["NCREDITVALUE"]) : 0,
                    NNETQUANTITY = loDataTable.Columns.Contains("NNETQUANTITY") ? loReport.DoubleLS(dr["NNETQUANTITY"]) : 0,
                    NDELVALUE = loDataTable.Columns.Contains("NDELVALUE") ? loReport.DoubleLS(dr["NDELVALUE"]) : 0,
                    NAVERAGE = loDataTable.Columns.Contains("NAVERAGE") ? loReport.DoubleLS(dr["NAVERAGE"]) : 0,
                    NSPECDRQTY = loDataTable.Columns.Contains("NSPECDRQTY") ? loReport.DoubleLS(dr["NSPECDRQTY"]) : 0,
                    NSPECDRVALUE = loDataTable.Columns.Contains("NSPECDRVALUE") ? loReport.DoubleLS(dr["NSPECDRVALUE"]) : 0,
                    NSPECCRQTY = loDataTable.Columns.Contains("NSPECCRQTY") ? loReport.DoubleLS(dr["NSPECCRQTY"]) : 0,
                    NSPECCRVALUE = loDataTable.Columns.Contains("NSPECCRVALUE") ? loReport.DoubleLS(dr["NSPECCRVALUE"]) : 0,
                    Cterminal = loDataTable.Columns.Contains("CTERMINALNUMBER") ? loReport.StringLS(dr["CTERMINALNUMBER"], true) ?? " " : " ",
                    NNAVERAGE = loDataTable.Columns.Contains("NNAVERAGE") ? loReport.DoubleLS(dr["NNAVERAGE"]) : 0,
                    NBROKERAGE = loDataTable.Columns.Contains("NBROKERAGE") ? loReport.DoubleLS(dr["NBROKERAGE"]) : 0,
                    NPURLOT = loDataTable.Columns.Contains("NPURLOT") ? loReport.DoubleLS(dr["NPURLOT"]) : 0,
                    NSALELOT = loDataTable.Columns.Contains("NSALELOT") ? loReport.DoubleLS(dr["NSALELOT"]) : 0,
                    NNETLOT = loDataTable.Columns.Contains("NNETLOT") ? loReport.DoubleLS(dr["NNETLOT"]) : 0,
                    BrokPlusPL = loReport.getValue(dr, loDataTable, "NPROLOSS", "NBROKERAGE"),
                    CBSESCRIPCODE = loDataTable.Columns.Contains("cBsescripcode") ? loReport.StringLS(dr["cBsescripcode"], true) : " ",
                    CBSFLAG = loDataTable.Columns.Contains("cBsFlag") ? loReport.StringLS(dr["cBsFlag"], true) : " ",
                    CISINCODE = loDataTable.Columns.Contains("cIsincode") ? loReport.StringLS(dr["cIsincode"], true) : " ",
                    CNSESERIES = loDataTable.Columns.Contains("cNseseries") ? loReport.StringLS(dr["cNseseries"], true) : " ",
                    CNSESYMBOL = loDataTable.Columns.Contains("cNseSymbol") ? loReport.StringLS(dr["cNseSymbol"], true) : " ",
                    CRELATIONSHIPCODE = loDataTable.Columns.Contains("cRelationshipcode") ? loReport.StringLS(dr["cRelationshipcode"], true) : " ",
                    CSETTLEMENT = loDataTable.Columns.Contains("cSettlement") ? loReport.StringLS(dr["cSettlement"], true) : " ",
                    NBROKPLUSPROLOSS = loDataTable.Columns.Contains("nBrokplusProloss") ? loReport.DoubleLS(dr["nBrokplusProloss"]) : 0,
                    NPMKTAVERAGE = loDataTable.Columns.Contains("nPmktaverage") ? loReport.DoubleLS(dr["nPmktaverage"]) : 0,
                    NSMKTAVERAGE = loDataTable.Columns.Contains("nSmktaverage") ? loReport.DoubleLS(dr["nSmktaverage"]) : 0,
                    NTODAYPROLOSS = loDataTable.Columns.Contains("nTodayProloss") ? loReport.DoubleLS(dr["nTodayProloss"]) : 0,
                    NTOTALGST = loDataTable.Columns.Contains("nTotalgst") ? loReport.DoubleLS(dr["nTotalgst"]) : 0,
                    NTOTALOTHERCHARGES = loDataTable.Columns.Contains("nTotalothercharges") ? loReport.DoubleLS(dr["nTotalothercharges"]) : 0,
                    NTOTALSTAMP = loDataTable.Columns.Contains("nTotalstamp") ? loReport.DoubleLS(dr["nTotalstamp"]) : 0,
                    NTOTALSTTDEL = loDataTable.Columns.Contains("nTotalsttdel") ? loReport.DoubleLS(dr["nTotalsttdel"]) : 0,
                    NTOTALSTTJOB = loDataTable.Columns.Contains("nTotalsttjob") ? loReport.DoubleLS(dr["nTotalsttjob"]) : 0,
                    NCROSSCURRPROLOSS = loDataTable.Columns.Contains("NCROSSCURRPROLOSS") ? loReport.DoubleLS(dr["NCROSSCURRPROLOSS"]) : 0,
                    SUBFAMILY = loDataTable.Columns.Contains("Subfamily") ? loReport.StringLS(dr["Subfamily"], true) : " ",
                };
                // Every call returns a new, fully populated instance and never returns null;
                // fields for absent columns hold their blank, zero or date defaults.
                return objRecord;
            }
        }
    }
}
