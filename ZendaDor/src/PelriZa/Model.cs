/*
 * Declares only data-holder types nested inside Model: a user record that carries a ReportSetting,
 * filter-criteria objects, a FormTypeName enum, and many row types. No type has behaviour beyond
 * property access. Each property either returns and stores a private backing field with no checks,
 * or is an auto-property, so nothing validates, converts or derives a value; every total, average
 * or net figure holds exactly what was last assigned. The only links between types are modUser's
 * ReportSetting reference and UltimateStatusDeliveryCriteria's FormTypeName member. Unset strings
 * and nullable members read as null, numbers as zero, bools as false and non-nullable DateTime
 * members as DateTime.MinValue.
 */
using System;

namespace PelriZa
{
    /// <summary>
    /// Model declares no fields or methods of its own and only groups the nested types. Outside
    /// code names them as Model.modUser, Model.GetClientBill and so on, and an instance of Model
    /// has nothing to read or set.
    /// </summary>
    public class Model
    {
        /// <summary>
        /// Mutable record of user, firm and company text settings plus a few flags. Every property
        /// is a plain pass-through to its private field, so null, empty or any other text is kept
        /// exactly as given and no property depends on another. A new instance starts with every
        /// string null, both bools and IsNsdlAuthoriseUser false, Commodity 0 and gRptSetting null.
        /// </summary>
        public class modUser
        {
            /// <summary>
            /// Backs UserName. The property and field differ in the case of the middle letter,
            /// which C# treats as different identifiers, so code that looks members up by exact
            /// name through reflection must use "UserName" for the property.
            /// </summary>
            string _Username;
            string _Password;
            /// <summary>
            /// Stored and returned unchanged; this class neither parses nor splits the text, so any
            /// format rules live wherever the string is built or read.
            /// </summary>
            string _DataString;
            string _FirmNumber;
            string _FinancialYear;
            string _BranchID;
            /// <summary>
            /// Opaque string passed through untouched; an empty string and null are both possible
            /// and are different values to any comparison made on it.
            /// </summary>
            string _FilterData;
            string _SoftwareType;
            string _ComplianceOfficer;
            string _ComplianceEmail;
            string _CompliancePhone;
            string _CompanyName;
            string _FromEmailAddress;
            string _FromEmailDisplayName;
            string _CompanyAddress1;
            string _CompanyAddress2;
            /// <summary>
            /// The property that exposes this field is spelled CorrAddres1 while its partner is
            /// CorrAddress2, so code binding or looking up members by name must use each spelling
            /// exactly as it stands.
            /// </summary>
            string _CorrAddres1;
            string _CorrAddress2;
            string _Country;
            string _CINNumber;
            string _PANNumber;
            /// <summary>
            /// A bool field, so it starts false and cannot hold an unset state; a caller cannot
            /// tell a deliberately chosen false from a value never assigned.
            /// </summary>
            bool _IgnoreDecimal;
            bool _OleClass;
            /// <summary>
            /// Plain string, stored without change and never filled in by this class itself.
            /// </summary>
            string _cLoginComputer;
            /// <summary>
            /// Holds a reference, not a copy. It is null until assigned, and if one ReportSetting
            /// instance is given to several modUser objects they all share it, so a change made
            /// through one user is seen by every other holder.
            /// </summary>
            ReportSetting _gRptSetting;
            /// <summary>
            /// An int, so a new object reads 0; nothing here limits the range or ties the number to
            /// any list of allowed values.
            /// </summary>
            int _Commodity;
            /// <summary>
            /// Typed as string even though the name begins with Is, so it carries text, not true or
            /// false. It is null on a new object, and a comparison such as IsBranchLogin == "Y" is
            /// false both for other text and for an unset value.
            /// </summary>
            string _IsBranchLogin;
            /// <summary>
            /// Opaque string kept exactly as assigned; this class never reads or checks it.
            /// </summary>
            string _lcLicVal;
            /// <summary>
            /// A bool that starts false; unlike IsBranchLogin it can only hold true or false.
            /// </summary>
            bool _IsNsdlAuthoriseUser;
            public string UserName
            {
                get { return _Username; }
                set { _Username = value; }
            }
            public string Password
            {
                get { return _Password; }
                set { _Password = value; }
            }
            public string DataString
            {
                get { return _DataString; }
                set { _DataString = value; }
            }
            public string FirmNumber
            {
                get { return _FirmNumber; }
                set { _FirmNumber = value; }
            }
            public string FinancialYear
            {
                get { return _FinancialYear; }
                set { _FinancialYear = value; }
            }
            public string BranchID
            {
                get { return _BranchID; }
                set { _BranchID = value; }
            }
            public string FilterData
            {
                get { return _FilterData; }
                set { _FilterData = value; }
            }
            public string SoftwareType
            {
                get { return _SoftwareType; }
                set { _SoftwareType = value; }
            }
            public string ComplianceOfficer
            {
                get { return _ComplianceOfficer; }
                set { _ComplianceOfficer = value; }
            }
            public string ComplianceEmail
            {
                get { return _ComplianceEmail; }
                set { _ComplianceEmail = value; }
            }
            public string CompliancePhone
            {
                get { return _CompliancePhone; }
                set { _CompliancePhone = value; }
            }
            public string CompanyName
            {
                get { return _CompanyName; }
                set { _CompanyName = value; }
            }
            public string FromEmailAddress
            {
                get { return _FromEmailAddress; }
                set { _FromEmailAddress = value; }
            }
            public string FromEmailDisplayName
            {
                get { return _FromEmailDisplayName; }
                set { _FromEmailDisplayName = value; }
            }
            public string CompanyAddress1
            {
                get { return _CompanyAddress1; }
                set { _CompanyAddress1 = value; }
            }
            public string CompanyAddress2
            {
                get { return _CompanyAddress2; }
                set { _CompanyAddress2 = value; }
            }
            /// <summary>
            /// The spelling with a single s in the second half is the public name of this property,
            /// and any binding by name must match it.
            /// </summary>
            public string CorrAddres1
            {
                get { return _CorrAddres1; }
                set { _CorrAddres1 = value; }
            }
            public string CorrAddress2
            {
                get { return _CorrAddress2; }
                set { _CorrAddress2 = value; }
            }
            public string Country
            {
                get { return _Country; }
                set { _Country = value; }
            }
            public string CINNumber
            {
                get { return _CINNumber; }
                set { _CINNumber = value; }
            }
            public string PANNumber
            {
                get { return _PANNumber; }
                set { _PANNumber = value; }
            }
            public bool IgnoreDecimal
            {
                get { return _IgnoreDecimal; }
                set { _IgnoreDecimal = value; }
            }
            /// <summary>
            /// Returns the stored bool as is; false is both the default and a possible chosen
            /// value.
            /// </summary>
            public bool OleClass
            {
                get { return _OleClass; }
                set { _OleClass = value; }
            }
            /// <summary>
            /// Lower-case first letter in the property name; exact-name lookups must use this form.
            /// </summary>
            public string cLoginComputer
            {
                get { return _cLoginComputer; }
                set { _cLoginComputer = value; }
            }
            /// <summary>
            /// The getter hands back the stored object itself, so setting a colour string through
            /// user.gRptSetting.TableRowOddBC changes the instance that this user and any other
            /// holder of the same reference see. Reading any member through it before a
            /// ReportSetting is assigned throws NullReferenceException.
            /// </summary>
            public ReportSetting gRptSetting
            {
                get { return _gRptSetting; }
                set { _gRptSetting = value; }
            }
            /// <summary>
            /// An int with no range check, so negative numbers and zero are accepted alike.
            /// </summary>
            public int Commodity
            {
                get { return _Commodity; }
                set { _Commodity = value; }
            }
            /// <summary>
            /// Getter and setter pass a string, so truthiness must be decided by the reader
            /// comparing text.
            /// </summary>
            public string IsBranchLogin
            {
                get { return _IsBranchLogin; }
                set { _IsBranchLogin = value; }
            }
            /// <summary>
            /// Lower-case name with a two-letter prefix; used exactly as it stands by any
            /// name-based lookup.
            /// </summary>
            public string lcLicVal
            {
                get { return _lcLicVal; }
                set { _lcLicVal = value; }
            }
            /// <summary>
            /// Plain bool pass-through with no link to IsBranchLogin or any other member.
            /// </summary>
            public bool IsNsdlAuthoriseUser
            {
                get { return _IsNsdlAuthoriseUser; }
                set { _IsNsdlAuthoriseUser = value; }
            }
        }
        /// <summary>
        /// Setting record of one int ID, one bool Isselected, one string Mode and nineteen string
        /// values. Eighteen of the strings form nine pairs ending in BC and FC (TableRowOdd,
        /// TableRowEven, PageHeaderLable, PageHeaderData, GroupHeaderLable, GroupHeaderData,
        /// TableHeaderFooter, TableHeader2 and ReportFooter), and PageTitleFC stands alone without
        /// a BC partner. Every property is a direct pass-through, so no format is enforced on the
        /// strings and a pair can be left half-filled.
        /// </summary>
        public class ReportSetting
        {
            /// <summary>
            /// An int, so an object whose ID was never assigned reads 0 and cannot be told apart
            /// from one given 0 on purpose.
            /// </summary>
            int _ID;
            /// <summary>
            /// Starts false and is unrelated to any other member; more than one ReportSetting can
            /// be true at once since nothing here clears the others.
            /// </summary>
            bool _Isselected;
            /// <summary>
            /// First of the nine BC and FC pairs; each member of a pair is stored separately, so
            /// setting one never fills or clears its partner.
            /// </summary>
            string _TableRowOddBC;
            string _TableRowOddFC;
            /// <summary>
            /// Even-row values sit in their own pair, independent of the odd-row pair above; code
            /// that reads both must handle either being null.
            /// </summary>
            string _TableRowEvenBC;
            string _TableRowEvenFC;
            /// <summary>
            /// The word Lable in this and the group header names is part of the identifier and must
            /// be typed that way in any code that names these members.
            /// </summary>
            string _PageHeaderLableBC;
            string _PageHeaderLableFC;
            string _PageHeaderDataBC;
            string _PageHeaderDataFC;
            string _GroupHeaderLableBC;
            string _GroupHeaderLableFC;
            string _GroupHeaderDataBC;
            string _GroupHeaderDataFC;
            /// <summary>
            /// Single pair shared by table header and footer; there is no separate footer member
            /// for the table in this class.
            /// </summary>
            string _TableHeaderFooterBC;
            string _TableHeaderFooterFC;
            string _TableHeader2BC;
            string _TableHeader2FC;
            /// <summary>
            /// The only string value with an FC suffix and no matching BC field in this class.
            /// </summary>
            string _PageTitleFC;
            /// <summary>
            /// Note the order: the FC field is declared before the BC field here, unlike the other
            /// pairs; declaration order matters only to code that walks fields through reflection
            /// and expects BC first.
            /// </summary>
            string _ReportFooterFC;
            string _ReportFooterBC;
            /// <summary>
            /// Free text with no allowed values enforced; null on a new instance.
            /// </summary>
            string _Mode;
            /// <summary>
            /// Simple int pass-through; no uniqueness is checked across instances, so two settings
            /// can carry the same ID.
            /// </summary>
            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            /// <summary>
            /// Pass-through for the selection flag; lower-case s in the name must be matched by
            /// name-based binding.
            /// </summary>
            public bool Isselected
            {
                get { return _Isselected; }
                set { _Isselected = value; }
            }
            public string TableRowOddBC
            {
                get { return _TableRowOddBC; }
                set { _TableRowOddBC = value; }
            }
            public string TableRowOddFC
            {
                get { return _TableRowOddFC; }
                set { _TableRowOddFC = value; }
            }
            public string TableRowEvenBC
            {
                get { return _TableRowEvenBC; }
                set { _TableRowEvenBC = value; }
            }
            public string TableRowEvenFC
            {
                get { return _TableRowEvenFC; }
                set { _TableRowEvenFC = value; }
            }
            /// <summary>
            /// Identifier spelled with Lable; renaming it would break any code or binding that
            /// names it.
            /// </summary>
            public string PageHeaderLableBC
            {
                get { return _PageHeaderLableBC; }
                set { _PageHeaderLableBC = value; }
            }
            public string PageHeaderLableFC
            {
                get { return _PageHeaderLableFC; }
                set { _PageHeaderLableFC = value; }
            }
            public string PageHeaderDataBC
            {
                get { return _PageHeaderDataBC; }
                set { _PageHeaderDataBC = value; }
            }
            public string PageHeaderDataFC
            {
                get { return _PageHeaderDataFC; }
                set { _PageHeaderDataFC = value; }
            }
            public string GroupHeaderLableBC
            {
                get { return _GroupHeaderLableBC; }
                set { _GroupHeaderLableBC = value; }
            }
            public string GroupHeaderLableFC
            {
                get { return _GroupHeaderLableFC; }
                set { _GroupHeaderLableFC = value; }
            }
            public string GroupHeaderDataBC
            {
                get { return _GroupHeaderDataBC; }
                set { _GroupHeaderDataBC = value; }
            }
            public string GroupHeaderDataFC
            {
                get { return _GroupHeaderDataFC; }
                set { _GroupHeaderDataFC = value; }
            }
            public string TableHeaderFooterBC
            {
                get { return _TableHeaderFooterBC; }
                set { _TableHeaderFooterBC = value; }
            }
            public string TableHeaderFooterFC
            {
                get { return _TableHeaderFooterFC; }
                set { _TableHeaderFooterFC = value; }
            }
            public string TableHeader2BC
            {
                get { return _TableHeader2BC; }
                set { _TableHeader2BC = value; }
            }
            public string TableHeader2FC
            {
                get { return _TableHeader2FC; }
                set { _TableHeader2FC = value; }
            }
            /// <summary>
            /// Has no BC counterpart, so a reader that pairs members by stripping the suffix will
            /// find only this half.
            /// </summary>
            public string PageTitleFC
            {
                get { return _PageTitleFC; }
                set { _PageTitleFC = value; }
            }
            public string ReportFooterFC
            {
                get { return _ReportFooterFC; }
                set { _ReportFooterFC = value; }
            }
            public string ReportFooterBC
            {
                get { return _ReportFooterBC; }
                set { _ReportFooterBC = value; }
            }
            /// <summary>
            /// Stored text is returned unchanged, including null.
            /// </summary>
            public string Mode
            {
                get { return _Mode; }
                set { _Mode = value; }
            }
        }
        /// <summary>
        /// Row type made only of auto-properties, mixing strings, whole-number longs and ints,
        /// doubles, a non-nullable and two nullable DateTime values, and two bools. With
        /// auto-properties there is no backing field in the source, so nothing can intercept a set;
        /// every value is exactly what was assigned. Numeric members read 0, bools false, BOOKDATE
        /// DateTime.MinValue and dRecordDate and dEndDate null on a new instance.
        /// </summary>
        public class getClientlisttable
        {
            /// <summary>
            /// Plain string; nothing checks case or trims spaces, so "A1" and "a1 " are different
            /// values to any comparison.
            /// </summary>
            public string OOWNCODE { get; set; }
            public string FIBSACCT { get; set; }
            public string CSEGMENT { get; set; }
            public string BRCODE { get; set; }
            public string CTERMCODE { get; set; }
            public string FIBSTYPE { get; set; }
            public string CODE { get; set; }
            public string FAMILY { get; set; }
            public string SUBCODE { get; set; }
            public string GROUPCODE { get; set; }
            public string SUBFAMILY { get; set; }
            /// <summary>
            /// A long, while RECORDNUMBER is an int. Copying this count into RECORDNUMBER needs an
            /// explicit cast, and in an unchecked context a value above 2,147,483,647 wraps to a
            /// negative number, for example 2,147,483,648 becomes -2,147,483,648.
            /// </summary>
            public long TOTALRECORDS { get; set; }
            public string CINTRODUCERCODE { get; set; }
            public string CRELATIONSHIPCODE { get; set; }
            public string DEALERCODE { get; set; }
            public string TEAMLEADER { get; set; }
            /// <summary>
            /// An int, so it cannot hold every value TOTALRECORDS can; see the cast note on
            /// TOTALRECORDS.
            /// </summary>
            public int RECORDNUMBER { get; set; }
            /// <summary>
            /// Holds whatever text is assigned; no splitting or address checking is done on it or
            /// on the CC and BCC members.
            /// </summary>
            public string TOMailAddress { get; set; }
            public string CCMailAddress { get; set; }
            public string BCCMailAddress { get; set; }
            public string CINTERNALCODE { get; set; }
            public string Address1 { get; set; }
            public string Address2 { get; set; }
            public string Address3 { get; set; }
            public string State { get; set; }
            public string CityName { get; set; }
            /// <summary>
            /// Stored as a string, so leading zeros are kept, e.g. "012345" stays six characters,
            /// which would not survive a numeric type.
            /// </summary>
            public string PinCode { get; set; }
            public string Country { get; set; }
            public string PANNumber { get; set; }
            public string ZONE { get; set; }
            public string REGION { get; set; }
            /// <summary>
            /// A long, so it holds whole numbers only. Assigning a fractional double needs an
            /// explicit cast, which truncates toward zero: 12.75 becomes 12 and -12.75 becomes -12.
            /// The same applies to NVALFACTOR below.
            /// </summary>
            public long NHAIRCUT { get; set; }
            public long NVALFACTOR { get; set; }
            /// <summary>
            /// Non-nullable, so an unassigned value reads as DateTime.MinValue rather than null;
            /// callers that need to tell "no date" apart must test for that value.
            /// </summary>
            public DateTime BOOKDATE { get; set; }
            /// <summary>
            /// Nullable, so null means no date was set; read it through HasValue or
            /// GetValueOrDefault, since .Value on null throws InvalidOperationException.
            /// </summary>
            public DateTime? dRecordDate { get; set; }
            /// <summary>
            /// Plain double; no rounding is applied on set, so binary floating-point results such
            /// as 0.1 + 0.2 are kept with their small representation error.
            /// </summary>
            public double nPurchaseRate { get; set; }
            public double nCutOffRate { get; set; }
            /// <summary>
            /// A string, not a TimeSpan or DateTime, so no time parsing or range check happens
            /// here; any format is accepted.
            /// </summary>
            public string cCutOffTime { get; set; }
            /// <summary>
            /// A string used where a yes/no choice might be expected; readers must compare its
            /// text, and null is possible on a new object.
            /// </summary>
            public string cOnlyLedgerBalance { get; set; }
            public double nBlockPercentage { get; set; }
            /// <summary>
            /// Nullable like dRecordDate; null means unset and nothing requires it to fall after
            /// BOOKDATE.
            /// </summary>
            public DateTime? dEndDate { get; set; }
            public string CTEL1 { get; set; }
            public string CMOBILE { get; set; }
            public string CSCRIPCODE { get; set; }
            public string CSCRIPNAME { get; set; }
            public string CBRANCHCODE { get; set; }
            /// <summary>
            /// Bool that starts false; it has no link to any exchange code member in this class.
            /// </summary>
            public bool StockExchange { get; set; }
            /// <summary>
            /// Bool that starts false, independent of every other member.
            /// </summary>
            public bool NSelect { get; set; }

        }


