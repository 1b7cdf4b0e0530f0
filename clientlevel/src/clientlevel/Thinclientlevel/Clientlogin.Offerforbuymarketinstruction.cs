/*
 * Builds one long Oracle query from numbered resource fragments and runs it on the caller's open
 * connection, returning the rows as a DataTable. The firm number, two formatted dates, the first
 * four characters of the financial year, and the scrip and client filters are placed between fixed
 * fragments. Results and failures are both reported through the Cliole object: gcErrormessage
 * carries the status, and moDataadapter and gcConn are disposed and set to null once the query has
 * been attempted. The caller must therefore supply a fresh open connection for each call.
 */
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Web;
using Resources;


namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {
        /// <summary>
        /// Every failure path returns null: wrong process bitness, closed connection, an empty
        /// result or an exception. Callers must read loLdcommon.gcErrormessage to tell these apart.
        /// A non-null result always has at least one row.
        /// </summary>
        public System.Data.DataTable Offerforbuymarketinstruction(System.DateTime tdPoadate, string tcScripfilter, Cliole loLdcommon, string tcClientfilter)
        {
            //*********
            //32 BIT CHECKS
            if (Environment.Is64BitOperatingSystem is true)
            {
                // A 32-bit process on a 64-bit OS is refused before any query is built. On a
                // 32-bit OS this check is skipped.
                if (Environment.Is64BitProcess is false)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    // This return and the one below happen before the try block, so its finally
                    // does not run for them and gcConn is left undisposed and non-null.
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    return null;
                }
            }
            //**************

            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionClosedMessage;
                return null;
            }

            // Local helper that reads each resource id in argument order and concatenates the
            // text, so Sqlpart(a, b) equals Sqlpart(a) + Sqlpart(b). With no ids it returns an
            // empty string. Reordering ids reorders the query text.
            string Sqlpart(params int[] taIds)
            {
                string lcPart = string.Empty;
                foreach (int lnId in taIds) { lcPart += StringDecoder.ReadResourceString(lnId); }
                return lcPart;
            }

            string tcCommand = string.Empty;
            // Any exception inside is passed to loLdcommon.ExceptionError with the method name and
            // yields null. The finally block then disposes and nulls both moDataadapter and
            // gcConn.
            try
            {
                // tdTodate is seven days after tdPoadate, for example 1 March gives 8 March. Only
                // the fragment below uses it; every other date slot uses lcPoadate.
                DateTime tdTodate = tdPoadate.AddDays(7);
                // Doubles single quotes so the filter can sit inside a quoted literal, for example
                // O'Neil becomes O''Neil. A null filter stays null and concatenates as nothing.
                tcClientfilter = tcClientfilter?.Replace("'", "''");
                // The date format string is itself read from a resource, and the same id formats
                // tdTodate, so both dates render alike.
                string lcPoadate = tdPoadate.ToString(Sqlpart(116866));
                tcCommand = string.Empty;
                tcCommand += Sqlpart(1723681, 1723726, 1723815, 1723940, 1009976);
                // gcFirmnumber is concatenated as-is between two fragments. The same pattern
                // recurs in every section below.
                tcCommand += Sqlpart(1723993) + loLdcommon.gcFirmnumber + Sqlpart(568);
                tcCommand += Sqlpart(1724068);
                tcCommand += Sqlpart(1676620) + loLdcommon.gcFirmnumber + Sqlpart(568);
                tcCommand += Sqlpart(1680292) + tdTodate.ToString(Sqlpart(116866)) + Sqlpart(64724);
                tcCommand += Sqlpart(1677081);
                // Substring(0, 4) needs gcFinancialyear to have at least four characters. A
                // shorter or null value throws, which is caught below, and the method returns
                // null.
                tcCommand += Sqlpart(1724169) + loLdcommon.gcFinancialyear.Substring(0, 4);
                tcCommand += Sqlpart(1724250) + tcClientfilter + Sqlpart(568);
                // Many ids in this block reappear in the next one, so those two sections share
                // that text; editing one such resource changes both sections.
                tcCommand += Sqlpart(947653, 1724321, 1724384, 1724417, 1596330, 1724522, 1724559, 1724656, 1724743, 1724820,
                    1724891, 1724976, 1725069, 1725158, 1725285, 1725429, 1725556, 1725694, 1501637, 1725747,
                    1725858, 1725967, 1726058, 1726161, 1726286, 1726393, 1726508, 1726627, 1726761);
                tcCommand += Sqlpart(1726888) + loLdcommon.gcFirmnumber + Sqlpart(568);
                tcCommand += Sqlpart(1726953);
                tcCommand += Sqlpart(1727062) + lcPoadate + Sqlpart(64724);
                // tcScripfilter is not null-checked, so a null value throws here and leads to the
                // null return. The first two sections apply one replacement text and the third and
                // fourth another.
                tcCommand += Sqlpart(1727157) + tcScripfilter.Replace(Sqlpart(51837), Sqlpart(1378689)) + Sqlpart(233000);
                tcCommand += Sqlpart(1727228) + lcPoadate + Sqlpart(64724);
                tcCommand += Sqlpart(1727341) + lcPoadate + Sqlpart(64724);
                tcCommand += Sqlpart(1727450) + tcClientfilter + Sqlpart(568);

                tcCommand += Sqlpart(1093765, 1727525, 1727592, 1727651, 1727706, 1727759, 1727818, 1727881, 1727940, 1728041,
                    1728134, 1728231, 1728262, 939182, 1728357, 1724559, 1724656, 1724743, 1724820, 1724891,
                    1724976, 1725069, 1725158, 1725285, 1725429, 1725556, 1725694, 1501637, 1725747, 1725858,
                    1725967, 1726058, 1726161, 1726286, 1726393, 1726508, 1726627, 1726761);
                tcCommand += Sqlpart(1728412) + loLdcommon.gcFirmnumber + Sqlpart(568);
                tcCommand += Sqlpart(1728475, 1728582);
                // This section ends the date with a different closing fragment from the others.
                tcCommand += Sqlpart(1728818) + lcPoadate + Sqlpart(1728915);
                tcCommand += Sqlpart(1729034) + tcScripfilter.Replace(Sqlpart(51837), Sqlpart(1378689)) + Sqlpart(233000);
                tcCommand += Sqlpart(1729103) + lcPoadate + Sqlpart(64724);
                tcCommand += Sqlpart(1729214) + lcPoadate + Sqlpart(64724);
                tcCommand += Sqlpart(1729321) + tcClientfilter + Sqlpart(568);

                tcCommand += Sqlpart(938973, 1729394, 1729459, 1729516, 1729569, 1729620, 1729677, 1729738, 1729795, 1729894,
                    1729985, 1730080, 1730109, 1699711, 1730200, 1730247, 1730346, 1730441, 1730526, 1730605,
                    1730698, 1730807, 1725285, 1725429, 1725556, 1730910, 1726508, 1730979, 1731121, 1731257,
                    1731336, 1731457);
                tcCommand += Sqlpart(1731570) + loLdcommon.gcFirmnumber + Sqlpart(568);
                tcCommand += Sqlpart(1731649) + loLdcommon.gcFirmnumber + Sqlpart(568);
                tcCommand += Sqlpart(1728475, 1731720);
                tcCommand += Sqlpart(1731954) + lcPoadate + Sqlpart(1728915);
                tcCommand += Sqlpart(1732049) + tcScripfilter.Replace(Sqlpart(51837), Sqlpart(1378785)) + Sqlpart(233000);
                tcCommand += Sqlpart(1732126) + tcClientfilter + Sqlpart(568);

                tcCommand += Sqlpart(1732201, 1732224, 1732269, 1732358, 1732441, 1732514, 1732581, 1089931, 1090012, 1732662,
                    1732828, 470710, 1732958, 1733102, 353073, 429521, 1733211, 1733266, 1733404, 1733536,
                    1733651, 1733776, 1733833, 1733900, 1734007, 1734106, 1734185, 1734284, 1734430, 1734570,
                    1734700, 1734821, 1734959, 1735097, 1735239);
                tcCommand += Sqlpart(1735322) + loLdcommon.gcFirmnumber + Sqlpart(568);
                tcCommand += Sqlpart(1735395, 1735516, 1735627, 1735730, 1735849, 1735972, 1736106, 1736213, 1736343, 1736466);
                tcCommand += Sqlpart(1736535) + loLdcommon.gcFirmnumber + Sqlpart(568);
                tcCommand += Sqlpart(1736604);
                tcCommand += Sqlpart(1736705) + loLdcommon.gcFirmnumber + Sqlpart(568);
                tcCommand += Sqlpart(1736770);
                tcCommand += Sqlpart(1736871) + lcPoadate + Sqlpart(64724);
                tcCommand += Sqlpart(1736956) + tcScripfilter.Replace(Sqlpart(51837), Sqlpart(1378785)) + Sqlpart(233000);
                tcCommand += Sqlpart(1737027) + tcClientfilter + Sqlpart(568);

                // This section filters only by firm number and date; no scrip or client filter is
                // spliced in.
                tcCommand += Sqlpart(488634, 1737096, 1737191, 1737280, 1737357, 1737428, 1737513, 1737608, 1737703, 1737885,
                    751095, 1738017, 1738163, 353073, 434828, 1738274, 1738331, 1738471, 1738590, 1738693,
                    1738806, 1734185);
                tcCommand += Sqlpart(1738863) + loLdcommon.gcFirmnumber + Sqlpart(568);
                tcCommand += Sqlpart(1738968, 1739112, 1739244, 1739367);
                tcCommand += Sqlpart(1739507) + lcPoadate + Sqlpart(64724);

                // The final block contains no spliced values, so it is the same on every call.
                tcCommand += Sqlpart(1739624, 1739772, 1739893, 1740027, 1740157, 1740274, 1740383, 1740513, 1740556, 1740667,
                    1740772, 1740865, 1740952, 1741053, 1741164, 1741275, 1741394, 1741513, 1741620, 1741715,
                    1741818, 1741954, 1742238, 1742492, 1742567, 1742697, 1742772, 1743044, 1743196, 1743293,
                    1743382, 1743459, 1045895, 1743599, 1743706, 1743807, 1743896, 1743979, 1744076, 1744183,
                    1744290, 1744405, 1744520, 1744623, 1744714, 1744821, 1744953, 1745076, 470710, 1745212,
                    1745329, 353073, 1745424, 1745535, 1745737, 1745737, 1745887, 1746031, 1746249, 1746310,
                    1694547, 1746395);

                // The adapter is stored on loLdcommon so that the finally block can dispose it.
                loLdcommon.moDataadapter = new OracleDataAdapter(tcCommand, loLdcommon.gcConn);
                DataTable loLdtemp = new DataTable();
                loLdcommon.moDataadapter.Fill(loLdtemp);

                // An empty result is reported as null with "No Data", never as an empty table.
                if (loLdtemp.Rows.Count == 0)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    loLdcommon.gcErrormessage = "No Data";
                    loLdtemp?.Dispose();
                    tcCommand = null;
                    return null;
                }

                // For example, 12 rows give "Execution Successful, Count: 12".
                loLdcommon.gcErrormessage = "Execution Successful, Count: " + loLdtemp.Rows.Count;
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                tcCommand = null;
                return loLdtemp;

            }
            catch (Exception ex) { loLdcommon.ExceptionError(ex, "Offerforbuymarketinstruction", ""); return null; }
            finally { loLdcommon.moDataadapter?.Dispose(); loLdcommon.moDataadapter = null; loLdcommon.gcConn?.Dispose(); loLdcommon.gcConn = null; }
        }
    }
}
