/*
 * Exposes registration operations of the IZendaDor implementation as thin instance methods, each
 * of which hands its call to TelteZa.TelteZaClass. Most methods begin with the same four strings:
 * firm number, financial year, branch id and data string. The form-level methods then add an int
 * angle selection and a form code. Control always runs from caller to method to library and back,
 * with no branching, caching or shared fields, and no method here calls another. Any order among
 * the steps, such as sending an OTP before confirming it, is left to the caller and the library,
 * since nothing in this class enforces one.
 */
using System.Web;
using ZendaDor;
namespace ZendaDor
{
    public partial class ZendaDor : IZendaDor
    {
        
        /// <summary>
        /// Every operation in this partial class follows one pattern. It creates a fresh
        /// TelteZaClass, forwards its arguments in the same order, and returns the library's
        /// string unchanged. No instance is shared between calls, so the service keeps no
        /// per-client state of its own. No argument is checked or trimmed here, so null, empty or
        /// malformed values reach the library exactly as the app sent them.
        /// </summary>
        public string updateLddailyhit(string p_FirmNumber, string tcOprator, string lcMenulevel, string lcMenuname)
        {

            // Only firm number, operator, menu level and menu name are forwarded, without the
            // financial year, branch id and data string the other methods carry, so this call
            // cannot be scoped by those values at this layer.
            TelteZa.TelteZaClass lmbobj = new TelteZa.TelteZaClass();
            return lmbobj.updateLddailyhit(p_FirmNumber, tcOprator, lcMenulevel, lcMenuname);
        }
        /// <summary>
        /// tnAngleselection and tnOption are adjacent ints, so passing them in swapped order still
        /// compiles and silently changes what the library receives.
        /// </summary>
        public string UpdateLoginDetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, int tnOption, string tcFormcode, string tcClientname, string tcMobile, string tcEmailaddress, string tcLocation)
        {

            TelteZa.TelteZaClass ldmobjdll = new TelteZa.TelteZaClass();
            // No try/catch wraps the call, so an exception raised inside the library reaches the
            // service caller directly rather than coming back as a string; the same holds for
            // every method below.
            return ldmobjdll.UpdateLoginDetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tnAngleselection, tnOption, tcFormcode, tcClientname, tcMobile, tcEmailaddress, tcLocation);
        }

        /// <summary>
        /// The US-citizen and KRA-verified flags are strings rather than bools, so whatever flag
        /// text the caller sends passes through with no conversion or normalising here.
        /// </summary>
        public string UpdateKYCCheckDetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, string tcFormcode, string tcPannumber, string tcBirthdate, string tcIsUSCitizen, string tcIsKRAVerified, string tcKraresponse, string tcMobileFamily, string tcEmailFamily )
        { 
            TelteZa.TelteZaClass ldmobjdll = new TelteZa.TelteZaClass();
            return ldmobjdll.UpdateKYCCheckDetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tnAngleselection, tcFormcode, tcPannumber, tcBirthdate, tcIsUSCitizen, tcIsKRAVerified, tcKraresponse,tcMobileFamily,tcEmailFamily);
        }

        /// <summary>
        /// All 47 parameters except tnAngleselection are strings, and the call is positional, so
        /// swapping two neighbours such as the state and city arguments compiles cleanly but sends
        /// each value to the wrong library parameter. Keep this list in the same order as the
        /// library signature.
        /// </summary>
        public string UpdateProfileDetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, string tcFormcode, string tcPrefix, string tcFirstname, string tcSecondname, string tcLastname, string tcNameasperpan, string tcFatherspouseflag, string tcFatherspouseprefix, string tcFatherspousename, string tcMothersname, string tcGender, string tcMaritalstatus, string tcOccupation, string tcOtheroccupation, string tcNationality, string tcOthernationality, string tcResdstatuscode, string tcResphoneno, string tcCorrsaddline1, string tcCorrsaddline2, string tcCorrsaddline3, string tcCorrsaddcountry, string tcCorrsaddstate, string tcCorrsaddcity, string tcCorrsaddpin, string tcCorraddressproof, string tcCorraddressrefid, string tdCorraddressproofissuedt, string tdCorraddressproofexpirydt, string tcSameascorrespondence, string tcPermaddline1, string tcPermaddline2, string tcPermaddline3, string tcPermaddcountry, string tcPermaddstate, string tcPermaddcity, string tcPermaddpin, string tcPfraddressproof, string tcPfraddressproofrefid, string tdPfraddressproofissuedt, string tdPfraddressproofexpirydt, string tcAddressasperkra)
        {
            // The issue and expiry dates of both address proofs travel as text, so their format
            // and whether expiry follows issue are not checked before the library sees them.
            TelteZa.TelteZaClass ldmobjdll = new TelteZa.TelteZaClass();
            return ldmobjdll.UpdateProfileDetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tnAngleselection, tcFormcode, tcPrefix, tcFirstname, tcSecondname, tcLastname, tcNameasperpan, tcFatherspouseflag, tcFatherspouseprefix, tcFatherspousename, tcMothersname, tcGender, tcMaritalstatus, tcOccupation, tcOtheroccupation, tcNationality, tcOthernationality, tcResdstatuscode, tcResphoneno, tcCorrsaddline1, tcCorrsaddline2, tcCorrsaddline3, tcCorrsaddcountry, tcCorrsaddstate, tcCorrsaddcity, tcCorrsaddpin, tcCorraddressproof, tcCorraddressrefid, tdCorraddressproofissuedt, tdCorraddressproofexpirydt, tcSameascorrespondence, tcPermaddline1, tcPermaddline2, tcPermaddline3, tcPermaddcountry, tcPermaddstate, tcPermaddcity, tcPermaddpin, tcPfraddressproof, tcPfraddressproofrefid, tdPfraddressproofissuedt, tdPfraddressproofexpirydt, tcAddressasperkra);
        }

        /// <summary>
        /// Net worth and both year counts are ints, so a fractional net worth or one above
        /// 2,147,483,647 cannot reach the library through this signature. Such a value fails when
        /// the caller converts it, before this method runs.
        /// </summary>
        public string UpdateBankIncomeDetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, string tcFormcode, string tcGstnumber, string tcAuthorizationtype, string tdAuthorizationdate, string tcPepstatus, string tcEducation, string tcAnnualincome, int tnNetworth, string tdNetworthdate, string tcPermaddresstypeflag, string tcCorresaddresstypeflag, string tdDeclarationdate, string tcDeclarationplace, string tcDocipvcode, string tdDocipvdate, string tcNameofpersondoingipv, string tcIpvpersondesignation, string tcOrgpersonipv, string tcPriorexperienceflag, int tnYearsincommodities, int tnYearsinotherinvestment, string tcDocsubmissioncode, int tnUpdateBank, string tcBankdetails)
        {
            TelteZa.TelteZaClass ldmobjdll = new TelteZa.TelteZaClass();
            return ldmobjdll.UpdateBankIncomeDetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tnAngleselection, tcFormcode, tcGstnumber, tcAuthorizationtype, tdAuthorizationdate, tcPepstatus, tcEducation, tcAnnualincome, tnNetworth, tdNetworthdate, tcPermaddresstypeflag, tcCorresaddresstypeflag, tdDeclarationdate, tcDeclarationplace, tcDocipvcode, tdDocipvdate, tcNameofpersondoingipv, tcIpvpersondesignation, tcOrgpersonipv, tcPriorexperienceflag, tnYearsincommodities, tnYearsinotherinvestment, tcDocsubmissioncode, tnUpdateBank, tcBankdetails);
        }

        /// <summary>
        /// The segment, DP and POA flags are strings, and the existing-DP details arrive as one
        /// string, so any list of DP entries is packed by the caller and unpacked by the library,
        /// not here.
        /// </summary>
        public string UpdateSegmentDPDetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, string tcFormcode, string tcIntroducercode, string tcEquityFlag, string tcCommodityFlag, string tcCurrencyFlag, string tcFutureoptionflag, string tcMutualfundflag, string tcExistingdpflag, string tcDPdetails, string tcNewdpopenflag, string tcSelectdp, string tcPoaflag, string tcBrokerageScheme)
        {
            TelteZa.TelteZaClass ldmobjdll = new TelteZa.TelteZaClass();
            return ldmobjdll.UpdateSegmentDPDetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tnAngleselection, tcFormcode, tcIntroducercode, tcEquityFlag, tcCommodityFlag, tcCurrencyFlag, tcFutureoptionflag, tcMutualfundflag, tcExistingdpflag, tcDPdetails, tcNewdpopenflag, tcSelectdp, tcPoaflag,tcBrokerageScheme);

        }
        public string UpdateDocumentDetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, string tcFormcode, string tcFilePath, string tcDocdetails)
        {
            // tcFilePath is only forwarded as text, and this method opens no file, so an empty or
            // missing path is not detected at this layer.
            TelteZa.TelteZaClass ldmobjdll = new TelteZa.TelteZaClass();
            return ldmobjdll.UpdateDocumentDetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tnAngleselection, tcFormcode, tcFilePath, tcDocdetails);
        }

        public string DeleteDocuments(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, string tcFormcode, int tnDcoumentid)
        {
            // The document id is an int passed unchanged, so zero or a negative id reaches the
            // library as given.
            TelteZa.TelteZaClass ldmobjdll = new TelteZa.TelteZaClass();
            return ldmobjdll.DeleteDocuments(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tnAngleselection, tcFormcode, tnDcoumentid);
        }

        /// <summary>
        /// There is no form code here: the assignment is keyed only by the four common strings, the
        /// angle selection and the user name.
        /// </summary>
        public string UpdateAssignuser(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, string tcUsername)
        {
            TelteZa.TelteZaClass ldmobjdll = new TelteZa.TelteZaClass();
            return ldmobjdll.UpdateAssignuser(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tnAngleselection, tcUsername);
        }
        public string Updateotp(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, string tcFormcode, int tcSendotp)
        {
            // The OTP value is an int, so a code typed with leading zeros, such as 0123, is
            // already 123 by the time it gets here.
            TelteZa.TelteZaClass ldmobjdll = new TelteZa.TelteZaClass();
            return ldmobjdll.Updateotp(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tnAngleselection, tcFormcode, tcSendotp);
        }
        public string Confirmotp(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, string tcFormcode, int tcConfirmotp)
        {
            // Confirmotp receives the OTP in the same int form as Updateotp, so both calls carry
            // codes without leading zeros.
            TelteZa.TelteZaClass ldmobjdll = new TelteZa.TelteZaClass();
            return ldmobjdll.Confirmotp(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tnAngleselection, tcFormcode, tcConfirmotp);
        }
        /// <summary>
        /// The request date range arrives as two strings, and nothing here checks their format or
        /// that the start date precedes the end date.
        /// </summary>
        public string getEkycloginDetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, int tnoption, string tcUserid, string tcClientstatus, string tcFormcode, string tdStartequestdate, string tdEndrequestdate, string tcpendingtoacopen, string tcCurrentstage)
        {
            TelteZa.TelteZaClass ldmobjdll = new TelteZa.TelteZaClass();
            return ldmobjdll.getEkycloginDetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tnAngleselection, tnoption, tcUserid, tcClientstatus, tcFormcode, tdStartequestdate, tdEndrequestdate, tcpendingtoacopen, tcCurrentstage);
        }

        public string getEkycData(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, int tnoption, string tcUserid, string tcClientstatus, string tcFormcode)
        {
            // These are exactly the first nine arguments of getEkycloginDetails, without the date
            // range, pending flag and current stage.
            TelteZa.TelteZaClass ldmobjdll = new TelteZa.TelteZaClass();
            return ldmobjdll.getEkycData(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tnAngleselection, tnoption, tcUserid, tcClientstatus, tcFormcode);
        }
        public string Updateformstatus(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, string tcFormcode, string tcStatus)
        {
            // The new status is forwarded as free text, so any transition rules between statuses
            // live outside this method.
            TelteZa.TelteZaClass ldmobjdll = new TelteZa.TelteZaClass();
            return ldmobjdll.Updateformstatus(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tnAngleselection, tcFormcode, tcStatus);
        }
        public string getAddresstype(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            // Only the four common strings are passed, so this lookup has no filter argument of
            // its own.
            TelteZa.TelteZaClass ldmobjdll = new TelteZa.TelteZaClass();
            return ldmobjdll.getAddresstype(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
        }
        public string getPoliticalconn(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string lcPoliticalconn)
        {
            // The lookup code is forwarded as is, and a null or empty code reaches the library
            // unchanged; the three lookups below behave the same way with their codes.
            TelteZa.TelteZaClass ldmobjdll = new TelteZa.TelteZaClass();
            return ldmobjdll.getPoliticalconn(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, lcPoliticalconn);
        }
        public string getDocsubmission(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcDocSubmissioncode)
        {
            TelteZa.TelteZaClass ldmobjdll = new TelteZa.TelteZaClass();
            return ldmobjdll.getDocsubmission(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tcDocSubmissioncode);
        }
        public string getAnnualincome(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string lcAicode)
        {
            TelteZa.TelteZaClass ldmobjdll = new TelteZa.TelteZaClass();
            return ldmobjdll.getAnnualincome(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, lcAicode);
        }
        public string getEducationcode(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string lcEducationcode)
        {
            TelteZa.TelteZaClass ldmobjdll = new TelteZa.TelteZaClass();
            return ldmobjdll.getEducationcode(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, lcEducationcode);
        }
        public string getIntroducerMaster(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcIntroducer)
        {
            // The introducer value is passed exactly as received, with no trimming or case change,
            // so any matching against the master is done by the library.
            TelteZa.TelteZaClass ldmobjdll = new TelteZa.TelteZaClass();
            return ldmobjdll.getIntroducerMaster(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tcIntroducer);
        }
        public string getBrokSchemeMaster(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            // Like getAddresstype, this takes only the four common strings, so the scheme list it
            // returns cannot be narrowed at this layer.
            TelteZa.TelteZaClass ldmobjdll = new TelteZa.TelteZaClass();
            return ldmobjdll.getBrokSchemeMaster(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
        }
    }
}
