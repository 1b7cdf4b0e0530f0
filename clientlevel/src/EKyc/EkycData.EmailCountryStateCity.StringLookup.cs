/*
 * Writes a client's email value and two companion values to an Oracle database, and reads three
 * lookup tables whose rows can be narrowed by state and country. Every public method takes a
 * Cliole whose gcConn must already be open, runs text SQL assembled from StringLookup fragments,
 * and reports failure by returning null after setting gcErrormessage. Each method that reaches its
 * try block disposes the adapter and connection in finally and sets gcConn to null, so the caller
 * must supply a fresh open connection before the next call. String values are spliced into the SQL
 * only after EscapeSqlLiteral doubles their single quotes.
 */
namespace Ekyc
{
    #region Using Directives
    using System;
    using System.Data;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using clientlevel;
    using EncodedStrings;
    using Oracle.ManagedDataAccess.Client;
    #endregion

    public partial class EkycData : BLL.BllDisposable
    {
        #region Public functions
        /// <summary>
        /// Validates the inputs, then writes the email, family and confirmation values for one
        /// client inside a single transaction, plus five more statements when tlLdccmlink is true.
        /// It returns null on any failure, the looked-up text 11542 after the linked writes, and an
        /// empty string otherwise.
        /// </summary>
        public string Updateemail(Cliole loLdcommon, string lcEmail, string lcClientCode, Boolean tlLdccmlink, string tcEmailfamily, string tcEconfirmation, Cliole loCCMcon, int tnAngleselection)
        {
            string lcMessage = string.Empty;
            string lSql = string.Empty;

            // The command is created before the connection state is checked, so the early return
            // on a closed connection does not have to dispose it.
            OracleCommand loCmd = loLdcommon.gcConn.CreateCommand();
            // A closed connection is rejected before anything else runs, and this return happens
            // before the try block, so finally does not dispose the connection on this path.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(24);
                return null;
            }

            // A 32-bit process on a 64-bit OS is refused here. Unlike the lookup methods below,
            // Updateemail has no flag to bypass this check.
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

            // The family value is checked only when it is non-blank. A blank value skips
            // validation but is still written by the statement built further down.
            if (!(string.IsNullOrWhiteSpace(tcEmailfamily)))
            {
                NewEkyc.EkycData newekycdata = new NewEkyc.EkycData();
                // When tnAngleselection is 2, validation runs against the loCCMcon connection. Any
                // other value validates against loLdcommon, and the error text is then read from
                // whichever object was used.
                Cliole loValidcon = tnAngleselection == 2 ? loCCMcon : loLdcommon;
                if (newekycdata.ValidateEmailMobileFamily(loValidcon, tnAngleselection, lcClientCode, "", StringLookup.GetString(81649), lcEmail, tcEmailfamily, false, false) == false)
                {
                    // The validator can leave gcErrormessage null, so it is coalesced to empty
                    // text, which fails the length test and falls to the generic message.
                    string lcValiderr = loValidcon.gcErrormessage ?? string.Empty;
                    // When the error has at least three characters and its first character matches
                    // the looked-up marker, the first three characters are dropped. For example, a
                    // 10-character error yields its last 7 characters through Substring(3, 7).
                    if (lcValiderr.Length >= 3 && lcValiderr.Substring(0, 1) == StringLookup.GetString(10418))
                    {
                        lcMessage = lcValiderr.Substring(3, lcValiderr.Length - 3);
                    }
                    else
                    {
                        lcMessage = StringLookup.GetString(165718) + tcEmailfamily;
                    }

                    loLdcommon.gcErrormessage = StringLookup.GetString(2802) + lcMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    loCmd?.Dispose();
                    loCmd = null;
                    return null;
                }
            }

            DataTable loDatatable = new DataTable();
            // A blank confirmation value passes. A non-blank value must equal one of the two
            // looked-up strings, or the method fails before any transaction is started.
            if (!(string.IsNullOrWhiteSpace(tcEconfirmation)))
            {
                if (tcEconfirmation != StringLookup.GetString(6787))
                {
                    if (tcEconfirmation != StringLookup.GetString(6790))
                    {
                        loLdcommon.gcErrormessage = StringLookup.GetString(165817);
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        loCmd?.Dispose();
                        loCmd = null;
                        loDatatable?.Dispose();
                        loDatatable = null;
                        return null;
                    }
                }
            }

