/*
 * Builds an Oracle query from looked-up text parts, runs it on the connection held by the passed
 * Cliole, and returns the rows as a DataTable. getRekycstatus picks one of two query shapes. With
 * no DP boid, it repeats a padded client-code filter over ten column blocks. Otherwise it switches
 * parts on whether the depository matches one looked-up value. Both shapes end with the filter
 * from BuildStatusfilter, and both user values pass through EscapeSqlLiteral. Outcomes are
 * reported through gcErrormessage, and once the try block is entered the method closes and
 * disposes the Cliole's connection and adapter.
 */
using BLL;
using clientlevel;
using EncodedStrings;
using System;
using System.Data;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;
namespace Ekyc
{
    public class EkycData : BllDisposable
    {
        // Column parts of the rekyc status query, each with the text that follows the client code
        private static readonly int[][] maRekyccolumns =
        {
            new[] { 299235, 299320, 299443 },
            new[] { 299554, 299635, 299443 },
            new[] { 299758, 299843, 299443 },
            new[] { 299966, 300055, 299443 },
            new[] { 300178, 300261, 299443 },
            new[] { 300384, 300469, 299443 },
            new[] { 300592, 300693, 299443 },
            new[] { 300816, 300905, 299443 },
            new[] { 301028, 301123, 299443 },
            new[] { 301248, 301339, 301464 }
        };

        // Filter conditions shared by both status queries
        private static readonly int[] maStatusfilter =
        {
            301577, 301622, 301766, 301906, 302046, 302182, 302334, 302474, 302614, 302754,
            302938, 303078, 303212, 303350, 303473, 303600, 303732, 303864, 304000, 304130,
            304260, 304390, 304520, 304664, 304808, 304950, 305088, 305226, 305265, 305334
        };

        /// <summary>
        /// Returns null for every failure and also for an empty result, leaving the reason in
        /// loLdcommon.gcErrormessage, so callers tell these cases apart only by that message.
        /// </summary>
        public DataTable getRekycstatus(Cliole loLdcommon, int tnAngleselection, string tcClientcode, string tcDepository,
                                    string tcDPboid, string tcFirmnumber)
        {
            String lcGetQry = string.Empty;
            // These early exits sit before the try, so the finally block does not run and gcConn
            // stays assigned; a 32-bit process on a 64-bit system is refused at the next check.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(24); return null;
            }
            if ((Environment.Is64BitOperatingSystem))
            {
                if (!(Environment.Is64BitProcess))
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

                if (tnAngleselection == 2) // This for REKYC Status
                {
                    if (string.IsNullOrWhiteSpace(tcDPboid) == true)
                    {
                        // The client code is escaped first and then padded to at least ten
                        // characters, so an added quote counts toward the length: O'K becomes O''K
                        // plus six spaces, while codes of ten or more characters are left as they
                        // are.
                        string lcClientfilter = StringLookup.GetString(298887) + EscapeSqlLiteral(tcClientcode).PadRight(10, ' ') + StringLookup.GetString(893);

                        lcGetQry = StringLookup.GetString(297810);
                        lcGetQry += StringLookup.GetString(297851);
                        lcGetQry += StringLookup.GetString(297970) + StringLookup.GetString(298089) + StringLookup.GetString(298225);
                        lcGetQry += StringLookup.GetString(298312) + StringLookup.GetString(298433) + StringLookup.GetString(298496);
                        lcGetQry += StringLookup.GetString(298619) + StringLookup.GetString(298751);
                        lcGetQry += lcClientfilter + StringLookup.GetString(298978);

                        // Appends one block per row of maRekyccolumns, ten in all, each joined by
                        // the same two parts and reusing the shared parts and client filter; only
                        // the three row-specific parts differ, and the last row has its own
                        // closing part.
                        foreach (int[] laColumn in maRekyccolumns)
                        {
                            lcGetQry += StringLookup.GetString(299089) + StringLookup.GetString(299116);
                            lcGetQry += StringLookup.GetString(297970) + StringLookup.GetString(298089) + StringLookup.GetString(laColumn[0]);
                            lcGetQry += StringLookup.GetString(298312) + StringLookup.GetString(298433) + StringLookup.GetString(laColumn[1]);
                            lcGetQry += lcClientfilter + StringLookup.GetString(laColumn[2]);
                        }

                        lcGetQry += BuildStatusfilter(tcFirmnumber);
                        lcGetQry += StringLookup.GetString(305549);
                    }
                    else
                    {
                        // True only on an exact, case-sensitive match; a null depository gives
                        // false, so the other set of parts is used.
                        bool llCdsl = tcDepository == StringLookup.GetString(27588);

                        lcGetQry = StringLookup.GetString(297810);
                        lcGetQry += StringLookup.GetString(305729);
                        lcGetQry += StringLookup.GetString(305850);
                        lcGetQry += llCdsl ? StringLookup.GetString(305953) : StringLookup.GetString(306062);
                        lcGetQry += StringLookup.GetString(306171);
                        // Parts 301028 and 301123 are the same ones the last row of maRekyccolumns
                        // uses in the other branch.
                        lcGetQry += StringLookup.GetString(301028);
                        lcGetQry += StringLookup.GetString(306317);
                        lcGetQry += StringLookup.GetString(306449);
                        lcGetQry += llCdsl ? StringLookup.GetString(306542) : StringLookup.GetString(306591);
                        lcGetQry += StringLookup.GetString(301123);
                        lcGetQry += StringLookup.GetString(306640);
                        lcGetQry += llCdsl ? StringLookup.GetString(306780) : StringLookup.GetString(306950);
                        lcGetQry += StringLookup.GetString(307120);
                        lcGetQry += llCdsl ? StringLookup.GetString(307215) : StringLookup.GetString(307294);
                        lcGetQry += StringLookup.GetString(307373);

                        lcGetQry += BuildStatusfilter(tcFirmnumber);
                        lcGetQry += StringLookup.GetString(307454);
                    }


                }


                loLdcommon.moDataadapter = new OracleDataAdapter(lcGetQry, loLdcommon.gcConn);
                DataTable loGetdata = new DataTable();

                loLdcommon.moDataadapter.Fill(loGetdata);

                // An empty result is treated like a failure: the table is disposed and null is
                // returned, with a message rather than an exception.
                if (loGetdata.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(307573);

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loGetdata.Dispose();
                    return null;
                }

                // The message carries the row count, so five rows give the looked-up prefix
                // followed by 5.
                loLdcommon.gcErrormessage = StringLookup.GetString(6065) + loGetdata.Rows.Count.ToString();

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                return loGetdata;

            }

