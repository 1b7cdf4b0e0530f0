/*
 * Looks up stored contract notes for the selected contracts and unpacks the first usable one into
 * the Contract folder under the application base directory, returning "99~" with the new file
 * name. Each selection item is split on '~': field 0 feeds the file-name patterns, and field 5 is
 * the dd/MM/yyyy contract date. That date shapes the LIKE patterns and also picks a connection
 * from the DigitalConnectionString setting through a prefix built from its year digits. The stored
 * blob is written to disk, opened as a zip archive, and its PDF or HTML entries are extracted and
 * renamed with a timestamp before the archive is deleted. If no item yields a row, the result is
 * "01~Digital Contract Note not found ".
 */
using System;
using System.Data;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using Model;
using System.Globalization;
using System.IO;
using Ionic.Zip;

namespace TelteZa
{
    public partial class TelteZaClass
    {
        /// <summary>
        /// The method returns as soon as an item's query gives rows and the blob and name are
        /// usable: "99~" with the extracted name, or an "01~" text if extraction fails. An item
        /// whose blob or stored name is empty only sets an "01~" message, and the loop goes on.
        /// </summary>
        public string viewDigitalContracts(string lcFirmNumber, string lcClientCode, string lcContractDate, string lcTerminalCode,
                                            string lcBranchId, string lcFinancialYear, string lcDataString, string lcSelctedList,string lcMenuName)
        {
                       

            string strlduserName = System.Configuration.ConfigurationManager.AppSettings["DigitalUserName"];
            string strldpassword = System.Configuration.ConfigurationManager.AppSettings["DigitalPassword"];
            string strldConnectionString = System.Configuration.ConfigurationManager.AppSettings["DigitalConnectionString"];           
            string[] strDigitalConn = strldConnectionString.Split('|');
            string strDigitalConnection = "";            
            string strVirtualPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract");
            string strFilename = "";
            string strContractDate = "";
            string strmergerepprefix = "";
            DataTable dtDigital = null;
            
            string[] lcContractList = lcSelctedList.Split('|');

            // strDigitalConnection is still empty when this is built, so the logged parameters end
            // with an empty field.
            string lcParameters = lcFirmNumber + "," + lcClientCode + "," + lcContractDate + "," + lcTerminalCode + "," +
                                  lcBranchId + "," + lcFinancialYear + "," + lcDataString + "," + lcSelctedList + "," + strDigitalConnection;
            string strErrorDescription = "";
            bool IsNoRecord = true;

            // Unlike the other entry points, this result is not tested for "99". Every return path
            // below replaces it with its own text.
            strErrorDescription = OptionHistory(lcFirmNumber, lcClientCode, "Query Data", "View Digital Contract", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);

            try
            {
                for (int i = 0; i < lcContractList.Count(); i++)
                {
                    // The first empty item ends the loop, so a trailing '|' in lcSelctedList just
                    // stops processing.
                    if (lcContractList[i] == "")
                        break;

                    string[] lcList = lcContractList[i].Split('~');
                    // Field 5 must be in dd/MM/yyyy form. Any other form throws, and the outer
                    // catch returns an "01~Exception Raised" text.
                    DateTime ldContractDate = DateTime.ParseExact(lcList[5], "dd/MM/yyyy", new CultureInfo("en-US").DateTimeFormat);

                    StringBuilder sbStr = new StringBuilder();

                    // The query matches the client and firm, then any of several cFilename
                    // prefixes. Each prefix starts with CN_ and the yyyyMMdd contract date,
                    // followed by field 0, or by the client or terminal code with MER or COMM_MER.
                    // One pattern puts the client code before the date.
                    sbStr.AppendFormat(" select pscannedimage,cFilename from tblscannedimage where cClientcode='{0}' and ", EscapeSqlLiteral(lcClientCode));
                    sbStr.AppendFormat(" cFirmnumber='{0}' and ", EscapeSqlLiteral(lcFirmNumber));                    
                    sbStr.AppendFormat("  ( ");
                    sbStr.AppendFormat("  cFilename like 'CN_{0}_{1}_{2}%' or ", ldContractDate.ToString("yyyyMMdd"), EscapeSqlLiteral(lcClientCode), EscapeSqlLiteral(lcList[0]));
                    sbStr.AppendFormat("  cFilename like 'CN_{0}_{1}_MER%'  Or ", ldContractDate.ToString("yyyyMMdd"), EscapeSqlLiteral(lcClientCode));
                    sbStr.AppendFormat("  cFilename like 'CN_{0}_{1}_MER%'  Or ", ldContractDate.ToString("yyyyMMdd"), EscapeSqlLiteral(lcTerminalCode));
                    sbStr.AppendFormat("  cFilename like 'CN_{0}_{1}_COMM_MER%'  Or ", ldContractDate.ToString("yyyyMMdd"), EscapeSqlLiteral(lcClientCode));
                    sbStr.AppendFormat("  cFilename like 'CN_{0}_{1}_COMM_MER%'  Or ", ldContractDate.ToString("yyyyMMdd"), EscapeSqlLiteral(lcTerminalCode));
                    sbStr.AppendFormat("  cFilename like 'CN_{1}_{0}_{2}%' Or ", ldContractDate.ToString("yyyyMMdd"), EscapeSqlLiteral(lcClientCode), EscapeSqlLiteral(lcList[0]));
                    sbStr.AppendFormat("  cFilename like 'CN_{0}_{1}_{2}%' ", ldContractDate.ToString("yyyyMMdd"), EscapeSqlLiteral(lcClientCode), EscapeSqlLiteral(lcList[0]));
                    sbStr.AppendFormat("  ) ");

                    // Characters 3 and 4 of the date are the month; characters 8 and 9 are the
                    // last two year digits. For months 1 to 3 the prefix is (yy-1) followed by yy,
                    // so year digits 24 give "2324". For other months it is yy followed by yy+1,
                    // so 24 gives "2425".
                    if (Convert.ToInt16(lcList[5].Substring(3, 2)) >= 1 && Convert.ToInt16(lcList[5].Substring(3, 2)) <= 3 )
                    {
                        strmergerepprefix = (Convert.ToInt16(lcList[5].Substring(8, 2)) - 1) + lcList[5].Substring(8, 2);
                    }
                    else
                    {
                        strmergerepprefix = (lcList[5].Substring(8, 2) + (Convert.ToInt16(lcList[5].Substring(8, 2)) + 1));
                    }

                    // Every entry is tested, so when several contain the prefix the last matching
                    // one supplies the connection.
                    for (int j = 0; j < strDigitalConn.Count(); j++)
                    {
                        if (strDigitalConn[j].Contains(strmergerepprefix))
                        {
                            // The connection target is the part after the entry's first '*', i.e.
                            // index 1 of the '*' split.
                            string[] lcConnection = strDigitalConn[j].Split('*');
                            strDigitalConnection = lcConnection[1];
                        }
                    }

                    // With no matching entry, the item is logged and skipped.
                    if (strDigitalConnection == "")
                    {
                        WriteMessageLog("Method View Digital Contract, Database connection not found for  : " + strmergerepprefix + "-" + strDigitalConnection);
                        continue;
                    }

                    // LdDigital is rebuilt for each item, using the credentials from the
                    // DigitalUserName and DigitalPassword settings and the chosen connection
                    // target.
                    LdDigital = new UserObject();
                    LdDigital.UserName = strlduserName;
                    LdDigital.Password = strldpassword;
                    LdDigital.ConnectTo = strDigitalConnection;

                    ConnectDatabase lddig = null;
                    // If the constructor fails, the failure is logged and the loop moves on. If
                    // ConnectToDatabase returns false, the item is skipped without a log entry.
                    try
                    {
                        lddig = new ConnectDatabase(LdDigital);
                    }
                    catch (Exception)
                    {
                        WriteMessageLog("Method View Digital Contract, Digital Database Connection failed for : " + strDigitalConnection);                        
                        continue;
                    }

                    if (lddig.ConnectToDatabase())
                    {
                        
                        // Only row 0 of the result is used, even when several stored file names
                        // match.
                        dtDigital = lddig.GetData(sbStr.ToString());
                        if (dtDigital != null && dtDigital.Rows.Count > 0)
                        {


                            if (dtDigital != null && dtDigital.Rows.Count == 0)
                            {
                                strErrorDescription = "01~Digital Contract Note Has Not Been Saved in Database.";
                                WriteMessageLog(strErrorDescription);
                            }
                            else
                            {
                                // Once IsNoRecord is false, the final "not found" text is no
                                // longer forced, even if this row turns out unusable.
                                IsNoRecord = false;
                                byte[] dt = (byte[])dtDigital.Rows[0]["pscannedimage"];
                                // The blob must be non-empty and the stored name non-blank.
                                // Otherwise the else branch sets its message and the loop
                                // continues with the next item.
                                if (dt != null && dt.Length > 0 && !string.IsNullOrWhiteSpace(Convert.ToString(dtDigital.Rows[0]["cFilename"])))
                                {
                                    // strFilename is the full disk path. strContractDate starts as
                                    // the bare stored name and ends as the name returned to the
                                    // caller.
                                    strFilename = strVirtualPath + "\\" + Convert.ToString(dtDigital.Rows[0]["cFilename"]);
                                    strContractDate = Convert.ToString(dtDigital.Rows[0]["cFilename"]);

                                    string PDFFileName = string.Empty;
                                    string PDFFileName1 = string.Empty;
                                    string HTMLFileName1 = string.Empty;
                                    string HTMLFileName11 = string.Empty;
                                    string HTMLFileName12 = string.Empty;
                                    string HTMLFileName13 = string.Empty;

                                    // Each candidate is the stored name up to its first '.' plus
                                    // an extension: for "CN_A.zip" they are CN_A.pdf,
                                    // CN_A.pdf.pdf, CN_A.htm, CN_A.htm.htm, CN_A.html and
                                    // CN_A.html.html. A stored name without a '.' makes IndexOf
                                    // return -1 and Substring throw, and the outer catch answers.
                                    PDFFileName = strContractDate.Substring(0, strContractDate.IndexOf(".")) + ".pdf";
                                    PDFFileName1 = strContractDate.Substring(0, strContractDate.IndexOf(".")) + ".pdf.pdf";
                                    HTMLFileName1 = strContractDate.Substring(0, strContractDate.IndexOf(".")) + ".htm";
                                    HTMLFileName11 = strContractDate.Substring(0, strContractDate.IndexOf(".")) + ".htm.htm";
                                    HTMLFileName12 = strContractDate.Substring(0, strContractDate.IndexOf(".")) + ".html";
                                    HTMLFileName13 = strContractDate.Substring(0, strContractDate.IndexOf(".")) + ".html.html";

                                    
                                    // The blob is written under its stored name so that
                                    // ZipFile.Read can open it from disk. This file is the
                                    // archive, not the document handed back.
                                    FileStream objFilestream = new FileStream(strFilename, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                                    objFilestream.Write(dt, 0, dt.Length);
                                    objFilestream.Close();
                                    objFilestream = null;
                                    try
                                    {                                        
                                        string SavePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract"); ;
                                        // strFilename is already a rooted path, so Path.Combine
                                        // returns it unchanged and ExtractPath is the file just
                                        // written.
                                        string ExtractPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract", strFilename);

                                        using (ZipFile zip = ZipFile.Read(ExtractPath))
                                        {
                                            // Entries are tried in the order .pdf.pdf, .pdf,
                                            // .htm.htm, .htm, .html.html, .html. Each match
                                            // reassigns strContractDate, so the last match in this
                                            // order is the name returned.
                                            if (zip.ContainsEntry(PDFFileName1))
                                            {
                                                // Extraction overwrites any file of the same name in
                                                // Contract, and the move renames it at once. For
                                                // example, CN_A.pdf.pdf becomes CN_A plus a 20-digit
                                                // yyyyMMddHHmmssffffff timestamp plus .pdf, so
                                                // requests made at different instants get different
                                                // names.
                                                zip.ExtractSelectedEntries("name = " + PDFFileName1, null, SavePath, ExtractExistingFileAction.OverwriteSilently);
                                                string ChangeFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract", PDFFileName1);//To Change File Name
                                                strContractDate = PDFFileName1.Replace(".pdf.pdf", ".pdf");
                                                strContractDate = strContractDate.Substring(0, strContractDate.IndexOf(".")) + DateTime.Now.ToString("yyyyMMddHHmmssffffff") + ".pdf";
                                                string strNewFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract", strContractDate);
                                                System.IO.File.Move(ChangeFileName, strNewFilename);
                                            }

                                            if (zip.ContainsEntry(PDFFileName))
                                            {
                                                zip.ExtractSelectedEntries("name = " + PDFFileName, null, SavePath, ExtractExistingFileAction.OverwriteSilently);
                                                string ChangeFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract", PDFFileName);//To Change File Name
                                                strContractDate = PDFFileName.Substring(0, PDFFileName.IndexOf(".")) + DateTime.Now.ToString("yyyyMMddHHmmssffffff") + ".pdf";
                                                string strNewFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract", strContractDate);
                                                System.IO.File.Move(ChangeFileName, strNewFilename);
                                            }

                                            if (zip.ContainsEntry(HTMLFileName11))
                                            {
                                                zip.ExtractSelectedEntries("name = " + HTMLFileName11, null, SavePath, ExtractExistingFileAction.OverwriteSilently);
                                                string ChangeFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract", HTMLFileName11);//To Change File Name
                                                strContractDate = HTMLFileName11.Replace(".htm.htm", ".htm");
                                                strContractDate = strContractDate.Substring(0, strContractDate.IndexOf(".")) + DateTime.Now.ToString("yyyyMMddHHmmssffffff") + ".htm";
                                                string strNewFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract", strContractDate);
                                                System.IO.File.Move(ChangeFileName, strNewFilename);
                                            }
                                            if (zip.ContainsEntry(HTMLFileName1))
                                            {
                                                zip.ExtractSelectedEntries("name = " + HTMLFileName1, null, SavePath, ExtractExistingFileAction.OverwriteSilently);
                                                string ChangeFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract", HTMLFileName1);//To Change File Name
                                                strContractDate = HTMLFileName1.Substring(0, HTMLFileName1.IndexOf(".")) + DateTime.Now.ToString("yyyyMMddHHmmssffffff") + ".htm";
                                                string strNewFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract", strContractDate);
                                                System.IO.File.Move(ChangeFileName, strNewFilename);
                                            }
                                            if (zip.ContainsEntry(HTMLFileName13))
                                            {
                                                zip.ExtractSelectedEntries("name = " + HTMLFileName13, null, SavePath, ExtractExistingFileAction.OverwriteSilently);
                                                string ChangeFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract", HTMLFileName13);//To Change File Name
                                                strContractDate = HTMLFileName13.Replace(".html.html", ".html");
                                                strContractDate = strContractDate.Substring(0, strContractDate.IndexOf(".")) + DateTime.Now.ToString("yyyyMMddHHmmssffffff") + ".html";
                                                string strNewFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract", strContractDate);
                                                System.IO.File.Move(ChangeFileName, strNewFilename);
                                            }
                                            if (zip.ContainsEntry(HTMLFileName12))
                                            {
                                                zip.ExtractSelectedEntries("name = " + HTMLFileName12, null, SavePath, ExtractExistingFileAction.OverwriteSilently);
                                                string ChangeFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract", HTMLFileName12);//To Change File Name
                                                strContractDate = HTMLFileName12.Substring(0, HTMLFileName12.IndexOf(".")) + DateTime.Now.ToString("yyyyMMddHHmmssffffff") + ".html";
                                                string strNewFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Contract", strContractDate);
                                                System.IO.File.Move(ChangeFileName, strNewFilename);
                                            }
                                        }
                                        // The archive is deleted once the matched entries have
                                        // been extracted and renamed.
                                        File.Delete(ExtractPath);

                                        // Reaching this point ends the method, so later selection
                                        // items are not processed. Only a file name is returned,
                                        // not a path.
                                        strErrorDescription = "99~" + strContractDate;
                                        Kill(oConn);
                                        return strErrorDescription;
                                    }
                                    catch (Exception cex)
                                    {
                                        Kill(oConn);
                                        oConnDisconnnect();

                                        // Extraction errors carry the message and stack trace but
                                        // not the method name used by the outer catch.
                                        strErrorDescription = "01~" + cex.Message.ToString() + System.Environment.NewLine + cex.StackTrace.ToString();
                                        WriteMessageLog(strErrorDescription);
                                        return strErrorDescription;
                                        
                                    }


                                }
                                else
                                {
                                    strErrorDescription = "01~Digital Contract Note Was Not Properly Saved in Database.";
                                    WriteMessageLog(strErrorDescription);
                                }
                                
                            }
                            
                        }
                        else
                        {
                            // No rows or a null table lands here. The reported text is oConn's
                            // gcErrormessage without its first two characters, or a fixed
                            // not-found message when that is null. The loop then moves to the next
                            // item.
                            if (oConn.gcErrormessage != null)
                            {
                                strErrorDescription = "01~" + oConn.gcErrormessage.Substring(2);
                                WriteMessageLog(strErrorDescription);
                            }
                            else
                            {
                                strErrorDescription = "01~Digital Contract Note not found ";
                                WriteMessageLog(strErrorDescription);
                            }
                            
                        }

                    }
                }

            }

            catch (Exception ex)
            {
                oConnDisconnnect();

                // This format differs from the inner catch: '~' separates the status, "Exception
                // Raised" and the method name, and the call parameters are included.
                strErrorDescription = "01~Exception Raised~Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + System.Environment.NewLine +
                                   "Parameters : " + lcParameters + System.Environment.NewLine +
                                   "Message : " + ex.Message.ToString() + System.Environment.NewLine +
                                   "Trace : " + ex.StackTrace.ToString() + System.Environment.NewLine;
                WriteMessageLog(strErrorDescription);
                Kill(oConn);
                return strErrorDescription;

            }
            

            oConnDisconnnect();
            // IsNoRecord is still true when no item produced a row. That covers an empty selection
            // list, items skipped for connection problems, and queries that all came back empty.
            if (IsNoRecord)
            {
                strErrorDescription = "01~Digital Contract Note not found ";
            }
            Kill(oConn);
            return strErrorDescription;
        }
    }
}