            // The transaction is begun only after every validation has passed, so the early
            // returns above never leave one open. All writes below share it through
            // loCmd.Transaction.
            OracleTransaction loTransaction = loLdcommon.gcConn.BeginTransaction();
            loCmd.Transaction = loTransaction;
            try
            {
                // The query is built by appending fragments. The firm number is concatenated as it
                // is, and the client code and email go through EscapeSqlLiteral.
                lSql = StringLookup.GetString(165868);
                lSql += StringLookup.GetString(165945);
                lSql += StringLookup.GetString(166018) + loLdcommon.gcFirmnumber + StringLookup.GetString(25558);
                lSql += StringLookup.GetString(166085) + EscapeSqlLiteral(lcClientCode) + StringLookup.GetString(893);
                lSql += StringLookup.GetString(166148) + EscapeSqlLiteral(lcEmail) + StringLookup.GetString(893);

                // The adapter is stored on loLdcommon so that finally can dispose it. Any
                // exception thrown before this assignment leaves moDataadapter without this
                // adapter when finally runs.
                loLdcommon.moDataadapter = new OracleDataAdapter(lSql, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loDatatable);
                // Any returned row stops the update. This return is inside try, so finally still
                // disposes the adapter and connection, and no write statement has run yet.
                if (loDatatable.Rows.Count > 0)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(166203);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    loCmd?.Dispose();
                    loCmd = null;
                    loDatatable?.Dispose();
                    loDatatable = null;
                    return null;
                }

                // Each write reuses the same command by replacing its CommandText. Resetting
                // BindByName and ArrayBindCount each time keeps the command in plain, non-array
                // execution, and no parameters are ever added.
                loCmd.CommandText = StringLookup.GetString(166296) + EscapeSqlLiteral(lcEmail) + StringLookup.GetString(163753) + loLdcommon.gcFirmnumber + StringLookup.GetString(163794) + EscapeSqlLiteral(lcClientCode) + StringLookup.GetString(25558);
                loCmd.CommandType = CommandType.Text;
                loCmd.BindByName = true;
                loCmd.ArrayBindCount = 0;
                var nfacupdt = loCmd.ExecuteNonQuery();


                // tcEmailfamily is written even when it is blank. In that case EscapeSqlLiteral
                // returns null and the string concatenation contributes nothing.
                loCmd.CommandText = StringLookup.GetString(166367) + EscapeSqlLiteral(tcEmailfamily) + StringLookup.GetString(163940) + loLdcommon.gcFirmnumber + StringLookup.GetString(163983) + EscapeSqlLiteral(lcClientCode) + StringLookup.GetString(893);
                loCmd.CommandType = CommandType.Text;
                loCmd.BindByName = true;
                loCmd.ArrayBindCount = 0;
                var nfambupdt = loCmd.ExecuteNonQuery();

                // tcEconfirmation is written even when blank, because the earlier check only
                // rejects non-blank values outside the two allowed strings.
                loCmd.CommandText = StringLookup.GetString(166478) + EscapeSqlLiteral(tcEconfirmation) + StringLookup.GetString(166565) + loLdcommon.gcFirmnumber + StringLookup.GetString(166616) + EscapeSqlLiteral(lcClientCode) + StringLookup.GetString(893);
                loCmd.CommandType = CommandType.Text;
                loCmd.BindByName = true;
                loCmd.ArrayBindCount = 0;
                var nfadupdt = loCmd.ExecuteNonQuery();