        /// <summary>
        /// Row type mixing auto-properties with properties that wrap private fields. The CEXCHCODE
        /// property is backed by a field named _CEXCH, so the field and property names differ.
        /// CBillDate is a string here, while GetClientBill.CBillDate is a DateTime?, so moving a
        /// value between the two needs explicit parsing or formatting.
        /// </summary>
        public class GetSebiRegJurisdiction
        {
            /// <summary>
            /// Read and written only through CEXCHCODE; code looking for a field that matches the
            /// property name will not find one.
            /// </summary>
            string _CEXCH;
            string _CSEBIREGNO;
            string _JURIDICATION;
            string _CBillnumber;
            /// <summary>
            /// Text, not a date; any format, an empty string or null is stored as given.
            /// </summary>
            string _CBillDate;


           /// <summary>
           /// Auto-property; like CLEARINGNO it has no private field declared in the source.
           /// </summary>
           public string CCINNUMBER { get; set; }
           public string CLEARINGNO { get; set; }
            /// <summary>
            /// Wraps _CEXCH, so the property and its field have different names.
            /// </summary>
            public string CEXCHCODE
            {
                get { return _CEXCH; }
                set { _CEXCH = value; }
            }
            public string CSEBIREGNO
            {
                get { return _CSEBIREGNO; }
                set { _CSEBIREGNO = value; }
            }
            public string JURIDICATION
            {
                get { return _JURIDICATION; }
                set { _JURIDICATION = value; }
            }
            public string CBillnumber
            {
                get { return _CBillnumber; }
                set { _CBillnumber = value; }
            }
            /// <summary>
            /// Returns text unchanged; no conversion to or from DateTime happens here.
            /// </summary>
            public string CBillDate
            {
                get { return _CBillDate; }
                set { _CBillDate = value; }
            }
           /// <summary>
           /// An int that starts at 0, so 0 is both the default and any value a caller sets to 0;
           /// nothing limits it to particular values.
           /// </summary>
           public int NPrintLedgerBalance { get; set; }

        }
        /// <summary>
        /// Wide row type built from private fields behind pass-through properties, auto-properties
        /// and six public fields. Credit-side and debit-side amounts, quantities and rates are
        /// double? so null can mean "no value" separately from 0, while brokerage, multiplier and
        /// strike price are plain double and read 0 when unset. NSETTLEMENT is Int64 here but int
        /// in BillSummaryMod and the cash-segment types, and NPRODUCTCODE is double here but int in
        /// other row types, so copying between them needs explicit casts.
        /// </summary>
        public class GetClientBill
        {
            // Client Bill


            string _CEXCH;
            /// <summary>
            /// Backs CBOOKTYPE; its property has the same name without the underscore.
            /// </summary>
            string _CBOOKTYPE;
            /// <summary>
            /// Int64, wider than the int used for the same name in BillSummaryMod and both
            /// cash-segment types. Assigning this value to one of those needs an explicit cast, and
            /// a number above 2,147,483,647 wraps to a negative value in an unchecked context.
            /// </summary>
            Int64 _NSETTLEMENT;
            /// <summary>
            /// Nullable date, so null stays distinct from a real date; DEXPIRYDATE and DDREDITDATE
            /// follow the same rule, while CBillDate is also nullable.
            /// </summary>
            DateTime? _DCREDITDATE;
            /// <summary>
            /// double? so the credit amount can be null. Lifted arithmetic propagates null: 100 +
            /// null gives null, not 100, so sums over these members should use GetValueOrDefault
            /// when an absent value is to count as zero.
            /// </summary>
            double? _NCRAMOUNT;
            double? _NCRQTY;
            double? _NCRRATE;
            string _CCRMARKER;
            string _CSCRIPCODE;
            string _CSCRIPNAME;
            /// <summary>
            /// Plain double that reads 0 when unset, so a product with it is 0 unless a value has
            /// been assigned.
            /// </summary>
            double _NMULTIPLY;
            /// <summary>
            /// Free text; no list of allowed values is enforced.
            /// </summary>
            string _COPTIONTYPE;
            /// <summary>
            /// Plain double, so an unset strike price reads 0 rather than null.
            /// </summary>
            double _NSTRIKPRICE;
            DateTime? _DEXPIRYDATE;
            double? _NDRAMOUNT;
            double? _NDRQTY;
            double? _NDRRATE;
            /// <summary>
            /// Backs DDREDITDATE, which is nullable like DCREDITDATE; the two dates are stored
            /// separately and never compared here.
            /// </summary>
            DateTime? _DDREDITDATE;
            /// <summary>
            /// Stored as double although it holds a number used as an identifier; whole values up
            /// to 9,007,199,254,740,992 are exact in a double, and larger ones may lose their last
            /// digits.
            /// </summary>
            double _NCRTRANSNO;
            double _NDRTRANSNO;
            string _CBOOKTYPECODE;
            string _CCLIENTCODE;
            /// <summary>
            /// Double, while the matching NCRNOTINCL is a string; the two are unrelated in storage
            /// and neither is derived from the other.
            /// </summary>
            double _NCRINCL;
            double _NDRINCL;
            /// <summary>
            /// A string despite the N prefix, so any text can be stored and arithmetic on it needs
            /// parsing first.
            /// </summary>
            string _NCRNOTINCL;
            string _NDRNOTINCL;
            /// <summary>
            /// Plain double brokerage for the credit side; NDRBROK is the debit counterpart and
            /// neither is summed into any other member here.
            /// </summary>
            double _NCRBROK;
            double _NDRBROK;
            string _CDRMARKER;
            /// <summary>
            /// Public field, separate from the CBUYINDICATOR auto-property below; each has its own
            /// storage, so a value written to one is not seen through the other. The same holds for
            /// each public field from here through _NSPECPROLOSS and the auto-property of the
            /// matching name.
            /// </summary>
            public string _CBUYINDICATOR;
            public string _CSELLINDICATOR;
            /// <summary>
            /// Public double field, distinct from the NPRODUCTCODE auto-property; both start at 0
            /// and change independently.
            /// </summary>
            public double _NPRODUCTCODE;
            public double _NSELLMARKET;
            public double _NBUYMARKET;
            public double _NSELLDELQTY;
            public double _NBUYDELQTY;
            public double _NSPECPROLOSS;
            /// <summary>
            /// Backs PCSCRIPNAME, a separate value from CSCRIPNAME; setting one does not change the
            /// other.
            /// </summary>
            string _PCSCRIPNAME;
            string _CBillnumber;
            /// <summary>
            /// Nullable date behind CBillDate, unlike GetSebiRegJurisdiction.CBillDate, which
            /// stores text.
            /// </summary>
            DateTime? _CBillDate;
            string _CCLIENTNAME;
            /// <summary>
            /// Backs the property named CBRANCHCODE, so field and property names differ.
            /// </summary>
            string _BrCode;
            string _CAddress1;
            string _CAddress2;
            string _CAddress3;
            string _Country;
            /// <summary>
            /// A string despite the N prefix; leading zeros are kept, e.g. "012345" stays as typed.
            /// </summary>
            string _NPincode;
            string _City;
            /// <summary>
            /// Start of a long run of auto-property strings for branch details and code/name pairs;
            /// none is linked to another, so a code can be set with its name left null or the other
            /// way round.
            /// </summary>
            public string CBranchName { get; set; }
            public string CBranchAddress1 { get; set; }
            public string CBranchAddress2 { get; set; }
            public string CBranchAddress3 { get; set; }
            public string Cfamilyname { get; set; }
            public string Csubfamilyname { get; set; }
            public string Cdealername { get; set; }
            public string Cteamleadername { get; set; }
            public string Cintroducername { get; set; }
            public string Crelationshipname { get; set; }
            public string Cnationalheadcode { get; set; }
            public string Cnationalheadname { get; set; }
            public string Cregionalheadcode { get; set; }
            public string Cregionalheadname { get; set; }
            public string Cregionalmanagercode { get; set; }
            public string Cregionalmanagername { get; set; }
            public string Careamanagercode { get; set; }
            public string Careamanagername { get; set; }
            public string Cbranchmanagercode { get; set; }
            public string Cbranchmanagername { get; set; }
            public string Cclusterheadcode { get; set; }
            public string Cclusterheadname { get; set; }
            public string Cteammanagercode { get; set; }
            public string Cteammanagername { get; set; }
            public string Crocode { get; set; }
            public string Croname { get; set; }
            public string Czocode { get; set; }
            public string Czoname { get; set; }
            /// <summary>
            /// Code members such as this one and Cterminalcode are stored separately from their
            /// name counterparts above; nothing looks one up from the other.
            /// </summary>
            public string Cfamilycode { get; set; }
            public string Cterminalcode { get; set; }
            public string Csubfamily { get; set; }
            public string Cdealercode { get; set; }
            public string Cteamleadercode { get; set; }
            public string Cintroducercode { get; set; }
            public string Crelationshipcode { get; set; }
            /// <summary>
            /// Plain double; reads 0 when unset, which cannot be told apart from a zero balance.
            /// </summary>
            public double NLedgerBalance { get; set; }
            /// <summary>
            /// First of two groups of four members, one for the buy side and one for the sell side;
            /// each group is stored independently and neither is filled from the other.
            /// </summary>
            public string CMAINBUYEXCHCODE { get; set; }
            public string CMAINBUYBOOKTYPECODE { get; set; }
            /// <summary>
            /// A double, so fractional values are allowed even though the name may look like a
            /// code; nothing rounds it.
            /// </summary>
            public double NMAINBUYVALLAN { get; set; }
            public string CMAINBUYBOOKTYPE { get; set; }
            public string CMAINSELLEXCHCODE { get; set; }
            public string CMAINSELLBOOKTYPECODE { get; set; }
            public double NMAINSELLVALLAN { get; set; }
            public string CMAINSELLBOOKTYPE { get; set; }

            /// <summary>
            /// Pass-through to _CCLIENTNAME with no trimming or case change.
            /// </summary>
            public string CCLIENTNAME
            {
                get { return _CCLIENTNAME; }
                set { _CCLIENTNAME = value; }
            }

            /// <summary>
            /// Wraps _BrCode rather than a field of the same name; code that maps fields to
            /// properties by name will not pair them.
            /// </summary>
            public string CBRANCHCODE
            {
                get { return _BrCode; }
                set { _BrCode = value; }
            }

            /// <summary>
            /// Property named CEXCH over the field _CEXCH, unlike GetSebiRegJurisdiction, which
            /// names the same kind of value CEXCHCODE.
            /// </summary>
            public string CEXCH
            {
                get { return _CEXCH; }
                set { _CEXCH = value; }
            }

            public string CBOOKTYPE
            {
                get { return _CBOOKTYPE; }
                set { _CBOOKTYPE = value; }
            }

            /// <summary>
            /// Int64 pass-through; see the field note on narrowing to int.
            /// </summary>
            public Int64 NSETTLEMENT
            {
                get { return _NSETTLEMENT; }
                set { _NSETTLEMENT = value; }
            }
            /// <summary>
            /// Nullable date; reading .Value when it is null throws InvalidOperationException, so
            /// use HasValue first.
            /// </summary>
            public DateTime? DCREDITDATE
            {
                get { return _DCREDITDATE; }
                set { _DCREDITDATE = value; }
            }
            /// <summary>
            /// Returns the nullable credit amount; null and 0 are different results, and arithmetic
            /// with a null operand yields null.
            /// </summary>
            public double? NCRAMOUNT
            {
                get { return _NCRAMOUNT; }
                set { _NCRAMOUNT = value; }
            }
            /// <summary>
            /// Nullable quantity with the same null rules as NCRAMOUNT.
            /// </summary>
            public double? NCRQTY
            {
                get { return _NCRQTY; }
                set { _NCRQTY = value; }
            }
            /// <summary>
            /// Nullable rate; nothing checks that amount equals quantity times rate, e.g. quantity
            /// 10 and rate 5 can sit beside an amount of 0.
            /// </summary>
            public double? NCRRATE
            {
                get { return _NCRRATE; }
                set { _NCRRATE = value; }
            }

            /// <summary>
            /// Free text marker for the credit side; CDRMARKER is the debit counterpart and both
            /// may be null.
            /// </summary>
            public string CCRMARKER
            {
                get { return _CCRMARKER; }
                set { _CCRMARKER = value; }
            }

            public string CSCRIPCODE
            {
                get { return _CSCRIPCODE; }
                set { _CSCRIPCODE = value; }
            }

            public string CSCRIPNAME
            {
                get { return _CSCRIPNAME; }
                set { _CSCRIPNAME = value; }
            }

            /// <summary>
            /// Separate from CSCRIPNAME; the two are stored in different fields and never
            /// synchronised.
            /// </summary>
            public string PCSCRIPNAME
            {
                get { return _PCSCRIPNAME; }
                set { _PCSCRIPNAME = value; }
            }


            /// <summary>
            /// Plain double; an unset value reads 0.
            /// </summary>
            public double NMULTIPLY
            {
                get { return _NMULTIPLY; }
                set { _NMULTIPLY = value; }
            }

            /// <summary>
            /// Text with no allowed values enforced.
            /// </summary>
            public string COPTIONTYPE
            {
                get { return _COPTIONTYPE; }
                set { _COPTIONTYPE = value; }
            }

            /// <summary>
            /// Double pass-through; 0 is returned when never set.
            /// </summary>
            public double NSTRIKPRICE
            {
                get { return _NSTRIKPRICE; }
                set { _NSTRIKPRICE = value; }
            }
            /// <summary>
            /// Nullable expiry date; null is kept separate from DateTime.MinValue.
            /// </summary>
            public DateTime? DEXPIRYDATE
            {
                get { return _DEXPIRYDATE; }
                set { _DEXPIRYDATE = value; }
            }
            /// <summary>
            /// Debit-side counterpart to NCRAMOUNT, with the same null propagation in arithmetic.
            /// </summary>
            public double? NDRAMOUNT
            {
                get { return _NDRAMOUNT; }
                set { _NDRAMOUNT = value; }
            }
            public double? NDRQTY
            {
                get { return _NDRQTY; }
                set { _NDRQTY = value; }
            }
            public double? NDRRATE
            {
                get { return _NDRRATE; }
                set { _NDRRATE = value; }
            }
            /// <summary>
            /// Debit-side date, spelled as it stands; nullable like DCREDITDATE.
            /// </summary>
            public DateTime? DDREDITDATE
            {
                get { return _DDREDITDATE; }
                set { _DDREDITDATE = value; }
            }
            /// <summary>
            /// Double used for a transaction number; see the field note on exactness beyond 2 to
            /// the power 53.
            /// </summary>
            public double NCRTRANSNO
            {
                get { return _NCRTRANSNO; }
                set { _NCRTRANSNO = value; }
            }
            public double NDRTRANSNO
            {
                get { return _NDRTRANSNO; }
                set { _NDRTRANSNO = value; }
            }
            /// <summary>
            /// String pass-through; nothing ties it to CBOOKTYPE.
            /// </summary>
            public string CBOOKTYPECODE
            {
                get { return _CBOOKTYPECODE; }
                set { _CBOOKTYPECODE = value; }
            }

