/*
 * Exposes service operations that each pass their arguments unchanged to a new
 * TelteZa.TelteZaClass instance and return that call's string result as is. The class keeps no
 * fields, so nothing is shared between calls and the operations can be invoked in any order. Each
 * call builds its own instance, which is dropped when the method returns. The WCFFaultBehavior
 * attribute applies to every operation in this class.
 */
using System;

namespace ZendaDor
{
    [WCFFaultBehavior]
    public partial class ZendaDor : IZendaDor
    {
        /// <summary>
        /// Sends the host's application base directory rather than any caller input, so the result
        /// depends on where the service is deployed.
        /// </summary>
        public string GetInitSettings()
        {
            // BaseDirectory is the folder the hosting process loaded the application from, read
            // fresh on every call.
            string lcBasePath = AppDomain.CurrentDomain.BaseDirectory;

            TelteZa.TelteZaClass objTelteZaClass = new TelteZa.TelteZaClass();
            return objTelteZaClass.GetInitSettings(lcBasePath);
        }

        /// <summary>
        /// Arguments go through in the order they arrive, and the caller gets back whatever
        /// TelteZaClass.Initconnection returns.
        /// </summary>
        public string Initconnection(string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            
            TelteZa.TelteZaClass objTelteZaClass = new TelteZa.TelteZaClass();
            return objTelteZaClass.Initconnection(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
        }
        public string SingleLoginAccess(string lcFirmNumber, string lcUserId, string lcPassword, string lcConnectTo, string p_sql, bool isFingerPrint)
        {
            
            TelteZa.TelteZaClass objTelteZaClass = new TelteZa.TelteZaClass();
            return objTelteZaClass.SingleLoginAccess(lcFirmNumber, lcUserId, lcPassword, lcConnectTo, p_sql, isFingerPrint);
        }
        /// <summary>
        /// Only this operation adds an argument of its own: a literal 0 goes after isFingerPrint,
        /// so callers cannot set that last value through the service.
        /// </summary>
        public string CheckAccess(string lcSoftware, string lcUserId, string lcPassword, string lcConnectTo, Int16 lnFirmNumber, long lnDpid, string lcFirmNumber, string p_SQL, bool isFingerPrint)
        {
            
            TelteZa.TelteZaClass objTelteZaClass = new TelteZa.TelteZaClass();
            // Both lnFirmNumber and lcFirmNumber are forwarded, so the caller supplies the firm
            // number twice, once as Int16 and once as text.
            return objTelteZaClass.CheckAccess(lcSoftware, lcUserId, lcPassword, lcConnectTo, lnFirmNumber, lnDpid, lcFirmNumber, p_SQL, isFingerPrint, 0);
        }

        /// <summary>
        /// ForgetPassword and UnlockAccount take the same parameter list and forward it in the same
        /// order to their matching TelteZaClass methods.
        /// </summary>
        public string ForgetPassword(string lcFirmNumber, string lcClientCode, string lcEmailId, string lcPanId, string lcDateOfBirth, string lcUserMobile, string lcSendPwdVia, string lcSoftware, string lcConnectTo)
        {
            
            TelteZa.TelteZaClass objTelteZaClass = new TelteZa.TelteZaClass();
            return objTelteZaClass.ForgetPassword(lcFirmNumber, lcClientCode, lcEmailId, lcPanId, lcDateOfBirth, lcUserMobile, lcSendPwdVia, lcSoftware, lcConnectTo);
        }
        public string ChangePassword(string lcFirmNumber, string lcClientCode, string lcCurPassword, string lcNewPassword, string lcSoftware, string lcConnectTo)
        {
            
            TelteZa.TelteZaClass objTelteZaClass = new TelteZa.TelteZaClass();
            return objTelteZaClass.ChangePassword(lcFirmNumber, lcClientCode, lcCurPassword, lcNewPassword, lcSoftware, lcConnectTo);
        }
        public string UnlockAccount(string lcFirmNumber, string lcClientCode, string lcEmailId, string lcPanId, string lcDateOfBirth, string lcUserMobile, string lcSendPwdVia, string lcSoftware, string lcConnectTo)
        {
            
            TelteZa.TelteZaClass objTelteZaClass = new TelteZa.TelteZaClass();
            return objTelteZaClass.UnlockAccount(lcFirmNumber, lcClientCode, lcEmailId, lcPanId, lcDateOfBirth, lcUserMobile, lcSendPwdVia, lcSoftware, lcConnectTo);
        }

        public string OptionHistory(string lcFirmnumber, string cOperator, string cMenuLevelname, string cMenuname, string nAspuniqueid, string NACCESSEDFROM, string cLogincomputer, string lcDataString, string lcFinancialYear, string lcBranchId)
        {
            
            TelteZa.TelteZaClass objTelteZaClass = new TelteZa.TelteZaClass();
            return objTelteZaClass.OptionHistory(lcFirmnumber, cOperator, cMenuLevelname, cMenuname, nAspuniqueid, NACCESSEDFROM, cLogincomputer, lcDataString, lcFinancialYear, lcBranchId);
        }

        /// <summary>
        /// tcClientcode and tcUserAction follow the same four leading arguments that Initconnection
        /// takes, in the same order.
        /// </summary>
        public string getPaymentdetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcClientcode, string tcUserAction)
        {
            
            TelteZa.TelteZaClass objTelteZaClass = new TelteZa.TelteZaClass();
            return objTelteZaClass.getPaymentdetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tcClientcode, tcUserAction);
        }
    }
}
