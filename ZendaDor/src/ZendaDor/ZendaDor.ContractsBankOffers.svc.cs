/*
 * These service methods wrap a TelteZa.TelteZaClass library object, which does all data access.
 * GlobalNetOutstandingPosition fetches net outstanding position data. When the menu name asks for
 * PDF or XLS, it loads that data into a DataSet and picks a DevExpress report class from the menu
 * name and method type. It fills that report's parameters with company details, client name and
 * dates, exports it under a pdfReports folder in the application base directory, and returns "99~"
 * plus the file name. Every other method creates its own library instance and forwards its
 * arguments unchanged. No state is kept between calls.
 */
using ZendaDor.Reports;
using System;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Web;
using System.ServiceModel.Web;
using Newtonsoft.Json;
using System.Data;
using System.IO;
using DevExpress.XtraPrinting;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Globalization;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;

namespace ZendaDor
{
    public partial class ZendaDor : IZendaDor
    {
       /// <summary>
       /// Returns one of three things. The library's string comes back as is when it starts with
       /// "01", when the menu name asks for neither PDF nor XLS, or when nothing matches the menu
       /// and method type. A successful export returns "99~" plus the file name. Any exception
       /// returns its message plus stack trace. Menu names are matched by case-sensitive substring
       /// tests, except the PDF/XLS test, which upper-cases first.
       /// </summary>
       public string GlobalNetOutstandingPosition(int lnEntireExch, string lcExchangecode, int lnEntireBookType, string lcBookTypeCode, int lnStartSettlement, int lnEndSettlement, string ldStartdate, string ldEnddate,
            int lnIgnoreFirmnumber, string lcMethodType, int lnDatasessionid, string lcBackend, string lcDbfalias, string lcClientcode, string lcSubString, int lnIgnoreExchange, string lcHavingfilter, string lcTransactionType, bool lbIgnorebroughtfowrward, string lcChargeSelection, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString,string lcMenuName,string lcJasonOutput,string lcProductFilter)
        {
           
            // Holds the library's raw result until an export branch replaces it with the "99~"
            // success string.
            string cReturn = string.Empty;
            // Both are out parameters filled by the library call below. clientName is passed to
            // every report; terminal is read only by the cumulative-include-charges cash report.
            string clientName = "";
            string terminal = "";
            // These are declared outside the try so they can be cleared after the catch, whichever
            // path ran.
            CashSegCumReport objCashSegCumReport;
            CashSegmentDetail objCashSegmentDetail;
            CashSegGlobalReport objCashSegGlobalReport;
            CashSegmentCostBasis objCashSegmentCostBasis;
            DerivativeSegGlobalRep objDerivativeSegGlobalRep;
            DervSegCostBase objDervSegCostBase;
            DerivativeSegGlobalRep objOptionClosingGlobalReport;
            // A single library instance serves the whole call: the position data, company logo,
            // company details and, for Real Family menus, the client name lookup.
            TelteZa.TelteZaClass objlibMobileDLL = new TelteZa.TelteZaClass();
            
            try
            {
                // All arguments are forwarded in order. clientName and terminal come back as out
                // values, and the result string goes into cReturn.
                cReturn = objlibMobileDLL.GlobalNetOutstandingPosition(lnEntireExch, lcExchangecode, lnEntireBookType, lcBookTypeCode, lnStartSettlement, lnEndSettlement, ldStartdate,
             ldEnddate, lnIgnoreFirmnumber, lcMethodType, lnDatasessionid, lcBackend, lcDbfalias, lcClientcode, lcSubString, lnIgnoreExchange, lcHavingfilter, lcTransactionType, lbIgnorebroughtfowrward, lcChargeSelection, lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, lcMenuName, lcJasonOutput, lcProductFilter, out clientName, out terminal);
                // A result beginning "01" skips all report generation and is returned untouched. A
                // result shorter than two characters makes Substring throw, which the catch turns
                // into the error text.
                if (cReturn.Substring(0, 2) != "01")
                {
                    // The test upper-cases the menu name, so "pdf" or "Xls" in any case also
                    // match. The XLS test is checked separately at export, so a name containing
                    // both words produces an .xls file.
                    if (lcMenuName.ToUpper().Contains("PDF") || lcMenuName.ToUpper().Contains("XLS"))
                    {

                        // Both flags stay false and are passed to every report constructor below.
                        bool llRunDate = false;
                        bool llRunTime = false;

                        string lcReportId = "";
                        string lcXMLFilename = "";
                        string vcFilename = "";
                        DataSet ldsReport = new DataSet();
                       
                            // This is only an initial pick. Every export branch sets its own
                            // report id before use, so this value is read only if a branch is
                            // reached.
                            lcReportId = lcMenuName.Contains("Derivative") ? "glnocade239" : "glnocade235";
                            if (cReturn.Substring(0, 2) == "01") return cReturn.Substring(3);

                        // The logo stream is handed to whichever report constructor runs. It is
                        // fetched before the data is checked, so it is fetched even when no file
                        // is produced.
                        MemoryStream logo = objlibMobileDLL.getCompanyLogo(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
                        
                        
                        // The company details string is pipe-delimited. Field 0 is used as the
                        // company name, field 1 as the first address line, and fields 2 and 3 are
                        // joined with a space as the second address line.
                        string cResult = objlibMobileDLL.getCompanyDetails(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
                        // DataSet.ReadXml with a string argument reads from the file or URL that
                        // string names. The library result is therefore used as the location of
                        // the XML, not as XML text. If the data has no tables, Tables[0] throws
                        // and the catch handles it.
                        ldsReport.ReadXml(cReturn);
                        if(ldsReport != null)
                        if (ldsReport.Tables[0].Rows.Count > 0)
                        {

                            // A details string with fewer than four pipe-separated fields throws
                            // IndexOutOfRangeException later, when index 3 is read, and the call
                            // returns the exception text.
                            var CompanyArray = cResult.Split(new string[] { "|" }, StringSplitOptions.None);

                            // Builds the default file name from prefix, method type with spaces
                            // removed, trimmed client code, a 20-digit timestamp down to
                            // millionths of a second, and extension. For example, a cash menu
                            // ending in XLS, method "Cost-Basis Include Charges" and client "A1 "
                            // give "GlobalCash_Cost-BasisIncludeCharges_A1" + timestamp + ".xls".
                            // Any menu not naming LD Global Cash gets the GlobalDerv_ prefix.
                            vcFilename = (lcMenuName.Contains("LD Global Cash Net Outstanding") ? "GlobalCash_" + lcMethodType.Replace(" ", "") + "_" : "GlobalDerv_" + lcMethodType.Replace(" ", "") + "_")
                                + lcClientcode.Trim() + System.DateTime.Now.ToString("yyyyMMddHHmmssffffff") + (lcMenuName.ToUpper().Contains("XLS") ? ".xls" : ".pdf");

                            // This overrides the default name for Real Family menus. Again, any
                            // Real Family menu that is not the cash net outstanding one gets the
                            // derivative prefix.
                            if (lcMenuName.Contains("Real Family"))
                            {
                                vcFilename = (lcMenuName.Contains("Real Family Cash Net Outstanding") ? "RealFamilyCash_" + lcMethodType.Replace(" ", "") + "_" : "RealFamilyDerv_" + lcMethodType.Replace(" ", "") + "_")
                                    + lcClientcode.Trim() + System.DateTime.Now.ToString("yyyyMMddHHmmssffffff") + (lcMenuName.ToUpper().Contains("XLS") ? ".xls" : ".pdf");
                            }
                            // This runs after the Real Family rename, and a portfolio menu also
                            // contains "Real Family", so the portfolio name wins. It has no
                            // method-type segment.
                            if (lcMenuName.Contains("Real Family Cash Portfolio"))
                            {
                                vcFilename = "RealFamilyPortfolio_"
                                    + lcClientcode.Trim() + System.DateTime.Now.ToString("yyyyMMddHHmmssffffff") + (lcMenuName.ToUpper().Contains("XLS") ? ".xls" : ".pdf");
                            }

                            // Joins the base directory and file name, relying on BaseDirectory
                            // ending in a separator.
                            string lcPath = string.Format("{0}pdfReports\\{1}", AppDomain.CurrentDomain.BaseDirectory, vcFilename);
                            // Both paths are normalised with GetFullPath and compared
                            // case-insensitively. A file name whose client code holds separators
                            // or ".." would resolve outside pdfReports and throw. The catch
                            // returns that message.
                            string lcReportDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pdfReports"));
                            if (!string.Equals(Path.GetDirectoryName(Path.GetFullPath(lcPath)), lcReportDir, StringComparison.OrdinalIgnoreCase))
                                throw new ArgumentException("Invalid report file name.");

                            // For Real Family menus, clientName is replaced by the family name
                            // lookup and cReturn by that call's result. If no export branch then
                            // matches the method type, this lookup result is what the method
                            // returns.
                            if (lcMenuName.Contains("Real Family"))
                            {
                                cReturn = objlibMobileDLL.getRealFamilyname(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, lcClientcode,out clientName);
                            }

                            // A portfolio menu also contains "Real Family" but never matches the
                            // two tests below. Because of the else chain, it produces a file only
                            // for the two Cost-Basis method types; any other method type leaves
                            // cReturn as the lookup result.
                            if (lcMenuName.Contains("Real Family Cash Portfolio"))
                            {
                                if (lcMethodType == "Cost-Basis" || lcMethodType == "Cost-Basis Include Charges")
                                {
                                    lcReportId = "glnocade1338";
                                    // This uses the derivative cost-basis report class with the
                                    // same parameter set as the derivative Cost-Basis branch
                                    // further down.
                                    objDervSegCostBase = new DervSegCostBase(ldsReport, logo, lcFirmnumber, lcFinancialYear, llRunDate, llRunTime);
                                    objDervSegCostBase.Parameters["pcCompanyName"].Value = CompanyArray[0];
                                    objDervSegCostBase.Parameters["CompanyAdd1"].Value = CompanyArray[1];
                                    objDervSegCostBase.Parameters["CompanyAdd2"].Value = CompanyArray[2] + " " + CompanyArray[3];
                                    objDervSegCostBase.Parameters["XMLCLIENTSPEC"].Value = "";
                                    objDervSegCostBase.Parameters["tcExchange"].Value = "All";
                                    objDervSegCostBase.Parameters["tcBookType"].Value = "All";
                                    objDervSegCostBase.Parameters["tcClientName"].Value = clientName;
                                    objDervSegCostBase.Parameters["tcBranchCode"].Value = lcBranchId;
                                    // ParseExact needs two-digit day, two-digit month and
                                    // four-digit year. The "/" in the pattern is the culture's
                                    // date separator, which is "/" for en-US, so it matches
                                    // literally. Any other shape throws FormatException, which the
                                    // catch returns as text.
                                    objDervSegCostBase.Parameters["tdFromdate"].Value = DateTime.ParseExact(ldStartdate, "dd/MM/yyyy", new CultureInfo("en-US"));
                                    objDervSegCostBase.Parameters["tdTodate"].Value = DateTime.ParseExact(ldEnddate, "dd/MM/yyyy", new CultureInfo("en-US"));
                                    objDervSegCostBase.Parameters["tcOptionType"].Value = lcReportId;
                                    // Removes a file already at the target path before export. The
                                    // timestamped name makes a collision unlikely, but this
                                    // guarantees the export writes a fresh file.
                                    if (File.Exists(lcPath))
                                        File.Delete(lcPath);

                                    // The exporter follows the same XLS test that chose the
                                    // extension, so file type and name always agree.
                                    if (lcMenuName.ToUpper().Contains("XLS")) objDervSegCostBase.ExportToXls(lcPath);
                                    else objDervSegCostBase.ExportToPdf(lcPath);
                                    // "99~" plus the bare file name, not the full path, is the
                                    // success result. The caller locates the file under
                                    // pdfReports.
                                    cReturn = "99~" + vcFilename;
                                }
                            }

                            else
                            if (lcMenuName.Contains("LD Global Cash Net Outstanding") || lcMenuName.Contains("Real Family Cash Net Outstanding"))
                            {
                                // The method-type tests in this block are separate ifs, not
                                // else-ifs. The strings they compare are all different, so at most
                                // one runs. An unmatched method type writes no file and leaves
                                // cReturn as set earlier.
                                if (lcMethodType == "Cumulative Include Charges")
                                {
                                    lcReportId = "glnocade235";
                                    objCashSegCumReport = new CashSegCumReport(ldsReport, logo, lcFirmnumber, lcFinancialYear, llRunDate, llRunTime);
                                    objCashSegCumReport.Parameters["pcCompanyName"].Value = CompanyArray[0];
                                    objCashSegCumReport.Parameters["lcFinancialYear"].Value = lcFinancialYear;
                                    objCashSegCumReport.Parameters["CompanyAdd1"].Value = CompanyArray[1];
                                    objCashSegCumReport.Parameters["CompanyAdd2"].Value = CompanyArray[2] + " " + CompanyArray[3];
                                    // This is a comma-joined list of report id, client code,
                                    // client name and a fixed "0", for example
                                    // "glnocade235,A1,Name,0". A comma inside the client name
                                    // would add extra fields.
                                    objCashSegCumReport.Parameters["CustomeParameter"].Value = lcReportId + "," + lcClientcode + "," + clientName + "," + "0";
                                    objCashSegCumReport.Parameters["lcFileName"].Value = "";
                                    objCashSegCumReport.Parameters["hdFromDate"].Value = DateTime.ParseExact(ldStartdate, "dd/MM/yyyy", new CultureInfo("en-US"));
                                    objCashSegCumReport.Parameters["hdToDate"].Value = DateTime.ParseExact(ldEnddate, "dd/MM/yyyy", new CultureInfo("en-US"));
                                    objCashSegCumReport.Parameters["pcSpecialMessage"].Value = "";
                                    objCashSegCumReport.Parameters["tcClientName"].Value = clientName;
                                    // Only this report receives the terminal value returned by the
                                    // first library call.
                                    objCashSegCumReport.Parameters["tcTerminal"].Value = terminal;
                                    if (File.Exists(lcPath))
                                        File.Delete(lcPath);

                                    if (lcMenuName.ToUpper().Contains("XLS")) objCashSegCumReport.ExportToXls(lcPath);
                                    else objCashSegCumReport.ExportToPdf(lcPath);
                                    cReturn = "99~" + vcFilename;
                                }
                                // Both detail variants share one report. The method type is
                                // appended as a fifth CustomeParameter field so the report can
                                // tell them apart.
                                if (lcMethodType == "Details" || lcMethodType == "Details Include Charges")
                                {
                                    lcReportId = "glnocade237";
                                    objCashSegmentDetail = new CashSegmentDetail(ldsReport, logo, lcFirmnumber, lcFinancialYear, llRunDate, llRunTime);
                                    objCashSegmentDetail.Parameters["pcCompanyName"].Value = CompanyArray[0];
                                    objCashSegmentDetail.Parameters["lcFinancialYear"].Value = lcFinancialYear;
                                    objCashSegmentDetail.Parameters["CompanyAdd1"].Value = CompanyArray[1];
                                    objCashSegmentDetail.Parameters["CompanyAdd2"].Value = CompanyArray[2] + " " + CompanyArray[3];
                                    objCashSegmentDetail.Parameters["CustomeParameter"].Value = lcReportId + "," + lcClientcode + "," + clientName + "," + "0" + "," + lcMethodType;
                                    objCashSegmentDetail.Parameters["lcFileName"].Value = "";
                                    if (File.Exists(lcPath))
                                        File.Delete(lcPath);

                                    if (lcMenuName.ToUpper().Contains("XLS")) objCashSegmentDetail.ExportToXls(lcPath);
                                    else objCashSegmentDetail.ExportToPdf(lcPath);
                                    cReturn = "99~" + vcFilename;
                                }
                                if (lcMethodType == "Cumulative")
                                {
                                    lcReportId = "glnocade235";
                                    // This class takes an extra string argument, passed empty. Its
                                    // financial year parameter is named lcFinancialYear2, and its
                                    // CustomeParameter ends with the branch id instead of "0".
                                    objCashSegGlobalReport = new CashSegGlobalReport(ldsReport, logo, lcFirmnumber, lcFinancialYear, llRunDate, llRunTime, "");
                                    objCashSegGlobalReport.Parameters["FirmNumber"].Value = lcFirmnumber;
                                    objCashSegGlobalReport.Parameters["pcCompanyName"].Value = CompanyArray[0];
                                    objCashSegGlobalReport.Parameters["lcFinancialYear2"].Value = lcFinancialYear;
                                    objCashSegGlobalReport.Parameters["CompanyAdd1"].Value = CompanyArray[1];
                                    objCashSegGlobalReport.Parameters["CompanyAdd2"].Value = CompanyArray[2] + " " + CompanyArray[3];
                                    objCashSegGlobalReport.Parameters["CustomeParameter"].Value = lcReportId + "," + lcClientcode + "," + clientName + "," + lcBranchId;
                                    objCashSegGlobalReport.Parameters["lcFileName"].Value = "";
                                    objCashSegGlobalReport.Parameters["hdFromDate"].Value = DateTime.ParseExact(ldStartdate, "dd/MM/yyyy", new CultureInfo("en-US"));
                                    objCashSegGlobalReport.Parameters["hdToDate"].Value = DateTime.ParseExact(ldEnddate, "dd/MM/yyyy", new CultureInfo("en-US"));
                                    objCashSegGlobalReport.Parameters["pcSpecialMessage"].Value = "";
                                    if (File.Exists(lcPath))
                                        File.Delete(lcPath);

                                    if (lcMenuName.ToUpper().Contains("XLS")) objCashSegGlobalReport.ExportToXls(lcPath);
                                    else objCashSegGlobalReport.ExportToPdf(lcPath);
                                    cReturn = "99~" + vcFilename;
                                }
                                // The cost-basis report class serves four method types. The method
                                // type also goes to its constructor, which is the only thing here
                                // that separates Delivery from Cost-Basis besides the heading set
                                // below.
                                if (lcMethodType == "Cost-Basis" || lcMethodType == "Cost-Basis Include Charges" || lcMethodType == "Delivery" || lcMethodType == "Delivery-Inclusive")
                                {
                                    lcReportId = "glnocade1315";
                                    objCashSegmentCostBasis = new CashSegmentCostBasis(ldsReport, logo, lcFirmnumber, lcFinancialYear, llRunDate, llRunTime, lcMethodType);
                                    objCashSegmentCostBasis.Parameters["pcCompanyName"].Value = CompanyArray[0];
                                    objCashSegmentCostBasis.Parameters["lcFinancialYear"].Value = lcFinancialYear;
                                    objCashSegmentCostBasis.Parameters["CompanyAdd1"].Value = CompanyArray[1];
                                    objCashSegmentCostBasis.Parameters["CompanyAdd2"].Value = CompanyArray[2] + " " + CompanyArray[3];
                                    objCashSegmentCostBasis.Parameters["CustomeParameter"].Value = "";
                                    objCashSegmentCostBasis.Parameters["tcFileName"].Value = "";
                                    objCashSegmentCostBasis.Parameters["tcOptionType"].Value = lcReportId;
                                    objCashSegmentCostBasis.Parameters["tcReportType"].Value = "Window Preview";
                                    objCashSegmentCostBasis.Parameters["tcFileExt"].Value = "";
                                    objCashSegmentCostBasis.Parameters["tcExchange"].Value = "All";
                                    objCashSegmentCostBasis.Parameters["tcBookType"].Value = "All";
                                    // Unlike the other reports, these date parameters receive the
                                    // raw strings, so no ParseExact check runs on this path.
                                    objCashSegmentCostBasis.Parameters["tdFromdate"].Value = ldStartdate;
                                    objCashSegmentCostBasis.Parameters["tdTodate"].Value = ldEnddate;
                                    objCashSegmentCostBasis.Parameters["tcClientName"].Value = clientName;

                                    // Only the delivery types set a main heading, for example
                                    // "SCRIP WISE SEGMENT DETAIL - LD Global Cash Net Outstanding
                                    // PDF". The full menu name is appended, including any PDF or
                                    // XLS word.
                                    if (lcMethodType == "Delivery" || lcMethodType == "Delivery-Inclusive")
                                    {
                                        objCashSegmentCostBasis.Parameters["hdMainHeading"].Value = "SCRIP WISE SEGMENT DETAIL" + " - " + lcMenuName;
                                    }

                                    if (File.Exists(lcPath))
                                        File.Delete(lcPath);

                                    if (lcMenuName.ToUpper().Contains("XLS")) objCashSegmentCostBasis.ExportToXls(lcPath);
                                    else objCashSegmentCostBasis.ExportToPdf(lcPath);
                                    cReturn = "99~" + vcFilename;
                                }
                                
                            }
                            else
                            if (lcMenuName.Contains("LD Global Derivative Net OS") || lcMenuName.Contains("Real Family Derivative Net Outstanding"))
                            {
                                // Cumulative with and without charges share one report and report
                                // id. Any difference must come from the data in ldsReport.
                                if (lcMethodType == "Cumulative Include Charges" || lcMethodType == "Cumulative")
                                {
                                    lcReportId = "glnocade239";
                                    objDerivativeSegGlobalRep = new DerivativeSegGlobalRep(ldsReport, logo, lcFirmnumber, lcFinancialYear, llRunDate, llRunTime);
                                    objDerivativeSegGlobalRep.Parameters["FirmNumber"].Value = lcFirmnumber;
                                    objDerivativeSegGlobalRep.Parameters["pcCompanyName"].Value = CompanyArray[0];
                                    objDerivativeSegGlobalRep.Parameters["lcFinancialYear"].Value = lcFinancialYear;
                                    objDerivativeSegGlobalRep.Parameters["CompanyAdd1"].Value = CompanyArray[1];
                                    objDerivativeSegGlobalRep.Parameters["CompanyAdd2"].Value = CompanyArray[2] + " " + CompanyArray[3];
                                    objDerivativeSegGlobalRep.Parameters["CustomeParameter"].Value = lcReportId + "," + lcClientcode + "," + clientName + "," + lcBranchId;
                                    objDerivativeSegGlobalRep.Parameters["lcFileName"].Value = "";
                                    objDerivativeSegGlobalRep.Parameters["hdFromDate"].Value = DateTime.ParseExact(ldStartdate, "dd/MM/yyyy", new CultureInfo("en-US"));
                                    objDerivativeSegGlobalRep.Parameters["hdToDate"].Value = DateTime.ParseExact(ldEnddate, "dd/MM/yyyy", new CultureInfo("en-US"));
                                    objDerivativeSegGlobalRep.Parameters["pcSpecialMessage"].Value = "";
                                    if (File.Exists(lcPath))
                                        File.Delete(lcPath);

                                    if (lcMenuName.ToUpper().Contains("XLS")) objDerivativeSegGlobalRep.ExportToXls(lcPath);
                                    else objDerivativeSegGlobalRep.ExportToPdf(lcPath);
                                    cReturn = "99~" + vcFilename;
                                }

                                if (lcMethodType == "Cost-Basis" || lcMethodType == "Cost-Basis Include Charges")
                                {
                                    lcReportId = "glnocade1338";
                                    // This is the same construction as the portfolio branch above.
                                    // The class is reused, so a parameter change usually needs to
                                    // be made in both places.
                                    objDervSegCostBase = new DervSegCostBase(ldsReport, logo, lcFirmnumber, lcFinancialYear, llRunDate, llRunTime);
                                    objDervSegCostBase.Parameters["pcCompanyName"].Value = CompanyArray[0];
                                    objDervSegCostBase.Parameters["CompanyAdd1"].Value = CompanyArray[1];
                                    objDervSegCostBase.Parameters["CompanyAdd2"].Value = CompanyArray[2] + " " + CompanyArray[3];
                                    objDervSegCostBase.Parameters["XMLCLIENTSPEC"].Value = "";
                                    objDervSegCostBase.Parameters["tcExchange"].Value = "All";
                                    objDervSegCostBase.Parameters["tcBookType"].Value = "All";
                                    objDervSegCostBase.Parameters["tcClientName"].Value = clientName;
                                    objDervSegCostBase.Parameters["tcBranchCode"].Value = lcBranchId;
                                    objDervSegCostBase.Parameters["tdFromdate"].Value = DateTime.ParseExact(ldStartdate, "dd/MM/yyyy", new CultureInfo("en-US"));
                                    objDervSegCostBase.Parameters["tdTodate"].Value = DateTime.ParseExact(ldEnddate, "dd/MM/yyyy", new CultureInfo("en-US"));
                                    objDervSegCostBase.Parameters["tcOptionType"].Value = lcReportId;
                                    if (File.Exists(lcPath))
                                        File.Delete(lcPath);

                                    if (lcMenuName.ToUpper().Contains("XLS")) objDervSegCostBase.ExportToXls(lcPath);
                                    else objDervSegCostBase.ExportToPdf(lcPath);
                                    cReturn = "99~" + vcFilename;
                                }

                                if (lcMethodType == "Options Closing" || lcMethodType == "Options Closing Include Charges")
                                {
                                    lcReportId = "glnocade1453";
                                    // Options Closing reuses the derivative global report class
                                    // with its own report id, which is passed inside
                                    // CustomeParameter.
                                    objOptionClosingGlobalReport = new DerivativeSegGlobalRep(ldsReport, logo, lcFirmnumber, lcFinancialYear, llRunDate, llRunTime);
                                    objOptionClosingGlobalReport.Parameters["FirmNumber"].Value = lcFirmnumber;
                                    objOptionClosingGlobalReport.Parameters["pcCompanyName"].Value = CompanyArray[0];
                                    objOptionClosingGlobalReport.Parameters["lcFinancialYear"].Value = lcFinancialYear;
                                    objOptionClosingGlobalReport.Parameters["CompanyAdd1"].Value = CompanyArray[1];
                                    objOptionClosingGlobalReport.Parameters["CompanyAdd2"].Value = CompanyArray[2] + " " + CompanyArray[3];
                                    objOptionClosingGlobalReport.Parameters["CustomeParameter"].Value = lcReportId + "," + lcClientcode + "," + clientName + "," + lcBranchId;
                                    objOptionClosingGlobalReport.Parameters["lcFileName"].Value = "";
                                    objOptionClosingGlobalReport.Parameters["hdFromDate"].Value = DateTime.ParseExact(ldStartdate, "dd/MM/yyyy", new CultureInfo("en-US"));
                                    objOptionClosingGlobalReport.Parameters["hdToDate"].Value = DateTime.ParseExact(ldEnddate, "dd/MM/yyyy", new CultureInfo("en-US"));
                                    objOptionClosingGlobalReport.Parameters["pcSpecialMessage"].Value = "";
                                    if (File.Exists(lcPath))
                                        File.Delete(lcPath);

                                    if (lcMenuName.ToUpper().Contains("XLS")) objOptionClosingGlobalReport.ExportToXls(lcPath);
                                    else objOptionClosingGlobalReport.ExportToPdf(lcPath);
                                    cReturn = "99~" + vcFilename;
                                }
                                if (lcMethodType == "Expiry-Expired" || lcMethodType == "Expiry-Expired Include Charges")
                                {
                                    lcReportId = "glnocade1498";
                                    // Expiry-Expired uses the cash global report class even on the
                                    // derivative menu. It fills that class's lcFinancialYear2
                                    // parameter with the same values as the cash Cumulative
                                    // branch, except for the report id.
                                    objCashSegGlobalReport = new CashSegGlobalReport(ldsReport, logo, lcFirmnumber, lcFinancialYear, llRunDate, llRunTime,"");
                                    objCashSegGlobalReport.Parameters["FirmNumber"].Value = lcFirmnumber;
                                    objCashSegGlobalReport.Parameters["pcCompanyName"].Value = CompanyArray[0];
                                    objCashSegGlobalReport.Parameters["lcFinancialYear2"].Value = lcFinancialYear;
                                    objCashSegGlobalReport.Parameters["CompanyAdd1"].Value = CompanyArray[1];
                                    objCashSegGlobalReport.Parameters["CompanyAdd2"].Value = CompanyArray[2] + " " + CompanyArray[3];
                                    objCashSegGlobalReport.Parameters["CustomeParameter"].Value = lcReportId + "," + lcClientcode + "," + clientName + "," + lcBranchId;
                                    objCashSegGlobalReport.Parameters["lcFileName"].Value = "";
                                    objCashSegGlobalReport.Parameters["hdFromDate"].Value = DateTime.ParseExact(ldStartdate, "dd/MM/yyyy", new CultureInfo("en-US"));
                                    objCashSegGlobalReport.Parameters["hdToDate"].Value = DateTime.ParseExact(ldEnddate, "dd/MM/yyyy", new CultureInfo("en-US"));
                                    objCashSegGlobalReport.Parameters["pcSpecialMessage"].Value = "";
                                    if (File.Exists(lcPath))
                                        File.Delete(lcPath);

                                    if (lcMenuName.ToUpper().Contains("XLS")) objCashSegGlobalReport.ExportToXls(lcPath);
                                    else objCashSegGlobalReport.ExportToPdf(lcPath);
                                    cReturn = "99~" + vcFilename;
                                }
                            }

                        }

                    }
                }
                // Drops the library reference on the success path; the catch does the same on
                // failure.
                objlibMobileDLL = null;
            }
            catch (Exception ex)
            {
                objlibMobileDLL = null;
                // The error result is the exception message, a newline, then the stack trace. It
                // replaces anything cReturn held, including a file name if the exception came
                // after export.
                cReturn = ex.Message + System.Environment.NewLine + ex.StackTrace;
            }
            

            // Clears all report references before returning, whichever branch ran or failed.
            objCashSegCumReport = null;
            objCashSegmentDetail = null;
            objCashSegGlobalReport = null;
            objCashSegmentCostBasis = null;
            objDerivativeSegGlobalRep = null;
            objDervSegCostBase = null;
            objOptionClosingGlobalReport = null;
            // The caller has to tell the three result shapes apart itself: a "99~" prefix, the
            // library's own string, or exception text.
            return cReturn;
        }
        
       /// <summary>
       /// This is the only pass-through method here with its own try/catch. It returns exception
       /// text as a string instead of letting the exception reach the service host.
       /// </summary>
       public string getDigitalContractsLookup(string lcFirmNumber, string lcClientCode, string lcStartDate, string lcEndDate, string lcMenuName,string lcFinancialYear,string lcBranchId,string lcDataString)
       {
           try
           {
            TelteZa.TelteZaClass objlibMobileDLL = new TelteZa.TelteZaClass();
            // All arguments are forwarded in the same order, and the library's string is returned
            // as is.
            return objlibMobileDLL.getDigitalContractsLookup(lcFirmNumber, lcClientCode, lcStartDate, lcEndDate, lcMenuName,lcFinancialYear,lcBranchId,lcDataString);
           }
           catch(Exception ex)
           {
             return ex.Message + System.Environment.NewLine + ex.StackTrace;
           }
       }

       /// <summary>
       /// Has no try/catch, so any exception from construction or the call propagates to the
       /// caller.
       /// </summary>
       public string sendDigitalContracts(string lcFirmNumber, string lcClientCode, string lcContractDate, string lcTerminalCode, string lcBranchId, string lcFinancialYear, string lcDataString, string lcSelctedList, string lcMenuName)
       {
           TelteZa.TelteZaClass objlibMobileDLL = new TelteZa.TelteZaClass();
           return objlibMobileDLL.sendDigitalContracts(lcFirmNumber, lcClientCode, lcContractDate, lcTerminalCode, lcBranchId, lcFinancialYear, lcDataString, lcSelctedList, lcMenuName);
       }

       /// <summary>
       /// Takes the same arguments in the same order as sendDigitalContracts but calls the
       /// library's view method. There is no error handling here either.
       /// </summary>
       public string viewDigitalContracts(string lcFirmNumber, string lcClientCode, string lcContractDate, string lcTerminalCode, string lcBranchId, string lcFinancialYear, string lcDataString, string lcSelctedList, string lcMenuName)
       {
           TelteZa.TelteZaClass objlibMobileDLL = new TelteZa.TelteZaClass();
           return objlibMobileDLL.viewDigitalContracts(lcFirmNumber, lcClientCode, lcContractDate, lcTerminalCode, lcBranchId, lcFinancialYear, lcDataString, lcSelctedList, lcMenuName);
       }


       /// <summary>
       /// Forwards the client bank query unchanged. Date strings are passed through without
       /// parsing, so any format check happens in the library.
       /// </summary>
       public string getClientBankDetails(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientcode, string lcLoginDate, string lcStartdate, string lcEnddate, string lcDataString)
       {
           TelteZa.TelteZaClass objlibMobileDLL = new TelteZa.TelteZaClass();
           return objlibMobileDLL.getClientBankDetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcClientcode, lcLoginDate, lcStartdate, lcEnddate, lcDataString);
       }

       /// <summary>
       /// Forwards the arguments in the order they are declared, which puts lcMenuName and
       /// lcDataString before the financial year and branch.
       /// </summary>
       public string getCompanyListable(string lcFirmNumber, string lcClientCode,string lcMenuName,string lcDataString,string lcFinancialYear,string lcBranchId)
       {
           TelteZa.TelteZaClass objlibMobileDLL = new TelteZa.TelteZaClass();
           return objlibMobileDLL.getCompanyListable(lcFirmNumber, lcClientCode, lcMenuName,lcDataString,lcFinancialYear,lcBranchId);
       }
       /// <summary>
       /// Reads offer data for one scrip code. It pairs with setOfferForBuyMktInst below, which
       /// writes the lcData payload.
       /// </summary>
       public string getOfferForBuyMktInst(string lcFirmNumber, string lcClientCode, string lcScripCode, string lcPoaDate, string lcMenuName,string lcDataString,string lcFinancialYear,string lcBranchId)
       {
           TelteZa.TelteZaClass objlibMobileDLL = new TelteZa.TelteZaClass();
           return objlibMobileDLL.getOfferForBuyMktInst(lcFirmNumber, lcClientCode, lcScripCode, lcPoaDate, lcMenuName,lcDataString,lcFinancialYear,lcBranchId);
       }
       
       /// <summary>
       /// Sends lcData as the last argument. Its format is left to the library, which receives the
       /// string unchanged.
       /// </summary>
       public string setOfferForBuyMktInst(string lcFirmNumber, string lcClientCode, string lcPoaDate, string lcMenuName,string lcDataString,string lcFinancialYear,string lcBranchId,string lcData)
       {
           TelteZa.TelteZaClass objlibMobileDLL = new TelteZa.TelteZaClass();
           return objlibMobileDLL.setOfferForBuyMktInst(lcFirmNumber, lcClientCode, lcPoaDate, lcMenuName,lcDataString,lcFinancialYear,lcBranchId,lcData);
       }

       /// <summary>
       /// Passes the three int selectors through unchanged. How their values are read is up to the
       /// library.
       /// </summary>
       public string getRealFamilyBalance(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcClientcode, string tcEnddate, int tnAngleselection, int tnIncludemarginaccount, int tnEntireexchange, string tcExchangecode, int tnEntireproduct)
       {

           TelteZa.TelteZaClass objlibMobileDLL = new TelteZa.TelteZaClass();
           return objlibMobileDLL.getRealFamilyBalance(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, tcClientcode, tcEnddate, tnAngleselection, tnIncludemarginaccount, tnEntireexchange, tcExchangecode, tnEntireproduct);
       }
       /// <summary>
       /// Unlike the other methods, this takes a login name, password and numeric firm number
       /// instead of the data string, financial year and branch id. It forwards them unchanged to
       /// the library.
       /// </summary>
       public string GetHoldingDate(string p_LoginName, string p_Password, int p_nfirmnumber, string p_cClientCode)
       {
           TelteZa.TelteZaClass objlibMobileDLL = new TelteZa.TelteZaClass();
           return objlibMobileDLL.GetHoldingDate(p_LoginName, p_Password, p_nfirmnumber, p_cClientCode);
       }
    }
}