            public string CCLIENTCODE
            {
                get { return _CCLIENTCODE; }
                set { _CCLIENTCODE = value; }
            }

            /// <summary>
            /// Double, paired by name with the string NCRNOTINCL; the differing types mean the two
            /// cannot be added without parsing.
            /// </summary>
            public double NCRINCL
            {
                get { return _NCRINCL; }
                set { _NCRINCL = value; }
            }
            public double NDRINCL
            {
                get { return _NDRINCL; }
                set { _NDRINCL = value; }
            }

            /// <summary>
            /// Returns text even though the name starts with N.
            /// </summary>
            public string NCRNOTINCL
            {
                get { return _NCRNOTINCL; }
                set { _NCRNOTINCL = value; }
            }

            public string NDRNOTINCL
            {
                get { return _NDRNOTINCL; }
                set { _NDRNOTINCL = value; }
            }

            /// <summary>
            /// Plain double; unset reads 0.
            /// </summary>
            public double NCRBROK
            {
                get { return _NCRBROK; }
                set { _NCRBROK = value; }
            }
            public double NDRBROK
            {
                get { return _NDRBROK; }
                set { _NDRBROK = value; }
            }

            /// <summary>
            /// Debit-side marker, kept apart from CCRMARKER.
            /// </summary>
            public string CDRMARKER
            {
                get { return _CDRMARKER; }
                set { _CDRMARKER = value; }
            }
            /// <summary>
            /// Auto-property with its own hidden storage, distinct from the public _CBUYINDICATOR
            /// field; the same applies to each auto-property from here through NSPECPROLOSS and its
            /// public field of the matching name.
            /// </summary>
            public string CBUYINDICATOR { get; set; }

            public string CSELLINDICATOR { get; set; }
            /// <summary>
            /// Double here, while TransactionEntity.ProductCode and
            /// tblInterestCalculation.NPRODUCTCODE are int; copying from here to those needs an
            /// explicit cast that truncates any fraction.
            /// </summary>
            public double NPRODUCTCODE { get; set; }

            public double NSELLMARKET { get; set; }

            public double NBUYMARKET { get; set; }

            public double NSELLDELQTY { get; set; }

            public double NBUYDELQTY { get; set; }

            public double NSPECPROLOSS { get; set; }
            /// <summary>
            /// Bill number kept as text, so leading zeros survive.
            /// </summary>
            public string CBillnumber
            {
                get { return _CBillnumber; }
                set { _CBillnumber = value; }
            }
            /// <summary>
            /// Nullable date, unlike the string CBillDate in GetSebiRegJurisdiction.
            /// </summary>
            public DateTime? CBillDate
            {
                get { return _CBillDate; }
                set { _CBillDate = value; }
            }
            public string CAddress1
            {
                get { return _CAddress1; }
                set { _CAddress1 = value; }
            }
            public string CAddress2
            {
                get { return _CAddress2; }
                set { _CAddress2 = value; }
            }
            public string CAddress3
            {
                get { return _CAddress3; }
                set { _CAddress3 = value; }
            }
            public string Country
            {
                get { return _Country; }
                set { _Country = value; }
            }
            /// <summary>
            /// Text pass-through; no digit or length check.
            /// </summary>
            public string NPincode
            {
                get { return _NPincode; }
                set { _NPincode = value; }
            }
            public string City
            {
                get { return _City; }
                set { _City = value; }
            }
        }

        
        /// <summary>
        /// Summary row with private fields behind pass-through properties. Debit and credit bill
        /// amounts and margins are held separately as doubles that read 0 when unset, and nothing
        /// here computes a net figure from them. NSETTLEMENT is an int, narrower than
        /// GetClientBill's Int64, and both dates are non-nullable, so an unset date reads
        /// DateTime.MinValue.
        /// </summary>
        public class BillSummaryMod
        {
            string _CCLIENTCODE;
            string _CCLIENTNAME;
            string _BILLNUMBER;
            /// <summary>
            /// Stored independently of BILLCAMOUNT; e.g. values 500 and 300 stay as 500 and 300,
            /// and any net of 200 must be worked out and stored elsewhere.
            /// </summary>
            double _BILLDAMOUNT;
            double _BILLCAMOUNT;
            /// <summary>
            /// Debit margin, separate from CRMARGIN; neither feeds the bill amounts.
            /// </summary>
            double _DRMARGIN;
            double _CRMARGIN;
            /// <summary>
            /// Plain double that reads 0 when unset.
            /// </summary>
            double _NFINVALUE;
            /// <summary>
            /// Ledger balance held on its own; it is not derived from the bill amounts or margins.
            /// </summary>
            double _NLEDBALANCE;
            /// <summary>
            /// An int; a value taken from GetClientBill.NSETTLEMENT must be cast and can wrap above
            /// 2,147,483,647.
            /// </summary>
            int _NSETTLEMENT;
            string _CBOOKTYPE;
            string _CEXCHCODE;
            /// <summary>
            /// Non-nullable, so an unset pay date reads DateTime.MinValue instead of null.
            /// </summary>
            DateTime _DSETTLEPAYDATE;
            /// <summary>
            /// Non-nullable bill date; nothing checks it against DSETTLEPAYDATE.
            /// </summary>
            DateTime _BILLDATE;


            public string CCLIENTCODE
            {
                get { return _CCLIENTCODE; }
                set { _CCLIENTCODE = value; }
            }
            public string CCLIENTNAME
            {
                get { return _CCLIENTNAME; }
                set { _CCLIENTNAME = value; }
            }
            /// <summary>
            /// Text bill number; leading zeros are kept.
            /// </summary>
            public string BILLNUMBER
            {
                get { return _BILLNUMBER; }
                set { _BILLNUMBER = value; }
            }
            public double BILLDAMOUNT
            {
                get { return _BILLDAMOUNT; }
                set { _BILLDAMOUNT = value; }
            }
            public double BILLCAMOUNT
            {
                get { return _BILLCAMOUNT; }
                set { _BILLCAMOUNT = value; }
            }
            public double DRMARGIN
            {
                get { return _DRMARGIN; }
                set { _DRMARGIN = value; }
            }
            public double CRMARGIN
            {
                get { return _CRMARGIN; }
                set { _CRMARGIN = value; }
            }
            public double NFINVALUE
            {
                get { return _NFINVALUE; }
                set { _NFINVALUE = value; }
            }

            public double NLEDBALANCE
            {
                get { return _NLEDBALANCE; }
                set { _NLEDBALANCE = value; }
            }
            /// <summary>
            /// Int pass-through; see the field note on narrowing.
            /// </summary>
            public int NSETTLEMENT
            {
                get { return _NSETTLEMENT; }
                set { _NSETTLEMENT = value; }
            }
            public string CBOOKTYPE
            {
                get { return _CBOOKTYPE; }
                set { _CBOOKTYPE = value; }
            }
            public string CEXCHCODE
            {
                get { return _CEXCHCODE; }
                set { _CEXCHCODE = value; }
            }
            /// <summary>
            /// Returns DateTime.MinValue when never set.
            /// </summary>
            public DateTime DSETTLEPAYDATE
            {
                get { return _DSETTLEPAYDATE; }
                set { _DSETTLEPAYDATE = value; }
            }
            public DateTime BILLDATE
            {
                get { return _BILLDATE; }
                set { _BILLDATE = value; }
            }
           
        }


        /// <summary>
        /// Criteria object made only of auto-properties. Many selectors are ints rather than bools
        /// or enums, so any int is accepted, and no relation between members such as StartCode and
        /// EndCode is checked. FormType uses the FormTypeName enum and defaults to ClientWise,
        /// whose value is 0, on a new instance.
        /// </summary>
        public class UltimateStatusDeliveryCriteria
        {
            /// <summary>
            /// Free text; no allowed sort keys are enforced.
            /// </summary>
            public string SortingBy { get; set; }
            public string OOWNCODE { get; set; }
            public string FIBSACCT { get; set; }
            public string BrCode { get; set; }
            /// <summary>
            /// Plain int selector; negative or out-of-range numbers are stored without complaint.
            /// </summary>
            public int AngleSelection { get; set; }
            public int ClientAngleSelection { get; set; }
            /// <summary>
            /// An int, so values other than 0 and 1 are accepted; the same holds for
            /// EntireAlphabeticalSelect and EntireRange.
            /// </summary>
            public int EntireAccounts { get; set; }
            public int EntireAlphabeticalSelect { get; set; }
            public int EntireRange { get; set; }
            /// <summary>
            /// StartCode and EndCode are compared by nobody here, so a start greater than the end,
            /// or either left null, is stored as given.
            /// </summary>
            public string StartCode { get; set; }
            public string EndCode { get; set; }
            /// <summary>
            /// An int; nothing limits it to 0 or 1.
            /// </summary>
            public int PageSkipPerClient { get; set; }
            public string ReportType { get; set; }
            /// <summary>
            /// Accepts 0 and negative numbers; no minimum is applied.
            /// </summary>
            public int NoOfCopies { get; set; }
            public string FileName { get; set; }
            /// <summary>
            /// Defaults to ClientWise (0) because an enum field starts at zero; any int cast to
            /// FormTypeName can be stored, including values with no named member.
            /// </summary>
            public FormTypeName FormType { get; set; }
            public string ProductCode { get; set; }
            /// <summary>
            /// A string, while CurrentFirm is an int; the two are stored separately and never
            /// converted.
            /// </summary>
            public string FirmNumber { get; set; }
            public int CurrentFirm { get; set; }
            /// <summary>
            /// Non-nullable, so an unset date reads DateTime.MinValue.
            /// </summary>
            public DateTime POADate { get; set; }
            public string ClientFilter { get; set; }
            public string ScripFilter { get; set; }
            /// <summary>
            /// An int with no range check.
            /// </summary>
            public int OpCriteria { get; set; }
            /// <summary>
            /// Bool that starts false.
            /// </summary>
            public bool ProductEnable { get; set; }
            /// <summary>
            /// Int, so values other than 0 and 1 are possible.
            /// </summary>
            public int Onlymismatch { get; set; }
            public string TermCode { get; set; }

        }

