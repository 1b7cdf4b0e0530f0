/*
 * Assembles one long query from text fragments fetched by numeric id from StringLookup, runs it on
 * the connection held by the passed Cliole object, and returns the rows as a DataTable.
 * Beneficiaryholding drives the flow. It checks that the connection is open, then appends runs of
 * fragments through FnAppendstrings. Between the runs it splices in formatted dates, the firm
 * number, the branch code and the client code, which has its quotes doubled by FnSqlvalue. It
 * fills the table through an OracleDataAdapter and reports status or error text back through
 * gcErrormessage. Every path ends by disposing the adapter and the connection and setting both
 * fields to null, so each call needs a freshly opened connection.
 */
#region namespaces
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.Reflection;
using System.Diagnostics;
using Oracle.ManagedDataAccess.Client;
using EncodedStrings;
#endregion

namespace clientlevel.Thinclientlevel
{
    /// <summary>
    /// The members shown keep no fields of their own. They work entirely through the Cliole
    /// argument, reading and overwriting its connection, adapter and message fields.
    /// </summary>
    public class Clientlogin : BLL.BllDisposable
    {
        /// <summary>
        /// Returns the filled table, or null when the connection was not open or the query failed;
        /// the reason is then in loLdcommon.gcErrormessage. The query text depends on tdUptodate,
        /// tdMarketdate, tcClientcode, tnPickupLtp and tnProductbreakup, plus gcFirmnumber and
        /// gcBranchcode read from loLdcommon.
        /// </summary>
        public DataTable Beneficiaryholding(int tnDatasessionid, int tnAngleselection, string tcDbfalias, string tcBackend
            , DateTime tdUptodate, string tcOperation, string tcDpcode, string tcDpid, int tnEntireexchange
            , string tcExchangecode, string tcClientcode, double tnHaircut, string tcSubstring, Cliole loLdcommon
            , int tnPickupLtp, DateTime tdMarketdate, int tnProductbreakup)
        {
            try
            {
                // The connection must already be open; the method never opens it. Returning here
                // still runs the finally block, which disposes gcConn and sets it to null.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(24);
                    return null;
                }
                var lcSqlcmd = "";
                DataTable loDatatable = new DataTable();
                // Callers see this looked-up name as the TableName of the returned DataTable.
                loDatatable.TableName = StringLookup.GetString(412215);
                // Every date spliced into the query, tdUptodate and tdMarketdate alike, uses this
                // single format string, so all dates in the statement share one layout.
                // DateTime.ToString with a custom format still takes culture-sensitive parts from
                // the current culture.
                var lcDateformat = StringLookup.GetString(90250);
                // The client code is escaped once here and reused in every segment. The raw
                // tcClientcode is used only for the error log.
                var lcClientcode = FnSqlvalue(tcClientcode);

                // The query is the plain concatenation of fragments in call order. Reordering ids
                // or moving a splice between runs changes the statement.
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 412316, 412359, 412434, 412501);
                // Only exactly 1 selects fragment 412622. Any other value, such as 0 or 2, falls
                // to 412713, and that same id recurs in several later segments.
                if (tnProductbreakup == 1)
                {
                    lcSqlcmd = FnAppendstrings(lcSqlcmd, 412622);
                }
                else
                {
                    lcSqlcmd = FnAppendstrings(lcSqlcmd, 412713);
                }
                // Many id runs here reappear in later segments; for example, 413150 through 414532
                // recur at the next segment. Editing one StringLookup entry therefore changes
                // every segment that uses it.
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 412770, 412853, 412936, 413031, 413150, 413249, 413350, 413437, 413524,
                    413623, 413714, 413813, 413916, 414039, 414146, 414278, 414405, 414532, 414635, 414815);
                // Each date splice is an opening fragment, the formatted date, then a closing
                // fragment. Two different closing ids, 415054 and 41112, are used, and each splice
                // must keep its own.
                lcSqlcmd += StringLookup.GetString(414854) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(415054);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 415097, 235607, 415188, 415271, 415338, 415411, 415543, 415652, 415852,
                    415973, 416090, 416211, 416345);
                lcSqlcmd += StringLookup.GetString(416426) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(415054);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 416668, 416802, 416889, 417014, 417170, 417247, 417465, 417560, 417728,
                    417994, 418224, 418398, 418576, 418748, 418811, 418914, 419104, 419258, 419355, 419456, 419551, 419612,
                    419731, 419941, 420073, 420200, 420332, 420502, 420553, 420630, 420745, 420856, 420959, 421086, 421195);
                // This check works together with the separate tnPickupLtp == 0 test below. A value
                // of 1 gives 421312 and no market-date piece, and 0 gives 421391 plus the
                // market-date piece. A value of 2 gives 421391 but no market-date piece, because
                // neither test adds it.
                if (tnPickupLtp == 1)
                {
                    lcSqlcmd = FnAppendstrings(lcSqlcmd, 421312);
                }
                else
                {
                    lcSqlcmd = FnAppendstrings(lcSqlcmd, 421391);
                }
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 421484, 421597);
                if (tnPickupLtp == 0)
                {
                    lcSqlcmd += StringLookup.GetString(421694) + tdMarketdate.ToString(lcDateformat) + StringLookup.GetString(41112);
                }
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 421779, 421894, 422021, 422151, 422274, 422355, 422468, 422573, 422709, 422847);
                // Unlike the conditional market-date piece above, this tdMarketdate splice is
                // appended whatever tnPickupLtp holds.
                lcSqlcmd += StringLookup.GetString(422979) + tdMarketdate.ToString(lcDateformat) + StringLookup.GetString(41112);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 423102, 423223, 423359, 423489);
                // Firm number and branch code come straight from loLdcommon and are inserted as
                // they stand; only the client code passes through FnSqlvalue. Each value is
                // followed by fragment 893.
                lcSqlcmd += StringLookup.GetString(423600) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSqlcmd += StringLookup.GetString(423667) + lcClientcode + StringLookup.GetString(893);
                lcSqlcmd += StringLookup.GetString(423736) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                lcSqlcmd += StringLookup.GetString(423795) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(41112);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 423882, 423931, 423976, 424029, 424082, 424161);
                // There is no else here. When tnProductbreakup is not 1, nothing is appended,
                // unlike the two-way choices at the start of each segment.
                if (tnProductbreakup == 1)
                {
                    lcSqlcmd = FnAppendstrings(lcSqlcmd, 424220);
                }
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 424273, 424368, 424463, 424560, 424639, 424726);
                lcSqlcmd += StringLookup.GetString(424759) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(415054);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 424953, 249470, 425038, 425115, 425148, 425197, 425218, 370610, 425315,
                    425426, 425529);
                if (tnProductbreakup == 1)
                {
                    lcSqlcmd = FnAppendstrings(lcSqlcmd, 425602);
                }
                else
                {
                    lcSqlcmd = FnAppendstrings(lcSqlcmd, 412713);
                }
                // This segment repeats the first one with a few ids swapped, for example 426216 in
                // place of 414635. A change to a shared fragment affects both segments.
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 425709, 425814, 425921, 426036, 413150, 413249, 413350, 413437, 413524,
                    413623, 413714, 413813, 413916, 414039, 414146, 414278, 414405, 414532, 426216, 414815);
                lcSqlcmd += StringLookup.GetString(414854) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(415054);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 415097, 235607, 415188, 415271, 426456, 415411, 415543, 415652, 415852,
                    415973, 416090, 416211, 416345);
                lcSqlcmd += StringLookup.GetString(416426) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(415054);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 416668, 416802, 416889, 426529, 417170, 426745, 417465, 417560, 417728,
                    427023, 418224, 418398, 418576, 418748, 418811, 418914, 427313, 419258, 419355, 419456, 419551, 419612,
                    419731, 419941, 420073, 420200, 420332, 427527, 420553, 427618, 427756);
                if (tnPickupLtp == 1)
                {
                    lcSqlcmd = FnAppendstrings(lcSqlcmd, 421312);
                }
                else
                {
                    lcSqlcmd = FnAppendstrings(lcSqlcmd, 421391);
                }
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 427888, 428024);
                if (tnPickupLtp == 0)
                {
                    lcSqlcmd += StringLookup.GetString(421694) + tdMarketdate.ToString(lcDateformat) + StringLookup.GetString(41112);
                }
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 421779, 428145, 428295, 428445, 422274, 428593, 428729, 422573, 428859, 429019);
                lcSqlcmd += StringLookup.GetString(422979) + tdMarketdate.ToString(lcDateformat) + StringLookup.GetString(41112);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 423102, 429175, 429333, 423489, 429487);
                // The firm number is spliced twice in this segment, here and two statements below,
                // each time with its own opening fragment.
                lcSqlcmd += StringLookup.GetString(429592) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 429689, 429855);
                lcSqlcmd += StringLookup.GetString(430029) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSqlcmd += StringLookup.GetString(430118) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(41112);
                lcSqlcmd += StringLookup.GetString(430219) + lcClientcode + StringLookup.GetString(893);
                lcSqlcmd += StringLookup.GetString(430310) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 430371, 430456, 430537, 430612, 430689);
                if (tnProductbreakup == 1)
                {
                    lcSqlcmd = FnAppendstrings(lcSqlcmd, 430768);
                }
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 424273, 424368, 424463, 424560, 424639, 424726);
                lcSqlcmd += StringLookup.GetString(424759) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(415054);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 424953, 249470, 425038, 425115, 425148, 425197, 430837, 430995, 431004,
                    431045, 431179);
                // This and the following splices add tdUptodate, firm number and client code again
                // for the next part of the query.
                lcSqlcmd += StringLookup.GetString(431292) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(41112);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 431424, 431435, 431478, 431603, 431726, 431862, 432036, 432159, 432228,
                    432376, 432520, 432593, 432741);
                // Here the firm number is closed with fragment 738 instead of the 893 used after
                // the other value splices.
                lcSqlcmd += StringLookup.GetString(432885) + loLdcommon.gcFirmnumber + StringLookup.GetString(738);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 432998);
                lcSqlcmd += StringLookup.GetString(433115) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(433164);
                lcSqlcmd += StringLookup.GetString(433199) + lcClientcode + StringLookup.GetString(893);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 433310, 433415, 433520, 431424, 433629, 433680, 433791, 433894, 434009,
                    434122, 412713, 434245, 434356, 434504, 434595, 434688, 434767, 434846, 434937, 435020, 435111, 435206,
                    435321, 435420, 435543, 435662, 435781, 435876, 435937, 436056, 436200, 436281);
                lcSqlcmd += StringLookup.GetString(436326) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(415054);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 436532, 250561, 436629, 436718, 436791, 436914);
                lcSqlcmd += StringLookup.GetString(437001) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(415054);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 437249, 437389, 437482, 437614, 437705, 436056, 437839, 437920, 437705,
                    436056, 438074, 438157, 432159, 438272, 438416, 432520, 438556, 438700);
                // Here the else branch carries its own market-date splice. Any value other than 1,
                // not only 0, gets the market date, which differs from the split tests used in the
                // earlier segments.
                if (tnPickupLtp == 1)
                {
                    lcSqlcmd = FnAppendstrings(lcSqlcmd, 438840, 438911, 439047);
                }
                else
                {
                    lcSqlcmd = FnAppendstrings(lcSqlcmd, 439168, 438911, 439047);
                    lcSqlcmd += StringLookup.GetString(439253) + tdMarketdate.ToString(lcDateformat) + StringLookup.GetString(41112);
                }
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 439330, 439453, 439619, 439781, 439955, 440062, 440220, 440378, 440532,
                    440659, 440827);
                lcSqlcmd += StringLookup.GetString(440991) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(41112);
                lcSqlcmd += StringLookup.GetString(441106) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSqlcmd += StringLookup.GetString(441203) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(41112);
                lcSqlcmd += StringLookup.GetString(441330) + lcClientcode + StringLookup.GetString(893);
                // This run starts a block that repeats with small id changes at the next two
                // client-code splices, so shared ids must stay valid in all three.
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 441437, 441536, 441631, 441728, 441827, 441631, 441928, 442029, 442130, 414815);
                lcSqlcmd += StringLookup.GetString(414854) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(415054);
                // Ids 434504 through 435876 recur unchanged in the segments before and after this
                // one.
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 415097, 235607, 415188, 442233, 442272, 442327, 442350, 380982, 442562,
                    442673, 442776, 442885, 442992, 412713, 443109, 434504, 434595, 434688, 434767, 434846, 434937, 435020,
                    435111, 435206, 435321, 435420, 435543, 435662, 435781, 435876, 443222, 436200, 436281);
                lcSqlcmd += StringLookup.GetString(436326) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(415054);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 436532, 250561, 436629, 436718, 436791, 436914);
                lcSqlcmd += StringLookup.GetString(437001) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(415054);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 437249, 437389, 437482, 437614, 443321, 437839, 437920, 443321, 438074,
                    443434, 432159, 443537, 443675, 432520, 443809, 443947);
                // Same rule as the earlier three-fragment choice: every value other than 1 also
                // appends the tdMarketdate splice.
                if (tnPickupLtp == 1)
                {
                    lcSqlcmd = FnAppendstrings(lcSqlcmd, 438840, 444081, 444211);
                }
                else
                {
                    lcSqlcmd = FnAppendstrings(lcSqlcmd, 439168, 444081, 444211);
                    lcSqlcmd += StringLookup.GetString(439253) + tdMarketdate.ToString(lcDateformat) + StringLookup.GetString(41112);
                }
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 439955, 444326, 444480, 444634, 444784, 444897, 445059, 445225, 445316,
                    445425, 445593, 445725, 445891);
                lcSqlcmd += StringLookup.GetString(446053) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(41112);
                lcSqlcmd += StringLookup.GetString(446172) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSqlcmd += StringLookup.GetString(446263) + lcClientcode + StringLookup.GetString(893);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 446356, 446455, 446550, 446641, 446734, 446550, 441928, 442029, 442130, 414815);
                lcSqlcmd += StringLookup.GetString(414854) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(415054);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 415097, 235607, 415188, 442233, 442272, 442327, 446829, 380982, 442562,
                    442673, 442776, 442885, 442992, 412713, 446928, 434504, 434595, 434688, 434767, 434846, 434937, 435020,
                    435111, 435206, 435321, 435420, 435543, 435662, 435781, 435876, 447100, 436200, 436281);
                lcSqlcmd += StringLookup.GetString(436326) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(415054);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 436532, 250561, 436629, 436718, 436791, 436914);
                lcSqlcmd += StringLookup.GetString(437001) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(415054);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 437249, 437389, 437482, 437614, 447258, 437839, 437920, 447258, 438074,
                    443434, 432159, 443537, 443675, 432520, 443809, 443947);
                if (tnPickupLtp == 1)
                {
                    lcSqlcmd = FnAppendstrings(lcSqlcmd, 438840, 444081, 444211);
                }
                else
                {
                    lcSqlcmd = FnAppendstrings(lcSqlcmd, 439168, 444081, 444211);
                    lcSqlcmd += StringLookup.GetString(439253) + tdMarketdate.ToString(lcDateformat) + StringLookup.GetString(41112);
                }
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 439955, 444326, 444480, 444634, 444784, 444897, 445059, 447430, 445593,
                    445725, 445891);
                lcSqlcmd += StringLookup.GetString(446053) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(41112);
                lcSqlcmd += StringLookup.GetString(446172) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSqlcmd += StringLookup.GetString(446263) + lcClientcode + StringLookup.GetString(893);
                // This extra tdUptodate splice, opened by 447521, is the only difference from the
                // otherwise identical sequence of splices in the previous block.
                lcSqlcmd += StringLookup.GetString(447521) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(41112);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 446356, 446455, 446550, 446641, 446734, 446550, 441928, 442029, 442130, 414815);
                lcSqlcmd += StringLookup.GetString(414854) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(415054);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 415097, 235607, 415188, 442233, 442272, 442327, 447636, 447794, 447807,
                    447856, 447957);
                // Same two-way product choice as in the second segment: 425602 for exactly 1,
                // otherwise the shared 412713.
                if (tnProductbreakup == 1)
                {
                    lcSqlcmd = FnAppendstrings(lcSqlcmd, 425602);
                }
                else
                {
                    lcSqlcmd = FnAppendstrings(lcSqlcmd, 412713);
                }
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 448050, 448159, 448270, 448389, 448577, 416345);
                lcSqlcmd += StringLookup.GetString(416426) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(415054);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 416668, 416802, 416889, 448825, 417170, 449049, 449335, 449428, 420553,
                    449527, 449669);
                // These tnPickupLtp checks follow the same split rule as in the first segment, so
                // a value of 2 again gets neither market-date piece.
                if (tnPickupLtp == 1)
                {
                    lcSqlcmd = FnAppendstrings(lcSqlcmd, 421312);
                }
                else
                {
                    lcSqlcmd = FnAppendstrings(lcSqlcmd, 421391);
                }
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 449805, 449945);
                if (tnPickupLtp == 0)
                {
                    lcSqlcmd += StringLookup.GetString(421694) + tdMarketdate.ToString(lcDateformat) + StringLookup.GetString(41112);
                }
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 421779, 450070, 450224, 450378, 422274, 450530, 450670, 422573, 450804, 450968);
                lcSqlcmd += StringLookup.GetString(422979) + tdMarketdate.ToString(lcDateformat) + StringLookup.GetString(41112);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 423102, 451128, 451290, 423489, 429487);
                lcSqlcmd += StringLookup.GetString(429592) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 451448, 451618);
                // As in the second segment, the firm number appears twice before the date and
                // client-code splices.
                lcSqlcmd += StringLookup.GetString(451796) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSqlcmd += StringLookup.GetString(451889) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(41112);
                lcSqlcmd += StringLookup.GetString(451994) + lcClientcode + StringLookup.GetString(893);
                lcSqlcmd += StringLookup.GetString(430310) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 452089, 452164, 452235, 452314, 452395);
                if (tnProductbreakup == 1)
                {
                    lcSqlcmd = FnAppendstrings(lcSqlcmd, 430768);
                }
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 424273, 424368, 424463, 424560, 424639, 424726);
                lcSqlcmd += StringLookup.GetString(424759) + tdUptodate.ToString(lcDateformat) + StringLookup.GetString(415054);
                // This final run closes the statement. No values are spliced into it, so it is
                // fixed text taken entirely from StringLookup.
                lcSqlcmd = FnAppendstrings(lcSqlcmd, 424953, 249470, 425038, 425115, 425148, 425197, 452478, 430995, 452644,
                    452689, 452786, 452875, 452980, 453085, 453202, 453323, 453438, 453561, 453684, 453791, 453898, 454017,
                    454128, 454247, 454370, 454514, 454641, 454793, 454916, 455039, 455173, 455305, 455432, 455559, 455695,
                    455837, 455940, 455979, 456068, 456153, 456246, 456339, 456438, 456539, 456648, 456757, 456872, 456983,
                    457094, 457209, 457326, 457343, 457497, 457639, 457764, 457926, 458086, 458256, 458432, 458604, 458786,
                    458950, 459114, 459290, 459460, 459630, 459864, 460112, 460360, 460616, 460928, 461262, 461596, 461938,
                    462112, 462308, 462504, 462714, 462852, 462949, 463064, 463206, 463348, 463496, 463539, 463624, 463739,
                    463846, 463982, 464105, 464243, 464326, 464510, 464682, 464896, 465092, 465310, 465331, 465473, 465590);

                // The adapter is stored on loLdcommon rather than in a local, so the finally block
                // can dispose it on every exit. Fill loads the columns and rows into the empty
                // loDatatable.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loDatatable);
                // On success, gcErrormessage also gets text: a looked-up fragment followed by the
                // row count, so 25 rows yields that fragment plus "25". An empty message is
                // therefore not the success signal.
                loLdcommon.gcErrormessage = StringLookup.GetString(6065) + loDatatable.Rows.Count.ToString();
                // The connection is closed before returning; the finally block then disposes it
                // anyway.
                if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                lcSqlcmd = null;
                return loDatatable;
            }
            catch (Exception loErr)
            {
                // This value stays 0 unless the pattern below is found past the very start of the
                // stack trace.
                int lnStacktracevalue = 0;
                if (Regex.IsMatch(loErr.StackTrace, StringLookup.GetString(6075)))
                {
                    //this checks for main stack trace becoz for code compiled for debug
                    if (Regex.Match(loErr.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        // Takes the stack trace from six characters past the first occurrence of
                        // the 6086 text. Convert.ToInt32 parses the whole remainder, so it only
                        // succeeds when only digits remain there.
                        lnStacktracevalue = Convert.ToInt32(loErr.StackTrace.Substring(loErr.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }
                // The message combines the exception text, a newline, the current method name
                // obtained by reflection and the number found above. It is built before logging so
                // the log receives it.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + loErr.Message + Environment.NewLine + StringLookup.GetString(42321) + MethodInfo.GetCurrentMethod().Name + StringLookup.GetString(42340) + lnStacktracevalue.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                // The log call gets the raw tcClientcode, not the quote-doubled copy used in the
                // query.
                loLdcommon.WriteToErrorLog(StringLookup.GetString(465713), loErr.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, tcClientcode);
                // Null is the failure signal; callers read gcErrormessage for the cause.
                return null;
            }
            finally
            {
                // The finally block runs after all three exits: the closed-connection return,
                // success and the exception path. Afterwards loLdcommon.gcConn and moDataadapter
                // are null, so a caller must assign and open a new connection before the next
                // call.
                if (loLdcommon.moDataadapter != null) loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                if (loLdcommon.gcConn != null) loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Starts a StringBuilder from the text so far and appends the lookup result for each id in
        /// argument order. Example: FnAppendstrings("", 412316, 412359) returns GetString(412316)
        /// followed by GetString(412359). With no ids, the input text comes back unchanged, and a
        /// null start is treated by StringBuilder as empty.
        /// </summary>
        private static string FnAppendstrings(string tcSqlcmd, params int[] taStringids)
        {
            var loBuilder = new StringBuilder(tcSqlcmd);
            foreach (var lnStringid in taStringids)
            {
                loBuilder.Append(StringLookup.GetString(lnStringid));
            }
            return loBuilder.ToString();
        }

        /// <summary>
        /// Doubles every single quote, so O'Neil becomes O''Neil. Null stays null, and
        /// concatenating a null string in C# adds nothing, so a null client code leaves nothing
        /// between its surrounding fragments.
        /// </summary>
        private static string FnSqlvalue(string tcValue)
        {
            return tcValue == null ? null : tcValue.Replace("'", "''");
        }
    }
}
