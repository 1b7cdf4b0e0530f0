/*
 * Builds a large Oracle query for a client portfolio export, runs it over the caller's open
 * connection, writes the rows to a text file in one of four layouts, and returns the table.
 * Portfolioexport picks one of two query shapes by segment and splices in branch, firm, financial
 * year, date, client and product values. It fills a DataTable through an adapter kept on the
 * shared Cliole object. Every piece of query and output text comes from ReadText by numeric id,
 * and the small static helpers read and format row columns by those ids. The connection must be
 * open on entry, and the finally block disposes and nulls both adapter and connection, so each
 * call uses up the connection it is given.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using Oracle.ManagedDataAccess.Client;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {
        /// <summary>
        /// On success it returns the filled table and sets tcOutputfile to the written path. On any
        /// refused precondition, folder failure or exception it returns null and leaves
        /// tcOutputfile null. tnAngleselection picks both the query variants and the output layout
        /// (1 to 4). tnEntireproduct 0 restricts the query to tcProductcode, and tnOnlynbfc 1
        /// selects an alternative fragment. tnExportTerminal 1 changes which column fills the
        /// account field in layout 4. Errors are reported through gcErrormessage or ExceptionError
        /// rather than thrown.
        /// </summary>
        public DataTable Portfolioexport(DateTime tdStartdate, DateTime tdEnddate, Cliole loLdcommon, string tcClientcode, string tcSegment, out string tcOutputfile, int tnAngleselection, string tcFilepath, int tnEntireproduct, string tcProductcode, int tnExportTerminal, int tnOnlynbfc)
        {
            DataTable ldtResult = new DataTable();
            string lcQuery = string.Empty;
            // The out parameter is cleared first so that every early return and the catch leave it
            // null; it gets the path only after the file has been closed.
            tcOutputfile = null;
            try
            {
                // A 32-bit process on a 64-bit system is refused with Not64BitProcessMessage; the
                // connection is closed here, and the finally block still disposes it.
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
                // The method never opens the connection itself; a closed or broken one yields
                // ConnectionClosedMessage and null, and the finally block still disposes and nulls
                // gcConn.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }

                // Stays empty unless tnEntireproduct is 0, so appending it later adds no product
                // restriction when the whole product range is wanted.
                string lcProductFilter = string.Empty;
                // Each source fragment wraps the branch code between an opening text and the
                // shared closing text 568; the branch code goes in as it stands.
                string lcFirstSegmentSource = ReadText(425154) + loLdcommon.gcBranchcode + ReadText(568);
                string lcBranchJoin = ReadText(1559798) + loLdcommon.gcBranchcode + ReadText(568);
                string lcOtherSegmentSource = ReadText(425193) + loLdcommon.gcBranchcode + ReadText(568);
                string lcHoldingSource = ReadText(1576928) + loLdcommon.gcBranchcode + ReadText(568);
                // Both date bounds use the same format text 116866 and are later closed with text
                // 64724 when spliced into the query.
                string lcStart = tdStartdate.ToString(ReadText(116866));
                string lcEnd = tdEnddate.ToString(ReadText(116866));

                // Ordinal comparison of the trimmed segment with text 1577022; any other value,
                // including one that differs only in letter case, takes the second query shape in
                // the else branch. Layouts 2, 3 and 4 repeat the same test so the written fields
                // match the query shape.
                if (tcSegment.Trim() == ReadText(1577022))
                {
                    if (tnEntireproduct == 0)
                    {
                        // Single quotes in the product code are doubled first, then every
                        // occurrence of separator text 51837 becomes text 693923, so each
                        // separator between several codes is rewritten. A null product code makes
                        // the chained Replace throw, which ends in the catch and returns null.
                        lcProductFilter = ReadText(693872) + EscapeSqlText(tcProductcode).Replace(ReadText(51837), ReadText(693923)) + ReadText(490111);
                    }
                    lcQuery += ConcatTexts(1577047, 1577082, 1577165, 1577254, 1577357, 1577440, 1577523, 1577598, 1577687, 1577762,
                        1577865, 1577968, 1578075, 1578184, 1578293);
                    // Layout 3 uses a single alternative text here; every other layout value uses
                    // the ten-part fragment.
                    if (tnAngleselection == 3)
                    {
                        lcQuery += ReadText(1578388);
                    }
                    else
                    {
                        lcQuery += ConcatTexts(1155753, 1578459, 1578635, 1578686, 1578820, 1578871, 1579089, 786776, 1579140, 1579191);
                    }
                    // The firm number and financial year are spliced in as they stand, each
                    // followed by text 1061166.
                    lcQuery += ReadText(1579268) + loLdcommon.gcFirmnumber + ReadText(1061166);
                    lcQuery += ReadText(1579379) + loLdcommon.gcFinancialyear + ReadText(1061166);
                    lcQuery += ConcatTexts(1579490, 1579634, 1579774, 1579914, 1580058, 1580202, 1580370, 1580522, 1580662, 1580818,
                        1580970, 1581120, 1581268, 1581442, 1581596, 1581740, 1581910, 1582086, 1582230, 1582313,
                        1582424, 1582539, 1582656, 1582777, 1582898, 1583011, 1583132, 1583245, 1155753, 1583344,
                        1583457, 431575, 1583508, 1583559, 1583620, 1583703, 1583782, 1583857, 1583948, 1584037,
                        1584150, 1584261, 1584372, 1584487, 1584602, 1584715, 1584828, 1584937, 1585046, 1585159,
                        1585272, 1585385, 1585529, 1585693, 1585827, 1585987, 1586143, 1586299, 1586459, 1586619,
                        1586821, 1586862, 1586969, 1587026, 1587194, 1587372, 1587485, 1587661, 1587829, 1588007,
                        1588120, 1588296, 1092652, 1586969, 1587026, 1588351, 1587372, 1588519, 1587661, 1588685,
                        1588007, 1588853, 1588296, 1589019, 798111, 1589136, 727750, 1589249, 1589423, 1589607,
                        1589726, 1589908, 1590082, 1590266, 1590385, 728952, 439396, 727750, 1589249, 1590567,
                        1589607, 1590741, 1589908, 1590913, 1590266, 1591087, 728952, 1591259, 1585827, 1585987,
                        1586143, 1586299, 1586459, 1591393, 1591597, 1591809, 1592019, 1592185);
                    lcQuery += ReadText(1592312) + loLdcommon.gcFirmnumber + ReadText(568);
                    lcQuery += ConcatTexts(1592466, 1592628, 1592852);
                    lcQuery += ReadText(1592973) + loLdcommon.gcFirmnumber + ReadText(568);
                    lcQuery += ConcatTexts(1593044, 1593153, 1593254, 1593359, 1593495);
                    lcQuery += ReadText(1593629) + loLdcommon.gcFinancialyear + ReadText(568);
                    lcQuery += ConcatTexts(1593722, 1593849, 1593985, 1594096);
                    // Only the exact value 1 selects text 1594199; any other value, including 0
                    // and negatives, selects 1594278, which the second query shape also uses as
                    // its default.
                    lcQuery += tnOnlynbfc == 1 ? ReadText(1594199) : ReadText(1594278);
                    lcQuery += ConcatTexts(1594353, 1594462, 1594555, 1594670, 1594775, 1594880, 1594983, 1595090, 1595189, 1595282,
                        1595369, 1595460, 1595563, 1595658, 1595761, 1595854, 1595941);
                    // This appends the first-part product filter built above with prefix 693872.
                    lcQuery += ReadText(1596022) + lcProductFilter;
                    lcQuery += ReadText(1596093) + lcFirstSegmentSource + lcBranchJoin;
                    lcQuery += ReadText(1596168) + lcStart + ReadText(64724);
                    lcQuery += ReadText(1596249) + lcEnd + ReadText(64724);
                    // A null or empty client code adds no client condition at all.
                    if (!string.IsNullOrEmpty(tcClientcode))
                    {
                        // Same escaping and separator replacement as the product filter, with
                        // replacement text 423992 and closing text 233000.
                        lcQuery += ReadText(423947) + EscapeSqlText(tcClientcode).Replace(ReadText(51837), ReadText(423992)) + ReadText(233000);
                    }
                    lcQuery += ReadText(1596330);
                    // The product filter is rebuilt with prefix 700837 and replacement 700900 for
                    // the later part of the query, which appends it after the holding conditions;
                    // when tnEntireproduct is not 0 it is still empty.
                    if (tnEntireproduct == 0)
                    {
                        lcProductFilter = ReadText(700837) + EscapeSqlText(tcProductcode).Replace(ReadText(51837), ReadText(700900)) + ReadText(490111);
                    }
                    lcQuery += ConcatTexts(1596345, 1596378, 1596471, 1596562, 1596651, 1596744, 721861, 1596833, 1597153, 786776,
                        433232, 1597248, 673178, 1597327, 1597609, 786776, 433232, 1597702, 673178, 1597769,
                        1597609, 786776, 433232, 1597909, 673178, 1597978, 1597609, 786776, 433232, 1598112,
                        721861, 1598183, 1597153, 786776, 433232, 1598345, 673178, 1598412, 1597609, 786776,
                        433232, 1598546);
                    // The two variants differ only in their second text, 1598617 for layout 3 and
                    // 1599298 for every other layout.
                    if (tnAngleselection == 3)
                    {
                        lcQuery += ConcatTexts(673178, 1598617, 1597153, 786776, 433232, 1599227);
                    }
                    else
                    {
                        lcQuery += ConcatTexts(673178, 1599298, 1597153, 786776, 433232, 1599227);
                    }
                    lcQuery += ReadText(1599794);
                    lcQuery += ReadText(1599879) + loLdcommon.gcFirmnumber + ReadText(568);
                    lcQuery += ReadText(1599950) + lcStart + ReadText(64724);
                    lcQuery += ReadText(1600039) + lcEnd + ReadText(64724);
                    // Text 1600128 comes before the holding source built from the branch code at
                    // the top.
                    lcQuery += ReadText(1600128) + lcHoldingSource;
                    if (!string.IsNullOrEmpty(tcClientcode))
                    {
                        lcQuery += ReadText(1600264) + EscapeSqlText(tcClientcode).Replace(ReadText(51837), ReadText(1499217)) + ReadText(233000);
                    }
                    lcQuery += lcProductFilter;
                    lcQuery += ConcatTexts(1600321, 1600392, 1600461, 1600526, 1600591, 1600662, 1600689, 1600774, 1600863, 1600952,
                        1601023, 1601104, 1601181, 1601266, 1601351, 1601436, 1601517, 1601596, 1601677, 1601756,
                        1601833, 1601918, 1602056, 1602161, 1602254, 1602367, 1602484, 1602609, 1602739, 1602832,
                        1602917, 1603010, 1603095, 1603174, 1603251, 1603356, 1603431, 1603502, 1603583, 1603660,
                        1603741, 468856, 1603955, 1604054, 1604153, 1604280, 1604389, 1604452, 1604569, 1604694,
                        1604834, 1604994, 1605150, 803258, 1605280, 1605361, 1605436, 1605584, 1605726, 1605868,
                        1606014, 1606160, 682574, 797319, 728952, 469473, 441722, 1606306, 468856, 1603955,
                        1606367, 1606462, 1606587, 1604389, 1604452, 1606702, 1606823, 1606981, 1607163, 1607343,
                        768752, 1607499, 1607606, 1607713, 1607814, 1607974, 1608130, 1608286, 1608446, 1608606,
                        682574, 655051, 728952, 469473, 469438, 1608766, 468856, 1603955, 1608823, 1606462,
                        1606587, 1604389, 1604452, 1608920, 1609043, 1609203, 1609383, 1607713, 1607814, 1607974,
                        1608130, 1608286, 1608446, 1608606, 682574, 655051, 728952, 469473, 469438, 1609661,
                        468856, 1603955, 1609720, 1606462, 1606587, 1604389, 1604452, 1609819, 1609944, 1609203,
                        1609383, 1607713, 1607814, 1607974, 1608130, 1608286, 1608446, 1608606, 682574, 655051,
                        728952, 469473, 469438, 1610106, 468856, 1603955, 1610167, 1606462, 1606587, 1604389,
                        1604452, 1610266, 1610391, 1609203, 1609383, 1607713, 1607814, 1607974, 1608130, 1608286,
                        1608446, 1608606, 682574, 655051, 728952, 469473, 469438, 1610553, 468856, 1610620,
                        1610721, 1610828, 1610917, 1604389, 1604452, 1611030, 1611164, 1611322, 1611458, 1611563,
                        1611745, 765092, 1611911, 1612026, 1612131, 1612220, 1605584, 1605726, 1605868, 1606014,
                        1606160, 682574, 797319, 728952, 469473, 441722, 1612366, 468856, 1610620, 1612425,
                        1610828, 1610917, 1604389, 1604452, 1612520, 1612641, 1611322, 1611458, 1611563, 1611745,
                        765092, 1611911, 1612026, 1612131, 1612220, 1605584, 1605726, 1605868, 1606014, 1606160,
                        682574, 797319, 728952, 469473, 441722, 1612787, 1612846, 1612955, 1613068, 1613101,
                        1613174, 1613295, 1613414, 1613531, 1613652, 1613769, 1613808, 1613873, 1613934, 1613995,
                        1614060, 1614125, 1614194, 1614267);
                    // Layout 4 appends its own long fragment with an extra firm-number condition;
                    // the other layouts share a shorter fragment whose middle five texts depend on
                    // whether the layout is 3.
                    if (tnAngleselection == 4)
                    {
                        lcQuery += ConcatTexts(1614340, 1614381, 1614474, 1614573, 1614664, 1614751, 1614830, 1614917, 1615004, 1615091,
                            1615174, 1615257, 1615332, 1615415, 1615494, 1615585, 1615672, 1615812, 1615919, 1616117,
                            1616319, 1616525, 1616739, 1616957, 1617036, 1617143, 1617238, 1617335, 1617440, 1617537,
                            1617630, 1617709, 1617903, 1618101, 1618190, 1618273, 1618392, 1618519, 1618638, 1618761,
                            1618884, 1619011, 1619151, 1619272, 1619323, 1619346, 1619407, 1619472, 1619533, 1619592,
                            1619647, 1619706, 1619765, 1619824, 1619881, 1619938, 1619991, 1620048, 1620103, 1620164,
                            1620223, 1620308, 1620377, 1620535, 1620695, 1620857, 1621023, 1621191, 1621246, 1621315,
                            1621378, 1621433, 1621490, 1621591, 1621700, 1621801, 1621898, 1621987, 1622094, 1622191,
                            1622288, 1622385, 1622478, 1622571, 1622664, 1622753, 1622854, 1622951, 1623101, 1623218,
                            1623339, 1623464, 1623594, 1623732, 1623874, 1623963, 1624080, 1624185, 1624282, 1624387,
                            1624484, 1624577, 1624666, 1624751, 1624840, 1624929, 1625022, 1625127, 1625240, 1625345,
                            1625454, 1625563, 1625676, 1625801, 1625910, 1625997, 1626058, 1626121, 1626192);
                        lcQuery += ReadText(1626253) + loLdcommon.gcFirmnumber + ReadText(568);
                        lcQuery += ConcatTexts(1626320, 1626431, 1626540);
                    }
                    else
                    {
                        lcQuery += ConcatTexts(1626651, 1614474, 1614573, 1614664, 1614751, 1621987, 1614830, 1614917, 1615004, 1615091,
                            1615174, 1615332, 1615415, 1615494, 1615585, 1615672, 1615812);
                        if (tnAngleselection == 3)
                        {
                            lcQuery += ConcatTexts(1626742, 1626900, 1627062, 1627228, 1627402);
                        }
                        else
                        {
                            lcQuery += ConcatTexts(1615919, 1616117, 1616319, 1616525, 1616739);
                        }
                        lcQuery += ConcatTexts(1616957, 1617036, 1617143, 1627580, 1627667, 1627762, 1627849, 1617630, 1627932, 1628007,
                            1628086, 1618190, 1628165, 1628274, 1628391, 1628500, 1628613, 1628726, 1628843, 1628973,
                            1629086, 1629197, 1619272);
                    }
                }
                else
                {
                    // The second query shape serves every segment that does not match text
                    // 1577022. It follows the same order of firm, year, product, source, date and
                    // client pieces with its own texts, and has no layout-specific variants.
                    if (tnEntireproduct == 0)
                    {
                        lcProductFilter = ReadText(1068087) + EscapeSqlText(tcProductcode).Replace(ReadText(51837), ReadText(1068142)) + ReadText(490111);
                    }
                    lcQuery += ConcatTexts(1577047, 792284, 1629312, 1577254, 741586, 792482, 792583, 1629409, 1629496, 1577598,
                        1629575, 1578293, 1577762, 743062, 1577968, 1578075, 741677, 1629654);
                    lcQuery += ReadText(1579268) + loLdcommon.gcFirmnumber + ReadText(1061166);
                    lcQuery += ReadText(1579379) + loLdcommon.gcFinancialyear + ReadText(1061166);
                    lcQuery += ConcatTexts(1629715, 1629863, 1630007, 1630151, 1630299, 1630447, 1580370, 1580522, 1580662, 1630619,
                        1630775, 1630929, 1631081, 1581442, 1631251, 1581740, 1581910, 1582086, 1631399, 1582313,
                        1582424, 1582539, 1582656, 1631486, 1631603, 1631712, 1631829, 1631938, 1632025, 1632108,
                        1632187, 1583948, 1632282, 1632399, 1632514, 1632629, 1632748, 1632867, 1632986, 1633111,
                        1633234, 1633355, 1633472, 1633585, 1633698, 1161758, 1633815, 1161992, 1633932, 1634053,
                        1634174, 1634314, 1634474, 1634616, 1634780, 1634940, 1635100, 1635264, 1635428, 1635592,
                        1635762, 1635930, 1636096, 523082, 1636258, 1221239, 1636363, 1636579, 1636706, 1636888,
                        1637114, 1637294, 1636579, 1636706, 1637510, 1637114, 761975, 687720, 1637736, 338641,
                        1221239, 1636363, 1636579, 1637851, 1636888, 1638075, 1637294, 1636579, 1638297, 1637510,
                        1638521, 761975, 687720, 1638743, 1638846, 1638911, 1638948, 1638995, 1639108, 1639173,
                        1639397, 1639533, 1639723, 1639957, 1640145, 1639397, 1639533, 1640369, 1639957, 510497,
                        797319, 1640603, 439396, 1639108, 1639173, 1639397, 1640726, 1639723, 1640958, 1640145,
                        1639397, 1641188, 1640369, 1641420, 510497, 797319, 1641650, 1641761, 1641806, 1641879,
                        1641982, 1642081, 1642180, 1642283, 1642386, 1642489, 1642598, 1642705, 1642810, 1642907,
                        1643119, 1643309);
                    lcQuery += ReadText(1643408) + loLdcommon.gcFirmnumber + ReadText(568);
                    lcQuery += ConcatTexts(1643483, 1643596, 1643701, 1643841);
                    lcQuery += ReadText(1593629) + loLdcommon.gcFinancialyear + ReadText(568);
                    lcQuery += ConcatTexts(1643979, 1644106, 1644242, 1644357, 1644464);
                    // Same rule as the first shape: only the value 1 picks the alternative, here
                    // text 1644547.
                    lcQuery += tnOnlynbfc == 1 ? ReadText(1644547) : ReadText(1594278);
                    lcQuery += ReadText(1644622) + lcProductFilter;
                    lcQuery += ConcatTexts(1644697, 1644810, 1644907, 1645018, 1645121, 1645218, 1645309, 1645404, 1645511, 1645610,
                        1645727, 1645836, 1645945, 1646052, 1646159);
                    // The other-segment source takes the place of the first-segment one but is
                    // joined with the same branch fragment.
                    lcQuery += ReadText(1646250) + lcOtherSegmentSource + lcBranchJoin;
                    lcQuery += ReadText(1646347) + lcStart + ReadText(64724);
                    lcQuery += ReadText(1646432) + lcEnd + ReadText(64724);
                    if (!string.IsNullOrEmpty(tcClientcode))
                    {
                        lcQuery += ReadText(423851) + EscapeSqlText(tcClientcode).Replace(ReadText(51837), ReadText(423900)) + ReadText(233000);
                    }
                    lcQuery += ReadText(1596330);
                    // Rebuilt exactly as in the first shape, so both shapes end with the same
                    // product condition text.
                    if (tnEntireproduct == 0)
                    {
                        lcProductFilter = ReadText(700837) + EscapeSqlText(tcProductcode).Replace(ReadText(51837), ReadText(700900)) + ReadText(490111);
                    }
                    lcQuery += ConcatTexts(1596345, 1596378, 1596471, 1646517, 1646620, 1596562, 1596651, 1596744, 1646719, 1596833,
                        1597153, 786776, 433232, 1646766, 1646851, 1597327, 1597609, 786776, 433232, 1646896,
                        1646851, 1599298, 1597153, 786776, 433232, 1647017, 1599794);
                    lcQuery += ReadText(1599879) + loLdcommon.gcFirmnumber + ReadText(568);
                    lcQuery += ReadText(1599950) + lcStart + ReadText(64724);
                    lcQuery += ReadText(1600039) + lcEnd + ReadText(64724);
                    lcQuery += ReadText(1647094) + lcHoldingSource;
                    if (!string.IsNullOrEmpty(tcClientcode))
                    {
                        lcQuery += ReadText(1600264) + EscapeSqlText(tcClientcode).Replace(ReadText(51837), ReadText(1499217)) + ReadText(233000);
                    }
                    lcQuery += lcProductFilter;
                    lcQuery += ConcatTexts(1600321, 1600392, 1600461, 1600526, 1647228, 1647297, 1647374, 1596330, 1600662, 1647447,
                        1647538, 1600863, 1647635, 1601351, 1601104, 1601181, 1647720, 1647809, 1647902, 1647991,
                        1601517, 1601596, 1601677, 1601756, 1601833, 1601918, 1602056, 1602161, 1602254, 1602367,
                        1602484, 1602609, 1602739, 1602832, 1602917, 1603010, 1603095, 1603356, 1603431, 1603502,
                        1603583, 1603660, 1603741, 468856, 1603955, 1604054, 1648080, 1648212, 1604389, 1604452,
                        1604569, 1648309, 1609203, 1648461, 1648715, 1648806, 1648950, 1649090, 1649230, 1649374,
                        1649524, 1649672, 1649824, 1649974, 682574, 655051, 728952, 469473, 434828, 1650124,
                        468856, 1603955, 1606367, 1650185, 1650315, 1604389, 1604452, 1606702, 1650426, 1650578,
                        1650752, 1651022, 1651115, 1651265, 1651411, 1651557, 1651707, 1651863, 1652017, 1652175,
                        1652331, 682574, 797319, 728952, 469473, 429521, 1608766, 468856, 1610620, 1610721,
                        1652487, 1610917, 1604389, 1652578, 1611030, 1652770, 1652930, 1653068, 1648715, 1653338,
                        1653486, 1653630, 1653774, 1653922, 1654076, 1654228, 1654384, 1654538, 682574, 797319,
                        728952, 469473, 441722, 1612366, 1612846, 1612955, 1613068, 1613101, 1654692, 1654819,
                        1613414, 1613531, 1613652, 1654942, 1655074, 1613769, 1613808, 1613873, 1613934, 1613995,
                        1655201, 1614125, 1655272, 1655343, 1655416, 1614194, 1614267, 1626651, 1614474, 1614573,
                        1614664, 1615004, 1614751, 1614830, 1655487, 1655556, 1655651, 1655742, 1615174, 1615415,
                        1615332, 1615494, 1615585, 1621987, 1615672, 1615812, 1615919, 1616117, 1616319, 1616525,
                        1616739, 1617143, 1627580, 1627667, 1627762, 1627849, 1617630, 1627932, 1628007, 1628086,
                        1618190, 1628165, 1628274, 1628391, 1628500, 1629086, 1655920, 1656037, 1656126);
                }

                // The adapter is stored on loLdcommon so the finally block can dispose it on every
                // path; Fill runs the whole query and adds the result columns to the empty table.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(ldtResult);

                // A blank or whitespace-only path falls back to the system temp folder; a
                // non-blank path is used trimmed.
                string lcFolder = tcFilepath.Trim() == "" ? Path.GetTempPath() : tcFilepath.Trim();
                // A folder that cannot be created is reported through ExceptionError with the same
                // texts as the outer catch, and the method returns null before any file is
                // written.
                if (!Directory.Exists(lcFolder))
                {
                    try
                    {
                        Directory.CreateDirectory(lcFolder);
                    }
                    catch (Exception ex)
                    {
                        loLdcommon.ExceptionError(ex, ReadText(4495), ReadText(1656181));
                        return null;
                    }
                }

                // A null or empty client code is accepted here as it is by the query filters.
                // StreamWriter(string) overwrites an existing file, so two exports for one client
                // that format to the same timestamp share a name and the later one wins.
                string lcOutputFile = lcFolder + ReadText(1656212) + DateTime.Now.ToString(ReadText(141017)) + ReadText(190465) + (tcClientcode ?? string.Empty).Trim() + ReadText(1656235);
                // The file is created before any row is written, so a query with no rows still
                // leaves a file that is empty or holds only the layout-4 header.
                // StreamWriter(string) writes UTF-8 without a byte-order mark. Folder and name are
                // joined by plain concatenation rather than Path.Combine.
                StreamWriter loWriter = new StreamWriter(lcOutputFile);
                // Only layout 4 gets a header line; the other layouts write data lines alone.
                if (tnAngleselection == 4)
                {
                    loWriter.WriteLine(ReadText(1656244));
                }

                // The same separator text joins output fields and is also the text replaced inside
                // product and client codes when the query is built.
                string lcSep = ReadText(51837);
                // Rows are written in the order the query returned them. A tnAngleselection
                // outside 1 to 4 matches no case, so the file stays empty with no header while the
                // table is still returned.
                for (int lnRow = 0; lnRow <= ldtResult.Rows.Count - 1; lnRow++)
                {
                    DataRow loRow = ldtResult.Rows[lnRow];
                    switch (tnAngleselection)
                    {
                        case 1:
                            loWriter.WriteLine(Column(loRow, 1656710) + lcSep + Column(loRow, 1656741) + ReadText(1656768)
                                + PartyName(loRow, false) + lcSep + ColumnRaw(loRow, 1656842) + lcSep
                                + Column(loRow, 1656875) + lcSep + Column(loRow, 461437) + lcSep
                                + Column(loRow, 1656892) + lcSep + Column(loRow, 1656907) + lcSep
                                + Column(loRow, 1656924) + lcSep
                                + Convert.ToString(ColumnNumber(loRow, 461437) * ColumnNumber(loRow, 1656907)).Trim() + lcSep
                                + Convert.ToString(ColumnNumber(loRow, 1656941)).Trim() + lcSep
                                + Convert.ToString(ColumnNumber(loRow, 461437) * ColumnNumber(loRow, 1656907)
                                    + (Column(loRow, 1656875) == ReadText(1656966) ? ColumnNumber(loRow, 1656941) : ColumnNumber(loRow, 1656941) * -1d)).Trim() + lcSep
                                + Column(loRow, 1656969) + lcSep + Column(loRow, 663079) + lcSep
                                + Column(loRow, 663699) + lcSep + Column(loRow, 663574) + lcSep
                                + Column(loRow, 1656988) + lcSep + Column(loRow, 1657007) + lcSep
                                + Column(loRow, 1657050) + lcSep + Column(loRow, 1657075));
                            break;
                        case 2:
                            // Layout 2 writes a different field list for each query shape, reading
                            // different columns in each.
                            if (tcSegment.Trim() == ReadText(1577022))
                            {
                                // Column 663574 is padded with leading zeros to seven characters
                                // and characters five to seven are kept. "12345" becomes "0012345"
                                // and yields "345", and "7" yields "007"; a value of eight or more
                                // characters keeps characters five to seven, not the last three.
                                // The financial year supplies its first four characters, and a
                                // shorter value throws into the catch.
                                loWriter.WriteLine(Column(loRow, 1657100) + lcSep + Column(loRow, 1656988) + lcSep
                                    + Column(loRow, 663079) + lcSep + ColumnRaw(loRow, 1656842) + lcSep
                                    + Column(loRow, 1657147) + lcSep
                                    + Column(loRow, 663574).PadLeft(7, '0').Substring(4, 3) + lcSep
                                    + loLdcommon.gcFinancialyear.Substring(0, 4) + lcSep
                                    + Column(loRow, 234560) + lcSep + PartyName(loRow, false) + lcSep
                                    + Column(loRow, 1657164) + lcSep + Column(loRow, 663338) + lcSep
                                    + Column(loRow, 1656875) + lcSep + Column(loRow, 461437) + lcSep
                                    + Column(loRow, 1656892) + lcSep + Column(loRow, 1656907) + lcSep
                                    + Column(loRow, 1657183) + lcSep + Column(loRow, 1656941) + lcSep
                                    + Column(loRow, 1657210) + lcSep + ColumnRaw(loRow, 1657239) + lcSep
                                    + ColumnRaw(loRow, 1657007) + lcSep + ColumnRaw(loRow, 1657280) + lcSep
                                    + ColumnRaw(loRow, 1657315) + lcSep + Column(loRow, 662947) + lcSep
                                    + Column(loRow, 1656741) + lcSep + Column(loRow, 1657050) + lcSep
                                    + Column(loRow, 1657075));
                            }
                            else
                            {
                                // Column 664105 is left-padded to two characters and only the
                                // first is kept, so "AB" gives "A" while "A" or empty gives a
                                // space. The flag field is text 1657352 when column 664128 is
                                // non-zero, else text 14005. The ratio of 461437 to 664082 is
                                // written only when the divisor is at least 1: 100 over 4 gives
                                // 25, while a divisor of 0 or 0.5 gives 0 with no division.
                                loWriter.WriteLine(Column(loRow, 234560) + lcSep + PartyName(loRow, false) + lcSep
                                    + ColumnRaw(loRow, 664153) + lcSep
                                    + Column(loRow, 664105).PadLeft(2, ' ').Substring(0, 1) + lcSep
                                    + Column(loRow, 664128) + lcSep
                                    + (ColumnNumber(loRow, 664128) != 0d ? ReadText(1657352) : ReadText(14005)) + lcSep
                                    + ColumnRaw(loRow, 1656842) + lcSep + Column(loRow, 1656875) + lcSep
                                    + Column(loRow, 1656892) + lcSep + Column(loRow, 1656907) + lcSep
                                    + Column(loRow, 461437) + ReadText(1657355) + Column(loRow, 1656941) + lcSep
                                    + Column(loRow, 1657210) + ReadText(1657362) + Column(loRow, 1657183) + lcSep
                                    + Convert.ToString(ColumnNumber(loRow, 664082) >= 1d ? ColumnNumber(loRow, 461437) / ColumnNumber(loRow, 664082) : 0d) + lcSep
                                    + Column(loRow, 1656741) + lcSep + Column(loRow, 1657050) + lcSep
                                    + Column(loRow, 1657075));
                            }
                            break;
                        case 3:
                            // A match of column 461411 with text 1656966 is coded 1; any other
                            // value, including empty, is coded 2.
                            int lnBuySell = Column(loRow, 461411) == ReadText(1656966) ? 1 : 2;
                            // The segment code follows the same test as the query shape, 1 for the
                            // first shape and 2 for the second.
                            int lnSegment = tcSegment.Trim() == ReadText(1577022) ? 1 : 2;
                            // The amount field adds columns 1657482 and 1657210 as doubles, so
                            // 12.5 and 2 give 14.5. Some field pairs are joined by texts 1657373
                            // and 1657565 instead of the separator, and the line ends with text
                            // 1657584.
                            loWriter.WriteLine(lnBuySell.ToString() + lcSep + lnSegment.ToString() + lcSep
                                + Column(loRow, 1656710) + ReadText(1657373) + Column(loRow, 1657378) + lcSep
                                + Column(loRow, 1656741) + lcSep + Column(loRow, 234560) + lcSep
                                + Column(loRow, 1656783) + lcSep + ColumnRaw(loRow, 1656821) + lcSep
                                + ColumnRaw(loRow, 1656842) + lcSep + Column(loRow, 663574) + lcSep
                                + Column(loRow, 1657147) + lcSep + Column(loRow, 1656875) + lcSep
                                + Column(loRow, 1657409) + lcSep + Column(loRow, 461437) + lcSep
                                + Column(loRow, 1656892) + lcSep + Column(loRow, 1656924) + lcSep
                                + Column(loRow, 1657426) + lcSep + Column(loRow, 1657455) + lcSep
                                + Convert.ToString(ColumnNumber(loRow, 1657482) + ColumnNumber(loRow, 1657210)).Trim()
                                + ReadText(1657373) + Column(loRow, 1657183) + lcSep
                                + Column(loRow, 1657517) + lcSep + Column(loRow, 1657050) + lcSep
                                + Column(loRow, 1657075) + lcSep + Column(loRow, 1657544) + ReadText(1657565)
                                + Column(loRow, 1656988) + ReadText(1657373) + Column(loRow, 1656941)
                                + ReadText(1657584));
                            break;
                        case 4:
                            // With tnExportTerminal exactly 1 the account field is column 1656741;
                            // any other value uses column 234560, in both segment layouts.
                            string lcAccount = tnExportTerminal == 1 ? Column(loRow, 1656741) : Column(loRow, 234560);
                            if (tcSegment.Trim() == ReadText(1577022))
                            {
                                // Columns 1657591 and 1656988 are written back to back with no
                                // separator, so they land in one field.
                                loWriter.WriteLine(Column(loRow, 1657100) + lcSep + Column(loRow, 1657591)
                                    + Column(loRow, 1656988) + lcSep + Column(loRow, 461411) + lcSep
                                    + ColumnRaw(loRow, 1656842) + lcSep + Column(loRow, 1657147) + lcSep
                                    + Column(loRow, 663574).PadLeft(7, '0').Substring(4, 3) + lcSep
                                    + loLdcommon.gcFinancialyear.Substring(0, 4) + lcSep
                                    + lcAccount + lcSep + Column(loRow, 1656783) + lcSep
                                    + Column(loRow, 1656821) + lcSep + Column(loRow, 1656800) + lcSep
                                    + Column(loRow, 1657164) + lcSep + Column(loRow, 663338) + lcSep
                                    + Column(loRow, 1656875) + lcSep + Column(loRow, 461437) + lcSep
                                    + Column(loRow, 1656892) + lcSep + Column(loRow, 1656907) + lcSep
                                    + Column(loRow, 1657183) + lcSep + Column(loRow, 1656941) + lcSep
                                    + Column(loRow, 1657210) + lcSep + ColumnRaw(loRow, 1657239) + lcSep
                                    + ColumnRaw(loRow, 1657007) + lcSep + ColumnRaw(loRow, 1657280) + lcSep
                                    + ColumnRaw(loRow, 1657315) + lcSep + Column(loRow, 1657050) + lcSep
                                    + Column(loRow, 1657075));
                            }
                            else
                            {
                                // Unlike layout 2, the party name here is checked after trimming,
                                // and the trailing column 1656741 written by layout 2 is left out.
                                loWriter.WriteLine(lcAccount + lcSep + PartyName(loRow, true) + lcSep
                                    + ColumnRaw(loRow, 664153) + lcSep
                                    + Column(loRow, 664105).PadLeft(2, ' ').Substring(0, 1) + lcSep
                                    + Column(loRow, 664128) + lcSep
                                    + (ColumnNumber(loRow, 664128) != 0d ? ReadText(1657352) : ReadText(14005)) + lcSep
                                    + ColumnRaw(loRow, 1656842) + lcSep + Column(loRow, 1656875) + lcSep
                                    + Column(loRow, 1656892) + lcSep + Column(loRow, 1656907) + lcSep
                                    + Column(loRow, 461437) + ReadText(1657355) + Column(loRow, 1656941) + lcSep
                                    + Column(loRow, 1657210) + ReadText(1657362) + Column(loRow, 1657183) + lcSep
                                    + Convert.ToString(ColumnNumber(loRow, 664082) >= 1d ? ColumnNumber(loRow, 461437) / ColumnNumber(loRow, 664082) : 0d) + lcSep
                                    + Column(loRow, 1657050) + lcSep + Column(loRow, 1657075));
                            }
                            break;
                    }
                }
                // Closing flushes the buffered lines; the out path is set only afterwards, so a
                // caller never receives a path whose write did not finish.
                loWriter.Close();
                tcOutputfile = lcOutputFile;

                // On success the connection is closed here; the finally block disposes it either
                // way.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return ldtResult;
            }
            catch (Exception ex)
            {
                // Any exception from query building, filling, folder or file writing, or row
                // formatting ends here; the caller gets null and the error is recorded through
                // ExceptionError.
                loLdcommon.ExceptionError(ex, ReadText(4495), ReadText(1656181));
                return null;
            }
            finally
            {
                // Runs after every return, including the precondition checks, so loLdcommon is
                // left with no adapter and a null gcConn; a second call needs a new connection
                // assigned first.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Fetches one piece of text by numeric id from Resources.StringDecoder; every SQL
        /// fragment, column name and literal in this class comes through it.
        /// </summary>
        private static string ReadText(int id) => Resources.StringDecoder.ReadResourceString(id);

        /// <summary>
        /// Appends the texts in the given order and reads a repeated id again each time, which the
        /// query lists rely on to reuse shared fragments; an empty id list gives an empty string.
        /// </summary>
        private static string ConcatTexts(params int[] ids)
        {
            StringBuilder loText = new StringBuilder();
            foreach (int id in ids)
            {
                loText.Append(ReadText(id));
            }
            return loText.ToString();
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal; null stays
        /// null.
        /// </summary>
        private static string EscapeSqlText(string value) => value?.Replace("'", "''");

        /// <summary>
        /// Looks up the column whose name is text id and trims its value; DBNull becomes an empty
        /// string, and a name not in the result throws ArgumentException.
        /// </summary>
        private static string Column(DataRow row, int id) => Convert.ToString(row[ReadText(id)]).Trim();

        /// <summary>
        /// Same as Column without trimming, so leading and trailing spaces are written as stored.
        /// </summary>
        private static string ColumnRaw(DataRow row, int id) => Convert.ToString(row[ReadText(id)]);

        private static double ColumnNumber(DataRow row, int id) => Convert.ToDouble(row[ReadText(id)]);

        /// <summary>
        /// Returns column 1656783 trimmed when it is present, else trimmed columns 1656800 and
        /// 1656821 joined with nothing between them. With trimBeforeCheck false, a whitespace-only
        /// name counts as present and yields an empty string; with true, it falls back to the two
        /// other columns.
        /// </summary>
        private static string PartyName(DataRow row, bool trimBeforeCheck)
        {
            string lcName = trimBeforeCheck ? Column(row, 1656783) : ColumnRaw(row, 1656783);
            return !string.IsNullOrEmpty(lcName) ? Column(row, 1656783) : Column(row, 1656800) + Column(row, 1656821);
        }
    }
}