        /// <summary>
        /// Enum with explicit numbers 0 through 12 in order, so values stored or compared as
        /// numbers keep their meaning only while these assignments stay unchanged. C# does not stop
        /// a cast such as (FormTypeName)13; Enum.IsDefined returns false for it, which callers can
        /// check.
        /// </summary>
        public enum FormTypeName
        {
            /// <summary>
            /// Zero, so it is the value of any FormTypeName field or property that was never
            /// assigned.
            /// </summary>
            ClientWise = 0,
            ScripWise = 1,
            /// <summary>
            /// Name spelled as it stands; it must be typed exactly this way in code and in any text
            /// parsed with Enum.Parse.
            /// </summary>
            StockExchnageWise = 2,
            ExchangeVarMargin = 3,
            ClientIdModification = 4,
            CPDetails = 5,
            OTRDetails = 6,
            RunningBalance = 7,
            DelSharesDemat = 8,
            ControlStatement = 9,
            CollateralStatement = 10,
            FamilyWise = 11,
            /// <summary>
            /// Highest defined value; any number above 12 cast to this enum has no named member.
            /// </summary>
            BranchWise = 12
        }
        /// <summary>
        /// Very wide row made only of auto-properties, covering trade values, delivery quantities,
        /// transfer details and code/name pairs. Several members carry the same idea under
        /// different names and types, such as ProductCode (int) and NPRODUCTCODE (double), ISINCode
        /// and ISINCODE, and ClientName, CLIENTNAME and CCLIENTNAME; each is separate storage and
        /// none is copied to another. Nullable doubles mark values that may be absent, while plain
        /// doubles read 0 when unset.
        /// </summary>
        public class NotionalProfitLossDerEntity
        {
            /// <summary>
            /// A long, so fractional quantities cannot be stored; casting 7.9 from a double gives
            /// 7.
            /// </summary>
            public long Delivery { get; set; }
            /// <summary>
            /// Plain double that reads 0 when unset.
            /// </summary>
            public double RateOfAmount { get; set; }
            public string ClientCode { get; set; }
            public string ClientName { get; set; }
            public string TermCode { get; set; }
            public string BrCode { get; set; }
            public string Family { get; set; }
            public string SubCode { get; set; }
            public string SubFamily { get; set; }
            public string DealerCode { get; set; }
            public string TeamLeader { get; set; }
            public string IntroCode { get; set; }
            public string RelationCode { get; set; }
            /// <summary>
            /// An int, while NPRODUCTCODE below is a double; the two are not kept in step.
            /// </summary>
            public int ProductCode { get; set; }
            /// <summary>
            /// An int, so a fractional multiplier cannot be held; GetClientBill.NMULTIPLY and
            /// CashSegmentCumulativeSC.NMULTIPLIER are doubles.
            /// </summary>
            public int Multiplier { get; set; }
            public string ExchangeName { get; set; }
            public string BookType { get; set; }
            public string BookTypeCode { get; set; }
            public int Settlement { get; set; }
            /// <summary>
            /// Nullable here, while TransactionEntity.TransactionDate is not; copying into that
            /// type needs GetValueOrDefault or a HasValue check.
            /// </summary>
            public DateTime? TransactionDate { get; set; }
            public double StrikePrice { get; set; }
            public string ScripName { get; set; }
            public string ScripCode { get; set; }
            public string Optiontype { get; set; }
            public string InstructionType { get; set; }
            public double BaseUnit { get; set; }
            public string UnitOfMeasurement { get; set; }
            public string UnitOfTrading { get; set; }
            public double TradeablLot { get; set; }
            /// <summary>
            /// Numerator and denominator are stored separately; nothing divides them, and a
            /// denominator of 0 is accepted.
            /// </summary>
            public double PriceNumerator { get; set; }
            public double PriceDenominator { get; set; }
            public double GeneralNumerator { get; set; }
            public double GeneralDeNominator { get; set; }
            /// <summary>
            /// Non-nullable, so an unset value reads DateTime.MinValue.
            /// </summary>
            public DateTime ExpiryDate { get; set; }
            public string Operation { get; set; }
            /// <summary>
            /// Purchase, sales and net trios are stored independently; e.g. PurchaseQty 100 and
            /// SalesQty 40 leave NetQty at whatever was assigned, not 60.
            /// </summary>
            public double PurchaseQty { get; set; }
            public double PurchaseValue { get; set; }
            public double PurchaseAverage { get; set; }
            public double SalesQty { get; set; }
            public double SalesValue { get; set; }
            public double SalesAverage { get; set; }
            public double NetQty { get; set; }
            public double NetValue { get; set; }
            public double NetAverage { get; set; }
            public double MarketRate { get; set; }
            public double MarketValue { get; set; }
            /// <summary>
            /// Plain double; not computed from MarketValue or NetValue.
            /// </summary>
            public double ProfitLoss { get; set; }
            /// <summary>
            /// An int code, separate from the string exchange members.
            /// </summary>
            public int StockExchangeCode { get; set; }
            /// <summary>
            /// C# is case-sensitive, so ISINCode and ISINCODE further down are two different
            /// properties holding separate values.
            /// </summary>
            public string ISINCode { get; set; }
            public string LASClient { get; set; }
            public string Mobile { get; set; }
            public string SendSMS { get; set; }
            public string Indicator { get; set; }
            public double Value { get; set; }
            public string STDNo { get; set; }
            public string Tel1 { get; set; }
            public string Tel2 { get; set; }
            public string City { get; set; }
            public string State { get; set; }
            /// <summary>
            /// Nullable, while DelValue is not; lifted arithmetic with a null DelQty yields null.
            /// </summary>
            public double? DelQty { get; set; }
            public double DelValue { get; set; }
            public string BuySell { get; set; }
            /// <summary>
            /// Plain double, while DInward and TotalInward are nullable. Adding them uses lifted
            /// operators, so PInward 10 plus DInward null gives null, not 10, unless
            /// GetValueOrDefault is used; POutward, DOutward and TotalOutward behave the same way.
            /// </summary>
            public double PInward { get; set; }
            public double? DInward { get; set; }
            public double? TotalInward { get; set; }
            public double POutward { get; set; }
            public double? DOutward { get; set; }
            public double? TotalOutward { get; set; }
            /// <summary>
            /// Nullable; null and 0 are different results and nothing here fills it.
            /// </summary>
            public double? Mismatch { get; set; }
            public string PowerofAttorny { get; set; }
            public string SMSMessage { get; set; }
            /// <summary>
            /// Plain doubles for actual inward and outward quantities, separate from the nullable
            /// totals above.
            /// </summary>
            public double ActInward { get; set; }
            public double ActOutward { get; set; }
            /// <summary>
            /// Bool that starts false.
            /// </summary>
            public bool GridExpand { get; set; }
            public string OOWNCODE { get; set; }
            public string DEMAT { get; set; }
            public string EXCHCODE { get; set; }
            public string EGROUP { get; set; }
            /// <summary>
            /// Non-nullable; reads DateTime.MinValue when unset.
            /// </summary>
            public DateTime TRANSFERDATE { get; set; }
            /// <summary>
            /// An int, while TRFVALLAN below is another separate int.
            /// </summary>
            public int VALLAN { get; set; }
            public string COMPCODE { get; set; }
            public string SHORTSCRIP { get; set; }
            public string CLIENTNAME { get; set; }
            /// <summary>
            /// Distinct from ISINCode because of case; both can hold different values at once.
            /// </summary>
            public string ISINCODE { get; set; }
            public string DIRCLINT { get; set; }
            public string DIRNAME { get; set; }
            /// <summary>
            /// RECQTY and GIVQTY are separate doubles; no net is derived from them.
            /// </summary>
            public double RECQTY { get; set; }
            public double GIVQTY { get; set; }
            /// <summary>
            /// A long; values up to 9,223,372,036,854,775,807 fit without loss.
            /// </summary>
            public  long SERIAL { get; set; }
            public string GIVDEPOSITORY { get; set; }
            public string RECDEPOSITORY { get; set; }
            public string DPCODE { get; set; }
            public string DPID { get; set; }
            public string TRANSFERFLAG { get; set; }
            public string TRFEGROUP { get; set; }
            public int TRFVALLAN { get; set; }
            public string POOLTOPOOL { get; set; }
            /// <summary>
            /// A long, separate from SERIAL.
            /// </summary>
            public long NEWTRANSACTION { get; set; }
            /// <summary>
            /// An int with no range check.
            /// </summary>
            public int NORIGINATEDFROM { get; set; }
            public string BOOKTYPE { get; set; }
            /// <summary>
            /// A third client-name member alongside ClientName and CLIENTNAME; each keeps its own
            /// value.
            /// </summary>
            public string CCLIENTNAME { get; set; }
            public string CSCRIPCODE { get; set; }
            public string CSCRIPNAME { get; set; }
            public string CBOOKTYPECODE { get; set; }
            public string CNDEL { get; set; }
            /// <summary>
            /// Double, unlike ProductCode; converting to int truncates any fraction.
            /// </summary>
            public double NPRODUCTCODE { get; set; }
            public double NPURCHQTY { get; set; }
            public double NPURCHVALUE { get; set; }
            public double NSALESQTY { get; set; }
            public double NSALESVALUE { get; set; }
            public double NNETQTY { get; set; }
            public double NNETVALUE { get; set; }
            public double NDELQTY { get; set; }
            public double NDELVALUE { get; set; }
            /// <summary>
            /// Physical, NSDL and CDSL received quantities are stored separately from NRECTOTAL;
            /// e.g. 5, 3 and 2 leave NRECTOTAL unchanged unless 10 is assigned to it. The give side
            /// with NPAYTOTAL works the same way.
            /// </summary>
            public double NPHYSICALRECQTY { get; set; }
            public double NNSDLRECQTY { get; set; }
            public double NCDSLRECQTY { get; set; }
            public double NRECTOTAL { get; set; }
            public double NPHYSICALGIVQTY { get; set; }
            public double NNSDLGIVQTY { get; set; }
            public double NCDSLGIVQTY { get; set; }
            public double NPAYTOTAL { get; set; }
            /// <summary>
            /// Brought-forward quantity, value and average are stored separately; nothing divides
            /// value by quantity here.
            /// </summary>
            public double NBFQTY { get; set; }
            public double NBFVALUE { get; set; }
            public double NBFAVERAGE { get; set; }
            /// <summary>
            /// Separate strings for two exchange identifiers; either may be null.
            /// </summary>
            public string CBSESTKCODE { get; set; }
            public string CNSESYMBOL { get; set; }
            public string CROCODE { get; set; }
            public string CRONAME { get; set; }
            public string CZOCODE { get; set; }
            public string CZONAME { get; set; }
            public string CBRANCHNAME { get; set; }
            /// <summary>
            /// Start of code/name pairs for the reporting hierarchy; each is an independent string,
            /// so a code may be present with its name null.
            /// </summary>
            public string Cfamilyname { get; set; }
            public string Csubfamilyname { get; set; }
            public string Cdealername { get; set; }
            public string Cteamleadername { get; set; }
            public string Cintroducername { get; set; }
            public string Crelationshipname { get; set; }
            public string Cnationalheadcode { get; set; }
            public string Cnationalheadname { get; set; }
            public string Cregionalheadcode { get; set; }
            public string Cregionalheadname { get; set; }
            public string Cregionalmanagercode { get; set; }
            public string Cregionalmanagername { get; set; }
            public string Careamanagercode { get; set; }
            public string Careamanagername { get; set; }
            public string Cbranchmanagercode { get; set; }
            public string Cbranchmanagername { get; set; }
            public string Cclusterheadcode { get; set; }
            public string Cclusterheadname { get; set; }
            public string Cteammanagercode { get; set; }
            public string Cteammanagername { get; set; }
        }
        /// <summary>
        /// Row type with private fields behind pass-through properties for a client's hierarchy
        /// codes and names, a product number, a transaction date, ledger balances, day count and
        /// interest values. NPRODUCTCODE is an int here, DTRANDATE is non-nullable, and every
        /// double starts at 0; nothing in the class computes interest or balances from one another.
        /// </summary>
        public class tblInterestCalculation
        {
            string _CCLIENTCODE;
            string _FIBSACCT;
            string _BRCODE;
            string _FAMILY;
            string _SUBFAMILY;
            string _SUBCODE;
            string _CTERMCODE;
            string _DEALERCODE;
            string _CINTRODUCERCODE;
            string _CTEAMLEADER;
            string _CRELATIONSHIPCODE;
            /// <summary>
            /// An int, while GetClientBill.NPRODUCTCODE is a double; a value copied from there must
            /// be cast and loses any fraction.
            /// </summary>
            int _NPRODUCTCODE;
            /// <summary>
            /// Non-nullable, so an unset date reads DateTime.MinValue.
            /// </summary>
            DateTime _DTRANDATE;
            /// <summary>
            /// Debit, credit and overall ledger balances are three separate doubles; e.g. 700 and
            /// 200 leave NLEDBALANCE at whatever was assigned, not 500 or 900.
            /// </summary>
            double _NDRLEDBALANCE;
            double _NCRLEDBALANCE;
            double _NLEDBALANCE;
            /// <summary>
            /// A double, so fractional day counts are accepted and nothing rounds them.
            /// </summary>
            double _NNOOFDAYS;
            /// <summary>
            /// Charged, credited and overall interest are stored separately; NINTEREST is not
            /// computed from the other two.
            /// </summary>
            double _NCHARGEINTEREST;
            double _NCREDITINTEREST;
            double _NINTEREST;
            /// <summary>
            /// Start of the code/name hierarchy strings; each is independent and may be null.
            /// </summary>
            string _Cfamilyname;
            string _Csubfamilyname;
            string _Cdealername;
            string _Cteamleadername;
            string _Cintroducername;
            string _Crelationshipname;
            string _Cnationalheadcode;
            string _Cnationalheadname;
            string _Cregionalheadcode;
            string _Cregionalheadname;
            string _Cregionalmanagercode;
            string _Cregionalmanagername;
            string _Careamanagercode;
            string _Careamanagername;
            string _Cbranchmanagercode;
            string _Cbranchmanagername;
            string _Cclusterheadcode;
            string _Cclusterheadname;
            string _Cteammanagercode;
            string _Cteammanagername;
            string _Crocode;
            string _Croname;
            string _Czocode;
            string _Czoname;
            /// <summary>
            /// Branch name stored apart from BRCODE; nothing looks one up from the other.
            /// </summary>
            string _Cbranchname;


            public string CCLIENTCODE
            {
                get { return _CCLIENTCODE; }
                set { _CCLIENTCODE = value; }
            }
            public string FIBSACCT
            {
                get { return _FIBSACCT; }
                set { _FIBSACCT = value; }
            }

            public string BRCODE
            {
                get { return _BRCODE; }
                set { _BRCODE = value; }
            }
            public string FAMILY
            {
                get { return _FAMILY; }
                set { _FAMILY = value; }
            }
            public string SUBFAMILY
            {
                get { return _SUBFAMILY; }
                set { _SUBFAMILY = value; }
            }
            public string SUBCODE
            {
                get { return _SUBCODE; }
                set { _SUBCODE = value; }
            }
            public string CTERMCODE
            {
                get { return _CTERMCODE; }
                set { _CTERMCODE = value; }
            }
            public string DEALERCODE
            {
                get { return _DEALERCODE; }
                set { _DEALERCODE = value; }
            }
            public string CINTRODUCERCODE
            {
                get { return _CINTRODUCERCODE; }
                set { _CINTRODUCERCODE = value; }
            }
            public string CTEAMLEADER
            {
                get { return _CTEAMLEADER; }
                set { _CTEAMLEADER = value; }
            }
            public string CRELATIONSHIPCODE
            {
                get { return _CRELATIONSHIPCODE; }
                set { _CRELATIONSHIPCODE = value; }
            }
            /// <summary>
            /// Int pass-through; no range check.
            /// </summary>
            public int NPRODUCTCODE
            {
                get { return _NPRODUCTCODE; }
                set { _NPRODUCTCODE = value; }
            }
            /// <summary>
            /// Returns DateTime.MinValue when never set.
            /// </summary>
            public DateTime DTRANDATE
            {
                get { return _DTRANDATE; }
                set { _DTRANDATE = value; }
            }

            public double NDRLEDBALANCE
            {
                get { return _NDRLEDBALANCE; }
                set { _NDRLEDBALANCE = value; }
            }
            public double NCRLEDBALANCE
            {
                get { return _NCRLEDBALANCE; }
                set { _NCRLEDBALANCE = value; }
            }
            /// <summary>
            /// Returns the stored balance only; reading it does not combine the debit and credit
            /// members.
            /// </summary>
            public double NLEDBALANCE
            {
                get { return _NLEDBALANCE; }
                set { _NLEDBALANCE = value; }
            }
            /// <summary>
            /// Returns the stored double; negative values are accepted.
            /// </summary>
            public double NNOOFDAYS
            {
                get { return _NNOOFDAYS; }
                set { _NNOOFDAYS = value; }
            }
            public double NCHARGEINTEREST
            {
                get { return _NCHARGEINTEREST; }
                set { _NCHARGEINTEREST = value; }
            }
            public double NCREDITINTEREST
            {
                get { return _NCREDITINTEREST; }
                set { _NCREDITINTEREST = value; }
            }

            /// <summary>
            /// Pass-through only; it is never filled from NCHARGEINTEREST or NCREDITINTEREST.
            /// </summary>
            public double NINTEREST
            {
                get { return _NINTEREST; }
                set { _NINTEREST = value; }
            }

            public string Cfamilyname
            {
                get { return _Cfamilyname; }
                set { _Cfamilyname = value; }
            }

            public string Csubfamilyname
            {
                get { return _Csubfamilyname; }
                set { _Csubfamilyname = value; }
            }
            public string Cdealername
            {
                get { return _Cdealername; }
                set { _Cdealername = value; }
            }

            public string Cteamleadername
            {
                get { return _Cteamleadername; }
                set { _Cteamleadername = value; }
            }

            public string Cintroducername
            {
                get { return _Cintroducername; }
                set { _Cintroducername = value; }
            }

            public string Crelationshipname
            {
                get { return _Crelationshipname; }
                set { _Crelationshipname = value; }
            }

            public string Cnationalheadcode
            {
                get { return _Cnationalheadcode; }
                set { _Cnationalheadcode = value; }
            }

            public string Cnationalheadname
            {
                get { return _Cnationalheadname; }
                set { _Cnationalheadname = value; }
            }

            public string Cregionalheadcode
            {
                get { return _Cregionalheadcode; }
                set { _Cregionalheadcode = value; }
            }

            public string Cregionalheadname
            {
                get { return _Cregionalheadname; }
                set { _Cregionalheadname = value; }
            }

            public string Cregionalmanagercode
            {
                get { return _Cregionalmanagercode; }
                set { _Cregionalmanagercode = value; }
            }

            public string Cregionalmanagername
            {
                get { return _Cregionalmanagername; }
                set { _Cregionalmanagername = value; }
            }

            public string Careamanagercode
            {
                get { return _Careamanagercode; }
                set { _Careamanagercode = value; }
            }

            public string Careamanagername
            {
                get { return _Careamanagername; }
                set { _Careamanagername = value; }
            }

            public string Cbranchmanagercode
            {
                get { return _Cbranchmanagercode; }
                set { _Cbranchmanagercode = value; }
            }

            public string Cbranchmanagername
            {
                get { return _Cbranchmanagername; }
                set { _Cbranchmanagername = value; }
            }

            public string Cclusterheadcode
            {
                get { return _Cclusterheadcode; }
                set { _Cclusterheadcode = value; }
            }

            public string Cclusterheadname
            {
                get { return _Cclusterheadname; }
                set { _Cclusterheadname = value; }
            }

            public string Cteammanagercode
            {
                get { return _Cteammanagercode; }
                set { _Cteammanagercode = value; }
            }

            public string Cteammanagername
            {
                get { return _Cteammanagername; }
                set { _Cteammanagername = value; }
            }

            public string Crocode
            {
                get { return _Crocode; }
                set { _Crocode = value; }
            }

            public string Croname
            {
                get { return _Croname; }
                set { _Croname = value; }
            }

            public string Czocode
            {
                get { return _Czocode; }
                set { _Czocode = value; }
            }

            public string Czoname
            {
                get { return _Czoname; }
                set { _Czoname = value; }
            }

