/*
 * Fetches NBFC funding data and cash or derivative trade listings for a client through the
 * thin-client loader. Each result is returned as JSON text and also written as an XML file under
 * the application's Download folder. The shared connection oConn carries the status of the last
 * call in gcErrormessage, a string that starts with "99" on success, and each step reads it right
 * after its call. getNBFCFuncding and displaytrades first log the query through OptionHistory and
 * reply with "~"-separated strings that start with "99~" or "01~". getCashDervTrades opens its own
 * connection through Initconnection and returns an XML file path, with the logo and firm details
 * passed back through out parameters. Most exit paths end with Kill(oConn) and oConnDisconnnect.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Linq;
using Oracle.ManagedDataAccess.Client;
using Ionic.Zip;
using System.IO.Compression;
using System.Reflection;
using System.Xml;
using System.Net.Mail;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System.Globalization;
namespace TelteZa
{
    public partial class TelteZaClass
    {
        /// <summary>
        /// Runs the summary view and then the detail view, and appends a file name and JSON segment
        /// for each. On full success the result is "99~" + summaryFile + "~" + summaryJson + "~" +
        /// detailFile + "~" + detailJson + "~". If the summary OptionHistory call does not return
        /// "99", the summary is skipped without an error and the result becomes "99~~" + detailFile
        /// + "~" + detailJson + "~".
        /// </summary>
        public String getNBFCFuncding(String lcFirmNumber, String lcTodaysDate, string lcClientcode, String lcBranchId, String lcFinancialYear, String lcDataString)
        {
            clientlevel.Thinclientlevel.Clientlogin loLdthin = new clientlevel.Thinclientlevel.Clientlogin();
            String lcErrormsg, lcReturnNBFCFunding, lcFileName, lcParameters;
            String lcJsonString;
            string gcFilePath;
            DataTable loNbfcDataTable;
            var lnViewType = 1;
            int lnGroupid = 0;
            int lncscdTypeProduct = 0;
            string lcclGroupPlistName = "";
            DateTime ldFromDate;
            DateTime ldToDate;
            DateTime ldTransactionDate;
            // This joined parameter list is used only in the exception text built in the catch
            // block.
            lcParameters = String.Concat(lcFirmNumber, ",", lcTodaysDate, ",", lcClientcode, ",", lcBranchId, ",", lcFinancialYear, ",", lcDataString);
            lcErrormsg = string.Empty;
            lcJsonString = "";
            loNbfcDataTable = new DataTable();
            lcFileName = "";
            // The date must be day-first in dd/MM/yyyy form. Any other shape throws here, before
            // the try block, so the exception reaches the caller.
            ldTransactionDate = DateTime.ParseExact(lcTodaysDate, "dd/MM/yyyy", new CultureInfo("en-US"));
            // The funding, from and to dates all come from the same transaction date, so both
            // views cover a single day.
            ldFromDate = ldTransactionDate;
            ldToDate = DateTime.ParseExact(lcTodaysDate, "dd/MM/yyyy", new CultureInfo("en-US"));
            DateTime ldFundingDate;
            ldFundingDate = ldTransactionDate;

            // "99~" is the success prefix, and each later step appends its "~"-separated segments
            // to it.
            lcReturnNBFCFunding = "99~";
            try
            {
                // OptionHistory's reply gates the summary step. Only a reply starting with "99"
                // lets the summary load run, and Substring(0, 2) needs at least two characters.
                lcErrormsg = OptionHistory(lcFirmNumber, lcClientcode, "Query Data", "NBFC Funding - Funds Summary", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
                if (lcErrormsg.Substring(0, 2) == "99")
                {
                    // view type 1 fills the NBFC summary data
                    lnViewType = 1;
                    // Product type 0, group 0 and an empty list name are passed. View type 1 is
                    // what chooses the summary view.
                    loNbfcDataTable = loLdthin.LoadClearingData(lncscdTypeProduct, lnGroupid, lcclGroupPlistName, ldFundingDate, lnViewType, ldFromDate, ldToDate, oConn, 0, lcClientcode);
                    // LoadClearingData reports failure through oConn.gcErrormessage rather than by
                    // throwing, so the status has to be read right after each call, before the
                    // next call overwrites it.
                    lcErrormsg = oConn.gcErrormessage;
                    if (lcErrormsg.Substring(0, 2) != "99")
                    {
                        // Substring(3) drops the three-character status prefix. For example,
                        // "01~No data" becomes "01~Error In Method Call : No data".
                        lcErrormsg = "01~Error In Method Call : " + lcErrormsg.Substring(3);
                        WriteMessageLog(lcErrormsg);
                        Kill(oConn);
                        loLdthin = null;
                        return lcErrormsg;
                    }

                    lcJsonString = DataTableToJSONWithJSONNet(loNbfcDataTable, null);
                    // Tildes are stripped because "~" separates fields in the returned string, so
                    // any tilde inside a data value is lost.
                    lcJsonString = lcJsonString.Replace("~", "");
                    // The name without extension is returned to the caller and passed to
                    // fnZipData. The XML file on disk adds ".xml".
                    lcFileName = "NBFCFunding_1" + GetRandomFileName();
                    gcFilePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", lcFileName + ".xml");
                    loNbfcDataTable.TableName = "Ldtbl";
                    // Writing the schema along with the rows lets column types be restored when
                    // the file is read back with ReadXml.
                    loNbfcDataTable.WriteXml(gcFilePath, XmlWriteMode.WriteSchema);
                    fnZipData(lcFileName);
                    lcReturnNBFCFunding = lcReturnNBFCFunding + lcFileName + "~" + lcJsonString;
                }

                // The detail step is logged and run whether or not the summary branch ran.
                lcErrormsg = OptionHistory(lcFirmNumber, lcClientcode, "Query Data", "NBFC Funding - Funds Detail", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
                if (lcErrormsg.Substring(0, 2) != "99")
                {
                    lcReturnNBFCFunding = "01~Error in Option History : " + lcReturnNBFCFunding.Substring(3);
                    WriteMessageLog(lcErrormsg);
                    Kill(oConn);
                    // This path both kills and disconnects the connection before returning.
                    oConnDisconnnect();
                    loLdthin = null;
                    return "01~" + lcErrormsg;
                }

                // view type 2 fills the NBFC detail data
                lnViewType = 2;
                // The arguments are the same as the summary call except for view type 2.
                loNbfcDataTable = loLdthin.LoadClearingData(lncscdTypeProduct, lnGroupid, lcclGroupPlistName, ldFundingDate, lnViewType, ldFromDate, ldToDate, oConn, 0, lcClientcode);
                lcErrormsg = oConn.gcErrormessage;
                if (lcErrormsg.Substring(0, 2) != "99")
                {
                    lcErrormsg = "01~Error In Method Call : " + lcErrormsg.Substring(3);
                    WriteMessageLog(lcErrormsg);
                    Kill(oConn);
                    loLdthin = null;
                    oConnDisconnnect();
                    return lcErrormsg;
                }
                lcJsonString = DataTableToJSONWithJSONNet(loNbfcDataTable, null);
                lcJsonString = lcJsonString.Replace("~", "");
                lcFileName = "NBFCFunding_2" + GetRandomFileName();
                gcFilePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", lcFileName + ".xml");
                loNbfcDataTable.TableName = "Ldtbl";
                loNbfcDataTable.WriteXml(gcFilePath, XmlWriteMode.WriteSchema);
                fnZipData(lcFileName);
                // The detail segment is added after its own "~" and closes with a trailing "~".
                lcReturnNBFCFunding = lcReturnNBFCFunding + "~" + lcFileName + "~" + lcJsonString + "~";
            }
            catch (Exception lcRaisedException)
            {
                // The error text holds the method name, the joined parameters, the exception
                // message and the stack trace, with newlines between them.
                lcErrormsg = "01~Exception Raised~Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine + "Parameters : " + lcParameters + Environment.NewLine + "Message : " + lcRaisedException.Message.ToString() + Environment.NewLine + "Trace : " + lcRaisedException.StackTrace.ToString() + Environment.NewLine;
                WriteMessageLog(lcReturnNBFCFunding);
                Kill(oConn);
                oConnDisconnnect();
                loLdthin = null;
                return lcErrormsg;
            }

            // On the normal path the connection is released only after both views are written.
            Kill(oConn);
            loLdthin = null;
            oConnDisconnnect();
            return lcReturnNBFCFunding;

        }
        /// <summary>
        /// On success it returns oConn's status text + "~" + the base file name + "~" + the trade
        /// JSON. If OptionHistory rejects the query it returns null, and a failed load returns a
        /// "01~" message.
        /// </summary>
        public String displaytrades(String lcFirmNumber, int lnAngleSelection, string lcTransactionDate, string lcClientcode, string lcOrderType, String lcBranchId, String lcFinancialYear, String lcDataString, string lcMenuName)
        {
            clientlevel.Thinclientlevel.Clientlogin loLdthin = new clientlevel.Thinclientlevel.Clientlogin();
            string lcParameters = lcFirmNumber + "," + lnAngleSelection.ToString() + "," + lcTransactionDate + "," + lcClientcode + "," + lcBranchId + "," + lcFinancialYear + "," + lcDataString + "," + lcMenuName;
            object lcReturnValue = "99~";
            XmlDocument lcXmlDoc = new XmlDocument();
            StringWriter lcStringWriter = new StringWriter();
            String lcErrormsg = "";
            // This parse is outside the try block, so a date in the wrong form throws to the
            // caller.
            DateTime ldSettleDate = DateTime.ParseExact(lcTransactionDate, "dd/MM/yyyy", new CultureInfo("en-US"));

            String lcMenuCode = "";
            DataTable loTrades = new DataTable();
            try
            {
                // "Cash" is checked first, so a menu name containing both words is treated as
                // cash. A name with neither word leaves lcMenuCode empty, and the empty value is
                // still passed to OptionHistory.
                if (lcMenuName.Contains("Cash"))
                {
                    lcMenuCode = "Cash Transactions for date : " + lcTransactionDate;
                }
                else if (lcMenuName.Contains("Derivative"))
                {
                    lcMenuCode = "Derivatives Transaction for date : " + lcTransactionDate;
                }
                lcErrormsg = OptionHistory(lcFirmNumber, lcClientcode, "Query Data", lcMenuCode, "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
                if (lcErrormsg.Substring(0, 2) == "99")
                {
                    string lcPcommoditylevel = string.Empty;
                    string lcCommVal = string.Empty;
                    String lcFileType = "";
                    // Settlement type 9 fills both the commodity level and the commodity value
                    // through out parameters. One of them is then cleared, depending on the menu.
                    GetSettleMaster(9, ldSettleDate, LdUser, out lcPcommoditylevel, out lcCommVal, "ClientWise", 0, 0, "", "");

                    if (lcMenuName.Contains("Cash"))
                    {
                        // Cash keeps only the commodity level and derivatives keep only the
                        // commodity value, so cashplusfotransaction gets the filter that matches
                        // the segment.
                        lcCommVal = "";
                        lcFileType = "CashTrades";
                    }
                    else if (lcMenuName.Contains("Derivative"))
                    {
                        lcPcommoditylevel = "";
                        lcFileType = "DerivativeTrades";
                    }
                    // The angle selection and order type go straight to the loader. The other
                    // filters are empty strings.
                    loTrades = loLdthin.cashplusfotransaction(lnAngleSelection, lcClientcode, "", "", "", "", "", lcPcommoditylevel, lcCommVal, oConn, 0, "", lcOrderType);
                    lcReturnValue = oConn.gcErrormessage;
                    if (oConn.gcErrormessage.Substring(0, 2) == "99")
                    {
                        // The JSON is taken before GetNullFilledDataTableForXML runs, so it
                        // reflects the table as loaded and not the null-filled copy written to
                        // XML.
                        var oDetailJson = DataTableToJSONWithJSONNet(loTrades, null);
                        loTrades = GetNullFilledDataTableForXML(loTrades);
                        lcFileType = lcFileType + GetRandomFileName();
                        var gcFilePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", lcFileType + ".xml");
                        loTrades.TableName = "Trades";
                        // Unlike the NBFC files, this XML is written without a schema.
                        loTrades.WriteXml(gcFilePath);
                        loTrades = null;
                        // The database work is done at this point, so the connection is closed
                        // before the file is formatted and zipped.
                        oConnDisconnnect();
                        FormatXml(gcFilePath);
                        // A zip failure is only logged. The reply is still returned with the file
                        // name.
                        try
                        {
                            fnZipData(lcFileType);
                        }
                        catch (Exception ex)
                        {
                            oConnDisconnnect();
                            WriteMessageLog(ex.StackTrace.ToString() + Environment.NewLine + ex.Message.ToString());
                        }
                        Kill(oConn);
                        return lcReturnValue + "~" + lcFileType + "~" + oDetailJson;
                    }
                    else
                    {
                        // Any non-"99" status is reported as missing trades for the date, and the
                        // real message goes only to the log.
                        lcErrormsg = "01~Trades does not exists for the Date : " + lcTransactionDate + ", Please enter correct Transacion Date";
                        WriteMessageLog("Error Message :" + oConn.gcErrormessage.Substring(3));
                        return lcErrormsg;
                    }
                }
                else
                {
                    oConnDisconnnect();
                    Kill(oConn);
                    loLdthin = null;
                    return null;
                }
            }
            catch (Exception lcRaisedException)
            {
                oConnDisconnnect();
                // The exception message is placed between "01~" and the previous status, which is
                // still "99~" if no load ran.
                lcReturnValue = "01~" + lcRaisedException.Message + lcReturnValue;
                WriteMessageLog("Exception ERROR : " + lcReturnValue + Environment.NewLine + lcRaisedException.StackTrace);
                Kill(oConn);
                loLdthin = null;
                return lcReturnValue.ToString();
            }
        }

        /// <summary>
        /// Loads cash or derivative trades like displaytrades but without OptionHistory. It writes
        /// them to an XML file and returns that full path. It also returns the firm logo through
        /// loLogo, the firm details through loCompanyDetails and the loader's raw status through
        /// tcDLLError.
        /// </summary>
        public String getCashDervTrades(String lcFirmNumber, int lnAngleSelection, string lcTransactionDate, string lcClientcode, string lcOrderType, String lcBranchId, String lcFinancialYear, String lcDataString, string lcMenuName, out MemoryStream loLogo, out string loCompanyDetails, out string tcDLLError)
        {
            clientlevel.Thinclientlevel.Clientlogin LoThinClient = new clientlevel.Thinclientlevel.Clientlogin();
            DataTable LoHTMLImage, loFirmDetails, LoTransaction;
            tcDLLError = "";
            loLogo = null;
            loCompanyDetails = null;
            StringBuilder lcQuery;
            String lcReturnValue = "", lcErrormsg, lcFilename = "", lcPcommoditylevel, lcCommVal;
            lcPcommoditylevel = string.Empty;
            lcCommVal = string.Empty;
            DateTime ldSettleDate = DateTime.ParseExact(lcTransactionDate, "dd/MM/yyyy", new CultureInfo("en-US"));
            // Single quotes are doubled because these values are pasted into SQL string literals
            // below. A null becomes an empty string.
            string lcSafeFirmNumber = (lcFirmNumber ?? "").Replace("'", "''");
            string lcSafeFinancialYear = (lcFinancialYear ?? "").Replace("'", "''");
            try
            {
                tcDLLError = "";
                loLogo = null;
                loCompanyDetails = null;
                // The message returned by Initconnection is not checked. Status is read from
                // oConn.gcErrormessage after each query instead.
                lcErrormsg = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                clientlevel.Cliole loConnection = new clientlevel.Cliole();
                clientlevel.Cliole loConnection1 = new clientlevel.Cliole();
                clientlevel.Thinclientlevel.Clientlogin loRecordset = new clientlevel.Thinclientlevel.Clientlogin();
                var lcClient = lcClientcode + "," + lcBranchId;
                int lnSettleType = 9;
                // The same settlement lookup and cash/derivative filter split as in displaytrades.
                GetSettleMaster(9, ldSettleDate, LdUser, out lcPcommoditylevel, out lcCommVal, "ClientWise", 0, 0, "", "");
                if (lcMenuName.Contains("Cash"))
                {
                    lcCommVal = "";
                    lcFilename = "CashTrades";
                }
                else if (lcMenuName.Contains("Derivative"))
                {
                    lcPcommoditylevel = "";
                    lcFilename = "DerivativeTrades";
                }
                lcErrormsg = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                LoTransaction = LoThinClient.cashplusfotransaction(lnAngleSelection, lcClientcode, "", "", "", "", "", lcPcommoditylevel, lcCommVal, oConn, 0, "", lcOrderType);
                lcReturnValue = oConn.gcErrormessage;
                tcDLLError = oConn.gcErrormessage;
                // A failed load returns, for example, "01~No record, Please enter correct
                // Transaction Date", without the Kill or disconnect the other exits use.
                if (lcReturnValue.Substring(0, 2) != "99")
                {
                    return "01~" + lcReturnValue.Substring(3) + ", Please enter correct Transaction Date";
                }
                lcErrormsg = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                // The logo lookup assumes the first row for the firm. Its query status decides
                // whether a file path or an empty string is returned.
                lcQuery = new StringBuilder(" Select pContractLogoImage as pContractLogoImage,  cSpecialMessage as SPECIALMSG from tblhtmlimage tblhtmlimage Where cFirmnumber='" + lcSafeFirmNumber + "'");
                LoHTMLImage = oConn.Ld_Datatable(lcQuery.ToString());
                lcReturnValue = oConn.gcErrormessage;
                if (oConn.gcErrormessage.Substring(0, 2) == "99")
                {
                    if (LoHTMLImage != null && LoHTMLImage.Rows.Count > 0)
                    {
                        // The as cast yields null for DBNull or a non-byte value, so loLogo stays
                        // null when no image is stored.
                        var lCTblImageData = LoHTMLImage.Rows[0]["PCONTRACTLOGOIMAGE"] as byte[];
                        if (lCTblImageData != null && lCTblImageData.Length > 0)
                        {
                            // The stream is handed to the caller through loLogo and is not
                            // disposed here.
                            var lGtMemoryStream = new MemoryStream();
                            lGtMemoryStream.Write(lCTblImageData, 0, lCTblImageData.Length);
                            loLogo = lGtMemoryStream;
                        }
                    }

                    lcQuery = new StringBuilder();
                    // These appends build one string column of 21 trimmed firm and setup values
                    // joined by "|", in the order written.
                    lcQuery.Append(" Select trim(tblFirmcreation.Cfirmname)||'|'|| trim(tblFirmcreation.cAddress1)||'|'|| trim(tblFirmcreation.cAddress2)||'|'||");
                    lcQuery.Append(" trim(tblFirmcreation.cAddress3)||'|'|| trim(tblSetupparameters.cWebsite)||'|'|| ");
                    lcQuery.Append(" trim(tblSetupparameters.cEmailid)||'|'|| trim(tblFirmcreation.cRegAddress1)||'|'||");
                    lcQuery.Append(" trim(tblFirmcreation.cRegAddress2)||'|'|| trim(tblFirmcreation.cRegAddress3)||'|'||");
                    lcQuery.Append(" trim(tblFirmcreation.cFaxNumber)||'|'||trim(tblFirmcreation.cTelephoneNumber)||'|'||");
                    lcQuery.Append(" trim(tblFirmcreation.cComplianceofficer)||'|'||trim(tblFirmcreation.cComplianceemailid)||'|'||trim(tblFirmcreation.ccompliancecontact)||'|'||");
                    lcQuery.Append(" trim(tblSetupparameters.cMarStatement1)||'|'||trim(tblSetupparameters.cMarStatement2)||'|'||trim(tblSetupparameters.cMarStatement3)||'|'||trim(tblSetupparameters.cMarStatement4)||'|'||trim(tblSetupparameters.cMarStatement5)||'|'||");
                    lcQuery.Append(" trim(tblsetupparameters.cCinnumber)||'|'||trim(tblsetupparameters.Cpangir)");
                    lcQuery.Append(" from tblFirmcreation tblFirmcreation, tblSetupparameters tblSetupparameters,tblFirmoper tblFirmoper ");
                    lcQuery.AppendFormat(" Where tblFirmcreation.cUserFirmCode = '{0}'", lcSafeFirmNumber);
                    lcQuery.Append(" and tblFirmcreation.cUserFirmcode = tblSetupparameters.cFirmnumber ");
                    lcQuery.Append(" and tblFirmoper.cFirmnumber=tblFirmcreation.cUserFirmcode ");
                    // The financial year filters both the operator row and the setup parameters.
                    lcQuery.AppendFormat(" and tblFirmoper.cOperator ='{0}' and tblFirmoper.cLdfy = '{1}'", "LDBO", lcSafeFinancialYear);
                    lcQuery.AppendFormat(" and tblSetupparameters.cFayear = '{0}'", lcSafeFinancialYear);
                    loFirmDetails = oConn.Ld_Datatable(lcQuery.ToString());
                    lcReturnValue = oConn.gcErrormessage;
                    // If this query fails, loCompanyDetails stays null but the trade file is still
                    // written and its path returned.
                    if (oConn.gcErrormessage.Substring(0, 2) == "99")
                    {
                        if (loFirmDetails != null && loFirmDetails.Rows.Count > 0)
                            loCompanyDetails = loFirmDetails.Rows[0][0].ToString();
                        else
                            loCompanyDetails = "|||||||||||||||||||||";

                    }
                    LoTransaction.TableName = "GT";
                    // A GUID in the name gives each call its own file, and the table is named "GT"
                    // inside it.
                    string gcFilename = "FinLed_" + System.Guid.NewGuid().ToString() + ".xml";
                    string gcFilePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", gcFilename);

                    LoTransaction.WriteXml(gcFilePath, XmlWriteMode.WriteSchema);

                    LoThinClient = null;
                    Kill(oConn);
                    oConnDisconnnect();
                    return gcFilePath;
                }

                LoThinClient = null;
                Kill(oConn);
                oConnDisconnnect();
                // Reached only when the logo query fails. An empty string with no error code tells
                // the caller no file was made.
                return "";
            }
            catch (Exception lcRaisedException)
            {
                oConnDisconnnect();
                // The exception text is followed by the last status read from oConn.
                lcReturnValue = "01~Exception Error" + lcRaisedException.Message.ToString() + " " + lcRaisedException.StackTrace.ToString() + " " + lcReturnValue;
                WriteMessageLog("Exception ERROR : " + lcReturnValue);
                Kill(oConn);
                LoThinClient = null;
                return lcReturnValue;
            }
        }
    }
}
