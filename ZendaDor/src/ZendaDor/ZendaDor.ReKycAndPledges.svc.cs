/*
 * Exposes the re-KYC, client-bill, eSign, PAN enquiry, pledge and demat-request operations of the
 * partial ZendaDor service. Most of them build a fresh TelteZaClass on every call and return its
 * string unchanged, so this class keeps no state between requests. Results follow a prefix
 * convention seen here: a leading "99" marks success and is checked before any extra work, while
 * "01~" carries an error message. The few methods with logic of their own write files under the
 * application base directory, move eSign PDFs through Service1Client and chain three
 * PANServiceImplClient calls. In updateKycdata the ReKYC PDF must be produced before the
 * TelteZaClass update, because its path is passed into that update and then uploaded.
 */
using TelteZa;
using ZendaDor.LdEkycService;
using ZendaDor.NdmlPanservice;
using ZendaDor.Reports;
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net.Mail;
using System.Text;

namespace ZendaDor
{
    public partial class ZendaDor : IZendaDor
    {
        /// <summary>
        /// Fetches a client bill through TelteZaClass and, only when that succeeds and the menu
        /// name asks for a file, renders it as PDF or XLS and returns the file name in place of the
        /// fetched result. Both menu checks are case-insensitive through ToUpper. A menu name
        /// containing both PDF and XLS produces an .xls file.
        /// </summary>
        public string getClientBill(string lcFirmNumber, string lcUserName, string lcPassword, string lcDataString, string lcFinancialYear, string lcBranchId, string lcClientCode, string VoucherNumber, string Exchange, string Booktype, int Settlement, string TransactionDate, int tnProductcode, string lcMenuName)
        {
            DataSet dsClientbill = new DataSet();
            DataTable loOutputParameter = new DataTable();

            string result = string.Empty;
            TelteZaClass lo = new TelteZaClass();
            // dsClientbill receives the bill data through the out argument, replacing the empty
            // DataSet created above, and the report below is fed from it.
            result = lo.getClientBill(lcFirmNumber, lcUserName, lcPassword, lcDataString, lcFinancialYear, lcBranchId, lcClientCode, VoucherNumber, Exchange, Booktype, Settlement, TransactionDate, tnProductcode, lcMenuName, out dsClientbill, out loOutputParameter);
            if (result.Substring(0, 2) == "99" && (lcMenuName.ToUpper().Contains("PDF") || lcMenuName.ToUpper().Contains("XLS")))
            {
                string lcCompanyDetails = lo.getCompanyDetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
                MemoryStream lpLogoImage = lo.getCompanyLogo(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);

                // The timestamp runs from the year down to millionths of a second, so two bills
                // made in the same second normally get different names. The extension follows the
                // same XLS test used for the export call.
                string lcfilename = "ClientBill_" + System.DateTime.Now.ToString("yyyyMMddHHmmssffffff") + (lcMenuName.ToUpper().Contains("XLS") ? ".xls" : ".pdf");
                // Only the bare file name goes back to the caller after "99~". This result is set
                // before the dataset is checked, so an empty or missing dataset still returns a
                // name although no file is written.
                result = "99~" + lcfilename;
                // The export target is a pdfReports folder under the application base directory.
                string lcpath = string.Format("{0}pdfReports\\{1}", AppDomain.CurrentDomain.BaseDirectory, lcfilename);
                // Company details are pipe-separated: field 0 is the company name and fields 1 and
                // 2 are the two address lines. The split must yield at least three parts, or the
                // indexing below throws IndexOutOfRangeException.
                string[] COMPADDRESS = lcCompanyDetails.Split(new string[] { "|" }, StringSplitOptions.None);

                if (dsClientbill != null && dsClientbill.Tables.Count > 0)
                {
                    // Book type "FU" selects the derivatives bill layout. Every other value,
                    // including null, uses the standard ClientBillReport, which also receives
                    // TransactionDate as its settlement date.
                    if (Booktype == "FU")
                    {
                        SolvoRa.Report.Report.MainReport.ClientBillDerivatives objfo = new SolvoRa.Report.Report.MainReport.ClientBillDerivatives(dsClientbill, "", lpLogoImage, lcFinancialYear, lcCompanyDetails, "PDF", "");
                        objfo.CompanyAdd1.Value = COMPADDRESS[1];
                        objfo.CompanyAdd2.Value = COMPADDRESS[2];
                        objfo.pcCompanyName.Value = COMPADDRESS[0];
                        objfo.lcFinancialYear.Value = lcFinancialYear;
                        // In both branches, AttachDataSource runs after the header parameters are
                        // set and before the export.
                        objfo.AttachDataSource();
                        if (lcMenuName.ToUpper().Contains("XLS")) { objfo.ExportToXls(lcpath); } else { objfo.ExportToPdf(lcpath); }
                    }
                    else
                    {
                        SolvoRa.Report.Report.MainReport.ClientBillReport objfo = new SolvoRa.Report.Report.MainReport.ClientBillReport(dsClientbill, "", lpLogoImage, lcFinancialYear, lcCompanyDetails, "PDF");
                        objfo.CompanyAdd1.Value = COMPADDRESS[1];
                        objfo.CompanyAdd2.Value = COMPADDRESS[2];
                        objfo.pcCompanyName.Value = COMPADDRESS[0];
                        objfo.lcFinancialYear.Value = lcFinancialYear;
                        objfo.DSettlementDate.Value = TransactionDate;                        
                        objfo.AttachDataSource();
                        if (lcMenuName.ToUpper().Contains("XLS")) { objfo.ExportToXls(lcpath); } else { objfo.ExportToPdf(lcpath); }
                    }                    
                }
            }
            return result;
        }