            public string Cbranchname
            {
                get { return _Cbranchname; }
                set { _Cbranchname = value; }
            }
        }
        /// <summary>
        /// The widest row type, built only from private fields behind same-named pass-through
        /// properties. It holds purchase, sales, outstanding, opening and pre-period figures,
        /// market prices, short, long and speculative results and charges, all as independent
        /// values, with three non-nullable dates and NSETTLEMENT as an int. No member is derived
        /// from another, and several sets overlap by meaning yet are stored separately, such as
        /// NBUYQUANTITY and NBOUGHTQTY, or NPROFITLOSS and NPROFITLOSS1.
        /// </summary>
        public class CashSegmentCostPriceSC
        {
            string _CCLIENTCODE;
            string _CSCRIPCODE;
            string _CSCRIPNAME;
            /// <summary>
            /// Non-nullable expiry date; reads DateTime.MinValue when unset.
            /// </summary>
            DateTime _EXPIRYDATE;
            string _CCLIENTNAME;
            string _CEXCHCODE;
            string _CBOOKTYPECODE;
            string _CBOOKTYPE;
            string _OPTIONTYPE;
            /// <summary>
            /// Quantity, value and average for purchases are stored separately from NPURCHAVG; e.g.
            /// 10 and 1000 leave the average at whatever was assigned, not 100.
            /// </summary>
            double _NPURCHQTY;
            double _NPURCHVALUE;
            /// <summary>
            /// Sales counterpart of the purchase trio, with the same independence.
            /// </summary>
            double _NSALESQTY;
            double _NSALESVALUE;
            double _NPURCHAVG;
            double _NSALESAVG;
            /// <summary>
            /// Previous close, high, low and open prices are four separate doubles; nothing checks
            /// that low does not exceed high.
            /// </summary>
            double _NPRVCLOSEPRICE;
            double _NHIGHPRICE;
            double _NLOWPRICE;
            double _NOPENPRICE;
            /// <summary>
            /// Lower and upper limits are stored as given; nothing checks that lower is below
            /// upper.
            /// </summary>
            double _NLOWERCIRCUITLIMIT;
            double _NUPPERCIRCUITLIMIT;
            double _NSTRIKEPRICE;
            double _NNOOFTRADES;
            double _NVOLTRADEDTODAY;
            /// <summary>
            /// An int; narrower than GetClientBill.NSETTLEMENT, so a copy from there needs a cast.
            /// </summary>
            int _NSETTLEMENT;
            double _NVOLQUANTITY;
            /// <summary>
            /// Non-nullable; unset reads DateTime.MinValue.
            /// </summary>
            DateTime _DLASTUPDATEDATE;
            /// <summary>
            /// 52-week low and high stored separately without any ordering check.
            /// </summary>
            double _N52WEEKLOW;
            double _N52WEEKHIGH;
            double _NMARKETVALUE;
            double _NPROLOSS;
            /// <summary>
            /// Outstanding stock quantity, average and value are independent; value is not quantity
            /// times average here.
            /// </summary>
            double _NOSSTOCK;
            double _NOSSTOCKAVG;
            double _NOSSTOCKVALUE;
            double _NMARKETRATE;
            double _NUNREALPRLO;
            /// <summary>
            /// A second profit-and-loss member separate from _NPROFITLOSS and _NPROLOSS; the three
            /// never share values.
            /// </summary>
            double _NPROFITLOSS1;
            double _NOVERALLPRLO;
            /// <summary>
            /// Non-nullable buy date; the sell date below is likewise non-nullable and nothing
            /// checks their order.
            /// </summary>
            DateTime _DBUYDATE;
            /// <summary>
            /// Buy quantity, net rate and amount are stored separately; e.g. 10 at 50 leaves
            /// NBOUGHTAMT at whatever was assigned, not 500.
            /// </summary>
            double _NBUYQUANTITY;
            double _NBUYNETRATE;
            double _NBOUGHTAMT;
            DateTime _DSELLDATE;
            /// <summary>
            /// Sell counterpart of the buy trio, with the same independence.
            /// </summary>
            double _NSELLQUANTITY;
            double _NSELLNETRATE;
            double _NSALESAMT;
            double _NPROFITLOSS;
            double _NSTOCKQUANTITY;
            /// <summary>
            /// Free text; no allowed operations are enforced.
            /// </summary>
            string _COPERATION;
            string _CUNITOFTRADING;
            string _CUNITOFMEASUREMENT;
            string _CINSTRUTYP;
            /// <summary>
            /// Base unit and tradeable lot are plain doubles; 0 is accepted.
            /// </summary>
            double _NBASEUNIT;
            double _NTRADEABLELOT;
            /// <summary>
            /// Price and general numerator/denominator pairs are stored as given; nothing divides
            /// them, and a zero denominator is accepted.
            /// </summary>
            double _NPRICENUMERATOR;
            double _NPRICEDENOMINATOR;
            double _NGENERALNUMERATOR;
            double _NGENERALDENOMINATOR;
            /// <summary>
            /// Short, long and speculative results; the matching totals further down are separate
            /// fields and are not summed from these.
            /// </summary>
            double _NSHORTPRLO;
            double _NLONGPRLO;
            double _NSPECPRLO;
            /// <summary>
            /// Overall charges, held apart from the buy and sell charge members and from the
            /// brokerage, STT and other-charge members.
            /// </summary>
            double _NCHARGES;
            /// <summary>
            /// Lower-case n prefix; the property name keeps the same case, so name-based lookups
            /// must match it.
            /// </summary>
            double _nCutoffrate;
            double _nCutofflongprlo;
            /// <summary>
            /// Despite the word Global, these are ordinary instance fields, not static, so each
            /// object has its own copy and changing one object's value never affects another.
            /// </summary>
            double _nGlobalLongBoughtamount;
            double _nGlobalLongSoldamount;
            double _nGlobalLongprlototal;
            double _nGlobalCutoffLongprlototal;
            double _nGlobalShrtBoughtamount;
            double _nGlobalShrtSoldamount;
            double _nGlobalShortprlototal;
            double _nGlobalSpecBoughtamount;
            double _nGlobalSpecSoldamount;
            double _nGlobalSpecPrlototal;
            /// <summary>
            /// Gross booked profit and loss, MTM and return are independent doubles; NGROSSRETURN
            /// is not computed from the others.
            /// </summary>
            double _NGROSSBOOKEDPROFIT;
            double _NGROSSBOOKEDLOSS;
            double _NGROSSMTM;
            double _NGROSSRETURN;
            /// <summary>
            /// Brokerage, STT and other charges are kept apart; NNETRETURN is not derived from
            /// NGROSSRETURN minus these.
            /// </summary>
            double _NBROKERAGE;
            double _NSTTCHARGES;
            double _NOTHERCHARGES;
            double _NNETRETURN;
            /// <summary>
            /// Start of hierarchy code strings; each may be null and none is validated.
            /// </summary>
            string _CTERMCODE;
            string _CBRANCHCODE;
            string _CDEALERCODE;
            string _CFAMILYCODE;
            string _CSUBCODE;
            string _CTEAMLEADERCODE;
            string _CINTRODUCERCODE;
            string _CSUBFAMILYCODE;
            string _CRELATIONSHIPCODE;
            /// <summary>
            /// A double, so fractional day counts are possible.
            /// </summary>
            double _NNOOFDAYS;
            double _NBUYCHARGES;
            double _NSELLCHARGES;
            /// <summary>
            /// Outstanding buy and sell quantities and amounts, separate from NOSSTOCK and from the
            /// NOSPURCH and NOSSALES members further down.
            /// </summary>
            double _NOSBUYQUANTITY;
            double _NOSBOUGHTAMT;
            double _NOSSELLQUANTITY;
            double _NOSSALESAMT;
            /// <summary>
            /// Plain double; not computed from brokerage plus profit or loss here.
            /// </summary>
            double _BrokPlusPL;
            /// <summary>
            /// Bought and sold quantity and amount, a second set beside the buy and sell members
            /// above; the two sets are stored independently.
            /// </summary>
            double _NBOUGHTQTY;
            double _NBOUGHTAMOUNT;
            double _NSOLDQTY;
            double _NSOLDAMOUNT;
            /// <summary>
            /// Totals for short, long and speculative results; not summed from NSHORTPRLO,
            /// NLONGPRLO or NSPECPRLO.
            /// </summary>
            double _NSHORTPRLOTOTAL;
            double _NLONGPRLOTOTAL;
            double _NSPECPRLOTOTAL;
            /// <summary>
            /// Outstanding purchase and sales quantity and value, separate from NOSBUYQUANTITY and
            /// its companions.
            /// </summary>
            double _NOSPURCHQTY;
            double _NOSPURCHVALUE;
            double _NOSSALESQTY;
            double _NOSSALESVALUE;
            double _NCUTOFFLONGPRLOTOTAL;
            /// <summary>
            /// Stored as a double; nothing here sets or reads it.
            /// </summary>
            double _NERRORFLAG;
            /// <summary>
            /// Lower-case c prefix in field and property; the property is cIsincode.
            /// </summary>
            string _cIsincode;
            /// <summary>
            /// Opening stock quantity, amount and average are independent values.
            /// </summary>
            double _NOPSTOCKQUANTITY;
            double _NOPSTOCKAMOUNT;
            double _NOPSTOCKAVG;
            /// <summary>
            /// Pre-period purchase and sale trios; each average is stored, not computed.
            /// </summary>
            double _NPREPURCHQTY;
            double _NPREPURCHVALUE;
            double _NPREPURCHAVG;
            double _NPRESELLQTY;
            double _NPRESELLVALUE;
            double _NPRESELLAVG;
            public string CCLIENTCODE
            {
                get { return _CCLIENTCODE; }
                set { _CCLIENTCODE = value; }
            }
            public string CSCRIPCODE
            {
                get { return _CSCRIPCODE; }
                set { _CSCRIPCODE = value; }
            }

            public string CSCRIPNAME
            {
                get { return _CSCRIPNAME; }
                set { _CSCRIPNAME = value; }
            }

            /// <summary>
            /// Returns DateTime.MinValue when unset.
            /// </summary>
            public DateTime EXPIRYDATE
            {
                get { return _EXPIRYDATE; }
                set { _EXPIRYDATE = value; }
            }
            public string CCLIENTNAME
            {
                get { return _CCLIENTNAME; }
                set { _CCLIENTNAME = value; }
            }

            public string CEXCHCODE
            {
                get { return _CEXCHCODE; }
                set { _CEXCHCODE = value; }
            }

            public string CBOOKTYPECODE
            {
                get { return _CBOOKTYPECODE; }
                set { _CBOOKTYPECODE = value; }
            }

            public string CBOOKTYPE
            {
                get { return _CBOOKTYPE; }
                set { _CBOOKTYPE = value; }
            }


            public string OPTIONTYPE
            {
                get { return _OPTIONTYPE; }
                set { _OPTIONTYPE = value; }
            }
            public double NPURCHQTY
            {
                get { return _NPURCHQTY; }
                set { _NPURCHQTY = value; }
            }
            public double NPURCHVALUE
            {
                get { return _NPURCHVALUE; }
                set { _NPURCHVALUE = value; }
            }

            public double NSALESQTY
            {
                get { return _NSALESQTY; }
                set { _NSALESQTY = value; }
            }
            public double NSALESVALUE
            {
                get { return _NSALESVALUE; }
                set { _NSALESVALUE = value; }
            }
            public double NPURCHAVG
            {
                get { return _NPURCHAVG; }
                set { _NPURCHAVG = value; }
            }
            public double NSALESAVG
            {
                get { return _NSALESAVG; }
                set { _NSALESAVG = value; }
            }
            public double NPRVCLOSEPRICE
            {
                get { return _NPRVCLOSEPRICE; }
                set { _NPRVCLOSEPRICE = value; }
            }
            public double NHIGHPRICE
            {
                get { return _NHIGHPRICE; }
                set { _NHIGHPRICE = value; }
            }
            public double NLOWPRICE
            {
                get { return _NLOWPRICE; }
                set { _NLOWPRICE = value; }
            }
            public double NOPENPRICE
            {
                get { return _NOPENPRICE; }
                set { _NOPENPRICE = value; }
            }
            public double NLOWERCIRCUITLIMIT
            {
                get { return _NLOWERCIRCUITLIMIT; }
                set { _NLOWERCIRCUITLIMIT = value; }
            }
            public double NUPPERCIRCUITLIMIT
            {
                get { return _NUPPERCIRCUITLIMIT; }
                set { _NUPPERCIRCUITLIMIT = value; }
            }
            public double NSTRIKEPRICE
            {
                get { return _NSTRIKEPRICE; }
                set { _NSTRIKEPRICE = value; }
            }
            public double NNOOFTRADES
            {
                get { return _NNOOFTRADES; }
                set { _NNOOFTRADES = value; }
            }
            public double NVOLTRADEDTODAY
            {
                get { return _NVOLTRADEDTODAY; }
                set { _NVOLTRADEDTODAY = value; }
            }
            /// <summary>
            /// Int pass-through.
            /// </summary>
            public int NSETTLEMENT
            {
                get { return _NSETTLEMENT; }
                set { _NSETTLEMENT = value; }
            }
            public double NVOLQUANTITY
            {
                get { return _NVOLQUANTITY; }
                set { _NVOLQUANTITY = value; }
            }
            /// <summary>
            /// Returns DateTime.MinValue when unset.
            /// </summary>
            public DateTime DLASTUPDATEDATE
            {
                get { return _DLASTUPDATEDATE; }
                set { _DLASTUPDATEDATE = value; }
            }
            public double N52WEEKLOW
            {
                get { return _N52WEEKLOW; }
                set { _N52WEEKLOW = value; }
            }
            public double N52WEEKHIGH
            {
                get { return _N52WEEKHIGH; }
                set { _N52WEEKHIGH = value; }
            }
            public double NMARKETVALUE
            {
                get { return _NMARKETVALUE; }
                set { _NMARKETVALUE = value; }
            }
            public double NPROLOSS
            {
                get { return _NPROLOSS; }
                set { _NPROLOSS = value; }
            }
            public double NOSSTOCK
            {
                get { return _NOSSTOCK; }
                set { _NOSSTOCK = value; }
            }
            public double NOSSTOCKAVG
            {
                get { return _NOSSTOCKAVG; }
                set { _NOSSTOCKAVG = value; }
            }
            public double NOSSTOCKVALUE
            {
                get { return _NOSSTOCKVALUE; }
                set { _NOSSTOCKVALUE = value; }
            }
            public double NMARKETRATE
            {
                get { return _NMARKETRATE; }
                set { _NMARKETRATE = value; }
            }
            public double NUNREALPRLO
            {
                get { return _NUNREALPRLO; }
                set { _NUNREALPRLO = value; }
            }
            /// <summary>
            /// Separate from NPROFITLOSS; both can hold different values at once.
            /// </summary>
            public double NPROFITLOSS1
            {
                get { return _NPROFITLOSS1; }
                set { _NPROFITLOSS1 = value; }
            }
            public double NOVERALLPRLO
            {
                get { return _NOVERALLPRLO; }
                set { _NOVERALLPRLO = value; }
            }
            /// <summary>
            /// Non-nullable buy date.
            /// </summary>
            public DateTime DBUYDATE
            {
                get { return _DBUYDATE; }
                set { _DBUYDATE = value; }
            }
            public double NBUYQUANTITY
            {
                get { return _NBUYQUANTITY; }
                set { _NBUYQUANTITY = value; }
            }
            public double NBUYNETRATE
            {
                get { return _NBUYNETRATE; }
                set { _NBUYNETRATE = value; }
            }
            public double NBOUGHTAMT
            {
                get { return _NBOUGHTAMT; }
                set { _NBOUGHTAMT = value; }
            }
            public DateTime DSELLDATE
            {
                get { return _DSELLDATE; }
                set { _DSELLDATE = value; }
            }
            public double NSELLQUANTITY
            {
                get { return _NSELLQUANTITY; }
                set { _NSELLQUANTITY = value; }
            }
            public double NSELLNETRATE
            {
                get { return _NSELLNETRATE; }
                set { _NSELLNETRATE = value; }
            }
            public double NSALESAMT
            {
                get { return _NSALESAMT; }
                set { _NSALESAMT = value; }
            }
            public double NPROFITLOSS
            {
                get { return _NPROFITLOSS; }
                set { _NPROFITLOSS = value; }
            }
            public double NSTOCKQUANTITY
            {
                get { return _NSTOCKQUANTITY; }
                set { _NSTOCKQUANTITY = value; }
            }
            public string COPERATION
            {
                get { return _COPERATION; }
                set { _COPERATION = value; }
            }
            public string CUNITOFTRADING
            {
                get { return _CUNITOFTRADING; }
                set { _CUNITOFTRADING = value; }
            }
            public string CUNITOFMEASUREMENT
            {
                get { return _CUNITOFMEASUREMENT; }
                set { _CUNITOFMEASUREMENT = value; }
            }
            public string CINSTRUTYP
            {
                get { return _CINSTRUTYP; }
                set { _CINSTRUTYP = value; }
            }
            public double NBASEUNIT
            {
                get { return _NBASEUNIT; }
                set { _NBASEUNIT = value; }
            }
            public double NTRADEABLELOT
            {
                get { return _NTRADEABLELOT; }
                set { _NTRADEABLELOT = value; }
            }
            public double NPRICENUMERATOR
            {
                get { return _NPRICENUMERATOR; }
                set { _NPRICENUMERATOR = value; }
            }
            public double NPRICEDENOMINATOR
            {
                get { return _NPRICEDENOMINATOR; }
                set { _NPRICEDENOMINATOR = value; }
            }
            public double NGENERALNUMERATOR
            {
                get { return _NGENERALNUMERATOR; }
                set { _NGENERALNUMERATOR = value; }
            }
            public double NGENERALDENOMINATOR
            {
                get { return _NGENERALDENOMINATOR; }
                set { _NGENERALDENOMINATOR = value; }
            }
            public double NSHORTPRLO
            {
                get { return _NSHORTPRLO; }
                set { _NSHORTPRLO = value; }
            }
            public double NLONGPRLO
            {
                get { return _NLONGPRLO; }
                set { _NLONGPRLO = value; }
            }
            public double NSPECPRLO
            {
                get { return _NSPECPRLO; }
                set { _NSPECPRLO = value; }
            }
            public double NCHARGES
            {
                get { return _NCHARGES; }
                set { _NCHARGES = value; }
            }
            /// <summary>
            /// Property name starts with a lower-case n; reflection or binding by exact name must
            /// match this case.
            /// </summary>
            public double nCutoffrate
            {
                get { return _nCutoffrate; }
                set { _nCutoffrate = value; }
            }
            public double nCutofflongprlo
            {
                get { return _nCutofflongprlo; }
                set { _nCutofflongprlo = value; }
            }
            /// <summary>
            /// Instance property like its field; each object carries its own value.
            /// </summary>
            public double nGlobalLongBoughtamount
            {
                get { return _nGlobalLongBoughtamount; }
                set { _nGlobalLongBoughtamount = value; }
            }
            public double nGlobalLongSoldamount
            {
                get { return _nGlobalLongSoldamount; }
                set { _nGlobalLongSoldamount = value; }
            }
            public double nGlobalLongprlototal
            {
                get { return _nGlobalLongprlototal; }
                set { _nGlobalLongprlototal = value; }
            }
            public double nGlobalCutoffLongprlototal
            {
                get { return _nGlobalCutoffLongprlototal; }
                set { _nGlobalCutoffLongprlototal = value; }
            }
            public double nGlobalShrtBoughtamount
            {
                get { return _nGlobalShrtBoughtamount; }
                set { _nGlobalShrtBoughtamount = value; }
            }
            public double nGlobalShrtSoldamount
            {
                get { return _nGlobalShrtSoldamount; }
                set { _nGlobalShrtSoldamount = value; }
            }
            public double nGlobalShortprlototal
            {
                get { return _nGlobalShortprlototal; }
                set { _nGlobalShortprlototal = value; }
            }
            public double nGlobalSpecBoughtamount
            {
                get { return _nGlobalSpecBoughtamount; }
                set { _nGlobalSpecBoughtamount = value; }
            }
            public double nGlobalSpecSoldamount
            {
                get { return _nGlobalSpecSoldamount; }
                set { _nGlobalSpecSoldamount = value; }
            }
            public double nGlobalSpecPrlototal
            {
                get { return _nGlobalSpecPrlototal; }
                set { _nGlobalSpecPrlototal = value; }
            }
            /// <summary>
            /// Stored independently of NGROSSBOOKEDLOSS; the two are not netted here.
            /// </summary>
            public double NGROSSBOOKEDPROFIT
            {
                get { return _NGROSSBOOKEDPROFIT; }
                set { _NGROSSBOOKEDPROFIT = value; }
            }
            public double NGROSSBOOKEDLOSS
            {
                get { return _NGROSSBOOKEDLOSS; }
                set { _NGROSSBOOKEDLOSS = value; }
            }
            public double NGROSSMTM
            {
                get { return _NGROSSMTM; }
                set { _NGROSSMTM = value; }
            }
            public double NGROSSRETURN
            {
                get { return _NGROSSRETURN; }
                set { _NGROSSRETURN = value; }
            }
            public double NBROKERAGE
            {
                get { return _NBROKERAGE; }
                set { _NBROKERAGE = value; }
            }
            public double NSTTCHARGES
            {
                get { return _NSTTCHARGES; }
                set { _NSTTCHARGES = value; }
            }
            public double NOTHERCHARGES
            {
                get { return _NOTHERCHARGES; }
                set { _NOTHERCHARGES = value; }
            }
            /// <summary>
            /// Pass-through only; it is not derived from gross return and charges.
            /// </summary>
            public double NNETRETURN
            {
                get { return _NNETRETURN; }
                set { _NNETRETURN = value; }
            }
            public string CTERMCODE
            {
                get { return _CTERMCODE; }
                set { _CTERMCODE = value; }
            }
            public string CBRANCHCODE
            {
                get { return _CBRANCHCODE; }
                set { _CBRANCHCODE = value; }
            }
            public string CDEALERCODE
            {
                get { return _CDEALERCODE; }
                set { _CDEALERCODE = value; }
            }
            public string CFAMILYCODE
            {
                get { return _CFAMILYCODE; }
                set { _CFAMILYCODE = value; }
            }
            public string CSUBCODE
            {
                get { return _CSUBCODE; }
                set { _CSUBCODE = value; }
            }
            public string CTEAMLEADERCODE
            {
                get { return _CTEAMLEADERCODE; }
                set { _CTEAMLEADERCODE = value; }
            }
            public string CINTRODUCERCODE
            {
                get { return _CINTRODUCERCODE; }
                set { _CINTRODUCERCODE = value; }
            }
            public string CSUBFAMILYCODE
            {
                get { return _CSUBFAMILYCODE; }
                set { _CSUBFAMILYCODE = value; }
            }
            public string CRELATIONSHIPCODE
            {
                get { return _CRELATIONSHIPCODE; }
                set { _CRELATIONSHIPCODE = value; }
            }
            public double NNOOFDAYS
            {
                get { return _NNOOFDAYS; }
                set { _NNOOFDAYS = value; }
            }
            public double NBUYCHARGES
            {
                get { return _NBUYCHARGES; }
                set { _NBUYCHARGES = value; }
            }
            public double NSELLCHARGES
            {
                get { return _NSELLCHARGES; }
                set { _NSELLCHARGES = value; }
            }
            public double NOSBUYQUANTITY
            {
                get { return _NOSBUYQUANTITY; }
                set { _NOSBUYQUANTITY = value; }
            }
            public double NOSBOUGHTAMT
            {
                get { return _NOSBOUGHTAMT; }
                set { _NOSBOUGHTAMT = value; }
            }
            public double NOSSELLQUANTITY
            {
                get { return _NOSSELLQUANTITY; }
                set { _NOSSELLQUANTITY = value; }
            }
            public double NOSSALESAMT
            {
                get { return _NOSSALESAMT; }
                set { _NOSSALESAMT = value; }
            }

