/*
 * Produces a client portfolio export in two steps. First it assembles one large SQL query from
 * text fragments returned by StringLookup.GetString and fills a DataTable from it. Then it writes
 * the rows to a delimited file and returns that file's path through tcOutputfile. The segment
 * flag, tnAngleselection, tnOnlynbfc and tnEntireproduct choose which fragments enter the query,
 * and tnAngleselection with the segment flag also chooses the layout of each output line. The
 * private helpers turn integer keys into SQL text or column names, and ReportError records
 * failures in gcErrormessage and the error log. On every exit Portfolioexport leaves
 * loLdcommon.gcConn disposed and null.
 */
using EncodedStrings;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {
        /// <summary>
        /// Returns the filled table and sets tcOutputfile on success; on any failure it returns
        /// null and leaves tcOutputfile null. Angle selections 1 to 4 each have a line layout, and
        /// any other value still runs the query but writes no data lines. A null tcSegment or
        /// tcFilepath throws on Trim and ends in the catch.
        /// </summary>
        public DataTable Portfolioexport(
          DateTime tdStartdate,
          DateTime tdEnddate,
          Cliole loLdcommon,
          string tcClientcode,
          string tcSegment,
          out string tcOutputfile,
          int tnAngleselection,
          string tcFilepath,
          int tnEntireproduct,
          string tcProductcode,
          int tnExportTerminal,
          int tnOnlynbfc)
        {
            // The same table is both filled from the query and returned to the caller once the
            // file has been written.
            var dataTable = new DataTable();
            var cmdtext = string.Empty;
            // The out parameter is set to null first, so every early return leaves it null. It
            // receives the path only after the file has been written and closed.
            tcOutputfile = null;
            try
            {
                // Here bitness is checked before connection state, the reverse of the order in the
                // other Clientlogin methods. Both failures return null with a looked-up message.
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(228);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }

                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(24);
                    return null;
                }

                // Firm number and financial year are escaped once and then reused at each point
                // where they are written into the query text.
                var firmNumber = EscapeSqlLiteral(loLdcommon.gcFirmnumber);
                var financialYear = EscapeSqlLiteral(loLdcommon.gcFinancialyear);
                var productFilter = string.Empty;
                // Each of the four table names places gcBranchcode between a looked-up prefix and
                // one shared looked-up suffix, so the query depends on the branch. The segment
                // path uses primaryTable and the other path uses alternateTable; both paths also
                // use joinTable and detailTable.
                var primaryTable = StringLookup.GetString(318050) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                var joinTable = StringLookup.GetString(1210750) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                var alternateTable = StringLookup.GetString(318089) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                var detailTable = StringLookup.GetString(587893) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                // isSegment compares the trimmed tcSegment with one looked-up value. It picks one
                // of the two query shapes below, and the output layouts for angle selections 2, 3
                // and 4.
                var isSegment = tcSegment.Trim() == StringLookup.GetString(1468337);
                if (isSegment)
                {
                    // When tnEntireproduct is 0, a product filter is built from the escaped
                    // product code, with one looked-up string replaced by another inside it. Any
                    // other value leaves productFilter empty, so no product condition reaches the
                    // query.
                    if (tnEntireproduct == 0)
                    {
                        productFilter = StringLookup.GetString(625238) + EscapeSqlLiteral(tcProductcode).Replace(StringLookup.GetString(31565), StringLookup.GetString(625289)) + StringLookup.GetString(382402);
                    }

                    // AppendText adds the fragments in the order the keys are given, and that
                    // order is the order of the resulting SQL, so moving or removing a key changes
                    // the statement.
                    cmdtext = AppendText(cmdtext, 1468362, 1468397, 1468480, 1468569, 1468672, 1468755, 1468838, 1468913, 1469002, 1469077, 1469180, 1469283, 1469390, 1469499, 1469608);
                    // Angle selection 3 takes a single fragment here, where the other selections
                    // take a longer run of fragments.
                    if (tnAngleselection == 3)
                    {
                        cmdtext = AppendText(cmdtext, 1469703);
                    }
                    else
                    {
                        cmdtext = AppendText(cmdtext, 1061889, 1469774, 1469950, 1470001, 1470135, 1470186, 1470404, 706871, 1470455, 1470506);
                    }

                    // The escaped firm number and financial year enter the first part of the query
                    // between fixed fragments.
                    cmdtext = cmdtext + StringLookup.GetString(1470583) + firmNumber + StringLookup.GetString(7743);
                    cmdtext = cmdtext + StringLookup.GetString(1470694) + financialYear + StringLookup.GetString(7743);
                    // Some keys repeat in this list. Each occurrence appends the same fragment
                    // again and forms part of the text.
                    cmdtext = AppendText(cmdtext,
                        1470805, 1470949, 1471089, 1471229, 1471373, 1471517, 1471685, 1471837, 1471977, 1472133,
                        1472285, 1472435, 1472583, 1472757, 1472911, 1473055, 1473225, 1473401, 1473545, 1473628,
                        1473739, 1473854, 1473971, 1474092, 1474213, 1474326, 1474447, 1474560, 1061889, 1474659,
                        1474772, 324471, 1474823, 1474874, 1474935, 1475018, 1475097, 1475172, 1475263, 1475352,
                        1475465, 1475576, 1475687, 1475802, 1475917, 1476030, 1476143, 1476252, 1476361, 1476474,
                        1476587, 1476700, 1476844, 1477008, 1477142, 1477302, 1477458, 1477614, 1477774, 1477934,
                        1478136, 1478177, 1478284, 1478341, 1478509, 1478687, 1478800, 1478976, 1479144, 1479322,
                        1479435, 1479611, 1043992, 1478284, 1478341, 1479666, 1478687, 1479834, 1478976, 1480000,
                        1479322, 1480168, 1479611, 1480334, 718128, 1480451, 653522, 1480564, 1480738, 1480922,
                        1481041, 1481223, 1481397, 1481581, 1481700, 654724, 332292, 653522, 1480564, 1481882,
                        1480922, 1482056, 1481223, 1482228, 1481581, 1482402, 654724, 1482574, 1477142, 1477302,
                        1477458, 1477614, 1477774, 1482708, 1482912, 1483124, 1483334, 1483500);
                    // Firm number and financial year appear again in later conditions, each
                    // wrapped by its own leading fragment and the shared closing fragment.
                    cmdtext = cmdtext + StringLookup.GetString(1483627) + firmNumber + StringLookup.GetString(893);
                    cmdtext = AppendText(cmdtext, 1483781, 1483943, 1484167);
                    cmdtext = cmdtext + StringLookup.GetString(1484288) + firmNumber + StringLookup.GetString(893);
                    cmdtext = AppendText(cmdtext, 1484359, 1484468, 1484569, 1484674, 1484810);
                    cmdtext = cmdtext + StringLookup.GetString(1484944) + financialYear + StringLookup.GetString(893);
                    cmdtext = AppendText(cmdtext, 1485037, 1485164, 1485300, 1485411);
                    // A tnOnlynbfc of 1 adds one fragment. Any other value adds the fragment that
                    // the non-segment path uses in the same position.
                    if (tnOnlynbfc == 1)
                    {
                        cmdtext = AppendText(cmdtext, 1485514);
                    }
                    else
                    {
                        cmdtext = AppendText(cmdtext, 1485593);
                    }

                    cmdtext = AppendText(cmdtext,
                        1485668, 1485777, 1485870, 1485985, 1486090, 1486195, 1486298, 1486405, 1486504, 1486597,
                        1486684, 1486775, 1486878, 1486973, 1487076, 1487169, 1487256);
                    // The first product filter is appended right after its leading fragment, and
                    // primaryTable and joinTable follow.
                    cmdtext = cmdtext + StringLookup.GetString(1487337) + productFilter;
                    cmdtext = cmdtext + StringLookup.GetString(1487408) + primaryTable + joinTable;
                    // Both dates are formatted with the same looked-up format string and closed by
                    // the same fragment. A client condition is added only when tcClientcode is
                    // non-empty, using the escaped code with one looked-up string replaced.
                    cmdtext = cmdtext + StringLookup.GetString(1487483) + tdStartdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                    cmdtext = cmdtext + StringLookup.GetString(1487564) + tdEnddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                    if (!string.IsNullOrEmpty(tcClientcode))
                    {
                        cmdtext = cmdtext + StringLookup.GetString(316843) + EscapeSqlLiteral(tcClientcode).Replace(StringLookup.GetString(31565), StringLookup.GetString(316888)) + StringLookup.GetString(26490);
                    }

                    cmdtext = AppendText(cmdtext, 1487645);
                    // productFilter is rebuilt from different fragments for the second part of the
                    // query. When tnEntireproduct is not 0 it stays empty.
                    if (tnEntireproduct == 0)
                    {
                        productFilter = StringLookup.GetString(595539) + EscapeSqlLiteral(tcProductcode).Replace(StringLookup.GetString(31565), StringLookup.GetString(595602)) + StringLookup.GetString(382402);
                    }

                    cmdtext = AppendText(cmdtext,
                        1487660, 1487693, 1487786, 1487877, 1487966, 1488059, 647633, 1488148, 1488468, 706871,
                        326128, 1488563, 604598, 1488642, 1488924, 706871, 326128, 1489017, 604598, 1489084,
                        1488924, 706871, 326128, 1489224, 604598, 1489293, 1488924, 706871, 326128, 1489427,
                        647633, 1489498, 1488468, 706871, 326128, 1489660, 604598, 1489727, 1488924, 706871,
                        326128, 1489861);
                    // For angle selection 3 and the others, this run differs only in its second
                    // fragment.
                    if (tnAngleselection == 3)
                    {
                        cmdtext = AppendText(cmdtext, 604598, 1489932, 1488468, 706871, 326128, 1490542);
                    }
                    else
                    {
                        cmdtext = AppendText(cmdtext, 604598, 1490613, 1488468, 706871, 326128, 1490542);
                    }

                    // The second part repeats the firm, date and client conditions against
                    // detailTable, then appends the rebuilt productFilter.
                    cmdtext = AppendText(cmdtext, 1491109);
                    cmdtext = cmdtext + StringLookup.GetString(1491194) + firmNumber + StringLookup.GetString(893);
                    cmdtext = cmdtext + StringLookup.GetString(1491265) + tdStartdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                    cmdtext = cmdtext + StringLookup.GetString(1491354) + tdEnddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                    cmdtext = cmdtext + StringLookup.GetString(1491443) + detailTable;
                    if (!string.IsNullOrEmpty(tcClientcode))
                    {
                        cmdtext = cmdtext + StringLookup.GetString(1491579) + EscapeSqlLiteral(tcClientcode).Replace(StringLookup.GetString(31565), StringLookup.GetString(1392283)) + StringLookup.GetString(26490);
                    }

                    cmdtext += productFilter;
                    // This long run closes the shared body of the segment query, and its repeated
                    // keys add identical fragments at each position.
                    cmdtext = AppendText(cmdtext,
                        1491636, 1491707, 1491776, 1491841, 1491906, 1491977, 1492004, 1492089, 1492178, 1492267,
                        1492338, 1492419, 1492496, 1492581, 1492666, 1492751, 1492832, 1492911, 1492992, 1493071,
                        1493148, 1493233, 1493371, 1493476, 1493569, 1493682, 1493799, 1493924, 1494054, 1494147,
                        1494232, 1494325, 1494410, 1494489, 1494566, 1494671, 1494746, 1494817, 1494898, 1494975,
                        1495056, 361352, 1495270, 1495369, 1495468, 1495595, 1495704, 1495767, 1495884, 1496009,
                        1496149, 1496309, 1496465, 723275, 1496595, 1496676, 1496751, 1496899, 1497041, 1497183,
                        1497329, 1497475, 613994, 717336, 654724, 361969, 334618, 1497621, 361352, 1495270,
                        1497682, 1497777, 1497902, 1495704, 1495767, 1498017, 1498138, 1498296, 1498478, 1498658,
                        688847, 1498814, 1498921, 1499028, 1499129, 1499289, 1499445, 1499601, 1499761, 1499921,
                        613994, 575886, 654724, 361969, 361934, 1500081, 361352, 1495270, 1500138, 1497777,
                        1497902, 1495704, 1495767, 1500235, 1500358, 1500518, 1500698, 1499028, 1499129, 1499289,
                        1499445, 1499601, 1499761, 1499921, 613994, 575886, 654724, 361969, 361934, 1500976,
                        361352, 1495270, 1501035, 1497777, 1497902, 1495704, 1495767, 1501134, 1501259, 1500518,
                        1500698, 1499028, 1499129, 1499289, 1499445, 1499601, 1499761, 1499921, 613994, 575886,
                        654724, 361969, 361934, 1501421, 361352, 1495270, 1501482, 1497777, 1497902, 1495704,
                        1495767, 1501581, 1501706, 1500518, 1500698, 1499028, 1499129, 1499289, 1499445, 1499601,
                        1499761, 1499921, 613994, 575886, 654724, 361969, 361934, 1501868, 361352, 1501935,
                        1502036, 1502143, 1502232, 1495704, 1495767, 1502345, 1502479, 1502637, 1502773, 1502878,
                        1503060, 685187, 1503226, 1503341, 1503446, 1503535, 1496899, 1497041, 1497183, 1497329,
                        1497475, 613994, 717336, 654724, 361969, 334618, 1503681, 361352, 1501935, 1503740,
                        1502143, 1502232, 1495704, 1495767, 1503835, 1503956, 1502637, 1502773, 1502878, 1503060,
                        685187, 1503226, 1503341, 1503446, 1503535, 1496899, 1497041, 1497183, 1497329, 1497475,
                        613994, 717336, 654724, 361969, 334618, 1504102, 1504161, 1504270, 1504383, 1504416,
                        1504489, 1504610, 1504729, 1504846, 1504967, 1505084, 1505123, 1505188, 1505249, 1505310,
                        1505375, 1505440, 1505509, 1505582);
                    // Angle selection 4 appends its own closing section, which includes one more
                    // firm-number condition. The other selections share a shorter section that
                    // varies again for angle 3.
                    if (tnAngleselection == 4)
                    {
                        cmdtext = AppendText(cmdtext,
                            1505655, 1505696, 1505789, 1505888, 1505979, 1506066, 1506145, 1506232, 1506319, 1506406,
                            1506489, 1506572, 1506647, 1506730, 1506809, 1506900, 1506987, 1507127, 1507234, 1507432,
                            1507634, 1507840, 1508054, 1508272, 1508351, 1508458, 1508553, 1508650, 1508755, 1508852,
                            1508945, 1509024, 1509218, 1509416, 1509505, 1509588, 1509707, 1509834, 1509953, 1510076,
                            1510199, 1510326, 1510466, 1510587, 1510638, 1510661, 1510722, 1510787, 1510848, 1510907,
                            1510962, 1511021, 1511080, 1511139, 1511196, 1511253, 1511306, 1511363, 1511418, 1511479,
                            1511538, 1511623, 1511692, 1511850, 1512010, 1512172, 1512338, 1512506, 1512561, 1512630,
                            1512693, 1512748, 1512805, 1512906, 1513015, 1513116, 1513213, 1513302, 1513409, 1513506,
                            1513603, 1513700, 1513793, 1513886, 1513979, 1514068, 1514169, 1514266, 1514416, 1514533,
                            1514654, 1514779, 1514909, 1515047, 1515189, 1515278, 1515395, 1515500, 1515597, 1515702,
                            1515799, 1515892, 1515981, 1516066, 1516155, 1516244, 1516337, 1516442, 1516555, 1516660,
                            1516769, 1516878, 1516991, 1517116, 1517225, 1517312, 1517373, 1517436, 1517507);
                        cmdtext = cmdtext + StringLookup.GetString(1517568) + firmNumber + StringLookup.GetString(893);
                        cmdtext = AppendText(cmdtext, 1517635, 1517746, 1517855);
                    }
                    else
                    {
                        cmdtext = AppendText(cmdtext,
                            1517966, 1505789, 1505888, 1505979, 1506066, 1513302, 1506145, 1506232, 1506319, 1506406,
                            1506489, 1506647, 1506730, 1506809, 1506900, 1506987, 1507127);
                        if (tnAngleselection == 3)
                        {
                            cmdtext = AppendText(cmdtext, 1518057, 1518215, 1518377, 1518543, 1518717);
                        }
                        else
                        {
                            cmdtext = AppendText(cmdtext, 1507234, 1507432, 1507634, 1507840, 1508054);
                        }

                        cmdtext = AppendText(cmdtext,
                            1508272, 1508351, 1508458, 1518895, 1518982, 1519077, 1519164, 1508945, 1519247, 1519322,
                            1519401, 1509505, 1519480, 1519589, 1519706, 1519815, 1519928, 1520041, 1520158, 1520288,
                            1520401, 1520512, 1510587);
                    }
                }
                else
                {
                    // The non-segment path follows the same steps as the segment path with its own
                    // fragments: productFilter, firm and year conditions, the tnOnlynbfc choice,
                    // alternateTable in place of primaryTable, and then a second part against
                    // detailTable.
                    if (tnEntireproduct == 0)
                    {
                        productFilter = StringLookup.GetString(986032) + EscapeSqlLiteral(tcProductcode).Replace(StringLookup.GetString(31565), StringLookup.GetString(986087)) + StringLookup.GetString(382402);
                    }

                    cmdtext = AppendText(cmdtext,
                        1468362, 712301, 1520627, 1468569, 661807, 712499, 712600, 1520724, 1520811, 1468913,
                        1520890, 1469608, 1469077, 663283, 1469283, 1469390, 661898, 1520969);
                    // The same leading and closing fragments as the segment path wrap the firm
                    // number and financial year here.
                    cmdtext = cmdtext + StringLookup.GetString(1470583) + firmNumber + StringLookup.GetString(7743);
                    cmdtext = cmdtext + StringLookup.GetString(1470694) + financialYear + StringLookup.GetString(7743);
                    cmdtext = AppendText(cmdtext,
                        1521030, 1521178, 1521322, 1521466, 1521614, 1521762, 1471685, 1471837, 1471977, 1521934,
                        1522090, 1522244, 1522396, 1472757, 1522566, 1473055, 1473225, 1473401, 1522714, 1473628,
                        1473739, 1473854, 1473971, 1522801, 1522918, 1523027, 1523144, 1523253, 1523340, 1523423,
                        1523502, 1475263, 1523597, 1523714, 1523829, 1523944, 1524063, 1524182, 1524301, 1524426,
                        1524549, 1524670, 1524787, 1524900, 1525013, 1067894, 1525130, 1068128, 1525247, 1525368,
                        1525489, 1525629, 1525789, 1525931, 1526095, 1526255, 1526415, 1526579, 1526743, 1526907,
                        1527077, 1527245, 1527411, 414815, 1527573, 1087247, 1527678, 1527894, 1528021, 1528203,
                        1528429, 1528609, 1527894, 1528021, 1528825, 1528429, 682070, 619140, 1529051, 235607,
                        1087247, 1527678, 1527894, 1529166, 1528203, 1529390, 1528609, 1527894, 1529612, 1528825,
                        1529836, 682070, 619140, 1530058, 1530161, 1530226, 1530263, 1530310, 1530423, 1530488,
                        1530712, 1530848, 1531038, 1531272, 1531460, 1530712, 1530848, 1531684, 1531272, 402371,
                        717336, 1531918, 332292, 1530423, 1530488, 1530712, 1532041, 1531038, 1532273, 1531460,
                        1530712, 1532503, 1531684, 1532735, 402371, 717336, 1532965, 1533076, 1533121, 1533194,
                        1533297, 1533396, 1533495, 1533598, 1533701, 1533804, 1533913, 1534020, 1534125, 1534222,
                        1534434, 1534624);
                    cmdtext = cmdtext + StringLookup.GetString(1534723) + firmNumber + StringLookup.GetString(893);
                    cmdtext = AppendText(cmdtext, 1534798, 1534911, 1535016, 1535156);
                    cmdtext = cmdtext + StringLookup.GetString(1484944) + financialYear + StringLookup.GetString(893);
                    cmdtext = AppendText(cmdtext, 1535294, 1535421, 1535557, 1535672, 1535779);
                    // A tnOnlynbfc of 1 adds a fragment specific to this path. Other values share
                    // the fragment the segment path uses.
                    if (tnOnlynbfc == 1)
                    {
                        cmdtext = AppendText(cmdtext, 1535862);
                    }
                    else
                    {
                        cmdtext = AppendText(cmdtext, 1485593);
                    }

                    // The first product filter goes straight after its leading fragment, before
                    // the column fragments and the table names.
                    cmdtext = cmdtext + StringLookup.GetString(1535937) + productFilter;
                    cmdtext = AppendText(cmdtext,
                        1536012, 1536125, 1536222, 1536333, 1536436, 1536533, 1536624, 1536719, 1536826, 1536925,
                        1537042, 1537151, 1537260, 1537367, 1537474);
                    // alternateTable takes the place of primaryTable, followed by the same
                    // joinTable.
                    cmdtext = cmdtext + StringLookup.GetString(1537565) + alternateTable + joinTable;
                    cmdtext = cmdtext + StringLookup.GetString(1537662) + tdStartdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                    cmdtext = cmdtext + StringLookup.GetString(1537747) + tdEnddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                    if (!string.IsNullOrEmpty(tcClientcode))
                    {
                        cmdtext = cmdtext + StringLookup.GetString(316747) + EscapeSqlLiteral(tcClientcode).Replace(StringLookup.GetString(31565), StringLookup.GetString(316796)) + StringLookup.GetString(26490);
                    }

                    cmdtext = AppendText(cmdtext, 1487645);
                    // The second-part filter is rebuilt from the same keys the segment path uses
                    // for its second part.
                    if (tnEntireproduct == 0)
                    {
                        productFilter = StringLookup.GetString(595539) + EscapeSqlLiteral(tcProductcode).Replace(StringLookup.GetString(31565), StringLookup.GetString(595602)) + StringLookup.GetString(382402);
                    }

                    cmdtext = AppendText(cmdtext,
                        1487660, 1487693, 1487786, 1537832, 1537935, 1487877, 1487966, 1488059, 1538034, 1488148,
                        1488468, 706871, 326128, 1538081, 1538166, 1488642, 1488924, 706871, 326128, 1538211,
                        1538166, 1490613, 1488468, 706871, 326128, 1538332, 1491109);
                    cmdtext = cmdtext + StringLookup.GetString(1491194) + firmNumber + StringLookup.GetString(893);
                    cmdtext = cmdtext + StringLookup.GetString(1491265) + tdStartdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                    cmdtext = cmdtext + StringLookup.GetString(1491354) + tdEnddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                    // detailTable is introduced by a fragment that differs from the segment
                    // path's, and the client and product conditions follow as before.
                    cmdtext = cmdtext + StringLookup.GetString(1538409) + detailTable;
                    if (!string.IsNullOrEmpty(tcClientcode))
                    {
                        cmdtext = cmdtext + StringLookup.GetString(1491579) + EscapeSqlLiteral(tcClientcode).Replace(StringLookup.GetString(31565), StringLookup.GetString(1392283)) + StringLookup.GetString(26490);
                    }

                    cmdtext += productFilter;
                    // This path has no branches on angle selection, so its closing text is the
                    // same for every angle.
                    cmdtext = AppendText(cmdtext,
                        1491636, 1491707, 1491776, 1491841, 1538543, 1538612, 1538689, 1487645, 1491977, 1538762,
                        1538853, 1492178, 1538950, 1492666, 1492419, 1492496, 1539035, 1539124, 1539217, 1539306,
                        1492832, 1492911, 1492992, 1493071, 1493148, 1493233, 1493371, 1493476, 1493569, 1493682,
                        1493799, 1493924, 1494054, 1494147, 1494232, 1494325, 1494410, 1494671, 1494746, 1494817,
                        1494898, 1494975, 1495056, 361352, 1495270, 1495369, 1539395, 1539527, 1495704, 1495767,
                        1495884, 1539624, 1500518, 1539776, 1540030, 1540121, 1540265, 1540405, 1540545, 1540689,
                        1540839, 1540987, 1541139, 1541289, 613994, 575886, 654724, 361969, 327724, 1541439,
                        361352, 1495270, 1497682, 1541500, 1541630, 1495704, 1495767, 1498017, 1541741, 1541893,
                        1542067, 1542337, 1542430, 1542580, 1542726, 1542872, 1543022, 1543178, 1543332, 1543490,
                        1543646, 613994, 717336, 654724, 361969, 322417, 1500081, 361352, 1501935, 1502036,
                        1543802, 1502232, 1495704, 1543893, 1502345, 1544085, 1544245, 1544383, 1540030, 1544653,
                        1544801, 1544945, 1545089, 1545237, 1545391, 1545543, 1545699, 1545853, 613994, 717336,
                        654724, 361969, 334618, 1503681, 1504161, 1504270, 1504383, 1504416, 1546007, 1546134,
                        1504729, 1504846, 1504967, 1546257, 1546389, 1505084, 1505123, 1505188, 1505249, 1505310,
                        1546516, 1505440, 1546587, 1546658, 1546731, 1505509, 1505582, 1517966, 1505789, 1505888,
                        1505979, 1506319, 1506066, 1506145, 1546802, 1546871, 1546966, 1547057, 1506489, 1506730,
                        1506647, 1506809, 1506900, 1513302, 1506987, 1507127, 1507234, 1507432, 1507634, 1507840,
                        1508054, 1508458, 1518895, 1518982, 1519077, 1519164, 1508945, 1519247, 1519322, 1519401,
                        1509505, 1519480, 1519589, 1519706, 1519815, 1520401, 1547235, 1547352, 1547441);
                }

                // The query has no bound parameters, because every value was written into the text
                // above. Fill runs it on the connection already confirmed open.
                loLdcommon.moDataadapter = new OracleDataAdapter(cmdtext, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(dataTable);
                string directoryName;
                // An empty or whitespace-only tcFilepath falls back to the temp path; otherwise
                // the given path is used after trimming.
                if (tcFilepath.Trim() == "")
                {
                    directoryName = Path.GetTempPath();
                }
                else
                {
                    directoryName = tcFilepath.Trim();
                }

                // A missing directory is created. If creation fails, the error is reported and
                // null is returned even though the query has already run.
                if (!Directory.Exists(directoryName))
                {
                    try
                    {
                        Directory.CreateDirectory(directoryName);
                    }
                    catch (Exception ex)
                    {
                        ReportError(loLdcommon, ex, MethodBase.GetCurrentMethod().Name);
                        return null;
                    }
                }

                // The file name joins the directory, a fixed fragment, the current local time in a
                // looked-up format, another fragment, the trimmed client code and a closing
                // fragment. Nothing else is inserted between the directory and the first fragment.
                var outputFile = string.Concat(new string[]
                {
                    directoryName,
                    StringLookup.GetString(1547527),
                    DateTime.Now.ToString(StringLookup.GetString(104027)),
                    StringLookup.GetString(152808),
                    (tcClientcode ?? string.Empty).Trim(),
                    StringLookup.GetString(1547550)
                });
                // StreamWriter(string) creates the file, or overwrites an existing file with the
                // same name.
                var streamWriter = new StreamWriter(outputFile);
                // Only angle selection 4 writes a header line before the data.
                if (tnAngleselection == 4)
                {
                    streamWriter.WriteLine(StringLookup.GetString(1547559));
                }

                // The same looked-up string serves as the field separator and as the text replaced
                // in the client and product codes.
                var separator = StringLookup.GetString(31565);
                // Writes one output line per table row, in row order. An empty table produces a
                // file holding only the angle 4 header, or nothing at all.
                for (var i = 0; i <= dataTable.Rows.Count - 1; i++)
                {
                    var row = dataTable.Rows[i];
                    switch (tnAngleselection)
                    {
                    // Angle 1 writes raw fields plus three computed amounts. For example, with
                    // column 354333 = 10 and 1548222 = 25.5 the product is 255; with 1548256 = 3
                    // the third amount is 258 when the 1548190 field equals the looked-up flag
                    // string, and 252 otherwise. When the 1548098 column is empty, the name falls
                    // back to two other fields joined together.
                    case 1:
                        streamWriter.WriteLine(string.Concat(new string[]
                        {
                            Field(row, 1548025),
                            separator,
                            Field(row, 1548056),
                            StringLookup.GetString(1548083),
                            !string.IsNullOrEmpty(Convert.ToString(row[StringLookup.GetString(1548098)])) ? Field(row, 1548098) : Field(row, 1548115) + Field(row, 1548136),
                            separator,
                            Value(row, 1548157),
                            separator,
                            Field(row, 1548190),
                            separator,
                            Field(row, 354333),
                            separator,
                            Field(row, 1548207),
                            separator,
                            Field(row, 1548222),
                            separator,
                            Field(row, 1548239),
                            separator,
                            Convert.ToString(Number(row, 354333) * Number(row, 1548222)).Trim(),
                            separator,
                            Convert.ToString(Number(row, 1548256)).Trim(),
                            separator,
                            Convert.ToString(Number(row, 354333) * Number(row, 1548222) + (Field(row, 1548190) == StringLookup.GetString(1548281) ? Number(row, 1548256) : Number(row, 1548256) * -1.0)).Trim(),
                            separator,
                            Field(row, 1548284),
                            separator,
                            Field(row, 583914),
                            separator,
                            Field(row, 584534),
                            separator,
                            Field(row, 584409),
                            separator,
                            Field(row, 1548303),
                            separator,
                            Field(row, 1548322),
                            separator,
                            Field(row, 1548365),
                            separator,
                            Field(row, 1548390)
                        }));
                        break;
                    // Angle 2 has separate layouts for segment and non-segment rows.
                    case 2:
                        if (isSegment)
                        {
                            // The 584409 field is padded with leading zeros to seven characters,
                            // and characters 5 to 7 are kept. For example, "12345" gives "345",
                            // "7" gives "007" and "123456789" gives "567". gcFinancialyear
                            // contributes its first four characters, so it must be at least four
                            // characters long.
                            streamWriter.WriteLine(string.Concat(new string[]
                            {
                                Field(row, 1548415),
                                separator,
                                Field(row, 1548303),
                                separator,
                                Field(row, 583914),
                                separator,
                                Value(row, 1548157),
                                separator,
                                Field(row, 1548462),
                                separator,
                                Field(row, 584409).PadLeft(7, '0').Substring(4, 3),
                                separator,
                                loLdcommon.gcFinancialyear.Substring(0, 4),
                                separator,
                                Field(row, 173241),
                                separator,
                                !string.IsNullOrEmpty(Convert.ToString(row[StringLookup.GetString(1548098)])) ? Field(row, 1548098) : Field(row, 1548115) + Field(row, 1548136),
                                separator,
                                Field(row, 1548479),
                                separator,
                                Field(row, 584173),
                                separator,
                                Field(row, 1548190),
                                separator,
                                Field(row, 354333),
                                separator,
                                Field(row, 1548207),
                                separator,
                                Field(row, 1548222),
                                separator,
                                Field(row, 1548498),
                                separator,
                                Field(row, 1548256),
                                separator,
                                Field(row, 1548525),
                                separator,
                                Value(row, 1548554),
                                separator,
                                Value(row, 1548322),
                                separator,
                                Value(row, 1548595),
                                separator,
                                Value(row, 1548630),
                                separator,
                                Field(row, 583782),
                                separator,
                                Field(row, 1548056),
                                separator,
                                Field(row, 1548365),
                                separator,
                                Field(row, 1548390)
                            }));
                        }
                        else
                        {
                            // The 584940 field is right-aligned in two characters and only the
                            // first is kept, so "AB" gives "A" and a single character gives a
                            // space. The ratio column divides 354333 by 584917 only when the
                            // divisor is at least 1; for example, 100 / 4 = 25, while a divisor of
                            // 0 or 0.5 gives 0.
                            streamWriter.WriteLine(string.Concat(new string[]
                            {
                                Field(row, 173241),
                                separator,
                                !string.IsNullOrEmpty(Convert.ToString(row[StringLookup.GetString(1548098)])) ? Field(row, 1548098) : Field(row, 1548115) + Field(row, 1548136),
                                separator,
                                Value(row, 584988),
                                separator,
                                Field(row, 584940).PadLeft(2, ' ').Substring(0, 1),
                                separator,
                                Field(row, 584963),
                                separator,
                                (Number(row, 584963) != 0.0) ? StringLookup.GetString(1548667) : StringLookup.GetString(10822),
                                separator,
                                Value(row, 1548157),
                                separator,
                                Field(row, 1548190),
                                separator,
                                Field(row, 1548207),
                                separator,
                                Field(row, 1548222),
                                separator,
                                Field(row, 354333),
                                StringLookup.GetString(1548670),
                                Field(row, 1548256),
                                separator,
                                Field(row, 1548525),
                                StringLookup.GetString(1548677),
                                Field(row, 1548498),
                                separator,
                                Convert.ToString((Number(row, 584917) >= 1.0) ? (Number(row, 354333) / Number(row, 584917)) : 0.0),
                                separator,
                                Field(row, 1548056),
                                separator,
                                Field(row, 1548365),
                                separator,
                                Field(row, 1548390)
                            }));
                        }

                        break;
                    case 3:
                        // num3 is 1 when the 354307 field equals the flag string used by angle 1,
                        // and 2 otherwise. num4 is 1 for segment exports and 2 otherwise.
                        var num3 = (Field(row, 354307) == StringLookup.GetString(1548281)) ? 1 : 2;
                        var num4 = isSegment ? 1 : 2;
                        // Angle 3 uses one layout for both export kinds, which differ only through
                        // num4. The 1548136 column is written untrimmed, and one column is the sum
                        // of 1548797 and 1548525; for example, 2.5 + 1 = 3.5.
                        streamWriter.WriteLine(string.Concat(new string[]
                        {
                            num3.ToString(),
                            separator,
                            num4.ToString(),
                            separator,
                            Field(row, 1548025),
                            StringLookup.GetString(1548688),
                            Field(row, 1548693),
                            separator,
                            Field(row, 1548056),
                            separator,
                            Field(row, 173241),
                            separator,
                            Field(row, 1548098),
                            separator,
                            Convert.ToString(row[StringLookup.GetString(1548136)]),
                            separator,
                            Value(row, 1548157),
                            separator,
                            Field(row, 584409),
                            separator,
                            Field(row, 1548462),
                            separator,
                            Field(row, 1548190),
                            separator,
                            Field(row, 1548724),
                            separator,
                            Field(row, 354333),
                            separator,
                            Field(row, 1548207),
                            separator,
                            Field(row, 1548239),
                            separator,
                            Field(row, 1548741),
                            separator,
                            Field(row, 1548770),
                            separator,
                            Convert.ToString(Number(row, 1548797) + Number(row, 1548525)).Trim(),
                            StringLookup.GetString(1548688),
                            Field(row, 1548498),
                            separator,
                            Field(row, 1548832),
                            separator,
                            Field(row, 1548365),
                            separator,
                            Field(row, 1548390),
                            separator,
                            Field(row, 1548859),
                            StringLookup.GetString(1548880),
                            Field(row, 1548303),
                            StringLookup.GetString(1548688),
                            Field(row, 1548256),
                            StringLookup.GetString(1548899)
                        }));
                        break;
                    // Angle 4 follows the angle 2 layouts with some differences. A
                    // tnExportTerminal of 1 writes the 1548056 field in place of 173241, and the
                    // segment layout writes the name parts as separate columns.
                    case 4:
                        if (isSegment)
                        {
                            streamWriter.WriteLine(string.Concat(new string[]
                            {
                                Field(row, 1548415),
                                separator,
                                Field(row, 1548906),
                                Field(row, 1548303),
                                separator,
                                Field(row, 354307),
                                separator,
                                Value(row, 1548157),
                                separator,
                                Field(row, 1548462),
                                separator,
                                Field(row, 584409).PadLeft(7, '0').Substring(4, 3),
                                separator,
                                loLdcommon.gcFinancialyear.Substring(0, 4),
                                separator,
                                (tnExportTerminal == 1) ? Field(row, 1548056) : Field(row, 173241),
                                separator,
                                Field(row, 1548098),
                                separator,
                                Field(row, 1548136),
                                separator,
                                Field(row, 1548115),
                                separator,
                                Field(row, 1548479),
                                separator,
                                Field(row, 584173),
                                separator,
                                Field(row, 1548190),
                                separator,
                                Field(row, 354333),
                                separator,
                                Field(row, 1548207),
                                separator,
                                Field(row, 1548222),
                                separator,
                                Field(row, 1548498),
                                separator,
                                Field(row, 1548256),
                                separator,
                                Field(row, 1548525),
                                separator,
                                Value(row, 1548554),
                                separator,
                                Value(row, 1548322),
                                separator,
                                Value(row, 1548595),
                                separator,
                                Value(row, 1548630),
                                separator,
                                Field(row, 1548365),
                                separator,
                                Field(row, 1548390)
                            }));
                        }
                        else
                        {
                            // The name fallback here tests the trimmed field, while angle 2 tests
                            // the raw value, so a name made only of spaces falls back here but not
                            // there.
                            streamWriter.WriteLine(string.Concat(new string[]
                            {
                                (tnExportTerminal == 1) ? Field(row, 1548056) : Field(row, 173241),
                                separator,
                                !string.IsNullOrEmpty(Field(row, 1548098)) ? Field(row, 1548098) : Field(row, 1548115) + Field(row, 1548136),
                                separator,
                                Value(row, 584988),
                                separator,
                                Field(row, 584940).PadLeft(2, ' ').Substring(0, 1),
                                separator,
                                Field(row, 584963),
                                separator,
                                (Number(row, 584963) != 0.0) ? StringLookup.GetString(1548667) : StringLookup.GetString(10822),
                                separator,
                                Value(row, 1548157),
                                separator,
                                Field(row, 1548190),
                                separator,
                                Field(row, 1548207),
                                separator,
                                Field(row, 1548222),
                                separator,
                                Field(row, 354333),
                                StringLookup.GetString(1548670),
                                Field(row, 1548256),
                                separator,
                                Field(row, 1548525),
                                StringLookup.GetString(1548677),
                                Field(row, 1548498),
                                separator,
                                Convert.ToString((Number(row, 584917) >= 1.0) ? (Number(row, 354333) / Number(row, 584917)) : 0.0),
                                separator,
                                Field(row, 1548365),
                                separator,
                                Field(row, 1548390)
                            }));
                        }

                        break;
                    }
                }

                // The writer is closed before tcOutputfile is set, so the path is handed out only
                // for a completed, flushed file.
                if (streamWriter != null)
                {
                    streamWriter.Close();
                }

                tcOutputfile = outputFile;
                if (streamWriter != null)
                {
                    streamWriter.Dispose();
                }

                streamWriter = null;
                // The connection is closed here and disposed again in finally.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                return dataTable;
            }
            catch (Exception ex2)
            {
                // Any exception from building the query, Fill, file creation or writing ends here.
                // The error is recorded, null is returned, and tcOutputfile stays null.
                ReportError(loLdcommon, ex2, MethodBase.GetCurrentMethod().Name);
                return null;
            }
            finally
            {
                // Runs on every exit, including the early returns. The adapter and connection are
                // disposed and cleared, so the caller must supply a new gcConn for the next call.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Returns text followed by the looked-up string for each key, in order; for example,
        /// AppendText(t, a, b) gives t + GetString(a) + GetString(b). With no keys the text comes
        /// back unchanged, and a null text starts as empty.
        /// </summary>
        private static string AppendText(string text, params int[] keys)
        {
            var builder = new StringBuilder(text);
            foreach (var key in keys)
            {
                builder.Append(StringLookup.GetString(key));
            }

            return builder.ToString();
        }

        /// <summary>
        /// Doubles each apostrophe so the value stays within one quoted SQL literal; for example,
        /// AB'C becomes AB''C. A null value stays null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// The column name comes from StringLookup. Convert.ToString turns DBNull into an empty
        /// string, and the result is trimmed.
        /// </summary>
        private static string Field(DataRow row, int key)
        {
            return Convert.ToString(row[StringLookup.GetString(key)]).Trim();
        }

        /// <summary>
        /// Works like Field without the trim, so leading and trailing spaces in the column value
        /// are kept.
        /// </summary>
        private static string Value(DataRow row, int key)
        {
            return row[StringLookup.GetString(key)].ToString();
        }

        private static double Number(DataRow row, int key)
        {
            return Convert.ToDouble(row[StringLookup.GetString(key)]);
        }

        /// <summary>
        /// Builds gcErrormessage from the exception message, the method name and a line number,
        /// closes an open connection, and writes the error log.
        /// </summary>
        private static void ReportError(Cliole loLdcommon, Exception ex, string methodName)
        {
            var num = 0;
            // A line number is parsed only when the looked-up pattern occurs past the start of the
            // stack trace. Parsing skips six characters from where the marker starts and reads the
            // leading digits; with no digits, num stays 0.
            if (Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)) && Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
            {
                int.TryParse(Regex.Match(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6), @"^\d+").Value, out num);
            }

            // The message is built from three looked-up fragments placed around the exception
            // message, methodName and the parsed number.
            loLdcommon.gcErrormessage = StringLookup.GetString(42274) + ex.Message + Environment.NewLine + StringLookup.GetString(42321) + methodName + StringLookup.GetString(42340) + num.ToString();
            if (loLdcommon.gcConn.State == ConnectionState.Open)
            {
                loLdcommon.gcConn.Close();
            }

            // The log entry is labelled with a fixed looked-up string, while methodName appears
            // only inside gcErrormessage.
            loLdcommon.WriteToErrorLog(StringLookup.GetString(1547496), ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
        }
    }
}
