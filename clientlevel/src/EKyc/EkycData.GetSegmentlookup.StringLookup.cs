/*
 * Pulls four lookup tables for one client and firm from an Oracle connection held on the caller's
 * shared object, and returns them together in one DataSet, or null on failure. The first two
 * queries embed the client code and firm number, with single quotes doubled by EscapeSqlLiteral.
 * The last two take no input. All SQL text, table names and messages come from StringLookup by
 * number. Errors are reported through gcErrormessage and WriteToErrorLog rather than thrown. The
 * method closes and disposes the caller's connection on every path that enters the try block.
 */
using System;
using System.Text;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Reflection;
using System.Text.RegularExpressions;
using BLL;
using System.ComponentModel.Design;
using EncodedStrings;


namespace Ekyc
{
    public class EkycData : BllDisposable
    {
        /// <summary>
        /// Requires loLdcommon.gcConn to be open on entry. Returns a DataSet of four tables in a
        /// fixed order, or null with loLdcommon.gcErrormessage set. When it returns after entering
        /// the try block, gcConn and moDataadapter on loLdcommon are null, so a caller needs a new
        /// connection before the next call.
        /// </summary>
        public DataSet getSegmentlookup(clientlevel.Cliole loLdcommon, string tcClientcode, string tcFirmnumber)
        {
            // Declared outside the try so the catch can pass the last query text, possibly half
            // built, to the error log.
            string gcSQL = string.Empty;
            // An unopened connection fails fast with no dispose, so the caller keeps the
            // connection object it passed in.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(24);
                return null;
            }
            // Rejects a 32-bit process on a 64-bit OS. It closes the connection but, since this is
            // still before the try, does not dispose it or null the adapter.
            if (Environment.Is64BitOperatingSystem && Environment.Is64BitProcess == false)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(228);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return null;
            }