            /// <summary>
            /// Plain double pass-through.
            /// </summary>
            public double BrokPlusPL
            {
                get { return _BrokPlusPL; }
                set { _BrokPlusPL = value; }
            }
            public double NBOUGHTQTY
            {
                get { return _NBOUGHTQTY; }
                set { _NBOUGHTQTY = value; }
            }
            public double NBOUGHTAMOUNT
            {
                get { return _NBOUGHTAMOUNT; }
                set { _NBOUGHTAMOUNT = value; }
            }
            public double NSOLDQTY
            {
                get { return _NSOLDQTY; }
                set { _NSOLDQTY = value; }
            }
            public double NSOLDAMOUNT
            {
                get { return _NSOLDAMOUNT; }
                set { _NSOLDAMOUNT = value; }
            }
            public double NSHORTPRLOTOTAL
            {
                get { return _NSHORTPRLOTOTAL; }
                set { _NSHORTPRLOTOTAL = value; }
            }
            public double NLONGPRLOTOTAL
            {
                get { return _NLONGPRLOTOTAL; }
                set { _NLONGPRLOTOTAL = value; }
            }
            public double NSPECPRLOTOTAL
            {
                get { return _NSPECPRLOTOTAL; }
                set { _NSPECPRLOTOTAL = value; }
            }
            public double NOSPURCHQTY
            {
                get { return _NOSPURCHQTY; }
                set { _NOSPURCHQTY = value; }
            }
            public double NOSPURCHVALUE
            {
                get { return _NOSPURCHVALUE; }
                set { _NOSPURCHVALUE = value; }
            }
            public double NOSSALESQTY
            {
                get { return _NOSSALESQTY; }
                set { _NOSSALESQTY = value; }
            }
            public double NOSSALESVALUE
            {
                get { return _NOSSALESVALUE; }
                set { _NOSSALESVALUE = value; }
            }
            public double NCUTOFFLONGPRLOTOTAL
            {
                get { return _NCUTOFFLONGPRLOTOTAL; }
                set { _NCUTOFFLONGPRLOTOTAL = value; }
            }
            /// <summary>
            /// Double pass-through; nothing in this class assigns it.
            /// </summary>
            public double NERRORFLAG
            {
                get { return _NERRORFLAG; }
                set { _NERRORFLAG = value; }
            }
            /// <summary>
            /// Lower-case c in the public name.
            /// </summary>
            public string cIsincode
            {
                get { return _cIsincode; }
                set { _cIsincode = value; }
            }
            public double NOPSTOCKQUANTITY
            {
                get { return _NOPSTOCKQUANTITY; }
                set { _NOPSTOCKQUANTITY = value; }
            }
            public double NOPSTOCKAMOUNT
            {
                get { return _NOPSTOCKAMOUNT; }
                set { _NOPSTOCKAMOUNT = value; }
            }
            public double NOPSTOCKAVG
            {
                get { return _NOPSTOCKAVG; }
                set { _NOPSTOCKAVG = value; }
            }
            public double NPREPURCHQTY
            {
                get { return _NPREPURCHQTY; }
                set { _NPREPURCHQTY = value; }
            }
            public double NPREPURCHVALUE
            {
                get { return _NPREPURCHVALUE; }
                set { _NPREPURCHVALUE = value; }
            }
            public double NPREPURCHAVG
            {
                get { return _NPREPURCHAVG; }
                set { _NPREPURCHAVG = value; }
            }
            public double NPRESELLQTY
            {
                get { return _NPRESELLQTY; }
                set { _NPRESELLQTY = value; }
            }
            public double NPRESELLVALUE
            {
                get { return _NPRESELLVALUE; }
                set { _NPRESELLVALUE = value; }
            }
            public double NPRESELLAVG
            {
                get { return _NPRESELLAVG; }
                set { _NPRESELLAVG = value; }
            }
        }
        /// <summary>
        /// Report row made of auto-properties in which every member is a string except NDELREC and
        /// NNETSTOCKBVALUEWITHMARGIN, which are doubles. Quantities and rates kept as text sort by
        /// characters rather than numbers, so "10" sorts before "9", and arithmetic on them needs
        /// parsing first; an empty string or null will fail double.Parse.
        /// </summary>
        public class UltimateStatusReportEntity
        {
            public string ClientCode { get; set; }
            public string ClientName { get; set; }
            public string ScripName { get; set; }
            public string ScripCode { get; set; }
            public string TermCode { get; set; }
            public string BrCode { get; set; }
            public string MutualScrip { get; set; }
            public string ISINCode { get; set; }
            /// <summary>
            /// Text, not a number; the same applies to every quantity and rate member here except
            /// the two doubles.
            /// </summary>
            public string OpeningQty { get; set; }
            public string PurchaseQty { get; set; }
            public string PurchaseDeliverd { get; set; }
            public string SoldQty { get; set; }
            public string SalesDelivered { get; set; }
            public string NetStock { get; set; }
            public string NetStockVal { get; set; }
            /// <summary>
            /// Market rate kept as text; parsing depends on the culture used, since decimal
            /// separators differ by culture.
            /// </summary>
            public string MarketRate { get; set; }
            public string BenStock { get; set; }
            public string PoaQty { get; set; }
            public string BeforeStock { get; set; }
            public string NGROSSPOA { get; set; }
            /// <summary>
            /// One of only two doubles in this class; reads 0 when unset.
            /// </summary>
            public double NDELREC { get; set; }
            /// <summary>
            /// Text, while the similarly named NNETSTOCKBVALUEWITHMARGIN below is a double; the two
            /// are never converted into each other here.
            /// </summary>
            public string NNETSTOCKSWITHMARGIN { get; set; }
           /// <summary>
           /// The other double in this class; reads 0 when unset.
           /// </summary>
           public double NNETSTOCKBVALUEWITHMARGIN { get; set; }
            /// <summary>
            /// Margin quantity kept as text.
            /// </summary>
            public string NMARGINQTY { get; set; }


        }

        /// <summary>
        /// Mixed object holding nullable date criteria, text filters and selection ints alongside
        /// row values such as account, scrip, sector, quantity, rate and amount members. Most
        /// members are auto-properties; seven wrap private fields, and Mrkdate is backed by a field
        /// named _Mktdate. The nullable dates use null for "not supplied", while dTransactiondate
        /// is non-nullable and reads DateTime.MinValue when unset.
        /// </summary>
        public class CashDerFinPortfolioSC
        {
            /// <summary>
            /// Nullable, so null stands for a date that was not given; Enddt and the others below
            /// follow the same rule, and nothing checks Startdt against Enddt.
            /// </summary>
            DateTime? _Startdt;
            DateTime? _Enddt;
            DateTime? _Poadate;
            /// <summary>
            /// Backs the property named Mrkdate; field and property names differ.
            /// </summary>
            DateTime? _Mktdate;
            DateTime? _Findate;
            string _OOWNCODE;
            /// <summary>
            /// Nullable int, so null is distinct from 0.
            /// </summary>
            int? _OptOption;
            public string AcctCode { get; set; }
            public string AcctName { get; set; }
            public string Narration { get; set; }
            /// <summary>
            /// Plain double; reads 0 when unset.
            /// </summary>
            public double DrCrAmt { get; set; }
            public double FinalAmt { get; set; }

            /// <summary>
            /// Separate from AcctName; the two differ in case and spelling and hold independent
            /// values.
            /// </summary>
            public string accName { get; set; }
            public string CCLIENTCODE { get; set; }
            public string CSECTORNAME { get; set; }
            public double NNETSTOCKBVALUE { get; set; }
            public double NSECTORPER { get; set; }
            /// <summary>
            /// An int with no range check.
            /// </summary>
            public int CROWINDICATOR { get; set; }
            public string BRCODE { get; set; }
            public string cScripcode { get; set; }
            public string cScripname { get; set; }
            /// <summary>
            /// An int, so fractional quantities cannot be held; nQuantity below is an int too.
            /// </summary>
            public int nOpeningstock { get; set; }
            public double nMarketrate { get; set; }
            /// <summary>
            /// nSecamount, NAMOUNT and nAmount are three separate doubles; NAMOUNT and nAmount
            /// differ only in case and are distinct properties.
            /// </summary>
            public double nSecamount { get; set; }
            public double NAMOUNT { get; set; }
            /// <summary>
            /// Non-nullable, unlike the date criteria above; unset reads DateTime.MinValue.
            /// </summary>
            public DateTime dTransactiondate { get; set; }
            public string cDpid { get; set; }
            public string cDpcode { get; set; }
            public int nQuantity { get; set; }
            /// <summary>
            /// Rate and amount are stored separately; nothing multiplies nQuantity by nRate.
            /// </summary>
            public double nRate { get; set; }
            public double nAmount { get; set; }
            /// <summary>
            /// Int selector with no range check.
            /// </summary>
            public int tnAngleselection { get; set; }
            public string tcBackend { get; set; }
            public string tcMainstring { get; set; }
            public string tcSubstring { get; set; }
            /// <summary>
            /// Filter text and the start/end client code and name strings are stored as given;
            /// nothing checks start against end.
            /// </summary>
            public string tcClientfilter { get; set; }
            public string NorveRo { get; set; }
            public string tcStartclientcode { get; set; }
            public string tcEndclientcode { get; set; }
            public string tcStartclientname { get; set; }
            public string tcEndclientname { get; set; }
           
            /// <summary>
            /// Bool that starts false.
            /// </summary>
            public bool IsDashBoard { get; set; }
            public DateTime? Startdt
            {
                get { return _Startdt; }
                set { _Startdt = value; }
            }
            public DateTime? Enddt
            {
                get { return _Enddt; }
                set { _Enddt = value; }
            }
            public DateTime? Poadate
            {
                get { return _Poadate; }
                set { _Poadate = value; }
            }
            /// <summary>
            /// Wraps _Mktdate even though the property is spelled Mrkdate.
            /// </summary>
            public DateTime? Mrkdate
            {
                get { return _Mktdate; }
                set { _Mktdate = value; }
            }
            public DateTime? Findate
            {
                get { return _Findate; }
                set { _Findate = value; }
            }
            public string OOWNCODE
            {
                get { return _OOWNCODE; }
                set { _OOWNCODE = value; }
            }
            /// <summary>
            /// Returns null when unset; use HasValue before .Value.
            /// </summary>
            public int? OptOption
            {
                get { return _OptOption; }
                set { _OptOption = value; }
            }
        }
        /// <summary>
        /// Trade row made only of auto-properties, holding hierarchy codes and names, instrument
        /// details, buy, sell, total and net quantities, averages, turnovers, brokerage, order and
        /// trade identifiers and included charges. TransactionDate and ExpiryDate are non-nullable
        /// here, and every double starts at 0. No member is computed from another, so totals, nets
        /// and averages hold whatever was assigned.
        /// </summary>
        public class TransactionEntity
        {
            public string ClientCode { get; set; }
            public string ClientName { get; set; }
            public string TermCode { get; set; }
            public string BrCode { get; set; }
            public string Family { get; set; }
            public string SubCode { get; set; }
            public string SubFamily { get; set; }
            public string DealerCode { get; set; }
            public string TeamLeader { get; set; }
            public string IntroCode { get; set; }
            public string RelationCode { get; set; }
            /// <summary>
            /// An int; GetClientBill.NPRODUCTCODE is a double, so copying from there needs a cast
            /// that truncates any fraction.
            /// </summary>
            public int ProductCode { get; set; }
            public string PRODUCTDESCRIPTION { get; set; }
            /// <summary>
            /// An int, so a fractional multiplier cannot be stored.
            /// </summary>
            public int Multiplier { get; set; }
            public string CINTERNALBOOKCODE { get; set; }
            public string ExchangeName { get; set; }
            public string BookType { get; set; }
            public string BookTypeCode { get; set; }
            public int Settlement { get; set; }
            /// <summary>
            /// Non-nullable, while NotionalProfitLossDerEntity.TransactionDate is nullable; copying
            /// from there needs a HasValue check or GetValueOrDefault.
            /// </summary>
            public DateTime TransactionDate { get; set; }
            public double StrikePrice { get; set; }
            public string ScripName { get; set; }
            public string ScripCode { get; set; }
            public string Optiontype { get; set; }
            public string InstructionType { get; set; }
            public double BaseUnit { get; set; }
            public string UnitOfMeasurement { get; set; }
            public string UnitOfTrading { get; set; }
            public double TradeablLot { get; set; }
            /// <summary>
            /// Numerator and denominator stored as given; a zero denominator is accepted.
            /// </summary>
            public double PriceNumerator { get; set; }
            public double PriceDenominator { get; set; }
            public double GeneralNumerator { get; set; }
            public double GeneralDeNominator { get; set; }
            /// <summary>
            /// Non-nullable; unset reads DateTime.MinValue.
            /// </summary>
            public DateTime ExpiryDate { get; set; }
            public string Operation { get; set; }
            /// <summary>
            /// Future, option and derivative turnovers are separate; e.g. 300 and 200 leave
            /// DerTurnOver at whatever was assigned, not 500.
            /// </summary>
            public double FutureTurnOver { get; set; }
            public double OptTurnOver { get; set; }
            public double DerTurnOver { get; set; }
            /// <summary>
            /// Buy, sell, total and net quantities are independent; BuyQty 100 and SellQty 40 do
            /// not set TotalQty to 140 or NetQty to 60.
            /// </summary>
            public double BuyQty { get; set; }
            public double SellQty { get; set; }
            public double TotalQty { get; set; }
            public double NetQty { get; set; }
            public double BuyVolume { get; set; }
            public double SellVolume { get; set; }
            /// <summary>
            /// Averages are stored, not computed from quantities and volumes.
            /// </summary>
            public double BuyAvg { get; set; }
            public double SellAvg { get; set; }
            public double NetAvg { get; set; }
            /// <summary>
            /// Cash turnover kept apart from the three derivative turnovers.
            /// </summary>
            public double CashTurnOver { get; set; }
            public double TotalBrok { get; set; }
            public double MarketRate { get; set; }
            public double MarketValue { get; set; }
            public double ProfitLoss { get; set; }
            public string Saudatype { get; set; }
            public string Specialind { get; set; }
            /// <summary>
            /// BrokPerContarct is spelled as it stands; it and ValueBrokerage are separate doubles
            /// and neither is derived from TotalBrok.
            /// </summary>
            public double BrokPerContarct { get; set; }
            public double ValueBrokerage { get; set; }
            /// <summary>
            /// Order and trade numbers and their times are strings, so no time parsing or format
            /// check happens here.
            /// </summary>
            public string OrderNumber { get; set; }
            public string TradeNumber { get; set; }
            public string OrderTime { get; set; }
            public string TradeTime { get; set; }
            public string TradingMemberCode { get; set; }
            public string CtclTerminalID { get; set; }
            public string CtclOrderNumber { get; set; }
            /// <summary>
            /// Quantity, net rate and amount are stored separately; nothing multiplies them.
            /// </summary>
            public double Quantity { get; set; }
            public double NetRate { get; set; }
            public double Amount { get; set; }
            public string STerminal { get; set; }
            /// <summary>
            /// Free text; no allowed values are enforced.
            /// </summary>
            public string BuySell { get; set; }
            /// <summary>
            /// Buy-side and sell-side trios are independent; PSTotal is not summed from them.
            /// </summary>
            public double BQuantity { get; set; }
            public double BNetRate { get; set; }
            public double BAmount { get; set; }
            public double SQuantity { get; set; }
            public double SNetRate { get; set; }
            public double SAmount { get; set; }
            public double PSTotal { get; set; }
            /// <summary>
            /// Included charges are separate doubles; nothing totals them.
            /// </summary>
            public double INCLUDESERVICETAX { get; set; }
            public double NINCLUDECESS { get; set; }
            public double NINCLUDETURNOVERTAX { get; set; }
            public double NINCLUDESTAMPCHARGES { get; set; }
            public double NINCLUDESTTAMOUNT { get; set; }

