#define CompileCode

using System;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using System.Web; 
using System.Runtime.InteropServices;
using System.Configuration;
using System.Reflection;
using Ionic.Zip;

using clientlevel;

#if CompileCode
using clientlevel.Thinclientlevel;
using System.Net.Mail;
using System.Globalization;
using System.Data.OleDb;
using Newtonsoft.Json;

#endif

namespace TelteZa
{
    public partial class TelteZaClass
    {
        /// <summary>
        /// The logic to find the portfolio percentage from the text file of the function
        /// </summary>
        /// <param name="lcFirmNumber">Firm Number</param>
        /// <param name="ldStartdate">Start Date</param>
        /// <param name="ldEnddate">End Date</param>
        /// <param name="ldFinancialStartDate">Financial start Date</param>
        /// <param name="lcBranchId">Branch ID</param>
        /// <param name="lcFinancialYear">Finanicial Year</param>
        /// <param name="lcDataString">Data String</param>
        /// <param name="loLogo">Firm Logo</param>
        /// <param name="loCompanyDetails">Company Details</param>
        /// <param name="tcDLLError">Error Message</param>
        public string getPortPercentage(string lcFirmNumber, string ldStartdate, string ldEnddate, string ldFinancialStartDate, int lnAngleselection, string lcClientcode, string lcBranchId, string lcFinancialYear, string lcDataString, string lcMenuName, out MemoryStream loLogo, out string loCompanyDetails, out string tcDLLError, out string lcClientName)
        {
            // Create the object for the forms class
            Clientlogin Portfolio = new Clientlogin();
            // Holds the input parameters
            string lcParam = ldStartdate + "," + ldEnddate + "," + lnAngleselection + "," + lcClientcode + "," + lcBranchId + "," + lcFinancialYear + "," + lcDataString + "," + lcMenuName;
            DataTable tblhtmlimage = null;
            DataTable all = null;
            DataSet Ds = null;
            DataTable dtCli = null;
            tcDLLError = "";
            loLogo = null;
            loCompanyDetails = null;
            string lcstr = "";
            string lcResult;
            string lcMessage;
            string lcClientCode = string.Empty;
            StringBuilder lcFilter = new StringBuilder();
            DateTime ldStart;
            DateTime ldEnd;
            DateTime ldFinancialStrtDate;
            ldStart = DateTime.ParseExact(ldStartdate, "dd/MM/yyyy", new CultureInfo("en-US"));
            ldEnd = DateTime.ParseExact(ldEnddate, "dd/MM/yyyy", new CultureInfo("en-US"));
            ldFinancialStrtDate = DateTime.ParseExact(ldFinancialStartDate, "dd/MM/yyyy", new CultureInfo("en-US"));
            lcClientName = "";
            try
            {
                tcDLLError = "";
                loLogo = null;
                loCompanyDetails = null;
                lcResult = OptionHistory(lcFirmNumber, lcClientcode, "Query Data", "Portfolio Returns Percentage - PDF", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
                if (lcResult.Substring(0, 2) == "99")
                {
                    lcResult = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                    string lcCreteria = lcClientcode + "," + lcBranchId;
                    Ds = Portfolio.getglobalportfolio(ldStart, ldEnd, ldEnd, ldFinancialStrtDate, lnAngleselection, lcClientcode, oConn);
                    lcstr = oConn.gcErrormessage;
                    tcDLLError = oConn.gcErrormessage;
                    if (lcstr.Substring(0, 2) == ("99") == false)
                    {
                        Portfolio = null;
                        Kill(oConn);
                        oConnDisconnnect();
                        return lcstr;
                    }
                    //CashMkt
                    lcResult = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                    DataTable tblCashMktCostBasis = Portfolio.geteachtranprofitloss(1, "", 1, "", 1, 9999999, ldStart, ldEnd, 0, 2, 0, "Oracle", lcClientcode, "", "", oConn, lcFirmNumber, 0, DateTime.Today, true);
                    ErrorHandle(oConn.gcErrormessage);
                    //Der Mkt
                    lcResult = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                    DataTable tblDerMktCostBasis = Portfolio.geteachtranprofitloss(1, "", 1, "", 1, 9999999, ldStart, ldEnd, 0, 4, 0, "Oracle", lcClientcode, "", "", oConn, lcFirmNumber, 0, DateTime.Today, true);
                    ErrorHandle(oConn.gcErrormessage);
                    //Pay Rec
                    lcResult = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                    lcFilter = new StringBuilder();
                    lcFilter.Append(" and (Substr(Ledger.Voucher,1,2)='RE' or Substr(Ledger.Voucher,1,2)='PY')");
                    DataTable tblPayRec = Portfolio.getFinancialstatement(ldStart, ldEnd, 0, 3, 0, "Oralce", lcClientcode, 0, 0, 0, "", lcFirmNumber, oConn, lcFilter.ToString(), true);
                    ErrorHandle(oConn.gcErrormessage);
                    //Jv
                    lcResult = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                    lcFilter = new StringBuilder();
                    lcFilter.Append(" and Substr(Ledger.Voucher,1,2)='JV' ");
                    DataTable tblJv = Portfolio.getFinancialstatement(ldStart, ldEnd, 0, 3, 0, "Oralce", lcClientcode, 0, 0, 0, "", lcFirmNumber, oConn, lcFilter.ToString(), true);
                    ErrorHandle(oConn.gcErrormessage);
                    tblCashMktCostBasis.TableName = "tblCashMktCostBasis";
                    tblDerMktCostBasis.TableName = "tblDerMktCostBasis";
                    tblPayRec.TableName = "tblPayRec";
                    tblJv.TableName = "tblJv";
                    Ds.Tables.Add(tblJv);
                    Ds.Tables.Add(tblPayRec);
                    Ds.Tables.Add(tblCashMktCostBasis);
                    Ds.Tables.Add(tblDerMktCostBasis);
                    lcResult = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                    dtCli = Portfolio.getClientprintinformation(oConn, "and Ldfibs.Oowncode = '" + EscapeSqlValue(lcClientcode) + "'", 1, 0, 0);
                    lcstr = oConn.gcErrormessage;
                    if (lcstr.Substring(0, 2) == "99" == false)
                    {
                        WriteMessageLog("Method : " + MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine + "Parameters : " + lcParam + Environment.NewLine + "Error : " + lcstr);
                        Portfolio = null;
                        Kill(oConn);
                        oConnDisconnnect();
                        return lcstr;
                    }
                    if (dtCli.Rows.Count > 0)
                    {
                        lcClientName = dtCli.Rows[0]["CCLIENTNAME"].ToString();
                    }
                }
                lcResult = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                lcMessage = " Select pContractLogoImage as pContractLogoImage,  cSpecialMessage as SPECIALMSG from tblhtmlimage tblhtmlimage Where cFirmnumber='" + EscapeSqlValue(lcFirmNumber) + "'";
                tblhtmlimage = oConn.Ld_Datatable(lcMessage.ToString());
                lcstr = oConn.gcErrormessage;
                if (oConn.gcErrormessage.Substring(0, 2) == "99")
                {

                    if (tblhtmlimage != null && tblhtmlimage.Rows.Count > 0)
                    {
                        #region ContractLogo
                        //retrieving logo                        

                        var buffer = tblhtmlimage.Rows[0]["pContractLogoImage"] as byte[];
                        if (buffer != null && buffer.Length > 0)
                        {
                            MemoryStream target = new MemoryStream();
                            target.Write(buffer, 0, buffer.Length);
                            loLogo = target;
                        }
                        #endregion
                    }
                    loCompanyDetails = getCompanyDetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);

                    // Write the report data to an XML file in the download folder
                    string lcXmlFileName = "Port_" + System.Guid.NewGuid().ToString() + ".xml";
                    string lcPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", lcXmlFileName);
                    Ds.WriteXml(lcPath, XmlWriteMode.WriteSchema);
                    Portfolio = null;
                    Kill(oConn);
                    oConnDisconnnect();
                    return lcPath;
                }
                else
                {
                    Portfolio = null;
                    Kill(oConn);
                    oConnDisconnnect();
                    return "";
                }
            }
            catch (Exception e)
            {
                oConnDisconnnect();
                Kill(oConn);
                Portfolio = null;
                lcstr = "01~Exception Error" + e.Message.ToString() + " " + e.StackTrace.ToString() + " " + lcstr;
                WriteMessageLog("Exception ERROR : " + lcstr);
                return lcstr;
            }

        }