            try
            {
                // The segment query is put together piece by piece from numbered strings. Its
                // shape is shared with the second query, and only a few pieces differ, such as
                // 292840 here against 296199 below.
                gcSQL = StringLookup.GetString(291596);
                gcSQL += StringLookup.GetString(291669);
                gcSQL += StringLookup.GetString(291776);
                gcSQL += StringLookup.GetString(291875);
                gcSQL += StringLookup.GetString(291992);
                gcSQL += StringLookup.GetString(292033);
                gcSQL += StringLookup.GetString(292148);
                gcSQL += StringLookup.GetString(292189);
                gcSQL += StringLookup.GetString(292148);
                gcSQL += StringLookup.GetString(292304);
                gcSQL += StringLookup.GetString(291992);
                gcSQL += StringLookup.GetString(292419);
                gcSQL += StringLookup.GetString(292534);
                gcSQL += StringLookup.GetString(292575);
                gcSQL += StringLookup.GetString(292148);
                gcSQL += StringLookup.GetString(292690);
                gcSQL += StringLookup.GetString(291992);
                gcSQL += StringLookup.GetString(292805);
                gcSQL += StringLookup.GetString(292840);
                gcSQL += StringLookup.GetString(292925);
                gcSQL += StringLookup.GetString(292990);
                gcSQL += StringLookup.GetString(293270);
                gcSQL += StringLookup.GetString(293327);
                gcSQL += StringLookup.GetString(293467);
                gcSQL += StringLookup.GetString(293514);
                gcSQL += StringLookup.GetString(293664);
                gcSQL += StringLookup.GetString(293707);
                gcSQL += StringLookup.GetString(293959);
                gcSQL += StringLookup.GetString(294010);
                gcSQL += StringLookup.GetString(294262);
                gcSQL += StringLookup.GetString(250039);
                gcSQL += StringLookup.GetString(294315);
                gcSQL += StringLookup.GetString(294370);
                gcSQL += StringLookup.GetString(294419);
                gcSQL += StringLookup.GetString(294526);
                gcSQL += StringLookup.GetString(294551);
                gcSQL += StringLookup.GetString(294644);
                gcSQL += StringLookup.GetString(294788);
                gcSQL += StringLookup.GetString(294813);
                gcSQL += StringLookup.GetString(294842);
                gcSQL += StringLookup.GetString(294867);
                gcSQL += StringLookup.GetString(294912);
                // Each input goes in between lookup pieces and is closed by piece 893.
                // EscapeSqlLiteral doubles any apostrophe, so a client code AB'1 is written as
                // AB''1. A null input comes back null, and string concatenation turns it into
                // nothing.
                gcSQL = gcSQL + StringLookup.GetString(295060) + EscapeSqlLiteral(tcClientcode) + StringLookup.GetString(893);
                gcSQL = gcSQL + StringLookup.GetString(295141) + EscapeSqlLiteral(tcFirmnumber) + StringLookup.GetString(893);
                gcSQL += StringLookup.GetString(295222);
                gcSQL += StringLookup.GetString(295341);
                gcSQL += StringLookup.GetString(295444);
                gcSQL += StringLookup.GetString(295525);
                gcSQL += StringLookup.GetString(293270);
                gcSQL += StringLookup.GetString(293327);
                gcSQL += StringLookup.GetString(295807);
                gcSQL += StringLookup.GetString(293514);
                gcSQL += StringLookup.GetString(293664);
                gcSQL += StringLookup.GetString(293707);
                gcSQL += StringLookup.GetString(293959);
                gcSQL += StringLookup.GetString(294010);
                gcSQL += StringLookup.GetString(294262);
                gcSQL += StringLookup.GetString(250039);
                gcSQL += StringLookup.GetString(295864);
                gcSQL += StringLookup.GetString(295989);
                gcSQL += StringLookup.GetString(294551);
                gcSQL += StringLookup.GetString(294644);
                gcSQL += StringLookup.GetString(294788);
                gcSQL += StringLookup.GetString(294813);
                gcSQL += StringLookup.GetString(294842);
                gcSQL += StringLookup.GetString(296016);
                gcSQL += StringLookup.GetString(296049);
                gcSQL += StringLookup.GetString(296134);

                // Each query replaces loLdcommon.moDataadapter with a new adapter on the same
                // connection. The finally block only sees whichever adapter was assigned last.
                loLdcommon.moDataadapter = new OracleDataAdapter(gcSQL, loLdcommon.gcConn);
                DataTable dtseg = new DataTable();
                loLdcommon.moDataadapter.Fill(dtseg);
                // Tables are named from lookup strings, so callers can reach them by name as well
                // as by position.
                dtseg.TableName = StringLookup.GetString(297720);


                // The second query repeats the first but swaps in different pieces at a few points
                // (296199, 296282, 296524, 296619, 296769). The client and firm filter pieces stay
                // the same.
                gcSQL = StringLookup.GetString(291596);
                gcSQL += StringLookup.GetString(291669);
                gcSQL += StringLookup.GetString(291776);
                gcSQL += StringLookup.GetString(291875);
                gcSQL += StringLookup.GetString(291992);
                gcSQL += StringLookup.GetString(292033);
                gcSQL += StringLookup.GetString(292148);
                gcSQL += StringLookup.GetString(292189);
                gcSQL += StringLookup.GetString(292148);
                gcSQL += StringLookup.GetString(292304);
                gcSQL += StringLookup.GetString(291992);
                gcSQL += StringLookup.GetString(292419);
                gcSQL += StringLookup.GetString(292534);
                gcSQL += StringLookup.GetString(292575);
                gcSQL += StringLookup.GetString(292148);
                gcSQL += StringLookup.GetString(292690);
                gcSQL += StringLookup.GetString(291992);
                gcSQL += StringLookup.GetString(292805);
                gcSQL += StringLookup.GetString(296199);
                gcSQL += StringLookup.GetString(292925);
                gcSQL += StringLookup.GetString(292990);
                gcSQL += StringLookup.GetString(293270);
                gcSQL += StringLookup.GetString(293327);
                gcSQL += StringLookup.GetString(293467);
                gcSQL += StringLookup.GetString(293514);
                gcSQL += StringLookup.GetString(293664);
                gcSQL += StringLookup.GetString(296282);
                gcSQL += StringLookup.GetString(293959);
                gcSQL += StringLookup.GetString(294010);
                gcSQL += StringLookup.GetString(294262);
                gcSQL += StringLookup.GetString(250039);
                gcSQL += StringLookup.GetString(294315);
                gcSQL += StringLookup.GetString(294370);
                gcSQL += StringLookup.GetString(294419);
                gcSQL += StringLookup.GetString(294526);
                gcSQL += StringLookup.GetString(296524);
                gcSQL += StringLookup.GetString(294644);
                gcSQL += StringLookup.GetString(294788);
                gcSQL += StringLookup.GetString(294813);
                gcSQL += StringLookup.GetString(294842);
                gcSQL += StringLookup.GetString(294867);
                gcSQL += StringLookup.GetString(296619);
                gcSQL = gcSQL + StringLookup.GetString(295060) + EscapeSqlLiteral(tcClientcode) + StringLookup.GetString(893);
                gcSQL = gcSQL + StringLookup.GetString(295141) + EscapeSqlLiteral(tcFirmnumber) + StringLookup.GetString(893);
                gcSQL += StringLookup.GetString(295222);
                gcSQL += StringLookup.GetString(295341);
                gcSQL += StringLookup.GetString(295444);
                gcSQL += StringLookup.GetString(295525);
                gcSQL += StringLookup.GetString(293270);
                gcSQL += StringLookup.GetString(293327);
                gcSQL += StringLookup.GetString(295807);
                gcSQL += StringLookup.GetString(293514);
                gcSQL += StringLookup.GetString(293664);
                gcSQL += StringLookup.GetString(293707);
                gcSQL += StringLookup.GetString(293959);
                gcSQL += StringLookup.GetString(294010);
                gcSQL += StringLookup.GetString(294262);
                gcSQL += StringLookup.GetString(250039);
                gcSQL += StringLookup.GetString(295864);
                gcSQL += StringLookup.GetString(295989);
                gcSQL += StringLookup.GetString(294551);
                gcSQL += StringLookup.GetString(294644);
                gcSQL += StringLookup.GetString(294788);
                gcSQL += StringLookup.GetString(294813);
                gcSQL += StringLookup.GetString(294842);
                gcSQL += StringLookup.GetString(296016);
                gcSQL += StringLookup.GetString(296769);
                gcSQL += StringLookup.GetString(296134);
                loLdcommon.moDataadapter = new OracleDataAdapter(gcSQL, loLdcommon.gcConn);
                DataTable dtmain = new DataTable();
                loLdcommon.moDataadapter.Fill(dtmain);
                // This table sits at index 1 of the returned DataSet, after the segment table.
                dtmain.TableName = StringLookup.GetString(297739);

                // The third and fourth queries have no client or firm input, so they return the
                // same rows whichever client is asked for.
                gcSQL = StringLookup.GetString(296854);
                gcSQL += StringLookup.GetString(296994);
                gcSQL += StringLookup.GetString(297097);
                gcSQL += StringLookup.GetString(297152);

                loLdcommon.moDataadapter = new OracleDataAdapter(gcSQL, loLdcommon.gcConn);
                DataTable dtrefcli = new DataTable();
                loLdcommon.moDataadapter.Fill(dtrefcli);
                dtrefcli.TableName = StringLookup.GetString(297764);




                gcSQL = StringLookup.GetString(297233);
                gcSQL += StringLookup.GetString(297363);
                gcSQL += StringLookup.GetString(297493);
                gcSQL += StringLookup.GetString(297623);
                loLdcommon.moDataadapter = new OracleDataAdapter(gcSQL, loLdcommon.gcConn);
                DataTable dtsegAPI = new DataTable();
                loLdcommon.moDataadapter.Fill(dtsegAPI);
                dtsegAPI.TableName = StringLookup.GetString(297787);

                // Order of addition fixes the table positions: 0 segment, 1 main, 2
                // reference-client, 3 segment API. Callers indexing by number depend on this
                // order.
                DataSet ds = new DataSet();
                ds.Tables.Add(dtseg);
                ds.Tables.Add(dtmain);
                ds.Tables.Add(dtrefcli);
                ds.Tables.Add(dtsegAPI);
                // Closed here before returning. The finally block then disposes the connection as
                // well.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return ds;
            }
            catch (Exception ex)
            {
                // Stays 0 unless a line number can be read from the stack trace.
                int lnErrorline = 0;

                // Runs the same lookup pattern twice, once to test for a match and once to get its
                // position. A match at index 0 is treated the same as no match.
                if (Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        // Reads the text that starts six characters after the first occurrence of
                        // lookup string 6086 and converts it to an int. Convert.ToInt32 only
                        // succeeds if that whole remaining text is numeric.
                        lnErrorline = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }

                // Builds a two-line message from the exception text, the current method's name
                // (getSegmentlookup) and the line number found above.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + ex.Message + Environment.NewLine
                    + StringLookup.GetString(42321) + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + lnErrorline.ToString();

                // The connection is closed before logging. WriteToErrorLog receives the firm
                // number from loLdcommon, not the tcFirmnumber argument.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // gcSQL holds whichever query was being built or run when the exception came, so
                // the log shows which of the four steps failed.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, gcSQL);




                // Null signals failure to the caller, with details in loLdcommon.gcErrormessage.
                return null;
            }
            finally
            {
                // Runs after both the success return and the catch return, so both leave
                // loLdcommon without an adapter or connection.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                // Disposing and nulling gcConn means the caller's connection object cannot be
                // reopened or reused after this method.
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL text literal. For
        /// example, O'Neil becomes O''Neil and an empty string stays empty.
        /// </summary>
        private static string EscapeSqlLiteral(string tcValue)
        {
            // Null is passed through unchanged. At the call sites it concatenates as an empty
            // string, so the filter compares against an empty literal.
            if (tcValue == null)
            {
                return null;
            }
            return tcValue.Replace("'", "''");
        }
    }
}
