/*
 * Runs one large Oracle query whose text is put together from resource-string fragments, the
 * caller's filter strings and session values kept on the Cliole object. It loads the result into a
 * DataTable, then rescales four quantity columns row by row according to each row's type code. The
 * Cliole object carries the shared state: the open connection gcConn, the adapter moDataadapter,
 * branch code, firm number and gcErrormessage, which is filled when the method returns null.
 * Whether the connection survives the call depends on the caller's method name. When that name is
 * not the configured keep-open name, the adapter and connection are disposed on exit.
 */
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Security.Cryptography;

using System.Reflection;

using System.Net.Mail;
using System.Web;
using System.Diagnostics;

using System.Net.Http;
using System.Web.Script.Serialization;
using static Resources.StringDecoder;




namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {

        /// <summary>
        /// Returns the filled and rescaled table, or null when a check fails, the query finds no
        /// rows or an exception is caught. tnAngleselection selects one of two transaction-type
        /// mappings in the switch (3 versus anything else). The value 2 also changes five query
        /// fragments. The settlement, client, scrip and having filters are written into the query
        /// text, not passed as parameters.
        /// </summary>
        public DataTable cashplusfonetoutstandingposition(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, Cliole loLdcommon, string tcNotionalfilter, bool tlIncludebf, string tcSortorder, int tnAscdesc)
        {
          
            // lcCodeone and lcCodetwo hold fixed resource values that are inserted many times into
            // the query. The lcWhr and lcWhrfo pair holds client conditions and the lcWhrpure and
            // lcWhrpurefo pair holds scrip conditions. The first string of each pair goes into the
            // first query section and the second into the second section.
            string lcCodeone;
            string lcCodetwo;
            string lcWhr;
            string lcWhrfo;
            string lcWhrpure;
            string lcWhrpurefo;
            System.Data.DataTable ldaTable;
            string lcTransactiontype;
            string lcSempareTransactiontype;
            string lcTransactiontypecash;
            string lcTransactiontypefo;
            string lcFotransactiontype;
            string lcSorttype;
            // Every return below, including the early ones, passes through the finally block, so
            // the connection may be disposed even when the method only reports an error.
            try
            {

               

                // The caller must open gcConn beforehand; this method never opens it. Returning
                // here still runs finally, which disposes the connection unless the caller's name
                // matches the keep-open name.
                if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
                {


                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;

                }

              

                // Only a 32-bit process on a 64-bit OS is refused. On a 32-bit OS this check is
                // skipped entirely.
                if (Environment.Is64BitOperatingSystem == true)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;

                        // The connection is closed before returning, whatever the caller. Finally
                        // may then dispose it as well.
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }

                // At least one settlement filter is required. When only one of them is empty, that
                // one receives a default fragment further down, so the query always has both.
                if (string.IsNullOrEmpty(tcCashsettlementfilter) && string.IsNullOrEmpty(tcFosettlementfilter))
                {
                    loLdcommon.gcErrormessage = ReadResourceString(423722);

                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }


                // These two values are also the first two values that the switch below compares
                // the transaction type against.
                lcCodeone = ReadResourceString(423841);
                lcCodetwo = ReadResourceString(423846);

                // Doubles each single quote so the client filter can sit inside a quoted SQL
                // literal. It then replaces every occurrence of resource 51837 with resource
                // 423900 and wraps the result in a prefix and resource 233000. A null
                // tcClientfilter throws here and ends in the catch block.
                lcWhr = ReadResourceString(423851) + tcClientfilter.Replace("'", "''").Replace(ReadResourceString(51837), ReadResourceString(423900)) + ReadResourceString(233000);

                // Built the same way as lcWhr, with its own prefix and replacement value. lcWhr is
                // appended to the first query section and lcWhrfo to the second.
                lcWhrfo = ReadResourceString(423947) + tcClientfilter.Replace("'", "''").Replace(ReadResourceString(51837), ReadResourceString(423992)) + ReadResourceString(233000);

                lcWhrpure = string.Empty;
                lcWhrpurefo = string.Empty;

                // Scrip conditions are added only for a non-empty filter. Otherwise both strings
                // stay empty and add nothing to the query.
                if (!string.IsNullOrEmpty(tcScripfilter))
                {
                    // The scrip filter is given the same replace-and-wrap treatment as the client
                    // filter, but with its own prefix and replacement for each section.
                    lcWhrpure = lcWhrpure + ReadResourceString(424035) + tcScripfilter.Replace(ReadResourceString(51837), ReadResourceString(424084)) + ReadResourceString(233000);
                    lcWhrpurefo = lcWhrpurefo + ReadResourceString(424131) + tcScripfilter.Replace(ReadResourceString(51837), ReadResourceString(424176)) + ReadResourceString(233000);

                }


                // The adapter fills this table later. The caller owns the returned table; on an
                // empty result the method disposes it itself.
                ldaTable = new System.Data.DataTable();
                lcTransactiontype = string.Empty;
                // Stays empty unless one of the last three transaction-type branches matches. It
                // is used only in the second query section.
                lcSempareTransactiontype = string.Empty;

                // Both branches compare the trimmed tcFoTransactiontype with the same five
                // resource values; only the fragments they produce differ. Example: with selection
                // 1 and a value equal to lcCodeone, lcTransactiontype becomes resource 424777 and
                // lcSempareTransactiontype stays empty. A value that matches no branch leaves both
                // strings empty.
                switch (tnAngleselection)
                {

                    case 3:
                        // Trimming makes surrounding spaces irrelevant to the match. A null
                        // tcFoTransactiontype throws here and goes to the catch block.
                        lcFotransactiontype = tcFoTransactiontype.Trim();

                        if (lcFotransactiontype == ReadResourceString(423846))
                        {
                            lcTransactiontype = ReadResourceString(424258);
                        }
                        else if (lcFotransactiontype == ReadResourceString(423841))
                        {
                            lcTransactiontype = ReadResourceString(424317);
                        }
                        else if (lcFotransactiontype == ReadResourceString(424219))
                        {
                            // The three later types also set the second-section fragment. The
                            // first two types leave it empty.
                            lcTransactiontype = ReadResourceString(424376);

                            lcSempareTransactiontype = ReadResourceString(424435);
                        }
                        else if (lcFotransactiontype == ReadResourceString(424238))
                        {
                            lcTransactiontype = ReadResourceString(424490);

                            lcSempareTransactiontype = ReadResourceString(424549);
                        }
                        else if (lcFotransactiontype == ReadResourceString(424245))
                        {
                            lcTransactiontype = ReadResourceString(424604);

                            lcSempareTransactiontype = ReadResourceString(424665);
                        }

                        break;

                    default:
                        // Same comparisons as case 3, but the result fragments come from another
                        // set of resource ids.
                        lcFotransactiontype = tcFoTransactiontype.Trim();

                        if (lcFotransactiontype == ReadResourceString(423846))
                        {
                            lcTransactiontype = ReadResourceString(424722);
                        }
                        else if (lcFotransactiontype == ReadResourceString(423841))
                        {
                            lcTransactiontype = ReadResourceString(424777);
                        }
                        else if (lcFotransactiontype == ReadResourceString(424219))
                        {
                            lcTransactiontype = ReadResourceString(424832);

                            lcSempareTransactiontype = ReadResourceString(424887);
                        }
                        else if (lcFotransactiontype == ReadResourceString(424238))
                        {
                            lcTransactiontype = ReadResourceString(424938);

                            lcSempareTransactiontype = ReadResourceString(424993);
                        }
                        else if (lcFotransactiontype == ReadResourceString(424245))
                        {
                            lcTransactiontype = ReadResourceString(425044);

                            lcSempareTransactiontype = ReadResourceString(425101);
                        }

                        break;
                }


                // The session's branch code sits between two fragments. lcTransactiontypefo goes
                // into the first section and lcTransactiontypecash into the second.
                lcTransactiontypecash = ReadResourceString(425154) + loLdcommon.gcBranchcode + ReadResourceString(568);
                lcTransactiontypefo = ReadResourceString(425193) + loLdcommon.gcBranchcode + ReadResourceString(568);


                //...........................cash settlement filter................

                if (string.IsNullOrEmpty(tcCashsettlementfilter))
                {


                    // Reached only when the FO filter is set, because both filters empty already
                    // returned above. This default stands in the second query section.
                    tcCashsettlementfilter = ReadResourceString(425236);

                }

                if (string.IsNullOrEmpty(tcFosettlementfilter))
                {

                    // Reached only when the cash filter is set. This default stands in the first
                    // query section.
                    tcFosettlementfilter = ReadResourceString(425374);
                }



                // The query is a strict sequence of appended fragments. Moving, dropping or
                // reordering any append changes the SQL text that reaches the server.
                string selectquery = ReadResourceString(498904);
                selectquery += ReadResourceString(498999);

                // Apart from the switch above, the selection changes the query only here and at
                // the appends guarded at 234, 406, 420 and 450.
                if (tnAngleselection == 2)
                {
                    selectquery += ReadResourceString(499088);
                }
                else
                {
                    selectquery += ReadResourceString(499177);
                }

                // A fixed run that no parameter affects. Ids that appear more than once insert the
                // same text at each place.
                selectquery += ReadResourceString(499220) + ReadResourceString(499313) + ReadResourceString(499398) + ReadResourceString(499483)
                    + ReadResourceString(499584) + ReadResourceString(499661) + ReadResourceString(499746) + ReadResourceString(499843)
                    + ReadResourceString(499936) + ReadResourceString(500025) + ReadResourceString(500114) + ReadResourceString(500199)
                    + ReadResourceString(500320) + ReadResourceString(500425) + ReadResourceString(500526) + ReadResourceString(500635)
                    + ReadResourceString(500752) + ReadResourceString(500869) + ReadResourceString(500994) + ReadResourceString(501087)
                    + ReadResourceString(501176) + ReadResourceString(501249) + ReadResourceString(501330) + ReadResourceString(501365)
                    + ReadResourceString(501460) + ReadResourceString(433510) + ReadResourceString(501581) + ReadResourceString(501626)
                    + ReadResourceString(501695) + ReadResourceString(501780) + ReadResourceString(501330) + ReadResourceString(501873)
                    + ReadResourceString(501972) + ReadResourceString(433510) + ReadResourceString(501581) + ReadResourceString(502106)
                    + ReadResourceString(502173) + ReadResourceString(502258) + ReadResourceString(501330) + ReadResourceString(502351)
                    + ReadResourceString(502438) + ReadResourceString(402031) + ReadResourceString(441722) + ReadResourceString(502559)
                    + ReadResourceString(502612) + ReadResourceString(502689) + ReadResourceString(501330) + ReadResourceString(502774)
                    + ReadResourceString(502859) + ReadResourceString(402031) + ReadResourceString(441722) + ReadResourceString(502972)
                    + ReadResourceString(503023) + ReadResourceString(503116) + ReadResourceString(438997) + ReadResourceString(503252)
                    + ReadResourceString(481613) + ReadResourceString(503468) + ReadResourceString(503567) + ReadResourceString(503749)
                    + ReadResourceString(503567) + ReadResourceString(338641) + ReadResourceString(503848) + ReadResourceString(503943)
                    + ReadResourceString(402031) + ReadResourceString(481613) + ReadResourceString(503980) + ReadResourceString(504083)
                    + ReadResourceString(504138) + ReadResourceString(504374) + ReadResourceString(504582) + ReadResourceString(504762)
                    + ReadResourceString(505000) + ReadResourceString(505115) + ReadResourceString(505351) + ReadResourceString(505509)
                    + ReadResourceString(505737) + ReadResourceString(505000) + ReadResourceString(505975) + ReadResourceString(506028)
                    + ReadResourceString(504083) + ReadResourceString(504138) + ReadResourceString(506131) + ReadResourceString(506287)
                    + ReadResourceString(504762) + ReadResourceString(505000) + ReadResourceString(505115) + ReadResourceString(506491)
                    + ReadResourceString(506697) + ReadResourceString(505737) + ReadResourceString(505000) + ReadResourceString(505975)
                    + ReadResourceString(506851) + ReadResourceString(506896) + ReadResourceString(506995) + ReadResourceString(507032)
                    + ReadResourceString(507077) + ReadResourceString(507090) + ReadResourceString(507175) + ReadResourceString(426423);

                if (tnAngleselection == 2)
                {
                    selectquery += ReadResourceString(507252);
                }

                selectquery += ReadResourceString(426712) + ReadResourceString(426795) + ReadResourceString(426870) + ReadResourceString(426945)
                    + ReadResourceString(427024) + ReadResourceString(427091) + ReadResourceString(427166) + ReadResourceString(507333)
                    + ReadResourceString(427334) + ReadResourceString(427411) + ReadResourceString(427490) + ReadResourceString(427567)
                    + ReadResourceString(427680) + ReadResourceString(427777) + ReadResourceString(427870) + ReadResourceString(427971)
                    + ReadResourceString(428080) + ReadResourceString(428189) + ReadResourceString(507416) + ReadResourceString(428387)
                    + ReadResourceString(428468) + ReadResourceString(507499) + ReadResourceString(507534) + ReadResourceString(507688)
                    + ReadResourceString(352504) + ReadResourceString(507761) + ReadResourceString(507804) + ReadResourceString(507851)
                    + ReadResourceString(508017) + ReadResourceString(353595) + ReadResourceString(508102) + ReadResourceString(508157)
                    + ReadResourceString(507499) + ReadResourceString(508226) + ReadResourceString(508382) + ReadResourceString(433510)
                    + ReadResourceString(501581) + ReadResourceString(508457) + ReadResourceString(429589) + ReadResourceString(508226)
                    + ReadResourceString(508494) + ReadResourceString(433510) + ReadResourceString(501581) + ReadResourceString(507804)
                    + ReadResourceString(508573) + ReadResourceString(440740) + ReadResourceString(439396) + ReadResourceString(439449)
                    + ReadResourceString(508741) + ReadResourceString(508788) + ReadResourceString(507851) + ReadResourceString(508833)
                    + ReadResourceString(353595) + ReadResourceString(508102) + ReadResourceString(508922) + ReadResourceString(508995);

                // Inserts the codes in the order one, two, a fixed piece, two, one, each followed
                // by its own suffix. The block at 290 has the same shape with lcCodeone and
                // lcCodetwo swapped.
                selectquery = selectquery + ReadResourceString(509028) + lcCodeone + ReadResourceString(428950) + ReadResourceString(436996)
                    + ReadResourceString(509028) + lcCodetwo + ReadResourceString(429090) + ReadResourceString(436996)
                    + ReadResourceString(509151) + ReadResourceString(436996)
                    + ReadResourceString(509331) + lcCodetwo + ReadResourceString(429090) + ReadResourceString(436996)
                    + ReadResourceString(509331) + lcCodeone + ReadResourceString(429448) + ReadResourceString(436996)
                    + ReadResourceString(437067) + ReadResourceString(437104) + ReadResourceString(509454) + ReadResourceString(509513)
                    + ReadResourceString(509550) + lcCodeone + ReadResourceString(428950) + ReadResourceString(507688)
                    + ReadResourceString(509550) + lcCodetwo + ReadResourceString(429090) + ReadResourceString(507688)
                    + ReadResourceString(509675) + ReadResourceString(507688)
                    + ReadResourceString(509857) + lcCodetwo + ReadResourceString(429090) + ReadResourceString(507688)
                    + ReadResourceString(509857) + lcCodeone + ReadResourceString(429448) + ReadResourceString(507688)
                    + ReadResourceString(352504) + ReadResourceString(507761) + ReadResourceString(509982) + ReadResourceString(429589)
                    + ReadResourceString(429624) + ReadResourceString(455500);

                // Each code is followed by the same run of six fixed fragments. The block at 304
                // mirrors this with the codes swapped.
                selectquery = selectquery + ReadResourceString(510021) + lcCodeone + ReadResourceString(428950)
                    + ReadResourceString(510163) + ReadResourceString(510228) + ReadResourceString(510351) + ReadResourceString(510497) + ReadResourceString(510568) + ReadResourceString(510722)
                    + ReadResourceString(510021) + lcCodetwo + ReadResourceString(429090)
                    + ReadResourceString(510163) + ReadResourceString(510228) + ReadResourceString(510351) + ReadResourceString(510497) + ReadResourceString(510568) + ReadResourceString(510722)
                    + ReadResourceString(510785)
                    + ReadResourceString(510163) + ReadResourceString(510228) + ReadResourceString(511037) + ReadResourceString(510497) + ReadResourceString(511138) + ReadResourceString(510722)
                    + ReadResourceString(511247)
                    + ReadResourceString(510163) + ReadResourceString(510228) + ReadResourceString(511037) + ReadResourceString(510497) + ReadResourceString(511138) + ReadResourceString(510722)
                    + ReadResourceString(511405) + lcCodetwo + ReadResourceString(429090)
                    + ReadResourceString(510163) + ReadResourceString(510228) + ReadResourceString(511547) + ReadResourceString(510497) + ReadResourceString(511693) + ReadResourceString(510722)
                    + ReadResourceString(511405) + lcCodeone + ReadResourceString(429448)
                    + ReadResourceString(510163) + ReadResourceString(510228) + ReadResourceString(511547) + ReadResourceString(510497) + ReadResourceString(511693) + ReadResourceString(510722)
                    + ReadResourceString(444686) + ReadResourceString(444741) + ReadResourceString(456683) + ReadResourceString(352504) + ReadResourceString(455500);

                // Shorter form of the same code pattern. The block at 318 is its mirror with the
                // codes swapped.
                selectquery = selectquery + ReadResourceString(510021) + lcCodeone + ReadResourceString(428950) + ReadResourceString(511847)
                    + ReadResourceString(510021) + lcCodetwo + ReadResourceString(429090) + ReadResourceString(511847)
                    + ReadResourceString(510785) + ReadResourceString(511981) + ReadResourceString(511247) + ReadResourceString(511981)
                    + ReadResourceString(511405) + lcCodetwo + ReadResourceString(429090) + ReadResourceString(512070)
                    + ReadResourceString(511405) + lcCodeone + ReadResourceString(429448) + ReadResourceString(512070)
                    + ReadResourceString(444686) + ReadResourceString(444741) + ReadResourceString(456683) + ReadResourceString(512204)
                    + ReadResourceString(512235) + ReadResourceString(508995);

                // Mirror of the block at 254: wherever that block uses lcCodeone, this one uses
                // lcCodetwo, and the reverse.
                selectquery = selectquery + ReadResourceString(509331) + lcCodetwo + ReadResourceString(428950) + ReadResourceString(436996)
                    + ReadResourceString(509331) + lcCodeone + ReadResourceString(429090) + ReadResourceString(436996)
                    + ReadResourceString(512579) + ReadResourceString(436996)
                    + ReadResourceString(509028) + lcCodeone + ReadResourceString(429090) + ReadResourceString(436996)
                    + ReadResourceString(509028) + lcCodetwo + ReadResourceString(429448) + ReadResourceString(436996)
                    + ReadResourceString(437067) + ReadResourceString(437104) + ReadResourceString(512759) + ReadResourceString(512818)
                    + ReadResourceString(512857) + lcCodetwo + ReadResourceString(428950) + ReadResourceString(508382)
                    + ReadResourceString(512857) + lcCodeone + ReadResourceString(429090) + ReadResourceString(508382)
                    + ReadResourceString(512984) + ReadResourceString(508382)
                    + ReadResourceString(513168) + lcCodeone + ReadResourceString(429090) + ReadResourceString(508382)
                    + ReadResourceString(513168) + lcCodetwo + ReadResourceString(429448) + ReadResourceString(508382)
                    + ReadResourceString(433510) + ReadResourceString(501581) + ReadResourceString(509982) + ReadResourceString(513295)
                    + ReadResourceString(513328) + ReadResourceString(455500);

                selectquery = selectquery + ReadResourceString(511405) + lcCodetwo + ReadResourceString(428950)
                    + ReadResourceString(510163) + ReadResourceString(510228) + ReadResourceString(511547) + ReadResourceString(510497) + ReadResourceString(511693) + ReadResourceString(510722)
                    + ReadResourceString(511405) + lcCodeone + ReadResourceString(429090)
                    + ReadResourceString(510163) + ReadResourceString(510228) + ReadResourceString(510351) + ReadResourceString(510497) + ReadResourceString(510568) + ReadResourceString(510722)
                    + ReadResourceString(513429)
                    + ReadResourceString(510163) + ReadResourceString(510228) + ReadResourceString(511037) + ReadResourceString(510497) + ReadResourceString(511138) + ReadResourceString(510722)
                    + ReadResourceString(513681)
                    + ReadResourceString(510163) + ReadResourceString(510228) + ReadResourceString(511037) + ReadResourceString(510497) + ReadResourceString(511138) + ReadResourceString(510722)
                    + ReadResourceString(510021) + lcCodeone + ReadResourceString(429090)
                    + ReadResourceString(510163) + ReadResourceString(510228) + ReadResourceString(511547) + ReadResourceString(510497) + ReadResourceString(511693) + ReadResourceString(510722)
                    + ReadResourceString(510021) + lcCodetwo + ReadResourceString(429448)
                    + ReadResourceString(510163) + ReadResourceString(510228) + ReadResourceString(510351) + ReadResourceString(510497) + ReadResourceString(510568) + ReadResourceString(510722)
                    + ReadResourceString(444686) + ReadResourceString(444741) + ReadResourceString(456683) + ReadResourceString(352504) + ReadResourceString(455500);

                selectquery = selectquery + ReadResourceString(511405) + lcCodetwo + ReadResourceString(428950) + ReadResourceString(512070)
                    + ReadResourceString(511405) + lcCodeone + ReadResourceString(429090) + ReadResourceString(512070)
                    + ReadResourceString(513429) + ReadResourceString(511981) + ReadResourceString(513681) + ReadResourceString(511981)
                    + ReadResourceString(510021) + lcCodeone + ReadResourceString(429090) + ReadResourceString(511847)
                    + ReadResourceString(510021) + lcCodetwo + ReadResourceString(429448) + ReadResourceString(511847)
                    + ReadResourceString(444686) + ReadResourceString(444741) + ReadResourceString(456683) + ReadResourceString(512204)
                    + ReadResourceString(513839) + ReadResourceString(507499);

                // Holds both orders of the codes in one block: one, two first, then two, one, then
                // one, two again.
                selectquery = selectquery + ReadResourceString(509550) + lcCodeone + ReadResourceString(428950) + ReadResourceString(507688)
                    + ReadResourceString(509550) + lcCodetwo + ReadResourceString(429090) + ReadResourceString(507688)
                    + ReadResourceString(514185) + ReadResourceString(507688)
                    + ReadResourceString(509857) + lcCodetwo + ReadResourceString(429090) + ReadResourceString(507688)
                    + ReadResourceString(509857) + lcCodeone + ReadResourceString(429448) + ReadResourceString(507688)
                    + ReadResourceString(352504) + ReadResourceString(507761) + ReadResourceString(507804)
                    + ReadResourceString(514357) + lcCodetwo + ReadResourceString(428950) + ReadResourceString(508017)
                    + ReadResourceString(514357) + lcCodeone + ReadResourceString(429090) + ReadResourceString(508017)
                    + ReadResourceString(514495) + ReadResourceString(508017)
                    + ReadResourceString(514679) + lcCodeone + ReadResourceString(429090) + ReadResourceString(508017)
                    + ReadResourceString(514679) + lcCodetwo + ReadResourceString(429448) + ReadResourceString(508017)
                    + ReadResourceString(353595) + ReadResourceString(508102) + ReadResourceString(514817) + ReadResourceString(509513)
                    + ReadResourceString(513168) + lcCodeone + ReadResourceString(428950) + ReadResourceString(508382)
                    + ReadResourceString(513168) + lcCodetwo + ReadResourceString(429090) + ReadResourceString(508382)
                    + ReadResourceString(514888) + ReadResourceString(508382)
                    + ReadResourceString(512857) + lcCodetwo + ReadResourceString(429090) + ReadResourceString(508382)
                    + ReadResourceString(512857) + lcCodeone + ReadResourceString(429448) + ReadResourceString(508382)
                    + ReadResourceString(433510) + ReadResourceString(501581) + ReadResourceString(509982) + ReadResourceString(429589)
                    + ReadResourceString(429624) + ReadResourceString(429727);

                // Starts a second group shaped like the blocks at 268 to 318, built from other
                // fragment ids. The blocks at 346 and 372 mirror each other, as do those at 358
                // and 384.
                selectquery = selectquery + ReadResourceString(429778) + lcCodeone + ReadResourceString(428950)
                    + ReadResourceString(429922) + ReadResourceString(429989) + ReadResourceString(430114) + ReadResourceString(430262) + ReadResourceString(430335) + ReadResourceString(430491)
                    + ReadResourceString(429778) + lcCodetwo + ReadResourceString(429090)
                    + ReadResourceString(429922) + ReadResourceString(429989) + ReadResourceString(430114) + ReadResourceString(430262) + ReadResourceString(430335) + ReadResourceString(430491)
                    + ReadResourceString(430556)
                    + ReadResourceString(429922) + ReadResourceString(429989) + ReadResourceString(430746) + ReadResourceString(430262) + ReadResourceString(430849) + ReadResourceString(430491)
                    + ReadResourceString(430960) + lcCodetwo + ReadResourceString(429090)
                    + ReadResourceString(429922) + ReadResourceString(429989) + ReadResourceString(431104) + ReadResourceString(430262) + ReadResourceString(431252) + ReadResourceString(430491)
                    + ReadResourceString(430960) + lcCodeone + ReadResourceString(429448)
                    + ReadResourceString(429922) + ReadResourceString(429989) + ReadResourceString(431104) + ReadResourceString(430262) + ReadResourceString(431252) + ReadResourceString(430491)
                    + ReadResourceString(431408) + ReadResourceString(431465) + ReadResourceString(431526) + ReadResourceString(431575) + ReadResourceString(429727);

                selectquery = selectquery + ReadResourceString(429778) + lcCodeone + ReadResourceString(428950) + ReadResourceString(431618)
                    + ReadResourceString(429778) + lcCodetwo + ReadResourceString(429090) + ReadResourceString(431618)
                    + ReadResourceString(431754) + ReadResourceString(431998) + ReadResourceString(432089) + ReadResourceString(431998)
                    + ReadResourceString(430960) + lcCodetwo + ReadResourceString(429090) + ReadResourceString(432249)
                    + ReadResourceString(430960) + lcCodeone + ReadResourceString(429448) + ReadResourceString(432249)
                    + ReadResourceString(431408) + ReadResourceString(431465) + ReadResourceString(431526) + ReadResourceString(432385)
                    + ReadResourceString(432719) + lcCodetwo + ReadResourceString(428950) + ReadResourceString(432849)
                    + ReadResourceString(432719) + lcCodeone + ReadResourceString(429090) + ReadResourceString(432849)
                    + ReadResourceString(432926) + ReadResourceString(432849)
                    + ReadResourceString(433102) + lcCodeone + ReadResourceString(429090) + ReadResourceString(432849)
                    + ReadResourceString(433102) + lcCodetwo + ReadResourceString(429448) + ReadResourceString(432849)
                    + ReadResourceString(431575) + ReadResourceString(433232) + ReadResourceString(433279) + ReadResourceString(429589)
                    + ReadResourceString(429624) + ReadResourceString(429727);

                selectquery = selectquery + ReadResourceString(430960) + lcCodetwo + ReadResourceString(428950)
                    + ReadResourceString(429922) + ReadResourceString(429989) + ReadResourceString(431104) + ReadResourceString(430262) + ReadResourceString(431252) + ReadResourceString(430491)
                    + ReadResourceString(430960) + lcCodeone + ReadResourceString(429090)
                    + ReadResourceString(429922) + ReadResourceString(429989) + ReadResourceString(430114) + ReadResourceString(430262) + ReadResourceString(430335) + ReadResourceString(430491)
                    + ReadResourceString(433320)
                    + ReadResourceString(429922) + ReadResourceString(429989) + ReadResourceString(430746) + ReadResourceString(430262) + ReadResourceString(430849) + ReadResourceString(430491)
                    + ReadResourceString(429778) + lcCodeone + ReadResourceString(429090)
                    + ReadResourceString(429922) + ReadResourceString(429989) + ReadResourceString(431104) + ReadResourceString(430262) + ReadResourceString(431252) + ReadResourceString(430491)
                    + ReadResourceString(429778) + lcCodetwo + ReadResourceString(429448)
                    + ReadResourceString(429922) + ReadResourceString(429989) + ReadResourceString(430114) + ReadResourceString(430262) + ReadResourceString(430335) + ReadResourceString(430491)
                    + ReadResourceString(431408) + ReadResourceString(431465) + ReadResourceString(431526) + ReadResourceString(433510) + ReadResourceString(429727);

                selectquery = selectquery + ReadResourceString(430960) + lcCodetwo + ReadResourceString(428950) + ReadResourceString(432249)
                    + ReadResourceString(430960) + lcCodeone + ReadResourceString(429090) + ReadResourceString(432249)
                    + ReadResourceString(433551) + ReadResourceString(431998) + ReadResourceString(433795) + ReadResourceString(431998)
                    + ReadResourceString(429778) + lcCodeone + ReadResourceString(429090) + ReadResourceString(431618)
                    + ReadResourceString(429778) + lcCodetwo + ReadResourceString(429448) + ReadResourceString(431618)
                    + ReadResourceString(431408) + ReadResourceString(431465) + ReadResourceString(431526) + ReadResourceString(433955)
                    + ReadResourceString(515062) + ReadResourceString(515121) + ReadResourceString(515206);

                // The firm number from the session object is placed between two fragments. The
                // second section repeats this at 442.
                selectquery = selectquery + ReadResourceString(448803) + loLdcommon.gcFirmnumber + ReadResourceString(198027);
                selectquery += ReadResourceString(448866) + ReadResourceString(449038) + ReadResourceString(449214) + ReadResourceString(515406)
                    + ReadResourceString(515582) + ReadResourceString(515778) + ReadResourceString(515847);

                // When tlIncludebf is false, one extra fragment is appended. When it is true, the
                // query carries no such fragment.
                if (!tlIncludebf)
                {
                    selectquery += ReadResourceString(516023);
                }

                selectquery += ReadResourceString(449386);
                // lcTransactiontype may be empty here when no transaction type matched. In that
                // case only the fragment before it is added.
                selectquery = selectquery + ReadResourceString(449554) + lcTransactiontype;
                // The first section takes the FO settlement filter, lcWhr, lcWhrpure and
                // lcTransactiontypefo, with resource 4495 between the first three.
                selectquery = selectquery + ReadResourceString(4495) + tcFosettlementfilter + ReadResourceString(4495) + lcWhr + ReadResourceString(4495) + lcWhrpure + lcTransactiontypefo;
                selectquery += ReadResourceString(516086) + ReadResourceString(516107) + ReadResourceString(516158);

                if (tnAngleselection == 2)
                {
                    selectquery += ReadResourceString(516207);
                }

                selectquery += ReadResourceString(516258) + ReadResourceString(516309) + ReadResourceString(516364) + ReadResourceString(516415)
                    + ReadResourceString(516466) + ReadResourceString(516513) + ReadResourceString(516560) + ReadResourceString(516611)
                    + ReadResourceString(516668) + ReadResourceString(516723) + ReadResourceString(516774) + ReadResourceString(516827)
                    + ReadResourceString(516880) + ReadResourceString(516951) + ReadResourceString(517014) + ReadResourceString(517075)
                    + ReadResourceString(517140) + ReadResourceString(517209) + ReadResourceString(517278) + ReadResourceString(517351)
                    + ReadResourceString(517406) + ReadResourceString(517461);
                // The caller's FO having filter is inserted unchanged between fixed fragments. An
                // empty filter leaves those fragments next to each other.
                selectquery = selectquery + tcFohavingfilter + ReadResourceString(490111);
                selectquery += ReadResourceString(420953) + ReadResourceString(517518) + ReadResourceString(507175) + ReadResourceString(450207);

                if (tnAngleselection == 2)
                {
                    selectquery += ReadResourceString(517597);
                }

                selectquery += ReadResourceString(426712) + ReadResourceString(450365) + ReadResourceString(426870) + ReadResourceString(450436)
                    + ReadResourceString(450511) + ReadResourceString(450574) + ReadResourceString(450645) + ReadResourceString(517674)
                    + ReadResourceString(427334) + ReadResourceString(427411) + ReadResourceString(427490) + ReadResourceString(427567)
                    + ReadResourceString(427680) + ReadResourceString(427777) + ReadResourceString(427870) + ReadResourceString(427971)
                    + ReadResourceString(428080) + ReadResourceString(428189) + ReadResourceString(507416) + ReadResourceString(428387)
                    + ReadResourceString(450763) + ReadResourceString(517743) + ReadResourceString(517782) + ReadResourceString(508995)
                    + ReadResourceString(451497) + ReadResourceString(451580) + ReadResourceString(437067) + ReadResourceString(437104)
                    + ReadResourceString(509454) + ReadResourceString(507499) + ReadResourceString(517825) + ReadResourceString(517910)
                    + ReadResourceString(352504) + ReadResourceString(507761) + ReadResourceString(518013) + ReadResourceString(508995)
                    + ReadResourceString(452158) + ReadResourceString(451580) + ReadResourceString(437067) + ReadResourceString(437104)
                    + ReadResourceString(512759) + ReadResourceString(507499) + ReadResourceString(518215) + ReadResourceString(518302)
                    + ReadResourceString(433510) + ReadResourceString(501581) + ReadResourceString(518407) + ReadResourceString(507499)
                    + ReadResourceString(517825) + ReadResourceString(518609) + ReadResourceString(352504) + ReadResourceString(518678)
                    + ReadResourceString(518753) + ReadResourceString(509513) + ReadResourceString(517825) + ReadResourceString(518609)
                    + ReadResourceString(433510) + ReadResourceString(518678) + ReadResourceString(518812) + ReadResourceString(515121)
                    + ReadResourceString(518962);

                // Opens the second section, again keyed by the session's firm number.
                selectquery = selectquery + ReadResourceString(459823) + loLdcommon.gcFirmnumber + ReadResourceString(198027);
                selectquery += ReadResourceString(459882) + ReadResourceString(460046) + ReadResourceString(460214) + ReadResourceString(519154)
                    + ReadResourceString(460378);
                // Empty unless the FO transaction type matched one of the last three values in the
                // switch.
                selectquery = selectquery + ReadResourceString(460538) + lcSempareTransactiontype;
                // The cash settlement filter, either the caller's or the default set at 184, is
                // used only in this section.
                selectquery = selectquery + ReadResourceString(519322) + tcCashsettlementfilter;
                // The second section takes lcWhrfo, lcWhrpurefo and lcTransactiontypecash,
                // mirroring the first section's use of lcWhr, lcWhrpure and lcTransactiontypefo.
                selectquery = selectquery + ReadResourceString(4495) + lcWhrfo + ReadResourceString(4495) + lcWhrpurefo + lcTransactiontypecash;
                selectquery += ReadResourceString(516086) + ReadResourceString(519435) + ReadResourceString(516158) + ReadResourceString(519482);

                if (tnAngleselection == 2)
                {
                    selectquery += ReadResourceString(519529);
                }

                selectquery += ReadResourceString(516309) + ReadResourceString(519576) + ReadResourceString(516415) + ReadResourceString(519623)
                    + ReadResourceString(519666) + ReadResourceString(519709) + ReadResourceString(516723) + ReadResourceString(516774)
                    + ReadResourceString(516827) + ReadResourceString(516880) + ReadResourceString(516951) + ReadResourceString(517014)
                    + ReadResourceString(517075) + ReadResourceString(517140) + ReadResourceString(517209) + ReadResourceString(517278)
                    + ReadResourceString(517351) + ReadResourceString(517406) + ReadResourceString(517461);
                // The cash having filter is placed the same way as the FO having filter at 417.
                selectquery = selectquery + tcCashhavingfilter + ReadResourceString(519756);
                selectquery += ReadResourceString(195353) + ReadResourceString(519787) + ReadResourceString(519846) + ReadResourceString(519905)
                    + ReadResourceString(519960) + ReadResourceString(520021) + ReadResourceString(520084) + ReadResourceString(520149);



                // The adapter is stored on the session object, not in a local. This lets finally
                // dispose it, or leave it to the caller when the connection is kept open.
                loLdcommon.moDataadapter = new OracleDataAdapter(selectquery, loLdcommon.gcConn);                
                // Runs the query on the already open connection. A database error throws and ends
                // in the catch block with a null result.
                loLdcommon.moDataadapter.Fill(ldaTable);

               

                // An empty result counts as an error: the message is set, the connection is closed
                // whatever the caller, and the table is disposed. Finally still runs, so the
                // connection is also disposed unless the caller's name matches. In that case it is
                // left closed but not disposed.
                if (ldaTable.Rows.Count == 0)
                {


                    loLdcommon.gcErrormessage = ReadResourceString(461320);

                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    ldaTable?.Dispose();
                    selectquery = null;
                    return null;
                }

                // Walks the rows from last to first and only rewrites cells, never removing rows,
                // so the order has no effect on the outcome. The trimmed type code picks one of
                // three rescaling rules, each applied to the same four quantity columns. Rows
                // whose code matches none of the rules keep their raw values.
                for (int ln = ldaTable.Rows.Count - 1; ln >= 0; ln--)
                {

                    // Convert.ToString turns a DBNull cell into an empty string. That matches no
                    // branch, so such rows are left untouched.
                    lcSorttype = Convert.ToString(ldaTable.Rows[ln][ReadResourceString(461411)]).Trim();

                    // First group: the literal codes E and X plus three resource values. All of
                    // them go through Qtytounitconversion rather than inline arithmetic.
                    if (lcSorttype == "E" || lcSorttype == "X"
                        || lcSorttype == ReadResourceString(422219)
                        || lcSorttype == ReadResourceString(422214)
                        || lcSorttype == ReadResourceString(461432))
                    {

                        ldaTable.Rows[ln][ReadResourceString(520210)] =
                            Qtytounitconversion(Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(520210)]),
                            Convert.ToString(ldaTable.Rows[ln][ReadResourceString(461456)]).Trim(),
                            Convert.ToString(ldaTable.Rows[ln][ReadResourceString(461485)]).Trim(),
                            Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461522)]),
                            Convert.ToString(ldaTable.Rows[ln][ReadResourceString(461411)]),
                            loLdcommon);


                        // Same arguments as the call above, applied to the second quantity column.
                        ldaTable.Rows[ln][ReadResourceString(520225)] =
                            Qtytounitconversion(Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(520225)]),
                            Convert.ToString(ldaTable.Rows[ln][ReadResourceString(461456)]).Trim(),
                            Convert.ToString(ldaTable.Rows[ln][ReadResourceString(461485)]).Trim(),
                            Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461522)]),
                            Convert.ToString(ldaTable.Rows[ln][ReadResourceString(461411)]),
                            loLdcommon);


                        // Same arguments again, applied to the third quantity column.
                        ldaTable.Rows[ln][ReadResourceString(520244)] =
                            Qtytounitconversion(Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(520244)]),
                            Convert.ToString(ldaTable.Rows[ln][ReadResourceString(461456)]).Trim(),
                            Convert.ToString(ldaTable.Rows[ln][ReadResourceString(461485)]).Trim(),
                            Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461522)]),
                            Convert.ToString(ldaTable.Rows[ln][ReadResourceString(461411)]),
                            loLdcommon);


                        // Fourth quantity column, with the same conversion inputs as the other
                        // three.
                        ldaTable.Rows[ln][ReadResourceString(520263)] =
                            Qtytounitconversion(Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(520263)]),
                            Convert.ToString(ldaTable.Rows[ln][ReadResourceString(461456)]).Trim(),
                            Convert.ToString(ldaTable.Rows[ln][ReadResourceString(461485)]).Trim(),
                            Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461522)]),
                            Convert.ToString(ldaTable.Rows[ln][ReadResourceString(461411)]),
                            loLdcommon);

                    }
                    else if (lcSorttype == "M"
                        || lcSorttype == ReadResourceString(422224)
                        || lcSorttype == ReadResourceString(422229)
                        || lcSorttype == ReadResourceString(422234))
                    {

                        // Second group rule: value times column 461541, divided by the product of
                        // columns 461580 and 461615. Example: 200 * 25 / (10 * 5) = 5000 / 50 =
                        // 100. A zero product yields infinity or NaN under double arithmetic
                        // instead of throwing.
                        ldaTable.Rows[ln][ReadResourceString(520210)] = Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(520210)]) *
                            Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461541)]) / (Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461580)]) * Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461615)]));

                        // Same factor applied to the second column. Each cell is computed from its
                        // own original value, and the factor columns are never rewritten, so all
                        // four columns get one consistent factor.
                        ldaTable.Rows[ln][ReadResourceString(520225)] = Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(520225)]) *
                            Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461541)]) / (Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461580)]) * Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461615)]));

                        // Same factor, third quantity column.
                        ldaTable.Rows[ln][ReadResourceString(520244)] = Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(520244)]) *
                            Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461541)]) / (Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461580)]) * Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461615)]));

                        // Same factor, fourth quantity column.
                        ldaTable.Rows[ln][ReadResourceString(520263)] = Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(520263)]) *
                            Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461541)]) / (Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461580)]) * Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461615)]));

                    }
                    else if (lcSorttype == "U")
                    {

                        // U rule: like the second group, but with column 461642 added to the
                        // numerator and column 461677 to the denominator. Example: 200 * 25 * 4 /
                        // (10 * 5 * 8) = 20000 / 400 = 50.
                        ldaTable.Rows[ln][ReadResourceString(520210)] = Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(520210)]) *
                            Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461541)]) * Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461642)]) /
                            (Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461580)]) * Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461615)]) * Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461677)]));

                        // Same U factor applied to the second quantity column.
                        ldaTable.Rows[ln][ReadResourceString(520225)] = Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(520225)]) *
                            Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461541)]) * Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461642)]) /
                            (Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461580)]) * Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461615)]) * Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461677)]));

                        // Same U factor applied to the third quantity column.
                        ldaTable.Rows[ln][ReadResourceString(520244)] = Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(520244)]) *
                            Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461541)]) * Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461642)]) /
                            (Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461580)]) * Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461615)]) * Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461677)]));

                        // Same U factor applied to the fourth quantity column.
                        ldaTable.Rows[ln][ReadResourceString(520263)] = Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(520263)]) *
                            Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461541)]) * Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461642)]) /
                            (Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461580)]) * Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461615)]) * Convert.ToDouble(ldaTable.Rows[ln][ReadResourceString(461677)]));

                    }
                }



                // Commits the rewritten cells, so every row is returned in the Unchanged state
                // with no pending changes.
                ldaTable.AcceptChanges();



                // Frame 1 of the stack trace is this method's caller. When its upper-cased,
                // trimmed name equals CallerMethodNameToKeepOpen, the connection stays open for
                // the caller's next use; otherwise it is closed here.
                if (new StackTrace().GetFrame(1).GetMethod().Name.ToUpper().Trim() != CallerMethodNameToKeepOpen)
                {
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                }
                selectquery = null;

                // Returning still runs finally, which applies the same caller-name test before
                // disposing the adapter and connection.
                return ldaTable;

            }

            catch (System.Exception ex)
            {
                // Any exception ends here, such as a null filter, a DBNull numeric cell or a
                // database error. It is passed to the session object's handler together with
                // resource 520276, and the method returns null.
                loLdcommon.ExceptionError(ex, ReadResourceString(4495), ReadResourceString(520276));

                return null;
            }
            finally
            {
                // Runs on every exit path. Unless the caller's name matches, the adapter and
                // connection are disposed and both fields are set to null. A later call then needs
                // gcConn assigned again, because the first check reads its State.
                if (new StackTrace().GetFrame(1).GetMethod().Name.ToUpper().Trim() != CallerMethodNameToKeepOpen)
                {
                    // The null-conditional call covers early returns made before any adapter was
                    // created.
                    loLdcommon.moDataadapter?.Dispose();
                    loLdcommon.moDataadapter = null;
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
        }
    }

}
