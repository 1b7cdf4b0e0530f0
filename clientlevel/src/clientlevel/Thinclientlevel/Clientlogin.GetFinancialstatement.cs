/*
 * Queries rows for one client code over a date period and returns them as a DataTable, with four
 * per-row columns folded into one. The query text is built from resource fragments read by numeric
 * id, and then run over the connection held in the shared Cliole object. The selection code picks
 * one of three query layouts. Integer and boolean flags decide whether a second start-date block,
 * a firm filter, an exchange filter and a mobile group-by tail are added. Period, firm, year and
 * branch values are bound as named parameters. Cliole supplies the connection, firm, branch and
 * financial year, and it receives the adapter and a message; every exit disposes and clears that
 * adapter and connection.
 */
using System;
using System.Data;
using System.Web;
using System.Security.Cryptography;
using System.Text;

using Microsoft.Win32;
using Oracle.ManagedDataAccess.Client;
using BLL;


namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BllDisposable
    {
        #region :            Financial Statement
        /// <summary>
        /// Returns the filled table on success, or null in three cases: the connection is not open,
        /// the process is 32-bit on a 64-bit OS, or any exception is thrown while building or
        /// running the query. On the first two and on success, loLdcommon.gcErrormessage is written
        /// before returning. Because the finally block clears loLdcommon.gcConn on every path, the
        /// caller must assign and open a new connection before each call; a null connection makes
        /// the State check throw, which lands in the catch and returns null.
        /// </summary>
        public DataTable getFinancialstatement(DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcClientcode, int tnIgnorestartdate, int tnIgnoreExchange,int tnParticularexchange, string tcExchangecode, string tcFirmfilter, Cliole loLdcommon, string tcMainfilter, bool tlMobile)
        {
            // Every SQL fragment, parameter name, column name, date format and message used below
            // comes through this helper by integer id. Identical ids always yield the same
            // fragment, which is why the same id recurs wherever the query repeats a piece of
            // text.
            string Res(int id) => Resources.StringDecoder.ReadResourceString(id);

            // These five bind variables are created only after the query text is complete, and
            // they are disposed right after the adapter has filled the table. Their names are
            // resource fragments, so renaming a placeholder in the query text means changing the
            // matching resource too.
            OracleParameter loFirmnumber;
            OracleParameter loPeriodfrom;
            OracleParameter loPeriodto;
            OracleParameter loFinyear;
            OracleParameter loBranchcode;
            try
            {
                // This check sits inside the try, so the finally block still disposes and nulls
                // the adapter and connection on this early return. A caller that passed a closed
                // connection therefore gets it back as null on loLdcommon, not merely unopened.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }
                //Environment.Is64BitProcess = true(Console application)
                //Environment.Is64BitOperatingSystem = true(Console application in 64bit PC)
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    // The connection is closed here explicitly, and then disposed again by the
                    // finally block. Both steps happen before null is returned, so the caller sees
                    // only the message and a cleared connection.
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
                // lcTempgroupby starts as null, but each of the three branches below assigns it
                // before first use, so it is never appended as null. lcSp1, lcSp2, lcTempselection
                // and lcTempbalanceinclude are overwritten for every row that the post-processing
                // loop handles, so values never carry over from one row to the next.
                string lcTempstartdate1 = "";
                string lcTempstartdate2 = "";
                string lcTempconditions = "";
                string lcTempexchanges = "";
                string lcTempselectexchange = "";
                string lcTempmainfilter = "";
                string lcTempgroupby = null;
                string lcTempselection = "";
                string lcSp1 = "";
                string lcSp2 = "";
                string lcTempbalanceinclude = "";

                // A value of 1 fills only the first start-date fragment and leaves the second
                // empty. Any other value fills both, and the blocks guarded by tnIgnorestartdate
                // == 0 further down then use the second one.
                if (tnIgnorestartdate == 1)
                {
                    lcTempstartdate1 = Res(467606);
                }
                else
                {
                    lcTempstartdate1 = Res(467711);
                    lcTempstartdate2 = Res(467925);
                }
                // Both fragments get the same suffix whatever the branch above chose. For example,
                // with tnIgnorestartdate = 1, lcTempstartdate2 ends up holding only Res(468030),
                // and that value is what the 203/204/205 blocks still splice in.
                lcTempstartdate1 = lcTempstartdate1 + Res(468030);
                lcTempstartdate2 = lcTempstartdate2 + Res(468030);

                // Doubling single quotes lets the client code sit inside a quoted SQL literal; for
                // example, O'NEIL becomes O''NEIL. The branches below apply a further fragment
                // replacement to this already-escaped value, so the doubling must happen first.
                tcClientcode = tcClientcode.Replace("'", "''");
                // Zero takes the fixed fragment with no caller text. Any nonzero value wraps
                // tcFirmfilter between Res(468123) and Res(233000), after doubling its quotes and
                // replacing every Res(51837) with Res(417862). The result is spliced into each
                // date clause below.
                lcTempmainfilter = tnIgnorefirmnumber == 0 ? Res(468174) : Res(468123) + tcFirmfilter.Replace("'", "''").Replace(Res(51837), Res(417862)) + Res(233000);


                // Only the value 1 builds the exchange clause, using the same quote doubling plus
                // a fragment replacement on tcExchangecode. Every other value leaves
                // lcTempselectexchange empty, so the exchange slots in the query receive only
                // their separator fragments.
                if (tnParticularexchange == 1)
                {
                    lcTempselectexchange = Res(468249) + tcExchangecode.Replace("'", "''").Replace(Res(51837), Res(468296)) + Res(233000);
                }
                string lcTempm = string.Empty;

                // Only selections 3, 13 and 413 get this extra fragment; every other selection,
                // including 73 and 203 to 205, keeps it empty. Selection 3 uses it in the first
                // layout below, while 13 and 413 reach the final else layout.
                switch (tnAngleselection)
                {
                    case 3:
                    case 13:
                    case 413:
                        lcTempm = Res(468341);
                        break;
                }




                // AppendLine puts each fragment on its own line of query text. The few plain
                // Append calls deliberately leave the line open, so the fragment added next
                // continues on the same line.
                StringBuilder mcCmdstring = new StringBuilder();
                // This is the first layout, shared by selections 3 and 73; they differ only in the
                // lcTempm fragment chosen by the switch above.
                if (tnAngleselection == 3 || tnAngleselection == 73)
                {
                    // The group-by tail is spliced into several inner fragments as well as being
                    // appended at the end of the query. A change to Res(468416) therefore affects
                    // all those places at once.
                    lcTempgroupby = Res(468416);
                    mcCmdstring.AppendLine(Res(468694));
                    mcCmdstring.AppendLine(Res(468777));
                    mcCmdstring.AppendLine(Res(468856));
                    mcCmdstring.AppendLine(Res(468881));
                    mcCmdstring.AppendLine(Res(469105));
                    mcCmdstring.AppendLine(Res(469212));
                    mcCmdstring.AppendLine(Res(469438));
                    mcCmdstring.AppendLine(Res(469473));
                    mcCmdstring.AppendLine(Res(469504));
                    mcCmdstring.AppendLine(Res(469573));
                    mcCmdstring.AppendLine(Res(468856));
                    mcCmdstring.AppendLine(Res(469622));
                    mcCmdstring.AppendLine(Res(469846));
                    mcCmdstring.AppendLine(Res(469953));
                    mcCmdstring.AppendLine(Res(469438));
                    mcCmdstring.AppendLine(Res(469473));
                    mcCmdstring.AppendLine(Res(470179));
                    mcCmdstring.AppendLine(Res(470248));
                    mcCmdstring.AppendLine(Res(470297));
                    mcCmdstring.AppendLine(Res(470483) + lcTempgroupby);
                    mcCmdstring.AppendLine(Res(470542));
                    mcCmdstring.AppendLine(Res(470710));
                    mcCmdstring.AppendLine(Res(470737));
                    mcCmdstring.AppendLine(Res(470939) + lcTempgroupby);
                    mcCmdstring.AppendLine(Res(470990));
                    mcCmdstring.AppendLine(Res(471152));
                    mcCmdstring.AppendLine(Res(471356) + lcTempgroupby);
                    mcCmdstring.AppendLine(Res(471425));
                    mcCmdstring.AppendLine(Res(353073));
                    mcCmdstring.AppendLine(Res(429521));
                    mcCmdstring.AppendLine(Res(471567));
                    mcCmdstring.AppendLine(Res(470710));
                    mcCmdstring.AppendLine(Res(470737));
                    mcCmdstring.AppendLine(Res(470939) + lcTempgroupby);
                    mcCmdstring.AppendLine(Res(471622));
                    mcCmdstring.AppendLine(Res(471152));
                    mcCmdstring.AppendLine(Res(471784) + lcTempgroupby);
                    mcCmdstring.AppendLine(Res(471847));
                    mcCmdstring.AppendLine(Res(353073));
                    mcCmdstring.AppendLine(Res(429521));
                    mcCmdstring.AppendLine(Res(471987));
                    mcCmdstring.AppendLine(Res(470710));
                    mcCmdstring.AppendLine(Res(472042));
                    mcCmdstring.AppendLine(Res(472268));
                    mcCmdstring.AppendLine(Res(472335));
                    mcCmdstring.AppendLine(Res(472561));
                    mcCmdstring.AppendLine(Res(353073));
                    mcCmdstring.AppendLine(Res(472628));
                    mcCmdstring.AppendLine(Res(472689));
                    mcCmdstring.AppendLine(Res(472742));
                    mcCmdstring.AppendLine(Res(472827));
                    mcCmdstring.AppendLine(Res(472928));
                    mcCmdstring.AppendLine(Res(473005));
                    mcCmdstring.AppendLine(Res(473090));
                    mcCmdstring.AppendLine(Res(473203));
                    mcCmdstring.AppendLine(Res(473284));
                    mcCmdstring.AppendLine(Res(473361));
                    mcCmdstring.AppendLine(Res(473446));
                    mcCmdstring.AppendLine(Res(473531));
                    mcCmdstring.AppendLine(Res(473624));
                    mcCmdstring.AppendLine(Res(473721));
                    mcCmdstring.AppendLine(Res(473814));
                    mcCmdstring.AppendLine(Res(473903));
                    mcCmdstring.AppendLine(Res(473972));
                    mcCmdstring.AppendLine(Res(474057));
                    mcCmdstring.AppendLine(Res(474146));
                    mcCmdstring.AppendLine(Res(474253));
                    mcCmdstring.AppendLine(Res(474360));
                    mcCmdstring.AppendLine(Res(474467));
                    mcCmdstring.AppendLine(Res(474574));
                    mcCmdstring.AppendLine(Res(474697));
                    mcCmdstring.AppendLine(Res(474774));
                    mcCmdstring.AppendLine(Res(474845));
                    mcCmdstring.AppendLine(Res(474916));
                    mcCmdstring.AppendLine(Res(474987));
                    mcCmdstring.AppendLine(Res(475038));
                    mcCmdstring.AppendLine(Res(475109));
                    mcCmdstring.AppendLine(Res(475184));
                    mcCmdstring.AppendLine(Res(475267));
                    mcCmdstring.AppendLine(Res(475334));
                    mcCmdstring.AppendLine(Res(468856));
                    mcCmdstring.AppendLine(Res(475429));
                    mcCmdstring.AppendLine(Res(475552));
                    mcCmdstring.AppendLine(Res(469473));
                    mcCmdstring.AppendLine(Res(475613));
                    mcCmdstring.AppendLine(Res(475654));
                    mcCmdstring.AppendLine(Res(475719));
                    mcCmdstring.AppendLine(Res(475790));
                    mcCmdstring.AppendLine(Res(475857));
                    mcCmdstring.AppendLine(Res(475932));
                    mcCmdstring.AppendLine(Res(476007));
                    mcCmdstring.AppendLine(Res(476090));
                    mcCmdstring.AppendLine(Res(476167));
                    mcCmdstring.AppendLine(Res(476256));
                    mcCmdstring.AppendLine(Res(476335));
                    mcCmdstring.AppendLine(Res(476394));
                    mcCmdstring.AppendLine(Res(476469));
                    mcCmdstring.AppendLine(Res(476550));
                    mcCmdstring.AppendLine(Res(476643));
                    mcCmdstring.AppendLine(Res(476736));
                    mcCmdstring.AppendLine(Res(476829));
                    mcCmdstring.AppendLine(Res(476922));
                    mcCmdstring.AppendLine(Res(477027));
                    // The date clause is composed as opener, start-date fragment, firm filter,
                    // then separator. The bind variables for the period, firm and year are
                    // expected inside these resource fragments, not in caller text.
                    mcCmdstring.AppendLine(Res(477150) + lcTempstartdate1 + lcTempmainfilter + Res(4495));
                    // The escaped client code gets a second substitution of every Res(51837) with
                    // Res(477232), and it is closed by Res(233000). The same pattern is used in
                    // the second date block so that both halves filter identically.
                    mcCmdstring.AppendLine(Res(477173) + tcClientcode.Replace(Res(51837), Res(477232)) + Res(233000));
                    mcCmdstring.AppendLine(Res(4495) + lcTempconditions + Res(4495));
                    // This is Append rather than AppendLine, so the exchange, lcTempm and
                    // exchanges pieces share one line with the fragment that follows. Each piece
                    // is followed by the separator Res(4495), even when the piece itself is empty.
                    mcCmdstring.Append(lcTempselectexchange + Res(4495) + lcTempm + Res(4495) + lcTempexchanges + Res(4495));
                    mcCmdstring.AppendLine(Res(477277));
                    mcCmdstring.AppendLine(Res(477380));
                    mcCmdstring.AppendLine(Res(477475));
                    mcCmdstring.AppendLine(Res(477566));
                    mcCmdstring.AppendLine(Res(477661));
                    mcCmdstring.AppendLine(Res(468030));
                    mcCmdstring.AppendLine(Res(477780));
                    mcCmdstring.AppendLine(Res(477869));
                    mcCmdstring.AppendLine(Res(477952));
                    mcCmdstring.AppendLine(Res(478037));
                    // tcMainfilter is appended exactly as passed, with no quote doubling, so the
                    // caller must supply it as ready-made query text.
                    mcCmdstring.AppendLine(Res(4495) + tcMainfilter);
                    // The second block is added only when tnIgnorestartdate is exactly 0. It
                    // repeats the first block's structure with lcTempstartdate2, so any edit to
                    // one block's clauses usually needs the same edit in the other.
                    if (tnIgnorestartdate == 0)
                    {
                        mcCmdstring.AppendLine(Res(478114));
                        mcCmdstring.AppendLine(Res(478137));
                        mcCmdstring.AppendLine(Res(478252));
                        mcCmdstring.AppendLine(Res(478321));
                        mcCmdstring.AppendLine(Res(478404));
                        mcCmdstring.AppendLine(Res(478487));
                        mcCmdstring.AppendLine(Res(478540));
                        mcCmdstring.AppendLine(Res(478613));
                        mcCmdstring.AppendLine(Res(478690));
                        mcCmdstring.AppendLine(Res(478767));
                        mcCmdstring.AppendLine(Res(478812));
                        mcCmdstring.AppendLine(Res(478883));
                        mcCmdstring.AppendLine(Res(478970));
                        mcCmdstring.AppendLine(Res(479021));
                        mcCmdstring.AppendLine(Res(479088));
                        mcCmdstring.AppendLine(Res(479159));
                        mcCmdstring.AppendLine(Res(479208));
                        mcCmdstring.AppendLine(Res(479303));
                        mcCmdstring.AppendLine(Res(479382));
                        mcCmdstring.AppendLine(Res(479473));
                        mcCmdstring.AppendLine(Res(479524));
                        mcCmdstring.AppendLine(Res(479571));
                        mcCmdstring.AppendLine(Res(479620));
                        mcCmdstring.AppendLine(Res(479675));
                        mcCmdstring.AppendLine(Res(479748));
                        mcCmdstring.AppendLine(Res(479821));
                        mcCmdstring.AppendLine(Res(479894));
                        mcCmdstring.AppendLine(Res(479967));
                        mcCmdstring.AppendLine(Res(480022));
                        // This is the second half's date clause; it differs from the first only in
                        // using lcTempstartdate2 in place of lcTempstartdate1.
                        mcCmdstring.AppendLine(Res(477150) + lcTempstartdate2 + lcTempmainfilter + Res(4495));
                        mcCmdstring.AppendLine(Res(477173) + tcClientcode.Replace(Res(51837), Res(477232)) + Res(233000));
                        // In this layout the conditions, exchange, lcTempm and exchanges pieces
                        // are all placed on one open line before the main filter.
                        mcCmdstring.Append(lcTempconditions + Res(4495) + lcTempselectexchange + Res(4495) + lcTempm + Res(4495) + lcTempexchanges + Res(4495));
                        mcCmdstring.AppendLine(Res(4495) + tcMainfilter);
                        mcCmdstring.AppendLine(Res(480061));
                        mcCmdstring.AppendLine(Res(480080));
                        mcCmdstring.AppendLine(Res(480127));
                        mcCmdstring.AppendLine(Res(480182));
                        mcCmdstring.AppendLine(Res(480227));
                        mcCmdstring.AppendLine(Res(480242));
                    }
                    mcCmdstring.AppendLine(Res(480331));
                    mcCmdstring.AppendLine(Res(195353));
                    // On mobile only the final tail is swapped for Res(480356). The earlier inline
                    // uses of lcTempgroupby have already been written with Res(468416), so they
                    // stay unchanged.
                    if (tlMobile)
                    {
                        lcTempgroupby = Res(480356);
                    }
                    // The tail is appended without a newline because it is the last text in the
                    // query.
                    mcCmdstring.Append(lcTempgroupby);
                }
                else if (tnAngleselection == 203 || tnAngleselection == 204 || tnAngleselection == 205)
                {
                    // In this layout every use of the group-by tail first replaces Res(491958)
                    // with Res(491977). tlMobile is not consulted anywhere in this branch, so
                    // mobile and non-mobile calls produce the same query here.
                    lcTempgroupby = Res(468416);
                    mcCmdstring.AppendLine(Res(480694));
                    mcCmdstring.AppendLine(Res(480743));
                    mcCmdstring.AppendLine(Res(480832));
                    mcCmdstring.AppendLine(Res(480917));
                    mcCmdstring.AppendLine(Res(481002));
                    mcCmdstring.AppendLine(Res(481087));
                    mcCmdstring.AppendLine(Res(481152));
                    mcCmdstring.AppendLine(Res(481237));
                    mcCmdstring.AppendLine(Res(481326));
                    mcCmdstring.AppendLine(Res(481423));
                    mcCmdstring.AppendLine(Res(481504));
                    mcCmdstring.AppendLine(Res(481613));
                    mcCmdstring.AppendLine(Res(481652));
                    mcCmdstring.AppendLine(Res(481790));
                    mcCmdstring.AppendLine(Res(338641));
                    mcCmdstring.AppendLine(Res(481865));
                    mcCmdstring.AppendLine(Res(481920));
                    mcCmdstring.AppendLine(Res(481999));
                    mcCmdstring.AppendLine(Res(482084));
                    mcCmdstring.AppendLine(Res(482165));
                    mcCmdstring.AppendLine(Res(482254));
                    mcCmdstring.AppendLine(Res(482343));
                    mcCmdstring.AppendLine(Res(482440));
                    mcCmdstring.AppendLine(Res(482531));
                    mcCmdstring.AppendLine(Res(482634));
                    mcCmdstring.AppendLine(Res(482727));
                    mcCmdstring.AppendLine(Res(482800));
                    mcCmdstring.AppendLine(Res(482889));
                    mcCmdstring.AppendLine(Res(482984));
                    mcCmdstring.AppendLine(Res(483091));
                    mcCmdstring.AppendLine(Res(483198));
                    mcCmdstring.AppendLine(Res(483305));
                    mcCmdstring.AppendLine(Res(483412));
                    mcCmdstring.AppendLine(Res(480022));
                    mcCmdstring.AppendLine(Res(483531));
                    mcCmdstring.AppendLine(Res(483630));
                    mcCmdstring.AppendLine(Res(483737));
                    mcCmdstring.AppendLine(Res(483836));
                    mcCmdstring.AppendLine(Res(483931));
                    mcCmdstring.AppendLine(Res(484030));
                    mcCmdstring.AppendLine(Res(484155));
                    mcCmdstring.AppendLine(Res(484226));
                    mcCmdstring.AppendLine(Res(484319));
                    mcCmdstring.AppendLine(Res(484404));
                    mcCmdstring.AppendLine(Res(484491));
                    // This uses the same date, client-code and exchange composition as the first
                    // layout. It is closed by Res(484570), which this layout also uses at the end
                    // of its optional second block.
                    mcCmdstring.AppendLine(Res(477150) + lcTempstartdate1 + lcTempmainfilter + Res(4495));
                    mcCmdstring.AppendLine(Res(477173) + tcClientcode.Replace(Res(51837), Res(477232)) + Res(233000));
                    mcCmdstring.AppendLine(Res(4495) + lcTempconditions + Res(4495));
                    mcCmdstring.Append(lcTempselectexchange + Res(4495) + lcTempm + Res(4495) + lcTempexchanges + Res(4495));
                    mcCmdstring.AppendLine(Res(484570));
                    // When tnIgnorestartdate is 0, the second start-date half is added exactly as
                    // in the first layout, but with this layout's closing fragment.
                    if (tnIgnorestartdate == 0)
                    {
                        mcCmdstring.AppendLine(Res(478114));
                        mcCmdstring.AppendLine(Res(478137));
                        mcCmdstring.AppendLine(Res(478252));
                        mcCmdstring.AppendLine(Res(478321));
                        mcCmdstring.AppendLine(Res(478404));
                        mcCmdstring.AppendLine(Res(478487));
                        mcCmdstring.AppendLine(Res(478540));
                        mcCmdstring.AppendLine(Res(478613));
                        mcCmdstring.AppendLine(Res(478690));
                        mcCmdstring.AppendLine(Res(478767));
                        mcCmdstring.AppendLine(Res(478812));
                        mcCmdstring.AppendLine(Res(478883));
                        mcCmdstring.AppendLine(Res(478970));
                        mcCmdstring.AppendLine(Res(479021));
                        mcCmdstring.AppendLine(Res(479088));
                        mcCmdstring.AppendLine(Res(479159));
                        mcCmdstring.AppendLine(Res(479208));
                        mcCmdstring.AppendLine(Res(479303));
                        mcCmdstring.AppendLine(Res(479382));
                        mcCmdstring.AppendLine(Res(479473));
                        mcCmdstring.AppendLine(Res(479524));
                        mcCmdstring.AppendLine(Res(479571));
                        mcCmdstring.AppendLine(Res(479620));
                        mcCmdstring.AppendLine(Res(479675));
                        mcCmdstring.AppendLine(Res(479748));
                        mcCmdstring.AppendLine(Res(479821));
                        mcCmdstring.AppendLine(Res(479894));
                        mcCmdstring.AppendLine(Res(479967));
                        mcCmdstring.AppendLine(Res(480022));
                        mcCmdstring.AppendLine(Res(477150) + lcTempstartdate2 + lcTempmainfilter + Res(4495));
                        mcCmdstring.AppendLine(Res(477173) + tcClientcode.Replace(Res(51837), Res(477232)) + Res(233000));
                        mcCmdstring.AppendLine(Res(4495) + lcTempconditions + Res(4495));
                        mcCmdstring.Append(lcTempselectexchange + Res(4495) + lcTempm + Res(4495) + lcTempexchanges + Res(4495));
                        mcCmdstring.AppendLine(Res(484570));
                        mcCmdstring.AppendLine(Res(480061));
                        mcCmdstring.AppendLine(Res(480080));
                        mcCmdstring.AppendLine(Res(480127));
                        mcCmdstring.AppendLine(Res(480182));
                        mcCmdstring.AppendLine(Res(480227));
                        mcCmdstring.AppendLine(Res(480242));
                    }
                    // Selection 203 takes both this block and the next one, 204 takes only this
                    // one, and 205 takes only the next. For example, tnAngleselection = 204 adds
                    // this block and skips the one guarded by 203 or 205.
                    if (tnAngleselection == 203 || tnAngleselection == 204)
                    {
                        mcCmdstring.AppendLine(Res(478114));
                        mcCmdstring.AppendLine(Res(484665));
                        mcCmdstring.AppendLine(Res(484766));
                        mcCmdstring.AppendLine(Res(484883));
                        mcCmdstring.AppendLine(Res(484990));
                        mcCmdstring.AppendLine(Res(481087));
                        mcCmdstring.AppendLine(Res(485099));
                        mcCmdstring.AppendLine(Res(485210));
                        mcCmdstring.AppendLine(Res(485281));
                        mcCmdstring.AppendLine(Res(485354));
                        mcCmdstring.AppendLine(Res(485411));
                        mcCmdstring.AppendLine(Res(485476));
                        mcCmdstring.AppendLine(Res(485557));
                        mcCmdstring.AppendLine(Res(485620));
                        mcCmdstring.AppendLine(Res(485721));
                        mcCmdstring.AppendLine(Res(485818));
                        mcCmdstring.AppendLine(Res(485915));
                        mcCmdstring.AppendLine(Res(486020));
                        mcCmdstring.AppendLine(Res(486206));
                        mcCmdstring.AppendLine(Res(486273));
                        mcCmdstring.AppendLine(Res(486374));
                        mcCmdstring.AppendLine(Res(486544));
                        mcCmdstring.AppendLine(Res(486655));
                        mcCmdstring.AppendLine(Res(486722));
                        mcCmdstring.AppendLine(Res(486789));
                        mcCmdstring.AppendLine(Res(486856));
                        mcCmdstring.AppendLine(Res(486923));
                        mcCmdstring.AppendLine(Res(486990));
                        mcCmdstring.AppendLine(Res(487059));
                        mcCmdstring.AppendLine(Res(487154));
                        mcCmdstring.AppendLine(Res(487292));
                        mcCmdstring.AppendLine(Res(487426));
                        mcCmdstring.AppendLine(Res(487564));
                        mcCmdstring.AppendLine(Res(487689));
                        mcCmdstring.AppendLine(Res(487812));
                        // The start-date fragment is adapted for this block: every Res(487962)
                        // becomes Res(487993), and every Res(488036) is removed. The caller's
                        // lcTempstartdate1 variable is left unchanged for later uses.
                        mcCmdstring.AppendLine(Res(487935) + lcTempstartdate1.Replace(Res(487962), Res(487993)).Replace(Res(488036), "") + Res(4495));
                        // The financial year string from loLdcommon is spliced straight into the
                        // text here, alongside the bound year parameter. lcTempm is always empty
                        // for selections 203 to 205, because the switch sets it only for 3, 13 and
                        // 413, so its Replace adds nothing. For example, selection 204 yields
                        // Res(488127) + year + Res(568).
                        mcCmdstring.AppendLine(Res(488127) + loLdcommon.gcFinancialyear + Res(568) + lcTempm.Replace(Res(488210), Res(488245)));
                        // In these blocks the client code's Res(51837) occurrences become
                        // Res(488468), not the replacement used in the other layouts.
                        mcCmdstring.AppendLine(Res(488288) + tcClientcode.Replace(Res(51837), Res(488468)) + Res(233000));
                        mcCmdstring.AppendLine(Res(488634));
                        mcCmdstring.AppendLine(Res(478137));
                        mcCmdstring.AppendLine(Res(478252));
                        mcCmdstring.AppendLine(Res(488659));
                        mcCmdstring.AppendLine(Res(488764));
                        mcCmdstring.AppendLine(Res(478487));
                        mcCmdstring.AppendLine(Res(478540));
                        mcCmdstring.AppendLine(Res(488871));
                        mcCmdstring.AppendLine(Res(478690));
                        mcCmdstring.AppendLine(Res(478767));
                        mcCmdstring.AppendLine(Res(478812));
                        mcCmdstring.AppendLine(Res(478883));
                        mcCmdstring.AppendLine(Res(478970));
                        mcCmdstring.AppendLine(Res(479021));
                        mcCmdstring.AppendLine(Res(479088));
                        mcCmdstring.AppendLine(Res(479159));
                        mcCmdstring.AppendLine(Res(488930));
                        mcCmdstring.AppendLine(Res(489033));
                        mcCmdstring.AppendLine(Res(489207));
                        mcCmdstring.AppendLine(Res(479473));
                        mcCmdstring.AppendLine(Res(479524));
                        mcCmdstring.AppendLine(Res(479571));
                        mcCmdstring.AppendLine(Res(489262));
                        mcCmdstring.AppendLine(Res(479675));
                        mcCmdstring.AppendLine(Res(479748));
                        mcCmdstring.AppendLine(Res(479821));
                        mcCmdstring.AppendLine(Res(479894));
                        mcCmdstring.AppendLine(Res(489319));
                        mcCmdstring.AppendLine(Res(487059));
                        mcCmdstring.AppendLine(Res(487154));
                        mcCmdstring.AppendLine(Res(487292));
                        mcCmdstring.AppendLine(Res(487426));
                        mcCmdstring.AppendLine(Res(487564));
                        mcCmdstring.AppendLine(Res(487689));
                        mcCmdstring.AppendLine(Res(487812));
                        // The second half of this block always uses lcTempstartdate2, whatever
                        // tnIgnorestartdate is. With tnIgnorestartdate = 1, this means the splice
                        // is just Res(468030) after the same Replace calls.
                        mcCmdstring.AppendLine(Res(477150) + lcTempstartdate2.Replace(Res(487962), Res(487993)).Replace(Res(488036), "") + Res(4495));
                        mcCmdstring.AppendLine(Res(488127) + loLdcommon.gcFinancialyear + Res(568) + lcTempm.Replace(Res(488210), Res(488245)));
                        mcCmdstring.AppendLine(Res(488288) + tcClientcode.Replace(Res(51837), Res(488468)) + Res(233000));
                        mcCmdstring.AppendLine(Res(480061));
                        mcCmdstring.AppendLine(Res(489376));
                        mcCmdstring.AppendLine(Res(480227));
                        mcCmdstring.AppendLine(Res(489516));
                    }

                    // This block keeps the structure of the 203/204 block but swaps in several
                    // fragments of its own: 489652, 489723, 489808, 489935 and 490052. Any edit to
                    // the shared lines must be made in both blocks.
                    if (tnAngleselection == 203 || tnAngleselection == 205)
                    {
                        mcCmdstring.AppendLine(Res(478114));
                        mcCmdstring.AppendLine(Res(484665));
                        mcCmdstring.AppendLine(Res(484766));
                        mcCmdstring.AppendLine(Res(484883));
                        mcCmdstring.AppendLine(Res(484990));
                        mcCmdstring.AppendLine(Res(481087));
                        mcCmdstring.AppendLine(Res(485099));
                        mcCmdstring.AppendLine(Res(489652));
                        mcCmdstring.AppendLine(Res(485281));
                        mcCmdstring.AppendLine(Res(485354));
                        mcCmdstring.AppendLine(Res(485411));
                        mcCmdstring.AppendLine(Res(485476));
                        mcCmdstring.AppendLine(Res(485557));
                        mcCmdstring.AppendLine(Res(485620));
                        mcCmdstring.AppendLine(Res(485721));
                        mcCmdstring.AppendLine(Res(485818));
                        mcCmdstring.AppendLine(Res(485915));
                        mcCmdstring.AppendLine(Res(486020));
                        mcCmdstring.AppendLine(Res(486206));
                        mcCmdstring.AppendLine(Res(486273));
                        mcCmdstring.AppendLine(Res(486374));
                        mcCmdstring.AppendLine(Res(486544));
                        mcCmdstring.AppendLine(Res(486655));
                        mcCmdstring.AppendLine(Res(486722));
                        mcCmdstring.AppendLine(Res(486789));
                        mcCmdstring.AppendLine(Res(486856));
                        mcCmdstring.AppendLine(Res(486923));
                        mcCmdstring.AppendLine(Res(486990));
                        mcCmdstring.AppendLine(Res(489723));
                        mcCmdstring.AppendLine(Res(489808));
                        mcCmdstring.AppendLine(Res(487292));
                        mcCmdstring.AppendLine(Res(487426));
                        mcCmdstring.AppendLine(Res(489935));
                        mcCmdstring.AppendLine(Res(487689));
                        mcCmdstring.AppendLine(Res(487812));
                        mcCmdstring.AppendLine(Res(487935) + lcTempstartdate1.Replace(Res(487962), Res(487993)).Replace(Res(488036), "") + Res(4495));
                        mcCmdstring.AppendLine(Res(488127) + loLdcommon.gcFinancialyear + Res(568) + lcTempm.Replace(Res(488210), Res(488245)));
                        mcCmdstring.AppendLine(Res(488288) + tcClientcode.Replace(Res(51837), Res(488468)) + Res(233000));
                        mcCmdstring.AppendLine(Res(488634));
                        mcCmdstring.AppendLine(Res(478137));
                        mcCmdstring.AppendLine(Res(478252));
                        mcCmdstring.AppendLine(Res(488659));
                        mcCmdstring.AppendLine(Res(488764));
                        mcCmdstring.AppendLine(Res(478487));
                        mcCmdstring.AppendLine(Res(478540));
                        mcCmdstring.AppendLine(Res(490052));
                        mcCmdstring.AppendLine(Res(478690));
                        mcCmdstring.AppendLine(Res(478767));
                        mcCmdstring.AppendLine(Res(478812));
                        mcCmdstring.AppendLine(Res(478883));
                        mcCmdstring.AppendLine(Res(478970));
                        mcCmdstring.AppendLine(Res(479021));
                        mcCmdstring.AppendLine(Res(479088));
                        mcCmdstring.AppendLine(Res(479159));
                        mcCmdstring.AppendLine(Res(488930));
                        mcCmdstring.AppendLine(Res(489033));
                        mcCmdstring.AppendLine(Res(489207));
                        mcCmdstring.AppendLine(Res(479473));
                        mcCmdstring.AppendLine(Res(479524));
                        mcCmdstring.AppendLine(Res(479571));
                        mcCmdstring.AppendLine(Res(479620));
                        mcCmdstring.AppendLine(Res(479675));
                        mcCmdstring.AppendLine(Res(479748));
                        mcCmdstring.AppendLine(Res(479821));
                        mcCmdstring.AppendLine(Res(479894));
                        mcCmdstring.AppendLine(Res(489319));
                        mcCmdstring.AppendLine(Res(489723));
                        mcCmdstring.AppendLine(Res(489808));
                        mcCmdstring.AppendLine(Res(487292));
                        mcCmdstring.AppendLine(Res(487426));
                        mcCmdstring.AppendLine(Res(489935));
                        mcCmdstring.AppendLine(Res(487689));
                        mcCmdstring.AppendLine(Res(487812));
                        mcCmdstring.AppendLine(Res(477150) + lcTempstartdate2.Replace(Res(487962), Res(487993)).Replace(Res(488036), "") + Res(4495));
                        mcCmdstring.AppendLine(Res(488127) + loLdcommon.gcFinancialyear + Res(568) + lcTempm.Replace(Res(488210), Res(488245)));
                        mcCmdstring.AppendLine(Res(488288) + tcClientcode.Replace(Res(51837), Res(488468)) + Res(233000));
                        mcCmdstring.AppendLine(Res(480061));
                        mcCmdstring.AppendLine(Res(489376));
                        mcCmdstring.AppendLine(Res(480227));
                        mcCmdstring.AppendLine(Res(489516));
                    }
                    // This closing text is shared by all three selections and follows whichever of
                    // the middle blocks were added.
                    mcCmdstring.AppendLine(Res(490111));
                    mcCmdstring.AppendLine(Res(490116));
                    mcCmdstring.AppendLine(Res(490209));
                    mcCmdstring.AppendLine(Res(468856));
                    mcCmdstring.AppendLine(Res(490310));
                    mcCmdstring.AppendLine(Res(490564));
                    mcCmdstring.AppendLine(Res(490691));
                    mcCmdstring.AppendLine(Res(469438));
                    mcCmdstring.AppendLine(Res(469473));
                    mcCmdstring.AppendLine(Res(490947));
                    mcCmdstring.AppendLine(Res(469573));
                    mcCmdstring.AppendLine(Res(468856));
                    mcCmdstring.AppendLine(Res(491026));
                    mcCmdstring.AppendLine(Res(491280));
                    mcCmdstring.AppendLine(Res(491407));
                    mcCmdstring.AppendLine(Res(469438));
                    mcCmdstring.AppendLine(Res(469473));
                    mcCmdstring.AppendLine(Res(491663));
                    mcCmdstring.AppendLine(Res(470248));
                    mcCmdstring.AppendLine(Res(491742));
                    // Each inline use of the tail repeats the same Replace, so the inner groupings
                    // match the final one appended at the end of this layout.
                    mcCmdstring.AppendLine(Res(470483) + lcTempgroupby.Replace(Res(491958), Res(491977)));
                    mcCmdstring.AppendLine(Res(470542));
                    mcCmdstring.AppendLine(Res(470710));
                    mcCmdstring.AppendLine(Res(492006));
                    mcCmdstring.AppendLine(Res(470939) + lcTempgroupby.Replace(Res(491958), Res(491977)));
                    mcCmdstring.AppendLine(Res(470990));
                    mcCmdstring.AppendLine(Res(492238));
                    mcCmdstring.AppendLine(Res(471356) + lcTempgroupby.Replace(Res(491958), Res(491977)));
                    mcCmdstring.AppendLine(Res(471425));
                    mcCmdstring.AppendLine(Res(353073));
                    mcCmdstring.AppendLine(Res(429521));
                    mcCmdstring.AppendLine(Res(471567));
                    mcCmdstring.AppendLine(Res(470710));
                    mcCmdstring.AppendLine(Res(492006));
                    mcCmdstring.AppendLine(Res(470939) + lcTempgroupby.Replace(Res(491958), Res(491977)));
                    mcCmdstring.AppendLine(Res(471622));
                    mcCmdstring.AppendLine(Res(492238));
                    mcCmdstring.AppendLine(Res(471784) + lcTempgroupby.Replace(Res(491958), Res(491977)));
                    mcCmdstring.AppendLine(Res(471847));
                    mcCmdstring.AppendLine(Res(353073));
                    mcCmdstring.AppendLine(Res(429521));
                    mcCmdstring.AppendLine(Res(471987));
                    mcCmdstring.AppendLine(Res(470710));
                    mcCmdstring.AppendLine(Res(492472));
                    mcCmdstring.AppendLine(Res(472268));
                    mcCmdstring.AppendLine(Res(492728));
                    mcCmdstring.AppendLine(Res(472561));
                    mcCmdstring.AppendLine(Res(492984));
                    mcCmdstring.AppendLine(Res(493105));
                    mcCmdstring.AppendLine(Res(353073));
                    mcCmdstring.AppendLine(Res(472628));
                    mcCmdstring.AppendLine(Res(472689));
                    mcCmdstring.AppendLine(Res(493188));
                    mcCmdstring.AppendLine(Res(493283));
                    mcCmdstring.AppendLine(Res(493394));
                    mcCmdstring.AppendLine(Res(493481));
                    mcCmdstring.AppendLine(Res(493576));
                    mcCmdstring.AppendLine(Res(493699));
                    mcCmdstring.AppendLine(Res(493790));
                    mcCmdstring.AppendLine(Res(493877));
                    mcCmdstring.AppendLine(Res(493972));
                    mcCmdstring.AppendLine(Res(494067));
                    mcCmdstring.AppendLine(Res(494170));
                    mcCmdstring.AppendLine(Res(494277));
                    mcCmdstring.AppendLine(Res(494380));
                    mcCmdstring.AppendLine(Res(494479));
                    mcCmdstring.AppendLine(Res(494558));
                    mcCmdstring.AppendLine(Res(494653));
                    mcCmdstring.AppendLine(Res(494752));
                    mcCmdstring.AppendLine(Res(494869));
                    mcCmdstring.AppendLine(Res(494986));
                    mcCmdstring.AppendLine(Res(495103));
                    mcCmdstring.AppendLine(Res(495220));
                    mcCmdstring.AppendLine(Res(495343));
                    mcCmdstring.AppendLine(Res(195353));
                    mcCmdstring.AppendLine(Res(495416));
                    // The replaced tail ends the query with no newline.
                    mcCmdstring.Append(lcTempgroupby.Replace(Res(491958), Res(491977)));
                }
                else
                {
                    // The final layout handles every other selection value, including 13, 413 and
                    // any value not tested above, such as 0.
                    lcTempgroupby = Res(468416);
                    mcCmdstring.AppendLine(Res(468694));
                    mcCmdstring.AppendLine(Res(495489));
                    mcCmdstring.AppendLine(Res(470710));
                    mcCmdstring.AppendLine(Res(472042));
                    mcCmdstring.AppendLine(Res(495570));
                    mcCmdstring.AppendLine(Res(495679));
                    mcCmdstring.AppendLine(Res(429521));
                    mcCmdstring.AppendLine(Res(353073));
                    mcCmdstring.AppendLine(Res(495907));
                    mcCmdstring.AppendLine(Res(495978));
                    mcCmdstring.AppendLine(Res(470710));
                    mcCmdstring.AppendLine(Res(472335));
                    mcCmdstring.AppendLine(Res(496029));
                    mcCmdstring.AppendLine(Res(496138));
                    mcCmdstring.AppendLine(Res(429521));
                    mcCmdstring.AppendLine(Res(353073));
                    mcCmdstring.AppendLine(Res(496366));
                    mcCmdstring.AppendLine(Res(496437));
                    mcCmdstring.AppendLine(Res(496488));
                    mcCmdstring.AppendLine(Res(496676) + lcTempgroupby);
                    mcCmdstring.AppendLine(Res(470542));
                    mcCmdstring.AppendLine(Res(470710));
                    mcCmdstring.AppendLine(Res(470737));
                    mcCmdstring.AppendLine(Res(470939) + lcTempgroupby);
                    mcCmdstring.AppendLine(Res(470990));
                    mcCmdstring.AppendLine(Res(471152));
                    mcCmdstring.AppendLine(Res(471356) + lcTempgroupby);
                    mcCmdstring.AppendLine(Res(471425));
                    mcCmdstring.AppendLine(Res(353073));
                    mcCmdstring.AppendLine(Res(429521));
                    mcCmdstring.AppendLine(Res(471567));
                    mcCmdstring.AppendLine(Res(470710));
                    mcCmdstring.AppendLine(Res(470737));
                    mcCmdstring.AppendLine(Res(470939) + lcTempgroupby);
                    mcCmdstring.AppendLine(Res(471622));
                    mcCmdstring.AppendLine(Res(471152));
                    mcCmdstring.AppendLine(Res(471784) + lcTempgroupby);
                    mcCmdstring.AppendLine(Res(471847));
                    mcCmdstring.AppendLine(Res(353073));
                    mcCmdstring.AppendLine(Res(429521));
                    mcCmdstring.AppendLine(Res(471987));
                    mcCmdstring.AppendLine(Res(470710));
                    mcCmdstring.AppendLine(Res(472042));
                    mcCmdstring.AppendLine(Res(472268));
                    mcCmdstring.AppendLine(Res(472335));
                    mcCmdstring.AppendLine(Res(472561));
                    mcCmdstring.AppendLine(Res(353073));
                    mcCmdstring.AppendLine(Res(472628));
                    mcCmdstring.AppendLine(Res(472689));
                    mcCmdstring.AppendLine(Res(472742));
                    mcCmdstring.AppendLine(Res(472827));
                    mcCmdstring.AppendLine(Res(472928));
                    mcCmdstring.AppendLine(Res(473090));
                    mcCmdstring.AppendLine(Res(473005));
                    mcCmdstring.AppendLine(Res(473203));
                    mcCmdstring.AppendLine(Res(473284));
                    mcCmdstring.AppendLine(Res(473361));
                    mcCmdstring.AppendLine(Res(473446));
                    mcCmdstring.AppendLine(Res(473531));
                    mcCmdstring.AppendLine(Res(473624));
                    mcCmdstring.AppendLine(Res(496737));
                    mcCmdstring.AppendLine(Res(473721));
                    mcCmdstring.AppendLine(Res(474057));
                    mcCmdstring.AppendLine(Res(474146));
                    mcCmdstring.AppendLine(Res(474253));
                    mcCmdstring.AppendLine(Res(474360));
                    mcCmdstring.AppendLine(Res(474467));
                    mcCmdstring.AppendLine(Res(474574));
                    mcCmdstring.AppendLine(Res(496828));
                    mcCmdstring.AppendLine(Res(474774));
                    mcCmdstring.AppendLine(Res(474845));
                    mcCmdstring.AppendLine(Res(474916));
                    mcCmdstring.AppendLine(Res(474987));
                    mcCmdstring.AppendLine(Res(475038));
                    mcCmdstring.AppendLine(Res(475109));
                    mcCmdstring.AppendLine(Res(475184));
                    mcCmdstring.AppendLine(Res(475267));
                    mcCmdstring.AppendLine(Res(475334));
                    mcCmdstring.AppendLine(Res(468856));
                    mcCmdstring.AppendLine(Res(475429));
                    mcCmdstring.AppendLine(Res(475552));
                    mcCmdstring.AppendLine(Res(469473));
                    mcCmdstring.AppendLine(Res(475613));
                    mcCmdstring.AppendLine(Res(475654));
                    mcCmdstring.AppendLine(Res(475719));
                    mcCmdstring.AppendLine(Res(475790));
                    mcCmdstring.AppendLine(Res(475857));
                    mcCmdstring.AppendLine(Res(475932));
                    mcCmdstring.AppendLine(Res(476007));
                    mcCmdstring.AppendLine(Res(496941));
                    mcCmdstring.AppendLine(Res(476167));
                    mcCmdstring.AppendLine(Res(476256));
                    mcCmdstring.AppendLine(Res(476335));
                    mcCmdstring.AppendLine(Res(476469));
                    mcCmdstring.AppendLine(Res(476550));
                    mcCmdstring.AppendLine(Res(476643));
                    mcCmdstring.AppendLine(Res(476736));
                    mcCmdstring.AppendLine(Res(476829));
                    mcCmdstring.AppendLine(Res(476922));
                    mcCmdstring.AppendLine(Res(497032));
                    // Unlike the first layout, the client-code clause does not follow the date
                    // clause directly; it comes after the Res(497212) and Res(497309) fragments
                    // below.
                    mcCmdstring.AppendLine(Res(477150) + lcTempstartdate1 + lcTempmainfilter + Res(4495));
                    mcCmdstring.AppendLine(Res(4495) + lcTempconditions + Res(4495));
                    mcCmdstring.Append(lcTempselectexchange + Res(4495) + lcTempm + Res(4495) + lcTempexchanges + Res(4495));
                    mcCmdstring.AppendLine(Res(477277));
                    mcCmdstring.AppendLine(Res(477380));
                    mcCmdstring.AppendLine(Res(477475));
                    mcCmdstring.AppendLine(Res(477566));
                    mcCmdstring.AppendLine(Res(477661));
                    mcCmdstring.AppendLine(Res(468030));
                    mcCmdstring.AppendLine(Res(497212));
                    mcCmdstring.AppendLine(Res(497309));
                    // This uses its own client-code fragments: Res(497587) as the opener and
                    // Res(497648) as the replacement for each Res(51837).
                    mcCmdstring.AppendLine(Res(497587) + tcClientcode.Replace(Res(51837), Res(497648)) + Res(233000));
                    mcCmdstring.AppendLine(Res(477780));
                    mcCmdstring.AppendLine(Res(477869));
                    mcCmdstring.AppendLine(Res(477952));
                    mcCmdstring.AppendLine(Res(478037));
                    mcCmdstring.AppendLine(Res(4495) + tcMainfilter);
                    // The optional second start-date half, added when tnIgnorestartdate is 0,
                    // follows the same order as this layout's first half, including the late
                    // client-code clause.
                    if (tnIgnorestartdate == 0)
                    {
                        mcCmdstring.AppendLine(Res(478114));
                        mcCmdstring.AppendLine(Res(497707));
                        mcCmdstring.AppendLine(Res(478252));
                        mcCmdstring.AppendLine(Res(478321));
                        mcCmdstring.AppendLine(Res(478404));
                        mcCmdstring.AppendLine(Res(478487));
                        mcCmdstring.AppendLine(Res(478540));
                        mcCmdstring.AppendLine(Res(478613));
                        mcCmdstring.AppendLine(Res(478690));
                        mcCmdstring.AppendLine(Res(478767));
                        mcCmdstring.AppendLine(Res(478812));
                        mcCmdstring.AppendLine(Res(478883));
                        mcCmdstring.AppendLine(Res(478970));
                        mcCmdstring.AppendLine(Res(479021));
                        mcCmdstring.AppendLine(Res(479088));
                        mcCmdstring.AppendLine(Res(479159));
                        mcCmdstring.AppendLine(Res(497859));
                        mcCmdstring.AppendLine(Res(497944));
                        mcCmdstring.AppendLine(Res(479382));
                        mcCmdstring.AppendLine(Res(479473));
                        mcCmdstring.AppendLine(Res(479524));
                        mcCmdstring.AppendLine(Res(479620));
                        mcCmdstring.AppendLine(Res(479675));
                        mcCmdstring.AppendLine(Res(479748));
                        mcCmdstring.AppendLine(Res(479821));
                        mcCmdstring.AppendLine(Res(479894));
                        mcCmdstring.AppendLine(Res(479967));
                        mcCmdstring.AppendLine(Res(498037));
                        mcCmdstring.AppendLine(Res(477150) + lcTempstartdate2 + lcTempmainfilter + Res(4495));
                        mcCmdstring.AppendLine(Res(4495) + lcTempconditions + Res(4495));
                        mcCmdstring.Append(lcTempselectexchange + Res(4495) + lcTempm + Res(4495) + lcTempexchanges + Res(4495));
                        mcCmdstring.AppendLine(Res(497212));
                        mcCmdstring.AppendLine(Res(497309));
                        mcCmdstring.AppendLine(Res(497587) + tcClientcode.Replace(Res(51837), Res(497648)) + Res(233000));
                        mcCmdstring.AppendLine(Res(4495) + tcMainfilter);
                        mcCmdstring.AppendLine(Res(480061));
                        mcCmdstring.AppendLine(Res(498132));
                        mcCmdstring.AppendLine(Res(480127));
                        mcCmdstring.AppendLine(Res(498193));
                        mcCmdstring.AppendLine(Res(480182));
                        mcCmdstring.AppendLine(Res(480227));
                        mcCmdstring.AppendLine(Res(480242));
                    }
                    mcCmdstring.AppendLine(Res(480331));
                    mcCmdstring.AppendLine(Res(195353));
                    // This layout adds Res(498244) before the group-by tail. The mobile swap then
                    // affects only that final tail, as in the first layout.
                    mcCmdstring.AppendLine(Res(498244));
                    if (tlMobile)
                    {
                        lcTempgroupby = Res(480356);
                    }
                    mcCmdstring.Append(lcTempgroupby);
                }
                // The adapter is stored on the shared loLdcommon object, and the finally block
                // disposes and clears it. Callers must not rely on it after this method returns.
                loLdcommon.moDataadapter = new OracleDataAdapter(mcCmdstring.ToString(), loLdcommon.gcConn);
                // Binding by name is needed because the parameters are added in an order that need
                // not match the order of placeholders in the text. It also lets one name appear
                // several times in the query, as the repeated date blocks may require.
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                // The dates and firm number are bound as 10-character fixed strings, the year as a
                // 32-bit integer, and the branch as a 4-character fixed string.
                loFirmnumber = new OracleParameter(Res(498303), OracleDbType.Char, 10);
                loPeriodfrom = new OracleParameter(Res(498328), OracleDbType.Char, 10);
                loPeriodto = new OracleParameter(Res(498351), OracleDbType.Char, 10);
                loFinyear = new OracleParameter(Res(498370), OracleDbType.Int32);
                loBranchcode = new OracleParameter(Res(498401), OracleDbType.Char, 4);
                // Both period bounds are formatted with the same resource format string, so the
                // query compares them as text in that layout, not as date values.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loPeriodfrom).Value = tdStartdate.ToString(Res(116866));
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loPeriodto).Value = tdEnddate.ToString(Res(116866));
                // The firm number and branch come from loLdcommon, not from the method's
                // arguments, so the caller must set them before calling.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loFirmnumber).Value = loLdcommon.gcFirmnumber;
                // Only the first four characters of the financial year are bound. A value shorter
                // than four characters makes Substring throw ArgumentOutOfRangeException, and the
                // catch then returns null.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loFinyear).Value = loLdcommon.gcFinancialyear.Substring(0, 4);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loBranchcode).Value = loLdcommon.gcBranchcode;

                DataTable loTemptable = new DataTable();
                // Fill opens and closes the connection itself if it is not already open. Its
                // returned row count is discarded; the count reported later is read from the table
                // instead.
                _ = loLdcommon.moDataadapter.Fill(loTemptable);
                // The parameters are always non-null at this point, so these calls simply release
                // them once the query has run. An exception thrown before this point skips them.
                loFirmnumber?.Dispose();
                loPeriodfrom?.Dispose();
                loPeriodto?.Dispose();
                loFinyear?.Dispose();
                loBranchcode?.Dispose();
                // The loop walks each row by index without adding or removing rows, so Rows.Count
                // stays fixed while it runs.
                int lnRow = 0;
                while (lnRow <= loTemptable.Rows.Count - 1)
                {
                    // A row whose trimmed marker column equals Res(498443) is left untouched, so
                    // its combined column keeps whatever value the query returned.
                    if (Convert.ToString(loTemptable.Rows[lnRow][Res(498426)]).Trim() != Res(498443))
                    {
                        // Convert.ToInt32 throws on a DBNull flag value, and the catch would then
                        // return null for the whole call. A flag of exactly 1 routes all four
                        // values through MapNameWithTable; any other integer copies them as they
                        // are.
                        if (Convert.ToInt32(loTemptable.Rows[lnRow][Res(498464)]) == 1)
                        {
                            // Each of the four columns is passed to MapNameWithTable along with
                            // the data session id and the shared loLdcommon. ToString on a DBNull
                            // cell gives an empty string.
                            lcSp1 = MapNameWithTable(loTemptable.Rows[lnRow][Res(498491)].ToString(), tnDatasessionid, loLdcommon);
                            lcSp2 = MapNameWithTable(loTemptable.Rows[lnRow][Res(498512)].ToString(), tnDatasessionid, loLdcommon);
                            lcTempselection = MapNameWithTable(loTemptable.Rows[lnRow][Res(498533)].ToString(), tnDatasessionid, loLdcommon);
                            lcTempbalanceinclude = MapNameWithTable(loTemptable.Rows[lnRow][Res(498554)].ToString(), tnDatasessionid, loLdcommon);
                        }
                        else
                        {
                            // Convert.ToString returns an empty string for DBNull, so a missing
                            // value adds only its separator to the combined column.
                            lcSp1 = Convert.ToString(loTemptable.Rows[lnRow][Res(498491)]);
                            lcSp2 = Convert.ToString(loTemptable.Rows[lnRow][Res(498512)]);
                            lcTempselection = Convert.ToString(loTemptable.Rows[lnRow][Res(498533)]);
                            lcTempbalanceinclude = Convert.ToString(loTemptable.Rows[lnRow][Res(498554)]);
                        }
                        // The combined column is built from each trimmed value followed by
                        // Res(4495). For example, values " A", "B ", "C" and "D" become A, B, C
                        // and D, each followed by the separator, including a trailing one after D.
                        loTemptable.Rows[lnRow][Res(498575)] = lcSp1.Trim() + Res(4495) + lcSp2.Trim() + Res(4495) + lcTempselection.Trim() + Res(4495) + lcTempbalanceinclude.Trim() + Res(4495);
                    }
                    lnRow = lnRow + 1;
                }
                // AcceptChanges marks the rewritten rows as unchanged, so the returned table
                // presents the merged values as its original state.
                loTemptable.AcceptChanges();
                // The four source columns can be removed only after the loop has merged them into
                // the combined column. Anything reading the returned table sees only that combined
                // column.
                loTemptable.Columns.Remove(Res(498491));
                loTemptable.Columns.Remove(Res(498512));
                loTemptable.Columns.Remove(Res(498533));
                loTemptable.Columns.Remove(Res(498554));

                mcCmdstring = null;
                // The connection is closed here on the success path; the finally block then
                // disposes it and sets it to null either way.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // On success the message is Res(5998) followed by the row count. For example, a
                // table with 12 rows yields that prefix plus "12".
                loLdcommon.gcErrormessage = Res(5998) + loTemptable.Rows.Count;
                return loTemptable;
            }
            catch (Exception ex)
            {
                // Any exception, whether from building the query, Fill, the substring or the row
                // loop, is passed to ExceptionError together with two resource fragments, and the
                // method returns null.
                loLdcommon.ExceptionError(ex, Res(4495), Res(498594));
                return null;
            }
            finally
            {
                // This runs after every return, including the early returns for a closed
                // connection or a 32-bit process. Both shared handles are left null, so loLdcommon
                // needs a new connection before the next query.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        #endregion
    }
}
