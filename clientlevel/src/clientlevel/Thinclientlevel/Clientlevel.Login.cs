/*
 * Builds and runs a chain of Oracle queries for one client and firm on a given transaction date.
 * It returns the rows of the final query as a one-table DataSet, or null on any failure. Every
 * query runs through the caller's Cliole object, which supplies the open connection, the firm
 * number and an adapter slot, and receives outcome text in gcErrormessage on both success and
 * failure. The steps run in a fixed order: connection state, process bitness, a control row for
 * the firm, a client query that must return nothing, then the main query. The finally block
 * disposes and nulls both the adapter and the connection, so the same Cliole needs a new
 * connection before it can run anything else.
 */
using System;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;
using EncodedStrings;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {
        /// <summary>
        /// Returns null whenever it stops early or catches an exception, and always fills
        /// gcErrormessage first. On success it returns a new DataSet whose only table holds the
        /// main query rows. A tnEntirerefno of 0 limits the main query to tcReferencenumber, and
        /// any other value leaves the reference unfiltered. The caller must pass an open connection
        /// in loLdcommon.gcConn and must not reuse it afterwards, because it is disposed before the
        /// method returns.
        /// </summary>
        public DataSet Stockrelease(DateTime tdTransactiondate, string tcClientcode, Cliole loLdcommon,  Int32 tnDatasessionid, Int32 tnEntirerefno, string tcReferencenumber)
        {
            string lcCmdtext = null;
            try
            {
                // Every later step fills through this connection, so a connection that is not open
                // ends the call here; unlike the later exits, there is nothing to close.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(24);
                    return null;
                }

                // Only a 32-bit process on a 64-bit operating system is refused. On a 32-bit
                // operating system the inner check never runs, and a 64-bit process passes.
                if (System.Environment.Is64BitOperatingSystem)
                {
                    if (!System.Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = StringLookup.GetString(228);
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
                //Sub currency
                DataTable loControltable = new DataTable();
                // The control query is assembled from lookup strings, with the firm number spliced
                // between a prefix and a closing suffix; the same suffix lookup closes every firm
                // and client value spliced in below.
                lcCmdtext = string.Empty;
                lcCmdtext += StringLookup.GetString(1881410);
                lcCmdtext += StringLookup.GetString(1843082);
                lcCmdtext = lcCmdtext + StringLookup.GetString(1952641) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);

                loLdcommon.moDataadapter = new OracleDataAdapter(lcCmdtext, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loControltable);

                // If the firm has no control row, the call stops, and the firm number is embedded
                // in the message so the caller can see which firm failed.
                if (loControltable.Rows.Count == 0) 
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(1881669) + loLdcommon.gcFirmnumber + StringLookup.GetString(1952726);
                    if ((loLdcommon.gcConn.State == ConnectionState.Open))
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loControltable?.Dispose();
                    loControltable = null;
                    return null;
                }

                // Only the first control row is read, and its value must fit a 16-bit integer, or
                // Convert throws and control passes to the catch block.
                short lnCurrency = Convert.ToInt16(loControltable.Rows[0][StringLookup.GetString(1881791)]);

                // Single quotes are doubled so that the code stays inside its SQL text literal,
                // e.g. O'Neil becomes O''Neil; a null code stays null and concatenates as empty
                // text.
                string lcClientcode = tcClientcode?.Replace("'", "''");

                //Validate client code
                DataTable loClienttable = new DataTable();

                // This query is a guard rather than a lookup: if it returns any row, the call ends
                // with an error that names the client, so the main query runs only when this query
                // matches nothing.
                lcCmdtext = StringLookup.GetString(1952811);

                lcCmdtext += StringLookup.GetString(1952908);
                
                lcCmdtext = lcCmdtext + StringLookup.GetString(1952993) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcCmdtext = lcCmdtext + StringLookup.GetString(1953072) + lcClientcode + StringLookup.GetString(893);
                lcCmdtext += StringLookup.GetString(1953147);

                loLdcommon.moDataadapter = new OracleDataAdapter(lcCmdtext, loLdcommon.gcConn);
                // Fill returns the number of rows added, but the decision below reads Rows.Count
                // on the table instead.
                var lcount = loLdcommon.moDataadapter.Fill(loClienttable);

                if (loClienttable.Rows.Count != 0)
                {
                    // The message uses the caller's unescaped tcClientcode, so a code like O'Neil
                    // appears as typed rather than with doubled quotes.
                    loLdcommon.gcErrormessage = StringLookup.GetString(1953244) + tcClientcode + StringLookup.GetString(1953265);

                    if ((loLdcommon.gcConn.State == ConnectionState.Open))
                    {
                        loLdcommon.gcConn.Close();
                    }
                    
                    // Neither table leaves the method, so both are disposed on this exit as well
                    // as on success.
                    loClienttable?.Dispose();
                    loClienttable = null;
                    loControltable?.Dispose();
                    loControltable = null;
                    return null;
                }

                // The main query is one long text built in several sections, and each section is
                // limited by the firm number. The client code and transaction date are spliced
                // into more than one section, so any change to how either is formatted must be
                // repeated at every place it appears.
                lcCmdtext = StringLookup.GetString(1953306);
                lcCmdtext += StringLookup.GetString(1953331);
                lcCmdtext += StringLookup.GetString(1953442);
                lcCmdtext += StringLookup.GetString(1953549);
                lcCmdtext += StringLookup.GetString(1953652);
                lcCmdtext += StringLookup.GetString(1953763);
                lcCmdtext += StringLookup.GetString(1953858);
                lcCmdtext += StringLookup.GetString(1953949);
                lcCmdtext += StringLookup.GetString(1954064);
                lcCmdtext += StringLookup.GetString(1954171);
                lcCmdtext += StringLookup.GetString(1954274);
                lcCmdtext += StringLookup.GetString(1954369);
                lcCmdtext += StringLookup.GetString(1954468);
                lcCmdtext += StringLookup.GetString(1954559);
                lcCmdtext += StringLookup.GetString(1954650);
                lcCmdtext += StringLookup.GetString(1954739);
                lcCmdtext += StringLookup.GetString(1954820);
                lcCmdtext += StringLookup.GetString(1954879);
                lcCmdtext = lcCmdtext + StringLookup.GetString(1955000) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                // The reference filter is added only for 0; any other tnEntirerefno leaves it out,
                // so rows for every reference are returned.
                if (tnEntirerefno == 0)
                {
                    // Before splicing, one lookup substring in the reference is replaced by
                    // another. This is the only change made to tcReferencenumber, and the quote
                    // doubling used for the client code is not applied to it.
                    lcCmdtext = lcCmdtext + StringLookup.GetString(1955073) + tcReferencenumber.Replace(StringLookup.GetString(31565), StringLookup.GetString(1955154)) + StringLookup.GetString(382402);
                }

                lcCmdtext = lcCmdtext + StringLookup.GetString(1955217) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                // The date is rendered with the same lookup format string here and in the later
                // sections, so every date comparison in the query receives identical text.
                lcCmdtext = lcCmdtext + StringLookup.GetString(1955298) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                lcCmdtext += StringLookup.GetString(1955397);
                lcCmdtext = lcCmdtext + StringLookup.GetString(1955484) + lcClientcode + StringLookup.GetString(1955565);
                lcCmdtext += StringLookup.GetString(1955574);
                lcCmdtext += StringLookup.GetString(1955589);
                lcCmdtext += StringLookup.GetString(1955678);
                lcCmdtext += StringLookup.GetString(1955759);
                lcCmdtext += StringLookup.GetString(1955852);
                lcCmdtext += StringLookup.GetString(1955941);
                lcCmdtext += StringLookup.GetString(1956040);
                lcCmdtext += StringLookup.GetString(1956131);
                lcCmdtext += StringLookup.GetString(1956242);
                lcCmdtext += StringLookup.GetString(1956335);
                lcCmdtext += StringLookup.GetString(1956380);
                lcCmdtext += StringLookup.GetString(1956463);
                lcCmdtext += StringLookup.GetString(1956582);
                lcCmdtext += StringLookup.GetString(1956691);
                lcCmdtext += StringLookup.GetString(1956792);
                lcCmdtext += StringLookup.GetString(1956877);
                lcCmdtext += StringLookup.GetString(1956936);

                // This section opens with the same lookup prefix and firm number as the first
                // section, and the next section repeats the pattern.
                lcCmdtext = lcCmdtext + StringLookup.GetString(1955000) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcCmdtext += StringLookup.GetString(1957039);
                lcCmdtext += StringLookup.GetString(1957102);
                lcCmdtext += StringLookup.GetString(1957209);
                lcCmdtext += StringLookup.GetString(1957308);
                lcCmdtext += StringLookup.GetString(1957377);
                lcCmdtext += StringLookup.GetString(1957482);
                lcCmdtext = lcCmdtext + StringLookup.GetString(1957571) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcCmdtext = lcCmdtext + StringLookup.GetString(1957632) + lcClientcode + StringLookup.GetString(893);
                lcCmdtext += StringLookup.GetString(1957695);
                lcCmdtext = lcCmdtext + StringLookup.GetString(1957724) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                lcCmdtext += StringLookup.GetString(1957807);
                lcCmdtext += StringLookup.GetString(1957872);
                lcCmdtext += StringLookup.GetString(1957931);
                lcCmdtext += StringLookup.GetString(1957998);
                lcCmdtext += StringLookup.GetString(1958075);
                lcCmdtext += StringLookup.GetString(1958148);
                lcCmdtext += StringLookup.GetString(442272);
                lcCmdtext += StringLookup.GetString(1958217);
                lcCmdtext += StringLookup.GetString(1958238);
                lcCmdtext += StringLookup.GetString(543458);
                lcCmdtext += StringLookup.GetString(1958329);
                lcCmdtext += StringLookup.GetString(1958438);
                lcCmdtext += StringLookup.GetString(1958543);
                lcCmdtext += StringLookup.GetString(1955852);
                lcCmdtext += StringLookup.GetString(1958652);
                lcCmdtext += StringLookup.GetString(1958765);
                lcCmdtext += StringLookup.GetString(1958870);
                lcCmdtext += StringLookup.GetString(1959042);
                lcCmdtext += StringLookup.GetString(1959133);
                lcCmdtext += StringLookup.GetString(1959220);
                lcCmdtext += StringLookup.GetString(1959301);
                lcCmdtext += StringLookup.GetString(1959428);
                lcCmdtext += StringLookup.GetString(1956877);
                lcCmdtext += StringLookup.GetString(1959541);

                // The third section has the same shape again: firm, client code and date are
                // spliced with the same suffixes as before.
                lcCmdtext = lcCmdtext + StringLookup.GetString(1955000) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcCmdtext += StringLookup.GetString(1957039);
                lcCmdtext += StringLookup.GetString(1959664);
                lcCmdtext += StringLookup.GetString(1959794);
                lcCmdtext += StringLookup.GetString(1959917);
                lcCmdtext += StringLookup.GetString(1960004);
                lcCmdtext += StringLookup.GetString(1960148);
                lcCmdtext += StringLookup.GetString(1960282);
                lcCmdtext = lcCmdtext + StringLookup.GetString(1960424) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcCmdtext = lcCmdtext + StringLookup.GetString(1960507) + lcClientcode + StringLookup.GetString(893);
                lcCmdtext = lcCmdtext + StringLookup.GetString(1960590) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                lcCmdtext += StringLookup.GetString(1960693);
                lcCmdtext += StringLookup.GetString(1960778);
                lcCmdtext += StringLookup.GetString(1960861);
                lcCmdtext += StringLookup.GetString(1960944);
                lcCmdtext += StringLookup.GetString(1961035);
                lcCmdtext += StringLookup.GetString(1958148);
                lcCmdtext += StringLookup.GetString(442272);
                lcCmdtext += StringLookup.GetString(1958217);
                lcCmdtext += StringLookup.GetString(1961122);
                lcCmdtext += StringLookup.GetString(430995);
                lcCmdtext += StringLookup.GetString(1961274);
                lcCmdtext += StringLookup.GetString(1961289);
                lcCmdtext += StringLookup.GetString(1961368);
                lcCmdtext += StringLookup.GetString(1961439);
                lcCmdtext += StringLookup.GetString(1961502);
                lcCmdtext += StringLookup.GetString(1961553);
                lcCmdtext += StringLookup.GetString(1961618);
                lcCmdtext += StringLookup.GetString(1961920);
                lcCmdtext += StringLookup.GetString(1961959);
                lcCmdtext += StringLookup.GetString(1962028);
                lcCmdtext += StringLookup.GetString(1962131);
                // The firm and client filters here close with the shared suffix lookup, like every
                // other firm and client value in the query.
                lcCmdtext = lcCmdtext + StringLookup.GetString(1962210) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcCmdtext = lcCmdtext + StringLookup.GetString(1962273) + lcClientcode + StringLookup.GetString(893);

                lcCmdtext += StringLookup.GetString(586999);
                lcCmdtext += StringLookup.GetString(1962336);
                lcCmdtext += StringLookup.GetString(1962385);
                lcCmdtext += StringLookup.GetString(1962460);
                lcCmdtext += StringLookup.GetString(203038);
                lcCmdtext += StringLookup.GetString(1962519);
                lcCmdtext += StringLookup.GetString(1962628);
                lcCmdtext += StringLookup.GetString(1962760);
                lcCmdtext += StringLookup.GetString(838045);
                lcCmdtext += StringLookup.GetString(1962885);
                lcCmdtext += StringLookup.GetString(1963023);
                lcCmdtext += StringLookup.GetString(1963134);
                lcCmdtext += StringLookup.GetString(1963241);
                lcCmdtext += StringLookup.GetString(1963354);
                lcCmdtext += StringLookup.GetString(1963484);
                lcCmdtext += StringLookup.GetString(1963609);
                lcCmdtext += StringLookup.GetString(1963722);
                lcCmdtext += StringLookup.GetString(1963839);
                lcCmdtext += StringLookup.GetString(1963944);
                lcCmdtext += StringLookup.GetString(1964025);
                lcCmdtext += StringLookup.GetString(1964116);
                lcCmdtext += StringLookup.GetString(1964139);
                lcCmdtext += StringLookup.GetString(1964194);
                lcCmdtext += StringLookup.GetString(1964291);
                lcCmdtext += StringLookup.GetString(1964384);
                lcCmdtext += StringLookup.GetString(1964477);
                lcCmdtext += StringLookup.GetString(1964562);
                lcCmdtext += StringLookup.GetString(1964663);
                lcCmdtext += StringLookup.GetString(1964708);
                lcCmdtext += StringLookup.GetString(1964848);
                lcCmdtext += StringLookup.GetString(1964899);
                lcCmdtext += StringLookup.GetString(1964958);
                // The last firm filter, followed by the lookup strings that finish the query text.
                lcCmdtext = lcCmdtext + StringLookup.GetString(1965108) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcCmdtext += StringLookup.GetString(1965185);
                lcCmdtext += StringLookup.GetString(1965230);
                lcCmdtext += StringLookup.GetString(1965271);

                // The adapter slot is reassigned for each query, so moDataadapter always holds the
                // adapter of the most recent Fill, and that is the one the finally block disposes.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcCmdtext, loLdcommon.gcConn);
                DataTable loResulttable = new DataTable();
                loLdcommon.moDataadapter.Fill(loResulttable);
                // The table is named before it is added to the DataSet, so callers can look it up
                // by that name.
                loResulttable.TableName = StringLookup.GetString(1965314);
                // On success the message field holds a lookup prefix followed by the row count;
                // for example, 12 rows give that prefix then 12. Callers therefore read
                // gcErrormessage after success too.
                loLdcommon.gcErrormessage = StringLookup.GetString(6065) + loResulttable.Rows.Count;


                // The rows are already in memory once Fill returns, so the connection can be
                // closed before the DataSet is built; the finally block disposes it afterwards.
                if ((loLdcommon.gcConn.State == ConnectionState.Open))
                {
                    loLdcommon.gcConn.Close();
                }
                
                lcCmdtext = null;
                // The returned DataSet holds only the result table, and the control and client
                // tables are disposed just below.
                DataSet loDataset = new DataSet();
                loDataset.Tables.Add(loResulttable);
                loClienttable?.Dispose();
                loClienttable = null;
                loControltable?.Dispose();
                loControltable = null;


                return loDataset;
               
            }
            catch (Exception ex)
            {
                // Stays 0 unless the stack trace matches the lookup pattern at a position after
                // its first character.
                int lnlinenumber = 0;

                if (Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        // The text from six characters past the first occurrence of a second
                        // lookup marker through to the end of the trace must parse as an integer,
                        // or Convert throws from inside this catch block.
                        lnlinenumber = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }

                // The message joins a lookup label, the exception message, a newline, another
                // label, the current method's name obtained through reflection, a third label and
                // the parsed line number.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + ex.Message + Environment.NewLine + StringLookup.GetString(42321) + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + lnlinenumber;

                // The connection is closed here because the early exits above do not run on this
                // path.
                if ((loLdcommon.gcConn.State == ConnectionState.Open))
                {
                    loLdcommon.gcConn.Close();
                }
                // The log entry receives the stack trace, the composed message and the firm
                // number, plus two lookup strings as its remaining arguments.
                loLdcommon.WriteToErrorLog(StringLookup.GetString(1965341), ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
                return null;
            }
            finally
            {
                // The finally block runs on every path, including the early returns and the catch.
                // After this method, both moDataadapter and gcConn on the caller's object are
                // always null.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
    
}
