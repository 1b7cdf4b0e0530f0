/*
 * Builds one Oracle query for a client's clearance data, runs it and returns the result as a
 * DataTable, or null on failure with the reason left in loLdcommon.gcErrormessage. All state
 * passes through the shared Cliole object: the method reads its open connection, firm number,
 * branch code and financial year, keeps each data adapter in moDataadapter, and writes status or
 * error text back to gcErrormessage. A preliminary query fetches one value, lctemp. That value is
 * spliced into many parts of the main query, along with firm, branch, client and date filters
 * built from the arguments. tnAngleselection picks one of two query layouts, and inside the first,
 * tnClearbalance and tnTransfermodeclearance swap fragments. Whatever the outcome, the finally
 * block disposes the adapter and the connection and sets both to null, so each call needs a
 * freshly opened connection on loLdcommon.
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
        /// Returns null in four cases: the connection is not open, a 32-bit process runs on a
        /// 64-bit OS, the preliminary query finds no rows, or anything throws. Otherwise it returns
        /// the filled table. The flags are compared with fixed values: tnAngleselection and
        /// tnClearstocks with 1, tnClearbalance with 0, and tnTransfermodeclearance with 0 in some
        /// places and with 1 in another. A null tcClientcode adds nothing wherever it is
        /// concatenated, because C# treats a null string operand as empty.
        /// </summary>
        public DataTable LoadClearanceTable(Int32 tnClearbalance, Int32 tnClearstocks, string tcFirmFilter, DateTime tdPoadate, Int32 tnAngleselection, DateTime tdFinancedate, DateTime tdMarketdate, Cliole loLdcommon, Int32 tnTransfermodeclearance, String tcClientcode)
        {
            // Declared outside the try so the catch block can pass the text built so far to
            // WriteToErrorLog; it stays null if the failure happens before the first query text is
            // assigned.
            string lcSql = null;
            // Doubles every single quote so the code can sit inside a quoted SQL literal, for
            // example AB'12 becomes AB''12. A null value stays null because of the ?. operator.
            tcClientcode = tcClientcode?.Replace("'", "''");

            try
            {
                // The method never opens the connection itself; it only checks its state. Even on
                // this early return the finally block still disposes gcConn and sets it to null.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(24);
                    return null;
                }

                // On a 64-bit OS only a 64-bit process may continue, and a 32-bit process there
                // gets the text looked up under 228 and a null result. On a 32-bit OS this check
                // is skipped entirely.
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
                #region Vars
                // Stays empty unless tnClearstocks is exactly 1. In that case it wraps tdPoadate,
                // formatted with the format string looked up under 90250, between two fixed
                // fragments. Both layouts splice it in at the same point, so with any other flag
                // value that spot receives nothing.
                String lcStockfilter = String.Empty;
                if (tnClearstocks == 1)
                {
                    lcStockfilter = StringLookup.GetString(1910798) + tdPoadate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                }
                string lcBalFilter = String.Empty;
                string lcStkFilter = String.Empty;
                // A non-empty tcFirmFilter takes the place of the logged-in firm. One looked-up
                // substring in the filter text is replaced before it is wrapped, and the balance
                // and stock versions use different replacement texts and different prefixes.
                if (!String.IsNullOrEmpty(tcFirmFilter))
                {
                    lcBalFilter = lcBalFilter + StringLookup.GetString(1910871) + tcFirmFilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(310609)) + StringLookup.GetString(26490);
                    lcStkFilter = lcStkFilter + StringLookup.GetString(1910914) + tcFirmFilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1272619)) + StringLookup.GetString(26490);
                }
                else
                {
                    // With no firm filter, loLdcommon.gcFirmnumber is wrapped instead, between
                    // each filter's own prefix and the shared closing fragment under 893.
                    lcBalFilter = lcBalFilter + StringLookup.GetString(1910955) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                    lcStkFilter = lcStkFilter + StringLookup.GetString(1910996) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                }
                String lcStkClientFilter = String.Empty;
                String lcBalClientFilter = String.Empty;
                String lcBalClientFilter2 = String.Empty;
                String lcBalClientFilter3 = String.Empty;
                // All three assigned branch filters embed loLdcommon.gcBranchcode between a
                // different looked-up prefix and the same closing fragment under 893.
                // lcBalClientFilter3 is never assigned here and stays an empty string wherever it
                // is appended.
                lcStkClientFilter = StringLookup.GetString(360863) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                lcBalClientFilter2 = StringLookup.GetString(1273640) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                lcBalClientFilter = StringLookup.GetString(1210750) + loLdcommon.gcBranchcode + StringLookup.GetString(893);

                // The preliminary query must return at least one row. Only the first row's value
                // in the looked-up column is used.
                DataTable dtbtemp = new DataTable();
                lcSql = StringLookup.GetString(1911035);
                lcSql += StringLookup.GetString(1881507);
                lcSql += StringLookup.GetString(1911144);
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(dtbtemp);
                // With no rows the main query cannot be built, so the method closes the
                // connection, disposes the temporary table and returns null with the looked-up
                // message.
                if (dtbtemp.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(1911217);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    if (dtbtemp != null) { dtbtemp.Dispose(); dtbtemp = null; }
                    return null;
                }
                // Convert.ToString turns a DBNull value into an empty string, so such a row passes
                // the row check and the query is built with an empty lctemp. Extra rows beyond the
                // first are ignored.
                string lctemp = Convert.ToString(dtbtemp.Rows[0][StringLookup.GetString(1911314)]);

                // Three transfer filters, each combining a firm part with lctemp. lcTransferdelink
                // follows the first client code in the first layout only. lcTransferdelinkdmd
                // follows the client code inserted next to tdPoadate in both layouts.
                // lcTransferdelinkdemat follows the branch filters near the end of both layouts.
                String lcTransferdelink = String.Empty;
                String lcTransferdelinkdemat = String.Empty;
                String lcTransferdelinkdmd = String.Empty;
                // With a firm filter, each string is built in two appends from the replaced filter
                // text. Without one, the firm number and lctemp are joined in a single append
                // through a different middle fragment, so the two paths differ in connecting text,
                // not just in the firm value.
                if (!String.IsNullOrEmpty(tcFirmFilter))
                {
                    lcTransferdelink = lcTransferdelink + StringLookup.GetString(360671) + tcFirmFilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(310609)) + StringLookup.GetString(893);
                    lcTransferdelink = lcTransferdelink + StringLookup.GetString(1911341) + lctemp + StringLookup.GetString(26490);
                    lcTransferdelinkdemat = lcTransferdelinkdemat + StringLookup.GetString(1272570) + tcFirmFilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1272619)) + StringLookup.GetString(893);
                    lcTransferdelinkdemat = lcTransferdelinkdemat + StringLookup.GetString(1911388) + lctemp + StringLookup.GetString(26490);
                    lcTransferdelinkdmd = lcTransferdelinkdmd + StringLookup.GetString(1272666) + tcFirmFilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1272723)) + StringLookup.GetString(893);
                    lcTransferdelinkdmd = lcTransferdelinkdmd + StringLookup.GetString(1911433) + lctemp + StringLookup.GetString(26490);
                }
                else
                {
                    lcTransferdelink = lcTransferdelink + StringLookup.GetString(360671) + loLdcommon.gcFirmnumber + StringLookup.GetString(1911486) + lctemp + StringLookup.GetString(26490);
                    lcTransferdelinkdemat = lcTransferdelinkdemat + StringLookup.GetString(1272570) + loLdcommon.gcFirmnumber + StringLookup.GetString(1911535) + lctemp + StringLookup.GetString(26490);
                    lcTransferdelinkdmd = lcTransferdelinkdmd + StringLookup.GetString(1272666) + loLdcommon.gcFirmnumber + StringLookup.GetString(1911582) + lctemp + StringLookup.GetString(26490);
                }

                #endregion

                #region Query

                // Exactly 1 selects the first, longer layout; any other value, such as 0 or 2,
                // takes the else branch. Only the first layout uses tnClearbalance,
                // tnTransfermodeclearance, tdFinancedate, gcFinancialyear, lcBalFilter,
                // lcStkClientFilter and lcTransferdelink.
                if (tnAngleselection == 1)
                {
                    lcSql = StringLookup.GetString(1911637);
                    lcSql += StringLookup.GetString(600591);
                    lcSql += StringLookup.GetString(1911686);

                    // A tnClearbalance of 0 appends a short fixed sequence with lctemp and
                    // lcBalFilter, and any other value appends a longer one that also depends on
                    // tnTransfermodeclearance. Both sequences end with the fragment under 1912626
                    // before the shared text that follows the if-else.
                    if (tnClearbalance == 0)
                    {
                        lcSql += StringLookup.GetString(1670091);
                        lcSql = lcSql + StringLookup.GetString(1911773) + lctemp + StringLookup.GetString(588057);
                        lcSql += StringLookup.GetString(1911858);
                        lcSql += StringLookup.GetString(1912020);
                        lcSql += StringLookup.GetString(1046288);
                        lcSql += StringLookup.GetString(1187764);
                        lcSql += StringLookup.GetString(1912131);
                        lcSql += StringLookup.GetString(1912204);
                        lcSql += StringLookup.GetString(1912338);
                        lcSql += StringLookup.GetString(1670091);
                        lcSql = lcSql + StringLookup.GetString(1912472) + lcBalFilter + StringLookup.GetString(1901055);
                        lcSql += StringLookup.GetString(1912519);
                        lcSql += StringLookup.GetString(1046288);
                        lcSql += StringLookup.GetString(1187764);
                        lcSql += StringLookup.GetString(1912626);
                    }
                    else
                    {
                        // The non-zero branch opens like the zero branch, then builds two
                        // sub-parts. Each sub-part brackets the transfer-mode choice with a pair
                        // of identical fragments: 1912837 around the first choice and 1913651
                        // around the second.
                        lcSql += StringLookup.GetString(1670091);
                        lcSql = lcSql + StringLookup.GetString(1911773) + lctemp + StringLookup.GetString(588057);
                        lcSql += StringLookup.GetString(1911858);
                        lcSql += StringLookup.GetString(1478284);
                        lcSql += StringLookup.GetString(1912697);
                        lcSql += StringLookup.GetString(1912837);
                        // Here 0 picks one fragment and every other value picks the alternative. A
                        // value of 2 therefore behaves like 1 in these tests but like 0 in the
                        // later test, which compares against 1 exactly.
                        if (tnTransfermodeclearance == 0)
                        {
                            lcSql += StringLookup.GetString(1912971);
                        }
                        else
                        {
                            lcSql += StringLookup.GetString(1913143);
                        }
                        lcSql += StringLookup.GetString(1912837);
                        lcSql += StringLookup.GetString(682070);
                        lcSql += StringLookup.GetString(619140);
                        lcSql += StringLookup.GetString(1913473);
                        lcSql += StringLookup.GetString(1046288);
                        lcSql += StringLookup.GetString(1187764);
                        lcSql += StringLookup.GetString(1912131);
                        lcSql += StringLookup.GetString(1912204);
                        lcSql += StringLookup.GetString(1670091);
                        lcSql += StringLookup.GetString(1913528);
                        lcSql += StringLookup.GetString(1913651);
                        if (tnTransfermodeclearance == 0)
                        {
                            lcSql += StringLookup.GetString(1913768);
                        }
                        else
                        {
                            lcSql += StringLookup.GetString(1913924);
                        }
                        lcSql += StringLookup.GetString(1913651);
                        lcSql += StringLookup.GetString(1043992);
                        lcSql += StringLookup.GetString(1187764);
                        lcSql += StringLookup.GetString(1914238);
                        lcSql += StringLookup.GetString(1670091);
                        // Both balance branches insert lcBalFilter once, between the prefix under
                        // 1912472 and the suffix under 1901055.
                        lcSql = lcSql + StringLookup.GetString(1912472) + lcBalFilter + StringLookup.GetString(1901055);
                        lcSql += StringLookup.GetString(1478284);
                        lcSql += StringLookup.GetString(1912697);
                        lcSql += StringLookup.GetString(1912837);
                        if (tnTransfermodeclearance == 0)
                        {
                            lcSql += StringLookup.GetString(1912971);
                        }
                        else
                        {
                            lcSql += StringLookup.GetString(1913143);
                        }
                        lcSql += StringLookup.GetString(1912837);
                        lcSql += StringLookup.GetString(682070);
                        lcSql += StringLookup.GetString(619140);
                        lcSql += StringLookup.GetString(1913473);
                        lcSql += StringLookup.GetString(1046288);
                        lcSql += StringLookup.GetString(1187764);
                        lcSql += StringLookup.GetString(1912626);
                    }

                    // From here the first layout continues with text shared by both balance
                    // choices. lctemp is inserted several more times, closed by 588057 in some
                    // places and by 893 in others, depending on the fragment before it.
                    lcSql += StringLookup.GetString(1670091);
                    lcSql = lcSql + StringLookup.GetString(1914315) + lctemp + StringLookup.GetString(588057);
                    lcSql += StringLookup.GetString(1914404);
                    lcSql += StringLookup.GetString(1914584);
                    lcSql += StringLookup.GetString(1046288);
                    lcSql += StringLookup.GetString(1187764);
                    lcSql += StringLookup.GetString(1914695);
                    lcSql += StringLookup.GetString(1700173);
                    lcSql += StringLookup.GetString(1894396);
                    lcSql += StringLookup.GetString(1914762);
                    lcSql += StringLookup.GetString(1914892);
                    lcSql += StringLookup.GetString(1915013);
                    lcSql += StringLookup.GetString(1915086);
                    lcSql += StringLookup.GetString(1915193);
                    lcSql += StringLookup.GetString(1915308);
                    lcSql = lcSql + StringLookup.GetString(1915389) + lctemp + StringLookup.GetString(893);
                    lcSql += StringLookup.GetString(1915474);
                    lcSql += StringLookup.GetString(1915585);
                    lcSql += StringLookup.GetString(1915656);
                    lcSql += StringLookup.GetString(1915773);
                    lcSql += StringLookup.GetString(1915880);
                    // Compared with 1 exactly, unlike the earlier tests against 0. With
                    // tnTransfermodeclearance of 2, the earlier branches take their non-zero
                    // fragments, but these four fragments are skipped.
                    if (tnTransfermodeclearance == 1)
                    {
                        lcSql += StringLookup.GetString(1916014);
                        lcSql += StringLookup.GetString(1916089);
                        lcSql += StringLookup.GetString(1916206);
                        lcSql += StringLookup.GetString(1916313);
                    }
                    // tdFinancedate uses the same format key 90250 as every other date in the
                    // query, so a change to that format string affects all of them at once.
                    lcSql = lcSql + StringLookup.GetString(1916447) + tdFinancedate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                    // Only the first four characters of gcFinancialyear are used. A null value, or
                    // one shorter than four characters, throws here, and the catch turns that into
                    // a null return with the partial query logged.
                    lcSql = lcSql + StringLookup.GetString(1916526) + loLdcommon.gcFinancialyear.Substring(0, 4);
                    // lcBalClientFilter3 is empty, so only the stock and balance branch filters
                    // are added here, directly one after the other.
                    lcSql = lcSql + lcStkClientFilter + lcBalClientFilter + lcBalClientFilter3;
                    lcSql += StringLookup.GetString(1916593);
                    // The escaped client code is wrapped between a fixed prefix and the fragment
                    // under 893, and lcTransferdelink follows directly with its firm part and
                    // lctemp.
                    lcSql = lcSql + StringLookup.GetString(1916690) + tcClientcode + StringLookup.GetString(893) + lcTransferdelink;
                    lcSql += StringLookup.GetString(1916755);
                    lcSql += StringLookup.GetString(1916782);
                    lcSql += StringLookup.GetString(1487645);
                    lcSql += StringLookup.GetString(1916835);
                    lcSql += StringLookup.GetString(1916866);
                    lcSql += StringLookup.GetString(1916963);
                    lcSql += StringLookup.GetString(1670091);
                    lcSql += StringLookup.GetString(1917056);
                    lcSql += StringLookup.GetString(1917169);
                    lcSql += StringLookup.GetString(1046288);
                    lcSql += StringLookup.GetString(1187764);
                    lcSql += StringLookup.GetString(1917343);
                    lcSql += StringLookup.GetString(1670091);
                    lcSql += StringLookup.GetString(1917420);
                    lcSql += StringLookup.GetString(1917169);
                    lcSql += StringLookup.GetString(1046288);
                    lcSql += StringLookup.GetString(1187764);
                    lcSql += StringLookup.GetString(1917533);
                    lcSql += StringLookup.GetString(1917612);
                    lcSql += StringLookup.GetString(1858626);
                    lcSql = lcSql + StringLookup.GetString(1917675) + lctemp + StringLookup.GetString(893);
                    lcSql += StringLookup.GetString(1917754);
                    lcSql += StringLookup.GetString(1917865);
                    lcSql += StringLookup.GetString(1917976);
                    lcSql += StringLookup.GetString(1918103);
                    // tdMarketdate appears twice in each layout, closed here by the fragment under
                    // 1918321 and later by the one under 433164.
                    lcSql = lcSql + StringLookup.GetString(1918218) + tdMarketdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(1918321);
                    lcSql += StringLookup.GetString(1918354);
                    lcSql += StringLookup.GetString(1918427);
                    lcSql += StringLookup.GetString(1918540);
                    lcSql += StringLookup.GetString(1915308);
                    lcSql = lcSql + StringLookup.GetString(1915389) + lctemp + StringLookup.GetString(893);
                    lcSql += StringLookup.GetString(1915474);
                    lcSql += StringLookup.GetString(1165538);
                    // tdPoadate is used here in both layouts regardless of tnClearstocks, whereas
                    // lcStockfilter carries it only when that flag is 1.
                    lcSql = lcSql + StringLookup.GetString(1918645) + tdPoadate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                    // The balance branch filter is followed by fragment 6143, the empty
                    // lcBalClientFilter3, the client code and lcTransferdelinkdmd. The else layout
                    // repeats this exact statement.
                    lcSql = lcSql + lcBalClientFilter + StringLookup.GetString(6143) + lcBalClientFilter3 + StringLookup.GetString(1273769) + tcClientcode + StringLookup.GetString(893) + lcTransferdelinkdmd;
                    lcSql += StringLookup.GetString(782598);
                    lcSql += StringLookup.GetString(1918734);
                    lcSql += StringLookup.GetString(770700);
                    lcSql += StringLookup.GetString(1918797);
                    lcSql += StringLookup.GetString(600591);
                    lcSql += StringLookup.GetString(1918832);
                    lcSql += StringLookup.GetString(643176);
                    // Eight near-identical blocks follow. The first four wrap lcStkFilter between
                    // keys 1918921 and 286322, and the last four wrap lctemp between keys 1920259
                    // and 588057. Otherwise the blocks differ only in a few fragment keys, so
                    // editing one usually means checking its siblings and the matching blocks in
                    // the else layout.
                    lcSql = lcSql + StringLookup.GetString(1918921) + lcStkFilter + StringLookup.GetString(286322);
                    lcSql += StringLookup.GetString(1918966);
                    lcSql += StringLookup.GetString(1919075);
                    lcSql += StringLookup.GetString(1919198);
                    lcSql += StringLookup.GetString(398725);
                    lcSql += StringLookup.GetString(603821);
                    lcSql += StringLookup.GetString(1919392);
                    lcSql += StringLookup.GetString(643176);
                    lcSql = lcSql + StringLookup.GetString(1918921) + lcStkFilter + StringLookup.GetString(286322);
                    lcSql += StringLookup.GetString(1919467);
                    lcSql += StringLookup.GetString(1919075);
                    lcSql += StringLookup.GetString(1919198);
                    lcSql += StringLookup.GetString(398725);
                    lcSql += StringLookup.GetString(603821);
                    lcSql += StringLookup.GetString(1919576);
                    lcSql += StringLookup.GetString(643176);
                    lcSql = lcSql + StringLookup.GetString(1918921) + lcStkFilter + StringLookup.GetString(286322);
                    lcSql += StringLookup.GetString(1918966);
                    lcSql += StringLookup.GetString(1919655);
                    lcSql += StringLookup.GetString(1919778);
                    lcSql += StringLookup.GetString(398725);
                    lcSql += StringLookup.GetString(326128);
                    lcSql += StringLookup.GetString(1919970);
                    lcSql += StringLookup.GetString(643176);
                    lcSql = lcSql + StringLookup.GetString(1918921) + lcStkFilter + StringLookup.GetString(286322);
                    lcSql += StringLookup.GetString(1919467);
                    lcSql += StringLookup.GetString(1920051);
                    lcSql += StringLookup.GetString(1919198);
                    lcSql += StringLookup.GetString(398725);
                    lcSql += StringLookup.GetString(603821);
                    lcSql += StringLookup.GetString(1920174);
                    lcSql += StringLookup.GetString(643176);
                    // From this block on, lctemp replaces the stock firm filter as the inserted
                    // value. The surrounding fragments repeat the pattern of the four blocks above
                    // in the same order.
                    lcSql = lcSql + StringLookup.GetString(1920259) + lctemp + StringLookup.GetString(588057);
                    lcSql += StringLookup.GetString(1918966);
                    lcSql += StringLookup.GetString(1919075);
                    lcSql += StringLookup.GetString(1919198);
                    lcSql += StringLookup.GetString(398725);
                    lcSql += StringLookup.GetString(603821);
                    lcSql += StringLookup.GetString(1920340);
                    lcSql += StringLookup.GetString(643176);
                    lcSql = lcSql + StringLookup.GetString(1920259) + lctemp + StringLookup.GetString(588057);
                    lcSql += StringLookup.GetString(1919467);
                    lcSql += StringLookup.GetString(1919075);
                    lcSql += StringLookup.GetString(1919198);
                    lcSql += StringLookup.GetString(398725);
                    lcSql += StringLookup.GetString(603821);
                    lcSql += StringLookup.GetString(1920423);
                    lcSql += StringLookup.GetString(643176);
                    lcSql = lcSql + StringLookup.GetString(1920259) + lctemp + StringLookup.GetString(588057);
                    lcSql += StringLookup.GetString(1918966);
                    lcSql += StringLookup.GetString(1919655);
                    lcSql += StringLookup.GetString(1919778);
                    lcSql += StringLookup.GetString(398725);
                    lcSql += StringLookup.GetString(326128);
                    lcSql += StringLookup.GetString(1920510);
                    lcSql += StringLookup.GetString(643176);
                    lcSql = lcSql + StringLookup.GetString(1920259) + lctemp + StringLookup.GetString(588057);
                    lcSql += StringLookup.GetString(1919467);
                    lcSql += StringLookup.GetString(1920051);
                    lcSql += StringLookup.GetString(1919198);
                    lcSql += StringLookup.GetString(398725);
                    lcSql += StringLookup.GetString(603821);
                    lcSql += StringLookup.GetString(1920599);
                    lcSql += StringLookup.GetString(1364265);
                    lcSql += StringLookup.GetString(1858626);
                    lcSql = lcSql + StringLookup.GetString(1917675) + lctemp + StringLookup.GetString(893);
                    lcSql += StringLookup.GetString(1920690);
                    lcSql += StringLookup.GetString(1920793);
                    lcSql += StringLookup.GetString(1920890);
                    lcSql += StringLookup.GetString(1921003);
                    lcSql += StringLookup.GetString(1921108);
                    lcSql += StringLookup.GetString(1921231);
                    lcSql += StringLookup.GetString(1921332);
                    // lcStockfilter is empty unless tnClearstocks was 1, so for any other flag
                    // value only the fragments on either side of it remain.
                    lcSql = lcSql + StringLookup.GetString(1921457) + lcStockfilter + StringLookup.GetString(6143);
                    lcSql = lcSql + StringLookup.GetString(1921566) + tdMarketdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                    lcSql += StringLookup.GetString(1918354);
                    lcSql += StringLookup.GetString(1921671);
                    lcSql += StringLookup.GetString(420745);
                    lcSql += StringLookup.GetString(1915308);
                    lcSql = lcSql + StringLookup.GetString(1915389) + lctemp + StringLookup.GetString(893);
                    lcSql += StringLookup.GetString(1915474);
                    lcSql += StringLookup.GetString(1165538);
                    // The client code appears again, followed by lcBalClientFilter2,
                    // lcBalClientFilter, the empty lcBalClientFilter3, fragment 6143 and
                    // lcTransferdelinkdemat. The earlier client-code insertion had no
                    // lcBalClientFilter2.
                    lcSql = lcSql + StringLookup.GetString(1921784) + tcClientcode + StringLookup.GetString(893);
                    lcSql = lcSql + lcBalClientFilter2 + lcBalClientFilter + lcBalClientFilter3 + StringLookup.GetString(6143) + lcTransferdelinkdemat;
                    // The remaining fragments take no arguments and close the first layout.
                    lcSql += StringLookup.GetString(313578);
                    lcSql += StringLookup.GetString(1921853);
                    lcSql += StringLookup.GetString(1921904);
                    lcSql += StringLookup.GetString(1921993);
                    lcSql += StringLookup.GetString(1922076);
                    lcSql += StringLookup.GetString(1922195);
                    lcSql += StringLookup.GetString(1922306);
                    lcSql += StringLookup.GetString(1922421);
                    lcSql += StringLookup.GetString(1922536);
                    lcSql += StringLookup.GetString(1922643);
                    lcSql += StringLookup.GetString(1922766);
                    lcSql += StringLookup.GetString(1922887);
                    lcSql += StringLookup.GetString(1923017);
                    lcSql += StringLookup.GetString(1923149);
                    lcSql += StringLookup.GetString(1923291);
                    lcSql += StringLookup.GetString(1923429);
                    lcSql += StringLookup.GetString(1923575);
                    lcSql += StringLookup.GetString(1923723);
                    lcSql += StringLookup.GetString(1923881);
                    lcSql += StringLookup.GetString(1924002);
                    lcSql += StringLookup.GetString(1924127);
                    lcSql += StringLookup.GetString(1924313);
                    lcSql += StringLookup.GetString(1924737);
                    lcSql += StringLookup.GetString(1925185);
                    lcSql += StringLookup.GetString(1925577);
                    lcSql += StringLookup.GetString(710060);
                    lcSql += StringLookup.GetString(1926027);
                    lcSql += StringLookup.GetString(1926453);
                    lcSql += StringLookup.GetString(1926629);
                    lcSql += StringLookup.GetString(361969);
                    lcSql += StringLookup.GetString(322417);
                    lcSql += StringLookup.GetString(1927049);
                    lcSql += StringLookup.GetString(710060);
                    lcSql += StringLookup.GetString(1927112);
                    lcSql += StringLookup.GetString(1927522);
                    lcSql += StringLookup.GetString(1927968);
                    lcSql += StringLookup.GetString(1928146);
                    lcSql += StringLookup.GetString(1928556);
                    lcSql += StringLookup.GetString(361969);
                    lcSql += StringLookup.GetString(361934);
                    lcSql += StringLookup.GetString(1928994);
                    lcSql += StringLookup.GetString(1929059);
                    lcSql += StringLookup.GetString(1929100);
                    lcSql += StringLookup.GetString(1929167);
                    lcSql += StringLookup.GetString(1929299);
                    lcSql += StringLookup.GetString(1929370);
                }
                else
                {
                    // The second layout has no part that depends on the balance flag. After its
                    // own opening fragments, it follows the same sequence of inserted values as
                    // the latter part of the first layout: tdMarketdate, lctemp, tdPoadate, the
                    // client code with lcTransferdelinkdmd, the eight filter blocks,
                    // lcStockfilter, tdMarketdate again, and the client code with
                    // lcTransferdelinkdemat.
                    lcSql = StringLookup.GetString(1929578);
                    lcSql += StringLookup.GetString(1916866);
                    lcSql += StringLookup.GetString(1916963);
                    lcSql += StringLookup.GetString(1929621);
                    lcSql += StringLookup.GetString(1929712);
                    lcSql += StringLookup.GetString(1929809);
                    lcSql += StringLookup.GetString(1929930);
                    lcSql += StringLookup.GetString(1930031);
                    lcSql += StringLookup.GetString(1930144);
                    lcSql += StringLookup.GetString(1670091);
                    lcSql += StringLookup.GetString(1917056);
                    // Here key 1930243 takes the place of 1917169, which the first layout uses at
                    // the same spot in both of these repeated groups.
                    lcSql += StringLookup.GetString(1930243);
                    lcSql += StringLookup.GetString(1046288);
                    lcSql += StringLookup.GetString(1187764);
                    lcSql += StringLookup.GetString(1917343);
                    lcSql += StringLookup.GetString(1670091);
                    lcSql += StringLookup.GetString(1917420);
                    lcSql += StringLookup.GetString(1930243);
                    lcSql += StringLookup.GetString(1046288);
                    lcSql += StringLookup.GetString(1187764);
                    lcSql += StringLookup.GetString(1917533);
                    lcSql += StringLookup.GetString(1917612);
                    lcSql += StringLookup.GetString(1858626);
                    lcSql = lcSql + StringLookup.GetString(1917675) + lctemp + StringLookup.GetString(893);
                    lcSql += StringLookup.GetString(1917754);
                    lcSql += StringLookup.GetString(1917865);
                    lcSql += StringLookup.GetString(1917976);
                    lcSql += StringLookup.GetString(1918103);
                    lcSql = lcSql + StringLookup.GetString(1918218) + tdMarketdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(1918321);
                    lcSql += StringLookup.GetString(1918354);
                    lcSql += StringLookup.GetString(1918427);
                    lcSql += StringLookup.GetString(1918540);
                    lcSql += StringLookup.GetString(1915308);
                    lcSql = lcSql + StringLookup.GetString(1915389) + lctemp + StringLookup.GetString(893);
                    lcSql += StringLookup.GetString(1915474);
                    lcSql += StringLookup.GetString(1165538);
                    lcSql = lcSql + StringLookup.GetString(1918645) + tdPoadate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                    lcSql = lcSql + lcBalClientFilter + StringLookup.GetString(6143) + lcBalClientFilter3 + StringLookup.GetString(1273769) + tcClientcode + StringLookup.GetString(893) + lcTransferdelinkdmd;
                    lcSql += StringLookup.GetString(782598);
                    lcSql += StringLookup.GetString(1861362);
                    lcSql += StringLookup.GetString(1861427);
                    lcSql += StringLookup.GetString(770700);
                    lcSql += StringLookup.GetString(1918797);
                    lcSql += StringLookup.GetString(600591);
                    lcSql += StringLookup.GetString(1918832);
                    // Several fixed fragments here have no counterpart in the first layout. In the
                    // eight blocks below, keys 1930952 and 1931160 take the places where the first
                    // layout uses 1919198 and 1919778.
                    lcSql += StringLookup.GetString(1930431);
                    lcSql += StringLookup.GetString(600956);
                    lcSql += StringLookup.GetString(1930512);
                    lcSql += StringLookup.GetString(1930631);
                    lcSql += StringLookup.GetString(1930730);
                    lcSql += StringLookup.GetString(1930841);
                    lcSql += StringLookup.GetString(643176);
                    lcSql = lcSql + StringLookup.GetString(1918921) + lcStkFilter + StringLookup.GetString(286322);
                    lcSql += StringLookup.GetString(1918966);
                    lcSql += StringLookup.GetString(1919075);
                    lcSql += StringLookup.GetString(1930952);
                    lcSql += StringLookup.GetString(398725);
                    lcSql += StringLookup.GetString(603821);
                    lcSql += StringLookup.GetString(1919392);
                    lcSql += StringLookup.GetString(643176);
                    lcSql = lcSql + StringLookup.GetString(1918921) + lcStkFilter + StringLookup.GetString(286322);
                    lcSql += StringLookup.GetString(1919467);
                    lcSql += StringLookup.GetString(1919075);
                    lcSql += StringLookup.GetString(1930952);
                    lcSql += StringLookup.GetString(398725);
                    lcSql += StringLookup.GetString(603821);
                    lcSql += StringLookup.GetString(1919576);
                    lcSql += StringLookup.GetString(643176);
                    lcSql = lcSql + StringLookup.GetString(1918921) + lcStkFilter + StringLookup.GetString(286322);
                    lcSql += StringLookup.GetString(1918966);
                    lcSql += StringLookup.GetString(1919655);
                    lcSql += StringLookup.GetString(1931160);
                    lcSql += StringLookup.GetString(398725);
                    lcSql += StringLookup.GetString(326128);
                    lcSql += StringLookup.GetString(1919970);
                    lcSql += StringLookup.GetString(643176);
                    lcSql = lcSql + StringLookup.GetString(1918921) + lcStkFilter + StringLookup.GetString(286322);
                    lcSql += StringLookup.GetString(1919467);
                    lcSql += StringLookup.GetString(1920051);
                    lcSql += StringLookup.GetString(1930952);
                    lcSql += StringLookup.GetString(398725);
                    lcSql += StringLookup.GetString(603821);
                    lcSql += StringLookup.GetString(1920174);
                    lcSql += StringLookup.GetString(643176);
                    lcSql = lcSql + StringLookup.GetString(1920259) + lctemp + StringLookup.GetString(588057);
                    lcSql += StringLookup.GetString(1918966);
                    lcSql += StringLookup.GetString(1919075);
                    lcSql += StringLookup.GetString(1930952);
                    lcSql += StringLookup.GetString(398725);
                    lcSql += StringLookup.GetString(603821);
                    lcSql += StringLookup.GetString(1920340);
                    lcSql += StringLookup.GetString(643176);
                    lcSql = lcSql + StringLookup.GetString(1920259) + lctemp + StringLookup.GetString(588057);
                    lcSql += StringLookup.GetString(1919467);
                    lcSql += StringLookup.GetString(1919075);
                    lcSql += StringLookup.GetString(1930952);
                    lcSql += StringLookup.GetString(398725);
                    lcSql += StringLookup.GetString(603821);
                    lcSql += StringLookup.GetString(1920423);
                    lcSql += StringLookup.GetString(643176);
                    lcSql = lcSql + StringLookup.GetString(1920259) + lctemp + StringLookup.GetString(588057);
                    lcSql += StringLookup.GetString(1918966);
                    lcSql += StringLookup.GetString(1919655);
                    lcSql += StringLookup.GetString(1931160);
                    lcSql += StringLookup.GetString(398725);
                    lcSql += StringLookup.GetString(326128);
                    lcSql += StringLookup.GetString(1920510);
                    lcSql += StringLookup.GetString(643176);
                    lcSql = lcSql + StringLookup.GetString(1920259) + lctemp + StringLookup.GetString(588057);
                    lcSql += StringLookup.GetString(1919467);
                    lcSql += StringLookup.GetString(1920051);
                    lcSql += StringLookup.GetString(1930952);
                    lcSql += StringLookup.GetString(398725);
                    lcSql += StringLookup.GetString(603821);
                    lcSql += StringLookup.GetString(1920599);
                    lcSql += StringLookup.GetString(1364265);
                    lcSql += StringLookup.GetString(1858626);
                    lcSql = lcSql + StringLookup.GetString(1917675) + lctemp + StringLookup.GetString(893);
                    lcSql += StringLookup.GetString(1920690);
                    lcSql += StringLookup.GetString(1920793);
                    lcSql += StringLookup.GetString(1920890);
                    lcSql += StringLookup.GetString(1921003);
                    lcSql += StringLookup.GetString(1921108);
                    // This layout reuses key 1917865 where the first layout has 1921231 at the
                    // same position.
                    lcSql += StringLookup.GetString(1917865);
                    lcSql += StringLookup.GetString(1921332);
                    lcSql = lcSql + StringLookup.GetString(1921457) + lcStockfilter + StringLookup.GetString(6143);
                    lcSql = lcSql + StringLookup.GetString(1921566) + tdMarketdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                    lcSql += StringLookup.GetString(1918354);
                    lcSql += StringLookup.GetString(1921671);
                    lcSql += StringLookup.GetString(420745);
                    lcSql += StringLookup.GetString(1915308);
                    lcSql = lcSql + StringLookup.GetString(1915389) + lctemp + StringLookup.GetString(893);
                    lcSql += StringLookup.GetString(1915474);
                    lcSql += StringLookup.GetString(1165538);
                    lcSql = lcSql + StringLookup.GetString(1921784) + tcClientcode + StringLookup.GetString(893);
                    lcSql = lcSql + lcBalClientFilter2 + lcBalClientFilter + lcBalClientFilter3 + StringLookup.GetString(6143) + lcTransferdelinkdemat;
                    // The closing fragments differ from the first layout's, apart from a few
                    // shared keys such as 1922076, 1924313, 1924737, 1925185 and 1929299.
                    lcSql += StringLookup.GetString(313578);
                    lcSql += StringLookup.GetString(1303896);
                    lcSql += StringLookup.GetString(1303996);
                    lcSql += StringLookup.GetString(625688);
                    lcSql += StringLookup.GetString(1931366);
                    lcSql += StringLookup.GetString(31738);
                    lcSql += StringLookup.GetString(1931449);
                    lcSql += StringLookup.GetString(1922076);
                    lcSql += StringLookup.GetString(1931532);
                    lcSql += StringLookup.GetString(1931613);
                    lcSql += StringLookup.GetString(1931728);
                    lcSql += StringLookup.GetString(1931809);
                    lcSql += StringLookup.GetString(1931924);
                    lcSql += StringLookup.GetString(1932092);
                    lcSql += StringLookup.GetString(1932254);
                    lcSql += StringLookup.GetString(1932434);
                    lcSql += StringLookup.GetString(1924313);
                    lcSql += StringLookup.GetString(1924737);
                    lcSql += StringLookup.GetString(1925185);
                    lcSql += StringLookup.GetString(1932598);
                    lcSql += StringLookup.GetString(1933046);
                    lcSql += StringLookup.GetString(1929299);
                    lcSql += StringLookup.GetString(1933081);
                    lcSql += StringLookup.GetString(1933211);
                    lcSql += StringLookup.GetString(1125894);
                    lcSql += StringLookup.GetString(1933336);
                    lcSql += StringLookup.GetString(1933425);
                }

                #endregion

                // Runs the assembled text on the same connection. The adapter is kept on
                // loLdcommon so the finally block can dispose it.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                DataTable dtboutput = new DataTable();
                loLdcommon.moDataadapter.Fill(dtboutput);
                // On every successful call, the returned table is named with the text under the
                // looked-up key.
                dtboutput.TableName = StringLookup.GetString(1933518);

                // On success gcErrormessage holds a status rather than an error: a looked-up
                // prefix followed by the row count, for example the prefix plus 0 for an empty
                // result. Zero rows still returns an empty table, unlike the preliminary query,
                // where zero rows returns null.
                loLdcommon.gcErrormessage = StringLookup.GetString(6065) + dtboutput.Rows.Count.ToString();

                // Closes before returning; the finally block then also disposes the connection and
                // clears the reference.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // dtbtemp was only needed to read lctemp, so it is released before the result is
                // handed back.
                if (dtbtemp != null) { dtbtemp.Dispose(); dtbtemp = null; }

                return dtboutput;
            }
            catch (Exception Excp)
            {
                // Starts at 0 and stays 0 unless the stack trace yields a number, so the message
                // always shows a line value.
                Int32 ln_lineno = 0;

                // The code only looks further when the pattern under 6075 matches the stack trace
                // at a position after its start. It then finds the marker under 6086, skips six
                // characters past it and reads the leading digits. If no digits follow, TryParse
                // fails and sets ln_lineno back to 0.
                if (Regex.IsMatch(Excp.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(Excp.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        String lcLineno = Regex.Match(Excp.StackTrace.Substring(Excp.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6), @"^\d+").Value;
                        Int32.TryParse(lcLineno, out ln_lineno);
                    }
                }

                // The message joins a looked-up prefix, the exception text, a newline, the method
                // name taken by reflection and the parsed line number. It overwrites any status
                // set earlier in the call.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + Excp.Message + Environment.NewLine + StringLookup.GetString(42321) + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + ln_lineno.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // lcSql is logged as it stood when the exception occurred. It is null if the
                // failure came before the preliminary query text was set, the preliminary text if
                // that query failed, and otherwise the partly or fully built main query.
                loLdcommon.WriteToErrorLog(StringLookup.GetString(1933541), Excp.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSql);
                return null;
            }
            finally
            {
                // Runs after every return, including the early ones and the one in the catch. The
                // adapter and the connection are disposed and both references set to null, so
                // loLdcommon holds no connection afterwards and must be given a new open one
                // before the next call.
                if (loLdcommon.moDataadapter != null)
                {
                    loLdcommon.moDataadapter.Dispose();
                }
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
