/*
 * Emails clients their contract notes and Form 10 DB files. sendDigitalContracts gets the client's
 * address from getEmailId. For each selected contract it then picks a digital database from the
 * app settings by a two-year code, reads the stored note blob and writes it into the Contract
 * folder. SendEmail then opens the client's files in that folder as zip archives, attaches their
 * pdf/htm/html entries, sends through the SMTP section of the web configuration and deletes those
 * files. sendForm10DB reuses the address lookup and passes a single Form10DB file name to
 * SendEmail with an empty client code. Results are strings whose first two characters are a
 * status, "99" for success or "01" for failure, followed by "~" and text, and the shared oConn is
 * released with Kill at each exit.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using System.Reflection;
using System.Configuration;
using System.Net.Mail;
using System.Net;
using System.Net.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using System.Globalization;
using Ionic.Zip;
using System.Web;


namespace TelteZa
{
    public partial class TelteZaClass
    {
        /// <summary>
        /// This method is called from 
        /// sendDigitalContracts()
        /// </summary>
        /// <param name="lcFirmNumber"></param>
        /// <param name="lcFinancialYear"></param>
        /// <param name="lcBranchId"></param>
        /// <param name="lcClientCode"></param>
        /// <param name="lcDataString"></param>
        /// <returns></returns>
        private string getEmailId(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientCode, string lcDataString)
        {
            // The result is a status followed by the address: "99~" plus the trimmed email on
            // success, or an "01~" message with no address. Callers test the first two characters
            // and take Substring(3) as the address. If Initconnection does not report "99", the
            // result stays an empty string.
            string lcErrorMessage = "";
            string lcErrorMessage1 = "";
            string lcEmailId = "";

            //Create the  Connection to office  database
            lcErrorMessage = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
            // Initconnection signals success with a result beginning "99"; the query runs only in
            // that case.
            if (lcErrorMessage.Substring(0, 2) == "99")
            {
                string lcSqlStatement = "";
                lcSqlStatement = "select clemaildetail.email ";
                lcSqlStatement = lcSqlStatement + "from clemaildetail ";
                // Single quotes are doubled so each value stays inside its SQL string literal. A
                // null firm number becomes empty, and the client code is trimmed before escaping.
                lcSqlStatement = lcSqlStatement + "Where clemaildetail.firmnumber = '" + (lcFirmNumber ?? "").Replace("'", "''") + "' ";
                lcSqlStatement = lcSqlStatement + "  and clemaildetail.oowncode = '" + lcClientCode.Trim().Replace("'", "''") + "'";

                DataTable ldt = oConn.Ld_Datatable(lcSqlStatement);
                // Ld_Datatable reports its outcome through oConn.gcErrormessage rather than
                // through the returned table, so the "99" prefix there means the query ran.
                if (oConn.gcErrormessage.Substring(0, 2) == "99")
                {
                    // No rows gives an "01~" status with no address. When several rows exist, only
                    // the first row's email is returned.
                    if (ldt != null && ldt.Rows.Count == 0)
                    {
                        lcErrorMessage1 = "01~Email Id Not found in Database.";
                        WriteMessageLog(lcErrorMessage1);
                    }
                    else
                    {
                        lcErrorMessage1 = ("99~");
                        lcEmailId = ldt.Rows[0]["email"].ToString().Trim();
                    }
                }
                else
                {
                    lcErrorMessage1 = "01~Could not establish connection to database Data String : " + lcDataString;
                    WriteMessageLog(lcErrorMessage1);
                }
            }
            // Kill releases oConn on both the success and the failure paths before the result is
            // returned.
            Kill(oConn);
            return lcErrorMessage1 + lcEmailId;

        }

        /// <summary>
        /// DLL Entry Method for Sending the digital contract notes to Email Ids
        /// </summary>
        /// <param name="lcFirmNumber"></param>
        /// <param name="lcFinancialYear"></param>
        /// <param name="lcBranchId"></param>
        /// <param name="lcClientCode"></param>
        /// <param name="lcDataString"></param>
        /// <returns></returns>
        public string sendDigitalContracts(String lcFirmNumber, String lcClientCode, String lcContractDate, String lcTerminalCode, String lcBranchId, String lcFinancialYear, String lcDataString, String lcSelctedList, String lcMenuName)
        {
            // DigitalConnectionString is a "|"-separated list of entries. Each entry is later
            // matched by containing a two-year code and split on "*", and its element [1] becomes
            // the connection target.
            String lcUserName = ConfigurationManager.AppSettings["DigitalUserName"];
            String lcPassword = ConfigurationManager.AppSettings["DigitalPassword"];
            String lcConnectionString = ConfigurationManager.AppSettings["DigitalConnectionString"];
            string[] strCon = lcConnectionString.Split('|');

            string lcFilePath;
            string lcContractFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract");
            string lcClosingMonth = "";
            string lcDatabaseName = "";
            string lcConnectTo = "";
            string lcEmail = "";
            string lcErrorMessage1 = "";
            string lcSentContractNoteId = "";
            string lcUnSentContractNoteId = "";

            System.Data.DataTable ldt = null;
            // Each "|"-separated record is a "~"-separated contract. Field 0 is the contract
            // number, field 4 the note id reported in the result, and field 5 the contract date as
            // dd/MM/yyyy.
            string[] laContracts = lcSelctedList.Split('|');
            // This parameter summary is only written into the exception log. lcDatabaseName is
            // still empty when it is built.
            string lcParamenetrs = lcFirmNumber + "," + lcClientCode + "," + lcContractDate + "," + lcTerminalCode + "," + lcBranchId + "," + lcFinancialYear + "," + lcDataString + "," + lcSelctedList + "," + lcDatabaseName;

            string lcLoginStatus = "";
            lcLoginStatus = OptionHistory(lcFirmNumber, lcClientCode, "Query Data", "Send Digital Contract", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            Boolean lcSendEmailIn = true;
            try
            {
                //Get Email id association with a client from office database
                String ldEmail = "";
                ldEmail = getEmailId(lcFirmNumber, lcFinancialYear, lcBranchId, lcClientCode, lcDataString);
                // A "99" status means an address was found; Substring(3) drops the "99~" prefix.
                if (ldEmail.Substring(0, 2) == "99")
                {
                    lcEmail = ldEmail.Substring(3);

                    // Client, firm and terminal codes are escaped once here, before the loop, and
                    // then reused inside every contract's query.
                    string lcSqlClientCode = lcClientCode.Replace("'", "''");
                    string lcSqlFirmNumber = (lcFirmNumber ?? "").Replace("'", "''");
                    string lcSqlTerminalCode = (lcTerminalCode ?? "").Replace("'", "''");

                    for (int i = 0; i < laContracts.Count(); i++)
                    {
                        // An empty record ends the loop, so a trailing "|" in the list is
                        // harmless, but any records after an empty one are not processed.
                        if (laContracts[i] == "")
                            break;

                        string[] laContractList = laContracts[i].Split('~');
                        // The date must match dd/MM/yyyy exactly. Any other form throws into the
                        // outer catch, which abandons every remaining contract.
                        DateTime ldContractDate = DateTime.ParseExact(laContractList[5], "dd/MM/yyyy", new CultureInfo("en-US"));
                        string lcSqlContractNo = laContractList[0].Replace("'", "''");


                        StringBuilder lsbData = new StringBuilder();
                        // The query matches the stored file name against several patterns. For
                        // date 05/07/2023, client C1 and contract 42, these are
                        // 'CN_20230705_C1_42%', 'CN_20230705_C1_MER%' and
                        // 'CN_20230705_C1_COMM_MER%', the MER forms with the terminal code in
                        // place of the client, and the client-first 'CN_C1_20230705_42%'.
                        lsbData.AppendFormat(" select pscannedimage,cFilename from tblscannedimage where cClientcode='{0}' and ", lcSqlClientCode);
                        lsbData.AppendFormat(" cFirmnumber='{0}' and ", lcSqlFirmNumber);
                        lsbData.AppendFormat("  ( ");
                        lsbData.AppendFormat("  cFilename like 'CN_{0}_{1}_{2}%' or ", ldContractDate.ToString("yyyyMMdd"), lcSqlClientCode, lcSqlContractNo);
                        lsbData.AppendFormat("  cFilename like 'CN_{0}_{1}_MER%'  Or ", ldContractDate.ToString("yyyyMMdd"), lcSqlClientCode);
                        lsbData.AppendFormat("  cFilename like 'CN_{0}_{1}_MER%'  Or ", ldContractDate.ToString("yyyyMMdd"), lcSqlTerminalCode);
                        lsbData.AppendFormat("  cFilename like 'CN_{0}_{1}_COMM_MER%'  Or ", ldContractDate.ToString("yyyyMMdd"), lcSqlClientCode);
                        lsbData.AppendFormat("  cFilename like 'CN_{0}_{1}_COMM_MER%'  Or ", ldContractDate.ToString("yyyyMMdd"), lcSqlTerminalCode);
                        lsbData.AppendFormat("  cFilename like 'CN_{1}_{0}_{2}%' Or ", ldContractDate.ToString("yyyyMMdd"), lcSqlClientCode, lcSqlContractNo);
                        lsbData.AppendFormat("  cFilename like 'CN_{0}_{1}_{2}%' ", ldContractDate.ToString("yyyyMMdd"), lcSqlClientCode, lcSqlContractNo);
                        lsbData.AppendFormat("  ) ");

                        // Builds a two-year code from the date's month and two-digit year. January
                        // to March belong to the pair ending in that year: "15/02/2024" gives
                        // "23"+"24" = "2324". Other months start the pair: "15/07/2023" gives
                        // "23"+"24" = "2324".
                        if (Convert.ToInt16(laContractList[5].Substring(3, 2)) >= 1 && Convert.ToInt16(laContractList[5].Substring(3, 2)) <= 3)
                        {
                            lcClosingMonth = (Convert.ToInt16(laContractList[5].Substring(8, 2)) - 1).ToString() + laContractList[5].Substring(8, 2);
                        }
                        else
                        {
                            lcClosingMonth = laContractList[5].Substring(8, 2) + (Convert.ToInt16(laContractList[5].Substring(8, 2)) + 1).ToString();
                        }

                        // Every entry is scanned, so when several entries contain the code, the
                        // last one wins.
                        for (int j = 0; j < strCon.Count(); j++)
                        {
                            if (strCon[j].Contains(lcClosingMonth))
                            {
                                String[] laClosingMonthDatabase = strCon[j].Split('*');
                                lcConnectTo = laClosingMonthDatabase[1];
                            }
                        }
                        // With no matching entry the contract is only logged. It is added to
                        // neither the sent nor the unsent list.
                        if (lcConnectTo == "")
                        {
                            WriteMessageLog("Method Send Digital Contract, Database connection not found for  : " + lcClosingMonth + "-" + lcConnectTo);
                        }
                        else
                        {

                            // LdDigital is a shared field and is overwritten for every contract
                            // processed.
                            LdDigital = new UserObject() { UserName = lcUserName, Password = lcPassword, ConnectTo = lcConnectTo };

                            ConnectDatabase ldDigital;

                            //Create the DL,P  Connection of Digital DataBase
                            try
                            {
                                // A constructor failure is logged, and the loop moves on to the
                                // next contract instead of failing the whole request.
                                ldDigital = new ConnectDatabase(LdDigital);
                            }
                            catch (Exception)
                            {
                                WriteMessageLog("Method Send Digital Contract, Digital Database Connection failed for : " + lcConnectTo);
                                continue;
                            }
                            // When ConnectToDatabase returns false, the contract is skipped
                            // without a log entry or a list entry.
                            if (ldDigital.ConnectToDatabase())
                            {
                                ldt = ldDigital.GetData(lsbData.ToString());
                                if (oConn.gcErrormessage.Substring(0, 2) == "99")
                                {
                                    lcSendEmailIn = false;
                                    if (ldt != null && ldt.Rows.Count == 0)
                                    {
                                        // Ids of contracts with no stored note are joined with
                                        // commas for the final partial-success message.
                                        lcUnSentContractNoteId = lcUnSentContractNoteId == "" ? laContractList[4] : lcUnSentContractNoteId + "," + laContractList[4];
                                        WriteMessageLog(lcErrorMessage1);
                                        lcErrorMessage1 = "01~Contract Note Not Found in Database";
                                    }
                                    else
                                    {
                                        // The id counts as sent as soon as a row exists, before
                                        // its blob and file name are checked.
                                        lcSentContractNoteId = lcSentContractNoteId == "" ? laContractList[4] : lcSentContractNoteId + "," + laContractList[4];
                                        //File On Server
                                        byte[] lbt = (byte[])ldt.Rows[0]["pscannedimage"];
                                        if (lbt != null && lbt.Length > 0 && !string.IsNullOrWhiteSpace(Convert.ToString(ldt.Rows[0]["cFilename"])))
                                        {
                                            // The blob is written under its stored file name in
                                            // the Contract folder. SendEmail later treats each
                                            // file there whose name holds the client code as a zip
                                            // archive.
                                            lcFilePath = lcContractFolder + "\\" + Convert.ToString(ldt.Rows[0]["cFilename"]);
                                            FileStream objfilestream = new FileStream(lcFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                                            objfilestream.Write(lbt, 0, lbt.Length);
                                            objfilestream.Close();
                                            objfilestream = null;
                                            lcErrorMessage1 = "99~Contract Note Generated successfully";
                                        }
                                        else
                                        {
                                            lcUnSentContractNoteId = laContractList[4] + "|";
                                            WriteMessageLog(lcErrorMessage1);
                                            lcErrorMessage1 = lcErrorMessage1 = "01~Contract Note Could not be generated";
                                        }
                                    }
                                }
                                else
                                {
                                    // The connection error's status prefix is replaced with "01~"
                                    // and kept as the current result. Later contracts may
                                    // overwrite it.
                                    lcErrorMessage1 = "01~" + oConn.gcErrormessage.Substring(2);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Reached when the address lookup fails. lcConnectTo is still empty here, so
                    // the message ends with nothing after the label.
                    lcErrorMessage1 = "01~Could not establish connection to database Data String : " + lcConnectTo;
                    WriteMessageLog(lcErrorMessage1);
                }
            }
            catch (Exception ex)
            {
                // On any exception the method disconnects, logs the parameters, message and stack
                // trace, releases oConn and returns the "01~" text.
                oConnDisconnnect();
                lcErrorMessage1 = "01~Exception Raised~Method : " + MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine +
                "Parameters : " + lcParamenetrs + Environment.NewLine +
                "Message : " + ex.Message.ToString() + Environment.NewLine +
                "Trace : " + ex.StackTrace.ToString() + Environment.NewLine;
                WriteMessageLog(lcErrorMessage1);
                Kill(oConn);
                return lcErrorMessage1;
            }
            // The digital connections are closed before any mail is built or sent.
            oConnDisconnnect();

            // An empty address means the lookup failed. The contract results are then replaced by
            // this "01~" message.
            if (lcEmail == "")
            {
                WriteMessageLog("Email Id Not Found " + lcEmail);
                lcErrorMessage1 = "01~Email ID not found for Code " + lcClientCode;
            }
            else
            {
                // The four branches below cover the combinations of sent and unsent ids. Mail goes
                // out only when at least one note was fetched. SendEmail attaches every
                // client-matching file in the Contract folder, not only the files written by this
                // call.
                if (lcSentContractNoteId != "" && lcUnSentContractNoteId != "")
                {

                    lcErrorMessage1 = SendEmail(lcEmail, lcClientCode);
                    // A failed send returns SendEmail's own message at once, so the id summary is
                    // not built.
                    if (lcErrorMessage1.Substring(0, 2) != "99")
                    {
                        WriteMessageLog("Error In Sending Email : " + lcErrorMessage1);
                        Kill(oConn);
                        return lcErrorMessage1;
                    }

                    lcErrorMessage1 = "99~Contract Note No." + lcSentContractNoteId + " sent on " + lcEmail;

                    // Partial success: the sent ids and the ids with no stored note are both
                    // reported under a "99" status.
                    lcErrorMessage1 = lcErrorMessage1 + Environment.NewLine + "Contract Note Not Found in Database - " + lcUnSentContractNoteId;

                }

                if (lcSentContractNoteId != "" && lcUnSentContractNoteId == "")
                {
                    lcErrorMessage1 = SendEmail(lcEmail, lcClientCode);
                    if (lcErrorMessage1.Substring(0, 2) != "99")
                    {
                        WriteMessageLog("Error In Sending Email : " + lcErrorMessage1);
                        Kill(oConn);
                        return lcErrorMessage1;
                    }

                    lcErrorMessage1 = "99~Contract Note No." + lcSentContractNoteId + " sent on " + lcEmail;

                }
                // Nothing was fetched, either because every contract was skipped or because none
                // had a stored note; no mail is sent.
                if (lcSentContractNoteId == "" && lcUnSentContractNoteId == "")
                {
                    WriteMessageLog("01~Digital Contract Note not found");
                    lcErrorMessage1 = "01~Digital Contract Note not found ";
                }
                if (lcSentContractNoteId == "" && lcUnSentContractNoteId != "")
                {
                    WriteMessageLog("01~Digital Contract Note not found");
                    lcErrorMessage1 = "01~Digital Contract Note not found ";
                }
            }
            // Kill releases the shared connection on the normal exit path.
            Kill(oConn);
            return lcErrorMessage1;
        }

        /// <summary>
        /// DLL Entry Method to email Form10DB file to registered email id of the client
        /// </summary>
        /// <param name="lcFirmNumber"></param>
        /// <param name="lcFinancialYear"></param>
        /// <param name="lcBranchId"></param>
        /// <param name="lcClientcode"></param>
        /// <param name="lcLoginDate"></param>
        /// <param name="lcStartDate"></param>
        /// <param name="lcEndDate"></param>
        /// <param name="lcExchangeOperation"></param>
        /// <param name="lcDataString"></param>
        /// <returns></returns>
        public string sendForm10DB(String lcFirmNumber, String lcFinancialYear, String lcBranchId, String lcClientcode, String lcLoginDate, String lcStartDate, String lcEndDate, String lcExchangeOperation, String lcDataString, String lcFileName, String lcMenuName)
        {
            string lcParameters;
            string lcErrorMessage;
            lcParameters = lcFirmNumber + "," + lcFinancialYear + "," + lcBranchId + "," + lcClientcode + "," + lcLoginDate + "," + lcStartDate + "," + lcEndDate + "," + lcExchangeOperation + "," + lcDataString + lcMenuName;
            lcErrorMessage = "";
            lcErrorMessage = OptionHistory(lcFirmNumber, lcClientcode, "Query Data", "Send Form 10 DB", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            String ldEmail = "";
            ldEmail = getEmailId(lcFirmNumber, lcFinancialYear, lcBranchId, lcClientcode, lcDataString);
            // On success the address is handed to SendEmail with an empty client code, which
            // selects the Form 10 DB branch. lcFileName names a file inside the Form10DB folder.
            // On failure getEmailId's own message is returned unchanged.
            if (ldEmail.Substring(0, 2) == "99")
            {
                lcErrorMessage = SendEmail(ldEmail.Substring(3), "", lcFileName);
            }
            else
            {
                lcErrorMessage = ldEmail;
                WriteMessageLog("Method : " + MethodBase.GetCurrentMethod().Name + Environment.NewLine + "Result : " + lcErrorMessage);
            }
            Kill(oConn);
            return lcErrorMessage;
        }




        /// <summary>
        /// Method to send Email Notification from System email id
        /// </summary>
        /// <param name="lcEmailId"></param>
        /// <param name="lcClientCode"></param>
        /// <param name="lcEmailFileName"></param>
        /// <returns></returns>

        private string SendEmail(string lcEmailId, string lcClientCode, string lcEmailFileName = "")
        {
            // These hold the six entry names tried in each archive: the base name with .pdf,
            // .pdf.pdf, .htm, .htm.htm, .html and .html.html. They are declared outside the loop
            // so both catch blocks can log the last values computed.
            string lcFileName = "";
            string zName = "";
            string lcFileName1 = "";
            string zName1 = "";
            string lcFileName2 = "";
            string zName2 = "";
            string zDir;
            string lcZipFilePath = "";
            string lcFilePath;
            string lcRenamedFilePath = "";
            string lcRenameFileName = "";
            string lcZippSourceFile = "";
            string lcDownlaodFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract");
            string lcerrmsg2 = "";
            // The one message collects the body, subject and attachments from either branch, and
            // is disposed after sending.
            MailMessage mail = new MailMessage();
            SmtpSection smtpSection = null;
            try
            {
                System.Configuration.Configuration config = null;
                // the application root's config: "~/web.config" needs a current HttpContext, which a WCF call lacks on Mono
                config = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration(HttpRuntime.AppDomainAppVirtualPath);
                // This takes the first section of the first group under system.net, so it depends
                // on the SMTP settings sitting in that position. Any other layout makes the cast
                // throw into the outer catch.
                smtpSection = (SmtpSection)config.GetSectionGroup("system.net").SectionGroups[0].Sections[0];

                // With no From address configured, the method returns "01~" before any message
                // content is built.
                if (string.IsNullOrEmpty(smtpSection.From))
                {
                    lcerrmsg2 = "01~Email Provider Details not found, Sending Email Failed...";
                    WriteMessageLog(lcerrmsg2);
                    Kill(oConn);
                    return lcerrmsg2;
                }
                // An empty address leaves the recipient list empty; no other recipient is added
                // anywhere.
                if (!string.IsNullOrEmpty(lcEmailId))
                {
                    mail.To.Add(new MailAddress(lcEmailId));
                }
                // An empty client code marks a Form 10DB request, which attaches the single named
                // file. Otherwise every zip for the client in the Contract folder is unpacked.
                if (lcClientCode == "")
                {
                    // The support address, contact and company name come from app settings, so
                    // they can change without a code change.
                    String lcMsg1 = "This is a system generated email and please do not reply to this mail. Add " + ConfigurationManager.AppSettings["SupportEmail"] + " to your wish list / safe sender list. Else, your mailbox filter or ISP (Internet Service Provider) may stop you from receiving E-mails.";
                    String lcMsg2 = "For any query, please contact " + ConfigurationManager.AppSettings["Contact"] + " or write us a mail at " + ConfigurationManager.AppSettings["FeedBackEmail"];
                    StringBuilder lcBody = new StringBuilder();
                    lcBody.AppendLine("Dear Customer,");
                    lcBody.AppendLine();
                    lcBody.AppendLine("Greetings of the day !!");
                    lcBody.AppendLine();
                    lcBody.AppendFormat("Please find the attached file(s) of Form 10 DB that you requested for ");
                    lcBody.AppendLine();
                    lcBody.AppendLine(lcMsg1);
                    lcBody.AppendLine();
                    lcBody.AppendLine(lcMsg2);
                    lcBody.AppendLine();
                    lcBody.AppendLine();
                    lcBody.AppendLine("Regards,");
                    lcBody.AppendLine();
                    lcBody.AppendLine(ConfigurationManager.AppSettings["Company"]);
                    mail.Subject = "Form 10DB";

                    mail.Body = lcBody.ToString();

                    //Attach Files From Folder

                    string lcForm10DBFolder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Form10DB"));
                    // The requested name is resolved to a full path and must lie inside the
                    // Form10DB folder; the prefix check is case-insensitive and includes a
                    // trailing separator. For example, "a.pdf" resolves to <base>\Form10DB\a.pdf
                    // and passes, while "..\web.config" resolves to <base>\web.config and is
                    // refused.
                    lcFilePath = Path.GetFullPath(Path.Combine(lcForm10DBFolder, lcEmailFileName));
                    if (!lcFilePath.StartsWith(lcForm10DBFolder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                    {
                        lcerrmsg2 = "01~Invalid Form 10 DB file name, Sending Email Failed...";
                        WriteMessageLog(lcerrmsg2);
                        Kill(oConn);
                        return lcerrmsg2;
                    }
                    mail.Subject = "Form 10 DB";
                    // Attachment opens the file here, so a missing file throws into the outer
                    // catch.
                    mail.Attachments.Add(new Attachment(lcFilePath));


                }
                else
                {
                    String lcMsg1 = "This is a system generated email and please do not reply to this mail. Add " + ConfigurationManager.AppSettings["SupportEmail"] + " to your wish list / safe sender list. Else, your mailbox filter or ISP (Internet Service Provider) may stop you from receiving E-mails.";
                    String lcMsg2 = "For any query, please contact " + ConfigurationManager.AppSettings["Contact"] + " or write us a mail at " + ConfigurationManager.AppSettings["FeedBackEmail"];
                    StringBuilder lcBody = new StringBuilder();
                    lcBody.AppendLine("Dear Customer,");
                    lcBody.AppendLine();
                    lcBody.AppendLine("Greetings of the day !!");
                    lcBody.AppendLine();
                    lcBody.AppendFormat("Please find the attached file(s) of a contract that you requested for ");
                    lcBody.AppendLine();
                    lcBody.AppendLine(lcMsg1);
                    lcBody.AppendLine();
                    lcBody.AppendLine(lcMsg2);
                    lcBody.AppendLine();
                    lcBody.AppendLine();
                    lcBody.AppendLine("Regards,");
                    lcBody.AppendLine();
                    lcBody.AppendLine(ConfigurationManager.AppSettings["Company"]);
                    mail.Subject = "Contract Note";

                    mail.Body = lcBody.ToString();

                    //Attach Files From Folder

                    var lcFileList = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract")).Select(file => Path.GetFileName(file)).ToArray();
                    for (int i = 0; i < lcFileList.Count(); i++)
                    {
                        lcFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract") + "\\" + lcFileList[i];

                        // Files are chosen by whether their name holds the trimmed client code
                        // between underscores, as the note names put it.
                        if (("_" + lcFileList[i]).Contains("_" + lcClientCode.Trim() + "_"))
                        {
                            try
                            {
                                // The base name is the text before the first dot:
                                // "CN_20230705_C1_42.zip" gives "CN_20230705_C1_42.pdf" and the
                                // other five names. A file name without a dot makes Substring
                                // throw, which the inner catch logs before moving on.
                                lcFileName = lcFileList[i].Substring(0, lcFileList[i].IndexOf(".")) + ".pdf";
                                zName = lcFileList[i].Substring(0, lcFileList[i].IndexOf(".")) + ".pdf.pdf";
                                lcFileName1 = lcFileList[i].Substring(0, lcFileList[i].IndexOf(".")) + ".htm";
                                zName1 = lcFileList[i].Substring(0, lcFileList[i].IndexOf(".")) + ".htm.htm";
                                lcFileName2 = lcFileList[i].Substring(0, lcFileList[i].IndexOf(".")) + ".html";
                                zName2 = lcFileList[i].Substring(0, lcFileList[i].IndexOf(".")) + ".html.html";
                                zDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract");
                                // Path.Combine returns its last argument when that argument is
                                // rooted, so this equals lcFilePath.
                                lcZipFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract", lcFilePath);
                                // Each client-matching file is opened as a zip. A file that is not
                                // an archive throws into the inner catch, and the next file is
                                // tried.
                                using (ZipFile unzip = ZipFile.Read(lcZipFilePath))
                                {
                                    if (unzip.ContainsEntry(lcFileName))
                                    {
                                        // The entry is extracted into the Contract folder,
                                        // overwriting any earlier copy with the same name.
                                        unzip.ExtractSelectedEntries("name = " + lcFileName, null, zDir, ExtractExistingFileAction.OverwriteSilently);
                                        lcZippSourceFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract", lcFileName);
                                        // A microsecond timestamp is appended so repeated
                                        // extractions do not collide. "CN_20230705_C1_42.pdf"
                                        // becomes "CN_20230705_C1_42" + "20230705143012123456" +
                                        // ".pdf". That name still contains "_C1_", so the cleanup
                                        // after sending removes it.
                                        lcRenameFileName = lcFileName.Substring(0, lcFileName.IndexOf(".")) + DateTime.Now.ToString("yyyyMMddHHmmssffffff") + ".pdf";
                                        lcRenamedFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract", lcRenameFileName);
                                        System.IO.File.Move(lcZippSourceFile, lcRenamedFilePath);
                                        mail.Attachments.Add(new Attachment(lcRenamedFilePath));

                                    }

                                    // The name is cut at its first dot, so a ".pdf.pdf" entry is
                                    // attached under a plain ".pdf" name.
                                    if (unzip.ContainsEntry(zName))
                                    {
                                        unzip.ExtractSelectedEntries("name = " + zName, null, zDir, ExtractExistingFileAction.OverwriteSilently);
                                        lcZippSourceFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract", zName);
                                        lcRenameFileName = zName.Substring(0, zName.IndexOf(".")) + DateTime.Now.ToString("yyyyMMddHHmmssffffff") + ".pdf";
                                        lcRenamedFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract", lcRenameFileName);
                                        System.IO.File.Move(lcZippSourceFile, lcRenamedFilePath);
                                        mail.Attachments.Add(new Attachment(lcRenamedFilePath));
                                    }

                                    if (unzip.ContainsEntry(lcFileName1))
                                    {
                                        unzip.ExtractSelectedEntries("name = " + lcFileName1, null, zDir, ExtractExistingFileAction.OverwriteSilently);
                                        lcZippSourceFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract", lcFileName1);
                                        // Same extract, rename and attach steps as above, keeping
                                        // the .htm extension.
                                        lcRenameFileName = lcFileName1.Substring(0, lcFileName1.IndexOf(".")) + DateTime.Now.ToString("yyyyMMddHHmmssffffff") + ".htm";
                                        lcRenamedFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract", lcRenameFileName);
                                        System.IO.File.Move(lcZippSourceFile, lcRenamedFilePath);
                                        mail.Attachments.Add(new Attachment(lcRenamedFilePath));
                                    }

                                    if (unzip.ContainsEntry(lcFileName2))
                                    {
                                        unzip.ExtractSelectedEntries("name = " + lcFileName2, null, zDir, ExtractExistingFileAction.OverwriteSilently);
                                        lcZippSourceFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract", lcFileName2);
                                        // Same steps again, keeping the .html extension.
                                        lcRenameFileName = lcFileName2.Substring(0, lcFileName2.IndexOf(".")) + DateTime.Now.ToString("yyyyMMddHHmmssffffff") + ".html";
                                        lcRenamedFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract", lcRenameFileName);
                                        System.IO.File.Move(lcZippSourceFile, lcRenamedFilePath);
                                        mail.Attachments.Add(new Attachment(lcRenamedFilePath));
                                    }



                                }
                            }
                            catch (Exception ex)
                            {
                                // The log records the last computed names and the archive path so
                                // the failing file can be traced; the remaining files are still
                                // processed.
                                WriteMessageLog("Exception While Unzipping Files :" + Environment.NewLine +
                                "Message : " + ex.Message.ToString() + Environment.NewLine +
                                "Trace : " + ex.StackTrace.ToString() + Environment.NewLine + lcFileName + " " + zName + " " + lcFileName1 + " " +
                                zName1 + " " + lcFileName2 + " " + zName2 + " " + lcZippSourceFile + " " + lcRenameFileName + " " + lcRenamedFilePath + " Zip File : " + lcZipFilePath);
                            }
                        }
                    }
                }

                // The body is built with AppendLine text, so it is sent as plain text.
                mail.IsBodyHtml = false;

                Boolean blnEnableSSL = false;
                if ((ConfigurationManager.AppSettings["EnableSsl"] != null))
                {
                    blnEnableSSL = (ConfigurationManager.AppSettings["EnableSsl"].ToLower() == "true");
                }

                // Host, port, SSL and credentials all come from the SMTP configuration section
                // rather than from app settings.
                SmtpClient smtp = new SmtpClient
                {
                    Host = smtpSection.Network.Host,
                    Port = smtpSection.Network.Port,
                    EnableSsl = smtpSection.Network.EnableSsl,
                    UseDefaultCredentials = false,
                    Credentials = new NetworkCredential(smtpSection.Network.UserName, smtpSection.Network.Password),
                };

                mail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                // Send throws on failure, and the outer catch then deletes the client's files and
                // returns "01~".
                smtp.Send(mail);
                // Disposing the message releases the attachment file streams, which has to happen
                // before the files are deleted below.
                mail.Dispose();
                mail = null;
                smtp.Dispose();
                smtp = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
                if (lcClientCode == "")
                {
                    lcerrmsg2 = ("99~Form 10DB Sent Successfully on your registered email id " + lcEmailId);
                }
                else
                {
                    // Every Contract file whose name holds the client code is deleted, removing
                    // both the original archives and the renamed attachments.
                    var lcFileList = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract")).Select(file => Path.GetFileName(file)).ToArray();
                    for (int i = 0; i < lcFileList.Count(); i++)
                    {
                        lcFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract") + "\\" + lcFileList[i];

                        if (("_" + lcFileList[i]).Contains("_" + lcClientCode.Trim() + "_"))
                        {
                            System.IO.File.Delete(lcFilePath);
                        }
                    }
                    lcerrmsg2 = ("99~Contract Note Sent Successfully on your registered email id " + lcEmailId);
                }
            }
            catch (System.Exception ex)
            {
                // Cleanup also runs on failure. With an empty client code the filter becomes "__",
                // so here it removes Contract files whose name begins with "_" or contains "__".
                var lcFileList = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract")).Select(file => Path.GetFileName(file)).ToArray();
                for (int i = 0; i < lcFileList.Count(); i++)
                {
                    lcFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract") + "\\" + lcFileList[i];
                    if (("_" + lcFileList[i]).Contains("_" + lcClientCode.Trim() + "_"))
                    {
                        System.IO.File.Delete(lcFilePath);
                    }
                }
                // The error message carries the exception text and the last entry names, and is
                // returned with an "01~" status.
                lcerrmsg2 = ("01~Exception in method SenEmail ERROR : " + ex.Message.ToString() + " Trace : " + ex.StackTrace.ToString()
                    + lcFileName + " " + zName + " " + lcFileName1 + " " + zName1 + " "
                    + lcFileName2 + " " + zName2 + " " + lcZippSourceFile + " " + lcRenameFileName + " " + lcRenamedFilePath);
                WriteMessageLog(lcerrmsg2);
            }
            // Kill releases oConn here, and the callers call Kill again after this returns.
            Kill(oConn);
            return (lcerrmsg2);
        }

    }
}
