/*
 * Builds one large Oracle query from the caller's filter strings, runs it, and rescales four
 * amount columns before returning the result as a DataTable. The single method first checks the
 * shared connection and the process bitness. It then turns the client, scrip, branch and
 * settlement filters into clauses for the cash and FO parts, as the parameters name them, and
 * appends a long fixed sequence of looked-up text fragments with those clauses and two flag values
 * spliced in. The Cliole argument is shared state: it supplies the connection, branch code and
 * firm number, holds the adapter, and receives a message on every null return. Whether its
 * connection is closed and disposed depends on the name of the method that called this one.
 */
namespace clientlevel.Thinclientlevel {
    using BLL;
    using EncodedStrings;
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using Oracle.ManagedDataAccess.Client;
    
    
    public partial class Clientlogin : BllDisposable {
        
        /// <summary>
        /// Returns the filled and rescaled table, or null after writing a reason to
        /// loLdcommon.gcErrormessage. tnAngleselection matters only when it is 2 or 3: 3 picks the
        /// second set of having clauses, 2 swaps or adds query fragments at five places, and any
        /// other value takes the default path in both. tcClientfilter and tcFoTransactiontype must
        /// be non-null. A null makes Replace or Trim throw, and the catch block turns that into a
        /// logged error and a null result.
        /// </summary>
        public DataTable cashplusfonetoutstandingposition(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, Cliole loLdcommon, string tcNotionalfilter, bool tlIncludebf, string tcSortorder, int tnAscdesc) {
            // Grows only by appending looked-up fragments in a fixed order, and its final text
            // goes unchanged to the Oracle adapter, so the position of every append is part of the
            // statement.
            string lcSqlCommand = string.Empty;
            string lcFirstflag;
            string lcSecondflag;
            string lcFoclientfilter;
            string lcCashclientfilter;
            string lcFoscripfilter;
            string lcCashscripfilter;
            DataTable loData;
            string lcFohavingclause;
            string lcCashhavingclause;
            string lcCashbranchclause;
            string lcFobranchclause;
            // Every exit, including the early null returns below, passes through the finally
            // block, which may dispose the shared connection depending on who called this method.
            try {
                // Check if the connection is Open or not
                if ((loLdcommon.gcConn.State != ConnectionState.Open)) {
                    // The connection is not open here, so nothing is closed before returning, but
                    // the finally block can still dispose it and clear gcConn.
                    loLdcommon.gcErrormessage = StringLookup.GetString(316466);
                    return null;
                }
                // On a 32-bit operating system this check is skipped entirely; only a 32-bit
                // process running on a 64-bit OS is rejected.
                if (Environment.Is64BitOperatingSystem) {
                    // If so check whether the process is also 64 bit! Else return.
                    if ((Environment.Is64BitProcess == false)) {
                        // Unlike the first check, the connection is open at this point, so it is
                        // closed before the null return.
                        loLdcommon.gcErrormessage = StringLookup.GetString(228);
                        if (loLdcommon.gcConn.State == ConnectionState.Open) {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
                // Rejects the call only when both settlement filters are empty. If just one is
                // empty, it is filled with a default fragment further down. For example, an empty
                // cash filter with a non-empty FO filter passes this test, and the cash filter
                // later becomes lookup 318132.
                if (string.IsNullOrEmpty(tcCashsettlementfilter)) {
                    if (string.IsNullOrEmpty(tcFosettlementfilter)) {
                        // Both settlement filters are missing, so a message is set and the open
                        // connection is closed before returning, as in the bitness check.
                        loLdcommon.gcErrormessage = StringLookup.GetString(316618);
                        if (loLdcommon.gcConn.State == ConnectionState.Open) {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
                // These two values come from the same lookup ids that the transaction-type tests
                // below compare against. They are spliced into the query many times, mostly as a
                // mirrored pair in which each flag appears twice per group.
                lcFirstflag = StringLookup.GetString(316737);
                lcSecondflag = StringLookup.GetString(316742);
                // Single quotes in the client filter are doubled first, so AB'C becomes AB''C.
                // Then one looked-up text is replaced with another, and the result is wrapped in a
                // prefix and the shared closing fragment 26490. The FO and cash versions differ
                // only in prefix and replacement text.
                lcFoclientfilter = StringLookup.GetString(316747) + tcClientfilter.Replace("'", "''").Replace(StringLookup.GetString(31565), StringLookup.GetString(316796)) + StringLookup.GetString(26490);
                lcCashclientfilter = StringLookup.GetString(316843) + tcClientfilter.Replace("'", "''").Replace(StringLookup.GetString(31565), StringLookup.GetString(316888)) + StringLookup.GetString(26490);
                lcFoscripfilter = string.Empty;
                lcCashscripfilter = string.Empty;
                // With an empty scrip filter both scrip clauses stay empty strings, so nothing
                // appears in their place when the clauses are joined later.
                if (!string.IsNullOrEmpty(tcScripfilter)) {
                    // When present, the scrip filter gets a replace-and-wrap step like the client
                    // filter, with its own FO and cash prefixes and replacements and the same
                    // closing fragment.
                    lcFoscripfilter = lcFoscripfilter + StringLookup.GetString(316931) + tcScripfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(316980)) + StringLookup.GetString(26490);
                    lcCashscripfilter = lcCashscripfilter + StringLookup.GetString(317027) + tcScripfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(317072)) + StringLookup.GetString(26490);
                }
                // Created before the query runs so the adapter can fill it. On the no-rows path it
                // is disposed; otherwise the caller receives it as the return value.
                loData = new DataTable();
                // Both having clauses default to empty, and empty is what gets appended when the
                // transaction type matches none of the five recognised values.
                lcFohavingclause = string.Empty;
                lcCashhavingclause = string.Empty;
                // Only the FO transaction type is consulted, and it sets both the FO and the cash
                // having clause. Trim lets values padded with spaces still match. A null here
                // throws into the catch block.
                string lcTransactiontype = tcFoTransactiontype.Trim();
                // Angle 3 and every other angle use separate lookups for the same five transaction
                // types. The first two types set only the FO clause and leave the cash clause
                // empty, and the last three set both. For example, with angle 3 and a type equal
                // to lookup 317115, the FO clause becomes 317272 and the cash clause 317331. Angle
                // 1 with the same type gives 317728 and 317783.
                if ((tnAngleselection == 3)) {
                    if ((lcTransactiontype == StringLookup.GetString(316742))) {
                        lcFohavingclause = StringLookup.GetString(317154);
                    }
                    else if ((lcTransactiontype == StringLookup.GetString(316737))) {
                        lcFohavingclause = StringLookup.GetString(317213);
                    }
                    else if ((lcTransactiontype == StringLookup.GetString(317115))) {
                        lcFohavingclause = StringLookup.GetString(317272);
                        lcCashhavingclause = StringLookup.GetString(317331);
                    }
                    else if ((lcTransactiontype == StringLookup.GetString(317134))) {
                        lcFohavingclause = StringLookup.GetString(317386);
                        lcCashhavingclause = StringLookup.GetString(317445);
                    }
                    else if ((lcTransactiontype == StringLookup.GetString(317141))) {
                        lcFohavingclause = StringLookup.GetString(317500);
                        lcCashhavingclause = StringLookup.GetString(317561);
                    }
                }
                else {
                    // Mirrors the angle-3 chain type for type with different lookups. A
                    // transaction type added to one chain has to be added to the other as well, or
                    // it falls through to empty clauses.
                    if ((lcTransactiontype == StringLookup.GetString(316742))) {
                        lcFohavingclause = StringLookup.GetString(317618);
                    }
                    else if ((lcTransactiontype == StringLookup.GetString(316737))) {
                        lcFohavingclause = StringLookup.GetString(317673);
                    }
                    else if ((lcTransactiontype == StringLookup.GetString(317115))) {
                        lcFohavingclause = StringLookup.GetString(317728);
                        lcCashhavingclause = StringLookup.GetString(317783);
                    }
                    else if ((lcTransactiontype == StringLookup.GetString(317134))) {
                        lcFohavingclause = StringLookup.GetString(317834);
                        lcCashhavingclause = StringLookup.GetString(317889);
                    }
                    else if ((lcTransactiontype == StringLookup.GetString(317141))) {
                        lcFohavingclause = StringLookup.GetString(317940);
                        lcCashhavingclause = StringLookup.GetString(317997);
                    }
                }
                // The branch code from loLdcommon is inserted unchanged between a segment-specific
                // prefix and the closing fragment 893, giving one clause for cash and one for FO.
                // Each clause is appended directly after that segment's scrip clause.
                lcCashbranchclause = StringLookup.GetString(318050) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                lcFobranchclause = StringLookup.GetString(318089) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                // A default replaces only the filter that is empty, because the check above has
                // already returned when both are empty.
                if (string.IsNullOrEmpty(tcCashsettlementfilter)) {
                    tcCashsettlementfilter = StringLookup.GetString(318132);
                }
                if (string.IsNullOrEmpty(tcFosettlementfilter)) {
                    tcFosettlementfilter = StringLookup.GetString(318270);
                }
                // From here the statement is built purely by concatenation. Fragment ids that
                // recur, such as 393204 or the pair 326406 and 393455, add the same text at each
                // spot, so changing one of those lookups changes every place it is used.
                lcSqlCommand = StringLookup.GetString(390778);
                lcSqlCommand += StringLookup.GetString(390873);
                // Angle 2 swaps this fragment for another. The same angle also adds extra
                // fragments at four later spots, so any change to angle-2 handling has to keep all
                // five in agreement.
                if ((tnAngleselection == 2)) {
                    lcSqlCommand += StringLookup.GetString(390962);
                }
                else {
                    lcSqlCommand += StringLookup.GetString(391051);
                }
                lcSqlCommand += StringLookup.GetString(391094);
                lcSqlCommand += StringLookup.GetString(391187);
                lcSqlCommand += StringLookup.GetString(391272);
                lcSqlCommand += StringLookup.GetString(391357);
                lcSqlCommand += StringLookup.GetString(391458);
                lcSqlCommand += StringLookup.GetString(391535);
                lcSqlCommand += StringLookup.GetString(391620);
                lcSqlCommand += StringLookup.GetString(391717);
                lcSqlCommand += StringLookup.GetString(391810);
                lcSqlCommand += StringLookup.GetString(391899);
                lcSqlCommand += StringLookup.GetString(391988);
                lcSqlCommand += StringLookup.GetString(392073);
                lcSqlCommand += StringLookup.GetString(392194);
                lcSqlCommand += StringLookup.GetString(392299);
                lcSqlCommand += StringLookup.GetString(392400);
                lcSqlCommand += StringLookup.GetString(392509);
                lcSqlCommand += StringLookup.GetString(392626);
                lcSqlCommand += StringLookup.GetString(392743);
                lcSqlCommand += StringLookup.GetString(392868);
                lcSqlCommand += StringLookup.GetString(392961);
                lcSqlCommand += StringLookup.GetString(393050);
                lcSqlCommand += StringLookup.GetString(393123);
                // Fragment 393204 closes several similar sub-blocks in this stretch. It appears
                // four times, each time after different leading fragments.
                lcSqlCommand += StringLookup.GetString(393204);
                lcSqlCommand += StringLookup.GetString(393239);
                lcSqlCommand += StringLookup.GetString(393334);
                lcSqlCommand += StringLookup.GetString(326406);
                lcSqlCommand += StringLookup.GetString(393455);
                lcSqlCommand += StringLookup.GetString(393500);
                lcSqlCommand += StringLookup.GetString(393569);
                lcSqlCommand += StringLookup.GetString(393654);
                lcSqlCommand += StringLookup.GetString(393204);
                lcSqlCommand += StringLookup.GetString(393747);
                lcSqlCommand += StringLookup.GetString(393846);
                lcSqlCommand += StringLookup.GetString(326406);
                lcSqlCommand += StringLookup.GetString(393455);
                lcSqlCommand += StringLookup.GetString(393980);
                lcSqlCommand += StringLookup.GetString(394047);
                lcSqlCommand += StringLookup.GetString(394132);
                lcSqlCommand += StringLookup.GetString(393204);
                lcSqlCommand += StringLookup.GetString(394225);
                lcSqlCommand += StringLookup.GetString(394312);
                // The pair 294813 and 334618 is repeated a few lines below; the two sub-blocks
                // differ only in the fragments that lead into them.
                lcSqlCommand += StringLookup.GetString(294813);
                lcSqlCommand += StringLookup.GetString(334618);
                lcSqlCommand += StringLookup.GetString(394433);
                lcSqlCommand += StringLookup.GetString(394486);
                lcSqlCommand += StringLookup.GetString(394563);
                lcSqlCommand += StringLookup.GetString(393204);
                lcSqlCommand += StringLookup.GetString(394648);
                lcSqlCommand += StringLookup.GetString(394733);
                lcSqlCommand += StringLookup.GetString(294813);
                lcSqlCommand += StringLookup.GetString(334618);
                lcSqlCommand += StringLookup.GetString(394846);
                lcSqlCommand += StringLookup.GetString(394897);
                lcSqlCommand += StringLookup.GetString(394990);
                lcSqlCommand += StringLookup.GetString(331893);
                lcSqlCommand += StringLookup.GetString(395126);
                lcSqlCommand += StringLookup.GetString(374090);
                lcSqlCommand += StringLookup.GetString(395342);
                lcSqlCommand += StringLookup.GetString(395441);
                lcSqlCommand += StringLookup.GetString(395623);
                lcSqlCommand += StringLookup.GetString(395441);
                lcSqlCommand += StringLookup.GetString(235607);
                lcSqlCommand += StringLookup.GetString(395722);
                lcSqlCommand += StringLookup.GetString(395817);
                lcSqlCommand += StringLookup.GetString(294813);
                lcSqlCommand += StringLookup.GetString(374090);
                lcSqlCommand += StringLookup.GetString(395854);
                // This run and the next one share their framing fragments 395957, 396012, 396636,
                // 396874, 397611 and 397849 and differ only in two pairs of inner fragments, so an
                // edit to the framing belongs in both.
                lcSqlCommand += StringLookup.GetString(395957);
                lcSqlCommand += StringLookup.GetString(396012);
                lcSqlCommand += StringLookup.GetString(396248);
                lcSqlCommand += StringLookup.GetString(396456);
                lcSqlCommand += StringLookup.GetString(396636);
                lcSqlCommand += StringLookup.GetString(396874);
                lcSqlCommand += StringLookup.GetString(396989);
                lcSqlCommand += StringLookup.GetString(397225);
                lcSqlCommand += StringLookup.GetString(397383);
                lcSqlCommand += StringLookup.GetString(397611);
                lcSqlCommand += StringLookup.GetString(396874);
                lcSqlCommand += StringLookup.GetString(397849);
                lcSqlCommand += StringLookup.GetString(397902);
                lcSqlCommand += StringLookup.GetString(395957);
                lcSqlCommand += StringLookup.GetString(396012);
                lcSqlCommand += StringLookup.GetString(398005);
                lcSqlCommand += StringLookup.GetString(398161);
                lcSqlCommand += StringLookup.GetString(396636);
                lcSqlCommand += StringLookup.GetString(396874);
                lcSqlCommand += StringLookup.GetString(396989);
                lcSqlCommand += StringLookup.GetString(398365);
                lcSqlCommand += StringLookup.GetString(398571);
                lcSqlCommand += StringLookup.GetString(397611);
                lcSqlCommand += StringLookup.GetString(396874);
                lcSqlCommand += StringLookup.GetString(397849);
                lcSqlCommand += StringLookup.GetString(398725);
                lcSqlCommand += StringLookup.GetString(398770);
                lcSqlCommand += StringLookup.GetString(398869);
                lcSqlCommand += StringLookup.GetString(398906);
                lcSqlCommand += StringLookup.GetString(398951);
                lcSqlCommand += StringLookup.GetString(398964);
                lcSqlCommand += StringLookup.GetString(399049);
                lcSqlCommand += StringLookup.GetString(319319);
                // Second angle-2 point. With any other angle the statement goes straight on to the
                // fragments that follow.
                if ((tnAngleselection == 2)) {
                    lcSqlCommand += StringLookup.GetString(399126);
                }
                // The fragments from here on reappear almost unchanged in the cash part, with a
                // few ids swapped for other ones. The stretch from 320230 to 321283 is identical
                // in both parts.
                lcSqlCommand += StringLookup.GetString(319608);
                lcSqlCommand += StringLookup.GetString(319691);
                lcSqlCommand += StringLookup.GetString(319766);
                lcSqlCommand += StringLookup.GetString(319841);
                lcSqlCommand += StringLookup.GetString(319920);
                lcSqlCommand += StringLookup.GetString(319987);
                lcSqlCommand += StringLookup.GetString(320062);
                lcSqlCommand += StringLookup.GetString(399207);
                lcSqlCommand += StringLookup.GetString(320230);
                lcSqlCommand += StringLookup.GetString(320307);
                lcSqlCommand += StringLookup.GetString(320386);
                lcSqlCommand += StringLookup.GetString(320463);
                lcSqlCommand += StringLookup.GetString(320576);
                lcSqlCommand += StringLookup.GetString(320673);
                lcSqlCommand += StringLookup.GetString(320766);
                lcSqlCommand += StringLookup.GetString(320867);
                lcSqlCommand += StringLookup.GetString(320976);
                lcSqlCommand += StringLookup.GetString(321085);
                lcSqlCommand += StringLookup.GetString(399290);
                lcSqlCommand += StringLookup.GetString(321283);
                lcSqlCommand += StringLookup.GetString(321364);
                lcSqlCommand += StringLookup.GetString(399373);
                lcSqlCommand += StringLookup.GetString(399408);
                lcSqlCommand += StringLookup.GetString(399562);
                lcSqlCommand += StringLookup.GetString(249470);
                lcSqlCommand += StringLookup.GetString(399635);
                lcSqlCommand += StringLookup.GetString(399678);
                lcSqlCommand += StringLookup.GetString(399725);
                lcSqlCommand += StringLookup.GetString(399891);
                lcSqlCommand += StringLookup.GetString(250561);
                lcSqlCommand += StringLookup.GetString(399976);
                lcSqlCommand += StringLookup.GetString(400031);
                lcSqlCommand += StringLookup.GetString(399373);
                lcSqlCommand += StringLookup.GetString(400100);
                lcSqlCommand += StringLookup.GetString(400256);
                lcSqlCommand += StringLookup.GetString(326406);
                lcSqlCommand += StringLookup.GetString(393455);
                lcSqlCommand += StringLookup.GetString(400331);
                lcSqlCommand += StringLookup.GetString(322485);
                lcSqlCommand += StringLookup.GetString(400100);
                lcSqlCommand += StringLookup.GetString(400368);
                lcSqlCommand += StringLookup.GetString(326406);
                lcSqlCommand += StringLookup.GetString(393455);
                lcSqlCommand += StringLookup.GetString(399678);
                lcSqlCommand += StringLookup.GetString(400447);
                lcSqlCommand += StringLookup.GetString(333636);
                lcSqlCommand += StringLookup.GetString(332292);
                lcSqlCommand += StringLookup.GetString(332345);
                lcSqlCommand += StringLookup.GetString(400615);
                lcSqlCommand += StringLookup.GetString(400662);
                lcSqlCommand += StringLookup.GetString(399725);
                lcSqlCommand += StringLookup.GetString(400707);
                lcSqlCommand += StringLookup.GetString(250561);
                lcSqlCommand += StringLookup.GetString(399976);
                lcSqlCommand += StringLookup.GetString(400796);
                lcSqlCommand += StringLookup.GetString(400869);
                // Here the flags start to be spliced in five-part groups. A prefix is followed by
                // the first flag, the same prefix by the second flag, then a fixed middle
                // fragment, then a second prefix with the flags in reverse order. The first splice
                // ends with 321846, the inner ones with 321986 and the last with 322344, and in
                // this group 329892 separates the parts.
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(400902) + lcFirstflag + StringLookup.GetString(321846);
                lcSqlCommand += StringLookup.GetString(329892);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(400902) + lcSecondflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(329892);
                lcSqlCommand += StringLookup.GetString(401025);
                lcSqlCommand += StringLookup.GetString(329892);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(401205) + lcSecondflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(329892);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(401205) + lcFirstflag + StringLookup.GetString(322344);
                lcSqlCommand += StringLookup.GetString(329892);
                // 329963 and 330000 follow this group, and they recur at the same point after the
                // matching groups further down.
                lcSqlCommand += StringLookup.GetString(329963);
                lcSqlCommand += StringLookup.GetString(330000);
                lcSqlCommand += StringLookup.GetString(401328);
                lcSqlCommand += StringLookup.GetString(401387);
                // A second five-part group, using 399562 as its separator. The same prefixes and
                // suffixes return later around a different middle fragment, so the two groups have
                // to stay in step when either changes.
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(401424) + lcFirstflag + StringLookup.GetString(321846);
                lcSqlCommand += StringLookup.GetString(399562);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(401424) + lcSecondflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(399562);
                lcSqlCommand += StringLookup.GetString(401549);
                lcSqlCommand += StringLookup.GetString(399562);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(401731) + lcSecondflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(399562);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(401731) + lcFirstflag + StringLookup.GetString(322344);
                lcSqlCommand += StringLookup.GetString(399562);
                lcSqlCommand += StringLookup.GetString(249470);
                lcSqlCommand += StringLookup.GetString(399635);
                lcSqlCommand += StringLookup.GetString(401856);
                lcSqlCommand += StringLookup.GetString(322485);
                lcSqlCommand += StringLookup.GetString(322520);
                lcSqlCommand += StringLookup.GetString(348396);
                // Each flag splice in this block is followed by a six-fragment run: 402037,
                // 402102, an inner fragment, 402371, a second inner fragment, then 402596. Three
                // inner pairs occur: 402225 with 402442, 402911 with 403012, and 403421 with
                // 403567. The position of each splice in the block decides which pair it gets.
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(401895) + lcFirstflag + StringLookup.GetString(321846);
                lcSqlCommand += StringLookup.GetString(402037);
                lcSqlCommand += StringLookup.GetString(402102);
                lcSqlCommand += StringLookup.GetString(402225);
                lcSqlCommand += StringLookup.GetString(402371);
                lcSqlCommand += StringLookup.GetString(402442);
                lcSqlCommand += StringLookup.GetString(402596);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(401895) + lcSecondflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(402037);
                lcSqlCommand += StringLookup.GetString(402102);
                lcSqlCommand += StringLookup.GetString(402225);
                lcSqlCommand += StringLookup.GetString(402371);
                lcSqlCommand += StringLookup.GetString(402442);
                lcSqlCommand += StringLookup.GetString(402596);
                lcSqlCommand += StringLookup.GetString(402659);
                lcSqlCommand += StringLookup.GetString(402037);
                lcSqlCommand += StringLookup.GetString(402102);
                lcSqlCommand += StringLookup.GetString(402911);
                lcSqlCommand += StringLookup.GetString(402371);
                lcSqlCommand += StringLookup.GetString(403012);
                lcSqlCommand += StringLookup.GetString(402596);
                lcSqlCommand += StringLookup.GetString(403121);
                lcSqlCommand += StringLookup.GetString(402037);
                lcSqlCommand += StringLookup.GetString(402102);
                lcSqlCommand += StringLookup.GetString(402911);
                lcSqlCommand += StringLookup.GetString(402371);
                lcSqlCommand += StringLookup.GetString(403012);
                lcSqlCommand += StringLookup.GetString(402596);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(403279) + lcSecondflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(402037);
                lcSqlCommand += StringLookup.GetString(402102);
                lcSqlCommand += StringLookup.GetString(403421);
                lcSqlCommand += StringLookup.GetString(402371);
                lcSqlCommand += StringLookup.GetString(403567);
                lcSqlCommand += StringLookup.GetString(402596);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(403279) + lcFirstflag + StringLookup.GetString(322344);
                lcSqlCommand += StringLookup.GetString(402037);
                lcSqlCommand += StringLookup.GetString(402102);
                lcSqlCommand += StringLookup.GetString(403421);
                lcSqlCommand += StringLookup.GetString(402371);
                lcSqlCommand += StringLookup.GetString(403567);
                lcSqlCommand += StringLookup.GetString(402596);
                lcSqlCommand += StringLookup.GetString(337582);
                lcSqlCommand += StringLookup.GetString(337637);
                lcSqlCommand += StringLookup.GetString(349579);
                lcSqlCommand += StringLookup.GetString(249470);
                lcSqlCommand += StringLookup.GetString(348396);
                // A shorter form of the block above. It uses the same prefixes and flags, but each
                // splice is followed by a single closing fragment instead of a six-fragment run.
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(401895) + lcFirstflag + StringLookup.GetString(321846);
                lcSqlCommand += StringLookup.GetString(403721);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(401895) + lcSecondflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(403721);
                lcSqlCommand += StringLookup.GetString(402659);
                lcSqlCommand += StringLookup.GetString(403855);
                lcSqlCommand += StringLookup.GetString(403121);
                lcSqlCommand += StringLookup.GetString(403855);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(403279) + lcSecondflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(403944);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(403279) + lcFirstflag + StringLookup.GetString(322344);
                lcSqlCommand += StringLookup.GetString(403944);
                lcSqlCommand += StringLookup.GetString(337582);
                lcSqlCommand += StringLookup.GetString(337637);
                lcSqlCommand += StringLookup.GetString(349579);
                lcSqlCommand += StringLookup.GetString(404078);
                lcSqlCommand += StringLookup.GetString(404109);
                lcSqlCommand += StringLookup.GetString(400869);
                // From here the preceding groups are repeated with the prefixes and flags in
                // reverse order, the second flag now taking the opening suffix 321846. This
                // mirrored copy has to change together with the one above it.
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(401205) + lcSecondflag + StringLookup.GetString(321846);
                lcSqlCommand += StringLookup.GetString(329892);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(401205) + lcFirstflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(329892);
                lcSqlCommand += StringLookup.GetString(404453);
                lcSqlCommand += StringLookup.GetString(329892);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(400902) + lcFirstflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(329892);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(400902) + lcSecondflag + StringLookup.GetString(322344);
                lcSqlCommand += StringLookup.GetString(329892);
                lcSqlCommand += StringLookup.GetString(329963);
                lcSqlCommand += StringLookup.GetString(330000);
                lcSqlCommand += StringLookup.GetString(404633);
                lcSqlCommand += StringLookup.GetString(404692);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(404731) + lcSecondflag + StringLookup.GetString(321846);
                lcSqlCommand += StringLookup.GetString(400256);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(404731) + lcFirstflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(400256);
                lcSqlCommand += StringLookup.GetString(404858);
                lcSqlCommand += StringLookup.GetString(400256);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(405042) + lcFirstflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(400256);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(405042) + lcSecondflag + StringLookup.GetString(322344);
                lcSqlCommand += StringLookup.GetString(400256);
                lcSqlCommand += StringLookup.GetString(326406);
                lcSqlCommand += StringLookup.GetString(393455);
                lcSqlCommand += StringLookup.GetString(401856);
                // 405169 and 405202 stand where the first copy had 322485 and 322520 between
                // 401856 and 348396. Apart from that, the surrounding frame matches.
                lcSqlCommand += StringLookup.GetString(405169);
                lcSqlCommand += StringLookup.GetString(405202);
                lcSqlCommand += StringLookup.GetString(348396);
                // The six-fragment runs return with their inner pairs in mirrored order, matching
                // the reversed flag order of this copy.
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(403279) + lcSecondflag + StringLookup.GetString(321846);
                lcSqlCommand += StringLookup.GetString(402037);
                lcSqlCommand += StringLookup.GetString(402102);
                lcSqlCommand += StringLookup.GetString(403421);
                lcSqlCommand += StringLookup.GetString(402371);
                lcSqlCommand += StringLookup.GetString(403567);
                lcSqlCommand += StringLookup.GetString(402596);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(403279) + lcFirstflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(402037);
                lcSqlCommand += StringLookup.GetString(402102);
                lcSqlCommand += StringLookup.GetString(402225);
                lcSqlCommand += StringLookup.GetString(402371);
                lcSqlCommand += StringLookup.GetString(402442);
                lcSqlCommand += StringLookup.GetString(402596);
                lcSqlCommand += StringLookup.GetString(405303);
                lcSqlCommand += StringLookup.GetString(402037);
                lcSqlCommand += StringLookup.GetString(402102);
                lcSqlCommand += StringLookup.GetString(402911);
                lcSqlCommand += StringLookup.GetString(402371);
                lcSqlCommand += StringLookup.GetString(403012);
                lcSqlCommand += StringLookup.GetString(402596);
                lcSqlCommand += StringLookup.GetString(405555);
                lcSqlCommand += StringLookup.GetString(402037);
                lcSqlCommand += StringLookup.GetString(402102);
                lcSqlCommand += StringLookup.GetString(402911);
                lcSqlCommand += StringLookup.GetString(402371);
                lcSqlCommand += StringLookup.GetString(403012);
                lcSqlCommand += StringLookup.GetString(402596);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(401895) + lcFirstflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(402037);
                lcSqlCommand += StringLookup.GetString(402102);
                lcSqlCommand += StringLookup.GetString(403421);
                lcSqlCommand += StringLookup.GetString(402371);
                lcSqlCommand += StringLookup.GetString(403567);
                lcSqlCommand += StringLookup.GetString(402596);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(401895) + lcSecondflag + StringLookup.GetString(322344);
                lcSqlCommand += StringLookup.GetString(402037);
                lcSqlCommand += StringLookup.GetString(402102);
                lcSqlCommand += StringLookup.GetString(402225);
                lcSqlCommand += StringLookup.GetString(402371);
                lcSqlCommand += StringLookup.GetString(402442);
                lcSqlCommand += StringLookup.GetString(402596);
                lcSqlCommand += StringLookup.GetString(337582);
                lcSqlCommand += StringLookup.GetString(337637);
                lcSqlCommand += StringLookup.GetString(349579);
                lcSqlCommand += StringLookup.GetString(249470);
                lcSqlCommand += StringLookup.GetString(348396);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(403279) + lcSecondflag + StringLookup.GetString(321846);
                lcSqlCommand += StringLookup.GetString(403944);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(403279) + lcFirstflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(403944);
                lcSqlCommand += StringLookup.GetString(405303);
                lcSqlCommand += StringLookup.GetString(403855);
                lcSqlCommand += StringLookup.GetString(405555);
                lcSqlCommand += StringLookup.GetString(403855);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(401895) + lcFirstflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(403721);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(401895) + lcSecondflag + StringLookup.GetString(322344);
                lcSqlCommand += StringLookup.GetString(403721);
                lcSqlCommand += StringLookup.GetString(337582);
                lcSqlCommand += StringLookup.GetString(337637);
                lcSqlCommand += StringLookup.GetString(349579);
                lcSqlCommand += StringLookup.GetString(404078);
                lcSqlCommand += StringLookup.GetString(405713);
                lcSqlCommand += StringLookup.GetString(399373);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(401424) + lcFirstflag + StringLookup.GetString(321846);
                lcSqlCommand += StringLookup.GetString(399562);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(401424) + lcSecondflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(399562);
                lcSqlCommand += StringLookup.GetString(406059);
                lcSqlCommand += StringLookup.GetString(399562);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(401731) + lcSecondflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(399562);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(401731) + lcFirstflag + StringLookup.GetString(322344);
                lcSqlCommand += StringLookup.GetString(399562);
                lcSqlCommand += StringLookup.GetString(249470);
                lcSqlCommand += StringLookup.GetString(399635);
                lcSqlCommand += StringLookup.GetString(399678);
                // Prefixes 406231 and 406553 frame this group, with 399891 as the separator and
                // the second flag spliced first.
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(406231) + lcSecondflag + StringLookup.GetString(321846);
                lcSqlCommand += StringLookup.GetString(399891);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(406231) + lcFirstflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(399891);
                lcSqlCommand += StringLookup.GetString(406369);
                lcSqlCommand += StringLookup.GetString(399891);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(406553) + lcFirstflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(399891);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(406553) + lcSecondflag + StringLookup.GetString(322344);
                lcSqlCommand += StringLookup.GetString(399891);
                lcSqlCommand += StringLookup.GetString(250561);
                lcSqlCommand += StringLookup.GetString(399976);
                lcSqlCommand += StringLookup.GetString(406691);
                lcSqlCommand += StringLookup.GetString(401387);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(405042) + lcFirstflag + StringLookup.GetString(321846);
                lcSqlCommand += StringLookup.GetString(400256);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(405042) + lcSecondflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(400256);
                lcSqlCommand += StringLookup.GetString(406762);
                lcSqlCommand += StringLookup.GetString(400256);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(404731) + lcSecondflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(400256);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(404731) + lcFirstflag + StringLookup.GetString(322344);
                lcSqlCommand += StringLookup.GetString(400256);
                lcSqlCommand += StringLookup.GetString(326406);
                lcSqlCommand += StringLookup.GetString(393455);
                lcSqlCommand += StringLookup.GetString(401856);
                lcSqlCommand += StringLookup.GetString(322485);
                lcSqlCommand += StringLookup.GetString(322520);
                lcSqlCommand += StringLookup.GetString(322623);
                // This block repeats the flag-and-run structure with a different family of
                // fragments: 322818, 322885, an inner fragment, 323158, a second inner fragment,
                // then 323387. The inner pairs are 323010 with 323231, 323642 with 323745, and
                // 324000 with 324148.
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(322674) + lcFirstflag + StringLookup.GetString(321846);
                lcSqlCommand += StringLookup.GetString(322818);
                lcSqlCommand += StringLookup.GetString(322885);
                lcSqlCommand += StringLookup.GetString(323010);
                lcSqlCommand += StringLookup.GetString(323158);
                lcSqlCommand += StringLookup.GetString(323231);
                lcSqlCommand += StringLookup.GetString(323387);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(322674) + lcSecondflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(322818);
                lcSqlCommand += StringLookup.GetString(322885);
                lcSqlCommand += StringLookup.GetString(323010);
                lcSqlCommand += StringLookup.GetString(323158);
                lcSqlCommand += StringLookup.GetString(323231);
                lcSqlCommand += StringLookup.GetString(323387);
                lcSqlCommand += StringLookup.GetString(323452);
                lcSqlCommand += StringLookup.GetString(322818);
                lcSqlCommand += StringLookup.GetString(322885);
                lcSqlCommand += StringLookup.GetString(323642);
                lcSqlCommand += StringLookup.GetString(323158);
                lcSqlCommand += StringLookup.GetString(323745);
                lcSqlCommand += StringLookup.GetString(323387);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(323856) + lcSecondflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(322818);
                lcSqlCommand += StringLookup.GetString(322885);
                lcSqlCommand += StringLookup.GetString(324000);
                lcSqlCommand += StringLookup.GetString(323158);
                lcSqlCommand += StringLookup.GetString(324148);
                lcSqlCommand += StringLookup.GetString(323387);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(323856) + lcFirstflag + StringLookup.GetString(322344);
                lcSqlCommand += StringLookup.GetString(322818);
                lcSqlCommand += StringLookup.GetString(322885);
                lcSqlCommand += StringLookup.GetString(324000);
                lcSqlCommand += StringLookup.GetString(323158);
                lcSqlCommand += StringLookup.GetString(324148);
                lcSqlCommand += StringLookup.GetString(323387);
                // 324304, 324361 and 324422 close every block of this family and appear after each
                // one that follows.
                lcSqlCommand += StringLookup.GetString(324304);
                lcSqlCommand += StringLookup.GetString(324361);
                lcSqlCommand += StringLookup.GetString(324422);
                lcSqlCommand += StringLookup.GetString(324471);
                lcSqlCommand += StringLookup.GetString(322623);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(322674) + lcFirstflag + StringLookup.GetString(321846);
                lcSqlCommand += StringLookup.GetString(324514);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(322674) + lcSecondflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(324514);
                lcSqlCommand += StringLookup.GetString(324650);
                lcSqlCommand += StringLookup.GetString(324894);
                lcSqlCommand += StringLookup.GetString(324985);
                lcSqlCommand += StringLookup.GetString(324894);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(323856) + lcSecondflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(325145);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(323856) + lcFirstflag + StringLookup.GetString(322344);
                lcSqlCommand += StringLookup.GetString(325145);
                lcSqlCommand += StringLookup.GetString(324304);
                lcSqlCommand += StringLookup.GetString(324361);
                lcSqlCommand += StringLookup.GetString(324422);
                lcSqlCommand += StringLookup.GetString(325281);
                // Prefixes 325615 and 325998 frame this group, with separator 325745 and the
                // second flag spliced first.
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(325615) + lcSecondflag + StringLookup.GetString(321846);
                lcSqlCommand += StringLookup.GetString(325745);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(325615) + lcFirstflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(325745);
                lcSqlCommand += StringLookup.GetString(325822);
                lcSqlCommand += StringLookup.GetString(325745);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(325998) + lcFirstflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(325745);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(325998) + lcSecondflag + StringLookup.GetString(322344);
                lcSqlCommand += StringLookup.GetString(325745);
                lcSqlCommand += StringLookup.GetString(324471);
                lcSqlCommand += StringLookup.GetString(326128);
                lcSqlCommand += StringLookup.GetString(326175);
                lcSqlCommand += StringLookup.GetString(322485);
                lcSqlCommand += StringLookup.GetString(322520);
                lcSqlCommand += StringLookup.GetString(322623);
                // A mirrored copy of the block family above, with the flags in reverse order; both
                // copies change together.
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(323856) + lcSecondflag + StringLookup.GetString(321846);
                lcSqlCommand += StringLookup.GetString(322818);
                lcSqlCommand += StringLookup.GetString(322885);
                lcSqlCommand += StringLookup.GetString(324000);
                lcSqlCommand += StringLookup.GetString(323158);
                lcSqlCommand += StringLookup.GetString(324148);
                lcSqlCommand += StringLookup.GetString(323387);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(323856) + lcFirstflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(322818);
                lcSqlCommand += StringLookup.GetString(322885);
                lcSqlCommand += StringLookup.GetString(323010);
                lcSqlCommand += StringLookup.GetString(323158);
                lcSqlCommand += StringLookup.GetString(323231);
                lcSqlCommand += StringLookup.GetString(323387);
                lcSqlCommand += StringLookup.GetString(326216);
                lcSqlCommand += StringLookup.GetString(322818);
                lcSqlCommand += StringLookup.GetString(322885);
                lcSqlCommand += StringLookup.GetString(323642);
                lcSqlCommand += StringLookup.GetString(323158);
                lcSqlCommand += StringLookup.GetString(323745);
                lcSqlCommand += StringLookup.GetString(323387);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(322674) + lcFirstflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(322818);
                lcSqlCommand += StringLookup.GetString(322885);
                lcSqlCommand += StringLookup.GetString(324000);
                lcSqlCommand += StringLookup.GetString(323158);
                lcSqlCommand += StringLookup.GetString(324148);
                lcSqlCommand += StringLookup.GetString(323387);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(322674) + lcSecondflag + StringLookup.GetString(322344);
                lcSqlCommand += StringLookup.GetString(322818);
                lcSqlCommand += StringLookup.GetString(322885);
                lcSqlCommand += StringLookup.GetString(323010);
                lcSqlCommand += StringLookup.GetString(323158);
                lcSqlCommand += StringLookup.GetString(323231);
                lcSqlCommand += StringLookup.GetString(323387);
                lcSqlCommand += StringLookup.GetString(324304);
                lcSqlCommand += StringLookup.GetString(324361);
                lcSqlCommand += StringLookup.GetString(324422);
                lcSqlCommand += StringLookup.GetString(326406);
                lcSqlCommand += StringLookup.GetString(322623);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(323856) + lcSecondflag + StringLookup.GetString(321846);
                lcSqlCommand += StringLookup.GetString(325145);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(323856) + lcFirstflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(325145);
                lcSqlCommand += StringLookup.GetString(326447);
                lcSqlCommand += StringLookup.GetString(324894);
                lcSqlCommand += StringLookup.GetString(326691);
                lcSqlCommand += StringLookup.GetString(324894);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(322674) + lcFirstflag + StringLookup.GetString(321986);
                lcSqlCommand += StringLookup.GetString(324514);
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(322674) + lcSecondflag + StringLookup.GetString(322344);
                lcSqlCommand += StringLookup.GetString(324514);
                lcSqlCommand += StringLookup.GetString(324304);
                lcSqlCommand += StringLookup.GetString(324361);
                lcSqlCommand += StringLookup.GetString(324422);
                lcSqlCommand += StringLookup.GetString(326851);
                lcSqlCommand += StringLookup.GetString(406936);
                lcSqlCommand += StringLookup.GetString(406995);
                lcSqlCommand += StringLookup.GetString(407080);
                // The firm number from loLdcommon is inserted unchanged between fragment 341699
                // and the closing fragment 25558. The cash part repeats this with prefix 352719.
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(341699) + loLdcommon.gcFirmnumber + StringLookup.GetString(25558);
                lcSqlCommand += StringLookup.GetString(341762);
                lcSqlCommand += StringLookup.GetString(341934);
                lcSqlCommand += StringLookup.GetString(342110);
                lcSqlCommand += StringLookup.GetString(407280);
                lcSqlCommand += StringLookup.GetString(407456);
                lcSqlCommand += StringLookup.GetString(407652);
                lcSqlCommand += StringLookup.GetString(407721);
                // With tlIncludebf false, one extra fragment is appended here; with true, the
                // statement carries on without it. This flag is tested only at this point in the
                // FO part.
                if (!tlIncludebf) {
                    lcSqlCommand += StringLookup.GetString(407897);
                }
                lcSqlCommand += StringLookup.GetString(342282);
                // The FO having clause goes straight after fragment 342450. When no transaction
                // type matched, the clause is empty and only the fragment remains.
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(342450) + lcFohavingclause;
                // Fragment 6143 separates the FO settlement filter, the client clause and the
                // scrip clause, and the branch clause follows the scrip clause directly. With an
                // empty scrip filter the text ends in a separator followed by the branch clause.
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(6143) + tcFosettlementfilter + StringLookup.GetString(6143) + lcFoclientfilter + StringLookup.GetString(6143) + lcFoscripfilter + lcFobranchclause;
                // The FO part closes with fragments that largely recur in the closing stretch of
                // the cash part; 408597 through 409335 are common to both.
                lcSqlCommand += StringLookup.GetString(407960);
                lcSqlCommand += StringLookup.GetString(407981);
                lcSqlCommand += StringLookup.GetString(408032);
                // Third angle-2 point.
                if ((tnAngleselection == 2)) {
                    lcSqlCommand += StringLookup.GetString(408081);
                }
                lcSqlCommand += StringLookup.GetString(408132);
                lcSqlCommand += StringLookup.GetString(408183);
                lcSqlCommand += StringLookup.GetString(408238);
                lcSqlCommand += StringLookup.GetString(408289);
                lcSqlCommand += StringLookup.GetString(408340);
                lcSqlCommand += StringLookup.GetString(408387);
                lcSqlCommand += StringLookup.GetString(408434);
                lcSqlCommand += StringLookup.GetString(408485);
                lcSqlCommand += StringLookup.GetString(408542);
                lcSqlCommand += StringLookup.GetString(408597);
                lcSqlCommand += StringLookup.GetString(408648);
                lcSqlCommand += StringLookup.GetString(408701);
                lcSqlCommand += StringLookup.GetString(408754);
                lcSqlCommand += StringLookup.GetString(408825);
                lcSqlCommand += StringLookup.GetString(408888);
                lcSqlCommand += StringLookup.GetString(408949);
                lcSqlCommand += StringLookup.GetString(409014);
                lcSqlCommand += StringLookup.GetString(409083);
                lcSqlCommand += StringLookup.GetString(409152);
                lcSqlCommand += StringLookup.GetString(409225);
                lcSqlCommand += StringLookup.GetString(409280);
                lcSqlCommand += StringLookup.GetString(409335);
                // The caller's FO having filter is inserted exactly as passed, just ahead of
                // fragment 382402. An empty string leaves 382402 directly after the preceding
                // fragment.
                lcSqlCommand = lcSqlCommand + tcFohavingfilter + StringLookup.GetString(382402);
                lcSqlCommand += StringLookup.GetString(313711);
                lcSqlCommand += StringLookup.GetString(409392);
                lcSqlCommand += StringLookup.GetString(399049);
                lcSqlCommand += StringLookup.GetString(343103);
                // Fourth angle-2 point.
                if ((tnAngleselection == 2)) {
                    lcSqlCommand += StringLookup.GetString(409471);
                }
                // Same column fragments as the FO part, except where cash-part ids such as 343261
                // replace FO-part ones.
                lcSqlCommand += StringLookup.GetString(319608);
                lcSqlCommand += StringLookup.GetString(343261);
                lcSqlCommand += StringLookup.GetString(319766);
                lcSqlCommand += StringLookup.GetString(343332);
                lcSqlCommand += StringLookup.GetString(343407);
                lcSqlCommand += StringLookup.GetString(343470);
                lcSqlCommand += StringLookup.GetString(343541);
                lcSqlCommand += StringLookup.GetString(409548);
                lcSqlCommand += StringLookup.GetString(320230);
                lcSqlCommand += StringLookup.GetString(320307);
                lcSqlCommand += StringLookup.GetString(320386);
                lcSqlCommand += StringLookup.GetString(320463);
                lcSqlCommand += StringLookup.GetString(320576);
                lcSqlCommand += StringLookup.GetString(320673);
                lcSqlCommand += StringLookup.GetString(320766);
                lcSqlCommand += StringLookup.GetString(320867);
                lcSqlCommand += StringLookup.GetString(320976);
                lcSqlCommand += StringLookup.GetString(321085);
                lcSqlCommand += StringLookup.GetString(399290);
                lcSqlCommand += StringLookup.GetString(321283);
                lcSqlCommand += StringLookup.GetString(343659);
                lcSqlCommand += StringLookup.GetString(409617);
                lcSqlCommand += StringLookup.GetString(409656);
                lcSqlCommand += StringLookup.GetString(400869);
                lcSqlCommand += StringLookup.GetString(344393);
                lcSqlCommand += StringLookup.GetString(344476);
                lcSqlCommand += StringLookup.GetString(329963);
                lcSqlCommand += StringLookup.GetString(330000);
                lcSqlCommand += StringLookup.GetString(401328);
                lcSqlCommand += StringLookup.GetString(399373);
                lcSqlCommand += StringLookup.GetString(409699);
                lcSqlCommand += StringLookup.GetString(409784);
                lcSqlCommand += StringLookup.GetString(249470);
                lcSqlCommand += StringLookup.GetString(399635);
                lcSqlCommand += StringLookup.GetString(409887);
                lcSqlCommand += StringLookup.GetString(400869);
                lcSqlCommand += StringLookup.GetString(345054);
                lcSqlCommand += StringLookup.GetString(344476);
                lcSqlCommand += StringLookup.GetString(329963);
                lcSqlCommand += StringLookup.GetString(330000);
                lcSqlCommand += StringLookup.GetString(404633);
                lcSqlCommand += StringLookup.GetString(399373);
                lcSqlCommand += StringLookup.GetString(410089);
                lcSqlCommand += StringLookup.GetString(410176);
                lcSqlCommand += StringLookup.GetString(326406);
                lcSqlCommand += StringLookup.GetString(393455);
                lcSqlCommand += StringLookup.GetString(410281);
                lcSqlCommand += StringLookup.GetString(399373);
                lcSqlCommand += StringLookup.GetString(409699);
                lcSqlCommand += StringLookup.GetString(410483);
                lcSqlCommand += StringLookup.GetString(249470);
                lcSqlCommand += StringLookup.GetString(410552);
                lcSqlCommand += StringLookup.GetString(410627);
                lcSqlCommand += StringLookup.GetString(401387);
                lcSqlCommand += StringLookup.GetString(409699);
                lcSqlCommand += StringLookup.GetString(410483);
                lcSqlCommand += StringLookup.GetString(326406);
                lcSqlCommand += StringLookup.GetString(410552);
                lcSqlCommand += StringLookup.GetString(410686);
                lcSqlCommand += StringLookup.GetString(406995);
                lcSqlCommand += StringLookup.GetString(410836);
                // The cash part's firm-number clause, built like the FO one but with prefix
                // 352719.
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(352719) + loLdcommon.gcFirmnumber + StringLookup.GetString(25558);
                lcSqlCommand += StringLookup.GetString(352778);
                lcSqlCommand += StringLookup.GetString(352942);
                lcSqlCommand += StringLookup.GetString(353110);
                lcSqlCommand += StringLookup.GetString(411028);
                lcSqlCommand += StringLookup.GetString(353274);
                // The cash having clause follows 353434. It is empty for the first two transaction
                // types and for any unrecognised type.
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(353434) + lcCashhavingclause;
                // The cash settlement filter, which may be the default set earlier, follows its
                // own prefix 411196 instead of the separator that the FO part uses.
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(411196) + tcCashsettlementfilter;
                // Joined the same way as in the FO part: separator, client clause, separator,
                // scrip clause, then the branch clause.
                lcSqlCommand = lcSqlCommand + StringLookup.GetString(6143) + lcCashclientfilter + StringLookup.GetString(6143) + lcCashscripfilter + lcCashbranchclause;
                lcSqlCommand += StringLookup.GetString(407960);
                lcSqlCommand += StringLookup.GetString(411309);
                lcSqlCommand += StringLookup.GetString(408032);
                lcSqlCommand += StringLookup.GetString(411356);
                // Fifth and last angle-2 point.
                if ((tnAngleselection == 2)) {
                    lcSqlCommand += StringLookup.GetString(411403);
                }
                lcSqlCommand += StringLookup.GetString(408183);
                lcSqlCommand += StringLookup.GetString(411450);
                lcSqlCommand += StringLookup.GetString(408289);
                lcSqlCommand += StringLookup.GetString(411497);
                lcSqlCommand += StringLookup.GetString(411540);
                lcSqlCommand += StringLookup.GetString(411583);
                lcSqlCommand += StringLookup.GetString(408597);
                lcSqlCommand += StringLookup.GetString(408648);
                lcSqlCommand += StringLookup.GetString(408701);
                lcSqlCommand += StringLookup.GetString(408754);
                lcSqlCommand += StringLookup.GetString(408825);
                lcSqlCommand += StringLookup.GetString(408888);
                lcSqlCommand += StringLookup.GetString(408949);
                lcSqlCommand += StringLookup.GetString(409014);
                lcSqlCommand += StringLookup.GetString(409083);
                lcSqlCommand += StringLookup.GetString(409152);
                lcSqlCommand += StringLookup.GetString(409225);
                lcSqlCommand += StringLookup.GetString(409280);
                lcSqlCommand += StringLookup.GetString(409335);
                // The caller's cash having filter goes in as passed and is closed by 411630.
                lcSqlCommand = lcSqlCommand + tcCashhavingfilter + StringLookup.GetString(411630);
                lcSqlCommand += StringLookup.GetString(157049);
                lcSqlCommand += StringLookup.GetString(411661);
                lcSqlCommand += StringLookup.GetString(411720);
                lcSqlCommand += StringLookup.GetString(411779);
                lcSqlCommand += StringLookup.GetString(411834);
                lcSqlCommand += StringLookup.GetString(411895);
                lcSqlCommand += StringLookup.GetString(411958);
                lcSqlCommand += StringLookup.GetString(412023);
                // The adapter is kept on loLdcommon rather than in a local variable, so the
                // finally block can dispose it. Fill runs against the connection that was
                // confirmed open at the top.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlCommand, loLdcommon.gcConn);
                // The column names read below must exist in the result; a missing one makes the
                // row indexer throw into the catch block.
                loLdcommon.moDataadapter.Fill(loData);
                // An empty result is handled like an error: a message is set, the connection
                // closed, the table disposed and null returned. The caller has to read
                // gcErrormessage to tell this case apart from a failure.
                if ((loData.Rows.Count == 0)) {
                    loLdcommon.gcErrormessage = StringLookup.GetString(354216);
                    if ((loLdcommon.gcConn.State == ConnectionState.Open)) {
                        loLdcommon.gcConn.Close();
                    }
                    // The table is disposed because the caller receives null instead of it.
                    if ((loData != null)) {
                        loData.Dispose();
                    }
                    lcSqlCommand = null;
                    return null;
                }
                // These four result columns are rescaled in place for rows with a recognised scrip
                // code. All other columns, and rows with unrecognised codes, keep the values the
                // query produced.
                string[] laAmountcolumns = new string[] { StringLookup.GetString(412084), StringLookup.GetString(412099), StringLookup.GetString(412118), StringLookup.GetString(412137) };
                // Rows are only updated and never removed, so walking backwards gives the same
                // result as walking forwards.
                for (int intI = (loData.Rows.Count - 1); (intI >= 0); intI--) {
                    DataRow loRow = loData.Rows[intI];
                    // Convert.ToString turns a DBNull scrip code into an empty string, which
                    // matches neither length test and leaves the row unconverted.
                    string scripCode = Convert.ToString(loRow[StringLookup.GetString(354307)]).Trim();
                    // 1 = quantity to unit conversion, 2 = multiplier ratio, 3 = multiplier ratio with direction
                    int lnConversiontype = 0;
                    // Single-character codes map directly: E and X give type 1, M gives 2, U gives
                    // 3, and anything else gives 0. Two-character codes choose candidates by their
                    // first character and need an exact match with a looked-up value, so they can
                    // give type 1 or 2 but never 3. Codes of three or more characters stay 0.
                    if ((scripCode != null)) {
                        if ((scripCode.Length == 1)) {
                            switch (scripCode[0]) {
                                case 'E':
                                case 'X':
                                    lnConversiontype = 1;
                                    break;
                                case 'M':
                                    lnConversiontype = 2;
                                    break;
                                case 'U':
                                    lnConversiontype = 3;
                                    break;
                            }
                        }
                        else if ((scripCode.Length == 2)) {
                            // The comparisons are exact and case-sensitive. A two-character code
                            // whose first letter is listed but which equals none of its lookups
                            // keeps type 0.
                            switch (scripCode[0]) {
                                case 'X':
                                    if ((scripCode == StringLookup.GetString(314977))) {
                                        lnConversiontype = 1;
                                    }
                                    break;
                                case 'U':
                                    if ((scripCode == StringLookup.GetString(314972))) {
                                        lnConversiontype = 1;
                                    }
                                    break;
                                case 'F':
                                    if ((scripCode == StringLookup.GetString(354328))) {
                                        lnConversiontype = 1;
                                    }
                                    break;
                                case 'M':
                                    if (((scripCode == StringLookup.GetString(314982)) 
                                                || ((scripCode == StringLookup.GetString(314987)) 
                                                || (scripCode == StringLookup.GetString(314992))))) {
                                        lnConversiontype = 2;
                                    }
                                    break;
                            }
                        }
                    }
                    // Type 0 rows skip the amount loop and keep their queried values.
                    if ((lnConversiontype == 0)) {
                        continue;
                    }
                    // The same conversion type applies to all four amount columns of the row, and
                    // each column is read and overwritten independently.
                    foreach (string lcColumn in laAmountcolumns) {
                        double multvalue;
                        if ((lnConversiontype == 1)) {
                            multvalue = Qtytounitconversion(Convert.ToDouble(loRow[lcColumn]), Convert.ToString(loRow[StringLookup.GetString(354352)]).Trim(), Convert.ToString(loRow[StringLookup.GetString(354381)]).Trim(), Convert.ToDouble(loRow[StringLookup.GetString(354418)]), Convert.ToString(loRow[StringLookup.GetString(354307)]), loLdcommon);
                        }
                        else if ((lnConversiontype == 2)) {
                            // Type 2 computes value × A / (B × C) from three other columns. With
                            // value 100, A 25, B 5 and C 2, the result is 100 × 25 / 10 = 250.
                            // Because these are doubles, a zero in B or C produces Infinity or NaN
                            // instead of an exception.
                            multvalue = ((Convert.ToDouble(loRow[lcColumn]) * Convert.ToDouble(loRow[StringLookup.GetString(354437)])) 
                                        / (Convert.ToDouble(loRow[StringLookup.GetString(354476)]) 
                                        * Convert.ToDouble(loRow[StringLookup.GetString(354511)])));
                        }
                        else {
                            // Type 3 adds one column to each side of the type 2 ratio: value × A ×
                            // D / (B × C × E), where A, B and C are the same columns as in type 2.
                            // With value 100, A 25, D 3, B 5, C 2 and E 1.5, the result is 7500 /
                            // 15 = 500.
                            multvalue = (((Convert.ToDouble(loRow[lcColumn]) * Convert.ToDouble(loRow[StringLookup.GetString(354437)])) 
                                        * Convert.ToDouble(loRow[StringLookup.GetString(354538)])) 
                                        / (Convert.ToDouble(loRow[StringLookup.GetString(354476)]) 
                                        * Convert.ToDouble(loRow[StringLookup.GetString(354511)]) 
                                        * Convert.ToDouble(loRow[StringLookup.GetString(354573)])));
                        }
                        // The double is written back into the same column, so that column's type
                        // must accept it.
                        loRow[lcColumn] = multvalue;
                    }
                }
                // Accepting changes marks the rescaled rows as Unchanged, so the returned table
                // carries no pending edits from the conversion.
                loData.AcceptChanges();
                // Frame 1 of a new stack trace is the method that called this one, and its
                // upper-cased, trimmed name is compared with a looked-up value. Only when the
                // names differ is the connection closed here and, in the finally block, the
                // adapter and connection disposed. The matching caller gets the connection back
                // still open.
                if (new StackTrace().GetFrame(1).GetMethod().Name.ToString().ToUpper().Trim() != StringLookup.GetString(354604)) {
                    if ((loLdcommon.gcConn.State == ConnectionState.Open)) {
                        loLdcommon.gcConn.Close();
                    }
                }
                lcSqlCommand = null;
                return loData;
            }
            catch (Exception exp) {
                // The line number stays 0 unless the stack trace matches the pattern in lookup
                // 6075 at a position past its first character. In that case, everything from six
                // characters after the first occurrence of lookup 6086 to the end of the trace is
                // parsed as an integer.
                int lnLineerr = 0;
                if (Regex.IsMatch(exp.StackTrace, StringLookup.GetString(6075))) {
                    if ((Regex.Match(exp.StackTrace, StringLookup.GetString(6075)).Index > 0)) {
                        lnLineerr = Convert.ToInt32(exp.StackTrace.Substring((exp.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6)));
                    }
                }
                // The message joins a looked-up prefix, the exception text, a new line, this
                // method's name and the extracted line number, in that order.
                loLdcommon.gcErrormessage = (StringLookup.GetString(42274) 
                            + (exp.Message + (Environment.NewLine + (StringLookup.GetString(42321) 
                            + (MethodBase.GetCurrentMethod().Name + (StringLookup.GetString(42340) + lnLineerr.ToString()))))));
                // The connection is closed here whoever the caller is; disposal still depends on
                // the caller check in the finally block.
                if ((loLdcommon.gcConn.State == ConnectionState.Open)) {
                    loLdcommon.gcConn.Close();
                }
                // The log entry is tagged with lookup 412150 and carries the stack trace, the
                // composed message, the firm number and the raw client filter.
                loLdcommon.WriteToErrorLog(StringLookup.GetString(412150), exp.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, tcClientfilter);
                return null;
            }
            finally {
                // Runs after every return and after the catch, and repeats the caller check on the
                // same frame. For any caller other than the matching one, it disposes whatever
                // adapter the field holds, with the null-conditional covering an unset field. It
                // then disposes the connection and clears both fields, so loLdcommon must be given
                // a new connection before its next use.
                if (new StackTrace().GetFrame(1).GetMethod().Name.ToString().ToUpper().Trim() != StringLookup.GetString(354604)) {
                    loLdcommon.moDataadapter?.Dispose();
                    loLdcommon.moDataadapter = null;
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
        }
    }
}