        /// <summary>
        /// The logic to get the SPAN margin breakup information
        /// </summary>
        /// <param name="lcFromDate">From Date</param>
        /// <param name="lcClientCode">Client Code</param>
        /// <param name="lcBranchId">Branch ID</param>
        /// <param name="p_sql">P_SQL</param>
        /// <param name="loLogo">Firm Logo</param>
        /// <param name="loCompanyDetails">Company Details</param>
        /// <param name="tcDLLError">Error Message</param>
        public string getSpanMarginBreakUp(string lcFromDate, int lnAngleselection, string lcClientCode, string lcMenuName, string lcBranchId, string p_sql, out MemoryStream loLogo, out string loCompanyDetails, out string tcDLLError)
        {
            // Create the object for the forms class
            Clientlogin Margin = new Clientlogin();
            // Holds the input parameters
            string lcParam = lcFromDate + "," + lnAngleselection + "," + lcClientCode + "," + lcMenuName + "," + lcBranchId + "," + p_sql;
            DataTable tblhtmlimage = null;
            DataTable all = null;
            DataTable tblCompDetails = null;
            DataTable dtSpanBrk = null;
            tcDLLError = "";
            loLogo = null;
            loCompanyDetails = null;
            string lcstr = "";
            string lcMessage;
            string lcClientCode1 = string.Empty;
            string lcFirmnumber = "";
            string lcFinYear = "";
            string lcFiancial_dbname = "";
            StringBuilder lcFilter = new StringBuilder();
            DateTime ldFromDate;
            ldFromDate = DateTime.ParseExact(lcFromDate, "dd/MM/yyyy", new CultureInfo("en-US"));
            string ldlastdate = "";
            DateTime ldToDate;

            try
            {
                if (p_sql != "")
                {
                    string[] p_params = p_sql.Split(new char[] { '|' });
                    lcFirmnumber = p_params[0];
                    lcFiancial_dbname = p_params[3];
                    lcFinYear = p_params[4];
                }

                tcDLLError = "";
                loLogo = null;
                loCompanyDetails = null;

                lcstr = Initconnection(lcFirmnumber, lcFinYear, lcBranchId, lcFiancial_dbname);

                string lcQryString = "Select to_char(LDBO.fn_lasttradedate('" + EscapeSqlValue(lcFirmnumber) + "','" + ldFromDate.ToString("dd-MMM-yyyy") + "'," + 1 + ",''),'dd/MM/yyyy') from dual";
                dtSpanBrk = oConn.Ld_Datatable(lcQryString);
                lcstr = oConn.gcErrormessage;
                if (oConn.gcErrormessage.Substring(0, 2) == "99")
                    ldlastdate = dtSpanBrk.Rows[0][0].ToString();

                ldToDate = DateTime.ParseExact(ldlastdate, "dd/MM/yyyy", new CultureInfo("en-US"));

                lcstr = Initconnection(lcFirmnumber, lcFinYear, lcBranchId, lcFiancial_dbname);
                dtSpanBrk = Margin.getClientspanmargin(ldFromDate, lnAngleselection, lcClientCode, ldToDate, oConn);
                lcstr = oConn.gcErrormessage;
                tcDLLError = oConn.gcErrormessage;

                lcstr = Initconnection(lcFirmnumber, lcFinYear, lcBranchId, lcFiancial_dbname);
                lcMessage = " Select pContractLogoImage as pContractLogoImage,  cSpecialMessage as SPECIALMSG from tblhtmlimage tblhtmlimage Where cFirmnumber='" + EscapeSqlValue(lcFirmnumber) + "'";
                tblhtmlimage = oConn.Ld_Datatable(lcMessage.ToString());
                lcstr = oConn.gcErrormessage;
                if (oConn.gcErrormessage.Substring(0, 2) == "99")
                {

                    if (tblhtmlimage != null && tblhtmlimage.Rows.Count > 0)
                    {
                        #region ContractLogo
                        //retrieving logo
                        var buffer = tblhtmlimage.Rows[0]["pContractLogoImage"] as byte[];
                        if (buffer != null && buffer.Length > 0)
                        {
                            MemoryStream target = new MemoryStream();
                            target.Write(buffer, 0, buffer.Length);
                            loLogo = target;
                        }
                        #endregion
                    }

                    ////Firm Details
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append(" Select trim(tblFirmcreation.Cfirmname)||'|'|| trim(tblFirmcreation.cAddress1)||'|'|| trim(tblFirmcreation.cAddress2)||'|'||");
                    strSql.Append(" trim(tblFirmcreation.cAddress3)||'|'|| trim(tblSetupparameters.cWebsite)||'|'|| ");
                    strSql.Append(" trim(tblSetupparameters.cEmailid)||'|'|| trim(tblFirmcreation.cRegAddress1)||'|'||");
                    strSql.Append(" trim(tblFirmcreation.cRegAddress2)||'|'|| trim(tblFirmcreation.cRegAddress3)||'|'||");
                    strSql.Append(" trim(tblFirmcreation.cFaxNumber)||'|'||trim(tblFirmcreation.cTelephoneNumber)||'|'||");
                    strSql.Append(" trim(tblFirmcreation.cComplianceofficer)||'|'||trim(tblFirmcreation.cComplianceemailid)||'|'||trim(tblFirmcreation.ccompliancecontact)||'|'||");
                    strSql.Append(" trim(tblSetupparameters.cMarStatement1)||'|'||trim(tblSetupparameters.cMarStatement2)||'|'||trim(tblSetupparameters.cMarStatement3)||'|'||trim(tblSetupparameters.cMarStatement4)||'|'||trim(tblSetupparameters.cMarStatement5)||'|'||");
                    strSql.Append(" trim(tblsetupparameters.cCinnumber)||'|'||trim(tblsetupparameters.Cpangir)");
                    strSql.Append(" from tblFirmcreation tblFirmcreation, tblSetupparameters tblSetupparameters,tblFirmoper tblFirmoper ");
                    strSql.AppendFormat(" Where tblFirmcreation.cUserFirmCode = '{0}'", EscapeSqlValue(lcFirmnumber));
                    strSql.Append(" and tblFirmcreation.cUserFirmcode = tblSetupparameters.cFirmnumber ");
                    strSql.Append(" and tblFirmoper.cFirmnumber=tblFirmcreation.cUserFirmcode ");
                    strSql.AppendFormat(" and tblFirmoper.cOperator ='{0}' and tblFirmoper.cLdfy = '{1}'", "LDBO", EscapeSqlValue(lcFinYear));
                    strSql.AppendFormat(" and tblSetupparameters.cFayear = '{0}'", EscapeSqlValue(lcFinYear));
                    all = oConn.Ld_Datatable(strSql.ToString());
                    lcstr = oConn.gcErrormessage;
                    if (oConn.gcErrormessage.Substring(0, 2) == "99")
                    {
                        if (all != null && all.Rows.Count > 0)
                            loCompanyDetails = all.Rows[0][0].ToString();
                        else
                            loCompanyDetails = "|||||||||||||||||||||";

                    }

                    dtSpanBrk.TableName = "GT";

                    // Write the report data to an XML file in the download folder
                    string lcXmlFileName = "SpanBrk_" + System.Guid.NewGuid().ToString() + ".xml";
                    string lcPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", lcXmlFileName);
                    dtSpanBrk.WriteXml(lcPath, XmlWriteMode.WriteSchema);
                    Margin = null;
                    Kill(oConn);
                    oConnDisconnnect();
                    return lcPath;
                }
                else
                {
                    Margin = null;
                    Kill(oConn);
                    oConnDisconnnect();
                    return "";
                }
            }
            catch (Exception e)
            {
                lcMessage = "01~Exception Raised~Method : " + MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine + "Parameters : " + lcParam + Environment.NewLine + "Message : " + e.Message.ToString() + Environment.NewLine + "Trace : " + e.StackTrace.ToString() + Environment.NewLine;
                WriteMessageLog(lcMessage);
                Kill(oConn);
                oConnDisconnnect();
                Margin = null;
                return lcMessage;
            }
        }

