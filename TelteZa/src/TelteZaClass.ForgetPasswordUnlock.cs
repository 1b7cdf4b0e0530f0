/*
 * Handles two self-service login requests against the LD database: resetting a forgotten
 * mobile-login password and unlocking an account whose login attempts are exhausted. Both methods
 * fill the shared objUser field with the configured LD credentials, connect through
 * ConnectDatabase, resolve the client with GetUserId, and then run checks that each stop the flow
 * early with a failure string. Results use the form "code~text", where "99" means success, "01"
 * means failure and a tilde separates the code from the text. ForgetPassword matches the
 * registered mobile number, generates and stores a new password in tblmobilelogin, and sends it by
 * SMS and email through sendMessage. UnlockAccount matches whichever of PAN, email and date of
 * birth were given and then resets the attempt counters; every value placed in SQL text passes
 * through EscapeSql, and Kill(oConn) precedes each return.
 */
using System;
using System.Data;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.IO;
using ldNSDLDLL;
using clientlevel;
using System.Data.Common;
using Microsoft.VisualBasic;
using System.Xml.Serialization;
using System.Net.Security;
using System.Security.Cryptography;
using TelteZa;


namespace TelteZa
{
    public partial class TelteZaClass
    {
        /// <summary>
        /// Returns a "code~text" status. Only the "LD" branch performs checks and updates; lcPanId
        /// and lcDateOfBirth are not validated here, unlike in UnlockAccount.
        /// </summary>
        public string ForgetPassword(string lcFirmNumber, string lcClientCode, string lcEmailId, string lcPanId, string lcDateOfBirth, string lcUserMobile, string lcSendPwdVia, string lcSoftware, string lcConnectTo)
        {
            // When this setting is "Y", the new password is also written to
            // clemaildetail.cclientlevelpassword so that both logins share it.
            string lcSamePassword = System.Configuration.ConfigurationManager.AppSettings["SamePwdforCLandMobile"];
            string ssql = string.Empty;
            // s is the running status. It stays "99" unless a step fails, and the branch at the
            // end of the method decides what to return from it.
            string s = "99";


            string msg = "";

            // The password is four digits from NextSecureNumber(1111, 9999), so a value from 1111
            // to 9998, followed by whatever GetRandomAlpha returns; for example 4821 followed by
            // those letters.
            string _lcNewPassword = Convert.ToString(NextSecureNumber(1111, 9999)) + GetRandomAlpha();//Generate random password
            string lcMobileNum = "";
            string lcMailId = "";
            string lcMsg = "";
            string lcMsgEmail = "";


            // GetUserId takes lcClientCode by ref and may change it, so this copy keeps the code
            // as the caller supplied it for use in the messages sent.
            string _lcuid = lcClientCode;

            DbDataReader rsAccount = null;

            string lcString = lcFirmNumber + " " + lcClientCode + " " + lcEmailId + " " + lcPanId + " " + lcDateOfBirth + " " + lcUserMobile + " " + lcSendPwdVia + " " + lcSoftware + "  " + lcConnectTo;

            try
            {
                if (lcSoftware == "LD")
                {
                    // objUser is a class field and is rebuilt on each call from the lcLD* settings
                    // before a connection is opened.
                    objUser = new UserObject();
                    objUser.UserName = lcLDUserName;
                    objUser.Password = lcLDPassword;
                    objUser.ConnectTo = lcLDDataString;
                    ConnectDatabase dbCon = new ConnectDatabase(objUser);
                    if (dbCon.ConnectToDatabase())
                    {
                        string lcUserId = "";
                        // GetUserId must return "99" for the flow to continue. Any other result is
                        // passed back to the caller unchanged.
                        lcUserId = GetUserId(lcFirmNumber, ref lcClientCode, ref lcUserId, dbCon);
                        if (lcUserId != "99")
                        {
                            Kill(oConn);
                            return lcUserId;
                        }

                        // Here chkBlankNullPassword must return "02" to continue. Any other code
                        // it returns goes straight back to the caller.
                        lcUserId = chkBlankNullPassword(lcClientCode, "", false, lcFirmNumber);
                        if (lcUserId != "02")
                        {
                            Kill(oConn);
                            return lcUserId;
                        }

                        // The client must already have a tblmobilelogin row. If there is none, the
                        // method answers "Invalid User ID".
                        ssql = "select tblmobilelogin.nattemptsleft from tblmobilelogin ";
                        ssql = ssql + "where tblmobilelogin.cclientcode= '" + EscapeSql(lcClientCode) + "' ";
                        rsAccount = (DbDataReader)dbCon.GetDataReader(ssql);
                        if (rsAccount.HasRows == false)
                        {
                            s = "01~Invalid User ID";
                            Kill(oConn);
                            return s;
                        }

                        // An empty mobile number ends the flow with the bare code "01".
                        if (lcUserMobile == "")
                        {
                            s = "01";
                            msg = s + "~Message : Please enter a Mobile Number";
                            WriteMessageLog(s);
                            Kill(oConn);
                            return s;
                        }

                        // Joins the address and email tables on firm and owner code. oowncode is
                        // matched against the trimmed client code padded to 10 characters, so
                        // "AB12" is looked up as "AB12" followed by six spaces. Only the first row
                        // is read.
                        ssql = "select accountaddressdetail.mobile, clemaildetail.email ";
                        ssql = ssql + "from accountaddressdetail, clemaildetail ";
                        ssql = ssql + "where accountaddressdetail.firmnumber = '" + EscapeSql(lcFirmNumber) + "' ";
                        ssql = ssql + "and accountaddressdetail.oowncode = '" + EscapeSql(lcClientCode.Trim().PadRight(10, ' ')) + "' ";
                        ssql = ssql + "and accountaddressdetail.firmnumber = clemaildetail.firmnumber ";
                        ssql = ssql + "and accountaddressdetail.oowncode = clemaildetail.oowncode ";
                        ssql = ssql + "and clemaildetail.firmnumber = '" + EscapeSql(lcFirmNumber) + "' ";
                        ssql = ssql + "and clemaildetail.oowncode = '" + EscapeSql(lcClientCode.Trim().PadRight(10, ' ')) + "'";
                        rsAccount = (DbDataReader)dbCon.GetDataReader(ssql);
                        if (rsAccount.HasRows == false)
                        {
                            s = "01";
                            s = s + "~Message : Client " + lcClientCode + " is not found in the database";
                            WriteMessageLog(s);
                            Kill(oConn);
                            return s;
                        }

                        rsAccount.Read();
                        lcMobileNum = rsAccount[0].ToString().Trim();
                        lcMailId = rsAccount[1].ToString().Trim();

                        // The entered mobile must equal the stored one exactly. If nothing is
                        // stored, the user is told to register; otherwise the reply shows a mask
                        // built from characters 0 to 1 and 7 to 9, so "9876543210" appears as
                        // "98*****210".
                        if (lcMobileNum != lcUserMobile)
                        {
                            if (lcMobileNum == "")
                            {
                                s = "01~Message : Mobile Number is not registered, Please register your mobile number with your broker, New Password Generation Terminated";
                                WriteMessageLog(s);
                                Kill(oConn);
                                return s;
                            }
                            s = "01~Message : Incorrect Mobile Number, Mobile Number registered is " + lcMobileNum.Substring(0, 2) + "*****" + lcMobileNum.Substring(7, 3) + ", Can not reset password";
                            WriteMessageLog(s);
                            Kill(oConn);
                            return s;
                        }

                        rsAccount.Dispose();

                        // lcUseUnlockAccount decides when the password is stored. With "Y",
                        // CheckAccountStatus must first return "99" and the write happens after
                        // sending. With "N", the write happens now. Any other value stores
                        // nothing.
                        if (lcUseUnlockAccount == "Y")
                        {
                            s = CheckAccountStatus(lcClientCode, "", false, "");
                            if (s != "99")
                            {
                                Kill(oConn);
                                return s;
                            }
                            rsAccount.Dispose();
                        }
                        else if (lcUseUnlockAccount == "N")
                        {

                            // In "N" mode the write also restores nattemptsleft to 5 and sets
                            // NPASSWORDATTEMPT to 1.
                            ssql = "Update tblmobilelogin Set cmobilepassword = '" + EscapeSql(_lcNewPassword) + "', NPASSWORDATTEMPT=1, nattemptsleft = 5 WHERE cclientcode = '" + EscapeSql(lcClientCode) + "' ";
                            try
                            {
                                dbCon.ExecuteQuery(ssql);
                                if (lcSamePassword == "Y")
                                {
                                    ssql = "Update clemaildetail Set clemaildetail.cclientlevelpassword = '" + EscapeSql(_lcNewPassword) + "' WHERE clemaildetail.oowncode = '" + EscapeSql(lcClientCode) + "' ";
                                    dbCon.ExecuteQuery(ssql);
                                }
                            }
                            catch (Exception ex)
                            {
                                s = "01~Message : Could Not Update New Password ... ~" + System.Environment.NewLine + "Exception :" + ex.Message.ToString() + "~" + ex.StackTrace.ToString();
                                WriteMessageLog(s);

                            }
                        }

                        // The SMS is always attempted. The first two characters of sendMessage's
                        // result are taken as its status code.
                        msg = sendMessage("SMS", lcFirmNumber, _lcuid, lcMailId, _lcNewPassword, lcUserMobile, "");
                        lcMsg = msg.Substring(0, 2);
                        // A missing email address is only logged here; the email send below is
                        // still called with the empty address.
                        if (lcMailId == "")
                        {
                            s = "01~Message : Receipent Email Id not available in LD Database, can not send OTP on Email Id";
                            WriteMessageLog(s);
                        }
                        msg = sendMessage("EMAIL", lcFirmNumber, _lcuid, lcMailId, _lcNewPassword, lcUserMobile, "");
                        lcMsgEmail = msg.Substring(0, 2);

                        // The two send codes are combined into one reply. For example, SMS "01"
                        // with email "99" gives "99~OTP is sent to your Registered Email Id". If
                        // both fail, the reply carries the email code with the failure text.
                        if (lcMsg == "99" && lcMsgEmail == "99")
                        {
                            msg = lcMsg + "~OTP is sent to your Registered Mobile Number and Email Id";
                        }
                        else if (lcMsg != "99" && lcMsgEmail == "99")
                        {
                            msg = lcMsgEmail + "~OTP is sent to your Registered Email Id";
                        }
                        else if (lcMsg == "99" && lcMsgEmail != "99")
                        {
                            msg = lcMsg + "~OTP is sent to your Registered Mobile Number";
                        }
                        else if (lcMsg != "99" && lcMsgEmail != "99")
                        {
                            msg = lcMsgEmail + "~OTP can not be sent to your Registered Mobile Number and Email ID";
                        }



                        // In "Y" mode the password is written only after the sends.
                        // NPASSWORDATTEMPT becomes 1, and nattemptsleft is left as
                        // CheckAccountStatus found it.
                        if (lcUseUnlockAccount == "Y")
                        {
                            ssql = "Update tblmobilelogin Set cmobilepassword = '" + EscapeSql(_lcNewPassword) + "', NPASSWORDATTEMPT=1 WHERE cclientcode = '" + EscapeSql(lcClientCode) + "' ";

                            try
                            {
                                dbCon.ExecuteQuery(ssql);
                                if (lcSamePassword == "Y")
                                {
                                    ssql = "Update clemaildetail Set clemaildetail.cclientlevelpassword = '" + EscapeSql(_lcNewPassword) + "' WHERE clemaildetail.oowncode = '" + EscapeSql(lcClientCode) + "' ";
                                    dbCon.ExecuteQuery(ssql);
                                }
                            }
                            catch (Exception ex)
                            {
                                s = "01~Message : Could Not Update New Password ... ~" + System.Environment.NewLine + "Exception :" + ex.Message.ToString() + "~" + ex.StackTrace.ToString();
                                WriteMessageLog(s);

                            }
                        }




                        Kill(oConn);
                        // The method returns the combined send status rather than s.
                        return msg;
                    }
                    else
                    {
                        // A failed connection leaves s holding a "01" message, which the final
                        // else branch returns.
                        s = "01~Message : Could not Connect to Database";
                        WriteMessageLog(s);
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception raised inside the LD branch is turned into an "01" string that
                // carries the exception message and stack trace.
                s = "01~Exception ... Message : " + ex.Message.ToString() + System.Environment.NewLine + " Trace : " + ex.StackTrace.ToString();
                WriteMessageLog(s);
            }

            // s is still "99" here only when lcSoftware is not "LD", because every LD outcome
            // either returns earlier or sets s to "01". The password is then sent through the
            // channel named by lcSendPwdVia to the caller's lcEmailId, and any other channel value
            // returns the empty msg.
            if (s == "99")
            {
                if (lcSendPwdVia == "SMS")
                {
                    msg = sendMessage(lcSendPwdVia, lcFirmNumber, _lcuid, lcEmailId, _lcNewPassword, lcUserMobile, "");
                }
                else if (lcSendPwdVia == "EMAIL")
                {
                    msg = sendMessage(lcSendPwdVia, lcFirmNumber, _lcuid, lcEmailId, _lcNewPassword, lcUserMobile, "");
                }
                Kill(oConn);
                return msg;
            }
            else
            {
                Kill(oConn);
                return s;
            }
        }
        /// <summary>
        /// Resets the login attempt counters once the client proves identity. A single space " " in
        /// lcEmailId, lcPanId or lcDateOfBirth means the value was not given, while an empty string
        /// is still checked. Each check that fails returns its own "01" message immediately.
        /// </summary>
        public string UnlockAccount(string lcFirmNumber, string lcClientCode, string lcEmailId, string lcPanId, string lcDateOfBirth, string lcUserMobile, string lcSendPwdVia, string lcSoftware, string lcConnectTo)
        {
            string ssql = string.Empty;
            // These hold "99" until a check fails. Because failed checks return at once, they can
            // differ from "99" at the end only in the case where nothing was given.
            string lcEmailValue = "99";
            string lcPanValue = "99";
            string lcDobValue = "99";
            string lcEmail = "";
            string lcDob = "";
            
            DbDataReader rsAccount = null;

            // The connection objects are built before the try block, unlike in ForgetPassword.
            objUser = new UserObject();
            objUser.UserName = lcLDUserName;
            objUser.Password = lcLDPassword;
            objUser.ConnectTo = lcLDDataString;
            ConnectDatabase dbCon = new ConnectDatabase(objUser);
            string lcMsg;      


            
            try
            {
                if (dbCon.ConnectToDatabase())
                {
                    string lcUserId1 = "";
                    // GetUserId may rewrite lcClientCode by ref. The queries below use the result
                    // as it is, without the 10-character padding that ForgetPassword applies.
                    lcMsg = GetUserId(lcFirmNumber, ref lcClientCode, ref lcUserId1, dbCon);
                    if (lcMsg != "99")
                    {
                        Kill(oConn);
                        return lcMsg;
                    }
                    

                    if (lcPanId != " ")
                    {
                        // The PAN must match exactly for this firm and client code.
                        ssql = "select accountaddressdetail.pangir, accountaddressdetail.mobile from accountaddressdetail where accountaddressdetail.firmnumber = '" + EscapeSql(lcFirmNumber) + "' and accountaddressdetail.oowncode = '" + EscapeSql(lcClientCode) + "' and accountaddressdetail.pangir = '" + EscapeSql(lcPanId) + "' ";
                        try
                        {
                            rsAccount = (DbDataReader)dbCon.GetDataReader(ssql);
                            if (rsAccount.HasRows == false)
                            {
                                rsAccount.Close();
                                lcPanValue = "01~Message : Invalid PAN Id, Can not Unlock Account...";
                                WriteMessageLog(lcPanValue);
                                Kill(oConn);
                                return lcPanValue;
                            }
                            rsAccount.Close();
                        }
                        catch (Exception ex)
                        {
                            rsAccount.Close();
                            lcPanValue = "01~Method Unlock Account, Exception in PAN Validation : ~" + System.Environment.NewLine + "Exception : " + ex.Message.ToString() + "~" + ex.StackTrace.ToString();
                            WriteMessageLog(lcPanValue);
                            Kill(oConn);
                            return lcPanValue;

                        }
                    }

                    if (lcEmailId != " ")
                    {
                        ssql = "Select clemaildetail.EMAIL from clemaildetail where clemaildetail.FIRMNUMBER = '" + EscapeSql(lcFirmNumber) + "' and clemaildetail.oowncode = '" + EscapeSql(lcClientCode) + "'  and lower(trim(clemaildetail.EMAIL)) = '" + EscapeSql(lcEmailId).ToLowerInvariant() + "' ";
                        try
                        {
                            rsAccount = (DbDataReader)dbCon.GetDataReader(ssql);
                            if (rsAccount.HasRows == false)
                            {
                                rsAccount.Close();
                                lcEmailValue = "01~Message : Invalid Email Id, Can not Unlock Account...";
                                WriteMessageLog(lcEmailValue);
                                Kill(oConn);
                                return lcEmailValue;
                            }
                            rsAccount.Read();
                            lcEmail = rsAccount[0].ToString().Trim();
                            rsAccount.Close();
                        }
                        catch (Exception ex)
                        {
                            rsAccount.Close();
                            lcEmailValue = "01~Method Unlock Account, Exception in Email Validation : ~" + System.Environment.NewLine + "Exception : " + ex.Message.ToString() + "~" + ex.StackTrace.ToString();
                            WriteMessageLog(lcEmailValue);
                            Kill(oConn);
                            return lcEmailValue;
                        }
                    }

                    if (lcDateOfBirth != " ")
                    {
                        // The date of birth must be given as dd/MM/yyyy text, for example
                        // "05/11/1990", which to_date converts before it is compared with
                        // DDATEOFBIRTH.
                        ssql = "Select TBLCLIENTUCCDETAIL.DDATEOFBIRTH from TBLCLIENTUCCDETAIL where TBLCLIENTUCCDETAIL.CFIRMNUMBER = '" + EscapeSql(lcFirmNumber) + "' and TBLCLIENTUCCDETAIL.CCLIENTCODE = '" + EscapeSql(lcClientCode) + "'  and TBLCLIENTUCCDETAIL.DDATEOFBIRTH = to_date('" + EscapeSql(lcDateOfBirth) + "','dd/MM/yyyy')";
                        try
                        {
                            rsAccount = (DbDataReader)dbCon.GetDataReader(ssql);
                            if (rsAccount.HasRows == false)
                            {
                                rsAccount.Close();
                                lcDobValue = "01~Message : Invalid Date Of Birth, Can not Unlock Account...";
                                WriteMessageLog(lcDobValue);
                                Kill(oConn);
                                return lcDobValue;
                            }
                            rsAccount.Read();
                            lcDob = rsAccount[0].ToString().Trim();
                            rsAccount.Close();
                        }
                        catch (Exception ex)
                        {
                            rsAccount.Close();
                            lcDobValue = "01~Method Unlock Account, Exception in DOB Validation : ~" + System.Environment.NewLine + "Exception : " + ex.Message.ToString() + "~" + ex.StackTrace.ToString();
                            WriteMessageLog(lcDobValue);
                            Kill(oConn);
                            return lcDobValue;
                        }
                    }
                }
                else
                {
                    // The connection failure is logged and returned directly.
                    lcMsg = "01~Message : Could not Connect to Database";
                    WriteMessageLog(lcMsg);
                    Kill(oConn);
                    return lcMsg;
                }


            }
            catch (Exception ex)
            {
                // Any exception not caught by a single check ends here and is returned with its
                // message and trace.
                lcMsg = "01~Method Unlock Account, Main Try Catch Exception ... : " + ex.Message.ToString() + System.Environment.NewLine + " Trace : " + ex.StackTrace.ToString();
                WriteMessageLog(lcMsg);
                Kill(oConn);
                return lcMsg;
            }

            //At least one of the Email Id, PAN Id and Date Of Birth must be given to prove the identity
            if (lcEmailId == " " && lcPanId == " " && lcDateOfBirth == " ")
            {
                lcEmailValue = "01~Message : Enter Email Id, PAN Id or Date Of Birth, Can not Unlock Account...";
            }

            // All three still being "99" means every value that was given matched.
            if (lcEmailValue == "99" && lcPanValue == "99" && lcDobValue == "99")
            {
                // The unlock restores five attempts and clears npasswordattempt to 0, whereas
                // ForgetPassword sets it to 1.
                ssql = "Update tblmobilelogin Set nattemptsleft = 5, npasswordattempt= 0 WHERE cclientcode = '" + EscapeSql(lcClientCode) + "'";

                try
                {
                    dbCon.ExecuteQuery(ssql);
                }
                catch (Exception ex)
                {
                    lcMsg = "01~Method Unlock Account, Database Query Exception : Could Not unlock account... ~" + System.Environment.NewLine + "Exception :" + ex.Message.ToString() + "~" + ex.StackTrace.ToString();
                    WriteMessageLog(lcMsg);
                    Kill(oConn);
                    return lcMsg;
                }
                
                Kill(oConn);
                return "99~Your Account is unlocked";

            }
            else
            {
                // Only the value that is not "99" becomes the reply. In the all-blank case that is
                // lcEmailValue holding the prompt.
                if (lcEmailValue != "99" && lcPanValue == "99" && lcDobValue == "99")
                {
                    lcMsg = lcEmailValue;
                    WriteMessageLog(lcMsg);
                }
                else if (lcEmailValue == "99" && lcPanValue != "99" && lcDobValue == "99")
                {
                    lcMsg = lcPanValue;
                    WriteMessageLog(lcMsg);
                }
                else if (lcEmailValue == "99" && lcPanValue == "99" && lcDobValue != "99")
                {
                    lcMsg = lcDobValue;
                    WriteMessageLog(lcMsg);
                }
                Kill(oConn);
                return lcMsg;
            }
        }

        // Doubles single quotes so a value can sit inside an SQL string literal.
        private static string EscapeSql(string value)
        {
            // A null value becomes an empty string, so callers can pass unchecked input. For
            // example, "a'b" becomes "a''b".
            if (value == null)
                return "";
            return value.Replace("'", "''");
        }

        // Returns a number in [minValue, maxValue) from a cryptographic source.
        private static int NextSecureNumber(int minValue, int maxValue)
        {
            // Four random bytes are read as an unsigned 32-bit value, which is then reduced into
            // the requested range.
            byte[] buffer = new byte[4];
            // A new generator is created for each call and disposed by the using block.
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(buffer);
            }
            uint value = BitConverter.ToUInt32(buffer, 0);
            // maxValue must be greater than minValue, because equal values would divide by zero.
            // For example, with 1111 and 9999 the width is 8888; a raw value of 20000 gives 20000
            // % 8888 = 2224, and the result is 1111 + 2224 = 3335.
            return minValue + (int)(value % (uint)(maxValue - minValue));
        }

    }

}