            /// <summary>
            /// Region and zonal code/name strings are separate from the national, regional and area
            /// hierarchy members below.
            /// </summary>
            public string Cregioncode { get; set; }
            public string Cregionname { get; set; }
            public string Czonalcode { get; set; }
            public string Czonalname { get; set; }
            public string Cbranchname { get; set; }
            public string Cfamilyname { get; set; }
            public string Csubfamilyname { get; set; }
            public string Cdealername { get; set; }
            public string Cteamleadername { get; set; }
            public string Cintroducername { get; set; }
            public string Crelationshipname { get; set; }
            public string Cnationalheadcode { get; set; }
            public string Cnationalheadname { get; set; }
            public string Cregionalheadcode { get; set; }
            public string Cregionalheadname { get; set; }
            public string Cregionalmanagercode { get; set; }
            public string Cregionalmanagername { get; set; }
            public string Careamanagercode { get; set; }
            public string Careamanagername { get; set; }
            public string Cbranchmanagercode { get; set; }
            public string Cbranchmanagername { get; set; }
            public string Cclusterheadcode { get; set; }
            public string Cclusterheadname { get; set; }
            public string Cteammanagercode { get; set; }
            public string Cteammanagername { get; set; }
            /// <summary>
            /// Lot members are doubles; NetLot is not computed from BuyLot and SellLot.
            /// </summary>
            public double nlot { get; set; }
            public double BuyLot { get; set; }
            public double SellLot { get; set; }
            public double NetLot { get; set; }
        }
        /// <summary>
        /// Criteria object made almost entirely of auto-properties, carrying report switches, date
        /// bounds, client and scrip filters and many filter strings. CScripcode is a public field
        /// rather than a property, so code that enumerates properties through reflection does not
        /// see it. FormType is a string here, unlike the FormTypeName enum used by
        /// UltimateStatusDeliveryCriteria, and several switches appear twice under names with and
        /// without a tn prefix, each stored separately.
        /// </summary>
        public class NotionalPrfLossFilterCriteria
        {
            /// <summary>
            /// Public field, not a property; Type.GetProperties does not return it, so
            /// property-based binding skips it.
            /// </summary>
            public string CScripcode;
            public string reportfostring { get; set; }
            public string preFinancialyear { get; set; }
            /// <summary>
            /// Int selectors; values other than 0 and 1 are accepted.
            /// </summary>
            public int EntireAccounts { get; set; }
            public int EntireAlphabeticalSelect { get; set; }
            public int EntireRange { get; set; }
            public string StartCode { get; set; }
            public string EndCode { get; set; }
            public string FileLocation { get; set; }
            public string OptionParam { get; set; }
            /// <summary>
            /// Int switch with no range check.
            /// </summary>
            public int OSDetail { get; set; }
            /// <summary>
            /// Separate from tnPrintbouncedContract below; setting one never changes the other.
            /// </summary>
            public int PrintbouncedContract { get; set; }
            /// <summary>
            /// Separate from tnOnlyFailure below, with its own storage.
            /// </summary>
            public int OnlyFailures { get; set; }
            public string DigitalFilter { get; set; }
            /// <summary>
            /// Bool that starts false.
            /// </summary>
            public bool HidePageNo { get; set; }
            /// <summary>
            /// Bool, while StockExchangeCode below is an int; the two are not linked.
            /// </summary>
            public bool StockExchange { get; set; }
            public string BuySell { get; set; }
            /// <summary>
            /// Int, while tnProductbreakup below is a bool despite the same prefix.
            /// </summary>
            public int tnProductcode { get; set; }
            public int tnOnlyFailure { get; set; }
            public int tnPrintbouncedContract { get; set; }
            public int PageSkipPerClient { get; set; }
            public string SortingBy { get; set; }
            /// <summary>
            /// Non-nullable; reads DateTime.MinValue when unset, and nothing checks it against
            /// EndDate, StartDate or FinEndDate.
            /// </summary>
            public DateTime TransactionDate { get; set; }
            public DateTime EndDate { get; set; }
            public string OOWNCODE { get; set; }
            public string FIBSACCT { get; set; }
            /// <summary>
            /// Start of many filter strings; each is independent text that may be null or empty.
            /// </summary>
            public string CashString { get; set; }
            public string FoString { get; set; }
            public string DigitalCashString { get; set; }
            public string DigitalFoString { get; set; }
            public string ScripWiseCashString { get; set; }
            public string ScripWiseFoString { get; set; }
            public string BillFilterString { get; set; }
            public string CrCashString { get; set; }
            public string FoCString { get; set; }
            public string DrCashString { get; set; }
            public string FoDString { get; set; }
            /// <summary>
            /// Two separate int selectors; neither is validated.
            /// </summary>
            public int ClientListAngleSelection { get; set; }
            public int NotationalAngleSelection { get; set; }
            public string OperatorCriteria { get; set; }
            public string ReportType { get; set; }
            /// <summary>
            /// An int; zero and negative counts are accepted.
            /// </summary>
            public int NoOfCopies { get; set; }
            public string FileName { get; set; }
            /// <summary>
            /// A string here, not the FormTypeName enum; converting needs Enum.Parse or
            /// Enum.TryParse, and text that matches no member name fails.
            /// </summary>
            public string FormType { get; set; }
            /// <summary>
            /// Int code, independent of the StockExchange bool.
            /// </summary>
            public int StockExchangeCode { get; set; }
            public string Nodelstring { get; set; }
            public string Physicalstring { get; set; }
            public string Dematstring { get; set; }
            public string Settlementstring { get; set; }
            /// <summary>
            /// Start and end client codes and names are stored as given; nothing checks their
            /// order.
            /// </summary>
            public string tcStartclientcode { get; set; }
            public string tcEndclientcode { get; set; }
            public string tcStartclientname { get; set; }
            public string tcEndclientname { get; set; }
            public string tcClientfilter { get; set; }
            public string ExchangeBookType { get; set; }
            /// <summary>
            /// Int switches with no range check.
            /// </summary>
            public int MergedContract { get; set; }
            public int ScripWiseBreakUp { get; set; }
            /// <summary>
            /// Bool that starts false.
            /// </summary>
            public bool tlIncludebf { get; set; }
            /// <summary>
            /// Non-nullable, so an unset start date reads DateTime.MinValue.
            /// </summary>
            public DateTime StartDate { get; set; }
            public bool Pickltp { get; set; }
            /// <summary>
            /// A bool, unlike tnProductcode, which is an int.
            /// </summary>
            public bool tnProductbreakup { get; set; }
            public int ClientSelection { get; set; }
            /// <summary>
            /// Non-nullable; reads DateTime.MinValue when unset.
            /// </summary>
            public DateTime FinEndDate { get; set; }
            public string OptionType { get; set; }
            /// <summary>
            /// Bool that starts false.
            /// </summary>
            public bool IsDashBoard { get; set; }
        }
        /// <summary>
        /// Wide row type built only from private fields behind same-named pass-through properties.
        /// Several values appear twice under different names, such as CBRANCHCODE and BRCODE,
        /// CFAMILYCODE and FAMILY, CSUBCODE and SUBCODE, CDEALERCODE and DEALERCODE, and
        /// CTEAMLEADERCODE and CTEAMLEADER, and each pair is separate storage. It shares the
        /// opening, pre-period and outstanding member names with CashSegmentCostPriceSC, but the
        /// two classes have no common base type, so copying between them must be done member by
        /// member.
        /// </summary>
        public class CashSegmentCumulativeSC
        {
            string _CSCRIPCODE;
            string _CSCRIPNAME;
            string _CBRANCHCODE;
            string _CCLIENTCODE;
            string _CCLIENTNAME;
            string _CEXCHCODE;
            string _CBOOKTYPE;
            string _CBOOKTYPECODE;
            string _CDEALERCODE;
            string _CFAMILYCODE;
            string _CSUBCODE;
            /// <summary>
            /// An int, while CSETTLEMENT below is a separate string; neither is filled from the
            /// other.
            /// </summary>
            int _NSETTLEMENT ;
            /// <summary>
            /// Non-nullable; reads DateTime.MinValue when unset, like the expiry, last-update and
            /// pay-in dates.
            /// </summary>
            DateTime _DTRANSACTIONDATE ;
            DateTime _EXPIRYDATE;
            string _CTEAMLEADERCODE;
            string _CINTRODUCERCODE;
            /// <summary>
            /// Purchase, sales and net quantity and value are stored separately; e.g. 100 and 40
            /// leave NNETQTY at whatever was assigned, not 60.
            /// </summary>
            double _NPURCHQTY ;
            double _NPURCHVALUE;
            double _NSALESQTY ;
            double _NSALESVALUE ;
            double _NNETQTY ;
            double _NNETVALUE ;
            /// <summary>
            /// NPAVERAGE and NPURCHAVG, and likewise NSAVERAGE and NSALESAVG, are distinct fields
            /// that can hold different values at once.
            /// </summary>
            double _NPAVERAGE ;
            double _NSAVERAGE ;
            double _NPURCHAVG ;
            double _NSALESAVG ;
            /// <summary>
            /// One of three net-average members with NAVERAGE and NNAVERAGE; each is stored
            /// separately.
            /// </summary>
            double _NNETAVERAGE ;
            /// <summary>
            /// NMARKET and NMARKETRATE are separate doubles; neither is copied to the other.
            /// </summary>
            double _NMARKET ;
            double _NMARKETRATE ;
            double _NPRVCLOSEPRICE ;
            double _NHIGHPRICE ;
            double _NLOWPRICE ;
            double _NOPENPRICE ;
            double _NLOWERCIRCUITLIMIT ;
            double _NUPPERCIRCUITLIMIT ;
            double _NNOOFTRADES ;
            double _NVOLTRADEDTODAY ;
            double _NVOLQUANTITY ;
            double _NSTRIKEPRICE ;
            string _OPTIONTYPE ;
            /// <summary>
            /// A double, while NotionalProfitLossDerEntity.Multiplier and
            /// TransactionEntity.Multiplier are ints; copying to those truncates any fraction.
            /// </summary>
            double _NMULTIPLIER ;
            DateTime _DLASTUPDATEDATE ;
            double _N52WEEKLOW ;
            double _N52WEEKHIGH ;
            double _NMARKETVALUE ;
            double _NPROLOSS ;
            string _CTERMCODE ;
            /// <summary>
            /// Debit and credit quantity and value, separate from the purchase and sales members
            /// above.
            /// </summary>
            double _NDRQUANTITY ;
            double _NDEBITVALUE ;
            double _NCRQUANTITY ;
            double _NCREDITVALUE ;
            double _NNETQUANTITY ;
            double _NDELVALUE ;
            double _NAVERAGE ;
            /// <summary>
            /// Speculative debit and credit members are independent of the ordinary debit and
            /// credit members.
            /// </summary>
            double _NSPECDRQTY ;
            double _NSPECDRVALUE ;
            double _NSPECCRQTY ;
            double _NSPECCRVALUE ;
            /// <summary>
            /// Lower-case letters after the first C; the property name matches this case.
            /// </summary>
            string _Cterminal ; 
            double _NNAVERAGE ;
            double _NBROKERAGE ;
            /// <summary>
            /// Purchase, sale and net lots are stored independently; NNETLOT is not computed from
            /// the other two.
            /// </summary>
            double _NPURLOT ;
            double _NSALELOT ;
            double _NNETLOT ;
            /// <summary>
            /// Separate from _NBROKPLUSPROLOSS; both exist and hold their own values.
            /// </summary>
            double _BrokPlusPL ; 
            string _CBSESCRIPCODE ;
            /// <summary>
            /// Free text; no allowed values are enforced.
            /// </summary>
            string _CBSFLAG ;
            string _CISINCODE ;
            string _CNSESERIES ;
            string _CNSESYMBOL ;
            string _CRELATIONSHIPCODE ;
            /// <summary>
            /// Text counterpart to the int NSETTLEMENT; the two are never converted into each
            /// other.
            /// </summary>
            string _CSETTLEMENT ;
            double _NBROKPLUSPROLOSS ;
            double _NPMKTAVERAGE ;
            double _NSMKTAVERAGE ;
            double _NTODAYPROLOSS ;
            /// <summary>
            /// Totals for GST, other charges, stamp and two kinds of STT are separate doubles,
            /// distinct from the allocation members further down.
            /// </summary>
            double _NTOTALGST ;
            double _NTOTALOTHERCHARGES ;
            double _NTOTALSTAMP ;
            double _NTOTALSTTDEL ;
            double _NTOTALSTTJOB ;
            double _NCROSSCURRPROLOSS ;
            string _SUBFAMILY ;
            /// <summary>
            /// Non-nullable pay-in date; nothing checks it against the transaction date.
            /// </summary>
            DateTime _DPAYINDATE ;
            /// <summary>
            /// Trade numbers and times are strings; no time parsing happens here.
            /// </summary>
            string _CBUYTRADENUMBER ;
            string _CBUYTRADETIME ;
            string _CSELLTRADENUMBER ;
            string _CSELLTRADETIME ;
            /// <summary>
            /// Charge allocations stored as given; they are not summed into any total.
            /// </summary>
            double _NOTHERCHGALLOC ;
            double _NJOBSTTCHGALLOC ;
            double _NDELSTTCHGALLOC ;
            double _NSTAXCHGALLOC ;
            double _NSTAMPCHGALLOC ;
            string _CSPECIALIND ;
            /// <summary>
            /// Plain-named duplicates of the prefixed code members above; each is its own field.
            /// </summary>
            string _BRCODE ;
            string _FAMILY ;
            string _SUBCODE ;
            string _DEALERCODE ;
            string _CTEAMLEADER ;
            /// <summary>
            /// Opening stock trio; the same names appear in CashSegmentCostPriceSC but the classes
            /// share no base type.
            /// </summary>
            double _NOPSTOCKQUANTITY;
            double _NOPSTOCKAMOUNT;
            double _NOPSTOCKAVG;
            double _NPREPURCHQTY;
            double _NPREPURCHVALUE;
            double _NPREPURCHAVG;
            double _NPRESELLQTY;
            double _NPRESELLVALUE;
            double _NPRESELLAVG;
            /// <summary>
            /// Outstanding stock, average and value are independent; value is not quantity times
            /// average here.
            /// </summary>
            double _NOSSTOCK;
            double _NOSSTOCKAVG;
            double _NOSSTOCKVALUE;
            double _NUNREALPRLO;
            double _NOVERALLPRLO;
            /// <summary>
            /// Separate from NPROLOSS, NTODAYPROLOSS and NCROSSCURRPROLOSS; each keeps its own
            /// value.
            /// </summary>
            double _NPROFITLOSS;
            public string CSCRIPCODE
            {
                get { return _CSCRIPCODE; }
                set { _CSCRIPCODE = value; }
            }

