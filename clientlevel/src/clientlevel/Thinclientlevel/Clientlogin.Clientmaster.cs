/*
 * Loads one client's master data from an Oracle database into a DataSet of twelve tables, filtered
 * by a firm number and a client filter. Clientmaster first needs the caller's connection already
 * open and, on a 64-bit OS, a 64-bit process. It then runs twelve queries in turn on that one
 * connection; if the first query returns no rows, the call stops there. Each query's text is
 * joined from numbered string-table fragments by Joinsqlparts, and the filter values are inserted
 * through Quotesafe. All queries share loLdcommon's gcConn and moDataadapter fields, and the
 * finally block disposes both and sets them to null on every exit. Failures are reported by
 * setting gcErrormessage and returning null instead of a DataSet.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Reflection;
using System.Security.Cryptography;
using Oracle.ManagedDataAccess.Client;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Net.Http;
using System.Web;
using System.Security.Principal;
using EncodedStrings;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {
        /// <summary>
        /// 基础资料信息读取
        /// </summary>
        public DataSet Clientmaster(int tnAngleselection, Cliole loLdcommon, string tcClientfilter)
        {
            // Reused by every query: each block either empties it first or assigns its first
            // fragment list directly, so no text from one query carries into the next.
            string lcDataSQL = string.Empty;

            // Every exit below, including the early returns, passes through the finally block,
            // which disposes loLdcommon.gcConn and loLdcommon.moDataadapter and sets both to null.
            try
            {
                #region 验证连接数据库
                // Nothing in this method opens the connection, so the caller must pass it open. A
                // closed, broken or still-connecting connection ends the call with null, and
                // finally disposes it anyway.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(316466);
                    return null;
                }
                #endregion

                #region 验证系统位数
                // On a 64-bit OS a 32-bit process is rejected; on a 32-bit OS the check is
                // skipped. Example: Is64BitOperatingSystem true and Is64BitProcess false gives the
                // message from lookup 228 and a null result.
                if (Environment.Is64BitOperatingSystem)//如果是64位操作系统
                {
                    if (Environment.Is64BitProcess == false)//且当前应用程序位数不匹配
                    {
                        loLdcommon.gcErrormessage = StringLookup.GetString(228);
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
                #endregion

                #region clientmaster
                // Query 1 produces the table that decides whether the call goes on. Joinsqlparts
                // joins its fragments in the order listed, so moving an id changes the SQL text.
                lcDataSQL = string.Empty;
                lcDataSQL = lcDataSQL + Joinsqlparts(
                    1683968, 1684172, 1684408, 1684507, 1684626, 1684727, 1684828, 1684929, 1685026, 1685129,
                    1685246, 1685404, 1685562, 1685720, 1685862, 1686010, 1686164, 1686287, 1686463, 1686639,
                    1686815, 1686975, 1687139, 1687311, 1687453, 1687601, 1687755, 1687909, 1688063, 1688205,
                    1688359, 1688482, 1688599, 1688735, 1688877, 1689009, 1689147, 1689272, 1689399, 1689561,
                    1689717, 1689875, 1689982, 1690116, 1690221, 1690306, 1690436, 1690586, 1690720, 1690845,
                    1691019, 1691157, 1691287, 1691354, 1691439, 1691554, 1691679, 1691821, 1691965, 1692119,
                    1692230, 1692360, 1692500, 1692619, 1692755, 1692899, 1693031, 1693179, 1693331, 1693422,
                    1693541, 1693671, 1693782, 1693912, 1694052, 1694135, 1694254, 1694379, 1694490, 1694648,
                    1694790, 1694901, 1695051, 1695193, 1695312, 1695446, 1695590, 1695709, 1695853);
                // The filter values are concatenated into the statement text, with single quotes
                // doubled by Quotesafe. Each inserted value is followed by lookup 893, the same
                // fragment that comes after every inserted value in this method.
                lcDataSQL = lcDataSQL + StringLookup.GetString(1696017) + Quotesafe(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                // A null tcClientfilter makes Quotesafe return null. C# concatenation treats null
                // as empty, so then nothing appears between lookups 1696080 and 893.
                lcDataSQL = lcDataSQL + StringLookup.GetString(1696080) + Quotesafe(tcClientfilter) + StringLookup.GetString(893);
                // Each query stores a new adapter in the shared moDataadapter field. The finally
                // block disposes the adapter held there when the method exits.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcDataSQL, loLdcommon.gcConn);
                DataTable ldtClientmaster = new DataTable();
                // Fill leaves an already open connection open, so all twelve queries run on the
                // same open connection. It is closed only on the exit paths.
                loLdcommon.moDataadapter.Fill(ldtClientmaster);
                // Created before the row check, so that the empty case below can dispose it along
                // with the table.
                DataSet objDataset = new DataSet();
                // This is the only row-count check. Zero rows here stops the method before queries
                // 2 to 12 run. Those later queries may return no rows and still end up as empty
                // tables in the result.
                if (ldtClientmaster.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(1351135);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    ldtClientmaster.Dispose();
                    objDataset.Dispose();
                    return null;
                }
                #endregion

                // Query 2 inserts the client filter, then a fixed fragment, then the firm number.
                // The pieces appear in the final text in the order they are appended.
                DataTable ldtQueryresult2 = new DataTable();
                lcDataSQL = string.Empty;
                lcDataSQL = lcDataSQL + Joinsqlparts(
                    1696139, 1696238, 1696325, 1696448, 1696571, 1696668, 1696804, 1696927, 1697018, 1697129,
                    1697246, 1697321, 1697392, 1697487, 1697612, 1697754, 1697877, 1698011, 1698072, 1698173);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1698292) + Quotesafe(tcClientfilter) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1698361);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1698633) + Quotesafe(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                // Fragment 465310 also appears in queries 3 and 8, so a change to its lookup text
                // changes all three statements.
                lcDataSQL = lcDataSQL + Joinsqlparts(465310, 1698706);
                loLdcommon.moDataadapter = new OracleDataAdapter(lcDataSQL, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(ldtQueryresult2);

                // Query 3 assigns its first fragment list directly instead of appending to the
                // emptied string; both give the same text.
                DataTable ldtQueryresult3 = new DataTable();
                lcDataSQL = string.Empty;
                lcDataSQL = Joinsqlparts(
                    1698749, 1698812, 1698865, 1698964, 1699037, 1699136, 1699237, 1699270, 1699333, 1699426);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1699495) + Quotesafe(tcClientfilter) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + StringLookup.GetString(973091) + Quotesafe(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + Joinsqlparts(1699554, 465310, 1699631, 1699668);
                loLdcommon.moDataadapter = new OracleDataAdapter(lcDataSQL, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(ldtQueryresult3);

                // Query 4 is assembled from four fragment lists. The firm number and client filter
                // are inserted three times, once after each of the first three lists, and the
                // statement is filled once at the end. Ids such as 1701950 and 1702293 repeat
                // inside a list, and each repetition adds the same text again.
                DataTable ldtQueryresult4 = new DataTable();
                lcDataSQL = string.Empty;
                lcDataSQL = lcDataSQL + Joinsqlparts(
                    1699707, 1699748, 1699839, 1699930, 1700029, 1700092, 1700173, 1700224, 1700291, 1700404,
                    1700503, 1700574, 1700691, 1700778, 1700879, 1700996, 1701077, 1701140, 1701257);
                // This first insertion uses lookups 1701360 and 1701425 before the values. The
                // second and third insertions use 1713546 and 1696080 instead.
                lcDataSQL = lcDataSQL + StringLookup.GetString(1701360) + Quotesafe(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1701425) + Quotesafe(tcClientfilter) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + Joinsqlparts(
                    1018731, 1701486, 1701545, 1701608, 1701675, 1701742, 1701781, 1701836, 1701901, 1701950,
                    1701999, 1701950, 1702048, 1702097, 1702146, 1702097, 1702195, 1702097, 1702244, 1702293,
                    1702346, 1702293, 1702395, 1702293, 1702444, 1702293, 1702493, 1702293, 1702542, 1702643,
                    1702672, 1702892, 1703112, 1703336, 1703441, 1703512, 1703545, 1703582, 1702643, 1702672,
                    1702892, 1703112, 1703645, 1703813, 1703987, 1704080, 1703512, 1703545, 1704183, 1704238,
                    1704291, 1704336, 1704363, 1704525, 1704687, 1704849, 1703336, 1703441, 1705015, 1705179,
                    1705347, 1705454, 1703512, 1703545, 1705529, 1702643, 1704363, 1704525, 1704687, 1704849,
                    1705590, 1705689, 1705913, 1706012, 1705015, 1705179, 1706115, 1706271, 1706362, 1706435,
                    1706534, 1706641, 1706672, 1706715, 1702643, 1706768, 1706930, 1707092, 1707254, 1707420,
                    1707525, 1707594, 1707758, 1705347, 1707926, 1703512, 1703545, 1707999, 1702643, 1706768,
                    1706930, 1707092, 1708060, 1708228, 1707594, 1707758, 1706115, 1706271, 1708311, 1708388,
                    1708491, 1703512, 1703545, 1708604, 1702643, 1708657, 1708819, 1708981, 1707420, 1709147,
                    1706641, 1709218, 1709257, 1702643, 1708657, 1708819, 1708981, 1709324, 1709421, 1703512,
                    399635, 1709490, 1702643, 1709549, 1709711, 1709873, 1707420, 1709147, 1706641, 1703545,
                    1710039, 1702643, 1709549, 1709711, 1710108, 1710276, 1703512, 1710353, 1710388, 1710447,
                    1705015, 1705179, 1705347, 1707926, 1710476, 1710511, 1710550, 1710447, 1705015, 1705179,
                    1706115, 1706271, 1710617, 1706435, 1706534, 1710690, 1710511, 1710723, 1710447, 1707594,
                    1707758, 1705347, 1707926, 1710476, 1710511, 1710782, 1710447, 1707594, 1707758, 1706115,
                    1706271, 1710849, 1708388, 1708491, 1710476, 1710511, 1710926, 1710985, 1711080, 1711187,
                    1711252, 1711325, 1711366, 1711427, 1711534, 1711627, 1711692, 1711801, 1711880, 1711975,
                    1712088, 1712165, 1712226, 1712341, 1712442, 1712493, 1712606, 1712705, 1712810, 1712933,
                    1713052, 1713173, 1713451);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1713546) + Quotesafe(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1696080) + Quotesafe(tcClientfilter) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + Joinsqlparts(
                    1713601, 1713660, 1713733, 1713788, 1713843, 1713788, 1713898, 1713953, 1714008, 1713953,
                    1714063, 1713953, 1714118, 1714173, 1714232, 1714173, 1714287, 1714173, 1714342, 1714173,
                    1714397, 1714173, 1714452, 1714531, 1714590, 370610, 1714655, 1714708, 1701901, 1701950,
                    1701999, 1701950, 1702048, 1702097, 1702146, 1702097, 1702195, 1702097, 1702244, 1702293,
                    1702346, 1702293, 1702395, 1702293, 1702444, 1702293, 1702493, 1702293, 1714773, 1714874,
                    1714927, 1702643, 1714972, 1715192, 1715412, 1715636, 1715735, 1703512, 1703545, 1715804,
                    1702643, 1714972, 1715865, 1715412, 1716085, 348396, 1716321, 1716424, 337582, 402037,
                    1716507, 1716628, 402371, 717336, 402596, 349579, 1706641, 1703545, 1716733, 1716786,
                    1716831, 1716874, 1716919, 1716956, 1717007, 1717050, 1717101, 1717144, 1717195, 1717238,
                    1717289, 1717332, 1717375, 1711187, 1711252, 1711325, 1711366, 1711427, 1711534, 1717424,
                    1717489, 1717600, 1717681, 1717776, 1717887, 1717962, 1718019, 1718132, 1718231, 1718310,
                    1718413, 1718520, 1718627, 1712705, 1712810, 1712933, 1718742, 1718863, 1713451);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1713546) + Quotesafe(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1696080) + Quotesafe(tcClientfilter) + StringLookup.GetString(893);
                // This is the last block of query 4. It ends the statement, which is filled into
                // ldtQueryresult4 as one result set.
                lcDataSQL = lcDataSQL + Joinsqlparts(
                    1713601, 1719141, 1713733, 1713788, 1713843, 1713788, 1713898, 1713953, 1714008, 1713953,
                    1714063, 1713953, 1714118, 1714173, 1714232, 1714173, 1714287, 1714173, 1714342, 1714173,
                    1714397, 1714173, 1719214, 1714531, 1714590, 31738, 1719293, 1719382, 1719475, 1719605,
                    1719718, 1719843, 1719952, 1720077, 1720192, 1720317, 1720426, 1720564, 1720685, 1720823,
                    1720944, 1721082, 1721203, 1721341, 1721462, 1721579, 1721709, 1721788, 1721875, 1721948,
                    1721971, 1722034, 1722099, 1722160, 1722221);
                loLdcommon.moDataadapter = new OracleDataAdapter(lcDataSQL, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(ldtQueryresult4);

                // Query 5 inserts the firm number and client filter once each, between its two
                // fragment lists.
                DataTable ldtQueryresult5 = new DataTable();
                lcDataSQL = string.Empty;
                lcDataSQL = lcDataSQL + Joinsqlparts(
                    1722248, 1722313, 1722402, 1722467, 1722532, 1722467, 1722597, 1722662, 1722727, 1722662,
                    1722792, 1722662, 1722857, 1722922, 1722991, 1722922, 1723056, 1722922, 1723121, 1722922,
                    1723186, 1722922, 1723251, 1723368, 1723479, 1723532, 1723662, 504686, 1723749, 1723794,
                    1723885, 1723940, 1724132, 1724193, 1724387, 1724478, 1724543, 1724636, 504686, 1724695,
                    1724716, 1724795, 1724900, 1725015, 1725078, 1725159, 1725274, 1725381, 1725466, 1725583,
                    1725676, 1725785, 1725898, 1725987, 1726072, 1726191, 1726300, 1726401, 1726482, 1726603,
                    1726716, 1726787, 1726906, 1727017, 1727134, 1727270, 1727402, 1727536, 1727700, 1727807,
                    1727884, 1728001, 1728102);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1728213) + Quotesafe(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1728284) + Quotesafe(tcClientfilter) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + Joinsqlparts(
                    1728351, 1728426, 1728521, 1728592, 1728663, 1728592, 1728734, 1728805, 1728876, 1728805,
                    1728947, 1728805, 1729018, 1729089, 1729164, 1729089, 1729235, 1729089, 1729306, 1729089,
                    1729377, 1729089, 1729448, 1729545, 1729636, 1729713);
                loLdcommon.moDataadapter = new OracleDataAdapter(lcDataSQL, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(ldtQueryresult5);

                // Query 6 repeats the layout of query 4 and shares most of its fragment ids, with
                // some ids swapped. Editing a lookup used by both changes both statements. It also
                // inserts the firm number a fourth time near its end.
                DataTable ldtQueryresult6 = new DataTable();
                lcDataSQL = string.Empty;
                lcDataSQL = lcDataSQL + Joinsqlparts(
                    1699707, 1699748, 1699839, 1699930, 1700029, 1729790, 1729869, 1700224, 1700291, 1700404,
                    1700503, 1700574, 1700691, 1700778, 1729922, 1700996, 1701077, 1701140, 1701257);
                // Unlike query 4, the first insertion here uses lookups 1696017 and 1696080, the
                // same pair query 1 uses.
                lcDataSQL = lcDataSQL + StringLookup.GetString(1696017) + Quotesafe(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1696080) + Quotesafe(tcClientfilter) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + Joinsqlparts(
                    1018731, 1701486, 1701545, 1701608, 1701675, 1701742, 1701781, 1730039, 1701836, 1701901,
                    1701950, 1701999, 1701950, 1702048, 1702097, 1702146, 1702097, 1702195, 1702097, 1702244,
                    1702293, 1702346, 1702293, 1702395, 1702293, 1702444, 1702293, 1702493, 1702293, 1702542,
                    1702643, 1730108, 1730143, 1730311, 1730473, 1730633, 1730801, 1730963, 1731117, 1731170,
                    1731291, 1703512, 1703545, 1703582, 1702643, 1730108, 1730143, 1730311, 1730473, 1730633,
                    1730801, 1730963, 1731117, 1731378, 1703813, 1731578, 1731687, 1703512, 1703545, 1704183,
                    1704238, 1704291, 1704336, 1704363, 1704525, 1704687, 1704849, 1731170, 1731291, 1705015,
                    1705179, 1731806, 1731929, 1703512, 1703545, 1705529, 1702643, 1704363, 1704525, 1704687,
                    1704849, 1732020, 1732135, 1732375, 1732490, 1705015, 1705179, 1732609, 1706271, 1706362,
                    1732797, 1732912, 1706641, 1706672, 1706715, 1702643, 1706768, 1706930, 1707092, 1707254,
                    1731170, 1733035, 1707594, 1707758, 1731806, 1733120, 1703512, 1703545, 1707999, 1702643,
                    1706768, 1706930, 1707092, 1708060, 1708228, 1707594, 1707758, 1732609, 1706271, 1708311,
                    1733209, 1733328, 1703512, 1703545, 1708604, 1702643, 1708657, 1708819, 1708981, 1731170,
                    1731291, 1706641, 1709218, 1709257, 1702643, 1708657, 1708819, 1708981, 1733458, 1733571,
                    1703512, 399635, 1709490, 1702643, 1709549, 1709711, 1709873, 1731170, 1731291, 1706641,
                    1703545, 1710039, 1702643, 1709549, 1709711, 1710108, 1710276, 1703512, 1710353, 1710388,
                    1710447, 1705015, 1705179, 1731806, 1733120, 1710476, 1710511, 1710550, 1710447, 1705015,
                    1705179, 1732609, 1706271, 1710617, 1732797, 1732912, 1710690, 1710511, 1710723, 1710447,
                    1707594, 1707758, 1731806, 1733120, 1710476, 1710511, 1710782, 1710447, 1707594, 1707758,
                    1732609, 1706271, 1710849, 1733209, 1733328, 1710476, 1710511, 1710926, 1711187, 1711252,
                    1711325, 1711366, 1711427, 1711534, 1711627, 1711692, 1711801, 1711880, 1733656, 1712088,
                    1733771, 1733864, 1733996, 1712442, 1734113, 1734243, 1712705, 1712810, 1712933, 1713052,
                    1734358, 1713451);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1713546) + Quotesafe(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1696080) + Quotesafe(tcClientfilter) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + Joinsqlparts(
                    1713601, 1734690, 1713660, 1713733, 1713788, 1713843, 1713788, 1713898, 1713953, 1714008,
                    1713953, 1714063, 1713953, 1714118, 1714173, 1714232, 1714173, 1714287, 1714173, 1714342,
                    1714173, 1714397, 1714173, 1714452, 1714531, 1714590, 370610, 1714655, 1734690, 1714708,
                    1701901, 1701950, 1701999, 1701950, 1702048, 1702097, 1702146, 1702097, 1702195, 1702097,
                    1702244, 1702293, 1702346, 1702293, 1702395, 1702293, 1702444, 1702293, 1702493, 1702293,
                    1714773, 1714874, 1714927, 1702643, 1730108, 1734767, 1734935, 1735097, 1735257, 1735425,
                    1735587, 1731117, 1735741, 1731291, 1703512, 1703545, 1715804, 1702643, 1730108, 1734767,
                    1734935, 1735097, 1735257, 1735425, 1735587, 1731117, 1735858, 348396, 1736130, 1736251,
                    337582, 402037, 1736352, 1736492, 402371, 717336, 402596, 349579, 1706641, 1703545,
                    1716733, 1716786, 1716831, 1716874, 1716919, 1716956, 1717007, 1717050, 1717101, 1717144,
                    1717195, 1717238, 1717289, 1711187, 1711252, 1711325, 1711366, 1711427, 1711534, 1717424,
                    1717489, 1717600, 1717681, 1717776, 1717887, 1733771, 1736615, 1736747, 1718231, 1736864,
                    1718413, 1718520, 1718627, 1712705, 1712810, 1712933, 1718742, 1736985, 1713451);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1713546) + Quotesafe(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1696080) + Quotesafe(tcClientfilter) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + Joinsqlparts(
                    1713601, 1734690, 1719141, 1713733, 1713788, 1713843, 1713788, 1713898, 1713953, 1714008,
                    1713953, 1714063, 1713953, 1714118, 1714173, 1714232, 1714173, 1714287, 1714173, 1714342,
                    1714173, 1714397, 1714173, 1719214, 1714531, 1714590, 31738, 1719293, 1719382, 1737317,
                    1737410, 1719475, 1719605, 1719718, 1719843, 1719952, 1720077, 1720192, 1720317, 1720426,
                    1720564, 1720685, 1720823, 1720944, 1721082, 1721203, 1721341, 1721709, 1721788, 1721875,
                    1737501);
                // This extra firm-number insertion uses lookup 1627443 and has no matching
                // client-filter insertion.
                lcDataSQL = lcDataSQL + StringLookup.GetString(1627443) + Quotesafe(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + Joinsqlparts(
                    1737572, 1721948, 1721971, 1722034, 1737681, 1722099, 1722160, 1722221);
                loLdcommon.moDataadapter = new OracleDataAdapter(lcDataSQL, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(ldtQueryresult6);

                // Query 7 ends with the fixed fragment 1739083 after the client filter. It shares
                // fragment 1737501 with the last fragment list of query 6.
                DataTable ldtQueryresult7 = new DataTable();
                lcDataSQL = string.Empty;
                lcDataSQL = lcDataSQL + Joinsqlparts(
                    1737744, 838045, 1737829, 1737906, 1737975, 1738056, 1738129, 1738210, 1738287, 1738364,
                    1738445, 1738528, 1738613, 1738694, 1737501, 1738751, 1738856);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1738955) + Quotesafe(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1739022) + Quotesafe(tcClientfilter) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1739083);
                loLdcommon.moDataadapter = new OracleDataAdapter(lcDataSQL, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(ldtQueryresult7);

                // Queries 8 and 9 share the fragments around their filter values (1739901,
                // 1739984, 1740069, 1740154, 1740263). A change to one of those lookups alters
                // both statements.
                DataTable ldtQueryresult8 = new DataTable();
                lcDataSQL = Joinsqlparts(
                    1739146, 1739247, 1739342, 1739449, 1739613, 1739769, 1739901);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1739984) + Quotesafe(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1740069) + Quotesafe(tcClientfilter) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + Joinsqlparts(1740154, 1740263, 465310, 1740354, 1740427);
                loLdcommon.moDataadapter = new OracleDataAdapter(lcDataSQL, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(ldtQueryresult8);

                // Query 9 inserts the firm number and client filter twice. The second time, the
                // values are preceded by different lookups (1746120, 1746193).
                DataTable ldtQueryresult9 = new DataTable();
                lcDataSQL = string.Empty;
                lcDataSQL = lcDataSQL + Joinsqlparts(1740496, 1740555, 1740602, 1739901);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1739984) + Quotesafe(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1740069) + Quotesafe(tcClientfilter) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + Joinsqlparts(
                    1740154, 1740263, 457326, 1740715, 1740808, 1740895, 1740954, 1741013, 1740954, 1741072,
                    1741131, 1741190, 1741131, 1741249, 1741308, 1741371, 1741308, 1741430, 1741308, 1741489,
                    1741308, 1741548, 1741308, 1741607, 1385466, 1741722, 1741841, 1386901, 1741940, 1742023,
                    1742096, 1742240, 1742319, 1742601, 1742883, 1743041, 1071160, 831979, 1743187, 1742240,
                    1742319, 1742601, 1742883, 1743290, 883574, 831979, 1743436, 1742240, 1742319, 1742601,
                    1742883, 1743545, 883574, 831979, 1743691, 1743794, 1743867, 1743964, 1744096, 1744219,
                    1744328, 1744466, 1744579, 1744709, 1744861, 1744972, 1745097, 1745249, 1745397, 1745531,
                    1745717, 1745836, 1745970);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1746120) + Quotesafe(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1746193) + Quotesafe(tcClientfilter) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + Joinsqlparts(
                    1746262, 1746333, 821109, 1746448, 1746571, 1746674, 1746735, 1746822, 1746875, 1746980,
                    1747073, 1747166, 1747073, 1747259, 1747352, 1747445, 1747352, 1747538, 1747631, 1747728,
                    1747631, 1747821, 1747631, 1747914, 1747631, 1748007, 1747631, 1748100, 1619139, 1748217,
                    1748264, 1748526, 1748788, 1748926, 579724, 337637, 1749051, 1749120, 1748264, 1748526,
                    1748788, 1749179, 1749304, 888598, 1749367, 1749120, 1749438, 1749698, 1749958, 1750094,
                    526346, 332345, 1750217, 1750280);
                loLdcommon.moDataadapter = new OracleDataAdapter(lcDataSQL, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(ldtQueryresult9);

                // Query 10 inserts the client filter three times and the firm number four times,
                // in varying order: firm before client first, then client before firm. Its table
                // is placed first in the DataSet.
                DataTable ldtQueryresult10 = new DataTable();
                lcDataSQL = string.Empty;
                lcDataSQL = lcDataSQL + Joinsqlparts(
                    1750337, 1750386, 1750399, 1750520, 1750641, 1750760, 1750813, 1750936, 1751072, 1751212,
                    1751331);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1751491) + Quotesafe(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1751554) + Quotesafe(tcClientfilter) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + Joinsqlparts(
                    1751615, 1751640, 1751735, 1751838, 1751935, 1752044, 1752099, 1752172, 1752283, 1752386,
                    1752511, 1752636, 1752761, 1752886, 1752991, 1753096, 1753201, 1753306, 1753450, 1753563,
                    1753662, 1753771, 1753894, 1753949, 1754048, 1754103, 1754178, 1754233, 1754302, 1754357,
                    1754444, 1754499, 1754608, 1754707, 1754808, 1754931, 1755056, 1755276, 1755323, 1755398,
                    1755469, 1755576, 1755683, 1755790, 1755897, 1755970, 1756039, 1756110, 1756185, 1756258,
                    1756331, 1756454, 1756513, 1756628, 1756691, 1756861, 1757033, 1757096, 1757215, 1757391,
                    1757454, 1757575, 1757751, 1757814, 1757935, 1757998, 1758115, 1758295, 1758358, 1758481,
                    1758544, 1756628, 1758605, 1758684, 1758777, 1758925);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1759032) + Quotesafe(tcClientfilter) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1759119) + Quotesafe(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + Joinsqlparts(1759202, 1759303, 1759441);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1759566) + Quotesafe(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + Joinsqlparts(
                    1759633, 1759825, 1759952, 1760088, 1760218, 1760343, 1760477, 1760643, 1760809, 1760975,
                    1761137, 1761242, 1761331, 1761434, 1761537, 1761656, 1761779, 1761919);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1762093) + Quotesafe(tcClientfilter) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1762156) + Quotesafe(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                loLdcommon.moDataadapter = new OracleDataAdapter(lcDataSQL, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(ldtQueryresult10);

                // Query 11 inserts the firm number twice and the client filter once. The second
                // firm insertion is followed only by the fixed fragment 1763199.
                DataTable ldtQueryresult11 = new DataTable();
                lcDataSQL = string.Empty;
                lcDataSQL = lcDataSQL + Joinsqlparts(1762223, 1762278, 1762389);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1762454) + Quotesafe(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1762519) + Quotesafe(tcClientfilter) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + Joinsqlparts(
                    1762580, 1762595, 1762674, 849711, 1762765, 1762848, 1762889, 1762996);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1763136) + Quotesafe(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1763199);
                loLdcommon.moDataadapter = new OracleDataAdapter(lcDataSQL, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(ldtQueryresult11);

                // Query 12 assigns its first fragment list directly, then inserts the client
                // filter before the firm number.
                DataTable ldtQueryresult12 = new DataTable();
                lcDataSQL = Joinsqlparts(
                    1763333, 1763418, 1763517, 1763640, 1763763, 1763862, 1763963, 1764135, 1764271, 1764407,
                    1764543, 1764677, 1764798, 1764893, 1764996, 1765095, 1765210, 1765325, 1765440, 1765551,
                    1765687, 1765802, 1765938, 1766070, 1766364, 1766477, 276662, 276783, 276906, 277027,
                    277157, 277287, 277417, 277544, 277665, 277788, 277915, 278042, 278161, 278274,
                    278387, 278500, 278615, 278734, 1766602, 1766703, 279053, 1766804, 1766954);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1767178) + Quotesafe(tcClientfilter) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + StringLookup.GetString(1767261) + Quotesafe(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                lcDataSQL = lcDataSQL + Joinsqlparts(632355, 1767344);
                loLdcommon.moDataadapter = new OracleDataAdapter(lcDataSQL, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(ldtQueryresult12);

                // Tables are added in an order that differs from the query numbers. Their
                // positions in objDataset.Tables are: 0 query 10, 1 query 1, 2 query 2, 3 query 3,
                // 4 query 4, 5 query 8, 6 query 9, 7 query 11, 8 query 12, 9 query 5, 10 query 6,
                // 11 query 7. Callers reading tables by index depend on this order, and callers
                // reading by name depend on these lookups.
                ldtQueryresult10.TableName = StringLookup.GetString(1767431);
                // A DataSet rejects a second table with the same name by throwing
                // DuplicateNameException. That exception would be caught below and turned into a
                // null result.
                objDataset.Tables.Add(ldtQueryresult10);
                ldtClientmaster.TableName = StringLookup.GetString(1767448);
                objDataset.Tables.Add(ldtClientmaster);
                ldtQueryresult2.TableName = StringLookup.GetString(1767475);
                objDataset.Tables.Add(ldtQueryresult2);
                ldtQueryresult3.TableName = StringLookup.GetString(1767502);
                objDataset.Tables.Add(ldtQueryresult3);
                ldtQueryresult4.TableName = StringLookup.GetString(1767525);
                objDataset.Tables.Add(ldtQueryresult4);
                ldtQueryresult8.TableName = StringLookup.GetString(1767546);
                objDataset.Tables.Add(ldtQueryresult8);
                ldtQueryresult9.TableName = StringLookup.GetString(1767565);
                objDataset.Tables.Add(ldtQueryresult9);
                ldtQueryresult11.TableName = StringLookup.GetString(1767594);
                objDataset.Tables.Add(ldtQueryresult11);
                ldtQueryresult12.TableName = StringLookup.GetString(1767621);
                objDataset.Tables.Add(ldtQueryresult12);
                ldtQueryresult5.TableName = StringLookup.GetString(1767648);
                objDataset.Tables.Add(ldtQueryresult5);
                ldtQueryresult6.TableName = StringLookup.GetString(1767677);
                objDataset.Tables.Add(ldtQueryresult6);
                ldtQueryresult7.TableName = StringLookup.GetString(1767706);
                objDataset.Tables.Add(ldtQueryresult7);
                // On success the connection is closed here, and finally still disposes it and
                // clears gcConn. The caller keeps the filled DataSet but no longer has a usable
                // connection.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return objDataset;
            }
            catch (Exception ex)
            {
                // lnLinenumber holds a number cut from the stack trace and printed in the message. It
                // stays 0 when the pattern is missing from the trace or is found only at position
                // 0.
                int lnLinenumber = 0;
                // The match test uses lookup 6075 as a regular expression, while the offset below
                // is found with the plain text from lookup 6086; they are separate strings.
                if (Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
                {
                    // int.TryParse sets lnLinenumber to 0 when no digits follow the offset, so an
                    // unexpected trace layout gives 0 rather than a parse exception.
                    if (Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        // The number is the digits read from 6 characters past the first place
                        // the marker text occurs; later frames of the trace are left out.
                        int.TryParse(Regex.Match(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6), @"^\d+").Value, out lnLinenumber);
                    }
                }

                // The message joins lookup texts with ex.Message, a line break, the name from
                // MethodBase.GetCurrentMethod (Clientmaster here) and the number found above.
                // Example: a trace with no number gives a message ending in 0.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + ex.Message + Environment.NewLine + StringLookup.GetString(42321) + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + lnLinenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The log entry gets the stack trace, the built message, the firm number and two
                // lookup texts. It is written after the connection is closed and before finally
                // disposes it.
                loLdcommon.WriteToErrorLog(StringLookup.GetString(1767737), ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
                return null;
            }
            finally
            {
                // The null check covers exits before any query ran, such as the connection and
                // bitness checks. There the field holds whatever loLdcommon already carried,
                // possibly null.
                if (loLdcommon.moDataadapter != null)
                {
                    loLdcommon.moDataadapter.Dispose();
                }
                loLdcommon.moDataadapter = null;
                // gcConn is disposed and cleared on every path, including success, so loLdcommon
                // needs a new connection assigned before the next call.
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// 按顺序拼接SQL片段
        /// </summary>
        private static string Joinsqlparts(params int[] tnParts)
        {
            // Fragments are appended with no separator, so any spacing must be part of the
            // fragment texts themselves.
            StringBuilder lcResult = new StringBuilder();
            // Ids are read in argument order, and a repeated id appends its text again. An empty
            // argument list returns an empty string. Example: Joinsqlparts(465310, 1698706)
            // returns the text for 465310 followed directly by the text for 1698706.
            foreach (int lnPart in tnParts)
            {
                lcResult.Append(StringLookup.GetString(lnPart));
            }
            return lcResult.ToString();
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string Quotesafe(string tcValue)
        {
            // Null passes through as null rather than an empty string, so at the call sites the
            // concatenation adds nothing for the value.
            if (tcValue == null)
            {
                return null;
            }
            // Doubles every single quote, as SQL string constants require for a literal quote, and
            // leaves other characters unchanged. Example: O'Brien becomes O''Brien, and two quotes
            // in a row become four.
            return tcValue.Replace("'", "''");
        }
    }
}
