/*
 * Answers requests from a ledger service with status-prefixed strings, where a leading "99" means
 * the step succeeded and lets the next one run. It fetches a firm's product list as JSON, runs a
 * batch of SQL commands into XML result files, and builds the net outstanding position report. For
 * that report, settlement filters come from GetSettleMaster, which calls FormatSettlementString,
 * which calls GetExchangeSettlment. The position table is then either saved as a schema XML file
 * for PDF/XLS menus, or renamed to mobile column names and returned as JSON along with a
 * formatted, zipped XML file. Every path shares the oConn connection opened by Initconnection or
 * OptionHistory and releases it through Kill or oConnDisconnnect before returning.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Web;
using System.Xml;
using System.Xml.Linq;
using clientlevel;
using Thinclientlevel = clientlevel.Thinclientlevel;
using ldNSDLDLL;
using Model;
namespace TelteZa
{
    /// <summary>
    /// Main calss for Ledger Creator mobile version
    /// </summary>
    public partial class TelteZaClass
    {
        #region "Common Routines"
        /// <summary>
        /// To Get Product Details
        /// </summary>
        /// <param name="lcFirmNumber"></param>
        /// <param name="lcFinancialYear"></param>
        /// <param name="lcBranchId"></param>
        /// <param name="lcDataString"></param>
        /// <returns></returns>
        public string getProductdetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            string lcStatus = "";
            string lcOutParam = "";
            string sql = string.Empty;
            DataTable Producttb = new DataTable();

            // The query runs only when the connection status starts with "99"; on any other status
            // no SQL runs and the method returns an empty string.
            lcStatus = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
            if (lcStatus.Substring(0, 2) == "99")
            {
                try
                {

                    // Only the code and description columns are selected, filtered by firm and
                    // ordered by product code, so the JSON array comes out in ascending code
                    // order.
                    sql = "Select tblProduct.nProductcode as nProductcode, ";
                    sql += "      tblProduct.cProductdescription as cProductdescription ";
                    sql += "from tblProduct tblProduct ";
                    sql += "     Where tblProduct.cFirmnumber='" + EscapeSqlValue(lcFirmNumber) + "' ";
                    sql += "   order by tblProduct.nProductcode ";

                    Producttb = oConn.Ld_Datatable(sql);

                    // The result is "99~" followed by the JSON text; a caller splits on the first
                    // "~" to get the status.
                    lcOutParam = "99~" + DataTableToJSONWithJSONNet(Producttb);
                }
                catch (Exception ex)
                {
                    // A failure returns "01~" with the exception message, which is also logged;
                    // the connection is killed here and again below, so it is released on every
                    // path.
                    lcOutParam = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                    Kill(oConn);
                }

            }
            Kill(oConn);

            return lcOutParam;
        }

        public string getRealFamilymenu()
        {
            // Returns a fixed menu list: "99~" then two options separated by "|".
            return "99~Cost-Basis|Cost-Basis Include Charges";
        }

        /// <summary>
        /// This is the main routine for getting the Datatable. 
        /// </summary>
        /// <param name="lcQueryString"></param>
        /// <returns></returns>
        public string LD_DataTable(string lcQueryString)
        {
            string lcOutParam = "";
            DataTable newtb = new DataTable();
            string lcStatus = "";
            // The raw query string is kept so that error replies can echo the parameters they were
            // given.
            string SQLCmdFirm = lcQueryString;

            string lcDetailCMD;
            int pnCounter;
            string[] lcArrCmd;
            string sFileName;
            string subPath;
            string Filenames = "";

            // The request is a "|"-separated record, and field 6 holds the SQL commands joined by
            // "~". This split runs before the try, so a request with fewer than seven fields
            // throws to the caller instead of returning an error string.
            lcDetailCMD = (lcQueryString.Split('|')).GetValue(6).ToString();
            pnCounter = 0;
            lcArrCmd = (lcDetailCMD.Split('~'));

            try
            {

                // Fields 0, 4, 1 and 3 are passed to Initconnection in that order. Fields 2 and 5
                // are not read here.
                string fromDbName = lcQueryString.Split('|').GetValue(0).ToString();
                string sessnId = lcQueryString.Split('|').GetValue(4).ToString();
                string fromTerminal = lcQueryString.Split('|').GetValue(1).ToString();
                string whereClause = lcQueryString.Split('|').GetValue(3).ToString();
                lcStatus = Initconnection(fromDbName, sessnId, fromTerminal, whereClause);

                if (lcStatus.Substring(0, 2) == "99")
                {
                    // Each command runs in turn on the same connection and produces its own XML
                    // file. A command whose status is not "99" writes no file, but the loop still
                    // moves on to the next command.
                    for (pnCounter = 0; pnCounter <= (lcArrCmd.Length - 1); pnCounter++)
                    {
                        // Escaped comparison operators are turned into inclusive ones, so "a &gt;
                        // 5" runs as "a >= 5" and "a &lt; 5" runs as "a <= 5".
                        lcDetailCMD = (lcArrCmd[pnCounter]).Replace("&gt;", ">=");
                        lcDetailCMD = (lcDetailCMD).Replace("&lt;", "<=");

                        newtb = oConn.Ld_Datatable(lcDetailCMD);
                        lcOutParam = oConn.gcErrormessage;
                        // Only the first two characters of the connection's error message are
                        // checked, so any message starting with "99" counts as success.
                        if (oConn.gcErrormessage.Substring(0, 2) == "99")
                        {
                            if (newtb != null)
                            {
                                // The file name combines a random part with the command index, for
                                // example "Result" + random + "0.xml" for the first command. Each
                                // name is followed by "~" in the reply.
                                sFileName = "Result" + GetRandomFileName() + pnCounter + ".xml";
                                subPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", sFileName);
                                Filenames = Filenames + sFileName + "~";
                                newtb.TableName = "Ldtbl";
                                newtb.WriteXml(subPath);
                            }
                            else
                            {
                                // A null result still writes an empty "Ldtbl" table, so every
                                // successful command has exactly one file in the list.
                                newtb = new DataTable();
                                sFileName = "Result" + GetRandomFileName() + pnCounter + ".xml";
                                subPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", sFileName);
                                Filenames = Filenames + sFileName + "~";
                                newtb.TableName = "Ldtbl";
                                newtb.WriteXml(subPath);
                            }
                        }

                    }
                    Kill(oConn);
                    // After the loop the reply is always "99~", then the file names each ending in
                    // "~", then two fixed "|"-separated menu lists split by "~". For two commands
                    // that is "99~R..0.xml~R..1.xml~Cumulative|...~Cumulative|Options
                    // Closing|...".
                    return "99~" + Filenames + "Cumulative|Details|Cost-Basis|Cumulative Include Charges|Details Include Charges|Cost-Basis Include Charges|Delivery|Delivery-Inclusive~" + "Cumulative|Options Closing|Cost-Basis|Expiry-Expired|Cumulative Include Charges|Options Closing Include Charges|Cost-Basis Include Charges|Expiry-Expired Include Charges";

                }
                else
                {
                    // A failed connection returns the two-character status, "~", the rest of the
                    // status text, "~", and then the method name and original parameters on new
                    // lines.
                    lcOutParam = lcStatus.Substring(0, 2) + "~" + lcStatus.Substring(2) + "~" + Environment.NewLine + "Method : " + MethodBase.GetCurrentMethod().Name + Environment.NewLine + "Parameters : " + SQLCmdFirm + Environment.NewLine;
                }
                Kill(oConn);
                return lcOutParam;
            }
            catch (Exception ex)
            {
                // Any exception, including a failed file write, returns "01~Exception Raised~"
                // with the method, parameters, message and stack trace. The same text goes to the
                // log.
                lcOutParam = "01~Exception Raised~" + "Method : " + MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine + "Parameters : " + SQLCmdFirm + Environment.NewLine + "Message : " + ex.Message.ToString() + Environment.NewLine + "Trace : " + ex.StackTrace.ToString() + Environment.NewLine;

                WriteMessageLog(lcOutParam);
                Kill(oConn);
                return lcOutParam;
            }
        }

        #region "Net Outstanding Routines"
        /// <summary>
        /// This method returns the Net Outstanding position from Ledger. This API is using in below modules like Ledger, Mobile
        /// Backoffice and Middleoffice etc.
        /// </summary>
        /// <param name="lnEntireExch"></param>
        /// <param name="lcExchangecode"></param>
        /// <param name="lnEntireBookType"></param>
        /// <param name="lcBookTypeCode"></param>
        /// <param name="lnStartSettlement"></param>
        /// <param name="lnEndSettlement"></param>
        /// <param name="ldStartdate"></param>
        /// <param name="ldEnddate"></param>
        /// <param name="lnIgnoreFirmnumber"></param>
        /// <param name="lnAngleselection"></param>
        /// <param name="lnDatasessionid"></param>
        /// <param name="lcBackend"></param>
        /// <param name="lcDbfalias"></param>
        /// <param name="lcClientcode"></param>
        /// <param name="lcSubString"></param>
        /// <param name="lnIgnoreExchange"></param>
        /// <param name="lcHavingfilter"></param>
        /// <param name="lcTransactionType"></param>
        /// <param name="lbIgnorebroughtfowrward"></param>
        /// <param name="lcFirmnumber"></param>
        /// <param name="lcFinancialYear"></param>
        /// <param name="lcBranchId"></param>
        /// <param name="lcDataString"></param>
        public string Netoutstandingposition(int lnEntireExch, string lcExchangecode, int lnEntireBookType, string lcBookTypeCode,
                                             int lnStartSettlement, int lnEndSettlement, string ldStartdate, string ldEnddate,
                                             int lnIgnoreFirmnumber, int lnAngleselection, int lnDatasessionid, string lcBackend,
                                             string lcDbfalias, string lcClientcode, string lcSubString, int lnIgnoreExchange,
                                             string lcHavingfilter, string lcTransactionType, Boolean lbIgnorebroughtfowrward,
                                             string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString, string lcMenuName,
                                             out string tcClientName, out string tcTerminal, out string tcBranch)
        {
            Thinclientlevel.Clientlogin oThin = new Thinclientlevel.Clientlogin();
            string lcLogParam = lnEntireExch + "," + lcExchangecode + "," + lnEntireBookType + "," + lcBookTypeCode + "," + lnStartSettlement + "," + lnEndSettlement + "," + ldStartdate + "," + ldEnddate + "," + lnIgnoreFirmnumber + "," + lnAngleselection + "," + lnDatasessionid + "," + lcBackend + "," + lcDbfalias + "," + lcClientcode + "," + lcSubString + "," + lnIgnoreExchange + "," + lcHavingfilter + "," + lcTransactionType + "," + lbIgnorebroughtfowrward + "," + lcFirmnumber + "," + lcFinancialYear + "," + lcBranchId + "," + lcDataString + "," + lcMenuName;
            string lcOutParam = null;
            lcOutParam = "99~";
            XmlDocument xmlDoc = new XmlDocument();
            StringWriter sw = new StringWriter();
            string lcStatus = "";
            tcClientName = "";
            tcTerminal = "";
            tcBranch = "";
            // Both dates must be exactly "dd/MM/yyyy", for example "05/04/2023". They are parsed
            // before the try, so a malformed date throws to the caller rather than returning null.
            DateTime dtFrmDate = DateTime.ParseExact(ldStartdate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-GB"));
            DateTime dtToDate = DateTime.ParseExact(ldEnddate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-GB"));
            DataTable newtb = new DataTable();
            lbIgnorebroughtfowrward = true;
            try
            {
                // OptionHistory records the query and sets up the connection. Any status not
                // starting with "99" skips the report, and the method returns null.
                lcStatus = OptionHistory(lcFirmnumber, lcClientcode, "Query Data", lcMenuName, "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
                if (lcStatus.Substring(0, 2) == "99")
                {
                    string lcCashString = string.Empty;
                    string lcFoString = string.Empty;
                    // Settlement filters are built for the start date only, with angle selection 9
                    // and the default "ClientWise" option. The cash and F&O strings come back
                    // through the out parameters.
                    GetSettleMaster(9, dtFrmDate, LdUser, out lcCashString, out lcFoString);

                    // Segment menus clear the other segment's filter, and the cash check wins when
                    // both phrases appear. Menus naming neither segment keep both filters.
                    if (lcMenuName.Contains("LD Notional Cash Segment"))
                        lcFoString = "";
                    else if (lcMenuName.Contains("LD Notional Derivative Segment"))
                        lcCashString = "";

                    // The position query uses the client code and both filter strings on the
                    // shared connection. Its outcome is read from oConn.gcErrormessage rather than
                    // from the returned table.
                    newtb = oThin.cashplusfonetoutstandingposition(lnAngleselection, lcClientcode, "", "", "", "", "", lcCashString, lcFoString, oConn, " ", lbIgnorebroughtfowrward, "", 0);
                    lcOutParam = oConn.gcErrormessage;
                    if (oConn.gcErrormessage.Substring(0, 2) == "99")
                    {
                        // Menu names containing "PDF" or "XLS" in any letter case get a file path
                        // back; every other menu gets JSON plus a zipped file name.
                        if (lcMenuName.ToUpper().Contains("PDF") || lcMenuName.ToUpper().Contains("XLS"))
                        {

                            // The connection is initialised again before the client lookup, and
                            // the status it returns is not checked.
                            lcStatus = Initconnection(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
                            // Looks up the client's name, branch and terminal for the report
                            // header; they are returned through the out parameters.
                            string SQLString = " Select Oowncode as cClientCode, Fibsacct as cClientName, BrCode as cBranch, cTermCode as cTerminal from Ldfibs Ldfibs Where FirmNumber ='" + EscapeSqlValue(lcFirmnumber) + "' and Oowncode = '" + EscapeSqlValue(lcClientcode) + "'";
                            var dbClients = oConn.Ld_Datatable(SQLString);
                            lcOutParam = oConn.gcErrormessage;
                            if (dbClients != null && dbClients.Rows.Count > 0)
                            {
                                // The upper-case names still find the camel-case aliases, because
                                // DataTable column lookup falls back to a case-insensitive match.
                                // When no client row is found, the outputs stay empty strings.
                                tcClientName = Convert.ToString(dbClients.Rows[0]["CCLIENTNAME"]);
                                tcTerminal = Convert.ToString(dbClients.Rows[0]["CTERMINAL"]);
                                tcBranch = Convert.ToString(dbClients.Rows[0]["CBRANCH"]);
                            }
                            // The table is written with its schema so the reader can rebuild
                            // column types. The file name uses a new GUID, so concurrent requests
                            // do not collide.
                            newtb.TableName = "Notional";
                            string mFileName = "Notional_" + Guid.NewGuid().ToString() + ".xml";
                            string mFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", mFileName);
                            newtb.WriteXml(mFilePath, XmlWriteMode.WriteSchema);
                            oThin = null;
                            Kill(oConn);
                            oConnDisconnnect();
                            // This branch returns the full file path only, with no "99~" prefix.
                            return mFilePath;
                        }
                        else
                        {
                            #region "Modified the Excel Export to Application Json Export to avoid the Re Formating Issues on Ledger Mobile Application"
                            // Position columns are renamed to the names the mobile client expects;
                            // each rename runs only if the source column exists, so repeating one
                            // is harmless.
                            if (newtb.Columns.Contains("nNetavg")) { newtb.Columns["nNetavg"].ColumnName = "NAVERAGE"; }
                            if (newtb.Columns.Contains("cScripname")) { newtb.Columns["cScripname"].ColumnName = "CCOMPANYNAME"; }
                            if (newtb.Columns.Contains("nPurchavg")) { newtb.Columns["nPurchavg"].ColumnName = "NPAVERAGE"; }
                            if (newtb.Columns.Contains("nSalesavg")) { newtb.Columns["nSalesavg"].ColumnName = "NSAVERAGE"; }
                            if (newtb.Columns.Contains("nMarketvalue")) { newtb.Columns["nMarketvalue"].ColumnName = "NMARKVALUE"; }
                            // Missing 52-week columns are added as string expression columns whose
                            // value is always '0', so every row carries them.
                            if (!newtb.Columns.Contains("N52WEEKLOW")) { newtb.Columns.Add("N52WEEKLOW", typeof(String), "'0'"); }
                            if (!newtb.Columns.Contains("N52WEEKHIGH")) { newtb.Columns.Add("N52WEEKHIGH", typeof(String), "'0'"); }
                            if (newtb.Columns.Contains("nNetavg")) { newtb.Columns["nNetavg"].ColumnName = "NAVERAGE"; }
                            if (newtb.Columns.Contains("nPurchavg")) { newtb.Columns["nPurchavg"].ColumnName = "NPAVERAGE"; }
                            if (newtb.Columns.Contains("nSalesavg")) { newtb.Columns["nSalesavg"].ColumnName = "NSAVERAGE"; }
                            if (newtb.Columns.Contains("nMarketvalue")) { newtb.Columns["nMarketvalue"].ColumnName = "NMARKVALUE"; }
                            if (newtb.Columns.Contains("NBFQTY")) { newtb.Columns["NBFQTY"].ColumnName = "BFQTY"; }
                            if (newtb.Columns.Contains("NBFVALUE")) { newtb.Columns["NBFVALUE"].ColumnName = "BFVALUE"; }

                            // The JSON is taken before null filling, so the JSON keeps the table's
                            // own nulls while the XML file gets the filled copy.
                            string jsonString = DataTableToJSONWithJSONNet(newtb);

                            newtb = GetNullFilledDataTableForXML(newtb);

                            // The random name is used for the XML file here and is then passed to
                            // fnZipData, which gets the name without a path or extension.
                            string lcWorkSheetName = "NetOs" + GetRandomFileName();
                            string lcFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", lcWorkSheetName + ".xml");

                            newtb.TableName = "NetOs";
                            newtb.WriteXml(lcFilePath);
                            newtb = null;
                            oConnDisconnnect();
                            // FormatXml rewrites the saved file in place before zipping. It loads
                            // the file outside its own try, so a missing file throws here and the
                            // outer catch returns null.
                            FormatXml(lcFilePath);
                            try
                            {
                                // A zip failure is only logged, and the method still returns the
                                // success reply below.
                                fnZipData(lcWorkSheetName);
                            }
                            catch (Exception ex)
                            {
                                oConnDisconnnect();
                                WriteMessageLog(ex.StackTrace.ToString() + Environment.NewLine + ex.Message.ToString());
                            }
                            oThin = null;
                            Kill(oConn);
                            // The success reply is the position status (starting "99"), "~", the
                            // file name without extension, "~", and then the JSON text.
                            return lcOutParam + "~" + lcWorkSheetName + "~" + jsonString;
                            #endregion
                        }
                    }
                    else
                    {
                        oThin = null;
                        Kill(oConn);
                        // On a failed position query, the status text is logged and returned to
                        // the caller unchanged.
                        WriteMessageLog("Method : " + MethodBase.GetCurrentMethod().Name + ":Error in Method call newoConn.cashplusfonetoutstandingposition : " + oConn.gcErrormessage);
                        return lcOutParam;
                    }

                }

                oThin = null;
                oConnDisconnnect();
                Kill(oConn);
                return null;
            }
            catch (Exception ex)
            {
                // Any exception, including a bad settlement row or a file error, disconnects and
                // returns null; the exception message is not passed back.
                oConnDisconnnect();
                lcStatus = "01~" + ex.Message;
                Kill(oConn);
                return null;
            }
        }

        private void FormatXml(string lcFileName)
        {
            // The file is loaded before the try, so a load error is not logged here and goes to
            // the caller.
            var xmlDoc = XDocument.Load(lcFileName);
            try
            {
                // An attribute qualifies when its local name is COPTIONTYPE or its value is
                // "preserve", as in xml:space="preserve".
                var preserveAttrFunc = new Func<XAttribute, bool>(atr => atr.Name.LocalName == "COPTIONTYPE" || atr.Value == "preserve");

                // Only COPTIONTYPE elements with a qualifying attribute, no child elements and
                // blank or whitespace-only text are chosen.
                var elementIter1 = xmlDoc.Descendants("COPTIONTYPE")
                                         .Where(ele => ele.Attributes().Any(preserveAttrFunc) &&
                                         ele.Descendants().Count() == 0 && ele.Value.Trim().Length == 0).ToList();

                // Each chosen element is set to a single space, and the file is saved back to the
                // same path.
                elementIter1.ForEach(ele => ele.SetValue(" "));
                xmlDoc.Save(lcFileName);
            }
            catch (Exception ex)
            {
                WriteMessageLog("Exception : FormatXml " + ex.Message.ToString() + Environment.NewLine + ex.StackTrace.ToString());
            }
        }

        /// <summary>
        /// This function gets the exchange, booktype, settlement, and it forms the request 
        /// string that will be required for performing outstanding position and bill, contract printing
        /// </summary>
        /// <param name="vAngleSelection"></param>
        /// <param name="vAsOnDate"></param>
        /// <param name="oUser"></param>
        /// <param name="vCashString"></param>
        /// <param name="vFoString"></param>
        /// <param name="vOptionType">'OPERATOR",'STOCKEXCHANGEWISE",'SCRIPWISE"</param>
        /// <param name="vSettlement"></param>
        /// <param name="vDatasessionid"></param>
        /// <param name="vExchangeCode"></param>
        /// <param name="vBookTypeCode"></param>
        /// <returns></returns>
        public string GetSettleMaster(int vAngleSelection, DateTime vAsOnDate, UserObject oUser,
                                           out string vCashString, out string vFoString,
                                           string vOptionType = "ClientWise", int vSettlement = 0, int vDatasessionid = 0,
                                           string vExchangeCode = "", string vBookTypeCode = "")
        {
            // The status stays "99~" on every path that returns normally. Callers learn about
            // missing settlements only through the empty out strings and the log.
            string lcStatus = "99~";
            var dtSett = new DataTable("Setting");
            vCashString = string.Empty;
            vFoString = string.Empty;
            var lnAngleSelectiontype = 0;
            var pobjputils = new Cliole();
            var pobjvfp = new Cliole();
            var oThin = new Thinclientlevel.Clientlogin();

            try
            {
                #region "Data Collection"
                // The settlement rows for the date, exchange, book type and settlement are fetched
                // on the shared connection. There is no catch here, so a failure propagates to the
                // caller after the finally block runs.
                dtSett = oThin.getSettlementmaster(vDatasessionid, vAngleSelection, vExchangeCode, vBookTypeCode,
                                                   vSettlement, vAsOnDate, oConn);
                #endregion "Data Collection"

                // With no rows, both out strings stay empty and FormatSettlementString is skipped.
                if (dtSett != null && dtSett.Rows.Count > 0)
                    FormatSettlementString(dtSett, vOptionType, out vCashString, out vFoString,
                                               out lnAngleSelectiontype);

                // A warning is logged only when both filters are blank, and it names the requested
                // date, for example "01~Settlement Details not found for the date of 05/04/2023".
                if (string.IsNullOrWhiteSpace(vFoString) && string.IsNullOrWhiteSpace(vCashString))
                {
                    WriteMessageLog("01~Settlement Details not found for the date of " + vAsOnDate.ToString("dd/MM/yyyy"));
                }
            }
            finally
            {
                pobjputils.OraVfpDiscconect();
                pobjputils = null;
                oThin = null;
            }
            return lcStatus;
        }

        /// <summary>
        /// This function forms the string that is required to be passed in all querie(s) as where condition one one request pass
        /// </summary>
        /// <param name="vDataTable"></param>
        /// <param name="vOptionType"></param>
        /// <param name="vCashString"></param>
        /// <param name="vFoString"></param>
        /// <param name="vAngleSelection"></param>
        private void FormatSettlementString(DataTable vDataTable, string vOptionType,
                                               out string vCashString, out string vFoString, out int vAngleSelection)
        {
            // The out values start empty and the angle starts at 0, so an unknown option type or a
            // caught exception leaves them that way.
            var cExchBook = string.Empty;
            var lcSettString = string.Empty;
            vCashString = string.Empty;
            vFoString = string.Empty;
            vAngleSelection = 0;

            try
            {
                #region "Build Settlement Query string"
                if (vDataTable.Rows.Count > 0)
                {
                    var cExchange = string.Empty;
                    var cExchBookType = string.Empty;
                    long nSettlement = 0;
                    string lcPARAString = string.Empty;

                    // lcSettString receives the per-row "exchange - book type - settlement"
                    // summary from GetExchangeSettlment's last out parameter. The summary, not the
                    // SQL condition, is what gets passed to PrepareExchangeOption below.
                    GetExchangeSettlment(vDataTable, vOptionType, out cExchange, out cExchBookType, out nSettlement, out cExchBook, out lcSettString);

                    // The case labels must match the option type exactly, including the spelling
                    // "StockExchnageWise". Any other value leaves both strings empty and the angle
                    // at 0.
                    switch (vOptionType)
                    {
                        // ClientWise and ScripWise build strings for the "Sauda" and "Fosauda"
                        // sources and differ only in the angle they report (1 or 3).
                        case "ClientWise":
                            cExchange = cExchBookType;
                            vCashString = PrepareExchangeOption("Sauda", lcSettString, vOptionType, out lcPARAString);
                            vFoString = PrepareExchangeOption("Fosauda", lcSettString, vOptionType, out lcPARAString);
                            vAngleSelection = 1;
                            break;
                        // The stock-exchange option uses the "exSauda" and "Foexsauda" sources and
                        // reports angle 2.
                        case "StockExchnageWise":
                            vCashString = PrepareExchangeOption("exSauda", lcSettString, vOptionType, out lcPARAString);
                            vFoString = PrepareExchangeOption("Foexsauda", lcSettString, vOptionType, out lcPARAString);
                            vAngleSelection = 2;
                            break;
                        case "ScripWise":
                            vCashString = PrepareExchangeOption("Sauda", lcSettString, vOptionType, out lcPARAString);
                            vFoString = PrepareExchangeOption("Fosauda", lcSettString, vOptionType, out lcPARAString);
                            vAngleSelection = 3;
                            break;
                    }

                }
                else
                    lcSettString = string.Empty;

                #endregion "Build Settlement Query string"
            }
            catch (Exception ex)
            {
                WriteMessageLog("Exception : " + ex.Message.ToString() + Environment.NewLine + ex.StackTrace.ToString());
                lcSettString = string.Empty;
            }
        }

        /// <summary>
        /// This function gets the exchange, booktype and settlement from datatset 
        /// </summary>
        /// <param name="vDataTable"></param>
        /// <param name="vOptionType"></param>
        /// <param name="vExchange"></param>
        /// <param name="vBookType"></param>
        /// <param name="vSettlement"></param>
        /// <returns></returns>
        private static string GetExchangeSettlment(DataTable vDataTable, string vOptionType, out string vExchange,
                                                   out string vBookType, out long vSettlement,
                                                   out string vExchangeDetails, out string vExchangeBookDetail)
        {
            // All out values are cleared first, so callers get empty strings when the table is
            // null or empty.
            vExchange = string.Empty;
            vBookType = string.Empty;
            vSettlement = 0;
            string cTable = "Sauda";
            vExchangeDetails = string.Empty;
            vExchangeBookDetail = string.Empty;
            try
            {
                if (vDataTable != null && vDataTable.Rows.Count > 0)
                {
                    // Each row adds one bracketed condition plus " Or " to the exchange details
                    // and one entry to the book summary. The single-value outs end up holding the
                    // last row's values.
                    foreach (DataRow row in vDataTable.Rows)
                    {
                        vExchange = string.Empty;
                        vBookType = string.Empty;
                        vSettlement = 0;
                        cTable = "Sauda";

                        // A null SETTLEMENTNO makes Convert.ToInt64 throw; the catch below logs it
                        // and leaves the strings partly built.
                        vExchange = Convert.ToString(row["EXCHANGE_CODE"]).Trim();
                        vSettlement = Convert.ToInt64(row["SETTLEMENTNO"]);
                        vBookType = Convert.ToString(row["BOOK_TYPE"]).Trim();
                        // Rows with book type FU, YA, YF or FB are matched against the FoSauda
                        // table, and all other book types against Sauda.
                        if (vBookType == "FU" || vBookType == "YA" || vBookType == "YF" || vBookType == "FB")
                            cTable = "FoSauda";

                        // For exchange X, book type FU and settlement 12, this adds
                        // "(FoSauda.Exchcode='X'  And FoSauda.Egroup='FU' and FoSauda.Vallan=12)
                        // Or ".
                        vExchangeDetails = vExchangeDetails + "(" + cTable + ".Exchcode='" + vExchange + "'  And " + cTable + ".Egroup='" + vBookType + "' and " + cTable + ".Vallan=" + vSettlement + ") Or ";
                        // ClientWise, blank or POAPAYIN entries look like "X - FU - 12;"; other
                        // option types append "-" and the row's GROUPNAME, then "; ".
                        if (vOptionType == "ClientWise" || string.IsNullOrWhiteSpace(vOptionType) || vOptionType == "POAPAYIN")
                            vExchangeBookDetail = vExchangeBookDetail + vExchange + " - " + vBookType + " - " + vSettlement + ";";
                        else
                            vExchangeBookDetail = vExchangeBookDetail + vExchange + " - " + vBookType + " - " + vSettlement + "-" + Convert.ToString(row["GROUPNAME"]) + "; ";
                    }
                    #region "Query String Formation" // Build Query String
                    ////To Remove Extra Details From Where Condition
                    if (vExchangeDetails.Length > 3)
                        vExchangeDetails = vExchangeDetails.Substring(0, vExchangeDetails.Length - 3);
                    else
                    {
                        WriteMessageLog("GetExchangeSettlment: Exchange Booktype and Settlement Details are not valid");
                        vExchangeDetails = string.Empty;
                        return vExchangeDetails;
                    }
                    // Dropping the last three characters removes the trailing "Or " and leaves ")
                    // ". The whole condition is then wrapped as " And ((...) Or (...)) " so it can
                    // be appended to a WHERE clause.
                    vExchangeDetails = " And (" + vExchangeDetails + ") ";
                    // ClientWise, blank or POAPAYIN options return the SQL condition; other
                    // options return the book summary instead.
                    if (vOptionType == "ClientWise" || string.IsNullOrWhiteSpace(vOptionType) || vOptionType == "POAPAYIN")
                        return vExchangeDetails;
                    // For other options the summary is also copied into the vExchange out value,
                    // replacing the last row's exchange code.
                    return vExchange = vExchangeBookDetail;
                    #endregion "Query String Formation"
                }
                else
                {
                    // An empty or null table is logged and returns an empty string.
                    WriteMessageLog("GetExchangeSettlment : Exchange Booktype and Settlement Details are not valid");
                    vExchangeDetails = string.Empty;
                    return vExchangeDetails;
                }
            }
            catch (Exception ex)
            {
                WriteMessageLog("Exception : GetExchangeSettlment " + ex.Message.ToString() + Environment.NewLine + ex.StackTrace.ToString());
            }
            // Reached only after a caught exception; it returns whatever exchange code the last
            // processed row had set, or an empty string.
            return vExchange;
        }
        #endregion "Net Outstanding Routines"
        #endregion "Common Routines"
    }
}
