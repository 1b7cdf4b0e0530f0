using System;
using System.Data;
using System.Reflection;
using System.Data.OleDb;
using Microsoft.Win32;
using System.Data.Common;
using System.IO;
using Oracle.ManagedDataAccess.Client;
using System.Globalization;
using Model;
using Model.Authentication;
using LdCDSLSLDll;
using Ionic.Zip;
using Newtonsoft.Json;

namespace TelteZa
{
    public partial class TelteZaClass
    {
        /// <summary>
        /// Issues a verification OTP for an inactive client. On success it returns
        /// "99~&lt;otp&gt;~&lt;q1|q2|q3&gt;~PAN Card|Aadhar Card|Voter Id|Passport~&lt;mobile&gt;",
        /// and the caller is expected to send these details back through IPVSave.
        /// </summary>
        public string IPVOtp(string tcClientcode, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            string vRtrnmz = string.Empty;
            string vRtrnmzOption, vQry;
            DataTable vDt;
            string vOTP, vMsgRetMz, vsubject, Mobile, vRtrnMsg, vRtrnEml;
            string vGetQuesions;

            try
            {
                // Logs the request in option history before any lookup. Any reply whose first two
                // characters are not "99" is passed back to the caller unchanged.
                vRtrnmzOption = OptionHistory(lcFirmnumber, tcClientcode, "Daytoday", "Inperson Verification OTP Request", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
                if (vRtrnmzOption.Substring(0, 2) != "99") { return vRtrnmzOption; }

                vQry = string.Empty;
                // The client code is right-padded to 10 characters so it matches the stored padded
                // column; for example "AB12" is compared as "AB12" followed by six spaces. Single
                // quotes are doubled so that each value stays inside its SQL literal.
                vQry = "select cStatus from tblipvdetails where cfirmnumber='" + (lcFirmnumber ?? "").Replace("'", "''") + "' and cClientcode=rpad('" + tcClientcode.Trim().Replace("'", "''") + "',10,' ') and cStatus='PENDING'";

                // Initconnection is called before each query and sets up oConn. A reply without
                // the "99" prefix ends the method with that reply.
                vRtrnmzOption = Initconnection(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
                if (vRtrnmzOption.Substring(0, 2) != "99") { return vRtrnmzOption; }
                vDt = oConn.Ld_Datatable(vQry);

                // One verification may be pending per client. Any row still in PENDING state
                // blocks a new OTP until that request is accepted or rejected.
                if (vDt != null && vDt.Rows.Count > 0) { return "01~You have already uploaded record. Please wait for Rejection or Acceptance for further Information"; }

                // Joins address, email and client detail rows for the same firm and padded client
                // code. The result columns are: 0 mobile, 1 email, 2 Active flag.
                vQry = "select accountaddressdetail.mobile, clemaildetail.email,Cldetail.Active ";
                vQry += "from accountaddressdetail, clemaildetail,Cldetail ";
                vQry += "where accountaddressdetail.firmnumber = '" + (lcFirmnumber ?? "").Replace("'", "''") + "' ";
                vQry += "and accountaddressdetail.oowncode = rpad('" + tcClientcode.Trim().Replace("'", "''") + "',10,' ') ";
                vQry += "and Cldetail.firmnumber = accountaddressdetail.firmnumber ";
                vQry += "and Cldetail.oowncode = accountaddressdetail.oowncode ";
                vQry += "and accountaddressdetail.firmnumber = clemaildetail.firmnumber ";
                vQry += "and accountaddressdetail.oowncode = Rpad(clemaildetail.oowncode,10,' ') ";
                vQry += "and clemaildetail.firmnumber = '" + (lcFirmnumber ?? "").Replace("'", "''") + "' ";
                vQry += "and clemaildetail.oowncode = Rpad('" + tcClientcode.Trim().Replace("'", "''") + "',10,' ') ";

                vRtrnmzOption = Initconnection(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
                if (vRtrnmzOption.Substring(0, 2) != "99") { return vRtrnmzOption; }
                vDt = oConn.Ld_Datatable(vQry);

                if (vDt != null && vDt.Rows.Count > 0)
                {
                    // Only clients whose Active flag is not "Y" may use this flow, so an active
                    // client is turned away here.
                    if (Convert.ToString(vDt.Rows[0][2]) == "Y") { return "01~This option only for Inactive client to Active it thru IPV system"; }
                }

                vDt.TableName = "dt";


                // Rejects the request when no row matched, or when both mobile and email are
                // blank. One of the two channels is enough to carry on.
                if (vDt == null || vDt.Rows.Count == 0 || (string.IsNullOrWhiteSpace(Convert.ToString(vDt.Rows[0][0])) && string.IsNullOrWhiteSpace(Convert.ToString(vDt.Rows[0][1])))) { return "01~Client Mobile/Email details does not exist"; }

                vsubject = Convert.ToString(vDt.Rows[0][1]);
                // The OTP comes from a cryptographic random generator. The unsigned value modulo
                // 999999, plus 1, falls between 1 and 999999. It is not zero-padded, so 42 is sent
                // as "42", not "000042".
                byte[] vOtpBytes = new byte[4];
                using (System.Security.Cryptography.RandomNumberGenerator vRng = System.Security.Cryptography.RandomNumberGenerator.Create()) { vRng.GetBytes(vOtpBytes); }
                vOTP = Convert.ToString(1 + (int)(BitConverter.ToUInt32(vOtpBytes, 0) % 999999));
                Mobile = Convert.ToString(vDt.Rows[0][0]);

                // Both results start as "99~", so a channel skipped for a blank mobile or email
                // counts as successful.
                vMsgRetMz = "99~"; vRtrnMsg = "99~";
                if (!(string.IsNullOrWhiteSpace(Mobile))) { vMsgRetMz = sendMessage("SMS", lcFirmnumber, tcClientcode, vsubject, vOTP, Mobile, "IpvOtp"); }
                if (!(string.IsNullOrWhiteSpace(vsubject))) { vRtrnMsg = sendMessage("EMAIL", lcFirmnumber, tcClientcode, vsubject, vOTP, Mobile, "IpvOtp"); }


                // The request fails only when neither message was sent. Example: with a blank
                // mobile and a failed email, vMsgRetMz stays "99~" and the method continues. With
                // both sends failing, their two replies are joined and returned.
                if (vMsgRetMz.Substring(0, 2) != "99" && vRtrnMsg.Substring(0, 2) != "99") { return vMsgRetMz + vRtrnMsg; }

                // These built-in questions are used unless tblipvquestions yields at least three
                // rows.
                vGetQuesions ="What is your name ? | What is your Age ? | Where is your birth place ?";
                vRtrnmzOption = Initconnection(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
                vDt = oConn.Ld_Datatable("select * from tblipvquestions");

                // Takes the first column of the first three rows in the order the query returns
                // them. Any further rows are ignored.
                if (vDt != null && vDt.Rows.Count >= 3) {
                    vGetQuesions = vDt.Rows[0][0] + "|" + vDt.Rows[1][0] + "|" + vDt.Rows[2][0];
                }

                // Example result: "99~483920~What is your name ? | What is your Age ? | Where is
                // your birth place ?~PAN Card|Aadhar Card|Voter Id|Passport~9876543210".
                vRtrnmz = "99~" + vOTP + "~" + vGetQuesions + "~PAN Card|Aadhar Card|Voter Id|Passport~" + Mobile;
            }
            catch (Exception ex)
            {
                // Every exception is logged with its stack trace and turned into an "01~<message>"
                // reply. Callers therefore receive a string, never an exception.
                WriteMessageLog("Method : " + MethodInfo.GetCurrentMethod().Name + "  " + ex.Message + " = " + ex.StackTrace);
                return "01~" + ex.Message;
            }
            return vRtrnmz;
        }
        /// <summary>
        /// Stores a verification request: base64 video and document payloads, the mobile number,
        /// the answered questions and the document type. Files go to disk first and the row is
        /// inserted afterwards, so a failure after the writes leaves the files in place without a
        /// row.
        /// </summary>
        public string IPVSave(string tcClientcode, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString,
            string cMobile, string cQuestions, string pVedioclip, string pVedioclipFileName, string cDocumenttype, string pUploadeddoc, string pUploadeddocFileName)
        {
            string vRtrnmz = string.Empty;

            byte[] pVideobyte;
            byte[] byUploadedbyte;
            string vRtrnmzOption, inssql;
            OracleCommand cmd;
            OracleParameter byeBlog, byUploadedSent;
            int rowsaffected;

            try
            {
                // A payload or file name left blank keeps its byte array null. It is then bound as
                // a null BLOB in the insert.
                pVideobyte = null; byUploadedbyte = null;

                vRtrnmzOption = OptionHistory(lcFirmnumber, tcClientcode, "Daytoday", "Inperson Verification Saved", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
                if (vRtrnmzOption.Substring(0, 2) != "99") { return vRtrnmzOption; }

                // The video is saved only when both the payload and its file name are present,
                // using the file name exactly as given. Invalid base64 throws and ends in the
                // catch.
                if (!(string.IsNullOrWhiteSpace(pVedioclip)) && !(string.IsNullOrWhiteSpace(pVedioclipFileName))){
                    pVideobyte = Convert.FromBase64String(pVedioclip);
                    System.IO.File.WriteAllBytes(GetIpvUploadPath(pVedioclipFileName), pVideobyte);
                }

                if (!(string.IsNullOrWhiteSpace(pUploadeddoc)) && !(string.IsNullOrWhiteSpace(pUploadeddocFileName)))
                {
                    byUploadedbyte = Convert.FromBase64String(pUploadeddoc);
                    // The document name is prefixed with the client code. For example, client
                    // "C001" with "pan.jpg" becomes "C001pan.jpg" under Download.
                    System.IO.File.WriteAllBytes(GetIpvUploadPath(tcClientcode + pUploadeddocFileName), byUploadedbyte);
                }

                vRtrnmzOption = Initconnection(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
                // Unlike IPVOtp, a failed connection is thrown so the catch logs it and returns
                // "01~<reply>".
                if (vRtrnmzOption.Substring(0, 2) != "99") { throw new Exception(vRtrnmzOption); }

                // Only the extension is stored in cimagefiletype. For example, "scan.PDF" becomes
                // ".PDF", and a name without an extension gives an empty string.
                if (!(string.IsNullOrWhiteSpace(pUploadeddocFileName))) { pUploadeddocFileName = System.IO.Path.GetExtension(pUploadeddocFileName); }

                inssql = "Insert into tblipvdetails (cfirmnumber,cClientCode,cmobile,cQuestions,pVideoclip,cDocumenttype,pUploadeddoc,ddateofreceipt,ccheckerremarks,dcheckerdate,cimagefiletype) ";
                // ddateofreceipt takes the database time. ccheckerremarks gets a single space, and
                // to_date('') yields null in Oracle because an empty string is null there, so the
                // checker fields start unset.
                inssql += "Values (:LBFIRM,:LBCLIENT,:LBMOBILE,:LBQUESTIONS,:LBVEDIO,:LBDOCTYPE,:LBUPLOADDOC,sysdate,' ',to_date(''),:LBFILETYPE)";

                cmd = null; byeBlog = null;
                cmd = new OracleCommand(inssql, oConn.gcConn);
                // Binding by name matters because parameters are added in a different order from
                // the placeholders; LBDOCTYPE, for instance, is added before LBVEDIO. Positional
                // binding would put values in the wrong columns.
                cmd.BindByName = true;
                cmd.Parameters.Add("LBFIRM", (object)lcFirmnumber ?? DBNull.Value);
                cmd.Parameters.Add("LBCLIENT", (object)tcClientcode ?? DBNull.Value);
                cmd.Parameters.Add("LBMOBILE", (object)cMobile ?? DBNull.Value);
                cmd.Parameters.Add("LBQUESTIONS", (object)cQuestions ?? DBNull.Value);
                cmd.Parameters.Add("LBDOCTYPE", (object)cDocumenttype ?? DBNull.Value);
                cmd.Parameters.Add("LBFILETYPE", (object)pUploadeddocFileName ?? DBNull.Value);
                // The binary payloads need an explicit Blob type, so they are built as
                // OracleParameter objects instead of going through the plain Add overload.
                byeBlog = new OracleParameter();
                byeBlog.OracleDbType = OracleDbType.Blob;
                byeBlog.ParameterName = "LBVEDIO";
                byeBlog.Value = pVideobyte;
                cmd.Parameters.Add(byeBlog);

                byUploadedSent = null;
                byUploadedSent = new OracleParameter();

                byUploadedSent.OracleDbType = OracleDbType.Blob;
                byUploadedSent.ParameterName = "LBUPLOADDOC";
                byUploadedSent.Value = byUploadedbyte;
                cmd.Parameters.Add(byUploadedSent);

                rowsaffected = cmd.ExecuteNonQuery();

                // The reply does not depend on the affected-row count. Any insert that does not
                // throw reports success.
                vRtrnmz = "99~IPV Request has been register successfully";
            }
            catch (Exception ex)
            {
                WriteMessageLog("Method : " + MethodInfo.GetCurrentMethod().Name + "  " + ex.Message + " = " + ex.StackTrace);
                return "01~" + ex.Message;
            }
            return vRtrnmz;
        }
        /// <summary>
        /// Resolves a file name to a full path inside the Download folder under the application
        /// base directory. It throws ArgumentException when the name resolves outside that folder
        /// or to the folder itself.
        /// </summary>
        private static string GetIpvUploadPath(string fileName)
        {
            string baseDir = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory + "Download\\");
            string fullPath = Path.GetFullPath(baseDir + fileName);
            // Example: "..\\web.config" resolves to the base directory itself, which fails the
            // prefix test, and an empty name resolves to Download\\ itself, which fails the length
            // test. The comparison ignores case, matching Windows path rules.
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) || fullPath.Length <= baseDir.Length)
            {
                throw new ArgumentException("Invalid file name");
            }
            return fullPath;
        }
        /// <summary>
        /// Returns "99~dd/mm/yyyy" with the latest holding date for the firm, using the caller's
        /// own login, or "01~Date Not Found". When the connection fails, it only logs and returns
        /// an empty string.
        /// </summary>
        public string GetHoldingDate(string p_LoginName, string p_Password, int p_nfirmnumber, string p_cClientCode)
        {
            string InParams = p_LoginName + "," + p_Password + "," + p_nfirmnumber + "," + p_cClientCode + "," + lcBELMERADataString;
            string lcRetMsg = "";
            string lcHoldingdate = "";
            string lcSql;
            // objUser is a shared instance field and is replaced on every call, so it holds the
            // credentials of the latest request.
            objUser = new UserObject();
            objUser.UserName = p_LoginName;
            objUser.Password = p_Password;
            objUser.ConnectTo = lcBELMERADataString;
            ConnectDatabase lObjConnectDatabase = new ConnectDatabase(objUser);
            DbDataReader lDR = null;
            if (lObjConnectDatabase.ConnectToDatabase())
            {
                try
                {
                    // MAX over dates where NTRANSACTIONEXIST is 0 gives one row even when nothing
                    // matches, with a null value. That null reads as "" and is reported as Date
                    // Not Found by the branch below.
                    lcSql = "select to_char(max(dholdingdate),'dd/mm/yyyy') ";
                    lcSql = lcSql + "from tbldatesnew ";
                    lcSql = lcSql + "where tbldatesnew.nfirmnumber = " + p_nfirmnumber;
                    lcSql = lcSql + " and tbldatesnew.NTRANSACTIONEXIST = 0 ";
                    lDR = lObjConnectDatabase.GetDataReader(lcSql);
                    if (lDR.HasRows)
                    {
                        lDR.Read();
                        lcHoldingdate = lDR[0].ToString();
                        if (lcHoldingdate == "")
                        {
                            lcRetMsg = "01~Date Not Found";
                        }
                        else
                        {
                            lcRetMsg = "99~" + lcHoldingdate;
                        }
                    }
                    else
                    {
                        lcRetMsg = "01~Date Not Found";
                    }
                }
                catch (Exception ex)
                {
                    // The exception message and stack trace go into the reply as well as the log.
                    lcRetMsg = "01~Exception in Method : " + MethodInfo.GetCurrentMethod().Name + "~" + Environment.NewLine + "Message : " + ex.Message.ToString() + "~Error Trace : " + ex.StackTrace.ToString();
                    WriteMessageLog(lcRetMsg);
                }
            }
            else
            {
                WriteMessageLog("Could not connect to DPCDSL DatabaseCDSL Connect String : " + lcBELMERADataString);
            }



            return lcRetMsg;
        }

        /// <summary>
        /// Builds a JSON holding report for one client as of p_cHoldingdate, priced at the firm's
        /// last closing date. It returns the DAL's JSON string directly, with no "99~" prefix, and
        /// returns "01~Error : ..." only when an exception occurs.
        /// </summary>
        public string GetClientHoldingReportnew(string p_LoginName, string p_Password, int p_nfirmnumber, string p_cHoldingdate
           , bool p_bShowValue, string p_cClientCode, string p_cFinancialyear)
        {
            UserSC objUsernew = new UserSC();
            string lcRetMsg = "";
            string lcholding = "";
            string lcHoldingdateclosing = "";
            string lcjson = "";

            string InParams = p_LoginName + "," + p_Password + "," + p_nfirmnumber + "," + p_cHoldingdate + "," + p_bShowValue + "," + p_cClientCode + "," + p_cFinancialyear;
            objUsernew.DataString = (lcBELMERADataString);
            objUsernew.LoginName = p_LoginName;
            // The DAL user receives the encrypted form of the password, while the date lookup
            // below connects with the configured lcBelmeRaUserName credentials instead.
            objUsernew.Password = EncryptionUtility.Encrypt(p_Password);

            Model.Reports.HoldingSC objHoldingSC;
            DataSet dsHolding = new DataSet();
            DbDataReader lDR = null;

            DateTime pHoldingDate;
            pHoldingDate = default(DateTime);

            DateTime pMarketDate;
            pMarketDate = default(DateTime);

            DAL.Reports.ReportHoldingDAL objDALHoldingDAl = new DAL.Reports.ReportHoldingDAL(objUsernew);
            try
            {
                // Dates must be exactly dd/MM/yyyy, for example "05/04/2024". Any other form
                // throws FormatException and ends in the catch.
                pHoldingDate = DateTime.ParseExact(p_cHoldingdate, "dd/MM/yyyy", new CultureInfo("en-US"));

                objUser = new UserObject();
                objUser.UserName = lcBelmeRaUserName;
                objUser.Password = lcBelmeRaPassword;
                objUser.ConnectTo = lcBELMERADataString;
                ConnectDatabase lObjConnectDatabase = new ConnectDatabase(objUser);
                string lcSql;
                if (lObjConnectDatabase.ConnectToDatabase())
                {
                    // The market date for valuation is the firm's latest dlastclosingdate from
                    // tblparameter.
                    lcSql = "select to_char(max(dlastclosingdate),'dd/mm/yyyy') ";
                    lcSql = lcSql + "from tblparameter ";
                    lcSql = lcSql + "where tblparameter.nfirmnumber = " + p_nfirmnumber;

                    lDR = lObjConnectDatabase.GetDataReader(lcSql);
                    if (lDR.HasRows)
                    {
                        lDR.Read();
                        lcHoldingdateclosing = lDR[0].ToString();
                        // An empty closing date sets lcRetMsg, but the ParseExact below then
                        // throws on "" and the catch returns the error. On success lcRetMsg is not
                        // returned at all.
                        if (lcHoldingdateclosing == "")
                        {
                            lcRetMsg = "01~Date Not Found";
                        }
                        pMarketDate = DateTime.ParseExact(lcHoldingdateclosing, "dd/MM/yyyy", new CultureInfo("en-US"));
                        lDR.Close();
                    }
                    else
                    {
                        // Without a row, the holding date is also used as the market date. If the
                        // connection itself fails, pMarketDate keeps its default value.
                        pMarketDate = DateTime.ParseExact(p_cHoldingdate, "dd/MM/yyyy", new CultureInfo("en-US"));
                        lcRetMsg = "01~Date Not Found";
                    }
                }

                // Builds the report criteria for a single client: the from and to client IDs are
                // both the given code, all include and exclude filters are off, exchange code is
                // "11", and the report is ordered by code.
                objHoldingSC = new Model.Reports.HoldingSC();
                objHoldingSC.NFIRMNUMBER = p_nfirmnumber;
                objHoldingSC.IsClientList = false;
                objHoldingSC.ExcludeDigital = false;
                objHoldingSC.ExcludeEasy = false;
                objHoldingSC.ExcludePoa = false;
                objHoldingSC.IncludeDigital = false;
                objHoldingSC.IncludeEasy = false;
                objHoldingSC.IncludePoa = false;
                objHoldingSC.IsLedgerBalance = false;
                objHoldingSC.IsNoholding = false;
                objHoldingSC.IsPermanentAddress = false;
                objHoldingSC.ShowPledgeHolding = false;
                objHoldingSC.SHOWVALUATION = p_bShowValue;
                objHoldingSC.CBRANCHCODE = "";
                objHoldingSC.CFROMCLIENTID = p_cClientCode;
                objHoldingSC.CTOCLIENTID = p_cClientCode;
                objHoldingSC.CFROMCLIENTNAME = "";
                objHoldingSC.CTOCLIENTNAME = "";
                objHoldingSC.UDSClients = "";
                objHoldingSC.DMARKETDATE = pMarketDate;
                objHoldingSC.CEXCHANGE = "11";
                objHoldingSC.CFROMFAMILYCODE = "";
                objHoldingSC.CTOFAMILYCODE = "";
                objHoldingSC.FinancialYear = p_cFinancialyear;
                objHoldingSC.FiredFrom = "Mobile";
                objHoldingSC.DFROMDATE = pHoldingDate;
                objHoldingSC.LocalOutputFolder = "";
                // Json output lets MobileHolding return the report as a string instead of a
                // DataSet.
                objHoldingSC.REPORTOUTPUTTYPE = Model.Reports.ReportOutputType.Json;
                objHoldingSC.ALPHA = false;
                objHoldingSC.CODE = true;
                objHoldingSC.NONE = false;
                objHoldingSC.cHoldnm = "HoldingNew";
                objHoldingSC.ISNEWRATE = true;
                objDALHoldingDAl = new DAL.Reports.ReportHoldingDAL(objUsernew);
                lcjson = objDALHoldingDAl.MobileHolding(objHoldingSC);
            }
            catch (Exception ex)
            {
                lcRetMsg = "01~Error : " + ex.Message + "Method : " + MethodInfo.GetCurrentMethod().Name;
                WriteMessageLog("Exception : " + ex.StackTrace.ToString() + " " + ex.Message.ToString());
                objDALHoldingDAl = null;
                return lcRetMsg;
            }
            objDALHoldingDAl = null;
            return lcjson;
        }
        /// <summary>
        /// Produces a client's holding report. The DataSet, company details, report note,
        /// connection string and closing date are returned through ref parameters, and the same
        /// data is written to an XML file under Download. It returns
        /// "99~&lt;fileName&gt;~&lt;json&gt;~&lt;total&gt;" on success.
        /// </summary>
        public string GetClientHoldingReport(string p_LoginName, string p_Password, int p_nfirmnumber, string p_cHoldingdate, bool p_bShowValue, string p_cClientCode, string p_cFinancialyear
            , ref DataSet loCDSLHolding, ref DataTable loCompanyDetails, ref string lcReportNote, ref string lcCDSLDataString, ref string lcClosingDate)
        {

            UserSC objUsernew = new UserSC();
            string lcRetMsg = "";
            string lcjson = "";
            int nfirmnumber = 1;
            double lnAmount = 0.00;
            string lcFileName = "";

            string InParams = p_LoginName + "," + p_Password + "," + p_nfirmnumber + "," + p_cHoldingdate + "," + p_bShowValue + "," + p_cClientCode + "," + p_cFinancialyear;
            objUsernew.DataString = (lcBELMERADataString);
            objUsernew.LoginName = p_LoginName;
            objUsernew.Password = EncryptionUtility.Encrypt(p_Password);
            // The caller gets the connection string the report used through this ref parameter.
            lcCDSLDataString = (lcBELMERADataString);

            string lcsql = "";
            Model.Reports.HoldingSC objHoldingSC;
            DataSet dsHolding = new DataSet();
            DbDataReader lDR = null;

            DateTime pHoldingDate;
            pHoldingDate = default(DateTime);

            DateTime pMarketDate;
            pMarketDate = default(DateTime);

            // The daily hit is recorded with firm number 1, because the real firm is only resolved
            // further down. Its reply is kept in lcRetMsg until a later step overwrites it.
            lcRetMsg = updateLddailyhit(nfirmnumber.ToString(), p_cClientCode, "Holding", "CDSL-Client Holding Report");
            DAL.Reports.ReportHoldingDAL objDALHoldingDAl = new DAL.Reports.ReportHoldingDAL(objUsernew);
            try
            {
                pHoldingDate = DateTime.ParseExact(p_cHoldingdate, "dd/MM/yyyy", new CultureInfo("en-US"));

                objUser = new UserObject();
                objUser.UserName = lcBelmeRaUserName;
                objUser.Password = lcBelmeRaPassword;
                objUser.ConnectTo = lcBELMERADataString;
                ConnectDatabase lObjConnectDatabase = new ConnectDatabase(objUser);

                if (lObjConnectDatabase.ConnectToDatabase())
                {
                    // The closing date is handed back through lcClosingDate and becomes the market
                    // date of the report.
                    lcsql = "select to_char(max(dlastclosingdate),'dd/mm/yyyy') ";
                    lcsql = lcsql + "from tblparameter ";
                    lcsql = lcsql + "where tblparameter.nfirmnumber = " + p_nfirmnumber;

                    lDR = lObjConnectDatabase.GetDataReader(lcsql);
                    if (lDR.HasRows)
                    {
                        lDR.Read();
                        lcClosingDate = lDR[0].ToString();
                        if (lcClosingDate == "")
                        {
                            lcRetMsg = "01~Date Not Found";
                        }
                        pMarketDate = DateTime.ParseExact(lcClosingDate, "dd/MM/yyyy", new CultureInfo("en-US"));
                        lDR.Close();
                    }
                    else
                    {
                        // Without a closing-date row, the holding date becomes the market date.
                        // lcRetMsg is still set, and the firm lookup below does not reset it, so
                        // the method returns at the Date Not Found check.
                        pMarketDate = DateTime.ParseExact(p_cHoldingdate, "dd/MM/yyyy", new CultureInfo("en-US"));
                        lcRetMsg = "01~Date Not Found";
                    }

                    // The firm is found by matching ndpid with six characters of the client code
                    // starting at position 3. For example, "1203450000012345" gives "034500", then
                    // 34500.
                    lcsql = "select tblcompany.nfirmnumber from tblcompany where tblcompany.ndpid = to_number(substr('" + (p_cClientCode ?? "").Replace("'", "''") + "',3,6))";

                    lDR = lObjConnectDatabase.GetDataReader(lcsql);
                    if (lDR.HasRows)
                    {
                        lDR.Read();
                        // Convert.ToInt16 throws OverflowException for firm numbers above 32767,
                        // which ends in the general catch. A value of 0 is treated as not found.
                        nfirmnumber = Convert.ToInt16(lDR[0].ToString());
                        if (nfirmnumber == 0)
                        {
                            lcRetMsg = "01~Date Not Found";
                        }
                        lDR.Close();
                    }
                    else
                    {
                        lcRetMsg = "01~Date Not Found";
                    }
                }
                else
                    lcRetMsg = "01~Date Not Found";
                // Any of the lookup failures above returns "01~Date Not Found" before option
                // history or the report runs.
                if (lcRetMsg == "01~Date Not Found")
                    return lcRetMsg;

                LdCDSLSLDll.ValidateConnection objVlidate = new LdCDSLSLDll.ValidateConnection();
                // Option history is written over the report DAL's own database connection. Only a
                // reply of exactly "99" lets the report run.
                objVlidate.OraConnection = objDALHoldingDAl.currentDatabase;

                /*Option History*/
                lcRetMsg = objVlidate.OptionHistory(nfirmnumber, p_cClientCode, "Holding", "Client Holding", 0, 5, "Mobile");
                objVlidate = null;
                // Option History Logic End 
                if (lcRetMsg == "99")
                {
                    // Criteria match GetClientHoldingReportnew except that the firm comes from the
                    // lookup, the output is a DataSet and IsNewClosingRate is set.
                    objHoldingSC = new Model.Reports.HoldingSC();
                    objHoldingSC.NFIRMNUMBER = nfirmnumber;
                    objHoldingSC.IsClientList = false;
                    objHoldingSC.ExcludeDigital = false;
                    objHoldingSC.ExcludeEasy = false;
                    objHoldingSC.ExcludePoa = false;
                    objHoldingSC.IncludeDigital = false;
                    objHoldingSC.IncludeEasy = false;
                    objHoldingSC.IncludePoa = false;
                    objHoldingSC.IsLedgerBalance = false;
                    objHoldingSC.IsNoholding = false;
                    objHoldingSC.IsPermanentAddress = false;
                    objHoldingSC.ShowPledgeHolding = false;
                    objHoldingSC.SHOWVALUATION = p_bShowValue;
                    objHoldingSC.CBRANCHCODE = "";
                    objHoldingSC.CFROMCLIENTID = p_cClientCode;
                    objHoldingSC.CTOCLIENTID = p_cClientCode;
                    objHoldingSC.CFROMCLIENTNAME = "";
                    objHoldingSC.CTOCLIENTNAME = "";
                    objHoldingSC.UDSClients = "";
                    objHoldingSC.DMARKETDATE = pMarketDate;
                    objHoldingSC.CEXCHANGE = "11";
                    objHoldingSC.CFROMFAMILYCODE = "";
                    objHoldingSC.CTOFAMILYCODE = "";
                    objHoldingSC.FinancialYear = p_cFinancialyear;
                    objHoldingSC.FiredFrom = "Mobile";
                    objHoldingSC.DFROMDATE = pHoldingDate;
                    objHoldingSC.LocalOutputFolder = "";
                    objHoldingSC.REPORTOUTPUTTYPE = Model.Reports.ReportOutputType.Dataset;
                    objHoldingSC.ALPHA = false;
                    objHoldingSC.CODE = true;
                    objHoldingSC.NONE = false;
                    objHoldingSC.cHoldnm = "HoldingNew";
                    objHoldingSC.ISNEWRATE = true;
                    objHoldingSC.IsNewClosingRate = true;
                    objDALHoldingDAl = new DAL.Reports.ReportHoldingDAL(objUsernew);
                    dsHolding = objDALHoldingDAl.GetClientHoldingReport(objHoldingSC);
                    loCompanyDetails = objDALHoldingDAl.MobCompanyDet(nfirmnumber);
                    // The report note is read from the TblReportNote table of the returned
                    // DataSet, so that table must be present in it.
                    lcReportNote = objDALHoldingDAl.GetReportsNotes(dsHolding.Tables["TblReportNote"], "");
                    loCDSLHolding = dsHolding;
                    // Table index 1 holds the holding rows. It is serialized to JSON for the
                    // reply, and a null-filled copy is used for the total.
                    lcjson = DataTableToJSONWithJSONNet(dsHolding.Tables[1], null);
                    DataTable dtnew = GetNullFilledDataTableForXML(dsHolding.Tables[1]);
                    // NAMT is summed, skipping blank values. For example, 100.5, blank and 200
                    // give 300.5, which is returned as the last field.
                    for (int i = 0; i < dtnew.Rows.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(dtnew.Rows[i]["NAMT"].ToString()))
                        {
                            lnAmount = lnAmount + Convert.ToDouble(dtnew.Rows[i]["NAMT"]);
                        }
                    }
                    // The random suffix keeps requests from overwriting each other's files. The
                    // XML includes its schema, and fnZipData gets the base name without ".xml".
                    lcFileName = "ClHolding" + GetRandomFileName();
                    string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", lcFileName + ".xml");
                    dsHolding.WriteXml(path, XmlWriteMode.WriteSchema);
                    fnZipData(lcFileName);
                    objDALHoldingDAl = null;
                    dsHolding = null;
                    lcRetMsg = "99";
                    objDALHoldingDAl = null;
                }
                // When option history does not return "99", its reply is sent with empty file name
                // and JSON fields and a zero total, for example "01~~~0".
                return lcRetMsg + "~" + lcFileName + "~"  + lcjson + "~" + lnAmount;
            }
            catch (CustomException csEx)
            {
                // CustomException must be caught before Exception. Its reply carries the fault
                // detail's stack trace instead of the exception message.
                lcRetMsg = "01~DAL Error : " + csEx.FaultDetail.ExceptionStackTrace.ToString() + "Method : " + MethodInfo.GetCurrentMethod().Name;
                WriteMessageLog("Custom Exception : " + csEx.StackTrace.ToString() + " " + csEx.Message.ToString());
                objDALHoldingDAl = null;
                return lcRetMsg;
            }
            catch (Exception ex)
            {
                lcRetMsg = "01~Error : " + ex.Message + "Method : " + MethodInfo.GetCurrentMethod().Name;
                WriteMessageLog("Exception : " + ex.StackTrace.ToString() + " " + ex.Message.ToString());
                objDALHoldingDAl = null;
                return lcRetMsg;
            }
        }

        /// <summary>
        /// Produces a client's transaction statement between two dd/MM/yyyy dates. The DataSet,
        /// company details, report note and connection string are returned through ref parameters,
        /// the data is written to XML under Download, and it returns
        /// "99~&lt;fileName&gt;~&lt;json&gt;".
        /// </summary>
        public string GetClientTransactionReport(string p_LoginName, string p_Password, int p_nfirmnumber, string p_cTransactionDateFrom, string p_cTransactionDateTo
                  , string p_cClientCode, string p_cFinancialyear,ref DataSet loCDSLTransaction, ref DataTable loCompanyDetails, ref string lcReportNote, ref string lcCDSLDataString)
        {
            UserSC objUsernew = new UserSC();
            string lcRetMsg = "";
            string lcjson = "";
            string lcsql = "";
            int nfirmnumber = 1;
            string lcFileName = "";
            objUsernew.DataString = (lcBELMERADataString);
            objUsernew.LoginName = p_LoginName;
            objUsernew.Password = EncryptionUtility.Encrypt(p_Password);
            lcCDSLDataString = (lcBELMERADataString);

            Model.Reports.TransactionSC objTransaction;
            DataSet dsTransaction = new DataSet();
            DbDataReader lDR = null;

            DateTime pHoldingDate;
            pHoldingDate = default(DateTime);

            DateTime pMarketDate;
            pMarketDate = default(DateTime);

            // As in the holding report, the hit is logged with firm number 1 before the real firm
            // is known.
            lcRetMsg = updateLddailyhit(nfirmnumber.ToString(), p_cClientCode, "Transactio", "CDSL-Client Transactions");
            objUser = new UserObject();
            objUser.UserName = lcBelmeRaUserName;
            objUser.Password = lcBelmeRaPassword;
            objUser.ConnectTo = lcBELMERADataString;
            ConnectDatabase lObjConnectDatabase = new ConnectDatabase(objUser);
            // The connection and firm lookup run before the try block, so exceptions here, such as
            // an Int16 overflow, reach the caller instead of becoming an "01~" reply.
            if (lObjConnectDatabase.ConnectToDatabase())
            {
                // Uses the same firm lookup as the holding report: ndpid is matched with six
                // characters of the client code from position 3.
                lcsql = "select tblcompany.nfirmnumber from tblcompany where tblcompany.ndpid = to_number(substr('" + (p_cClientCode ?? "").Replace("'", "''") + "',3,6))";

                lDR = lObjConnectDatabase.GetDataReader(lcsql);
                if (lDR.HasRows)
                {
                    lDR.Read();
                    nfirmnumber = Convert.ToInt16(lDR[0].ToString());
                    if (nfirmnumber == 0)
                    {
                        lcRetMsg = "01~Date Not Found";
                    }
                    lDR.Close();
                }
                else
                {
                    lcRetMsg = "01~Date Not Found";
                }
            }
            else
                lcRetMsg = "01~Date Not Found";
            // A failed connection, no matching row or a firm of 0 all end here with "01~Date Not
            // Found".
            if (lcRetMsg == "01~Date Not Found")
                return lcRetMsg;
            DAL.Reports.ReportTranStDAL objDALTransaction = new DAL.Reports.ReportTranStDAL(objUsernew);
            try
            {
                // pHoldingDate and pMarketDate are reused here as the from and to dates of the
                // statement. Both must parse as dd/MM/yyyy.
                pHoldingDate = DateTime.ParseExact(p_cTransactionDateFrom, "dd/MM/yyyy", new CultureInfo("en-US"));
                pMarketDate = DateTime.ParseExact(p_cTransactionDateTo, "dd/MM/yyyy", new CultureInfo("en-US"));

                LdCDSLSLDll.ValidateConnection objVlidate = new LdCDSLSLDll.ValidateConnection();
                // Option history is written over the transaction DAL's connection and gates the
                // report on a reply of exactly "99".
                objVlidate.OraConnection = objDALTransaction.currentDatabase;

                /*Option History*/
                lcRetMsg = objVlidate.OptionHistory(nfirmnumber, p_cClientCode, "Transactions", "Client Transactions", 0, 5, "Mobile");
                objVlidate = null;
                // Option History Logic End 
                if (lcRetMsg == "99")
                {
                    // Criteria cover one client across every holding and the entire ISIN range, so
                    // FromIsin and ToIsin are left empty, and the form name is "TranMobile".
                    objTransaction = new Model.Reports.TransactionSC();
                    objTransaction.NFIRMNUMBER = nfirmnumber;
                    objTransaction.IsClientList = false;
                    objTransaction.ExcludeDigital = false;
                    objTransaction.ExcludeEasy = false;
                    objTransaction.IncludeDigital = false;
                    objTransaction.IncludeEasy = false;
                    objTransaction.IsLedgerBalance = false;
                    objTransaction.IsPermanentAddress = false;
                    objTransaction.CBRANCHCODE = "";
                    objTransaction.CFROMCLIENTID = p_cClientCode;
                    objTransaction.CTOCLIENTID = p_cClientCode;
                    objTransaction.CFROMCLIENTNAME = "";
                    objTransaction.CTOCLIENTNAME = "";
                    objTransaction.UDSClients = "";
                    objTransaction.CFROMFAMILYCODE = "";
                    objTransaction.CTOFAMILYCODE = "";
                    objTransaction.FinancialYear = p_cFinancialyear;
                    objTransaction.AllHolding = true;
                    objTransaction.EntireIsin = true;
                    objTransaction.FromIsin = "";
                    objTransaction.ToIsin = "";
                    objTransaction.DFROMDATE = pHoldingDate;
                    objTransaction.DTODATE = pMarketDate;
                    objTransaction.IsPermanentAddress = false;
                    objTransaction.REPORTOUTPUTTYPE = Model.Reports.ReportOutputType.Dataset;
                    objTransaction.ALPHA = false;
                    objTransaction.CODE = true;
                    objTransaction.NONE = false;
                    objTransaction.CFORMNAME = "TranMobile";
                    objDALTransaction = new DAL.Reports.ReportTranStDAL(objUsernew);
                    dsTransaction =  objDALTransaction.GetClientTranStReport(objTransaction);
                    loCDSLTransaction = dsTransaction;
                    // Table index 1 supplies the JSON rows. Unlike the holding report, no total is
                    // computed and the null-filled copy is not used further.
                    lcjson = DataTableToJSONWithJSONNet(dsTransaction.Tables[1], null);
                    DataTable dtnew = GetNullFilledDataTableForXML(dsTransaction.Tables[1]);
                    loCompanyDetails = objDALTransaction.MobCompanyDet(nfirmnumber);
                    lcReportNote = objDALTransaction.GetReportsNotes(dsTransaction.Tables["TblReportNote"], ""); 
                    lcFileName = "ClientTran" + GetRandomFileName();
                    string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", lcFileName + ".xml");
                    dsTransaction.WriteXml(path, XmlWriteMode.WriteSchema);
                    fnZipData(lcFileName);
                    objDALTransaction = null;
                    dsTransaction = null;
                    lcRetMsg = "99";
                }
                // The reply has three fields, not the holding report's four. If option history
                // refuses, it comes back as "<reply>~~".
                return lcRetMsg + "~" + lcFileName + "~" + lcjson;
            }
            catch (CustomException csEx)
            {
                // Exceptions from the DAL inside the try are logged and returned as "01~" replies,
                // the same way the holding report handles them.
                lcRetMsg = "01~DAL Error : " + csEx.FaultDetail.ExceptionStackTrace.ToString() + "Method : " + MethodInfo.GetCurrentMethod().Name;
                WriteMessageLog("Custom Exception : " + csEx.StackTrace.ToString() + " " + csEx.Message.ToString());
                objDALTransaction = null;
                return lcRetMsg;
            }
            catch (Exception ex)
            {
                lcRetMsg = "01~Error : " + ex.Message + "Method : " + MethodInfo.GetCurrentMethod().Name;
                WriteMessageLog("Exception : " + ex.StackTrace.ToString() + " " + ex.Message.ToString());
                objDALTransaction = null;
                return lcRetMsg;
            }
        }
       
    }
}
