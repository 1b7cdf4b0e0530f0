/*
 * NetFinaldelivery runs one report against Oracle through the shared Cliole object loLdcommon,
 * using its open gcConn, its moDataadapter slot and its gcErrormessage. It first runs two small
 * preliminary queries, and their values decide whether a date-based having block is added. It then
 * escapes the caller's filters and builds firm, branch, client, scrip and product fragments. Next
 * it assembles one large SELECT in a StringBuilder from StringLookup segments, choosing branches
 * by product group, login firm, angle selection, mismatch flag and sort order. The finally block
 * disposes and nulls both the adapter and the connection on every exit, so the caller must give
 * loLdcommon a new open connection before the next call.
 */
using System;
using System.Text;
using BLL;
using EncodedStrings;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using System.Text.RegularExpressions;
using System.Reflection;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BllDisposable
    {
        /// <summary>
        /// Returns the filled DataTable, or null on any failure. Every path through the try or
        /// catch sets gcErrormessage, and the success message comes from lookup 6065.
        /// </summary>
        public DataTable NetFinaldelivery(int tnAngleselection, String tcFirmFilter, DateTime tdPoaorIlliquiddate, int tnProductgroup, String tcClientfilter, string tcScripfilter, Cliole loLdcommon, int tnLoginfirm,string tcProductfilter,int tnOnlymismatch,string tcSortorder,int tnAscdesc)
        {
            // Declared outside the try so the catch block can log it. It only ever holds the
            // preliminary query text, because the main query is built in selectcommand.
            string lcSqlcommand = String.Empty;

            try
            {
                // The method never opens the connection itself; a closed or broken gcConn ends the
                // call here with message 24.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(24);
                    return null;
                }

                //bitness check (Server)
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = StringLookup.GetString(228);
                        if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }

                        return null;
                    }
                }

                // Stays empty unless every condition between the preliminary queries and the firm
                // filter holds; it is appended later after segment 1296468.
                string lcHavingblockstring = string.Empty;

                DataTable loLdTemp = new DataTable();

                DataTable loLdTemp2 = new DataTable();

                // First preliminary query; the firm number and financial year from loLdcommon are
                // concatenated straight into the text. If it returns no rows, Rows[0] below throws
                // and the catch returns null.
                lcSqlcommand = StringLookup.GetString(1271342);
                lcSqlcommand = lcSqlcommand + StringLookup.GetString(1271459);
                lcSqlcommand = lcSqlcommand + StringLookup.GetString(1271562);
                lcSqlcommand = lcSqlcommand + StringLookup.GetString(1271649) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSqlcommand = lcSqlcommand + StringLookup.GetString(1271736) + loLdcommon.gcFinancialyear + StringLookup.GetString(893);

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loLdTemp);


                // Second preliminary query takes no values from the caller or loLdcommon.
                lcSqlcommand = StringLookup.GetString(1271813);

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loLdTemp2);

                // An empty second result ends the call with message 1271975. This is the only
                // early return that disposes the two temp tables.
                if (loLdTemp2.Rows.Count==0)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(1271975);
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    loLdTemp2?.Dispose();
                    loLdTemp?.Dispose();
                    return null;
                }

                // All three checks must pass to build the having block. Both first-row columns
                // must be non-blank, the value of column 1272098 must be no later than loLdTemp2's
                // column 1272125, and column 1272075 plus 12 hours must reach it. Example: with
                // 1272075 at 10:00 and the loLdTemp2 value at 20:00, 22:00 >= 20:00 passes; with
                // the loLdTemp2 value at 23:00 it fails.
                if (!String.IsNullOrEmpty(Convert.ToString(loLdTemp.Rows[0][StringLookup.GetString(1272048)]).Trim()))
                {

                    if (!String.IsNullOrEmpty(Convert.ToString(loLdTemp.Rows[0][StringLookup.GetString(1272075)]).Trim()))
                    {

                        if (Convert.ToDateTime(loLdTemp.Rows[0][StringLookup.GetString(1272098)]) <= Convert.ToDateTime(loLdTemp2.Rows[0][StringLookup.GetString(1272125)]))
                        {
                            if (Convert.ToDateTime((loLdTemp.Rows[0][StringLookup.GetString(1272075)])).AddHours(12) >= Convert.ToDateTime(loLdTemp2.Rows[0][StringLookup.GetString(1272125)]))
                            {
                                // The date embedded comes from loLdTemp2 column 1272197, formatted
                                // with pattern 90250, which is the same pattern used for
                                // tdPoaorIlliquiddate further down.
                                lcHavingblockstring = StringLookup.GetString(1272136) + Convert.ToDateTime(loLdTemp2.Rows[0][StringLookup.GetString(1272197)]).ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                            }
                        }
                    }
                }

                // Ten firm fragments start empty and are filled only when a firm filter is given;
                // each is spliced into a different part of the query.
                String Firmdivsnull, Firmbrsubnull, Firmdivsin, FirmBrsubs, FirmBrsubsin, Firmdivs2, Firmdivs3, Firmdivs4, Firmdivs5, Firmdivs6;
                Firmdivsnull = String.Empty;
                Firmbrsubnull = String.Empty;
                Firmdivsin = String.Empty;
                FirmBrsubs = String.Empty;
                FirmBrsubsin = String.Empty;
                Firmdivs2 = String.Empty;
                Firmdivs3 = String.Empty;
                Firmdivs4 = String.Empty;
                Firmdivs5 = String.Empty;
                Firmdivs6 = String.Empty;

                // Doubling single quotes keeps a quote inside a filter value from ending the SQL
                // literal it is embedded in. The null-conditional leaves a null filter null.
                tcFirmFilter = tcFirmFilter?.Replace("'", "''");
                tcClientfilter = tcClientfilter?.Replace("'", "''");
                tcScripfilter = tcScripfilter?.Replace("'", "''");
                tcProductfilter = tcProductfilter?.Replace("'", "''");

                // A null firm filter throws NullReferenceException at Trim and is handled by the
                // catch block. A blank one returns null with message 1273567. Otherwise each
                // fragment is a prefix, then the filter with separator 31565 replaced by that
                // fragment's own joiner, then the closer 26490.
                if (tcFirmFilter.Trim() != String.Empty)
                {
                    Firmdivsin = Firmdivsin + StringLookup.GetString(1272273) + tcFirmFilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(312662)) + StringLookup.GetString(26490);

                    Firmbrsubnull = Firmbrsubnull + StringLookup.GetString(1272322) + tcFirmFilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1272393)) + StringLookup.GetString(26490);

                    FirmBrsubs = FirmBrsubs + StringLookup.GetString(1272458) + tcFirmFilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1272515)) + StringLookup.GetString(26490);

                    FirmBrsubsin = FirmBrsubsin + StringLookup.GetString(1272570) + tcFirmFilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1272619)) + StringLookup.GetString(26490);

                    Firmdivsnull = Firmdivsnull + StringLookup.GetString(1272666) + tcFirmFilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1272723)) + StringLookup.GetString(26490);

                    Firmdivs2 = Firmdivs2 + StringLookup.GetString(1272778) + tcFirmFilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1272849)) + StringLookup.GetString(26490);

                    Firmdivs3 = Firmdivs3 + StringLookup.GetString(1272918) + tcFirmFilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1272973)) + StringLookup.GetString(26490);

                    Firmdivs4 = Firmdivs4 + StringLookup.GetString(1273026) + tcFirmFilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1273077)) + StringLookup.GetString(26490);

                    Firmdivs5 = Firmdivs5 + StringLookup.GetString(1273323) + tcFirmFilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1273400)) + StringLookup.GetString(26490);

                    Firmdivs6 = Firmdivs6 + StringLookup.GetString(1273475) + tcFirmFilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1273522)) + StringLookup.GetString(26490);

                }

                else
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(1273567);
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }

                    return null;
                }

                // The branch code from loLdcommon is embedded without escaping, in two forms used
                // by different parts of the query.
                string Branchfilter = StringLookup.GetString(318050) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                string Branchfilterin = StringLookup.GetString(1273640) + loLdcommon.gcBranchcode + StringLookup.GetString(893);

                // The seven client fragments are built whether or not a client filter is given. A
                // null tcClientfilter concatenates as an empty string here.
                String ClientTradenull = StringLookup.GetString(836820) + tcClientfilter + StringLookup.GetString(836863) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                string ClientSubBrokerTradenull = StringLookup.GetString(1273679) + tcClientfilter + StringLookup.GetString(1273728) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                string ClientTradeIN = StringLookup.GetString(1273769) + tcClientfilter + StringLookup.GetString(893);
                string ClientSubBroker = StringLookup.GetString(1273820) + tcClientfilter + StringLookup.GetString(893);
                string ClientTradeIsforBranWoIN = StringLookup.GetString(1273889) + tcClientfilter + StringLookup.GetString(893);
                String ClientTradeNIsforBranNull = StringLookup.GetString(1273938) + tcClientfilter + StringLookup.GetString(26490);
                String ScripTRADEnull = StringLookup.GetString(1273979) + tcClientfilter + StringLookup.GetString(893);

                // Scrip text is appended only when the filter is not blank. The two "IsforBran"
                // fragments receive identical scrip pieces (1274372/1274423).
                if (!String.IsNullOrWhiteSpace(tcScripfilter))
                {
                    ClientTradenull = ClientTradenull + StringLookup.GetString(317027) + tcScripfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(317072)) + StringLookup.GetString(26490);

                    ClientSubBrokerTradenull = ClientSubBrokerTradenull + StringLookup.GetString(1274044) + tcScripfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1274089)) + StringLookup.GetString(26490);

                    ClientTradeIN = ClientTradeIN + StringLookup.GetString(1274132) + tcScripfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1274185)) + StringLookup.GetString(26490);

                    ClientSubBroker = ClientSubBroker + StringLookup.GetString(1274236) + tcScripfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1274305)) + StringLookup.GetString(26490);

                    ClientTradeIsforBranWoIN = ClientTradeIsforBranWoIN + StringLookup.GetString(1274372) + tcScripfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1274423)) + StringLookup.GetString(26490);

                    ClientTradeNIsforBranNull = ClientTradeNIsforBranNull + StringLookup.GetString(1274372) + tcScripfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1274423)) + StringLookup.GetString(26490);

                    ScripTRADEnull = ScripTRADEnull + StringLookup.GetString(1274472) + tcScripfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1274529)) + StringLookup.GetString(26490);

                }

                // Only three fragments receive the product filter, closed with 382402 instead of
                // 26490. This check is IsNullOrEmpty, so a filter of spaces is still appended,
                // unlike the scrip check.
                if (!string.IsNullOrEmpty(tcProductfilter))
                {
                    ClientTradenull = ClientTradenull + StringLookup.GetString(625238) + tcProductfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(625289)) + StringLookup.GetString(382402);

                    ClientSubBrokerTradenull = ClientSubBrokerTradenull + StringLookup.GetString(1274592) + tcProductfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1274643)) + StringLookup.GetString(382402);

                    ClientTradeIN = ClientTradeIN + StringLookup.GetString(1274690) + tcProductfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1274749)) + StringLookup.GetString(382402);

                }

                // Query text accumulates here in order, and the order of ids in each array is the
                // order of the SQL text; ids that repeat reuse the same shared piece. AppendFormat
                // parses its text as a composite format, so a brace in any segment or embedded
                // filter value throws FormatException, which the catch turns into null.
                StringBuilder selectcommand = new StringBuilder();

                Action<int[]> appendSegments = taIds =>
                {
                    foreach (int lnId in taIds)
                    {
                        selectcommand.AppendFormat(StringLookup.GetString(lnId));
                    }
                };

                // Fixed leading part of the query; no caller values are embedded in it.
                appendSegments(new[] {
                    1274804, 1274960, 1275049, 1275176, 1275293, 1275398, 1275511, 1275594, 1275689, 1275798,
                    1275907, 1276012, 1276111, 1276202, 1276307, 1276394, 331893, 1276497, 1276667, 1276881,
                    1277051, 294813, 374090, 1277251, 1277437, 1277667, 1277853, 235607, 603821, 395817,
                    1278069, 331893, 1276497, 1278120, 1276881, 1278376, 294813, 374090, 1277251, 1278618,
                    1277667, 1278890, 235607, 603821, 395817, 1279148, 331893, 1276497, 1276667, 1276881,
                    1277051, 294813, 374090, 1277251, 1277437, 1277667, 1277853, 235607, 603821, 395817,
                    1279219, 331893, 1276497, 1279328, 1276881, 1279584, 294813, 374090, 1277251, 1278618,
                    1277667, 1279826, 235607, 603821, 395817, 1280084, 331893, 1276497, 1276667, 1276881,
                    1277051, 294813, 374090, 1277251, 1280214, 1277667, 1277853, 235607, 603821, 395817,
                    1280444, 331893, 1276497, 1279328, 1276881, 1278376, 294813, 374090, 1277251, 1278618,
                    1277667, 1279826, 235607, 603821, 395817, 1280672, 1280920, 1281009, 1281104, 1281252,
                    331893, 1281512, 1281738, 1281956, 1282138, 1282362, 1282417, 853328, 334618, 1282502,
                    331893, 1282547, 1282781, 1282997, 1283231, 1281956, 1283413, 1283631, 1283676, 1283858,
                    1284040, 1284091, 853328, 334618, 1284188, 1284241, 1281512, 1281738, 1281956, 1282138,
                    1282362, 1282417, 853328, 334618, 1284268, 1284241, 1282547, 1282781, 1282997, 1283231,
                    1281956, 1283413, 1283631, 1283676, 1283858, 1284040, 1284091, 853328, 334618, 1284371,
                    1284480, 1284573, 1284721, 1284977, 1285086, 1285250, 1285522, 1285551, 1285785, 1286005,
                    1286195, 1286409, 1286623, 1286767, 931091, 327724, 1286935, 1284241, 1282547, 1282781,
                    1282997, 1283231, 1281956, 1283413, 1283631, 1283676, 1283858, 1284040, 1284091, 853328,
                    334618, 1286996, 1287224, 1287370, 331893, 1276497, 1287628, 1276881, 1287842, 853328,
                    334618, 1288040, 331893, 1276497, 1288085, 1276881, 1288219, 853328, 334618, 1288338,
                    331893, 1288393, 1288561, 1276881, 1288219, 853328, 334618, 1288695, 1288750, 1288904,
                    1289044 });

                // Product group is the most frequent switch: a nonzero value here picks 1289139
                // over 1289228. Later nonzero-only blocks add further pieces at their own points,
                // so the two settings produce differently shaped SQL.
                if (tnProductgroup != 0)
                {
                    selectcommand.AppendFormat(StringLookup.GetString(1289139));
                }
                else
                {
                    selectcommand.AppendFormat(StringLookup.GetString(1289228));
                }

                appendSegments(new[] {
                    1289275, 1289433, 1289633, 1289654, 1289822, 1061889, 1290034, 1290218, 1290430, 1290628,
                    1290818, 324471, 1291038, 1291226, 1291261, 374090, 1277251, 1277437, 1277667, 1277853,
                    235607, 603821, 395817, 1291288, 393204, 1276497, 1276667, 374090, 1277251, 1291345,
                    1291559, 1291759, 1291951, 235607, 1292173, 395817, 294813, 374090, 1277251, 1280214,
                    1277667, 1277853, 235607, 603821, 395817, 1292363, 393204, 1276497, 1276667, 374090,
                    1277251, 1292484, 1291559, 1291759, 1292698, 235607, 1292173, 395817, 294813, 374090,
                    1277251, 1277437, 1277667, 1292920, 235607, 603821, 395817, 1293136, 1293374, 1293483,
                    1293556, 1293627, 1293696, 1293769, 1293838, 1293923, 1289633, 1293970, 1294015, 604444,
                    526346, 525890, 1294213, 1294387, 1294498, 1294595, 1294708, 640896, 653164, 1294831,
                    1294890, 604249, 1294015, 604444, 526346, 525890, 1294213, 1294387, 1294498, 1294595,
                    1294708, 640896, 653164, 1294831, 1294955, 1295000, 327724, 1295027, 1295074, 1289633,
                    1293970, 1295119, 605679, 526346, 525890, 1294213, 1294387, 1294498, 1294595, 1294708,
                    640896, 653164, 1294831, 1295317, 604249, 1295119, 605679, 526346, 525890, 1294213,
                    1294387, 1294498, 1294595, 1294708, 640896, 653164, 1294831, 1294955, 1295000, 327724,
                    1295380, 1295425, 1295468, 1295513, 1295552, 1295599, 1295644 });

                if (tnProductgroup != 0)
                {
                    selectcommand.AppendFormat(StringLookup.GetString(1295747));
                }

                appendSegments(new[] { 1295828, 1295943, 1296010, 1296178 });
                // First filtered part: the firm IN fragment, client/scrip/product trade fragment
                // and branch filter are joined after piece 6143.
                selectcommand.AppendFormat(StringLookup.GetString(6143) + Firmdivsin + ClientTradenull + Branchfilter);
                appendSegments(new[] { 1296344, 1296407 });
                // When the conditions at the preliminary checks failed, only segment 1296468 is
                // appended here.
                selectcommand.AppendFormat(StringLookup.GetString(1296468) + lcHavingblockstring);
                appendSegments(new[] { 1296529, 1296618, 372538, 625336, 935223, 1296699, 1296744, 1296785 });

                if (tnProductgroup != 0)
                {
                    selectcommand.AppendFormat(StringLookup.GetString(1296824));
                }

                appendSegments(new[] {
                    1296873, 313711, 1296878, 1297020, 1297101, 1297172, 1297237, 1297310, 1297359, 311437,
                    1297444, 1297640, 1297763, 1297989, 1134884, 330000, 1298167, 1298230, 311437, 1298273,
                    1298409, 1298534, 1298651, 348396, 1298871, 1299099, 916316, 337637, 1299180, 1134884,
                    348396, 1299227, 1299357, 337637, 916316, 1299099, 1299180, 1299507, 1299568, 311437,
                    1298273, 1298409, 1298534, 1299611, 1299769, 348396, 1299915, 1300145, 916316, 337637,
                    1299180, 1134884, 348396, 1300232, 1300386, 1300528, 1300662, 1300890, 1300987, 916316,
                    402037, 1301074, 717336, 889441, 1301314, 1221489, 1299180, 1301417, 311437, 1301476,
                    1297640, 1301610, 1301784, 1301899, 1134884, 330000, 1301992, 1302053, 1302094, 311437,
                    1301476, 1297640, 1302143, 1302258, 1301899, 1134884, 330000, 1302373, 1302434 });

                if (tnProductgroup != 0)
                {
                    selectcommand.AppendFormat(StringLookup.GetString(1302539));
                }

                selectcommand.AppendFormat(StringLookup.GetString(1302620));
                // Angle selections 2 and 3 add piece 1302873; every other value adds nothing.
                selectcommand.AppendFormat(StringLookup.GetString(1302752) + (tnAngleselection == 2 || tnAngleselection == 3 ? StringLookup.GetString(1302873) : ""));
                selectcommand.AppendFormat(StringLookup.GetString(1302904));
                selectcommand.AppendFormat(StringLookup.GetString(6143) + FirmBrsubsin + StringLookup.GetString(1303060));
                appendSegments(new[] { 1303121, 1303230 });
                selectcommand.AppendFormat(StringLookup.GetString(1303329) + Branchfilterin);

                // When tnLoginfirm is 0, fixed segments are used; otherwise the login firm number
                // is embedded. The same choice recurs in four later parts of the query.
                if (tnLoginfirm == 0)
                {
                    appendSegments(new[] { 1303420, 1303507 });
                }
                else
                {
                    selectcommand.AppendFormat(StringLookup.GetString(1303586) + loLdcommon.gcFirmnumber + StringLookup.GetString(893));
                    selectcommand.AppendFormat(StringLookup.GetString(1303647));
                }

                appendSegments(new[] { 1303732, 1303799 });
                // The sub-broker variant of the client fragment goes into this part, carrying the
                // scrip and product filters when they were given.
                selectcommand.AppendFormat(ClientSubBrokerTradenull);
                appendSegments(new[] { 372538, 1303896 });

                if (tnProductgroup != 0)
                {
                    selectcommand.AppendFormat(StringLookup.GetString(1303947));
                }

                appendSegments(new[] {
                    1303996, 313711, 1304039, 1304124, 582019, 582086, 582161, 1304205, 1304292, 1304343,
                    1304390, 1144555, 1304439, 1304484, 1304533, 1304640, 1304780, 1304827 });

                if (tnProductgroup != 0)
                {
                    selectcommand.AppendFormat(StringLookup.GetString(1304934));
                }

                appendSegments(new[] { 1305023, 1305157 });
                // The POA or illiquid date is formatted with pattern 90250 here and again in four
                // later parts, so every part compares against the same date.
                selectcommand.AppendFormat(StringLookup.GetString(1305240) + tdPoaorIlliquiddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164));

                if (tnLoginfirm == 0)
                {
                    appendSegments(new[] { 1305313, 1305410 });
                }
                else
                {
                    selectcommand.AppendFormat(StringLookup.GetString(1305499) + loLdcommon.gcFirmnumber + StringLookup.GetString(893));
                    selectcommand.AppendFormat(StringLookup.GetString(1305562));
                }

                // ClientTradeIN is the fragment that carries the product filter in its IN form.
                selectcommand.AppendFormat(ClientTradeIN);
                selectcommand.AppendFormat(StringLookup.GetString(6143) + Firmdivsnull + StringLookup.GetString(6143));
                appendSegments(new[] { 372538, 1305657, 1305710 });

                if (tnProductgroup != 0)
                {
                    selectcommand.AppendFormat(StringLookup.GetString(1305761));
                }

                appendSegments(new[] {
                    313711, 1305818, 1305921, 582019, 582086, 582161, 1304205, 1304292, 1304343, 1304390,
                    1144555, 1304439, 1304484, 1306018, 1306137, 1304780, 1304827 });

                if (tnProductgroup != 0)
                {
                    selectcommand.AppendFormat(StringLookup.GetString(1306188));
                }

                appendSegments(new[] { 1305023, 1306289 });

                if (tnLoginfirm == 0)
                {
                    appendSegments(new[] { 1306368, 1306429, 1306546 });
                }
                else
                {
                    selectcommand.AppendFormat(StringLookup.GetString(1306657));
                    selectcommand.AppendFormat(StringLookup.GetString(1306728) + loLdcommon.gcFirmnumber + StringLookup.GetString(893));
                    selectcommand.AppendFormat(StringLookup.GetString(1306789));
                }

                selectcommand.AppendFormat(StringLookup.GetString(1306898) + tdPoaorIlliquiddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164));
                // Sub-broker client filter and the second firm fragment share this part, each
                // followed by piece 6143.
                selectcommand.AppendFormat(ClientSubBroker + StringLookup.GetString(6143) + Firmdivs2 + StringLookup.GetString(6143));
                appendSegments(new[] { 372538, 1306985, 1307056 });

                if (tnProductgroup != 0)
                {
                    selectcommand.AppendFormat(StringLookup.GetString(1307123));
                }

                appendSegments(new[] {
                    313711, 1307192, 1307217, 1307336, 851884, 1307403, 1307468, 1307523, 582019, 582086,
                    582161, 800349, 1304292, 1304343, 361352, 1307602, 1307651, 337637, 916316, 1307793,
                    1307884, 1307947, 1307651, 337637, 916316, 1307793, 1307996, 851884, 361934, 1308045,
                    1144555, 361352, 1307602, 1308098, 337637, 916316, 1308242, 1308343, 1307947, 1308098,
                    337637, 916316, 1308242, 1307996, 851884, 361934, 1308406, 1304484, 1308457, 1306137,
                    1308500, 1304827 });

                if (tnProductgroup != 0)
                {
                    selectcommand.AppendFormat(StringLookup.GetString(1289228));
                }

                appendSegments(new[] { 1305023, 1308549 });

                // Both branches append Firmdivs3; the non-zero branch also embeds the login firm
                // number before it.
                if (tnLoginfirm == 0)
                {
                    selectcommand.AppendFormat(StringLookup.GetString(1308628) + Firmdivs3);
                    selectcommand.AppendFormat(StringLookup.GetString(1308725));
                }
                else
                {
                    selectcommand.AppendFormat(StringLookup.GetString(1308814) + loLdcommon.gcFirmnumber + StringLookup.GetString(893) + Firmdivs3);
                    selectcommand.AppendFormat(StringLookup.GetString(1308879));
                }

                if (!string.IsNullOrEmpty(ClientTradeIsforBranWoIN) && !string.IsNullOrEmpty(ClientTradeNIsforBranNull))
                {
                    // The two branch-related client fragments are joined by piece 1308974 inside
                    // one 6143-bounded group.
                    selectcommand.AppendFormat(StringLookup.GetString(6143) + ClientTradeIsforBranWoIN + StringLookup.GetString(1308974) + ClientTradeNIsforBranNull + StringLookup.GetString(6143));
                }

                appendSegments(new[] { 372538, 331893, 1308983, 1309100, 853328, 1309165, 1309228, 1309251 });

                if (tnLoginfirm == 0)
                {
                    appendSegments(new[] { 1309324, 1309425, 1309522, 1309639 });
                    selectcommand.AppendFormat(StringLookup.GetString(1309682) + tdPoaorIlliquiddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(1309801));
                    appendSegments(new[] { 1309846, 250039, 322417, 1309951, 1310026 });
                    // Piece 286322 joins the firm fragment to the scrip fragment when that
                    // fragment is non-blank; otherwise 6143 is used.
                    selectcommand.AppendFormat(Firmbrsubnull + (ScripTRADEnull.Trim() != string.Empty ? StringLookup.GetString(286322) : StringLookup.GetString(6143)));
                    selectcommand.AppendFormat(ScripTRADEnull + StringLookup.GetString(6143));
                    appendSegments(new[] { 372538, 1310093, 1310160 });
                }
                else
                {
                    appendSegments(new[] { 1309324, 1309425, 1309522, 1309639 });
                    selectcommand.AppendFormat(StringLookup.GetString(1310259) + tdPoaorIlliquiddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(1309801));
                    appendSegments(new[] { 1310386, 339623, 339672, 1310499, 1310026 });
                    // The login-firm branch filters by the firm number instead of Firmbrsubnull
                    // and adds the scrip fragment only when it is non-empty.
                    selectcommand.AppendFormat(StringLookup.GetString(1310590) + loLdcommon.gcFirmnumber + StringLookup.GetString(893));
                    if (!string.IsNullOrEmpty(ScripTRADEnull))
                    {
                        selectcommand.AppendFormat(ScripTRADEnull + StringLookup.GetString(6143));
                    }
                    appendSegments(new[] { 372538, 1310093, 1310160 });
                }

                appendSegments(new[] {
                    1310667, 1310762, 1310871, 1310972, 1311095, 1311140, 1311472, 250561, 399976, 1311527,
                    1311604, 1311655, 1311724, 1311829 });
                // The last firm fragments, FirmBrsubs, Firmdivs5, Firmdivs6 and Firmdivs4, each go
                // into a separate closing part.
                selectcommand.AppendFormat(StringLookup.GetString(1311926) + FirmBrsubs + StringLookup.GetString(6143));
                appendSegments(new[] { 372538, 1312005, 1312090, 1312197, 1312324, 1312449 });
                selectcommand.AppendFormat(StringLookup.GetString(1312536) + tdPoaorIlliquiddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164));
                selectcommand.AppendFormat(Firmdivs5 + StringLookup.GetString(6143));
                appendSegments(new[] { 313578, 1312643, 1312744, 1312821, 1312904 });
                selectcommand.AppendFormat(StringLookup.GetString(1312939) + Firmdivs6);
                appendSegments(new[] { 1313012, 1313101, 1313126, 1313193, 1313252, 1313327 });
                selectcommand.AppendFormat(StringLookup.GetString(1313366) + Firmdivs4 + StringLookup.GetString(6143));
                appendSegments(new[] { 313578, 1313429, 1313482, 1313571, 1313694, 1313813, 1313930, 1314043, 372538, 1314148 });

                if (tnProductgroup != 0)
                {
                    selectcommand.AppendFormat(StringLookup.GetString(1314207));
                }

                appendSegments(new[] { 1314264, 1314321, 1314481 });

                // tnOnlymismatch 0 appends one nine-segment tail; any other value appends a
                // different one.
                if (tnOnlymismatch == 0)
                {
                    appendSegments(new[] { 1314536, 1314617, 1314694, 1314773, 1314848, 1314925, 1314998, 1315079, 1315158 });
                }
                else
                {
                    appendSegments(new[] { 625688, 1288750, 1315233, 1288750, 1315346, 1315459, 1315530, 1315609, 1315686 });
                }

                appendSegments(new[] { 157049, 1314148 });

                // Sort order is matched against two lookup strings, with 1315794 as the default
                // for anything else. A tnAscdesc of 0 appends 632572, and any other value appends
                // nothing. Example: tnAscdesc 1 with an unmatched sort order appends only 1315794.
                if (tcSortorder == StringLookup.GetString(632452))
                {
                    selectcommand.AppendFormat(StringLookup.GetString(1315759) + (tnAscdesc == 0 ? StringLookup.GetString(632572) : ""));
                }
                else if (tcSortorder == StringLookup.GetString(632520))
                {
                    selectcommand.AppendFormat(StringLookup.GetString(632666) + (tnAscdesc == 0 ? StringLookup.GetString(632572) : ""));
                }
                else
                {
                    selectcommand.AppendFormat(StringLookup.GetString(1315794) + (tnAscdesc == 0 ? StringLookup.GetString(632572) : ""));
                }

                // The main query runs only after every part is appended, and the connection is
                // closed straight after Fill.
                loLdcommon.moDataadapter = new OracleDataAdapter(selectcommand.ToString(), loLdcommon.gcConn);
                DataTable loResult = new DataTable();
                loLdcommon.moDataadapter.Fill(loResult);

                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }

                selectcommand.Clear();
                loLdTemp2.Dispose();
                loLdTemp.Dispose();

                // Success is reported even when the result has no rows; callers must check
                // Rows.Count themselves.
                loLdcommon.gcErrormessage = StringLookup.GetString(6065);
                return loResult;
            }
            catch (Exception loException)
            {
                // Stays 0 unless the stack trace matches pattern 6075 at a position past the
                // start. Then it reads the leading digits that follow six characters past the
                // first occurrence of 6086; a failed parse also leaves 0.
                int lnLinenumber = 0;
                if (Regex.IsMatch(loException.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(loException.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        int.TryParse(Regex.Match(loException.StackTrace.Substring(loException.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6), @"^\d+").Value, out lnLinenumber);
                    }
                }

                // The method name comes from reflection, so the message names NetFinaldelivery
                // even after the surrounding text changes.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + loException.Message + Environment.NewLine + StringLookup.GetString(42321) + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + lnLinenumber.ToString();

                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }

                // The log entry joins the client filter and lcSqlcommand, which holds the
                // preliminary query, not the assembled main query.
                loLdcommon.WriteToErrorLog(StringLookup.GetString(1315849), loException.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, tcClientfilter + StringLookup.GetString(28532) + lcSqlcommand);
                return null;
            }
            finally
            {
                // Runs after every return, including the early ones inside the try. Disposing and
                // nulling gcConn means loLdcommon has no connection after this call.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
