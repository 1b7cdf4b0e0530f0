/*
 * Builds an Oracle query from looked-up SQL fragments chosen by tnAngleselection, runs it through
 * an adapter stored on loLdcommon, and returns the filled DataTable. The work runs in two stages.
 * First a condition fragment is built from the exchange code, book type code, settlement number or
 * transaction date. Then a switch on the absolute value of tnAngleselection picks the query body,
 * which embeds that condition and sometimes the firm number or financial year. Every failure
 * returns null after setting loLdcommon.gcErrormessage and closing gcConn if it is open, so
 * callers must check for null and read the message; success returns the table with a row-count
 * message.
 */
using System;
using System.Data;
using static EncodedStrings.StringLookup;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {
        /// <summary>
        /// loLdcommon supplies the connection (gcConn), the firm number, the financial year and the
        /// error log, and it receives the adapter and the outcome message. The method only reads
        /// gcConn and never opens it.
        /// </summary>
        public DataTable getSettlementmaster(int tnDatasessionid, int tnAngleselection, string tcExchangecode, string tcBooktypecode, int tnSettlement, DateTime tdTransactiondate, Cliole loLdcommon)
        {
            // A 64-bit operating system running this as a 32-bit process is rejected before any
            // query text is built. The method returns null with a looked-up message and does not
            // touch the connection.
            if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
            {
                loLdcommon.gcErrormessage = GetString(228);
                return null;
            }
            // loSql is declared outside the try so the catch block can pass whatever SQL was built
            // so far to the error log. Starting it as String.Empty means a failure before the
            // switch logs an empty string rather than null.
            String loSql = String.Empty; DataTable loTable; String lcExchangecondition;
            try
            {
                // The table is created before any validation so that every early-return path below
                // can dispose it.
                loTable = new DataTable();
                lcExchangecondition = String.Empty;

                // Each code is passed through EscapeSqlValue and wrapped between fixed looked-up
                // fragments. An empty code adds nothing, so with both codes empty the condition
                // stays empty at this point.
                if (tcExchangecode != String.Empty)
                {
                    lcExchangecondition = GetString(1351279) + EscapeSqlValue(tcExchangecode) + GetString(893);
                }

                if (tcBooktypecode != String.Empty)
                {
                    lcExchangecondition += GetString(1351324) + EscapeSqlValue(tcBooktypecode) + GetString(893);
                }
                if (tcExchangecode == String.Empty || tcBooktypecode == String.Empty)
                {
                    if (tnAngleselection == 10)
                    {
                        loLdcommon.gcErrormessage = GetString(1351371);
                        if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                        loTable?.Dispose();
                        return null;
                    }
                }

                // Only these signed values get date or settlement fragments appended to the
                // condition. A negative value such as -6 skips this block but still reaches case 6
                // in the switch through Math.Abs, so its condition holds only the exchange and
                // book type parts. Angles 2, 3 and 4 likewise arrive at the switch with only those
                // parts.
                if (tnAngleselection == 5 || tnAngleselection == 6 || tnAngleselection == 7 || tnAngleselection == 8
                    || tnAngleselection == 9 || tnAngleselection == 99 || tnAngleselection == 11 || tnAngleselection == 60
                    || tnAngleselection == 88 || tnAngleselection == 89 || tnAngleselection == 98 || tnAngleselection == 509)
                {
                    // Angle 5 filters by settlement number rather than date, and only when both
                    // codes are present. For example, with settlement 123 it appends a fragment,
                    // then "123", then a closing fragment.
                    if (tnAngleselection == 5)
                    {
                        if (tcExchangecode != String.Empty)
                        {
                            if (tcBooktypecode != String.Empty)
                            {
                                lcExchangecondition += GetString(1351492) + tnSettlement.ToString() + GetString(6143);
                            }
                        }
                    }
                    else
                    {
                        // The transaction date is formatted with a looked-up format string, and
                        // this same format is reused for every date fragment below. This fragment
                        // is appended only when both codes are non-empty.
                        if (tcExchangecode != String.Empty)
                        {
                            if (tcBooktypecode != String.Empty)
                            {
                                lcExchangecondition += GetString(1351531) + tdTransactiondate.ToString(GetString(90250)) + GetString(433164);
                            }
                        }
                        // For 9, 99, 11, 88, 89, 98 and 509, four more fragments are added, three
                        // of which embed the same formatted date. They are added whether or not
                        // the codes were supplied, so these angles can still run with no exchange
                        // or book type.
                        if (tnAngleselection == 9 || tnAngleselection == 99 || tnAngleselection == 11 || tnAngleselection == 88 || tnAngleselection == 89 || tnAngleselection == 98 || tnAngleselection == 509)
                        {
                            // Both branches append the same fragments, so angle 11 ends up with
                            // the same condition as the rest of this group.
                            if (tnAngleselection == 11)
                            {
                                lcExchangecondition += GetString(1352020) + tdTransactiondate.ToString(GetString(90250)) + GetString(433164);
                                lcExchangecondition += GetString(1352087) + tdTransactiondate.ToString(GetString(90250)) + GetString(433164);
                                lcExchangecondition += GetString(1352150);
                                lcExchangecondition += GetString(1352243) + tdTransactiondate.ToString(GetString(90250)) + GetString(1352294);
                            }
                            else
                            {
                                lcExchangecondition += GetString(1352020) + tdTransactiondate.ToString(GetString(90250)) + GetString(433164);
                                lcExchangecondition += GetString(1352087) + tdTransactiondate.ToString(GetString(90250)) + GetString(433164);
                                lcExchangecondition += GetString(1352150);
                                lcExchangecondition += GetString(1352243) + tdTransactiondate.ToString(GetString(90250)) + GetString(1352294);
                            }
                        }
                        else
                        {
                            // This leaves 6, 7, 8 and 60. Angle 7 gets one extra fragment and the
                            // others get a different one, and each is followed by the date
                            // fragment regardless of whether the codes are present.
                            if (tnAngleselection == 7)
                            {
                                lcExchangecondition += GetString(1351590);
                                lcExchangecondition += GetString(1351531) + tdTransactiondate.ToString(GetString(90250)) + GetString(433164);
                            }
                            else
                            {
                                lcExchangecondition += GetString(1351810);
                                lcExchangecondition += GetString(1351531) + tdTransactiondate.ToString(GetString(90250)) + GetString(433164);
                            }
                        }
                    }

                    // Within the line-43 list, only 5, 6 and 60 survive the exclusions below, so
                    // only they fail on a missing code. For example, angle 6 with an empty book
                    // type returns null here, while angle 7 with an empty book type carries on
                    // with only the date fragments.
                    if (tcExchangecode == String.Empty || tcBooktypecode == String.Empty)
                    {
                        if (tnAngleselection != 7 && tnAngleselection != 8 && tnAngleselection != 9 && tnAngleselection != 99
                            && tnAngleselection != 11 && tnAngleselection != 88 && tnAngleselection != 89 && tnAngleselection != 98 && tnAngleselection != 509)
                        {
                            loLdcommon.gcErrormessage = GetString(1351371);
                            if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                            loTable?.Dispose();
                            return null;
                        }
                    }
                }
                // Math.Abs makes a negative selection use the same query body as its positive
                // value. The signed value is still used in the tests inside the cases. Any value
                // with no case, such as 0 or 12, leaves loSql empty when it reaches the adapter.
                switch (Math.Abs(tnAngleselection))
                {
                    case 1:
                        // Case 1 is the only body that uses its own, shorter set of column
                        // fragments. Like case 509, it appends the condition after fragment
                        // 1165538 without inserting the firm number.
                        loSql += GetString(1352331);
                        loSql += GetString(1352412);
                        loSql += GetString(1352485);
                        loSql += GetString(1352562);
                        loSql += GetString(1352637);
                        loSql += GetString(1352702);
                        loSql += GetString(1352771);
                        loSql += GetString(1352838);
                        loSql += GetString(1165538) + lcExchangecondition;
                        loSql += GetString(1352877);
                        break;

                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 11:
                    case 60:
                        // This column list is repeated verbatim in cases 509, 10 and, for its
                        // first 26 fragments, 98 and 99. A change to one copy must be made in the
                        // others to keep their result columns alike.
                        loSql += GetString(1352934);
                        loSql += GetString(1353007);
                        loSql += GetString(1353088);
                        loSql += GetString(1353181);
                        loSql += GetString(1352485);
                        loSql += GetString(1353294);
                        loSql += GetString(1353371);
                        loSql += GetString(1353434);
                        loSql += GetString(1352702);
                        loSql += GetString(1353523);
                        loSql += GetString(1353592);
                        loSql += GetString(1353681);
                        loSql += GetString(1353774);
                        loSql += GetString(1353863);
                        loSql += GetString(1353956);
                        loSql += GetString(1354049);
                        loSql += GetString(1354138);
                        loSql += GetString(1354219);
                        loSql += GetString(1354300);
                        loSql += GetString(1354381);
                        loSql += GetString(1354462);
                        loSql += GetString(1354543);
                        loSql += GetString(1354612);
                        loSql += GetString(1354721);
                        loSql += GetString(1354818);
                        loSql += GetString(1354915);
                        loSql += GetString(1355000);
                        loSql += GetString(1355087);

                        // The firm number is inserted unescaped between fragments, then the
                        // condition is appended and closed with another fragment. For angles 2, 3
                        // and 4 the condition may be empty, leaving only the firm number part.
                        loSql += GetString(1355162) + loLdcommon.gcFirmnumber + GetString(893) + lcExchangecondition + GetString(6143);
                        loSql += GetString(1355223);
                        loSql += GetString(1355322);
                        // Angle 11 omits fragment 1352877, which every other angle through this
                        // case appends. A call with -11 passes this test, because it compares the
                        // signed value, so it gets the fragment.
                        if (tnAngleselection != 11)
                        {
                            loSql += GetString(1352877);
                        }
                        // The same four closing fragments end every case except case 1.
                        loSql += GetString(157049);
                        loSql += GetString(1355405);
                        loSql += GetString(1355452);
                        loSql += GetString(1355501);
                        break;

                    case 509:
                        loSql += GetString(1352934);
                        loSql += GetString(1353007);
                        loSql += GetString(1353088);
                        loSql += GetString(1353181);
                        loSql += GetString(1352485);
                        loSql += GetString(1353294);
                        loSql += GetString(1353371);
                        loSql += GetString(1353434);
                        loSql += GetString(1352702);
                        loSql += GetString(1353523);
                        loSql += GetString(1353592);
                        loSql += GetString(1353681);
                        loSql += GetString(1353774);
                        loSql += GetString(1353863);
                        loSql += GetString(1353956);
                        loSql += GetString(1354049);
                        loSql += GetString(1354138);
                        loSql += GetString(1354219);
                        loSql += GetString(1354300);
                        loSql += GetString(1354381);
                        loSql += GetString(1354462);
                        loSql += GetString(1354543);
                        loSql += GetString(1354612);
                        loSql += GetString(1354721);
                        loSql += GetString(1354818);
                        loSql += GetString(1354915);
                        loSql += GetString(1355000);
                        loSql += GetString(1355087);

                        // Unlike the shared case above, 509 does not insert the firm number. It
                        // uses fragment 1165538 before the condition, as case 1 does.
                        loSql += GetString(1165538) + lcExchangecondition + GetString(6143);
                        loSql += GetString(1355223);
                        loSql += GetString(1355322);
                        if (tnAngleselection != 11)
                        {
                            loSql += GetString(1352877);
                        }
                        loSql += GetString(157049);
                        loSql += GetString(1355405);
                        loSql += GetString(1355452);
                        loSql += GetString(1355501);
                        break;

                    case 98:
                        loSql += GetString(1352934);
                        loSql += GetString(1353007);
                        loSql += GetString(1353088);
                        loSql += GetString(1353181);
                        loSql += GetString(1352485);
                        loSql += GetString(1353294);
                        loSql += GetString(1353371);
                        loSql += GetString(1353434);
                        loSql += GetString(1352702);
                        loSql += GetString(1353523);
                        loSql += GetString(1353592);
                        loSql += GetString(1353681);
                        loSql += GetString(1353774);
                        loSql += GetString(1353863);
                        loSql += GetString(1353956);
                        loSql += GetString(1354049);
                        loSql += GetString(1354138);
                        loSql += GetString(1354219);
                        loSql += GetString(1354300);
                        loSql += GetString(1354381);
                        loSql += GetString(1354462);
                        loSql += GetString(1354543);
                        loSql += GetString(1354612);
                        loSql += GetString(1354721);
                        loSql += GetString(1354818);
                        loSql += GetString(1354915);
                        // Case 98 swaps the last two column fragments for three different ones and
                        // uses its own tail. That tail also inserts the financial year from
                        // loLdcommon, unescaped, between fragments.
                        loSql += GetString(1355540);
                        loSql += GetString(1355629);
                        loSql += GetString(1355761);

                        loSql += GetString(1355162) + loLdcommon.gcFirmnumber + GetString(893) + lcExchangecondition + GetString(6143);
                        loSql += GetString(1355925);
                        loSql += GetString(1356032);
                        loSql += GetString(1356123);
                        loSql += GetString(1356188);
                        loSql += GetString(1356332);
                        loSql += GetString(1356476) + loLdcommon.gcFinancialyear + GetString(893);
                        loSql += GetString(157049);
                        loSql += GetString(1355405);
                        loSql += GetString(1355452);
                        loSql += GetString(1355501);
                        break;


                    case 88:
                    case 89:
                        loSql += GetString(1352934);
                        loSql += GetString(1353007);
                        loSql += GetString(1353088);
                        loSql += GetString(1353181);
                        loSql += GetString(1352485);
                        loSql += GetString(1353294);
                        loSql += GetString(1353371);
                        loSql += GetString(1353434);
                        loSql += GetString(1352702);
                        loSql += GetString(1353523);
                        loSql += GetString(1353592);
                        loSql += GetString(1353681);
                        loSql += GetString(1353774);
                        loSql += GetString(1353863);
                        loSql += GetString(1353956);
                        loSql += GetString(1354049);
                        loSql += GetString(1354138);
                        loSql += GetString(1354219);
                        loSql += GetString(1354300);
                        loSql += GetString(1354381);
                        loSql += GetString(1354462);
                        loSql += GetString(1354543);
                        loSql += GetString(1354612);
                        loSql += GetString(1354721);
                        loSql += GetString(1354818);
                        loSql += GetString(1354915);
                        loSql += GetString(1355000);
                        loSql += GetString(1355087);

                        loSql += GetString(1355162) + loLdcommon.gcFirmnumber + GetString(893) + lcExchangecondition + GetString(6143);
                        loSql += GetString(1355223);
                        loSql += GetString(1355322);
                        // The bodies for 88 and 89 are identical except for this single fragment,
                        // which is chosen by the signed value. As a result, -88 and -89 both take
                        // the 88 fragment.
                        if (tnAngleselection == 89)
                        {
                            loSql += GetString(1356579);
                        }
                        else
                        {
                            loSql += GetString(1356797);
                        }
                        loSql += GetString(157049);
                        loSql += GetString(1355405);
                        loSql += GetString(1355452);
                        loSql += GetString(1355501);
                        break;

                    case 10:
                        loSql += GetString(1352934);
                        loSql += GetString(1353007);
                        loSql += GetString(1353088);
                        loSql += GetString(1353181);
                        loSql += GetString(1352485);
                        loSql += GetString(1353294);
                        loSql += GetString(1353371);
                        loSql += GetString(1353434);
                        loSql += GetString(1352702);
                        loSql += GetString(1353523);
                        loSql += GetString(1353592);
                        loSql += GetString(1353681);
                        loSql += GetString(1353774);
                        loSql += GetString(1353863);
                        loSql += GetString(1353956);
                        loSql += GetString(1354049);
                        loSql += GetString(1354138);
                        loSql += GetString(1354219);
                        loSql += GetString(1354300);
                        loSql += GetString(1354381);
                        loSql += GetString(1354462);
                        loSql += GetString(1354543);
                        loSql += GetString(1354612);
                        loSql += GetString(1354721);
                        loSql += GetString(1354818);
                        loSql += GetString(1354915);
                        loSql += GetString(1355000);
                        loSql += GetString(1355087);


                        loSql += GetString(1355162) + loLdcommon.gcFirmnumber + GetString(893) + lcExchangecondition + GetString(6143);
                        loSql += GetString(1355223);
                        loSql += GetString(1355322);
                        loSql += GetString(1357007) + tnSettlement.ToString() + GetString(6143);
                        loSql += GetString(157049);
                        loSql += GetString(1355405);
                        loSql += GetString(1355452);
                        loSql += GetString(1355501);
                        break;

                    case 99:
                        loSql += GetString(1352934);
                        loSql += GetString(1353007);
                        loSql += GetString(1353088);
                        loSql += GetString(1353181);
                        loSql += GetString(1352485);
                        loSql += GetString(1353294);
                        loSql += GetString(1353371);
                        loSql += GetString(1353434);
                        loSql += GetString(1352702);
                        loSql += GetString(1353523);
                        loSql += GetString(1353592);
                        loSql += GetString(1353681);
                        loSql += GetString(1353774);
                        loSql += GetString(1353863);
                        loSql += GetString(1353956);
                        loSql += GetString(1354049);
                        loSql += GetString(1354138);
                        loSql += GetString(1354219);
                        loSql += GetString(1354300);
                        loSql += GetString(1354381);
                        loSql += GetString(1354462);
                        loSql += GetString(1354543);
                        loSql += GetString(1354612);
                        loSql += GetString(1354721);
                        loSql += GetString(1354818);
                        loSql += GetString(1354915);
                        // Case 99 shares the first 26 column fragments with case 98. It then
                        // appends its own extra column and tail fragments, including fragment
                        // 1352877.
                        loSql += GetString(1355540);
                        loSql += GetString(1357058);
                        loSql += GetString(1357173);
                        loSql += GetString(1357309);
                        loSql += GetString(1357428);
                        loSql += GetString(1357568);
                        loSql += GetString(1357704);
                        loSql += GetString(1357815);
                        loSql += GetString(1357938);
                        loSql += GetString(1358082);
                        loSql += GetString(1358203);

                        loSql += GetString(1355162) + loLdcommon.gcFirmnumber + GetString(893) + lcExchangecondition + GetString(6143);
                        loSql += GetString(1355223);
                        loSql += GetString(1355322);
                        loSql += GetString(1358341);
                        loSql += GetString(1358464);
                        loSql += GetString(1358579);
                        loSql += GetString(1358704);
                        loSql += GetString(1352877);
                        loSql += GetString(157049);
                        loSql += GetString(1355405);
                        loSql += GetString(1355452);
                        loSql += GetString(1355501);
                        break;
                }

                // The adapter is kept on loLdcommon rather than held locally, so it is replaced on
                // each call. DataAdapter.Fill opens gcConn if it is closed and closes it again
                // afterwards, which is why the failure paths below only close it when it is
                // already open.
                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(loSql, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loTable);
                // An empty result is an error for every angle except 60, which is allowed to
                // return an empty table with the row-count message.
                if (loTable.Rows.Count == 0 && tnAngleselection != 60)
                {
                    if (tcExchangecode != String.Empty)
                    {
                        if (tcBooktypecode != String.Empty)
                        {
                            // With both codes present, a book type lookup runs so the error can
                            // name the book type. Its outcome is judged only by the first two
                            // characters of gcErrormessage, which that call leaves behind. If they
                            // differ from the looked-up prefix, the lookup's message is kept as
                            // the final message and null is returned.
                            DataTable loBooktypelookup = getbooktypelookup(1, tnDatasessionid, GetString(1358811), GetString(1358834) + EscapeSqlValue(tcBooktypecode) + GetString(893), String.Empty, GetString(1358907), 1, loLdcommon);
                            if (loLdcommon.gcErrormessage.Substring(0, 2) != GetString(11542))
                            {
                                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                                loBooktypelookup?.Dispose();
                                loTable?.Dispose();
                                return null;
                            }
                            else
                            {
                                // Angle 6 (or -6) reports the transaction date in its message, and
                                // all other angles report the settlement number. In both cases the
                                // message also carries the exchange code and the trimmed column
                                // value from the lookup's first row.
                                if (Math.Abs(tnAngleselection) == 6)
                                {
                                    loLdcommon.gcErrormessage = GetString(2802) + tcExchangecode + GetString(6143) + Convert.ToString(loBooktypelookup.Rows[0][GetString(1358920)]).Trim() + GetString(6143) + tdTransactiondate.ToString() + GetString(1358939);
                                }
                                else
                                {
                                    loLdcommon.gcErrormessage = GetString(2802) + tcExchangecode + GetString(6143) + Convert.ToString(loBooktypelookup.Rows[0][GetString(1358920)]).Trim() + GetString(6143) + tnSettlement.ToString() + GetString(1358939);
                                }
                                loBooktypelookup?.Dispose();
                                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                                return null;
                            }
                        }
                    }
                    // This is reached when a code is missing, for example angle 9 with no
                    // exchange. Angles 9, 88 and 89 then report the formatted transaction date,
                    // and every other angle gets a fixed looked-up message.
                    if (tnAngleselection == 9 || tnAngleselection == 88 || tnAngleselection == 89)
                    {
                        loLdcommon.gcErrormessage = GetString(1359014) + tdTransactiondate.ToString(GetString(90250));
                    }
                    else
                    {
                        loLdcommon.gcErrormessage = GetString(1359158);
                    }
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    return null;
                }
                // Clearing loSql here has no effect on the catch log, because nothing after this
                // line can throw into the catch.
                loSql = null;
                // Success is signalled through the same message field as failure: a looked-up
                // prefix followed by the row count, so 42 rows give the prefix then "42". Callers
                // tell the outcomes apart by the null return.
                loLdcommon.gcErrormessage = GetString(6065) + loTable.Rows.Count.ToString();
                return loTable;
            }
            catch (Exception ex)
            {
                // line stays 0 unless the stack trace matches the looked-up pattern at a position
                // past its start. In that case the text from six characters after the first
                // occurrence of a second looked-up marker is converted to an integer.
                int line = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, GetString(6075)))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, GetString(6075)).Index > 0)
                    {
                        line = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(GetString(6086), 0) + 6));
                    }
                }
                // The message combines looked-up labels, the exception text, a newline, this
                // method's name and the extracted line number. It is stored before logging so
                // WriteToErrorLog receives the same text that the caller will see.
                loLdcommon.gcErrormessage = GetString(42274) + ex.Message + Environment.NewLine + GetString(42321) + System.Reflection.MethodBase.GetCurrentMethod().Name + GetString(42340) + line.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                // The log call receives the stack trace, the composed message, the firm number and
                // the SQL as built when the exception occurred. That SQL is empty if the failure
                // happened before the switch.
                loLdcommon.WriteToErrorLog(GetString(1359300), ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, loSql);
                return null;
            }
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside a quoted SQL literal; for example,
        /// "O'Neil" becomes "O''Neil". A null input returns null through the null-conditional
        /// operator.
        /// </summary>
        private static String EscapeSqlValue(String tcValue)
        {
            return tcValue?.Replace("'", "''");
        }
    }
}
