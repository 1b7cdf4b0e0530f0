/*
 * Builds one long Oracle SQL statement from numbered fragments returned by StringLookup, runs it
 * through an OracleDataAdapter on the caller's connection, and returns the filled DataTable after
 * merging four text columns into one. getBillplusfinance assembles the query text, and
 * JoinSqlParts concatenates runs of fragments in the order given. Caller values such as dates, the
 * client filter, the exchange code, the branch, the firm number and the financial year are spliced
 * into the text between fragments; they are not bound as parameters. The Cliole object carries
 * shared state both ways: the open connection and identity fields come in, and the status or error
 * message, the adapter and the disposed connection go back. Errors caught inside the method are
 * logged and become a null return with gcErrormessage set.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using EncodedStrings;
using Oracle.ManagedDataAccess.Client;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {
        #region getbillplusfinance
        /// <summary>
        /// Returns the report rows, or null when the connection is not open, when a 32-bit process
        /// runs on a 64-bit OS, or when a step throws inside the try. A tnAngleselection of 1 takes
        /// the client-wise query and any other value takes the scrip-wise one. A tnEntireexchange
        /// of 0 adds an exchange filter built from tcExchangecode. The caller must open gcConn
        /// first and must supply a fresh connection for each call, because the finally block
        /// disposes gcConn and sets it to null.
        /// </summary>
        public DataTable getBillplusfinance(DateTime tdCashpayindate, DateTime tdCashpayoutdate, DateTime tdFoPayindate,
                                            DateTime tdFopayoutdate, int tnEntireexchange, string tcExchangecode,
                                            int tnAngleselection, string tcBackend, string tcMainstring,
                                            string tcSubstring, string tcClientfilter, Cliole loLdcommon)
        {
            string lcSqlQry = string.Empty;
            try
            {
                // This runs before anything else, so a closed or broken connection gives null with
                // the message from key 24. The finally block still runs afterwards and disposes
                // the connection.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(24);

                    return null;
                }
                // A 32-bit process on a 64-bit OS is refused with key 228's message and the
                // connection is closed. On a 32-bit OS the inner check is skipped and the method
                // carries on.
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
                lcSqlQry = string.Empty;

                // These three lookup strings are reused throughout. lcDateformat is the
                // DateTime.ToString format for every spliced date, lcValueend follows each firm,
                // year and branch value, and lcDateend closes most dates.
                string lcDateformat = StringLookup.GetString(90250);
                string lcValueend = StringLookup.GetString(893);
                string lcDateend = StringLookup.GetString(41112);

                string fcBillcasttrade = "";
                string fcBillcashbrokerage = "";
                string fcBillfotrade = "";
                string fcBillfobrokerage = "";
                // Doubling each single quote keeps a quote inside the client filter from closing
                // the SQL literal around it. A null filter stays null and concatenates as empty
                // text.
                tcClientfilter = tcClientfilter?.Replace("'", "''");
                // Each of the five selection strings wraps the same client filter and branch code
                // in its own fragment pair, so each section of the query gets a copy of the
                // condition that fits its text. They are built once here and used in both
                // branches.
                string fcOpentselection1 = StringLookup.GetString(837200) + tcClientfilter +
                                           StringLookup.GetString(837243) + loLdcommon.gcBranchcode + lcValueend;
                string fcOpentselection2 = StringLookup.GetString(837284) + tcClientfilter +
                                           StringLookup.GetString(837327) + loLdcommon.gcBranchcode + lcValueend;
                string fcOpentselection3 = StringLookup.GetString(1210834) + tcClientfilter +
                                           StringLookup.GetString(1210881) + loLdcommon.gcBranchcode + lcValueend;
                string fcOpentselection4 = StringLookup.GetString(1548929) + tcClientfilter +
                                           StringLookup.GetString(1548976) + loLdcommon.gcBranchcode + lcValueend;
                string fcOpentselection5 = StringLookup.GetString(1549021) + tcClientfilter +
                                           StringLookup.GetString(1549066) + loLdcommon.gcBranchcode + lcValueend;
                // This stays empty when tnEntireexchange is not 0. Every later append of it, or of
                // its Replace results, then adds nothing, and no exchange condition reaches the
                // SQL.
                string fcBillfinalclttrade = "";
                if (tnEntireexchange == 0)
                {
                    // The code is quote-doubled, then each occurrence of fragment 31565 is swapped
                    // for fragment 480087, and the result is wrapped between fragments 480042 and
                    // 26490. A null tcExchangecode throws here and the call ends in the catch
                    // block.
                    fcBillfinalclttrade = StringLookup.GetString(480042) +
                                          tcExchangecode.Replace("'", "''").Replace(StringLookup.GetString(31565), StringLookup.GetString(480087)) +
                                          StringLookup.GetString(26490);
                }
                if (tnAngleselection == 1) //  Client wise
                {
                    #region ClientWise
                    // JoinSqlParts expands each run of keys in the listed order. Repeated keys,
                    // such as 706871 or the 518967 to 519797 group, repeat the same fragment, so
                    // reordering or deduplicating keys changes the SQL.
                    lcSqlQry += JoinSqlParts(1549117, 1549162, 1549257, 1549350, 1549441, 1549480, 1549599, 1549741,
                        1549862, 1550012, 1550127, 1550259, 1550374, 706871, 1550506, 1550666,
                        1550826, 1550937, 1551004, 1468913, 1551160, 1551273, 1474447, 1551407,
                        1551506, 1551603, 1551694, 1551789, 1551884, 1551981, 1552072, 1552177,
                        1552268, 1552367, 1552454, 1552547, 1552727, 518967, 519119, 519295,
                        519451, 519607, 519797);
                    lcSqlQry += StringLookup.GetString(519937) + loLdcommon.gcFirmnumber + lcValueend;
                    lcSqlQry += StringLookup.GetString(520069) + loLdcommon.gcFinancialyear + lcValueend;
                    lcSqlQry += StringLookup.GetString(520201);
                    lcSqlQry += StringLookup.GetString(1552863) + loLdcommon.gcFirmnumber + lcValueend;
                    lcSqlQry += StringLookup.GetString(1552922);
                    // The cash pay-in and pay-out dates bound this section. Each is formatted with
                    // lcDateformat and closed with lcDateend.
                    lcSqlQry += StringLookup.GetString(1552983) + tdCashpayindate.ToString(lcDateformat) + lcDateend;
                    lcSqlQry += StringLookup.GetString(1553052) + tdCashpayoutdate.ToString(lcDateformat) + lcDateend;
                    lcSqlQry += JoinSqlParts(1553121, 1553222, 1553315, 1553440, 1553574, 1553693, 1553794);
                    // The exchange filter goes in unchanged here. Later sections append it with
                    // one fragment replaced, so the same condition fits each section's text.
                    lcSqlQry += StringLookup.GetString(1553891) + fcBillfinalclttrade;
                    lcSqlQry += StringLookup.GetString(1553970);
                    lcSqlQry += fcOpentselection1 + fcBillcasttrade;
                    lcSqlQry += JoinSqlParts(1554055, 1554148, 1554233, 1554316, 1554397, 1554436, 1554531, 1554624,
                        1554715, 1551004, 1551160, 1551273, 1474447, 1468913, 1554810, 1554909,
                        1555006, 1555097, 1555192, 1555287, 1555384, 1555475, 1555580, 1555671,
                        1555770, 1555857, 1555950, 1556102);
                    lcSqlQry += StringLookup.GetString(1556195) + loLdcommon.gcFirmnumber + lcValueend;
                    lcSqlQry += JoinSqlParts(1556266, 1556341, 1556450, 1556543);
                    lcSqlQry += StringLookup.GetString(1556640) + tdCashpayindate.ToString(lcDateformat) + lcDateend;
                    lcSqlQry += StringLookup.GetString(1556721) + tdCashpayoutdate.ToString(lcDateformat) + lcDateend;
                    lcSqlQry += fcOpentselection2 + fcBillfotrade;
                    lcSqlQry += JoinSqlParts(1556802, 1556915, 1557022, 1557160, 1557306);
                    // Replace swaps fragment 941227 for 941214 inside the exchange filter. When no
                    // exchange filter was built, the string is empty and this adds only the
                    // leading fragment.
                    lcSqlQry += StringLookup.GetString(1557411) +
                                fcBillfinalclttrade.Replace(StringLookup.GetString(941227), StringLookup.GetString(941214));
                    lcSqlQry += JoinSqlParts(1557508, 1557603, 1557696, 1557731, 1557838, 1557943, 1549441, 1558046,
                        1549599, 1558169, 1549862, 1558294, 1550127, 1558413, 1550374, 706871,
                        1550506, 1550666, 1550826, 1550937, 1558532, 1558684, 1558793, 1558923,
                        1559032, 1559135, 1559242, 1559349, 1559458, 1559565, 1559674, 1559777,
                        1559894, 1559997, 1560108, 1560211, 1560310, 1560417, 1560530, 1560710,
                        518967, 519119, 519295, 519451, 519607, 519797);
                    lcSqlQry += StringLookup.GetString(519937) + loLdcommon.gcFirmnumber + lcValueend;
                    lcSqlQry += StringLookup.GetString(520069) + loLdcommon.gcFinancialyear + lcValueend;
                    lcSqlQry += StringLookup.GetString(1560884);
                    lcSqlQry += StringLookup.GetString(1561020) + loLdcommon.gcFirmnumber + lcValueend;
                    lcSqlQry += JoinSqlParts(1561083, 1561208);
                    lcSqlQry += fcOpentselection3 + fcBillcashbrokerage;
                    // From this section on, tdFoPayindate and tdFopayoutdate bound the section
                    // instead of the cash dates.
                    lcSqlQry += StringLookup.GetString(1561342) + tdFoPayindate.ToString(lcDateformat) + lcDateend;
                    lcSqlQry += StringLookup.GetString(1561415) + tdFopayoutdate.ToString(lcDateformat) + lcDateend;
                    lcSqlQry += JoinSqlParts(1561488, 1561591, 1561686, 1561850, 1561955, 1562052, 1553693, 1562175,
                        1562276, 1562361);
                    lcSqlQry += StringLookup.GetString(1562450) +
                                fcBillfinalclttrade.Replace(StringLookup.GetString(941227), StringLookup.GetString(1562547));
                    lcSqlQry += JoinSqlParts(1562564, 1562653, 1562740, 1562825, 1562860, 1562967, 1563072, 1563177,
                        1558532, 1558684, 1558793, 1558923, 1563280, 1563383, 1563490, 1563597,
                        1563706, 1563813, 1563922, 1564025, 1564142, 1564245, 1560108, 1564356,
                        1564455, 1564562, 1564675, 1564821);
                    lcSqlQry += StringLookup.GetString(1564940) + loLdcommon.gcFirmnumber + lcValueend;
                    lcSqlQry += fcOpentselection4 + fcOpentselection4;
                    lcSqlQry += StringLookup.GetString(1565003) + tdFoPayindate.ToString(lcDateformat) + lcDateend;
                    lcSqlQry += StringLookup.GetString(1565076) + tdFopayoutdate.ToString(lcDateformat) + lcDateend;
                    lcSqlQry += JoinSqlParts(1565149, 1565274, 1565408, 1565515, 1565616, 1565719, 1565804, 1565895,
                        1565998, 1566093, 1566257);
                    lcSqlQry += StringLookup.GetString(1566354) +
                                fcBillfinalclttrade.Replace(StringLookup.GetString(941227), StringLookup.GetString(1566443));
                    lcSqlQry += JoinSqlParts(1566460, 1566547, 1566632, 1566665, 1566756);
                    // This cash pay-in date is closed by fragment 1566831 instead of lcDateend, so
                    // that fragment decides how the date ends in this clause.
                    lcSqlQry += StringLookup.GetString(181643) + tdCashpayindate.ToString(lcDateformat) +
                                StringLookup.GetString(1566831);
                    lcSqlQry += JoinSqlParts(1549441, 1566906, 1567036, 706871, 1567131, 1567226, 1567295, 1567356,
                        1567417, 1567547);
                    lcSqlQry += StringLookup.GetString(1567630) + loLdcommon.gcFirmnumber + lcValueend;
                    lcSqlQry += StringLookup.GetString(1567705) + tdCashpayindate.ToString(lcDateformat) + lcDateend;
                    // Only the first four characters of the financial year are used. A value
                    // shorter than four characters makes Substring throw
                    // ArgumentOutOfRangeException, and the catch block turns that into a null
                    // return.
                    lcSqlQry += StringLookup.GetString(1567792) + loLdcommon.gcFinancialyear.Substring(0, 4);
                    lcSqlQry += JoinSqlParts(1567877, 1567988, 1568091);
                    lcSqlQry += fcOpentselection5 + fcBillfobrokerage;
                    lcSqlQry += JoinSqlParts(1568186, 1568231, 1568304, 1568343, 770700, 1568458, 1566665, 1568489,
                        1568574, 1568677, 1568762, 1568847, 1549441, 1568934, 1569053, 1569122,
                        1569241, 1569310, 1569429, 706871, 1569496, 1569559, 501001, 1569622,
                        1569739, 1569784, 1569739, 1569901, 1569739, 502426, 961105, 1570018,
                        1570081, 1570184, 1570287, 1570390, 1570493, 1570610, 1570695, 1570788,
                        1570865, 1570952, 1571049);
                    lcSqlQry += StringLookup.GetString(1567630) + loLdcommon.gcFirmnumber + lcValueend;
                    lcSqlQry += fcOpentselection5 + fcBillfobrokerage;
                    lcSqlQry += StringLookup.GetString(1571213) + tdCashpayindate.ToString(lcDateformat) + lcDateend;
                    lcSqlQry += StringLookup.GetString(1571302) + tdCashpayoutdate.ToString(lcDateformat) + lcDateend;
                    lcSqlQry += StringLookup.GetString(1571391);
                    // The year prefix and the four-character year are appended again for this
                    // second brokerage section, after the same selection and cash date bounds as
                    // above.
                    lcSqlQry += StringLookup.GetString(1567792) + loLdcommon.gcFinancialyear.Substring(0, 4);
                    lcSqlQry += JoinSqlParts(1571468, 1571593, 1571702, 1571821, 1571946, 1572057, 1572172, 1572287,
                        1567877, 1567988);
                    // This section rewrites the exchange filter with a different fragment pair,
                    // 1572429 to 1572458, from the one used by the earlier sections.
                    lcSqlQry += StringLookup.GetString(1568091) +
                                fcBillfinalclttrade.Replace(StringLookup.GetString(1572429), StringLookup.GetString(1572458));
                    // This closing run differs from its scrip-wise counterpart at several
                    // positions: here 363206 and 1572844 stand where the other branch has 1582555.
                    // Edits to the parts the two runs share have to be repeated in both branches.
                    lcSqlQry += JoinSqlParts(1572489, 1572514, 1572549, 1572650, 1572747, 363206, 1572844, 1572969,
                        250039, 1573010, 1573320, 1573379, 1573472, 1573573, 1573674, 1573816,
                        1573867, 1573972, 1574073, 1574174, 1574295, 1574388, 1574481, 1574590,
                        1574675, 1574726, 1574783, 1574838, 1574893, 1574948, 1575001, 380982,
                        1575078, 1575179, 1575276, 1575373, 1575701, 1575794, 1575895, 1575996,
                        1576144, 1576195, 1576300, 1576401, 1576502, 1576623, 1576716, 1576809,
                        1576918, 1574675, 1574726, 1574783, 1574838, 1574893, 1574948, 1577003,
                        380982, 1577096, 1577191, 1577284, 363206, 1577377, 1572969, 250039,
                        1577498, 1573320, 1577792, 1577881, 1577978, 1578075, 1573816, 1578209,
                        1578310, 1578407, 1578504, 1578621, 1578710, 1578799, 1578904, 1574675,
                        1574726, 1574783, 1574838, 1574893, 1574948, 1578985, 380982, 1579054,
                        1579151, 1579244, 1579337, 1579649, 1579738, 1579835, 1579932, 1576144,
                        1580072, 1580173, 1580270, 1580367, 1580484, 1580573, 1580662, 1580767,
                        1574675, 1574726, 1574783, 1574838, 1574893, 1574948, 1580848, 528030,
                        1580919, 1581014, 1581105, 1581160, 1581259, 1581308, 1581361, 1581414,
                        1581501, 1581584, 1581639, 1581696, 1581753, 1581868, 1581921, 1581974,
                        371244, 1582035, 1574726, 1582126, 1574838, 1574893, 1574948, 1582221,
                        528030, 1582288, 1582381, 1582470, 1582555, 1581259, 1581308, 1581361,
                        363206, 1582614, 1582703, 292805, 1582778, 1582857, 1582906, 1581584,
                        1581639, 1581696, 1582957, 1583070, 1583155, 1583240, 1583341, 1583418,
                        1583507, 1583608, 1583697, 1583786, 1583875, 1583962, 1584025, 1584036,
                        1584085, 1584190, 1584334, 1584480, 1584636, 1584780, 1584922, 1585064,
                        1585202, 1585344, 1585514, 1585557, 1585592, 1585673, 1585764, 1585843,
                        1585920, 1585997, 1586070);
                    #endregion
                }
                else
                {
                    #region  ScripWise
                    // The scrip-wise branch follows the client-wise skeleton but replaces or
                    // inserts keys in most runs. A change to a shared fragment key must be made in
                    // both branches to keep them in step.
                    lcSqlQry += JoinSqlParts(1549117, 1549162, 1549257, 1549350, 1549441, 1549480, 1549599, 1549741,
                        1549862, 1550012, 1550127, 1550259, 1550374, 706871, 1550506, 1550666,
                        1550826, 1550937, 1586147, 1468913, 1586216, 1586281, 1586350, 1551407,
                        1551506, 1586415, 1586516, 1551789, 1586708, 1586773, 1552072, 1552177,
                        1552268, 1552367, 1586838, 1587020, 1552727, 518967, 519119, 519295,
                        519451, 519607, 519797);
                    lcSqlQry += StringLookup.GetString(519937) + loLdcommon.gcFirmnumber + lcValueend;
                    lcSqlQry += StringLookup.GetString(520069) + loLdcommon.gcFinancialyear + lcValueend;
                    lcSqlQry += StringLookup.GetString(520201);
                    lcSqlQry += StringLookup.GetString(1552863) + loLdcommon.gcFirmnumber + lcValueend;
                    lcSqlQry += StringLookup.GetString(1552922);
                    // Here keys 1587129 and 1587208 prefix the cash dates. The same two keys later
                    // prefix tdFoPayindate and tdFopayoutdate in this branch, whereas the
                    // client-wise branch uses a separate key pair for each section.
                    lcSqlQry += StringLookup.GetString(1587129) + tdCashpayindate.ToString(lcDateformat) + lcDateend;
                    lcSqlQry += StringLookup.GetString(1587208) + tdCashpayoutdate.ToString(lcDateformat) + lcDateend;
                    lcSqlQry += JoinSqlParts(1553121, 1553222, 1553574, 1553693, 1553794);
                    lcSqlQry += StringLookup.GetString(1553891) + fcBillfinalclttrade;
                    lcSqlQry += StringLookup.GetString(1553970);
                    lcSqlQry += fcOpentselection1 + fcBillcasttrade;
                    lcSqlQry += JoinSqlParts(1554055, 1554148, 1554233, 1587287, 1510638, 1587364, 1587413, 1587462,
                        934194, 1587513, 1587622, 1587754, 1587865, 1588005, 1588110, 1588231,
                        1588336, 292805, 1588457, 1588607, 1588757, 1588858, 587079, 1588889,
                        1588948, 1589005, 1589060, 1589111, 1589162, 1589209, 431424, 1554397,
                        1554436, 1554531, 1554624, 1554715, 1586147, 1586216, 1586281, 1586350,
                        1468913, 1554810, 1554909, 1589254, 1589349, 1555192, 1586708, 1589541,
                        1555475, 1555580, 1555671, 1555770, 1589600, 1589782);
                    lcSqlQry += StringLookup.GetString(1556195) + loLdcommon.gcFirmnumber + lcValueend;
                    lcSqlQry += JoinSqlParts(1556266, 1556341, 1556450, 1556543);
                    lcSqlQry += StringLookup.GetString(1589930) + tdCashpayindate.ToString(lcDateformat) + lcDateend;
                    lcSqlQry += StringLookup.GetString(1590021) + tdCashpayoutdate.ToString(lcDateformat) + lcDateend;
                    lcSqlQry += fcOpentselection2 + fcBillfotrade;
                    lcSqlQry += JoinSqlParts(1556802, 1556915, 1557306);
                    lcSqlQry += StringLookup.GetString(1557411) +
                                fcBillfinalclttrade.Replace(StringLookup.GetString(941227), StringLookup.GetString(941214));
                    lcSqlQry += JoinSqlParts(1557508, 1590112, 1106606, 1590201, 1590252, 1590303, 844248, 587079,
                        1590356, 1590415, 1590472, 1590527, 1590578, 1590629, 1590676, 1590721,
                        1557696, 1557731, 1557838, 1557943, 1549441, 1558046, 1549599, 1558169,
                        1549862, 1558294, 1550127, 1558413, 1550374, 706871, 1550506, 1550666,
                        1550826, 1550937, 1586147, 1586216, 1586281, 1586350, 1590742, 1590845,
                        1559242, 1559349, 1559458, 1591049, 1591158, 1559777, 1559894, 1559997,
                        1560108, 1560211, 1591261, 1591457, 1591580, 1560710, 518967, 519119,
                        519295, 519451, 519607, 519797);
                    lcSqlQry += StringLookup.GetString(519937) + loLdcommon.gcFirmnumber + lcValueend;
                    lcSqlQry += StringLookup.GetString(520069) + loLdcommon.gcFinancialyear + lcValueend;
                    lcSqlQry += StringLookup.GetString(1560884);
                    lcSqlQry += StringLookup.GetString(1561020) + loLdcommon.gcFirmnumber + lcValueend;
                    lcSqlQry += fcOpentselection3 + fcBillcashbrokerage;
                    // The date-prefix keys from the cash section are reused here with
                    // tdFoPayindate and tdFopayoutdate.
                    lcSqlQry += StringLookup.GetString(1587129) + tdFoPayindate.ToString(lcDateformat) + lcDateend;
                    lcSqlQry += StringLookup.GetString(1587208) + tdFopayoutdate.ToString(lcDateformat) + lcDateend;
                    lcSqlQry += JoinSqlParts(1561488, 1561591, 1561686, 1561850, 1561955, 1562052, 1553693, 1562175,
                        1562276, 1562361);
                    lcSqlQry += StringLookup.GetString(1562450) +
                                fcBillfinalclttrade.Replace(StringLookup.GetString(941227), StringLookup.GetString(1562547));
                    lcSqlQry += JoinSqlParts(1562564, 1562653, 1591697, 1327025, 1591778, 1591829, 1591880, 1433793,
                        1591933, 1592044, 1592174, 1592287, 1592425, 1592532, 1592651, 1592758,
                        1592877, 1592910, 1593058, 1593206, 1593305, 1593334, 1593391, 1593452,
                        1593511, 1593564, 1593617, 1593666, 1593719, 447794, 1562825, 1562860,
                        1562967, 1563072, 1563177, 1586147, 1586216, 1586281, 1586350, 1593766,
                        1593869, 1563490, 1563597, 1563706, 1591049, 1594073, 1564025, 1564142,
                        1564245, 1560108, 1564356, 1594178, 1594374, 1594497, 1564821);
                    lcSqlQry += StringLookup.GetString(1564940) + loLdcommon.gcFirmnumber + lcValueend;
                    lcSqlQry += fcOpentselection4 + fcOpentselection4;
                    lcSqlQry += StringLookup.GetString(1587129) + tdFoPayindate.ToString(lcDateformat) + lcDateend;
                    lcSqlQry += StringLookup.GetString(1587208) + tdFopayoutdate.ToString(lcDateformat) + lcDateend;
                    lcSqlQry += JoinSqlParts(1565408, 1565515, 1565616, 1565719, 1565804, 1565895, 1565998, 1566093,
                        1566257);
                    lcSqlQry += StringLookup.GetString(1566354) +
                                fcBillfinalclttrade.Replace(StringLookup.GetString(941227), StringLookup.GetString(1566443));
                    lcSqlQry += JoinSqlParts(1566460, 1594580, 1327025, 1594661, 1594712, 1594763, 1594816, 1594869,
                        1594924, 1594983, 1595040, 1595091, 1595142, 408289, 1595189, 447794,
                        1566632, 1566665, 1566756);
                    lcSqlQry += StringLookup.GetString(181643) + tdCashpayindate.ToString(lcDateformat) +
                                StringLookup.GetString(1566831);
                    lcSqlQry += JoinSqlParts(1549441, 1566906, 1567036, 706871, 1567131, 1567226, 1567295, 1567356,
                        1567417, 1567547);
                    lcSqlQry += StringLookup.GetString(1567630) + loLdcommon.gcFirmnumber + lcValueend;
                    lcSqlQry += StringLookup.GetString(1567705) + tdCashpayindate.ToString(lcDateformat) + lcDateend;
                    lcSqlQry += StringLookup.GetString(1567792) + loLdcommon.gcFinancialyear.Substring(0, 4);
                    lcSqlQry += JoinSqlParts(1567877, 1567988, 1568091);
                    lcSqlQry += fcOpentselection5 + fcBillfobrokerage;
                    lcSqlQry += JoinSqlParts(1568186, 1568231, 1568304, 1568343, 770700, 1568458, 1566665, 1568489,
                        1568574, 1568677, 1568762, 1568847, 1549441, 1568934, 1569053, 1569122,
                        1569241, 1569310, 1569429, 706871, 1569496, 1569559, 501001, 1569622,
                        1569739, 1569784, 1569739, 1569901, 1569739, 502426, 961105, 1570018,
                        1570081, 1570184, 1570287, 1570390, 1570493, 1570610, 1570695, 1570788,
                        1570865, 1570952, 1571049);
                    lcSqlQry += StringLookup.GetString(1567630) + loLdcommon.gcFirmnumber + lcValueend;
                    lcSqlQry += fcOpentselection5 + fcBillfobrokerage;
                    lcSqlQry += StringLookup.GetString(1571213) + tdCashpayindate.ToString(lcDateformat) + lcDateend;
                    lcSqlQry += StringLookup.GetString(1571302) + tdCashpayoutdate.ToString(lcDateformat) + lcDateend;
                    lcSqlQry += StringLookup.GetString(1571391);
                    lcSqlQry += StringLookup.GetString(1567792) + loLdcommon.gcFinancialyear.Substring(0, 4);
                    lcSqlQry += JoinSqlParts(1571468, 1571593, 1571702, 1571821, 1571946, 1572057, 1572172, 1595234,
                        1567877, 1567988);
                    lcSqlQry += StringLookup.GetString(1568091) +
                                fcBillfinalclttrade.Replace(StringLookup.GetString(1572429), StringLookup.GetString(1572458));
                    lcSqlQry += JoinSqlParts(1572489, 1572514, 1572549, 1572650, 1572747, 1582555, 1573379, 1573472,
                        1573573, 1573674, 1573816, 1573867, 1573972, 1574073, 1574174, 1574295,
                        1574388, 1574481, 1574590, 1574675, 1574726, 1574783, 1574838, 1574893,
                        1574948, 1575001, 380982, 1575078, 1575179, 1575276, 1582555, 1575701,
                        1575794, 1575895, 1575996, 1576144, 1576195, 1576300, 1576401, 1576502,
                        1576623, 1576716, 1576809, 1576918, 1574675, 1574726, 1574783, 1574838,
                        1574893, 1574948, 1577003, 380982, 1577096, 1577191, 1577284, 1582555,
                        1577792, 1577881, 1577978, 1578075, 1573816, 1578209, 1578310, 1578407,
                        1578504, 1578621, 1578710, 1578799, 1578904, 1574675, 1574726, 1574783,
                        1574838, 1574893, 1574948, 1578985, 380982, 1579054, 1579151, 1579244,
                        1582555, 1579649, 1579738, 1579835, 1579932, 1576144, 1580072, 1580173,
                        1580270, 1580367, 1580484, 1580573, 1580662, 1580767, 1574675, 1574726,
                        1574783, 1574838, 1574893, 1574948, 1580848, 528030, 1580919, 1581014,
                        1581105, 1581160, 1581259, 1581308, 1581361, 1581414, 1581501, 1581584,
                        1581639, 1581696, 1581753, 1581868, 1581921, 1581974, 371244, 1582035,
                        1574726, 1582126, 1574838, 1574893, 1574948, 1582221, 528030, 1582288,
                        1582381, 1582470, 1582555, 1581259, 1581308, 1581361, 363206, 1582614,
                        1582703, 292805, 1582778, 1582857, 1582906, 1581584, 1581639, 1581696,
                        1582957, 1583070, 1583155, 1583240, 1583341, 1583418, 1583507, 1583608,
                        1583697, 1583786, 1583875, 1583962, 1584025, 1584036, 1584085, 1584190,
                        1584334, 1584480, 1584636, 1584780, 1584922, 1585064, 1585202, 1585344,
                        1585514, 1585557, 1585592, 1585673, 1585764, 1585843, 1585920, 1585997,
                        1586070);
                    #endregion
                }

                // The adapter is stored on loLdcommon so the finally block can dispose it. Fill
                // creates the table's columns from the query result and adds one row per result
                // row.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlQry, loLdcommon.gcConn);
                DataTable dt = new DataTable();
                int lnResult = loLdcommon.moDataadapter.Fill(dt);

                // All four source columns must be present in the result. The loop reads them by
                // name, and Columns.Remove throws ArgumentException for a column that is missing.
                // The merged column named by key 1595374 must also exist, because the loop writes
                // to it by name.
                string lcDealercolumn = StringLookup.GetString(390394);
                string lcSubbrokercolumn = StringLookup.GetString(390415);
                string lcDealerbranchcolumn = StringLookup.GetString(390436);
                string lcSubbranchcolumn = StringLookup.GetString(390457);
                string lcDisplayflagcolumn = StringLookup.GetString(390367);
                string lcDelimiter = StringLookup.GetString(6143);

                int i = 0;
                // Rows are walked by index. Only rows whose dealer value has non-whitespace text
                // are rewritten; all other rows keep whatever the merged column already held.
                while (i <= dt.Rows.Count - 1)
                {
                    // Convert.ToString turns DBNull into an empty string, so a row with a null
                    // dealer value is skipped.
                    if (!string.IsNullOrEmpty(Convert.ToString(dt.Rows[i][lcDealercolumn])))
                    {
                        if (!string.IsNullOrWhiteSpace(Convert.ToString(dt.Rows[i][lcDealercolumn])))
                        {
                            string dealername;
                            string subbrkname;
                            string dealerbranchaddress;
                            string subbranchaddress = string.Empty;

                            // The display flag decides whether the four values are passed through
                            // DecodeDisplayValue with mode 1 or taken as stored. A DBNull flag
                            // makes Convert.ToInt32 throw InvalidCastException, and the call ends
                            // in the catch block.
                            if (Convert.ToInt32(dt.Rows[i][lcDisplayflagcolumn]) == 1)
                            {
                                dealername = DecodeDisplayValue(dt.Rows[i][lcDealercolumn].ToString(), 1, loLdcommon);
                                subbrkname = DecodeDisplayValue(dt.Rows[i][lcSubbrokercolumn].ToString(), 1, loLdcommon);
                                dealerbranchaddress = DecodeDisplayValue(dt.Rows[i][lcDealerbranchcolumn].ToString(), 1, loLdcommon);
                                subbranchaddress = DecodeDisplayValue(dt.Rows[i][lcSubbranchcolumn].ToString(), 1, loLdcommon);
                            }
                            else
                            {
                                // For any flag other than 1 the stored text is used as is. A
                                // DBNull value becomes an empty string here and is replaced by the
                                // delimiter just below.
                                dealername = Convert.ToString(dt.Rows[i][lcDealercolumn]);
                                subbrkname = Convert.ToString(dt.Rows[i][lcSubbrokercolumn]);
                                dealerbranchaddress = Convert.ToString(dt.Rows[i][lcDealerbranchcolumn]);
                                subbranchaddress = Convert.ToString(dt.Rows[i][lcSubbranchcolumn]);
                            }

                            // An empty value is replaced by the delimiter itself, so every slot in
                            // the merged string holds some text.
                            dealername = string.IsNullOrEmpty(dealername) ? lcDelimiter : dealername;
                            subbrkname = string.IsNullOrEmpty(subbrkname) ? lcDelimiter : subbrkname;
                            dealerbranchaddress = string.IsNullOrEmpty(dealerbranchaddress) ? lcDelimiter : dealerbranchaddress;
                            subbranchaddress = string.IsNullOrEmpty(subbranchaddress) ? lcDelimiter : subbranchaddress;

                            // Each part is trimmed and followed by the delimiter, so four parts
                            // yield four delimiters. For example, " X ", "Y", "Z" and "W" with
                            // delimiter d become "X"+d+"Y"+d+"Z"+d+"W"+d.
                            dt.Rows[i][StringLookup.GetString(1595374)] = (dealername.Trim() + lcDelimiter +
                                                                          subbrkname.Trim() + lcDelimiter +
                                                                          dealerbranchaddress.Trim() + lcDelimiter +
                                                                          subbranchaddress.Trim() + lcDelimiter);
                        }
                    }
                    i += 1;
                }

                // The four source columns are dropped after merging, so the caller receives only
                // the combined column.
                dt.Columns.Remove(lcDealercolumn);
                dt.Columns.Remove(lcSubbrokercolumn);
                dt.Columns.Remove(lcDealerbranchcolumn);
                dt.Columns.Remove(lcSubbranchcolumn);

                lcSqlQry = null;

                // On success gcErrormessage holds a fixed prefix followed by the row count.
                // Callers therefore read it as a status line and not only as an error text.
                loLdcommon.gcErrormessage = StringLookup.GetString(6065) + dt.Rows.Count.ToString();

                // The connection is closed here on success, and the finally block then disposes it
                // and sets the field to null.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return dt;
            }
            catch (Exception ex)
            {
                // lnLine stays 0 in three cases: the stack trace has no match for the pattern from
                // key 6075, the first match is at index 0, or no digits follow the marker.
                var lnLine = 0;
                if (Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        // Parsing starts six characters past the first occurrence of the marker
                        // from key 6086 and reads the leading run of digits. If that marker is
                        // absent, IndexOf returns -1 and the substring starts at index 5.
                        int.TryParse(Regex.Match(
                            ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6), @"^\d+").Value,
                            out lnLine);
                    }
                }
                // The message joins the exception text, the current method name taken by
                // reflection and the parsed line number, each placed after its own lookup label.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + ex.Message + System.Environment.NewLine +
                                            StringLookup.GetString(42321) + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                            StringLookup.GetString(42340) + lnLine.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The log entry receives the label from key 1595399, the stack trace, the composed
                // message and the firm number. Its last argument uses the same key 6143 string
                // that serves as the merge delimiter.
                loLdcommon.WriteToErrorLog(StringLookup.GetString(1595399), ex.StackTrace, loLdcommon.gcErrormessage,
                    loLdcommon.gcFirmnumber, StringLookup.GetString(6143));

                // Any caught failure returns null, and the finally block still disposes the
                // adapter and the connection.
                return null;
            }
            finally
            {
                // This block runs on every exit from the try, including both early returns. After
                // the call gcConn has been disposed and set to null, so it cannot be reused and
                // the caller must supply a new connection.
                if (loLdcommon.moDataadapter != null)
                {
                    loLdcommon.moDataadapter.Dispose();
                }
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Concatenates the lookup strings for the given keys in argument order. An empty argument
        /// list returns an empty string, and a repeated key repeats its fragment.
        /// </summary>
        private static string JoinSqlParts(params int[] tnParts)
        {
            string lcResult = string.Empty;
            foreach (int lnPart in tnParts)
            {
                lcResult += StringLookup.GetString(lnPart);
            }
            return lcResult;
        }
        #endregion
    }
}
