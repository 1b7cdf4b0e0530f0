/*
 * Looks up, in an Oracle database, which client accounts share an email address or a mobile number
 * with a given client, and returns the matches as a DataTable. Both methods take the same path:
 * confirm the caller's connection is open, reject a 32-bit process on a 64-bit OS, choose one of
 * two SQL texts by the selection number, bind firm, value and client code by name, fill a table
 * and close. The connection and data adapter belong to the passed Cliole object and are shared
 * state. Each call disposes both and sets them to null in its finally block, so the caller must
 * attach a freshly opened connection before every call. Status and error text come back through
 * gcErrormessage, and a null return means failure.
 */
using System;
using System.Data;
using BLL;
using System.Data.Common;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using clientlevel;
using Oracle.ManagedDataAccess.Client;

namespace EKyc
{
    public partial class EkycData : BLL.BllDisposable
    {
        /// <summary>
        /// Goes into gcErrormessage only when the OS is 64-bit and the process is not; the method
        /// then closes the connection and returns null.
        /// </summary>
        internal static readonly string Bit64MismatchMessage = "YOUR OPERATING SYSTEM & APPLICATION DOES NOT SUPPORT 64 BIT PLATFORM!! PLEASE CONTACT ADMINISTRATOR.";
        /// <summary>
        /// Goes into gcErrormessage when the connection is not open on entry; the finally block
        /// still disposes that connection and sets it to null.
        /// </summary>
        internal static readonly string ConnectionNotOpenMessage = "CONNECTION IS CLOSE!! PLEASE OPEN THEN.";
        // checkDuplicateDPid's answer when no other client holds the account (the other copy, EkycData.MasterDetailsDuplicateDPid.Copy.cs, returns "Ok" there).
        internal static readonly string gscommonOutput = "Ok";
        // Tag passed as the last argument of WriteToErrorLog (the other copy of UpdateEsigndetails, EkycData.UpdateEsigndetails.Copy.cs, passes "C#").
        internal static readonly string gcUsercode = "C#";
        public EkycData()
        {

        }
        /// <summary>
        /// With tnAngleselection 1, lists the firm's other accounts that carry the email, returning
        /// ACCOUNT and REMARKS. With 2, checks whether the client's own account carries it and
        /// returns only REMARKS. Any other value leaves the command text empty.
        /// </summary>
        public DataTable CheckDuplicateEmail(Cliole loLdcommon, int tnAngleselection, string lcEmail, string lcClientCode)
        {
            string strSQL = string.Empty;
            try
            {
                // Checked before anything else, so the connection passed in must already be open.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                    return null;
                }

                // A 32-bit OS passes this check; only a 32-bit process on a 64-bit OS is refused.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = Bit64MismatchMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        return null;
                    }
                }

                switch (tnAngleselection)
                {
                    case 1:
                        strSQL = "SELECT";
                        strSQL += " A.ACCOUNT,";
                        strSQL += " CASE";
                        // The (+) outer join keeps accounts that have no USERINFO row. For them
                        // S.EMAIL is null, the comparison is not true, and the remark becomes
                        // 'USER PROFILE'.
                        strSQL += " WHEN  A.EMAIL=S.EMAIL THEN 'SMS'";
                        strSQL += " ELSE 'USER PROFILE' ";
                        strSQL += " END AS REMARKS";
                        strSQL += "  FROM";
                        strSQL += " VW_USERS_ACCOUNT_INFO  A,USERINFO S";
                        strSQL += ",VW_USERS_INFO B WHERE FIRM_NUMBER =";
                        strSQL += " :PFIRM";
                        strSQL += " AND";
                        strSQL += " A.EMAIL = :PEMAIL";
                        strSQL += "  AND";
                        strSQL += " FIRM_NUMBER = S.BANK_NUMBER(+) AND A.USERID = S.USERID(+)";
                        strSQL += "  AND";
                        // Leaves out the client's own account. Example: if X1 and X2 share an
                        // email and the client code is X1, the result is one row for X2.
                        strSQL += " A.ACCOUNT <> :PCLIENTCODE";
                        strSQL += " ORDER BY A.ACCOUNT";

                        break;
                    case 2:
                        strSQL = "SELECT";
                        strSQL += "  CASE";
                        strSQL += " WHEN  A.EMAIL=S.EMAIL THEN 'SMS'";
                        strSQL += " ELSE 'USER PROFILE' ";
                        strSQL += " END AS REMARKS";
                        strSQL += " FROM";
                        strSQL += " VW_USERS_ACCOUNT_INFO  A,USERINFO S";
                        strSQL += ",VW_USERS_INFO B WHERE FIRM_NUMBER =";
                        strSQL += " :PFIRM";
                        strSQL += " AND";
                        strSQL += " FIRM_NUMBER = S.BANK_NUMBER(+) AND A.USERID = S.USERID(+)";
                        strSQL += " AND";
                        strSQL += " A.EMAIL = :PEMAIL";
                        strSQL += " AND";
                        // An empty result here means the email is not on the client's own account.
                        strSQL += " A.ACCOUNT = :PCLIENTCODE";
                        break;
                }