            catch (Exception ex)
            {
                int lnlinenumber = 0; // Holds line number of error
                // The line number is parsed only when the pattern matches at a position after the
                // start of the stack trace; otherwise 0 is reported.
                if (Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {

                        // Takes everything from six characters past the first occurrence of the
                        // looked-up marker to the end of the stack trace and converts it to an
                        // integer.
                        lnlinenumber = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + ex.Message + Environment.NewLine + StringLookup.GetString(42321) + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + lnlinenumber.ToString();

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // The logged query is whatever had been built when the exception was thrown, so it
                // may be partial.
                loLdcommon.WriteToErrorLog((MethodBase.GetCurrentMethod().Name).ToString(), ex.StackTrace, loLdcommon.gcErrormessage
                    , loLdcommon.gcFirmnumber, lcGetQry);
                return null;
            }
            finally
            {
                // Runs after the return value is set, so a following call needs a fresh connection
                // assigned to gcConn.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;

                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }

        }

        // Appends the shared holding filters and the firm condition
        private static string BuildStatusfilter(string tcFirmnumber)
        {
            // Concatenates all thirty parts of maStatusfilter in array order; both query shapes
            // share this same text.
            string lcFilter = string.Empty;
            foreach (int lnPart in maStatusfilter)
            {
                lcFilter += StringLookup.GetString(lnPart);
            }
            // The firm number is escaped but not padded, and the filter is closed with the same
            // part 893 as the client filter.
            lcFilter = lcFilter + StringLookup.GetString(305484) + EscapeSqlLiteral(tcFirmnumber) + StringLookup.GetString(893);
            return lcFilter;
        }

        // Doubles single quotes so a value cannot end its SQL string literal
        private static string EscapeSqlLiteral(string tcValue)
        {
            return tcValue == null ? null : tcValue.Replace("'", "''");
        }
    }
}
