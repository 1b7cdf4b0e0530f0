/*
 * Runs four Oracle queries over the connection held by the shared clientlevel.Cliole object and
 * returns their results as one DataSet of four named tables, or returns null with an error message
 * stored on that object. All SQL text, table names and error labels are read from resource strings
 * by numeric id. The caller supplies only the client code and firm number, which go into the first
 * two queries after EscapeSqlLiteral doubles their single quotes. The Cliole object carries the
 * connection, the data adapter and the error message, and the method leaves it changed. Once the
 * try block is entered, the adapter and connection are disposed and both fields are set to null,
 * so a new open connection is needed before the next call.
 */
namespace EKyc
{
    using BLL;
    using Oracle.ManagedDataAccess.Client;
    using System;
    using System.Data;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    public partial class EkycData : BllDisposable
    {

        /// <summary>
        /// Needs loLdcommon.gcConn open on entry. Both checks run before the try, so their early
        /// returns skip the finally block and leave gcConn assigned: closed in the bitness case,
        /// untouched otherwise.
        /// </summary>
        public DataSet getSegmentlookup(clientlevel.Cliole loLdcommon, string tcClientcode, string tcFirmnumber)
        {
            // Declared outside the try so the catch block can hand the last assembled query text
            // to the error log.
            string commandText = string.Empty;
            // A connection in any state other than Open, such as Closed or Broken, is rejected
            // without being touched.
            if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            // Rejects only a 32-bit process running on a 64-bit OS; a 64-bit process, or any
            // process on a 32-bit OS, passes this check.
            if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
            {
                loLdcommon.gcErrormessage = Bit64MismatchMessage;
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return null;
            }
            try
            {
                // First query: the statement is concatenated from fixed resource fragments,
                // several of which repeat (399210 and 399366 appear more than once), so the full
                // text exists only at run time.
                commandText = Resources.StringDecoder.ReadResourceString(398814) + Resources.StringDecoder.ReadResourceString(398887) + Resources.StringDecoder.ReadResourceString(398994) + Resources.StringDecoder.ReadResourceString(399093);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(399210) + Resources.StringDecoder.ReadResourceString(399251) + Resources.StringDecoder.ReadResourceString(399366) + Resources.StringDecoder.ReadResourceString(399407) + Resources.StringDecoder.ReadResourceString(399366) + Resources.StringDecoder.ReadResourceString(399522);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(399210) + Resources.StringDecoder.ReadResourceString(399637) + Resources.StringDecoder.ReadResourceString(399752) + Resources.StringDecoder.ReadResourceString(399793) + Resources.StringDecoder.ReadResourceString(399366) + Resources.StringDecoder.ReadResourceString(399908);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(399210) + Resources.StringDecoder.ReadResourceString(400023) + Resources.StringDecoder.ReadResourceString(400058) + Resources.StringDecoder.ReadResourceString(400143) + Resources.StringDecoder.ReadResourceString(400208);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(400488) + Resources.StringDecoder.ReadResourceString(400545) + Resources.StringDecoder.ReadResourceString(400685) + Resources.StringDecoder.ReadResourceString(400732) + Resources.StringDecoder.ReadResourceString(400882) + Resources.StringDecoder.ReadResourceString(400925);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(401177) + Resources.StringDecoder.ReadResourceString(401228) + Resources.StringDecoder.ReadResourceString(401480) + Resources.StringDecoder.ReadResourceString(353073);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(401533) + Resources.StringDecoder.ReadResourceString(401588) + Resources.StringDecoder.ReadResourceString(401637) + Resources.StringDecoder.ReadResourceString(401744) + Resources.StringDecoder.ReadResourceString(401769);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(401862) + Resources.StringDecoder.ReadResourceString(402006) + Resources.StringDecoder.ReadResourceString(402031) + Resources.StringDecoder.ReadResourceString(402060) + Resources.StringDecoder.ReadResourceString(402085) + Resources.StringDecoder.ReadResourceString(402130);
                // The client code is placed between fragment 402278 and fragment 568.
                // EscapeSqlLiteral turns a value such as O'Brien into O''Brien, and a null value
                // adds nothing because C# concatenation treats null as empty.
                commandText = commandText + Resources.StringDecoder.ReadResourceString(402278) + EscapeSqlLiteral(tcClientcode) + Resources.StringDecoder.ReadResourceString(568);
                // The filter uses the tcFirmnumber parameter, not loLdcommon.gcFirmnumber.
                commandText = commandText + Resources.StringDecoder.ReadResourceString(402359) + EscapeSqlLiteral(tcFirmnumber) + Resources.StringDecoder.ReadResourceString(568);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(402440) + Resources.StringDecoder.ReadResourceString(402559) + Resources.StringDecoder.ReadResourceString(402662) + Resources.StringDecoder.ReadResourceString(402743);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(400488) + Resources.StringDecoder.ReadResourceString(400545) + Resources.StringDecoder.ReadResourceString(403025) + Resources.StringDecoder.ReadResourceString(400732) + Resources.StringDecoder.ReadResourceString(400882) + Resources.StringDecoder.ReadResourceString(400925);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(401177) + Resources.StringDecoder.ReadResourceString(401228) + Resources.StringDecoder.ReadResourceString(401480) + Resources.StringDecoder.ReadResourceString(353073) + Resources.StringDecoder.ReadResourceString(403082) + Resources.StringDecoder.ReadResourceString(403207);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(401769) + Resources.StringDecoder.ReadResourceString(401862) + Resources.StringDecoder.ReadResourceString(402006) + Resources.StringDecoder.ReadResourceString(402031) + Resources.StringDecoder.ReadResourceString(402060);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(403234) + Resources.StringDecoder.ReadResourceString(403267) + Resources.StringDecoder.ReadResourceString(403352);
                // Each query assigns a new adapter to moDataadapter on the same connection; the
                // finally block disposes only the adapter held at the end.
                loLdcommon.moDataadapter = new OracleDataAdapter(commandText, loLdcommon.gcConn);
                DataTable dataTable = new DataTable();
                // Fill opens and closes a connection itself only when it starts closed; here it is
                // already open, so it stays open across all four queries.
                loLdcommon.moDataadapter.Fill(dataTable);
                // The second query reuses most of the first query's fragments but swaps a few ids,
                // for example 403417 for 400058 and 403987 for 403267. It keeps the same client
                // code and firm number filter.
                commandText = Resources.StringDecoder.ReadResourceString(398814) + Resources.StringDecoder.ReadResourceString(398887) + Resources.StringDecoder.ReadResourceString(398994) + Resources.StringDecoder.ReadResourceString(399093);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(399210) + Resources.StringDecoder.ReadResourceString(399251) + Resources.StringDecoder.ReadResourceString(399366) + Resources.StringDecoder.ReadResourceString(399407) + Resources.StringDecoder.ReadResourceString(399366) + Resources.StringDecoder.ReadResourceString(399522);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(399210) + Resources.StringDecoder.ReadResourceString(399637) + Resources.StringDecoder.ReadResourceString(399752) + Resources.StringDecoder.ReadResourceString(399793) + Resources.StringDecoder.ReadResourceString(399366) + Resources.StringDecoder.ReadResourceString(399908);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(399210) + Resources.StringDecoder.ReadResourceString(400023) + Resources.StringDecoder.ReadResourceString(403417) + Resources.StringDecoder.ReadResourceString(400143) + Resources.StringDecoder.ReadResourceString(400208);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(400488) + Resources.StringDecoder.ReadResourceString(400545) + Resources.StringDecoder.ReadResourceString(400685) + Resources.StringDecoder.ReadResourceString(400732) + Resources.StringDecoder.ReadResourceString(400882) + Resources.StringDecoder.ReadResourceString(403500);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(401177) + Resources.StringDecoder.ReadResourceString(401228) + Resources.StringDecoder.ReadResourceString(401480) + Resources.StringDecoder.ReadResourceString(353073);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(401533) + Resources.StringDecoder.ReadResourceString(401588) + Resources.StringDecoder.ReadResourceString(401637) + Resources.StringDecoder.ReadResourceString(401744) + Resources.StringDecoder.ReadResourceString(403742);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(401862) + Resources.StringDecoder.ReadResourceString(402006) + Resources.StringDecoder.ReadResourceString(402031) + Resources.StringDecoder.ReadResourceString(402060) + Resources.StringDecoder.ReadResourceString(402085) + Resources.StringDecoder.ReadResourceString(403837);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(402278) + EscapeSqlLiteral(tcClientcode) + Resources.StringDecoder.ReadResourceString(568);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(402359) + EscapeSqlLiteral(tcFirmnumber) + Resources.StringDecoder.ReadResourceString(568);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(402440) + Resources.StringDecoder.ReadResourceString(402559) + Resources.StringDecoder.ReadResourceString(402662) + Resources.StringDecoder.ReadResourceString(402743);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(400488) + Resources.StringDecoder.ReadResourceString(400545) + Resources.StringDecoder.ReadResourceString(403025) + Resources.StringDecoder.ReadResourceString(400732) + Resources.StringDecoder.ReadResourceString(400882) + Resources.StringDecoder.ReadResourceString(400925);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(401177) + Resources.StringDecoder.ReadResourceString(401228) + Resources.StringDecoder.ReadResourceString(401480) + Resources.StringDecoder.ReadResourceString(353073) + Resources.StringDecoder.ReadResourceString(403082) + Resources.StringDecoder.ReadResourceString(403207);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(401769) + Resources.StringDecoder.ReadResourceString(401862) + Resources.StringDecoder.ReadResourceString(402006) + Resources.StringDecoder.ReadResourceString(402031) + Resources.StringDecoder.ReadResourceString(402060);
                commandText = commandText + Resources.StringDecoder.ReadResourceString(403234) + Resources.StringDecoder.ReadResourceString(403987) + Resources.StringDecoder.ReadResourceString(403352);
                loLdcommon.moDataadapter = new OracleDataAdapter(commandText, loLdcommon.gcConn);
                DataTable table2 = new DataTable();
                loLdcommon.moDataadapter.Fill(table2);
                // The third and fourth queries are built from resource fragments alone and take no
                // caller input.
                commandText = Resources.StringDecoder.ReadResourceString(404072) + Resources.StringDecoder.ReadResourceString(404212) + Resources.StringDecoder.ReadResourceString(404315) + Resources.StringDecoder.ReadResourceString(404370);
                loLdcommon.moDataadapter = new OracleDataAdapter(commandText, loLdcommon.gcConn);
                DataTable table3 = new DataTable();
                loLdcommon.moDataadapter.Fill(table3);
                commandText = Resources.StringDecoder.ReadResourceString(404451) + Resources.StringDecoder.ReadResourceString(404581) + Resources.StringDecoder.ReadResourceString(404711) + Resources.StringDecoder.ReadResourceString(404841);
                loLdcommon.moDataadapter = new OracleDataAdapter(commandText, loLdcommon.gcConn);
                DataTable table4 = new DataTable();
                loLdcommon.moDataadapter.Fill(table4);
                // The tables go into the DataSet in this order, at indexes 0 to 3, under these
                // names. DataSet.Tables.Add rejects a second table with the same name, so the four
                // resource names must differ.
                dataTable.TableName = Resources.StringDecoder.ReadResourceString(404938);
                table2.TableName = Resources.StringDecoder.ReadResourceString(404957);
                table3.TableName = Resources.StringDecoder.ReadResourceString(404982);
                table4.TableName = Resources.StringDecoder.ReadResourceString(405005);
                DataSet set = new DataSet();
                set.Tables.Add(dataTable);
                set.Tables.Add(table2);
                set.Tables.Add(table3);
                set.Tables.Add(table4);
                // The connection is closed before returning, and the finally block then disposes
                // it as well.
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return set;
            }
            catch (Exception exception)
            {
                // lineno stays 0 unless the stack trace matches pattern 6008 at a position past
                // index 0.
                int lineno = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(exception.StackTrace, Resources.StringDecoder.ReadResourceString(6008)))
                {
                    if (System.Text.RegularExpressions.Regex.Match(exception.StackTrace, Resources.StringDecoder.ReadResourceString(6008)).Index > 0)
                    {
                        // Takes everything from six characters past the first occurrence of marker
                        // 6019 to the end of the trace and parses it with Convert.ToInt32. That
                        // whole tail must be an integer for the parse to succeed.
                        lineno = Convert.ToInt32(exception.StackTrace.Substring(exception.StackTrace.IndexOf(Resources.StringDecoder.ReadResourceString(6019), 0) + 6));
                    }
                }
                // The message is built in this order: resource prefix, exception text, new line,
                // resource label, current method name, resource label, lineno. With no match
                // above, the message ends in 0.
                loLdcommon.gcErrormessage = Resources.StringDecoder.ReadResourceString(65886) + exception.Message + Environment.NewLine + Resources.StringDecoder.ReadResourceString(65933) + MethodBase.GetCurrentMethod().Name + Resources.StringDecoder.ReadResourceString(65952) + lineno.ToString();
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The log receives the firm number stored on loLdcommon and commandText, which
                // holds whichever query was last assembled: the one whose building or Fill threw.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, exception.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, commandText);
                return null;
            }
            finally
            {
                // Runs after both the successful return and the null return inside the try.
                // Nulling both fields stops loLdcommon from reusing a disposed adapter or
                // connection, so a caller must assign a fresh open gcConn before calling again.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Null passes through as null. Empty strings and strings with no single quote come back
        /// with the same content.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // Each single quote becomes two, so "a'b'c" becomes "a''b''c" and the length grows by
            // one per quote.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
