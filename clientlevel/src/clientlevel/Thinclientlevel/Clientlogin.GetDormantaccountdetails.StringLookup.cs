/*
 * Builds and runs one Oracle query that returns rows for a firm and client as of a transaction
 * date, using the connection held on the shared Cliole object. The method first checks that the
 * connection is open and that a 64-bit operating system is not hosting a 32-bit process. It then
 * runs a small preliminary query whose row count becomes a 1/0 flag inside the main query. The
 * main SQL is concatenated from looked-up text fragments plus the firm number, client code,
 * formatted date and a 365-day window, with tnIncludepreviousyear choosing a two-part or four-part
 * body before a shared tail. Results come back as a DataTable, failures as null with
 * gcErrormessage set, and the finally block disposes and nulls the Cliole adapter and connection
 * on every return.
 */
using System;
using System.Data;
using System.Reflection;
using System.Text;
using EncodedStrings;
using Oracle.ManagedDataAccess.Client;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using clientlevel.Thinclientlevel;
using BLL;
namespace clientlevel.Thinclientlevel
{
    /// <summary>
    /// Keeps no state of its own for this query; everything the method reads or changes lives on
    /// the Cliole argument.
    /// </summary>
    public class Clientlogin : BllDisposable
    {
        /// <summary>
        /// Returns the filled table, or null in three cases: the connection was not open, the
        /// process bitness check failed, or an exception was thrown. In each null case
        /// gcErrormessage is set before returning.
        /// </summary>
        public DataTable getDormantaccountdetails(DateTime tdTransactiondate, int tnAngleselection,
            Cliole loLdcommon, int tnIncludepreviousyear, string tcClientcode)
        {
            // Declared outside the try so the catch block can pass whatever SQL had been built so
            // far to the error log.
            string lcSql = string.Empty;
            try
            {
                // Precondition: the caller must hand over an already open connection, because the
                // method never opens one. Returning here still runs the finally block, so even
                // this early exit disposes the connection and sets it to null.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(24);
                    return null;
                }
                // Bitness is checked only on a 64-bit operating system. On a 32-bit OS the check
                // is skipped and the query proceeds.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!(Environment.Is64BitProcess))
                    {
                        loLdcommon.gcErrormessage = StringLookup.GetString(228);
                        if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();     
                        return null;
                    }
                }
                DataTable dataTable = new DataTable();
                // Appended as text into the date-window clauses of every sub-block, so 365 is
                // inserted as "365".
                int lnQueryDays = 365;
                // Doubles each single quote, so a code like O'Neil becomes O''Neil and stays
                // inside its quoted SQL literal. A null code stays null and is concatenated as
                // empty text.
                tcClientcode = tcClientcode?.Replace("'", "''");
                // These two fragments are appended at matching positions in the query: lcOpen in
                // the sub-blocks that use the first fragment set, and lcClosed in the sub-blocks
                // that use the second.
                string lcOpen = StringLookup.GetString(2069937);
                string lcClosed = StringLookup.GetString(2070056);
                DataTable dtTemp = new DataTable();
                // Preliminary query; only its row count is used afterward.
                lcSql = StringLookup.GetString(2070183);
                lcSql += StringLookup.GetString(2070240);
                lcSql += StringLookup.GetString(2070255);
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(dtTemp);
                // True when the preliminary query returned no rows. Only the else branch reads it,
                // writing 1 into the SQL when rows exist and 0 when there are none.
                bool lbNoAngleFilter = (dtTemp.Rows.Count == 0) ? true : false;
                // Cleared so the preliminary query text is not carried into the main query.
                lcSql = string.Empty;
                // Only zero selects the shorter two-part body. Any other value, including
                // negatives, selects the four-part body.
                if (tnIncludepreviousyear == 0)
                {
                    lcSql += StringLookup.GetString(2070362);
                    lcSql += StringLookup.GetString(874583);
                    lcSql += StringLookup.GetString(2070401);
                    lcSql += StringLookup.GetString(2070498);
                    // Every insertion of the firm number or the client code is followed by the
                    // same fragment 893.
                    lcSql = lcSql + StringLookup.GetString(2070555) + loLdcommon.gcFirmnumber +
                            StringLookup.GetString(893);
                    lcSql = lcSql + StringLookup.GetString(2070634) +
                            tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                    lcSql = lcSql + StringLookup.GetString(2070725) + lcOpen;
                    lcSql = lcSql + StringLookup.GetString(1603836) + tcClientcode + StringLookup.GetString(893);
                    lcSql += StringLookup.GetString(1010491);
                    lcSql += StringLookup.GetString(2070806);
                    // The formatted transaction date and the day count are inserted as a pair,
                    // which gives this sub-block its date window.
                    lcSql = lcSql + StringLookup.GetString(2070865) +
                            tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(2070914) +
                            lnQueryDays.ToString() + StringLookup.GetString(935430);
                    lcSql += StringLookup.GetString(2070999);
                    lcSql += StringLookup.GetString(1782178);
                    lcSql += StringLookup.GetString(2071044);
                    lcSql += StringLookup.GetString(2071147);
                    lcSql = lcSql + StringLookup.GetString(2071216) + loLdcommon.gcFirmnumber +
                            StringLookup.GetString(893);
                    lcSql = lcSql + StringLookup.GetString(2071301) +
                            tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                    lcSql = lcSql + StringLookup.GetString(2071398) + lcClosed;
                    lcSql = lcSql + StringLookup.GetString(2071485) + tcClientcode + StringLookup.GetString(893);
                    lcSql += StringLookup.GetString(1079921);
                    lcSql += StringLookup.GetString(2071562);
                    lcSql = lcSql + StringLookup.GetString(2071629) +
                            tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(2071680) +
                            lnQueryDays.ToString() + StringLookup.GetString(935430);
                }
                else
                {
                    // The longer body repeats the open sub-block twice and the closed sub-block
                    // twice. The second copy of each carries the preliminary-query flag, at the
                    // fragments 2072024 and 2072998.
                    lcSql += StringLookup.GetString(2071769);
                    lcSql += StringLookup.GetString(874583);
                    lcSql += StringLookup.GetString(2070401);
                    lcSql += StringLookup.GetString(2070498);
                    lcSql = lcSql + StringLookup.GetString(2070555) + loLdcommon.gcFirmnumber +
                            StringLookup.GetString(893);
                    lcSql = lcSql + StringLookup.GetString(2070634) +
                            tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                    lcSql = lcSql + StringLookup.GetString(2070725) + lcOpen;
                    lcSql = lcSql + StringLookup.GetString(1603836) + tcClientcode + StringLookup.GetString(893);
                    lcSql += StringLookup.GetString(1010491);
                    lcSql += StringLookup.GetString(2070806);
                    lcSql += StringLookup.GetString(1781623);
                    lcSql += StringLookup.GetString(2071824);
                    lcSql += StringLookup.GetString(2070401);
                    lcSql += StringLookup.GetString(2071919);
                    lcSql = lcSql + StringLookup.GetString(2070555) + loLdcommon.gcFirmnumber +
                            StringLookup.GetString(893);
                    lcSql = lcSql + StringLookup.GetString(2070634) +
                            tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                    lcSql = lcSql + StringLookup.GetString(2070725) + lcOpen;
                    lcSql = lcSql + StringLookup.GetString(2072024) + (!lbNoAngleFilter ? 1 : 0).ToString();
                    lcSql = lcSql + StringLookup.GetString(1603836) + tcClientcode + StringLookup.GetString(893);
                    lcSql += StringLookup.GetString(1010491);
                    lcSql += StringLookup.GetString(2072067);
                    lcSql += StringLookup.GetString(2072130);
                    lcSql += StringLookup.GetString(2072163);
                    lcSql += StringLookup.GetString(2072284);
                    lcSql += StringLookup.GetString(2072401);
                    lcSql += StringLookup.GetString(1010491);
                    lcSql += StringLookup.GetString(2072494);
                    lcSql = lcSql + StringLookup.GetString(2070865) +
                            tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(2072579) +
                            lnQueryDays.ToString() + StringLookup.GetString(935430);
                    lcSql += StringLookup.GetString(2072684);
                    lcSql += StringLookup.GetString(1782178);
                    lcSql += StringLookup.GetString(2071044);
                    lcSql += StringLookup.GetString(2071147);
                    lcSql = lcSql + StringLookup.GetString(2071216) + loLdcommon.gcFirmnumber +
                            StringLookup.GetString(893);
                    lcSql = lcSql + StringLookup.GetString(2071301) +
                            tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                    lcSql = lcSql + StringLookup.GetString(2071398) + lcClosed;
                    lcSql = lcSql + StringLookup.GetString(2071485) + tcClientcode + StringLookup.GetString(893);
                    lcSql += StringLookup.GetString(1079921);
                    lcSql += StringLookup.GetString(2071562);
                    lcSql += StringLookup.GetString(2072745);
                    lcSql += StringLookup.GetString(2072780);
                    lcSql += StringLookup.GetString(2071044);
                    lcSql += StringLookup.GetString(2072881);
                    lcSql = lcSql + StringLookup.GetString(2071216) + loLdcommon.gcFirmnumber +
                            StringLookup.GetString(893);
                    lcSql = lcSql + StringLookup.GetString(2071301) +
                            tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                    lcSql = lcSql + StringLookup.GetString(2071398) + lcClosed;
                    lcSql = lcSql + StringLookup.GetString(2071485) + tcClientcode + StringLookup.GetString(893);
                    lcSql = lcSql + StringLookup.GetString(2072998) + (!lbNoAngleFilter ? 1 : 0).ToString();
                    lcSql += StringLookup.GetString(1079921);
                    lcSql += StringLookup.GetString(2071562);
                    lcSql += StringLookup.GetString(857500);
                    lcSql += StringLookup.GetString(2073043);
                    lcSql += StringLookup.GetString(2073082);
                    lcSql += StringLookup.GetString(2073209);
                    lcSql += StringLookup.GetString(2073332);
                    lcSql += StringLookup.GetString(1010491);
                    lcSql += StringLookup.GetString(2073437);
                    lcSql = lcSql + StringLookup.GetString(2070865) +
                            tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(2073528) +
                            lnQueryDays.ToString() + StringLookup.GetString(935430);
                }
                // From here on the tail is shared by both branches. It inserts the firm number and
                // the client code several times and the formatted date twice.
                lcSql += StringLookup.GetString(2073639);
                lcSql += StringLookup.GetString(2073682);
                lcSql += StringLookup.GetString(2073803);
                lcSql = lcSql + StringLookup.GetString(2073910) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSql += StringLookup.GetString(2074005);
                lcSql = lcSql + StringLookup.GetString(2074120) + tcClientcode + StringLookup.GetString(893);
                lcSql += StringLookup.GetString(2074201);
                lcSql += StringLookup.GetString(2074230);
                lcSql += StringLookup.GetString(2073803);
                lcSql = lcSql + StringLookup.GetString(2074353) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSql += StringLookup.GetString(2074444);
                lcSql = lcSql + StringLookup.GetString(2074557) + tcClientcode + StringLookup.GetString(893);
                lcSql += StringLookup.GetString(2074201);
                lcSql += StringLookup.GetString(2074636);
                lcSql += StringLookup.GetString(2074759);
                lcSql = lcSql + StringLookup.GetString(2074864) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSql += StringLookup.GetString(2074955);
                lcSql = lcSql + StringLookup.GetString(2075068) + tcClientcode + StringLookup.GetString(893);
                lcSql += StringLookup.GetString(2074201);
                lcSql += StringLookup.GetString(2075147);
                lcSql += StringLookup.GetString(2075268);
                lcSql = lcSql + StringLookup.GetString(2074353) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSql += StringLookup.GetString(2075371);
                lcSql = lcSql + StringLookup.GetString(2075484) + tcClientcode + StringLookup.GetString(893);
                lcSql += StringLookup.GetString(2075563);
                lcSql += StringLookup.GetString(2075584);
                lcSql += StringLookup.GetString(2075754);
                lcSql += StringLookup.GetString(2075861);
                lcSql += StringLookup.GetString(2075954);
                lcSql = lcSql + StringLookup.GetString(2076049) +
                        tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(2076094);
                lcSql += StringLookup.GetString(2076199);
                lcSql = lcSql + StringLookup.GetString(2076049) +
                        tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(2076312);
                lcSql += StringLookup.GetString(2076427);
                lcSql += StringLookup.GetString(2076532);
                lcSql += StringLookup.GetString(2076617);
                lcSql += StringLookup.GetString(2076668);
                lcSql += StringLookup.GetString(2076759);
                lcSql += StringLookup.GetString(1394703);
                lcSql = lcSql + StringLookup.GetString(2076899) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSql += StringLookup.GetString(2076982);
                lcSql += StringLookup.GetString(2077166);
                lcSql = lcSql + StringLookup.GetString(2077253) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSql += StringLookup.GetString(2077340);
                lcSql += StringLookup.GetString(2077528);
                lcSql += StringLookup.GetString(2077664);
                lcSql += StringLookup.GetString(2077810);
                lcSql += StringLookup.GetString(2077948);
                lcSql = lcSql + StringLookup.GetString(2078065) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSql += StringLookup.GetString(2078162);
                lcSql += StringLookup.GetString(2078283);
                lcSql += StringLookup.GetString(2078370);
                lcSql += StringLookup.GetString(2078495);
                lcSql += StringLookup.GetString(2078665);
                lcSql = lcSql + StringLookup.GetString(2078774) + tcClientcode + StringLookup.GetString(893);
                lcSql += StringLookup.GetString(2078853);
                lcSql += StringLookup.GetString(2078896);
                // The main query reuses the Cliole adapter slot and the same connection that
                // served the preliminary query.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                var lnCount = loLdcommon.moDataadapter.Fill(dataTable);
                // On success gcErrormessage also gets a value: a looked-up prefix followed by the
                // row count, so 12 rows gives that prefix plus "12". Callers therefore cannot
                // treat a non-empty message as a failure; the null return is the failure signal.
                loLdcommon.gcErrormessage = StringLookup.GetString(6065) + dataTable.Rows.Count;
                // Closed before returning; the finally block then disposes the connection and sets
                // it to null.
                if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();

                lcSql = null;
                // The preliminary table is only needed for its count, so it is released here.
                dtTemp?.Dispose();
                dtTemp = null;
                return dataTable;
            }
            catch (Exception exception)
            {
                string lcStacktrac = string.Empty;
                // lcStacktrac stays empty unless the looked-up pattern matches the stack trace at
                // a position after its start. In that case it holds the text beginning six
                // characters past the first occurrence of a second looked-up string.
                if (Regex.IsMatch(exception.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(exception.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        lcStacktrac =
                            Convert.ToString(
                                exception.StackTrace.Substring(exception.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }

                // The stored message combines the exception message, this method's name and the
                // trimmed stack text. The full stack trace and the partial SQL go separately to
                // WriteToErrorLog together with the firm number.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + exception.Message + Environment.NewLine +
                                            StringLookup.GetString(42321) + MethodBase.GetCurrentMethod().Name +
                                            StringLookup.GetString(157103) + lcStacktrac;
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, exception.StackTrace,
                    loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSql);
                if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                return null;
            }
            finally
            {
                // Runs after every return, including the early ones. Callers therefore get back a
                // Cliole whose gcConn and moDataadapter are null, and they must assign a new open
                // connection before calling again.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
