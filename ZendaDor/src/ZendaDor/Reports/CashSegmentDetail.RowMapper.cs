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
            public CashSegmentDetail bha;

            /// <summary>
            /// Maps one DataRow into a new cumulative position record. The columns that exist are
            /// decided by loDataTable, not by the row, so one mapper serves holdings and trade
            /// tables with different column sets.
            /// </summary>
            public CashSegmentCumulativeSC MapRow(DataRow dr)
            {
                CashSegmentCumulativeSC objRecord = new CashSegmentCumulativeSC
                {
                    CCLIENTCODE = loDataTable.Columns.Contains("CCLIENTCODE") ? bha.StringLS(dr["CCLIENTCODE"], true) ?? " " : " ",
                    CCLIENTNAME = loDataTable.Columns.Contains("FIBSACCT") ? bha.StringLS(dr["FIBSACCT"], true) ?? " " : loDataTable.Columns.Contains("CCLIENTNAME") ? bha.StringLS(dr["CCLIENTNAME"], true) ?? " " : " ",
                    CSCRIPCODE = loDataTable.Columns.Contains("CSCRIPCODE") ? bha.StringLS(dr["CSCRIPCODE"], true) ?? " " : " ",
                    CEXCHCODE = loDataTable.Columns.Contains("CEXCHCODE") ? bha.StringLS(dr["CEXCHCODE"], true) : " ",
                    CBOOKTYPE = loDataTable.Columns.Contains("CBOOKTYPE") ? bha.StringLS(dr["CBOOKTYPE"], true) : " ",
                    CBOOKTYPECODE = loDataTable.Columns.Contains("CBOOKTYPECODE") ? bha.StringLS(dr["CBOOKTYPECODE"], true) ?? " " : " ",
                    CSCRIPNAME = loDataTable.Columns.Contains("CSCRIPNAME") ? bha.StringLS(dr["CSCRIPNAME"], true) ?? " " : " ",
                    CBRANCHCODE = loDataTable.Columns.Contains("CBRANCHCODE") ? bha.StringLS(dr["CBRANCHCODE"], true) ?? " " : loDataTable.Columns.Contains("BRCODE") ? bha.StringLS(dr["BRCODE"], true) ?? " " : " ",
                    CDEALERCODE = loDataTable.Columns.Contains("CDEALERCODE") ? bha.StringLS(dr["CDEALERCODE"], true) ?? " " : " ",
                    CFAMILYCODE = loDataTable.Columns.Contains("CFAMILYCODE") ? bha.StringLS(dr["CFAMILYCODE"], true) ?? " " : " ",
                    CSUBCODE = loDataTable.Columns.Contains("CSUBCODE") ? bha.StringLS(dr["CSUBCODE"], true) ?? " " : " ",
                    NSETTLEMENT = loDataTable.Columns.Contains("NSETTLEMENT") ? bha.Int32LS(dr["NSETTLEMENT"]) : 0,
                    DTRANSACTIONDATE = loDataTable.Columns.Contains("DTRANSACTIONDATE") ? bha.DateTimeLS(dr["DTRANSACTIONDATE"]) : DateTime.Now,
                    EXPIRYDATE = loDataTable.Columns.Contains("DEXPIRYDATE") ? bha.DateTimeLS(dr["DEXPIRYDATE"]) : DateTime.Now,
                    CTEAMLEADERCODE = loDataTable.Columns.Contains("CTEAMLEADERCODE") ? bha.StringLS(dr["CTEAMLEADERCODE"], true) ?? " " : " ",
                    CINTRODUCERCODE = loDataTable.Columns.Contains("CINTRODUCERCODE") ? bha.StringLS(dr["CINTRODUCERCODE"], true) ?? " " : " ",
                    NPURCHQTY = loDataTable.Columns.Contains("NPURCHQTY") ? bha.DoubleLS(dr["NPURCHQTY"]) : 0,
                    NPURCHVALUE = loDataTable.Columns.Contains("NPURCHVALUE") ? bha.DoubleLS(dr["NPURCHVALUE"]) : 0,
                    NSALESQTY = loDataTable.Columns.Contains("NSALESQTY") ? bha.DoubleLS(dr["NSALESQTY"]) : 0,
                    NSALESVALUE = loDataTable.Columns.Contains("NSALESVALUE") ? bha.DoubleLS(dr["NSALESVALUE"]) : 0,
                    NNETQTY = loDataTable.Columns.Contains("NNETQTY") ? bha.DoubleLS(dr["NNETQTY"]) : 0,
                    NNETVALUE = loDataTable.Columns.Contains("NNETVALUE") ? bha.DoubleLS(dr["NNETVALUE"]) : 0,
                    NPAVERAGE = loDataTable.Columns.Contains("NPAVERAGE") ? bha.DoubleLS(dr["NPAVERAGE"]) : 0,
                    NSAVERAGE = loDataTable.Columns.Contains("NSAVERAGE") ? bha.DoubleLS(dr["NSAVERAGE"]) : 0,
                    NPURCHAVG = loDataTable.Columns.Contains("NPURCHAVG") ? bha.DoubleLS(dr["NPURCHAVG"]) : 0,
                    NSALESAVG = loDataTable.Columns.Contains("NSALESAVG") ? bha.DoubleLS(dr["NSALESAVG"]) : 0,
                    NNETAVERAGE = loDataTable.Columns.Contains("NNETAVERAGE") ? bha.DoubleLS(dr["NNETAVERAGE"]) : loDataTable.Columns.Contains("NNAVERAGE") ? bha.DoubleLS(dr["NNAVERAGE"]) : 0,
                    NMARKET = loDataTable.Columns.Contains("NMARKET") ? bha.DoubleLS(dr["NMARKET"]) : 0,
                    NPRVCLOSEPRICE = loDataTable.Columns.Contains("NPRVCLOSEPRICE") ? bha.DoubleLS(dr["NPRVCLOSEPRICE"]) : 0,
                    NHIGHPRICE = loDataTable.Columns.Contains("NHIGHPRICE") ? bha.DoubleLS(dr["NHIGHPRICE"]) : 0,
                    NLOWPRICE = loDataTable.Columns.Contains("NLOWPRICE") ? bha.DoubleLS(dr["NLOWPRICE"]) : 0,
                    NOPENPRICE = loDataTable.Columns.Contains("NOPENPRICE") ? bha.DoubleLS(dr["NOPENPRICE"]) : 0,
                    NLOWERCIRCUITLIMIT = loDataTable.Columns.Contains("NLOWERCIRCUITLIMIT") ? bha.DoubleLS(dr["NLOWERCIRCUITLIMIT"]) : 0,
                    NUPPERCIRCUITLIMIT = loDataTable.Columns.Contains("NUPPERCIRCUITLIMIT") ? bha.DoubleLS(dr["NUPPERCIRCUITLIMIT"]) : 0,
                    NNOOFTRADES = loDataTable.Columns.Contains("NNOOFTRADES") ? bha.DoubleLS(dr["NNOOFTRADES"]) : 0,
                    NVOLTRADEDTODAY = loDataTable.Columns.Contains("NVOLTRADEDTODAY") ? bha.DoubleLS(dr["NVOLTRADEDTODAY"]) : 0,
                    NVOLQUANTITY = loDataTable.Columns.Contains("NVOLQUANTITY") ? bha.DoubleLS(dr["NVOLQUANTITY"]) : 0,
                    NSTRIKEPRICE = loDataTable.Columns.Contains("NSTRIKEPRICE") ? bha.DoubleLS(dr["NSTRIKEPRICE"]) : 0,
                    OPTIONTYPE = loDataTable.Columns.Contains("COPTIONTYPE") ? bha.StringLS(dr["COPTIONTYPE"], true) ?? " " : " ",
                    NMULTIPLIER = loDataTable.Columns.Contains("NMULTIPLIER") ? bha.Int32LS(dr["NMULTIPLIER"]) : 0,
                    DLASTUPDATEDATE = loDataTable.Columns.Contains("DLASTUPDATEDATE") ? bha.DateTimeLS(dr["DLASTUPDATEDATE"]) : DateTime.Now,
                    N52WEEKLOW = loDataTable.Columns.Contains("N52WEEKLOW") ? bha.DoubleLS(dr["N52WEEKLOW"]) : 0,
                    N52WEEKHIGH = loDataTable.Columns.Contains("N52WEEKHIGH") ? bha.DoubleLS(dr["N52WEEKHIGH"]) : 0,
                    NMARKETVALUE = loDataTable.Columns.Contains("NMARKETVALUE") ? bha.DoubleLS(dr["NMARKETVALUE"]) : loDataTable.Columns.Contains("NMARKVALUE") ? bha.DoubleLS(dr["NMARKVALUE"]) : 0,
                    NPROLOSS = loDataTable.Columns.Contains("NPROLOSS") ? bha.DoubleLS(dr["NPROLOSS"]) : 0,
                    CTERMCODE = loDataTable.Columns.Contains("CTERMCODE") ? bha.StringLS(dr["CTERMCODE"], true) ?? " " : " ",
                    NDRQUANTITY = loDataTable.Columns.Contains("NDRQUANTITY") ? bha.DoubleLS(dr["NDRQUANTITY"]) : 0,
                    NDEBITVALUE = loDataTable.Columns.Contains("NDEBITVALUE") ? bha.DoubleLS(dr["NDEBITVALUE"]) : 0,
                    NCRQUANTITY = loDataTable.Columns.Contains("NCRQUANTITY") ? bha.DoubleLS(dr["NCRQUANTITY"]) : 0,
                    NCREDITVALUE = loDataTable.Columns.Contains("NCREDITVALUE") ? bha.DoubleLS(dr["NCREDITVALUE"]) : 0,
                    NNETQUANTITY = loDataTable.Columns.Contains("NNETQUANTITY") ? bha.DoubleLS(dr["NNETQUANTITY"]) : 0,
                    NDELVALUE = loDataTable.Columns.Contains("NDELVALUE") ? bha.DoubleLS(dr["NDELVALUE"]) : 0,
                    NAVERAGE = loDataTable.Columns.Contains("NAVERAGE") ? bha.DoubleLS(dr["NAVERAGE"]) : 0,
                    NSPECDRQTY = loDataTable.Columns.Contains("NSPECDRQTY") ? bha.DoubleLS(dr["NSPECDRQTY"]) : 0,
                    NSPECDRVALUE = loDataTable.Columns.Contains("NSPECDRVALUE") ? bha.DoubleLS(dr["NSPECDRVALUE"]) : 0,
                    NSPECCRQTY = loDataTable.Columns.Contains("NSPECCRQTY") ? bha.DoubleLS(dr["NSPECCRQTY"]) : 0,
                    NSPECCRVALUE = loDataTable.Columns.Contains("NSPECCRVALUE") ? bha.DoubleLS(dr["NSPECCRVALUE"]) : 0,
                    Cterminal = loDataTable.Columns.Contains("CTERMINALNUMBER") ? bha.StringLS(dr["CTERMINALNUMBER"], true) ?? " " : " ",
                    NNAVERAGE = loDataTable.Columns.Contains("NNAVERAGE") ? bha.DoubleLS(dr["NNAVERAGE"]) : 0,
                    NBROKERAGE = loDataTable.Columns.Contains("NBROKERAGE") ? bha.DoubleLS(dr["NBROKERAGE"]) : 0,
                    NPURLOT = loDataTable.Columns.Contains("NPURLOT") ? bha.DoubleLS(dr["NPURLOT"]) : 0,
                    NSALELOT = loDataTable.Columns.Contains("NSALELOT") ? bha.DoubleLS(dr["NSALELOT"]) : 0,
                    NNETLOT = loDataTable.Columns.Contains("NNETLOT") ? bha.DoubleLS(dr["NNETLOT"]) : 0,
                    BrokPlusPL = bha.getValue(dr, loDataTable, "NPROLOSS", "NBROKERAGE"),
                    CBSESCRIPCODE = loDataTable.Columns.Contains("cBsescripcode") ? bha.StringLS(dr["cBsescripcode"], true) : " ",
                    CBSFLAG = loDataTable.Columns.Contains("cBsFlag") ? bha.StringLS(dr["cBsFlag"], true) : " ",
                    CISINCODE = loDataTable.Columns.Contains("cIsincode") ? bha.StringLS(dr["cIsincode"], true) : " ",
                    CNSESERIES = loDataTable.Columns.Contains("cNseseries") ? bha.StringLS(dr["cNseseries"], true) : " ",
                    CNSESYMBOL = loDataTable.Columns.Contains("cNseSymbol") ? bha.StringLS(dr["cNseSymbol"], true) : " ",
                    CRELATIONSHIPCODE = loDataTable.Columns.Contains("cRelationshipcode") ? bha.StringLS(dr["cRelationshipcode"], true) : " ",
                    CSETTLEMENT = loDataTable.Columns.Contains("cSettlement") ? bha.StringLS(dr["cSettlement"], true) : " ",
                    NBROKPLUSPROLOSS = loDataTable.Columns.Contains("nBrokplusProloss") ? bha.DoubleLS(dr["nBrokplusProloss"]) : 0,
                    NPMKTAVERAGE = loDataTable.Columns.Contains("nPmktaverage") ? bha.DoubleLS(dr["nPmktaverage"]) : 0,
                    NSMKTAVERAGE = loDataTable.Columns.Contains("nSmktaverage") ? bha.DoubleLS(dr["nSmktaverage"]) : 0,
                    NTODAYPROLOSS = loDataTable.Columns.Contains("nTodayProloss") ? bha.DoubleLS(dr["nTodayProloss"]) : 0,
                    NTOTALGST = loDataTable.Columns.Contains("nTotalgst") ? bha.DoubleLS(dr["nTotalgst"]) : 0,
                    NTOTALOTHERCHARGES = loDataTable.Columns.Contains("nTotalothercharges") ? bha.DoubleLS(dr["nTotalothercharges"]) : 0,
                    NTOTALSTAMP = loDataTable.Columns.Contains("nTotalstamp") ? bha.DoubleLS(dr["nTotalstamp"]) : 0,
                    NTOTALSTTDEL = loDataTable.Columns.Contains("nTotalsttdel") ? bha.DoubleLS(dr["nTotalsttdel"]) : 0,
                    NTOTALSTTJOB = loDataTable.Columns.Contains("nTotalsttjob") ? bha.DoubleLS(dr["nTotalsttjob"]) : 0,
                    NCROSSCURRPROLOSS = loDataTable.Columns.Contains("NCROSSCURRPROLOSS") ? bha.DoubleLS(dr["NCROSSCURRPROLOSS"]) : 0,
                    SUBFAMILY = loDataTable.Columns.Contains("Subfamily") ? bha.StringLS(dr["Subfamily"], true) : " ",
                };
                // Every call returns a new, fully populated instance and never returns null;
                // fields for absent columns hold their blank, zero or date defaults.
                return objRecord;
            }
        }
    }
}