            public string CSCRIPNAME
            {
                get { return _CSCRIPNAME; }
                set { _CSCRIPNAME = value; }
            }

            /// <summary>
            /// Separate from BRCODE further down, though both describe a branch code; set both if
            /// readers use either.
            /// </summary>
            public string CBRANCHCODE
            {
                get { return _CBRANCHCODE; }
                set { _CBRANCHCODE = value; }
            }

            public string CCLIENTCODE
            {
                get { return _CCLIENTCODE; }
                set { _CCLIENTCODE = value; }
            }

            public string CCLIENTNAME
            {
                get { return _CCLIENTNAME; }
                set { _CCLIENTNAME = value; }
            }

            public string CEXCHCODE
            {
                get { return _CEXCHCODE; }
                set { _CEXCHCODE = value; }
            }

            public string CBOOKTYPE
            {
                get { return _CBOOKTYPE; }
                set { _CBOOKTYPE = value; }
            }

            public string CBOOKTYPECODE
            {
                get { return _CBOOKTYPECODE; }
                set { _CBOOKTYPECODE = value; }
            }

            public string CDEALERCODE
            {
                get { return _CDEALERCODE; }
                set { _CDEALERCODE = value; }
            }

            /// <summary>
            /// Independent of FAMILY; the two are not kept in step.
            /// </summary>
            public string CFAMILYCODE
            {
                get { return _CFAMILYCODE; }
                set { _CFAMILYCODE = value; }
            }

            public string CSUBCODE
            {
                get { return _CSUBCODE; }
                set { _CSUBCODE = value; }
            }

            /// <summary>
            /// Int pass-through; see the field note on CSETTLEMENT.
            /// </summary>
            public int NSETTLEMENT
            {
                get { return _NSETTLEMENT; }
                set { _NSETTLEMENT = value; }
            }

            /// <summary>
            /// Returns DateTime.MinValue when never set.
            /// </summary>
            public DateTime DTRANSACTIONDATE
            {
                get { return _DTRANSACTIONDATE; }
                set { _DTRANSACTIONDATE = value; }
            }

            public DateTime EXPIRYDATE
            {
                get { return _EXPIRYDATE; }
                set { _EXPIRYDATE = value; }
            }

            public string CTEAMLEADERCODE
            {
                get { return _CTEAMLEADERCODE; }
                set { _CTEAMLEADERCODE = value; }
            }

            public string CINTRODUCERCODE
            {
                get { return _CINTRODUCERCODE; }
                set { _CINTRODUCERCODE = value; }
            }

            public double NPURCHQTY
            {
                get { return _NPURCHQTY; }
                set { _NPURCHQTY = value; }
            }

            public double NPURCHVALUE
            {
                get { return _NPURCHVALUE; }
                set { _NPURCHVALUE = value; }
            }

            public double NSALESQTY
            {
                get { return _NSALESQTY; }
                set { _NSALESQTY = value; }
            }

            public double NSALESVALUE
            {
                get { return _NSALESVALUE; }
                set { _NSALESVALUE = value; }
            }

            public double NNETQTY
            {
                get { return _NNETQTY; }
                set { _NNETQTY = value; }
            }

            public double NNETVALUE
            {
                get { return _NNETVALUE; }
                set { _NNETVALUE = value; }
            }

            /// <summary>
            /// Distinct from NPURCHAVG; both are kept.
            /// </summary>
            public double NPAVERAGE
            {
                get { return _NPAVERAGE; }
                set { _NPAVERAGE = value; }
            }

            public double NSAVERAGE
            {
                get { return _NSAVERAGE; }
                set { _NSAVERAGE = value; }
            }

            public double NPURCHAVG
            {
                get { return _NPURCHAVG; }
                set { _NPURCHAVG = value; }
            }

            public double NSALESAVG
            {
                get { return _NSALESAVG; }
                set { _NSALESAVG = value; }
            }

            public double NNETAVERAGE
            {
                get { return _NNETAVERAGE; }
                set { _NNETAVERAGE = value; }
            }

            public double NMARKET
            {
                get { return _NMARKET; }
                set { _NMARKET = value; }
            }

            public double NMARKETRATE
            {
                get { return _NMARKETRATE; }
                set { _NMARKETRATE = value; }
            }

            public double NPRVCLOSEPRICE
            {
                get { return _NPRVCLOSEPRICE; }
                set { _NPRVCLOSEPRICE = value; }
            }

            public double NHIGHPRICE
            {
                get { return _NHIGHPRICE; }
                set { _NHIGHPRICE = value; }
            }

            public double NLOWPRICE
            {
                get { return _NLOWPRICE; }
                set { _NLOWPRICE = value; }
            }

            public double NOPENPRICE
            {
                get { return _NOPENPRICE; }
                set { _NOPENPRICE = value; }
            }

            public double NLOWERCIRCUITLIMIT
            {
                get { return _NLOWERCIRCUITLIMIT; }
                set { _NLOWERCIRCUITLIMIT = value; }
            }

            public double NUPPERCIRCUITLIMIT
            {
                get { return _NUPPERCIRCUITLIMIT; }
                set { _NUPPERCIRCUITLIMIT = value; }
            }

            public double NNOOFTRADES
            {
                get { return _NNOOFTRADES; }
                set { _NNOOFTRADES = value; }
            }

            public double NVOLTRADEDTODAY
            {
                get { return _NVOLTRADEDTODAY; }
                set { _NVOLTRADEDTODAY = value; }
            }

            public double NVOLQUANTITY
            {
                get { return _NVOLQUANTITY; }
                set { _NVOLQUANTITY = value; }
            }

            public double NSTRIKEPRICE
            {
                get { return _NSTRIKEPRICE; }
                set { _NSTRIKEPRICE = value; }
            }

            public string OPTIONTYPE
            {
                get { return _OPTIONTYPE; }
                set { _OPTIONTYPE = value; }
            }

            /// <summary>
            /// Double pass-through; a fractional multiplier is kept.
            /// </summary>
            public double NMULTIPLIER
            {
                get { return _NMULTIPLIER; }
                set { _NMULTIPLIER = value; }
            }

            public DateTime DLASTUPDATEDATE
            {
                get { return _DLASTUPDATEDATE; }
                set { _DLASTUPDATEDATE = value; }
            }

            public double N52WEEKLOW
            {
                get { return _N52WEEKLOW; }
                set { _N52WEEKLOW = value; }
            }

            public double N52WEEKHIGH
            {
                get { return _N52WEEKHIGH; }
                set { _N52WEEKHIGH = value; }
            }

            public double NMARKETVALUE
            {
                get { return _NMARKETVALUE; }
                set { _NMARKETVALUE = value; }
            }

            public double NPROLOSS
            {
                get { return _NPROLOSS; }
                set { _NPROLOSS = value; }
            }

            public string CTERMCODE
            {
                get { return _CTERMCODE; }
                set { _CTERMCODE = value; }
            }

            public double NDRQUANTITY
            {
                get { return _NDRQUANTITY; }
                set { _NDRQUANTITY = value; }
            }

            public double NDEBITVALUE
            {
                get { return _NDEBITVALUE; }
                set { _NDEBITVALUE = value; }
            }

            public double NCRQUANTITY
            {
                get { return _NCRQUANTITY; }
                set { _NCRQUANTITY = value; }
            }

            public double NCREDITVALUE
            {
                get { return _NCREDITVALUE; }
                set { _NCREDITVALUE = value; }
            }

            public double NNETQUANTITY
            {
                get { return _NNETQUANTITY; }
                set { _NNETQUANTITY = value; }
            }

            public double NDELVALUE
            {
                get { return _NDELVALUE; }
                set { _NDELVALUE = value; }
            }

            public double NAVERAGE
            {
                get { return _NAVERAGE; }
                set { _NAVERAGE = value; }
            }

            public double NSPECDRQTY
            {
                get { return _NSPECDRQTY; }
                set { _NSPECDRQTY = value; }
            }

            public double NSPECDRVALUE
            {
                get { return _NSPECDRVALUE; }
                set { _NSPECDRVALUE = value; }
            }

            public double NSPECCRQTY
            {
                get { return _NSPECCRQTY; }
                set { _NSPECCRQTY = value; }
            }

            public double NSPECCRVALUE
            {
                get { return _NSPECCRVALUE; }
                set { _NSPECCRVALUE = value; }
            }

            public string Cterminal
            {
                get { return _Cterminal; }
                set { _Cterminal = value; }
            }

            public double NNAVERAGE
            {
                get { return _NNAVERAGE; }
                set { _NNAVERAGE = value; }
            }

            public double NBROKERAGE
            {
                get { return _NBROKERAGE; }
                set { _NBROKERAGE = value; }
            }

            public double NPURLOT
            {
                get { return _NPURLOT; }
                set { _NPURLOT = value; }
            }

            public double NSALELOT
            {
                get { return _NSALELOT; }
                set { _NSALELOT = value; }
            }

            public double NNETLOT
            {
                get { return _NNETLOT; }
                set { _NNETLOT = value; }
            }

            /// <summary>
            /// Separate from NBROKPLUSPROLOSS.
            /// </summary>
            public double BrokPlusPL
            {
                get { return _BrokPlusPL; }
                set { _BrokPlusPL = value; }
            }

            public string CBSESCRIPCODE
            {
                get { return _CBSESCRIPCODE; }
                set { _CBSESCRIPCODE = value; }
            }

            public string CBSFLAG
            {
                get { return _CBSFLAG; }
                set { _CBSFLAG = value; }
            }

            public string CISINCODE
            {
                get { return _CISINCODE; }
                set { _CISINCODE = value; }
            }

            public string CNSESERIES
            {
                get { return _CNSESERIES; }
                set { _CNSESERIES = value; }
            }

            public string CNSESYMBOL
            {
                get { return _CNSESYMBOL; }
                set { _CNSESYMBOL = value; }
            }

            public string CRELATIONSHIPCODE
            {
                get { return _CRELATIONSHIPCODE; }
                set { _CRELATIONSHIPCODE = value; }
            }

            /// <summary>
            /// Returns text only; it is not derived from NSETTLEMENT.
            /// </summary>
            public string CSETTLEMENT
            {
                get { return _CSETTLEMENT; }
                set { _CSETTLEMENT = value; }
            }

            /// <summary>
            /// Independent of BrokPlusPL; neither property reads the other's field.
            /// </summary>
            public double NBROKPLUSPROLOSS
            {
                get { return _NBROKPLUSPROLOSS; }
                set { _NBROKPLUSPROLOSS = value; }
            }

            public double NPMKTAVERAGE
            {
                get { return _NPMKTAVERAGE; }
                set { _NPMKTAVERAGE = value; }
            }

            public double NSMKTAVERAGE
            {
                get { return _NSMKTAVERAGE; }
                set { _NSMKTAVERAGE = value; }
            }

            public double NTODAYPROLOSS
            {
                get { return _NTODAYPROLOSS; }
                set { _NTODAYPROLOSS = value; }
            }

            public double NTOTALGST
            {
                get { return _NTOTALGST; }
                set { _NTOTALGST = value; }
            }

            public double NTOTALOTHERCHARGES
            {
                get { return _NTOTALOTHERCHARGES; }
                set { _NTOTALOTHERCHARGES = value; }
            }

            public double NTOTALSTAMP
            {
                get { return _NTOTALSTAMP; }
                set { _NTOTALSTAMP = value; }
            }

            public double NTOTALSTTDEL
            {
                get { return _NTOTALSTTDEL; }
                set { _NTOTALSTTDEL = value; }
            }

            public double NTOTALSTTJOB
            {
                get { return _NTOTALSTTJOB; }
                set { _NTOTALSTTJOB = value; }
            }

            public double NCROSSCURRPROLOSS
            {
                get { return _NCROSSCURRPROLOSS; }
                set { _NCROSSCURRPROLOSS = value; }
            }

            public string SUBFAMILY
            {
                get { return _SUBFAMILY; }
                set { _SUBFAMILY = value; }
            }

            /// <summary>
            /// Returns DateTime.MinValue when unset.
            /// </summary>
            public DateTime DPAYINDATE
            {
                get { return _DPAYINDATE; }
                set { _DPAYINDATE = value; }
            }

            public string CBUYTRADENUMBER
            {
                get { return _CBUYTRADENUMBER; }
                set { _CBUYTRADENUMBER = value; }
            }

            public string CBUYTRADETIME
            {
                get { return _CBUYTRADETIME; }
                set { _CBUYTRADETIME = value; }
            }

            public string CSELLTRADENUMBER
            {
                get { return _CSELLTRADENUMBER; }
                set { _CSELLTRADENUMBER = value; }
            }

            public string CSELLTRADETIME
            {
                get { return _CSELLTRADETIME; }
                set { _CSELLTRADETIME = value; }
            }

            public double NOTHERCHGALLOC
            {
                get { return _NOTHERCHGALLOC; }
                set { _NOTHERCHGALLOC = value; }
            }

            public double NJOBSTTCHGALLOC
            {
                get { return _NJOBSTTCHGALLOC; }
                set { _NJOBSTTCHGALLOC = value; }
            }

            public double NDELSTTCHGALLOC
            {
                get { return _NDELSTTCHGALLOC; }
                set { _NDELSTTCHGALLOC = value; }
            }

            public double NSTAXCHGALLOC
            {
                get { return _NSTAXCHGALLOC; }
                set { _NSTAXCHGALLOC = value; }
            }

            public double NSTAMPCHGALLOC
            {
                get { return _NSTAMPCHGALLOC; }
                set { _NSTAMPCHGALLOC = value; }
            }

            public string CSPECIALIND
            {
                get { return _CSPECIALIND; }
                set { _CSPECIALIND = value; }
            }

            /// <summary>
            /// Independent of CBRANCHCODE; setting one leaves the other unchanged.
            /// </summary>
            public string BRCODE
            {
                get { return _BRCODE; }
                set { _BRCODE = value; }
            }

            public string FAMILY
            {
                get { return _FAMILY; }
                set { _FAMILY = value; }
            }

            public string SUBCODE
            {
                get { return _SUBCODE; }
                set { _SUBCODE = value; }
            }

            public string DEALERCODE
            {
                get { return _DEALERCODE; }
                set { _DEALERCODE = value; }
            }

            /// <summary>
            /// Independent of CTEAMLEADERCODE.
            /// </summary>
            public string CTEAMLEADER
            {
                get { return _CTEAMLEADER; }
                set { _CTEAMLEADER = value; }
            }
            public double NOPSTOCKQUANTITY
            {
                get { return _NOPSTOCKQUANTITY; }
                set { _NOPSTOCKQUANTITY = value; }
            }
            public double NOPSTOCKAMOUNT
            {
                get { return _NOPSTOCKAMOUNT; }
                set { _NOPSTOCKAMOUNT = value; }
            }
            public double NOPSTOCKAVG
            {
                get { return _NOPSTOCKAVG; }
                set { _NOPSTOCKAVG = value; }
            }
            public double NPREPURCHQTY
            {
                get { return _NPREPURCHQTY; }
                set { _NPREPURCHQTY = value; }
            }
            public double NPREPURCHVALUE
            {
                get { return _NPREPURCHVALUE; }
                set { _NPREPURCHVALUE = value; }
            }
            public double NPREPURCHAVG
            {
                get { return _NPREPURCHAVG; }
                set { _NPREPURCHAVG = value; }
            }
            public double NPRESELLQTY
            {
                get { return _NPRESELLQTY; }
                set { _NPRESELLQTY = value; }
            }
            public double NPRESELLVALUE
            {
                get { return _NPRESELLVALUE; }
                set { _NPRESELLVALUE = value; }
            }
            public double NPRESELLAVG
            {
                get { return _NPRESELLAVG; }
                set { _NPRESELLAVG = value; }
            }
            public double NOSSTOCK
            {
                get { return _NOSSTOCK; }
                set { _NOSSTOCK = value; }
            }
            public double NOSSTOCKAVG
            {
                get { return _NOSSTOCKAVG; }
                set { _NOSSTOCKAVG = value; }
            }
            public double NOSSTOCKVALUE
            {
                get { return _NOSSTOCKVALUE; }
                set { _NOSSTOCKVALUE = value; }
            }
            public double NUNREALPRLO
            {
                get { return _NUNREALPRLO; }
                set { _NUNREALPRLO = value; }
            }
            public double NOVERALLPRLO
            {
                get { return _NOVERALLPRLO; }
                set { _NOVERALLPRLO = value; }
            }
            /// <summary>
            /// Pass-through only; not derived from NUNREALPRLO or NOVERALLPRLO.
            /// </summary>
            public double NPROFITLOSS
            {
                get { return _NPROFITLOSS; }
                set { _NPROFITLOSS = value; }
            }

        }
    }
}
