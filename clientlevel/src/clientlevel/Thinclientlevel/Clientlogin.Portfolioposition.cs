/*
 * Builds one long Oracle query from text fragments read by numeric id through StringDecoder, binds
 * seven parameters by name, and fills a DataTable through the connection and adapter held on the
 * passed Cliole object. Control runs from a connection-state check and a process-bitness check,
 * through query assembly with the AppendResourceLines helper, to parameter binding and a single
 * Fill. Outcome text goes to loLdcommon.gcErrormessage or to ExceptionError, and null is returned
 * on the early exits and on any exception. Whatever happens, the finally block disposes and clears
 * loLdcommon's adapter and connection, so the caller must supply a fresh open connection before
 * the next call.
 */
using System;
using System.Data;
using System.Text;
using Oracle.ManagedDataAccess.Client;
using Resources;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {
        /// <summary>Returns the portfolio position details as a DataTable.</summary>
        public DataTable Portfolioposition(DateTime tdStartdate, DateTime tdEnddate,
            int tnIgnorefirmnumber, int tnAngleselection, string tcBackend, string tcMainstring,
            string tcSubstring, string tcClientcode, int tnMarkethistory, DateTime tdMarketdate,
            string tcFirmfilter, Cliole loLdcommon, string tcScripfilter)
        {
            // Every exit, including the two early returns, passes through the finally block below,
            // so the connection is disposed on all paths.
            try
            {
                // A connection that is not open is refused without any attempt to reopen it. A
                // null gcConn throws here and ends in the catch block instead.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }
                // Only a 32-bit process on a 64-bit OS is rejected; on a 32-bit OS this check is
                // skipped and the query proceeds.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }

                // Stays empty until the builder is turned into text just before the adapter is
                // created.
                string querySQL = string.Empty;
                // Several of these fragments are spliced in at more than one point below, so
                // changing one of these resources changes every place that uses it.
                string queryPart1 = StringDecoder.ReadResourceString(1313325);
                string queryPart2 = StringDecoder.ReadResourceString(1313390);
                string queryPart3 = StringDecoder.ReadResourceString(915744);
                string queryPart4 = StringDecoder.ReadResourceString(667080);
                string queryPart5 = StringDecoder.ReadResourceString(667244);
                string queryPart6 = StringDecoder.ReadResourceString(917831);
                string queryPart7 = StringDecoder.ReadResourceString(918107);
                string queryPart8 = StringDecoder.ReadResourceString(1313459);
                string queryPart9 = StringDecoder.ReadResourceString(918247);
                string queryPart10 = StringDecoder.ReadResourceString(1313534);
                string queryPart11 = StringDecoder.ReadResourceString(918379);
                string queryPart12 = StringDecoder.ReadResourceString(1313674);
                // Placed between fragments that are joined into a single appended line. The same
                // id is passed as the first argument to ExceptionError in the catch block.
                string separator = StringDecoder.ReadResourceString(4495);
                // Built once and appended at four points. The prefix, queryPart6, separator and
                // queryPart4 are joined, with every occurrence of one resource text in queryPart4
                // swapped for another; if the search text is absent, queryPart4 goes in unchanged.
                // The plain queryPart4 is still used later on its own.
                string replacedPart4 = StringDecoder.ReadResourceString(1316480) + queryPart6 + separator
                    + queryPart4.Replace(StringDecoder.ReadResourceString(667321), StringDecoder.ReadResourceString(667400));

                // Every fragment ends with a line break from AppendLine, so the order of the calls
                // below is exactly the order of the query text.
                StringBuilder queryBuilder = new StringBuilder();
                AppendResourceLines(queryBuilder, 1313830, 1313879, 1313970, 1314091, 1314182, 1314269, 1314370, 1314471, 1314530);
                // The queryPart1 and queryPart9 pair appears here and again later in reverse
                // order, each time joined by separator.
                queryBuilder.AppendLine(separator + queryPart1 + separator + queryPart9);
                AppendResourceLines(queryBuilder, 1314631, 1314771, 1314931, 1315024, 1315077, 1315261, 1315441, 1315514, 1315611,
                    1315678, 1315743, 1315814, 1315855, 1315940, 1316055, 1316142, 1316223, 1316320, 1316421);
                queryBuilder.AppendLine(replacedPart4);
                AppendResourceLines(queryBuilder, 1316579, 1316715, 1316820, 1316901, 1316968, 1317065, 1216953, 1317132, 1315814,
                    1317201, 1317286, 1317401, 1317486, 1317567, 1317662, 1317757);
                queryBuilder.AppendLine(StringDecoder.ReadResourceString(1317816) + queryPart11 + separator + queryPart3);
                AppendResourceLines(queryBuilder, 1317915, 1318051, 1318134, 1318223, 1318379, 1318446, 1318543, 1318612, 1318677,
                    1315814, 1318746, 1318843, 1318944, 1319045, 1319112, 1319221, 1319409);
                // The same prefix followed by queryPart8 is appended again further down, so both
                // copies change together if either resource changes.
                queryBuilder.AppendLine(StringDecoder.ReadResourceString(1319474) + queryPart8);
                AppendResourceLines(queryBuilder, 1319579, 1319723, 1319899, 1319946, 1320031, 1320120, 1320205, 1320286, 1320371,
                    1320452, 1320718, 1321192, 1321634, 1322078, 1322326, 1322574, 1322637, 1322666, 1322751, 967812,
                    1322838, 508102, 1322927, 604962, 1323022, 1323152, 605221, 1323306, 1323403, 1323468, 1323563,
                    1323630, 1323788, 579093, 1323944, 1323403, 1324051, 970113, 1324130, 978772, 1324223, 510163,
                    1324316, 1324452, 965256, 1324606, 1324709, 1324772, 510163, 1324871, 1325027, 971149, 1325187,
                    1324709, 1325298, 1325403, 1325468, 1325598, 1325740, 1325870, 1326030, 1326105, 1326204, 1326235,
                    1326324, 672829, 1326439, 1326544, 353595, 508102, 1326625, 672829, 1326439, 1326698, 353595,
                    508102, 1326813, 672829, 1326890, 1326544, 353595, 508102, 1326997, 672829, 1326890, 1326698,
                    353595, 508102, 1327072, 1327151);
                queryBuilder.AppendLine(StringDecoder.ReadResourceString(1327198) + queryPart9 + separator + queryPart1);
                AppendResourceLines(queryBuilder, 1327297, 1327435, 1327569, 1327644, 1327784, 1327861, 1327938, 1328015, 1328092,
                    1328171, 1328248, 1328325, 1328402, 1328479, 1328248, 1328556, 1328633, 1328664, 1328721, 488634,
                    1015211, 1328802, 1328917, 1329012, 1329146, 1329207, 1329272);
                queryBuilder.AppendLine(replacedPart4);
                AppendResourceLines(queryBuilder, 1329319, 1329457, 1329591, 1329666, 1329767, 1328633, 1329838, 1329895, 850743,
                    1329976, 1329995, 1330088, 1330177, 1330272, 1330375, 1330474, 1330579, 1330632, 1330673, 1330748,
                    1330823, 1330854, 1330943, 672829, 1331058, 1331163, 353595, 508102, 1331244, 672829, 1331058,
                    1331319, 353595, 508102, 1331434, 672829, 1331513, 1331163, 353595, 508102, 1331620, 672829,
                    1331513, 1331319, 353595, 508102, 1331697, 1331778);
                queryBuilder.AppendLine(StringDecoder.ReadResourceString(1317816) + queryPart11 + separator + queryPart3);
                AppendResourceLines(queryBuilder, 1331825, 1331963, 1332097, 1332237, 1332312, 1332389, 1332466, 1332543, 1332620,
                    1332699, 1332776, 1332853, 1332934, 1332997, 622623, 1015211, 1328802, 1333084, 1333181, 1333317,
                    1333380, 1333447);
                queryBuilder.AppendLine(replacedPart4);
                AppendResourceLines(queryBuilder, 1329319, 1329457, 1333494, 1329666, 1329767, 1333569, 1333632, 1333719, 1333732,
                    1333751, 1333844, 1333933, 1334032, 1334139, 1334242, 1334351, 1330632, 1334404, 1334479, 1334554,
                    1334577, 1334676, 1334775, 1334882, 1335036, 1335109);
                // These two fragments are joined directly with no separator between them, unlike
                // most other joined lines.
                queryBuilder.AppendLine(queryPart12 + queryPart5);
                AppendResourceLines(queryBuilder, 1335224, 1335374, 1335520, 1335722, 1335799, 1335880, 1335899, 1335990, 1053072,
                    1336148, 725866, 446727, 446776, 1336247, 1053072, 1336148, 1336322, 446727, 446776, 1336443,
                    1053072, 1336522, 725866, 446727, 446776, 1336621, 1053072, 1336522, 1336322, 446727, 446776,
                    1336698, 1336777);
                // Uses the unmodified queryPart4, not replacedPart4, here and in the next joined
                // line.
                queryBuilder.AppendLine(StringDecoder.ReadResourceString(1336864) + queryPart7 + separator + queryPart4);
                AppendResourceLines(queryBuilder, 1336967, 1337046, 1337169, 1337246, 1337359, 1337466, 1337606, 1337742, 1102532,
                    1337771, 1337901, 1335899, 1337922, 725685, 1338082, 1137017, 1338189, 1338314, 1338391, 1338537,
                    1338628, 1338780, 1338916, 1339098, 1339211, 1339391, 1339539, 815395, 1339628, 1339747, 1339965,
                    1340038, 1338314, 1338391, 1340163, 1338628, 1338780, 768568, 527765, 1338780, 768859, 1340256,
                    815395, 1339628, 1339747, 1339965, 753220, 786776, 1340347, 1340404, 1340461, 1340629, 1340913,
                    1341191, 1341405, 1341673, 1341849, 1342095, 1342263, 1342447, 1342685, 1342861, 1343067, 1343355,
                    1343577, 1343869, 1344067, 1344351, 1344436, 1344614, 1344748);
                queryBuilder.AppendLine(StringDecoder.ReadResourceString(1344861) + queryPart7 + separator + queryPart4);
                // From here the opening sequence of appends repeats with only the leading ids of
                // each list changed, so edits to the shared resources affect both copies.
                AppendResourceLines(queryBuilder, 1344954, 1345084, 1345209, 1345312, 1345407, 1345537, 1345600, 1345734, 1313879,
                    1313970, 1314091, 1314182, 1314269, 1314370, 1314471, 1314530);
                queryBuilder.AppendLine(separator + queryPart1 + separator + queryPart9);
                AppendResourceLines(queryBuilder, 1345781, 1314771, 1314931, 1315024, 1315077, 1315261, 1315441, 1315514, 1315611,
                    1315678, 1315743, 1315814, 1315855, 1315940, 1316055, 1316142, 1316223, 1316320, 1316421);
                queryBuilder.AppendLine(replacedPart4);
                AppendResourceLines(queryBuilder, 1329457, 1345919, 1316820, 1316901, 1316968, 1317065, 1216953, 1317132, 1315814,
                    1317201, 1317286, 1317401, 1317486, 1317567, 1317662, 1317757);
                queryBuilder.AppendLine(StringDecoder.ReadResourceString(1317816) + queryPart11 + separator + queryPart3);
                AppendResourceLines(queryBuilder, 1331963, 1318051, 1318134, 1318223, 1318379, 1318446, 1318543, 1318612, 1318677,
                    1315814, 1346030, 1346121, 1346242, 1346333, 1346420, 1346521, 1346622, 1314530);
                queryBuilder.AppendLine(separator + queryPart1 + separator + queryPart9);
                AppendResourceLines(queryBuilder, 1346681, 1345781, 1346764, 1346904, 1347044, 1347180, 1347253, 1347356, 1347429,
                    1347500, 1315814, 1347575, 1347670, 1347795, 1347890, 1347981, 1348086, 1348191, 1348258);
                queryBuilder.AppendLine(separator + queryPart2 + separator + queryPart10);
                AppendResourceLines(queryBuilder, 1348357, 1348438, 1348570, 1348708, 1348846, 1348980, 1349057, 1349164, 1349241,
                    1349316, 1315814, 1318746, 1318843, 1318944, 1319045, 1319112, 1319221, 1319409);
                queryBuilder.AppendLine(StringDecoder.ReadResourceString(1319474) + queryPart8);
                AppendResourceLines(queryBuilder, 1349395, 1319723, 1349537, 1319946, 1320031, 1320120, 1320205, 1320286, 1320371,
                    1320452, 1320718, 1321192, 1321634, 1322078, 1322326, 1349584, 1349653, 1349674, 1349759, 647524,
                    1349846, 647788, 1349937, 604139, 1350028, 1350158, 1350306, 1350373, 604559, 1350464, 604139,
                    1350555, 1350709, 604411, 1350861, 604559, 1350964, 1351039, 1351088, 508102, 1351181, 622010,
                    1351274, 1351408, 622288, 1351560, 622440, 1351655, 622010, 1351748, 1351904, 622288, 1352058,
                    605359, 1352163, 1352270, 1352335, 1352467, 1352611, 1352743, 1352905, 1352984, 1353081, 1353247,
                    1353551, 481613, 1353839, 1354219, 1354413, 1354719, 1354861, 1355169, 1355319, 1355621, 1355753,
                    1356055, 1356187, 1356256, 1356361, 1356466, 1356525, 1356644, 824939, 1222143, 1356786, 1356875,
                    1357027, 1356466, 1357191, 1357357, 824939, 1222143, 1357599, 1357692, 1357805, 1356466, 1357926,
                    1358035, 824939, 1222143, 1358160, 1358257, 1358370, 1356466, 1358491, 1358614, 824939, 1222143,
                    1358768, 1358863, 1358980, 1356466, 1359105, 1359216, 824939, 1222143, 1359346, 1359451, 1359568,
                    1356466, 1359693, 1359804, 824939, 1222143, 1359934, 1360029, 1360150, 1356466, 1360280, 1360393,
                    824939, 1222143, 1360527, 1360632, 1360741, 1360838, 1360947, 1361044, 1361178, 1356466, 1361314,
                    1361472, 1361688, 1361755, 1361826, 1361919, 1362053, 1356466, 1362189, 1362343, 824939, 1222143,
                    1362559, 1362654, 1362763, 1356466, 1362880, 1362987, 824939, 1222143, 1363108, 1363207, 1363282,
                    1363355, 1363476, 678386, 678465, 1363612, 1363721, 1363897, 1364045, 1364144, 1364241, 1364387,
                    1180749, 1180852, 1364547, 1364648, 1364769, 1364927, 1365087, 1365202, 1365293, 1365499, 1365641,
                    1365783, 1365882, 1366042, 1366200, 1366307, 1366473, 1366617, 1366761, 1366854, 1366895, 1366964,
                    1367075, 1367182, 1367251, 1367413, 1367569, 1367638, 1367834, 1368022, 1368091, 1368317, 1368529,
                    1368598, 1368850, 1369094, 1369163, 1369445, 1369717, 1369796, 1369909, 1370233, 1370381, 1370739,
                    1370864, 1370927, 1371087, 1371271, 1371435, 1371599, 1371797, 1371945, 1372113, 1372279, 1372413);
                // Only zero selects the shorter tail; any other value, negative included, takes
                // the longer one. Both tails share the middle two ids, and the longer one adds a
                // different leading id and one more at the end.
                if (tnMarkethistory == 0)
                {
                    AppendResourceLines(queryBuilder, 843525, 1372468, 1372585);
                }
                else
                {
                    AppendResourceLines(queryBuilder, 1372877, 1372468, 1372585, 1372982);
                }
                // This closing sequence is appended whichever tail was chosen above.
                AppendResourceLines(queryBuilder, 544562, 1373134, 468856, 1373382, 1373748, 1373928, 1374220, 1374347, 1374641,
                    1374777, 1375065, 1375182, 1375470, 1375587);
                querySQL = queryBuilder.ToString();

                // Stored on loLdcommon rather than in a local so the finally block can dispose it
                // even if Fill throws.
                loLdcommon.moDataadapter = new OracleDataAdapter(querySQL, loLdcommon.gcConn);
                // With name binding, parameters are matched by name; without it ODP.NET binds by
                // position in the order they are added.
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                // The three dates are passed as formatted text rather than as date values, so the
                // query receives strings in this resource-defined format.
                string dateFormat = StringDecoder.ReadResourceString(116866);
                // Each parameter is fixed-length character data, size 10 except the branch
                // parameter, which is 4.
                OracleParameter firmParameter = new OracleParameter(StringDecoder.ReadResourceString(498303), OracleDbType.Char, 10);
                OracleParameter startDateParameter = new OracleParameter(StringDecoder.ReadResourceString(498328), OracleDbType.Char, 10);
                OracleParameter endDateParameter = new OracleParameter(StringDecoder.ReadResourceString(498351), OracleDbType.Char, 10);
                OracleParameter clientParameter = new OracleParameter(StringDecoder.ReadResourceString(876507), OracleDbType.Char, 10);
                OracleParameter branchParameter = new OracleParameter(StringDecoder.ReadResourceString(498401), OracleDbType.Char, 4);
                OracleParameter marketDateParameter = new OracleParameter(StringDecoder.ReadResourceString(876532), OracleDbType.Char, 10);
                OracleParameter yearParameter = new OracleParameter(StringDecoder.ReadResourceString(876557), OracleDbType.Char, 10);
                // Firm number, branch code and financial year come from loLdcommon's fields, while
                // the dates and tcClientcode come from the arguments as given.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(firmParameter).Value = loLdcommon.gcFirmnumber;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(startDateParameter).Value = tdStartdate.ToString(dateFormat);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(endDateParameter).Value = tdEnddate.ToString(dateFormat);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(clientParameter).Value = tcClientcode;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(branchParameter).Value = loLdcommon.gcBranchcode;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(marketDateParameter).Value = tdMarketdate.ToString(dateFormat);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(yearParameter).Value = loLdcommon.gcFinancialyear;

                DataTable resultTable = new DataTable();
                // Fill adds the result rows and builds the columns from the result schema. Because
                // the connection was already open, Fill leaves it open, which is why it is closed
                // explicitly below.
                loLdcommon.moDataadapter.Fill(resultTable);
                // These explicit disposals run only on the success path; if Fill throws, they are
                // skipped.
                firmParameter.Dispose();
                startDateParameter.Dispose();
                endDateParameter.Dispose();
                clientParameter.Dispose();
                branchParameter.Dispose();
                marketDateParameter.Dispose();
                yearParameter.Dispose();

                // gcErrormessage also carries the success text: a resource prefix followed by the
                // row count, so 25 rows gives the prefix then 25.
                loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(5998) + resultTable.Rows.Count.ToString();
                // The finally block disposes the connection anyway, so this close only ends the
                // session before the return.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // A table with zero rows is still a success. A null return means failure, with
                // details in gcErrormessage or reported through ExceptionError.
                return resultTable;
            }
            catch (Exception ex)
            {
                // Any exception from query building, binding or Fill is handed to ExceptionError
                // with two resource strings, and null is returned after the finally block runs.
                loLdcommon.ExceptionError(ex, StringDecoder.ReadResourceString(4495), StringDecoder.ReadResourceString(1375610));
                return null;
            }
            finally
            {
                // The null-conditional call lets the finally block run even on early returns. If
                // no adapter was created in this call, whatever moDataadapter already held is
                // disposed instead.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                // Clearing the reference after disposal means a later call with the same Cliole
                // fails at the state check until a new connection is assigned.
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Appends the text for each id as its own line, in argument order. An id that appears
        /// twice is read and appended twice, and an empty list appends nothing.
        /// </summary>
        private static void AppendResourceLines(StringBuilder builder, params int[] resourceIds)
        {
            foreach (int resourceId in resourceIds)
            {
                builder.AppendLine(StringDecoder.ReadResourceString(resourceId));
            }
        }
    }
}
