/*
 * Turns DataTable results into typed lists for the derivatives client bill: client listings, bill
 * lines, and exchange registration details. Each method projects every DataRow once into a new
 * object and builds the list with ToList, so the table is not read again later. Most fields are
 * read only when their column exists and otherwise take a default, which lets one mapper serve
 * tables that carry different column sets. The methods share no state and can be called in any
 * order. They rely on bllBase for value conversion and on HideChargesStartWithStar for marker
 * text.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Linq;
using LdMobileBOService;
using static PelriZa.Model;

namespace SolvoRa.Report.Report.MainReport
{
    public partial class ClientBillDerivatives : ReportBase
    {
        /// <summary>
        /// Load Client Listing
        /// </summary>
        /// <param name="vDataTable"></param>
        /// <returns></returns>
        public List<getClientlisttable> LoadGetClientListing(DataTable vDataTable)
        {
            // OOWNCODE falls back to CSCRIPCODE and FIBSACCT falls back to CSCRIPNAME, then to an
            // empty string. When the CCORRADDRESS1 column exists, a non-blank value there switches
            // all six address fields to the CCORR columns and NCORRPINCODE, and a blank value
            // switches them to ADDRESS1 through COUNTRY. Whichever set is chosen is then read
            // without a column check. For example, a CCORRADDRESS1 holding only spaces gives
            // Address2 from ADDRESS2. RECORDNUMBER is the row's position from Rows.IndexOf plus
            // one, so the first row gets 1.
            return vDataTable.Rows.OfType<DataRow>().Select(dr =>
            new getClientlisttable()
            {
                OOWNCODE = vDataTable.Columns.Contains("OOWNCODE") ? bllBase.StringWithoutTrim(dr["OOWNCODE"]) : (vDataTable.Columns.Contains("CSCRIPCODE") ? bllBase.StringWithoutTrim(dr["CSCRIPCODE"]) : string.Empty),
                FIBSACCT = vDataTable.Columns.Contains("FIBSACCT") ? bllBase.StringWithoutTrim(dr["FIBSACCT"]) : (vDataTable.Columns.Contains("CSCRIPNAME") ? bllBase.StringWithoutTrim(dr["CSCRIPNAME"]) : string.Empty),
                BRCODE = vDataTable.Columns.Contains("BRCODE") ? bllBase.StringWithoutTrim(dr["BRCODE"]) : "",
                CTERMCODE = vDataTable.Columns.Contains("CTERMCODE") ? bllBase.StringWithoutTrim(dr["CTERMCODE"]) : "",
                FIBSTYPE = vDataTable.Columns.Contains("FIBSTYPE") ? bllBase.StringWithoutTrim(dr["FIBSTYPE"]) : "",
                CODE = vDataTable.Columns.Contains("CODE") ? bllBase.StringWithoutTrim(dr["CODE"]) : "",
                FAMILY = vDataTable.Columns.Contains("FAMILY") ? bllBase.StringWithoutTrim(dr["FAMILY"]) : "",
                SUBCODE = vDataTable.Columns.Contains("SUBCODE") ? bllBase.StringWithoutTrim(dr["SUBCODE"]) : "",
                GROUPCODE = vDataTable.Columns.Contains("GROUPCODE") ? bllBase.StringWithoutTrim(dr["GROUPCODE"]) : "",
                SUBFAMILY = vDataTable.Columns.Contains("SUBFAMILY") ? bllBase.StringWithoutTrim(dr["SUBFAMILY"]) : "",
                CINTRODUCERCODE = vDataTable.Columns.Contains("CINTRODUCERCODE") ? bllBase.StringWithoutTrim(dr["CINTRODUCERCODE"]) : "",
                CRELATIONSHIPCODE = vDataTable.Columns.Contains("CRELATIONSHIPCODE") ? bllBase.StringWithoutTrim(dr["CRELATIONSHIPCODE"]) : "",
                DEALERCODE = vDataTable.Columns.Contains("DEALERCODE") ? bllBase.StringWithoutTrim(dr["DEALERCODE"]) : "",
                TOTALRECORDS = vDataTable.Columns.Contains("NTOTALRECORDS") ? bllBase.Int64(dr["NTOTALRECORDS"]) : 0,
                TOMailAddress = vDataTable.Columns.Contains("cEmailaddress") ? bllBase.String(dr["cEmailaddress"]) : "",
                CCMailAddress = vDataTable.Columns.Contains("cEmailcc") ? bllBase.String(dr["cEmailcc"]) : "",
                BCCMailAddress = vDataTable.Columns.Contains("cEmailbcc") ? bllBase.String(dr["cEmailbcc"]) : "",
                Address1 = vDataTable.Columns.Contains("CCORRADDRESS1") ? (string.IsNullOrWhiteSpace(bllBase.String(dr["CCORRADDRESS1"])) ? bllBase.String(dr["ADDRESS1"]) : bllBase.String(dr["CCORRADDRESS1"])) : (vDataTable.Columns.Contains("ADDRESS1") ? bllBase.String(dr["ADDRESS1"]) : ""),
                Address2 = vDataTable.Columns.Contains("CCORRADDRESS1") ? (string.IsNullOrWhiteSpace(bllBase.String(dr["CCORRADDRESS1"])) ? bllBase.String(dr["ADDRESS2"]) : bllBase.String(dr["CCORRADDRESS2"])) : (vDataTable.Columns.Contains("ADDRESS2") ? bllBase.String(dr["ADDRESS2"]) : ""),
                Address3 = vDataTable.Columns.Contains("CCORRADDRESS1") ? (string.IsNullOrWhiteSpace(bllBase.String(dr["CCORRADDRESS1"])) ? bllBase.String(dr["ADDRESS3"]) : bllBase.String(dr["CCORRADDRESS3"])) : (vDataTable.Columns.Contains("ADDRESS3") ? bllBase.String(dr["ADDRESS3"]) : ""),
                CityName = vDataTable.Columns.Contains("CCORRADDRESS1") ? (string.IsNullOrWhiteSpace(bllBase.String(dr["CCORRADDRESS1"])) ? bllBase.String(dr["CCITY"]) : bllBase.String(dr["CCORRCITY"])) : (vDataTable.Columns.Contains("CCITY") ? bllBase.String(dr["CCITY"]) : ""),
                PinCode = vDataTable.Columns.Contains("CCORRADDRESS1") ? (string.IsNullOrWhiteSpace(bllBase.String(dr["CCORRADDRESS1"])) ? bllBase.String(dr["PINCODE"]) : bllBase.String(dr["NCORRPINCODE"])) : (vDataTable.Columns.Contains("PINCODE") ? bllBase.String(dr["PINCODE"]) : ""),
                Country = vDataTable.Columns.Contains("CCORRADDRESS1") ? (string.IsNullOrWhiteSpace(bllBase.String(dr["CCORRADDRESS1"])) ? bllBase.String(dr["COUNTRY"]) : bllBase.String(dr["CCORRCOUNTRY"])) : (vDataTable.Columns.Contains("COUNTRY") ? bllBase.String(dr["COUNTRY"]) : ""),
                TEAMLEADER = vDataTable.Columns.Contains("CTEAMLEADER") ? bllBase.String(dr["CTEAMLEADER"]) : "",
                PANNumber = vDataTable.Columns.Contains("CPANNUMBER") ? bllBase.String(dr["CPANNUMBER"]) : "",

                RECORDNUMBER = vDataTable.Rows.IndexOf(dr) + 1
            }).ToList();
        }

        /// <summary>
        /// Load Get Client Bill
        /// </summary>
        /// <param name="vDataTable"></param>
        /// <returns></returns>
        public List<GetClientBill> LoadGetClientBill(DataTable vDataTable,bool HideChargesSymbol)
        {
            // This typed null lets the date conditionals below have the type DateTime?. A bare
            // null next to a DateTime in a ?: expression does not compile in this language
            // version.
            DateTime? tempDate = null;
            // This is the null used for blank amount, quantity and rate cells. Keeping it typed
            // double? makes each ?: branch produce a nullable result.
            double? tempBlank = null;
            // Credit fields hold the sell side and debit fields hold the buy side, as NSELLMARKET
            // reading NCRMARKET shows. When a side's marker contains "M/", the amount is rate
            // times quantity and both quantity and rate are left null. For example, rate 250.5 and
            // quantity 100 give an amount of 25050. Otherwise an amount, quantity or rate equal to
            // exactly 0 becomes null so the bill shows a blank. Once NCRAMOUNT is present,
            // CCRMARKER, NCRRATE and NCRQUANTITY are read without checks, and the same holds for
            // the debit columns. The "M/" test reads the raw marker, so hiding starred charges
            // never changes which formula applies. When HideChargesSymbol is set, only CCRMARKER,
            // CDRMARKER and CSCRIPCODE go through HideChargesStartWithStar. Missing text columns
            // from CEXCH to CSCRIPNAME default to a single space, while the hierarchy fields
            // default to an empty string. Missing dates stay null. The hierarchy codes keep their
            // surrounding spaces through StringWithoutTrim, while the names are read with String.
            return vDataTable.Rows.OfType<DataRow>().Select(dr => new GetClientBill()
            {
                DCREDITDATE = vDataTable.Columns.Contains("DCREDITDATE") ? (DateTime?)(bllBase.DateTime(dr["DCREDITDATE"])) : tempDate,
                DEXPIRYDATE = vDataTable.Columns.Contains("DEXPIRYDATE") ? (DateTime?)(bllBase.DateTime(dr["DEXPIRYDATE"])) : tempDate,
                DDREDITDATE = vDataTable.Columns.Contains("DDEBITDATE") ? (DateTime?)(bllBase.DateTime(dr["DDEBITDATE"])) : tempDate,
                NSETTLEMENT = vDataTable.Columns.Contains("NSETTLEMENT") ? bllBase.Int64(dr["NSETTLEMENT"]) : 0,
                NMULTIPLY = vDataTable.Columns.Contains("NMULTIPLY") ? bllBase.Double(dr["NMULTIPLY"]) : 0,
                NSTRIKPRICE = vDataTable.Columns.Contains("NSTRIKEPRICE") ? bllBase.Double(dr["NSTRIKEPRICE"]) : 0,
                NCRTRANSNO = vDataTable.Columns.Contains("NCRTRANNO") ? bllBase.Double(dr["NCRTRANNO"]) : 0,
                NDRTRANSNO = vDataTable.Columns.Contains("NDRTRANSNO") ? bllBase.Double(dr["NDRTRANSNO"]) : 0,
                NCRNOTINCL = vDataTable.Columns.Contains("CNOTINCLCR") ? bllBase.String(dr["CNOTINCLCR"]) : "",
                NDRNOTINCL = vDataTable.Columns.Contains("CNOTINCLDR") ? bllBase.String(dr["CNOTINCLDR"]) : "",
                NCRBROK = vDataTable.Columns.Contains("NCREDITBROK") ? bllBase.Double(dr["NCREDITBROK"]) : 0,
                NDRBROK = vDataTable.Columns.Contains("NDEBITBROK") ? bllBase.Double(dr["NDEBITBROK"]) : 0,
                NCRAMOUNT = vDataTable.Columns.Contains("NCRAMOUNT") ? (bllBase.String(dr["CCRMARKER"]).Contains("M/") ? (Double?)(bllBase.Double(dr["NCRRATE"]) * bllBase.Double(dr["NCRQUANTITY"]))
                : (bllBase.Double(dr["NCRAMOUNT"]).Equals(0) ? tempBlank : bllBase.Double(dr["NCRAMOUNT"]))) : tempBlank,
                NCRQTY = vDataTable.Columns.Contains("NCRQUANTITY") ? (bllBase.String(dr["CCRMARKER"]).Contains("M/") ? tempBlank
                : (bllBase.Double(dr["NCRQUANTITY"]).Equals(0) ? tempBlank : bllBase.Double(dr["NCRQUANTITY"]))) : tempBlank,
                NCRRATE = vDataTable.Columns.Contains("NCRRATE") ? (bllBase.String(dr["CCRMARKER"]).Contains("M/") ? tempBlank : (bllBase.Double(dr["NCRRATE"]).Equals(0) ? tempBlank
                : bllBase.Double(dr["NCRRATE"]))) : tempBlank,

                NDRAMOUNT = vDataTable.Columns.Contains("NDRAMOUNT") ? (bllBase.String(dr["CDRMARKER"]).Contains("M/")
                ? (Double?)(bllBase.Double(dr["NDRRATE"]) * bllBase.Double(dr["NDRQUANTITY"]))
                : (bllBase.Double(dr["NDRAMOUNT"]).Equals(0) ? tempBlank : bllBase.Double(dr["NDRAMOUNT"]))) : tempBlank,
                NDRQTY = vDataTable.Columns.Contains("NDRQUANTITY") ? (bllBase.String(dr["CDRMARKER"]).Contains("M/") ? tempBlank
                : (bllBase.Double(dr["NDRQUANTITY"]).Equals(0) ? tempBlank : bllBase.Double(dr["NDRQUANTITY"]))) : tempBlank,

                NDRRATE = vDataTable.Columns.Contains("NDRRATE") ? (bllBase.String(dr["CDRMARKER"]).Contains("M/") ? tempBlank : (bllBase.Double(dr["NDRRATE"]).Equals(0) ? tempBlank
                : bllBase.Double(dr["NDRRATE"]))) : tempBlank,
                CEXCH = vDataTable.Columns.Contains("CEXCHCODE") ? bllBase.String(dr["CEXCHCODE"]) : " ",
                CBOOKTYPE = vDataTable.Columns.Contains("CBOOKTYPE") ? bllBase.String(dr["CBOOKTYPE"]) : " ",
                CCRMARKER = vDataTable.Columns.Contains("CCRMARKER") ? HideChargesSymbol ? HideChargesStartWithStar(dr, "CCRMARKER") : bllBase.String(dr["CCRMARKER"]) : " ",
                CSCRIPCODE = vDataTable.Columns.Contains("CSCRIPCODE") ? HideChargesSymbol ? HideChargesStartWithStar(dr, "CSCRIPCODE") : bllBase.String(dr["CSCRIPCODE"]) : " ",
                CSCRIPNAME = vDataTable.Columns.Contains("CSCRIPNAME") ? bllBase.String(dr["CSCRIPNAME"]) : " ",
                COPTIONTYPE = vDataTable.Columns.Contains("COPTIONTYPE") ? bllBase.String(dr["COPTIONTYPE"]) : " ",
                CBOOKTYPECODE = vDataTable.Columns.Contains("CBOOKTYPECODE") ? bllBase.String(dr["CBOOKTYPECODE"]) : " ",
                CCLIENTCODE = vDataTable.Columns.Contains("CCLIENTCODE") ? bllBase.String(dr["CCLIENTCODE"]) : " ",
                CCLIENTNAME = vDataTable.Columns.Contains("CCLIENTNAME") ? bllBase.String(dr["CCLIENTNAME"]) ?? " " : " ",
                CDRMARKER = vDataTable.Columns.Contains("CDRMARKER") ? HideChargesSymbol ? HideChargesStartWithStar(dr, "CDRMARKER") : bllBase.String(dr["CDRMARKER"]) : " ",
                CBUYINDICATOR = vDataTable.Columns.Contains("CBUYINDICATOR") ? bllBase.String(dr["CBUYINDICATOR"]) : " ",
                CSELLINDICATOR = vDataTable.Columns.Contains("CSELLINDICATOR") ? bllBase.String(dr["CSELLINDICATOR"]) : " ",
                NPRODUCTCODE = vDataTable.Columns.Contains("NPRODUCTCODE") ? bllBase.Double(dr["NPRODUCTCODE"]) : 0,
                NSELLMARKET = vDataTable.Columns.Contains("NCRMARKET") ? bllBase.Double(dr["NCRMARKET"]) : 0,
                NBUYMARKET = vDataTable.Columns.Contains("NDRMARKET") ? bllBase.Double(dr["NDRMARKET"]) : 0,
                NSELLDELQTY = vDataTable.Columns.Contains("NSELLDELQTY") ? bllBase.Double(dr["NSELLDELQTY"]) : 0,
                NBUYDELQTY = vDataTable.Columns.Contains("NBUYDELQTY") ? bllBase.Double(dr["NBUYDELQTY"]) : 0,
                PCSCRIPNAME = vDataTable.Columns.Contains("CPRINTSCRIPNAME") ? bllBase.String(dr["CPRINTSCRIPNAME"]) : " ",
                NSPECPROLOSS = vDataTable.Columns.Contains("NSPECPROLOSS") ? bllBase.Double(dr["NSPECPROLOSS"]) : 0,
                Cfamilyname = vDataTable.Columns.Contains("CFAMILYNAME") ? bllBase.String(dr["CFAMILYNAME"]) : "",
                Csubfamilyname = vDataTable.Columns.Contains("CSUBFAMILYNAME") ? bllBase.String(dr["CSUBFAMILYNAME"]) : "",
                Cdealername = vDataTable.Columns.Contains("CDEALERNAME") ? bllBase.String(dr["CDEALERNAME"]) : "",
                Cteamleadername = vDataTable.Columns.Contains("CTEAMLEADERNAME") ? bllBase.String(dr["CTEAMLEADERNAME"]) : "",
                Cintroducername = vDataTable.Columns.Contains("CINTRODUCERNAME") ? bllBase.String(dr["CINTRODUCERNAME"]) : "",
                Crelationshipname = vDataTable.Columns.Contains("CRELATIONSHIPNAME") ? bllBase.String(dr["CRELATIONSHIPNAME"]) : "",
                Cnationalheadcode = vDataTable.Columns.Contains("CNATIONALHEADCODE") ? bllBase.String(dr["CNATIONALHEADCODE"]) : "",
                Cnationalheadname = vDataTable.Columns.Contains("CNATIONALHEADNAME") ? bllBase.String(dr["CNATIONALHEADNAME"]) : "",
                Cregionalheadcode = vDataTable.Columns.Contains("CREGIONALHEADCODE") ? bllBase.String(dr["CREGIONALHEADCODE"]) : "",
                Cregionalheadname = vDataTable.Columns.Contains("CREGIONALHEADNAME") ? bllBase.String(dr["CREGIONALHEADNAME"]) : "",
                Cregionalmanagercode = vDataTable.Columns.Contains("CREGIONALMANAGERCODE") ? bllBase.String(dr["CREGIONALMANAGERCODE"]) : "",
                Cregionalmanagername = vDataTable.Columns.Contains("CREGIONALMANAGERNAME") ? bllBase.String(dr["CREGIONALMANAGERNAME"]) : "",
                Careamanagercode = vDataTable.Columns.Contains("CAREAMANAGERCODE") ? bllBase.String(dr["CAREAMANAGERCODE"]) : "",
                Careamanagername = vDataTable.Columns.Contains("CAREAMANAGERNAME") ? bllBase.String(dr["CAREAMANAGERNAME"]) : "",
                Cbranchmanagercode = vDataTable.Columns.Contains("CBRANCHMANAGERCODE") ? bllBase.String(dr["CBRANCHMANAGERCODE"]) : "",
                Cbranchmanagername = vDataTable.Columns.Contains("CBRANCHMANAGERNAME") ? bllBase.String(dr["CBRANCHMANAGERNAME"]) : "",
                Cclusterheadcode = vDataTable.Columns.Contains("CCLUSTERHEADCODE") ? bllBase.String(dr["CCLUSTERHEADCODE"]) : "",
                Cclusterheadname = vDataTable.Columns.Contains("CCLUSTERHEADNAME") ? bllBase.String(dr["CCLUSTERHEADNAME"]) : "",
                Cteammanagercode = vDataTable.Columns.Contains("CTEAMMANAGERCODE") ? bllBase.String(dr["CTEAMMANAGERCODE"]) : "",
                Cteammanagername = vDataTable.Columns.Contains("CTEAMMANAGERNAME") ? bllBase.String(dr["CTEAMMANAGERNAME"]) : "",
                Crocode = vDataTable.Columns.Contains("CREGIONCODE") ? bllBase.String(dr["CREGIONCODE"]) : "",
                Croname = vDataTable.Columns.Contains("CREGIONNAME") ? bllBase.String(dr["CREGIONNAME"]) : "",
                Czocode = vDataTable.Columns.Contains("CZONALCODE") ? bllBase.String(dr["CZONALCODE"]) : "",
                Czoname = vDataTable.Columns.Contains("CZONALNAME") ? bllBase.String(dr["CZONALNAME"]) : "",
                CBranchName = vDataTable.Columns.Contains("CBRANCHNAME") ? bllBase.String(dr["CBRANCHNAME"]) : "",
                Cfamilycode = vDataTable.Columns.Contains("CFAMILY") ? bllBase.StringWithoutTrim(dr["CFAMILY"]) : "",
                Csubfamily = vDataTable.Columns.Contains("CSUBFAMILY") ? bllBase.StringWithoutTrim(dr["CSUBFAMILY"]) : "",
                Cintroducercode = vDataTable.Columns.Contains("CINTRODUCERCODE") ? bllBase.StringWithoutTrim(dr["CINTRODUCERCODE"]) : "",
                Crelationshipcode = vDataTable.Columns.Contains("CRELATIONSHIPCODE") ? bllBase.StringWithoutTrim(dr["CRELATIONSHIPCODE"]) : "",
                Cdealercode = vDataTable.Columns.Contains("CDEALERCODE") ? bllBase.StringWithoutTrim(dr["CDEALERCODE"]) : "",
                Cterminalcode = vDataTable.Columns.Contains("CTERMCODE") ? bllBase.StringWithoutTrim(dr["CTERMCODE"]) : "",
                Cteamleadercode = vDataTable.Columns.Contains("CTEAMLEADER") ? bllBase.StringWithoutTrim(dr["CTEAMLEADER"]) : "",
                CBRANCHCODE = vDataTable.Columns.Contains("CBRANCHCODE") ? bllBase.StringWithoutTrim(dr["CBRANCHCODE"]) : "",
                CMAINBUYEXCHCODE = vDataTable.Columns.Contains("CMAINBUYEXCHCODE") ? bllBase.StringWithoutTrim(dr["CMAINBUYEXCHCODE"]) : "",
                CMAINBUYBOOKTYPECODE = vDataTable.Columns.Contains("CMAINBUYBOOKTYPECODE") ? bllBase.StringWithoutTrim(dr["CMAINBUYBOOKTYPECODE"]) : "",
                NMAINBUYVALLAN = vDataTable.Columns.Contains("NMAINBUYVALLAN") ? bllBase.Double (dr["NMAINBUYVALLAN"]) : 0,
                CMAINBUYBOOKTYPE = vDataTable.Columns.Contains("CMAINBUYBOOKTYPE") ? bllBase.StringWithoutTrim(dr["CMAINBUYBOOKTYPE"]) : "",
                CMAINSELLEXCHCODE = vDataTable.Columns.Contains("CMAINSELLEXCHCODE") ? bllBase.StringWithoutTrim(dr["CMAINSELLEXCHCODE"]) : "",
                CMAINSELLBOOKTYPECODE = vDataTable.Columns.Contains("CMAINSELLBOOKTYPECODE") ? bllBase.StringWithoutTrim(dr["CMAINSELLBOOKTYPECODE"]) : "",
                NMAINSELLVALLAN = vDataTable.Columns.Contains("NMAINSELLVALLAN") ? bllBase.Double(dr["NMAINSELLVALLAN"]) : 0,
                CMAINSELLBOOKTYPE = vDataTable.Columns.Contains("CMAINSELLBOOKTYPE") ? bllBase.StringWithoutTrim(dr["CMAINSELLBOOKTYPE"]) : "",
            }).ToList();
        }
        

        /// <summary>
        /// Load Sebi Registration and Jurisdiction
        /// </summary>
        /// <param name="vDataTable"></param>
        /// <returns></returns>
        public List<GetSebiRegJurisdiction> LoadGetSebiReg(DataTable vDataTable)
        {
            // EXCHANGE and SEBINO are read without a column check, so the table must contain both.
            // JURIDICATION, CCINNUMBER and FUTCLEARING fall back to an empty string. LPRINTBALANCE
            // is read as an Int32 and falls back to 0 when the column is absent.
            return vDataTable.Rows.OfType<DataRow>().Select(dr => new GetSebiRegJurisdiction()
            {
                CEXCHCODE = bllBase.String(dr["EXCHANGE"]),
                CSEBIREGNO = bllBase.String(dr["SEBINO"]),
                JURIDICATION = vDataTable.Columns.Contains("JURIDICATION") ? bllBase.String(dr["JURIDICATION"]) : string.Empty,
                CCINNUMBER = vDataTable.Columns.Contains("CCINNUMBER") ? bllBase.String(dr["CCINNUMBER"]) : string.Empty,
                CLEARINGNO = vDataTable.Columns.Contains("FUTCLEARING") ? bllBase.String(dr["FUTCLEARING"]) : string.Empty,
                NPrintLedgerBalance = vDataTable.Columns.Contains("LPRINTBALANCE") ? bllBase.Int32(dr["LPRINTBALANCE"]) : 0
            }).ToList();
        }
    }
}