        /// <summary>
        /// Passes the client code and both BO ids straight to TelteZaClass and returns its string
        /// as is. updatecKycDetails below does the same with an added record string.
        /// </summary>
        public string getcKycDetails(string lcClientcode, string lcCdslBoId, string lcNsdlBoId)
        {
            TelteZaClass lo = new TelteZaClass();
            return lo.getcKycDetails(lcClientcode, lcCdslBoId, lcNsdlBoId);
        }

        public string updatecKycDetails(string lcClientcode, string lcCdslBoId, string lcNsdlBoId, string lcRecordString)
        {
            TelteZaClass lo = new TelteZaClass();
            return lo.updatecKycDetails(lcClientcode, lcCdslBoId, lcNsdlBoId, lcRecordString);
        }

        /// <summary>
        /// UpdateMobile, UpdateEmail and the two duplicate checks after them forward every argument
        /// unchanged to a fresh TelteZaClass. Clearing lo afterwards only drops the local reference
        /// and does not alter the returned string.
        /// </summary>
        public string UpdateMobile(int tnAngleselection, string lcFirmNumber, string lcFinancialYear, string lcBranchId,
                                      string lcClientCode, string lcDataString, string lcMobile, bool tlLdccmlink)
        {
            string result = string.Empty;
            TelteZaClass lo = new TelteZaClass();
            result = lo.UpdateMobile(tnAngleselection, lcFirmNumber, lcFinancialYear, lcBranchId, lcClientCode, lcDataString, lcMobile, tlLdccmlink);
            lo = null;
            return result;
        }

        public string UpdateEmail(int tnAngleselection, string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientCode, string lcDataString, string lcEmail, bool tlLdccmlink)
        {
            string result = string.Empty;
            TelteZaClass lo = new TelteZaClass();
            result = lo.UpdateEmail(tnAngleselection, lcFirmNumber, lcFinancialYear, lcBranchId, lcClientCode, lcDataString, lcEmail, tlLdccmlink);
            lo = null;
            return result;
        }

        public string CheckDuplicateMobile(int tnAngleselection, string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientCode, string lcDataString, string lcMobile)
        {
            string result = string.Empty;
            TelteZaClass lo = new TelteZaClass();
            result = lo.CheckDuplicateMobile(tnAngleselection, lcFirmNumber, lcFinancialYear, lcBranchId, lcClientCode, lcDataString, lcMobile);
            lo = null;
            return result;
        }

        public string CheckDuplicateEmail(int tnAngleselection, string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientCode, string lcDataString, string lcEmail)
        {
            string result = string.Empty;
            TelteZaClass lo = new TelteZaClass();
            result = lo.CheckDuplicateEmail(tnAngleselection, lcFirmNumber, lcFinancialYear, lcBranchId, lcClientCode, lcDataString, lcEmail);
            lo = null;
            return result;
        }

        /// <summary>
        /// Forwards the file name, identifier and file data to TelteZaClass.getdocumentid and
        /// returns its result unchanged. EkycOtp and getrClientdetail below follow the same
        /// single-call shape.
        /// </summary>
        public string getdocumentid(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientCode, string lcDataString, string tcFilename, string tcidentifier, string tcFiledata)
        {
            string result = string.Empty;
            TelteZaClass lo = new TelteZaClass();
            result = lo.getdocumentid(lcFirmNumber, lcFinancialYear, lcBranchId, lcClientCode, lcDataString, tcFilename, tcidentifier, tcFiledata);
            lo = null;
            return result;
        }

        public string EkycOtp(string tcClientcode, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcNewMobile, string tcNewEmailid, string tcOption)
        {
            string result = string.Empty;
            TelteZaClass lo = new TelteZaClass();
            result = lo.EkycOtp(tcClientcode, lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, tcNewMobile, tcNewEmailid, tcOption);
            lo = null;
            return result;
        }

