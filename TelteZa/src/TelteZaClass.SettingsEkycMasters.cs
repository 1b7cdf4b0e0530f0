/*
 * Exposes eKYC form operations and master-list lookups as string-returning calls, each converting
 * a data-layer result into a status-prefixed string. Every method first gets a status:
 * OptionHistory on the shared oConn when tnAngleselection is 1, or a fresh CCM connection when it
 * is 2 (the master lookups always use CCM). Only a status whose first two characters are "99" lets
 * the matching NewEkyc.EkycData method run. A null result becomes the connection's gcErrormessage,
 * and tables become JSON through DataTableToJSONWithJSONNet. Exceptions become "01~" plus the
 * message and are logged, and each method ends by passing both connections to Kill.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Web;
using System.Configuration;
using System.Data.Common;
using Ionic.Zip;
using System.IO.Compression;
using System.Data.OleDb;
using System.Net.Mail;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.CompilerServices;
using Oracle.ManagedDataAccess.Client;
using System.Dynamic;
using Razorpay.Api;
using clientlevel;


namespace TelteZa
{
    public partial class TelteZaClass
    {
        /// <summary>
        /// The settings fields below are read from AppSettings each time an instance is
        /// constructed; a key that is absent leaves its string field null.
        /// </summary>
        readonly string lcURL = ConfigurationManager.AppSettings["URL"];
        string lcDate = string.Empty;
        /// <summary>
        /// Shared connection for the angle-1 path: after OptionHistory returns a "99" status, that
        /// path hands it to the data layer and reads its gcErrormessage. Every method in this file
        /// passes it to Kill at the end, so it is not kept open between calls.
        /// </summary>
        public Cliole oConn = new Cliole();
        public string gcMultipleDP = "N";
        public string lcLDDataString = ConfigurationManager.AppSettings["LdDataString"];
        public string lcLDUserName = ConfigurationManager.AppSettings["LdUserName"];
        public string lcLDPassword = ConfigurationManager.AppSettings["LdPassword"];
        public string lcBELMERADataString = ConfigurationManager.AppSettings["BelmeRaDataString"];
        public string lcBelmeRaUserName = ConfigurationManager.AppSettings["BelmeRaUserName"];
        public string lcBelmeRaPassword = ConfigurationManager.AppSettings["BelmeRaPassword"];
        public string lcLDNSDLDataString = ConfigurationManager.AppSettings["LdNSDLDataString"];
        public string lcLdNSDLUserName = ConfigurationManager.AppSettings["LdNSDLUserName"];
        public string lcLdNSDLPassword = ConfigurationManager.AppSettings["LdNSDLPassword"];
        public string lcFirstTimeLoginPrompt = ConfigurationManager.AppSettings["FirstTimeLoginPrompt"];
        public string lcRakshakString = ConfigurationManager.AppSettings["LDRakshakDataString"];
        public string lcLdMobileVersion = ConfigurationManager.AppSettings["LdMobileVersion"];
        public string lcLDContact = ConfigurationManager.AppSettings["LDContact"];
        public string lcLDEmail = ConfigurationManager.AppSettings["LDEmail"];
        public string lcProxyIP = ConfigurationManager.AppSettings["ProxyIP"];
        /// <summary>
        /// An empty ProxyPort setting gives 0; otherwise the text is parsed as a whole number, so
        /// "8080" becomes 8080.
        /// </summary>
        public int lnProxyPort = ConfigurationManager.AppSettings["ProxyPort"].ToString() == "" ? 0 : Convert.ToInt32(ConfigurationManager.AppSettings["ProxyPort"]);
        public string lcProxyUserName = ConfigurationManager.AppSettings["ProxyUserName"];
        public string lcProxyUserPassword = ConfigurationManager.AppSettings["ProxyUserPassword"];
        public string lcPaymentRequest = ConfigurationManager.AppSettings["PaymentRequest"];
        public string lcUseUnlockAccount = ConfigurationManager.AppSettings["UseUnlockAccount"];
        public string lcUseSingleLogin = ConfigurationManager.AppSettings["UseSingleLogin"];
        public string lcImageFile = ConfigurationManager.AppSettings["ImageFile"];
        public string lcMenuNames = ConfigurationManager.AppSettings["MenuNames"];
        public string lcCCMDataString = ConfigurationManager.AppSettings["LdCCMDataString"];
        public string lcShowCDSLSingleLogin = ConfigurationManager.AppSettings["ShowCDSLSingleLogin"];
        public string lcRKyc = ConfigurationManager.AppSettings["R-KYC"];
        public string lcCCMUserName = ConfigurationManager.AppSettings["LdCCMUserName"];
        public string lcCCMPassword = ConfigurationManager.AppSettings["LdCCMPassword"];
        public string lcLdReportsUrl = ConfigurationManager.AppSettings["LDReportsUrl"];
        public string lcCheckermakerEmail = ConfigurationManager.AppSettings["CheckermakerEmail"];
        public string lcCheckermakerMobile = ConfigurationManager.AppSettings["CheckermakerMobile"];
        public string lcRKYCKraRequired = ConfigurationManager.AppSettings["RKYCKraRequired"];
        public string lcEsignmethod = ConfigurationManager.AppSettings["Esignmethod"];
        public string lcEsignURL = ConfigurationManager.AppSettings["EsignURL"];
        double[] lnBalAmount = new double[3];
        Random RandomNumber = new Random();

        /// <summary>
        /// Sends the OTP request for form tcFormcode and reports only the outcome. It returns
        /// "99~Success" when the data layer gives back any non-null string, the connection's
        /// gcErrormessage on null, "01~" plus the exception text on a throw, or the status from the
        /// connection step when that step did not start with "99".
        /// </summary>
        public string Updateotp(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, string tcFormcode, int tcSendotp)
        {

            string lcResult = "";
            string lcOutputString = "";
            NewEkyc.EkycData oNewekyc = new NewEkyc.EkycData();
            Cliole oConnCCM = new Cliole();

            // On the angle-1 path, the string returned by OptionHistory, called with the fixed
            // module label and the action name, becomes the gate status tested below.
            if (tnAngleselection == 1)
            {
                lcResult = OptionHistory(lcFirmNumber, "", "Ekyc    ", "Update OTP", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            }
            else if (tnAngleselection == 2)
            {
                // The angle-2 path opens its own connection from the three CCM settings, so it
                // never touches oConn.
                lcResult = oConnCCM.CCMInitconnection(lcCCMDataString, lcCCMUserName, lcCCMPassword);

                // A failed CCM login replaces the status with a readable "01~" diagnostic carrying
                // gcErrormessage and the current time, and logs it. For example, a status of
                // "00..." turns into "01~Error in Method : Initconnection ..." and is returned
                // unchanged at the else branch.
                if (lcResult.Substring(0, 2) != "99")
                {
                    lcResult = "01~Error in Method : Initconnection " + Environment.NewLine + "Error Message : " + oConnCCM.gcErrormessage + " Login Date : " + DateTime.Now.ToString();
                    WriteMessageLog(lcResult);
                }
            }

            // Both paths meet here; only a two-character "99" prefix reaches the data layer, so
            // "99~ok" proceeds while "01~Error..." skips straight to the else branch.
            if (lcResult.Substring(0, 2) == "99")
            {
                try
                {
                    // The ternary picks the same connection whose status passed the gate, so angle
                    // 1 uses oConn and angle 2 uses the CCM connection opened above.
                    lcOutputString = oNewekyc.Updateotp(tnAngleselection == 1 ? oConn : oConnCCM, tnAngleselection, tcFormcode, tcSendotp, tcSendotp, false);

                    // Null is the data layer's failure signal; the explanation is then read from
                    // the same connection the call used.
                    if (lcOutputString == null)
                    {
                        lcOutputString = (tnAngleselection == 1 ? oConn : oConnCCM).gcErrormessage;
                    }
                    else
                    {
                        // Any non-null result from the data layer is reduced to a plain success
                        // marker, and its content is not returned.
                        lcOutputString = "99~" + "Success";
                    }
                }
                catch (Exception ex)
                {
                    // The caller gets the message with the "01~" prefix, while the log receives
                    // the bare message.
                    lcOutputString = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            else
            {
                lcOutputString = lcResult;
            }

            // Both connections are handed to Kill whichever path ran, once the output string has
            // been built.
            Kill(oConn);
            Kill(oConnCCM);

            oNewekyc = null;

            return lcOutputString;
        }

        /// <summary>
        /// Confirms the OTP for form tcFormcode, using the same two-path connection choice and the
        /// same return shapes as Updateotp: "99~Success", the connection's error text, "01~" plus
        /// an exception message, or the failed connection status.
        /// </summary>
        public string Confirmotp(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, string tcFormcode, int tcConfirmotp)
        {

            string lcResult = "";
            string lcOutputString = "";
            NewEkyc.EkycData oNewekyc = new NewEkyc.EkycData();
            Cliole oConnCCM = new Cliole();

            if (tnAngleselection == 1)
            {
                // The action name differs from Updateotp only so this call's OptionHistory entry
                // can be told apart; its return still serves as the gate status.
                lcResult = OptionHistory(lcFirmNumber, "", "Ekyc    ", "Confirm OTP", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            }
            else if (tnAngleselection == 2)
            {
                lcResult = oConnCCM.CCMInitconnection(lcCCMDataString, lcCCMUserName, lcCCMPassword);

                if (lcResult.Substring(0, 2) != "99")
                {
                    // As in Updateotp, a non-"99" CCM login becomes an "01~" diagnostic with the
                    // time, is logged, and is returned as is.
                    lcResult = "01~Error in Method : Initconnection " + Environment.NewLine + "Error Message : " + oConnCCM.gcErrormessage + " Login Date : " + DateTime.Now.ToString();
                    WriteMessageLog(lcResult);
                }
            }

            if (lcResult.Substring(0, 2) == "99")
            {
                try
                {
                    // The value from the data layer is discarded on success. Only whether it is
                    // null decides the outcome.
                    lcOutputString = oNewekyc.Confirmotp(tnAngleselection == 1 ? oConn : oConnCCM, tnAngleselection, tcFormcode, tcConfirmotp, tcConfirmotp);

                    if (lcOutputString == null)
                    {
                        // The message comes from whichever connection was passed to Confirmotp,
                        // chosen by the same angle test.
                        lcOutputString = (tnAngleselection == 1 ? oConn : oConnCCM).gcErrormessage;
                    }
                    else
                    {
                        lcOutputString = "99~" + "Success";
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the data layer are caught here, so callers always receive a
                    // string rather than an exception from this step.
                    lcOutputString = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            else
            {
                lcOutputString = lcResult;
            }

            // Both connections are released at the end on every path that reaches this point.
            Kill(oConn);
            Kill(oConnCCM);

            oNewekyc = null;

            return lcOutputString;
        }


        /// <summary>
        /// Lists eKYC login records filtered by option, user, client status, form code, a start/end
        /// request date pair, a pending-to-account-open flag and the current stage. All filters
        /// pass through unchanged as strings. Success returns "99~" followed by the table as JSON.
        /// </summary>
        public string getEkycloginDetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, int tnoption, string tcUserid, string tcClientstatus, string tcFormcode, string tdStartequestdate, string tdEndrequestdate, string tcpendingtoacopen, string tcCurrentstage)
        {

            string lcResult = "";
            string lcOutputString = "";
            DataTable lcResult1 = new DataTable();
            NewEkyc.EkycData oNewekyc = new NewEkyc.EkycData();
            Cliole oConnCCM = new Cliole();

            if (tnAngleselection == 1)
            {
                // The angle-1 status comes from OptionHistory with this method's own action name.
                lcResult = OptionHistory(lcFirmNumber, "", "Ekyc    ", "Get Ekyc Login Details", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            }
            else if (tnAngleselection == 2)
            {
                lcResult = oConnCCM.CCMInitconnection(lcCCMDataString, lcCCMUserName, lcCCMPassword);

                if (lcResult.Substring(0, 2) != "99")
                {
                    // A failed CCM login is turned into an "01~" diagnostic and logged before the
                    // gate test.
                    lcResult = "01~Error in Method : Initconnection " + Environment.NewLine + "Error Message : " + oConnCCM.gcErrormessage + " Login Date : " + DateTime.Now.ToString();
                    WriteMessageLog(lcResult);
                }
            }

            if (lcResult.Substring(0, 2) == "99")
            {
                try
                {
                    // The date strings are forwarded as received; no parsing or range check
                    // happens in this method.
                    lcResult1 = oNewekyc.getEkycloginDetails(tnAngleselection == 1 ? oConn : oConnCCM, tnAngleselection, tnoption, tcUserid, tcClientstatus, tcFormcode, tdStartequestdate, tdEndrequestdate, tcpendingtoacopen, tcCurrentstage);

                    // A null table means the data layer failed; its reason is on the connection
                    // the query ran on.
                    if (lcResult1 == null)
                    {
                        lcOutputString = (tnAngleselection == 1 ? oConn : oConnCCM).gcErrormessage;
                    }
                    else
                    {
                        // The single table is serialised whole after the "99~" marker, so an empty
                        // table still yields "99~" followed by its JSON form.
                        lcOutputString = "99~" + DataTableToJSONWithJSONNet(lcResult1, null);
                    }
                }
                catch (Exception ex)
                {
                    lcOutputString = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            else
            {
                // When the gate fails, the caller receives the connection status built above.
                lcOutputString = lcResult;
            }

            Kill(oConn);
            Kill(oConnCCM);

            oNewekyc = null;

            return lcOutputString;
        }


        /// <summary>
        /// Fetches eKYC data for a form as a DataSet that may hold several tables. Each table is
        /// serialised separately and joined with "~" after a leading "99".
        /// </summary>
        public string getEkycData(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, int tnoption, string tcUserid, string tcClientstatus, string tcFormcode)
        {

            string lcResult = "";
            string lcOutputString = "";
            DataSet lcResult1 = new DataSet();
            NewEkyc.EkycData oNewekyc = new NewEkyc.EkycData();
            Cliole oConnCCM = new Cliole();

            if (tnAngleselection == 1)
            {
                // OptionHistory's return is the angle-1 gate status.
                lcResult = OptionHistory(lcFirmNumber, "", "Ekyc    ", "Get Ekyc Data", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            }
            else if (tnAngleselection == 2)
            {
                lcResult = oConnCCM.CCMInitconnection(lcCCMDataString, lcCCMUserName, lcCCMPassword);

                if (lcResult.Substring(0, 2) != "99")
                {
                    // A failed CCM login becomes an "01~" diagnostic and is logged.
                    lcResult = "01~Error in Method : Initconnection " + Environment.NewLine + "Error Message : " + oConnCCM.gcErrormessage + " Login Date : " + DateTime.Now.ToString();
                    WriteMessageLog(lcResult);
                }
            }

            if (lcResult.Substring(0, 2) == "99")
            {
                try
                {
                    // The data layer returns a DataSet rather than a single table, which is why
                    // the output below is built table by table.
                    lcResult1 = oNewekyc.getEkycData(tnAngleselection == 1 ? oConn : oConnCCM, tnAngleselection, tnoption, tcUserid, tcClientstatus, tcFormcode);

                    if (lcResult1 == null)
                    {
                        lcOutputString = (tnAngleselection == 1 ? oConn : oConnCCM).gcErrormessage;
                    }
                    else
                    {
                        // Output starts as a bare "99"; each table then appends "~" and its JSON.
                        // A set with two tables gives "99~[...]~[...]", and a set with zero tables
                        // gives just "99".
                        lcOutputString = "99";
                        // Tables are joined in index order, so callers splitting on "~" can rely
                        // on position to know which table is which, as long as no JSON text itself
                        // contains "~".
                        for (int i = 0; i <= lcResult1.Tables.Count - 1; i++)
                        {
                            lcOutputString += "~" + DataTableToJSONWithJSONNet(lcResult1.Tables[i], null);
                        }                        
                    }
                }
                catch (Exception ex)
                {
                    // Any throw, including one during serialisation partway through the loop,
                    // replaces the partial output with "01~" plus the message.
                    lcOutputString = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            else
            {
                lcOutputString = lcResult;
            }

            Kill(oConn);
            Kill(oConnCCM);

            oNewekyc = null;

            return lcOutputString;
        }

        /// <summary>
        /// Sets the status of form tcFormcode to tcStatus through the data layer. Like Updateotp,
        /// it reports only "99~Success" or an error string, never the data layer's own text.
        /// </summary>
        public string Updateformstatus(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, int tnAngleselection, string tcFormcode, string tcStatus)
        {

            string lcResult = "";
            string lcOutputString = "";
            NewEkyc.EkycData oNewekyc = new NewEkyc.EkycData();
            Cliole oConnCCM = new Cliole();

            if (tnAngleselection == 1)
            {
                // OptionHistory, called with the "Update Form Status" action, supplies the angle-1
                // gate status.
                lcResult = OptionHistory(lcFirmNumber, "", "Ekyc    ", "Update Form Status", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            }
            else if (tnAngleselection == 2)
            {
                lcResult = oConnCCM.CCMInitconnection(lcCCMDataString, lcCCMUserName, lcCCMPassword);

                if (lcResult.Substring(0, 2) != "99")
                {
                    // A failed CCM login is rewritten as an "01~" diagnostic and logged.
                    lcResult = "01~Error in Method : Initconnection " + Environment.NewLine + "Error Message : " + oConnCCM.gcErrormessage + " Login Date : " + DateTime.Now.ToString();
                    WriteMessageLog(lcResult);
                }
            }

            if (lcResult.Substring(0, 2) == "99")
            {
                try
                {
                    lcOutputString = oNewekyc.Updateformstatus(tnAngleselection == 1 ? oConn : oConnCCM, tnAngleselection, tcFormcode, tcStatus);

                    if (lcOutputString == null)
                    {
                        // A null result means the update failed, and the reason is taken from the
                        // connection that ran it.
                        lcOutputString = (tnAngleselection == 1 ? oConn : oConnCCM).gcErrormessage;
                    }
                    else
                    {
                        // Any non-null result counts as success, whatever its content.
                        lcOutputString = "99~" + "Success";
                    }
                }
                catch (Exception ex)
                {
                    lcOutputString = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            else
            {
                lcOutputString = lcResult;
            }

            Kill(oConn);
            Kill(oConnCCM);

            oNewekyc = null;

            return lcOutputString;
        }


        /// <summary>
        /// Returns the address-type master as "99~" plus JSON. Unlike the eKYC form methods, it has
        /// no angle choice and always opens the CCM connection.
        /// </summary>
        public string getAddresstype(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {

            string lcResult = "";
            string lcOutputString = "";
            DataTable lcResult1 = new DataTable();

            NewEkyc.EkycData oNewekyc = new NewEkyc.EkycData();
            Cliole oConnCCM = new Cliole();

            lcResult = oConnCCM.CCMInitconnection(lcCCMDataString, lcCCMUserName, lcCCMPassword);

            // Without the rewrite used in the form methods, a failed login status from
            // CCMInitconnection is returned to the caller as is.
            if (lcResult.Substring(0, 2) == "99")
            {
                try
                {
                    // The lookup runs on the CCM connection only; oConn is not passed to the data
                    // layer here.
                    lcResult1 = oNewekyc.getAddresstype(oConnCCM, false);

                    if (lcResult1 == null)
                    {
                        lcOutputString = oConnCCM.gcErrormessage;
                    }
                    else
                    {
                        // This is the only master lookup in this file that puts the "99~" marker
                        // before its JSON.
                        lcOutputString = "99~" + DataTableToJSONWithJSONNet(lcResult1, null);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are reported as "01~" plus the message and logged without the
                    // prefix.
                    lcOutputString = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            else
            {
                lcOutputString = lcResult;
            }

            Kill(oConn);
            Kill(oConnCCM);

            oNewekyc = null;

            return lcOutputString;
        }

        /// <summary>
        /// Returns the political-connection list filtered by lcPoliticalconn. On success the string
        /// is the bare JSON with no "99~" prefix. On failure it is the data layer's message (for
        /// example "Record Not found !!"), starts with "01~", or is the CCM login result. Callers must tell the two apart by the first characters.
        /// </summary>
        public string getPoliticalconn(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string lcPoliticalconn)
        {

            string lcResult = "";
            string lcOutputString = "";
            DataTable lcResult1 = new DataTable();
            NewEkyc.EkycData oNewekyc = new NewEkyc.EkycData();
            Cliole oConnCCM = new Cliole();

            lcResult = oConnCCM.CCMInitconnection(lcCCMDataString, lcCCMUserName, lcCCMPassword);

            if (lcResult.Substring(0, 2) == "99")
            {
                try
                {
                    // The filter value lcPoliticalconn is handed to the data layer as received.
                    lcResult1 = oNewekyc.getPoliticalconn(oConnCCM, false, lcPoliticalconn);

                    if (lcResult1 == null)
                    {
                        lcOutputString = oConnCCM.gcErrormessage;
                    }
                    else
                    {
                        // lcOutputString is still empty at this point, so += leaves just the JSON
                        // with no status marker.
                        lcOutputString += DataTableToJSONWithJSONNet(lcResult1, null);
                    }
                }
                catch (Exception ex)
                {
                    lcOutputString = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            else
            {
                lcOutputString = lcResult;
            }

            Kill(oConn);
            Kill(oConnCCM);

            oNewekyc = null;

            return lcOutputString;
        }

        /// <summary>
        /// Returns the document-submission master, filtered by tcDocSubmissioncode, as bare JSON.
        /// Failures come back as the connection's error text, an "01~" message, or the CCM login
        /// status.
        /// </summary>
        public string getDocsubmission(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcDocSubmissioncode)
        {

            string lcResult = "";
            string lcOutputString = "";
            DataTable lcResult1 = new DataTable();
            NewEkyc.EkycData oNewekyc = new NewEkyc.EkycData();
            Cliole oConnCCM = new Cliole();

            lcResult = oConnCCM.CCMInitconnection(lcCCMDataString, lcCCMUserName, lcCCMPassword);

            if (lcResult.Substring(0, 2) == "99")
            {
                try
                {
                    // The submission code is forwarded unchanged as the filter.
                    lcResult1 = oNewekyc.getDocsubmission(oConnCCM, false, tcDocSubmissioncode);

                    if (lcResult1 == null)
                    {
                        lcOutputString = oConnCCM.gcErrormessage;
                    }
                    else
                    {
                        // As in getPoliticalconn, appending to an empty string yields the JSON
                        // alone, so callers must test for an error prefix instead of "99".
                        lcOutputString += DataTableToJSONWithJSONNet(lcResult1, null);
                    }
                }
                catch (Exception ex)
                {
                    lcOutputString = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            else
            {
                lcOutputString = lcResult;
            }

            Kill(oConn);
            Kill(oConnCCM);

            oNewekyc = null;

            return lcOutputString;
        }

        /// <summary>
        /// Returns the annual-income list for lcAicode. Success gives bare JSON with no status
        /// prefix. Errors are the data layer's message or start with "01~".
        /// </summary>
        public string getAnnualincome(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string lcAicode)
        {

            string lcResult = "";
            string lcOutputString = "";
            DataTable lcResult1 = new DataTable();
            NewEkyc.EkycData oNewekyc = new NewEkyc.EkycData();
            Cliole oConnCCM = new Cliole();

            lcResult = oConnCCM.CCMInitconnection(lcCCMDataString, lcCCMUserName, lcCCMPassword);

            if (lcResult.Substring(0, 2) == "99")
            {
                try
                {
                    // The income code lcAicode is the only caller input that reaches the query.
                    lcResult1 = oNewekyc.getAnnualincome(oConnCCM, false, lcAicode);

                    if (lcResult1 == null)
                    {
                        lcOutputString = oConnCCM.gcErrormessage;
                    }
                    else
                    {
                        // The result is bare JSON; there is no "99~" prefix to strip.
                        lcOutputString += DataTableToJSONWithJSONNet(lcResult1, null);
                    }
                }
                catch (Exception ex)
                {
                    lcOutputString = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            else
            {
                lcOutputString = lcResult;
            }

            Kill(oConn);
            Kill(oConnCCM);

            oNewekyc = null;

            return lcOutputString;
        }

        /// <summary>
        /// Returns the education master filtered by lcEducationcode as bare JSON, with the same
        /// error shapes as the other master lookups.
        /// </summary>
        public string getEducationcode(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string lcEducationcode)
        {

            string lcResult = "";
            string lcOutputString = "";
            DataTable lcResult1 = new DataTable();
            NewEkyc.EkycData oNewekyc = new NewEkyc.EkycData();
            Cliole oConnCCM = new Cliole();

            lcResult = oConnCCM.CCMInitconnection(lcCCMDataString, lcCCMUserName, lcCCMPassword);
            // The firm number is put on the connection before the query, so it travels with the
            // connection into getEducationcode. It is assigned even when the login failed, but the
            // gate below then stops the call.
            oConnCCM.gcFirmnumber = lcFirmNumber;

            if (lcResult.Substring(0, 2) == "99")
            {
                try
                {
                    lcResult1 = oNewekyc.getEducationcode(oConnCCM, false, lcEducationcode);

                    if (lcResult1 == null)
                    {
                        lcOutputString = oConnCCM.gcErrormessage;
                    }
                    else
                    {
                        // On success, only the JSON is returned, with no status marker.
                        lcOutputString += DataTableToJSONWithJSONNet(lcResult1, null);
                    }
                }
                catch (Exception ex)
                {
                    lcOutputString = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            else
            {
                lcOutputString = lcResult;
            }

            Kill(oConn);
            Kill(oConnCCM);

            oNewekyc = null;

            return lcOutputString;
        }

        /// <summary>
        /// Returns the introducer master matching tcIntroducer as bare JSON, with the firm number
        /// carried on the connection as in getEducationcode.
        /// </summary>
        public string getIntroducerMaster(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcIntroducer)
        {

            string lcResult = "";
            string lcOutputString = "";
            DataTable lcResult1 = new DataTable();
            NewEkyc.EkycData oNewekyc = new NewEkyc.EkycData();
            Cliole oConnCCM = new Cliole();

            lcResult = oConnCCM.CCMInitconnection(lcCCMDataString, lcCCMUserName, lcCCMPassword);
            // The connection carries the firm number into the data-layer call below.
            oConnCCM.gcFirmnumber = lcFirmNumber;

            if (lcResult.Substring(0, 2) == "99")
            {
                try
                {
                    // The introducer value comes before the two boolean flags here, the reverse of
                    // the flag-then-filter order used by the other master lookups.
                    lcResult1 = oNewekyc.getIntroducerMaster(oConnCCM, tcIntroducer, true, false);

                    if (lcResult1 == null)
                    {
                        lcOutputString = oConnCCM.gcErrormessage;
                    }
                    else
                    {
                        // The JSON is appended to an empty string, so the output has no status
                        // prefix.
                        lcOutputString += DataTableToJSONWithJSONNet(lcResult1, null);
                    }
                }
                catch (Exception ex)
                {
                    lcOutputString = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            else
            {
                lcOutputString = lcResult;
            }

            Kill(oConn);
            Kill(oConnCCM);

            oNewekyc = null;

            return lcOutputString;
        }

        /// <summary>
        /// Returns the brokerage-scheme master as bare JSON. None of its parameters reach the
        /// query.
        /// </summary>
        public string getBrokSchemeMaster(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {

            string lcResult = "";
            string lcOutputString = "";
            DataTable lcResult1 = new DataTable();
            NewEkyc.EkycData oNewekyc = new NewEkyc.EkycData();
            Cliole oConnCCM = new Cliole();

            lcResult = oConnCCM.CCMInitconnection(lcCCMDataString, lcCCMUserName, lcCCMPassword);

            if (lcResult.Substring(0, 2) == "99")
            {
                try
                {
                    // The filter argument is a fixed literal, so every call asks the data layer
                    // for the same list.
                    lcResult1 = oNewekyc.getBrokSchemeMaster(oConnCCM, false, "");

                    if (lcResult1 == null)
                    {
                        lcOutputString = oConnCCM.gcErrormessage;
                    }
                    else
                    {
                        // As with the other bare-JSON lookups, a successful result has no "99~"
                        // marker.
                        lcOutputString += DataTableToJSONWithJSONNet(lcResult1, null);
                    }
                }
                catch (Exception ex)
                {
                    lcOutputString = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            else
            {
                lcOutputString = lcResult;
            }

            // Both connections are passed to Kill at the end, as in every other method in this
            // file.
            Kill(oConn);
            Kill(oConnCCM);

            oNewekyc = null;

            return lcOutputString;
        }
    }
}
