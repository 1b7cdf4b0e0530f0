/*
 * Checks mobile login requests against back-office databases and builds the delimited reply
 * strings the caller parses, where a leading "01" marks a refusal or an error. CheckAccess picks a
 * database by the software code. On the LD path it counts wrong passwords in tblmobilelogin,
 * gathers firm details and appends the reply of LD_LoginCheck. LD_LoginCheck reads the
 * pipe-separated p_SQL string, records the login and adds address, date-of-birth and setup-date
 * data. SetPassword creates the first tblmobilelogin row, ReadLicense decrypts a license file and
 * getLoginmessage fetches a message. The objUser and oConn fields are shared, and every method
 * that uses oConn calls Kill(oConn) before each return.
 */
using Ionic.Zip;

using System;
using System.Data;
using System.Data.Common;
using System.IO;

using System.Diagnostics;
using LdCDSLSLDll;

using ldNSDLDLL;
using Oracle.ManagedDataAccess.Client;
using clientlevel;
using CCMMobile;
using clientlevel.Thinclientlevel;


namespace TelteZa
{
    public partial class TelteZaClass
    {
        // method used to check login detail
        public string CheckAccess(string lcSoftware, string lcUserId, string lcPassword, string lcConnectTo, short lnFirmNumber, long lnDpid, string lcFirmNumber, string p_SQL, bool isFingerPrint, short lnNumberOfAttempts = 0)
        {
            // lcBalToken stays empty except on the LD path, where it receives LD_LoginCheck's
            // reply and is appended to the returned text.
            string lcValids = "", lcStatus = "", lcSQL, lcBalToken = "";
            string[] laSqlParts = p_SQL.Split('|');
            string lcPara = lcSoftware + " " + lcUserId + " " + lcPassword + " " + lcConnectTo + " " + Convert.ToString(lnFirmNumber) + " " + Convert.ToString(lnDpid) + " " + lcFirmNumber + " " + p_SQL + " " + Convert.ToString(lnNumberOfAttempts) + " " + isFingerPrint.ToString();
            try
            {
                // The software code must equal "LD" exactly, but NSDL and CDSL are matched as
                // substrings, so a code containing both goes to the NSDL branch; any other code
                // returns "No Connection" without running a query.
                if (lcSoftware == "LD")
                {
                    // objUser is a shared field, so each branch overwrites it with its own
                    // credentials before building ConnectDatabase. The LD connection target is the
                    // fourth part of p_SQL, and a string with fewer parts raises an index error
                    // that the outer catch turns into an "01~Error" reply.
                    objUser = new UserObject
                    {
                        UserName = lcLDUserName,
                        Password = lcLDPassword,
                        ConnectTo = laSqlParts[3],
                    };
                    var oConnection = new ConnectDatabase(objUser);

                    DataTable ldDt = null;
                    if (oConnection.ConnectToDatabase())
                    {
                        // A zero count of clemaildetail rows for this user and firm refuses the
                        // login at once. User and firm values go through QuoteSql because they are
                        // spliced into the SQL text.
                        lcSQL = "select count(*) from clemaildetail ";
                        lcSQL += "where clemaildetail.oowncode='" + QuoteSql(lcUserId) + "' ";
                        lcSQL += "and FIRMNUMBER = '" + QuoteSql(lcFirmNumber) + "'";
                        ldDt = oConnection.GetData(lcSQL);
                        DbDataReader drclemaildetails = oConnection.GetDataReader(lcSQL);
                        string lcstrClient = string.Empty;
                        // When the count query returns no row at all, the account checks are
                        // skipped and the flow goes straight to the firm lookup.
                        if (drclemaildetails.HasRows)
                        {
                            drclemaildetails.Read();
                            lcValids = drclemaildetails[0].ToString();
                            if (lcValids == "0")
                            {
                                lcValids = "01~Invalid User ID";
                                Kill(oConn);
                                return lcValids;
                            }
                            // Fingerprint logins skip the password and attempt checks entirely and
                            // go on to the firm lookup.
                            if (!isFingerPrint)
                            {
                                // The first two characters of CheckAccountStatus's reply pick the
                                // path: "01" is returned as is, "98" runs the attempt counter,
                                // "99" resets it, and other prefixes fall through. A reply shorter
                                // than two characters makes Substring throw, which the outer catch
                                // reports.
                                lcValids = CheckAccountStatus(lcUserId, lcPassword, true, lcFirmNumber);
                                if (lcValids.Substring(0, 2) == "01")
                                {
                                    Kill(oConn);
                                    return lcValids;
                                }
                                if (lcValids.Substring(0, 2) == "98")
                                {
                                    lcSQL = "select tblmobilelogin.nattemptsleft from tblmobilelogin ";
                                    lcSQL += "where tblmobilelogin.cclientcode= '" + QuoteSql(lcUserId) + "' ";
                                    drclemaildetails = oConnection.GetDataReader(lcSQL);
                                    if (drclemaildetails.HasRows)
                                    {
                                        drclemaildetails.Read();
                                        // The stored attempts-left value is read as a number and
                                        // reduced by one. Example: stored 3 gives 2, the counter
                                        // is decremented and "Attempts Left 2" is returned. Stored
                                        // 1 gives 0, which blocks the account. Stored 0 gives -1,
                                        // which refuses without any update. A blank or non-numeric
                                        // value makes Convert throw into the outer catch.
                                        int lnAttemptsLeft = Convert.ToInt16(drclemaildetails[0].ToString()) - 1;
                                        if (lnAttemptsLeft == 0)
                                        {
                                            // On the last attempt the account is marked blocked:
                                            // npasswordattempt is set to -1 and the stored mobile
                                            // password is cleared. The shared decrement below then
                                            // also brings nattemptsleft to 0.
                                            lcSQL = "Update tblmobilelogin Set npasswordattempt =  - 1, CMOBILEPASSWORD ='' WHERE cclientcode = '" + QuoteSql(lcUserId) + "' ";
                                            try
                                            {
                                                oConnection.ExecuteQuery(lcSQL);
                                            }
                                            catch (Exception ex)
                                            {
                                                // A failed update ends the login with the exception
                                                // text, after logging it together with the query
                                                // that failed.
                                                string lcError = "01~Exception :" + ex.Message.ToString() + "~" + ex.StackTrace.ToString();
                                                WriteMessageLog(lcError + Environment.NewLine + "Euery : " + lcSQL);
                                                Kill(oConn);
                                                return lcError;
                                            }
                                        }
                                        else if (lnAttemptsLeft < 0)
                                        {
                                            // A counter already at zero or below means the account
                                            // was blocked on an earlier call, so nothing is
                                            // updated.
                                            lcValids = "01~You have reached your maximum login limit, due to security reason your account has been blocked. You can try to login tomorrow with your password. If you want to unblock your account, kindly verify your identity in Unblock my account section.";
                                            Kill(oConn);
                                            return lcValids;
                                        }
                                        // The decrement runs in both the normal and the blocking
                                        // case, so each wrong password lowers the stored counter
                                        // by exactly one until it reaches zero.
                                        lcSQL = "Update tblmobilelogin Set nattemptsleft = nattemptsleft - 1 WHERE cclientcode = '" + QuoteSql(lcUserId) + "' ";
                                        try
                                        {
                                            oConnection.ExecuteQuery(lcSQL);
                                            // lnAttemptsLeft already equals the value after this
                                            // decrement, so zero selects the blocking message
                                            // instead of a count.
                                            if (lnAttemptsLeft != 0)
                                            {
                                                lcValids = "01~Invalid Password, Attempts Left " + Convert.ToString(lnAttemptsLeft);
                                            }
                                            else
                                            {
                                                lcValids = "01~You have reached your maximum login limit, due to security reason your account has been blocked. You can try to login tomorrow with your password. If you want to unblock your account, kindly verify your identity in Unblock my account section.";
                                            }
                                            Kill(oConn);
                                            return lcValids;
                                        }
                                        catch (Exception ex)
                                        {
                                            string lcError = "01~Exception :" + ex.Message.ToString() + "~" + ex.StackTrace.ToString();
                                            WriteMessageLog(lcError + Environment.NewLine + "Euery : " + lcSQL);
                                            Kill(oConn);
                                            return lcError;
                                        }
                                    }
                                    else
                                    {
                                        // Without a tblmobilelogin row there is no counter to
                                        // decrement, so the reply is a plain invalid-password
                                        // refusal.
                                        lcValids = "01~Invalid Password";
                                        Kill(oConn);
                                        return lcValids;
                                    }
                                }
                                else if (lcValids.Substring(0, 2) == "99")
                                {
                                    // A correct password restores the counters to 0 used attempts
                                    // and 5 left. If this update fails, the error is only logged
                                    // here, and it is overwritten when the firm lookup below finds
                                    // a row.
                                    lcSQL = "Update tblmobilelogin Set NPASSWORDATTEMPT=0, nattemptsleft = 5 WHERE cclientcode = '" + QuoteSql(lcUserId) + "' ";
                                    try
                                    {
                                        oConnection.ExecuteQuery(lcSQL);
                                    }
                                    catch (Exception ex)
                                    {
                                        lcValids = "01~Message : Could Not Update New Password ... ~" + Environment.NewLine + "Exception :" + ex.Message.ToString() + "~" + ex.StackTrace.ToString();
                                        WriteMessageLog(lcValids);
                                    }
                                }
                            }
                        }
                        lcSQL = "";
                        // Builds the success reply "99|cfirmname~cfirmcode~cfayear|status|".
                        // lcStatus is still empty at this point, so the status slot stays blank,
                        // for example "99|NAME~CODE~YEAR||". When no firm row exists, lcValids
                        // keeps whatever the earlier steps left in it.
                        lcSQL = "select tblfirmcreation.cfirmname,tblfirmcreation.cfirmcode,tblsetupparameters.cfayear from tblfirmcreation,tblsetupparameters ";
                        lcSQL += "where tblfirmcreation.cuserfirmcode=tblsetupparameters.cfirmnumber ";
                        lcSQL += "and tblsetupparameters.cfirmnumber = '" + QuoteSql(lcFirmNumber) + "'";
                        drclemaildetails = oConnection.GetDataReader(lcSQL);
                        if (drclemaildetails.HasRows)
                        {
                            drclemaildetails.Read();
                            lcValids = "99|" + drclemaildetails[0].ToString().Trim() + "~" + drclemaildetails[1].ToString().Trim() + "~" + drclemaildetails[2].ToString().Trim() + "|" + lcStatus + "|"; ;
                        }
                        lcSQL = "";
                        // The ldfibs ctermcode value is appended as one more pipe-terminated
                        // field, giving for example "99|NAME~CODE~YEAR||TERM|".
                        lcSQL = "select ldfibs.ctermcode ";
                        lcSQL += "from ldfibs ";
                        lcSQL += "where ldfibs.oowncode = '" + QuoteSql(lcUserId) + "' ";
                        lcSQL += "and ldfibs.firmnumber = '" + QuoteSql(lcFirmNumber) + "' ";
                        drclemaildetails = oConnection.GetDataReader(lcSQL);
                        if (drclemaildetails.HasRows)
                        {
                            drclemaildetails.Read();
                            string BrName = string.Empty;
                            lcValids += drclemaildetails[0].ToString().Trim() + "|";
                        }
                        drclemaildetails = null;
                    }
                    else
                    {
                        // A connection failure still falls through to LD_LoginCheck below, and its
                        // reply is appended to this error text.
                        lcValids = "01~Could not Connect to LD Database";
                    }
                    oConnection = null;
                    // LD_LoginCheck works from the same p_SQL string through Initconnection and
                    // oConn. Its reply becomes lcBalToken and is joined directly after lcValids on
                    // return.
                    lcBalToken = LD_LoginCheck(p_SQL);
                }
                else if (lcSoftware.Contains("NSDL"))
                {
                    // The NSDL branch takes its credentials and connection string from fields, not
                    // from p_SQL.
                    objUser = new UserObject
                    {
                        UserName = lcLdNSDLUserName,
                        Password = lcLdNSDLPassword,
                        ConnectTo = lcLDNSDLDataString
                    };
                    var oConnection = new ConnectDatabase(objUser);
                    // When ConnectToDatabase fails here, lcValids stays empty and CheckAccess
                    // returns an empty string.
                    if (oConnection.ConnectToDatabase())
                    {
                        // The firm number is numeric and spliced into the SQL unquoted. A
                        // non-empty client name gives "99~name"; an empty one gives the
                        // invalid-user refusal.
                        lcSQL = "select tblclmast.cclientname ";
                        lcSQL += "from tblclmast ";
                        lcSQL += "where tblclmast.nfirmnumber = " + lnFirmNumber + " ";
                        lcSQL += "and tblclmast.cclientboid= '" + QuoteSql(lcUserId) + "' ";
                        DbDataReader drCdslclfirm = oConnection.GetDataReader(lcSQL);
                        if (drCdslclfirm.HasRows)
                        {
                            drCdslclfirm.Read();
                            if (!string.IsNullOrEmpty(drCdslclfirm[0].ToString().Trim()))
                            {
                                lcValids = "99~" + drCdslclfirm[0].ToString().Trim();
                            }
                            else
                            {
                                lcValids = "01~Invalid User Id, Access Denied";
                            }
                            // The stored password is decrypted inside the database by fn_decrypt,
                            // keyed by a literal prefix joined to the first eight characters of
                            // cclientboid, then trimmed and upper-cased in SQL. The C# comparison
                            // below is exact, so the supplied password must match that upper-cased
                            // form. A mismatch replaces even a successful name reply.
                            lcSQL = "Select trim(upper(dpnsdl.fn_decrypt(cpassword,'NSDL_KEY_PLACEHOLDER' || substr(tblclbackoffdetails.cclientboid,1,8)))) As cpassword ";
                            lcSQL += "from tblclbackoffdetails ";
                            lcSQL += "where tblclbackoffdetails.nfirmnumber= " + lnFirmNumber + " ";
                            lcSQL += "and tblclbackoffdetails.cclientboid='" + QuoteSql(lcUserId) + "'";
                            drCdslclfirm = null;
                            drCdslclfirm = oConnection.GetDataReader(lcSQL);
                            if (drCdslclfirm.HasRows)
                            {
                                drCdslclfirm.Read();
                                if (lcPassword != drCdslclfirm[0].ToString().Trim())
                                {
                                    lcValids = "01~Invalid Password, Access Denied";
                                }
                            }
                            else
                            {
                                // A missing back-office row is treated like a wrong password.
                                lcValids = "01~Invalid Password, Access Denied";
                            }

                        }
                        else
                        {
                            lcValids = "01~User Details not Found, Access Denied";
                        }
                        drCdslclfirm = null;
                    }
                }
                else if (lcSoftware.Contains("CDSL"))
                {
                    objUser = new UserObject
                    {
                        UserName = lcBelmeRaUserName,
                        Password = lcBelmeRaPassword,
                        ConnectTo = lcBELMERADataString,
                    };
                    var oConnection = new ConnectDatabase(objUser);
                    // As in the NSDL branch, a failed connection leaves lcValids empty.
                    if (oConnection.ConnectToDatabase())
                    {
                        // A software code that also contains "Y" selects the multi-firm lookup. It
                        // finds every active ('A') client whose cclientboid ends with the user id,
                        // across all firms, joins tblcompany for its ndpid and orders the rows by
                        // firm number.
                        if (lcSoftware.Contains("Y"))
                        {
                            lcSQL = "with clfirm as ";
                            lcSQL += "(select distinct tblclmast.nfirmnumber,tblclmast.cclientname, tblclbackoffdetails.cpassword  ";
                            lcSQL += "from tblclmast, tblclbackoffdetails ";
                            lcSQL += "where tblclmast.cclientboid like '%" + QuoteSql(lcUserId) + "' ";
                            lcSQL += "and tblclmast.cclientstatus='A' ";
                            lcSQL += "and tblclmast.nfirmnumber = tblclbackoffdetails.nfirmnumber ";
                            lcSQL += "and tblclmast.cclientboid = tblclbackoffdetails.cclientboid )";
                            lcSQL += "select tblcompany.ndpid, tblcompany.nfirmnumber, clfirm.cclientname, clfirm.cpassword ";
                            lcSQL += "from clfirm, tblcompany  ";
                            lcSQL += "where clfirm.nfirmnumber = tblcompany.nfirmnumber ";
                            lcSQL += "order by nfirmnumber ";
                        }
                        else
                        {
                            // The single-firm lookup compares the supplied password with the
                            // stored cpassword as read, with no decryption.
                            lcSQL = "select tblclmast.cclientname, tblclbackoffdetails.cpassword ";
                            lcSQL += "from tblclmast, tblclbackoffdetails ";
                            lcSQL += "where tblclmast.nfirmnumber = " + lnFirmNumber + " ";
                            lcSQL += "and tblclmast.cclientboid= '" + QuoteSql(lcUserId) + "' ";
                            lcSQL += "and tblclmast.nfirmnumber = tblclbackoffdetails.nfirmnumber ";
                            lcSQL += "and tblclmast.cclientboid = tblclbackoffdetails.cclientboid ";
                        }

                        DbDataReader drCdslclfirm = oConnection.GetDataReader(lcSQL);
                        if (drCdslclfirm.HasRows)
                        {
                            if (lcSoftware.Contains("Y"))
                            {
                                // Each row's columns are ndpid, nfirmnumber, cclientname and
                                // cpassword. Column 3 is only compared and never appended. The
                                // others are joined with "*" after ndpid and "|" after
                                // nfirmnumber, and each row ends with "~". Example: rows (1201, 3,
                                // NAME) and (1305, 7, NAME) give "1201*3|NAME~1305*7|NAME~".
                                while (drCdslclfirm.Read())
                                {
                                    for (int j = 0; j <= drCdslclfirm.FieldCount - 1; j++)
                                    {
                                        if (j == 3)
                                        {
                                            // A mismatch on any row replaces everything gathered
                                            // so far with the refusal text. Later rows are still
                                            // appended after it, so the "01~" marker stays in the
                                            // result.
                                            if (lcPassword.Trim() != drCdslclfirm[j].ToString().Trim())
                                            {
                                                lcValids = "01~Invalid Password, Access Denied";
                                            }
                                        }
                                        var pipeOrAstrick = (j == 0) ? "*" : (j == 1) ? "|" : "";
                                        if (j != 3)
                                        {
                                            lcValids += drCdslclfirm[j].ToString() + pipeOrAstrick;
                                        }
                                    }
                                    lcValids += "~";
                                }
                                // Only a result without the "01~" marker gets the "99~" prefix,
                                // for example "99~1201*3|NAME~".
                                if (!lcValids.Contains("01~"))
                                {
                                    lcValids = "99~" + lcValids;
                                }
                            }
                            else
                            {
                                // Only the first matching row is read: column 1 holds the password
                                // and column 0 the client name.
                                drCdslclfirm.Read();
                                if (lcPassword != drCdslclfirm[1].ToString().Trim())
                                {
                                    lcValids = "01~Invalid Password, Access Denied";
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(drCdslclfirm[0].ToString().Trim()))
                                    {
                                        lcValids = "99~" + drCdslclfirm[0].ToString().Trim();
                                    }
                                    else
                                    {
                                        lcValids = "01~Invalid User Id, Access Denied";
                                    }
                                }
                            }
                        }
                        else
                        {
                            lcValids = "01~User Details not Found, Access Denied";
                        }
                        // The reply is logged for every CDSL lookup that reached the database,
                        // whether it succeeded or was refused.
                        WriteMessageLog("String : " + lcValids);
                        drCdslclfirm = null;
                    }
                }
                else
                {
                    Kill(oConn);
                    return "No Connection";
                }
            }
            catch (Exception e)
            {
                // Any exception in the branches, including index and conversion errors, becomes an
                // "01~Error" reply with the message and stack trace, then falls through to the
                // common return.
                lcValids = "01~Error : " + e.Message.ToString() + " Trace : " + e.StackTrace.ToString();
            }
            Kill(oConn);
            // Example on the LD path: "99|NAME~CODE~YEAR||TERM|" followed directly by
            // LD_LoginCheck's reply.
            return lcValids + lcBalToken;
        }

