/*
 * Builds a short-term/long-term capital gains result from TelteZa and returns it as is, unless the
 * menu name asks for a PDF or XLS export. For an export, the XML result is loaded into a DataTable
 * and joined with the company logo, the company details and the client's account codes. These feed
 * one of two DevExpress reports, chosen by lnAngleselection. The report is written into the
 * pdfReports folder, and "99~" plus the file name is returned instead of the XML.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using ZendaDor.Reports;
using System.Dynamic;
using System.Data;
using System.IO;
using DevExpress.XtraReports.UI;
using System.Web;
using static PelriZa.Model;
using System.Xml.Serialization;
using DevExpress.XtraPrinting;

namespace ZendaDor
{
    public partial class ZendaDor : IZendaDor
    {       
#region Reports
        public string getShortTermLongTerm(string lcFirmNumber, string ldStartdate, string ldEnddate, string lcIncludeCharges, int lnAngleselection, string lcClientcode, string lcBranchId, string lcFinancialYear, string lcDataString, string lcMenuName, int lnShowPendingTrades)
        {
            string xmlStr = string.Empty;
            TelteZa.TelteZaClass objClass = new TelteZa.TelteZaClass();
           // xmlStr is both the value returned when no export is requested and the source the
           // report table is read from.
           xmlStr= objClass.getShortTermLongTerm(lcFirmNumber, ldStartdate, ldEnddate, lcIncludeCharges, lnAngleselection,lcClientcode,lcBranchId, lcFinancialYear, lcDataString, lcMenuName, lnShowPendingTrades);

           // The ToUpper checks make the match case-insensitive; if both words appear, the later
           // XLS checks win and a .xls file is produced.
           if (lcMenuName.ToUpper().Contains("PDF") || lcMenuName.ToUpper().Contains("XLS"))
           {
               modUser Userdet = new modUser();
               dynamic detailsRpt;
               bool llFormat = false;
               bool llPFormat = false;

               MemoryStream memoryStream = null;
               string lcResult = "";

               string fibsacct = string.Empty;
               string brcode = string.Empty;
               string ctermcode = string.Empty;

               DataTable dsXml = new DataTable();
               dsXml.ReadXml(xmlStr);

               memoryStream = objClass.getCompanyLogo(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
               lcResult = objClass.getCompanyDetails(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString);
               // Company details come back as one '|'-separated string; the summary branch reads
               // fields 0 to 3, so a result with fewer than four fields throws there.
               string[] co_details = lcResult.Split("|".ToArray());
              
               string lcFileName = "ShortTrm_" +lcClientcode+"_"+ lcClientcode.Trim() + DateTime.Now.ToString("yyyyMMddHHmmssffffff") + (lcMenuName.ToUpper().Contains("XLS") ? ".xls" : ".pdf");
               // Trimming the trailing separator matters because GetDirectoryName returns the
               // folder without one, so both sides compare as equal strings.
               string lcReportFolder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pdfReports")).TrimEnd(Path.DirectorySeparatorChar);
               string lcPdfPath = Path.GetFullPath(String.Format("{0}pdfReports\\{1}", AppDomain.CurrentDomain.BaseDirectory, lcFileName));
               // The file name contains the client code, so a code holding separators or ".."
               // could resolve outside pdfReports; the resolved folder must match before any file
               // is deleted or written.
               if (!string.Equals(Path.GetDirectoryName(lcPdfPath), lcReportFolder, StringComparison.OrdinalIgnoreCase))
                   throw new ArgumentException("Invalid client code.", "lcClientcode");

               TelteZa.TelteZaClass objDLL = new TelteZa.TelteZaClass();
               // Single quotes are doubled so the firm number and client code stay inside their
               // SQL literals. Only the first row is read; with no row, the three codes stay empty
               // strings.
               DataTable ldt=  objDLL.LD_DataTable(lcFirmNumber, lcFinancialYear, lcBranchId, lcDataString, "select fibsacct, brcode, ctermcode from ldfibs where firmnumber='" + (lcFirmNumber ?? "").Replace("'", "''")+"' and oowncode='"+ (lcClientcode ?? "").Replace("'", "''")+"'");
               if (ldt != null && ldt.Rows.Count > 0)
               {
                   fibsacct = Convert.ToString(ldt.Rows[0][0]);
                   brcode = Convert.ToString(ldt.Rows[0][1]);
                   ctermcode = Convert.ToString(ldt.Rows[0][2]);
               }

               
               // Codes 91 and 910 select the summary report, which takes a company name and a
               // two-part address built from the split details.
               if (lnAngleselection == 910 || lnAngleselection == 91)
               {
                   Userdet.FirmNumber = lcFirmNumber;
                   Userdet.FinancialYear = lcFinancialYear;
                    Userdet.CompanyName = co_details[0];
                    Userdet.CompanyAddress1 = co_details[1]+" "+co_details[2];
                    Userdet.CompanyAddress2 = co_details[3];

                    detailsRpt = new ShortLongTermSummRpt(memoryStream, dsXml, Userdet, fibsacct);
                   // Within this branch the value is "No" for 91 and "Yes" for 910.
                   detailsRpt.Parameters["tcInclCharges"].Value = lnAngleselection == 9 || lnAngleselection == 91 ? "No" : "Yes";
               }
               else
                   detailsRpt = new ShortLongTermCapitalGains(dsXml, memoryStream, lcFirmNumber, lcFinancialYear, llFormat,llPFormat,co_details);
               detailsRpt.Parameters["tcBookType"].Value = "All";
               detailsRpt.Parameters["tcExchange"].Value = "All";
               detailsRpt.Parameters["tcOptionType"].Value = "ShortTermL2559";
               detailsRpt.Parameters["tdFromdate"].Value = ldStartdate;
               detailsRpt.Parameters["tdTodate"].Value = ldEnddate;
               detailsRpt.Parameters["XMLCLIENTSPEC"].Value = "";
               detailsRpt.Parameters["tlPageSkip"].Value = false;

               detailsRpt.Parameters["tcReportType"].Value = "";

               // Term and branch codes are set only for codes 900 and 9, after the common
               // parameters.
               if (lnAngleselection == 900 || lnAngleselection == 9)
               {
                   detailsRpt.Parameters["tcTermcode"].Value = ctermcode;
                   detailsRpt.Parameters["tcBranchcode"].Value = brcode;
               }

               // Any file already at this path is removed before the export writes it.
               if (File.Exists(lcPdfPath))
                   File.Delete(lcPdfPath);

               if (lcMenuName.ToUpper().Contains("XLS"))
                   detailsRpt.ExportToXls(lcPdfPath);
               else

                   detailsRpt.ExportToPdf(lcPdfPath);

               // The caller gets the "99~" marker and the generated file name in place of the
               // report XML.
               xmlStr = "99~" + lcFileName;
           }

            return xmlStr;
      }
        #endregion
    }
}
