/*
 * Builds the financial-ledger, notional profit-and-loss and delivery-shortage reports, and
 * forwards the login, query, product, snapshot and net-delivery calls to TelteZaClass. Each report
 * method gets a result string from a new TelteZaClass. It returns that string unchanged unless the
 * menu name contains PDF or XLS in any letter case. In that case it fetches the company logo and
 * pipe-separated company details, fills report parameters, exports into pdfReports and answers
 * "99~" plus the file name. The ledger and notional reports first treat a leading "01" as an error
 * and read the XML the result names. Shortagedeliveries receives its DataTable as an out value and
 * exports only when it has rows.
 */
using System;

using System.IO;

namespace ZendaDor
{
    public partial class ZendaDor : IZendaDor
    {

        #region Downloadnetoutstanding 
        public string getFinancialstatement(string tdStartdate, string tdEnddate, string tcClientcode, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString, string lcMenuName, string lcExchangeCode, string lcIncludeMargin, string lcSegment, string tnEntireProduct, string tcProductfilter)
        {
            string lcDtatSet = string.Empty;
            string lcClientName = string.Empty;
            string lcCompanyDetails = string.Empty;
            string lcCinnumber = string.Empty;
            string strExchangeSebino = string.Empty;

            bool includebrtfw = false;
            bool ignoreopeningbal = false;
            System.Data.DataSet datset = new System.Data.DataSet();
            global::ZendaDor.Reports.RptFinLedger rptName = null;
            TelteZa.TelteZaClass objDLL = new TelteZa.TelteZaClass();

            lcDtatSet = objDLL.getFinancialstatement(tdStartdate, tdEnddate, tcClientcode, lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, lcMenuName, lcExchangeCode, lcIncludeMargin, lcSegment, tnEntireProduct, tcProductfilter, out lcCinnumber, out strExchangeSebino);

            // Case-insensitive test, so "pdf", "PDF" or "Xls" all select a report. Any other menu
            // name returns the DLL string as it is, including an "01" error with its prefix.
            if (lcMenuName.ToUpper().Contains("PDF") || lcMenuName.ToUpper().Contains("XLS"))
            {
                // Inside the report path an "01" result loses its first three characters, as in
                // the report methods of the other part of this class.
                if (lcDtatSet.Substring(0, 2) == "01") return lcDtatSet.Substring(3);
                datset.ReadXml(lcDtatSet);
                // Only the first row of the first table is read for CCLIENTNAME. An empty table
                // leaves the name empty.
                if (datset != null)
                    if (datset.Tables[0].Rows.Count > 0)
                        lcClientName = Convert.ToString(datset.Tables[0].Rows[0]["CCLIENTNAME"]);
                string strfilename = "FinSt_" + tcClientcode.Trim() + System.DateTime.Now.ToString("yyyyMMddHHmmssffffff") + (lcMenuName.ToUpper().Contains("XLS") ? ".xls" : ".pdf");
                // Path is the base directory text followed directly by pdfReports\ and the name.
                // It is not passed through GetPdfReportPath.
                string filePath = $@"{AppDomain.CurrentDomain.BaseDirectory}pdfReports\{strfilename}";
                MemoryStream ms = objDLL.getCompanyLogo(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
                lcCompanyDetails = objDLL.getCompanyDetails(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
                // Company details need at least three pipe-separated fields: 0 is the name, and 1
                // and 2 are joined with a space into the address.
                string[] laCompanyDetails = lcCompanyDetails.Split(new string[] { "|" }, StringSplitOptions.None);
                rptName = new Reports.RptFinLedger(datset, ms, lcFirmnumber, lcFinancialYear, ignoreopeningbal, includebrtfw);
                rptName.Parameters["tcCompanyname"].Value = laCompanyDetails[0];
                rptName.Parameters["tcfinanceyear"].Value = lcFinancialYear;
                rptName.Parameters["tdfromdate"].Value = tdStartdate;
                // The end date must match dd/MM/yyyy exactly, with two-digit day and month and a
                // four-digit year. Any other form throws FormatException to the caller, since
                // nothing here catches it. The start date is passed on as plain text.
                rptName.Parameters["tdtodate"].Value = DateTime.ParseExact(tdEnddate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"));
                rptName.Parameters["tcProduct"].Value = "All Product";
                rptName.Parameters["tcCompanyAddress"].Value = laCompanyDetails[1] + " " + (laCompanyDetails[2]);
                rptName.Parameters["ExchangeSebiNo"].Value = strExchangeSebino;
                rptName.Parameters["tcFromDate"].Value = "From : " + tdStartdate + " To : " + tdEnddate + " For the Financial Year " + lcFinancialYear;
                rptName.Parameters["tcCINNo"].Value = lcCinnumber;
                rptName.Parameters["tcFileName"].Value = "";

                rptName.Parameters["tlFinConfirmation"].Value = true;
                rptName.Parameters["tlShowPageNumber"].Value = 0;
                rptName.Parameters["tnSkipPage"].Value = 0;
                if (File.Exists(filePath))
                    File.Delete(filePath);
                if (lcMenuName.ToUpper().Contains("XLS"))
                    rptName.ExportToXls(filePath);
                else
                    rptName.ExportToPdf(filePath);
                lcDtatSet = "99~" + strfilename;
            }
            objDLL = null;
            return lcDtatSet;

        }

        public string LD_LoginCheck(string p_SQL)
        {
            TelteZa.TelteZaClass objDLL = new TelteZa.TelteZaClass();
            return objDLL.LD_LoginCheck(p_SQL);
        }

        /// <summary>
        /// The try block covers both creating the DLL object and the call. On failure only the
        /// exception message is returned, with no "01~" prefix, unlike the report methods.
        /// </summary>
        public string LD_DataTable(string p_SQL)
        {
            try
            {
                TelteZa.TelteZaClass objDLL = new TelteZa.TelteZaClass();
                return objDLL.LD_DataTable(p_SQL);
            }
            catch (Exception exptn)
            {
                return exptn.Message;
            }
        }

        /// <summary>
        /// Get Product details
        /// </summary>
        public string getProductdetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            TelteZa.TelteZaClass objDLL = new TelteZa.TelteZaClass();
            return objDLL.getProductdetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
        }

        public string Netoutstandingposition(int lnEntireExch, string lcExchangecode, int lnEntireBookType, string lcBookTypeCode, int lnStartSettlement, int lnEndSettlement, string ldStartdate, string ldEnddate, int lnIgnoreFirmnumber, int lnAngleselection, int lnDatasessionid, string lcBackend, string lcDbfalias, string lcClientcode, string lcSubString, int lnIgnoreExchange, string lcHavingfilter, string lcTransactionType, bool lbIgnorebroughtfowrward, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString, string lcMenuName)
        {
            string lcDtatSet = string.Empty;
            string lcClientName = "";
            string lcTradingTerminal = "";
            string lcBranch = "";
            TelteZa.TelteZaClass objDLL = new TelteZa.TelteZaClass();
            // Client name, trading terminal and branch come back through out parameters and are
            // printed on the report.
            lcDtatSet = objDLL.Netoutstandingposition(lnEntireExch, lcExchangecode, lnEntireBookType, lcBookTypeCode, lnStartSettlement, lnEndSettlement, ldStartdate, ldEnddate, lnIgnoreFirmnumber, lnAngleselection, lnDatasessionid, lcBackend, lcDbfalias, lcClientcode, lcSubString, lnIgnoreExchange, lcHavingfilter, lcTransactionType, lbIgnorebroughtfowrward, lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, lcMenuName, out lcClientName, out lcTradingTerminal, out lcBranch);

            if (lcMenuName.ToUpper().Contains("PDF") || lcMenuName.ToUpper().Contains("XLS"))
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                global::ZendaDor.Reports.NotionalProfitLossReport rptName = null;
                MemoryStream ms;
                string lcCompanyDetails = string.Empty;
                // Logo and company details are fetched before the "01" check, so an error result
                // still makes both lookups.
                ms = objDLL.getCompanyLogo(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
                lcCompanyDetails = objDLL.getCompanyDetails(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);

                if (lcDtatSet.Substring(0, 2) == "01") return lcDtatSet.Substring(3);
                dt.ReadXml(lcDtatSet);
                string[] laCompanyDetails = lcCompanyDetails.Split(new string[] { "|" }, StringSplitOptions.None);
                // Menu names containing "LD Notional Cash Segment", matched case-sensitively, get
                // the NotioalCash_ prefix; all others get NotionalDerv_.
                string strfilename = (lcMenuName.Contains("LD Notional Cash Segment") ? "NotioalCash_" : "NotionalDerv_") + lcClientcode.Trim() + System.DateTime.Now.ToString("yyyyMMddHHmmssffffff") + (lcMenuName.ToUpper().Contains("XLS") ? ".xls" : ".pdf");
                string filePath = $@"{AppDomain.CurrentDomain.BaseDirectory}pdfReports\{strfilename}";
                // The filter asks for a client-wise layout with no page skip. The report is built
                // from the logo stream, this filter and the firm number.
                PelriZa.Model.NotionalPrfLossFilterCriteria objFilter = new PelriZa.Model.NotionalPrfLossFilterCriteria();
                objFilter.FormType = "ClientWise";
                objFilter.PageSkipPerClient = 0;
                rptName = new Reports.NotionalProfitLossReport(ms, objFilter, lcFirmnumber);
                rptName.Parameters["pcCompanyName"].Value = laCompanyDetails[0];
                rptName.Parameters["lcFinancialYear"].Value = lcFinancialYear;
                rptName.Parameters["pcCompanyAddr1"].Value = laCompanyDetails[1];
                // Four company-detail fields are needed here: 0 for the name, 1 for the first
                // address line, and 2 and 3 joined for the second.
                rptName.Parameters["pcCompanyAddr2"].Value = laCompanyDetails[2] + " " + laCompanyDetails[3];
                rptName.Parameters["ldTnxDateFrom"].Value = ldStartdate;
                // Unlike the reply, which carries only the file name, this parameter gets the full
                // server path.
                rptName.Parameters["lcFileName"].Value = filePath;
                rptName.Parameters["lcRptNumber"].Value = 214;
                rptName.Parameters["lcClientName"].Value = lcClientName;
                rptName.Parameters["lcTradingTerminal"].Value = lcTradingTerminal;
                rptName.Parameters["lcBranch"].Value = lcBranch;

                if (File.Exists(filePath))
                    File.Delete(filePath);
                if (lcMenuName.ToUpper().Contains("XLS"))
                    rptName.ExportToXls(filePath);
                else
                    rptName.ExportToPdf(filePath);
                lcDtatSet = "99~" + strfilename;
            }
            objDLL = null;
            return lcDtatSet;

        }

        public string MoClientSnapShot(string p_UserId, string p_UserPass, string p_ConnectionString, string p_DataString, string p_TransactionDate, string ClientCode, string p_BranchCode, string ComputerName, Boolean Includespan, Boolean UseFoQuery, string p_Called, string p_Type, string p_sql)
        {
            string lcDtatSet = string.Empty;
            TelteZa.TelteZaClass objDLL = new TelteZa.TelteZaClass();
            lcDtatSet = objDLL.MoClientSnapShot(p_UserId, p_UserPass, p_ConnectionString, p_DataString, p_TransactionDate, ClientCode, p_BranchCode, ComputerName, Includespan, UseFoQuery, p_Called, p_Type, p_sql);
            objDLL = null;
            return lcDtatSet;
        }

        public string NetFinalDelivery(string lcClientcode, string ldPoaDate, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString, string lcMenuName)
        {
            TelteZa.TelteZaClass objDLL = new TelteZa.TelteZaClass();
            return objDLL.NetFinalDelivery(lcClientcode, ldPoaDate, lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, lcMenuName);
        }

        public string Shortagedeliveries(string lcClientCode, string tcScripfilter, string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string lcMenuName)
        {

            TelteZa.TelteZaClass objDLL = new TelteZa.TelteZaClass();
            System.Data.DataTable dt = new System.Data.DataTable();
            // Argument order differs from this method's own: the data string goes first, the
            // client code fifth, and the menu name follows the out DataTable.
            string lcDtatSet = objDLL.Shortagedeliveries(lcDataString, lcFirmNumber, lcFinancialYear, lcBranchId, lcClientCode, tcScripfilter, out dt, lcMenuName);
            // A report is exported only when the menu name asks for PDF or XLS and dt holds rows.
            // Otherwise the DLL string is returned, so an empty or null table never creates a
            // file.
            if ((lcMenuName.ToUpper().Contains("PDF") || lcMenuName.ToUpper().Contains("XLS")) && dt != null && dt.Rows.Count > 0)
            {
                string lcCompanyDetails = objDLL.getCompanyDetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                MemoryStream ms = objDLL.getCompanyLogo(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);


                // Name is prefix and timestamp only, with no client code.
                string strfilename = ("GlobDelshare_") + System.DateTime.Now.ToString("yyyyMMddHHmmssffffff") + (lcMenuName.ToUpper().Contains("XLS") ? ".xls" : ".pdf");
                string filePath = $@"{AppDomain.CurrentDomain.BaseDirectory}pdfReports\{strfilename}";

                string[] laCompanyDetails = lcCompanyDetails.Split(new string[] { "|" }, StringSplitOptions.None);
                // A menu name containing "Scrip ", with a capital S and a trailing space, gives
                // form type value 1; anything else gives 0.
                Reports.GlobalDeliverySharesRpt rptName = new Reports.GlobalDeliverySharesRpt(ms, (PelriZa.Model.FormTypeName)(lcMenuName.Contains("Scrip ") ? 1 : 0), dt);
                rptName.Parameters["pcCompanyName"].Value = laCompanyDetails[0];
                rptName.Parameters["lcFinancialYear"].Value = lcFinancialYear;
                // Company details need four fields here, with fields 1 to 3 joined by spaces into
                // a single address line.
                rptName.Parameters["CompanyAdd1"].Value = laCompanyDetails[1] + " " + laCompanyDetails[2] + " " + laCompanyDetails[3];
                rptName.Parameters["CustomeParameter"].Value = "";
                rptName.Parameters["lcFileName"].Value = "";
                rptName.Parameters["OnlyMismatch"].Value = "N";


                if (File.Exists(filePath))
                    File.Delete(filePath);
                if (lcMenuName.ToUpper().Contains("XLS"))
                    rptName.ExportToXls(filePath);
                else
                    rptName.ExportToPdf(filePath);
                lcDtatSet = "99~" + strfilename;
            }
            return lcDtatSet;

        }

        #endregion
    }
}
