/*
 * Exposes the report, payment, referral, chat, in-person verification and client-master operations
 * of the ZendaDor service. Most methods create a new TelteZaClass for the call and return its
 * string unchanged. The report methods share one path. The TelteZaClass call returns a string that
 * is treated as an error when it starts with "01", and it also hands back a logo stream and a
 * pipe-separated heading through out parameters. The data is then loaded, a report object is built
 * and its parameters are filled. The report is exported as XLS or PDF into the folder
 * GetPdfReportPath resolves, and the reply is "99~" plus the file name, or text starting "01~" on
 * failure.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using TelteZa;
using System.Data;




namespace ZendaDor
{
    public partial class ZendaDor : IZendaDor
    {
        /// <summary>
        /// Passes every argument, in the same positional order, to GlobalNetOutstandingPosition and
        /// returns its string untouched, so any change to that method's parameter list must be
        /// mirrored here.
        /// </summary>
        public string getGlobalOutstanding(int lnEntireExch, string lcExchangecode, int lnEntireBookType, string lcBookTypeCode, int lnStartSettlement, int lnEndSettlement, string ldStartdate, string ldEnddate, int lnIgnoreFirmnumber, string lcMethodType, int lnDatasessionid, string lcBackend, string lcDbfalias, string lcClientcode, string lcSubString, int lnIgnoreExchange, string lcHavingfilter, string lcTransactionType, bool lbIgnorebroughtfowrward, string lcChargeSelection, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString, string lcMenuName, string lcJasonOutput, string lcProductFilter)
        {
            return GlobalNetOutstandingPosition(lnEntireExch, lcExchangecode, lnEntireBookType, lcBookTypeCode, lnStartSettlement, lnEndSettlement, ldStartdate, ldEnddate, lnIgnoreFirmnumber, lcMethodType, lnDatasessionid, lcBackend, lcDbfalias, lcClientcode, lcSubString, lnIgnoreExchange, lcHavingfilter, lcTransactionType, lbIgnorebroughtfowrward, lcChargeSelection, lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, lcMenuName, lcJasonOutput, lcProductFilter);
        }

        /// <summary>
        /// Forwards to getFinancialstatement in the other part of this class, which returns the raw
        /// DLL string or, for PDF/XLS menu names, "99~" plus the exported file name.
        /// </summary>
        public string getFinancialStmt(string tdStartdate, string tdEnddate, string tcClientcode, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString, string lcMenuName, string lcExchangeCode, string lcIncludeMargin, string lcSegment, string tnEntireProduct, string tcProductfilter)
        {
            return getFinancialstatement(tdStartdate, tdEnddate, tcClientcode,  lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, lcMenuName, lcExchangeCode, lcIncludeMargin, lcSegment,tnEntireProduct,tcProductfilter);
        }

        public string getUltimateDelvStatus(string lcClientcode, string ldPoaDate, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString, string lcMenuName)
        {
			string lcRetValue = "";
            string lcParameter="";

       


            // Comma-joined copy of the inputs, used in the failure text so the logged message
            // shows which request failed.
            lcParameter = lcClientcode + "," + ldPoaDate + "," + lcFirmnumber + "," + lcFinancialYear + "," + lcBranchId + "," + lcDataString + "," + lcMenuName;


            lcRetValue="";
            bool _chksec_paid = false;
            bool _chkhold_paid = false;
            MemoryStream loMemoryStream=  null;
            string _Heading ="";
            string lcPanno="";
            string lcTermcode="";
            string lcBankcode = "";
            // These counters keep their initial zero: with lnOutputCriteria 0 the report's
            // OutputCriteria reads "Group Level", and with lnChkAllMismatchTransa 0 OnlyMismatch
            // reads "No".
            int lnOutputCriteria=0,lnChkAllMismatchTransa=0;
            string POA_Date=ldPoaDate;

            DataTable _dtdata = new DataTable();
            TelteZaClass objLDSettlementDLL = new TelteZaClass();

            try
            {


                // Besides the result string, the call returns the logo stream, a pipe-separated
                // heading, bank code, PAN and terminal code through out parameters.
                string lcResult = objLDSettlementDLL.getUltimateDelvStatus(lcClientcode, ldPoaDate, lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, lcMenuName, out loMemoryStream, out _Heading, out lcBankcode, out lcPanno, out lcTermcode);
                // A result whose first two characters are "01" is an error. Substring(3) drops the
                // code and its separator, so "01~No records" comes back as "No records" without
                // the "01~" that the catch block would add. A result shorter than two characters
                // throws here and is answered by the catch block.
                if (lcResult.Substring(0, 2) == "01")
                    return lcResult.Substring(3);

                // DataTable.ReadXml with a string argument reads from the file or URL that string
                // names, so a success result is a location of XML rather than the XML text itself.
                _dtdata.ReadXml(lcResult);

                // The heading must hold at least four pipe-separated fields, since indexes 0 to 3
                // are read below. Fewer fields make the indexing throw, and the catch block then
                // returns a "01~" message.
                string[] DataArray = _Heading.Split(new string[] { "|" }, StringSplitOptions.None);

                // Name is prefix, trimmed client code and a timestamp down to millionths of a
                // second. Contains is case-sensitive here, so only lowercase "xls" in the menu
                // name gives .xls, and "XLS" falls through to .pdf.
                String FileName = "Ultimate_" + lcClientcode.Trim() + DateTime.Now.ToString("yyyyMMddHHmmssffffff") + (lcMenuName.Contains("xls") ? ".xls" : ".pdf");

                // GetPdfReportPath throws ArgumentException when the name would resolve outside
                // pdfReports. Inside this try block that becomes a logged "01~" reply.
                string PhPath = GetPdfReportPath(FileName);

				SolvoRa.Report.Report.QueryData.ClientwiseDetails.GlobalReports.UltimateStatusDeliveryRpt rpt = new SolvoRa.Report.Report.QueryData.ClientwiseDetails.GlobalReports.UltimateStatusDeliveryRpt(_dtdata, loMemoryStream, lcFirmnumber, lcFinancialYear, _chksec_paid, _chkhold_paid, lcPanno, lcBranchId);

                rpt.Parameters["CompanyName"].Value = DataArray[0];
                rpt.Parameters["FinYear"].Value = lcFinancialYear;
                rpt.Parameters["Address1"].Value = DataArray[1];
                // Address2 joins heading fields 2 and 3 with a space, which is why four fields are
                // needed.
                rpt.Parameters["Address2"].Value = DataArray[2] + " " + DataArray[3];
                rpt.Parameters["TxnDate"].Value = POA_Date;
                rpt.Parameters["OutputCriteria"].Value = (lnOutputCriteria == 1 ? "Product Level" : "Group Level");
                rpt.Parameters["FirmSelected"].Value = lcFirmnumber;
                rpt.Parameters["CustomeParameter"].Value = "ClientWise";
                rpt.Parameters["FileName"].Value = "";
                rpt.Parameters["OnlyMismatch"].Value = (lnChkAllMismatchTransa == 0) ? "No" : "Yes";
                rpt.Parameters["TermCode"].Value = lcTermcode;


                // Any earlier file at the same path is removed first, so the export writes a fresh
                // file.
                if (File.Exists(PhPath)) File.Delete(PhPath);

                if (lcMenuName.Contains("xls"))
                rpt.ExportToXls(PhPath);
                else
                rpt.ExportToPdf(PhPath);

				// Only the bare file name follows "99~". Its folder is the pdfReports one resolved
				// above.
				lcRetValue = "99~" + FileName;

            }
            catch (Exception ex)
            {
				// Any exception from the steps above becomes "01~" text holding the parameters,
				// stack trace and message. That text is logged through WriteServiceMessage and
				// returned instead of thrown.
				lcRetValue = "01~ Could not Generate PDF FileParamter : " + lcParameter + Environment.NewLine + " Exception in Service : " + ex.StackTrace + Environment.NewLine + ex.Message;
                objLDSettlementDLL.WriteServiceMessage(lcRetValue);
            }



            return lcRetValue;
        }

        public string getNotionalProfitLoss(int lnEntireExch, string lcExchangecode, int lnEntireBookType, string lcBookTypeCode, int lnStartSettlement, int lnEndSettlement, string ldStartdate, string ldEnddate, int lnIgnoreFirmnumber, int lnAngleselection, int lnDatasessionid, string lcBackend, string lcDbfalias, string lcClientcode, string lcSubString, int lnIgnoreExchange, string lcHavingfilter, string lcTransactionType, bool lbIgnorebroughtfowrward, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString, string lcMenuName)
        {
            string lcParameter = lnEntireExch + "," + lcExchangecode + "," + lnEntireBookType + "," + lcBookTypeCode + "," + lnStartSettlement + "," + lnEndSettlement + "," + ldStartdate + "," + ldEnddate + "," + lnIgnoreFirmnumber + "," + lnAngleselection + "," + lnDatasessionid + "," + lcBackend + "," + lcDbfalias + "," + lcClientcode + "," + lcSubString + "," + lnIgnoreExchange + "," + lcHavingfilter + "," + lcTransactionType + "," + lbIgnorebroughtfowrward + "," + lcFirmnumber + "," + lcFinancialYear + "," + lcBranchId + "," + lcDataString + "," + lcMenuName;
            string lcRetValue = "";
            TelteZaClass objLDSettlementDLL = new TelteZaClass();

            try
            {
                bool _span_paid = false;
                bool _chksec_paid = false;
                bool _chkhold_paid = false;
                MemoryStream loMemoryStream = null;
                string lcTmp = "", lcParty = "", _Heading = "", lcPanno = "", lcBankcode = "", lcAngleCode = "";



                // Delegates the whole job, export included, to Netoutstandingposition in the other
                // part of this class. The try block turns any exception there into a logged "01~"
                // message built from the comma-joined parameters.
                lcRetValue = Netoutstandingposition(lnEntireExch, lcExchangecode, lnEntireBookType, lcBookTypeCode, lnStartSettlement, lnEndSettlement, ldStartdate, ldEnddate, lnIgnoreFirmnumber, lnAngleselection, lnDatasessionid, lcBackend, lcDbfalias, lcClientcode, lcSubString, lnIgnoreExchange, lcHavingfilter, lcTransactionType,
                    lbIgnorebroughtfowrward, lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, lcMenuName);

            }
            catch (Exception ex)
            {
                lcRetValue = "01~ Could not Generate PDF FileParamter : " + lcParameter + Environment.NewLine + " Exception in Service : " + ex.StackTrace + Environment.NewLine + ex.Message;
                objLDSettlementDLL.WriteServiceMessage(lcRetValue);
            }
            objLDSettlementDLL = null;
            return lcRetValue;
        }

        public string getPortPercentage(string lcFirmNumber, string ldStartdate, string ldEnddate, string ldFinancialStartDate,
                                       int lnAngleselection, string lcClientcode, string lcBranchId, string lcFinancialYear,
                                       string lcDataString, string lcMenuName)
        {
            string lcRetValue = "";

            bool _chkPortfolioPercentage = false;
            bool _chkPortfolioPercentageAll = false;

            MemoryStream loMemoryStream=  null;
            string _Heading="";
            string lcAnglecode="";
            string Party = "";
            DataSet dsPortfolio = new DataSet();

            TelteZaClass objLDSettlementDLL = new TelteZaClass();

            // Follows the same path as getUltimateDelvStatus but has no try block. A short result,
            // unreadable XML or a rejected file name throws to the caller instead of becoming a
            // "01~" reply.
            string lcResult = string.Empty;

            lcResult = objLDSettlementDLL.getPortPercentage(lcFirmNumber,ldStartdate,ldEnddate,ldFinancialStartDate,
                                       lnAngleselection, lcClientcode, lcBranchId, lcFinancialYear,
                                       lcDataString, lcMenuName,out loMemoryStream,out _Heading, out lcAnglecode, out Party); 

            if (lcResult.Substring(0, 2) == "01")
                return lcResult.Substring(3);


            // DataSet.ReadXml loads every table the named XML source contains, and the report
            // receives the whole set.
            dsPortfolio.ReadXml(lcResult);
          

            // The full split heading goes to the report constructor as an array rather than being
            // copied field by field into parameters, so no field count is relied on in this
            // method.
            string[] PortfolioArray = _Heading.Split(new string[] { "|" }, StringSplitOptions.None);
            String PFileName = "PortfolioStmt_" + lcClientcode.Trim() + DateTime.Now.ToString("yyyyMMddHHmmssffffff") + (lcMenuName.Contains("xls") ? ".xls" : ".pdf");
            string PPhPath = GetPdfReportPath(PFileName);
                                   
            Reports.CashDerFinPortfolioRpt porfolioRpt = new Reports.CashDerFinPortfolioRpt(dsPortfolio,
                                                                                             loMemoryStream,
                                                                                             lcFirmNumber,
                                                                                             lcFinancialYear,
                                                                                             _chkPortfolioPercentage,
                                                                                             _chkPortfolioPercentageAll,
                                                                                             PortfolioArray
                                                                                            );
            porfolioRpt.Parameters["CFile"].Value = "";

            porfolioRpt.Parameters["ClientCode"].Value = lcClientcode;

            // Party is filled by the DLL call through its out parameter and supplies the client
            // name printed on the report.
            porfolioRpt.Parameters["Clientname"].Value = Party;

            porfolioRpt.Parameters["BranchCode"].Value = lcBranchId;

            if (File.Exists(PPhPath)) File.Delete(PPhPath);
            if (lcMenuName.Contains("xls"))
                porfolioRpt.ExportToXls(PPhPath);
            else
                porfolioRpt.ExportToPdf(PPhPath);

            lcRetValue = "99~" + PFileName;

            return lcRetValue;
             
        }

        public string getClientSpanMargin(string lcFromDate, int lnAngleselection, string lcClientCode, string lcMenuName,
            string lcBranchId, string p_sql)
        {
            // This method and the next four are plain pass-throughs: a new TelteZaClass per call,
            // arguments in the same order, result returned unchanged and exceptions left to
            // propagate.
            TelteZaClass telteZa = new TelteZaClass();
            return telteZa.getClientSpanMargin(lcFromDate, lnAngleselection, lcClientCode, lcMenuName,
                lcBranchId, p_sql);
        }

        public string getglobalportfolio(string lcFirmNumber, string ldStartdate, string ldEnddate, string ldFinancialStartDate,
                                       int lnAngleselection, string lcClientcode, string lcBranchId, string lcFinancialYear,
                                       string lcDataString, string lcMenuName)
        {
            TelteZaClass telteZa = new TelteZaClass();

            return telteZa.getglobalportfolio(lcFirmNumber,ldStartdate,ldEnddate,ldFinancialStartDate,
                                       lnAngleselection, lcClientcode, lcBranchId, lcFinancialYear,
                                       lcDataString, lcMenuName);
            
        }

        public string getAgeingAcrossYear(string lcFirmNumber, string lcTransactionDate, string lcClientcode, string lcBranchId, string lcFinancialYear, string lcDataString)
        {
            TelteZaClass telteZa = new TelteZaClass();

            return telteZa.getAgeingAcrossYear(lcFirmNumber,lcTransactionDate,lcClientcode,lcBranchId,lcFinancialYear,lcDataString);
        }

        public string getNBFCFuncding(string lcFirmNumber, string lcTodaysDate, string lcClientcode, string lcBranchId, string lcFinancialYear, string lcDataString)
        {
            TelteZaClass telteZa = new TelteZaClass();

            return telteZa.getNBFCFuncding(lcFirmNumber, lcTodaysDate, lcClientcode,lcBranchId,lcFinancialYear,lcDataString);
        }


        public string displaytrades(string lcFirmNumber, int lnAngleSelection, string lcTransactionDate, string lcClientcode, string lcOrderType,
                                  string lcBranchId, string lcFinancialYear, string lcDataString, string lcMenuName)
        {
            TelteZaClass telteZa = new TelteZaClass();

            return telteZa.displaytrades(lcFirmNumber,lnAngleSelection, lcTransactionDate,lcClientcode, lcOrderType, lcBranchId, lcFinancialYear,
                                  lcDataString, lcMenuName);

        }

        public string getCashDervTrades(string lcFirmNumber, int lnAngleSelection, string lcTransactionDate, string lcClientcode, string lcOrderType,
                                  string lcBranchId, string lcFinancialYear, string lcDataString, string lcMenuName)
        {
            string lcRetValue = "";
            string lcParameter = lcFirmNumber + "," + lnAngleSelection + "," + lcTransactionDate + "," + lcClientcode + "," + lcOrderType + "," + lcBranchId + "," + lcFinancialYear + "," + lcDataString + "," + lcMenuName;

            bool _chksec_paid = false;
            bool _chkhold_paid = false;
            MemoryStream loMemoryStream = null;
            string _Heading = "", ClientName = "", Terminal = "", BranchCode = "", AngleCode = "";
           
            DataTable _dtTransdata = new DataTable();

            TelteZaClass telteZa = new TelteZaClass();
            try
            {
                // Here the out values are the logo stream, heading and angle code.
                string lcResult = telteZa.getCashDervTrades(lcFirmNumber,lnAngleSelection, lcTransactionDate,lcClientcode, lcOrderType, lcBranchId, lcFinancialYear,
                                  lcDataString, lcMenuName, out loMemoryStream, out _Heading,out AngleCode);
                if (lcResult.Substring(0, 2) == "01")
                    return lcResult.Substring(3);


                _dtTransdata.ReadXml(lcResult);

                string[] DataArray = _Heading.Split(new string[] { "|" }, StringSplitOptions.None);

                String FileName = "CashDerivativeTrades_" + lcClientcode.Trim() + DateTime.Now.ToString("yyyyMMddHHmmssffffff") + (lcMenuName.Contains("xls") ? ".xls" : ".pdf");

                string PhPath = GetPdfReportPath(FileName);

                // TransactionReport takes the DataTable, logo stream, firm, financial year and
                // both paid flags, which are false as declared above.
                Reports.TransactionReport rpt = new Reports.TransactionReport(_dtTransdata, loMemoryStream, lcFirmNumber, lcFinancialYear, _chksec_paid, _chkhold_paid);
                
                rpt.Parameters["CompanyName"].Value = DataArray[0];
                rpt.Parameters["FinYear"].Value = lcFinancialYear;
                rpt.Parameters["Address1"].Value = DataArray[1];
                // Address2 uses heading field 2 alone, so three heading fields suffice here. The
                // span and ultimate-delivery reports also append field 3.
                rpt.Parameters["Address2"].Value = DataArray[2];
                rpt.Parameters["TxnDate"].Value = lcTransactionDate;
                rpt.Parameters["CustomeParameter"].Value = "";
                rpt.Parameters["FileName"].Value = "";
                rpt.Parameters["FormType"].Value = "ClientWise";

                rpt.Parameters["ClientName"].Value = ClientName;
                rpt.Parameters["Terminal"].Value = Terminal;
                rpt.Parameters["BranchCode"].Value = BranchCode;

                if (File.Exists(PhPath)) File.Delete(PhPath);
                if (lcMenuName.Contains("xls"))
                    rpt.ExportToXls(PhPath);
                else
                    rpt.ExportToPdf(PhPath);

                lcRetValue = "99~" + FileName;
            }
            catch (Exception ex)
            {
                lcRetValue = "01~ Could not Generate PDF FileParamter : " + lcParameter + Environment.NewLine + " Exception in Service : " + ex.StackTrace + Environment.NewLine + ex.Message;
                
                telteZa.WriteServiceMessage(lcRetValue);
            }
            return lcRetValue;

        }

        public string getSpanMarginBreakUp(string lcFromDate, int lnAngleselection, string lcClientCode, string lcMenuName, string lcBranchId, string p_sql)
        {
            string lcRetValue = "";
            string lcFirmNumber = "";
            string lcFinancialYear = "";
            string lcDataString = "";
            string lcParameter = lcFromDate + "," + lnAngleselection + "," + lcClientCode + "," + lcMenuName + "," + lcBranchId + "," + p_sql;

			// When non-empty, p_sql needs at least five pipe-separated fields: field 0 is the firm
			// number, 3 the data string and 4 the financial year. This split runs before the try
			// block, so fewer fields throw IndexOutOfRangeException to the caller, and a null
			// p_sql passes the test and throws on Split. An empty p_sql leaves all three as empty
			// strings.
			if (p_sql != "")
			{
				string[] _sqlArray = p_sql.Split('|');
				lcFirmNumber = _sqlArray[0];
				lcDataString = _sqlArray[3];
				lcFinancialYear = _sqlArray[4];
			}

            bool _chksec_paid = false;
            bool _chkhold_paid = false;
            MemoryStream loMemoryStream = null;
            string _Heading = "", ClientName = "", BranchCode = "", FinancialYear = "", AngleCode="";
        
            DataTable _dtTransdata = new DataTable();

            TelteZaClass telteZa= new TelteZaClass();
            try
            {
                // p_sql is also passed whole to the DLL, and the financial year comes back
                // separately through the FinancialYear out parameter.
                string lcResult = telteZa.getSpanMarginBreakUp(lcFromDate,lnAngleselection, lcClientCode, lcMenuName,lcBranchId,p_sql,out loMemoryStream,out _Heading,out FinancialYear);
             
                if (lcResult.Substring(0, 2) == "01")
                    return lcResult.Substring(3);

                _dtTransdata.ReadXml(lcResult);

                string[] DataArray = _Heading.Split(new string[] { "|" }, StringSplitOptions.None);

                String FileName = "SpanBrk_" + lcClientCode.Trim() + DateTime.Now.ToString("yyyyMMddHHmmssffffff") + (lcMenuName.Contains("xls") ? ".xls" : ".pdf");

                string PhPath = GetPdfReportPath(FileName);

				Reports.SpanMarginReport rpt = new Reports.SpanMarginReport(_dtTransdata, loMemoryStream, lcFirmNumber, lcFinancialYear, _chksec_paid, _chkhold_paid);

                rpt.Parameters["CompanyName"].Value = DataArray[0];
                rpt.Parameters["FinYear"].Value = lcFinancialYear;
                rpt.Parameters["Address1"].Value = DataArray[1];
                // Four heading fields are read, with fields 2 and 3 joined into the second address
                // line.
                rpt.Parameters["Address2"].Value = DataArray[2] + " " + DataArray[3];
                rpt.Parameters["TxnDate"].Value = lcFromDate;
                rpt.Parameters["CustomeParameter"].Value = "";
                rpt.Parameters["FileName"].Value = "";
                rpt.Parameters["FormType"].Value = "ClientName";

                if (File.Exists(PhPath)) File.Delete(PhPath);
                if (lcMenuName.Contains("xls"))
                    rpt.ExportToXls(PhPath);
                else
                    rpt.ExportToPdf(PhPath);

                lcRetValue = "99~" + FileName;
            }
            catch (Exception ex)
            {
				lcRetValue = "01~ Could not Generate PDF FileParamter : " + lcParameter + Environment.NewLine + " Exception in Service : " + ex.StackTrace + Environment.NewLine + ex.Message;
                
                telteZa.WriteServiceMessage(lcRetValue);
            }
            return lcRetValue;
        }


        public string getUpdatereferraldetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcClientcode, string tcReferralname, string tcMobilenumber, string tcInterestedin, int tnChooseyourrewards)
        {
            string lcResult = string.Empty;
            // The referral and payment methods from here on pass their arguments straight to
            // TelteZaClass. Only getRazorPayDetails and getOrderId catch exceptions.
            TelteZaClass telteZa = new TelteZaClass();
            lcResult = telteZa.getUpdatereferraldetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tcClientcode, tcReferralname, tcMobilenumber, tcInterestedin, tnChooseyourrewards);
            telteZa = null;

            return lcResult;
        }
        public string getReferralinterestedin()
        {
            TelteZaClass objTelteZaClass = new TelteZaClass();

            return objTelteZaClass.getReferralinterestedin();
        }
        public string getreferraldetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcClientcode)
        {
            TelteZaClass objTelteZaClass = new TelteZaClass();

            return objTelteZaClass.getreferraldetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tcClientcode);
        }
        public string getPayClientBankDetails(string tcClientcode, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString, string Dummy)
        {
            TelteZaClass objTelteZaClass = new TelteZaClass();

            return objTelteZaClass.getPayClientBankDetails(tcClientcode, lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, Dummy);

        }

        public string SetReceiptEntry(string ClientCode, string Exchange, string BankTranId, string Bankcode, string AccountNo, string AccountType, double Amount, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString, string AtomBankTranId, string AtomMerchId)
        {
            TelteZaClass objTelteZaClass = new TelteZaClass();

            return objTelteZaClass.SetReceiptEntry(ClientCode, Exchange, BankTranId, Bankcode, AccountNo, AccountType, Amount, lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, AtomBankTranId, AtomMerchId);
        }

		public string setPayementDetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string lcRecordString, string lcMenuName)
		{
			TelteZaClass objTelteZaClass = new TelteZaClass();

			return objTelteZaClass.setPayementDetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, lcRecordString, lcMenuName);
		}

		public string getRazorPayDetails(string tcClientcode, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString)
		{
			string lcResult = string.Empty;

			TelteZaClass objTelteZaClass = new TelteZaClass();
			try
			{
				// Any exception from the DLL becomes "01~Service Dll Exception" text with message
				// and stack trace, which is logged and returned. Its layout differs from the
				// report methods' "Could not Generate PDF" text.
				lcResult = objTelteZaClass.getRazorPayDetails(tcClientcode, lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
			}
			catch (Exception ex)
			{
				lcResult = "01~Service Dll Exception " + Environment.NewLine + "Messsage : " + ex.Message + Environment.NewLine + "Trace : " + ex.StackTrace;
				objTelteZaClass.WriteServiceMessage(lcResult);
			}
			return lcResult;
		}

		public string getOrderId(string lcFirmNumber, string lcClientCode, string lcBranchId, string lcFinancialYear, string lcBankName, string lcIFSCCode, string lcAccountNo, string lcAccountName, long lnAmount, string lcPaymentMethod, string lcMerchantId, string lcDataString)
		{
			string lcResult = string.Empty;

			TelteZaClass objTelteZaClass = new TelteZaClass();
			try
			{
				lcResult = objTelteZaClass.getOrderId(lcFirmNumber, lcClientCode, lcBranchId, lcFinancialYear, lcBankName, lcIFSCCode, lcAccountNo, lcAccountName, lnAmount, lcPaymentMethod, lcMerchantId, lcDataString);
			}
			catch (Exception ex)
			{
				lcResult = "01~Service Dll Exception " + Environment.NewLine + "Messsage : " + ex.Message + Environment.NewLine + "Trace : " + ex.StackTrace;
				objTelteZaClass.WriteServiceMessage(lcResult);
			}
			return lcResult;

		}

		//--------------------- LD Chat Tkens -------------------------
		public string generateChatToken(string tcClientcode, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString)
		{
			// The chat, upload, IPV, Base64 and client-master methods below are pass-throughs.
			// Token numbers arrive as long and are forwarded without checks here.
			TelteZaClass objTelteZaClass = new TelteZaClass();

			return objTelteZaClass.generateChatToken(tcClientcode,  lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
		}
		public string getChatDetails(string tcClientcode, long nTokenNumber, string ReportType, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString)
		{
			TelteZaClass objTelteZaClass = new TelteZaClass();

			return objTelteZaClass.getChatDetails(tcClientcode, nTokenNumber, ReportType,lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
		}
		public string SendChatMessage(string tcClientcode, string lcFirmnumber, long ntokennumber, string cmobile, string nimeinumber, string csendermessage, string AttachmentUrl, string lcBase64, string CalledBy, string lcFinancialYear, string lcBranchId, string lcDataString)
		{
			TelteZaClass objTelteZaClass = new TelteZaClass();

			return objTelteZaClass.SendChatMessage(tcClientcode, lcFirmnumber,  ntokennumber,  cmobile,  nimeinumber,  csendermessage,  AttachmentUrl, lcBase64, CalledBy, lcFinancialYear, lcBranchId, lcDataString);
		}

		public string ChatCloseStatus(string lcClientcode, long nTokenNumber, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString)
		{
			TelteZaClass objTelteZaClass = new TelteZaClass();

			return objTelteZaClass.ChatCloseStatus(lcClientcode, nTokenNumber, lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
		}

		public string UploadData(string lcBase64, string lcFileName)
		{
			TelteZaClass objTelteZaClass = new TelteZaClass();

			return objTelteZaClass.UploadData(lcBase64, lcFileName);
		}

		public string IPVStatus(string tcClientcode, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString)
		{
			TelteZaClass objTelteZaClass = new TelteZaClass();

			return objTelteZaClass.IPVStatus(tcClientcode, lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
		}
		public string IPVOtp(string tcClientcode, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString)
		{
			TelteZaClass objTelteZaClass = new TelteZaClass();

			return objTelteZaClass.IPVOtp(tcClientcode, lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
		}
		public string IPVSave(string tcClientcode, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString, string cMobile, string cQuestions, 
			string pVedioclip, string pVedioclipFileName, string cDocumenttype, string pUploadeddoc, string pUploadeddocFileName)
		{
			TelteZaClass objTelteZaClass = new TelteZaClass();

			return objTelteZaClass.IPVSave(tcClientcode, lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, cMobile, cQuestions, pVedioclip, pVedioclipFileName, cDocumenttype, pUploadeddoc, pUploadeddocFileName);
		}

		public string ConvertBase64toFile(string lcBase64, string lcFileName)
		{
			TelteZaClass objTelteZaClass = new TelteZaClass();

			return objTelteZaClass.ConvertBase64toFile(lcBase64, lcFileName);
		}
		
		public string getClientMaster(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientcode, string lcDataString)
		{
			TelteZaClass objTelteZaClass = new TelteZaClass();

			return objTelteZaClass.getClientMaster(lcFirmNumber, lcFinancialYear, lcBranchId, lcClientcode, lcDataString);
		}

		/// <summary>
		/// Resolves lcFileName inside the pdfReports folder under the application base directory
		/// and returns the full path. Both paths go through Path.GetFullPath, so ".." segments
		/// collapse before the file's parent folder is compared, ignoring case, with pdfReports. A
		/// name such as "..\x.pdf", "sub\x.pdf" or a rooted path therefore resolves elsewhere and
		/// throws ArgumentException. The folder itself is not created here.
		/// </summary>
		private static string GetPdfReportPath(string lcFileName)
		{
			string lcFolder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pdfReports"));
			string lcPath = Path.GetFullPath(Path.Combine(lcFolder, lcFileName));
			if (!string.Equals(Path.GetDirectoryName(lcPath), lcFolder, StringComparison.OrdinalIgnoreCase))
				throw new ArgumentException("Invalid report file name : " + lcFileName);
			return lcPath;
		}

		
    }
}
