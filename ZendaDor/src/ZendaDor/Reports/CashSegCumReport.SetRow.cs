/*
 * Turns the rows of a cumulative cash-segment DataTable into typed CashSegmentCumulativeSC records
 * that the CashSegCumReport partial class can bind. Each property is filled by its own pattern:
 * test whether the column is present, read the row value through one of the instance converters
 * StringLS, Int32LS, DoubleLS or DateTimeLS, and otherwise supply a fixed default. Tables from
 * different queries can therefore carry different column sets and still produce the same record
 * shape. A few properties accept a second column name, so two spellings of a result set map onto
 * one field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;

namespace ZendaDor.Reports
{
    public partial class CashSegCumReport : SolvoRa.Report.ReportBase
    {
        /// <summary>
        /// Converts each row of the cumulative cash-segment table into a CashSegmentCumulativeSC
        /// record and returns the records as a list. Rows stay in their input order, so an
        /// empty input gives an empty result and each input row gives exactly one output row. Every
        /// field checks the column first, so a table with only some columns still maps without
        /// throwing on a missing name.
        /// </summary>
        public List<CashSegmentCumulativeSC> setRow(DataTable loDataTable)
        {
            // ToList runs the projection at once, so every default is fixed during this call. The
            // defaults are a single space for text, 0 for numbers and DateTime.Now for dates, read
            // row by row, so two rows may get slightly different times. Some fields have an
            // alternate column. CCLIENTNAME takes FIBSACCT before CCLIENTNAME. CBRANCHCODE takes
            // CBRANCHCODE before BRCODE. NNETAVERAGE falls back to NNAVERAGE, and NMARKETVALUE to
            // NMARKVALUE. For example, a table that has only NNAVERAGE = 12.5 sets both
            // NNETAVERAGE and NNAVERAGE to 12.5. Only fields written with ?? replace a null
            // converter result with a space.
            return loDataTable.Rows.Cast<DataRow>().Select(dr => new CashSegmentCumulativeSC
            {
                CCLIENTCODE = !loDataTable.Columns.Contains("CCLIENTCODE")
                    ? " "
                    : this.StringLS(dr["CCLIENTCODE"], true) ?? " ",
                CCLIENTNAME = !loDataTable.Columns.Contains("FIBSACCT")
                    ? !loDataTable.Columns.Contains("CCLIENTNAME") ? " " : this.StringLS(dr["CCLIENTNAME"], true) ?? " "
                    : this.StringLS(dr["FIBSACCT"], true) ?? " ",
                CSCRIPCODE = !loDataTable.Columns.Contains("CSCRIPCODE")
                    ? " "
                    : this.StringLS(dr["CSCRIPCODE"], true) ?? " ",
                CEXCHCODE = loDataTable.Columns.Contains("CEXCHCODE") ? this.StringLS(dr["CEXCHCODE"], true) : " ",
                CBOOKTYPE = loDataTable.Columns.Contains("CBOOKTYPE") ? this.StringLS(dr["CBOOKTYPE"], true) : " ",
                CBOOKTYPECODE = !loDataTable.Columns.Contains("CBOOKTYPECODE")
                    ? " "
                    : this.StringLS(dr["CBOOKTYPECODE"], true) ?? " ",
                CSCRIPNAME = !loDataTable.Columns.Contains("CSCRIPNAME")
                    ? " "
                    : this.StringLS(dr["CSCRIPNAME"], true) ?? " ",
                CBRANCHCODE = !loDataTable.Columns.Contains("CBRANCHCODE")
                    ? !loDataTable.Columns.Contains("BRCODE") ? " " : this.StringLS(dr["BRCODE"], true) ?? " "
                    : this.StringLS(dr["CBRANCHCODE"], true) ?? " ",
                CDEALERCODE = !loDataTable.Columns.Contains("CDEALERCODE")
                    ? " "
                    : this.StringLS(dr["CDEALERCODE"], true) ?? " ",
                CFAMILYCODE = !loDataTable.Columns.Contains("CFAMILYCODE")
                    ? " "
                    : this.StringLS(dr["CFAMILYCODE"], true) ?? " ",
                CSUBCODE = !loDataTable.Columns.Contains("CSUBCODE")
                    ? " "
                    : this.StringLS(dr["CSUBCODE"], true) ?? " ",
                NSETTLEMENT = loDataTable.Columns.Contains("NSETTLEMENT") ? this.Int32LS(dr["NSETTLEMENT"]) : 0,
                DTRANSACTIONDATE = loDataTable.Columns.Contains("DTRANSACTIONDATE")
                    ? this.DateTimeLS(dr["DTRANSACTIONDATE"])
                    : System.DateTime.Now,
                EXPIRYDATE = loDataTable.Columns.Contains("DEXPIRYDATE") ? this.DateTimeLS(dr["DEXPIRYDATE"]) : System.DateTime.Now,
                CTEAMLEADERCODE = !loDataTable.Columns.Contains("CTEAMLEADERCODE")
                    ? " "
                    : this.StringLS(dr["CTEAMLEADERCODE"], true) ?? " ",
                CINTRODUCERCODE = !loDataTable.Columns.Contains("CINTRODUCERCODE")
                    ? " "
                    : this.StringLS(dr["CINTRODUCERCODE"], true) ?? " ",
                NPURCHQTY = loDataTable.Columns.Contains("NPURCHQTY") ? this.DoubleLS(dr["NPURCHQTY"]) : (double)0,
                NPURCHVALUE = loDataTable.Columns.Contains("NPURCHVALUE") ? this.DoubleLS(dr["NPURCHVALUE"]) : (double)0,
                NSALESQTY = loDataTable.Columns.Contains("NSALESQTY") ? this.DoubleLS(dr["NSALESQTY"]) : (double)0,
                NSALESVALUE = loDataTable.Columns.Contains("NSALESVALUE") ? this.DoubleLS(dr["NSALESVALUE"]) : (double)0,
                NNETQTY = loDataTable.Columns.Contains("NNETQTY") ? this.DoubleLS(dr["NNETQTY"]) : (double)0,
                NNETVALUE = loDataTable.Columns.Contains("NNETVALUE") ? this.DoubleLS(dr["NNETVALUE"]) : (double)0,
                NPAVERAGE = loDataTable.Columns.Contains("NPAVERAGE") ? this.DoubleLS(dr["NPAVERAGE"]) : (double)0,
                NSAVERAGE = loDataTable.Columns.Contains("NSAVERAGE") ? this.DoubleLS(dr["NSAVERAGE"]) : (double)0,
                NPURCHAVG = loDataTable.Columns.Contains("NPURCHAVG") ? this.DoubleLS(dr["NPURCHAVG"]) : (double)0,
                NSALESAVG = loDataTable.Columns.Contains("NSALESAVG") ? this.DoubleLS(dr["NSALESAVG"]) : (double)0,
                NNETAVERAGE = loDataTable.Columns.Contains("NNETAVERAGE")
                    ? this.DoubleLS(dr["NNETAVERAGE"])
                    : loDataTable.Columns.Contains("NNAVERAGE") ? this.DoubleLS(dr["NNAVERAGE"]) : (double)0,
                NMARKET = loDataTable.Columns.Contains("NMARKET") ? this.DoubleLS(dr["NMARKET"]) : (double)0,
                NPRVCLOSEPRICE = loDataTable.Columns.Contains("NPRVCLOSEPRICE") ? this.DoubleLS(dr["NPRVCLOSEPRICE"]) : (double)0,
                NHIGHPRICE = loDataTable.Columns.Contains("NHIGHPRICE") ? this.DoubleLS(dr["NHIGHPRICE"]) : (double)0,
                NLOWPRICE = loDataTable.Columns.Contains("NLOWPRICE") ? this.DoubleLS(dr["NLOWPRICE"]) : (double)0,
                NOPENPRICE = loDataTable.Columns.Contains("NOPENPRICE") ? this.DoubleLS(dr["NOPENPRICE"]) : (double)0,
                NLOWERCIRCUITLIMIT = loDataTable.Columns.Contains("NLOWERCIRCUITLIMIT") ? this.DoubleLS(dr["NLOWERCIRCUITLIMIT"]) : (double)0,
                NUPPERCIRCUITLIMIT = loDataTable.Columns.Contains("NUPPERCIRCUITLIMIT") ? this.DoubleLS(dr["NUPPERCIRCUITLIMIT"]) : (double)0,
                NNOOFTRADES = loDataTable.Columns.Contains("NNOOFTRADES") ? this.DoubleLS(dr["NNOOFTRADES"]) : (double)0,
                NVOLTRADEDTODAY = loDataTable.Columns.Contains("NVOLTRADEDTODAY") ? this.DoubleLS(dr["NVOLTRADEDTODAY"]) : (double)0,
                NVOLQUANTITY = loDataTable.Columns.Contains("NVOLQUANTITY") ? this.DoubleLS(dr["NVOLQUANTITY"]) : (double)0,
                NSTRIKEPRICE = loDataTable.Columns.Contains("NSTRIKEPRICE") ? this.DoubleLS(dr["NSTRIKEPRICE"]) : (double)0,
                OPTIONTYPE = !loDataTable.Columns.Contains("COPTIONTYPE")
                    ? " "
                    : this.StringLS(dr["COPTIONTYPE"], true) ?? " ",
                NMULTIPLIER = loDataTable.Columns.Contains("NMULTIPLIER") ? this.Int32LS(dr["NMULTIPLIER"]) : 0,
                DLASTUPDATEDATE = loDataTable.Columns.Contains("DLASTUPDATEDATE")
                    ? this.DateTimeLS(dr["DLASTUPDATEDATE"])
                    : System.DateTime.Now,
                N52WEEKLOW = loDataTable.Columns.Contains("N52WEEKLOW") ? this.DoubleLS(dr["N52WEEKLOW"]) : (double)0,
                N52WEEKHIGH = loDataTable.Columns.Contains("N52WEEKHIGH") ? this.DoubleLS(dr["N52WEEKHIGH"]) : (double)0,
                NMARKETVALUE = loDataTable.Columns.Contains("NMARKETVALUE")
                    ? this.DoubleLS(dr["NMARKETVALUE"])
                    : loDataTable.Columns.Contains("NMARKVALUE") ? this.DoubleLS(dr["NMARKVALUE"]) : (double)0,
                NPROLOSS = loDataTable.Columns.Contains("NPROLOSS") ? this.DoubleLS(dr["NPROLOSS"]) : (double)0,
                CTERMCODE = !loDataTable.Columns.Contains("CTERMCODE")
                    ? " "
                    : this.StringLS(dr["CTERMCODE"], true) ?? " ",
                NDRQUANTITY = loDataTable.Columns.Contains("NDRQUANTITY") ? this.DoubleLS(dr["NDRQUANTITY"]) : (double)0,
                NDEBITVALUE = loDataTable.Columns.Contains("NDEBITVALUE") ? this.DoubleLS(dr["NDEBITVALUE"]) : (double)0,
                NCRQUANTITY = loDataTable.Columns.Contains("NCRQUANTITY") ? this.DoubleLS(dr["NCRQUANTITY"]) : (double)0,
                NCREDITVALUE = loDataTable.Columns.Contains("NCREDITVALUE") ? this.DoubleLS(dr["NCREDITVALUE"]) : (double)0,
                NNETQUANTITY = loDataTable.Columns.Contains("NNETQUANTITY") ? this.DoubleLS(dr["NNETQUANTITY"]) : (double)0,
                NDELVALUE = loDataTable.Columns.Contains("NDELVALUE") ? this.DoubleLS(dr["NDELVALUE"]) : (double)0,
                NAVERAGE = loDataTable.Columns.Contains("NAVERAGE") ? this.DoubleLS(dr["NAVERAGE"]) : (double)0,
                NSPECDRQTY = loDataTable.Columns.Contains("NSPECDRQTY") ? this.DoubleLS(dr["NSPECDRQTY"]) : (double)0,
                NSPECDRVALUE = loDataTable.Columns.Contains("NSPECDRVALUE") ? this.DoubleLS(dr["NSPECDRVALUE"]) : (double)0,
                NSPECCRQTY = loDataTable.Columns.Contains("NSPECCRQTY") ? this.DoubleLS(dr["NSPECCRQTY"]) : (double)0,
                NSPECCRVALUE = loDataTable.Columns.Contains("NSPECCRVALUE") ? this.DoubleLS(dr["NSPECCRVALUE"]) : (double)0,
                Cterminal = !loDataTable.Columns.Contains("CTERMINALNUMBER")
                    ? " "
                    : this.StringLS(dr["CTERMINALNUMBER"], true) ?? " ",
                NNAVERAGE = loDataTable.Columns.Contains("NNAVERAGE") ? this.DoubleLS(dr["NNAVERAGE"]) : (double)0,
                NBROKERAGE = loDataTable.Columns.Contains("NBROKERAGE") ? this.DoubleLS(dr["NBROKERAGE"]) : (double)0,
                NPURLOT = loDataTable.Columns.Contains("NPURLOT") ? this.DoubleLS(dr["NPURLOT"]) : (double)0,
                NSALELOT = loDataTable.Columns.Contains("NSALELOT") ? this.DoubleLS(dr["NSALELOT"]) : (double)0,
                NNETLOT = loDataTable.Columns.Contains("NNETLOT") ? this.DoubleLS(dr["NNETLOT"]) : (double)0,
                BrokPlusPL = getValue(dr, loDataTable, "NPROLOSS", "NBROKERAGE"),
                CBSESCRIPCODE= loDataTable.Columns.Contains("cBsescripcode") ? this.StringLS(dr["cBsescripcode"], true): " ",
                CBSFLAG= loDataTable.Columns.Contains("cBsFlag") ? this.StringLS(dr["cBsFlag"], true): " ",
                CISINCODE= loDataTable.Columns.Contains("cIsincode") ? this.StringLS(dr["cIsincode"], true): " ",
                CNSESERIES= loDataTable.Columns.Contains("cNseseries") ? this.StringLS(dr["cNseseries"], true): " ",
                CNSESYMBOL= loDataTable.Columns.Contains("cNseSymbol") ? this.StringLS(dr["cNseSymbol"],true) : " ",
                CRELATIONSHIPCODE= loDataTable.Columns.Contains("cRelationshipcode") ?this.StringLS(dr["cRelationshipcode"], true):" ",
                CSETTLEMENT= loDataTable.Columns.Contains("cSettlement") ? this.StringLS(dr["cSettlement"], true):" ",
                NBROKPLUSPROLOSS= loDataTable.Columns.Contains("nBrokplusProloss") ?  this.DoubleLS(dr["nBrokplusProloss"]): (double)0,
                NPMKTAVERAGE= loDataTable.Columns.Contains("nPmktaverage") ? this.DoubleLS(dr["nPmktaverage"]): (double)0,
                NSMKTAVERAGE= loDataTable.Columns.Contains("nSmktaverage") ? this.DoubleLS(dr["nSmktaverage"]): (double)0,
                NTODAYPROLOSS= loDataTable.Columns.Contains("nTodayProloss") ? this.DoubleLS(dr["nTodayProloss"]):(double)0,
                NTOTALGST= loDataTable.Columns.Contains("nTotalgst") ? this.DoubleLS(dr["nTotalgst"]): (double)0,
                NTOTALOTHERCHARGES= loDataTable.Columns.Contains("nTotalothercharges") ? this.DoubleLS(dr["nTotalothercharges"]):(double)0,
                NTOTALSTAMP= loDataTable.Columns.Contains("nTotalstamp") ? this.DoubleLS(dr["nTotalstamp"]):(double)0,
                NTOTALSTTDEL= loDataTable.Columns.Contains("nTotalsttdel") ? this.DoubleLS(dr["nTotalsttdel"]): (double)0,
                NTOTALSTTJOB= loDataTable.Columns.Contains("nTotalsttjob") ? this.DoubleLS(dr["nTotalsttjob"]):(double)0,
                NCROSSCURRPROLOSS=loDataTable.Columns.Contains("NCROSSCURRPROLOSS") ? this. DoubleLS(dr["NCROSSCURRPROLOSS"]):(double)0,
                SUBFAMILY= loDataTable.Columns.Contains("Subfamily") ? this.StringLS(dr["Subfamily"],true): " "

            }).ToList();
        }
    }
}
