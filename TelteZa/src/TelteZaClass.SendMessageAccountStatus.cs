/*
 * Sends a new password or OTP to one client, either by SMS through an HTTP gateway whose layout is
 * read from the database or by email through the SMTP settings in web configuration. It also
 * checks a client's mobile login record before login or password actions. Every result is a string
 * led by a two-digit code, such as "99" for success, "01" for failure, "98" for a wrong password
 * and "02" from the default-password path. CheckAccountStatus hands off to chkBlankNullPassword
 * when the client has no login row, and that method may create the row. The methods share the
 * objUser field, which each rebuilds from the lcLD* credentials, and release the shared oConn
 * through Kill; MaskSecret hides secrets in logged SMS URLs.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Data.Common;
using System.Net;
using System.Net.Mail;
using System.Configuration;
using System.Web.Configuration;
using System.Net.Configuration;
using System.Web;
using System.Reflection;
using clientlevel;



namespace TelteZa
{
    public partial class TelteZaClass
    {
        #region Methods
        /// <summary>
        /// Sends a reset password or OTP to one client and returns "99~..." on success, "01~..." on
        /// failure, or an empty string when lcSendPwdVia is neither "SMS" nor "EMAIL" (compared
        /// case-sensitively). lcNewPassword holds the secret in every mode. lcMsgBody picks the
        /// wording: "EkycOTP" selects the R-Ekyc text, any other non-blank value selects the
        /// in-person verification text, and blank selects the password-reset text.
        /// </summary>
        private string sendMessage(string lcSendPwdVia, string lcFirmNumber, string lcClientCode,
                                   string lcEmailId, string lcNewPassword, string lcMobileNo,string lcMsgBody="")
        {
            string lcErrMsg = "";
            string ssql = "";
            string lcResult = "";
            DbDataReader oMailDataRsm = null;
            ConnectDatabase oSCon;


            // Reads the firm's provider row, builds a provider-specific URL with credentials and
            // message in its query string, and requests it once; success is reported whenever the
            // request and the read of the reply finish without an exception.
            if (lcSendPwdVia == "SMS")
            {
                // objUser is a shared field and is overwritten here on every call, so any value an
                // earlier call left in it is replaced.
                objUser = new UserObject();
                objUser.UserName = lcLDUserName;
                objUser.Password = lcLDPassword;
                objUser.ConnectTo = lcLDDataString;
                oSCon = new ConnectDatabase(objUser);
                if (oSCon.ConnectToDatabase())
                {
                    string url = "";
                    string lcSmsPwd = "";
                    // The subquery finds the provider number set for the firm in
                    // tblsetupparameters; the firm number goes through EscapeSqlValue because it
                    // is concatenated into the SQL text.
                    ssql = "select * from tblsmsprovider where nsmsprovider in (select nsmsprovider from tblsetupparameters where cfirmnumber='" + EscapeSqlValue(lcFirmNumber) + "')";
                    try
                    {
                        oMailDataRsm = oSCon.GetDataReader(ssql);
                        // An empty result and, just below, a row with a blank link both end in the
                        // same "Provider Details not found" failure, logged and returned before
                        // any request is made.
                        if (!oMailDataRsm.HasRows)
                        {
                            oMailDataRsm.Close();
                            lcErrMsg = "01~SMS Provider Details not found, Sending SMS Failed...";
                            WriteMessageLog(lcErrMsg);
                            Kill(oConn);
                            return lcErrMsg;
                        }
                        else
                        {
                            // Only the first matching row is read; any further rows are ignored.
                            oMailDataRsm.Read();
                            if (oMailDataRsm["CSMSPROVIDERLINK"].ToString().Trim() == "" || string.IsNullOrEmpty(Convert.ToString(oMailDataRsm["CSMSPROVIDERLINK"]).Trim()))
                            {
                                oMailDataRsm.Close();
                                lcErrMsg = "01~SMS Provider Details not found, Sending SMS Failed...";
                                WriteMessageLog(lcErrMsg);
                                Kill(oConn);
                                return lcErrMsg;
                            }

                            // NSMSPROVIDER chooses the URL layout below; a non-numeric value makes
                            // Convert.ToInt16 throw, and the outer catch reports that as an error
                            // fetching provider details.
                            Int16 lnProvider = Convert.ToInt16(oMailDataRsm["NSMSPROVIDER"].ToString().Trim());
                            StringBuilder s = new StringBuilder();

                            //condition added for r-ekyc otp msg
                            if (lcMsgBody == "EkycOTP")
                            {
                                // %0A is a URL-encoded line break, so the text keeps its line
                                // layout once the gateway decodes the query; the company name from
                                // appSettings is joined into the format string before formatting.
                                s.AppendFormat("Dear Customer,%0A R-Ekyc OTP {0} for user id {1} %0ARegards,%0A" + ConfigurationManager.AppSettings["Company"], lcNewPassword, lcClientCode);
                            }
                            else 
                            {
                                if (!string.IsNullOrWhiteSpace(lcMsgBody))
                                    s.AppendFormat("Dear Customer,%0AYour Inperson Verification OTP {0} for user id {1} %0ARegards,%0A" + ConfigurationManager.AppSettings["Company"], lcNewPassword, lcClientCode);
                                else
                                    s.AppendFormat("Dear Customer,%0AYour password for LD Mobile Back office has been reset as {0} for user id {1} %0ARegards,%0A" + ConfigurationManager.AppSettings["Company"], lcNewPassword, lcClientCode);
                            }

                            try
                            {
                                // The raw SMS password is kept apart so the error log below can
                                // mask it, since every layout places it in the query string.
                                lcSmsPwd = Convert.ToString(oMailDataRsm["CSMSUSERPWD"]);
                                // Parameter names mostly come from the row's caption columns,
                                // while some names such as senderid, sender or from are fixed per
                                // provider. StringBuilder.Replace changes s in place, so the
                                // message is rewritten exactly once, in whichever branch runs.
                                if (lnProvider == 2)
                                {
                                    // Example for provider 2 with link L: L?feedid=<feed>&<user
                                    // caption>=<id>&<pwd caption>=<pwd>&<phone
                                    // caption>=<number>&senderid=<sender>&<text
                                    // caption>=<message>, with every space in the message turned
                                    // into %20.
                                    url = oMailDataRsm["CSMSPROVIDERLINK"].ToString() + "?feedid=" + oMailDataRsm["NFEEDID"] + "&" + oMailDataRsm["CSMSUSERIDCAPTION"]
                                            + "=" + oMailDataRsm["CSMSUSERID"].ToString().Trim() + "&" + oMailDataRsm["CSMSUSERPWDCAPTION"] + "=" + oMailDataRsm["CSMSUSERPWD"]
                                            + "&" + oMailDataRsm["CPHONENOCAPTION"].ToString().Trim() + "=" + lcMobileNo + "&senderid=" + oMailDataRsm["CMESSAGESENDER"] + "&"
                                            + oMailDataRsm["CTEXTCAPTION"] + "=" + s.Replace(" ", "%20");
                                }
                                else if (lnProvider == 5)
                                {
                                    url = oMailDataRsm["CSMSPROVIDERLINK"] + "?" + oMailDataRsm["CSMSUSERIDCAPTION"] + "=" + oMailDataRsm["CSMSUSERID"] + "&"
                                            + oMailDataRsm["CSMSUSERPWDCAPTION"] + "=" + oMailDataRsm["CSMSUSERPWD"] + "&" + oMailDataRsm["CPHONENOCAPTION"].ToString().Trim() + "=" + lcMobileNo + "&messagetype=BackOffice" + "&senderid="
                                            + oMailDataRsm["CMESSAGESENDER"] + "&" + oMailDataRsm["CTEXTCAPTION"] + "=" + s.Replace(" ", "%20");
                                }
                                else if ((lnProvider == 4) || (lnProvider == 6) || (lnProvider == 7))
                                {
                                    url = oMailDataRsm["CSMSPROVIDERLINK"] + "?" + oMailDataRsm["CSMSUSERIDCAPTION"] + "=" + oMailDataRsm["CSMSUSERID"] + "&"
                                            + oMailDataRsm["CSMSUSERPWDCAPTION"] + "=" + oMailDataRsm["CSMSUSERPWD"] + "&" + oMailDataRsm["CPHONENOCAPTION"].ToString().Trim() + "=" + lcMobileNo + "&sender="
                                            + oMailDataRsm["CMESSAGESENDER"] + "&" + oMailDataRsm["CTEXTCAPTION"] + "=" + s.Replace(" ", "%20");
                                }
                                else if (lnProvider == 8)
                                {
                                    // Provider 8 trims the phone number and sends a fixed
                                    // sendercdma value ahead of the sender.
                                    url = oMailDataRsm["CSMSPROVIDERLINK"] + "?" + oMailDataRsm["CSMSUSERIDCAPTION"] + "=" + oMailDataRsm["CSMSUSERID"] + "&"
                                        + oMailDataRsm["CSMSUSERPWDCAPTION"] + "=" + oMailDataRsm["CSMSUSERPWD"] + "&" + oMailDataRsm["CPHONENOCAPTION"] + "=" + lcMobileNo.Trim()
                                        + "&sendercdma=910000000000&sender=" + oMailDataRsm["CMESSAGESENDER"] + "&" + oMailDataRsm["CTEXTCAPTION"] + "=" + s.Replace(" ", "%20");
                                }
                                else if (lnProvider == 9)
                                {
                                    // Provider 9 puts the literal 91 before the trimmed number, so
                                    // "12345" is sent as "9112345"; here and for providers 10 and
                                    // 11, '&' in the message becomes %20 while spaces are left as
                                    // they are.
                                    url = oMailDataRsm["CSMSPROVIDERLINK"] + "?" + oMailDataRsm["CSMSUSERIDCAPTION"] + "=" + oMailDataRsm["CSMSUSERID"] + "&"
                                        + oMailDataRsm["CSMSUSERPWDCAPTION"] + "=" + oMailDataRsm["CSMSUSERPWD"] + "&" + oMailDataRsm["CPHONENOCAPTION"] + "=91" + lcMobileNo.Trim()
                                        + "&SenderID=" + oMailDataRsm["CMESSAGESENDER"] + "&" + oMailDataRsm["CTEXTCAPTION"] + "=" + s.Replace("&", "%20");
                                }
                                else if (lnProvider == 10)
                                {
                                    // No "?" is inserted after the stored link, so the first
                                    // parameter is appended directly to whatever the link ends
                                    // with.
                                    url = oMailDataRsm["CSMSPROVIDERLINK"] + oMailDataRsm["CSMSUSERIDCAPTION"].ToString()
                                       + "=" + oMailDataRsm["CSMSUSERID"] + "&" + oMailDataRsm["CSMSUSERPWDCAPTION"]
                                       + "=" + oMailDataRsm["CSMSUSERPWD"] + "&" + oMailDataRsm["CPHONENOCAPTION"] + "=" + lcMobileNo.Trim()
                                       + "&senderid=" + oMailDataRsm["CMESSAGESENDER"] + "&" + oMailDataRsm["CTEXTCAPTION"] + "=" + s.Replace("&", "%20");
                                }
                                else if (lnProvider == 11)
                                {
                                    // Provider 11 sends no sender parameter and adds the fixed
                                    // pair method=SendMessage before the text.
                                    url = oMailDataRsm["CSMSPROVIDERLINK"] + "?" + oMailDataRsm["CSMSUSERIDCAPTION"] + "=" + oMailDataRsm["CSMSUSERID"] + "&"
                                        + oMailDataRsm["CSMSUSERPWDCAPTION"] + "=" + oMailDataRsm["CSMSUSERPWD"] + "&" + oMailDataRsm["CPHONENOCAPTION"] + "=" + lcMobileNo.Trim()
                                       + "&method=SendMessage&" + oMailDataRsm["CTEXTCAPTION"] + "=" + s.Replace("&", "%20");
                                }
                                else if (lnProvider == 12)
                                {
                                    // Provider 12 places the text before the sender, which it
                                    // passes as sid, and adds the fixed pairs fl=0 and gwid=2.
                                    url = oMailDataRsm["CSMSPROVIDERLINK"] + "?" + oMailDataRsm["CSMSUSERIDCAPTION"] + "=" + oMailDataRsm["CSMSUSERID"] + "&"
                                       + oMailDataRsm["CSMSUSERPWDCAPTION"] + "=" + oMailDataRsm["CSMSUSERPWD"] + "&"
                                       + oMailDataRsm["CPHONENOCAPTION"] + "=" + lcMobileNo.Trim() + "&" + oMailDataRsm["CTEXTCAPTION"] + "=" + s.Replace(" ", "%20") + "&sid="
                                       + oMailDataRsm["CMESSAGESENDER"] + "&fl=0&gwid=2";
                                }
                                else
                                {
                                    // Any other provider number uses this layout, which carries no
                                    // phone-number parameter and passes the sender as from=.
                                    url = oMailDataRsm["CSMSPROVIDERLINK"] + "?" + oMailDataRsm["CSMSUSERIDCAPTION"] + "=" + oMailDataRsm["CSMSUSERID"] + "&"
                                           + oMailDataRsm["CSMSUSERPWDCAPTION"] + "=" + oMailDataRsm["CSMSUSERPWD"] + "&from=" + oMailDataRsm["CMESSAGESENDER"] + "&"
                                           + oMailDataRsm["CTEXTCAPTION"] + "=" + s.Replace(" ", "%20");
                                }
                                WebRequest wrGETURL;

                                // WebRequest.Create chooses the request class from the URL scheme;
                                // no method or body is set, so an HTTP URL is fetched with a plain
                                // GET.
                                wrGETURL = WebRequest.Create(url);

                                // A proxy is used only when lcProxyIP is non-empty. The same user
                                // and password are registered for both Basic and Digest, so either
                                // challenge can be answered. Local addresses bypass the proxy, and
                                // the credentials are also set on the request itself.
                                if (lcProxyIP != "")
                                {
                                    System.Net.NetworkCredential myProxyCredentials = new NetworkCredential(lcProxyUserName, lcProxyUserPassword);

                                    System.Net.CredentialCache credentialCache = new System.Net.CredentialCache();
                                    System.Net.WebProxy myProxy = new System.Net.WebProxy(lcProxyIP, lnProxyPort);
                                    credentialCache.Add(myProxy.Address, "Basic", myProxyCredentials);
                                    credentialCache.Add(myProxy.Address, "Digest", myProxyCredentials);
                                    myProxy.Credentials = credentialCache;
                                    myProxy.BypassProxyOnLocal = true;
                                    wrGETURL.Proxy = myProxy;
                                    wrGETURL.Credentials = myProxy.Credentials;
                                }

                                // For HTTP, an error status makes GetResponse throw a
                                // WebException, which the catch below turns into an "01~" reply.
                                WebResponse response = wrGETURL.GetResponse();

                                using (StreamReader objReader = new StreamReader(response.GetResponseStream()))
                                {
                                    lcResult = objReader.ReadToEnd();
                                }

                                oMailDataRsm.Close();
                            }
                            catch (System.Exception exp)
                            {
                                // Both the SMS password and the new password or OTP occur in the
                                // URL, so MaskSecret runs once for each before the URL is written
                                // to the log.
                                lcErrMsg = "01~" + exp.StackTrace.ToString().Trim() + exp.Message.ToString() + " SMS String : " + MaskSecret(MaskSecret(url, lcSmsPwd), lcNewPassword);
                                 WriteMessageLog(lcErrMsg);
                                Kill(oConn);
                                return lcErrMsg;
                            }
                        }
                    }
                    catch (System.Exception exp)
                    {
                        // Reached for failures before the inner try, such as the query, reading
                        // the row, Convert.ToInt16 or building the message; the reader is closed
                        // only if the query returned one.
                        if (oMailDataRsm != null)
                            oMailDataRsm.Close();
                       lcErrMsg = "01~Error in fetching SMS Provider Details~" + exp.Message.ToString() + "~" + exp.StackTrace.ToString() + " SMS String : " + url;
                         WriteMessageLog(lcErrMsg);
                        Kill(oConn);
                        return lcErrMsg;
                    }
                }
                else
                {
                    // A failed connection is logged and returned before any provider data is read.
                    lcErrMsg = "01~Could not Connect to Database, Sending SMS Failed...";
                    WriteMessageLog(lcErrMsg);
                    Kill(oConn);
                    return lcErrMsg;
                }
                // Reached only when the inner try completed.
                Kill(oConn);
                return lcErrMsg = "99~Password Sent Successfully... ";
            }
            else if (lcSendPwdVia == "EMAIL")
            {
                // Email path: takes the SMTP host, port, SSL and credentials from configuration
                // and the sender address from appSettings, then sends one plain-text message.
                MailMessage oMailMsg = new MailMessage();
                SmtpSection smtpSection = null;

                try
                {
                    Configuration config = null;
                    // the application root's config: "~/web.config" needs a current HttpContext, which a WCF call lacks on Mono
                    config = WebConfigurationManager.OpenWebConfiguration(HttpRuntime.AppDomainAppVirtualPath);

                    // The cast assumes that the first group under system.net is the mail settings
                    // group and that its first section is smtp; any other order makes the cast
                    // throw, which the last catch handles.
                    smtpSection = (SmtpSection)config.GetSectionGroup("system.net").SectionGroups[0].Sections[0];

                    // The sender from appSettings replaces the From of the loaded smtp section,
                    // but only in this in-memory copy; an empty value returns an error without a
                    // log entry.
                    smtpSection.From = ConfigurationManager.AppSettings["From"];

                    if (smtpSection.From == "")
                    {
                        lcErrMsg = "01~Email Provider Details not found, Sending Email Failed...";
                        Kill(oConn);
                        return lcErrMsg;
                    }
                    oMailMsg.From = new MailAddress(smtpSection.From);

                    // A recipient is added only when lcEmailId is non-empty.
                    if (!string.IsNullOrEmpty(lcEmailId))
                    {
                        oMailMsg.To.Add(new MailAddress(lcEmailId));
                    }

                    // Missing appSettings keys concatenate as empty text, so the footer still
                    // builds without them.
                    string skiptext = "This is a system generated email and please do not reply to this mail. Add " + ConfigurationManager.AppSettings["SupportEmail"] +
                        " to your wish list / safe sender list. Else, your mailbox filter or ISP (Internet Service Provider) may stop you from receiving E-mails.";
                    string skiptext1 = "For any query, please contact " + ConfigurationManager.AppSettings["Contact"] + " or write us a mail at " + ConfigurationManager.AppSettings["FeedBackEmail"];

                    StringBuilder s = new StringBuilder();
                    s.AppendLine("Dear Customer,");
                    s.AppendLine();
                    s.AppendLine("Greetings of the day !!");
                    s.AppendLine();

                    //condition added for r-ekyc otp msg
                    if (lcMsgBody == "EkycOTP")
                    {
                        s.AppendFormat("Your R-Ekyc OTP is {0} for user id  {1}", lcNewPassword, lcClientCode);
                    }
                    else 
                    {
                        // The variant line is written with AppendFormat, which adds no line break,
                        // so the AppendLine below ends it before the footer starts.
                        if (!string.IsNullOrWhiteSpace(lcMsgBody))
                            s.AppendFormat("Inperson Verification OTP {0} for user id  {1}", lcNewPassword, lcClientCode);
                        else
                            s.AppendFormat("Your password for LD Mobile Back office has been reset as  {0}  for user id  {1}", lcNewPassword, lcClientCode);
                    }
                    s.AppendLine();
                    s.AppendLine(skiptext);
                    s.AppendLine();
                    s.AppendLine(skiptext1);
                    s.AppendLine();
                    s.AppendLine();
                    s.AppendLine("Regards,");
                    s.AppendLine();
                    s.AppendLine(ConfigurationManager.AppSettings["Company"]);

                    // Only "EkycOTP" gets the R-Ekyc subject; the in-person OTP and the password
                    // reset both use "New Password".
                    if (lcMsgBody == "EkycOTP")
                    {
                        oMailMsg.Subject = "R-Ekyc OTP";
                    }
                    else 
                    {
                        oMailMsg.Subject = "New Password";
                    }
                    oMailMsg.Body = s.ToString();
                    oMailMsg.IsBodyHtml = false;

                    bool enableSsl = false;
                    if (ConfigurationManager.AppSettings["EnableSsl"] != null)
                    {
                        enableSsl = ConfigurationManager.AppSettings["EnableSsl"].ToLower() == "true";
                    }
                    // Smtp client
                    SmtpClient oClient = new SmtpClient
                    {
                        Host = smtpSection.Network.Host,
                        Port = smtpSection.Network.Port,
                        EnableSsl = smtpSection.Network.EnableSsl,
                        UseDefaultCredentials = false,
                        Credentials = new NetworkCredential(smtpSection.Network.UserName, smtpSection.Network.Password)
                    };

                    // OnFailure asks the server for a delivery status notice only when delivery
                    // fails.
                    oMailMsg.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                    // Attempt to send the email
                    oClient.Send(oMailMsg);
                    // The shared oConn is released on the success path as well as on every failure
                    // path.
                    Kill(oConn);
                    return lcErrMsg = "99~Email Sent Successfully... ";

                }
                catch (SmtpFailedRecipientsException ex)
                {
                    // SmtpFailedRecipientsException derives from SmtpFailedRecipientException,
                    // which derives from SmtpException, so the most specific catch must come first
                    // or the compiler rejects the later ones. Send is the only call here that
                    // raises these, after smtpSection is set, so they read its Network directly.
                    lcErrMsg = "01 - SmtpFailedRecipientsException~" + ex.StackTrace.ToString().Trim() + " " + ex.Message.ToString() + " " + smtpSection.Network.UserName;
                    WriteMessageLog(lcErrMsg);
                    Kill(oConn);
                    return lcErrMsg;
                }
                catch (SmtpFailedRecipientException ex)
                {
                    lcErrMsg = "01 - SmtpFailedRecipientException~" + ex.StackTrace.ToString().Trim() + " " + ex.Message.ToString() + " " + smtpSection.Network.UserName;
                     WriteMessageLog(lcErrMsg);
                    Kill(oConn);
                    return lcErrMsg;
                }
                catch (SmtpException ex)
                {
                    lcErrMsg = "01 - SmtpException~" + ex.StackTrace.ToString().Trim() + " " + ex.Message.ToString() + " " + smtpSection.Network.UserName;
                     WriteMessageLog(lcErrMsg);
                    Kill(oConn);
                    return lcErrMsg;
                }
                catch (Exception exp)
                {
                    // The null check is needed because this catch can fire before smtpSection is
                    // assigned, for example when opening the configuration fails.
                    lcErrMsg = "01 - Exception~" + exp.StackTrace.ToString().Trim() + " " + exp.Message.ToString() + " " + (smtpSection != null ? smtpSection.Network.UserName : "");
                   WriteMessageLog(lcErrMsg);
                    Kill(oConn);
                    return lcErrMsg;
                }
            }
            // Reached only for an unrecognised lcSendPwdVia, so the log records the option and the
            // empty lcErrMsg is returned.
            WriteMessageLog("Message Send Option : " + lcSendPwdVia);
            Kill(oConn);
            return lcErrMsg;
        }


        /// <summary>
        /// Returns "99" when the login record is usable, "01~..." with a reason, "98~..." for a
        /// wrong password, or the reply of chkBlankNullPassword when the client has no login row.
        /// With lbCheckPassGenStatus false, the password match and the freshly-generated check are
        /// skipped.
        /// </summary>
        private string CheckAccountStatus(string lcClientCode, string lcPassword = "", bool lbCheckPassGenStatus = true, string lcFirmNumber="")
        {
            System.Reflection.MethodBase method = System.Reflection.MethodInfo.GetCurrentMethod();
            // Log text for the parameters, with any given password shown as "****"; firm "F1",
            // client "C1", password "x" and true give "F1,C1,****,True".
            string myParam = (lcFirmNumber +","+ lcClientCode + "," + (string.IsNullOrEmpty(lcPassword) ? "" : "****") +","+ lbCheckPassGenStatus);
            string ssql = "";
            string lcErrMsg = "";

            try
            {
                DbDataReader oAcDataRs = null;
                ConnectDatabase oSCon;
                objUser = new UserObject();
                objUser.UserName = lcLDUserName;
                objUser.Password = lcLDPassword;
                objUser.ConnectTo = lcLDDataString;
                oSCon = new ConnectDatabase(objUser);

                if (oSCon.ConnectToDatabase())
                {
                    //query to check the Password Attempts
                    ssql = "select tblmobilelogin.NPASSWORDATTEMPT, tblmobilelogin.CMOBILEPASSWORD ";
                    ssql += "  from tblmobilelogin ";
                    // rpad pads the code with spaces to 10 characters, so "AB12" is compared as
                    // "AB12" followed by six spaces, matching values stored space-padded to that
                    // width.
                    ssql = ssql + "  where tblmobilelogin.CCLIENTCODE = rpad('" + EscapeSqlValue(lcClientCode) + "',10,' ') ";
                    oAcDataRs = oSCon.GetDataReader(ssql);
                    if (oAcDataRs.HasRows)
                    {
                        oAcDataRs.Read();
                        // An NPASSWORDATTEMPT of -1 marks a locked account and is checked first; a
                        // NULL reads as "", which Convert.ToInt16 rejects by throwing into the
                        // catch below.
                        if (System.Convert.ToInt16(oAcDataRs[0].ToString()) == -1)
                        {
                            lcErrMsg = "01~Message : Your Account is Locked, Unlock Your Account";
                            oAcDataRs.Dispose();
                            Kill(oConn);
                            return lcErrMsg;
                        }
                        else
                        {
                            // A blank stored password stops the check here, before any password
                            // comparison.
                            if (string.IsNullOrWhiteSpace(oAcDataRs[1].ToString()))
                            {
                                lcErrMsg = "01~Message : Password Not Set, Set Your Password using Change Password Option";
                                oAcDataRs.Dispose();
                                Kill(oConn);
                                return lcErrMsg;
                            }

                            //Create the condition if it is login event raised then only check else for other events it should be ignored.
                            if (lbCheckPassGenStatus)
                            {
                                // The second query matches the padded client code and the padded
                                // password together, so an empty result means the entered password
                                // is wrong.
                                ssql = "select tblmobilelogin.NPASSWORDATTEMPT, tblmobilelogin.nattemptsleft from tblmobilelogin ";
                                ssql = ssql + " where tblmobilelogin.cclientcode= rpad('" + EscapeSqlValue(lcClientCode) + "',10,' ') ";
                                ssql = ssql + "   and tblmobilelogin.cmobilepassword= rpad('" + EscapeSqlValue(lcPassword) + "',10,' ') ";
                                // The first reader is closed before the second query replaces it
                                // in the same variable.
                                oAcDataRs.Close();
                                oAcDataRs = oSCon.GetDataReader(ssql);

                                if (oAcDataRs.HasRows)
                                {
                                    oAcDataRs.Read();
                                    // An NPASSWORDATTEMPT of 1 marks a freshly generated password
                                    // that must be changed before login continues.
                                    if (System.Convert.ToInt16(oAcDataRs[0].ToString()) == 1)
                                    {
                                        lcErrMsg = "01~Message : You have recently generated a new Password, Please change the Password using Change Password Option and Continue to Login";
                                        oAcDataRs.Dispose();
                                        Kill(oConn);
                                        return lcErrMsg;
                                    }
                                }
                                else
                                {
                                    lcErrMsg = "98~Entered Password is incorrect";
                                    oAcDataRs.Close();
                                    Kill(oConn);
                                    return lcErrMsg;
                                }
                            }

                            // Column 1 depends on the branch above: after the password query it is
                            // nattemptsleft, otherwise it is the CMOBILEPASSWORD already checked.
                            if (string.IsNullOrWhiteSpace(oAcDataRs[1].ToString()))
                            {
                                lcErrMsg = "01~Message : Password Not Set, Set Your Password using Change Password Option";
                                oAcDataRs.Dispose();
                                Kill(oConn);
                                return lcErrMsg;
                            }
                            // After this close, control falls through to the final "99".
                            oAcDataRs.Close();
                        }
                    }
                    else
                    {
                        // The connection is released before the hand-off, because
                        // chkBlankNullPassword opens its own.
                        Kill(oConn);
                        return chkBlankNullPassword(lcClientCode, lcPassword, lbCheckPassGenStatus, lcFirmNumber);
                    }
                }
                else
                {
                    // lcErrMsg is still empty here, so the logged line ends with "Error : "
                    // followed by nothing.
                    myParam += System.Environment.NewLine;
                    myParam += System.Environment.NewLine;
                    myParam += "Error : " + lcErrMsg;
                    WriteMessageLog("Method : " + method.Name + System.Environment.NewLine + "Parameters : " + myParam);
                    Kill(oConn);
                    return "01~Could not Connect to Database";
                }
            }
            catch (System.Exception ex)
            {
                // The reply gives the method name and the masked parameters, not the exception
                // text, and this path makes no Kill call.
                myParam += System.Environment.NewLine;
                myParam += System.Environment.NewLine;
                myParam += "Error : " + lcErrMsg;
                WriteMessageLog("Method : " + method.Name + System.Environment.NewLine + "Parameters : " + myParam);
                return "01~ExceptionMethod : " + method.Name + System.Environment.NewLine + "Parameters : " + myParam;
            }
            Kill(oConn);
            // Success is the bare code "99" with no message part.
            return "99";
        }




        //This method checks the default password and creates the mobile login record if it is missing
        private string chkBlankNullPassword(string lcClientCode, string lcPassword = "", bool lbCheckPassGenStatus = true, string lcFirmNumber = "")
        {
            // Returns "01~Invalid Password" for a wrong default password at login, "02" when the
            // client already has a login row, has just been given one, or has a non-blank CCMM
            // password, "01..." on failures, and an empty string when there is no clemaildetail
            // row or the database connection fails.
            System.Reflection.MethodBase method = System.Reflection.MethodInfo.GetCurrentMethod();
            string myParam = (lcFirmNumber + "," + lcClientCode + "," + (string.IsNullOrEmpty(lcPassword) ? "" : "****") + "," + lbCheckPassGenStatus);

            DbDataReader oAcDataRs = null;
            string ssql = "";
            string lcErrMsg = "";

            try
            {
                ConnectDatabase oSCon;
                objUser = new UserObject();
                objUser.UserName = lcLDUserName;
                objUser.Password = lcLDPassword;
                objUser.ConnectTo = lcLDDataString;
                oSCon = new ConnectDatabase(objUser);

                if (oSCon.ConnectToDatabase())
                {
                    DataTable dtAcDataRs1 = new DataTable();
                    //Set the Default password as blank if some one does not changed it on the CCMM
                    string lcMyDefPassword = "";

                    oAcDataRs = null;
                    // trim() runs in SQL, so a stored password made only of spaces reads back as
                    // an empty string.
                    ssql = "select trim(clemaildetail.cclientlevelpassword) from clemaildetail ";
                    ssql = ssql + "where clemaildetail.oowncode='" + EscapeSqlValue(lcClientCode) + "' ";
                    ssql = ssql + "and FIRMNUMBER = '" + EscapeSqlValue(lcFirmNumber) + "'";

                    oAcDataRs = oSCon.GetDataReader(ssql);
                    if (oAcDataRs.HasRows)
                    {
                        oAcDataRs.Read();
                        // Example: for client "C001", a blank CCMM password means the login must
                        // use "C001", while a CCMM password "P9" means it must use "P9".
                        lcMyDefPassword = oAcDataRs[0].ToString();
                        //At login, the first password is the default one: the CCMM password, else the client code that the new record gets
                        if (lbCheckPassGenStatus && lcPassword != (lcMyDefPassword == "" ? lcClientCode : lcMyDefPassword))
                        {
                            Kill(oConn);
                            return "01~Invalid Password";
                        }
                        //Check if client previously logged in the ccmm, it means they have not cleared out their API password as it was
                        //Default blank password with the client, In that sitituation, fetch their previously saved password
                        if (lcMyDefPassword == "")
                        {
                            try
                            {
                                // The first reader is closed before the count query reuses the
                                // variable.
                                oAcDataRs.Close();
                                oAcDataRs = null;
                                // This count compares the client code without padding; any count
                                // other than "0" returns "02" without inserting.
                                ssql = "select count(*) from tblmobilelogin ";
                                ssql = ssql + "where tblmobilelogin.cclientcode='" + EscapeSqlValue(lcClientCode) + "' ";
                                oAcDataRs = oSCon.GetDataReader(ssql);
                                if (oAcDataRs.HasRows)
                                {
                                    oAcDataRs.Read();
                                    if (oAcDataRs[0].ToString() != "0")
                                    {
                                        lcErrMsg = "02";
                                        Kill(oConn);
                                        return lcErrMsg;
                                    }
                                }
                                // The insert goes through oConn, not oSCon, and runs only when the
                                // reply of Initconnection starts with "99"; a reply shorter than
                                // two characters makes Substring throw, and the inner catch turns
                                // that into an "01" reply.
                                lcErrMsg = Initconnection(lcFirmNumber, "", "", lcLDDataString);
                                //If client not logged in previously
                                if (lcErrMsg.Substring(0, 2) == "99")
                                {
                                    //Fill default value with the password
                                    string lcInsertQuery = "Insert into tblmobilelogin (cclientcode,dLogindate,cLastlogin,nattemptsleft,npasswordattempt,CMOBILEPASSWORD) values";
                                    // The new row stores the client code as the password, with 5
                                    // attempts left, attempt flag 0 and 'Y' as last login, so the
                                    // client code works as the login password until it is changed.
                                    lcInsertQuery = lcInsertQuery + "('" + EscapeSqlValue(lcClientCode) + "',sysdate,'Y',5,0,'" + EscapeSqlValue(lcClientCode) + "')";
                                    dtAcDataRs1 = oConn.Ld_Datatable(lcInsertQuery);
                                    lcErrMsg = "02";
                                }
                                else
                                {
                                    lcErrMsg = "01~Could not connect to database";
                                }
                                Kill(oConn);
                                return lcErrMsg;
                            }
                            catch (System.Exception exp)
                            {
                                // The exception message follows "01" directly, with no "~"
                                // separator.
                                lcErrMsg = "01" + exp.Message.ToString();
                                Kill(oConn);
                                return lcErrMsg;
                            }
                        }
                        // A non-blank CCMM password ends here with "02", and no login row is
                        // created.
                        lcErrMsg = "02";
                    }
                }
            }
            catch (System.Exception)
            {
                // The reply and the log entry give the method name and the masked parameters, not
                // the exception text; this path makes no Kill call.
                lcErrMsg = "01~Exception : Method : " + method.Name + System.Environment.NewLine + "Parameters : " + myParam;
                WriteMessageLog("Error : " + lcErrMsg);
                return lcErrMsg;
            }
            finally
            {
                // The finally block closes whichever reader is current on every exit, early
                // returns included.
                if (oAcDataRs != null)
                    oAcDataRs.Close();
            }
            // Reached with "02" after the non-blank default case, or with an empty string when no
            // row was found or the connection failed.
            Kill(oConn);
            return lcErrMsg;
        }

        /// <summary>
        /// Replaces every occurrence of lcSecret with "****", so ("u=a&amp;p=xy", "xy") gives
        /// "u=a&amp;p=****". An empty or null text or secret returns the text unchanged, which also
        /// keeps string.Replace from throwing on an empty search value.
        /// </summary>
        private static string MaskSecret(string lcText, string lcSecret)
        {
            if (string.IsNullOrEmpty(lcText) || string.IsNullOrEmpty(lcSecret))
                return lcText;
            return lcText.Replace(lcSecret, "****");
        }

        #endregion
    }
}
