/*
 * Builds a client's short-term, long-term and speculation profit/loss report, and reads a firm's
 * logo and address details, all through the shared connection field oConn. getShortTermLongTerm
 * first records the request with OptionHistory and then fetches per-transaction profit/loss rows
 * from a client-login helper. For menu names containing PDF or XLS it writes the raw rows to an
 * XML file and returns that file's path. Otherwise it renames and adds columns and builds a
 * three-row summary by term, then returns a tilde-separated string that names a zipped XML file
 * and carries JSON. Success is read throughout from the first two characters of
 * oConn.gcErrormessage or of a returned string, where "99" means success and failures start with
 * "01~". getCompanyLogo and getCompanyDetails both call Initconnection before running their single
 * query.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;
using System.IO;
using System.Reflection;
using System.Web;
using CCMMobile;

using Ionic.Zip;
using Newtonsoft.Json;

using clientlevel;


namespace TelteZa
{
    public partial class TelteZaClass
    {
        /*<summary>
          Get Short Term Long Term
        </summary>*/
        /// <summary>
        /// This function gets the Short Term Long Term data and its summary by term
        /// </summary>
        /// <param name="lcFirmNumber"></param>
        /// <param name="ldStartdate"></param>
        /// <param name="ldEnddate"></param>
        /// <param name="lcIncludeCharges"></param>
        /// <param name="lcClientcode"></param>
        /// <param name="lcFinancialYear"></param>
        /// <param name="lcBranchId"></param>
        /// <param name="lcDataString"></param>
        /// <returns></returns>
        public string getShortTermLongTerm(string lcFirmNumber, string ldStartdate, string ldEnddate, string lcIncludeCharges, int lnAngleselection, string lcClientcode, string lcBranchId, string lcFinancialYear, string lcDataString, string lcMenuName, int lnShowPendingTrades)
        {
            // Built before the try block so the catch can log the call's arguments; the firm
            // number and the include-charges flag are not part of it.
            string lcMethodParams = ldStartdate + "," + ldEnddate + "," + lnAngleselection.ToString() + "," + lcClientcode + "," + lcBranchId + "," + lcFinancialYear + "," + lcDataString + "," + lcMenuName;

            // Helper whose geteachtranprofitloss call produces the profit/loss rows; it is set to
            // null on the paths that close the connection.
            clientlevel.Thinclientlevel.Clientlogin oClientlogin = new clientlevel.Thinclientlevel.Clientlogin();

            string lcErrorMessage = "";
            // lcInitconnectionresult is overwritten before it is first read; lcCompany is passed
            // to the profit/loss call as its company argument.
            string lcInitconnectionresult = "Actdbf", lcCompany = "Oracle";
            // These values stay fixed and are passed straight to the profit/loss call; lcWarning
            // stays "00" in the returned warning field unless a row is flagged with an error.
            string lcCaption = "", lcBookProfitLoss = "", lcBookingTypeCode = "", lcBookingRecType = "", lcBookingPartyCode = "", lcBookingBranchCode = "", lcSlipNo = "", lcBuySell = "", lcPartyCode = "", lcWarning = "00";
            int lnBuySell, lnAngleNumber = 1, lnShowAverageDifference = 0, lnControlSarvadle = 9999999, lnProducts = 0, lnClosing = 0, lnSerialNumber2;
            // Pending trades are included only when the flag is exactly 1, so a value of 2 gives
            // false.
            bool lbPending = lnShowPendingTrades == 1;
            int lnnoround = 0;
            StringBuilder lcSQlstring = null;
            DataTable lcResultTable = new DataTable();
            DataTable lcResultTable2 = new DataTable();
            DataTable lcResultTable3 = new DataTable();
            DateTime ldStartDate, ldEndDate, ldEndDate1;
            // The dates are parsed before the try block, so a string not in day/month/year form
            // throws FormatException to the caller instead of being logged and turned into an
            // "01~" result.
            ldStartDate = DateTime.ParseExact(ldStartdate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"));
            ldEndDate = DateTime.ParseExact(ldEnddate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"));
            // A second parse of the same end-date string, passed as the last date argument of the
            // profit/loss call.
            ldEndDate1 = DateTime.ParseExact(ldEnddate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"));
            
            try
            {
                // Records the query, and its result decides whether any work is done. Only a
                // result beginning "99" continues; a result shorter than two characters makes
                // Substring throw, which lands in the catch.
                lcInitconnectionresult = OptionHistory(lcFirmNumber, lcClientcode, "Query Data", "Get Short Term/Long Term", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);

                if (lcInitconnectionresult.Substring(0, 2) == "99")
                {
                    // Only the client code, the two dates, the angle selection and the pending
                    // flag come from the caller; the other arguments are the fixed locals declared
                    // above.
                    lcResultTable = oClientlogin.geteachtranprofitloss(1, lcPartyCode, 1, lcBookingBranchCode, lnShowAverageDifference,
                                                                   lnControlSarvadle, ldStartDate, ldEndDate, lnProducts,
                                                                   lnAngleselection, lnAngleNumber, lcCompany, lcClientcode,
                                                                   lcBuySell, lcBookingPartyCode, oConn, lcSlipNo, lnClosing, ldEndDate1, lbPending);

                    // The call's outcome is taken from the connection's message, not from the
                    // table it returns.
                    lcErrorMessage = oConn.gcErrormessage;

                    // On failure the connection's message is returned as it is, without the
                    // "01~Error In Method Call" wrapping used further down.
                    if (lcErrorMessage.Substring(0, 2) != "99")
                    {
                        return lcErrorMessage;
                    }

                    // Compared in upper case, so a menu name such as "ShortTermPdf" also takes the
                    // file-export path.
                    if (lcMenuName.ToUpper().Contains("PDF") || lcMenuName.ToUpper().Contains("XLS"))
                    {
                        // Its result is overwritten below; success is judged from the status of
                        // the setup-parameter query instead.
                        lcInitconnectionresult = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);

                        lcSQlstring = new StringBuilder();
                        lcSQlstring.Append(" Select CFIRMNUMBER as FIRM_CODE, CBACKUPDRIVE as BACKUPDRIVE, CRUNDATE as RUNDATE, CRUNTIME as RUNTIME, ");
                        lcSQlstring.Append(" CHELPON as HELPON, CCITY as CITY, CJURISDICTION as JURISDICTION, CCONTRACTBILLHEADER as CONTBILLHEAD, CTRADETIMEPRINT as TRADETIMEPRINT, ");
                        lcSQlstring.Append(" DFINANCIALSTARTDATE as FINSTARTDATE, DFINANCIALENDDATE as FINENDDATE, CPRT80132 as PRT80132, DLDSTARTDATE as LDSTARTDATE, ");
                        lcSQlstring.Append(" DLDENDDATE as LDENDDATE, CDOSPRINTOUT as DOSPRINTOUT, CFAYEAR as FAYEAR, CPANGIR as PANGIR, CLASTPAGE as LLASTPAGE, ");
                        lcSQlstring.Append(" CFINSTATEMENT1, CFINSTATEMENT2, CFINSTATEMENT3, CFINSTATEMENT4, CFINSTATEMENT5, CSPECIAL as LSPECIAL, ");
                        lcSQlstring.Append(" CASPEMAIL, CNEWVERSION as LNEWVERSION, CFINSTATEMENT6, CFINSTATEMENT7, CFINSTATEMENT8, CDMARKSAME as LDMARKSAME, ");
                        lcSQlstring.Append(" CROUNDOFFNETAMOUNT as LROUNDOFFNETAMOUNT, CTURNOVERBROKJV as LTURNOVERBROKJV, CEXCLUDEAUCTION as LEXCLUDEAUCTION, ");
                        lcSQlstring.Append(" CCONTRACTGENERATIONATEND as LCONTRACTGENERATIONATEND, CHDFCEPAY, CIGNOREPRODR as LIGNOREPRODR, ");
                        lcSQlstring.Append(" CMARGINACROSSCOMPANIES as LMARGINACROSSCOMPANIES, CHYPERTHREADEDMODE as LHYPERTHREADEDMODE, ");
                        lcSQlstring.Append(" CWEBSITE, CALLOWSPECIALJV as LALLOWSPECIALJV, CPOASTOCKACROSSCOMPANIES as LPOASTOCKACROSSCOMPANIES, ");
                        lcSQlstring.Append(" CPARTNERSHIPFIRM as LPARTNERSHIPFIRM, CLDCDSLBACKOFFICE as LLDCDSLBACKOFFICE, CLDNSDLBACKOFFICE as LLDNSDLBACKOFFICE, ");
                        lcSQlstring.Append(" CBILLABOVE10000 as LBILLABOVE10000, CDEMSTATEMENT1, CDEMSTATEMENT2, CDEMSTATEMENT3, CPRODUCTSEPERATEBROKERAGE as LPRODUCTSEPERATEBROKERAGE, NNBFCNETWORTH, ");
                        lcSQlstring.Append(" NNBFCCLIENTLIMIT, NNBFCMINIMUMBALANCE, NNBFCBREAKUPVALUE, CNFDSTARTTIME, CNFDENDTIME, DGLOBALSTARTDATE, ");
                        lcSQlstring.Append(" DGLOBALENDDATE, CASIANSEGMENTACCOUNT, CCHANGEMASTERACCTPOSTING as LCHANGEMASTERACCTPOSTING, CMAINTAINSCRIPWISECHARGES as LMAINTAINSCRIPWISECHARGES, ");
                        lcSQlstring.Append(" CEMAILID, CINSTITUTIONBROKERCODE, CSTPPATHFORFT, CSTPPATHFORNSDL, CSTPPATHFORNSEIT, CCOUNTRYNAME, NALLOWMULTILOGIN, NALLOWSINGLESIGNON, ");
                        lcSQlstring.Append(" NALLOWSINGLESESSION, NSMSPROVIDER, CASIANFOSEGMENTACCOUNT, CASIANCURSEGMENTACCOUNT, CKRACOMPANYCODE, CMARSTATEMENT1, ");
                        lcSQlstring.Append(" CMARSTATEMENT2, CMARSTATEMENT3, CMARSTATEMENT4, CMARSTATEMENT5, COMGEOBROKERACRONYM, CSTPPATHFORDERFT, CSTPPATHFORDERNSDL, CSTPPATHFORDERNSEIT, ");
                        lcSQlstring.Append(" CSTPPATHFOROMGEODER, CSTPPATHFOROMGEOCASH, COMGEOMACHINEID, CNSDLKRACOMPANYCODE, CDOTEXKRACOMPANYCODE, CPATHFORCAMS, ");
                        lcSQlstring.Append(" CCINNUMBER, CDELREQUESTENDTIME, CCHEQUEPATH, CNEFTPATH, CTRANSFERPATH, CFICODE, CREGIONCODE, CBRANCHCODE, CIPVORGCODE, CEMPCODE, CDEMSTATEMENT4, ");
                        lcSQlstring.Append(" NSEBIMTFNETWORTH ");
                        // The firm number is quoted after doubling any single quote, so a'b
                        // becomes 'a''b', and a null firm number becomes an empty string.
                        lcSQlstring.AppendFormat(" From TBLSETUPPARAMETERS TBLSETUPPARAMETERS Where TBLSETUPPARAMETERS.cFirmnumber = '{0}' ", (lcFirmNumber ?? "").Replace("'", "''"));

                        // Only this query's status is used on this path; it decides whether the
                        // export file is written.
                        lcResultTable3 = oConn.Ld_Datatable(lcSQlstring.ToString());
                        lcInitconnectionresult = oConn.gcErrormessage;

                        if (oConn.gcErrormessage.Substring(0, 2) == "99")
                        {
                            // The table name becomes the element name in the XML, and WriteSchema
                            // stores column types alongside the rows.
                            lcResultTable.TableName = "tblSL";
                            // A new GUID per call keeps file names unique, so concurrent requests
                            // do not overwrite each other's files.
                            string lcfileName = "ShortTerm_" + System.Guid.NewGuid().ToString() + ".xml";
                            // Files go to a Download folder under the application base directory;
                            // if that folder is missing, WriteXml throws and the catch returns an
                            // "01~" message.
                            string lcpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", lcfileName);
                            lcResultTable.WriteXml(lcpath, XmlWriteMode.WriteSchema);

                            oClientlogin = null;
                            Kill(oConn);
                            oConnDisconnnect();
                            // On success the caller gets the full file path rather than a "99~"
                            // string; on failure it gets the connection's message.
                            lcInitconnectionresult = lcpath;
                        }
                        return lcInitconnectionresult;
                    }
                    // Average columns are renamed only when present, so a table without them
                    // raises no error.
                    if (lcResultTable.Columns.Contains("NPURCHAVG"))
                    {
                        lcResultTable.Columns["NPURCHAVG"].ColumnName = "NPAVERAGE";
                    }
                    if (lcResultTable.Columns.Contains("NSALESAVG"))
                    {
                        lcResultTable.Columns["NSALESAVG"].ColumnName = "NSAVERAGE";
                    }
                    if (lcResultTable.Columns.Contains("NNAVERAGE"))
                    {
                        lcResultTable.Columns["NNAVERAGE"].ColumnName = "NNETAVERAGE";
                    }
                    if (lcResultTable.Columns.Contains("NCUTOFFRATE"))
                    {
                    }
                    else
                    {
                        // Added with no type, the column holds strings and stays DBNull in every
                        // row.
                        lcResultTable.Columns.Add("NCUTOFFRATE");
                    }
                    if (lcResultTable.Columns.Contains("NCHARGES"))
                    {
                    }
                    else
                    {
                        // The added column is filled with 0 in each row; since the column is
                        // string-typed, the value is stored as "0".
                        lcResultTable.Columns.Add("NCHARGES");
                        foreach (DataRow lnRow in lcResultTable.Rows)
                        {
                            lnRow["NCHARGES"] = 0;
                        }
                    }
                    // The scan stops at the first row whose NERRORFLAG reads "1", and that row
                    // replaces the "00" warning with the tax message.
                    if (lcResultTable.Columns.Contains("NERRORFLAG"))
                    {
                        foreach (DataRow lnRow in lcResultTable.Rows)
                        {
                            if (lnRow["NERRORFLAG"].ToString() == "1")
                            {
                                lcWarning = "This report cannot be submitted to the Income Tax authorities for TAX purpose because the opening records are incorrect as a result of which the sell date is less than the purchase date.";
                                break;
                            }
                        }
                    }

                    DataTable lcResultTableTW = new DataTable();
                    // The summary reads the global totals from the first row only, so it is built
                    // only when at least one row exists; otherwise the summary table stays empty
                    // with no columns.
                    if (lcResultTable.Rows.Count > 0)
                    {
                        lcInitconnectionresult = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                        if (lcInitconnectionresult.Substring(0, 2) == "99")
                        {
                            // ROWNUM = 0 matches no row from Dual, so the query returns only a
                            // schema: a 50-character caption and four numeric columns, which the
                            // three summary rows then fill.
                            lcSQlstring = new StringBuilder();
                            lcSQlstring.Append(" Select ");
                            lcSQlstring.Append(" RPAD(' ',50) AS cCaption, ");
                            lcSQlstring.Append(" 0 as nTotalBuyValue, ");
                            lcSQlstring.Append(" 0 as nTotalSellValue, ");
                            lcSQlstring.Append(" 0 as nOverallRealizedGainLoss, ");
                            lcSQlstring.Append(" 0 as nTotalTaxableGain ");
                            lcSQlstring.Append(" From Dual ");
                            lcSQlstring.Append(" WHERE ROWNUM = 0 ");

                            lcResultTableTW = oConn.Ld_Datatable(lcSQlstring.ToString());
                            DataRow loEach = lcResultTableTW.NewRow();
                            loEach["cCaption"] = "Long Term (More than 365 days)";
                            loEach["nTotalBuyValue"] = Convert.ToDouble(lcResultTable.Rows[0]["NGLOBALLONGBOUGHTAMOUNT"]);
                            loEach["nTotalSellValue"] = Convert.ToDouble(lcResultTable.Rows[0]["NGLOBALLONGSOLDAMOUNT"]);
                            loEach["nOverallRealizedGainLoss"] = Convert.ToDouble(lcResultTable.Rows[0]["NGLOBALLONGPRLOTOTAL"]);
                            // Only the long-term row takes its taxable gain from a separate cutoff
                            // total; the short-term and speculation rows repeat their realized
                            // total as taxable gain.
                            loEach["nTotalTaxableGain"] = Convert.ToDouble(lcResultTable.Rows[0]["NGLOBALCUTOFFLONGPRLOTOTAL"]);
                            lcResultTableTW.Rows.Add(loEach);

                            loEach = lcResultTableTW.NewRow();
                            loEach["cCaption"] = "Short Term (Less than 365 days)";
                            loEach["nTotalBuyValue"] = Convert.ToDouble(lcResultTable.Rows[0]["NGLOBALSHRTBOUGHTAMOUNT"]);
                            loEach["nTotalSellValue"] = Convert.ToDouble(lcResultTable.Rows[0]["NGLOBALSHRTSOLDAMOUNT"]);
                            loEach["nOverallRealizedGainLoss"] = Convert.ToDouble(lcResultTable.Rows[0]["NGLOBALSHORTPRLOTOTAL"]);
                            loEach["nTotalTaxableGain"] = Convert.ToDouble(lcResultTable.Rows[0]["NGLOBALSHORTPRLOTOTAL"]);
                            lcResultTableTW.Rows.Add(loEach);

                            loEach = lcResultTableTW.NewRow();
                            loEach["cCaption"] = "Speculation (Intraday - No Delivery)";
                            loEach["nTotalBuyValue"] = Convert.ToDouble(lcResultTable.Rows[0]["NGLOBALSPECBOUGHTAMOUNT"]);
                            loEach["nTotalSellValue"] = Convert.ToDouble(lcResultTable.Rows[0]["NGLOBALSPECSOLDAMOUNT"]);
                            loEach["nOverallRealizedGainLoss"] = Convert.ToDouble(lcResultTable.Rows[0]["NGLOBALSPECPRLOTOTAL"]);
                            loEach["nTotalTaxableGain"] = Convert.ToDouble(lcResultTable.Rows[0]["NGLOBALSPECPRLOTOTAL"]);
                            lcResultTableTW.Rows.Add(loEach);

                            // Marks the three added rows as unchanged.
                            lcResultTableTW.AcceptChanges();
                        }
                    }

                    // When the table had no rows, no query has run since the profit/loss call, so
                    // this is still that call's "99" status.
                    lcErrorMessage = oConn.gcErrormessage;
                    if (lcErrorMessage.Substring(0, 2) == "99")
                    {
                        // JSON is produced before the null-filled copy replaces the table. Tildes
                        // are stripped because "~" separates the fields of the returned string.
                        lcInitconnectionresult = DataTableToJSONWithJSONNet(lcResultTable, null).Replace("~", "");
                        lcResultTable = GetNullFilledDataTableForXML(lcResultTable);
                        // The base name without an extension is used both for the XML file and for
                        // fnZipData, so the two must stay in step.
                        string lcfileName = "ShortTermLongTerm" + GetRandomFileName();
                        string lcpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", lcfileName + ".xml");
                        lcResultTable.TableName = "GT"; ////Added on 21/05/2019
                        lcResultTable.WriteXml(lcpath);
                        lcResultTable = null;
                        fnZipData(lcfileName);
                        // The result has five fields: "99", the file base name, the rows as JSON,
                        // the warning text or "00", and the summary as JSON; for example,
                        // "99~name~[...]~00~[...]".
                        lcInitconnectionresult = "99~" + lcfileName + "~" + lcInitconnectionresult + "~" + lcWarning + "~" + DataTableToJSONWithJSONNet(lcResultTableTW, null).Replace("~", "");
                        oConnDisconnnect();
                        Kill(oConn);
                        oClientlogin = null;
                        return lcInitconnectionresult;
                    }

                    oConnDisconnnect();
                    // Substring(3) drops the status code and its separator, so "01~timeout" is
                    // logged as "Error In Method Call : timeout".
                    lcErrorMessage = "01~Error In Method Call : " + lcErrorMessage.Substring(3);
                    WriteMessageLog(lcErrorMessage);
                    Kill(oConn);
                    oClientlogin = null;
                    return lcErrorMessage;
                }

                oConnDisconnnect();
                // The text after the two-character code and separator of the OptionHistory result
                // is kept as the reason.
                lcInitconnectionresult = "01~Error in Option History : " + lcInitconnectionresult.Substring(3);
                WriteMessageLog(lcInitconnectionresult);
                Kill(oConn);
                oClientlogin = null;
                return "01~" + lcInitconnectionresult;
            }
            catch (Exception ex)
            {
                oConnDisconnnect();
                // Builds a multi-line message with the method name, the arguments captured at
                // entry, and the exception's message and stack trace; it still begins with "01~"
                // like the other failures.
                lcErrorMessage = "01~Exception Raised~Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + System.Environment.NewLine + "Parameters : " + lcMethodParams + System.Environment.NewLine + "Message : " + ex.Message.ToString() + System.Environment.NewLine + "Trace : " + ex.StackTrace.ToString() + System.Environment.NewLine;

                WriteMessageLog(lcErrorMessage);
                Kill(oConn);
                oClientlogin = null;

                return lcErrorMessage;
            }
        }
        /*</summary>
          End Get Short Term Long Term
        </summary>*/
        
        /// <summary>
        /// Get Company Logo
        /// </summary>
        /// <param name="lcFirmNumber"></param>
        /// <param name="lcFinancialYear"></param>
        /// <param name="lcBranchId"></param>
        /// <param name="lcDataString"></param>
        /// <returns></returns>
        public MemoryStream getCompanyLogo(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            string lcErrorMessage;
            // The connection result is not checked here; failure is detected from
            // oConn.gcErrormessage after the query.
            string lcInitconnectionresult = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
            // The firm number is quoted with any single quote doubled; a null becomes an empty
            // string.
            string lcSQlstring = " Select pContractLogoImage as pContractLogoImage,  cSpecialMessage as SPECIALMSG from tblhtmlimage tblhtmlimage Where cFirmnumber='" + (lcFirmNumber ?? "").Replace("'", "''") + "'";
            DataTable lcResultTable = oConn.Ld_Datatable(lcSQlstring);

            // Unlike the string-returning methods, a failed query throws an exception carrying the
            // logged message instead of returning a status.
            if (oConn.gcErrormessage.Substring(0, 2) != "99")
            {
                lcErrorMessage = "01~Method Call : InitConnection After Getting Branch Code" + System.Environment.NewLine + "Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + System.Environment.NewLine + "Error Message : " + oConn.gcErrormessage.Substring(3);

                WriteMessageLog(lcErrorMessage);
                throw new Exception(lcErrorMessage);
            }

            if (lcResultTable != null && lcResultTable.Rows.Count > 0)
            {
                // The `as` cast yields null for DBNull or a non-byte value, so a firm with no
                // stored image falls through to return null.
                byte[] bytes = lcResultTable.Rows[0]["PCONTRACTLOGOIMAGE"] as byte[];
                if (bytes != null && bytes.Length > 0)
                {
                    // After Write the stream position sits at the end, so a caller must reset
                    // Position to 0 or use ToArray before reading the image.
                    MemoryStream ms = new MemoryStream();
                    ms.Write(bytes, 0, bytes.Length);
                    return ms;
                }
            }

            // Null means no matching row or an empty image; a query error throws instead.
            return null;
        }

        /// <summary>
        /// Get Company Details
        /// </summary>
        /// <param name="lcFirmNumber"></param>
        /// <param name="lcFinancialYear"></param>
        /// <param name="lcBranchId"></param>
        /// <param name="lcDataString"></param>
        /// <returns></returns>
        public string getCompanyDetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            string lcInitconnectionresult = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
            // The default is returned when no row matches, so a caller splitting on "|" gets empty
            // fields rather than an error.
            string lsDetails = "|||||||||||||||||||||";
            StringBuilder lcSQlstring = new StringBuilder();
            // The firm and setup fields are joined into one pipe-separated string; because Oracle
            // treats a NULL in || as an empty string, an empty field still keeps its separators.
            lcSQlstring.Append(" Select trim(tblFirmcreation.Cfirmname)||'|'|| trim(tblFirmcreation.cAddress1)||'|'|| trim(tblFirmcreation.cAddress2)||'|'||");
            lcSQlstring.Append(" trim(tblFirmcreation.cAddress3)||'|'|| trim(tblSetupparameters.cWebsite)||'|'|| ");
            lcSQlstring.Append(" trim(tblSetupparameters.cEmailid)||'|'|| trim(tblFirmcreation.cRegAddress1)||'|'||");
            lcSQlstring.Append(" trim(tblFirmcreation.cRegAddress2)||'|'|| trim(tblFirmcreation.cRegAddress3)||'|'||");
            lcSQlstring.Append(" trim(tblFirmcreation.cFaxNumber)||'|'||trim(tblFirmcreation.cTelephoneNumber)||'|'||");
            lcSQlstring.Append(" trim(tblFirmcreation.cComplianceofficer)||'|'||trim(tblFirmcreation.cComplianceemailid)||'|'||trim(tblFirmcreation.ccompliancecontact)||'|'||");
            lcSQlstring.Append(" trim(tblSetupparameters.cMarStatement1)||'|'||trim(tblSetupparameters.cMarStatement2)||'|'||trim(tblSetupparameters.cMarStatement3)||'|'||trim(tblSetupparameters.cMarStatement4)||'|'||trim(tblSetupparameters.cMarStatement5)||'|'||");
            lcSQlstring.Append(" trim(tblsetupparameters.cCinnumber)||'|'||trim(tblsetupparameters.Cpangir)");
            // Joins firm creation, setup parameters and firm-operator rows by firm code, limited
            // to the LDBO operator and to the given financial year in both the operator and setup
            // tables.
            lcSQlstring.Append(" from tblFirmcreation tblFirmcreation, tblSetupparameters tblSetupparameters,tblFirmoper tblFirmoper ");
            lcSQlstring.AppendFormat(" Where tblFirmcreation.cUserFirmCode = '{0}'", (lcFirmNumber ?? "").Replace("'", "''"));
            lcSQlstring.Append(" and tblFirmcreation.cUserFirmcode = tblSetupparameters.cFirmnumber ");
            lcSQlstring.Append(" and tblFirmoper.cFirmnumber=tblFirmcreation.cUserFirmcode ");
            lcSQlstring.AppendFormat(" and tblFirmoper.cOperator ='{0}' and tblFirmoper.cLdfy = '{1}'", "LDBO", (lcFinancialYear ?? "").Replace("'", "''"));
            lcSQlstring.AppendFormat(" and tblSetupparameters.cFayear = '{0}'", (lcFinancialYear ?? "").Replace("'", "''"));
            // Query errors are not checked; only a non-null table with rows replaces the default,
            // and only the first column of the first row is used.
            DataTable lcResultTable = oConn.Ld_Datatable(lcSQlstring.ToString());
            if ((lcResultTable != null) && (lcResultTable.Rows.Count > 0))
                lsDetails = lcResultTable.Rows[0][0].ToString();
            return lsDetails;
        }
    }
}
