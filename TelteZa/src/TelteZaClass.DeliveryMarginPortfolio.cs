/*
 * Serves several client reports (ultimate delivery and margin status, SPAN margin breakup,
 * portfolio returns, ageing across year) by logging the request through OptionHistory, calling a
 * clientlevel Clientlogin object against the shared oConn connection, and then reading
 * oConn.gcErrormessage, where a value starting with "99" means success. Results are written as XML
 * files under the application's Download folder, and most of them are then zipped by fnZipData.
 * Table data is also serialized to JSON and joined into a "~"-separated reply that starts with
 * "99~". Failures are logged through WriteMessageLog and returned either as the library's own
 * message or as an "01~" string. EscapeSqlValue, ErrorHandle and NextTradedDate are shared helpers
 * for building queries, checking status and stepping dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Reflection;
using System.Linq.Expressions;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Configuration;
using System.Collections;
using System.IO;
using System.Xml;
using System.Text;
using clientlevel;
using System.Globalization;
using Newtonsoft.Json;
using System.Diagnostics;

namespace TelteZa
{
    public partial class TelteZaClass
    {
        /// <summary>
        /// Get Ultimate Delivery And Margin Status Liability
        /// </summary>
        public string getUltimateDelvStatus(string lcClientcode, string ldPoaDate, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString, string lcMenuName,
                                            out System.IO.MemoryStream loLogo, out string loCompanyDetails, out string tcDLLError, out string lcClientName, out string lcTerminalCode)
        {
            // Returns the path of an XML file holding the delivery status table on success, not a
            // "99~" string; failures return the error text from oConn or an "01~Exception Error"
            // string. The logo stream, company details, client name and terminal code come back
            // through out parameters, and lcParam only adds the inputs to logged errors.
            var lcParam = lcClientcode + "," + ldPoaDate + "," + lcFirmnumber + "," + lcFinancialYear + "," + lcBranchId + "," + lcDataString + "," + lcMenuName;   // Method parameter values
            string loErr;                                       // For Optionhistory Updation
            System.Data.DataTable loDt, loDt2, dtUltDetails, loDt1;                                      // For Datatable Values
            clientlevel.Thinclientlevel.Clientlogin loObj = new clientlevel.Thinclientlevel.Clientlogin();
            // Out parameters must be assigned before any return, so each gets an empty or null
            // value here, before the try; every failure return leaves them at these defaults.
            lcClientName = "";
            lcTerminalCode = "";
            dtUltDetails = null;
            loDt1 = new System.Data.DataTable();                // Initializing Same Datatable
            tcDLLError = "";                                    // Error String Initialization
            loLogo = null;                                      // Logo Initialization
            loCompanyDetails = null;                            // Company Details Initialization
            string lcErrorMsg = "";                             // Init Return Method Value
            string lcParamSetUp = string.Empty;                 // Parameter Value for the tblsetup Querying Percentage and NAV Required
            int lnAngleselection = 1;                           // Setting in Initialization of parameters in spUltimateDelvStatus     
            int lnProductgroup = 0;                             // Setting in Initialization of parameters in spUltimateDelvStatus
            DateTime lPodate = new DateTime();                  // Setting in Initialization of parameters in spUltimateDelvStatus
            // The date must be exactly dd/MM/yyyy; since this parse sits outside the try, a
            // malformed or null date throws to the caller instead of producing an "01~" reply.
            lPodate = DateTime.ParseExact(ldPoaDate, "dd/MM/yyyy", new CultureInfo("en-US"));
            StringBuilder strBuildSP = new StringBuilder();
             
            try
            {
                tcDLLError = "";
                loLogo = null;
                loCompanyDetails = null;
                //Option History Updation
                loErr = OptionHistory(lcFirmnumber, lcClientcode, "Query Data", lcMenuName + " - PDF", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
                // A result starting with "99" means the history entry was written, and only then
                // is the delivery table fetched; otherwise execution continues past this block to
                // the client lookup.
                if (loErr.Substring(0, 2) == "99")
                {
                    // The connection is reopened before the library call, and the call's status is
                    // read back from oConn.gcErrormessage rather than from a return value.
                    loErr = Initconnection(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
                    dtUltDetails = loObj.NetFinaldelivery(lnAngleselection, lcFirmnumber, lPodate, lnProductgroup, lcClientcode, "", oConn, 1, "", 0, "", 0); // Method Value for Status of Liability Percentage

                    lcErrorMsg = oConn.gcErrormessage;
                    tcDLLError = oConn.gcErrormessage;
                    // Any status not starting with "99" ends the method: the error is logged with
                    // the inputs, the connection is killed and disconnected, and the library
                    // message is returned unchanged.
                    if (lcErrorMsg.Substring(0, 2) != "99")
                    {
                        WriteMessageLog("Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine + "Parameters : " + lcParam + Environment.NewLine + "Error : " + (lcErrorMsg));
                        loObj = null;
                        Kill(oConn);
                        oConnDisconnnect();
                        return lcErrorMsg;
                    }
                }

                // Looks up the client's print details through a filter on Ldfibs.Oowncode; the
                // client code passes through EscapeSqlValue, so any quote in it is doubled inside
                // the literal.
                loErr = Initconnection(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
                loDt1 = loObj.getClientprintinformation(oConn, "and Ldfibs.Oowncode = '" + EscapeSqlValue(lcClientcode) + "'", 1, 0, 0);

                lcErrorMsg = oConn.gcErrormessage;
                if (lcErrorMsg.Substring(0, 2) != "99")
                {
                    WriteMessageLog("Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine + "Parameters : " + lcParam + Environment.NewLine + "Error : " + (lcErrorMsg));
                    loObj = null;
                    Kill(oConn);
                    oConnDisconnnect();
                    return lcErrorMsg;
                }
                // Only the first matching row is read; with no rows the client name and terminal
                // code stay empty strings.
                if (loDt1.Rows.Count > 0)
                {
                    lcClientName = loDt1.Rows[0]["CCLIENTNAME"].ToString();
                    lcTerminalCode = loDt1.Rows[0]["CTERMCODE"].ToString();
                }
                // For Logo image getting from the ldfibs
                loErr = Initconnection(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
                // Reads the firm's logo image and special message; only the image column is used
                // below.
                string loSqlQuery = " Select pContractLogoImage as pContractLogoImage,  cSpecialMessage as SPECIALMSG from tblhtmlimage tblhtmlimage Where cFirmnumber='" + EscapeSqlValue(lcFirmnumber) + "'";
                loDt = oConn.Ld_Datatable(loSqlQuery);
                lcErrorMsg = oConn.gcErrormessage;
                // The logo, the company details and the XML output all happen inside this success
                // branch, so a path is returned only when this query succeeds.
                if (oConn.gcErrormessage.Substring(0, 2) == "99")
                {
                    if (loDt != null)
                    {
                        if (loDt.Rows.Count > 0)
                        {
                            // The column is read by its upper-case name, and DataTable lookup
                            // falls back to a case-insensitive match. A DBNull value becomes null
                            // through the as cast, which leaves loLogo null.
                            byte[] pcContractLogoImage = loDt.Rows[0]["PCONTRACTLOGOIMAGE"] as byte[];
                            if (pcContractLogoImage != null && pcContractLogoImage.Length > 0)
                            {
                                // The bytes are copied into a new stream whose position is left at
                                // its end after Write, so a reader has to seek back to zero or use
                                // ToArray.
                                MemoryStream lcMemoryStraem = new MemoryStream();
                                lcMemoryStraem.Write(pcContractLogoImage, 0, pcContractLogoImage.Length);
                                loLogo = lcMemoryStraem;
                            }
                        }
                    }

                    #region Queries For CompanyDetails In Client Contract Copy
                    // Builds one pipe-joined string of firm name, addresses, web and mail
                    // contacts, fax and phone, compliance contacts, five statement lines, CIN and
                    // PAN, using the trim and || operators of the database's SQL. The three tables
                    // are joined on firm number and restricted to the LDBO operator row and to the
                    // requested financial year in both tblFirmoper and tblSetupparameters.
                    strBuildSP = new StringBuilder();
                    strBuildSP.Append(" Select trim(tblFirmcreation.Cfirmname)||'|'|| trim(tblFirmcreation.cAddress1)||'|'|| trim(tblFirmcreation.cAddress2)||'|'||");
                    strBuildSP.Append(" trim(tblFirmcreation.cAddress3)||'|'|| trim(tblSetupparameters.cWebsite)||'|'|| ");
                    strBuildSP.Append(" trim(tblSetupparameters.cEmailid)||'|'|| trim(tblFirmcreation.cRegAddress1)||'|'||");
                    strBuildSP.Append(" trim(tblFirmcreation.cRegAddress2)||'|'|| trim(tblFirmcreation.cRegAddress3)||'|'||");
                    strBuildSP.Append(" trim(tblFirmcreation.cFaxNumber)||'|'||trim(tblFirmcreation.cTelephoneNumber)||'|'||");
                    strBuildSP.Append(" trim(tblFirmcreation.cComplianceofficer)||'|'||trim(tblFirmcreation.cComplianceemailid)||'|'||trim(tblFirmcreation.ccompliancecontact)||'|'||");
                    strBuildSP.Append(" trim(tblSetupparameters.cMarStatement1)||'|'||trim(tblSetupparameters.cMarStatement2)||'|'||trim(tblSetupparameters.cMarStatement3)||'|'||trim(tblSetupparameters.cMarStatement4)||'|'||trim(tblSetupparameters.cMarStatement5)||'|'||");
                    strBuildSP.Append(" trim(tblsetupparameters.cCinnumber)||'|'||trim(tblsetupparameters.Cpangir)");
                    strBuildSP.Append(" from tblFirmcreation tblFirmcreation, tblSetupparameters tblSetupparameters,tblFirmoper tblFirmoper ");
                    strBuildSP.AppendFormat(" Where tblFirmcreation.cUserFirmCode = '{0}'", EscapeSqlValue(lcFirmnumber));
                    strBuildSP.Append(" and tblFirmcreation.cUserFirmcode = tblSetupparameters.cFirmnumber ");
                    strBuildSP.Append(" and tblFirmoper.cFirmnumber=tblFirmcreation.cUserFirmcode ");
                    strBuildSP.AppendFormat(" and tblFirmoper.cOperator ='{0}' and tblFirmoper.cLdfy = '{1}'", "LDBO", EscapeSqlValue(lcFinancialYear));
                    strBuildSP.AppendFormat(" and tblSetupparameters.cFayear = '{0}'", EscapeSqlValue(lcFinancialYear));
                    loDt2 = oConn.Ld_Datatable(strBuildSP.ToString());
                    lcErrorMsg = oConn.gcErrormessage;
                    if (oConn.gcErrormessage.Substring(0, 2) == "99")
                    {
                        // Only the first column of the first row is taken; with no row, a string
                        // of bare pipes is returned so that a caller splitting on the pipe still
                        // gets empty fields.
                        if (loDt2 != null && loDt2.Rows.Count > 0)
                            loCompanyDetails = loDt2.Rows[0][0].ToString();
                        else
                            loCompanyDetails = "|||||||||||||||||||||";
                    }

                    #endregion
                    else
                    {
                        // This else pairs with the company details status check above and returns
                        // that query's error.
                        WriteMessageLog("Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine + "Parameters : " + lcParam + Environment.NewLine + "Error : " + (lcErrorMsg));
                        loObj = null;
                        Kill(oConn);
                        oConnDisconnnect();
                        return lcErrorMsg;
                    }
                    #region Printing Into Local Directory to get URL Through Logobhandler
                    // WriteXml needs a named table, so the name is set first, and the schema is
                    // written too so the file can be read back with its column types. A new GUID
                    // in the file name keeps concurrent calls from writing to the same file.
                    dtUltDetails.TableName = "Ultimate";
                    string FName = "FinLed_" + System.Guid.NewGuid().ToString() + ".xml";
                    string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", FName);
                    dtUltDetails.WriteXml(path, XmlWriteMode.WriteSchema);
                    #endregion
                    loObj = null;
                    Kill(oConn);
                    oConnDisconnnect();
                    return path;
                }
                else
                {
                    // Reached when the logo query fails; its error is logged and returned.
                    WriteMessageLog("Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine + "Parameters : " + lcParam + Environment.NewLine + "Error : " + (lcErrorMsg));
                    loObj = null;
                    Kill(oConn);
                    oConnDisconnnect();
                    return lcErrorMsg;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends here: the connection is released, and an "01~" string
                // carrying the message, the stack trace and the last status is logged and
                // returned.
                oConnDisconnnect();
                lcErrorMsg = "01~" + "Exception Error" + ex.Message.ToString() + " " + ex.StackTrace.ToString() + " " + lcErrorMsg;
                WriteMessageLog("Exception ERROR : " + lcErrorMsg);
                Kill(oConn);
                loObj = null;
                return lcErrorMsg;
            }
        }

        /// <summary>
        /// Only builds and returns a query on tblexchangeparameters for the firm; nothing here runs
        /// it. An operation of "N" after trimming selects NSE, and any other value, empty included,
        /// selects BSE; a null operation throws from Trim.
        /// </summary>
        public string getMemberShipCode(string tcExchOperation, string lcFirmNumber)
        {
            string lcSql = string.Empty;
            lcSql += " select c.cexchangecode as EXCHANGE, c.coperation as OPERATION, c.cbookequalbrokerage as LBOOKEQUALBROKERAGE, c.cMemberShipCode as CMEMBERCODE ";
            lcSql = lcSql + " from tblexchangeparameters c where c.cfirmnumber = '" + EscapeSqlValue(lcFirmNumber) + "' ";
            if (tcExchOperation.Trim() == "N")
                lcSql += " and cExchangeCode='NSE'";
            else
                lcSql += " and cExchangeCode='BSE'";
            return lcSql;
        }
        #region ".GetClientSPanMargin DLL Part"

        /// <summary>
        /// DLL Development of Client SPAN Margin and Exposure Breakup jQuery Method Value into 
        /// the GetClientSPanMargin method into the clientdls
        /// </summary>
        public string getClientSpanMargin(string lcFromDate, int lnAngleselection, string lcClientCode, string lcMenuName, string lcBranchId, string p_sql)
        {
            #region Variable Declaration

            string sl_msg = "";
            string lcJsonData = "";
            // Firm number and data string start empty and are filled only from p_sql below; when
            // p_sql is empty they stay empty for the rest of the method.
            string lcFirmNumber = "";
            string lcDataString = "";
            string lcFinancialYear = "";

            // Both dates come from lcFromDate in dd/MM/yyyy form, and getLastTradeDate must return
            // that same form for the second parse; these parses sit outside the try, so bad input
            // throws to the caller.
            string lcExpiryDate = getLastTradeDate(lcFirmNumber, System.DateTime.ParseExact(lcFromDate, "dd/MM/yyyy", new CultureInfo("en-US")), 1);

            DateTime ldTransactionDate = System.DateTime.ParseExact(lcFromDate, "dd/MM/yyyy", new CultureInfo("en-US"));
            DateTime ldExpiryDate = System.DateTime.ParseExact(lcExpiryDate, "dd/MM/yyyy", new CultureInfo("en-US"));


            DataTable ldt;

            string lcParam = lcFromDate + "," + lnAngleselection + "," + lcClientCode + "," + lcMenuName;
            #endregion var
            try
            {
                #region Validate Data from the client side
                // p_sql is a pipe-separated list in which field 0 is the firm number and field 3
                // is the data string, while fields 1 and 2 are not read. With fewer than four
                // fields the indexing throws into the catch below.
                if (p_sql != "")
                {
                    string[] p_params = p_sql.Split(Convert.ToChar("|"));
                    lcFirmNumber = p_params[0];
                    lcDataString = p_params[3];
                    // The financial year is derived from the report date rather than taken from
                    // p_sql.
                    lcFinancialYear = getFinancialYear(lcFromDate);


                    // A firm field containing "01~" is treated as an error message from the client
                    // side and returned unchanged.
                    if (lcFirmNumber.Contains("01~"))
                    {
                        return lcFirmNumber;
                    }
                }
                #endregion Validate Data from the client side
                #region Step-2  Calling the Method Using OptionHistory()
                sl_msg = OptionHistory(lcFirmNumber, lcClientCode, "Query Data", "Client SPAN Margin", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);

                // Only a "99" history result leads to the SPAN margin query; any other result
                // drops to the else below.
                if (sl_msg.Substring(0, 2) == "99")
                {
                    #endregion Step-2
                    #region Step-3   Get Client SPAN Margin Using clientlevel.Thinclientlevel.Clientlogin

                    clientlevel.Cliole clsMDILclient = new clientlevel.Cliole();
                    clientlevel.Cliole clsMDILCurr = new clientlevel.Cliole();
                    clientlevel.Thinclientlevel.Clientlogin clsclientMDILclient = new clientlevel.Thinclientlevel.Clientlogin();
                    // Loads the SPAN margin table for the client from the transaction date up to
                    // the expiry date found above.
                    ldt = clsclientMDILclient.getClientspanmargin(ldTransactionDate, lnAngleselection, lcClientCode, ldExpiryDate, oConn);
                    sl_msg = oConn.gcErrormessage;
                    #endregion Step-3

                    #region Step-4     Calling the Both the Private Method 
                    // 4.1 DataTable Array Method to Get the JsonString
                    // 4.2 DataTable Method to getting Nullvalues and Task options included and Writing the Xml

                    if (sl_msg.Substring(0, 2) == "99")
                    {
                        // The JSON is built from the raw table before nulls are filled, and any
                        // "~" inside it is removed because "~" separates the fields of the reply.
                        lcJsonData = DataTableToJSONWithJSONNet(ldt, null).Replace("~", "");
                        ldt = GetNullFilledDataTableForXML(ldt);         // Null Empty String Initialization ahead of Writing in the Xml file                  

                        // fnZipData receives the name without the .xml extension, and the file
                        // path is built from that same name.
                        string p_Filename_1 = "SpanMarginBreakup" + GetRandomFileName();
                        string loPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", p_Filename_1 + ".xml");
                        ldt.TableName = "GT";               //Table name should be added to the Xml
                        ldt.WriteXml(loPath);
                        ldt = null;
                        fnZipData(p_Filename_1);
                        // The reply layout is "99~name~json~", for example
                        // "99~SpanMarginBreakupX~[...]~" for a generated suffix X.
                        sl_msg = "99~" + p_Filename_1 + "~" + lcJsonData + "~";
                        Kill(oConn);
                        return sl_msg;
                    }
                    else
                    {
                        // Substring(3) drops the two-character status and its "~" before the text
                        // is wrapped in a new "01~" message.
                        sl_msg = "01~Error In Method Call : " + sl_msg.Substring(3) + Environment.NewLine + "Parameters : " + lcParam;
                        WriteMessageLog(sl_msg);
                        Kill(oConn);
                        return sl_msg;
                    }
                    #endregion
                }
                else
                {
                    // The OptionHistory message keeps its own prefix, gets the inputs appended,
                    // and is returned by the final statement below.
                    sl_msg = sl_msg + Environment.NewLine + "Parameters : " + lcParam;
                    WriteMessageLog("Get Client SPAN Margin Error : " + sl_msg);
                }
            }
            catch (Exception loEx)
            {
                sl_msg = "01~Exception Error Message :" + loEx.Message.ToString() + Environment.NewLine + "Stack : " + loEx.StackTrace.ToString() + Environment.NewLine + "Parameters : " + lcParam;
                WriteMessageLog("Get Client SPAN Margin Exception : " + sl_msg);
                Kill(oConn);
            }
            Kill(oConn);
            return sl_msg;
        }
        #endregion
        #region Common Method
        /// <summary>
        /// Throws when a non-empty status does not start with "99", so the calling method's catch
        /// builds its "01~Exception Raised" reply; empty or whitespace statuses pass. The method
        /// name logged here is ErrorHandle itself, because GetCurrentMethod reports the running
        /// method.
        /// </summary>
        private void ErrorHandle(string lcErrorMsg)
        {
            if (!string.IsNullOrWhiteSpace(lcErrorMsg))
            {
                if (lcErrorMsg.Substring(0, 2) != "99")
                {
                    string lcError = "01~" + "Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + Environment.NewLine +
                        "Error Message : " + lcErrorMsg.Substring(3);
                    WriteMessageLog(lcError);
                    throw new Exception(lcError);
                }
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. Null stays null, and string concatenation or AppendFormat then
        /// inserts it as an empty string.
        /// </summary>
        private static string EscapeSqlValue(string lcValue)
        {
            return lcValue == null ? null : lcValue.Replace("'", "''");
        }
        #endregion
        #region ".Global Entity DLL Part"
        /// <summary>
        /// Returns "99~" and a file name, followed by "~"-prefixed JSON for each table of the
        /// portfolio DataSet and then for realized and unrealized profit and loss, receipt and
        /// payment entries, and journal entries, ending in "~". Only the portfolio DataSet is
        /// written to the XML file.
        /// </summary>
        public string getglobalportfolio(string lcFirmNumber, string ldStartdate, string ldEnddate, string ldFinancialStartDate, int lnAngleselection, string lcClientcode, string lcBranchId, string lcFinancialYear, string lcDataString, string lcMenuName)

        {
            clientlevel.Thinclientlevel.Clientlogin loObj = new clientlevel.Thinclientlevel.Clientlogin();
            string lcParam = ldStartdate + "," + ldEnddate + "," + lnAngleselection + "," + lcClientcode + "," + lcBranchId + "," + lcFinancialYear + "," + lcDataString + "," + lcMenuName;
            string lcError = "";
            string lcJsonData = "";
            DataSet dtsTemp = new DataSet();
            DataTable ldTemp = new DataTable();
            DateTime ldFromdate = new DateTime();
            DateTime ldTodate;
            DateTime ldStockStartdate;
            // All three dates are parsed as dd/MM/yyyy before the try, so a malformed one throws
            // to the caller.
            ldFromdate = DateTime.ParseExact(ldStartdate, "dd/MM/yyyy", new CultureInfo("en-US")); 
            ldTodate = DateTime.ParseExact(ldEnddate, "dd/MM/yyyy", new CultureInfo("en-US")); 
            ldStockStartdate = DateTime.ParseExact(ldFinancialStartDate, "dd/MM/yyyy", new CultureInfo("en-US")); 
            try
            {
                lcError = OptionHistory(lcFirmNumber, lcClientcode, "Query Data", "Portfolio Returns Percentage", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
                if (lcError.Substring(0, 2) == "99")
                {
                    dtsTemp = loObj.getglobalportfolio(ldFromdate, ldTodate, ldTodate, ldStockStartdate, lnAngleselection, lcClientcode, oConn);
                    lcError = oConn.gcErrormessage;
                    if (lcError.Substring(0, 2) == "99")
                    {
                        // Tables are taken in index order, and each adds "~" plus its JSON with
                        // inner "~" removed; for two tables the text becomes "~json0~json1".
                        for (int li = 0; li < dtsTemp.Tables.Count; li++)
                        {
                            lcJsonData = lcJsonData + "~" + DataTableToJSONWithJSONNet(dtsTemp.Tables[li], null).Replace("~", "");
                        }

                        // Each of the next four library calls is preceded by Initconnection and
                        // followed by ErrorHandle, which throws on a non-"99" status, so any
                        // failure skips the rest and returns through the catch.
                        lcError = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                        // The two profit and loss calls differ only in lcCalculationTypeFlag, 2
                        // here and 4 below; all other arguments, including the date range and the
                        // client, are the same.
                        DataTable loDtPLRealized = loObj.geteachtranprofitloss(lcAnglecheck: 1, lcAngleQueryString: "", lcAssetcheck: 1, lcAssetQueryString: "", lcAllAssets: 1, lcAssetcount: 9999999
                                 , tcDateFrom: ldFromdate, tcDateTo: ldTodate, lcCertified: 0, lcCalculationTypeFlag: 2, lcOpenStockcheck: 0, lcFlatDataSourceType: "Oracle"
                                 , tcClientCode: lcClientcode, lcBenEffInputDate: "", lcBenEffDate: "", oConn: oConn, lcFirmnumber: lcFirmNumber
                                 , lcCharge: 0, ldCurrentDate: DateTime.Today, isTransactionMemo: true);
                        ErrorHandle(oConn.gcErrormessage);
                        lcError = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                        DataTable loDtPLUnRealized = loObj.geteachtranprofitloss(lcAnglecheck: 1, lcAngleQueryString: "", lcAssetcheck: 1, lcAssetQueryString: "", lcAllAssets: 1, lcAssetcount: 9999999
                               , tcDateFrom: ldFromdate, tcDateTo: ldTodate, lcCertified: 0, lcCalculationTypeFlag: 4, lcOpenStockcheck: 0, lcFlatDataSourceType: "Oracle"
                               , tcClientCode: lcClientcode, lcBenEffInputDate: "", lcBenEffDate: "", oConn: oConn, lcFirmnumber: lcFirmNumber
                               , lcCharge: 0, ldCurrentDate: DateTime.Today, isTransactionMemo: true);
                        ErrorHandle(oConn.gcErrormessage);
                         lcError = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                         // The filter is appended to the ledger query and keeps vouchers whose
                         // first two characters are RE or PY; the second statement call uses the
                         // same arguments with a JV filter instead.
                         string loTran = " and (Substr(Ledger.Voucher,1,2)='RE' or Substr(Ledger.Voucher,1,2)='PY')";
                        System.Data.DataTable loDtRE = loObj.getFinancialstatement(
                         ldFromdate, ldTodate, 0, 3, 0, "Oralce"
                        , lcClientcode, 0, 0, 0, "", lcFirmNumber, oConn
                        , loTran, true);
                        ErrorHandle(oConn.gcErrormessage);
                         lcError = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                        loTran = " and Substr(Ledger.Voucher,1,2)='JV' ";
                        System.Data.DataTable loDtJV = loObj.getFinancialstatement(
                         ldFromdate, ldTodate, 0, 3, 0, "Oralce"
                        , lcClientcode, 0, 0, 0, "", lcFirmNumber, oConn
                        , loTran, true);
                        ErrorHandle(oConn.gcErrormessage);
                        // The four extra tables are appended in a fixed order after the portfolio
                        // tables, so the reply's field positions depend on this order.
                        lcJsonData = lcJsonData + "~" + DataTableToJSONWithJSONNet(loDtPLRealized, null) + "~" + DataTableToJSONWithJSONNet(loDtPLUnRealized, null) + "~" + DataTableToJSONWithJSONNet(loDtRE, null) + "~" + DataTableToJSONWithJSONNet(loDtJV, null);

                        string FName = "Portfolio" + GetRandomFileName();
                        string p_filename = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", FName + ".xml");
                        dtsTemp.WriteXml(p_filename, XmlWriteMode.WriteSchema);
                        fnZipData(FName);
                        // No separator is needed after FName because lcJsonData already begins
                        // with "~".
                        lcError = "99" + "~" + FName + lcJsonData + "~";

                        Kill(oConn);
                        oConnDisconnnect();
                        loObj = null;
                        return lcError;
                    }
                    else
                    {

                        lcError = "01~Error In Method Call : " + lcError.Substring(3);
                        WriteMessageLog(lcError);
                        Kill(oConn);
                        oConnDisconnnect();
                        loObj = null;
                        return lcError;
                    }
                }
                else
                {
                    lcError = "01~Error in Option History : " + lcError.Substring(3);
                    WriteMessageLog(lcError);
                    Kill(oConn);
                    loObj = null;
                    oConnDisconnnect();
                    return "01~" + lcError;
                }
            }
            catch (Exception ex)
            {
                // Catches every exception, including those thrown by ErrorHandle, and returns an
                // "01~Exception Raised" text with the method name, inputs, message and stack
                // trace.
                lcError = "01~Exception Raised~Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine +
                      "Parameters : " + lcParam + Environment.NewLine +
                      "Message : " + ex.Message.ToString() + Environment.NewLine +
                      "Trace : " + ex.StackTrace.ToString() + Environment.NewLine;
                WriteMessageLog(lcError);
                Kill(oConn);
                loObj = null;
                oConnDisconnnect();
                return lcError;
            }
        }
        #endregion
        #region ".AgeingAcrossYear DLL Part"
        /// <summary>
        /// Fetches the ageing across year table for one client as of the next traded day after
        /// lcTransactionDate, with code values that depend on the firm's NTPLUS2AGEING setting.
        /// Returns "99~name~json~message1~message2~future shortage~next date~".
        /// </summary>
        public string getAgeingAcrossYear(
          string lcFirmNumber, string lcTransactionDate, string lcClientcode, string lcBranchId, string lcFinancialYear, string lcDataString)
        {
            #region Variables
            clientlevel.Thinclientlevel.Clientlogin loObj = new clientlevel.Thinclientlevel.Clientlogin();
            string lcParam = lcFirmNumber + "," + lcTransactionDate + "," + lcClientcode + "," + lcBranchId + "," + lcFinancialYear + "," + lcDataString;
            string lcError = "";
            string lcJsonData = "";
            DataTable ldTemp = new DataTable();
            // Default code values passed to Ageingacrossyear; most of them are raised by one below
            // when the firm's setting is 1.
            int lcDebitGlCode = 1;
            int lcEquityCode = 5;
            int lcCreditCode = 6;
            int llcod_DOT = 4;
            int llcod_1HR = 5;
            int llcod_1DR = 3;
            int llcod_30D = 4;
            int llcod_3T = 2;
            int llcod_4T = 3;
            int llcod_5T = 1;
            int llcod_CT = 2;
            int lcShortage = 1;
            int lcNegativeMarginGrid = 1;
            int lcNegativeMargin = 1;
            int lcLedgerBalance = 0;
            int lcEquity = 0;
            int lcClosingStock = 0;
            double lcAgeingDays = 0;
            string ldTempDate = "";
            string lcMessage1 = "";
            string lcMessage2 = "";
            string lcFutureShortage = "";
            int lnshowrecords = 0;
            DateTime ldTransactionDate = new DateTime();
            #endregion

            DataTable loDT = new DataTable();
            // Parsed before the try, so a date not in dd/MM/yyyy form throws to the caller.
            ldTransactionDate = System.DateTime.ParseExact(lcTransactionDate, "dd/MM/yyyy", new CultureInfo("en-US"));
            try
            {

                // The history result stays in lcError only until the firm setting check below
                // replaces it.
                lcError = OptionHistory(lcFirmNumber, lcClientcode, "Query Data", "Future Purchase Blocked", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);

                string strSql = "select NTPLUS2AGEING from tblfirmbehaviour where cfirmnumber='" + EscapeSqlValue(lcFirmNumber) + "'";
                loDT = oConn.Ld_Datatable(strSql);

                // With a "99" status but no row, only a log line is written and lcError keeps the
                // OptionHistory result, so that result decides whether the report runs.
                if (oConn.gcErrormessage.Substring(0, 2) == "99")
                {
                    if (loDT != null && loDT.Rows.Count == 0)
                    {
                        WriteMessageLog("01~No Records found in tblfirmbehaviour for the selected firm and financial year" );

                    }
                    else
                    {
                        lcError = "99~";
                        // Only the first row is read; its value is trimmed and converted, and a
                        // non-numeric value throws into the catch.
                        int lnTplus2Ageing = Convert.ToInt16(loDT.Rows[0]["NTPLUS2AGEING"].ToString().Trim());
                        // A setting of 1 raises most codes by one, for example lcEquityCode from 5
                        // to 6, lcCreditCode from 6 to 7 and llcod_5T from 1 to 2; lcDebitGlCode,
                        // lcNegativeMargin and the zero-valued inputs stay unchanged.
                        if (lnTplus2Ageing == 1)
                        {
                            lcEquityCode = 6;
                            lcCreditCode = 7;
                            llcod_DOT = 5;
                            llcod_1HR = 6;
                            llcod_1DR = 4;
                            llcod_30D = 5;
                            llcod_3T = 3;
                            llcod_4T = 4;
                            llcod_5T = 2;
                            llcod_CT = 3;
                            lcShortage = 2;
                            lcNegativeMarginGrid = 2;
                        }
                    }

                }
                else
                {
                    // A failed setting query sets an "01~" status, so the report is skipped and
                    // the method returns through the error branch below.
                    lcError = "01~Could not establish connection to database Data String : " + lcDataString;
                    WriteMessageLog(lcError );
                }


                if (lcError.Substring(0, 2) == "99")
                {
                    // The report date moves to the next traded day; NextTradedDate returns
                    // dd/MM/yyyy text, which is parsed back here and also sent to the caller as
                    // the last field of the reply.
                    ldTempDate = NextTradedDate(ldTransactionDate, 1);
                    ldTransactionDate = System.DateTime.ParseExact(ldTempDate, "dd/MM/yyyy", new CultureInfo("en-US"));
                    // The arguments are positional, so their order must match the signature of
                    // Ageingacrossyear; the two messages and the future shortage text come back
                    // through out parameters.
                    ldTemp = loObj.Ageingacrossyear(ldTransactionDate, lcEquityCode, lcCreditCode, llcod_DOT,
                        lcDebitGlCode, llcod_1HR, llcod_1DR, llcod_30D, oConn, llcod_3T, llcod_4T, llcod_5T, llcod_CT, lcShortage
                        , lcNegativeMarginGrid, lcNegativeMargin, lcLedgerBalance, lcEquity, lcClosingStock, out lcMessage1, out lcMessage2, lnshowrecords
                        , lcClientcode, lcAgeingDays, out lcFutureShortage);
                    lcError = oConn.gcErrormessage;
                    if (lcError.Substring(0, 2) == "99")
                    {
                        lcJsonData = DataTableToJSONWithJSONNet(ldTemp, null);
                        lcJsonData = lcJsonData.Replace("~", "");

                        string lcFilenameFnal = "AgeingAcrossYear" + GetRandomFileName();
                        string p_filename = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", lcFilenameFnal + ".xml");
                        ldTemp.TableName = "Ldtbl";
                        ldTemp.WriteXml(p_filename, XmlWriteMode.WriteSchema);
                        fnZipData(lcFilenameFnal);
                        lcError = "99~" + lcFilenameFnal + "~" + lcJsonData + "~" + lcMessage1 + "~" + lcMessage2 + "~" + lcFutureShortage + "~" + ldTempDate + "~" ;
                        Kill(oConn);
                        oConnDisconnnect();
                        loObj = null;
                        return lcError;
                    }
                    else
                    {

                        lcError = "01~Error In Method Call : " + lcError.Substring(3);
                        WriteMessageLog(lcError);
                        Kill(oConn);
                        oConnDisconnnect();
                        loObj = null;
                        return lcError;
                    }
                }
                else
                {
                    lcError = "01~Error in Option History : " + lcError.Substring(3);
                    WriteMessageLog(lcError);
                    Kill(oConn);
                    oConnDisconnnect();
                    loObj = null;
                    return "01~" + lcError;
                }
            }
            catch (Exception ex)
            {
                lcError = "01~Exception Raised~Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine +
                      "Parameters : " + lcParam + Environment.NewLine +
                      "Message : " + ex.Message.ToString() + Environment.NewLine +
                      "Trace : " + ex.StackTrace.ToString() + Environment.NewLine;
                WriteMessageLog(lcError );
                Kill(oConn);
                oConnDisconnnect();
                loObj = null;
                return lcError;
            }
        }
        #endregion
        #region "Get Next Traded Date"

        /// <summary>
        /// Passes the date, written as a dd-MMM-yyyy literal, and NoofDays to the database function
        /// LDBO.fn_nexttradedate, and returns the first cell of the single-row result formatted as
        /// dd/MM/yyyy.
        /// </summary>
        public string NextTradedDate(System.DateTime date, int NoofDays)
        {
            DataTable Traded_Date = null;
            string lcParam = date.ToString() + "," + NoofDays.ToString();
            string Error_Message = "";
            try
            {
                Traded_Date = oConn.Ld_Datatable("Select to_char(LDBO.fn_nexttradedate('" + date.ToString("dd-MMM-yyyy") + "'," + NoofDays + ",''),'dd/MM/yyyy') from dual");
                Error_Message = this.oConn.gcErrormessage;
                // On a failed query the status string itself is returned in place of a date, so a
                // caller that parses the result as a date throws.
                if (Error_Message.Substring(0, 2) != "99")
                {
                    WriteMessageLog("Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine + "Parameters : " + lcParam + Environment.NewLine + "Error : " + (Error_Message.Substring(3)));
                    return Error_Message;
                }
            }
            catch (Exception ex)
            {
                WriteMessageLog("Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine + "Parameters : " + lcParam + Environment.NewLine + "Error : " + (Error_Message.Substring(3)) + Environment.NewLine + "Message : " + ex.Message.ToString() + Environment.NewLine + "Trace : " + ex.StackTrace.ToString());
                Kill(oConn);
            }
            return Traded_Date.Rows[0][0].ToString();
        }
        #endregion 
    }
}