        public string getClientMaster(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientcode, string lcDataString)
        {
            Clientlogin cliMast = new Clientlogin();
            string lcParam = lcFirmNumber + "," + lcFinancialYear + "," + lcBranchId + "," + lcClientcode + "," + lcDataString;
            string lcRetVal = "";
            string lcstr = "";
            string newstr = "";
            DataSet oDS = new DataSet();
            DataTable odt = new DataTable();
            StringBuilder lssql = new StringBuilder();
            int i;

            try
            {

                lcstr = OptionHistory(lcFirmNumber, lcClientcode, "Query Data", "Client Master Information", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
                if (lcstr.Substring(0, 2) == "99")
                {

                    lcstr = Initconnection(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                    if (lcstr.Substring(0, 2) == "99")
                    {
                        //Get all the ldfibs information
                        lssql = null;
                        lssql = new StringBuilder();

                        oDS = cliMast.Clientmaster(1, oConn, lcClientcode);
                        lcstr = oConn.gcErrormessage;
                        if (oConn.gcErrormessage.Substring(0, 2) == ("99"))
                        {
                            for (i = 0; i < oDS.Tables.Count; i++)
                            {
                                lcRetVal = lcRetVal + "~" + DataTableToJSONWithJSONNet(oDS.Tables[i]);
                            }
                            newstr = "99" + lcRetVal;
                        }
                        else
                        {
                            newstr = "01~Profile Query Error in Method : " + MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine + "Error : " + lcstr.Substring(2);
                            WriteMessageLog(newstr);

                        }
                    }
                    else
                    {
                        newstr = "01~Init Connection Error in Method : " + MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine + "Error : " + lcstr.Substring(2);
                        WriteMessageLog(newstr);
                    }
                }
                else
                {
                    newstr = "01~Option History Error in Method : " + MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine + "Error : " + lcstr.Substring(2);
                    WriteMessageLog(newstr);
                }
            }
            catch (Exception e)
            {
                newstr = "01~Exception in Method : " + MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine + "Message : " + e.Message.ToString() + "~Error Trace : " + e.StackTrace.ToString();
                WriteMessageLog(newstr);
                cliMast = null;
                Kill(oConn);
                oConnDisconnnect();
            }
            cliMast = null;
            Kill(oConn);
            oConnDisconnnect();
            return newstr;
        }



        private int SelectExch(DataTable dt, string Exchange)
        {
            for (int Rowcntr = 0; Rowcntr < dt.Rows.Count; Rowcntr++)
            {
                if ((Convert.ToString(dt.Rows[Rowcntr]["code"])).Trim() == Exchange.Trim())
                {
                    return Rowcntr;
                }
            }
            return 0;
        }

        /// <summary>
        /// Gets the bank details and the Atom payment gateway details of a client.
        /// </summary>
        /// <param name="tcClientcode">client unique code</param>
        /// <returns>string containing the bank list, a unique id, the Atom payment gateway details and the email id and mobile number of the client</returns>
        public string getPayClientBankDetails(string tcClientcode, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString, string Dummy)
        {
            if (Dummy == "" || string.IsNullOrEmpty(Dummy))
            {
                return "01~Please update latest version from Google Play Store/Apple Store";
            }

            #region "Local Variables"

            DataTable tblDataTable = new DataTable();

            string strMSg = string.Empty;
            #endregion

            try
            {
                string lcstr = OptionHistory(lcFirmnumber, tcClientcode, "Daytoday    ", "Get Bank Details", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
                if (lcstr.Substring(0, 2) != "99") return lcstr;

                string strSql = "select Clientbank.Bankcode,Clientbank.Bankname,Clientbank.Bankaccountnumber,Clientbank.Bankaccounttype,Clientbank.Cifsccode,Bank.Catombankcode" +
                         " from Ldfibs Ldfibs,Clientbank Clientbank, Bank Bank" +
                         " where Ldfibs.Firmnumber = '" + EscapeSqlValue(lcFirmnumber) + "'" +
                         " and (Ldfibs.Ctermcode='" + EscapeSqlValue(tcClientcode) + "' Or Ldfibs.Oowncode='" + EscapeSqlValue(tcClientcode) + "')" +
                         " and  Clientbank.Firmnumber=Ldfibs.Firmnumber" +
                         " and Ldfibs.Oowncode=Clientbank.Oowncode and Bank.Firmnumber = Ldfibs.Firmnumber and Bank.Oowncode = Clientbank.Bankcode";

                tblDataTable = LD_DataTable(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, strSql);

                strSql = "select code from exchange where firmnumber='" + EscapeSqlValue(lcFirmnumber) + "'";

                DataTable tbexch = LD_DataTable(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, strSql);
                int rowNum = 0;
                switch (lcFirmnumber)
                {
                    case "SOLVEMEX-00001":
                        rowNum = SelectExch(tbexch, "MCX");
                        break;
                    case "SYNERO-00001":
                    case "GEPLFIN-01":
                    case "NBS-000001":
                    case "NBC-000001":
                    case "NDF-000001":
                    case "SOV-000001":
                    case "BEB-000001":
                    case "BFA-000001":
                        rowNum = SelectExch(tbexch, "NSE");
                        break;
                    default:
                        rowNum = 0;
                        break;
                }

                String lcKey = "<ATOM_DECRYPTION_KEY>";

                strSql = @" Select distinct TblAtompaymentgateway.Cfirmnumber as Cfirmnumber,TblAtompaymentgateway.Cmerchantid as Cmerchantid,";
                strSql += @"TblAtompaymentgateway.Ntransactionamt as Ntransactionamt,TblAtompaymentgateway.Cloginid as Cloginid,";
                strSql += @"case when nvl(trim(TblAtompaymentgateway.Cpassword), ' ') = ' ' then TblAtompaymentgateway.Cpassword else ldbo.fn_getuniqueno('" + lcKey + @"', TblAtompaymentgateway.Cpassword) end As Cpassword, ";
                strSql += @"TblAtompaymentgateway.Cproductid as Cproductid,TblAtompaymentgateway.Ccurrency as Ccurrency,TblAtompaymentgateway.Cchannelid as Cchannelid, ";
                strSql += @"case when nvl(trim(TblAtompaymentgateway.Csignature_Request), ' ') = ' ' then TblAtompaymentgateway.Csignature_Request else ldbo.fn_getuniqueno('" + lcKey + @"', TblAtompaymentgateway.Csignature_Request) end As Csignature_Request, ";
                strSql += @"case when nvl(trim(TblAtompaymentgateway.Csignature_Response), ' ') = ' ' then TblAtompaymentgateway.Csignature_Response else ldbo.fn_getuniqueno('" + lcKey + @"', TblAtompaymentgateway.Csignature_Response) end As Csignature_Response, ";
                strSql += @"TblAtompaymentgateway.Cdiscriminator as Cdiscriminator, ";
                strSql += @"TblAtompaymentgateway.CURL as CURL, ";
                strSql += @"TblAtompaymentgateway.CUPDATEDIRECTLIMIT as CUPDATEDIRECTLIMIT, ";
                strSql += @"TblAtompaymentgateway.CVOUCHERSERIES as CVOUCHERSERIES, TblAtompaymentgateway.cExchangecode";
                strSql += @"   from TblAtompaymentgateway TblAtompaymentgateway ";
                strSql += @"    where TblAtompaymentgateway.Cfirmnumber='" + EscapeSqlValue(lcFirmnumber) + "' ";



                DataTable tblAtompaymentgateway = LD_DataTable(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, strSql);


                if (tblAtompaymentgateway == null || tblAtompaymentgateway.Rows.Count == 0)
                {
                    return "01~Atom Payment Gateway details does not exist";
                }

                strSql = "select accountaddressdetail.mobile, clemaildetail.email ";
                strSql += "from accountaddressdetail, clemaildetail ";
                strSql += "where accountaddressdetail.firmnumber = '" + EscapeSqlValue(lcFirmnumber) + "' ";
                strSql += "and accountaddressdetail.oowncode = '" + EscapeSqlValue(tcClientcode.Trim().PadRight(10, ' ')) + "' ";
                strSql += "and accountaddressdetail.firmnumber = clemaildetail.firmnumber ";
                strSql += "and accountaddressdetail.oowncode = clemaildetail.oowncode ";
                strSql += "and clemaildetail.firmnumber = '" + EscapeSqlValue(lcFirmnumber) + "' ";
                strSql += "and clemaildetail.oowncode = '" + EscapeSqlValue(tcClientcode.Trim().PadRight(10, ' ')) + "'";

                DataTable dtClient = LD_DataTable(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, strSql);

                if (dtClient == null || dtClient.Rows.Count == 0)
                {
                    return "01~Email ID/Mobile number details does not exist";
                }

                return "99~" + DataTableToJSONWithJSONNet(tblDataTable) + "~" + System.Guid.NewGuid().ToString().Replace("-", "") + "~"
                    + DataTableToJSONWithJSONNet(tblAtompaymentgateway) + "~" + dtClient.Rows[0]["email"] + "~" + dtClient.Rows[0]["mobile"];

            }
            catch (Exception ex)
            {
                Kill(oConn);
                return ex.Message;
            }

        }


        private string getNarration(short NarrCode)
        {
            if (!(string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["AtomRecNarr" + NarrCode])))
                return Convert.ToString(ConfigurationManager.AppSettings["AtomRecNarr" + NarrCode]);
            else
                return " ";

        }


    }

}