                // The five statements below run only when tlLdccmlink is true. Each appends a
                // common suffix holding the firm number and client code, and all of them share the
                // transaction with the three writes above.
                if (tlLdccmlink)
                {
                    loCmd.CommandText = StringLookup.GetString(166649) + EscapeSqlLiteral(lcEmail) + StringLookup.GetString(893);
                    loCmd.CommandText += StringLookup.GetString(166756);

                    loCmd.CommandText += StringLookup.GetString(164345) + loLdcommon.gcFirmnumber + StringLookup.GetString(164472) + EscapeSqlLiteral(lcClientCode) + StringLookup.GetString(26490);
                    loCmd.CommandType = CommandType.Text;
                    loCmd.BindByName = true;
                    loCmd.ArrayBindCount = 0;
                    loCmd.ExecuteNonQuery();

                    loCmd.CommandText = StringLookup.GetString(166972) + EscapeSqlLiteral(tcEmailfamily) + StringLookup.GetString(738);
                    loCmd.CommandText += StringLookup.GetString(164652) + loLdcommon.gcFirmnumber + StringLookup.GetString(164472) + EscapeSqlLiteral(lcClientCode) + StringLookup.GetString(893);
                    loCmd.CommandType = CommandType.Text;
                    loCmd.BindByName = true;
                    loCmd.ArrayBindCount = 0;
                    loCmd.ExecuteNonQuery();

                    loCmd.CommandText = StringLookup.GetString(167081) + EscapeSqlLiteral(lcEmail) + StringLookup.GetString(163940) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                    loCmd.CommandText += StringLookup.GetString(167194);

                    loCmd.CommandText += StringLookup.GetString(164345) + loLdcommon.gcFirmnumber + StringLookup.GetString(164472) + EscapeSqlLiteral(lcClientCode) + StringLookup.GetString(26490);
                    loCmd.CommandType = CommandType.Text;
                    loCmd.BindByName = true;
                    loCmd.ArrayBindCount = 0;
                    loCmd.ExecuteNonQuery();

                    loCmd.CommandText = StringLookup.GetString(167406) + EscapeSqlLiteral(tcEconfirmation) + StringLookup.GetString(167542);
                    loCmd.CommandText += StringLookup.GetString(167567);

                    loCmd.CommandText += StringLookup.GetString(164345) + loLdcommon.gcFirmnumber + StringLookup.GetString(164472) + EscapeSqlLiteral(lcClientCode) + StringLookup.GetString(26490);
                    loCmd.CommandType = CommandType.Text;
                    loCmd.BindByName = true;
                    loCmd.ArrayBindCount = 0;
                    loCmd.ExecuteNonQuery();

                    loCmd.CommandText = StringLookup.GetString(167783) + EscapeSqlLiteral(lcEmail) + StringLookup.GetString(893);
                    loCmd.CommandText += StringLookup.GetString(167900);

                    loCmd.CommandText += StringLookup.GetString(164345) + loLdcommon.gcFirmnumber + StringLookup.GetString(164472) + EscapeSqlLiteral(lcClientCode) + StringLookup.GetString(26490);
                    loCmd.CommandType = CommandType.Text;
                    loCmd.BindByName = true;
                    loCmd.ArrayBindCount = 0;
                    loCmd.ExecuteNonQuery();

                    loCmd.CommandText = StringLookup.GetString(168114) + EscapeSqlLiteral(lcEmail) + StringLookup.GetString(893);
                    loCmd.CommandText += StringLookup.GetString(168229);

                    loCmd.CommandText += StringLookup.GetString(164345) + loLdcommon.gcFirmnumber + StringLookup.GetString(164472) + EscapeSqlLiteral(lcClientCode) + StringLookup.GetString(26490);
                    loCmd.CommandType = CommandType.Text;
                    loCmd.BindByName = true;
                    loCmd.ArrayBindCount = 0;
                    var nfacpupdt = loCmd.ExecuteNonQuery();

                    // lcMessage is set only on the linked path. Without the flag it keeps its
                    // initial empty string, so callers can tell the two outcomes apart by the
                    // result.
                    lcMessage = StringLookup.GetString(11542);
                }

                // Commit comes only after every statement has succeeded. If any ExecuteNonQuery
                // throws, the catch block rolls back all earlier writes from this call.
                loTransaction.Commit();


                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // Clearing, disposing and nulling these locals is housekeeping before the return.
                // The shared adapter and connection are released in finally instead.
                loCmd?.Parameters.Clear();
                loCmd?.Dispose();
                loCmd = null;
                loTransaction?.Dispose();
                loTransaction = null;
                loDatatable?.Dispose();
                loDatatable = null;
                lSql = null;
                return lcMessage;
            }
            catch (Exception ex)
            {
                // The line number stays 0 unless the stack trace matches the looked-up pattern at
                // an index above 0. In that case the text from six characters past the looked-up
                // marker to the end must parse as an Int32; for example, a marker at index 100
                // means parsing starts at index 106.
                int linenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        linenumber = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }

                // The error message combines the exception text, the method name from reflection
                // and the parsed line number. It is built before logging, so the log receives the
                // same text the caller sees.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + ex.Message + Environment.NewLine + StringLookup.GetString(42321) + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + linenumber.ToString();

                // The SQL passed to the log is the last adapter query held in lSql, not the
                // statement that was executing when the exception was thrown.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lSql);
                // The transaction is always assigned before the try block, so rollback runs on
                // every exception that reaches this catch.
                if (loTransaction != null)
                {
                    loTransaction.Rollback();
                }

