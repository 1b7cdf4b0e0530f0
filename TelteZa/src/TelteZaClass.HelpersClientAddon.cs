/*
 * Serves the mobile client add-on calls and the helpers they share. Most public add-on methods
 * first record the call through OptionHistory and continue only when its status starts with "99".
 * They then open the shared oConn through Initconnection, call a Clientlogin method or run their
 * own SQL, and answer a tilde-separated string whose first field is "99" for success or "01" for
 * an error. Table results go back as JSON under a "GT" key built by DataTableToJSONWithJSONNet.
 * Errors are appended to log files in the application base directory, and Kill and
 * oConnDisconnnect are then called on oConn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using System.Reflection;
using System.Globalization;
using System.Net.Mail;
using System.IO;
using System.Web;

using Ionic.Zip;
using clientlevel;
using clientlevel.Thinclientlevel;

using Newtonsoft.Json;

using System.Xml.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Web.UI;

using System.Security.Cryptography;

namespace TelteZa
{
    public partial class TelteZaClass
    {

        #region "Login and user privilege rights"

        #region "private"
        /// <summary>
        /// Update last login date and time into Log table
        /// </summary>
        /// <param name="p_FirmNumber">String </param>
        /// <param name="tcOprator">String</param>
        /// <param name="lcMenulevel">String</param>
        /// <param name="lcMenuname">String</param>
        /// <returns>99</returns>
        public string updateLddailyhit(string p_FirmNumber, string tcOprator, string lcMenulevel, string lcMenuname)
        {
            // Builds one row for tblOptionaccess from the firm, operator and menu names, with
            // fixed values 0, 5, 'Mobile' and the database sysdate; a failed insert is written to
            // LdMobile.log together with the query text.
            string ReturnMsg = "";
            string lcQuery = "";

            OracleConnection oConn1 = new OracleConnection();
            String lcCon2 = "Data Source=" + lcLDDataString + ";User Id=" + lcLDUserName + ";Password=" + lcLDPassword + ";enlist=FALSE;Pooling=TRUE;";

            // Replaces the shared objUser field with the LD credentials, so later code reading
            // objUser sees this user.
            objUser = new UserObject() { UserName = lcLDUserName, Password = lcLDPassword, ConnectTo = lcLDDataString };

            ConnectDatabase objCon = new ConnectDatabase(objUser);

            if (objCon.ConnectToDatabase() == true)
            {
                lcQuery = "Insert into tblOptionaccess (cFirmnumber,cOperator,cMenuLevelname,cMenuname,nAspuniqueid,NACCESSEDFROM,cLogincomputer,dLddatetime) ";
                // Every caller value goes through EscapeQuote because it is placed inside a
                // single-quoted SQL literal.
                lcQuery = lcQuery + " Values ('" + EscapeQuote(p_FirmNumber) + "','" + EscapeQuote(tcOprator) + "','" + EscapeQuote(lcMenulevel) + "','" + EscapeQuote(lcMenuname) + "',0, 5, 'Mobile',sysdate)";
                try
                {
                    objCon.ExecuteQuery(lcQuery);
                    ReturnMsg = "99";
                }
                catch (Exception pException)
                {
                    // The error text keeps the "01~message~stack trace" shape used elsewhere, and
                    // it is only sent to the log.
                    ReturnMsg = "01~Exception in Inserting Record for Last Login :" + pException.Message.ToString() + "~" + pException.StackTrace.ToString();
                    WriteMessageLog(ReturnMsg + Environment.NewLine + "Query : " + lcQuery);
                }
            }
            objCon = null;
            return "99";
        }

        /// <summary>
        /// Doubles single quotes so that a value can be placed inside a quoted SQL literal
        /// </summary>
        /// <param name="lcValue">Value to quote</param>
        /// <returns>String</returns>
        private static string EscapeQuote(string lcValue)
        {
            // Doubling is how Oracle reads a quote inside a literal, e.g. O'Neil becomes O''Neil;
            // a null value comes back as null.
            return lcValue == null ? null : lcValue.Replace("'", "''");
        }

        /// <summary>
        /// Write log messages to the log file
        /// </summary>
        /// <param name="lcMessage">shows message details in WriteMessageLog</param>
        public static void WriteMessageLog(string lcMessage)
        {
            string lcLogPath;
            string LogfileName;
            // Appends to LdMobile.log in the application base directory; File.Open with
            // FileMode.Append creates the file if it is missing.
            lcLogPath = AppDomain.CurrentDomain.BaseDirectory + "\\LdMobile.log";
            // The message is followed by the date as dd/MM/yyyy and the time as hh:mm:ss; hh is a
            // 12-hour clock with no AM/PM, so 14:05:09 is logged as 02:05:09.
            LogfileName = lcMessage + " Date : " + Convert.ToDateTime(DateTime.Today.ToString()).ToString("dd/MM/yyyy") + " Time : " + Convert.ToDateTime(DateTime.Now.ToString()).ToString("hh:mm:ss");
            // FileShare.ReadWrite lets other readers and writers keep the log open while this line
            // is appended.
            FileStream oFileStream = File.Open(lcLogPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            // The using block disposes the writer, and that also closes the underlying FileStream.
            using (StreamWriter objWriter = new StreamWriter(oFileStream))
            {
                objWriter.WriteLine(LogfileName);
                objWriter.Close();
            }
        }

        /// <summary>
        /// Write Service Log msg 
        /// </summary>
        /// <param name="lcMessage">shows message details in WriteServiceMessage</param>
        public void WriteServiceMessage(string lcMessage)
        {
            string lcLogPath;
            string LogfileName;
            // Same format as WriteMessageLog, but it writes to a separate ZendaDor.log
            // file.
            lcLogPath = AppDomain.CurrentDomain.BaseDirectory + "\\ZendaDor.log";
            LogfileName = lcMessage + " Date : " + Convert.ToDateTime(DateTime.Today.ToString()).ToString("dd/MM/yyyy") + " Time : " + Convert.ToDateTime(DateTime.Now.ToString()).ToString("hh:mm:ss");
            FileStream oFileStream = File.Open(lcLogPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            using (StreamWriter objWriter = new StreamWriter(oFileStream))
            {
                objWriter.WriteLine(LogfileName);
                objWriter.Close();
            }
        }

        /// <summary>
        /// Random File Name
        /// </summary>
        /// <returns>string</returns>
        private string GetRandomFileName()
        {
            try
            {
                Random random = new Random();
                int i;
                string lcFilename = "";
                // The loop runs for i from 0 to 8, giving nine characters. Each one is
                // Convert.ToInt32(26 * NextDouble() + 65), which rounds to the nearest integer; a
                // draw of 0.5 gives 78, which is 'N'.
                for (i = 0; i <= 8; i++) lcFilename = lcFilename + (char)(Convert.ToInt32(26 * random.NextDouble() + 65));
                return lcFilename;
            }
            catch (Exception pException)
            {
                // Any exception gives an empty name instead of being rethrown.
                return "";
            }
        }

        /// <summary>
        /// Random Alpha Name
        /// </summary>
        /// <returns>String</returns>
        private String GetRandomAlpha()
        {
            try
            {
                // A new Random is created on every call instead of being kept in a field.
                Random random = new Random();
                string builder = "";
                int i;

                // Two passes (i = 0 and 1) each add 'a' plus a value from 0 to 25; a draw of 2
                // gives 'c'.
                for (i = 0; i <= 1; i++) builder = builder + (char)(97 + random.Next(0, 26));

                // The two lowercase letters are upper-cased, so a draw of 2 then 0 returns "CA".
                return builder.ToUpper();
            }
            catch (Exception pException)
            {
                return "";
            }
        }
        #endregion

        /// <summary>
        /// Wraps the serialized data in a one-key JSON object, e.g. {"GT":[{"CODE":"A1"}]}. When a
        /// DataSet is passed, the table argument is ignored and the set is serialized instead.
        /// </summary>
        public string DataTableToJSONWithJSONNet(DataTable table , DataSet dataset = null)
        {
            // \x0022 is the double-quote character, used to write the "GT" key.
            const char quote = '\x0022';
            string quotedString = quote.ToString();
            string JSONTableFormat = string.Empty;
            if (dataset != null)
            {
                // Json.NET writes a DataSet as an object keyed by table name, so callers get a
                // different shape under GT than for a single table.
                JSONTableFormat = "{" + quotedString + "GT" + quotedString + ":" + JsonConvert.SerializeObject(dataset) + "}";
            }
            else
            {
                // Json.NET writes a DataTable as an array with one object per row, keyed by column
                // name.
                JSONTableFormat = "{" + quotedString + "GT" + quotedString + ":" + JsonConvert.SerializeObject(table) + "}";
            }            
            return JSONTableFormat;
        }

        #region Dispose variable
        /// <summary>
        /// Releases the gcConn connection held by a Cliole instance. An open connection is closed
        /// and then disposed, a connection in any other state is only disposed, and a null gcConn
        /// is left untouched.
        /// </summary>
        public static void Kill(Cliole LDClassLib)
        {
            try
            {
                if ((LDClassLib.gcConn != null) && (LDClassLib.gcConn.State == ConnectionState.Open))
                {
                    LDClassLib.gcConn.Close();
                    LDClassLib.gcConn.Dispose();
                    // Setting the parameter to null clears only this method's local copy, not the
                    // caller's reference.
                    LDClassLib = null;
                }
                else if (LDClassLib.gcConn != null)
                {
                    LDClassLib.gcConn.Dispose();
                    LDClassLib = null;
                }
            }
            catch (Exception pException)
            {
                // Any exception here, including one from a null LDClassLib, is only logged with
                // the method name and stack trace, and is not rethrown.
                WriteMessageLog("01~Exception Raised~Method : " + MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine + "Error Message : " + pException.Message.ToString() + Environment.NewLine + "Trace : " + pException.StackTrace.ToString() + Environment.NewLine);
            }
        }
        #endregion

        #region Financial Year
        /// <summary>
        /// Get Financial Year (date in string dd/mm/yyyy format)
        /// </summary>
        /// <param name="lcDate">{ Format - string dd/mm/yyyy }</param>
        private string getFinancialYear(string lcDate)
        {
            // The result stays empty when ConnectToDatabase returns false, because no query is run
            // in that case.
            string lcResult = "";
            DateTime ldDate = DateTime.Today;
            DataTable lcTable = new DataTable();
            try
            {
                objUser = new UserObject() { UserName = lcLDUserName, Password = lcLDPassword, ConnectTo = lcLDDataString };

                ConnectDatabase objCon = new ConnectDatabase(objUser);

                // Shifts the date back 3 months and forward 9 months and joins the two years. For
                // 15/05/2023 this gives 2023 (Feb 2023) and 2024 (Feb 2024), so "2023-2024". For
                // 15/02/2023 it gives 2022 and 2023, so "2022-2023".
                string lcQuery = "select extract(year from add_months(to_date('" + EscapeQuote(lcDate) + "','dd/mm/yyyy'), -3)) || '-' || ";
                lcQuery = lcQuery + "extract(year from add_months(to_date('" + EscapeQuote(lcDate) + "','dd/mm/yyyy'), 9)) ";
                lcQuery = lcQuery + "from dual";

                // Copies the credentials into the shared LdUser field as a side effect of the
                // lookup.
                LdUser = objUser;

                if (objCon.ConnectToDatabase() == true)
                {
                    lcTable = objCon.GetData(lcQuery);

                    // Reads the first cell; an empty result throws here and ends up in the catch
                    // as an "01~" message.
                    lcResult = lcTable.Rows[0][0].ToString();

                    objCon = null;
                }
            }
            catch (Exception pException)
            {
                // On failure the returned string starts with "01~" rather than being a year range,
                // so callers must check the prefix.
                lcResult = "01~Exception in Method : getFinancialYear " + Environment.NewLine + "Error Message : " + pException.Message.ToString() + Environment.NewLine + "Trace : " + pException.StackTrace.ToString() + " Date : " + lcDate;
                WriteMessageLog(lcResult);
            }
            return lcResult;
        }

        

        /// <summary>
        /// Asks the database function LDBO.fn_lasttradedate for a date, given the firm, ldDate,
        /// lnNoOfDays and an empty last argument, and returns that date as dd/MM/yyyy text. An
        /// exception returns an "01~" message instead, and a failed connection returns an empty
        /// string.
        /// </summary>
        private string getLastTradeDate(string lcFirmNumber, DateTime ldDate, int lnNoOfDays)
        {
            string lcResult = "";
            DateTime ldDate_Rev = DateTime.Today;
            DataTable lcTable = new DataTable();
            try
            {
                objUser = new UserObject() { UserName = lcLDUserName, Password = lcLDPassword, ConnectTo = lcLDDataString };

                ConnectDatabase objCon = new ConnectDatabase(objUser);


                // ldDate is formatted with the current culture's month abbreviation, e.g.
                // 05-Jan-2024 under en-US, and lnNoOfDays is placed in the SQL as a bare number.
                string lcQuery = "Select to_char(LDBO.fn_lasttradedate('" + EscapeQuote(lcFirmNumber) + "','" + ldDate.ToString("dd-MMM-yyyy") + "'," + lnNoOfDays + ",''),'dd/MM/yyyy') from dual";

                LdUser = objUser;

                if (objCon.ConnectToDatabase() == true)
                {
                    lcTable = objCon.GetData(lcQuery);

                    lcResult = lcTable.Rows[0][0].ToString();

                    objCon = null;
                }
            }
            catch (Exception pException)
            {
                lcResult = "01~Exception in Method : getLastTradeDate " + Environment.NewLine + "Error Message : " + pException.Message.ToString() + Environment.NewLine + "Trace : " + pException.StackTrace.ToString() + " Date : " + ldDate;
                WriteMessageLog(lcResult);
            }
            return lcResult;
        }
        #endregion

        #region Client Addon

        #region Family Details
        /// <summary>
        /// Real family List 
        /// </summary>
        /// <param name="lcFirmNumber">Firm number</param>
        /// <param name="lcFinancialYear">Financial Year</param>
        /// <param name="lcBranchId">BranchId</param>
        /// <param name="lcDataString">Data string e.g - BELMERA5</param>
        /// <param name="tcClientcode">Client  </param>
        /// <param name="tnAngleselection">Angle Selection</param>
        /// <returns>Return string</returns>
        public string getRealfamilyclientlist(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcClientcode, int tnAngleselection)
        {
            // Clientlogin does the lookup; this method adds the history check, opens the
            // connection, wraps the result and cleans up.
            Clientlogin oClientAddOn = new Clientlogin();
            string returnStatus = "";
            string returnResult = string.Empty;
            string lcNoRecordFoundError = string.Empty;
            DataTable lcTable = new DataTable();
            // Records the call under "Master"; if the status does not start with "99", nothing is
            // queried and the empty returnResult is returned.
            returnStatus = OptionHistory(lcFirmNumber, tcClientcode, "Master", "Get RealFamily Client List", "0", "5", "", lcDataString, lcFinancialYear,lcBranchId);

            if (returnStatus.Substring(0, 2) == "99")
            {
                try
                {

                    // Initconnection fills the shared oConn that getRealfamilydetails and the
                    // error check below both use.
                    Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                    // The 0 passed as the second argument is the same include-inactive flag that
                    // getRealFamilyBalance passes through lnIncludeinactiveclient.
                    lcTable = oClientAddOn.getRealfamilydetails(tnAngleselection,0,oConn,tcClientcode);

                    // Clientlogin reports failure through oConn.gcErrormessage and not by
                    // throwing; an "01" prefix means the text is already a complete error reply.
                    if (oConn.gcErrormessage.Substring(0, 2) == "01")
                    {
                        returnResult = oConn.gcErrormessage;
                        WriteMessageLog(returnResult);
                    }
                    else
                    {
                        returnResult = "99~" + DataTableToJSONWithJSONNet(lcTable, null);
                    }
                }
                catch (Exception ex)
                {

                    returnResult = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());

                }
            }
            // Kill and oConnDisconnnect run on every path that reaches the end, including when the
            // history check failed.
            Kill(oConn);
            oConnDisconnnect();
            return returnResult;
        }

        /// <summary>
        /// Get Real Family Balance
        /// </summary>
        /// <param name="lcFirmNumber">Firm number</param>
        /// <param name="lcFinancialYear">Financial Year</param>
        /// <param name="lcBranchId">BranchId</param>
        /// <param name="lcDataString">DataString e.g - BELMERA5</param>
        /// <param name="tcClientcode">Client Code</param>
        /// <param name="tcEnddate">End Date</param>
        /// <param name="tnAngleselection">Angle Selection</param>
        /// <param name="tnIncludemarginaccount">Include Margin Account</param>
        /// <param name="tnEntireexchange">Entire Exchange</param>
        /// <param name="tcExchangecode">Exchange Code</param>
        /// <param name="tnEntireproduct">Entire Product</param>
        /// <returns>Return string</returns>
        public string getRealFamilyBalance(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcClientcode, string tcEnddate, int tnAngleselection, int tnIncludemarginaccount,int tnEntireexchange, string tcExchangecode, int tnEntireproduct)
        {
            // Two stages: first the family mapping for tcClientcode is read, then the balance is
            // read for that family's code up to tcEnddate.
            Clientlogin oClientAddOn = new Clientlogin();
            string returnStatus = "";
            string returnResult = string.Empty;
            // Passed as 0 to getRealfamilydetails.
            int lnIncludeinactiveclient = 0;
            string lcClientcodes = string.Empty;
            // Passed through to getRealfamilybalance as true.
            bool lbRealFamilyBalance =true;
            DataTable lcTable = new DataTable();
            returnStatus = OptionHistory(lcFirmNumber, tcClientcode, "Query Data", "Real Family Balance", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            if (returnStatus.Substring(0, 2) == "99")
            {
                try
                {
                    // This first lookup uses oConn before Initconnection is called below.
                    lcTable = oClientAddOn.getRealfamilydetails(tnAngleselection, lnIncludeinactiveclient, oConn, tcClientcode);

                    if (oConn.gcErrormessage.Substring(0, 2) == "01")
                    {
                        returnResult = oConn.gcErrormessage;
                        WriteMessageLog(returnResult);
                    }
                    else
                    {
                        if (lcTable == null || lcTable.Rows.Count == 0)
                        {
                            returnResult = "01~No Real Family mapping for selected Client ";
                            return returnResult;
                        }
                        if (lcTable.Rows.Count > 0)
                        {
                            // Only the first row's CREALFAMILYCODE is used, with a trailing space,
                            // e.g. "F001" becomes "F001 ".
                            lcClientcodes = lcClientcodes + Convert.ToString(lcTable.Rows[0]["CREALFAMILYCODE"]) + " ";
                            // A DBNull code converts to an empty string, leaving just " ", which
                            // this check treats as having no mapping.
                            if (string.IsNullOrWhiteSpace(lcClientcodes))
                            {
                                returnResult = "01~No Real Family mapping for selected Client ";
                                return returnResult;
                            }

                            Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                            // The end date must be exactly dd/MM/yyyy, e.g. "31/03/2024"; any
                            // other form throws FormatException, which the catch turns into an
                            // "01~" reply.
                            DateTime ldEnddate = DateTime.ParseExact(tcEnddate, "dd/MM/yyyy", new CultureInfo("en-US"));
                            // getRealfamilybalance is given the family code together with the
                            // margin, exchange and product options exactly as the caller passed
                            // them.
                            lcTable = oClientAddOn.getRealfamilybalance(ldEnddate, tnAngleselection, lcClientcodes, oConn, lbRealFamilyBalance, tnIncludemarginaccount, tnEntireexchange, tcExchangecode, tnEntireproduct);
                            if (oConn.gcErrormessage.Substring(0, 2) == "01")
                            {
                                returnResult = oConn.gcErrormessage;
                                WriteMessageLog(returnResult);
                            }
                            else
                            {
                                returnResult = "99~" + DataTableToJSONWithJSONNet(lcTable, null);
                            }
                        }
                        else
                        {
                            returnResult = "01~No Data Found";
                        }
                    }
                }
                catch (Exception ex)
                {

                    returnResult = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());

                }
            }
            Kill(oConn);
            oClientAddOn = null;
            oConnDisconnnect();
            return returnResult;

        }


        #endregion
        #region Referral
        /// <summary>
        /// Hands the referral's name, mobile number, interest and reward choice to
        /// Clientlogin.Updatereferraldetails for tcClientcode, and turns its outcome into a "99" or
        /// "01" reply.
        /// </summary>
        public string getUpdatereferraldetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcClientcode, string tcReferralname, string tcMobilenumber, string tcInterestedin, int tnChooseyourrewards)
        {
            Clientlogin oClientAddOn = new Clientlogin();
            string returnStatus = "";
            string returnResult = "";

            // The referral name is appended to the history text, so each logged entry names the
            // referral.
            returnStatus = OptionHistory(lcFirmNumber, tcClientcode, "Master", "Update Referral Details - " + tcReferralname, "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            if (returnStatus.Substring(0, 2) == "99")
            {
                try
                {

                    Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                    returnResult = oClientAddOn.Updatereferraldetails(oConn, tcReferralname, tcMobilenumber, tcInterestedin, tnChooseyourrewards, tcClientcode);
                    if (returnResult == null)   // Updatereferraldetails answers null for a refusal, its reason in plain text in gcErrormessage
                    {
                        returnResult = "01~" + oConn.gcErrormessage;
                        WriteMessageLog(returnResult);
                    }
                    else
                    {
                        // Any non-null reply counts as success; its content is discarded and
                        // replaced by a fixed message.
                        returnResult = "99~Seccess";
                    }
                }
                catch (Exception ex)
                {

                    returnResult = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());

                }
            }
            Kill(oConn);
            oClientAddOn = null;
            oConnDisconnnect();
            return returnResult;
        }

        /// <summary>
        /// Returns the fixed list of interest options offered to clients, separated by pipes after
        /// the "99~" status, with no database access.
        /// </summary>
        public string getReferralinterestedin()
        {
            
                return "99~Trading and Demat A/c|Mutual Fund|SubBrokership|Insurance|Real Estate Advisory|Financing";
        }

        /// <summary>
        /// Reads the referrals recorded for tcClientcode through Clientlogin.getreferral and
        /// returns them as GT-wrapped JSON after the usual history check.
        /// </summary>
        public string getreferraldetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcClientcode)
        {
            Clientlogin oClientAddOn = new Clientlogin();
            string returnStatus = "";
            string returnResult = string.Empty ;
            DataTable lcTable = new DataTable();
            returnStatus = OptionHistory(lcFirmNumber, tcClientcode, "Master", "Get Referral Details ", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            if (returnStatus.Substring(0, 2) == "99")
            {
                try
                {

                    Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                    lcTable = oClientAddOn.getreferral(oConn, tcClientcode);
                    // As with the other Clientlogin calls, errors are reported through
                    // gcErrormessage, and an "01" prefix is returned to the caller unchanged.
                    if (oConn.gcErrormessage.Substring(0, 2) == "01")
                    {
                        returnResult = oConn.gcErrormessage;
                        WriteMessageLog(returnResult);
                    }
                    else
                    {
                        returnResult = "99~" + DataTableToJSONWithJSONNet(lcTable, null);
                    }
                }
                catch (Exception ex)
                {

                    returnResult = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());

                }
            }
            Kill(oConn);
            oClientAddOn = null;
            oConnDisconnnect();
            return returnResult;
        }

        #endregion

        /// <summary>
        /// Appends Message, a dash and the current local time to a log named FileName plus ".log".
        /// The name is joined directly to getDownloadPath() with no separator added.
        /// </summary>
        public void WriteLog(string FileName, string Message)
        {
            System.IO.File.AppendAllText(getDownloadPath() + FileName + ".log", Message + "- " + DateTime.Now.ToString() + Environment.NewLine);
        }

        #region RazorPay
        /// <summary>
        /// Gathers what a client needs to pay through Razorpay. It reads the bank accounts, the
        /// firm's gateway rows and the email and mobile number, and stops with a specific "01~"
        /// message at the first of these that is empty.
        /// </summary>
        public string getRazorPayDetails(string tcClientcode, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            DataTable lcTableBank = new DataTable();
            DataTable lcTablePG = new DataTable();
            string returnResult = string.Empty;
            string lcQuery = string.Empty;


            try
            {

               string  returnStatus = OptionHistory(lcFirmnumber, tcClientcode, "Daytoday    ", "Get Razor Pay Bank Details", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
                // A history status that does not start with "99" is returned as it is, so the
                // caller gets OptionHistory's own reply.
                if (returnStatus.Substring(0, 2) != "99")
                    return returnStatus;

                lcQuery = "select accountbank.bankcode, accountbank.bankname, accountbank.acnumber as Bankaccountnumber, accountbank.bankaccounttype, clientbank.cifsccode ";
                lcQuery = lcQuery + "from ldfibs ldfibs, accountbank accountbank, clientbank clientbank ";
                lcQuery = lcQuery + "where ldfibs.firmnumber = '" + EscapeQuote(lcFirmnumber) + "' ";
                // The client code can match either ctermcode or oowncode in ldfibs; this first
                // branch keeps only accounts that also appear in accountbank, and takes the IFSC
                // from clientbank.
                lcQuery = lcQuery + "and (ldfibs.ctermcode = '" + EscapeQuote(tcClientcode) + "' or ldfibs.oowncode = '" + EscapeQuote(tcClientcode) + "') ";
                lcQuery = lcQuery + "and accountbank.firmnumber = ldfibs.firmnumber ";
                lcQuery = lcQuery + "and ldfibs.oowncode = accountbank.oowncode ";
                lcQuery = lcQuery + "and accountbank.firmnumber = clientbank.firmnumber ";
                lcQuery = lcQuery + "and accountbank.oowncode = clientbank.oowncode ";
                lcQuery = lcQuery + "and accountbank.bankcode = clientbank.bankcode ";
                lcQuery = lcQuery + "and accountbank.acnumber = clientbank.bankaccountnumber ";
                lcQuery = lcQuery + "and accountbank.bankaccounttype = clientbank.bankaccounttype ";
                lcQuery = lcQuery + "union all    ";
                // The second branch takes every clientbank account of the client and MINUS removes
                // those already returned by the first branch. Together they give
                // accountbank-linked accounts plus the remaining client accounts. MINUS also drops
                // duplicate rows within this branch.
                lcQuery = lcQuery + "(select clientbank.bankcode, clientbank.bankname, clientbank.bankaccountnumber, ";
                lcQuery = lcQuery + "clientbank.bankaccounttype, clientbank.cifsccode ";
                lcQuery = lcQuery + "from ldfibs ldfibs, clientbank clientbank ";
                lcQuery = lcQuery + "where ldfibs.firmnumber = '" + EscapeQuote(lcFirmnumber) + "' ";
                lcQuery = lcQuery + "and (ldfibs.ctermcode = '" + EscapeQuote(tcClientcode) + "' or ldfibs.oowncode = '" + EscapeQuote(tcClientcode) + "') ";
                lcQuery = lcQuery + "and clientbank.firmnumber = ldfibs.firmnumber ";
                lcQuery = lcQuery + "and ldfibs.oowncode = clientbank.oowncode ";
                lcQuery = lcQuery + "minus ";
                lcQuery = lcQuery + "select accountbank.bankcode, accountbank.bankname, accountbank.acnumber as Bankaccountnumber, accountbank.bankaccounttype, clientbank.cifsccode ";
                lcQuery = lcQuery + "from ldfibs ldfibs, accountbank accountbank, clientbank clientbank ";
                lcQuery = lcQuery + "where ldfibs.firmnumber = '" + EscapeQuote(lcFirmnumber) + "' ";
                lcQuery = lcQuery + "and (ldfibs.ctermcode = '" + EscapeQuote(tcClientcode) + "' or ldfibs.oowncode = '" + EscapeQuote(tcClientcode) + "') ";
                lcQuery = lcQuery + "and accountbank.firmnumber = ldfibs.firmnumber ";
                lcQuery = lcQuery + "and ldfibs.oowncode = accountbank.oowncode ";
                lcQuery = lcQuery + "and accountbank.firmnumber = clientbank.firmnumber ";
                lcQuery = lcQuery + "and accountbank.oowncode = clientbank.oowncode ";
                lcQuery = lcQuery + "and accountbank.bankcode = clientbank.bankcode ";
                lcQuery = lcQuery + "and accountbank.acnumber = clientbank.bankaccountnumber ";
                lcQuery = lcQuery + "and accountbank.bankaccounttype = clientbank.bankaccounttype ";
                lcQuery = lcQuery + ") ";


                lcTableBank = LD_DataTable(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, lcQuery);
                if ((lcTableBank == null) || (lcTableBank.Rows.Count == 0))
                    return "01~Client Bank details does not exist";

                lcQuery = "Select distinct TblAtompaymentgateway.Cfirmnumber as Cfirmnumber,TblAtompaymentgateway.Cmerchantid as Cmerchantid ";
                lcQuery += "   from TblAtompaymentgateway TblAtompaymentgateway ";
                lcQuery = lcQuery + "    where TblAtompaymentgateway.Cfirmnumber='" + EscapeQuote(lcFirmnumber) + "' ";
                // Keeps only gateway rows whose curl contains 'razor'; instr is case-sensitive,
                // and distinct removes duplicate firm and merchant pairs.
                lcQuery = lcQuery + " and instr(TblAtompaymentgateway.curl,'razor',1,1) > 0";

                lcTablePG = LD_DataTable(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, lcQuery);
                if ((lcTablePG == null) || (lcTablePG.Rows.Count == 0))
                    return "01~Razor Pay Payment Gateway details does not exist";

                lcQuery = "select accountaddressdetail.mobile, clemaildetail.email ";
                lcQuery = lcQuery + "from accountaddressdetail, clemaildetail ";
                lcQuery = lcQuery + "where accountaddressdetail.firmnumber = '" + EscapeQuote(lcFirmnumber) + "' ";
                // Client codes are right-padded to 10 characters for this comparison, e.g. "AB12"
                // is compared as "AB12" followed by six spaces. The trimmed caller code is padded
                // the same way.
                lcQuery = lcQuery + "and Accountaddressdetail.oowncode = Rpad('" + EscapeQuote(tcClientcode.Trim()) + "',10,' ') ";
                lcQuery = lcQuery + "and accountaddressdetail.firmnumber = clemaildetail.firmnumber ";
                lcQuery = lcQuery + "and accountaddressdetail.oowncode = Rpad(clemaildetail.oowncode,10,' ') ";
                lcQuery = lcQuery + "and clemaildetail.firmnumber = '" + EscapeQuote(lcFirmnumber) + "' ";
                lcQuery = lcQuery + "and clemaildetail.oowncode = rpad('" + EscapeQuote(tcClientcode.Trim()) + "',10,' ') ";

                DataTable lcTableContact = LD_DataTable(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, lcQuery);
                if ((lcTableContact == null) || (lcTableContact.Rows.Count == 0))
                    return "01~Email ID/Mobile number details does not exist";

                // Reply layout: 99~bank JSON~gateway JSON~email~mobile~UPI|Net Banking. Only the
                // first contact row is used, and the two JSON parts are split by the same tilde
                // used between fields.
                returnResult = "99~" + DataTableToJSONWithJSONNet(lcTableBank, null) + "~" + DataTableToJSONWithJSONNet(lcTablePG, null) + "~" + lcTableContact.Rows[0]["email"] + "~" + lcTableContact.Rows[0]["mobile"] + "~UPI|Net Banking";

                return returnResult;
            }
            catch (Exception e)
            {
                // An exception returns its bare message, without the "01~" prefix used on the
                // other error paths, and Kill is called on oConn only on this path.
                Kill(oConn);
                return e.Message;
            }
        }

        #endregion
        #endregion
        #endregion
    }
}
