/*
 * Runs one parameterised Oracle query for one client over a date range and returns its rows as a
 * DataTable, or null with a reason stored on the passed Cliole object. The SQL text is not held
 * inline. It is built at call time from resource strings whose keys are listed in
 * SttCalculationQueryLines, read in array order and joined line by line. Sttcalculation checks the
 * shared connection, builds an adapter on it, binds firm, branch, client, date and
 * exchange-operation values, fills a table and closes the connection. Whatever the outcome, the
 * finally block disposes and clears both the adapter and the connection held on Cliole, so each
 * call uses up that connection.
 */
using System;
using System.Text;
using BLL;
using Oracle.ManagedDataAccess.Client;
using Resources;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BllDisposable
    {
        /// <summary>
        /// Resource keys for the query text, one key per line, kept in the order the lines appear
        /// in the SQL. A key may repeat, as 510163 and 992558 do, so the same line text appears at
        /// several points. Adding, removing or reordering an entry changes the statement sent to
        /// Oracle.
        /// </summary>
        private static readonly int[] SttCalculationQueryLines =
        {
            1749308, 1749357, 1749420, 1749499, 1749590, 1749685, 1749768, 1749847, 1749926, 513295,
            1750053, 1750166, 1750279, 1750392, 1750505, 1750618, 455500, 1750733, 1750895, 510163,
            1751012, 1751204, 1751285, 1751441, 1751595, 1751729, 1751915, 1752053, 1752259, 992558,
            1751441, 1752465, 1752584, 1752756, 1752053, 1752877, 1753083, 965256, 797319, 1324709,
            998050, 510163, 1753162, 1753251, 1753515, 1753618, 1753515, 430262, 721060, 1753860,
            1753949, 1754215, 810113, 575713, 1754340, 1751204, 1751285, 1754449, 1754667, 1754776,
            1754883, 1755167, 1755311, 1755167, 1755593, 1755706, 1755823, 1755953, 1756259, 1756425,
            1756561, 1756701, 992558, 1754449, 1756831, 1754776, 1754883, 1755167, 1755311, 1755167,
            1755593, 1755706, 1755823, 1755953, 1756259, 1756425, 1756561, 1756942, 1757074, 971149,
            721060, 1324709, 1403780, 944487, 455500, 1757155, 510163, 1757331, 1757471, 1757673,
            971149, 1757471, 1757869, 1324709, 998050, 444741, 1403780, 1758065, 513295, 1758132,
            1750166, 1750279, 1750392, 1750505, 1750618, 455500, 1750733, 1758243, 510163, 1758362,
            1751204, 1751285, 1751441, 1758554, 1752584, 1758675, 1758800, 1759008, 992558, 1751441,
            1759214, 1752584, 1759337, 1759460, 1759654, 1757074, 971149, 721060, 1324709, 998050,
            510163, 1753162, 1753949, 1754215, 1759858, 1754215, 810113, 575713, 1760122, 1760233,
            1760521, 1760669, 1760786, 1760907, 1751204, 1751285, 1754449, 1761037, 1761162, 1761267,
            1761549, 765092, 1761691, 1761806, 1761933, 1762237, 1762401, 1762237, 1762703, 1762837,
            1756701, 992558, 1762975, 1763191, 1763304, 1763413, 1763699, 1763845, 1763699, 1764129,
            1764244, 1764363, 1764495, 1764803, 781171, 781309, 1764971, 1757074, 971149, 721060,
            1324709, 1403780, 944487, 455500, 1765105, 510163, 1757331, 1757471, 1765281, 971149,
            1757471, 1765479, 1324709, 998050, 444741, 1403780, 1765679, 513295, 1765746, 1765863,
            1765980, 1766097, 1766214, 1766331, 1766448, 1766565, 1766715, 675913, 1766820, 1766947,
            1767137, 1767244, 1767462, 1767686, 1767900, 1768011, 1768225, 1158401, 1766947, 1768330,
            1768439, 1768659, 1768885, 1769101, 1769214, 1769430, 505975, 944487, 672401, 1769537,
            983880, 1769606, 1769725, 1769863, 1770009, 1770120, 1770252, 1770388, 1770511, 1770598,
            1770717, 1770828, 1770915, 1771034, 1771149, 1771232, 1771349, 1771458,
            1771551, 1771703, 1771833, 1771906, 1771971, 1772046, 1772121, 1772230, 1772307, 1772412,
            1772503, 1772594, 1772685, 1772776, 1772867, 1772958, 1773049, 1773140, 1773231, 1773322,
            1773377, 1773432, 1773499, 1773574, 1773499, 1773637, 1773692, 1773771, 1773822, 1773885,
            1773952, 1774021, 1774038, 1774083, 1774196, 1774305, 1774418, 1774519, 1774628, 1774739,
            1774895, 1774934, 1775178, 635380, 1775291, 1775342, 1774895, 1775403, 1775178, 635380,
            1775291, 1775653, 1775712, 1775783,
            1775982, 1771703, 1776164, 1776257, 1208192, 1776503, 1776588, 1776673, 1776754, 1776835,
            1776920, 1777003, 939182, 1777110, 1777149, 900735, 1777206, 1777315, 437067, 434828,
            1777418, 900735, 1777477, 1777315, 437067, 434828, 1777769, 1777828, 1777937, 1778018,
            1778109, 1778253, 1778393, 1778535, 1778665, 1778803, 1778943, 1779133, 1779148, 1779191,
            1779294, 1779419, 1779544, 1779665, 1779778, 1779891, 1779996, 1780073, 1780160, 1780197,
            1780258, 1780341, 1780428, 1780511, 1780608, 1780701, 1780784, 1780873, 1780966, 1781061,
            1781160, 1781247, 1781330, 1781462, 1781503, 1781663, 1781770, 446727, 1781887, 1781946,
            1781462, 1781503, 1782029, 1782195, 1782304, 1092652, 1782419, 1782476, 1781462, 1782559,
            1782304, 1092652, 1782419, 1782666, 1781462, 1782559, 1782735, 1092652, 1782419, 1782905,
            1782980, 1783047, 842925, 1783136, 1783255, 1783372, 1783516, 1783668, 1783761, 1783886,
            1784007, 1784124, 1784266, 1784412, 1784546, 1784647, 1784779, 1784917, 1785010, 1785140,
            1785261,
            1785356, 1785441, 1785518, 1785631, 1785744, 1785829, 1785932, 1786009, 1786080, 1786157,
            1786240, 1786321, 1786398, 1786477, 1786558, 1786647, 1786744, 1064932, 1786829, 1786932,
            1774083, 1774196, 1774305, 1774418, 1774519, 1774628, 1786981, 1787104, 1774739, 1774895,
            1787223, 1775178, 635380, 1775291, 1787451, 1774895, 1787510, 1775178, 635380, 1775291,
            1787842, 1774895, 1787903, 1775178, 635380, 1775291, 1788051, 1775712, 1788136,
            1775982, 1771703, 1788263, 1788354, 1788528, 1776503, 1776588, 1776673, 1776754, 1776835,
            1776920, 1788561, 1788668, 1788761, 1788850, 1788881, 1788916, 1788969, 1789080, 1789195,
            1789304, 1789355, 1789452, 1789596, 1789736, 1789878, 1790008, 1790146, 1790286, 1790440,
            1790590, 1779133, 1790780, 1790831, 1790930, 1791064, 1791198, 1791311, 1791404, 1791501,
            1791594, 1791639, 1791724, 1791910, 1792035, 1792160, 1792281, 1792394, 1792507, 1792616,
            1792760, 1792976, 1793093, 1793277, 1793324, 1793409, 712181, 1793557
        };

        /// <summary>
        /// Returns a new table of the fetched rows, or null in four cases: the connection is not
        /// open, the process is 32-bit on a 64-bit OS, the query returns no rows, or an exception
        /// occurs. In the first three cases gcErrormessage holds the reason, and exceptions go
        /// through ExceptionError. Firm number and branch code are read from loLdcommon, not from
        /// the arguments.
        /// </summary>
        public System.Data.DataTable Sttcalculation(int tnAngleselection, string tcClientcode, System.DateTime tdStartdate, System.DateTime tdEnddate, Cliole loLdcommon, string tcExchangeOperation, System.DateTime tdFoStartdate, System.DateTime tdFoEnddate)
        {
            string lcCommand = null;
            try
            {
                // The caller must open gcConn before the call, because this method never opens it.
                // If gcConn is null, this access throws and the catch returns null.
                if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
                {
                    // Returning here still runs the finally block, so even the unopened connection
                    // is disposed and set to null.
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }
                // A 32-bit process on a 64-bit OS is refused before any query runs. A 64-bit
                // process passes, and so does any process on a 32-bit OS.
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }

                System.Data.DataTable loPuteqTable = new System.Data.DataTable();
                StringBuilder loSql = new StringBuilder();
                // Each key is decoded to one line and appended with a line terminator, so adjacent
                // lines stay separated in the final command text.
                foreach (int lnLine in SttCalculationQueryLines)
                {
                    loSql.AppendLine(StringDecoder.ReadResourceString(lnLine));
                }

                lcCommand = loSql.ToString();
                loLdcommon.moDataadapter = new OracleDataAdapter(lcCommand, loLdcommon.gcConn);
                // With BindByName set, ODP.NET matches parameters to placeholders by name instead
                // of by position. The Add calls below therefore need not follow the order of the
                // placeholders in the text.
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;

                // Parameter names come from resources and must match the placeholder names in the
                // assembled query. Firm, both dates and client are Char with size 10, branch is
                // size 4, and the exchange-operation parameter has no size set.
                OracleParameter loFirmno = new OracleParameter(StringDecoder.ReadResourceString(498303), OracleDbType.Char, 10);
                OracleParameter loStartdate = new OracleParameter(StringDecoder.ReadResourceString(498328), OracleDbType.Char, 10);
                OracleParameter loEnddate = new OracleParameter(StringDecoder.ReadResourceString(498351), OracleDbType.Char, 10);
                OracleParameter loClientcode = new OracleParameter(StringDecoder.ReadResourceString(876507), OracleDbType.Char, 10);
                OracleParameter loBranchcode = new OracleParameter(StringDecoder.ReadResourceString(498401), OracleDbType.Char, 4);
                OracleParameter loExchangeOperation = new OracleParameter(StringDecoder.ReadResourceString(1793713), OracleDbType.Char);

                // Both dates are formatted with the same pattern held in resources, so the query
                // receives them as character values rather than DATE values.
                string lcDateFormat = StringDecoder.ReadResourceString(116866);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loFirmno).Value = loLdcommon.gcFirmnumber;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loStartdate).Value = tdStartdate.ToString(lcDateFormat);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loEnddate).Value = tdEnddate.ToString(lcDateFormat);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loClientcode).Value = tcClientcode;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loBranchcode).Value = loLdcommon.gcBranchcode;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loExchangeOperation).Value = tcExchangeOperation;
                // The connection is already open, so Fill leaves it open afterwards. That is why
                // each later branch closes it explicitly.
                loLdcommon.moDataadapter.Fill(loPuteqTable);

                // The parameters are disposed once Fill has consumed their values.
                loFirmno.Dispose();
                loStartdate.Dispose();
                loEnddate.Dispose();
                loClientcode.Dispose();
                loBranchcode.Dispose();
                loExchangeOperation.Dispose();

                // An empty result counts as failure. The resource message is stored, the
                // connection closed and the table disposed, and the caller gets null rather than
                // an empty table.
                if (loPuteqTable.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(1457001);
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loPuteqTable.Dispose();
                    loSql = null;
                    return null;
                }

                lcCommand = null;
                loSql = null;

                // Closing here is followed by disposal in finally, so the connection cannot be
                // reused by the caller.
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // DefaultView has no filter or sort set, so ToTable returns a new table holding
                // all rows in fill order. It is independent of the adapter that finally disposes.
                return loPuteqTable.DefaultView.ToTable();
            }
            catch (Exception loEx)
            {
                // Any exception, such as a null connection or a failure inside Fill, is passed to
                // ExceptionError along with two resource strings, and the method returns null.
                loLdcommon.ExceptionError(loEx, StringDecoder.ReadResourceString(4495), StringDecoder.ReadResourceString(1793752));
                return null;
            }
            finally
            {
                // This runs on every path, including the early returns. It disposes and clears
                // both the adapter and the connection, so after any call loLdcommon.gcConn is null
                // and the caller must assign and open a new connection before calling again.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