                loTransaction?.Dispose();
                loTransaction = null;
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                return null;
            }
            finally
            {
                // This block runs after every return inside try, whether it succeeds, fails or
                // takes the early rows-found return. After it, loLdcommon.gcConn is null.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Fills a table from a fixed query with no caller-supplied values. It returns the table,
        /// which may have zero rows, or null with gcErrormessage set.
        /// </summary>
        public DataTable getCountrymasterdetails(Cliole loLdcommon, bool tlCalledfromccm = false)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(24);
                return null;
            }

            if (Environment.Is64BitOperatingSystem)
            {
                // tlCalledfromccm lets a 32-bit process on a 64-bit OS continue. Without the flag
                // this combination fails just as it does in Updateemail.
                if (!Environment.Is64BitProcess && !tlCalledfromccm)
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
                string lSql = StringLookup.GetString(168441);
                lSql += StringLookup.GetString(168663);
                lSql += StringLookup.GetString(168742);

                loLdcommon.moDataadapter = new OracleDataAdapter(lSql, loLdcommon.gcConn);
                DataTable loDatatable = new DataTable();
                loLdcommon.moDataadapter.Fill(loDatatable);
                // The connection is closed right after Fill and then disposed in finally, so the
                // returned DataTable is disconnected and remains usable.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                lSql = null;
                return loDatatable;
            }
            catch (Exception ex)
            {
                int linenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        linenumber = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }

                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + ex.Message + Environment.NewLine + StringLookup.GetString(42321) + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + linenumber.ToString();

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // The text logged in place of SQL is a looked-up constant, because lSql is
                // declared inside try and is not in scope here.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
                return null;
            }
            finally
            {
                // As in Updateemail, this block releases the adapter and connection on every path
                // through try and clears gcConn.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Fills a table from a fixed query assembled from four looked-up fragments. tcCountry is
        /// accepted but does not appear in the query text.
        /// </summary>
        public DataTable getStatemasterdetails(Cliole loLdcommon, string tcCountry, bool tlCalledfromccm = false)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(24);
                return null;
            }

            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess && !tlCalledfromccm)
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
                string lSql = StringLookup.GetString(168821);
                lSql += StringLookup.GetString(169023);
                lSql += StringLookup.GetString(169100);
                lSql += StringLookup.GetString(169133);

                // The adapter is assigned before Fill, so finally always has an adapter to dispose
                // on this path.
                loLdcommon.moDataadapter = new OracleDataAdapter(lSql, loLdcommon.gcConn);
                DataTable loDatatable = new DataTable();
                loLdcommon.moDataadapter.Fill(loDatatable);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                lSql = null;
                return loDatatable;
            }
            catch (Exception ex)
            {
                int linenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        linenumber = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }

                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + ex.Message + Environment.NewLine + StringLookup.GetString(42321) + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + linenumber.ToString();

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Returns the rows selected by state and country, comparing the trimmed upper-case form of
        /// each argument as it is spliced into the query.
        /// </summary>
        public DataTable getCitymasterdetails(Cliole loLdcommon, string tcCountry, string tcState, bool tlCalledfromccm = false)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(24);
                return null;
            }

            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess && !tlCalledfromccm)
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
                string lSql = StringLookup.GetString(169212);
                lSql += StringLookup.GetString(169301);
                lSql += StringLookup.GetString(169376);
                lSql += StringLookup.GetString(169453);
                lSql += StringLookup.GetString(169556);
                // Trim and ToUpper run before escaping. For example, " o'hara " becomes O''HARA in
                // the SQL text. A null tcState or tcCountry throws here inside try, so the call is
                // logged and returns null.
                lSql = lSql + StringLookup.GetString(169667) + EscapeSqlLiteral(tcState.Trim().ToUpper()) + StringLookup.GetString(893);
                lSql = lSql + StringLookup.GetString(169756) + EscapeSqlLiteral(tcCountry.Trim().ToUpper()) + StringLookup.GetString(893);
                lSql += StringLookup.GetString(169847);
                lSql += StringLookup.GetString(169870);

                // The adapter receives the complete query, with the state filter added before the
                // country filter and followed by the two closing fragments.
                loLdcommon.moDataadapter = new OracleDataAdapter(lSql, loLdcommon.gcConn);
                DataTable loDatatable = new DataTable();
                loLdcommon.moDataadapter.Fill(loDatatable);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                lSql = null;
                return loDatatable;
            }
            catch (Exception ex)
            {
                int linenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        linenumber = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }

                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + ex.Message + Environment.NewLine + StringLookup.GetString(42321) + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + linenumber.ToString();

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // Logging happens after the connection is closed, so WriteToErrorLog must not
                // depend on gcConn being open.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
                return null;
            }
            finally
            {
                // The connection is disposed and gcConn is cleared on every path through try, so
                // city, state and country lookups each need their own open connection.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        #endregion

        #region Private functions
        /// <summary>
        /// Doubles every single quote so a value stays inside one quoted SQL literal. For example,
        /// "O'Neil" becomes "O''Neil". Null input returns null and text without quotes comes back
        /// unchanged.
        /// </summary>
        private static string EscapeSqlLiteral(string tcValue)
        {
            return tcValue?.Replace("'", "''");
        }
        #endregion
    }
}
