/*
 * Validates a client's eKYC login data and then writes it to an Oracle database through the
 * connection and adapter held by the passed Cliole object. The method first runs existence queries
 * keyed by mobile and email, which decide whether the client is treated as existing or new. Those
 * queries also pick up any stored login code and OTP. For option 1 and new clients it validates
 * the input fields and obtains a login code and OTP, then runs one write statement inside a
 * transaction. Failures return null with the reason in gcErrormessage. Once the try block is
 * entered, the finally block disposes the adapter and connection and nulls both.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

using BLL;
using clientlevel;
using EncodedStrings;
using Oracle.ManagedDataAccess.Client;


namespace NewEkyc
{
    public partial class EkycData : BllDisposable
    {
        public EkycData()
        {
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null is returned as null, and concatenating null adds nothing to the
        /// query text.
        /// </summary>
        private static string EscapeSqlLiteral(string tcValue)
        {
            return tcValue == null ? null : tcValue.Replace("'", "''");
        }

        /// <summary>
        /// Returns null on any failure and sets loLdcommon.gcErrormessage. On success it returns a
        /// looked-up prefix, followed by the login code and OTP when tnOption is 1. tblLoginData is
        /// replaced only on that option-1 success path. Leaving tcLoginType or tcLogincode blank
        /// skips the first duplicate check.
        /// </summary>
        public string UpdateLoginDetails(Cliole loLdcommon, int tnAngleselection, int tnOption, string tcFormcode, string tcClientname, string tcMobile, string tcEmailaddress, string tcLocation, ref DataTable tblLoginData, string tcFirmnumber, string tcLoginType = "", string tcLogincode = "")
        {
            string tcSQL = string.Empty;
            OracleTransaction myTrans = null;
            OracleCommand moInsertCommand;
            // Requires a connection that is already open. This return happens before the try
            // block, so the connection is left undisposed.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(24);
                return null;
            }
            // Rejects a 32-bit process on a 64-bit OS. It closes the connection, but because this
            // is outside the try block the connection is not disposed.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(228);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }

            try
            {
                string cBlanks = string.Empty;
                string lcSpeccharflag = string.Empty;
                string Logincode = string.Empty;
                string Loginotp = string.Empty;

                // Starts at lookup 349, which marks the client as not found. The mobile/email
                // lookup switches it to 1184 when it matches a row, and later branches compare
                // against these two values to choose their path.
                string lcClientnotifiaction = StringLookup.GetString(349);

                // Both lookups need a non-blank mobile and email. Otherwise the flag keeps its
                // initial value and Logincode and Loginotp stay empty.
                if (!string.IsNullOrWhiteSpace(tcMobile))
                {
                    if (!string.IsNullOrWhiteSpace(tcEmailaddress))
                    {
                        DataTable tblmbileemaildata = new DataTable();
                        // This query adds the login type and code to the mobile, email and
                        // optional firm filters. Any matching row ends the call with an error
                        // naming the trimmed mobile and email, before anything is written.
                        if (!string.IsNullOrWhiteSpace(tcLoginType) && !string.IsNullOrWhiteSpace(tcLogincode))
                        {
                            tcSQL = StringLookup.GetString(352);
                            tcSQL += StringLookup.GetString(548);
                            tcSQL += StringLookup.GetString(655) + EscapeSqlLiteral(tcMobile.Trim()) + StringLookup.GetString(738);
                            tcSQL += StringLookup.GetString(741) + EscapeSqlLiteral(tcEmailaddress.Trim()) + StringLookup.GetString(738);
                            if (!string.IsNullOrWhiteSpace(tcFirmnumber))
                            {
                                tcSQL += StringLookup.GetString(814) + EscapeSqlLiteral(tcFirmnumber) + StringLookup.GetString(893);
                            }
                            tcSQL += StringLookup.GetString(898) + EscapeSqlLiteral(tcLoginType) + StringLookup.GetString(893);
                            tcSQL += StringLookup.GetString(979) + EscapeSqlLiteral(tcLogincode) + StringLookup.GetString(893);

                            loLdcommon.moDataadapter = new OracleDataAdapter(tcSQL, loLdcommon.gcConn);
                            loLdcommon.moDataadapter.Fill(tblmbileemaildata);
                            if (tblmbileemaildata.Rows.Count > 0)
                            {
                                loLdcommon.gcErrormessage = StringLookup.GetString(1060) + tcMobile.Trim() + StringLookup.GetString(1161) + tcEmailaddress.Trim();
                                if (loLdcommon.gcConn.State == ConnectionState.Open)
                                {
                                    loLdcommon.gcConn.Close();
                                }
                                tblmbileemaildata?.Dispose();
                                tblmbileemaildata = null;
                                return null;
                            }
                            tblmbileemaildata = new DataTable();
                        }
                        // Repeats the mobile/email/firm filter without the login type and code. A
                        // match marks the client as existing and takes the trimmed login code and
                        // OTP from the first row only.
                        tcSQL = StringLookup.GetString(352);
                        tcSQL += StringLookup.GetString(548);
                        tcSQL += StringLookup.GetString(655) + EscapeSqlLiteral(tcMobile.Trim()) + StringLookup.GetString(738);
                        tcSQL += StringLookup.GetString(741) + EscapeSqlLiteral(tcEmailaddress.Trim()) + StringLookup.GetString(738);
                        if (!string.IsNullOrWhiteSpace(tcFirmnumber))
                        {
                            tcSQL += StringLookup.GetString(814) + EscapeSqlLiteral(tcFirmnumber) + StringLookup.GetString(893);
                        }
                        loLdcommon.moDataadapter = new OracleDataAdapter(tcSQL, loLdcommon.gcConn);
                        loLdcommon.moDataadapter.Fill(tblmbileemaildata);
                        if (tblmbileemaildata.Rows.Count > 0)
                        {
                            lcClientnotifiaction = StringLookup.GetString(1184);
                            Logincode = Convert.ToString(tblmbileemaildata.Rows[0][StringLookup.GetString(1187)]).Trim();
                            Loginotp = Convert.ToString(tblmbileemaildata.Rows[0][StringLookup.GetString(1206)]).Trim();
                        }
                        tblmbileemaildata?.Rows?.Clear();
                        tblmbileemaildata?.Dispose();
                        tblmbileemaildata = null;
                    }
                }

                DataTable checkdistinctmobile = new DataTable();

                // Runs only for an existing client. The query is keyed by the stored login code
                // right-padded to ten characters, so "AB12" is sent as "AB12" followed by six
                // spaces. Any row returned blocks the call with an error.
                if (lcClientnotifiaction == StringLookup.GetString(1184))
                {
                    tcSQL = StringLookup.GetString(1233);
                    tcSQL += StringLookup.GetString(1525);
                    tcSQL += StringLookup.GetString(1624);
                    tcSQL += StringLookup.GetString(1764);
                    tcSQL += StringLookup.GetString(1908);
                    tcSQL += StringLookup.GetString(2035) + Logincode.PadRight(10, ' ') + StringLookup.GetString(893);
                    if (!string.IsNullOrWhiteSpace(tcFirmnumber))
                    {
                        tcSQL += StringLookup.GetString(814) + EscapeSqlLiteral(tcFirmnumber) + StringLookup.GetString(893);
                    }
                    loLdcommon.moDataadapter = new OracleDataAdapter(tcSQL, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.Fill(checkdistinctmobile);
                    if (checkdistinctmobile.Rows.Count > 0)
                    {
                        loLdcommon.gcErrormessage = StringLookup.GetString(2110);
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        checkdistinctmobile?.Dispose();
                        checkdistinctmobile = null;
                        return null;
                    }
                }

                // A fresh table receives the login-code query further down.
                checkdistinctmobile = new DataTable();

                // Field checks run only for option 1 when no existing client was found. Each
                // failed check appends a looked-up message to cBlanks, so all problems are
                // reported together in a single error.
                if (tnOption == 1)
                {
                    if (lcClientnotifiaction == StringLookup.GetString(349))
                    {
                        if (string.IsNullOrWhiteSpace(tcClientname))
                        {
                            cBlanks += StringLookup.GetString(2252);
                        }

                        lcSpeccharflag = string.Empty;
                        lcSpeccharflag = checkspecialchar(tcClientname.Trim(), "");
                        if (!string.IsNullOrWhiteSpace(lcSpeccharflag))
                        {
                            cBlanks += StringLookup.GetString(2315) + lcSpeccharflag;
                        }
                        // All returns true for an empty sequence, so an empty name adds this
                        // message as well as the blank-name message.
                        if (tcClientname.All(char.IsDigit))
                        {
                            cBlanks += StringLookup.GetString(2398);
                        }
                        // The length bounds are inclusive. A 2-character name such as "Al" passes,
                        // while a 1-character or 101-character name adds the length message.
                        if (tcClientname.Length < 2 || tcClientname.Length > 100)
                        {
                            cBlanks += StringLookup.GetString(2467);
                        }
                        if (string.IsNullOrWhiteSpace(tcMobile))
                        {
                            cBlanks += StringLookup.GetString(2584);
                        }
                        if (!tcMobile.ToString().All(char.IsDigit))
                        {
                            cBlanks += StringLookup.GetString(2651);
                        }
                        if (string.IsNullOrWhiteSpace(tcEmailaddress))
                        {
                            cBlanks += StringLookup.GetString(2698);
                        }
                        if (!IsValidEmail(tcEmailaddress))
                        {
                            cBlanks += StringLookup.GetString(2765);
                        }
                    }
                }

                // Any collected message stops the call before the transaction starts. Leading '~'
                // characters are trimmed off the combined text so it does not open with a
                // separator.
                if (!string.IsNullOrWhiteSpace(cBlanks))
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(2802) + cBlanks.TrimStart(new Char[] { '~' });
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();

                    }
                    checkdistinctmobile?.Dispose();
                    checkdistinctmobile = null;
                    return null;
                }
                // A new client under option 1 gets its login code from the first row of this
                // query. If the query returns no rows, the call fails without writing anything.
                if (tnOption == 1)
                {
                    if (lcClientnotifiaction == StringLookup.GetString(349))
                    {
                        if (tnAngleselection == 2)
                        {
                            tcSQL = StringLookup.GetString(2809);
                        }
                        loLdcommon.moDataadapter = new OracleDataAdapter(tcSQL, loLdcommon.gcConn);
                        loLdcommon.moDataadapter.Fill(checkdistinctmobile);

                        if (checkdistinctmobile.Rows.Count > 0)
                        {
                            Logincode = Convert.ToString(checkdistinctmobile.Rows[0][StringLookup.GetString(2975)]);
                        }
                        else
                        {
                            loLdcommon.gcErrormessage = StringLookup.GetString(2990);
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }
                            checkdistinctmobile?.Dispose();
                            checkdistinctmobile = null;
                            return null;
                        }
                    }
                    tcSQL = string.Empty;
                    DataTable tblverify = new DataTable();

                    //GENERATING OTP
                    if (Loginotp.Trim() == string.Empty)
                    {
                        if (tnAngleselection == 2)
                        {
                            tcSQL += StringLookup.GetString(3055);
                            tcSQL += StringLookup.GetString(3106);
                            tcSQL += StringLookup.GetString(3205);
                            tcSQL += StringLookup.GetString(3264);
                            tcSQL += StringLookup.GetString(3353);
                            tcSQL += StringLookup.GetString(3412);
                            tcSQL += StringLookup.GetString(3554);
                            tcSQL += StringLookup.GetString(3627);
                            tcSQL += StringLookup.GetString(3742);
                            tcSQL += StringLookup.GetString(3795);
                            tcSQL += StringLookup.GetString(3868);
                            tcSQL += StringLookup.GetString(3889);
                            tcSQL += StringLookup.GetString(3742);
                            tcSQL += StringLookup.GetString(4004);
                            tcSQL += StringLookup.GetString(4099);
                            tcSQL += StringLookup.GetString(4146);
                            tcSQL += StringLookup.GetString(4300);
                            tcSQL += StringLookup.GetString(4357);
                            tcSQL += StringLookup.GetString(4499);
                            tcSQL += StringLookup.GetString(4626);
                            tcSQL += StringLookup.GetString(4719);
                            tcSQL += StringLookup.GetString(4846);
                            tcSQL += StringLookup.GetString(4921);
                            tcSQL += StringLookup.GetString(5105);
                        }
                        loLdcommon.moDataadapter = new OracleDataAdapter(tcSQL, loLdcommon.gcConn);
                        loLdcommon.moDataadapter.Fill(tblverify);
                        if (tblverify.Rows.Count > 0)
                        {
                            Loginotp = Convert.ToString(tblverify.Rows[0][StringLookup.GetString(5237)]);
                        }
                    }
                    tblverify?.Dispose();
                    tblverify = null;
                }
                // The write runs in a transaction on the same connection and is committed straight
                // after the single statement succeeds.
                moInsertCommand = loLdcommon.gcConn.CreateCommand();
                myTrans = loLdcommon.gcConn.BeginTransaction();
                moInsertCommand.Transaction = myTrans;
                if (tnAngleselection == 2 && tnOption == 1)
                {
                    // For an existing client, the statement carries the name, OTP, location, login
                    // type and login code, and is keyed by the ten-character padded login code.
                    if (lcClientnotifiaction == StringLookup.GetString(1184))
                    {
                        tcSQL = "";
                        tcSQL += StringLookup.GetString(5256) + EscapeSqlLiteral(tcClientname) + StringLookup.GetString(5361) + Loginotp + StringLookup.GetString(5398) + EscapeSqlLiteral(tcLocation) + StringLookup.GetString(5429) + EscapeSqlLiteral(tcLoginType) + StringLookup.GetString(5462) + EscapeSqlLiteral(tcLogincode) + StringLookup.GetString(893);
                        tcSQL += StringLookup.GetString(5495) + Logincode.PadRight(10, ' ') + StringLookup.GetString(893);
                    }
                    else
                    {
                        // For a new client, the statement carries the login code, name, mobile,
                        // email, location, OTP, firm number, login type and login code in one
                        // text.
                        tcSQL = "";
                        tcSQL += StringLookup.GetString(5534);
                        tcSQL += StringLookup.GetString(5615);
                        tcSQL += StringLookup.GetString(5939) + Logincode + StringLookup.GetString(5974) + EscapeSqlLiteral(tcClientname) + StringLookup.GetString(5983) + EscapeSqlLiteral(tcMobile) + StringLookup.GetString(5983) + EscapeSqlLiteral(tcEmailaddress) + StringLookup.GetString(5983) + EscapeSqlLiteral(tcLocation) + StringLookup.GetString(5983) + Loginotp + StringLookup.GetString(5990) + EscapeSqlLiteral(tcFirmnumber) + StringLookup.GetString(5983) + EscapeSqlLiteral(tcLoginType) + StringLookup.GetString(5983) + EscapeSqlLiteral(tcLogincode) + StringLookup.GetString(6037);
                    }
                }

                moInsertCommand.CommandText = tcSQL;
                moInsertCommand.CommandType = CommandType.Text;
                // No parameters are added here. Every value is concatenated into the command text,
                // and ArrayBindCount 0 keeps this a single execution.
                moInsertCommand.BindByName = true;
                moInsertCommand.ArrayBindCount = 0;
                int resultSelect = moInsertCommand.ExecuteNonQuery();
                // The transaction is nulled right after the commit. A later exception, for example
                // in getEkycloginDetails, then skips the rollback instead of acting on a
                // transaction that is already committed.
                myTrans.Commit();
                myTrans?.Dispose();
                myTrans = null;
                moInsertCommand?.Parameters?.Clear();
                moInsertCommand?.Dispose();
                moInsertCommand = null;
                checkdistinctmobile?.Dispose();
                checkdistinctmobile = null;
                // On option 1 the committed login code is used to reload the login details into
                // tblLoginData. The returned text joins the prefix, the login code and the OTP.
                if (tnOption == 1)
                {
                    tblLoginData = getEkycloginDetails(loLdcommon, tnAngleselection, 1, "", "", Logincode, "", "", "", "", "", StringLookup.GetString(6042));
                    return StringLookup.GetString(6065) + Logincode + StringLookup.GetString(6072) + Loginotp;
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // Options other than 1 close the connection and return only the prefix.
                return StringLookup.GetString(6065);

            }
            catch (Exception RTWEx)
            {
                // Pulls a line number out of the stack trace. Only a pattern match past position 0
                // counts, and the digits are read six characters after the marker. If nothing
                // parses, the number stays 0.
                Int32 lnLine_Number = 0;
                if (Regex.IsMatch(RTWEx.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(RTWEx.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        int.TryParse(Regex.Match(RTWEx.StackTrace.Substring(RTWEx.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6), @"^\d+").Value, out lnLine_Number);
                    }
                }
                // Rolls back only while a transaction is still open, meaning between
                // BeginTransaction and the commit.
                if (myTrans != null)
                {
                    myTrans.Rollback();
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // The error text combines the exception message, the method name and the extracted
                // line number. It is then passed to WriteToErrorLog together with the stack trace
                // and gcFirmnumber.
                loLdcommon.gcErrormessage = StringLookup.GetString(2802) + RTWEx.Message + StringLookup.GetString(6099) + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(6120) + lnLine_Number.ToString();
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, RTWEx.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
                return null;
            }
            finally
            {
                // Runs for every path that entered the try block, so the caller must supply a new
                // open connection for the next call. The early returns before the try block skip
                // this cleanup.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
