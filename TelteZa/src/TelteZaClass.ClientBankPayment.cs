/*
 * Serves client payment screens from an Oracle database. It reads a client's bank accounts,
 * profile, accepted payment modes, head-office firm banks and upcoming payment requests, saves a
 * new payment request, checks a request's status and lists digital contracts in a date range.
 * Every method returns a string whose first two characters are a status code, "99" for success and
 * "01" for failure, with further parts joined by '~'. Each query method first passes a gate call
 * (Initconnection or OptionHistory) whose reply must start with "99". It then runs SQL through the
 * shared oConn, checks oConn.gcErrormessage after each call, and finishes by calling Kill on that
 * connection. Firm and client codes spliced into SQL text go through EscapeSqlLiteral.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Web;
using ldNSDLDLL;
using System.Web.UI;
using System.Text;
using System.Security.Cryptography;
using System.Data;
using clientlevel;
using System.Web.Security;

using System.Data.OleDb;
using System.Web.UI.WebControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using System.Reflection;
using System.Diagnostics;
using System.Globalization;
using System.Net.Mail;
using FTApiCall;
using clientlevel.Thinclientlevel;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using Razorpay.Api;
using Razorpay.Api.Errors;
using Model;
using TelteZa.DAL;
using Ionic.Zip;
using System.Security.Principal;


namespace TelteZa
{
    public partial class TelteZaClass
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null stays null, and string concatenation then inserts nothing between
        /// the quotes.
        /// </summary>
        private static string EscapeSqlLiteral(string lcValue)
        {
            return lcValue == null ? null : lcValue.Replace("'", "''");
        }

        /// <summary>
        /// Builds one reply holding five JSON tables for a client: bank accounts, payment requests,
        /// profile/address, visible payment modes and head-office firm banks. Each section runs its
        /// own query, and a failing section is only logged. Its slot in the reply stays empty while
        /// the overall code stays "99". Only a failed Initconnection or an exception turns the
        /// reply into an "01" message.
        /// </summary>
        public string getClientBankDetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientcode, string lcLoginDate,
                                           string lcStartdate, string lcEnddate, string lcDataString)
        {
            clientlevel.Thinclientlevel.Clientlogin oClientlogin = new clientlevel.Thinclientlevel.Clientlogin();
            string lcReport = lcFirmNumber + "," + lcFinancialYear + "," + lcBranchId + "," + lcClientcode + "," + lcLoginDate + "," +
                              lcStartdate + "," + lcEnddate + "," + lcDataString;

            // The section strings start empty, so a section that fails still leaves its slot in
            // the final '~'-joined reply, just with nothing in it.
            string lsMessage = "", lcErrormessage = "", lcBankFilter = "", lcAddressFilter = "", lcPaymodeFilter = "", lcPaymodeFilter1 = "", lcFirmBranchFilter = "";
            DataTable ldt = new DataTable();
            StringBuilder sbQuery = new StringBuilder();
            try
            {
                // No query runs unless this reply starts with "99". Any other code skips straight
                // to the init-error branch below.
                lcErrormessage = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);

                //------------------------  For Bank ------------------

                if (lcErrormessage.Substring(0, 2) == "99")
                {

                    sbQuery = new StringBuilder();
                    // The CTE collects the client's accounts from both Clientbank and Accountbank.
                    // CIFSCCODE is filled with an empty literal in both halves, so it carries no
                    // IFSC value.
                    sbQuery.Append("With Bank as  ");
                    sbQuery.Append("(Select Clientbank.Bankcode as Bankcode, Clientbank.Bankname as Bankname, Clientbank.BankAccountNumber as BankAccountNumber, '' as CIFSCCODE,Clientbank.oowncode as oowncode from Clientbank  ");
                    sbQuery.Append("where Clientbank.firmnumber = '" + EscapeSqlLiteral(lcFirmNumber) + "' and Clientbank.oowncode = '" + EscapeSqlLiteral(lcClientcode) + "' ");

                    sbQuery.Append("union all ");
                    sbQuery.Append("Select Accountbank.Bankcode as Bankcode, Accountbank.Bankname as Bankname, Accountbank.Acnumber as BankAccountNumber, '' as CIFSCCODE,Accountbank.oowncode as oowncode from Accountbank  ");
                    sbQuery.Append("where Accountbank.firmnumber = '" + EscapeSqlLiteral(lcFirmNumber) + "' and Accountbank.oowncode = '" + EscapeSqlLiteral(lcClientcode) + "')  ");
                    // Grouping on every column merges identical accounts found in both tables into
                    // one row with Cnt 2. Ordering by Cnt descending puts accounts recorded in
                    // both places first.
                    sbQuery.Append("select Bankcode, Bankname,BankAccountNumber,CIFSCCODE,oowncode,count(*) as Cnt from Bank group by Bankcode, Bankname,BankAccountNumber,CIFSCCODE,oowncode having count(*) > 0 ");
                    sbQuery.Append("order by Cnt desc ");

                    ldt = oConn.Ld_Datatable(sbQuery.ToString());
                    lcErrormessage = oConn.gcErrormessage;

                    // The error text from oConn is checked after every query. Its first two
                    // characters decide between converting the table to JSON and logging.
                    if (oConn.gcErrormessage.Substring(0, 2) == "99")
                    {
                        lcBankFilter = DataTableToJSONWithJSONNet(ldt);
                    }
                    else
                    {
                        // The error is logged but the method goes on to the next section, so
                        // bankFilter stays empty in the reply.
                        lsMessage = "01~Error in Client Bank Query in Method : " +
                           System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine +
                            "Error : " + lcErrormessage.Substring(2);
                        WriteMessageLog(lsMessage);
                    }

                    //------------------------  For Profile  ------------------

                    sbQuery = null;
                    sbQuery = new StringBuilder();

                    // The profile row combines the client's term code, address lines, phones, PAN,
                    // date of birth (as dd/MM/yyyy text), email and status from five tables keyed
                    // on firm number and client code.
                    sbQuery.Append("Select Ldfibs.cTermcode, Accountaddressdetail.ADDRESS1, Accountaddressdetail.ADDRESS2, Accountaddressdetail.ADDRESS3, ");
                    sbQuery.Append("       Accountaddressdetail.City, Accountaddressdetail.Pincode, Accountaddressdetail.Country, Accountaddressdetail.tel1, ");
                    sbQuery.Append("       Accountaddressdetail.tel2, Accountaddressdetail.tel3, Accountaddressdetail.Mobile, Accountaddressdetail.cState, ");
                    sbQuery.Append("       Accountaddressdetail.Pangir, To_Char(tblClientuccdetail.dDateofBirth, 'dd/MM/yyyy') as dDateofBirth, ");
                    sbQuery.Append("       Clemaildetail.Email, Ldfibs.code, accountgensplit.Cstatus ");
                    sbQuery.Append("  from Ldfibs Ldfibs, Accountaddressdetail Accountaddressdetail, ");
                    sbQuery.Append("       tblClientuccdetail tblClientuccdetail, Clemaildetail Clemaildetail, ");
                    sbQuery.Append("       accountgensplit accountgensplit ");
                    sbQuery.AppendFormat(" Where ldfibs.firmnumber = '{0}' ", EscapeSqlLiteral(lcFirmNumber));
                    sbQuery.AppendFormat("       and Ldfibs.Oowncode = '{0}'", EscapeSqlLiteral(lcClientcode));
                    // The Oracle (+) markers make these outer joins. A client with no address,
                    // UCC, email or status row still returns its Ldfibs row, with nulls in those
                    // columns.
                    sbQuery.Append("       and Ldfibs.firmnumber = Accountaddressdetail.firmnumber(+) ");
                    sbQuery.Append("       and Ldfibs.Oowncode = Accountaddressdetail.Oowncode(+) ");
                    sbQuery.Append("       and Ldfibs.firmnumber = tblClientuccdetail.cfirmnumber(+) ");
                    sbQuery.Append("       and Ldfibs.Oowncode = tblClientuccdetail.cClientcode(+) ");
                    sbQuery.Append("       and Ldfibs.firmnumber = accountgensplit.firmnumber(+) ");
                    sbQuery.Append("       and Ldfibs.Oowncode = accountgensplit.oowncode(+) ");
                    sbQuery.Append("       and Ldfibs.firmnumber = Clemaildetail.firmnumber(+) ");
                    sbQuery.Append("       and Ldfibs.Oowncode = Clemaildetail.Oowncode(+)");


                    ldt = oConn.Ld_Datatable(sbQuery.ToString());
                    lcErrormessage = oConn.gcErrormessage;

                    if (oConn.gcErrormessage.Substring(0, 2) == "99")
                    {
                        lcAddressFilter = DataTableToJSONWithJSONNet(ldt);
                    }
                    else
                    {
                        lsMessage = "01~Profile Query Error in Method : " +
                              System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine +
                               "Error : " + lcErrormessage.Substring(2);
                        WriteMessageLog(lsMessage);
                    }

                    //------------------------  For Payment Modes  ------------------

                    sbQuery = null;
                    sbQuery = new StringBuilder();
                    ldt = new DataTable();

                    // Lists only payment modes flagged visible (nvisible = 1), alphabetically,
                    // under the column name str1.
                    sbQuery.Append("select cacceptedmode as str1 ");
                    sbQuery.Append(" from tblpaymodelookup tblpaymodelookup ");
                    sbQuery.Append(" where tblpaymodelookup.nvisible = 1 ");
                    sbQuery.Append(" order by tblpaymodelookup.cacceptedmode");

                    ldt = oConn.Ld_Datatable(sbQuery.ToString());
                    lcErrormessage = oConn.gcErrormessage;

                    if (oConn.gcErrormessage.Substring(0, 2) == "99")
                    {
                        lcPaymodeFilter1 = DataTableToJSONWithJSONNet(ldt);
                        ldt = null;
                    }
                    else
                    {
                        lsMessage = "01~Payment Mode Error in Method : " +
                              System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine +
                               "Error : " + lcErrormessage.Substring(2);
                        WriteMessageLog(lsMessage);
                    }

                    //------------------------  For Firm Branch  ------------------

                    sbQuery = null;
                    sbQuery = new StringBuilder();
                    ldt = new DataTable();

                    // Returns the firm's bank codes registered for the branch code 'H.O.'.
                    sbQuery.Append("select cBankcode ");
                    sbQuery.Append("  from tblBankBranchReq tblBankBranchReq ");
                    sbQuery.AppendFormat(" where tblBankBranchReq.Cfirmnumber = '{0}' ", EscapeSqlLiteral(lcFirmNumber));
                    sbQuery.AppendFormat("   and tblBankBranchReq.cBankbranchcode='H.O.'", lcClientcode);

                    ldt = oConn.Ld_Datatable(sbQuery.ToString());
                    lcErrormessage = oConn.gcErrormessage;

                    if (oConn.gcErrormessage.Substring(0, 2) == "99")
                    {
                        lcFirmBranchFilter = DataTableToJSONWithJSONNet(ldt);
                        ldt = null;
                    }
                    else
                    {
                        lsMessage = "01~Firm Branch Query Error in Method : " +
                              System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine +
                               "Error : " + lcErrormessage.Substring(2);
                        WriteMessageLog(lsMessage);
                    }

                    //------------------------  For Payment request  ------------------


                    int sundayCount = 1;
                    // The defaults (+1 and +2 days) apply to Sunday through Wednesday. Thursday to
                    // Saturday override them below so that both derived dates land on weekdays.
                    int nCondition = 2;

                    // The login date must be exactly dd/MM/yyyy. Any other text throws here and
                    // the outer catch returns an "01~Exception" reply.
                    DateTime chkclDate = DateTime.ParseExact(lcLoginDate, "dd/MM/yyyy", new CultureInfo("en-US"));
                    // Day names come from the current culture. The English comparisons below match
                    // only when that culture's names are English; otherwise the defaults are kept.
                    dynamic day = CultureInfo.CurrentCulture.DateTimeFormat.DayNames[Convert.ToInt32(chkclDate.DayOfWeek)];
                    if (day == "Thursday")
                    {
                        // Thursday: the next date is Friday (+1), and the second date skips the
                        // weekend to Monday (+4).
                        sundayCount = 1;
                        nCondition = 4;

                    }
                    else if (day == "Friday")
                    {
                        // Friday: +3 reaches Monday and +4 reaches Tuesday.
                        sundayCount = 3;
                        nCondition = 4;

                    }
                    else if (day == "Saturday")
                    {
                        // Saturday: +2 reaches Monday and +3 reaches Tuesday.
                        sundayCount = 2;
                        nCondition = 3;

                    }
                    // Worked example: a Friday login of 10/01/2025 gives lclDate 13/01 (Monday)
                    // and FXDate 14/01 (Tuesday). A Wednesday login gives Thursday and Friday.
                    DateTime lclDate = chkclDate.AddDays(sundayCount);
                    DateTime FXDate = chkclDate.AddDays(nCondition);

                    // The payment requests are read from the client-level component using the
                    // login date, the two derived dates, the shared connection and the client
                    // code. Success is judged from oConn.gcErrormessage afterwards.
                    ldt = oClientlogin.Paymentrequest(chkclDate, lclDate, FXDate, oConn,lcClientcode);
                    if (oConn.gcErrormessage.Substring(0, 2) == "99")
                    {
                        lcPaymodeFilter = DataTableToJSONWithJSONNet(ldt);
                    }
                    else
                    {
                        lsMessage = "01~Payment Request Client Level Method Call Error in Method : " +
                              System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine +
                               "Error : " + lcErrormessage.Substring(2);
                        WriteMessageLog(lsMessage);
                    }

                    // Reply layout: 99~banks~paymentRequests~profile~paymentModes~firmBranches.
                    // Callers split on '~' by position, so this order must not change.
                    lsMessage = "99~" + lcBankFilter + "~" + lcPaymodeFilter + "~" + lcAddressFilter + "~" + lcPaymodeFilter1 +
                        "~" + lcFirmBranchFilter;
                }
                else
                {
                    // Init failure: the reply carries the text after the two-character code of
                    // Initconnection's message.
                    lsMessage = "01~Init Connection Error in Method : " +
                           System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine +
                            "Error : " + lcErrormessage.Substring(2);
                    WriteMessageLog(lsMessage);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a bad login date, yields "01~" with the message and
                // stack trace. None of the sections gathered so far are returned.
                lsMessage = "01~Exception in Method : " +
                            System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine +
                             "Message : " + ex.Message.ToString() +
                             "~Error Trace : " + ex.StackTrace.ToString();
                WriteMessageLog(lsMessage);
            }
            // The cleanup runs on every path, success or failure, because both the catch and the
            // normal flow fall through to it.
            oClientlogin = null;
            Kill(oConn);
            return lsMessage;
        }

        #region Set Payment Deatails
        /// <summary>
        /// Saves one payment request taken from a '|'-separated record. The record is validated,
        /// turned into a one-row table and written as an XML file with schema under the app's
        /// Download folder. The file is then handed to Clientlogin.PaymentReq_Save. The reply is
        /// "99~..." when the save reports true, and "01~..." for validation, save or exception
        /// failures.
        /// </summary>
        public string setPayementDetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string lcRecordString, string lcMenuName)
        {
            clientlevel.Thinclientlevel.Clientlogin oClientlogin = new clientlevel.Thinclientlevel.Clientlogin();
            string lcSql = null;
            DataTable dtPayReq = null;
            // A null record becomes an empty string so Split never sees null. The empty case is
            // still rejected just below.
            string[] sParam = (lcRecordString ?? "").Split('|');
            string lcErrormessage = "", lcHabitualerroMessage = "", payRequniqID = "";
            bool lbReqsave = true;
            string lsqueryString = lcFirmNumber + " " + lcFinancialYear + " " + lcBranchId + " " + lcDataString + " " + lcRecordString;
            // An empty record is rejected before any gate call or database work, with nothing to
            // disconnect.
            if (string.IsNullOrEmpty(lcRecordString))
            {
                lcErrormessage = "01~Record String is Empty";
                WriteMessageLog(System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine +
                            "Message : " + lcErrormessage);
                return lcErrormessage;
            }
            else
            {
                try
                {
                    // sParam[2] is the client code. The gate must answer with a reply starting
                    // with "99" before anything is validated or saved.
                    lcHabitualerroMessage = OptionHistory(lcFirmNumber, sParam[2], "Query Data", "Save Payment Request Details",
                        "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
                    if (lcHabitualerroMessage.Substring(0, 2) != "99")
                    {
                        oClientlogin = null;
                        oConnDisconnnect();
                        Kill(oConn);
                        // The two-character code is prepended to the full message, so a reply
                        // "01~Denied" comes back as "0101~Denied".
                        return lcHabitualerroMessage.Substring(0, 2) + lcHabitualerroMessage;
                    }
                    // The field checks run only when the record has more than five fields. Each
                    // failing check appends a line, and any non-blank result skips the save and is
                    // returned as is.
                    if (sParam.Length > 5)
                    {
                        if (string.IsNullOrWhiteSpace(sParam[5]))
                        {
                            lcErrormessage += "01~Invalid Account Number !!!" + Environment.NewLine;
                        }
                        if (string.IsNullOrWhiteSpace(sParam[1]))
                        {
                            lcErrormessage += "~Invalid Bank Code !!!" + Environment.NewLine;
                        }
                        if (string.IsNullOrWhiteSpace(sParam[4]))
                        {
                            lcErrormessage += "~Invalid Payment Mode !!!" + Environment.NewLine;
                        }
                    }
                    if (string.IsNullOrWhiteSpace(lcErrormessage))
                    {
                        dtPayReq = new DataTable();
                        dtPayReq.TableName = "dtPymtReq";
                        // One-row table whose column names and types are what PaymentReq_Save
                        // reads from the XML file. Renaming a column or changing its type changes
                        // the file that method receives.
                        dtPayReq.Columns.AddRange(new DataColumn[]{
                    new DataColumn("Token", typeof(int)),
                    new DataColumn("BankCode",typeof(string)),
                    new DataColumn("ClientCode",typeof(string)),
                    new DataColumn("ReceivedAmt", typeof(double)),
                    new DataColumn("FirmBank",typeof(string)),
                    new DataColumn("PaymentMode",typeof(string)),
                    new DataColumn("BankAccNumber",typeof(string)),
                     new DataColumn("NIntraDay",typeof(int)),
                     new DataColumn("cIfsccode",typeof(string)),
                  new DataColumn("nSource",typeof(int))
                     });
                        DataRow dr = dtPayReq.NewRow();
                        // The record is read by position up to sParam[8]. A record with fewer than
                        // nine fields throws here, and the catch returns "01~" with the exception
                        // message.
                        dr["Token"] = Convert.ToDouble(sParam[0]);
                        dr["BankCode"] = sParam[4];
                        dr["ClientCode"] = sParam[2];
                        dr["ReceivedAmt"] = sParam[3];
                        dr["FirmBank"] = sParam[7];
                        dr["PaymentMode"] = sParam[5];
                        dr["BankAccNumber"] = sParam[6];
                        // Fixed values: NIntraDay is 0 and nSource is 2 for every request saved
                        // here.
                        dr["NIntraDay"] = 0;
                        dr["cIfsccode"] = sParam[8];
                        dr["nSource"] = 2;
                        dtPayReq.Rows.Add(dr);
                        // The table is passed through GetNullFilledDataTableForXML before it is
                        // serialized.
                        dtPayReq = GetNullFilledDataTableForXML(dtPayReq);
                        // The random suffix gives each request its own file name in the Download
                        // folder, e.g. PayReq plus the value from GetRandomFileName.
                        payRequniqID = "PayReq" + GetRandomFileName();
                        string lcLoadpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", payRequniqID + ".xml");

                        string lcUploadPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download") + "\\";

                        // The schema is written with the data so the reader gets the column types
                        // along with the values.
                        dtPayReq.WriteXml(lcLoadpath, XmlWriteMode.WriteSchema);

                        lcHabitualerroMessage = OptionHistory(lcFirmNumber, sParam[2], "Query Data", "Save Payment Request Details",
                                                      "0", "5", "", lcDataString,lcFinancialYear,lcBranchId);
                        lbReqsave = false;
                        // The full file path and the Download folder (with a trailing backslash)
                        // are both passed, together with branch id, shared connection and client
                        // code. A false result is reported as an "01" failure and logged.
                        lbReqsave = oClientlogin.PaymentReq_Save(lcLoadpath, lcUploadPath, 0, lcBranchId, oConn, sParam[2]);
                        if (!lbReqsave)
                        {
                            lcErrormessage = "01~Could not Save the Payment Request Entry";
                            WriteMessageLog(lcErrormessage);
                        }
                        else
                        {
                            lcErrormessage = "99~Payment Request Entry Saved Successfully";
                        }
                        dtPayReq = null;
                        oClientlogin = null;
                        Kill(oConn);
                    }
                    // Reached on both the saved and the validation-failed paths. It disconnects
                    // before returning whatever message was built.
                    oConnDisconnnect();
                    oClientlogin = null;
                    Kill(oConn);
                    return lcErrormessage;

                }
                catch (Exception e)
                {
                    oConnDisconnnect();
                    // lcSql is never assigned in this method, so the logged query is empty.
                    WriteMessageLog("Payrequniq : " + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace.ToString() + Environment.NewLine + "Query : " + lcSql + Environment.NewLine + "Record String : " + lcRecordString);
                    oClientlogin = null;
                    Kill(oConn);
                    return "01~" + e.Message;
                }
            }
        }
        #endregion

        /// <summary>
        /// Looks up the client's unprocessed ('N') payment request for the given day in
        /// tblpayrequest. It opens the connection through Initconnection, returns the init error if
        /// that fails, and returns "99" on the normal path. An exception returns an "01~" message
        /// that includes the query text.
        /// </summary>
        private string CheckPaymentRequestStatus(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientcode, string lcRequestDate, string lcDataString)
        {
            string lcReport = "Firm Number : " + lcFirmNumber + " Financial Year : " + lcFinancialYear + " Client Code : " + lcClientcode +
                              " Branch Id : " + lcBranchId + " Request Date : " + lcRequestDate;

            string lsMessage = "", lcSql = "", lcErrormessage = "", lcReqpro = "";
            DateTime dclrequestdate = new DateTime();
            // The request date is parsed outside the try, so text not in exact dd/MM/yyyy form
            // throws to the caller instead of producing an "01" reply.
            dclrequestdate = DateTime.ParseExact(lcRequestDate, "dd/MM/yyyy", new CultureInfo("en-US"));
            DataTable ldt = new DataTable();

            try
            {
                lcErrormessage = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);

                // On init failure the two-character code is prepended to the full message, e.g.
                // "01~x" is returned as "0101~x".
                if (lcErrormessage.Substring(0, 2) != "99")
                {
                    oConnDisconnnect();
                    Kill(oConn);
                    return lcErrormessage.Substring(0, 2) + lcErrormessage;
                }

                lcSql = "select tblpayrequest.crequestprocessed from tblpayrequest ";
                lcSql = lcSql + "where tblpayrequest.cclientcode ='" + EscapeSqlLiteral(lcClientcode) + "' ";
                // The raw request date string is compared through to_date, so it must already be
                // in day/month/year order.
                lcSql = lcSql + "and tblpayrequest.drequestdate = to_date('" + EscapeSqlLiteral(lcRequestDate) + "' ,'dd/MM/YYYY') ";
                lcSql += "and tblpayrequest.crequestprocessed = 'N'";

                ldt = oConn.Ld_Datatable(lcSql);
                lcErrormessage = oConn.gcErrormessage;
                // Only the first row's first column is read, and only when the query succeeded and
                // returned rows.
                if (lcErrormessage.Substring(0, 2) == ("99"))
                {
                    if (ldt != null)
                    {
                        if (ldt.Rows.Count > 0)
                        {
                            lcReqpro = ldt.Rows[0][0].ToString();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                oConnDisconnnect();
                lsMessage = "01~Payrequniq : " + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace.ToString() + Environment.NewLine + "Query : " + lcSql + Environment.NewLine + "Record String : " + lcReport;
                WriteMessageLog(lsMessage);
                Kill(oConn);
                return lsMessage;
            }
            // After a successful init the reply is "99" whether or not a pending request row was
            // found.
            Kill(oConn);
            return "99";
        }

        #region Get Digital Contracts Lookup
        /// <summary>
        /// Lists a client's distinct contracts between two dd/MM/yyyy dates as JSON. The
        /// OptionHistory gate must answer with a reply starting with "99" first. The reply is
        /// "99~json" when rows exist, "01~Contract Details Not Found" when none exist, and "01~"
        /// plus the error text otherwise.
        /// </summary>
        public string getDigitalContractsLookup(string lcFirmNumber, string lcClientCode, string lcStartDate,
            string lcEndDate, string lcMenuName, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            string lcErrorMessage = "", lcMessage = "";
            DataTable ldtDigitalContractsLookup;
            // Both dates are parsed before the try. A badly formed date throws to the caller
            // instead of returning an "01" reply.
            DateTime lcsdate = DateTime.ParseExact(lcStartDate, "dd/MM/yyyy", new CultureInfo("en-US"));
            DateTime lcedate = DateTime.ParseExact(lcEndDate, "dd/MM/yyyy", new CultureInfo("en-US"));


            string lcReport = lcFirmNumber + "," + lcClientCode + "," + lcStartDate + "," + lcEndDate + "," + lcMenuName + "," +
                              lcFinancialYear + "," + lcDataString + "," + lcBranchId + "," + lcDataString;
            try
            {
                lcErrorMessage = OptionHistory(lcFirmNumber, lcClientCode, "Query Data", "View Digital Contract", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
                if (lcErrorMessage.Substring(0, 2) == "99")
                {
                    StringBuilder lcqryDigitalContractsLookup = new StringBuilder();

                    lcqryDigitalContractsLookup.Append("Select Distinct Contract.Exchange,");
                    lcqryDigitalContractsLookup.Append("                Exgroup.Booktype,");
                    lcqryDigitalContractsLookup.Append("                Contract.Vallan,");
                    lcqryDigitalContractsLookup.Append("                Contract.Contract,");
                    lcqryDigitalContractsLookup.Append("                Contract.ContractDate as ContDate,");
                    // cSelect is a constant 'N' column added to every row.
                    lcqryDigitalContractsLookup.Append("                'N' as cSelect,");
                    lcqryDigitalContractsLookup.Append("                Tblproduct.Cproductdescription as ProdDesc,");
                    lcqryDigitalContractsLookup.Append("                Tblproduct.NPRODUCTCODE as ProdCd");
                    lcqryDigitalContractsLookup.Append("  From Exgroup, Contract, Tblproduct");
                    lcqryDigitalContractsLookup.AppendFormat(" where Contract.Firmnumber = '{0}' ", EscapeSqlLiteral(lcFirmNumber));
                    lcqryDigitalContractsLookup.AppendFormat("   and Contract.Code = '{0}' ", EscapeSqlLiteral(lcClientCode));
                    // The dates are written from the parsed DateTime values, not from the caller's
                    // text, and placed inside Oracle to_date calls.
                    lcqryDigitalContractsLookup.AppendFormat("   and Contract.Contractdate >= to_date('{0}', 'dd/mm/yyyy')", lcsdate.ToString("dd/MMM/yyyy"));
                    lcqryDigitalContractsLookup.AppendFormat("   and Contract.Contractdate <= to_date('{0}', 'dd/mm/yyyy')", lcedate.ToString("dd/MMM/yyyy"));
                    lcqryDigitalContractsLookup.Append("   and Tblproduct.cFirmnumber = Contract.Firmnumber");
                    lcqryDigitalContractsLookup.Append("   and Contract.Nproductcode = Tblproduct.NPRODUCTCODE");
                    lcqryDigitalContractsLookup.Append("   and Contract.Exchange = Exgroup.Code");
                    lcqryDigitalContractsLookup.Append("   and Contract.Egroup = Exgroup.Groupcode");
                    // Contracts whose number begins with '-' are left out of the list.
                    lcqryDigitalContractsLookup.Append("   and substr(Contract, 1, 1) <> '-'");
                    lcqryDigitalContractsLookup.Append(" Order By ContDate");

                    ldtDigitalContractsLookup = oConn.Ld_Datatable(lcqryDigitalContractsLookup.ToString());
                    if (oConn.gcErrormessage.Substring(0, 2) == "99")
                    {
                        // An empty result is treated as a failure code so the caller can show the
                        // not-found text.
                        if (ldtDigitalContractsLookup.Rows.Count == 0)
                        {
                            lcMessage = "01~Contract Details Not Found";
                        }
                        else
                        {
                            lcMessage = "99~" + DataTableToJSONWithJSONNet(ldtDigitalContractsLookup);
                        }
                    }
                    else
                    {
                        lcMessage = "01~" + oConn.gcErrormessage.Substring(2);
                        WriteMessageLog(lcMessage);
                    }
                }
                else
                {
                    // Gate failure: the text after the gate reply's two-character code is returned
                    // and logged.
                    lcMessage = "01~" + lcErrorMessage.Substring(2);
                    WriteMessageLog(lcMessage);
                }
            }
            catch (Exception ex)
            {
                // The catch disconnects and logs, then falls through to the common cleanup below,
                // so disconnect runs twice on that path.
                oConnDisconnnect();
                lcMessage = "01~Exception in method getDigitalContractlookup, ERROR  : " + ex.Message.ToString() +
                                " Trace : " + ex.StackTrace.ToString();

                WriteMessageLog(lcMessage);
            }
            // Runs on every path that does not throw before the try: disconnect and then Kill,
            // after which the reply is returned.
            oConnDisconnnect();
            Kill(oConn);
            return lcMessage;
        }
        #endregion



    }//-------------------  end Class  

}
