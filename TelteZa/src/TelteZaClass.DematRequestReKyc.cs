/*
 * Handles the client requests of the R-Ekyc module: saving demat delivery requests, reporting
 * their status, checking and changing a client's mobile or email, sending OTPs, and reading or
 * updating KYC data with its document and PDF steps. Each public method first calls OptionHistory
 * with the "R-Ekyc    " code and a label, and does its work only when that reply starts with "99".
 * The work runs against the shared oConn connection, directly or through EkycData and clientlevel
 * helpers. Those helpers often report status in oConn.gcErrormessage rather than by return value.
 * Replies are strings of the form "99~payload" on success and "01~reason" on failure. On their
 * normal exit the methods pass oConn to Kill, and GetSecureRandomNumber supplies OTP digits.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TelteZa
{
    public partial class TelteZaClass
    {
        /// <summary>
        /// Saves one or more demat delivery requests in a single database transaction, so either
        /// every request is stored or none is. tcRequestupdatesting holds requests separated by
        /// '|', each with 13 '~'-separated fields. It returns "99~Success" after the commit,
        /// "01~reason" on any failure, and an empty string when OptionHistory does not answer "99".
        /// It disconnects and kills oConn on every path that reaches the end.
        /// </summary>
        public String SaveDematdelrequest(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcClientcode, string tdTransactiondate, string tcRequestupdatesting)
        {
            string result = "", lcCheck = "";
            string lcSql = string.Empty;
            // The transaction date must be exactly dd/MM/yyyy. This parse sits outside the try
            // block, so a malformed date throws straight out of the method without a "01~" reply.
            // The value is the default request date and may be replaced by the cutoff check below.
            System.DateTime value = DateTime.ParseExact(tdTransactiondate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"));

            System.Data.Common.DbCommand dbCommand = null;
            Database db = null;
            DataTable dt = new DataTable();

            // This is the gate call. Its reply must start with "99" for any request to be saved;
            // otherwise lcCheck stays empty.
            result = OptionHistory(lcFirmNumber, tcClientcode, "R-Ekyc    ", "Demat Delivery Request Save", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            if (result.Substring(0, 2) == "99")
            {
                // The transaction is opened on oConn's connection and passed to every
                // stored-procedure call below. It is committed only after the last request
                // succeeds.
                System.Data.Common.DbTransaction transaction = oConn.gcConn.BeginTransaction();

                try
                {
                    // A blank request string gives a "01~" reply, and no stored procedure is run.
                    if (string.IsNullOrWhiteSpace(tcRequestupdatesting))
                    {
                        lcCheck = "01~ Request string is blank ";
                        WriteMessageLog(lcCheck);
                    }
                    else
                    {
                        // Oracle's sys_context('userenv','ip_address') returns the client IP of
                        // the current session. It is read once and stored as the entry machine IP
                        // of every request in this batch.
                        lcSql = "Select sys_context('userenv','ip_address') as cIpaddress from dual ";
                        DataTable lcTable = oConn.Ld_Datatable(lcSql);
                        string lcIpaddress = Convert.ToString(lcTable.Rows[0]["cIpaddress"]);
                        lcTable = new DataTable();

                        // This is a two-row union. Row 1 holds the firm's delivery-request cutoff
                        // time for the financial year. Row 2 holds the database's current time as
                        // HH24:MI:SS and the date returned by fn_nexttradedate for today, as
                        // dd/MM/yyyy. The ORDER BY on the constant second column fixes the cutoff
                        // row at index 0 and the clock row at index 1.
                        lcSql = " Select cDelrequestendtime, 1, ' ' from tblsetupparameters where cfirmnumber = '" + EscapeSqlLiteral(lcFirmNumber) + "' and cFayear = '" + EscapeSqlLiteral(lcFinancialYear) + "' ";
                        lcSql = lcSql + " union all ";
                        lcSql = lcSql + " Select to_char(Sysdate, 'HH24:MI:SS') as cDate, 2, to_char(LDBO.fn_nexttradedate(to_char(sysdate, 'ddMonyyyy'), 1, 0),'dd/MM/yyyy') as dnexttrndt From Dual  order by 2 ";

                        lcTable = oConn.Ld_Datatable(lcSql);
                        // With no cutoff configured, the transaction date from the caller is kept.
                        if (!string.IsNullOrWhiteSpace(lcTable.Rows[0][0].ToString()))
                        {
                            // Both values are bare times, so Convert.ToDateTime places them on the
                            // same day and the comparison is by time of day. For example, with a
                            // cutoff of 15:30:00 and a clock of 16:05:10 the request date moves to
                            // the date from fn_nexttradedate. At 15:10:00 it stays the caller's
                            // transaction date.
                            if ((Convert.ToDateTime(lcTable.Rows[1][0])) > Convert.ToDateTime(lcTable.Rows[0][0]))
                            {
                                value = DateTime.ParseExact(lcTable.Rows[1][2].ToString(), "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"));
                            }
                            else
                            {
                                value = DateTime.ParseExact(tdTransactiondate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"));
                            }
                        }

                        // The stored procedure runs through a separate Database object built from
                        // the stored LD user name, password and the caller's data string. Only the
                        // command is created here; it is reused for every request in the loop.
                        string spName = "LDBO.SP_SETDEMATDELIVERYREQUEST";
                        objUser = new clientlevel.UserObject();
                        objUser.UserName = lcLDUserName;
                        objUser.Password = lcLDPassword;
                        objUser.ConnectTo = lcDataString;
                        db = new clientlevel.ConnectDatabase(objUser).GetDatabase(objUser);
                        dbCommand = db.GetStoredProcCommand(spName);

                        // Requests are separated by '|'. Empty or whitespace pieces, such as the
                        // one after a trailing '|', are skipped by the check below.
                        string[] lcReqMultiple = tcRequestupdatesting.Split('|');
                        if (lcReqMultiple.Length > 0)
                        {
                            for (int lnCount = 0; lnCount < lcReqMultiple.Count(); lnCount++)
                            {
                                if (!string.IsNullOrWhiteSpace(lcReqMultiple[lnCount]))
                                {
                                    // Fields are taken by position: token, client code, scrip
                                    // code, beneficiary qty, requested qty, market rate,
                                    // beneficiary DP name and ID, client DP name and ID, remark,
                                    // status and inactive flag. A request with fewer than 13
                                    // fields throws IndexOutOfRangeException, which the catch
                                    // turns into a "01~" reply.
                                    string[] lcReqSingle = lcReqMultiple[lnCount].Split(new[] { "~" }, StringSplitOptions.None);
                                    if (lcReqSingle.Length > 0)
                                    {
                                        // The token and the three quantities or rates must parse
                                        // as numbers. Otherwise Convert throws FormatException and
                                        // the batch ends in the catch.
                                        Int32 lnTokenNumber = Convert.ToInt32(lcReqSingle[0]);
                                        string lcClientCode = Convert.ToString(lcReqSingle[1]);
                                        string lcScripcode = Convert.ToString(lcReqSingle[2]);
                                        double lnBenqty = Convert.ToDouble(lcReqSingle[3]);
                                        double lnReqQty = Convert.ToDouble(lcReqSingle[4]);
                                        double lnMarketRate = Convert.ToDouble(lcReqSingle[5]);
                                        string lcBenDPname = Convert.ToString(lcReqSingle[6]);
                                        string lcBenDPID = Convert.ToString(lcReqSingle[7]);
                                        string lcClDPname = Convert.ToString(lcReqSingle[8]);
                                        string lcClDPID = Convert.ToString(lcReqSingle[9]);
                                        string lcRemark = Convert.ToString(lcReqSingle[10]);
                                        string lcStatus = Convert.ToString(lcReqSingle[11]);
                                        string lcInactive = Convert.ToString(lcReqSingle[12]);

                                        // The same command object serves every request, so its
                                        // parameters are cleared first. Without this, each call
                                        // would carry the previous request's parameters again.
                                        dbCommand.Parameters.Clear();
                                        db.AddInParameter(dbCommand, "ICFIRMNUMBER", DbType.AnsiString, lcFirmNumber);
                                        db.AddInParameter(dbCommand, "icfinancialyear", DbType.AnsiString, lcFinancialYear);
                                        db.AddInParameter(dbCommand, "INTOKENNUMBER", DbType.Int32, lnTokenNumber);
                                        // The request date is sent as dd/MM/yyyy text, not as a
                                        // DbType.Date value. It is either the cutoff-adjusted date
                                        // or the caller's transaction date.
                                        db.AddInParameter(dbCommand, "IDREQUESTDATE", DbType.AnsiString, value.ToString("dd/MM/yyyy"));
                                        db.AddInParameter(dbCommand, "ICCLIENTCODE", DbType.AnsiString, lcClientCode);
                                        db.AddInParameter(dbCommand, "ICSCRIPCODE", DbType.AnsiString, lcScripcode);
                                        // The product code is always 0, and the maker-checker flag
                                        // is always "N" for requests saved here.
                                        db.AddInParameter(dbCommand, "INPRODUCTCODE", DbType.Int32, 0);
                                        db.AddInParameter(dbCommand, "INBENQTY", DbType.Int32, lnBenqty);
                                        db.AddInParameter(dbCommand, "INREQUESTEDQTY", DbType.Double, lnReqQty);
                                        db.AddInParameter(dbCommand, "INMARKETRATE", DbType.Double, lnMarketRate);
                                        db.AddInParameter(dbCommand, "ICBENDPCODE", DbType.AnsiString, lcBenDPname);
                                        db.AddInParameter(dbCommand, "ICBENDPID", DbType.AnsiString, lcBenDPID);
                                        db.AddInParameter(dbCommand, "ICCLDPCODE", DbType.AnsiString, lcClDPname);
                                        db.AddInParameter(dbCommand, "ICCLDPID", DbType.AnsiString, lcClDPID);
                                        db.AddInParameter(dbCommand, "ICMAKERCHEQUER", DbType.AnsiString, "N");
                                        // The entry is attributed to the LD user name set on
                                        // objUser above, not to the client code.
                                        db.AddInParameter(dbCommand, "ICENTRYDONEBY", DbType.AnsiString, objUser.UserName);
                                        db.AddInParameter(dbCommand, "ICENTRYMACHINEIP", DbType.AnsiString, lcIpaddress);
                                        db.AddInParameter(dbCommand, "ICREMARK", DbType.AnsiString, lcRemark);
                                        // Status is stored upper-cased, so "open" and "OPEN" are
                                        // saved alike.
                                        db.AddInParameter(dbCommand, "ICSTATUS", DbType.AnsiString, lcStatus.ToUpper());
                                        // Only the exact text "Yes" sends 0. "yes", "Y", blank or
                                        // any other value sends 1.
                                        db.AddInParameter(dbCommand, "ININACTIVE", DbType.Int16, lcInactive == "Yes" ? 0 : 1);

                                        // The procedure reports its outcome in ORESULT, up to 50
                                        // characters. A value starting with "99" means the row was
                                        // accepted.
                                        db.AddOutParameter(dbCommand, "ORESULT", DbType.AnsiString, 50);
                                        db.ExecuteNonQuery(dbCommand, transaction);

                                        lcCheck = Convert.ToString(db.GetParameterValue(dbCommand, "ORESULT"));
                                        // The first rejected request rolls back the whole
                                        // transaction, including rows already inserted in this
                                        // call. The thrown exception is caught below and becomes
                                        // "01~Failed to save records.".
                                        if (!lcCheck.StartsWith("99"))
                                        {
                                            transaction.Rollback();
                                            oConnDisconnnect();
                                            throw new Exception("Failed to save records.");
                                        }
                                    }
                                }
                            }
                            // The commit is reached only when every non-blank request returned a
                            // "99" result.
                            transaction.Commit();
                            lcCheck = "99~Success";
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures are returned as "01~" plus the exception message, and the same
                    // message is written to the log.
                    lcCheck = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            // This cleanup runs after success, failure and a refused OptionHistory alike.
            oConnDisconnnect();
            Kill(oConn);
            return lcCheck;
        }

        /// <summary>
        /// Returns the client's demat delivery requests as "99~" plus JSON, built by the
        /// clientlevel Clientlogin helper from the angle selection and the end date. Problems come
        /// back as "01~reason". An empty string is returned when OptionHistory does not answer
        /// "99".
        /// </summary>
        public string getdematdelrequeststatus(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcClientcode, string tdEnddate, int tnAngleselection)
        {
            clientlevel.Thinclientlevel.Clientlogin objClient = new clientlevel.Thinclientlevel.Clientlogin();
            string message = "";
            string lcCheck = "";
            DataTable dt = new DataTable();

            message = OptionHistory(lcFirmNumber, tcClientcode, "R-Ekyc    ", "Deamt Request Status", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            if (message.Substring(0, 2) == "99")
            {
                try
                {
                    // Unlike SaveDematdelrequest, the date is parsed inside the try, so a date not
                    // in dd/MM/yyyy form yields a "01~" reply.
                    System.DateTime lcEnddate = DateTime.ParseExact(tdEnddate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"));

                    dt = objClient.getDematdelrequeststatus(tnAngleselection, lcEnddate, oConn, tcClientcode);
                    // The helper signals failure through oConn.gcErrormessage rather than its
                    // return value. That message is returned as-is when it starts with "01".
                    if (oConn.gcErrormessage.Substring(0, 2) == "01")
                    {
                        lcCheck = oConn.gcErrormessage;
                        WriteMessageLog(lcCheck);
                    }
                    else
                    {
                        // The returned table is serialised to JSON; an empty table still counts as
                        // success.
                        lcCheck = "99~" + DataTableToJSONWithJSONNet(dt, null);
                    }
                }
                catch (Exception ex)
                {
                    lcCheck = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }

            // Here oConn is killed before oConnDisconnnect is called, the reverse of the order in
            // SaveDematdelrequest.
            Kill(oConn);
            objClient = null;
            oConnDisconnnect();
            return lcCheck;
        }

        /// <summary>
        /// Changes the client's mobile number through EkycData.UpdateMobile. It returns
        /// "99~Seccess" when the helper returns any non-null string and "01~" plus gcErrormessage
        /// when it returns null. The result is an empty string when OptionHistory does not answer
        /// "99".
        /// </summary>
        public string UpdateMobile(int tnAngleselection, string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientCode, string lcDataString, string lcMobile, bool tlLdccmlink)
        {
            string result = "";

            string message = string.Empty;
            DataTable dt = new DataTable();
            EKyc.EkycData obj1 = new EKyc.EkycData();

            result = OptionHistory(lcFirmNumber, lcClientCode, "R-Ekyc    ", "Mobile Modification", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            if (result.Substring(0, 2) == "99")
            {
                try
                {
                    // oConn is passed in two argument positions, with null between them.
                    message = obj1.UpdateMobile(oConn, lcMobile, lcClientCode, tlLdccmlink, null, oConn, tnAngleselection);
                    if (message == null)   // EkycData answers null for a refusal (a number or address in use), its reason in plain text in gcErrormessage
                    {
                        WriteMessageLog(oConn.gcErrormessage);
                        message = "01~" + oConn.gcErrormessage;
                    }
                    else
                    {
                        // The helper's own non-null text is discarded; callers only ever see this
                        // fixed success string.
                        message = "99~Seccess";
                    }
                }
                catch (Exception ex)
                {
                    message = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            Kill(oConn);
            obj1 = null;
            return message;
        }

        /// <summary>
        /// Works like UpdateMobile but for the email address, through EkycData.Updateemail. It
        /// gives the same "99~Seccess" or "01~gcErrormessage" replies and an empty string when
        /// OptionHistory does not answer "99".
        /// </summary>
        public string UpdateEmail(int tnAngleselection, string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientCode, string lcDataString, string lcEmail, bool tlLdccmlink)
        {
            string result = "";

            string message = string.Empty;
            DataTable dt = new DataTable();
            EKyc.EkycData obj1 = new EKyc.EkycData();

            result = OptionHistory(lcFirmNumber, lcClientCode, "R-Ekyc    ", "Email Modification", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            if (result.Substring(0, 2) == "99")
            {
                try
                {
                    // Two null arguments sit where UpdateMobile passes one, followed by oConn
                    // again and the angle selection.
                    message = obj1.Updateemail(oConn, lcEmail, lcClientCode, tlLdccmlink, null, null, oConn, tnAngleselection);
                    if (message == null)   // EkycData answers null for a refusal (a number or address in use), its reason in plain text in gcErrormessage
                    {
                        WriteMessageLog(oConn.gcErrormessage);
                        message = "01~" + oConn.gcErrormessage;
                    }
                    else
                    {
                        message = "99~Seccess";
                    }
                }
                catch (Exception ex)
                {
                    message = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            Kill(oConn);
            obj1 = null;
            return message;
        }

        /// <summary>
        /// Looks up the given mobile number through EkycData.CheckDuplicateMobile and returns
        /// whatever table it yields as "99~" plus JSON. The caller decides from the rows whether
        /// the number is a duplicate. An empty table is still a "99" reply.
        /// </summary>
        public string CheckDuplicateMobile(int tnAngleselection, string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientCode, string lcDataString, string lcMobile)
        {
            string result = "";
            string lcCheck = "";
            string lcReturnJson ="";
            string message = string.Empty;
            DataTable dt = new DataTable();
            result = OptionHistory(lcFirmNumber, lcClientCode, "R-Ekyc    ", "Check Duplicate Mobile", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            EKyc.EkycData obj1 = new EKyc.EkycData();
            if (result.Substring(0, 2) == "99")
            {
                try
                {
                    // The client code is passed along with the mobile number, so the helper can
                    // tell the client's own record apart from other clients.
                    dt = obj1.CheckDuplicateMobile(oConn, tnAngleselection, lcMobile, lcClientCode);
                    lcReturnJson = DataTableToJSONWithJSONNet(dt, null);

                    lcCheck = "99~" + lcReturnJson;
                }
                catch (Exception ex)
                {
                    lcCheck = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            obj1 = null;
            Kill(oConn);
            return lcCheck;
        }

        /// <summary>
        /// Same flow as CheckDuplicateMobile for an email address: the table from
        /// EkycData.CheckDuplicateEmail is returned as "99~" plus JSON.
        /// </summary>
        public string CheckDuplicateEmail(int tnAngleselection, string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientCode, string lcDataString, string lcEmail)
        {
            string result = "";
            string lcCheck = "";
            string lcReturnJson = "";
            string message = string.Empty;
            DataTable dt = new DataTable();
            EKyc.EkycData obj1 = new EKyc.EkycData();

            result = OptionHistory(lcFirmNumber, lcClientCode, "R-Ekyc    ", "Check Duplicate Email", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            if (result.Substring(0, 2) == "99")
            {
                try
                {
                    dt = obj1.CheckDuplicateEmail(oConn, tnAngleselection,lcEmail, lcClientCode);
                    lcReturnJson = DataTableToJSONWithJSONNet(dt, null);
                    lcCheck = "99~" + lcReturnJson;
                }
                catch (Exception ex)
                {
                    // The log line carries its own fixed prefix text ahead of the exception
                    // message.
                    WriteMessageLog("CheckDu0licateEmai" + ex.Message.ToString());
                }
            }
            obj1 = null;
            Kill(oConn);
            return lcCheck;
        }

        /// <summary>
        /// Obtains a document ID for the supplied file name, identifier and file data through
        /// EkycData.getDocumentid. On success it returns "99~" plus the ID. Success is judged by
        /// oConn.gcErrormessage starting with "99", not by the returned value.
        /// </summary>
        public string getdocumentid(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientCode, string lcDataString, string tcFilename, string tcidentifier, string tcFiledata)
        {
            string result = "";
            string lcCheck = "";
            string lcReturnJson = "";
            string message = string.Empty;
            string lcEtoken = string.Empty;
            DataTable dt = new DataTable();
            result = OptionHistory(lcFirmNumber, lcClientCode, "R-Ekyc    ", "Digio Document ID", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            EKyc.EkycData obj1 = new EKyc.EkycData();
            if (result.Substring(0, 2) == "99")
            {
                try
                {
                    lcCheck = obj1.getDocumentid(oConn,tcFilename,tcidentifier,tcFiledata, "", false, false);
                    // When the status does not start with "99", the reason goes only to the log
                    // and the caller receives a bare "01~".
                    if (oConn.gcErrormessage.Substring(0, 2) != "99")
                    {
                        WriteMessageLog(oConn.gcErrormessage);
                        return "01~";
                    }
                }
                catch (Exception ex)
                {
                    lcCheck = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            obj1 = null;
            Kill(oConn);
            return "99~" + lcCheck;
        }

        /// <summary>
        /// Generates a one-time password and sends it by SMS when tcOption is "MOBILE" or by email
        /// when it is "EMAIL". On success it returns "99~otp~destination", so the caller holds the
        /// OTP and checks it later. A non-blank tcNewMobile or tcNewEmailid replaces the stored
        /// value as the destination. Any other option sends nothing and returns an empty string.
        /// </summary>
        public string EkycOtp(string tcClientcode, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tcNewMobile,string tcNewEmailid,string tcOption)
        {
            const string lcSuccessPrefix = "99~";
            string result = "";
            string message = string.Empty;

            result = OptionHistory(lcFirmnumber, tcClientcode, "R-Ekyc    ", "R-Ekyc OTP", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            // Unlike the other methods, a refused OptionHistory reply is passed back to the caller
            // unchanged.
            if (result.Substring(0, 2) != "99") return result;
            try
            {
                // This is an inner join of address, email and client rows for the same firm and
                // client. A client lacking any one of the three rows returns no rows.
                string lcSql = "select accountaddressdetail.mobile, clemaildetail.email,Cldetail.Active ";
                lcSql += "from accountaddressdetail, clemaildetail,Cldetail ";
                lcSql += "where accountaddressdetail.firmnumber = '" + EscapeSqlLiteral(lcFirmnumber) + "' ";
                // Stored client codes are blank-padded to 10 characters, so the trimmed code is
                // padded the same way. For example, "AB12" becomes "AB12" followed by six spaces.
                // The email table's code is padded in the join for the same match.
                lcSql += "   and accountaddressdetail.oowncode = rpad('" + EscapeSqlLiteral(tcClientcode.Trim()) + "',10,' ') ";
                lcSql += "   and Cldetail.firmnumber = accountaddressdetail.firmnumber ";
                lcSql += "   and Cldetail.oowncode = accountaddressdetail.oowncode ";
                lcSql += "   and accountaddressdetail.firmnumber = clemaildetail.firmnumber ";
                lcSql += "   and accountaddressdetail.oowncode = rpad(clemaildetail.oowncode,10,' ') ";
                lcSql += "   and clemaildetail.firmnumber = '" + EscapeSqlLiteral(lcFirmnumber) + "' ";
                lcSql += "   and clemaildetail.oowncode = rpad('" + EscapeSqlLiteral(tcClientcode.Trim()) + "',10,' ') ";

                DataTable lcClient = oConn.Ld_Datatable(lcSql);

                lcClient.TableName = "dt";

                // The method stops only when no row exists or both the stored mobile and the
                // stored email are blank. A client with just one of them can still receive an OTP
                // on that channel.
                if (lcClient == null || lcClient.Rows.Count == 0 || (string.IsNullOrWhiteSpace(Convert.ToString(lcClient.Rows[0][0])) && string.IsNullOrWhiteSpace(Convert.ToString(lcClient.Rows[0][1]))))
                    return "01~Client Mobile/Email details does not exist";

                string lcToemailid = string.IsNullOrWhiteSpace(tcNewEmailid) ? Convert.ToString(lcClient.Rows[0][1]):tcNewEmailid;
                // The range is 1 to 999999, since the upper bound is exclusive. The number is not
                // zero-padded, so an OTP can have fewer than six digits, for example "4821".
                string lcOTP = Convert.ToString(GetSecureRandomNumber(1, 1000000));
                string lcTomobileNumber = string.IsNullOrWhiteSpace(tcNewMobile)? Convert.ToString(lcClient.Rows[0][0]): tcNewMobile ;
                // Both results start as "99~", so the channel that is not used never fails the
                // check below.
                string lcsms = "99~";
                string lcemail = "99~";


                if (tcOption == "MOBILE")
                {
                    // A blank destination skips sending but still counts as success, so the OTP is
                    // returned without being delivered.
                    if (!string.IsNullOrWhiteSpace(lcTomobileNumber))
                        lcsms = sendMessage("SMS", lcFirmnumber, tcClientcode, lcToemailid, lcOTP, lcTomobileNumber, "EkycOTP");
                }
                else if (tcOption == "EMAIL")
                {
                    if (!string.IsNullOrWhiteSpace(lcToemailid))
                        lcemail = sendMessage("EMAIL", lcFirmnumber, tcClientcode, lcToemailid, lcOTP, lcTomobileNumber, "EkycOTP");
                }

                // On a send failure the two replies are returned joined with no separator. For
                // example, "01~reason" followed by "99~" gives "01~reason99~".
                if (lcsms.Substring(0, 2) != "99" || lcemail.Substring(0, 2) != "99") return lcsms + lcemail;

                if (tcOption == "MOBILE")
                {
                    message = lcSuccessPrefix + lcOTP + "~" + lcTomobileNumber;
                }
                else if (tcOption == "EMAIL")
                {
                    message = lcSuccessPrefix + lcOTP + "~" + lcToemailid;
                }

            }
            catch (Exception e)
            {
                // Exceptions are logged with the method name and stack trace. The reply is "01~"
                // plus the message, after oConn is killed.
                Kill(oConn);
                WriteMessageLog("Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "  " + e.Message + " = " + e.StackTrace);
                return "01~" + e.Message;
            }
            Kill(oConn);
            return message;
        }

        /// <summary>
        /// Reads the client's details through EkycData.getClientdetails. It returns "99~json~pass",
        /// where pass is the value the helper hands back through its out parameter. On failure it
        /// returns the helper's gcErrormessage, or "01~" plus the exception message.
        /// </summary>
        public string getrClientdetail(int tnAngleselection, string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientCode, string lcDataString)
        {
            string result = "";
            string message = "";
            string lcCheck = "";
            string lcPass = null;
            DataTable dt = new DataTable();
            result = OptionHistory(lcFirmNumber, lcClientCode, "R-Ekyc    ", "get Clientdetails", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);

            EKyc.EkycData obj1 = new EKyc.EkycData();
            if (result.Substring(0, 2) == "99")
            {
                try
                {
                    dt = obj1.getClientdetails(oConn, tnAngleselection, lcClientCode, out lcPass);
                    // As elsewhere, success is judged by gcErrormessage starting with "99". The
                    // table and lcPass are used only in that case.
                    if (oConn.gcErrormessage.Substring(0, 2) != "99")
                    {
                        lcCheck = oConn.gcErrormessage;
                        WriteMessageLog(oConn.gcErrormessage);
                    }
                    else
                    { 
                        // When the KRA step is configured as not required ("N"), the first row is
                        // reported as KRA-completed. The client flow then does not stop at that
                        // step. This needs at least one row; an empty table throws and yields a
                        // "01~" reply.
                        if (lcRKYCKraRequired == "N")
                        {
                            dt.Rows[0]["cKracompleted"] = "Y";
                            // AcceptChanges commits the edited value into the row's current state
                            // before serialisation.
                            dt.AcceptChanges();
                        }
                        lcCheck = DataTableToJSONWithJSONNet(dt, null);
                        lcCheck = "99~" + lcCheck + "~" + lcPass;
                    }
                }
                catch (Exception ex)
                {
                    lcCheck = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            obj1 = null;
            Kill(oConn);
            return lcCheck;
        }

        /// <summary>
        /// Collects the many KYC, address, FATCA, bank and demat inputs of the R-Ekyc update and
        /// passes them in one call to EkycData.UpdateEkycdata. Each tnUpdate... flag, "1" or "0",
        /// decides whether its matching '~'-separated string is parsed. The reply is the helper's
        /// text followed by the update reference number, the URL from censUrl and the file name of
        /// the eSign PDF.
        /// </summary>
        public string updateKycdata(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcDataString, string tnAngleselection, string tcClientcode, string tcRequstType, string tcMobile, string tcEmailaddress, string tcKYCstring, string tcCorrAddressstring, string tcPfrAddressstring, string tcFatcastring, string tpDocimageforAddress, string tpDocimageforKYC, string tpDocimageforFatca, string tcBankdetails, string tcBankdocument, string tcDematdetails, string tcDematdocument, string tnUpdateKYC, string tnUpdateperaddress, string tnUpdateCorraddress, string tnUpadateFatca, string tnUpdateMobile, string tnUpdatEmail, string tnUpdateBank, string tnUpdateDemat, string tcuserid, string tcDeviceinfo, string tcAddressasperKRA, string tnEkycDocreferenceno, string tcIdentifier, string tcEsignPdffilename, string tcEsignmethod)
        {
            string result = "";
            string lcCheck = "";
            string message = string.Empty;
            long updateClRefNo = 0;
            string censUrl = string.Empty;
            DataTable dt = new DataTable();
            // A reference number of "0" or blank marks a new submission ("ADD"); any other value
            // marks an edit of an existing one ("EDIT").
            string tnuserflag = (tnEkycDocreferenceno == "0" || string.IsNullOrWhiteSpace(tnEkycDocreferenceno)) ? "ADD" : "EDIT";

            result = OptionHistory(lcFirmNumber, tcClientcode, "R-Ekyc    ", "Update Clientdetails", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
            EKyc.EkycData obj1 = new EKyc.EkycData();
            clientlevel.Cliole ccm = new clientlevel.Cliole();
            if (result.Substring(0, 2) == "99")
            {
                try
                {
                    string lcSql;
                    // Angle selection "2" opens the CCM connection with the stored CCM credentials
                    // first. That ccm object is then passed into UpdateEkycdata.
                    if (tnAngleselection == "2")
                    {
                        lcSql = ccm.CCMInitconnection(lcCCMDataString, lcCCMUserName, lcCCMPassword);
                        if (result.Substring(0, 2) != "99")
                        {
                            lcSql = "01~Error in Method : Initconnection " + Environment.NewLine + "Error Message : " + oConn.gcErrormessage + " Login Date : " + DateTime.Now.ToString();
                            WriteMessageLog(result);
                        }
                    }

                    string cLmaritalstatus = string.Empty;
                    string cCorrcitizen = string.Empty;
                    string cEducation = string.Empty;
                    string cOccuation = string.Empty;
                    string cCorraddres1 = string.Empty;
                    string cCorraddres2 = string.Empty;
                    string cCorraddres3 = string.Empty;
                    string cCorrcity = string.Empty;
                    string nCorrpincode = "0";
                    string cCorrstate = string.Empty;
                    string cCorrdistrict = string.Empty;
                    string cCorrcountry = string.Empty;
                    string cCorrweefrom = string.Empty;
                    string cCorraddresstype = string.Empty;
                    string cCorrdatedoc = string.Empty;
                    string cCorrdocdetail = string.Empty;
                    string cPfraddress1 = string.Empty;
                    string cPfraddress2 = string.Empty; 
                    string cPfraddress3 = string.Empty;
                    string cPfrcity = string.Empty;
                    string nPfrpincode = "0";
                    string cPfrstate = string.Empty;
                    string cPfrdistrict = string.Empty;
                    string cPfrcountry = string.Empty;
                    string cPfrresfrom = string.Empty;
                    string cPfraddresstype = string.Empty;
                    string cPfrdatedoc = string.Empty;
                    string cPfrdocdetail = string.Empty;
                    string cBankcode = string.Empty;
                    string cBankname = string.Empty;
                    string cAccountnumber = string.Empty;
                    string nAccountType = string.Empty;
                    string cMicrno = string.Empty;
                    string cNeftifsc = string.Empty;
                    string cRtgsifsc = string.Empty;
                    string cSwiftcode = string.Empty;
                    string cIBANCode = string.Empty;
                    string cBankdocgiven = string.Empty;
                    string cPoitype = string.Empty;
                    string cPoiidno = string.Empty;
                    string cBankEffectivedate = string.Empty;
                    string cCertificatelost = string.Empty;
                    string nReferencedoc = "0";
                    string nUpdateClRefNo = "0";
                    string cIpvpersonname = string.Empty;
                    string cDpid = string.Empty;
                    string cClientBoID = string.Empty;
                    string cReferencepoint = string.Empty;
                    string cDematdocgiven = string.Empty;
                    string tnUpdateaddress = "0";
                    string cInsrimage = string.Empty;

                    // The KYC string is read by position, 18 fields: marital status, citizenship,
                    // education, occupation, account number, account type, SWIFT, IBAN, MICR, bank
                    // name, NEFT IFSC, RTGS IFSC, bank code, reference point, DP ID, client BO ID,
                    // reference document and image. Fewer fields throw IndexOutOfRangeException
                    // and end in the catch.
                    if (tnUpdateKYC == "1")
                    {
                        string[] lcAccountstring = tcKYCstring.Split('~');
                        if (lcAccountstring.Length > 0)
                        {
                            cLmaritalstatus = (lcAccountstring[0]);
                            cCorrcitizen = (lcAccountstring[1]);
                            cEducation = (lcAccountstring[2]);
                            cOccuation = (lcAccountstring[3]);
                            cAccountnumber = (lcAccountstring[4]);
                            nAccountType = (lcAccountstring[5]);
                            cSwiftcode = (lcAccountstring[6]);
                            cIBANCode = (lcAccountstring[7]);
                            cMicrno = (lcAccountstring[8]);
                            cBankname = (lcAccountstring[9]);
                            cNeftifsc = (lcAccountstring[10]);
                            cRtgsifsc = (lcAccountstring[11]);
                            cBankcode  = (lcAccountstring[12]);
                            cReferencepoint = (lcAccountstring[13]);
                            cDpid = (lcAccountstring[14]);
                            cClientBoID = (lcAccountstring[15]);
                            nReferencedoc = (lcAccountstring[16]);
                            cInsrimage  = (lcAccountstring[17]);
                        }
                    }

                    // One combined flag drives both addresses. A change to either the
                    // correspondence or the permanent address requires both address strings to be
                    // supplied and parsed.
                    if ((tnUpdateCorraddress == "1" || tnUpdateperaddress == "1"))
                    {
                        tnUpdateaddress = "1";
                    }
                    if (tnUpdateaddress == "1")
                    {
                        // Address fields come in this order: three address lines, state, pincode,
                        // city, effective-from date, address type, document date, document detail,
                        // country. That makes 11 fields, with state placed before pincode and
                        // city.
                        string[] lcCorrstring = tcCorrAddressstring.Split('~');
                        if (lcCorrstring.Length > 0)
                        {
                            cCorraddres1 = (lcCorrstring[0]);
                            cCorraddres2 = (lcCorrstring[1]);
                            cCorraddres3 = (lcCorrstring[2]);
                            cCorrstate = (lcCorrstring[3]);
                            nCorrpincode = ((lcCorrstring[4]));
                            cCorrcity = (lcCorrstring[5]);
                            cCorrweefrom = (lcCorrstring[6]);
                            cCorraddresstype = (lcCorrstring[7]);
                            cCorrdatedoc = (lcCorrstring[8]);
                            cCorrdocdetail = (lcCorrstring[9]);
                            cCorrcountry = (lcCorrstring[10]);
                        }
                    }
                    if (tnUpdateaddress == "1")
                    {
                        // The permanent address uses the same 11-field layout as the
                        // correspondence address.
                        string[] lcPfrstring = tcPfrAddressstring.Split('~');
                        if (lcPfrstring.Length > 0)
                        {
                            cPfraddress1 = (lcPfrstring[0]);
                            cPfraddress2 = (lcPfrstring[1]);
                            cPfraddress3 = (lcPfrstring[2]);
                            cPfrstate = (lcPfrstring[3]);
                            // The permanent pincode must be numeric, because it is later passed
                            // through Convert.ToInt32. The correspondence pincode is passed on as
                            // text.
                            nPfrpincode = ((lcPfrstring[4]));
                            cPfrcity = (lcPfrstring[5]);
                            cPfrresfrom = (lcPfrstring[6]);
                            cPfraddresstype = (lcPfrstring[7]);
                            cPfrdatedoc = (lcPfrstring[8]);
                            cPfrdocdetail = (lcPfrstring[9]);
                            cPfrcountry = (lcPfrstring[10]);
                        }
                    }


                    // FATCA fields are read only when the flag is "1" and the string is non-blank.
                    // There are six fields: POI ID number, effective date, POI type,
                    // certificate-lost flag, update reference number and IPV person name.
                    if (tnUpadateFatca == "1")
                    {
                        if (!string.IsNullOrWhiteSpace(tcFatcastring))
                        {
                            string[] gcFatcaDetails = tcFatcastring.Split('~');
                            if (gcFatcaDetails.Length > 0)
                            {
                                cPoiidno = (gcFatcaDetails[0]);
                                cBankEffectivedate = (gcFatcaDetails[1]);
                                cPoitype = (gcFatcaDetails[2]);

                                cCertificatelost = (gcFatcaDetails[3]);
                                nUpdateClRefNo = (gcFatcaDetails[4]);
                                cIpvpersonname = (gcFatcaDetails[5]);

                            }
                        }
                    }

                    

                    // Document images and the generated PDF are placed in the EkycDocimages folder
                    // under the application's base directory.
                    string lcPdffilepath = System.AppDomain.CurrentDomain.BaseDirectory + "\\EkycDocimages\\";

                    // Each update flag and the document reference number are converted to numbers
                    // here. A non-numeric value throws FormatException and produces a "01~" reply.
                    // A null string converts to 0. The helper fills updateClRefNo and censUrl
                    // through out parameters; they keep 0 and empty when it does not.
                    lcCheck = obj1.UpdateEkycdata(oConn, Convert.ToInt16(tnAngleselection),
                    tcClientcode, tcRequstType, tcMobile, tcEmailaddress, "", "", "", "",
                    cCorraddres1, cCorraddres2, cCorraddres3, cCorrcity, nCorrpincode, cCorrstate, "", cCorrcountry,
                    cCorraddresstype, cCorrdocdetail, cCorrdatedoc, "", cPfraddress1, cPfraddress2, cPfraddress3, cPfrcity,
                    Convert.ToInt32(nPfrpincode), cPfrstate, "", cPfrcountry, cPfraddresstype, cPfrdocdetail, cPfrdatedoc, "",
                    "", "", cLmaritalstatus, "", cCorrcitizen, "", "", "", "", "", "",
                    cPoitype, cPoiidno, "", "", "", 0, 0, "", tcDeviceinfo, Convert.ToInt16(tnUpdateKYC),
                    Convert.ToInt16(tnUpdateaddress), Convert.ToInt16(tnUpadateFatca), Convert.ToInt16(tnUpdateMobile),
                    Convert.ToInt16(tnUpdatEmail), Convert.ToInt16(tnUpdateBank), Convert.ToInt16(tnUpdateDemat), tcuserid, "",
                    tpDocimageforAddress, tpDocimageforKYC, tpDocimageforFatca, tcBankdetails, tcBankdocument, tcDematdetails, tcDematdocument, cOccuation, "", out updateClRefNo,lcPdffilepath,tcAddressasperKRA,Convert.ToInt64(tnEkycDocreferenceno),tnuserflag, tcIdentifier, tcEsignPdffilename,out censUrl, ccm, tcEsignmethod,
                    null, null, null, 0, "", "", cEducation, "", "", "", "", "", 0, "", false, 0, "", "", "", "", "");
                    if (lcCheck == null)   // UpdateEkycdata answers null for a refusal, its reason in plain text in gcErrormessage ("99" when saved)
                    {
                        WriteMessageLog(oConn.gcErrormessage);
                        lcCheck = "01~" + oConn.gcErrormessage;
                    }
                }
                catch (Exception ex)
                {
                    // The failure reply carries a fixed label and a line break ahead of the
                    // exception message.
                    lcCheck = "01~Line no. " + Environment.NewLine + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            obj1 = null;
            Kill(oConn); Kill(ccm);
            // The reference number follows lcCheck with no separator, then "~" plus censUrl and
            // "~" plus the PDF's bare file name. For example, "C:\docs\k1.pdf" contributes
            // "k1.pdf", and a null file name contributes nothing.
            return lcCheck + updateClRefNo + "~" + censUrl + "~" + Path.GetFileName(tcEsignPdffilename);
        }

        /// <summary>
        /// Fetches the signed PDF for the given document ID and eKYC document number through
        /// EkycData.getPDFDocDownload. It returns the helper's text as-is, or gcErrormessage when
        /// the helper returns nothing and that message starts with "01". An empty string is
        /// returned when OptionHistory does not answer "99".
        /// </summary>
        public string getDownloadPDF(string lcFirmNumber, string lcFinancialYear, string lcBranchId, string tcClientcode, string lcDataString, int tnAngleselection, string tcDocumentID, int tnEkycDocumentno, string tcEsignmethod)
        {
            string result = "";
            string message = string.Empty;

            result = OptionHistory(lcFirmNumber, tcClientcode, "R-Ekyc    ", "PDF download from Digio", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);

            EKyc.EkycData obj1 = new EKyc.EkycData();
            clientlevel.Cliole ccm = new clientlevel.Cliole();
            if (result.Substring(0, 2) == "99")
            {
                try
                {
                    string lcSql;
                    // Angle selection 2 opens the CCM connection first, as in updateKycdata, and
                    // ccm is passed to the download helper.
                    if (tnAngleselection == 2)
                    {
                        lcSql = ccm.CCMInitconnection(lcCCMDataString, lcCCMUserName, lcCCMPassword);
                        if (result.Substring(0, 2) != "99")
                        {
                            lcSql = "01~Error in Method : Initconnection " + Environment.NewLine + "Error Message : " + oConn.gcErrormessage + " Login Date : " + DateTime.Now.ToString();
                            WriteMessageLog(result);
                        }
                    }

                    string lcPdffilepath = System.AppDomain.CurrentDomain.BaseDirectory + "\\EkycDocimages\\";
                    string lcPdfdownlaodpath = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Download", tcClientcode + tnEkycDocumentno.ToString() + ".pdf");
                    DateTime updatedate = DateTime.Now;
                    DateTime ekycdate = DateTime.Now;
                    DateTime fileconversiondate = DateTime.Now;

                    // The out value is discarded with "_". Only the returned text and
                    // gcErrormessage reach the caller.
                    message = obj1.getPDFDocDownload(oConn, tnAngleselection, tcClientcode, tcDocumentID, tnEkycDocumentno, lcPdffilepath, ccm, tcEsignmethod, "", "", out _, false);
                    // A non-empty reply is returned as received, whatever its prefix.
                    if (string.IsNullOrEmpty(message) && oConn.gcErrormessage.Substring(0, 2) == "01")
                    {
                        WriteMessageLog(oConn.gcErrormessage);
                        message = oConn.gcErrormessage;
                    }
                }
                catch (Exception ex)
                {
                    message = "01~" + ex.Message.ToString();
                    WriteMessageLog(ex.Message.ToString());
                }
            }
            obj1 = null;
            Kill(oConn); Kill(ccm);
            return message;
        }

        /// <summary>
        /// Returns a uniformly distributed integer from tnMinValue up to, but not including,
        /// tnMaxValue. It draws from the cryptographic random generator and uses rejection sampling
        /// to avoid modulo bias. When the range is empty or reversed, it returns tnMinValue.
        /// </summary>
        private static int GetSecureRandomNumber(int tnMinValue, int tnMaxValue)
        {
            // The range is computed in long so that max minus min cannot overflow int. For
            // example, int.MinValue to int.MaxValue gives 4294967295.
            long lnRange = (long)tnMaxValue - tnMinValue;
            if (lnRange <= 0)
            {
                return tnMinValue;
            }
            // lnLimit is the largest multiple of the range that does not exceed 2^32; the
            // uint.MaxValue + 1 sum is done in ulong so it does not wrap to 0. For the OTP call
            // the range is 999999: 2^32 / 999999 is 4294 after truncation, and 4294 × 999999 =
            // 4293995706. Draws from there up to 4294967295, 971590 values, are redrawn.
            ulong lnLimit = ((ulong)uint.MaxValue + 1) / (ulong)lnRange * (ulong)lnRange;
            byte[] lbBuffer = new byte[4];
            using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                ulong lnValue;
                do
                {
                    // Four random bytes give one uniform 32-bit value per attempt.
                    rng.GetBytes(lbBuffer);
                    lnValue = BitConverter.ToUInt32(lbBuffer, 0);
                }
                while (lnValue >= lnLimit);
                // Below lnLimit every remainder has the same number of source values, 4294 for the
                // OTP range, so each result is equally likely. For example, a draw of 1000005
                // gives remainder 6, and the result is 1 + 6 = 7.
                return (int)(tnMinValue + (long)(lnValue % (ulong)lnRange));
            }
        }
    }
}