        /// <summary>
        /// Reads p_SQL as firm number | client code | password | connection target | year value and
        /// prepares oConn with Initconnection. It then runs its queries through oConn.Ld_Datatable.
        /// It returns a three-character status followed by the login text, branch and head-office
        /// addresses, setup dates and a "~date of birth" tail. On a failed status it returns that
        /// status with the method name and masked parameters.
        /// </summary>
        public string LD_LoginCheck(string p_SQL)
        {
            string lcStatus = null, lcDate = "";
            string lcValids = "01~";
            // lcPara is p_SQL with the password part replaced by "****", so the error texts below
            // that include it show no password.
            string lcPara = MaskSqlPassword(p_SQL);
            string lcAddresses = "";
            DataTable loDatatable = new DataTable();
            string lcBrAddress = "";
            // This default is replaced at once by Initconnection's status, and only the first two
            // characters of that status are tested.
            lcStatus = ("01~" + "Invalid Username and Password");
            try
            {
                string[] laTmp = p_SQL.Split('|');   //to get firm no, password and other details from p_SQL string
                lcStatus = Initconnection(laTmp[0], laTmp[4], "", laTmp[3]);
                if (lcStatus.Substring(0, 2) == "99")
                {
                    string LSQL = null;
                    // Looks up the client in ldfibs, outer-joined to clemaildetail and joined to
                    // accountaddressdetail, and returns one string "prefix
                    // account~ctermcode~brcode". lcBrAddress keeps it, and its third part later
                    // selects the branch row.
                    LSQL = "select trim(initcap(acname.prefix)) || ' ' || trim(ldfibs.Fibsacct)||'~'||trim(ldfibs.ctermcode)||'~'||trim(ldfibs.brcode) from ldfibs ldfibs,clemaildetail clemaildetail, accountaddressdetail acname where ldfibs.firmnumber='" + QuoteSql(laTmp[0]) + "' ";
                    LSQL = LSQL + "and ldfibs.oowncode='" + QuoteSql(laTmp[1]) + "' ";
                    LSQL += "and ldfibs.oowncode=clemaildetail.oowncode (+) and ldfibs.firmnumber=clemaildetail.firmnumber (+) ";
                    LSQL += "and ldfibs.oowncode=acname.oowncode and ldfibs.firmnumber=acname.firmnumber ";
                    LSQL = LSQL + "and ldfibs.firmnumber = '" + QuoteSql(laTmp[0]) + "'";
                    loDatatable = oConn.Ld_Datatable(LSQL);// check user exist or not
                    // Ld_Datatable reports failure through oConn.gcErrormessage rather than by
                    // throwing, so the status is read back after each checked call.
                    lcStatus = oConn.gcErrormessage;
                    if (lcStatus.Substring(0, 2) == "99")
                    {
                        if (loDatatable != null)
                        {
                            if (loDatatable.Rows.Count > 0)
                            {
                                // Only the first row is used, even if the joins return several.
                                lcBrAddress = loDatatable.Rows[0][0].ToString();
                                // The first four characters of the year value are parsed as a
                                // number. For example, a value starting "2023" turns on the
                                // tblmobilelogin handling, while a year before 2012 skips it and
                                // gives "|" + lcBrAddress + "|". A non-numeric prefix throws into
                                // the outer catch.
                                if (Convert.ToInt32(laTmp[4].Substring(0, 4)) >= 2012)
                                {
                                    LSQL = "Select to_char(tblmobilelogin.dLogindate,'DD-MM-YYYY HH:MI:SSPM'), tblmobilelogin.cLastlogin from tblmobilelogin where ";
                                    LSQL = LSQL + "trim(tblmobilelogin.cclientcode)='" + QuoteSql(laTmp[1].Trim()) + "' ";
                                    loDatatable = null;
                                    loDatatable = oConn.Ld_Datatable(LSQL);
                                    lcStatus = oConn.gcErrormessage;
                                    if (lcStatus.Substring(0, 2) == "99")
                                    {
                                        if (loDatatable != null)
                                        {
                                            if (loDatatable.Rows.Count > 0)
                                            {
                                                // lcDate keeps the previous login time, read before
                                                // the update below replaces it, for the
                                                // date-of-birth comparison later.
                                                lcDate = loDatatable.Rows[0][0].ToString();
                                                // cLastlogin "N" marks a first login: the reply says
                                                // so, and the row is set to "Y" with the database's
                                                // current time.
                                                if (loDatatable.Rows[0][1].ToString() == "N")
                                                {
                                                    lcValids = "This is Your First Login|" + lcBrAddress + "|";
                                                    LSQL = "Update tblmobilelogin set cLastlogin = 'Y', dLogindate=sysdate where trim(cclientcode)='" + QuoteSql(laTmp[1]) + "'";
                                                    loDatatable = null;
                                                    loDatatable = oConn.Ld_Datatable(LSQL);
                                                }
                                                else
                                                {
                                                    // The reply is built from the row before loDatatable
                                                    // is replaced by the update call.
                                                    lcValids = "Last Login as on : " + loDatatable.Rows[0][0].ToString() + "|" + lcBrAddress + "|";
                                                    LSQL = "Update tblmobilelogin set dLogindate=sysdate where trim(cclientcode)='" + QuoteSql(laTmp[1].Trim()) + "'";
                                                    loDatatable = null;
                                                    loDatatable = oConn.Ld_Datatable(LSQL);
                                                }
                                            }
                                            else
                                            {
                                                // Without a tblmobilelogin row, SetPassword checks
                                                // the password against clemaildetail and inserts the
                                                // row. Only a reply starting "01" ends the method
                                                // here.
                                                lcValids = SetPassword(laTmp[0], laTmp[1].Trim(), laTmp[2].Trim(), lcBrAddress);
                                                if (lcValids.Substring(0, 2) == "01")
                                                {
                                                    Kill(oConn);
                                                    return lcValids;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The same first-login handling applies when the query
                                            // returns no table at all.
                                            lcValids = SetPassword(laTmp[0], laTmp[1].Trim(), laTmp[2].Trim(), lcBrAddress);
                                            if (lcValids.Substring(0, 2) == "01")
                                            {
                                                Kill(oConn);
                                                return lcValids;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    lcValids = "|" + lcBrAddress + "|";
                                }

                                // Initconnection runs again here, after the login-record step,
                                // whose SetPassword path ends with Kill(oConn). lcStatus now holds
                                // this new status, and it alone gates the address and date queries
                                // below.
                                lcStatus = Initconnection(laTmp[0], laTmp[4], "", laTmp[3]);
                                // Joins sixteen firm fields with "~" and strips ",," pairs.
                                // Rows[0] is read without a row-count check, so a missing firm row
                                // raises an exception that the outer catch handles.
                                LSQL = "select trim(cAddress1)||'~'||trim(cAddress2)||'~'||trim(cAddress3)||'~'||trim(cTelephonenumber)||'~'||trim(cFaxnumber)||'~'||trim(cEmailid)||'~'||trim(cRegaddress1)||'~'||trim(cRegaddress2)||'~'||trim(cRegaddress3)||'~'||trim(cTechTelNumber)||'~'||trim(cTechEmailid)||'~'||trim(cCusttelNumber)||'~'||trim(cCustemailid)||'~'||trim(cComplianceofficer)||'~'||trim(cComplianceemailid)||'~'||trim(cCompliancecontact) as STR1 from tblfirmcreation where trim(Cuserfirmcode)='" + QuoteSql(laTmp[0].Trim()) + "'";
                                loDatatable = null;
                                loDatatable = oConn.Ld_Datatable(LSQL);
                                if (lcStatus.Substring(0, 2) == "99" && loDatatable != null)
                                {
                                    lcAddresses = loDatatable.Rows[0][0].ToString().Replace(",,", "");
                                }
                                else
                                {
                                    WriteMessageLog("LD Login Check Query Result Error 3 : " + oConn.gcErrormessage.ToString());
                                }
                                // The branch code is the third "~" part of lcBrAddress; if that
                                // string has fewer parts, GetValue throws into the outer catch.
                                LSQL = "select trim(Address1)||'~'||trim(Address2)||'~'||trim(Address3)||'~'||trim(Tel1) as STR1 from branch where firmnumber='" + QuoteSql(laTmp[0]) + "' and Branchcode='" + lcBrAddress.Split('~').GetValue(2) + "'";
                                loDatatable = null;
                                loDatatable = oConn.Ld_Datatable(LSQL);
                                if (lcStatus.Substring(0, 2) == "99")
                                {
                                    if (loDatatable != null)
                                    {
                                        lcAddresses = lcAddresses + "~" + loDatatable.Rows[0][0].ToString().Replace(",,", "");
                                    }
                                }
                                // The head-office branch address, with its parts separated by "
                                // ,", is appended to the reply, followed by a closing "|".
                                LSQL = "select trim(ADDRESS1)||'  ,'||trim(ADDRESS2)||'  ,'||trim(ADDRESS3) from branch where firmnumber='" + QuoteSql(laTmp[0]) + "' and Branchcode='H.O.'";
                                loDatatable = null;
                                loDatatable = oConn.Ld_Datatable(LSQL);
                                if (lcStatus.Substring(0, 2) == "99")
                                {
                                    if (loDatatable != null)
                                    {
                                        lcValids += loDatatable.Rows[0][0].ToString().Replace(",,", "");
                                    }
                                }

                                lcValids += "|";

                                // Six setup dates for this year value and firm are joined with "~"
                                // in dd/MM/yyyy form and appended as the last pipe field.
                                LSQL = "Select to_char(dldstartdate,'dd/MM/yyyy')||'~'||to_char(dldenddate,'dd/MM/yyyy')||'~'||to_char(dfinancialstartdate,'dd/MM/yyyy')||'~'||to_char(dfinancialenddate,'dd/MM/yyyy')||'~'||to_char(dglobalstartdate,'dd/MM/yyyy')||'~'||to_char(dglobalenddate,'dd/MM/yyyy') ";
                                LSQL = LSQL + "from tblSetupparameters where  cfayear='" + QuoteSql(laTmp[4]) + "' and  cFirmnumber='" + QuoteSql(laTmp[0]) + "'";
                                loDatatable = null;
                                loDatatable = oConn.Ld_Datatable(LSQL);
                                if (lcStatus.Substring(0, 2) == "99")
                                {
                                    if (loDatatable != null)
                                    {
                                        lcValids += loDatatable.Rows[0][0].ToString();
                                    }
                                }
                            }
                            else
                            {
                                // No matching client: lcStatus carries the "01~" prefix for the
                                // final return and lcValids the bare text, so the method returns
                                // "01~Invalid Username and Password 1". The date-of-birth query
                                // still runs but adds nothing, because lcStatus is not "99".
                                lcStatus = ("01~" + "Invalid Username and Password 1");
                                lcValids = ("Invalid Username and Password 1");
                            }
                            // The client code is right-padded to ten characters to match the
                            // stored CCLIENTCODE, so "AB123" is sent with five trailing spaces. A
                            // found date adds "~" plus the date in dd/MM/yyyy form; no row adds a
                            // bare "~".
                            LSQL = "Select to_char(TBLCLIENTUCCDETAIL.DDATEOFBIRTH,'dd/MM/yyyy') from TBLCLIENTUCCDETAIL where TBLCLIENTUCCDETAIL.CFIRMNUMBER = '" + QuoteSql(laTmp[0]) + "' and TBLCLIENTUCCDETAIL.CCLIENTCODE = '" + QuoteSql(laTmp[1].Trim().PadRight(10, ' ')) + "'";
                            try
                            {
                                loDatatable = null;
                                loDatatable = oConn.Ld_Datatable(LSQL);
                                if (lcStatus.Substring(0, 2) == "99")
                                {
                                    if (loDatatable != null)
                                    {
                                        if (loDatatable.Rows.Count == 0)
                                        { lcValids += "~"; }
                                        else
                                        {
                                            lcValids = lcValids + "~" + loDatatable.Rows[0][0].ToString();
                                            // The day and month are compared as characters 0-1 and
                                            // 3-4 of the birth date (dd/MM/yyyy) and of the
                                            // previous login (DD-MM-YYYY). A match calls
                                            // OptionHistory to record a date-of-birth query. The
                                            // length check keeps an empty lcDate, as after a first
                                            // login, away from Substring.
                                            if (!string.IsNullOrEmpty(loDatatable.Rows[0][0].ToString()) && lcDate.Length >= 5)
                                            {
                                                if (loDatatable.Rows[0][0].ToString().Substring(0, 2) == lcDate.Substring(0, 2) && loDatatable.Rows[0][0].ToString().Substring(3, 2) == lcDate.Substring(3, 2))
                                                {
                                                    OptionHistory(laTmp[0], laTmp[1], "Query Data", "Date Of Birth Details", "0", "5", "", laTmp[3], laTmp[4], "");
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                            catch (Exception e)
                            {
                                // A failure here ends the method with its own "01~" reply rather
                                // than the generic handler's.
                                lcValids = ("01~Method Check Access , Exception in selecting DOB : ~" + Environment.NewLine + "Exception : " + e.Message.ToString() + "~" + e.StackTrace.ToString());
                                WriteMessageLog(lcValids);
                                Kill(oConn);
                                return lcValids;
                            }

                        }
                        else
                        {
                            // A null table with a success status yields status "03~", so the final
                            // return gives "03~Invalid Username and Password 2".
                            lcStatus = "03~Invalid Username and Password 2";
                            lcValids = ("Invalid Username and Password 2");
                            WriteMessageLog("2" + lcValids);
                        }
                    }
                    else
                    {
                        loDatatable = null;
                        // Rebuilds the failing status with the method name and masked parameters.
                        // Substring(2) keeps the original separator, so "01~No data" becomes
                        // "01~~No data~" followed by the details.
                        lcStatus = (lcStatus.Substring(0, 2) + "~" + lcStatus.Substring(2) + "~" + Environment.NewLine + "Internal Method Ld_DataTable : " + System.Reflection.MethodBase.GetCurrentMethod().Name + Environment.NewLine + "Parameters : " + lcPara + Environment.NewLine);
                        WriteMessageLog(lcStatus);
                        Kill(oConn);
                        return lcStatus;
                    }
                }
                else
                {
                    loDatatable = null;
                    // Same report for a failed Initconnection, returned before any query runs.
                    lcStatus = (lcStatus.Substring(0, 2) + "~" + lcStatus.Substring(2) + "~" + Environment.NewLine + "Internal Method Initconnection : " + System.Reflection.MethodBase.GetCurrentMethod().Name + Environment.NewLine + "Parameters : " + lcPara + Environment.NewLine);
                    WriteMessageLog(lcStatus);
                    Kill(oConn);
                    return lcStatus;
                }
                Kill(oConn);
                // lcStatus holds Initconnection's bare "99" here: the status takes its separator from the other answers
                return (lcStatus + "~").Substring(0, 3) + lcValids;
            }
            catch (Exception e)
            {
                // Any unexpected exception, such as a missing p_SQL part or a table without rows,
                // is logged and returned as "01~Exception Raised" with the masked parameters.
                lcStatus = ("01~Exception Raised~Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine + "Parameters : " + lcPara + Environment.NewLine + "Message : " + e.Message.ToString() + Environment.NewLine + "Trace : " + e.StackTrace.ToString() + Environment.NewLine);
                WriteMessageLog(lcStatus);
                Kill(oConn);
                return lcStatus;
            }
        }

        /// <summary>
        /// Checks the password against clemaildetail.cclientlevelpassword on a new LD connection.
        /// On a match it inserts the client's tblmobilelogin row with five attempts left,
        /// cLastlogin "Y" and the stored password. lcClName goes into the reply; LD_LoginCheck
        /// passes its lcBrAddress string there.
        /// </summary>
        private string SetPassword(string lcFirmNumber, string lcClientCode, string lcPassword, string lcClName)
        {
            string lcValids = "", lcPass = "";
            DbDataReader drclemaildetails = null;
            string lcSQL = "select clemaildetail.cclientlevelpassword from clemaildetail ";
            lcSQL += "where clemaildetail.oowncode='" + QuoteSql(lcClientCode) + "' ";
            lcSQL += "and FIRMNUMBER = '" + QuoteSql(lcFirmNumber) + "'";
            // objUser is overwritten with the LD credentials and lcLDDataString; it is the same
            // shared field that CheckAccess sets.
            objUser = new UserObject
            {
                UserName = lcLDUserName,
                Password = lcLDPassword,
                ConnectTo = lcLDDataString,
            };
            var oConnection = new ConnectDatabase(objUser);
            if (oConnection.ConnectToDatabase())
            {
                drclemaildetails = oConnection.GetDataReader(lcSQL);
                if (drclemaildetails.HasRows)
                {
                    drclemaildetails.Read();
                    lcValids = drclemaildetails[0].ToString();
                }
                // With no clemaildetail row the stored value stays empty, so only a password that
                // trims to empty matches. Both sides are trimmed but compared case-sensitively.
                if (lcValids.Trim() != lcPassword.Trim())
                {
                    lcPass = "01~Invalid Password";
                }
                else
                {
                    lcPass = "This is Your First Login|" + lcClName + "|";
                    var sql = "Insert into tblmobilelogin (cclientcode,dLogindate,cLastlogin,nattemptsleft,npasswordattempt,CMOBILEPASSWORD) values";
                    sql += "('" + QuoteSql(lcClientCode) + "',sysdate,'Y',5,0,'" + QuoteSql(lcValids) + "')";
                    DataTable ldt = new DataTable();
                    // The insert runs through the shared oConn prepared by the caller's
                    // Initconnection, not through oConnection, which did the read.
                    ldt = oConn.Ld_Datatable(sql);
                }
            }
            else
            {
                // This reply has no "01" prefix, so LD_LoginCheck does not stop on it and carries
                // it on as the login text.
                lcPass = ("Could not Connecto to LD Database");
            }
            Kill(oConn);
            return lcPass;
        }

        /// <summary>
        /// Decrypts each line of LdMobile.Lic in the application base directory with
        /// LDMobilePolicy.Apex_Decrypt, passing along the table and date. Only the last line's
        /// result is returned, and an empty file gives null. Failures return text starting "Er"
        /// rather than the "01~" form used elsewhere.
        /// </summary>
        public string ReadLicense(DataTable loDataTable, string lcTodaysDate)
        {

            LDMobilePolicy myPolicy = new LDMobilePolicy();
            string lcMsg = null;
            StreamReader sr = null;
            string path = "";
            string lcReadPolicy = "";
            path = System.AppDomain.CurrentDomain.BaseDirectory + "\\LdMobile.Lic";
            try
            {
                if (File.Exists(path))
                {
                    sr = new StreamReader(path);

                    while (true)
                    {
                        lcReadPolicy = sr.ReadLine();
                        if (lcReadPolicy == null) break;
                        lcMsg = myPolicy.Apex_Decrypt(lcReadPolicy, loDataTable, lcTodaysDate);

                    }
                    sr.Close(); sr = null;
                    return lcMsg;
                }
                else
                {
                    lcMsg = "ErLicense Not Found";
                    return lcMsg;
                }
            }

            catch (Exception ex)
            {
                // The exception message is appended directly after the fixed text, with no
                // separator.
                lcMsg = "ErCan not Validate License" + ex.Message.ToString();
            }
            return lcMsg;
        }

        /// <summary>
        /// Connects with the same p_SQL parts as LD_LoginCheck and asks Clientlogin for the message
        /// for today's date. A failed Initconnection returns an empty string; a Clientlogin
        /// exception returns "01~" plus its message.
        /// </summary>
        public string getLoginmessage(string p_SQL)
        {
            Clientlogin ObjLogin = new Clientlogin();
            // p_SQL needs at least five pipe parts. The split and Initconnection sit outside the
            // try, so an error there reaches the caller without Kill.
            string[] laTmp = p_SQL.Split('|');
            string lcStatus = "";
            string lcMessage = "";
            lcStatus = Initconnection(laTmp[0], laTmp[4], "", laTmp[3]);
            if (lcStatus.Substring(0, 2) == "99")
            {
                try
                {
                    DateTime todayDate = DateTime.Today;
                    lcMessage = ObjLogin.getLoginmessage(oConn, todayDate);
                }
                catch (Exception e)
                {
                    lcMessage = "01~" + e.Message.ToString();
                    WriteMessageLog(e.Message.ToString());
                }
            }
            ObjLogin = null;
            Kill(oConn);
            return lcMessage;
        }

        // doubles single quotes so a value can sit inside an SQL string literal
        private static string QuoteSql(string lcValue)
        {
            // Example: it's becomes it''s; null is passed through as null.
            return lcValue == null ? null : lcValue.Replace("'", "''");
        }

        // hides the password field of the pipe separated login string
        private static string MaskSqlPassword(string p_SQL)
        {
            // Example: "F1|C1|secret|DB|Y1" becomes "F1|C1|****|DB|Y1". With fewer than three
            // parts nothing is masked, and null is returned as is.
            if (p_SQL == null) return p_SQL;
            string[] laParts = p_SQL.Split('|');
            if (laParts.Length > 2) laParts[2] = "****";
            return string.Join("|", laParts);
        }

    }
}
