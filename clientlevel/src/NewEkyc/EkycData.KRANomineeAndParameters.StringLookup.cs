/*
 * Runs read-only queries against an Oracle connection and returns the results as DataTables; the
 * method names tie them to countries, states, nominee residual and relation codes, and eKYC
 * parameters and default values. All six methods follow one pattern. Each needs the caller's
 * Cliole to hold an open connection in gcConn, and refuses to run in a 32-bit process on a 64-bit
 * OS unless tlCalledfromccm is set. Each then builds its SQL from StringLookup fragments, fills a
 * table through the shared moDataadapter field, and closes the connection. Once the try block has
 * been entered, the finally block disposes both the adapter and the connection and sets both
 * fields to null, so each such call uses up the connection. A null return means failure, with the
 * reason in gcErrormessage.
 */
using System;
namespace NewEkyc
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Runtime.Remoting;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using BLL;
    using System.Text.RegularExpressions;
    using Oracle.ManagedDataAccess.Client;
    using clientlevel;
    using EncodedStrings;

    public partial class EkycData : BllDisposable
    {
        /// <summary>
        /// Returns the rows of one fixed query, optionally narrowed by tcCountrydesc. A null or
        /// empty description adds no filter. The result is a DataTable that may have zero rows on
        /// success, or null if the connection was not open, the bitness check failed, or the query
        /// threw.
        /// </summary>
        public DataTable getKRACountrymaster(Cliole loLdcommon, string tcCountrydesc, Boolean tlCalledfromccm = false)
        {
            // This check runs first, so a closed connection returns message 24 without the bitness
            // test. The connection is neither closed nor disposed on this path, and the fields
            // stay set.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(24);
                return null;
            }
            // In a 32-bit process on a 64-bit OS the call is refused unless the caller passes
            // tlCalledfromccm = true. A 64-bit process, or any process on a 32-bit OS, always
            // passes this test.
            if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess && !tlCalledfromccm)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(228);
                // On this early return the connection is closed but not disposed, and gcConn is
                // not set to null, because the finally block below only covers the try.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return null;
            }
            try
            {
                string lcSql = string.Empty;
                DataTable loDatatable = new DataTable();
                // The statement is assembled from separate fragments, so any filter must be
                // inserted between the base text and the closing fragment added after it.
                lcSql = StringLookup.GetString(85731);
                lcSql += StringLookup.GetString(85861);

                if (!String.IsNullOrEmpty(tcCountrydesc))
                {
                    // The description is padded with spaces to 50 characters, upper-cased, and
                    // each single quote is doubled before it is placed between fragment 85944 and
                    // fragment 738. For example, "India" becomes "INDIA" followed by 45 spaces. A
                    // value already longer than 50 characters is not cut.
                    lcSql = lcSql + StringLookup.GetString(85944) + tcCountrydesc.PadRight(50, ' ').ToUpper().Replace("'", "''") + StringLookup.GetString(738);
                }
                // This closing fragment is appended whether or not the filter was added.
                lcSql += StringLookup.GetString(86039);
                // The adapter is stored on the shared Cliole rather than in a local, and the
                // finally block depends on that field being set.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                // Fill runs on the already-open connection and leaves it open, so the explicit
                // close below is still needed. The row count it returns is not used.
                int loadone = loLdcommon.moDataadapter.Fill(loDatatable);


                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The finally block still runs after this return. It disposes the closed
                // connection and nulls gcConn, so the caller gets the table but no usable
                // connection.
                return loDatatable;
            }
            catch (Exception e)
            {
                // The row number stays 0 unless the stack trace matches pattern 6075 at a position
                // after its first character.
                Int32 ltRowNum = 0;
                if (Regex.IsMatch(e.StackTrace, StringLookup.GetString(6075)))
                {
                    // Index > 0 excludes a match at the very start of the trace, and only then is
                    // a number read.
                    if (Regex.Match(e.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {

                        // The number is taken as the rest of the trace, starting six characters
                        // past where text 6086 first appears. Convert.ToInt32 requires that
                        // remainder to be only an integer.
                        ltRowNum = System.Convert.ToInt32(e.StackTrace.Substring(e.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }
                // The message combines fixed text, the exception message, a newline, the current
                // method's name and the extracted row number, in that order.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + e.Message + System.Environment.NewLine + StringLookup.GetString(42321) + System.Reflection.MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + ltRowNum.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The log entry receives the method name, the raw stack trace, the message just
                // built, and the firm number held on the same Cliole.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
                return null;
            }
            finally
            {
                // This runs after every path through the try, whether it succeeded or failed. Both
                // shared fields end up null, so later code must assign new objects before using
                // them.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose(); loLdcommon.gcConn = null;
            }
        }
        /// <summary>
        /// Same flow as the country query. The difference is that the state description is trimmed,
        /// not padded, before it is upper-cased and quote-escaped.
        /// </summary>
        public DataTable getKRAStatemaster(Cliole loLdcommon, string tcStatedesc, Boolean tlCalledfromccm = false)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(24);
                return null;
            }
            // This is the same bitness rule as the country query, written as nested conditions.
            // The error and close happen only when all three conditions hold.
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
                string lcSql = string.Empty;
                DataTable loDatatable = new DataTable();
                lcSql = StringLookup.GetString(86173);
                lcSql += StringLookup.GetString(86292);
                // IsNullOrEmpty treats a value of spaces only as present. For example, "   "
                // passes this test, trims to "", and the filter is still added with an empty
                // value.
                if (!String.IsNullOrEmpty(tcStatedesc))
                {
                    // Trim happens before ToUpper, so " kerala " becomes "KERALA". Doubling single
                    // quotes keeps each quote as part of the value between fragments 86371 and
                    // 738.
                    lcSql = lcSql + StringLookup.GetString(86371) + tcStatedesc.Trim().ToUpper().Replace("'", "''") + StringLookup.GetString(738);
                }
                lcSql += StringLookup.GetString(86472);
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                int loadone = loLdcommon.moDataadapter.Fill(loDatatable);


                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return loDatatable;
            }
            catch (Exception e)
            {
                Int32 ltRowNum = 0;
                if (Regex.IsMatch(e.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(e.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {

                        ltRowNum = System.Convert.ToInt32(e.StackTrace.Substring(e.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + e.Message + System.Environment.NewLine + StringLookup.GetString(42321) + System.Reflection.MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + ltRowNum.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
                return null;
            }
            finally
            {
                // The connection is disposed here even though it was already closed on the success
                // path, so gcConn is null after every call that reaches the try.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose(); loLdcommon.gcConn = null;
            }
        }
        /// <summary>
        /// Runs two queries on the same connection. The first reads a flag, and that flag chooses
        /// which base statement the second query uses. The residual code filter is applied to the
        /// second query only.
        /// </summary>
        public DataTable getNomineeResidualcode(Cliole loLdcommon, string tcResidualcode, Boolean tlCalledfromccm = false)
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
                string lcSql = string.Empty;
                DataTable loDatatable = new DataTable(), loDatatableCheckforkyc = new DataTable();
                // Fragment 6790 is the default flag, kept when the flag query returns no rows.
                String lcEkycflag = StringLookup.GetString(6790);
                lcSql = StringLookup.GetString(42355);
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                // The flag query reuses moDataadapter. The adapter is replaced before the main
                // query, so only the second one is disposed in finally.
                int loadoneCheckforkyc = loLdcommon.moDataadapter.Fill(loDatatableCheckforkyc);
                if (loDatatableCheckforkyc.Rows.Count > 0)
                {
                    // Only the first row is read. The value of column 42476 is converted with
                    // Convert.ToString, so a DBNull there becomes an empty string rather than the
                    // default.
                    lcEkycflag = Convert.ToString(loDatatableCheckforkyc.Rows[0][StringLookup.GetString(42476)]);
                }
                // The flag table is cleared and released before the main query because only the
                // single string value is needed from it.
                loDatatableCheckforkyc?.Rows?.Clear();
                loDatatableCheckforkyc?.Dispose(); loDatatableCheckforkyc = null;
                lcSql = StringLookup.GetString(95824);
                // An exact, case-sensitive match with fragment 6787 selects fragment 95903. Any
                // other value, including the default and an empty string, selects 96063.
                if (lcEkycflag == StringLookup.GetString(6787))
                {
                    lcSql += StringLookup.GetString(95903);
                }
                else
                {
                    lcSql += StringLookup.GetString(96063);
                }
                if (!string.IsNullOrEmpty(tcResidualcode))
                {
                    // The code is trimmed and has its quotes doubled, but unlike the country and
                    // state filters it is not upper-cased, so the comparison uses the caller's
                    // letter case.
                    lcSql = lcSql + StringLookup.GetString(87008) + tcResidualcode.Trim().Replace("'", "''") + StringLookup.GetString(738);
                }
                lcSql += StringLookup.GetString(87057);
                // The main query's adapter overwrites the field, and this adapter is the one the
                // finally block disposes.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                int loadone = loLdcommon.moDataadapter.Fill(loDatatable);


                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return loDatatable;
            }
            catch (Exception e)
            {
                Int32 ltRowNum = 0;
                if (Regex.IsMatch(e.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(e.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {

                        ltRowNum = System.Convert.ToInt32(e.StackTrace.Substring(e.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + e.Message + System.Environment.NewLine + StringLookup.GetString(42321) + System.Reflection.MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + ltRowNum.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose(); loLdcommon.gcConn = null;
            }
        }
        /// <summary>
        /// Same two-step flag logic as the residual code query, but the relation code is sent as an
        /// Oracle bind parameter instead of being concatenated into the SQL text.
        /// </summary>
        public DataTable getNomineeRelationcode(Cliole loLdcommon, string tnRelationcode, Boolean tlCalledfromccm = false)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(24);
                return null;
            }
            // This is the same bitness rule again. The outer test checks the OS and process, and
            // the inner test checks the caller flag.
            if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
            {
                if (!tlCalledfromccm)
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
                string lcSql = string.Empty;
                DataTable loDatatable = new DataTable(), loDatatableCheckforkyc = new DataTable();
                String lcEkycflag = StringLookup.GetString(6790);
                lcSql = StringLookup.GetString(42355);
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                int loadoneCheckforkyc = loLdcommon.moDataadapter.Fill(loDatatableCheckforkyc);
                if (loDatatableCheckforkyc.Rows.Count > 0)
                {
                    lcEkycflag = Convert.ToString(loDatatableCheckforkyc.Rows[0][StringLookup.GetString(42476)]);
                }
                // Unlike the residual code query, the rows are not cleared first. Disposing the
                // table is enough here because the flag value has already been copied into
                // lcEkycflag.
                loDatatableCheckforkyc?.Dispose(); loDatatableCheckforkyc = null;
                lcSql = StringLookup.GetString(96172);
                // Fragment 6787 again chooses between two base statements, 96251 and 96403, so
                // both nominee queries follow the same flag read from the same source.
                if (lcEkycflag == StringLookup.GetString(6787))
                {
                    lcSql += StringLookup.GetString(96251);
                }
                else
                {
                    lcSql += StringLookup.GetString(96403);
                }
                // IsNullOrWhiteSpace means a value of spaces only adds no filter. This differs
                // from the other filters, which accept such a value.
                Boolean llRelationcode = !string.IsNullOrWhiteSpace(tnRelationcode);
                if (llRelationcode)
                {
                    // Only the placeholder name goes into the SQL. The same boolean must control
                    // both this text and the parameter below, or the command would have a
                    // placeholder with no value or a value with no placeholder.
                    lcSql = lcSql + StringLookup.GetString(87355) + ":tnRelationcode";
                }
                lcSql += StringLookup.GetString(87402);
                OracleCommand loCommand = new OracleCommand(lcSql, loLdcommon.gcConn);
                if (llRelationcode)
                {
                    // The parameter name matches the placeholder without its colon, and the value
                    // is trimmed but keeps its letter case.
                    loCommand.Parameters.Add("tnRelationcode", OracleDbType.Varchar2).Value = tnRelationcode.Trim();
                }
                // The adapter wraps the command so that the bound parameter travels with the
                // select. Fill then runs it on the same open connection.
                loLdcommon.moDataadapter = new OracleDataAdapter(loCommand);
                int loadone = loLdcommon.moDataadapter.Fill(loDatatable);

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return loDatatable;
            }
            catch (Exception e)
            {
                Int32 ltRowNum = 0;
                if (Regex.IsMatch(e.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(e.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {

                        ltRowNum = System.Convert.ToInt32(e.StackTrace.Substring(e.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + e.Message + System.Environment.NewLine + StringLookup.GetString(42321) + System.Reflection.MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + ltRowNum.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
                // As in the other methods, null here means a logged failure with gcErrormessage
                // set, which callers can tell apart from an empty table.
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose(); loLdcommon.gcConn = null;
            }
        }
        /// <summary>
        /// Takes no filter argument. It runs one statement built from four fragments and returns
        /// every row that statement selects.
        /// </summary>
        public DataTable getEkycParameter(Cliole loLdcommon, Boolean tlCalledfromccm = false)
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
                string lcSql = string.Empty;
                DataTable loDatatable = new DataTable();
                // The four fragments are joined with no separators added, so any spacing between
                // them has to come from the fragments themselves.
                lcSql = StringLookup.GetString(96508);
                lcSql += StringLookup.GetString(96734);
                lcSql += StringLookup.GetString(96954);
                lcSql += StringLookup.GetString(97142);
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                int loadone = loLdcommon.moDataadapter.Fill(loDatatable);

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The connection is closed before returning, and the finally block then disposes
                // it and nulls both shared fields.
                return loDatatable;
            }
            catch (Exception e)
            {
                Int32 ltRowNum = 0;
                if (Regex.IsMatch(e.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(e.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {

                        ltRowNum = System.Convert.ToInt32(e.StackTrace.Substring(e.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + e.Message + System.Environment.NewLine + StringLookup.GetString(42321) + System.Reflection.MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + ltRowNum.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose(); loLdcommon.gcConn = null;
            }
        }
        /// <summary>
        /// Like the parameter query, it has no filter and returns the full result of a single
        /// fragment, 71940, under the same connection and bitness rules.
        /// </summary>
        public DataTable getEkycDefaultvalues(Cliole loLdcommon, Boolean tlCalledfromccm = false)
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
                DataTable loDatatable = new DataTable();
                string lcSql = string.Empty;
                // The statement is used exactly as StringLookup returns it, with nothing appended.
                lcSql = StringLookup.GetString(71940);

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                int loadone = loLdcommon.moDataadapter.Fill(loDatatable);

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return loDatatable;
            }
            catch (Exception e)
            {
                Int32 ltRowNum = 0;
                if (Regex.IsMatch(e.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(e.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {

                        ltRowNum = System.Convert.ToInt32(e.StackTrace.Substring(e.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + e.Message + System.Environment.NewLine + StringLookup.GetString(42321) + System.Reflection.MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + ltRowNum.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
                // Returning null here also means the table built in the try is dropped. Callers
                // get either a complete table or null, never part of a result.
                return null;
            }
            finally
            {
                // This is the same cleanup as every other method, so a caller that needs several
                // of these lists must open a new connection before each call.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose(); loLdcommon.gcConn = null;
            }
        }



    }

}
