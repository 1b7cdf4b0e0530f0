/*
 * Holds one flat record of report data as named values: strings for codes and names, DateTime
 * values for dates, a single int, and doubles for every other figure. Each value lives in a
 * private field, and a public property's getter returns that field while its setter stores the
 * incoming value unchanged. No property computes, validates or reacts to another, so whatever
 * fills an instance must supply every figure itself, including averages and totals. The type is
 * nested in a report class derived from ReportBase, so outside code names it through
 * CashSegmentCostBasis.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Script.Serialization;
using System.Resources;
using DevExpress.XtraReports.UI;
using System.Data.SqlClient;

namespace ZendaDor.Reports
{
    public partial class CashSegmentCostBasis : SolvoRa.Report.ReportBase
    {
        #region Public Variables
        /// <summary>
        /// No constructor is declared, so C# supplies a public parameterless one, and every field
        /// starts at its type default: null for strings, 0 for the doubles and the int, and
        /// DateTime.MinValue for dates. An unset property therefore reads back as one of these
        /// defaults, and a zero cannot be told apart from a figure that was never filled. Instances
        /// can be built with an object initializer, or created first and then filled one property
        /// at a time.
        /// </summary>
        public class CashSegmentCostPriceSC
        {
            #region variable Declaration 
            /// <summary>
            /// Backing store for the properties below. Nothing else in the class reads or writes
            /// these fields, so each one changes only through its matching setter.
            /// </summary>
            string _cclientcode;
            string _cscripcode;
            string _cscripname;
            /// <summary>
            /// DateTime is a value type, so unlike the string fields this can never be null. An
            /// unset date holds DateTime.MinValue, and anything displaying it shows that value
            /// unless the consumer checks for it.
            /// </summary>
            DateTime _expirydate;
            string _cclientname;
            string _cexchcode;
            string _cbooktypecode;
            string _cbooktype;
            string _optiontype;
            /// <summary>
            /// Figures use double, so sums built from them carry binary floating-point rounding.
            /// Adding 0.1 ten times gives 0.9999999999999999 rather than exactly 1, which matters
            /// if totals are compared for equality.
            /// </summary>
            double _npurchqty;
            double _npurchvalue;
            double _nsalesqty;
            double _nsalesvalue;
            double _npurchavg;
            double _nsalesavg;
            double _nprvcloseprice;
            double _nhighprice;
            double _nlowprice;
            double _nopenprice;
            double _nlowercircuitlimit;
            double _nuppercircuitlimit;
            double _nstrikeprice;
            double _nnooftrades;
            double _nvoltradedtoday;
            /// <summary>
            /// The only int field. A caller assigning a fractional number needs an explicit cast,
            /// which truncates toward zero, so 2.9 stored here becomes 2.
            /// </summary>
            int _nsettlement;
            double _nvolquantity;
            DateTime _dlastupdatedate;
            double _n52weeklow;
            double _n52weekhigh;
            double _nmarketvalue;
            double _nproloss;
            double _nosstock;
            double _nosstockavg;
            double _nosstockvalue;
            double _nmarketrate;
            double _nunrealprlo;
            double _nprofitloss1;
            double _noverallprlo;
            /// <summary>
            /// Stored apart from the quantity, rate and amount fields that follow, and none of them
            /// is derived from another. A quantity of 10 and a rate of 50 leave the amount at 0
            /// until it is set separately.
            /// </summary>
            DateTime _dbuydate;
            double _nbuyquantity;
            double _nbuynetrate;
            double _nboughtamt;
            /// <summary>
            /// Same arrangement as the buy group above: date, quantity, rate and amount are each
            /// independent, and nothing requires them to agree.
            /// </summary>
            DateTime _dselldate;
            double _nsellquantity;
            double _nsellnetrate;
            double _nsalesamt;
            double _nprofitloss;
            double _nstockquantity;
            string _coperation;
            string _cunitoftrading;
            string _cunitofmeasurement;
            string _cinstrutyp;
            double _nbaseunit;
            double _ntradeablelot;
            /// <summary>
            /// Numerator and denominator pairs are stored as separate doubles with no check, so a
            /// denominator of 0 is accepted. This class never divides by them, and in double
            /// arithmetic 5 divided by 0 yields positive infinity rather than throwing.
            /// </summary>
            double _npricenumerator;
            double _npricedenominator;
            double _ngeneralnumerator;
            double _ngeneraldenominator;
            double _nshortprlo;
            double _nlongprlo;
            double _nspecprlo;
            double _ncharges;
            double _ncutoffrate;
            double _ncutofflongprlo;
            double _ngrossbookedprofit;
            double _ngrossbookedloss;
            double _ngrossmtm;
            double _ngrossreturn;
            double _nbrokerage;
            double _nstttcharges;
            double _nothercharges;
            double _nnetreturn;
            string _ctermcode;
            string _cbranchcode;
            string _cdealercode;
            string _cfamilycode;
            string _csubcode;
            string _cteamleadercode;
            string _cintroducercode;
            string _csubfamilycode;
            string _crelationshipcode;
            double _nnoofdays;
            double _nbuycharges;
            double _nsellcharges;
            double _nosbuyquantity;
            double _nosboughtamt;
            double _nossellquantity;
            double _nossalesamt;
            /// <summary>
            /// This name is in mixed case, unlike its neighbours, and the matching property
            /// BrokPlusPL uses the same spelling. C# names are case-sensitive, so code that refers
            /// to it must match this casing exactly.
            /// </summary>
            double _BrokPlusPL;
            double _nboughtqty;
            double _nboughtamount;
            double _nsoldqty;
            double _nsoldamount;
            double _nshortprlototal;
            double _nlongprlototal;
            double _nspecprlototal;
            double _nospurchqty;
            double _nospurchvalue;
            double _nossalesqty;
            double _nossalesvalue;
            double _ncutofflongprlototal;
            double _nerrorflag;
            #endregion

            #region Public Properties

            /// <summary>
            /// This is the classic property form with explicit get and set blocks. It behaves the
            /// same as the expression-bodied accessors further down: both only read or overwrite
            /// the backing field.
            /// </summary>
            public string CCLIENTCODE
            {
                get { return _cclientcode; }
                set { _cclientcode = value; }
            }

            public string CSCRIPCODE
            {
                get { return _cscripcode; }
                set { _cscripcode = value; }
            }

            public string CSCRIPNAME
            {
                get { return _cscripname; }
                set { _cscripname = value; }
            }

            public DateTime EXPIRYDATE
            {
                get { return _expirydate; }
                set { _expirydate = value; }
            }

            public string CCLIENTNAME
            {
                get { return _cclientname; }
                set { _cclientname = value; }
            }

            public string CEXCHCODE
            {
                get { return _cexchcode; }
                set { _cexchcode = value; }
            }

            public string CBOOKTYPECODE
            {
                get { return _cbooktypecode; }
                set { _cbooktypecode = value; }
            }

            public string CBOOKTYPE
            {
                get { return _cbooktype; }
                set { _cbooktype = value; }
            }

            public string OPTIONTYPE
            {
                get { return _optiontype; }
                set { _optiontype = value; }
            }

            /// <summary>
            /// Independent of NPURCHVALUE and NPURCHAVG. Setting NPURCHQTY to 10 and NPURCHVALUE to
            /// 1000 leaves NPURCHAVG at whatever it held before (0 on a new instance), not 100.
            /// </summary>
            public double NPURCHQTY
            {
                get { return _npurchqty; }
                set { _npurchqty = value; }
            }

            public double NPURCHVALUE
            {
                get { return _npurchvalue; }
                set { _npurchvalue = value; }
            }

            public double NSALESQTY
            {
                get { return _nsalesqty; }
                set { _nsalesqty = value; }
            }

            public double NSALESVALUE
            {
                get { return _nsalesvalue; }
                set { _nsalesvalue = value; }
            }

            public double NPURCHAVG
            {
                get { return _npurchavg; }
                set { _npurchavg = value; }
            }

            public double NSALESAVG
            {
                get { return _nsalesavg; }
                set { _nsalesavg = value; }
            }

            public double NPRVCLOSEPRICE
            {
                get { return _nprvcloseprice; }
                set { _nprvcloseprice = value; }
            }

            public double NHIGHPRICE
            {
                get { return _nhighprice; }
                set { _nhighprice = value; }
            }

            public double NLOWPRICE
            {
                get { return _nlowprice; }
                set { _nlowprice = value; }
            }

            public double NOPENPRICE
            {
                get { return _nopenprice; }
                set { _nopenprice = value; }
            }

            public double NLOWERCIRCUITLIMIT
            {
                get { return _nlowercircuitlimit; }
                set { _nlowercircuitlimit = value; }
            }

            public double NUPPERCIRCUITLIMIT
            {
                get { return _nuppercircuitlimit; }
                set { _nuppercircuitlimit = value; }
            }

            public double NSTRIKEPRICE
            {
                get { return _nstrikeprice; }
                set { _nstrikeprice = value; }
            }

            public double NNOOFTRADES
            {
                get { return _nnooftrades; }
                set { _nnooftrades = value; }
            }

            public double NVOLTRADEDTODAY
            {
                get { return _nvoltradedtoday; }
                set { _nvoltradedtoday = value; }
            }

            /// <summary>
            /// Exposes the int field, so readers get whole numbers only. It is the single property
            /// here that is not a string, double or DateTime.
            /// </summary>
            public int NSETTLEMENT
            {
                get { return _nsettlement; }
                set { _nsettlement = value; }
            }

            public double NVOLQUANTITY
            {
                get { return _nvolquantity; }
                set { _nvolquantity = value; }
            }

            /// <summary>
            /// Returns DateTime.MinValue when never assigned. The setter keeps whatever Kind the
            /// incoming DateTime carries, with no conversion between local and UTC time.
            /// </summary>
            public DateTime DLASTUPDATEDATE
            {
                get { return _dlastupdatedate; }
                set { _dlastupdatedate = value; }
            }

            public double N52WEEKLOW
            {
                get { return _n52weeklow; }
                set { _n52weeklow = value; }
            }

            public double N52WEEKHIGH
            {
                get { return _n52weekhigh; }
                set { _n52weekhigh = value; }
            }

            public double NMARKETVALUE
            {
                get { return _nmarketvalue; }
                set { _nmarketvalue = value; }
            }

            public double NPROLOSS
            {
                get { return _nproloss; }
                set { _nproloss = value; }
            }

            public double NOSSTOCK
            {
                get { return _nosstock; }
                set { _nosstock = value; }
            }

            public double NOSSTOCKAVG
            {
                get { return _nosstockavg; }
                set { _nosstockavg = value; }
            }

            public double NOSSTOCKVALUE
            {
                get { return _nosstockvalue; }
                set { _nosstockvalue = value; }
            }

            public double NMARKETRATE
            {
                get { return _nmarketrate; }
                set { _nmarketrate = value; }
            }

            public double NUNREALPRLO
            {
                get { return _nunrealprlo; }
                set { _nunrealprlo = value; }
            }

            public double NPROFITLOSS1
            {
                get { return _nprofitloss1; }
                set { _nprofitloss1 = value; }
            }

            public double NOVERALLPRLO
            {
                get { return _noverallprlo; }
                set { _noverallprlo = value; }
            }

            /// <summary>
            /// Buy and sell dates are independent values. Nothing enforces that DBUYDATE comes
            /// before DSELLDATE, or that either one is set.
            /// </summary>
            public DateTime DBUYDATE
            {
                get { return _dbuydate; }
                set { _dbuydate = value; }
            }

            public double NBUYQUANTITY
            {
                get { return _nbuyquantity; }
                set { _nbuyquantity = value; }
            }

            public double NBUYNETRATE
            {
                get { return _nbuynetrate; }
                set { _nbuynetrate = value; }
            }

            public double NBOUGHTAMT
            {
                get { return _nboughtamt; }
                set { _nboughtamt = value; }
            }

            public DateTime DSELLDATE
            {
                get { return _dselldate; }
                set { _dselldate = value; }
            }

            public double NSELLQUANTITY
            {
                get { return _nsellquantity; }
                set { _nsellquantity = value; }
            }

            public double NSELLNETRATE
            {
                get { return _nsellnetrate; }
                set { _nsellnetrate = value; }
            }

            public double NSALESAMT
            {
                get { return _nsalesamt; }
                set { _nsalesamt = value; }
            }

            public double NPROFITLOSS
            {
                get { return _nprofitloss; }
                set { _nprofitloss = value; }
            }

            public double NSTOCKQUANTITY
            {
                get { return _nstockquantity; }
                set { _nstockquantity = value; }
            }

            /// <summary>
            /// String values are stored as given, including null, empty strings and surrounding
            /// spaces. No trimming or case normalisation takes place, so comparisons against them
            /// must allow for that.
            /// </summary>
            public string COPERATION
            {
                get { return _coperation; }
                set { _coperation = value; }
            }

            public string CUNITOFTRADING
            {
                get { return _cunitoftrading; }
                set { _cunitoftrading = value; }
            }

            public string CUNITOFMEASUREMENT
            {
                get { return _cunitofmeasurement; }
                set { _cunitofmeasurement = value; }
            }

            public string CINSTRUTYP
            {
                get { return _cinstrutyp; }
                set { _cinstrutyp = value; }
            }

            public double NBASEUNIT
            {
                get { return _nbaseunit; }
                set { _nbaseunit = value; }
            }

            public double NTRADEABLELOT
            {
                get { return _ntradeablelot; }
                set { _ntradeablelot = value; }
            }

            public double NPRICENUMERATOR
            {
                get { return _npricenumerator; }
                set { _npricenumerator = value; }
            }

            public double NPRICEDENOMINATOR
            {
                get { return _npricedenominator; }
                set { _npricedenominator = value; }
            }

            public double NGENERALNUMERATOR
            {
                get { return _ngeneralnumerator; }
                set { _ngeneralnumerator = value; }
            }

            public double NGENERALDENOMINATOR
            {
                get { return _ngeneraldenominator; }
                set { _ngeneraldenominator = value; }
            }

            public double NSHORTPRLO
            {
                get { return _nshortprlo; }
                set { _nshortprlo = value; }
            }

            public double NLONGPRLO
            {
                get { return _nlongprlo; }
                set { _nlongprlo = value; }
            }

            public double NSPECPRLO
            {
                get { return _nspecprlo; }
                set { _nspecprlo = value; }
            }

            public double NCHARGES
            {
                get { return _ncharges; }
                set { _ncharges = value; }
            }

            /// <summary>
            /// This name starts with a lower-case n, while the other properties are all capitals.
            /// Code that names this property must use nCutoffrate exactly, since C# member names
            /// are case-sensitive and reflection lookups by name are case-sensitive by default.
            /// </summary>
            public double nCutoffrate
            {
                get { return _ncutoffrate; }
                set { _ncutoffrate = value; }
            }

            /// <summary>
            /// Uses the same casing pattern as nCutoffrate. NCUTOFFLONGPRLOTOTAL further down is a
            /// separate property with its own field, not an alias of this one.
            /// </summary>
            public double nCutofflongprlo
            {
                get { return _ncutofflongprlo; }
                set { _ncutofflongprlo = value; }
            }

            /// <summary>
            /// From here the properties use expression-bodied accessors. Each still maps one-to-one
            /// onto a field declared above and adds no logic.
            /// </summary>
            public double NGROSSBOOKEDPROFIT { get => _ngrossbookedprofit; set => _ngrossbookedprofit = value; }
            public double NGROSSBOOKEDLOSS { get => _ngrossbookedloss; set => _ngrossbookedloss = value; }
            public double NGROSSMTM { get => _ngrossmtm; set => _ngrossmtm = value; }
            public double NGROSSRETURN { get => _ngrossreturn; set => _ngrossreturn = value; }
            public double NBROKERAGE { get => _nbrokerage; set => _nbrokerage = value; }
            /// <summary>
            /// The backing field is spelled _nstttcharges, with three t letters. Only the property
            /// name is visible outside the class, so the field spelling does not affect callers.
            /// </summary>
            public double NSTTCHARGES { get => _nstttcharges; set => _nstttcharges = value; }
            public double NOTHERCHARGES { get => _nothercharges; set => _nothercharges = value; }
            public double NNETRETURN { get => _nnetreturn; set => _nnetreturn = value; }
            /// <summary>
            /// The code properties in this run are plain strings with no validation, so null, empty
            /// or mismatched codes pass through unchanged.
            /// </summary>
            public string CTERMCODE { get => _ctermcode; set => _ctermcode = value; }    
            public string CBRANCHCODE { get => _cbranchcode; set => _cbranchcode = value; }
            public string CDEALERCODE { get => _cdealercode; set => _cdealercode = value; }
            public string CFAMILYCODE { get => _cfamilycode; set => _cfamilycode = value; }
            public string CSUBCODE { get => _csubcode; set => _csubcode = value; }
            public string CTEAMLEADERCODE { get => _cteamleadercode; set => _cteamleadercode = value; }
            public string CINTRODUCERCODE { get => _cintroducercode; set => _cintroducercode = value; }
            public string CSUBFAMILYCODE { get => _csubfamilycode; set => _csubfamilycode = value; }
            public string CRELATIONSHIPCODE { get => _crelationshipcode; set => _crelationshipcode = value; }
            /// <summary>
            /// Held as a double rather than an int, so a fractional count such as 2.5 is stored as
            /// given.
            /// </summary>
            public double NNOOFDAYS { get => _nnoofdays; set => _nnoofdays = value; }

            /// <summary>
            /// NBUYCHARGES and NSELLCHARGES are not summed into NCHARGES or any other property. A
            /// caller wanting a combined figure must compute it and set it separately.
            /// </summary>
            public double NBUYCHARGES { get => _nbuycharges; set => _nbuycharges = value; }
            public double NSELLCHARGES { get => _nsellcharges; set => _nsellcharges = value; }
            public double NOSBUYQUANTITY { get => _nosbuyquantity; set => _nosbuyquantity = value; }
            public double NOSBOUGHTAMT { get => _nosboughtamt; set => _nosboughtamt = value; }
            public double NOSSELLQUANTITY { get => _nossellquantity; set => _nossellquantity = value; }
            public double NOSSALESAMT { get => _nossalesamt; set => _nossalesamt = value; }
            public double BrokPlusPL { get => _BrokPlusPL; set => _BrokPlusPL = value; }
            public double NBOUGHTQTY { get => _nboughtqty; set => _nboughtqty = value; }
            public double NBOUGHTAMOUNT { get => _nboughtamount; set => _nboughtamount = value; }
            public double NSOLDQTY { get => _nsoldqty; set => _nsoldqty = value; }
            public double NSOLDAMOUNT { get => _nsoldamount; set => _nsoldamount = value; }
            /// <summary>
            /// Totals such as NSHORTPRLOTOTAL are stored independently of NSHORTPRLO. Setting
            /// NSHORTPRLO to 250 on two records does not put 500 into either record's total.
            /// </summary>
            public double NSHORTPRLOTOTAL { get => _nshortprlototal; set => _nshortprlototal = value; }
            public double NLONGPRLOTOTAL { get => _nlongprlototal; set => _nlongprlototal = value; }
            public double NSPECPRLOTOTAL { get => _nspecprlototal; set => _nspecprlototal = value; }
            public double NOSPURCHQTY { get => _nospurchqty; set => _nospurchqty = value; }
            public double NOSPURCHVALUE { get => _nospurchvalue; set => _nospurchvalue = value; }
            public double NOSSALESQTY { get => _nossalesqty; set => _nossalesqty = value; }
            public double NOSSALESVALUE { get => _nossalesvalue; set => _nossalesvalue = value; }
            public double NCUTOFFLONGPRLOTOTAL { get => _ncutofflongprlototal; set => _ncutofflongprlototal = value; }
            /// <summary>
            /// NERRORFLAG is a double like the figures above it, so code that tests it compares
            /// floating-point values. A record that never had it assigned reads 0.
            /// </summary>
            public double NERRORFLAG { get => _nerrorflag; set => _nerrorflag = value; }
            #endregion
        }
        #endregion

    }

}
