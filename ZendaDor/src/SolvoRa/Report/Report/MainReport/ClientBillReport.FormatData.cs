/*
 * Turns single rows of report query results into the model objects a client bill report binds to,
 * one DataRow per call. Each of the three methods builds one model type. For nearly every property
 * it first asks the supplied DataTable whether the source column exists, reads the row value
 * through bllBase converters when it does, and uses a fixed default when it does not. Bill rows
 * also blank out zero amounts, derive amounts for some markers, and can pass marker and scrip
 * codes through HideChargesStartWithStar. Client list rows choose between correspondence and
 * ordinary address columns and carry their 1-based row position.
 */
using DevExpress.XtraReports.UI;
using LdMobileBOService;
using static PelriZa.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SolvoRa.Report.Report.MainReport
{
    public partial class ClientBillReport : ReportBase
    {
        /// <summary>
        /// Method to Format the Get Client Bill Data Model Details. 
        /// </summary>
        public PelriZa.Model.GetClientBill FormatGetClientBillData(System.Data.DataRow dr, System.Data.DataTable vDataTable, bool HideChargesSymbol)
        {
            // Typed null for the three date properties when their column is absent. A present
            // column always goes through bllBase.DateTime, so these dates are null from this
            // variable only when the column itself is missing.
            System.DateTime? tempDate = null;
            // Typed null shared by the six credit and debit amount, quantity and rate properties,
            // so each conditional yields double?. It covers three cases: the column is missing,
            // the stored value equals 0, or the value is suppressed by a marker containing M/. A
            // report bound to these fields therefore sees null, not 0, for such cells.
            double? tempBlank = null;

            // Credit and debit sides follow the same rules, each from its own columns. Credit
            // example with CCRMARKER containing M/, NCRRATE 2.5 and NCRQUANTITY 40: NCRAMOUNT
            // becomes 2.5 × 40 = 100, while NCRQTY and NCRRATE become null. The product is not
            // tested for zero, so a rate of 0 gives 0 rather than null. With any other marker, an
            // NCRAMOUNT of 0 becomes null. When HideChargesSymbol is true, CCRMARKER, CDRMARKER
            // and CSCRIPCODE take the value HideChargesStartWithStar returns for their column. The
            // M/ test still reads the unaltered marker through bllBase.String.
            PelriZa.Model.GetClientBill obj = new PelriZa.Model.GetClientBill()
            {
                DCREDITDATE = vDataTable.Columns.Contains("DCREDITDATE") ? (System.DateTime?)bllBase.DateTime(dr["DCREDITDATE"]) : tempDate,
                DEXPIRYDATE = vDataTable.Columns.Contains("DEXPIRYDATE") ? (System.DateTime?)bllBase.DateTime(dr["DEXPIRYDATE"]) : tempDate,
                DDREDITDATE = vDataTable.Columns.Contains("DDEBITDATE") ? (System.DateTime?)bllBase.DateTime(dr["DDEBITDATE"]) : tempDate,
                NSETTLEMENT = vDataTable.Columns.Contains("NSETTLEMENT") ? bllBase.Int64(dr["NSETTLEMENT"]) : 0,
                NMULTIPLY = vDataTable.Columns.Contains("NMULTIPLY") ? bllBase.Double(dr["NMULTIPLY"]) : 0,
                NSTRIKPRICE = vDataTable.Columns.Contains("NSTRIKEPRICE") ? bllBase.Double(dr["NSTRIKEPRICE"]) : 0D,
                NCRTRANSNO = vDataTable.Columns.Contains("NCRTRANNO") ? bllBase.Double(dr["NCRTRANNO"]) : 0,
                NDRTRANSNO = vDataTable.Columns.Contains("NDRTRANSNO") ? bllBase.Double(dr["NDRTRANSNO"]) : 0,
                NCRNOTINCL = vDataTable.Columns.Contains("CNOTINCLCR") ? bllBase.String(dr["CNOTINCLCR"], true) : "",
                NDRNOTINCL = vDataTable.Columns.Contains("CNOTINCLDR") ? bllBase.String(dr["CNOTINCLDR"], true) : "",
                NCRBROK = vDataTable.Columns.Contains("NCREDITBROK") ? bllBase.Double(dr["NCREDITBROK"]) : 0D,
                NDRBROK = vDataTable.Columns.Contains("NDEBITBROK") ? bllBase.Double(dr["NDEBITBROK"]) : 0D,
                NCRAMOUNT = vDataTable.Columns.Contains("NCRAMOUNT") ? bllBase.String(dr["CCRMARKER"], true).Contains("M/") ? (bllBase.Double(dr["NCRRATE"]) * bllBase.Double(dr["NCRQUANTITY"])) : (bllBase.Double(dr["NCRAMOUNT"]).Equals(0) ? tempBlank : (bllBase.Double(dr["NCRAMOUNT"]))) : tempBlank,
                NCRQTY = vDataTable.Columns.Contains("NCRQUANTITY") ? bllBase.String(dr["CCRMARKER"], true).Contains("M/") ? tempBlank : (bllBase.Double(dr["NCRQUANTITY"]).Equals(0) ? tempBlank : (bllBase.Double(dr["NCRQUANTITY"]))) : tempBlank,
                NCRRATE = vDataTable.Columns.Contains("NCRRATE") ? bllBase.String(dr["CCRMARKER"], true).Contains("M/") ? tempBlank : (bllBase.Double(dr["NCRRATE"]).Equals(0) ? tempBlank : (bllBase.Double(dr["NCRRATE"]))) : tempBlank,
                NDRAMOUNT = vDataTable.Columns.Contains("NDRAMOUNT") ? bllBase.String(dr["CDRMARKER"], true).Contains("M/") ? (bllBase.Double(dr["NDRRATE"]) * bllBase.Double(dr["NDRQUANTITY"])) : (bllBase.Double(dr["NDRAMOUNT"]).Equals(0) ? tempBlank : (bllBase.Double(dr["NDRAMOUNT"]))) : tempBlank,
                NDRQTY = vDataTable.Columns.Contains("NDRQUANTITY") ? bllBase.String(dr["CDRMARKER"], true).Contains("M/") ? tempBlank : (bllBase.Double(dr["NDRQUANTITY"]).Equals(0) ? tempBlank : (bllBase.Double(dr["NDRQUANTITY"]))) : tempBlank,
                NDRRATE = vDataTable.Columns.Contains("NDRRATE") ? bllBase.String(dr["CDRMARKER"], true).Contains("M/") ? tempBlank : (bllBase.Double(dr["NDRRATE"]).Equals(0) ? tempBlank : (bllBase.Double(dr["NDRRATE"]))) : tempBlank,
                CEXCH = vDataTable.Columns.Contains("CEXCHCODE") ? bllBase.String(dr["CEXCHCODE"], true) : " ",
                CBOOKTYPE = vDataTable.Columns.Contains("CBOOKTYPE") ? bllBase.String(dr["CBOOKTYPE"], true) : " ",
                CCRMARKER = vDataTable.Columns.Contains("CCRMARKER") ? HideChargesSymbol ? HideChargesStartWithStar(dr, "CCRMARKER") : bllBase.String(dr["CCRMARKER"], true) : " ",
                CSCRIPCODE = vDataTable.Columns.Contains("CSCRIPCODE") ? HideChargesSymbol ? HideChargesStartWithStar(dr, "CSCRIPCODE") : bllBase.String(dr["CSCRIPCODE"], true) : " ",
                CSCRIPNAME = vDataTable.Columns.Contains("CSCRIPNAME") ? bllBase.String(dr["CSCRIPNAME"], true) : " ",
                COPTIONTYPE = vDataTable.Columns.Contains("COPTIONTYPE") ? bllBase.String(dr["COPTIONTYPE"], true) : " ",
                CBOOKTYPECODE = vDataTable.Columns.Contains("CBOOKTYPECODE") ? bllBase.String(dr["CBOOKTYPECODE"], true) : " ",
                CCLIENTCODE = vDataTable.Columns.Contains("CCLIENTCODE") ? bllBase.String(dr["CCLIENTCODE"], true) : " ",
                CCLIENTNAME = vDataTable.Columns.Contains("CCLIENTNAME") ? bllBase.String(dr["CCLIENTNAME"], true) : " ",
                CDRMARKER = vDataTable.Columns.Contains("CDRMARKER") ? HideChargesSymbol ? HideChargesStartWithStar(dr, "CDRMARKER") : bllBase.String(dr["CDRMARKER"], true) : " ",

                CBUYINDICATOR = vDataTable.Columns.Contains("CBUYINDICATOR") ? bllBase.String(dr["CBUYINDICATOR"], true) : " ",
                CSELLINDICATOR = vDataTable.Columns.Contains("CSELLINDICATOR") ? bllBase.String(dr["CSELLINDICATOR"], true) : " ",
                NPRODUCTCODE = vDataTable.Columns.Contains("NPRODUCTCODE") ? bllBase.Double(dr["NPRODUCTCODE"]) : 0,
                NSELLMARKET = vDataTable.Columns.Contains("NCRMARKET") ? bllBase.Double(dr["NCRMARKET"]) : 0,
                NBUYMARKET = vDataTable.Columns.Contains("NDRMARKET") ? bllBase.Double(dr["NDRMARKET"]) : 0,
                NSELLDELQTY = vDataTable.Columns.Contains("NSELLDELQTY") ? bllBase.Double(dr["NSELLDELQTY"]) : 0,
                NBUYDELQTY = vDataTable.Columns.Contains("NBUYDELQTY") ? bllBase.Double(dr["NBUYDELQTY"]) : 0,
                PCSCRIPNAME = vDataTable.Columns.Contains("CPRINTSCRIPNAME") ? bllBase.String(dr["CPRINTSCRIPNAME"], true) : " ",
                NSPECPROLOSS = vDataTable.Columns.Contains("NSPECPROLOSS") ? bllBase.Double(dr["NSPECPROLOSS"]) : 0,

                Cfamilyname = vDataTable.Columns.Contains("CFAMILYNAME") ? bllBase.String(dr["CFAMILYNAME"], true) : "",
                Csubfamilyname = vDataTable.Columns.Contains("CSUBFAMILYNAME") ? bllBase.String(dr["CSUBFAMILYNAME"], true) : "",
                Cdealername = vDataTable.Columns.Contains("CDEALERNAME") ? bllBase.String(dr["CDEALERNAME"], true) : "",
                Cteamleadername = vDataTable.Columns.Contains("CTEAMLEADERNAME") ? bllBase.String(dr["CTEAMLEADERNAME"], true) : "",
                Cintroducername = vDataTable.Columns.Contains("CINTRODUCERNAME") ? bllBase.String(dr["CINTRODUCERNAME"], true) : "",
                Crelationshipname = vDataTable.Columns.Contains("CRELATIONSHIPNAME") ? bllBase.String(dr["CRELATIONSHIPNAME"], true) : "",
                Cnationalheadcode = vDataTable.Columns.Contains("CNATIONALHEADCODE") ? bllBase.String(dr["CNATIONALHEADCODE"], true) : "",
                Cnationalheadname = vDataTable.Columns.Contains("CNATIONALHEADNAME") ? bllBase.String(dr["CNATIONALHEADNAME"], true) : "",
                Cregionalheadcode = vDataTable.Columns.Contains("CREGIONALHEADCODE") ? bllBase.String(dr["CREGIONALHEADCODE"], true) : "",
                Cregionalheadname = vDataTable.Columns.Contains("CREGIONALHEADNAME") ? bllBase.String(dr["CREGIONALHEADNAME"], true) : "",
                Cregionalmanagercode = vDataTable.Columns.Contains("CREGIONALMANAGERCODE") ? bllBase.String(dr["CREGIONALMANAGERCODE"], true) : "",
                Cregionalmanagername = vDataTable.Columns.Contains("CREGIONALMANAGERNAME") ? bllBase.String(dr["CREGIONALMANAGERNAME"], true) : "",
                Careamanagercode = vDataTable.Columns.Contains("CAREAMANAGERCODE") ? bllBase.String(dr["CAREAMANAGERCODE"], true) : "",
                Careamanagername = vDataTable.Columns.Contains("CAREAMANAGERNAME") ? bllBase.String(dr["CAREAMANAGERNAME"], true) : "",
                Cbranchmanagercode = vDataTable.Columns.Contains("CBRANCHMANAGERCODE") ? bllBase.String(dr["CBRANCHMANAGERCODE"], true) : "",
                Cbranchmanagername = vDataTable.Columns.Contains("CBRANCHMANAGERNAME") ? bllBase.String(dr["CBRANCHMANAGERNAME"], true) : "",
                Cclusterheadcode = vDataTable.Columns.Contains("CCLUSTERHEADCODE") ? bllBase.String(dr["CCLUSTERHEADCODE"], true) : "",
                Cclusterheadname = vDataTable.Columns.Contains("CCLUSTERHEADNAME") ? bllBase.String(dr["CCLUSTERHEADNAME"], true) : "",
                Cteammanagercode = vDataTable.Columns.Contains("CTEAMMANAGERCODE") ? bllBase.String(dr["CTEAMMANAGERCODE"], true) : "",
                Cteammanagername = vDataTable.Columns.Contains("CTEAMMANAGERNAME") ? bllBase.String(dr["CTEAMMANAGERNAME"], true) : "",
                Crocode = vDataTable.Columns.Contains("CREGIONCODE") ? bllBase.String(dr["CREGIONCODE"], true) : "",
                Croname = vDataTable.Columns.Contains("CREGIONNAME") ? bllBase.String(dr["CREGIONNAME"], true) : "",
                Czocode = vDataTable.Columns.Contains("CZONALCODE") ? bllBase.String(dr["CZONALCODE"], true) : "",
                Czoname = vDataTable.Columns.Contains("CZONALNAME") ? bllBase.String(dr["CZONALNAME"], true) : "",
                CBranchName = vDataTable.Columns.Contains("CBRANCHNAME") ? bllBase.String(dr["CBRANCHNAME"], true) : "",
                Cfamilycode = vDataTable.Columns.Contains("CFAMILY") ? bllBase.StringWithoutTrim(dr["CFAMILY"], true) : "",
                Csubfamily = vDataTable.Columns.Contains("CSUBFAMILY") ? bllBase.StringWithoutTrim(dr["CSUBFAMILY"], true) : "",
                Cintroducercode = vDataTable.Columns.Contains("CINTRODUCERCODE") ? bllBase.StringWithoutTrim(dr["CINTRODUCERCODE"], true) : "",
                Crelationshipcode = vDataTable.Columns.Contains("CRELATIONSHIPCODE") ? bllBase.StringWithoutTrim(dr["CRELATIONSHIPCODE"], true) : "",
                Cdealercode = vDataTable.Columns.Contains("CDEALERCODE") ? bllBase.StringWithoutTrim(dr["CDEALERCODE"], true) : "",
                Cterminalcode = vDataTable.Columns.Contains("CTERMCODE") ? bllBase.StringWithoutTrim(dr["CTERMCODE"], true) : "",
                Cteamleadercode = vDataTable.Columns.Contains("CTEAMLEADER") ? bllBase.StringWithoutTrim(dr["CTEAMLEADER"], true) : "",
                CBRANCHCODE= vDataTable.Columns.Contains("CBRANCHCODE") ? bllBase.StringWithoutTrim(dr["CBRANCHCODE"], true) : "",

                CMAINBUYEXCHCODE = vDataTable.Columns.Contains("CMAINBUYEXCHCODE") ? bllBase.StringWithoutTrim(dr["CMAINBUYEXCHCODE"], true) : "",
                CMAINBUYBOOKTYPECODE = vDataTable.Columns.Contains("CMAINBUYBOOKTYPECODE") ? bllBase.StringWithoutTrim(dr["CMAINBUYBOOKTYPECODE"], true) : "",
                NMAINBUYVALLAN = vDataTable.Columns.Contains("NMAINBUYVALLAN") ? bllBase.Double(dr["NMAINBUYVALLAN"]) : 0,
                CMAINBUYBOOKTYPE = vDataTable.Columns.Contains("CMAINBUYBOOKTYPE") ? bllBase.StringWithoutTrim(dr["CMAINBUYBOOKTYPE"], true) : "",

                CMAINSELLEXCHCODE = vDataTable.Columns.Contains("CMAINSELLEXCHCODE") ? bllBase.StringWithoutTrim(dr["CMAINSELLEXCHCODE"], true) : "",
                CMAINSELLBOOKTYPECODE = vDataTable.Columns.Contains("CMAINSELLBOOKTYPECODE") ? bllBase.StringWithoutTrim(dr["CMAINSELLBOOKTYPECODE"], true) : "",
                NMAINSELLVALLAN = vDataTable.Columns.Contains("NMAINSELLVALLAN") ? bllBase.Double(dr["NMAINSELLVALLAN"]) : 0,
                CMAINSELLBOOKTYPE = vDataTable.Columns.Contains("CMAINSELLBOOKTYPE") ? bllBase.StringWithoutTrim(dr["CMAINSELLBOOKTYPE"], true) : "",

            };
            // Several properties are filled from columns with other names. DDREDITDATE comes from
            // DDEBITDATE, NCRTRANSNO from NCRTRANNO, NSTRIKPRICE from NSTRIKEPRICE, NSELLMARKET
            // from NCRMARKET, NBUYMARKET from NDRMARKET, PCSCRIPNAME from CPRINTSCRIPNAME, Crocode
            // from CREGIONCODE, Czocode from CZONALCODE, and Cterminalcode from CTERMCODE, so
            // renaming either side must keep these pairs. Missing text columns from CEXCH through
            // PCSCRIPNAME give a single space. The not-included, hierarchy and main buy/sell text
            // fields give an empty string instead, so a check for an empty string does not match
            // both groups.
            return obj;
        }
        /// <summary>
        /// Method to Format the Get Client List Data Model Details. 
        /// </summary>
        public PelriZa.Model.getClientlisttable FormatGetClientListData(System.Data.DataRow dr, System.Data.DataTable vDataTable)
        {
            // As in the bill method, presence is tested on vDataTable but values are read from dr.
            // That means dr needs every column vDataTable reports, because the DataRow indexer
            // throws for a column its table lacks.
            PelriZa.Model.getClientlisttable clinetListData = new PelriZa.Model.getClientlisttable();
            // Two table shapes are accepted. OOWNCODE comes from the OOWNCODE column, or from
            // CSCRIPCODE when that column is absent, and is empty only when neither exists.
            // FIBSACCT does the same with FIBSACCT and CSCRIPNAME.
            clinetListData.OOWNCODE = vDataTable.Columns.Contains("OOWNCODE") ? bllBase.StringWithoutTrim(dr["OOWNCODE"], true) : vDataTable.Columns.Contains("CSCRIPCODE") ? bllBase.StringWithoutTrim(dr["CSCRIPCODE"], true) : string.Empty;
            clinetListData.FIBSACCT = vDataTable.Columns.Contains("FIBSACCT") ? bllBase.StringWithoutTrim(dr["FIBSACCT"], true) : vDataTable.Columns.Contains("CSCRIPNAME") ? bllBase.StringWithoutTrim(dr["CSCRIPNAME"], true) : string.Empty;
            // The remaining code fields through DEALERCODE are read with StringWithoutTrim and
            // default to an empty string when their column is missing.
            clinetListData.BRCODE = vDataTable.Columns.Contains("BRCODE") ? bllBase.StringWithoutTrim(dr["BRCODE"], true) : "";
            clinetListData.CTERMCODE = vDataTable.Columns.Contains("CTERMCODE") ? bllBase.StringWithoutTrim(dr["CTERMCODE"], true) : "";
            clinetListData.FIBSTYPE = vDataTable.Columns.Contains("FIBSTYPE") ? bllBase.StringWithoutTrim(dr["FIBSTYPE"], true) : "";
            clinetListData.CODE = vDataTable.Columns.Contains("CODE") ? bllBase.StringWithoutTrim(dr["CODE"], true) : "";
            clinetListData.FAMILY = vDataTable.Columns.Contains("FAMILY") ? bllBase.StringWithoutTrim(dr["FAMILY"], true) : "";
            clinetListData.SUBCODE = vDataTable.Columns.Contains("SUBCODE") ? bllBase.StringWithoutTrim(dr["SUBCODE"], true) : "";
            clinetListData.GROUPCODE = vDataTable.Columns.Contains("GROUPCODE") ? bllBase.StringWithoutTrim(dr["GROUPCODE"], true) : "";
            clinetListData.SUBFAMILY = vDataTable.Columns.Contains("SUBFAMILY") ? bllBase.StringWithoutTrim(dr["SUBFAMILY"], true) : "";
            clinetListData.CINTRODUCERCODE = vDataTable.Columns.Contains("CINTRODUCERCODE") ? bllBase.StringWithoutTrim(dr["CINTRODUCERCODE"], true) : "";
            clinetListData.CRELATIONSHIPCODE = vDataTable.Columns.Contains("CRELATIONSHIPCODE") ? bllBase.StringWithoutTrim(dr["CRELATIONSHIPCODE"], true) : "";
            clinetListData.DEALERCODE = vDataTable.Columns.Contains("DEALERCODE") ? bllBase.StringWithoutTrim(dr["DEALERCODE"], true) : "";
            // The total comes from the NTOTALRECORDS value carried on each row, not from the
            // table's row count. It is 0 when that column is missing.
            clinetListData.TOTALRECORDS = vDataTable.Columns.Contains("NTOTALRECORDS") ? bllBase.Int64(dr["NTOTALRECORDS"]) : 0;
            // The recipient, copy and blind-copy addresses each come from one column through
            // bllBase.String and default to an empty string.
            clinetListData.TOMailAddress = vDataTable.Columns.Contains("cEmailaddress") ? bllBase.String(dr["cEmailaddress"], true) : "";
            clinetListData.CCMailAddress = vDataTable.Columns.Contains("cEmailcc") ? bllBase.String(dr["cEmailcc"], true) : "";
            clinetListData.BCCMailAddress = vDataTable.Columns.Contains("cEmailbcc") ? bllBase.String(dr["cEmailbcc"], true) : "";

            // All six address fields switch on CCORRADDRESS1 alone. If that column exists and its
            // value is blank, every field reads the ordinary columns ADDRESS1 to ADDRESS3, CCITY,
            // PINCODE and COUNTRY. Otherwise every field reads the correspondence columns, with
            // NCORRPINCODE for the pin code. Example: a blank CCORRADDRESS1 with CCORRCITY filled
            // still gives the ordinary city. When CCORRADDRESS1 is not a column, each field falls
            // back to its own ordinary column, or to an empty string. In the blank case the
            // ordinary columns are read without a check, so they must then be present.
            clinetListData.Address1 = vDataTable.Columns.Contains("CCORRADDRESS1") ? string.IsNullOrWhiteSpace(bllBase.String(dr["CCORRADDRESS1"], true)) ? bllBase.String(dr["ADDRESS1"], true) : bllBase.String(dr["CCORRADDRESS1"], true) : vDataTable.Columns.Contains("ADDRESS1") ? bllBase.String(dr["ADDRESS1"], true) : "";
            clinetListData.Address2 = vDataTable.Columns.Contains("CCORRADDRESS1") ? string.IsNullOrWhiteSpace(bllBase.String(dr["CCORRADDRESS1"], true)) ? bllBase.String(dr["ADDRESS2"], true) : bllBase.String(dr["CCORRADDRESS2"], true) : vDataTable.Columns.Contains("ADDRESS2") ? bllBase.String(dr["ADDRESS2"], true) : "";
            clinetListData.Address3 = vDataTable.Columns.Contains("CCORRADDRESS1") ? string.IsNullOrWhiteSpace(bllBase.String(dr["CCORRADDRESS1"], true)) ? bllBase.String(dr["ADDRESS3"], true) : bllBase.String(dr["CCORRADDRESS3"], true) : vDataTable.Columns.Contains("ADDRESS3") ? bllBase.String(dr["ADDRESS3"], true) : "";
            clinetListData.CityName = vDataTable.Columns.Contains("CCORRADDRESS1") ? string.IsNullOrWhiteSpace(bllBase.String(dr["CCORRADDRESS1"], true)) ? bllBase.String(dr["CCITY"], true) : bllBase.String(dr["CCORRCITY"], true) : vDataTable.Columns.Contains("CCITY") ? bllBase.String(dr["CCITY"], true) : "";
            // Both pin code sources are read through bllBase.String, so PinCode is text whichever
            // column supplies it.
            clinetListData.PinCode = vDataTable.Columns.Contains("CCORRADDRESS1") ? string.IsNullOrWhiteSpace(bllBase.String(dr["CCORRADDRESS1"], true)) ? bllBase.String(dr["PINCODE"], true) : bllBase.String(dr["NCORRPINCODE"], true) : vDataTable.Columns.Contains("PINCODE") ? bllBase.String(dr["PINCODE"], true) : "";
            clinetListData.Country = vDataTable.Columns.Contains("CCORRADDRESS1") ? string.IsNullOrWhiteSpace(bllBase.String(dr["CCORRADDRESS1"], true)) ? bllBase.String(dr["COUNTRY"], true) : bllBase.String(dr["CCORRCOUNTRY"], true) : vDataTable.Columns.Contains("COUNTRY") ? bllBase.String(dr["COUNTRY"], true) : "";

            // TEAMLEADER and PANNumber use bllBase.String, unlike the code fields above, which use
            // StringWithoutTrim.
            clinetListData.TEAMLEADER = vDataTable.Columns.Contains("CTEAMLEADER") ? bllBase.String(dr["CTEAMLEADER"], true) : "";
            clinetListData.PANNumber = vDataTable.Columns.Contains("CPANNUMBER") ? bllBase.String(dr["CPANNUMBER"], true) : "";
            // This is the 1-based position of dr in vDataTable.Rows, so the third row gives 3.
            // IndexOf returns -1 for a row not in that collection, which makes the number 0.
            clinetListData.RECORDNUMBER = vDataTable.Rows.IndexOf(dr) + 1;
            return clinetListData;
        }

        /// <summary>
        /// Method to Format the Sebi Registration Jurisdiction Data Model Details. 
        /// </summary>
        public PelriZa.Model.GetSebiRegJurisdiction FormatGetSebiRegJurisdictionData(System.Data.DataRow dr, System.Data.DataTable vDataTable)
        {
            // EXCHANGE and SEBINO are read without a column check, so vDataTable must supply them.
            // The other four fields default to an empty string or 0 when their column is missing.
            // CLEARINGNO comes from FUTCLEARING, and NPrintLedgerBalance from LPRINTBALANCE
            // converted with bllBase.Int32.
            PelriZa.Model.GetSebiRegJurisdiction ObjGetSebiRegJurisdictionData = new PelriZa.Model.GetSebiRegJurisdiction()
            {
                CEXCHCODE = bllBase.String(dr["EXCHANGE"], true),
                CSEBIREGNO = bllBase.String(dr["SEBINO"], true),
                JURIDICATION = vDataTable.Columns.Contains("JURIDICATION") ? bllBase.String(dr["JURIDICATION"], true) : string.Empty,
                CCINNUMBER = vDataTable.Columns.Contains("CCINNUMBER") ? bllBase.String(dr["CCINNUMBER"], true) : string.Empty,
                CLEARINGNO = vDataTable.Columns.Contains("FUTCLEARING") ? bllBase.String(dr["FUTCLEARING"], true) : string.Empty,
                NPrintLedgerBalance = vDataTable.Columns.Contains("LPRINTBALANCE") ? bllBase.Int32(dr["LPRINTBALANCE"]) : 0,
            };
            return ObjGetSebiRegJurisdictionData;
        }
    }
}
