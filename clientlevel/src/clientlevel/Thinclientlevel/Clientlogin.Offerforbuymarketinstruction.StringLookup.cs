/*
 * Builds one long Oracle SQL query by joining text fragments fetched from StringLookup by integer
 * key, splicing in the firm number, dates, the financial year and the caller's filters between
 * them. It then runs the query and returns the rows as a DataTable. All state flows through the
 * Cliole argument: it supplies an already open connection in gcConn, holds the adapter in
 * moDataadapter while the query runs, and carries the outcome text back in gcErrormessage. The
 * method returns null when a 32-bit process runs on a 64-bit system, when the connection is not
 * open, when the query yields no rows, and when any exception is thrown. Once the try block is
 * entered, the connection is closed, disposed and cleared from loLdcommon whatever happens, so
 * each further call needs a fresh open connection.
 */
using System;
using System.Data;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;
using EncodedStrings;

namespace clientlevel.Thinclientlevel
{
    /// <summary>
    /// Derives from BLL.BllDisposable; the method here keeps nothing in fields of the class and
    /// works only through the Cliole object it is given.
    /// </summary>
    public class Clientlogin : BLL.BllDisposable
    {
        /// <summary>
        /// Returns a filled DataTable that the caller then owns, or null on every failure or empty
        /// result, with the reason left in loLdcommon.gcErrormessage. tdPoadate drives most date
        /// conditions, and tcScripfilter and tcClientfilter are spliced into several places in the
        /// query. loLdcommon must carry an open gcConn, a firm number and a financial year of at
        /// least four characters.
        /// </summary>
        public DataTable Offerforbuymarketinstruction(DateTime tdPoadate, string tcScripfilter,
                                              Cliole loLdcommon, String tcClientfilter)
        {
            // A 64-bit operating system running this code in a 32-bit process is rejected before
            // any query is built; on a 32-bit system the check is skipped altogether.
            if (Environment.Is64BitOperatingSystem == true)
            {
                if (Environment.Is64BitProcess == false)
                {
                    // This return and the next one both come before the try block, so the finally
                    // cleanup does not run for them: the connection is closed here if it is open,
                    // but it is neither disposed nor set to null.
                    loLdcommon.gcErrormessage = StringLookup.GetString(228);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }

            // The method never opens the connection itself; a closed or broken gcConn ends the
            // call with an error message and null, and the connection is left as it was.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(24);
                return null;
            }

            string lcSql = string.Empty;

            try
            {
                // Seven calendar days after tdPoadate, rolling over month and year ends as
                // DateTime does. It is used in just one condition, while every other date slot
                // takes tdPoadate itself.
                DateTime ldAgreedate = tdPoadate.AddDays(7);
                // A null client filter becomes empty, and each single quote is doubled so the
                // value can sit inside a quoted SQL literal: A'B becomes A''B. The scrip filter
                // gets no null check, so a null tcScripfilter throws at its first Replace and ends
                // in the catch block.
                tcClientfilter = (tcClientfilter ?? string.Empty).Replace("'", "''");

                lcSql = string.Empty;

                // Fragments are appended strictly in this order, so inserting, removing or moving
                // a line changes the text of the query. Each spliced value sits between a leading
                // fragment and a closing one, such as 893 after the firm number and the client
                // filter, and 41112 after most dates.
                lcSql = lcSql + StringLookup.GetString(1614589);
                lcSql = lcSql + StringLookup.GetString(1614634);
                lcSql = lcSql + StringLookup.GetString(1614723);
                lcSql = lcSql + StringLookup.GetString(1614848);
                lcSql = lcSql + StringLookup.GetString(928242);
                lcSql = lcSql + StringLookup.GetString(1614901) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSql = lcSql + StringLookup.GetString(1614976);
                lcSql = lcSql + StringLookup.GetString(1567630) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                // Every date goes through the same format string from key 90250, so changing that
                // one entry changes the text of all date conditions in the query.
                lcSql = lcSql + StringLookup.GetString(1571302) + ldAgreedate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                lcSql = lcSql + StringLookup.GetString(1568091);
                // Only the first four characters of gcFinancialyear are used. A value shorter than
                // four characters throws ArgumentOutOfRangeException and a null throws
                // NullReferenceException; both are caught below.
                lcSql = lcSql + StringLookup.GetString(1615077) + loLdcommon.gcFinancialyear.Substring(0, 4);
                lcSql = lcSql + StringLookup.GetString(1615158) + tcClientfilter + StringLookup.GetString(893);
                lcSql = lcSql + StringLookup.GetString(865971);
                lcSql = lcSql + StringLookup.GetString(1615229);
                lcSql = lcSql + StringLookup.GetString(1615292);
                lcSql = lcSql + StringLookup.GetString(1615325);
                lcSql = lcSql + StringLookup.GetString(1487645);
                lcSql = lcSql + StringLookup.GetString(1615430);
                // The run of fragments from key 1615467 through 1617669 is appended again, in the
                // same order, further down, so an edit meant for both places has to be made in
                // both.
                lcSql = lcSql + StringLookup.GetString(1615467);
                lcSql = lcSql + StringLookup.GetString(1615564);
                lcSql = lcSql + StringLookup.GetString(1615651);
                lcSql = lcSql + StringLookup.GetString(1615728);
                lcSql = lcSql + StringLookup.GetString(1615799);
                lcSql = lcSql + StringLookup.GetString(1615884);
                lcSql = lcSql + StringLookup.GetString(1615977);
                lcSql = lcSql + StringLookup.GetString(1616066);
                lcSql = lcSql + StringLookup.GetString(1616193);
                lcSql = lcSql + StringLookup.GetString(1616337);
                lcSql = lcSql + StringLookup.GetString(1616464);
                lcSql = lcSql + StringLookup.GetString(1616602);
                lcSql = lcSql + StringLookup.GetString(1394703);
                lcSql = lcSql + StringLookup.GetString(1616655);
                lcSql = lcSql + StringLookup.GetString(1616766);
                lcSql = lcSql + StringLookup.GetString(1616875);
                lcSql = lcSql + StringLookup.GetString(1616966);
                lcSql = lcSql + StringLookup.GetString(1617069);
                lcSql = lcSql + StringLookup.GetString(1617194);
                lcSql = lcSql + StringLookup.GetString(1617301);
                lcSql = lcSql + StringLookup.GetString(1617416);
                lcSql = lcSql + StringLookup.GetString(1617535);
                lcSql = lcSql + StringLookup.GetString(1617669);
                lcSql = lcSql + StringLookup.GetString(1617796) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSql = lcSql + StringLookup.GetString(1617861);
                lcSql = lcSql + StringLookup.GetString(1617970) + tdPoadate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                // Before splicing, each occurrence in the scrip filter of the text under key 31565
                // is replaced. Here and in the second block the replacement comes from key
                // 1274089, while the two later blocks use key 1274185, so the filter text differs
                // between the sections.
                lcSql = lcSql + StringLookup.GetString(1618065) + tcScripfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1274089)) + StringLookup.GetString(26490);
                lcSql = lcSql + StringLookup.GetString(1618136) + tdPoadate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                lcSql = lcSql + StringLookup.GetString(1618249) + tdPoadate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                lcSql = lcSql + StringLookup.GetString(1618358) + tcClientfilter + StringLookup.GetString(893);
                lcSql = lcSql + StringLookup.GetString(1010491);
                lcSql = lcSql + StringLookup.GetString(1618433);
                lcSql = lcSql + StringLookup.GetString(1618500);
                lcSql = lcSql + StringLookup.GetString(1618559);
                lcSql = lcSql + StringLookup.GetString(1618614);
                lcSql = lcSql + StringLookup.GetString(1618667);
                lcSql = lcSql + StringLookup.GetString(1618726);
                lcSql = lcSql + StringLookup.GetString(1618789);
                lcSql = lcSql + StringLookup.GetString(1618848);
                lcSql = lcSql + StringLookup.GetString(1618949);
                lcSql = lcSql + StringLookup.GetString(1619042);
                lcSql = lcSql + StringLookup.GetString(1619139);
                lcSql = lcSql + StringLookup.GetString(1619170);
                lcSql = lcSql + StringLookup.GetString(857500);
                lcSql = lcSql + StringLookup.GetString(1619265);
                // Second copy of the repeated run starting at key 1615467. It is followed by the
                // firm number with a different leading fragment than the first copy.
                lcSql = lcSql + StringLookup.GetString(1615467);
                lcSql = lcSql + StringLookup.GetString(1615564);
                lcSql = lcSql + StringLookup.GetString(1615651);
                lcSql = lcSql + StringLookup.GetString(1615728);
                lcSql = lcSql + StringLookup.GetString(1615799);
                lcSql = lcSql + StringLookup.GetString(1615884);
                lcSql = lcSql + StringLookup.GetString(1615977);
                lcSql = lcSql + StringLookup.GetString(1616066);
                lcSql = lcSql + StringLookup.GetString(1616193);
                lcSql = lcSql + StringLookup.GetString(1616337);
                lcSql = lcSql + StringLookup.GetString(1616464);
                lcSql = lcSql + StringLookup.GetString(1616602);
                lcSql = lcSql + StringLookup.GetString(1394703);
                lcSql = lcSql + StringLookup.GetString(1616655);
                lcSql = lcSql + StringLookup.GetString(1616766);
                lcSql = lcSql + StringLookup.GetString(1616875);
                lcSql = lcSql + StringLookup.GetString(1616966);
                lcSql = lcSql + StringLookup.GetString(1617069);
                lcSql = lcSql + StringLookup.GetString(1617194);
                lcSql = lcSql + StringLookup.GetString(1617301);
                lcSql = lcSql + StringLookup.GetString(1617416);
                lcSql = lcSql + StringLookup.GetString(1617535);
                lcSql = lcSql + StringLookup.GetString(1617669);
                lcSql = lcSql + StringLookup.GetString(1619320) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSql = lcSql + StringLookup.GetString(1619383);
                lcSql = lcSql + StringLookup.GetString(1619490);
                // Unlike most date slots, this one and the matching slot in the next block close
                // with the fragment under key 1619823 instead of 41112.
                lcSql = lcSql + StringLookup.GetString(1619726) + tdPoadate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(1619823);
                lcSql = lcSql + StringLookup.GetString(1619942) + tcScripfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1274089)) + StringLookup.GetString(26490);
                lcSql = lcSql + StringLookup.GetString(1620011) + tdPoadate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                lcSql = lcSql + StringLookup.GetString(1620122) + tdPoadate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                lcSql = lcSql + StringLookup.GetString(1620229) + tcClientfilter + StringLookup.GetString(893);
                lcSql = lcSql + StringLookup.GetString(857291);
                lcSql = lcSql + StringLookup.GetString(1620302);
                lcSql = lcSql + StringLookup.GetString(1620367);
                lcSql = lcSql + StringLookup.GetString(1620424);
                lcSql = lcSql + StringLookup.GetString(1620477);
                lcSql = lcSql + StringLookup.GetString(1620528);
                lcSql = lcSql + StringLookup.GetString(1620585);
                lcSql = lcSql + StringLookup.GetString(1620646);
                lcSql = lcSql + StringLookup.GetString(1620703);
                lcSql = lcSql + StringLookup.GetString(1620802);
                lcSql = lcSql + StringLookup.GetString(1620893);
                lcSql = lcSql + StringLookup.GetString(1620988);
                lcSql = lcSql + StringLookup.GetString(1621017);
                lcSql = lcSql + StringLookup.GetString(1590721);
                lcSql = lcSql + StringLookup.GetString(1621108);
                lcSql = lcSql + StringLookup.GetString(1621155);
                lcSql = lcSql + StringLookup.GetString(1621254);
                lcSql = lcSql + StringLookup.GetString(1621349);
                lcSql = lcSql + StringLookup.GetString(1621434);
                lcSql = lcSql + StringLookup.GetString(1621513);
                lcSql = lcSql + StringLookup.GetString(1621606);
                lcSql = lcSql + StringLookup.GetString(1621715);
                // Three fragments of the repeated run, keys 1616193 to 1616464, appear here a
                // third time, mixed with other keys, so this section is not a full copy.
                lcSql = lcSql + StringLookup.GetString(1616193);
                lcSql = lcSql + StringLookup.GetString(1616337);
                lcSql = lcSql + StringLookup.GetString(1616464);
                lcSql = lcSql + StringLookup.GetString(1621818);
                lcSql = lcSql + StringLookup.GetString(1617416);
                lcSql = lcSql + StringLookup.GetString(1621887);
                lcSql = lcSql + StringLookup.GetString(1622029);
                lcSql = lcSql + StringLookup.GetString(1622165);
                lcSql = lcSql + StringLookup.GetString(1622244);
                lcSql = lcSql + StringLookup.GetString(1622365);
                // The firm number is spliced twice in a row here, each time after its own leading
                // fragment.
                lcSql = lcSql + StringLookup.GetString(1622478) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSql = lcSql + StringLookup.GetString(1622557) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSql = lcSql + StringLookup.GetString(1619383);
                lcSql = lcSql + StringLookup.GetString(1622628);
                lcSql = lcSql + StringLookup.GetString(1622862) + tdPoadate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(1619823);
                // From this block on, the scrip filter uses the replacement text under key
                // 1274185.
                lcSql = lcSql + StringLookup.GetString(1622957) + tcScripfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1274185)) + StringLookup.GetString(26490);
                lcSql = lcSql + StringLookup.GetString(1623034) + tcClientfilter + StringLookup.GetString(893);
                lcSql = lcSql + StringLookup.GetString(1623109);
                lcSql = lcSql + StringLookup.GetString(1623132);
                lcSql = lcSql + StringLookup.GetString(1623177);
                lcSql = lcSql + StringLookup.GetString(1623266);
                lcSql = lcSql + StringLookup.GetString(1623349);
                lcSql = lcSql + StringLookup.GetString(1623422);
                lcSql = lcSql + StringLookup.GetString(1623489);
                lcSql = lcSql + StringLookup.GetString(1007876);
                lcSql = lcSql + StringLookup.GetString(1007957);
                lcSql = lcSql + StringLookup.GetString(1623570);
                lcSql = lcSql + StringLookup.GetString(1623736);
                lcSql = lcSql + StringLookup.GetString(363206);
                lcSql = lcSql + StringLookup.GetString(1623866);
                lcSql = lcSql + StringLookup.GetString(1624010);
                lcSql = lcSql + StringLookup.GetString(250039);
                lcSql = lcSql + StringLookup.GetString(322417);
                lcSql = lcSql + StringLookup.GetString(1624119);
                lcSql = lcSql + StringLookup.GetString(1624174);
                lcSql = lcSql + StringLookup.GetString(1624312);
                lcSql = lcSql + StringLookup.GetString(1624444);
                lcSql = lcSql + StringLookup.GetString(1624559);
                lcSql = lcSql + StringLookup.GetString(1624684);
                lcSql = lcSql + StringLookup.GetString(1624741);
                lcSql = lcSql + StringLookup.GetString(1624808);
                lcSql = lcSql + StringLookup.GetString(1624915);
                lcSql = lcSql + StringLookup.GetString(1625014);
                lcSql = lcSql + StringLookup.GetString(1625093);
                lcSql = lcSql + StringLookup.GetString(1625192);
                lcSql = lcSql + StringLookup.GetString(1625338);
                lcSql = lcSql + StringLookup.GetString(1625478);
                lcSql = lcSql + StringLookup.GetString(1625608);
                lcSql = lcSql + StringLookup.GetString(1625729);
                lcSql = lcSql + StringLookup.GetString(1625867);
                lcSql = lcSql + StringLookup.GetString(1626005);
                lcSql = lcSql + StringLookup.GetString(1626147);
                lcSql = lcSql + StringLookup.GetString(1626230) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSql = lcSql + StringLookup.GetString(1626303);
                lcSql = lcSql + StringLookup.GetString(1626424);
                lcSql = lcSql + StringLookup.GetString(1626535);
                lcSql = lcSql + StringLookup.GetString(1626638);
                lcSql = lcSql + StringLookup.GetString(1626757);
                lcSql = lcSql + StringLookup.GetString(1626880);
                lcSql = lcSql + StringLookup.GetString(1627014);
                lcSql = lcSql + StringLookup.GetString(1627121);
                lcSql = lcSql + StringLookup.GetString(1627251);
                lcSql = lcSql + StringLookup.GetString(1627374);
                lcSql = lcSql + StringLookup.GetString(1627443) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSql = lcSql + StringLookup.GetString(1627512);
                lcSql = lcSql + StringLookup.GetString(1627613) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSql = lcSql + StringLookup.GetString(1627678);
                lcSql = lcSql + StringLookup.GetString(1627779) + tdPoadate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                lcSql = lcSql + StringLookup.GetString(1627864) + tcScripfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1274185)) + StringLookup.GetString(26490);
                lcSql = lcSql + StringLookup.GetString(1627935) + tcClientfilter + StringLookup.GetString(893);
                lcSql = lcSql + StringLookup.GetString(380982);
                lcSql = lcSql + StringLookup.GetString(1628004);
                lcSql = lcSql + StringLookup.GetString(1628099);
                lcSql = lcSql + StringLookup.GetString(1628188);
                lcSql = lcSql + StringLookup.GetString(1628265);
                lcSql = lcSql + StringLookup.GetString(1628336);
                lcSql = lcSql + StringLookup.GetString(1628421);
                lcSql = lcSql + StringLookup.GetString(1628516);
                lcSql = lcSql + StringLookup.GetString(1628611);
                lcSql = lcSql + StringLookup.GetString(1628793);
                lcSql = lcSql + StringLookup.GetString(671190);
                lcSql = lcSql + StringLookup.GetString(1628925);
                lcSql = lcSql + StringLookup.GetString(1629071);
                lcSql = lcSql + StringLookup.GetString(250039);
                lcSql = lcSql + StringLookup.GetString(327724);
                lcSql = lcSql + StringLookup.GetString(1629182);
                lcSql = lcSql + StringLookup.GetString(1629239);
                lcSql = lcSql + StringLookup.GetString(1629379);
                lcSql = lcSql + StringLookup.GetString(1629498);
                lcSql = lcSql + StringLookup.GetString(1629601);
                lcSql = lcSql + StringLookup.GetString(1629714);
                lcSql = lcSql + StringLookup.GetString(1625093);
                lcSql = lcSql + StringLookup.GetString(1629771) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSql = lcSql + StringLookup.GetString(1629876);
                lcSql = lcSql + StringLookup.GetString(1630020);
                lcSql = lcSql + StringLookup.GetString(1630152);
                lcSql = lcSql + StringLookup.GetString(1630275);
                // tdPoadate is spliced once more here with the shared format and closing fragment.
                // From this point to the end no further values are inserted and only fixed
                // fragments follow.
                lcSql = lcSql + StringLookup.GetString(1630415) + tdPoadate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                lcSql = lcSql + StringLookup.GetString(1630532);
                lcSql = lcSql + StringLookup.GetString(1630680);
                lcSql = lcSql + StringLookup.GetString(1630801);
                lcSql = lcSql + StringLookup.GetString(1630935);
                lcSql = lcSql + StringLookup.GetString(1631065);
                lcSql = lcSql + StringLookup.GetString(1631182);
                lcSql = lcSql + StringLookup.GetString(1631291);
                lcSql = lcSql + StringLookup.GetString(1631421);
                lcSql = lcSql + StringLookup.GetString(1631464);
                lcSql = lcSql + StringLookup.GetString(1631575);
                lcSql = lcSql + StringLookup.GetString(1631680);
                lcSql = lcSql + StringLookup.GetString(1631773);
                lcSql = lcSql + StringLookup.GetString(1631860);
                lcSql = lcSql + StringLookup.GetString(1631961);
                lcSql = lcSql + StringLookup.GetString(1632072);
                lcSql = lcSql + StringLookup.GetString(1632183);
                lcSql = lcSql + StringLookup.GetString(1632302);
                lcSql = lcSql + StringLookup.GetString(1632421);
                lcSql = lcSql + StringLookup.GetString(1632528);
                lcSql = lcSql + StringLookup.GetString(1632623);
                lcSql = lcSql + StringLookup.GetString(1632726);
                lcSql = lcSql + StringLookup.GetString(1632862);
                lcSql = lcSql + StringLookup.GetString(1633146);
                lcSql = lcSql + StringLookup.GetString(1633400);
                lcSql = lcSql + StringLookup.GetString(1633475);
                lcSql = lcSql + StringLookup.GetString(1633605);
                lcSql = lcSql + StringLookup.GetString(1633680);
                lcSql = lcSql + StringLookup.GetString(1633952);
                lcSql = lcSql + StringLookup.GetString(1634104);
                lcSql = lcSql + StringLookup.GetString(1634201);
                lcSql = lcSql + StringLookup.GetString(1634290);
                lcSql = lcSql + StringLookup.GetString(1634367);
                lcSql = lcSql + StringLookup.GetString(203038);
                lcSql = lcSql + StringLookup.GetString(1634507);
                lcSql = lcSql + StringLookup.GetString(1634614);
                lcSql = lcSql + StringLookup.GetString(1634715);
                lcSql = lcSql + StringLookup.GetString(1634804);
                lcSql = lcSql + StringLookup.GetString(1634887);
                lcSql = lcSql + StringLookup.GetString(1634984);
                lcSql = lcSql + StringLookup.GetString(1635091);
                lcSql = lcSql + StringLookup.GetString(1635198);
                lcSql = lcSql + StringLookup.GetString(1635313);
                lcSql = lcSql + StringLookup.GetString(1635428);
                lcSql = lcSql + StringLookup.GetString(1635531);
                lcSql = lcSql + StringLookup.GetString(1635622);
                lcSql = lcSql + StringLookup.GetString(1635729);
                lcSql = lcSql + StringLookup.GetString(1635861);
                lcSql = lcSql + StringLookup.GetString(1635984);
                lcSql = lcSql + StringLookup.GetString(363206);
                lcSql = lcSql + StringLookup.GetString(1636120);
                lcSql = lcSql + StringLookup.GetString(1636237);
                lcSql = lcSql + StringLookup.GetString(250039);
                lcSql = lcSql + StringLookup.GetString(1636332);
                lcSql = lcSql + StringLookup.GetString(1636443);
                lcSql = lcSql + StringLookup.GetString(1636645);
                lcSql = lcSql + StringLookup.GetString(1636645);
                lcSql = lcSql + StringLookup.GetString(1636795);
                lcSql = lcSql + StringLookup.GetString(1636939);
                lcSql = lcSql + StringLookup.GetString(1637157);
                lcSql = lcSql + StringLookup.GetString(1637218);
                lcSql = lcSql + StringLookup.GetString(1585557);
                lcSql = lcSql + StringLookup.GetString(1637303);

                // The adapter is kept on loLdcommon rather than in a local, so the finally block
                // can dispose it on every path that gets this far. Because gcConn was checked to
                // be open above, Fill uses it as it is and leaves it open.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                DataTable moDatatable = new DataTable();
                int recCount = loLdcommon.moDataadapter.Fill(moDatatable);

                // An empty result is treated as a failure: the table is disposed, the message from
                // key 71760 is set and null is returned. A caller therefore cannot tell no rows
                // from an error by the return value alone.
                if (moDatatable.Rows.Count == 0)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loLdcommon.gcErrormessage = StringLookup.GetString(71760);
                    moDatatable.Dispose(); lcSql = null;
                    return null;
                }
                else
                {
                    // On success gcErrormessage is still written, as the text under key 6065
                    // followed by the row count; 25 rows gives that text with 25 appended.
                    loLdcommon.gcErrormessage = StringLookup.GetString(6065) + moDatatable.Rows.Count.ToString();
                }
                // The connection is closed before returning. The finally block then disposes it
                // and sets gcConn to null, so loLdcommon needs a new open connection before the
                // next call.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                lcSql = null;
                // The table itself is not disposed here; it passes to the caller.
                return moDatatable;
            }
            catch (Exception loErr)
            {
                // Tries to recover a line number from the stack trace. iLineNumber stays 0 when
                // the pattern under key 6075 is absent, when it matches only at the very start of
                // the trace, or when no digits follow the marker.
                int iLineNumber = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(loErr.StackTrace, StringLookup.GetString(6075)))
                {
                    if (System.Text.RegularExpressions.Regex.Match(loErr.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        // Digits are read starting six characters past where the marker text under
                        // key 6086 begins. If the marker starts at index 100, reading begins at
                        // index 106, and a trace reading 57 there yields 57. If the marker is
                        // absent, IndexOf gives -1 and reading starts at index 5, taking whatever
                        // digits stand there, if any.
                        int.TryParse(System.Text.RegularExpressions.Regex.Match(loErr.StackTrace.Substring(loErr.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6), @"^\d+").Value, out iLineNumber);
                    }
                }

                // The message joins a prefix, the exception text, a line break, the current method
                // name (Offerforbuymarketinstruction) and the line number found above. Each label
                // comes from StringLookup.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + loErr.Message + Environment.NewLine + StringLookup.GetString(42321) + System.Reflection.MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + iLineNumber.ToString();

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The connection is closed before the log call, so WriteToErrorLog receives the
                // stack trace, the composed message and the firm number, but gcConn is no longer
                // open.
                loLdcommon.WriteToErrorLog(StringLookup.GetString(1614550), loErr.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
                return null;
            }
            finally
            {
                // This cleanup runs for every outcome once the try block is entered, including the
                // returns inside it. The adapter is disposed only when one is set, so an exception
                // raised while building the query leaves nothing extra to release.
                if (loLdcommon.moDataadapter != null)
                {
                    loLdcommon.moDataadapter.Dispose();
                }
                loLdcommon.moDataadapter = null;
                // gcConn is disposed without a null check, so it must still be set when the try
                // block starts. It is then cleared, which makes the state check at the top of any
                // later call on the same loLdcommon throw NullReferenceException outside any try,
                // unless a new connection has been assigned.
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
