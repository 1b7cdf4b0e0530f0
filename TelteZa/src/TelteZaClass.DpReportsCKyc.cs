/*
 * Serves report and cKyc requests as delimited strings. The four report methods follow the same
 * path. Each records the hit with updateLddailyhit and writes an option-history row. Each then
 * calls a report component that returns a DataSet, and on a "99" status turns one table into JSON,
 * writes the whole DataSet as schema-bearing XML under Download in the application base directory,
 * zips it with fnZipData and returns "99~zipname~json". The report methods assign the class-level
 * objUser before each database connection, and they parse dates strictly as dd/MM/yyyy. The cKyc
 * methods take their credentials from AppSettings and hand the work to clskycdata.
 */
using System;
using System.Linq;
using System.Data;
using ldNSDLDLL;
using Model;
using Model.Authentication;
using Model.Reports;
using System.Web;
using System.Configuration;
using System.IO;
using CCMMobile;

namespace TelteZa
{
    public partial class TelteZaClass
    {
        /// <summary>
        /// Returns one client's financial statement. It first derives the firm number from the
        /// client code, then asks OptionHistory for permission, builds a FinancialSC covering only
        /// that client, and fills the ref outputs with the full DataSet and the company details.
        /// The ref data string comes back as the class-level data string. A failed lookup returns
        /// "01~Date Not Found" before any report work; other failures return "01~" text built in
        /// the catch blocks.
        /// </summary>
        public string GetCDSLFinancialStatement(string p_LoginName, string p_Password, int p_nfirmnumber, string p_cTransactionDateFrom, string p_cTransactionDateTo, string p_cClientCode, string p_cFinancialyear, ref DataSet loCDSLFinStmt, ref DataTable loCompanyDetails, ref string lcReportNote, ref string lcCDSLDataString) // added for cdsl 16/1/18
        {
            UserSC userSc = new UserSC();
            string strResult = "";
            string lcJsonData = "";
            // Starts at 1, so the updateLddailyhit call below records the hit under firm 1,
            // because the real firm number is only looked up afterwards.
            int nfirmnumber = 1;
            string lcZipFileName = "";
            // The DAL user context uses the class-level data string and the caller's login, with
            // the password encrypted before it is stored.
            userSc.DataString = lcBELMERADataString;
            userSc.LoginName = p_LoginName;
            // Encrypted here because the context carries the password only in its encrypted form.
            userSc.Password = EncryptionUtility.Encrypt(p_Password);
            FinancialSC loFinancialSc = new FinancialSC();
            DataSet loResultSet = new DataSet();
            System.Data.Common.DbDataReader loReader = null;
            DateTime dFromDate = new DateTime();
            DateTime dToDate = new DateTime();
            // Hands the caller back the data string the statement was read from, through the ref
            // parameter.
            lcCDSLDataString = lcBELMERADataString;
            strResult = updateLddailyhit(nfirmnumber.ToString(), p_cClientCode, "Ledger", "CDSL-Client Financial Statement");
            // The lookup connection uses the class-level credentials, not p_LoginName and
            // p_Password.
            objUser = new UserObject()
            {
                UserName = lcBelmeRaUserName,
                Password = lcBelmeRaPassword,
                ConnectTo = lcBELMERADataString
            };            // added for cdsl 16/1/18

            ConnectDatabase connect = new ConnectDatabase(objUser);  // added for cdsl 16/1/18
            if (connect.ConnectToDatabase()) //  for cdsl 16/1/18
            {
                // substr(code,3,6) takes characters 3 to 8 of the client code and to_number turns
                // them into the depository id that selects the firm. Single quotes are doubled so
                // they stay inside the literal, and a null code is treated as empty.
                string query = "select tblcompany.nfirmnumber from tblcompany where tblcompany.ndpid = to_number(substr('" + (p_cClientCode ?? "").Replace("'", "''") + "',3,6))"; // added for cdsl 16/1/18
                loReader = connect.GetDataReader(query); //  for cdsl 16/1/18
                // The "Date Not Found" sentinel is set when the connection fails, when no row
                // comes back, or when the row holds firm 0.
                if (loReader.HasRows)
                {
                    loReader.Read();
                    // Convert.ToInt16 throws on a non-numeric value or one above 32767. This step
                    // runs before the try, so such an exception reaches the caller rather than the
                    // catch blocks below.
                    nfirmnumber = Convert.ToInt16(loReader[0].ToString());
                    if (nfirmnumber == 0)
                        strResult = "01~Date Not Found";
                    loReader.Close();
                }
                else
                    strResult = "01~Date Not Found";
            }
            else
                strResult = "01~Date Not Found";
            // Exact string match against the sentinel set above. Any other value here is just the
            // updateLddailyhit result, and processing continues.
            if (strResult == "01~Date Not Found")
                return strResult;

            // Created before the try because its currentDatabase is needed to give the validation
            // object a connection.
            DAL.Reports.ReportFinancialStDAL repFinancialstDAL = new DAL.Reports.ReportFinancialStDAL(userSc); // added for cdsl 16/1/18
            try
            {
                // Day comes first; a date not in exactly this two-digit day/month, four-digit year
                // shape throws FormatException, which the generic catch turns into an "01~Error"
                // reply.
                dFromDate = DateTime.ParseExact(p_cTransactionDateFrom, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"));
                dToDate = DateTime.ParseExact(p_cTransactionDateTo, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"));
                LdCDSLSLDll.ValidateConnection objVCondtion = new LdCDSLSLDll.ValidateConnection();
                objVCondtion.OraConnection = repFinancialstDAL.currentDatabase; // added for cdsl 16/1/18
                // Only a reply of "99" lets the report run. Any other reply falls through to the
                // final return with empty zip and JSON parts, so a reply "01" comes back as
                // "01~~".
                strResult = objVCondtion.OptionHistory(nfirmnumber, p_cClientCode, "Ledger", "Client Financial Statement", Convert.ToInt16(EnumReportNSDLCDSL.NSDL), Convert.ToInt16(EnumLdDailyaHittest.androidmobile), "Mobile");
                objVCondtion = null;
                if (strResult == "99")
                {
                    // From and to client id are both set to the same code, which limits the report
                    // to a single client; the other filters are blanked.
                    loFinancialSc.NFIRMNUMBER = nfirmnumber;
                    loFinancialSc.ExcludeDigital = false;
                    loFinancialSc.IncludeDigital = false;
                    loFinancialSc.CBRANCHCODE = "";
                    loFinancialSc.CFROMCLIENTID = p_cClientCode;
                    loFinancialSc.CTOCLIENTID = p_cClientCode;
                    loFinancialSc.CFROMCLIENTNAME = "";
                    loFinancialSc.CTOCLIENTNAME = "";
                    loFinancialSc.UDSClients = "";
                    loFinancialSc.CFROMFAMILYCODE = "";
                    loFinancialSc.CTOFAMILYCODE = "";
                    loFinancialSc.FinancialYear = p_cFinancialyear;
                    loFinancialSc.DFROMDATE = dFromDate;
                    loFinancialSc.DTODATE = dToDate;
                    loFinancialSc.REPORTOUTPUTTYPE = ReportOutputType.Report;
                    loFinancialSc.CSpecialNote = "";
                    loFinancialSc.ALPHA = false;
                    loFinancialSc.CODE = true;
                    loFinancialSc.NONE = false;

                    repFinancialstDAL = new DAL.Reports.ReportFinancialStDAL(userSc); // added for cdsl 16/1/18
                    // The JSON part uses Tables[1], so the DataSet must hold at least two tables.
                    // With fewer, the IndexOutOfRangeException ends in the generic catch.
                    loResultSet = repFinancialstDAL.GetClientFinancialStReport(loFinancialSc);
                    loCDSLFinStmt = loResultSet;
                    lcJsonData = DataTableToJSONWithJSONNet(loResultSet.Tables[1], null);

                    // Company details are looked up with the firm number resolved earlier, not the
                    // p_nfirmnumber argument.
                    loCompanyDetails = repFinancialstDAL.MobCompanyDet(nfirmnumber);

                    // Saving the XML file
                    DataTable dtOutput = GetNullFilledDataTableForXML(loResultSet.Tables[1]);  // added for cdsl 16/1/18
                    // A random suffix keeps each request's XML and zip file distinct in the shared
                    // Download folder.
                    lcZipFileName = "ClientFin" + GetRandomFileName();
                    string attachment = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", lcZipFileName + ".xml");

                    // WriteSchema stores the table structure together with the rows, so the file
                    // can be read back with its column types.
                    loResultSet.WriteXml(attachment, XmlWriteMode.WriteSchema);

                    // fnZipData is given only the base name and must run after the XML file
                    // exists.
                    fnZipData(lcZipFileName);

                    repFinancialstDAL = null;
                    loResultSet = null;

                    // Status is reset to the plain success code so the reply starts with "99~".
                    strResult = "99";
                }
                // Reply layout is status, zip base name and JSON joined by "~". A reader splitting
                // on "~" must allow for that character inside the JSON.
                return strResult + "~" + lcZipFileName + "~" + lcJsonData;
            }
            catch (CustomException sqle)
            {
                // Must come before the general catch so DAL faults keep their FaultDetail stack
                // trace. The method name comes from reflection and is appended to the reply.
                strResult = "01~DAL Error : " + sqle.FaultDetail.ExceptionStackTrace.ToString() + "Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name;
                WriteMessageLog(sqle.Message.ToString() + System.Environment.NewLine + sqle.StackTrace.ToString());
                repFinancialstDAL = null;
                return strResult;

            }
            catch (Exception ex)
            {
                // The reply carries only the message, while the log also gets the stack trace and
                // the reply text.
                strResult = "01~Error : " + ex.Message + "Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name;
                WriteMessageLog(ex.Message.ToString() + System.Environment.NewLine + ex.StackTrace.ToString() + System.Environment.NewLine + strResult);
                repFinancialstDAL = null;
                return strResult;
            }
        }
        
        /// <summary>
        /// Produces a holding report for a range of clients. It logs the hit, computes the day
        /// before the holding date in the database, records an option-history row, runs
        /// APC_ClientWiseHolding and returns "99~zip~json" or a two-character status followed by a
        /// diagnostic text.
        /// </summary>
        public string ClientWiseHolding(string p_UserName, string p_Password, string p_DataString, string p_HoldingDate, string p_ClosingDate, bool p_IsClosingDate, bool p_EntireClient, string p_BranchCode,
                                  string p_FromFamilyCode, string p_ToFamilyCode, string p_GroupCode, string p_UDSClientId, string p_FromClientName, string p_ToClientName,
                                  string p_FromClientCode, string p_ToClientCode, int p_FirmNumber, long p_SortOrder, string p_FinYear, string p_FiredFrom,
                                  bool p_Ledgerbal, bool p_NoHolding, string p_ReportOption)
        {
            // Parameter snapshot used only in log and error texts. The password position is masked
            // with asterisks.
            string strInputString = p_UserName + "," + "*****" + "," + p_DataString + "," +
                        p_HoldingDate + "," + p_ClosingDate + "," +
                        p_IsClosingDate + "," + p_EntireClient + "," +
                        p_BranchCode + "," + p_FromFamilyCode + "," +
                        p_ToFamilyCode + "," + p_GroupCode + "," +
                        p_UDSClientId + "," + p_FromClientName + "," +
                        p_ToClientName + "," + p_FromClientCode + "," +
                        p_ToClientCode + "," + p_FirmNumber + "," +
                        p_SortOrder + "," + p_FinYear + "," +
                        p_FiredFrom + "," + p_Ledgerbal + "," +
                        p_NoHolding + "," + p_ReportOption + "";

            string strResult = "";
            string lcJsonData = "";
            string lcFileName = "";
            string lcZipFileName = "";
            DataSet loResultSet = new DataSet();
            System.Data.Common.DbDataReader loReader = null;
            DateTime dHoldingDate, dPreHoldingDate;
            dHoldingDate = new DateTime();
            dPreHoldingDate = new DateTime();
            // Parsed before the try, so a badly formed holding date throws straight to the caller.
            dHoldingDate = DateTime.ParseExact(p_HoldingDate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"));

            strResult = updateLddailyhit(p_FirmNumber.ToString(), p_FromClientCode, "Holding", "NSDL-Client Holding");

            objUser = new UserObject()
            {
                UserName = p_UserName,
                Password = p_Password,
                ConnectTo = p_DataString
            };            // added for cdsl
            ConnectDatabase connect = new ConnectDatabase(objUser);  // added for cdsl
            if (connect.ConnectToDatabase()) // added for cdsl
            {
                // The database subtracts one day from the holding date, so a holding date on the
                // first of a month yields the last day of the previous month.
                string query = "select to_char(to_date('" + p_HoldingDate + "','dd/mm/yyyy')-1,'dd/mm/yyyy') from dual";
                loReader = connect.GetDataReader(query); // added for cdsl
                if (loReader.HasRows)
                {
                    loReader.Read();
                    // If the connection or the query yields nothing, dPreHoldingDate keeps its
                    // default value, DateTime.MinValue.
                    dPreHoldingDate = DateTime.ParseExact(loReader[0].ToString(), "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US")); ;
                }
                query = "";
                // Records that the client opened the holding screen from mobile; the client code
                // is quote-doubled as in the other inserts.
                query = "Insert into TBLOPTIONHIS (nfirmnumber, coperator, clevelname, cmenuname, naspuniqueid, naccessedfrom, clogincomputer, ddatetime) ";
                query = query + " Values ('" + p_FirmNumber + "','" + (p_FromClientCode ?? "").Replace("'", "''") + "','Holding','Client Holding','" + Convert.ToInt16(EnumReportNSDLCDSL.NSDL) + "','" + Convert.ToInt16(EnumLdDailyaHittest.androidmobile) + "','Mobile',sysdate)";  // added for cdsl
                connect.ExecuteQuery(query); // added for cdsl
            }
            // The reader is only assigned when the connection opened, so the null check covers the
            // path where nothing was queried.
            if (loReader != null)
            {
                loReader.Close();
                loReader.Dispose();
            }

            ldNSDLDLL.Class.Reports.APC_ClientWiseHolding loHoldingAPC = new ldNSDLDLL.Class.Reports.APC_ClientWiseHolding();
            try
            {
                loHoldingAPC = new ldNSDLDLL.Class.Reports.APC_ClientWiseHolding();
                // dPreHoldingDate goes in the argument position that follows the holding date. The
                // p_ClosingDate string is used only in the logged parameter snapshot, and the
                // holding date is passed again as the last two dates.
                loResultSet = loHoldingAPC.ClientWiseHolding(p_UserName, p_Password, p_DataString, dHoldingDate, dPreHoldingDate, p_IsClosingDate,
                                                        p_EntireClient, p_BranchCode, p_FromFamilyCode, p_ToFamilyCode,
                                                        p_GroupCode, p_UDSClientId, p_FromClientName, p_ToClientName,
                                                        p_FromClientCode, p_ToClientCode, p_FirmNumber, p_SortOrder,
                                                        p_FinYear, p_FiredFrom, p_Ledgerbal, p_NoHolding, p_ReportOption,
                                                        true, false, dHoldingDate, dHoldingDate);
                // The component reports its status through this property, not through its return
                // value.
                strResult = loHoldingAPC.ClientWiseHolding_ErrorMessage;

                //json data code
                DataSet ds = loResultSet; // added for cdsl
              
                // Substring(0, 2) needs at least two characters; a shorter or null status throws
                // and lands in the catch.
                if (strResult.Substring(0, 2) == "99")
                {
                    //json data code
                    lcZipFileName = "ClHolding" + GetRandomFileName();
                    // The JSON is taken from the table named "clientholding", while the XML holds
                    // every table in the DataSet.
                    lcJsonData = DataTableToJSONWithJSONNet(ds.Tables["clientholding"], null); // added for cdsl
                    lcFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", lcZipFileName + ".xml");
                    ds.WriteXml(lcFileName, XmlWriteMode.WriteSchema);
                    fnZipData(lcZipFileName);
                    loHoldingAPC = null;
                    loResultSet = null;
                    strResult = "99";
                    return strResult + "~" + lcZipFileName + "~" + lcJsonData;
                    
                }
                else
                {
                    loHoldingAPC = null;
                    loResultSet = null;
                    // Failure reply keeps only the two-character status, then a line break and the
                    // method and parameter lines. The same text is logged, so a caller sees the
                    // status before the first "~".
                    strResult = strResult.Substring(0,2) + "~" + System.Environment.NewLine + "Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + System.Environment.NewLine + "Parameters : " + strInputString + System.Environment.NewLine;
                    WriteMessageLog(strResult);
                    return strResult;
                }

            }
            catch (Exception ex)
            {
                // The status received so far is embedded, so the log shows what the component
                // returned before the exception.
                strResult = "01~Exception Raised in Method~" + strResult + System.Environment.NewLine +
                                    "Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + System.Environment.NewLine + "Parameters : " + strInputString + System.Environment.NewLine +
                                    "Message : " + ex.Message.ToString() + System.Environment.NewLine +
                                    "Trace : " + ex.StackTrace.ToString() + System.Environment.NewLine;

                WriteMessageLog(strResult);
                loHoldingAPC = null;
                return strResult;
            }

        }

        /// <summary>
        /// Produces a transaction report for a client range over a date span. It takes the same
        /// path as the holding report but gets its status through a ref argument of the component
        /// call instead of a property.
        /// </summary>
        public string ClientWiseTransaction(string p_UserName, string p_Password, string p_DataString, string p_FromTransactionDate, string p_ToTransactionDate,
                                      bool p_EntireClient, string p_BranchCode, string p_FromFamilyCode, string p_ToFamilyCode,
                                      string p_GroupCode, string p_UDSClientId, string p_FromClientName, string p_ToClientName,
                                      string p_FromClientCode, string p_ToClientCode, int p_FirmNumber, int p_SortOrder, string p_FinYear, string p_FiredFrom,
                                      bool p_IsLedgerBalance, bool p_UnBilledClient, bool p_OmitTransaction, string p_ReportOption)
        {

            string strResult = "";
            string lcJsonData = "";
            string lcFileName = "";
            string lcZipFileName = "";
            // Log and error snapshot of the inputs, with the password masked.
            string strInputString = p_UserName + "," + "*****" + "," + p_DataString + "," +
                        p_FromTransactionDate + "," + p_ToTransactionDate + "," +
                        p_EntireClient + "," + p_BranchCode + "," +
                        p_FromFamilyCode + "," + p_ToFamilyCode + "," +
                        p_GroupCode + "," + p_UDSClientId + "," +
                        p_FromClientName + "," + p_ToClientName + "," +
                        p_FromClientCode + "," + p_ToClientCode + "," +
                        p_FirmNumber + "," + p_SortOrder + "," +
                        p_FinYear + "," + p_FiredFrom + "," +
                        p_IsLedgerBalance + "," + p_UnBilledClient + "," +
                        p_OmitTransaction + "," + p_ReportOption;

            DataSet loResultSet = new DataSet();
            DateTime dFromTransactionDate, dToTransactionDate;
            dFromTransactionDate = new DateTime();
            dToTransactionDate = new DateTime();

            // The hit is recorded before any validation, so it is logged even when the dates turn
            // out to be invalid.
            strResult = updateLddailyhit(p_FirmNumber.ToString(), p_FromClientCode, "Transactio", "NSDL-Client Transactions");

            objUser = new UserObject()
            {
                UserName = p_UserName,
                Password = p_Password,
                ConnectTo = p_DataString
            };                 // added for cdsl
            ConnectDatabase connect = new ConnectDatabase(objUser); // added for cdsl
            if (connect.ConnectToDatabase()) // added for cdsl
            {
                string query = "";
                query = "Insert into TBLOPTIONHIS (nfirmnumber, coperator, clevelname, cmenuname, naspuniqueid, naccessedfrom, clogincomputer, ddatetime) ";
                // The option-history row is written before the dates are parsed, so a request with
                // a bad date still leaves a row here.
                query = query + " Values ('" + p_FirmNumber + "','" + (p_FromClientCode ?? "").Replace("'", "''") + "','Transactions','Client Transactions','" + Convert.ToInt16(EnumReportNSDLCDSL.NSDL) + "','" + Convert.ToInt16(EnumLdDailyaHittest.androidmobile) + "','Mobile',sysdate)";  // added for cdsl
                connect.ExecuteQuery(query); // added for cdsl
            }

            // These parses run outside the try, so a FormatException reaches the caller instead of
            // an "01" reply.
            dFromTransactionDate = DateTime.ParseExact(p_FromTransactionDate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"));
            dToTransactionDate = DateTime.ParseExact(p_ToTransactionDate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"));

            ldNSDLDLL.Class.Reports.APC_ClientWiseTransaction loTransactionAPC = new ldNSDLDLL.Class.Reports.APC_ClientWiseTransaction();
            try
            {
                loTransactionAPC = new ldNSDLDLL.Class.Reports.APC_ClientWiseTransaction();
                // strResult is passed by ref and holds the component's status afterwards; the
                // literal arguments after p_OmitTransaction are fixed for every mobile request.
                loResultSet = loTransactionAPC.ClientWiseTransaction(p_UserName, p_Password, p_DataString, dFromTransactionDate, dToTransactionDate, p_EntireClient, p_BranchCode, p_FromFamilyCode,
                                                            p_ToFamilyCode, p_GroupCode, p_UDSClientId, p_FromClientName, p_ToClientName,
                                                            p_FromClientCode, p_ToClientCode, p_FirmNumber, p_SortOrder,
                                                            p_FinYear, p_FiredFrom, p_IsLedgerBalance,
                                                            p_UnBilledClient, p_OmitTransaction, false, true, "Transaction", "", false, dFromTransactionDate, dToTransactionDate, ref strResult);

                // Only the first two characters decide success, so a status such as "99 ok" also
                // counts as success.
                if (strResult.Substring(0, 2) == "99") // added for cdsl 16/1/18
                {
                    //json data code
                    lcJsonData = DataTableToJSONWithJSONNet(loResultSet.Tables[1], null); // added for cdsl 16/1/18

                    lcZipFileName = "ClientTran" + GetRandomFileName();
                    lcFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", lcZipFileName + ".xml");
                    // Written before fnZipData runs, since the zip step works from the file on
                    // disk.
                    loResultSet.WriteXml(lcFileName, XmlWriteMode.WriteSchema);
                    loTransactionAPC = null;
                    fnZipData(lcZipFileName);
                    loResultSet = null;
                    strResult = "99";
                    return strResult + "~" + lcZipFileName + "~" + lcJsonData;
                }
                else
                {
                    loTransactionAPC = null;
                    loResultSet = null;
                    // Returns the status code plus method and parameter lines, and logs the same
                    // text.
                    strResult = strResult.Substring(0, 2) + "~" +
                                    System.Environment.NewLine + 
                                    "Method : " +System.Reflection.MethodBase.GetCurrentMethod().Name + 
                                    System.Environment.NewLine +
                                    "Parameters : " + strInputString + 
                                    System.Environment.NewLine; 
                    WriteMessageLog(strResult);
                    return strResult;
                }

            }
            catch (Exception ex)
            {
                // The exception reply starts with "01~Exception Raised~" and then the method name,
                // parameters, message and stack trace.
                strResult = "01~Exception Raised~Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + System.Environment.NewLine + 
                                    "Parameters : " + strInputString + System.Environment.NewLine +
                                    "Message : " + ex.Message.ToString() + System.Environment.NewLine +
                                    "Trace : " + ex.StackTrace.ToString() + System.Environment.NewLine; 

                WriteMessageLog(strResult);
                loTransactionAPC = null;
                return strResult;
            }
        }

        /// <summary>
        /// Produces a ledger report for a client range and date span. It logs the hit and an
        /// option-history row, calls APC_ClientWiseLedger, reads the status from
        /// ClientWiseLedger_ErrorMessage, and replies like the other report methods.
        /// </summary>
        public string ClientWiseLedger(string p_UserName, string p_Password, string p_DataString, string p_FromTransactionDate, string p_ToTransactionDate,
                                       bool p_EntireClient, string p_BranchCode, string p_FromFamilyCode, string p_ToFamilyCode,
                                       string p_GroupCode, string p_UDSClientId, string p_FromClientName, string p_ToClientName,
                                       string p_FromClientCode, string p_ToClientCode, int p_FirmNumber, int p_SortOrder, string p_FinYear, string p_FiredFrom)
        {
            string strInputString = p_UserName + "," +
                                    "*****" + "," +
                                    p_DataString + "," +
                                    p_FromTransactionDate + "," +
                                    p_ToTransactionDate + "," +
                                    p_EntireClient + "," +
                                    p_BranchCode + "," +
                                    p_FromFamilyCode + "," +
                                    p_ToFamilyCode + "," +
                                    p_GroupCode + "," +
                                    p_UDSClientId + "," +
                                    p_FromClientName + "," +
                                    p_ToClientName + "," +
                                    p_FromClientCode + "," +
                                    p_ToClientCode + "," +
                                    p_FirmNumber + "," +
                                    p_SortOrder + "," +
                                    p_FinYear + "," +
                                    p_FiredFrom;
            string strResult = "";
            string lcJsonData = "";

            DateTime dFromTransactionDate, dToTransactionDate;
            dFromTransactionDate = new DateTime();
            dToTransactionDate = new DateTime();
            string lcQuery = "";
            // Dates are parsed before anything is logged, so a bad date throws to the caller and
            // neither the hit nor the option-history row is recorded.
            dFromTransactionDate = DateTime.ParseExact(p_FromTransactionDate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"));
            dToTransactionDate = DateTime.ParseExact(p_ToTransactionDate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"));

            strResult = updateLddailyhit(p_FirmNumber.ToString(), p_FromClientCode, "Ledger", "NSDL-Client Financial Statement");
            objUser = new UserObject()
            {
                UserName = p_UserName,
                Password = p_Password,
                ConnectTo = p_DataString
            };                 // added for cdsl 16/1/18
            ConnectDatabase connect = new ConnectDatabase(objUser); // added for cdsl 16/1/18
            if (connect.ConnectToDatabase()) // added for cdsl 16/1/18
            {
                lcQuery = "";
                lcQuery = "Insert into TBLOPTIONHIS (nfirmnumber, coperator, clevelname, cmenuname, naspuniqueid, naccessedfrom, clogincomputer, ddatetime) ";
                // Recorded under the level "Ledger" and menu "Client Financial Statement", the
                // same labels OptionHistory receives in GetCDSLFinancialStatement.
                lcQuery = lcQuery + " Values ('" + p_FirmNumber + "','" + (p_FromClientCode ?? "").Replace("'", "''") + "','Ledger','Client Financial Statement','" + Convert.ToInt16(EnumReportNSDLCDSL.NSDL) + "','" + Convert.ToInt16(EnumLdDailyaHittest.androidmobile) + "','Mobile',sysdate)";  // added for cdsl 16/1/18
                connect.ExecuteQuery(lcQuery); // added for cdsl 16/1/18
            }
            DataSet loResultSet = new DataSet();
            ldNSDLDLL.Class.Reports.APC_ClientWiseLedger loLedgerAPC = new ldNSDLDLL.Class.Reports.APC_ClientWiseLedger();
            try
            {
                loLedgerAPC = new ldNSDLDLL.Class.Reports.APC_ClientWiseLedger();
                // The int sort order is widened to long for this component; the trailing literals
                // are the same for every request.
                loResultSet = loLedgerAPC.ClientWiseLedger(p_UserName, p_Password, p_DataString, dFromTransactionDate, dToTransactionDate, p_EntireClient, p_BranchCode, p_FromFamilyCode,
                                                        p_ToFamilyCode, p_GroupCode, p_UDSClientId, p_FromClientName, p_ToClientName,
                                                        p_FromClientCode, p_ToClientCode, p_FirmNumber, (long)p_SortOrder,
                                                        p_FinYear, p_FiredFrom, false, "", false, false);
                strResult = loLedgerAPC.ClientWiseLedger_ErrorMessage;
                // The name is generated on both paths but used only on success, where it names
                // both the XML and the zip.
                string lcZipFileName = "ClLedger" + GetRandomFileName();
                if (strResult.Substring(0, 2) == "99") // added for cdsl 16/1/18
                {
                    //json data code
                    lcJsonData = DataTableToJSONWithJSONNet(loResultSet.Tables[1], null); // added for cdsl 16/1/18
                    //json data code ends
                    
                    string attachment = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", lcZipFileName + ".xml");

                    // The whole DataSet is written with its schema, and the file is then zipped
                    // under the same base name.
                    loResultSet.WriteXml(attachment, XmlWriteMode.WriteSchema);
                    loLedgerAPC = null;

                    fnZipData(lcZipFileName);
                    strResult = "99";
                    return strResult + "~" + lcZipFileName + "~" + lcJsonData;
                }
                else
                {
                    loLedgerAPC = null;
                    loResultSet = null;
                    // Failure text is the two-character status, then method and parameter lines,
                    // which are also logged.
                    strResult = strResult.Substring(0, 2) + "~" +
                                    System.Environment.NewLine + 
                                    "Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                    System.Environment.NewLine +
                                    "Parameters : " + strInputString +
                                    System.Environment.NewLine;
                    WriteMessageLog(strResult);

                    return strResult;
                }
            }
            catch (Exception ex)
            {
                // The catch covers the component call and file writing, not the date parsing
                // above.
                strResult = "01~Exception Raised~" + "Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + System.Environment.NewLine +
                                    "Parameters : " + strInputString + System.Environment.NewLine +
                                    "Message : " + ex.Message.ToString() + System.Environment.NewLine +
                                    "Trace : " + ex.StackTrace.ToString() + System.Environment.NewLine;
                
                WriteMessageLog(strResult);
                loLedgerAPC = null;
                return strResult;
            }
        }

        public string getModifyClientAddress(string lcFirmNumber, string lcTransactionDate, string lcClientcode, string lcPassword,
                                    string lcBranchId, string lcFinancialYear, string lcPanNumber, string lcEmailId, string lcMobileNumber,
                                    string lcDataString, string lcCdslBoId, string lcNSDLBoId)
        {
            string lcResult = "";
            return "01~" + lcResult;
        }

        /// <summary>
        /// Reads the cKyc reconcile data for a client and the two BO ids using credentials from
        /// AppSettings. On success it replies "99~json"; on an exception it replies "01~Exception
        /// Error" followed by the message and stack trace, and logs the method name and masked
        /// inputs.
        /// </summary>
        public string getcKycDetails(string lcClientcode, string lcCdslBoId, string lcNsdlBoId)
        {
            string strLDCCMUserName = ConfigurationManager.AppSettings["LdCCMUserName"];
            string strLDCCMPassword = ConfigurationManager.AppSettings["LdCCMPassword"];
            string strLDCCMDataString = ConfigurationManager.AppSettings["LdCCMDataString"];

            // Log snapshot; the configured password is masked here.
            string lcInputString = lcClientcode + "," + strLDCCMUserName + "," + "*****" + "," + strLDCCMDataString + "," + lcCdslBoId + "," + lcNsdlBoId;
            string lcProcessResult = string.Empty;
            string lcJSONData = string.Empty;

            DataTable mytable = new DataTable();
            clskycdata ckycdata = new clskycdata();
            
            try
            {
                // The configured data string, user name and password are passed in that order,
                // ahead of the client and BO ids.
                mytable = ckycdata.getckycreconciledata(strLDCCMDataString, strLDCCMUserName, strLDCCMPassword, lcClientcode, lcCdslBoId, lcNsdlBoId);


                lcJSONData = DataTableToJSONWithJSONNet(mytable, null);
                // Every "~" is removed from the JSON so the reply splits into exactly two parts on
                // "~". A value that held "~" is returned without it.
                lcJSONData = lcJSONData.Replace("~", "");
                lcProcessResult = "99" + "~" + lcJSONData;

            }
            catch (Exception ex)
            {
                // oConnDisconnnect is also called after the try, so on failure it runs twice.
                oConnDisconnnect();
                ckycdata = null;
                lcProcessResult = "01" + "~Exception Error" + ex.Message.ToString() + " " + ex.StackTrace.ToString() + " " + ex.Message.ToString();
                WriteMessageLog("Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + System.Environment.NewLine + "Parameters : " + lcInputString + System.Environment.NewLine);
            }

            oConnDisconnnect();
            ckycdata = null;

            return lcProcessResult;
        }


        /// <summary>
        /// Parses lcRecordString and passes the changes to updateckycreconciledata, returning its
        /// trimmed reply as is. The expected form is a key, then "*", then pairs joined by "|" with
        /// each pair split by "~". For example, "K*Col1~A|Col2~B" gives key "K" and rows (Col1, A)
        /// and (Col2, B).
        /// </summary>
        public string updatecKycDetails(string lcClientcode, string lcCdslBoId, string lcNsdlBoId, string lcRecordString)
        {
            string strLDCCMUserName = ConfigurationManager.AppSettings["LdCCMUserName"];
            string strLDCCMPassword = ConfigurationManager.AppSettings["LdCCMPassword"];
            string strLDCCMDataString = ConfigurationManager.AppSettings["LdCCMDataString"];

            string lcInputString = lcClientcode + "," + strLDCCMUserName + "," + strLDCCMPassword + "," + strLDCCMDataString + "," + lcCdslBoId + "," + lcNsdlBoId + "," + lcRecordString;
            string lcJSONData = string.Empty;

            // Without a "*" there is no second element, and the next line throws
            // IndexOutOfRangeException. Nothing here catches it, so it reaches the caller; any
            // text after a second "*" is ignored.
            string[] lcPipeArray1 = lcRecordString.Split('*');

            string lcDetailKeyValueString = lcPipeArray1[1];

            string[] lsPipeArray = lcDetailKeyValueString.Split('|');

            String[] lsTempArray = null;


            // A two-column table, changed column and new value, that carries one row per pair to
            // the update call.
            DataTable lcFieldArr = null;
            lcFieldArr = new DataTable();
            lcFieldArr.Columns.Add("cChangedColumn");
            lcFieldArr.Columns.Add("cChangedValue");


            for (int i = 0; i < lsPipeArray.Count(); i++)
            {
                string lcTempValue = lsPipeArray[i];
                lsTempArray = lcTempValue.Split('~');
                // Each pair needs a "~", or the second index throws. Text after a second "~" in a
                // pair is dropped, and an empty detail part after "*" gives a single empty
                // segment, so it throws here too.
                lcFieldArr.Rows.Add(lsTempArray[0], lsTempArray[1]);                
            }
            
            clskycdata ckycdata = new clskycdata();

            // The part before "*" is the record key, and the result is trimmed before being
            // returned unchanged, with no "99" or "01" prefix added.
            lcJSONData = ckycdata.updateckycreconciledata(strLDCCMDataString, strLDCCMUserName, strLDCCMPassword, lcPipeArray1[0], lcFieldArr).Trim();
            ckycdata = null;

            return lcJSONData;

        }

    }
}
