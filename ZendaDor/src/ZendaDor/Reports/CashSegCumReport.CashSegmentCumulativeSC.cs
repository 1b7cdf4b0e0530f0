/*
 * Holds one row of values as a nested type inside the partial report class CashSegCumReport, which
 * derives from SolvoRa.Report.ReportBase. Each public property reads or writes exactly one private
 * field, with no checks, conversion or side effects, so an instance is only as consistent as the
 * code that fills it. No member depends on another, and none has to be set before another. A
 * property that was never set returns its field's default: 0 for double and int, null for string,
 * and DateTime.MinValue for DateTime.
 */
using DevExpress.XtraReports.UI;
using ZendaDor.Reports;
using Model;
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace ZendaDor.Reports
{
	public partial class CashSegCumReport : SolvoRa.Report.ReportBase
	{
		/// <summary>
		/// A mutable class with no declared constructor, so the compiler supplies a public
		/// parameterless one. Instances can be created empty and then filled property by property
		/// in any order, and every field can be changed again at any time.
		/// </summary>
		public class CashSegmentCumulativeSC
		{
			/// <summary>
			/// Each field is private and is reached only through its one matching property below.
			/// Some field names differ from their property names, so search by both names when
			/// tracing where a value comes from.
			/// </summary>
			private double crossCurrProLoss;

			private string clientCode;

			private string scripCode;

			private string scripName;

			private string clientName;

			private string exchCode;

			private string bookTypeCode;

			private string bookType;

			private string branchCode;

			private string dealerCode;

			private string familyCode;

			private string subCode;

			private string teamLeaderCode;

			private string introducerCode;

			private string optionType;

			/// <summary>
			/// Quantities are held as double. Fractional values are accepted as written, and
			/// nothing here rounds them to whole units or rejects negatives.
			/// </summary>
			private double purchQty;

			private double strikePrice;

			private double multiplier;

			private double purchValue;

			private double salesQty;

			private double salesValue;

			/// <summary>
			/// Stored exactly as supplied. No code here ties it to purchQty and salesQty, so a row
			/// with purchases of 100 and sales of 40 keeps whatever net value its producer writes,
			/// whether or not that is 60.
			/// </summary>
			private double netQty;

			private double netValue;

			/// <summary>
			/// This is one of several independent average fields: pAverage, sAverage, purchAvg,
			/// salesAvg, netAverage, average, nAverage, pMktAverage and sMktAverage. None of them
			/// is derived from the quantity or value fields in this class, and writing one leaves
			/// the others unchanged.
			/// </summary>
			private double pAverage;

			private double sAverage;

			private double purchAvg;

			private double salesAvg;

			private double netAverage;

			private double market;

			private double prvClosePrice;

			private double highPrice;

			private double lowPrice;

			private double openPrice;

			private double lowerCircuitLimit;

			private double upperCircuitLimit;

			private double noOfTrades;

			private double volTradedToday;

			/// <summary>
			/// Held as int, unlike the double quantities. It is exposed as NSETTLEMENT, while the
			/// separate string field settlement backs CSETTLEMENT, so the two settlement properties
			/// can hold values that disagree.
			/// </summary>
			private int settlementNumber;

			/// <summary>
			/// DateTime is a value type, so an unset date reads as DateTime.MinValue and never as
			/// null. Code that tests for a missing expiry, transaction or last-update date must
			/// compare against that value.
			/// </summary>
			private DateTime expiryDate;

			private DateTime transactionDate;

			private double volQuantity;

			private DateTime lastUpdateDate;

			private double weekLow52;

			private double weekHigh52;

			private double marketValue;

			private double proLoss;

			/// <summary>
			/// An int with no bounds check, so zero or negative values are stored as given. Its
			/// property uses mixed case, unlike most of its neighbours.
			/// </summary>
			private int pageSkipPerClient;

			private string termCode;

			private double drQuantity;

			private double debitValue;

			private double crQuantity;

			private double creditValue;

			/// <summary>
			/// A second net quantity, separate from netQty. Each has its own property, and neither
			/// is computed from the other or from drQuantity and crQuantity.
			/// </summary>
			private double netQuantity;

			private double delValue;

			private double average;

			private double specDrQty;

			private double specDrValue;

			private double specCrQty;

			private double specCrValue;

			private double noOfDays;

			private double nAverage;

			private string terminal;

			private double purLot;

			private double saleLot;

			private double netLot;

			private double brokerage;

			/// <summary>
			/// Distinct from brokPlusProLoss, which is declared further down. Writing BrokPlusPL
			/// leaves NBROKPLUSPROLOSS unchanged, and nothing here computes either value from
			/// brokerage and proLoss.
			/// </summary>
			private double brokPlusPL;

			private string bseScripCode;

			private string bsFlag;

			private string isinCode;

			private string nseSeries;

			private string nseSymbol;

			private string relationshipCode;

			private string settlement;

			private double brokPlusProLoss;

			private double pMktAverage;

			private double sMktAverage;

			private double todayProLoss;

			/// <summary>
			/// These charge totals are separate doubles. No combined charge figure is kept in this
			/// class, so any sum of them has to be worked out by the code that reads them.
			/// </summary>
			private double totalGst;

			private double totalOtherCharges;

			private double totalStamp;

			private double totalSttDel;

			private double totalSttJob;

			private string subFamily;

			/// <summary>
			/// Every property in this class has a public getter and setter with no logic. Setting a
			/// value and reading it back returns exactly what was written, including NaN or
			/// infinity for the double properties.
			/// </summary>
			public double NCROSSCURRPROLOSS
			{
				get
				{
					return this.crossCurrProLoss;
				}
				set
				{
					this.crossCurrProLoss = value;
				}
			}

			public string CCLIENTCODE
			{
				get
				{
					return this.clientCode;
				}
				set
				{
					this.clientCode = value;
				}
			}

			public string CSCRIPCODE
			{
				get
				{
					return this.scripCode;
				}
				set
				{
					this.scripCode = value;
				}
			}

			public string CSCRIPNAME
			{
				get
				{
					return this.scripName;
				}
				set
				{
					this.scripName = value;
				}
			}

			public string CCLIENTNAME
			{
				get
				{
					return this.clientName;
				}
				set
				{
					this.clientName = value;
				}
			}

			public string CEXCHCODE
			{
				get
				{
					return this.exchCode;
				}
				set
				{
					this.exchCode = value;
				}
			}

			public string CBOOKTYPECODE
			{
				get
				{
					return this.bookTypeCode;
				}
				set
				{
					this.bookTypeCode = value;
				}
			}

			public string CBOOKTYPE
			{
				get
				{
					return this.bookType;
				}
				set
				{
					this.bookType = value;
				}
			}

			public string CBRANCHCODE
			{
				get
				{
					return this.branchCode;
				}
				set
				{
					this.branchCode = value;
				}
			}

			public string CDEALERCODE
			{
				get
				{
					return this.dealerCode;
				}
				set
				{
					this.dealerCode = value;
				}
			}

			public string CFAMILYCODE
			{
				get
				{
					return this.familyCode;
				}
				set
				{
					this.familyCode = value;
				}
			}

			public string CSUBCODE
			{
				get
				{
					return this.subCode;
				}
				set
				{
					this.subCode = value;
				}
			}

			public string CTEAMLEADERCODE
			{
				get
				{
					return this.teamLeaderCode;
				}
				set
				{
					this.teamLeaderCode = value;
				}
			}

			public string CINTRODUCERCODE
			{
				get
				{
					return this.introducerCode;
				}
				set
				{
					this.introducerCode = value;
				}
			}

			public string OPTIONTYPE
			{
				get
				{
					return this.optionType;
				}
				set
				{
					this.optionType = value;
				}
			}

			public double NPURCHQTY
			{
				get
				{
					return this.purchQty;
				}
				set
				{
					this.purchQty = value;
				}
			}

			public double NSTRIKEPRICE
			{
				get
				{
					return this.strikePrice;
				}
				set
				{
					this.strikePrice = value;
				}
			}

			public double NMULTIPLIER
			{
				get
				{
					return this.multiplier;
				}
				set
				{
					this.multiplier = value;
				}
			}

			public double NPURCHVALUE
			{
				get
				{
					return this.purchValue;
				}
				set
				{
					this.purchValue = value;
				}
			}

			public double NSALESQTY
			{
				get
				{
					return this.salesQty;
				}
				set
				{
					this.salesQty = value;
				}
			}

			public double NSALESVALUE
			{
				get
				{
					return this.salesValue;
				}
				set
				{
					this.salesValue = value;
				}
			}

			/// <summary>
			/// Returns only the stored netQty and does not recompute it. After a change to
			/// NPURCHQTY or NSALESQTY, this value must be updated separately if it is meant to
			/// follow them.
			/// </summary>
			public double NNETQTY
			{
				get
				{
					return this.netQty;
				}
				set
				{
					this.netQty = value;
				}
			}

			public double NNETVALUE
			{
				get
				{
					return this.netValue;
				}
				set
				{
					this.netValue = value;
				}
			}

			public double NPAVERAGE
			{
				get
				{
					return this.pAverage;
				}
				set
				{
					this.pAverage = value;
				}
			}

			public double NSAVERAGE
			{
				get
				{
					return this.sAverage;
				}
				set
				{
					this.sAverage = value;
				}
			}

			public double NPURCHAVG
			{
				get
				{
					return this.purchAvg;
				}
				set
				{
					this.purchAvg = value;
				}
			}

			public double NSALESAVG
			{
				get
				{
					return this.salesAvg;
				}
				set
				{
					this.salesAvg = value;
				}
			}

			public double NNETAVERAGE
			{
				get
				{
					return this.netAverage;
				}
				set
				{
					this.netAverage = value;
				}
			}

			public double NMARKET
			{
				get
				{
					return this.market;
				}
				set
				{
					this.market = value;
				}
			}

			public double NPRVCLOSEPRICE
			{
				get
				{
					return this.prvClosePrice;
				}
				set
				{
					this.prvClosePrice = value;
				}
			}

			public double NHIGHPRICE
			{
				get
				{
					return this.highPrice;
				}
				set
				{
					this.highPrice = value;
				}
			}

			public double NLOWPRICE
			{
				get
				{
					return this.lowPrice;
				}
				set
				{
					this.lowPrice = value;
				}
			}

			public double NOPENPRICE
			{
				get
				{
					return this.openPrice;
				}
				set
				{
					this.openPrice = value;
				}
			}

			public double NLOWERCIRCUITLIMIT
			{
				get
				{
					return this.lowerCircuitLimit;
				}
				set
				{
					this.lowerCircuitLimit = value;
				}
			}

			public double NUPPERCIRCUITLIMIT
			{
				get
				{
					return this.upperCircuitLimit;
				}
				set
				{
					this.upperCircuitLimit = value;
				}
			}

			public double NNOOFTRADES
			{
				get
				{
					return this.noOfTrades;
				}
				set
				{
					this.noOfTrades = value;
				}
			}

			public double NVOLTRADEDTODAY
			{
				get
				{
					return this.volTradedToday;
				}
				set
				{
					this.volTradedToday = value;
				}
			}

			/// <summary>
			/// Exposes settlementNumber under a name that differs from its field. Its int value has
			/// no link to the string held by CSETTLEMENT.
			/// </summary>
			public int NSETTLEMENT
			{
				get
				{
					return this.settlementNumber;
				}
				set
				{
					this.settlementNumber = value;
				}
			}

			/// <summary>
			/// Returns DateTime.MinValue until it is set. The setter accepts any DateTime,
			/// including one whose Kind differs from the other date properties.
			/// </summary>
			public DateTime EXPIRYDATE
			{
				get
				{
					return this.expiryDate;
				}
				set
				{
					this.expiryDate = value;
				}
			}

			public DateTime DTRANSACTIONDATE
			{
				get
				{
					return this.transactionDate;
				}
				set
				{
					this.transactionDate = value;
				}
			}

			public double NVOLQUANTITY
			{
				get
				{
					return this.volQuantity;
				}
				set
				{
					this.volQuantity = value;
				}
			}

			public DateTime DLASTUPDATEDATE
			{
				get
				{
					return this.lastUpdateDate;
				}
				set
				{
					this.lastUpdateDate = value;
				}
			}

			/// <summary>
			/// Backed by weekLow52, where the field and the property put the number in different
			/// places. Searching for one name will not find the other.
			/// </summary>
			public double N52WEEKLOW
			{
				get
				{
					return this.weekLow52;
				}
				set
				{
					this.weekLow52 = value;
				}
			}

			public double N52WEEKHIGH
			{
				get
				{
					return this.weekHigh52;
				}
				set
				{
					this.weekHigh52 = value;
				}
			}

			public double NMARKETVALUE
			{
				get
				{
					return this.marketValue;
				}
				set
				{
					this.marketValue = value;
				}
			}

			public double NPROLOSS
			{
				get
				{
					return this.proLoss;
				}
				set
				{
					this.proLoss = value;
				}
			}

			/// <summary>
			/// C# identifiers are case-sensitive. Any code that looks up this member by name must
			/// match the mixed-case spelling exactly, unlike the upper-case names around it.
			/// </summary>
			public int PageSkipPerClient
			{
				get
				{
					return this.pageSkipPerClient;
				}
				set
				{
					this.pageSkipPerClient = value;
				}
			}

			public string CTERMCODE
			{
				get
				{
					return this.termCode;
				}
				set
				{
					this.termCode = value;
				}
			}

			public double NDRQUANTITY
			{
				get
				{
					return this.drQuantity;
				}
				set
				{
					this.drQuantity = value;
				}
			}

			public double NDEBITVALUE
			{
				get
				{
					return this.debitValue;
				}
				set
				{
					this.debitValue = value;
				}
			}

			public double NCRQUANTITY
			{
				get
				{
					return this.crQuantity;
				}
				set
				{
					this.crQuantity = value;
				}
			}

			public double NCREDITVALUE
			{
				get
				{
					return this.creditValue;
				}
				set
				{
					this.creditValue = value;
				}
			}

			/// <summary>
			/// Reads netQuantity, not netQty, so NNETQUANTITY and NNETQTY can return different
			/// numbers for the same row.
			/// </summary>
			public double NNETQUANTITY
			{
				get
				{
					return this.netQuantity;
				}
				set
				{
					this.netQuantity = value;
				}
			}

			public double NDELVALUE
			{
				get
				{
					return this.delValue;
				}
				set
				{
					this.delValue = value;
				}
			}

			public double NAVERAGE
			{
				get
				{
					return this.average;
				}
				set
				{
					this.average = value;
				}
			}

			public double NSPECDRQTY
			{
				get
				{
					return this.specDrQty;
				}
				set
				{
					this.specDrQty = value;
				}
			}

			public double NSPECDRVALUE
			{
				get
				{
					return this.specDrValue;
				}
				set
				{
					this.specDrValue = value;
				}
			}

			public double NSPECCRQTY
			{
				get
				{
					return this.specCrQty;
				}
				set
				{
					this.specCrQty = value;
				}
			}

			public double NSPECCRVALUE
			{
				get
				{
					return this.specCrValue;
				}
				set
				{
					this.specCrValue = value;
				}
			}

			public double NNOOFDAYS
			{
				get
				{
					return this.noOfDays;
				}
				set
				{
					this.noOfDays = value;
				}
			}

			public double NNAVERAGE
			{
				get
				{
					return this.nAverage;
				}
				set
				{
					this.nAverage = value;
				}
			}

			/// <summary>
			/// Also uses mixed case, unlike its neighbours. It returns null until a string is
			/// assigned.
			/// </summary>
			public string Cterminal
			{
				get
				{
					return this.terminal;
				}
				set
				{
					this.terminal = value;
				}
			}

			public double NPURLOT
			{
				get
				{
					return this.purLot;
				}
				set
				{
					this.purLot = value;
				}
			}

			public double NSALELOT
			{
				get
				{
					return this.saleLot;
				}
				set
				{
					this.saleLot = value;
				}
			}

			public double NNETLOT
			{
				get
				{
					return this.netLot;
				}
				set
				{
					this.netLot = value;
				}
			}

			public double NBROKERAGE
			{
				get
				{
					return this.brokerage;
				}
				set
				{
					this.brokerage = value;
				}
			}

			/// <summary>
			/// Paired with NBROKPLUSPROLOSS, but each property reads and writes its own field.
			/// Setting one does not affect the other.
			/// </summary>
			public double BrokPlusPL
			{
				get
				{
					return this.brokPlusPL;
				}
				set
				{
					this.brokPlusPL = value;
				}
			}

			public string CBSESCRIPCODE
			{
				get
				{
					return this.bseScripCode;
				}
				set
				{
					this.bseScripCode = value;
				}
			}

			public string CBSFLAG
			{
				get
				{
					return this.bsFlag;
				}
				set
				{
					this.bsFlag = value;
				}
			}

			public string CISINCODE
			{
				get
				{
					return this.isinCode;
				}
				set
				{
					this.isinCode = value;
				}
			}

			public string CNSESERIES
			{
				get
				{
					return this.nseSeries;
				}
				set
				{
					this.nseSeries = value;
				}
			}

			public string CNSESYMBOL
			{
				get
				{
					return this.nseSymbol;
				}
				set
				{
					this.nseSymbol = value;
				}
			}

			public string CRELATIONSHIPCODE
			{
				get
				{
					return this.relationshipCode;
				}
				set
				{
					this.relationshipCode = value;
				}
			}

			/// <summary>
			/// A string counterpart to NSETTLEMENT. It can be null or empty even when the int
			/// property holds a number, because nothing copies a value between them.
			/// </summary>
			public string CSETTLEMENT
			{
				get
				{
					return this.settlement;
				}
				set
				{
					this.settlement = value;
				}
			}

			public double NBROKPLUSPROLOSS
			{
				get
				{
					return this.brokPlusProLoss;
				}
				set
				{
					this.brokPlusProLoss = value;
				}
			}

			public double NPMKTAVERAGE
			{
				get
				{
					return this.pMktAverage;
				}
				set
				{
					this.pMktAverage = value;
				}
			}

			public double NSMKTAVERAGE
			{
				get
				{
					return this.sMktAverage;
				}
				set
				{
					this.sMktAverage = value;
				}
			}

			/// <summary>
			/// Stored as supplied and kept apart from NPROLOSS and NCROSSCURRPROLOSS. None of the
			/// three is derived from the others here.
			/// </summary>
			public double NTODAYPROLOSS
			{
				get
				{
					return this.todayProLoss;
				}
				set
				{
					this.todayProLoss = value;
				}
			}

			public double NTOTALGST
			{
				get
				{
					return this.totalGst;
				}
				set
				{
					this.totalGst = value;
				}
			}

			public double NTOTALOTHERCHARGES
			{
				get
				{
					return this.totalOtherCharges;
				}
				set
				{
					this.totalOtherCharges = value;
				}
			}

			public double NTOTALSTAMP
			{
				get
				{
					return this.totalStamp;
				}
				set
				{
					this.totalStamp = value;
				}
			}

			public double NTOTALSTTDEL
			{
				get
				{
					return this.totalSttDel;
				}
				set
				{
					this.totalSttDel = value;
				}
			}

			public double NTOTALSTTJOB
			{
				get
				{
					return this.totalSttJob;
				}
				set
				{
					this.totalSttJob = value;
				}
			}

			/// <summary>
			/// The last property in the class, and a plain pass-through like all the others. It
			/// returns null unless a value was set.
			/// </summary>
			public string SUBFAMILY
			{
				get
				{
					return this.subFamily;
				}
				set
				{
					this.subFamily = value;
				}
			}
		}
	}
}
