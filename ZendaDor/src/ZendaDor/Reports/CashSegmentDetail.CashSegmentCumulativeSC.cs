/*
 * Declares a public data-holding class nested inside the partial report class. It is made only of
 * public auto-implemented properties, with no constructor, validation or logic. Each property
 * stores exactly what a caller assigns and returns it unchanged, and no property is computed from
 * another. Values that look related stay consistent only if the code filling them keeps them so. A
 * new instance has every number at zero, every string null and every date at DateTime.MinValue
 * until set.
 */
using System;
using DevExpress.XtraReports.UI;

namespace ZendaDor.Reports
{
    public partial class CashSegmentDetail : SolvoRa.Report.ReportBase
    {
        /// <summary>
        /// Being nested and public, outside code names it as
        /// CashSegmentDetail.CashSegmentCumulativeSC. It has only the implicit parameterless
        /// constructor, so objects are built by setting properties after creation.
        /// </summary>
        public class CashSegmentCumulativeSC
        {
            #region property
            /// <summary>
            /// The numeric properties mix the keywords double and Double. Both name System.Double,
            /// so there is no difference in range, precision or default value between them.
            /// </summary>
            public double NCROSSCURRPROLOSS { get; set; }
            public String CCLIENTCODE { get; set; }
            public String CSCRIPCODE { get; set; }
            public String CSCRIPNAME { get; set; }
            public String CCLIENTNAME { get; set; }
            public String CEXCHCODE { get; set; }
            public String CBOOKTYPECODE { get; set; }
            public String CBOOKTYPE { get; set; }
            public String CBRANCHCODE { get; set; }
            public String CDEALERCODE { get; set; }
            public String CFAMILYCODE { get; set; }
            public String CSUBCODE { get; set; }
            public String CTEAMLEADERCODE { get; set; }
            public String CINTRODUCERCODE { get; set; }
            public String OPTIONTYPE { get; set; }
            public Double NPURCHQTY { get; set; }
            public Double NSTRIKEPRICE { get; set; }
            public Double NMULTIPLIER { get; set; }
            public double NPURCHVALUE { get; set; }
            public double NSALESQTY { get; set; }
            public double NSALESVALUE { get; set; }
            /// <summary>
            /// NNETQTY is a separately stored value that nothing here ties to NPURCHQTY or
            /// NSALESQTY. For example, setting NPURCHQTY to 10 and NSALESQTY to 4 leaves NNETQTY at
            /// 0 until it is assigned itself.
            /// </summary>
            public double NNETQTY { get; set; }
            public double NNETVALUE { get; set; }
            public double NPAVERAGE { get; set; }
            public double NSAVERAGE { get; set; }
            public double NPURCHAVG { get; set; }
            public double NSALESAVG { get; set; }
            public double NNETAVERAGE { get; set; }
            public double NMARKET { get; set; }
            public double NPRVCLOSEPRICE { get; set; }
            public double NHIGHPRICE { get; set; }
            public double NLOWPRICE { get; set; }
            public double NOPENPRICE { get; set; }
            public Double NLOWERCIRCUITLIMIT { get; set; }
            public Double NUPPERCIRCUITLIMIT { get; set; }
            public Double NNOOFTRADES { get; set; }
            public Double NVOLTRADEDTODAY { get; set; }
            /// <summary>
            /// Unlike most numeric properties here, NSETTLEMENT is an int, so a fractional value
            /// must be converted before assignment. CSETTLEMENT is a separate string property and
            /// is not kept in step with it.
            /// </summary>
            public int NSETTLEMENT { get; set; }
            /// <summary>
            /// DateTime is a value type, so an unset date reads as DateTime.MinValue rather than
            /// null. Code reading EXPIRYDATE, DTRANSACTIONDATE or DLASTUPDATEDATE cannot tell an
            /// unset value from that date.
            /// </summary>
            public DateTime EXPIRYDATE { get; set; }
            public DateTime DTRANSACTIONDATE { get; set; }
            public Double NVOLQUANTITY { get; set; }
            public DateTime DLASTUPDATEDATE { get; set; }
            public Double N52WEEKLOW { get; set; }
            public Double N52WEEKHIGH { get; set; }
            public Double NMARKETVALUE { get; set; }
            public double NPROLOSS { get; set; }
            /// <summary>
            /// Like NSETTLEMENT this is an int, and it reads 0 when never assigned.
            /// </summary>
            public int PageSkipPerClient { get; set; }
            public String CTERMCODE { get; set; }
            public double NDRQUANTITY { get; set; }
            public double NDEBITVALUE { get; set; }
            public double NCRQUANTITY { get; set; }
            public double NCREDITVALUE { get; set; }
            public double NNETQUANTITY { get; set; }
            public double NDELVALUE { get; set; }
            public double NAVERAGE { get; set; }
            public double NSPECDRQTY { get; set; }
            public double NSPECDRVALUE { get; set; }
            public double NSPECCRQTY { get; set; }
            public double NSPECCRVALUE { get; set; }
            public double NNOOFDAYS { get; set; }
            public double NNAVERAGE { get; set; }
            public String Cterminal { get; set; }
            public Double NPURLOT { get; set; }
            public Double NSALELOT { get; set; }
            public Double NNETLOT { get; set; }
            public Double NBROKERAGE { get; set; }
            public Double BrokPlusPL { get; set; }
            public String CBSESCRIPCODE { get; set; }
            public String CBSFLAG { get; set; }
            public String CISINCODE { get; set; }
            public String CNSESERIES { get; set; }
            public String CNSESYMBOL { get; set; }
            public String CRELATIONSHIPCODE { get; set; }
            public String CSETTLEMENT { get; set; }
            public Double NBROKPLUSPROLOSS { get; set; }
            public Double NPMKTAVERAGE { get; set; }
            public Double NSMKTAVERAGE { get; set; }
            public Double NTODAYPROLOSS { get; set; }
            public Double NTOTALGST { get; set; }
            public Double NTOTALOTHERCHARGES { get; set; }
            public Double NTOTALSTAMP { get; set; }
            public Double NTOTALSTTDEL { get; set; }
            public Double NTOTALSTTJOB { get; set; }
            /// <summary>
            /// The lowercase string keyword is the same System.String type as the String used
            /// above, so SUBFAMILY defaults to null like the other text properties.
            /// </summary>
            public string SUBFAMILY { get; set; }
            #endregion
        }
    }
}