                loLdcommon.moDataadapter = new OracleDataAdapter(strSQL, loLdcommon.gcConn);
                // Oracle's provider binds parameters by position unless BindByName is set. With
                // it, each parameter matches its placeholder by name, whatever its place in the
                // SQL.
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                // Null inputs become DBNull.Value. In SQL, an equality or <> test against null is
                // never true, so a null email or client code returns no rows.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("PFIRM", (object)loLdcommon.gcFirmnumber ?? DBNull.Value);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("PEMAIL", (object)lcEmail ?? DBNull.Value);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("PCLIENTCODE", (object)lcClientCode ?? DBNull.Value);
                DataTable ldttblRecords = new DataTable();
                int lnRowsaffected = loLdcommon.moDataadapter.Fill(ldttblRecords);
                // Puts the row count after the arrow; three rows give "! GET DATA SUCCESFULLY➭3".
                loLdcommon.gcErrormessage = "! GET DATA SUCCESFULLY➭" + Convert.ToString(ldttblRecords.Rows.Count);

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                strSQL = null;
                return ldttblRecords;
            }
            catch (Exception ex)
            {
                // Stays 0 when the stack trace carries no ":line N" text.
                int errorLineNo = 0;

                if (Regex.IsMatch(ex.StackTrace, @":line (\d+)$"))
                {
                    if (Regex.Match(ex.StackTrace, @":line (\d+)$").Index > 0)
                    {
                        errorLineNo = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                // The method name comes from reflection, so the message names whichever method
                // caught the error.
                loLdcommon.gcErrormessage = "ERROR➭ " + ex.Message + Environment.NewLine + "ERROR IS COUNTED AT FUNCTION➭" + MethodBase.GetCurrentMethod().Name + " AND LINE NO➭" + errorLineNo.ToString();

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // Called after the connection is closed. It passes the message just built and the
                // tag "DATA".
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "DATA");


                return null;
            }
            finally
            {

                // Runs on every exit, including the early null returns and a successful return. It
                // leaves both references null, so the Cliole object cannot run another query until
                // a new open connection is assigned.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;

            }
        }


        /// <summary>
        /// Follows the same flow as CheckDuplicateEmail but matches on PHONENO. Selection 1 also
        /// returns ACCOUNTNAME1. REMARKS still comes from comparing the two email columns, not the
        /// phone numbers.
        /// </summary>
        public DataTable CheckDuplicateMobile(Cliole loLdcommon, int tnAngleselection, string lcMobile, string lcClientCode)
        {
            try
            {
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                    return null;
                }

                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = Bit64MismatchMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        return null;
                    }
                }
                // Unlike in CheckDuplicateEmail, declared inside the try, after both guards.
                string strSQL = string.Empty;
                switch (tnAngleselection)
                {
                    case 1:
                        strSQL = "SELECT";
                        strSQL += " A.ACCOUNT,";
                        strSQL += " ACCOUNTNAME1,";
                        strSQL += " CASE";
                        strSQL += " WHEN  A.EMAIL=S.EMAIL THEN 'SMS'";
                        strSQL += " ELSE 'USER PROFILE' ";
                        strSQL += " END AS REMARKS";
                        strSQL += " FROM";
                        strSQL += " VW_USERS_ACCOUNT_INFO  A,USERINFO S";
                        strSQL += ", VW_USERS_INFO B WHERE FIRM_NUMBER = :PFIRM";
                        strSQL += " AND PHONENO = :PMOBILE";
                        // Leaves out the client's own account, so only other holders of the number
                        // are listed.
                        strSQL += "  AND  A.ACCOUNT <> :PCLIENTCODE";
                        strSQL += " AND FIRM_NUMBER = S.BANK_NUMBER(+) AND A.USERID = S.USERID(+)";
                        strSQL += "  ORDER BY A.ACCOUNT";
                        break;
                    case 2:
                        strSQL = "SELECT";
                        strSQL += "  CASE";
                        strSQL += " WHEN  A.EMAIL=S.EMAIL THEN 'SMS'";
                        strSQL += " ELSE 'USER PROFILE' ";
                        strSQL += " END AS REMARKS";
                        strSQL += " FROM";
                        strSQL += " VW_USERS_ACCOUNT_INFO  A,USERINFO S";
                        strSQL += ", VW_USERS_INFO B WHERE FIRM_NUMBER =";
                        strSQL += " :PFIRM";
                        strSQL += " AND";
                        strSQL += " FIRM_NUMBER = S.BANK_NUMBER(+) AND A.USERID = S.USERID(+)";
                        strSQL += " AND";
                        strSQL += " A.ACCOUNT = :PCLIENTCODE";
                        strSQL += " AND";
                        strSQL += " PHONENO = :PMOBILE";

                        break;
                }

                loLdcommon.moDataadapter = new OracleDataAdapter(strSQL, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("PFIRM", (object)loLdcommon.gcFirmnumber ?? DBNull.Value);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("PMOBILE", (object)lcMobile ?? DBNull.Value);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("PCLIENTCODE", (object)lcClientCode ?? DBNull.Value);
                DataTable ldttblRecords = new DataTable();
                int lnRowsaffected = loLdcommon.moDataadapter.Fill(ldttblRecords);
                // Same status format as in CheckDuplicateEmail: the row count follows the arrow.
                loLdcommon.gcErrormessage = "! GET DATA SUCCESFULLY➭" + Convert.ToString(ldttblRecords.Rows.Count);

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return ldttblRecords;

            }
            catch (Exception ex)
            {
                // Reads the line number the same way as in CheckDuplicateEmail, and stays 0 when
                // the trace has none.
                int errorLineNo = 0;

                if (Regex.IsMatch(ex.StackTrace, @":line (\d+)$"))
                {
                    if (Regex.Match(ex.StackTrace, @":line (\d+)$").Index > 0)
                    {
                        errorLineNo = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                loLdcommon.gcErrormessage = "ERROR➭ " + ex.Message + Environment.NewLine + "ERROR IS COUNTED AT FUNCTION➭" + MethodBase.GetCurrentMethod().Name + " AND LINE NO➭" + errorLineNo.ToString();

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "DATA");


                return null;
            }
            finally
            {
                // Same cleanup as in CheckDuplicateEmail, so each call uses up the connection it
                // was given.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }

    }
}
