/*
 * Runs the OTP and login-detail database operations of EkycData against Oracle. Updateotp writes
 * or clears OTP values on eky01a. Confirmotp checks submitted codes against eky01 before storing
 * them on eky01a. getEkycloginDetails reads rows into a DataTable. Every method takes a
 * clientlevel.Cliole whose gcConn must already be open, and reports failure by returning null with
 * the reason in gcErrormessage. Once a method enters its try block, the OTP methods dispose and
 * null the connection and data adapter in finally, so a new connection is needed before the next
 * call; getEkycloginDetails keeps the connection when tcCallingfrom is non-blank.
 */
using EncodedStrings;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace NewEkyc
{
    public partial class EkycData : BLL.BllDisposable
    {
        /// <summary>
        /// Writes OTP values for one form code on eky01a inside a transaction and returns "OK", or
        /// null with gcErrormessage set. With lbClearotp true, all four OTP columns are set to
        /// 000000. Otherwise sendotp and sendemailotp take the passed numbers and both confirm
        /// columns are reset to '000000'. A statement is built only when tnAngleselection equals
        /// enumCrudOperation.Update.
        /// </summary>
        public string Updateotp(clientlevel.Cliole loLdcommon, Int32 tnAngleselection, string tcFormcode, Int32 tcSendotp, Int32 tcSendEmailotp, bool lbClearotp = false)
        {
            string lcSqlcommand = string.Empty;
            OracleTransaction transaction = null;
            // The caller must open the connection first. This return sits before try, so finally
            // does not run and gcConn is left as it was.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Exception -> " + "Connection is not open.";
                return null;
            }

            // A 32-bit process on a 64-bit OS is refused: the connection is closed but not
            // disposed, since this is also before try. A 32-bit OS passes this check.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = "Exception -> " + "Run this application in x64 platform, this application targeted x86 platform. To proceed please target application to x64 platform and try again.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }

            try
            {
                // Each missing argument name is appended with a leading "~", so several problems
                // are reported together in one message.
                string lcParameter = string.Empty;
                if (string.IsNullOrWhiteSpace(tcFormcode))
                {
                    lcParameter += "~" + "tcFormcode";
                }
                if (!lbClearotp)
                {
                    if (string.IsNullOrWhiteSpace(tcSendotp.ToString()))
                    {
                        lcParameter += "~" + "tcSendotp";
                    }
                }

                // Example: a blank tcFormcode gives lcParameter "~tcFormcode", and TrimStart
                // leaves gcErrormessage as "Exception -> tcFormcode". This return is inside try,
                // so finally still disposes the connection.
                if (!string.IsNullOrWhiteSpace(lcParameter))
                {
                    loLdcommon.gcErrormessage = "Exception -> " + lcParameter.TrimStart('~');
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }

                OracleCommand cmd = loLdcommon.gcConn.CreateCommand();

                // The transaction is begun before execution so that the catch block has something
                // to roll back if the update throws.
                transaction = loLdcommon.gcConn.BeginTransaction();
                cmd.Transaction = transaction;
                if (tnAngleselection == (int)enumCrudOperation.Update)
                {
                    if (lbClearotp)
                    {
                        // Clearing writes an unquoted 000000 to all four columns, while the other
                        // branch writes the confirm columns as the quoted text '000000'.
                        lcSqlcommand = " update eky01a set";
                        lcSqlcommand += " confirmotp = 000000";
                        lcSqlcommand += " ,confirmemailotp = 000000";
                        lcSqlcommand += " ,sendotp = 000000";
                        lcSqlcommand += " ,sendemailotp = 000000";

                        lcSqlcommand += " where mformcode = :mformcode";
                    }
                    else
                    {
                        // The two integers are concatenated into the SQL text; only mformcode is
                        // bound as a parameter.
                        lcSqlcommand = "update eky01a set sendotp = " + tcSendotp.ToString() + "";
                        lcSqlcommand += ", confirmotp = '000000'";
                        lcSqlcommand += ", confirmemailotp = '000000'";
                        lcSqlcommand += ", sendemailotp = " + tcSendEmailotp.ToString() + "";
                        lcSqlcommand += " where mformcode = :mformcode";
                    }
                    cmd.Parameters.Add("mformcode", tcFormcode);

                }
                cmd.CommandText = lcSqlcommand;
                cmd.CommandType = CommandType.Text;

                // BindByName makes the Oracle provider match :mformcode by name rather than by
                // position; ArrayBindCount 0 means a single execution with scalar values.
                cmd.BindByName = true;
                cmd.ArrayBindCount = 0;
                // Commit follows the update directly, so a form code that matches no row still
                // reaches the commit and returns "OK".
                Int32 res = cmd.ExecuteNonQuery();
                transaction.Commit();
                // The transaction is set to null after commit so the catch block does not try to
                // roll back a committed transaction if a later cleanup step throws.
                transaction?.Dispose();
                transaction = null;

                cmd?.Parameters?.Clear();
                cmd?.Dispose();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return "OK";

            }
            catch (Exception excep)
            {

                Int32 lnLineNo = 0;
                if (Regex.IsMatch(excep.StackTrace, @"\bline\b"))
                {
                    var match = Regex.Match(excep.StackTrace, @"\bline\b");
                    if (match.Index > 0)
                    {
                        int.TryParse(Regex.Match(excep.StackTrace, @":line\s+(\d+)").Groups[1].Value, out lnLineNo);
                    }
                }

                // The rollback runs only when a transaction was begun and not yet committed;
                // failures before BeginTransaction leave it null.
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The message combines the exception text, the method name taken by reflection and
                // the parsed line number. The same text goes to WriteToErrorLog together with the
                // stack trace and gcFirmnumber.
                loLdcommon.gcErrormessage = "Exception -> " + excep.Message + " test: method = " +
                                                                        System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                                        "--> linenumber= " + lnLineNo;
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, excep.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return null;
            }
            finally
            {
                // Runs on every exit from try, on success or failure. It disposes and nulls the
                // shared adapter and connection on loLdcommon, so this Cliole needs a new
                // connection before its next database call.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Reads confirmotp and confirmemailotp from eky01 for the form code and compares them with
        /// the two submitted codes. Only when both match are the codes written to the same columns
        /// of eky01a, returning "OK". A mismatch, a missing eky01 row or an exception returns null
        /// with gcErrormessage set.
        /// </summary>
        public string Confirmotp(clientlevel.Cliole loLdcommon, Int32 tnAngleselection, string tcFormcode, Int32 tcConfirmotp, Int32 tcConfirmEmailotp)
        {
            OracleTransaction transaction = null;
            // The connection and process-width checks match Updateotp. Both returns here come
            // before try, so finally does not dispose gcConn.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Exception -> " + "Connection is not open.";
                return null;
            }

            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = "Exception -> " + "Run this application in x64 platform, this application targeted x86 platform. To proceed please target application to x64 platform and try again.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }


            try
            {
                string lcParameter = string.Empty;
                string lcSqlcommand = string.Empty;
                // lodataresult holds the eky01 lookup and is disposed on each return path inside
                // try.
                DataTable lodataresult = new DataTable();
                if (string.IsNullOrWhiteSpace(tcFormcode))
                {
                    lcParameter += "~" + "tcFormcode";
                }
                if (string.IsNullOrWhiteSpace(tcConfirmotp.ToString()))
                {
                    lcParameter += "~" + "tcConfirmotp";
                }
                if (string.IsNullOrWhiteSpace(tcConfirmEmailotp.ToString()))
                {
                    lcParameter += "~" + "tcConfirmEmailotp";
                }
                string lcSql = string.Empty;



                if (!string.IsNullOrWhiteSpace(lcParameter))
                {
                    loLdcommon.gcErrormessage = "Exception -> " + lcParameter.TrimStart('~');
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    lodataresult?.Dispose();
                    lodataresult = null;
                    return null;
                }
                

                
                // NVL turns a NULL column into 0, so a confirm code that was never set compares as
                // "0" rather than as empty text.
                lcSql = @"select NVL(confirmotp,0) confirmotp,NVL(confirmemailotp,0) confirmemailotp from eky01 where eky01.mformcode = :mformcode";

                // The adapter is stored on loLdcommon.moDataadapter, which is what lets finally
                // dispose it.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("mformcode", tcFormcode);
                loLdcommon.moDataadapter.Fill(lodataresult);
                // The comparison is on trimmed text: a stored 123456 and a tcConfirmotp of 123456
                // both become "123456" and match. Both checks run, so two mismatches give
                // "Exception -> OTP does not match~Email OTP does not match". When no row exists,
                // only the first message is added.
                if (lodataresult.Rows.Count > 0)
                {
                    if (Convert.ToString(lodataresult.Rows[0]["confirmotp"]).Trim() != Convert.ToString(tcConfirmotp).Trim())
                    {
                        lcParameter += "~" + "OTP does not match";
                    }
                    if (Convert.ToString(tcConfirmEmailotp).Trim() != Convert.ToString(lodataresult.Rows[0]["confirmemailotp"]).Trim())
                    {
                        lcParameter += "~" + "Email OTP does not match";
                    }
                }
                else
                {
                    lcParameter += "~" + "OTP does not match";
                }

                if (!string.IsNullOrWhiteSpace(lcParameter))
                {
                    loLdcommon.gcErrormessage = "Exception -> " + lcParameter.TrimStart('~');
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    lodataresult?.Dispose();
                    lodataresult = null;
                    return null;
                }

                // The command and transaction are created only after both codes have matched, so a
                // rejected code never opens a transaction.
                OracleCommand cmd = loLdcommon.gcConn.CreateCommand();

                transaction = loLdcommon.gcConn.BeginTransaction();
                cmd.Transaction = transaction;
                // When tnAngleselection is not Update, no statement runs, yet the empty
                // transaction is still committed and "OK" is returned.
                if (tnAngleselection == (int)enumCrudOperation.Update)
                {
                    // The codes are written as quoted text; mformcode is bound by name.
                    lcSqlcommand = "update eky01a set confirmotp= '" + tcConfirmotp.ToString() + "'";
                    lcSqlcommand += " , confirmemailotp = '" + tcConfirmEmailotp.ToString() + "'";
                    lcSqlcommand += " where mformcode = :mformcode";

                    cmd.CommandText = lcSqlcommand;
                    cmd.CommandType = CommandType.Text;

                    cmd.BindByName = true;
                    cmd.ArrayBindCount = 0;
                    cmd.Parameters.Add("mformcode", tcFormcode);
                    Int32 res = cmd.ExecuteNonQuery();

                }
                transaction.Commit();
                transaction?.Dispose();
                transaction = null;
                cmd?.Parameters?.Clear();
                cmd?.Dispose();
                cmd = null;
                // The result table is released before the connection is closed; finally then
                // disposes the adapter and connection.
                lodataresult?.Dispose();
                lodataresult = null;
                
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return "OK";

            }
            catch (Exception excep)
            {

                Int32 lnLineNo = 0;
                if (Regex.IsMatch(excep.StackTrace, @"\bline\b"))
                {
                    var match = Regex.Match(excep.StackTrace, @"\bline\b");
                    if (match.Index > 0)
                    {
                        int.TryParse(Regex.Match(excep.StackTrace, @":line\s+(\d+)").Groups[1].Value, out lnLineNo);
                    }
                }
                // The rollback only happens if the failure came after BeginTransaction and before
                // the commit.
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.gcErrormessage = "Exception -> " + excep.Message + " test: method = " + System.Reflection.MethodBase.GetCurrentMethod().Name + "--> linenumber= " + lnLineNo;
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, excep.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Builds a select from StringLookup fragments chosen by tnoption, appends a filter for
        /// each non-empty argument, and fills a new DataTable through loLdcommon.moDataadapter. It
        /// returns the table, which may have zero rows, or null on failure. A non-blank
        /// tcCallingfrom leaves gcConn open and undisposed after success, so the caller can keep
        /// working on the same connection.
        /// </summary>
        public DataTable getEkycloginDetails(clientlevel.Cliole loLdcommon,
            Int32 tnAngleselection,
            Int32 tnoption,
            string tcUserid,
            String tcClientstatus,
            String tcFormcode,
            String tdStartequestdate,
            String tdEndrequestdate,
            String tcpendingtoacopen,
            string tcCurrentstage,
            string tcFirmnumber = "",
            string tcCallingfrom = "")
        {
            string lcSqlcommand = string.Empty;
            DataTable dt = new DataTable();
            // This return is before try, so neither the close in the catch block nor the disposal
            // in finally applies.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Exception -> " + "Connection is not open.";
                return null;
            }

            try
            {
                long lnCurrentstage;
                // lcSqlcommand is set only when tnAngleselection is Update and tnoption is one of
                // the three listed values. Any other combination leaves it as the empty string
                // that is passed to the adapter.
                if (tnAngleselection == (int)enumCrudOperation.Update)
                {

                    switch (tnoption)
                    {
                        case (int)enumEkycreadwriteoption.Byformcode:
                            // The base query is these fragments concatenated in this exact order,
                            // with fragment 39385 used twice; reordering or changing a key changes
                            // the SQL.
                            lcSqlcommand = StringLookup.GetString(36516);
                            lcSqlcommand += StringLookup.GetString(36595);
                            lcSqlcommand += StringLookup.GetString(36678);
                            lcSqlcommand += StringLookup.GetString(36765);
                            lcSqlcommand += StringLookup.GetString(36842);
                            lcSqlcommand += StringLookup.GetString(36921);
                            lcSqlcommand += StringLookup.GetString(37113);
                            lcSqlcommand += StringLookup.GetString(37317);
                            lcSqlcommand += StringLookup.GetString(37537);
                            lcSqlcommand += StringLookup.GetString(37773);
                            lcSqlcommand += StringLookup.GetString(37993);
                            lcSqlcommand += StringLookup.GetString(38217);
                            lcSqlcommand += StringLookup.GetString(38437);
                            lcSqlcommand += StringLookup.GetString(38524);
                            lcSqlcommand += StringLookup.GetString(38611);
                            lcSqlcommand += StringLookup.GetString(38670);
                            lcSqlcommand += StringLookup.GetString(38723);
                            lcSqlcommand += StringLookup.GetString(38802);
                            lcSqlcommand += StringLookup.GetString(38903);
                            lcSqlcommand += StringLookup.GetString(39041);
                            lcSqlcommand += StringLookup.GetString(39249);
                            lcSqlcommand += StringLookup.GetString(39385);
                            lcSqlcommand += StringLookup.GetString(39490);
                            lcSqlcommand += StringLookup.GetString(39597);
                            lcSqlcommand += StringLookup.GetString(39385);
                            lcSqlcommand += StringLookup.GetString(39735);
                            lcSqlcommand += StringLookup.GetString(39907);
                            lcSqlcommand += StringLookup.GetString(39990);
                            lcSqlcommand += StringLookup.GetString(40095);
                            lcSqlcommand += StringLookup.GetString(40218);
                            lcSqlcommand += StringLookup.GetString(40341);
                            lcSqlcommand += StringLookup.GetString(40485);
                            // Each text filter doubles embedded single quotes so the value stays
                            // inside its closing quote: ab'c becomes ab''c.
                            if (!string.IsNullOrEmpty(tcFormcode))
                            {
                                lcSqlcommand += StringLookup.GetString(40592) + tcFormcode.Replace("'", "''") + "'";
                            }
                            if (!string.IsNullOrEmpty(tcUserid))
                            {
                                lcSqlcommand += StringLookup.GetString(40667) + tcUserid.Replace("'", "''") + "'";
                            }
                            // tcCurrentstage is trimmed and parsed as a long: " 12 " appends 12,
                            // while "x1" appends the literal NULL.
                            if (!string.IsNullOrEmpty(tcCurrentstage))
                            {
                                lcSqlcommand += StringLookup.GetString(40750) + (long.TryParse(tcCurrentstage.Trim(), out lnCurrentstage) ? lnCurrentstage.ToString() : "NULL");
                            }
                            if (!string.IsNullOrEmpty(tcClientstatus))
                            {
                                // Client status goes through a StringLookup-based replacement and
                                // closing fragment, not the quote doubling used for the other
                                // filters.
                                lcSqlcommand += StringLookup.GetString(40831) + tcClientstatus.Replace(StringLookup.GetString(31565), StringLookup.GetString(5983)) + StringLookup.GetString(6037);
                            }
                            // The date range is added only when both start and end are non-empty;
                            // a start date alone adds no date condition.
                            if (!string.IsNullOrEmpty(tdStartequestdate))
                            {
                                if (!string.IsNullOrEmpty(tdEndrequestdate))
                                {
                                    lcSqlcommand += StringLookup.GetString(40922) + tdStartequestdate.ToString().Trim().Replace("'", "''") + StringLookup.GetString(41112);
                                    lcSqlcommand += StringLookup.GetString(41145) + tdEndrequestdate.ToString().Trim().Replace("'", "''") + StringLookup.GetString(41112);
                                }
                            }
                            // The check is exact and case-sensitive after trimming: "Y" or " Y "
                            // adds both conditions, while "y" adds neither.
                            if (tcpendingtoacopen.ToString().Trim() == "Y")
                            {
                                lcSqlcommand += " and eky01.lsignup = 0";
                                lcSqlcommand += " and eky01a.cmakeralert is null";
                            }
                            // tcFirmnumber filters on eky01.irecusrid, after the other conditions.
                            if (!string.IsNullOrEmpty(tcFirmnumber))
                            {
                                lcSqlcommand += "  and eky01.irecusrid = '" + tcFirmnumber.Replace("'", "''") + "'";
                            }
                            break;

                        // byuserid and bylogin share fragments 41701 and 41758 and the same user,
                        // status, pending and firm filters. They differ in their first fragment,
                        // and only bylogin also filters by stage and appends a closing fragment.
                        case (int)enumEkycreadwriteoption.byuserid:
                            lcSqlcommand = StringLookup.GetString(41636);
                            lcSqlcommand += StringLookup.GetString(41701);
                            lcSqlcommand += StringLookup.GetString(41758);
                            if (!string.IsNullOrEmpty(tcUserid))
                            {
                                lcSqlcommand += StringLookup.GetString(40667) + tcUserid.Replace("'", "''") + "'";
                            }
                            if (!string.IsNullOrEmpty(tcClientstatus))
                            {
                                lcSqlcommand += StringLookup.GetString(41837) + tcClientstatus.Replace("'", "''") + "'";
                            }
                            if (tcpendingtoacopen.ToString().Trim() == "Y")
                            {
                                lcSqlcommand += " and eky01.lsignup = 0";
                                lcSqlcommand += " and eky01a.cmakeralert is null";
                            }
                            if (!string.IsNullOrEmpty(tcFirmnumber))
                            {
                                lcSqlcommand += "  and eky01.irecusrid = '" + tcFirmnumber.Replace("'", "''") + "'";
                            }
                            break;

                        case (int)enumEkycreadwriteoption.bylogin:
                            lcSqlcommand = StringLookup.GetString(41920);
                            lcSqlcommand += StringLookup.GetString(41701);
                            lcSqlcommand += StringLookup.GetString(41758);
                            if (!string.IsNullOrEmpty(tcUserid))
                            {
                                lcSqlcommand += StringLookup.GetString(40667) + tcUserid.Replace("'", "''") + "'";
                            }
                            if (!string.IsNullOrEmpty(tcClientstatus))
                            {
                                lcSqlcommand += StringLookup.GetString(41837) + tcClientstatus.Replace("'", "''") + "'";
                            }
                            if (tcpendingtoacopen.ToString().Trim() == "Y")
                            {
                                lcSqlcommand += " and eky01.lsignup = 0";
                                lcSqlcommand += " and eky01a.cmakeralert is null";
                            }
                            if (!string.IsNullOrEmpty(tcFirmnumber))
                            {
                                lcSqlcommand += "  and eky01.irecusrid = '" + tcFirmnumber.Replace("'", "''") + "'";
                            }
                            if (!string.IsNullOrEmpty(tcCurrentstage))
                            {
                                lcSqlcommand += StringLookup.GetString(40750) + (long.TryParse(tcCurrentstage.Trim(), out lnCurrentstage) ? lnCurrentstage.ToString() : "NULL");
                            }
                            // This fragment is appended after all the bylogin filters, so any new
                            // bylogin condition must be added above this line to stay before it.
                            lcSqlcommand += StringLookup.GetString(42118);
                            break;

                    }
                }

                // The query has no bound parameters; every filter value is already embedded in the
                // text.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);

                loLdcommon.moDataadapter.Fill(dt);
                // With tcCallingfrom blank, the connection is closed here and disposed in finally;
                // otherwise it stays open for the caller.
                if (string.IsNullOrWhiteSpace(tcCallingfrom))
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                }
                return dt;

            }
            catch (Exception excep)
            {
                // The line number is taken from the stack trace in the same way as in the OTP
                // methods, and stays 0 when no ":line n" is present.
                Int32 lnLineNo = 0;
                if (Regex.IsMatch(excep.StackTrace, @"\bline\b"))
                {
                    var match = Regex.Match(excep.StackTrace, @"\bline\b");
                    if (match.Index > 0)
                    {
                        int.TryParse(Regex.Match(excep.StackTrace, @":line\s+(\d+)").Groups[1].Value, out lnLineNo);
                    }
                }
                // The user-facing text is joined to excep.Message with no separator, followed by a
                // new line, the method name and the parsed line number.
                loLdcommon.gcErrormessage = @"Hold on!
Please proceed below steps to proceed
1) Close this screen
2) Login again and open this screen" + excep.Message + Environment.NewLine + "test: method = " + System.Reflection.MethodBase.GetCurrentMethod().Name + " linenumber = " + lnLineNo;
                // The catch closes the connection whatever tcCallingfrom is. With a non-blank
                // tcCallingfrom, finally then skips disposal, so gcConn remains a closed, non-null
                // connection.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }


                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, excep.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return null;
            }
            finally
            {
                // The adapter is disposed on every exit from try; the connection is disposed and
                // nulled only when tcCallingfrom is blank.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                if (string.IsNullOrWhiteSpace(tcCallingfrom))
                {
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
        }
    }
}