        public string getrClientdetail(int tnAngleselection, string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientCode, string lcDataString)
        {
            string result = string.Empty;
            TelteZaClass lo = new TelteZaClass();
            result = lo.getrClientdetail(tnAngleselection, lcFirmNumber, lcFinancialYear, lcBranchId, lcClientCode, lcDataString);
            lo = null;
            return result;
        }

        /// <summary>
        /// Records a re-KYC change request in up to three steps. If any section is flagged as
        /// changed, it first renders the ReKYC PDF. It then hands everything, including that PDF
        /// path, to TelteZaClass.updateKycdata. For NSDL eSign it uploads the PDF afterwards. The
        /// update flags are strings, and any value other than exactly "0" counts as a change.
        /// </summary>
        public string updateKycdata(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString,
                                    string tnAngleselection, string tcClientcode, string tcRequstType,
                                    string tcMobile, string tcEmailaddress,
                                    string tcKYCstring, string tcCorrAddressstring, string tcPfrAddressstring, string tcFatcastring,
                                    string tpDocimageforAddress, string tpDocimageforKYC, string tpDocimageforFatca,
                                    string tcBankdetails, string tcBankdocument,
                                    string tcDematdetails, string tcDematdocument,
                                    string tnUpdateKYC, string tnUpdateperaddress, string tnUpdateCorraddress, string tnUpadateFatca, string tnUpdateMobile, string tnUpdatEmail,
                                    string tnUpdateBank, string tnUpdateDemat,
                                    string tcuserid, string tcDeviceinfo,
                                    string tcIdentifier, string tcAddressasperKRA, string tnEkycDocreferenceno, string tcEsignmethod)
        {
            string result = string.Empty;
            string lcFilepath = string.Empty;
            // Example: tnUpdateMobile = "1" with all other flags "0" builds the report. All eight
            // flags at "0" skip it, and lcFilepath is passed on empty.
            if (tnUpdateBank != "0" || tnUpdateCorraddress != "0" || tnUpdateKYC != "0" || tnUpdateperaddress != "0" || tnUpadateFatca != "0" || tnUpdateMobile != "0" || tnUpdatEmail != "0" || tnUpdateDemat != "0")
            {
                // getReKYCReport returns "99~" plus the full path, and stripping the prefix leaves
                // the path that is both passed to TelteZaClass and read back for upload. It throws
                // rather than returning an error code, so a failed render ends this method before
                // any update is made.
                lcFilepath = getReKYCReport(tcClientcode, tcMobile, tcEmailaddress, tcKYCstring, tcCorrAddressstring, tcPfrAddressstring, tcFatcastring, tcBankdetails, tcDematdetails, tnUpdateKYC, tnUpdateperaddress, tnUpdateCorraddress, tnUpadateFatca, tnUpdateMobile, tnUpdatEmail, tnUpdateBank, tnUpdateDemat).Replace("99~", "");
            }
            TelteZaClass lo = new TelteZaClass();
            // The argument order here differs from this method's own parameter list:
            // tcAddressasperKRA and tnEkycDocreferenceno come before tcIdentifier, followed by the
            // report path and the eSign method.
            result = lo.updateKycdata(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString,
                                   tnAngleselection, tcClientcode, tcRequstType, tcMobile, tcEmailaddress, tcKYCstring,
                                   tcCorrAddressstring, tcPfrAddressstring, tcFatcastring, tpDocimageforAddress, tpDocimageforKYC,
                                   tpDocimageforFatca, tcBankdetails, tcBankdocument, tcDematdetails, tcDematdocument, tnUpdateKYC,
                                   tnUpdateperaddress, tnUpdateCorraddress, tnUpadateFatca, tnUpdateMobile, tnUpdatEmail,
                                   tnUpdateBank, tnUpdateDemat, tcuserid, tcDeviceinfo, tcAddressasperKRA, tnEkycDocreferenceno, tcIdentifier, lcFilepath, tcEsignmethod);
            // The upload happens only after the update reports success, so a rejected update sends
            // nothing to Service1Client.
            if (result.Substring(0, 2) == "99")
            {
                // The method name comparison ignores case, so "nsdl" also uploads, but the value
                // is not trimmed here, whereas UpdateEsignbdet trims before comparing.
                if (tcEsignmethod.ToUpper() == "NSDL")
                {
                    // The PDF is read before the try block, so a missing or unreadable file
                    // propagates as an exception instead of becoming an "01~" result.
                    byte[] byteBuffer = System.IO.File.ReadAllBytes(lcFilepath);
                    try
                    {
                        // Only the file name, without the local directory, is sent as the upload
                        // key.
                        lcFilepath = Path.GetFileName(lcFilepath);
                        Service1Client Upload1 = new Service1Client();
                        Upload1.UploadFile(lcFilepath, byteBuffer);
                    }
                    catch (Exception ex)
                    {
                        // A failed upload replaces the success result with "01~" and the exception
                        // message, even though the TelteZaClass update above has already been
                        // made.
                        result = "01~" + ex.Message;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// lcEsignmethod is read from the instance created on the line below. It therefore holds
        /// whatever that object carries right after construction, not anything from an earlier
        /// request.
        /// </summary>
        public string getDownloadPDF(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string tcClientcode, string lcDataString, int tnAngleselection, string tcDocumentID, int tnEkycDocumentno)
        {
            TelteZaClass lo = new TelteZaClass();
            return lo.getDownloadPDF(lcFirmNumber, lcFinancialYear, lcBranchId, tcClientcode, lcDataString, tnAngleselection, tcDocumentID, tnEkycDocumentno, lo.lcEsignmethod);
        }

        /// <summary>
        /// The bank, IFSC, DP and KRA address-proof lookups are plain forwards to TelteZaClass.
        /// Each passes the firm, year, branch and data-string context, plus a code where one is
        /// taken.
        /// </summary>
        public string getBankmasterdetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcBankcode)
        {
            TelteZaClass lo = new TelteZaClass();
            return lo.getBankmasterdetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tcBankcode);
        }

        public string getIFSCmaster(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcIfsccode)
        {
            TelteZaClass lo = new TelteZaClass();
            return lo.getIFSCmaster(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tcIfsccode);
        }

        public string getDPMaster(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            TelteZaClass lo = new TelteZaClass();
            return lo.getDPMaster(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
        }

        public string getKraAddressProof(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            TelteZaClass lo = new TelteZaClass();
            return lo.getKraAddressProof(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
        }

        /// <summary>
        /// The nationality, residential status, city, country and state lookups share one pattern:
        /// a fresh TelteZaClass, one forwarded call, and the string returned untouched. City also
        /// takes a country and a state, and state takes a country.
        /// </summary>
        public string getNationality(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            string result = string.Empty;
            TelteZaClass lo = new TelteZaClass();
            result = lo.getNationality(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
            lo = null;
            return result;
        }

        public string getResidentialstatus(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            string result = string.Empty;
            TelteZaClass lo = new TelteZaClass();
            result = lo.getResidentialstatus(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
            lo = null;
            return result;
        }

        public string getCitymasterdetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcCountry, string tcState)
        {
            string result = string.Empty;
            TelteZaClass lo = new TelteZaClass();
            result = lo.getCitymasterdetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tcCountry, tcState);
            lo = null;
            return result;
        }

        public string getCountrymasterdetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            string result = string.Empty;
            TelteZaClass lo = new TelteZaClass();
            result = lo.getCountrymasterdetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
            lo = null;
            return result;
        }

        public string getStatemasterdetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcCountry)
        {
            string result = string.Empty;
            TelteZaClass lo = new TelteZaClass();
            result = lo.getStatemasterdetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tcCountry);
            lo = null;
            return result;
        }

        /// <summary>
        /// Passes the account number and IFSC code to TelteZaClass.getbankresponce and returns its
        /// reply unchanged. getKraOccupation below has the same shape.
        /// </summary>
        public string getbankresponce(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientCode, string lcDataString, string tcBankacnumber, string tcIfsccode)
        {
            string result = string.Empty;
            TelteZaClass lo = new TelteZaClass();
            result = lo.getbankresponce(lcFirmNumber, lcFinancialYear, lcBranchId, lcClientCode, lcDataString, tcBankacnumber, tcIfsccode);
            lo = null;
            return result;
        }

        public string getKraOccupation(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcOccupation)
        {
            string result = string.Empty;
            TelteZaClass lo = new TelteZaClass();
            result = lo.getKraOccupation(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tcOccupation);
            lo = null;
            return result;
        }
        /// <summary>
        /// Renders the ReKYC1 report for one client to a PDF in the Download folder and returns
        /// "99~" plus its full path. Each argument is copied into a report parameter looked up by
        /// string name, so those names must exist on ReKYC1 exactly as written.
        /// </summary>
        public string getReKYCReport(string tcClientcode, string tcMobile, string tcEmailaddress, string tcKYCstring, string tcCorrAddressstring, string tcPfrAddressstring, string tcFatcastring, string tcBankdetailsstring, string tcDematdetailstring, string tnUpdateKYC, string tnUpdateperaddress, string tnUpdateCorraddress, string tnUpadateFatca, string tnUpdateMobile, string tnUpdatEmail, string tnUpdateBank, string tnUpdateDemat)
        {
            string result = "";
            try
            {
                // The name carries the trimmed client code and the day only. For example, " AB12 "
                // becomes ReKYC_AB12 followed by eight date digits and .pdf, so a second render
                // for the same client on the same day reuses the same path.
                string lcfile = "ReKYC_" + tcClientcode.Trim() + DateTime.Now.ToString("yyyyMMdd") + ".pdf";
                string lcfilepath = String.Format("{0}{1}", AppDomain.CurrentDomain.BaseDirectory + @"Download\", lcfile);
                // The client code goes into a file name, so the resolved path is checked to stay
                // inside Download. A code whose separators and ".." segments climb out is rejected
                // with ArgumentException before any report work starts.
                if (!IsPathInFolder(AppDomain.CurrentDomain.BaseDirectory + @"Download\", lcfilepath))
                {
                    throw new ArgumentException("Invalid client code.", "tcClientcode");
                }
                ReKYC1 objReKYC = new ReKYC1();
                objReKYC.Parameters["tcClientcode"].Value = tcClientcode;
                objReKYC.Parameters["tcMobile"].Value = tcMobile;
                objReKYC.Parameters["tcEmailaddress"].Value = tcEmailaddress;
                objReKYC.Parameters["tcKYCstring"].Value = tcKYCstring;
                objReKYC.Parameters["tcFatcastring"].Value = tcFatcastring;
                objReKYC.Parameters["tcCorrAddressstring"].Value = tcCorrAddressstring;
                objReKYC.Parameters["tcPfrAddressstring"].Value = tcPfrAddressstring;
                // The demat and bank strings go to parameters named tcDematDetails and
                // tcBankDetails, which are spelled differently from this method's argument names.
                objReKYC.Parameters["tcDematDetails"].Value = tcDematdetailstring;
                objReKYC.Parameters["tcBankDetails"].Value = tcBankdetailsstring;
                objReKYC.Parameters["tnUpdateKYC"].Value = tnUpdateKYC;
                objReKYC.Parameters["tnUpdateperaddress"].Value = tnUpdateperaddress;
                objReKYC.Parameters["tnUpdateCorraddress"].Value = tnUpdateCorraddress;
                objReKYC.Parameters["tnUpadateFatca"].Value = tnUpadateFatca;
                objReKYC.Parameters["tnUpdateMobile"].Value = tnUpdateMobile;
                objReKYC.Parameters["tnUpdatEmail"].Value = tnUpdatEmail;
                objReKYC.Parameters["tnUpdateBank"].Value = tnUpdateBank;
                objReKYC.Parameters["tnUpdateDemat"].Value = tnUpdateDemat;

                // An earlier same-day file at this path is removed first, so the export writes to
                // a path with no existing file.
                if (File.Exists(lcfilepath))
                {
                    File.Delete(lcfilepath);
                }
                objReKYC.ExportToPdf(lcfilepath);
                result = "99~" + lcfilepath;
            }
            catch (Exception ex)
            {
                // Exceptions are rethrown to the caller, and updateKycdata does not catch them.
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Forwards the base64 content and file name to TelteZaClass.UploadDocimageData. No
        /// decoding or path handling happens in this method.
        /// </summary>
        public string UploadDocimageData(string lcBase64, string tcFileName)
        {
            string result = string.Empty;
            TelteZaClass lo = new TelteZaClass();
            result = lo.UploadDocimageData(lcBase64, tcFileName);
            lo = null;
            return result;
        }

        /// <summary>
        /// Returns the DataTable from TelteZaClass.getPannumber. getKradetails reads cMobile,
        /// cPannumber, cdob and nKycrequestrefno from its first row.
        /// </summary>
        public DataTable getPannumber(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcClientcode)
        {
            DataTable result = new DataTable();
            TelteZaClass lo = new TelteZaClass();
            result = lo.getPannumber(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tcClientcode);
            lo = null;
            return result;
        }

        /// <summary>
        /// Runs a three-step PAN enquiry through PANServiceImplClient: an inquiry, then a download
        /// if the inquiry passes a status test, then a download-complete call if the download
        /// passes the same test. Each request is appended to an XML file before it is sent. Only a
        /// full pass returns "99~" with the last response as JSON; otherwise the raw XML of the
        /// step that stopped the chain is returned.
        /// </summary>
        public string getKradetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString,
                                    string tcUserid, string tcPassword, string tcMemberid, string tcClientcode)
        {
            string lcResult = string.Empty, lcPANNUMBER = string.Empty, lcPANDOB = string.Empty, lcMOBILE_NO = string.Empty,
                   lcCode = "123456", lcCheckSum = string.Empty, lcDetailsRequest = string.Empty;
            long lnRefno = 0;
            // The PAN, birth date, mobile and request number come from the first row only, so an
            // empty table throws here, before any remote call. nKycrequestrefno must convert to a
            // 64-bit integer.
            DataTable ldtresult = getPannumber(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tcClientcode);
            lcMOBILE_NO = Convert.ToString(ldtresult.Rows[0]["cMobile"]);
            lcPANNUMBER = Convert.ToString(ldtresult.Rows[0]["cPannumber"]);
            lcPANDOB = Convert.ToString(ldtresult.Rows[0]["cdob"]);
            lnRefno = Convert.ToInt64(ldtresult.Rows[0]["nKycrequestrefno"]);
            TelteZaClass objclass = new TelteZaClass();

            PANServiceImplClient nsdl = new PANServiceImplClient();
            try
            {
                // One passcode is derived from tcPassword and lcCode and reused for all three
                // calls, each of which also sends tcUserid and lcCode.
                lcCheckSum = nsdl.getPasscode(tcPassword, lcCode);
                string driveName = System.AppDomain.CurrentDomain.BaseDirectory;
                // Log file names join the PAN and the request number: a PAN X with request 42
                // gives X42Enquiry.xml. FileMode.Append keeps every earlier request for the same
                // pair in that file.
                string path1 = driveName + "Download\\" + lcPANNUMBER + lnRefno + "Enquiry.xml";

                lcDetailsRequest = "<APP_REQ_ROOT>";
                lcDetailsRequest += "<APP_PAN_INQ>";
                lcDetailsRequest += "<APP_PAN_NO>" + lcPANNUMBER + "</APP_PAN_NO>";
                lcDetailsRequest += "<APP_MOBILE_NO>" + lcMOBILE_NO + "</APP_MOBILE_NO>";
                lcDetailsRequest += "<APP_REQ_NO>" + lnRefno + "</APP_REQ_NO>";
                lcDetailsRequest += "</APP_PAN_INQ>";
                lcDetailsRequest += "</APP_REQ_ROOT>";

                // Disposing the writer at the end of the using block also closes the FileStream it
                // wraps. FileShare.ReadWrite lets other handles read or write the log while it is
                // open.
                using (StreamWriter sw = new StreamWriter(File.Open(path1, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)))
                {
                    sw.WriteLine(lcDetailsRequest);
                    sw.Close();
                }
                // The inquiry uses its own client instance, nss, while the two download steps
                // reuse nsdl, the instance that produced the passcode.
                PANServiceImplClient nss = new PANServiceImplClient();
                lcResult = nss.panInquiryDetails(lcDetailsRequest, tcUserid, lcCheckSum, lcCode);
                ldtresult = new DataTable();
                // ReadXml infers the table from the response, so APP_STATUS and ERROR exist only
                // if the reply contains them.
                ldtresult.ReadXml(new StringReader(lcResult));
                // To pass this gate, a row must exist, APP_STATUS must be present and differ from
                // NOT AVAILABLE, and ERROR must be blank. If it fails, lcResult still holds the
                // raw inquiry reply and is returned as is.
                if (ldtresult.Rows.Count > 0 && ldtresult.Columns.Contains("APP_STATUS") && Convert.ToString(ldtresult.Rows[0]["APP_STATUS"]) != "NOT AVAILABLE" && string.IsNullOrWhiteSpace(Convert.ToString(ldtresult.Rows[0]["ERROR"])))
                {
                    // The download request adds the date of birth to the fields the inquiry sent,
                    // under an APP_PAN_DOWN element.
                    lcDetailsRequest = string.Empty;
                    lcDetailsRequest = "<APP_REQ_ROOT>";
                    lcDetailsRequest += "<APP_PAN_DOWN>";
                    lcDetailsRequest += "<APP_PAN_NO>" + lcPANNUMBER + "</APP_PAN_NO>";
                    lcDetailsRequest += "<APP_PAN_DOB>" + lcPANDOB + "</APP_PAN_DOB>";
                    lcDetailsRequest += "<APP_MOBILE_NO>" + lcMOBILE_NO + "</APP_MOBILE_NO>";
                    lcDetailsRequest += "<APP_REQ_NO>" + lnRefno + "</APP_REQ_NO>";
                    lcDetailsRequest += "</APP_PAN_DOWN>";
                    lcDetailsRequest += "</APP_REQ_ROOT>";
                    string path = driveName + "Download\\" + lcPANNUMBER + lnRefno + "download.xml";

                    using (StreamWriter sw = new StreamWriter(File.Open(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)))
                    {
                        sw.WriteLine(lcDetailsRequest);
                        sw.Close();
                    }

                    lcResult = nsdl.panDownloadDetails(lcDetailsRequest, tcUserid, lcCheckSum, lcCode);
                    ldtresult = new DataTable();
                    ldtresult.ReadXml(new StringReader(lcResult));
                    // The same gate is applied to the download reply. If it fails, the raw
                    // download reply held in lcResult is returned.
                    if (ldtresult.Rows.Count > 0 && ldtresult.Columns.Contains("APP_STATUS") && Convert.ToString(ldtresult.Rows[0]["APP_STATUS"]) != "NOT AVAILABLE" && string.IsNullOrWhiteSpace(Convert.ToString(ldtresult.Rows[0]["ERROR"])))
                    {
                        // The completion request repeats the download body exactly; only the log
                        // folder, DownloadComplete, and the service method differ.
                        lcDetailsRequest = string.Empty;
                        lcDetailsRequest = "<APP_REQ_ROOT>";
                        lcDetailsRequest += "<APP_PAN_DOWN>";
                        lcDetailsRequest += "<APP_PAN_NO>" + lcPANNUMBER + "</APP_PAN_NO>";
                        lcDetailsRequest += "<APP_PAN_DOB>" + lcPANDOB + "</APP_PAN_DOB>";
                        lcDetailsRequest += "<APP_MOBILE_NO>" + lcMOBILE_NO + "</APP_MOBILE_NO>";
                        lcDetailsRequest += "<APP_REQ_NO>" + lnRefno + "</APP_REQ_NO>";
                        lcDetailsRequest += "</APP_PAN_DOWN>";
                        lcDetailsRequest += "</APP_REQ_ROOT>";

                        path = string.Empty;
                        path = driveName + "DownloadComplete\\" + lcPANNUMBER + lnRefno + "download.xml";

                        using (StreamWriter sw = new StreamWriter(File.Open(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)))
                        {
                            sw.WriteLine(lcDetailsRequest);
                            sw.Close();
                        }

                        lcResult = nsdl.panDownloadDetailsComplete(lcDetailsRequest, tcUserid, lcCheckSum, lcCode);
                        ldtresult = new DataTable();
                        ldtresult.ReadXml(new StringReader(lcResult));
                        // The completion reply is converted to JSON with no further status check,
                        // so whatever rows it holds are returned after "99~".
                        lcResult = "99~" + objclass.DataTableToJSONWithJSONNet(ldtresult);
                    }
                }
            }
            catch (Exception ex)
            {
                objclass = null;
                nsdl = null;
                throw ex;
            }
            objclass = null;
            nsdl = null;
            return lcResult;
        }

        /// <summary>
        /// Stores eSign details through TelteZaClass.UpdateEsigndet. For the NSDL method, it first
        /// fetches the signed PDF by name from Service1Client and writes it into EkycDocimages
        /// under that same name. Other methods go straight to the update.
        /// </summary>
        public string UpdateEsignbdet(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString,int tnAngleselection, string tcDocumentId, string tcClientcode, string tnEkycDocumentrefno, string tcEsignmethod, string tcEsignPdffilename, string tcEsignfileinfo) 
        {
            TelteZaClass lo = new TelteZaClass();
            if (tcEsignmethod.ToUpper().Trim() == "NSDL")
            {
                string lcFilepath = AppDomain.CurrentDomain.BaseDirectory +"\\EkycDocimages\\"+ tcEsignPdffilename;                
                // The file name comes from the caller, so its resolved path must stay inside
                // EkycDocimages. A name that climbs out returns "01~Invalid file name." before any
                // download or write, and no update is made.
                if (!IsPathInFolder(AppDomain.CurrentDomain.BaseDirectory + "\\EkycDocimages\\", lcFilepath))
                {
                    return "01~Invalid file name.";
                }
                Service1Client Upload1 = new Service1Client();
                byte[] byteBuffer = Upload1.DownloadFile(tcEsignPdffilename);
                // WriteAllBytes replaces any existing file of that name. A download failure throws
                // out of this method before the update runs.
                System.IO.File.WriteAllBytes(lcFilepath, byteBuffer);
            }
            return lo.UpdateEsigndet(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tnAngleselection, tcDocumentId, tcClientcode, tnEkycDocumentrefno, tcEsignmethod, tcEsignPdffilename, tcEsignfileinfo);
        }

        /// <summary>
        /// The pledge listing and its update are direct forwards to TelteZaClass. The update passes
        /// the margin request file content, machine IP and tcEntryDoneAt alongside the pledgee DP
        /// code and id.
        /// </summary>
        public string getpoatomarginpledge(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tdPoadate, string tcClientcode, string tcClientfilter, string tdMarketdate, string tcPledgeedpcode, string tcPledgeedpid,int tnAngleselection)
        {
            string result = string.Empty;
            TelteZaClass lo = new TelteZaClass();
            result = lo.getpoatomarginpledge(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tdPoadate, tcClientcode, tcClientfilter, tdMarketdate, tcPledgeedpcode, tcPledgeedpid, tnAngleselection);
            lo = null;
            return result;
        }

        public string updatepoatomarginpledge(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString,
                                              string tcPledgeeDpcode, string tcPledgeeDpid, string tcMarginreqfile, string tcMachineIP, string tcEntryDoneAt,string tcClientcode)
        {
            string result = string.Empty;
            TelteZaClass lo = new TelteZaClass();
            result = lo.updatepoatomarginpledge(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tcPledgeeDpcode, tcPledgeeDpid, tcMarginreqfile, tcMachineIP, tcEntryDoneAt, tcClientcode);
            lo = null;
            return result;
        }

        public string getPledgeedetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcClientcode)
        {
            string result = string.Empty;
            TelteZaClass lo = new TelteZaClass();
            result = lo.getPledgeedetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tcClientcode);
            lo = null;
            return result;
        }

        /// <summary>
        /// Stock release, saving a demat request, its status, and the family client list and menu
        /// are likewise single forwarded calls whose string results are returned unchanged.
        /// </summary>
        public string Stockrelease(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString,
                                   string tcClientcode, string tdTransactiondate, string tnEntirerefno, string tcReferencenumber)
        {
            TelteZaClass lo = new TelteZaClass();
            return lo.Stockrelease(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tcClientcode, tdTransactiondate, tnEntirerefno, tcReferencenumber);
        }

        public string SaveDematdelrequest(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString,
                                          string tcClientcode, string tdTransactiondate, string tcRequestupdatesting)
        {
            string result = string.Empty;
            TelteZaClass lo = new TelteZaClass();
            result = lo.SaveDematdelrequest(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tcClientcode, tdTransactiondate, tcRequestupdatesting);
            lo = null;
            return result;
        }

        public string getdematdelrequeststatus(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString,
                                               string tcClientcode, string tdEnddate, int tnAngleselection)
        {
            TelteZaClass lo = new TelteZaClass();
            return lo.getdematdelrequeststatus(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tcClientcode, tdEnddate, tnAngleselection);
        }

        public string getRealfamilyclientlist(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString,
                                              string tcClientcode, int tnAngleselection)
        {
            TelteZaClass lo = new TelteZaClass();
            return lo.getRealfamilyclientlist(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tcClientcode, tnAngleselection);
        }

        public string getRealFamilymenu()
        {
            string result = string.Empty;
            TelteZaClass lo = new TelteZaClass();
            result = lo.getRealFamilymenu();
            lo = null;
            return result;
        }

        #region Common

        /// <summary>
        /// Resolves both paths to absolute form and checks, ignoring case, that lcPath lies
        /// strictly below lcFolder. The added trailing separator stops a sibling such as Download2
        /// from matching Download, and the length test rejects the folder itself. Example: folder
        /// C:\App\Download and path C:\App\Download\..\web.config resolve to C:\App\Download\ and
        /// C:\App\web.config, so the result is false.
        /// </summary>
        private static bool IsPathInFolder(string lcFolder, string lcPath)
        {
            string lcBase = Path.GetFullPath(lcFolder);
            if (!lcBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                lcBase += Path.DirectorySeparatorChar;
            }
            string lcFull = Path.GetFullPath(lcPath);
            return lcFull.StartsWith(lcBase, StringComparison.OrdinalIgnoreCase) && lcFull.Length > lcBase.Length;
        }

        /// <summary>
        /// Builds a multi-line text block describing an exception: source, current short date,
        /// 12-hour time with AM/PM, message and stack trace. When an inner exception exists, one
        /// level of it is inserted between the message and the outer stack trace. The Error Id line
        /// always shows the literal dashes.
        /// </summary>
        private static string FormatError(Exception exception)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine();
            stringBuilder.AppendLine("------------------------------Start of Error Log-----------------------------------------");
            stringBuilder.AppendLine(string.Format("Error Id        : {0}", "------"));
            stringBuilder.AppendLine(string.Format("Source          : {0}", exception.Source));
            stringBuilder.AppendLine(string.Format("Date            : {0}", DateTime.Now.ToShortDateString()));
            stringBuilder.AppendLine(string.Format("Time            : {0}", DateTime.Now.ToString("hh:mm tt")));
            stringBuilder.AppendLine(string.Format("Error           : {0}", exception.Message));

            if (exception.InnerException != null)
            {
                stringBuilder.AppendLine(" ••••••••••••••••••••••••••••••Inner Exception••••••••••••••••••••••••••••••");
                stringBuilder.AppendLine(string.Format("Source          : {0}", exception.InnerException.Source));
                stringBuilder.AppendLine(string.Format("Error           : {0}", exception.InnerException.Message));
                stringBuilder.AppendLine(string.Format("Stack Trace     : {0}", exception.InnerException.StackTrace));
                stringBuilder.AppendLine(" •••••••••••••••••••••••••End of Inner Exception••••••••••••••••••••••••••••");
            }

            stringBuilder.AppendLine(string.Format("Stack Trace     : {0}", exception.StackTrace));
            stringBuilder.AppendLine("------------------------------------End of Log--------------------------------------------");
            // Convert.ToString on the builder returns the accumulated text, which begins with an
            // empty line.
            return Convert.ToString(stringBuilder);
        }
        #endregion

    }
}
