/*
 * Builds one large SQL query from resource string fragments, runs it on the open Oracle connection
 * held by the Cliole argument, and returns the rows as a DataTable, or null when a check fails or
 * an exception is caught. First it checks that the connection is open and that a 64-bit operating
 * system is running a 64-bit process. Next it runs a small lookup whose first row supplies a staff
 * number. It then splices that number, firm, branch and client filters, and formatted dates into
 * one of two query shapes chosen by the integer flags. Status and error text come back through
 * gcErrormessage, and the finally block disposes and clears the shared adapter and connection on
 * the Cliole object.
 */
using Resources;
using System;
using System.Data;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {
        /// <summary>
        /// The result is the filled table or null. Null comes back, with gcErrormessage set, when
        /// the connection is not open, when a 32-bit process runs on a 64-bit system, or when the
        /// staff lookup finds no row; caught exceptions also give null. Every exit passes through
        /// the finally block, which disposes gcConn and sets it to null, so each call needs a
        /// freshly opened connection on loLdcommon. The flags are compared only with 0 or 1. For
        /// example, angle 1, clear balance 5 and transfer mode 2 build the longer clear-balance
        /// variant and take the second fragment at every transfer-mode choice.
        /// </summary>
        public DataTable LoadClearingData(int tnClearbalance, int tnClearstocks, string tcFirmFilter, DateTime tdPoadate, int tnAngleselection, DateTime tdFinancedate, DateTime tdMarketdate, Cliole loLdcommon, int tnTransfermodeclearance, string tcClientcode)
        {
            // Holds the staff lookup text first, and either query branch below then overwrites it
            // with the main query text.
            string SQL = null;
            try
            {
                // Any state other than Open returns at once. The finally block still runs, so
                // gcConn is disposed and cleared even on this early exit.
                if (!(loLdcommon.gcConn.State == ConnectionState.Open))
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }

                // On a 32-bit operating system both checks are skipped. The only combination
                // refused is a 32-bit process on a 64-bit system, which closes the connection
                // before returning null.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }

                // Stays empty unless tnClearstocks is exactly 1. When it is empty, only the
                // fragments around it reach the query where it is spliced in later.
                string lcPoadatefilter = string.Empty;
                if (tnClearstocks == 1)
                {
                    // This date uses the same resource format string as every other date spliced
                    // into the query in this method.
                    lcPoadatefilter = StringDecoder.ReadResourceString(2020271) + tdPoadate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(550002);
                }
                // Doubling each single quote keeps the filter text from closing a quoted SQL
                // literal early: A'B becomes A''B. A null filter becomes an empty string here, but
                // the test below checks the raw parameter, and null and empty both take the
                // fallback path.
                string lcFirmFilter = (tcFirmFilter ?? string.Empty).Replace("'", "''");
                string lcFirmnumberFilter = string.Empty;
                string lcFirmnumberFilter2 = string.Empty;
                // With a caller filter, the escaped text has one resource substring replaced by a
                // different substring for each filter, 417862 for the first and 1377013 for the
                // second. Each result is then wrapped in its own opening fragment and closed with
                // 233000. Each pair of filters is built once here and reused in many places
                // further down.
                if (!(string.IsNullOrEmpty(tcFirmFilter)))
                {
                    lcFirmnumberFilter = lcFirmnumberFilter + StringDecoder.ReadResourceString(2020344) + lcFirmFilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(417862)) + StringDecoder.ReadResourceString(233000);
                    lcFirmnumberFilter2 = lcFirmnumberFilter2 + StringDecoder.ReadResourceString(2020387) + lcFirmFilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1377013)) + StringDecoder.ReadResourceString(233000);
                }
                else
                {
                    // Without a caller filter, both filters use the firm number stored on
                    // loLdcommon between their own opening fragment and fragment 568.
                    lcFirmnumberFilter = lcFirmnumberFilter + StringDecoder.ReadResourceString(2020428) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                    lcFirmnumberFilter2 = lcFirmnumberFilter2 + StringDecoder.ReadResourceString(2020469) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                }

                // The branch filters below all embed gcBranchcode with different opening fragments
                // and the same closing fragment 568.
                string lcmenufilter = string.Empty;
                string lcsubfilter = string.Empty;
                string lccatfilter = string.Empty;
                string lcstaffbrachfilter = string.Empty;

                // lcmenufilter is used only by the angle-1 query. lccatfilter and lcsubfilter
                // appear in both query shapes.
                lcmenufilter = StringDecoder.ReadResourceString(1576879) + loLdcommon.gcBranchcode + StringDecoder.ReadResourceString(568);
                lccatfilter = StringDecoder.ReadResourceString(1465856) + loLdcommon.gcBranchcode + StringDecoder.ReadResourceString(568);
                lcsubfilter = StringDecoder.ReadResourceString(1559798) + loLdcommon.gcBranchcode + StringDecoder.ReadResourceString(568);

                // Holds the staff lookup rows. It is disposed both on the empty-result return and
                // on the success path before the main table is returned.
                DataTable loDatatablestaff = new DataTable();

                // The lookup is three fixed fragments with no argument spliced in, so its text is
                // the same on every call.
                SQL = StringDecoder.ReadResourceString(2020508);
                SQL += StringDecoder.ReadResourceString(1990747);
                SQL += StringDecoder.ReadResourceString(2020617);
                // The connection is already open, so Fill leaves it open afterwards and the main
                // query below can run on the same connection.
                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(SQL, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loDatatablestaff);
                // Without a staff row none of the staff-bound clauses can be built. The method
                // sets a resource message, closes the connection, disposes the table and returns
                // null.
                if (loDatatablestaff.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(2020690);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    loDatatablestaff.Dispose();
                    loDatatablestaff = null;
                    return null;
                }
                // Only the first row is read, even if the lookup returns several. Convert.ToString
                // turns a DBNull value into an empty string, which is then spliced into every
                // staff clause unchanged.
                string lcstaffnumber = Convert.ToString(loDatatablestaff.Rows[0][StringDecoder.ReadResourceString(2020787)]);

                // Three staff-scoped firm filters are built next. Each combines a firm part with
                // the staff number and ends with fragment 233000.
                string lcFirmfilterstaff = string.Empty;
                string lcFirmfilterstaffarea = string.Empty;
                string lcFirmfiltercatarea = string.Empty;

                if (!(string.IsNullOrEmpty(tcFirmFilter)))
                {
                    // With a caller filter, each of the three filters applies its own substring
                    // replacement (417862, 1377013, 1377117) to the escaped filter text. It closes
                    // that firm part with 568 and then adds the staff number in a separate opening
                    // fragment.
                    lcFirmfilterstaff = lcFirmfilterstaff + StringDecoder.ReadResourceString(468123) + lcFirmFilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(417862)) + StringDecoder.ReadResourceString(568);
                    lcFirmfilterstaff = lcFirmfilterstaff + StringDecoder.ReadResourceString(2020814) + lcstaffnumber + StringDecoder.ReadResourceString(233000);

                    lcFirmfilterstaffarea = lcFirmfilterstaffarea + StringDecoder.ReadResourceString(1376964) + lcFirmFilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1377013)) + StringDecoder.ReadResourceString(568);
                    lcFirmfilterstaffarea = lcFirmfilterstaffarea + StringDecoder.ReadResourceString(2020861) + lcstaffnumber + StringDecoder.ReadResourceString(233000);
                    lcFirmfiltercatarea = lcFirmfiltercatarea + StringDecoder.ReadResourceString(1377060) + lcFirmFilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1377117)) + StringDecoder.ReadResourceString(568);
                    lcFirmfiltercatarea = lcFirmfiltercatarea + StringDecoder.ReadResourceString(2020906) + lcstaffnumber + StringDecoder.ReadResourceString(233000);
                }
                else
                {
                    // Without a caller filter, each of the three keeps the same opening fragment
                    // as above. The firm number and staff number are then joined by one fragment
                    // per filter instead of two.
                    lcFirmfilterstaff = lcFirmfilterstaff + StringDecoder.ReadResourceString(468123) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(2020959) + lcstaffnumber + StringDecoder.ReadResourceString(233000);

                    lcFirmfilterstaffarea = lcFirmfilterstaffarea + StringDecoder.ReadResourceString(1376964) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(2021008) + lcstaffnumber + StringDecoder.ReadResourceString(233000);
                    lcFirmfiltercatarea = lcFirmfiltercatarea + StringDecoder.ReadResourceString(1377060) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(2021055) + lcstaffnumber + StringDecoder.ReadResourceString(233000);
                }

                // The client code is escaped the same way as the firm filter. A null code becomes
                // an empty string and is still spliced in, because every use of lcClientcode below
                // is unconditional.
                string lcClientcode = (tcClientcode ?? string.Empty).Replace("'", "''");

                // Only the value 1 selects this longer shape. Any other value goes to the else
                // branch, which has no clear-balance or transfer-mode variants and does not use
                // tdFinancedate, gcFinancialyear, lcmenufilter, lcFirmfilterstaff or
                // lcFirmnumberFilter.
                if (tnAngleselection == 1)
                {
                    // Fragment 669171 opens this query and appears again later in the block series
                    // of both branches.
                    SQL = StringDecoder.ReadResourceString(2021110);
                    SQL += StringDecoder.ReadResourceString(669171);
                    SQL += StringDecoder.ReadResourceString(2021159);

                    // A zero tnClearbalance adds two sub-blocks, each opened by fragment 1781462:
                    // one is bound to the staff number and one to lcFirmnumberFilter. Any non-zero
                    // value builds three sub-blocks instead, with transfer-mode choices inside
                    // them.
                    if (tnClearbalance == 0)
                    {
                        SQL += StringDecoder.ReadResourceString(1781462);
                        // The staff number sits between fragments 2021246 and 1560276 here, and
                        // again in the same place in the non-zero case.
                        SQL = SQL + StringDecoder.ReadResourceString(2021246) + lcstaffnumber + StringDecoder.ReadResourceString(1560276);
                        SQL += StringDecoder.ReadResourceString(2021331);
                        SQL += StringDecoder.ReadResourceString(2021493);
                        SQL += StringDecoder.ReadResourceString(1115763);
                        SQL += StringDecoder.ReadResourceString(1093152);
                        SQL += StringDecoder.ReadResourceString(2021604);
                        SQL += StringDecoder.ReadResourceString(2021677);
                        SQL += StringDecoder.ReadResourceString(2021811);
                        // The firm sub-block wraps lcFirmnumberFilter between 2021945 and 2010386.
                        // The non-zero case uses the same wrapping.
                        SQL += StringDecoder.ReadResourceString(1781462);
                        SQL = SQL + StringDecoder.ReadResourceString(2021945) + lcFirmnumberFilter + StringDecoder.ReadResourceString(2010386);
                        SQL += StringDecoder.ReadResourceString(2021992);
                        SQL += StringDecoder.ReadResourceString(1115763);
                        SQL += StringDecoder.ReadResourceString(1093152);
                        SQL += StringDecoder.ReadResourceString(2022099);
                    }
                    else
                    {
                        // The non-zero case starts like the zero case but continues with fragment
                        // 1586969 and a transfer-mode choice instead of 2021493.
                        SQL += StringDecoder.ReadResourceString(1781462);
                        SQL = SQL + StringDecoder.ReadResourceString(2021246) + lcstaffnumber + StringDecoder.ReadResourceString(1560276);
                        SQL += StringDecoder.ReadResourceString(2021331);
                        SQL += StringDecoder.ReadResourceString(1586969);
                        SQL += StringDecoder.ReadResourceString(2022170);
                        SQL += StringDecoder.ReadResourceString(2022310);
                        // This transfer-mode test and the two below compare with 0, so any
                        // non-zero value picks the second fragment. This test and the last one
                        // choose between the same pair of fragments; the middle test has its own
                        // pair.
                        if (tnTransfermodeclearance == 0)
                        {
                            SQL += StringDecoder.ReadResourceString(2022444);
                        }
                        else
                        {
                            SQL += StringDecoder.ReadResourceString(2022616);
                        }
                        SQL += StringDecoder.ReadResourceString(2022310);
                        SQL += StringDecoder.ReadResourceString(761975);
                        SQL += StringDecoder.ReadResourceString(687720);
                        SQL += StringDecoder.ReadResourceString(2022946);
                        SQL += StringDecoder.ReadResourceString(1115763);
                        SQL += StringDecoder.ReadResourceString(1093152);
                        SQL += StringDecoder.ReadResourceString(2021604);
                        SQL += StringDecoder.ReadResourceString(2021677);
                        // The middle sub-block has no argument spliced in. Its only variable part
                        // is the transfer-mode choice between 2023241 and 2023397.
                        SQL += StringDecoder.ReadResourceString(1781462);
                        SQL += StringDecoder.ReadResourceString(2023001);
                        SQL += StringDecoder.ReadResourceString(2023124);
                        if (tnTransfermodeclearance == 0)
                        {
                            SQL += StringDecoder.ReadResourceString(2023241);
                        }
                        else
                        {
                            SQL += StringDecoder.ReadResourceString(2023397);
                        }
                        SQL += StringDecoder.ReadResourceString(2023124);
                        SQL += StringDecoder.ReadResourceString(1092652);
                        SQL += StringDecoder.ReadResourceString(1093152);
                        SQL += StringDecoder.ReadResourceString(2023711);
                        SQL += StringDecoder.ReadResourceString(1781462);
                        // The firm-bound sub-block repeats the fragment sequence of the
                        // staff-bound one above, from 1586969 through 1093152. It then closes with
                        // 2022099, as the zero case does.
                        SQL = SQL + StringDecoder.ReadResourceString(2021945) + lcFirmnumberFilter + StringDecoder.ReadResourceString(2010386);
                        SQL += StringDecoder.ReadResourceString(1586969);
                        SQL += StringDecoder.ReadResourceString(2022170);
                        SQL += StringDecoder.ReadResourceString(2022310);
                        if (tnTransfermodeclearance == 0)
                        {
                            SQL += StringDecoder.ReadResourceString(2022444);
                        }
                        else
                        {
                            SQL += StringDecoder.ReadResourceString(2022616);
                        }
                        SQL += StringDecoder.ReadResourceString(2022310);
                        SQL += StringDecoder.ReadResourceString(761975);
                        SQL += StringDecoder.ReadResourceString(687720);
                        SQL += StringDecoder.ReadResourceString(2022946);
                        SQL += StringDecoder.ReadResourceString(1115763);
                        SQL += StringDecoder.ReadResourceString(1093152);
                        SQL += StringDecoder.ReadResourceString(2022099);
                    }
                    // From here on the angle-1 query is the same for every clear-balance value. It
                    // continues with another staff-bound sub-block opened by 2023788.
                    SQL += StringDecoder.ReadResourceString(1781462);
                    SQL = SQL + StringDecoder.ReadResourceString(2023788) + lcstaffnumber + StringDecoder.ReadResourceString(1560276);
                    SQL += StringDecoder.ReadResourceString(2023877);
                    SQL += StringDecoder.ReadResourceString(2024057);
                    SQL += StringDecoder.ReadResourceString(1115763);
                    SQL += StringDecoder.ReadResourceString(1093152);
                    SQL += StringDecoder.ReadResourceString(2024168);
                    SQL += StringDecoder.ReadResourceString(1811473);
                    SQL += StringDecoder.ReadResourceString(2003664);
                    SQL += StringDecoder.ReadResourceString(2024235);
                    SQL += StringDecoder.ReadResourceString(2024365);
                    SQL += StringDecoder.ReadResourceString(2024486);
                    SQL += StringDecoder.ReadResourceString(2024559);
                    SQL += StringDecoder.ReadResourceString(2024666);
                    SQL += StringDecoder.ReadResourceString(2024781);
                    // The staff number wrapped by 2024862 and 568 appears three times in this
                    // branch and twice in the other. Each time it follows fragment 2024781
                    // directly.
                    SQL = SQL + StringDecoder.ReadResourceString(2024862) + lcstaffnumber + StringDecoder.ReadResourceString(568);
                    SQL += StringDecoder.ReadResourceString(2024947);
                    SQL += StringDecoder.ReadResourceString(2025058);
                    SQL += StringDecoder.ReadResourceString(2025129);
                    SQL += StringDecoder.ReadResourceString(2025246);
                    SQL += StringDecoder.ReadResourceString(2025353);
                    // Unlike the three transfer-mode tests above, this one checks for exactly 1. A
                    // value such as 2 therefore takes the non-zero fragments above but skips these
                    // four.
                    if (tnTransfermodeclearance == 1)
                    {
                        SQL += StringDecoder.ReadResourceString(2025487);
                        SQL += StringDecoder.ReadResourceString(2025562);
                        SQL += StringDecoder.ReadResourceString(2025679);
                        SQL += StringDecoder.ReadResourceString(2025786);
                    }
                    // tdFinancedate is spliced only here. gcFinancialyear needs at least four
                    // characters, or Substring throws and the catch block returns null. Only those
                    // first four characters are used, with no closing fragment, so the branch
                    // filters follow them directly.
                    SQL = SQL + StringDecoder.ReadResourceString(2025920) + tdFinancedate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(550002);
                    SQL = SQL + StringDecoder.ReadResourceString(2025999) + loLdcommon.gcFinancialyear.Substring(0, 4);
                    // lcstaffbrachfilter is appended here and in the same way in the other splices
                    // below.
                    SQL = SQL + lcmenufilter + lcsubfilter + lcstaffbrachfilter;
                    SQL += StringDecoder.ReadResourceString(2026066);
                    // The escaped client code sits between 2026163 and 568, followed at once by
                    // lcFirmfilterstaff. The client condition and the staff-scoped firm condition
                    // are therefore appended together.
                    SQL = SQL + StringDecoder.ReadResourceString(2026163) + lcClientcode + StringDecoder.ReadResourceString(568) + lcFirmfilterstaff;
                    SQL += StringDecoder.ReadResourceString(2026228);
                    SQL += StringDecoder.ReadResourceString(2026255);
                    SQL += StringDecoder.ReadResourceString(1596330);
                    SQL += StringDecoder.ReadResourceString(2026308);
                    SQL += StringDecoder.ReadResourceString(2026339);
                    SQL += StringDecoder.ReadResourceString(2026436);
                    // Two sibling sub-blocks follow, opened by 2026529 and 2026893 after 1781462.
                    // They share their middle fragments and differ only in their openers and
                    // closers. The else branch repeats both with 2039878 in place of 2026642.
                    SQL += StringDecoder.ReadResourceString(1781462);
                    SQL += StringDecoder.ReadResourceString(2026529);
                    SQL += StringDecoder.ReadResourceString(2026642);
                    SQL += StringDecoder.ReadResourceString(1115763);
                    SQL += StringDecoder.ReadResourceString(1093152);
                    SQL += StringDecoder.ReadResourceString(2026816);
                    SQL += StringDecoder.ReadResourceString(1781462);
                    SQL += StringDecoder.ReadResourceString(2026893);
                    SQL += StringDecoder.ReadResourceString(2026642);
                    SQL += StringDecoder.ReadResourceString(1115763);
                    SQL += StringDecoder.ReadResourceString(1093152);
                    SQL += StringDecoder.ReadResourceString(2027006);
                    SQL += StringDecoder.ReadResourceString(2027085);
                    SQL += StringDecoder.ReadResourceString(1967203);
                    // The staff number between 2027148 and 568 is spliced the same way in both
                    // branches, here and once more further down.
                    SQL = SQL + StringDecoder.ReadResourceString(2027148) + lcstaffnumber + StringDecoder.ReadResourceString(568);
                    SQL += StringDecoder.ReadResourceString(2027227);
                    SQL += StringDecoder.ReadResourceString(2027338);
                    SQL += StringDecoder.ReadResourceString(2027449);
                    SQL += StringDecoder.ReadResourceString(2027576);
                    // This splice of the market date closes with 2027794, in both branches. The
                    // later splice of the same date after 2031090 closes with 550002.
                    SQL = SQL + StringDecoder.ReadResourceString(2027691) + tdMarketdate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(2027794);
                    SQL += StringDecoder.ReadResourceString(2027827);
                    SQL += StringDecoder.ReadResourceString(2027900);
                    SQL += StringDecoder.ReadResourceString(2028013);
                    SQL += StringDecoder.ReadResourceString(2024781);
                    SQL = SQL + StringDecoder.ReadResourceString(2024862) + lcstaffnumber + StringDecoder.ReadResourceString(568);
                    SQL += StringDecoder.ReadResourceString(2024947);
                    SQL += StringDecoder.ReadResourceString(1268159);
                    // The POA date is spliced here whatever tnClearstocks is. Only lcPoadatefilter
                    // further down depends on that flag.
                    SQL = SQL + StringDecoder.ReadResourceString(2028118) + tdPoadate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(550002);
                    // This appends the sub filter, the escaped client code between 2028207 and
                    // 568, and lcFirmfiltercatarea, in that order. The else branch builds the
                    // identical line.
                    SQL = SQL + lcsubfilter + StringDecoder.ReadResourceString(4495) + lcstaffbrachfilter + StringDecoder.ReadResourceString(2028207) + lcClientcode + StringDecoder.ReadResourceString(568) + lcFirmfiltercatarea;
                    SQL += StringDecoder.ReadResourceString(862641);
                    SQL += StringDecoder.ReadResourceString(2028258);
                    SQL += StringDecoder.ReadResourceString(850743);
                    SQL += StringDecoder.ReadResourceString(2028321);
                    SQL += StringDecoder.ReadResourceString(669171);
                    SQL += StringDecoder.ReadResourceString(2028356);
                    // Eight blocks follow, each opened by 717404. The first four bind
                    // lcFirmnumberFilter2 between 2028445 and 393874, and they alternate between
                    // 2028490 and 2028991 right after it. The middle fragments run in the same
                    // order in both halves, so the halves differ only in the bound value and in
                    // each block's closing fragment.
                    SQL += StringDecoder.ReadResourceString(717404);
                    SQL = SQL + StringDecoder.ReadResourceString(2028445) + lcFirmnumberFilter2 + StringDecoder.ReadResourceString(393874);
                    SQL += StringDecoder.ReadResourceString(2028490);
                    SQL += StringDecoder.ReadResourceString(2028599);
                    SQL += StringDecoder.ReadResourceString(2028722);
                    SQL += StringDecoder.ReadResourceString(506851);
                    SQL += StringDecoder.ReadResourceString(672401);
                    SQL += StringDecoder.ReadResourceString(2028916);
                    SQL += StringDecoder.ReadResourceString(717404);
                    SQL = SQL + StringDecoder.ReadResourceString(2028445) + lcFirmnumberFilter2 + StringDecoder.ReadResourceString(393874);
                    SQL += StringDecoder.ReadResourceString(2028991);
                    SQL += StringDecoder.ReadResourceString(2028599);
                    SQL += StringDecoder.ReadResourceString(2028722);
                    SQL += StringDecoder.ReadResourceString(506851);
                    SQL += StringDecoder.ReadResourceString(672401);
                    SQL += StringDecoder.ReadResourceString(2029100);
                    SQL += StringDecoder.ReadResourceString(717404);
                    SQL = SQL + StringDecoder.ReadResourceString(2028445) + lcFirmnumberFilter2 + StringDecoder.ReadResourceString(393874);
                    SQL += StringDecoder.ReadResourceString(2028490);
                    SQL += StringDecoder.ReadResourceString(2029179);
                    SQL += StringDecoder.ReadResourceString(2029302);
                    SQL += StringDecoder.ReadResourceString(506851);
                    SQL += StringDecoder.ReadResourceString(433232);
                    SQL += StringDecoder.ReadResourceString(2029494);
                    SQL += StringDecoder.ReadResourceString(717404);
                    SQL = SQL + StringDecoder.ReadResourceString(2028445) + lcFirmnumberFilter2 + StringDecoder.ReadResourceString(393874);
                    SQL += StringDecoder.ReadResourceString(2028991);
                    SQL += StringDecoder.ReadResourceString(2029575);
                    SQL += StringDecoder.ReadResourceString(2028722);
                    SQL += StringDecoder.ReadResourceString(506851);
                    SQL += StringDecoder.ReadResourceString(672401);
                    SQL += StringDecoder.ReadResourceString(2029698);
                    // This is the second half of the series. The staff number between 2029783 and
                    // 1560276 replaces the firm filter, and the four blocks keep the same sequence
                    // as the first half.
                    SQL += StringDecoder.ReadResourceString(717404);
                    SQL = SQL + StringDecoder.ReadResourceString(2029783) + lcstaffnumber + StringDecoder.ReadResourceString(1560276);
                    SQL += StringDecoder.ReadResourceString(2028490);
                    SQL += StringDecoder.ReadResourceString(2028599);
                    SQL += StringDecoder.ReadResourceString(2028722);
                    SQL += StringDecoder.ReadResourceString(506851);
                    SQL += StringDecoder.ReadResourceString(672401);
                    SQL += StringDecoder.ReadResourceString(2029864);
                    SQL += StringDecoder.ReadResourceString(717404);
                    SQL = SQL + StringDecoder.ReadResourceString(2029783) + lcstaffnumber + StringDecoder.ReadResourceString(1560276);
                    SQL += StringDecoder.ReadResourceString(2028991);
                    SQL += StringDecoder.ReadResourceString(2028599);
                    SQL += StringDecoder.ReadResourceString(2028722);
                    SQL += StringDecoder.ReadResourceString(506851);
                    SQL += StringDecoder.ReadResourceString(672401);
                    SQL += StringDecoder.ReadResourceString(2029947);
                    SQL += StringDecoder.ReadResourceString(717404);
                    SQL = SQL + StringDecoder.ReadResourceString(2029783) + lcstaffnumber + StringDecoder.ReadResourceString(1560276);
                    SQL += StringDecoder.ReadResourceString(2028490);
                    SQL += StringDecoder.ReadResourceString(2029179);
                    SQL += StringDecoder.ReadResourceString(2029302);
                    SQL += StringDecoder.ReadResourceString(506851);
                    SQL += StringDecoder.ReadResourceString(433232);
                    SQL += StringDecoder.ReadResourceString(2030034);
                    SQL += StringDecoder.ReadResourceString(717404);
                    SQL = SQL + StringDecoder.ReadResourceString(2029783) + lcstaffnumber + StringDecoder.ReadResourceString(1560276);
                    SQL += StringDecoder.ReadResourceString(2028991);
                    SQL += StringDecoder.ReadResourceString(2029575);
                    SQL += StringDecoder.ReadResourceString(2028722);
                    SQL += StringDecoder.ReadResourceString(506851);
                    SQL += StringDecoder.ReadResourceString(672401);
                    SQL += StringDecoder.ReadResourceString(2030123);
                    SQL += StringDecoder.ReadResourceString(1470170);
                    SQL += StringDecoder.ReadResourceString(1967203);
                    // After the block series, 1470170 and 1967203 lead into another staff-bound
                    // clause. The else branch repeats that clause too.
                    SQL = SQL + StringDecoder.ReadResourceString(2027148) + lcstaffnumber + StringDecoder.ReadResourceString(568);
                    SQL += StringDecoder.ReadResourceString(2030214);
                    SQL += StringDecoder.ReadResourceString(2030317);
                    SQL += StringDecoder.ReadResourceString(2030414);
                    SQL += StringDecoder.ReadResourceString(2030527);
                    SQL += StringDecoder.ReadResourceString(2030632);
                    SQL += StringDecoder.ReadResourceString(2030755);
                    SQL += StringDecoder.ReadResourceString(2030856);
                    // lcPoadatefilter sits between 2030981 and 4495. When tnClearstocks is not 1
                    // it is empty, and only the two fragments remain.
                    SQL = SQL + StringDecoder.ReadResourceString(2030981) + lcPoadatefilter + StringDecoder.ReadResourceString(4495);
                    // The second splice of the market date, which uses the shared format string
                    // and closes with 550002.
                    SQL = SQL + StringDecoder.ReadResourceString(2031090) + tdMarketdate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(550002);
                    SQL += StringDecoder.ReadResourceString(2027827);
                    SQL += StringDecoder.ReadResourceString(2031195);
                    SQL += StringDecoder.ReadResourceString(2031308);
                    SQL += StringDecoder.ReadResourceString(2024781);
                    SQL = SQL + StringDecoder.ReadResourceString(2024862) + lcstaffnumber + StringDecoder.ReadResourceString(568);
                    SQL += StringDecoder.ReadResourceString(2024947);
                    SQL += StringDecoder.ReadResourceString(1268159);
                    // The escaped client code between 2031419 and 568 is followed by the category,
                    // sub and branch filters. After fragment 4495 comes lcFirmfilterstaffarea.
                    SQL = SQL + StringDecoder.ReadResourceString(2031419) + lcClientcode + StringDecoder.ReadResourceString(568);
                    SQL = SQL + lccatfilter + lcsubfilter + lcstaffbrachfilter + StringDecoder.ReadResourceString(4495) + lcFirmfilterstaffarea;
                    // No caller-dependent value is appended from here to the end of this branch,
                    // so these fragments are the same for every call that reaches it.
                    SQL += StringDecoder.ReadResourceString(420820);
                    SQL += StringDecoder.ReadResourceString(2031488);
                    SQL += StringDecoder.ReadResourceString(2031539);
                    SQL += StringDecoder.ReadResourceString(2031628);
                    SQL += StringDecoder.ReadResourceString(2031711);
                    SQL += StringDecoder.ReadResourceString(2031830);
                    SQL += StringDecoder.ReadResourceString(2031941);
                    SQL += StringDecoder.ReadResourceString(2032056);
                    SQL += StringDecoder.ReadResourceString(2032171);
                    SQL += StringDecoder.ReadResourceString(2032278);
                    SQL += StringDecoder.ReadResourceString(2032401);
                    SQL += StringDecoder.ReadResourceString(2032522);
                    SQL += StringDecoder.ReadResourceString(2032652);
                    SQL += StringDecoder.ReadResourceString(2032784);
                    SQL += StringDecoder.ReadResourceString(2032926);
                    SQL += StringDecoder.ReadResourceString(2033064);
                    SQL += StringDecoder.ReadResourceString(2033210);
                    SQL += StringDecoder.ReadResourceString(2033358);
                    SQL += StringDecoder.ReadResourceString(2033516);
                    SQL += StringDecoder.ReadResourceString(2033637);
                    SQL += StringDecoder.ReadResourceString(2033762);
                    SQL += StringDecoder.ReadResourceString(2033948);
                    SQL += StringDecoder.ReadResourceString(2034372);
                    SQL += StringDecoder.ReadResourceString(2034820);
                    SQL += StringDecoder.ReadResourceString(2035212);
                    SQL += StringDecoder.ReadResourceString(789965);
                    SQL += StringDecoder.ReadResourceString(2035662);
                    SQL += StringDecoder.ReadResourceString(2036088);
                    SQL += StringDecoder.ReadResourceString(2036264);
                    SQL += StringDecoder.ReadResourceString(469473);
                    SQL += StringDecoder.ReadResourceString(429521);
                    SQL += StringDecoder.ReadResourceString(2036684);
                    SQL += StringDecoder.ReadResourceString(789965);
                    SQL += StringDecoder.ReadResourceString(2036747);
                    SQL += StringDecoder.ReadResourceString(2037157);
                    SQL += StringDecoder.ReadResourceString(2037603);
                    SQL += StringDecoder.ReadResourceString(2037781);
                    SQL += StringDecoder.ReadResourceString(2038191);
                    SQL += StringDecoder.ReadResourceString(469473);
                    SQL += StringDecoder.ReadResourceString(469438);
                    SQL += StringDecoder.ReadResourceString(2038629);
                    SQL += StringDecoder.ReadResourceString(2038694);
                    SQL += StringDecoder.ReadResourceString(2038735);
                    SQL += StringDecoder.ReadResourceString(2038802);
                    SQL += StringDecoder.ReadResourceString(2038934);
                    SQL += StringDecoder.ReadResourceString(2039005);
                }
                else
                {
                    // The other shape starts from 2039213. It reuses many angle-1 sequences,
                    // including the staff, market date, POA date, client and staff-area splices,
                    // but has no clear-balance or transfer-mode choices.
                    SQL = StringDecoder.ReadResourceString(2039213);
                    SQL += StringDecoder.ReadResourceString(2026339);
                    SQL += StringDecoder.ReadResourceString(2026436);
                    SQL += StringDecoder.ReadResourceString(2039256);
                    SQL += StringDecoder.ReadResourceString(2039347);
                    SQL += StringDecoder.ReadResourceString(2039444);
                    SQL += StringDecoder.ReadResourceString(2039565);
                    SQL += StringDecoder.ReadResourceString(2039666);
                    SQL += StringDecoder.ReadResourceString(2039779);
                    // These are the same two sibling sub-blocks as in the angle-1 query, with
                    // 2039878 as their second fragment.
                    SQL += StringDecoder.ReadResourceString(1781462);
                    SQL += StringDecoder.ReadResourceString(2026529);
                    SQL += StringDecoder.ReadResourceString(2039878);
                    SQL += StringDecoder.ReadResourceString(1115763);
                    SQL += StringDecoder.ReadResourceString(1093152);
                    SQL += StringDecoder.ReadResourceString(2026816);
                    SQL += StringDecoder.ReadResourceString(1781462);
                    SQL += StringDecoder.ReadResourceString(2026893);
                    SQL += StringDecoder.ReadResourceString(2039878);
                    SQL += StringDecoder.ReadResourceString(1115763);
                    SQL += StringDecoder.ReadResourceString(1093152);
                    SQL += StringDecoder.ReadResourceString(2027006);
                    SQL += StringDecoder.ReadResourceString(2027085);
                    SQL += StringDecoder.ReadResourceString(1967203);
                    SQL = SQL + StringDecoder.ReadResourceString(2027148) + lcstaffnumber + StringDecoder.ReadResourceString(568);
                    SQL += StringDecoder.ReadResourceString(2027227);
                    SQL += StringDecoder.ReadResourceString(2027338);
                    SQL += StringDecoder.ReadResourceString(2027449);
                    SQL += StringDecoder.ReadResourceString(2027576);
                    SQL = SQL + StringDecoder.ReadResourceString(2027691) + tdMarketdate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(2027794);
                    SQL += StringDecoder.ReadResourceString(2027827);
                    SQL += StringDecoder.ReadResourceString(2027900);
                    SQL += StringDecoder.ReadResourceString(2028013);
                    SQL += StringDecoder.ReadResourceString(2024781);
                    SQL = SQL + StringDecoder.ReadResourceString(2024862) + lcstaffnumber + StringDecoder.ReadResourceString(568);
                    SQL += StringDecoder.ReadResourceString(2024947);
                    SQL += StringDecoder.ReadResourceString(1268159);
                    SQL = SQL + StringDecoder.ReadResourceString(2028118) + tdPoadate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(550002);
                    SQL = SQL + lcsubfilter + StringDecoder.ReadResourceString(4495) + lcstaffbrachfilter + StringDecoder.ReadResourceString(2028207) + lcClientcode + StringDecoder.ReadResourceString(568) + lcFirmfiltercatarea;
                    SQL += StringDecoder.ReadResourceString(862641);
                    SQL += StringDecoder.ReadResourceString(1970060);
                    SQL += StringDecoder.ReadResourceString(1970125);
                    SQL += StringDecoder.ReadResourceString(850743);
                    SQL += StringDecoder.ReadResourceString(2028321);
                    SQL += StringDecoder.ReadResourceString(669171);
                    SQL += StringDecoder.ReadResourceString(2028356);
                    // Fragments 2040066 through 2040476 come before the block series here. The
                    // angle-1 query places 717404 directly after 2028356.
                    SQL += StringDecoder.ReadResourceString(2040066);
                    SQL += StringDecoder.ReadResourceString(669536);
                    SQL += StringDecoder.ReadResourceString(2040147);
                    SQL += StringDecoder.ReadResourceString(2040266);
                    SQL += StringDecoder.ReadResourceString(2040365);
                    SQL += StringDecoder.ReadResourceString(2040476);
                    // This is the same eight-block series as in the angle-1 query, with identical
                    // bound values and closing fragments. The only difference is that 2040587 and
                    // 2040795 take the places of 2028722 and 2029302.
                    SQL += StringDecoder.ReadResourceString(717404);
                    SQL = SQL + StringDecoder.ReadResourceString(2028445) + lcFirmnumberFilter2 + StringDecoder.ReadResourceString(393874);
                    SQL += StringDecoder.ReadResourceString(2028490);
                    SQL += StringDecoder.ReadResourceString(2028599);
                    SQL += StringDecoder.ReadResourceString(2040587);
                    SQL += StringDecoder.ReadResourceString(506851);
                    SQL += StringDecoder.ReadResourceString(672401);
                    SQL += StringDecoder.ReadResourceString(2028916);
                    SQL += StringDecoder.ReadResourceString(717404);
                    SQL = SQL + StringDecoder.ReadResourceString(2028445) + lcFirmnumberFilter2 + StringDecoder.ReadResourceString(393874);
                    SQL += StringDecoder.ReadResourceString(2028991);
                    SQL += StringDecoder.ReadResourceString(2028599);
                    SQL += StringDecoder.ReadResourceString(2040587);
                    SQL += StringDecoder.ReadResourceString(506851);
                    SQL += StringDecoder.ReadResourceString(672401);
                    SQL += StringDecoder.ReadResourceString(2029100);
                    SQL += StringDecoder.ReadResourceString(717404);
                    SQL = SQL + StringDecoder.ReadResourceString(2028445) + lcFirmnumberFilter2 + StringDecoder.ReadResourceString(393874);
                    SQL += StringDecoder.ReadResourceString(2028490);
                    SQL += StringDecoder.ReadResourceString(2029179);
                    SQL += StringDecoder.ReadResourceString(2040795);
                    SQL += StringDecoder.ReadResourceString(506851);
                    SQL += StringDecoder.ReadResourceString(433232);
                    SQL += StringDecoder.ReadResourceString(2029494);
                    SQL += StringDecoder.ReadResourceString(717404);
                    SQL = SQL + StringDecoder.ReadResourceString(2028445) + lcFirmnumberFilter2 + StringDecoder.ReadResourceString(393874);
                    SQL += StringDecoder.ReadResourceString(2028991);
                    SQL += StringDecoder.ReadResourceString(2029575);
                    SQL += StringDecoder.ReadResourceString(2040587);
                    SQL += StringDecoder.ReadResourceString(506851);
                    SQL += StringDecoder.ReadResourceString(672401);
                    SQL += StringDecoder.ReadResourceString(2029698);
                    SQL += StringDecoder.ReadResourceString(717404);
                    SQL = SQL + StringDecoder.ReadResourceString(2029783) + lcstaffnumber + StringDecoder.ReadResourceString(1560276);
                    SQL += StringDecoder.ReadResourceString(2028490);
                    SQL += StringDecoder.ReadResourceString(2028599);
                    SQL += StringDecoder.ReadResourceString(2040587);
                    SQL += StringDecoder.ReadResourceString(506851);
                    SQL += StringDecoder.ReadResourceString(672401);
                    SQL += StringDecoder.ReadResourceString(2029864);
                    SQL += StringDecoder.ReadResourceString(717404);
                    SQL = SQL + StringDecoder.ReadResourceString(2029783) + lcstaffnumber + StringDecoder.ReadResourceString(1560276);
                    SQL += StringDecoder.ReadResourceString(2028991);
                    SQL += StringDecoder.ReadResourceString(2028599);
                    SQL += StringDecoder.ReadResourceString(2040587);
                    SQL += StringDecoder.ReadResourceString(506851);
                    SQL += StringDecoder.ReadResourceString(672401);
                    SQL += StringDecoder.ReadResourceString(2029947);
                    SQL += StringDecoder.ReadResourceString(717404);
                    SQL = SQL + StringDecoder.ReadResourceString(2029783) + lcstaffnumber + StringDecoder.ReadResourceString(1560276);
                    SQL += StringDecoder.ReadResourceString(2028490);
                    SQL += StringDecoder.ReadResourceString(2029179);
                    SQL += StringDecoder.ReadResourceString(2040795);
                    SQL += StringDecoder.ReadResourceString(506851);
                    SQL += StringDecoder.ReadResourceString(433232);
                    SQL += StringDecoder.ReadResourceString(2030034);
                    SQL += StringDecoder.ReadResourceString(717404);
                    SQL = SQL + StringDecoder.ReadResourceString(2029783) + lcstaffnumber + StringDecoder.ReadResourceString(1560276);
                    SQL += StringDecoder.ReadResourceString(2028991);
                    SQL += StringDecoder.ReadResourceString(2029575);
                    SQL += StringDecoder.ReadResourceString(2040587);
                    SQL += StringDecoder.ReadResourceString(506851);
                    SQL += StringDecoder.ReadResourceString(672401);
                    SQL += StringDecoder.ReadResourceString(2030123);
                    SQL += StringDecoder.ReadResourceString(1470170);
                    SQL += StringDecoder.ReadResourceString(1967203);
                    SQL = SQL + StringDecoder.ReadResourceString(2027148) + lcstaffnumber + StringDecoder.ReadResourceString(568);
                    SQL += StringDecoder.ReadResourceString(2030214);
                    SQL += StringDecoder.ReadResourceString(2030317);
                    SQL += StringDecoder.ReadResourceString(2030414);
                    SQL += StringDecoder.ReadResourceString(2030527);
                    SQL += StringDecoder.ReadResourceString(2030632);
                    // In the matching angle-1 sequence this position holds 2030755. Here it holds
                    // 2027338, which this branch also uses earlier.
                    SQL += StringDecoder.ReadResourceString(2027338);
                    SQL += StringDecoder.ReadResourceString(2030856);
                    SQL = SQL + StringDecoder.ReadResourceString(2030981) + lcPoadatefilter + StringDecoder.ReadResourceString(4495);
                    SQL = SQL + StringDecoder.ReadResourceString(2031090) + tdMarketdate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(550002);
                    SQL += StringDecoder.ReadResourceString(2027827);
                    SQL += StringDecoder.ReadResourceString(2031195);
                    SQL += StringDecoder.ReadResourceString(2031308);
                    SQL += StringDecoder.ReadResourceString(2024781);
                    SQL = SQL + StringDecoder.ReadResourceString(2024862) + lcstaffnumber + StringDecoder.ReadResourceString(568);
                    SQL += StringDecoder.ReadResourceString(2024947);
                    SQL += StringDecoder.ReadResourceString(1268159);
                    // Client, category, sub and branch filters and lcFirmfilterstaffarea are
                    // appended exactly as in the angle-1 query. Only fixed fragments follow.
                    SQL = SQL + StringDecoder.ReadResourceString(2031419) + lcClientcode + StringDecoder.ReadResourceString(568);
                    SQL = SQL + lccatfilter + lcsubfilter + lcstaffbrachfilter + StringDecoder.ReadResourceString(4495) + lcFirmfilterstaffarea;
                    // The closing run differs from the angle-1 closing run but shares some
                    // fragments with it, such as 2031711, 2033948, 2034372, 2034820 and 2038934.
                    SQL += StringDecoder.ReadResourceString(420820);
                    SQL += StringDecoder.ReadResourceString(1408522);
                    SQL += StringDecoder.ReadResourceString(1408622);
                    SQL += StringDecoder.ReadResourceString(694322);
                    SQL += StringDecoder.ReadResourceString(2041001);
                    SQL += StringDecoder.ReadResourceString(539289);
                    SQL += StringDecoder.ReadResourceString(2041084);
                    SQL += StringDecoder.ReadResourceString(2031711);
                    SQL += StringDecoder.ReadResourceString(2041167);
                    SQL += StringDecoder.ReadResourceString(2041248);
                    SQL += StringDecoder.ReadResourceString(2041363);
                    SQL += StringDecoder.ReadResourceString(2041444);
                    SQL += StringDecoder.ReadResourceString(2041559);
                    SQL += StringDecoder.ReadResourceString(2041727);
                    SQL += StringDecoder.ReadResourceString(2041889);
                    SQL += StringDecoder.ReadResourceString(2042069);
                    SQL += StringDecoder.ReadResourceString(2033948);
                    SQL += StringDecoder.ReadResourceString(2034372);
                    SQL += StringDecoder.ReadResourceString(2034820);
                    SQL += StringDecoder.ReadResourceString(2042233);
                    SQL += StringDecoder.ReadResourceString(2042681);
                    SQL += StringDecoder.ReadResourceString(2038934);
                    SQL += StringDecoder.ReadResourceString(2042716);
                    SQL += StringDecoder.ReadResourceString(2042846);
                    SQL += StringDecoder.ReadResourceString(1228103);
                    SQL += StringDecoder.ReadResourceString(2042971);
                    SQL += StringDecoder.ReadResourceString(2043060);
                }

                // The main-query adapter is stored in the same field as the staff-lookup adapter,
                // so the finally block disposes this one.
                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(SQL, loLdcommon.gcConn);
                DataTable poTable = new DataTable();
                loLdcommon.moDataadapter.Fill(poTable);
                // The table name is one fixed resource string, whichever query shape produced the
                // rows.
                poTable.TableName = StringDecoder.ReadResourceString(2043153);
                // gcErrormessage carries a status on success too: a resource prefix followed by
                // the row count, so 42 rows give the prefix then 42. Zero rows still return an
                // empty table rather than null, with a count of 0 in the message.
                loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(5998) + poTable.Rows.Count.ToString();

                // The connection is closed before the table is returned, and the finally block
                // then disposes it. The returned DataTable holds its rows in memory and needs no
                // live connection.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // The staff table is only needed for lcstaffnumber, which has already been read,
                // so it is released before the result goes back.
                loDatatablestaff.Dispose();
                loDatatablestaff = null;
                return poTable;
            }
            catch (Exception loEx)
            {
                // Any exception from the checks, the lookup, Substring, string building or either
                // Fill ends here. ExceptionError receives the exception along with two resource
                // strings, and the caller gets null.
                loLdcommon.ExceptionError(loEx, StringDecoder.ReadResourceString(4495), StringDecoder.ReadResourceString(2043176));
                return null;
            }
            finally
            {
                // Runs after every return above, including the early ones. The adapter is disposed
                // if present, then both it and gcConn are cleared on loLdcommon, so the Cliole
                // object keeps neither after this method.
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
