/*
 * Posts receipt vouchers for payments taken through the Atom gateway, and runs a per-client chat
 * system stored in tblclientrequestdetails. Helpers also decode base64 uploads into files.
 * SetReceiptEntry reads the gateway's setup row, builds the next voucher number and
 * tilde-delimited voucher strings, and passes them to the ldbo.pk_cashbank.sp_cashbank procedure.
 * Chat methods record a history entry first and stop unless its result starts with "99". They then
 * query through LD_DataTable, which connects through Initconnection and shares the oConn field;
 * most of them release it with Kill(oConn) in finally. In a chat thread the root message's token
 * equals its parent token, and replies point to the root through nparenttokennumber.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Ionic.Zip;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Configuration;
using System.Web;
using System.Data.Common;
using System.Dynamic;
using Model;

namespace TelteZa
{
    public partial class TelteZaClass
    {
        /// <summary>
        /// Resolves lcFileName against lcFolder and returns the full path, or null if it resolves
        /// outside that folder. For example, folder "C:\app\Download" with "..\web.config" gives
        /// "C:\app\web.config", which does not start with "C:\app\Download\", so the result is
        /// null. The prefix test ignores case.
        /// </summary>
        private static string GetPathInFolder(string lcFolder, string lcFileName)
        {
            string lcBase = Path.GetFullPath(lcFolder);
            // The trailing separator stops a sibling such as "C:\app\Download2\x" from passing the
            // prefix test against "C:\app\Download".
            if (!lcBase.EndsWith(Path.DirectorySeparatorChar.ToString())) lcBase += Path.DirectorySeparatorChar;
            string lcPath = Path.GetFullPath(lcBase + lcFileName);
            return lcPath.StartsWith(lcBase, StringComparison.OrdinalIgnoreCase) ? lcPath : null;
        }

        /// <summary>
        /// Returns setDirectLimit's result with the new voucher number appended, or "01~..." text
        /// on failure. The same three-part WriteLog line is written before the posting, after the
        /// voucher, and after the limit update, so the log shows how far a call got.
        /// </summary>
        public string SetReceiptEntry(string ClientCode, string Exchange, string BankTranId, string Bankcode,
            string AccountNo, string AccountType, double Amount, string lcFirmnumber,
            string lcFinancialYear, string lcBranchId, string lcDataString, string AtomBankTranId, string AtomMerchId)
        {
            DbCommand objSql = null;
            Database objConnDb = null;

            string lcResult = null, Voucher = string.Empty, cashbankdetail = string.Empty;
            try
            {
                // The history result is stored in resp but never checked here, unlike the chat
                // methods, so a failed history entry does not stop the posting.
                string resp = OptionHistory(lcFirmnumber, ClientCode, "Daytoday    ", "Atom Save Receipt Entry", "0", "5", "",
                    lcDataString, lcFinancialYear, lcBranchId);

                WriteLog("AtomRecEntry_" + ClientCode, "Param - " + BankTranId + "-" + Bankcode + "-" + AccountNo + "-" + AtomBankTranId + "-" + AtomMerchId);

                string lcMaxTransaction = string.Empty;

                // These app settings are only defaults: when the gateway table has a row for the
                // firm, its CBANKCODE and CVOUCHERSERIES replace them.
                string lcVoucherseries = System.Configuration.ConfigurationManager.AppSettings["gcVoucherSeries"];
                string BankCode = System.Configuration.ConfigurationManager.AppSettings["AtomBankCode"];
                string lcVoucherType = "RE" + lcVoucherseries;
                DataTable loControldt = new DataTable();
                string gcBranchCode = "";
                string gcBankNarration = string.Empty;

                string pasKeyConst = "PASSWORD_KEY_PLACEHOLDER";

                string lcbanksellsql = " Select distinct TblAtompaymentgateway.Cfirmnumber as Cfirmnumber,TblAtompaymentgateway.Cmerchantid as Cmerchantid,";
                lcbanksellsql += "TblAtompaymentgateway.Ntransactionamt as Ntransactionamt,TblAtompaymentgateway.Cloginid as Cloginid,";
                // Cpassword and both signature columns go through ldbo.fn_getuniqueno with
                // pasKeyConst only when they are non-blank; blank values come back unchanged.
                lcbanksellsql += "case when nvl(trim(TblAtompaymentgateway.Cpassword), ' ') = ' ' then TblAtompaymentgateway.Cpassword else ldbo.fn_getuniqueno('" + pasKeyConst + "', TblAtompaymentgateway.Cpassword) end As Cpassword, ";
                lcbanksellsql += "TblAtompaymentgateway.Cproductid as Cproductid,TblAtompaymentgateway.Ccurrency as Ccurrency,TblAtompaymentgateway.Cchannelid as Cchannelid, ";
                lcbanksellsql += "case when nvl(trim(TblAtompaymentgateway.Csignature_Request), ' ') = ' ' then TblAtompaymentgateway.Csignature_Request else ldbo.fn_getuniqueno('" + pasKeyConst + "', TblAtompaymentgateway.Csignature_Request) end As Csignature_Request, ";
                lcbanksellsql += "case when nvl(trim(TblAtompaymentgateway.Csignature_Response), ' ') = ' ' then TblAtompaymentgateway.Csignature_Response else ldbo.fn_getuniqueno('" + pasKeyConst + "', TblAtompaymentgateway.Csignature_Response) end As Csignature_Response, ";
                lcbanksellsql += "TblAtompaymentgateway.Cdiscriminator as Cdiscriminator, ";
                lcbanksellsql += "TblAtompaymentgateway.CURL as CURL, ";
                lcbanksellsql += "TblAtompaymentgateway.CUPDATEDIRECTLIMIT as CUPDATEDIRECTLIMIT, ";
                lcbanksellsql += "TblAtompaymentgateway.CVOUCHERSERIES as CVOUCHERSERIES, TblAtompaymentgateway.cExchangecode,TblAtompaymentgateway.CBANKCODE as CBANKCODE";
                lcbanksellsql += "   from TblAtompaymentgateway TblAtompaymentgateway ";
                lcbanksellsql += "    where TblAtompaymentgateway.Cfirmnumber='" + EscapeSqlLiteral(lcFirmnumber) + "' ";

                DataTable dtbankpayment = LD_DataTable(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, lcbanksellsql);
                if (dtbankpayment != null && dtbankpayment.Rows.Count > 0)
                {
                    BankCode = Convert.ToString(dtbankpayment.Rows[0]["CBANKCODE"]);
                    lcVoucherseries = Convert.ToString(dtbankpayment.Rows[0]["CVOUCHERSERIES"]);
                    lcVoucherType = "RE" + lcVoucherseries;
                }

                // The last voucher number for this firm, year, series and RE type supplies the
                // numeric part of the new voucher number.
                string lcmaximum = " select ldbo.fn_getLastvouchernumber('" + EscapeSqlLiteral(lcFirmnumber) + "','" + EscapeSqlLiteral(lcFinancialYear) + "','" + EscapeSqlLiteral(lcVoucherseries) + "','RE') from dual";
                loControldt = LD_DataTable(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, lcmaximum);

                // Branch code comes from the client's own Ldfibs row; if none is found
                // gcBranchCode stays empty and the voucher is still posted.
                DataTable dtBranchcode = LD_DataTable(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, "Select Brcode From Ldfibs Where Firmnumber='" + EscapeSqlLiteral(lcFirmnumber) + "' and Oowncode='" + EscapeSqlLiteral(ClientCode.ToUpper()) + "'");
                if (dtBranchcode != null && dtBranchcode.Rows.Count > 0)
                {
                    gcBranchCode = dtBranchcode.Rows[0][0].ToString();
                }

                if (loControldt != null && loControldt.Rows.Count > 0)
                {
                    // Voucher number is the type padded or cut to 7 characters, then the number
                    // zero-padded to 7. Series "B1" gives "REB1   " plus "0000042" for 42, i.e.
                    // "REB1   0000042".
                    lcMaxTransaction = string.Format("{0}{1}", lcVoucherType.PadRight(7, ' ').Substring(0, 7), loControldt.Rows[0][0].ToString().PadLeft(7, '0'));
                }
                else
                {
                    // Only an empty or null result reaches this; LD_DataTable throws on database
                    // errors, which the catch handles instead.
                    return "01~Voucher Series not available in Webconfig";
                }

                string CashBankSpName = "ldbo.pk_cashbank.sp_cashbank";
                // Main record: today's date, voucher number, bank code, exchange, branch and
                // Amount as a debit, fields joined by "~" and closed by "|". The detail record
                // credits the client with the same Amount, with both Atom ids in its narration.
                // Amount is formatted with the current culture.
                Voucher = DateTime.Today.ToString("dd/MM/yyyy") + "~" + lcMaxTransaction + "~" + BankCode + "~" + Exchange + "~" + gcBranchCode +
                    "~ ~" + Amount + "~Dr~R~N~0~0~0~N~N~0~0~0~NEFT~H.O.~1~0~|";
                cashbankdetail = ClientCode + "~" + 0 + "~" + Amount + "~Cr~R~" + gcBankNarration + "~" + Bankcode + "~" + AccountNo +
                    "~Amt Rcd From Atom Tx " + AtomBankTranId + "~ With Bank Ref " + AtomMerchId + "~" + getNarration(3) + "~" + getNarration(4) +
                    "~1~N~" + BankTranId + "~|";

                string lcOperation = "I";
                string lcIsChecker = "N";
                byte[] mArrPic = null;

                // The procedure runs on its own Database object built from the stored LD user and
                // password, not on oConn.
                objUser = new UserObject();
                objUser.UserName = this.lcLDUserName;
                objUser.Password = this.lcLDPassword;
                objUser.ConnectTo = lcDataString;
                objConnDb = new ConnectDatabase(objUser).GetDatabase(objUser);
                objSql = objConnDb.GetStoredProcCommand(CashBankSpName);

                objConnDb.AddInParameter(objSql, "icfirmnumber", DbType.String, lcFirmnumber);
                objConnDb.AddInParameter(objSql, "icfinancialyear", DbType.String, lcFinancialYear);
                objConnDb.AddInParameter(objSql, "iccashbankvouchernumber", DbType.String, lcMaxTransaction);
                objConnDb.AddInParameter(objSql, "iccashbankmain", DbType.String, Voucher);
                objConnDb.AddInParameter(objSql, "iccashbankdetail", DbType.String, cashbankdetail);
                objConnDb.AddInParameter(objSql, "icuseraction", DbType.String, lcOperation);
                objConnDb.AddInParameter(objSql, "iccheckermaker", DbType.String, lcIsChecker);
                ((OracleCommand)objSql).Parameters.Add("ibimage", OracleDbType.Blob, mArrPic, System.Data.ParameterDirection.Input);
                objConnDb.AddInParameter(objSql, "icFilename", DbType.String, "");
                objConnDb.ExecuteNonQuery(objSql);

                WriteLog("AtomRecEntry_" + ClientCode, "Param - " + BankTranId + "-" + Bankcode + "-" + AccountNo + "-" + AtomBankTranId + "-" + AtomMerchId + " Voucher - " + lcMaxTransaction);
                resp = OptionHistory(lcFirmnumber, ClientCode, "Daytoday    ", "Atom Save Receipt Entry - Voucher - " + lcMaxTransaction, "0", "5", "",
                   lcDataString, lcFinancialYear, lcBranchId);
                lcResult = setDirectLimit(ClientCode, Amount, lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);

                WriteLog("AtomRecEntry_" + ClientCode, "Param - " + BankTranId + "-" + Bankcode + "-" + AccountNo + "-" + AtomBankTranId + "-" + AtomMerchId + " Voucher - " + lcMaxTransaction + " limit " + lcResult);

                // The voucher number is appended to whatever setDirectLimit returned, with no
                // separator.
                lcResult = lcResult + lcMaxTransaction;
            }
            catch (Exception Ex)
            {
                // The error text carries the message and stack trace, each after a "~".
                // WriteMessageLog also records the two voucher strings if they were already built.
                lcResult = "01~" + "Exception in Method : " + MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine + "Message : " + Ex.Message.ToString() + "~Error Trace : " + Ex.StackTrace.ToString();
                WriteLog("AtomRecEntry_" + ClientCode, "Param - " + BankTranId + "-" + Bankcode + "-" + AccountNo + "-" + AtomBankTranId + "-" + AtomMerchId + " Error - " + lcResult);
                WriteMessageLog(lcResult + Environment.NewLine + Voucher + Environment.NewLine + cashbankdetail);
                return lcResult;
            }
            finally
            {
                // Runs after the catch's early return too; only the command is disposed here.
                if (objSql != null)
                    objSql.Dispose();
            }
            return lcResult;
        }

        /// <summary>
        /// Opens the connection through Initconnection, runs lcQuery on oConn and returns the
        /// table. It throws when either the connection status or oConn.gcErrormessage does not
        /// start with "99". It does not close oConn; callers such as the chat methods do that with
        /// Kill.
        /// </summary>
        public DataTable LD_DataTable(string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString, string lcQuery)
        {
            DataTable dtb = new DataTable();
            string lcResult = Initconnection(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
            if (lcResult.Substring(0, 2) != "99") throw new Exception(lcResult);
            dtb = oConn.Ld_Datatable(lcQuery);
            lcResult = oConn.gcErrormessage;
            if (oConn.gcErrormessage.Substring(0, 2) != "99") throw new Exception(lcResult);
            return dtb;
        }

        /// <summary>
        /// Takes the next value of ldbo.SQ_clientrequestdetails and returns it as "99~n", for use
        /// as a new thread's token. If the history step fails, its result is returned unchanged. If
        /// no row comes back, the result is "01~Token not generated".
        /// </summary>
        public string generateChatToken(string tcClientcode, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            DataTable dtb = new DataTable();
            string lcResult = string.Empty;
            try
            {
                lcResult = OptionHistory(lcFirmnumber, tcClientcode, "Daytoday    ", "Generate Token No for Chat", "0", "5", "",
                    lcDataString, lcFinancialYear, lcBranchId);
                if (lcResult.Substring(0, 2) != "99") return lcResult;

                string lcQuery = "select ldbo.SQ_clientrequestdetails.nextval from dual";
                dtb = LD_DataTable(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, lcQuery);
                if (dtb != null && dtb.Rows.Count > 0) return "99~" + Convert.ToString(dtb.Rows[0][0]);
            }
            catch (Exception Ex)
            {
                // finally also runs after this return, so Kill(oConn) is called twice when an
                // exception occurs.
                Kill(oConn);
                return "01~" + Ex.Message;
            }
            finally
            {
                Kill(oConn);
            }
            return "01~Token not generated";
        }

        /// <summary>
        /// Builds a name from RandomNumber.Next(1, 1000000) followed by the UTC time of day with
        /// ":" and "." removed. For example, 4821 at 13:05:22.1234567 gives "48211305221234567".
        /// </summary>
        public string getFileName()
        {
            return string.Format("{0}{1}", RandomNumber.Next(1, 1000000), Convert.ToString(DateTime.UtcNow.TimeOfDay).Replace(":", "").Replace(".", ""));
        }
        /// <summary>
        /// Marks one token's row CLOSED for the firm and client. It returns "99~" whether or not
        /// any row matched, because the update goes through LD_DataTable and its row count is not
        /// read.
        /// </summary>
        public string ChatCloseStatus(string lcClientcode, Int64 nTokenNumber, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            DataTable dtb = new DataTable();
            string lcResult = "99~";
            try
            {
                string lcHistory = OptionHistory(lcFirmnumber, lcClientcode, "Query Data", "Chat Closed for the Token No : " + nTokenNumber, "0", "5", "",
                     lcDataString, lcFinancialYear, lcBranchId);
                if (lcHistory.Substring(0, 2) != "99") return lcHistory;

                string lcQuery = "update tblclientrequestdetails set cStatus = 'CLOSED' Where cFirmnumber='" + EscapeSqlLiteral(lcFirmnumber) + "' and cClientcode='" + EscapeSqlLiteral(lcClientcode) + "' and ntokennumber = " + nTokenNumber + " ";
                dtb = LD_DataTable(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, lcQuery);
            }
            catch (Exception Ex)
            {
                Kill(oConn);
                WriteMessageLog(Ex.Message + " - " + Ex.StackTrace);
                return "01~" + Ex.Message;
            }
            finally
            {
                Kill(oConn);
            }
            return lcResult;
        }
        /// <summary>
        /// "Summary" lists only thread roots, where token equals parent, newest first. Any other
        /// ReportType lists the replies under nTokenNumber, excluding the root itself. Each reply
        /// appears once as a client ("CL") row from the sender columns and, if it has a return
        /// date, again as an "RM" row from the return columns. The result is "99~" followed by the
        /// table as JSON.
        /// </summary>
        public string getChatDetails(string tcClientcode, Int64 nTokenNumber, string ReportType, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            DataTable dtb = new DataTable();
            string lcResult = string.Empty;
            string lcQuery = string.Empty;

            try
            {
                lcResult = OptionHistory(lcFirmnumber, tcClientcode, "Daytoday    ", "Generate Token No for Chat", "0", "5", "",
                   lcDataString, lcFinancialYear, lcBranchId);
                if (lcResult.Substring(0, 2) != "99") return lcResult;
                if (ReportType == "Summary")
                {
                    lcQuery = "select tblclientrequestdetails.ntokennumber,tblclientrequestdetails.csendermessage,tblclientrequestdetails.ddateofreceipt,tblclientrequestdetails.cFilename as cFilename,tblclientrequestdetails.cStatus as cStatus from tblclientrequestdetails tblclientrequestdetails where tblclientrequestdetails.cfirmnumber='" + EscapeSqlLiteral(lcFirmnumber) + "' and tblclientrequestdetails.cclientcode='" + EscapeSqlLiteral(tcClientcode) + "' and tblclientrequestdetails.ntokennumber=tblclientrequestdetails.nparenttokennumber Order by tblclientrequestdetails.ntokennumber desc";
                }
                else
                {

                    // RM rows put creturnmessage, dreturndate, cRMfilename and preturnimage under
                    // the sender column names. Both halves then share one layout, and the loop
                    // below treats them the same way.
                    lcQuery = "select tblclientrequestdetails.ntokennumber as ntokennumber, 'CL' as Flag, tblclientrequestdetails.nparenttokennumber as nparenttokennumber, " +
                        "tblclientrequestdetails.cmobile as cmobile,tblclientrequestdetails.nimeinumber as nimeinumber,nvl(tblclientrequestdetails.csendermessage,' ') as csendermessage,tblclientrequestdetails.ddateofreceipt as ddateofreceipt,nvl(tblclientrequestdetails.cfilename,' ') as cfilename,tblclientrequestdetails.psenderimage as psenderimage,tblclientrequestdetails.cstatus as  cstatus " +
                        "from tblclientrequestdetails where cfirmnumber='" + EscapeSqlLiteral(lcFirmnumber) + "' and tblclientrequestdetails.cclientcode='" + EscapeSqlLiteral(tcClientcode) + "' " +
                        (ReportType == "Summary" ? "  and tblclientrequestdetails.ntokennumber=tblclientrequestdetails.nparenttokennumber  " : (" and tblclientrequestdetails.nparenttokennumber=" + nTokenNumber + "  and tblclientrequestdetails.ntokennumber!=" + nTokenNumber)) +
                        " union all  select tblclientrequestdetails.ntokennumber as ntokennumber,'RM' as Flag, tblclientrequestdetails.nparenttokennumber as nparenttokennumber,tblclientrequestdetails.cmobile as cmobile,tblclientrequestdetails.nimeinumber as nimeinumber,nvl(tblclientrequestdetails.creturnmessage,' ') as csendermessage,tblclientrequestdetails.dreturndate as ddateofreceipt,nvl(tblclientrequestdetails.cRMfilename,' ') as cfilename,tblclientrequestdetails.preturnimage as psenderimage,tblclientrequestdetails.cstatus as cstatus " +
                        "from tblclientrequestdetails where cfirmnumber='" + EscapeSqlLiteral(lcFirmnumber) + "' and tblclientrequestdetails.cclientcode='" + EscapeSqlLiteral(tcClientcode) + "' " +
                        (ReportType == "Summary" ? "  and tblclientrequestdetails.ntokennumber=tblclientrequestdetails.nparenttokennumber  " : (" and tblclientrequestdetails.nparenttokennumber=" + nTokenNumber + "  and tblclientrequestdetails.ntokennumber!=" + nTokenNumber)) +
                        " and tblclientrequestdetails.dreturndate > '01-Jan-0001' order by 1,2 ";
                }
                dtb = LD_DataTable(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, lcQuery);
                if (ReportType != "Summary")
                {
                    // Each non-empty image is written to ChatFiles under its cFilename so the file
                    // can be served. Rows whose name resolves outside that folder are skipped.
                    string fileFolderPath = FolderCreater(AppDomain.CurrentDomain.BaseDirectory + "ChatFiles");
                    string ABSPath = string.Empty;
                    foreach (DataRow dr in dtb.Rows)
                    {
                        if (!String.IsNullOrWhiteSpace(Convert.ToString(dr["cFilename"])))
                        {
                            Byte[] psenderimage = dr["psenderimage"] as Byte[];
                            if (psenderimage != null && psenderimage.Length > 0)
                            {
                                ABSPath = GetPathInFolder(fileFolderPath, Convert.ToString(dr["cFilename"]));
                                if (ABSPath == null) continue;
                                FileStream fs = new FileStream(ABSPath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                                fs.Write(psenderimage, 0, psenderimage.Length);
                                fs.Close();
                                fs = null;
                            }
                        }
                    }

                    // The image column is removed before serialising, so the JSON holds only file
                    // names and text, not binary data.
                    if (dtb.Columns.Contains("psenderimage")) dtb.Columns.Remove("psenderimage");
                    dtb.AcceptChanges();
                }
                var response = DataTableToJSONWithJSONNet(dtb, null);
                lcResult = "99~" + response;
            }
            catch (Exception Ex)
            {
                Kill(oConn);
                WriteMessageLog(Ex.Message + " - " + Ex.StackTrace);
                return "01~" + Ex.Message;
            }
            finally
            {
                Kill(oConn);
            }
            return lcResult;
        }

        /// <summary>
        /// Creates the folder if it is missing and returns the same path string, so calls can be
        /// nested as in getChatDetails.
        /// </summary>
        public string FolderCreater(string fileFolderPath)
        {
            if (!(System.IO.Directory.Exists(fileFolderPath)))
            {
                //If Directory (Folder) does not exists Create it.
                System.IO.Directory.CreateDirectory(fileFolderPath);
            }
            return fileFolderPath;
        }
        /// <summary>
        /// Decodes lcBase64 and writes it to Download under lcFileName, replacing any existing
        /// file. A bad base64 string or a name outside Download returns "01~" with the exception
        /// message.
        /// </summary>
        public string UploadData(string lcBase64, string lcFileName)
        {
            string lcResult = "99~File has been Uploaded";
            try
            {
                byte[] Bytes = System.Convert.FromBase64String(lcBase64);
                string lcPath = GetPathInFolder(AppDomain.CurrentDomain.BaseDirectory + @"Download\", lcFileName);
                if (lcPath == null) throw new ArgumentException("Invalid file name");
                System.IO.File.WriteAllBytes(lcPath, Bytes);
            }
            catch (Exception Ex)
            {
                WriteMessageLog(Ex.Message + " - " + Ex.StackTrace);
                return "01~" + Ex.Message;
            }
            return lcResult;
        }
        /// <summary>
        /// Same steps as UploadData. Only the success text differs, and the error log includes the
        /// method name.
        /// </summary>
        public string ConvertBase64toFile(string lcBase64, string lcFileName)
        {
            string lcResult = "99~File has been Upload Successfully";
            try
            {
                byte[] Bytes = System.Convert.FromBase64String(lcBase64);
                string lcPath = GetPathInFolder(AppDomain.CurrentDomain.BaseDirectory + @"Download\", lcFileName);
                if (lcPath == null) throw new ArgumentException("Invalid file name");
                System.IO.File.WriteAllBytes(lcPath, Bytes);
            }
            catch (Exception Ex)
            {
                WriteMessageLog("Method " + MethodBase.GetCurrentMethod().Name + Ex.Message + " - " + Ex.StackTrace);
                return "01~" + Ex.Message;
            }
            return lcResult;
        }

        /// <summary>
        /// Adds one message to the thread rooted at ntokennumber and returns "99~" on success.
        /// CalledBy "Client" fills the sender columns and leaves dreturndate null. Any other value
        /// fills the return columns and sets dreturndate to sysdate.
        /// </summary>
        public string SendChatMessage(string tcClientcode, string lcFirmnumber, Int64 ntokennumber,
            string cmobile, string nimeinumber, string csendermessage, string AttachmentUrl, string lcBase64,
            string CalledBy, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            DataTable dtb = new DataTable();
            string lcResult = "99~";
            string lcQuery = "";
            try
            {
                byte[] psenderimage = null;

                string lcStatus = OptionHistory(lcFirmnumber, tcClientcode, "Daytoday    ", "Generate Token No for Chat", "0", "5", "",
                   lcDataString, lcFinancialYear, lcBranchId);
                if (lcStatus.Substring(0, 2) != "99") return lcStatus;

                string lcParentChildTokenNumber = "ldbo.SQ_clientrequestdetails.nextval";

                lcQuery = "select tblclientrequestdetails.ntokennumber as ntokennumber from tblclientrequestdetails where cfirmnumber='" +
                    EscapeSqlLiteral(lcFirmnumber) + "' and nparenttokennumber=" + ntokennumber;

                dtb = LD_DataTable(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString, lcQuery);
                // If no row yet has ntokennumber as its parent, the message is the thread's root
                // and reuses ntokennumber as its own token. Later messages take a new sequence
                // value inline in the INSERT. For example, the first message for token 57 is
                // stored as token 57, parent 57.
                if (dtb == null || dtb.Rows.Count == 0) lcParentChildTokenNumber = Convert.ToString(ntokennumber);


                string lcFileName = " ";

                // An attachment is saved only when both the base64 data and the file name are
                // given. Otherwise the image stays null and cFilename is stored as a single space.
                if (!String.IsNullOrWhiteSpace(lcBase64) && !String.IsNullOrWhiteSpace(AttachmentUrl))
                {
                    lcFileName = AttachmentUrl;
                    psenderimage = System.Convert.FromBase64String(lcBase64);
                    string lcPath = GetPathInFolder(AppDomain.CurrentDomain.BaseDirectory + @"Download\", AttachmentUrl);
                    if (lcPath == null) throw new ArgumentException("Invalid file name");
                    System.IO.File.WriteAllBytes(lcPath, psenderimage);
                }

                // The INSERT uses oConn.gcConn directly, so the connection is reopened here after
                // LD_DataTable.
                lcStatus = Initconnection(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
                if (lcStatus.Substring(0, 2) != "99") throw new Exception(lcStatus);

                string lcColumns = CalledBy == "Client" ? "psenderimage,csendermessage" : "preturnimage,creturnmessage";

                lcQuery = "Insert into tblclientrequestdetails (" +
                "cfirmnumber,cClientCode,ntokennumber,cmobile,nimeinumber,ddateofreceipt,dreturndate,nparenttokennumber," + lcColumns + ",cFilename) ";
                // In Oracle to_date('') yields null, which keeps client messages out of the RM
                // half in getChatDetails.
                lcQuery += "Values (:CFIRMNUMBER,:CCLIENTCODE," + lcParentChildTokenNumber +
                ",:CMOBILE,:NIMEINUMBER,sysdate," + (CalledBy == "Client" ? "to_date('')" : "sysdate") + "," + ntokennumber + ",:LBIMAGE,:CMESSAGE,:CFILENAME)";

                OracleCommand oraCommand = null;
                OracleParameter oraParam = null;
                oraCommand = new OracleCommand(lcQuery, oConn.gcConn);
                // Binding by name is needed because the parameters are added in a different order
                // from the placeholders; for example, LBIMAGE is added last but comes before
                // CMESSAGE in the statement.
                oraCommand.BindByName = true;
                oraCommand.Parameters.Add(new OracleParameter("CFIRMNUMBER", (object)lcFirmnumber ?? DBNull.Value));
                oraCommand.Parameters.Add(new OracleParameter("CCLIENTCODE", (object)tcClientcode ?? DBNull.Value));
                oraCommand.Parameters.Add(new OracleParameter("CMOBILE", (object)cmobile ?? DBNull.Value));
                oraCommand.Parameters.Add(new OracleParameter("NIMEINUMBER", (object)nimeinumber ?? DBNull.Value));
                oraCommand.Parameters.Add(new OracleParameter("CMESSAGE", (object)csendermessage ?? DBNull.Value));
                oraCommand.Parameters.Add(new OracleParameter("CFILENAME", (object)lcFileName ?? DBNull.Value));
                oraParam = new OracleParameter();
                oraParam.OracleDbType = OracleDbType.Blob;
                oraParam.ParameterName = "LBIMAGE";
                oraParam.Value = psenderimage;
                oraCommand.Parameters.Add(oraParam);
                int i = oraCommand.ExecuteNonQuery();

            }
            catch (Exception Ex)
            {
                Kill(oConn);
                WriteMessageLog(Ex.Message + " - " + Ex.StackTrace);
                return "01~" + Ex.Message;
            }
            finally
            {
                Kill(oConn);
            }
            return lcResult;
        }
    }
}
