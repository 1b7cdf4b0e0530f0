/*
 * Builds one long Oracle SQL query from numbered text fragments fetched through
 * StringLookup.GetString, splices in firm, branch, financial-year, client-filter and date values,
 * and runs it through an OracleDataAdapter into a DataTable. Joinstrings fetches a run of
 * fragments and concatenates them in argument order, so the order of keys and of the concatenation
 * steps defines the SQL text. State is shared through the Cliole argument: its open connection is
 * read at the start, its adapter field holds the adapter until the finally block disposes it, and
 * its message field reports either the row count or the error. Each return path leaves that
 * connection disposed and the field set to null, so each call needs a freshly opened connection.
 */
using BLL;
using System;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using Oracle.ManagedDataAccess.Client;
using clientlevel;
using EncodedStrings;
namespace clientlevel.Thinclientlevel
{
    /// <summary>
    /// The class derives from BLL.BllDisposable; the method here keeps no state of its own and
    /// works entirely through the Cliole object passed in.
    /// </summary>
    public class Clientlogin : BLL.BllDisposable
    {
		/// <summary>
		/// Returns the filled DataTable, or null when the connection is not open, when a 32-bit
		/// process runs on a 64-bit OS, or when any step throws; the reason is left in
		/// loLdcommon.gcErrormessage. The query text is shaped by the dates, tnMarkethistory,
		/// tcClientfilter, and the firm number, branch code and financial year held on loLdcommon.
		/// </summary>
		public DataTable Portfolioposition(System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, string tcBackend, string tcMainstring, string tcSubstring, string tcClientfilter,int tnMarkethistory ,System.DateTime tdMarketdate,string tcFirmfilter,Cliole loLdcommon, string tcScripfilter)
            {
            string lcSqlstring = string.Empty;
            try
            {
              
                // The connection must already be open, since this method never opens it. Even on
                // this early return the finally block disposes it and sets loLdcommon.gcConn to
                // null.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    // Message wording comes from StringLookup, as do nearly all texts in this
                    // method, so it is changed in the lookup and not here.
                    loLdcommon.gcErrormessage = StringLookup.GetString(24);
                    return null;
                }
                // On a 64-bit OS a 32-bit process is turned away with a message before any SQL is
                // built. On a 32-bit OS the check is skipped and the method goes on.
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

                lcSqlstring = string.Empty;

                // Four shared fragments are used throughout: a format string passed to
                // DateTime.ToString for each date, the text that follows most dates, the text
                // appended after each spliced firm number, branch code or client filter, and the
                // separator placed between blocks.
                string lcDateformat = StringLookup.GetString(90250);
                string lcDateclose = StringLookup.GetString(41112);
                string lcClose = StringLookup.GetString(893);
                string lcSeparator = StringLookup.GetString(6143);

                // Blocks b to f each wrap the branch code between a distinct lookup prefix and
                // lcClose. They are built once and spliced into several segments below, so
                // changing one changes every segment that uses it.
                string lcBlockb = StringLookup.GetString(466326) + loLdcommon.gcBranchcode + lcClose;
                string lcBlockc = StringLookup.GetString(1210791) + loLdcommon.gcBranchcode + lcClose;
                string lcBlockd = StringLookup.GetString(466365) + loLdcommon.gcBranchcode + lcClose;
                string lcBlocke = StringLookup.GetString(318089) + loLdcommon.gcBranchcode + lcClose;
                string lcBlockf = StringLookup.GetString(587893) + loLdcommon.gcBranchcode + lcClose;
                // Doubles each single quote in the client filter, the SQL way of writing a quote
                // inside a text literal; null stays null and then concatenates as empty text. From
                // here on, the changed value is also what the error log receives.
                tcClientfilter = tcClientfilter?.Replace("'", "''");
                // Blocks g to m splice the client filter, and all but block i also the branch
                // code, between their own lookup texts. For example, a filter AB'C is spliced as
                // AB''C.
                string lcBlockg = StringLookup.GetString(836820) + tcClientfilter + StringLookup.GetString(836863) + loLdcommon.gcBranchcode + lcClose;
                string lcBlockh = StringLookup.GetString(837000) + tcClientfilter + StringLookup.GetString(837047) + loLdcommon.gcBranchcode + lcClose;
                string lcBlocki = StringLookup.GetString(836904) + tcClientfilter + lcClose;
                string lcBlockj = StringLookup.GetString(837200) + tcClientfilter + StringLookup.GetString(837243) + loLdcommon.gcBranchcode + lcClose;
                string lcBlockk = StringLookup.GetString(1210834) + tcClientfilter + StringLookup.GetString(1210881) + loLdcommon.gcBranchcode + lcClose;
                string lcBlockl = StringLookup.GetString(837284) + tcClientfilter + StringLookup.GetString(837327) + loLdcommon.gcBranchcode + lcClose;
                string lcBlockm = StringLookup.GetString(837092) + tcClientfilter + StringLookup.GetString(837147) + loLdcommon.gcBranchcode + lcClose;

                // The statement is appended in a fixed order. Each segment pairs a run of
                // fragments with a firm-number clause, one or more blocks and a date clause, so
                // reordering any statement changes the SQL text.
                lcSqlstring += Joinstrings(1210926, 1210975, 1211066, 1211187, 1211278, 1211365, 1211466, 1211567);
                lcSqlstring = lcSqlstring + StringLookup.GetString(1211626) + loLdcommon.gcFirmnumber + lcClose;
                lcSqlstring = lcSqlstring + lcSeparator + lcBlockb + lcSeparator + lcBlockj;
                // Dates enter the SQL as text formatted by lcDateformat; this first group of
                // segments filters on tdStartdate.
                lcSqlstring = lcSqlstring + StringLookup.GetString(1211701) + tdStartdate.ToString(lcDateformat) + lcDateclose;
                lcSqlstring += Joinstrings(1211788, 1211948, 1212041, 1212094, 1212278, 1212458, 1212531, 1212628, 1212695,
                    1212760, 1212831, 1212872, 1212957, 1213072, 1213159, 1213240, 1213337, 1213438);
                // Where block e follows block g, one lookup text inside it is swapped for another.
                // The same swap recurs wherever this pairing appears, while the later segments
                // that use block e take it unchanged.
                lcSqlstring = lcSqlstring + StringLookup.GetString(1213497) + loLdcommon.gcFirmnumber + lcClose + lcBlockg + lcSeparator
                    + lcBlocke.Replace(StringLookup.GetString(587944), StringLookup.GetString(588023));
                lcSqlstring = lcSqlstring + StringLookup.GetString(1213570) + tdStartdate.ToString(lcDateformat) + lcDateclose;
                lcSqlstring += Joinstrings(1213653, 1213758, 1213839, 1213906, 1214003, 1115341, 1214070, 1212831, 1214139,
                    1214224, 1214339, 1214424, 1214505, 1214600, 1214695);
                lcSqlstring = lcSqlstring + StringLookup.GetString(1214754) + loLdcommon.gcFirmnumber + lcClose + lcBlockl + lcSeparator + lcBlockd;
                lcSqlstring = lcSqlstring + StringLookup.GetString(1214827) + tdStartdate.ToString(lcDateformat) + lcDateclose;
                lcSqlstring += Joinstrings(1214910, 1214993, 1215082, 1215238, 1215305, 1215402, 1215471, 1215536, 1212831,
                    1215605, 1215702, 1215803, 1215904, 1215971, 1216080, 1216268);
                lcSqlstring = lcSqlstring + StringLookup.GetString(1216333) + loLdcommon.gcFirmnumber + lcClose + lcBlocki;
                lcSqlstring = lcSqlstring + StringLookup.GetString(1216412) + tdStartdate.ToString(lcDateformat) + lcDateclose;
                // Keys repeat within this run, and Joinstrings emits the fragment again each time.
                // The duplicated keys are part of the text and are not to be collapsed.
                lcSqlstring += Joinstrings(1216503, 1216679, 1216726, 1216811, 1216900, 1216985, 1217066, 1217151, 1217232,
                    1217498, 1217972, 1218414, 1218858, 1219106, 1219354, 1219417, 1219446, 1219531, 886104, 1219618,
                    399976, 1219707, 525890, 1219802, 1219932, 526149, 1220086, 1220183, 1220248, 1220343, 1220410,
                    1220568, 500021, 1220724, 1220183, 1220831, 888405, 1220910, 897064, 1221003, 402037, 1221096,
                    1221232, 883574, 1221386, 1221489, 1221552, 402037, 1221651, 1221807, 889441, 1221967, 1221489,
                    1222078, 1222183, 1222248, 1222378, 1222520, 1222650, 1222810, 1222885, 1222984, 1223015, 1223104,
                    604249, 1223219, 1223324, 250561, 399976, 1223405, 604249, 1223219, 1223478, 250561, 399976,
                    1223593, 604249, 1223670, 1223324, 250561, 399976, 1223777, 604249, 1223670, 1223478, 250561,
                    399976, 1223852, 1223931);
                lcSqlstring = lcSqlstring + StringLookup.GetString(1223978) + loLdcommon.gcFirmnumber + lcClose + lcBlockj + lcSeparator + lcBlockb;
                // From here, segments take both tdStartdate and tdEnddate, each through its own
                // lookup prefix.
                lcSqlstring = lcSqlstring + StringLookup.GetString(1224051) + tdStartdate.ToString(lcDateformat) + lcDateclose;
                lcSqlstring = lcSqlstring + StringLookup.GetString(1224136) + tdEnddate.ToString(lcDateformat) + lcDateclose;
                lcSqlstring += Joinstrings(1224221, 1224296, 1224436, 1224513, 1224590, 1224667, 1224744, 1224823, 1224900,
                    1224977, 1225054, 1225131, 1224900, 1225208, 1225285, 1225316, 1225373, 380982, 933344, 1225454,
                    1225569, 1225664, 1225798, 1225859, 1225924);
                lcSqlstring = lcSqlstring + StringLookup.GetString(1213497) + loLdcommon.gcFirmnumber + lcClose + lcBlockg + lcSeparator
                    + lcBlocke.Replace(StringLookup.GetString(587944), StringLookup.GetString(588023));
                lcSqlstring = lcSqlstring + StringLookup.GetString(1225971) + tdStartdate.ToString(lcDateformat) + lcDateclose;
                lcSqlstring = lcSqlstring + StringLookup.GetString(1226056) + tdEnddate.ToString(lcDateformat) + lcDateclose;
                lcSqlstring += Joinstrings(1226141, 1226216, 1226317, 1225285, 1226388, 1226445, 770700, 1226526, 1226545,
                    1226638, 1226727, 1226822, 1226925, 1227024, 1227129, 1227182, 1227223, 1227298, 1227373, 1227404,
                    1227493, 604249, 1227608, 1227713, 250561, 399976, 1227794, 604249, 1227608, 1227869, 250561,
                    399976, 1227984, 604249, 1228063, 1227713, 250561, 399976, 1228170, 604249, 1228063, 1227869,
                    250561, 399976, 1228247, 1228328);
                lcSqlstring = lcSqlstring + StringLookup.GetString(1214754) + loLdcommon.gcFirmnumber + lcClose + lcBlockl + lcSeparator + lcBlockd;
                lcSqlstring = lcSqlstring + StringLookup.GetString(1228375) + tdStartdate.ToString(lcDateformat) + lcDateclose;
                lcSqlstring = lcSqlstring + StringLookup.GetString(1228460) + tdEnddate.ToString(lcDateformat) + lcDateclose;
                lcSqlstring += Joinstrings(1228545, 1228685, 1228760, 1228837, 1228914, 1228991, 1229068, 1229147, 1229224,
                    1229301, 1229382, 1229445, 543458, 933344, 1225454, 1229532, 1229629, 1229765, 1229828, 1229895);
                lcSqlstring = lcSqlstring + StringLookup.GetString(1213497) + loLdcommon.gcFirmnumber + lcClose + lcBlockg + lcSeparator
                    + lcBlocke.Replace(StringLookup.GetString(587944), StringLookup.GetString(588023));
                lcSqlstring = lcSqlstring + StringLookup.GetString(1225971) + tdStartdate.ToString(lcDateformat) + lcDateclose;
                lcSqlstring = lcSqlstring + StringLookup.GetString(1226056) + tdEnddate.ToString(lcDateformat) + lcDateclose;
                lcSqlstring += Joinstrings(1229942, 1226216, 1226317, 1230017, 1230080, 1230167, 1230180, 1230199, 1230292,
                    1230381, 1230480, 1230587, 1230690, 1230799, 1227182, 1230852, 1230927, 1231002, 1231025, 1231124,
                    1231223, 1231330, 1231484);
                lcSqlstring = lcSqlstring + StringLookup.GetString(1231557) + loLdcommon.gcFirmnumber + lcClose;
                lcSqlstring = lcSqlstring + lcBlockm + lcBlockf;
                lcSqlstring = lcSqlstring + StringLookup.GetString(1231646) + tdStartdate.ToString(lcDateformat) + lcDateclose;
                lcSqlstring = lcSqlstring + StringLookup.GetString(1231743) + tdEnddate.ToString(lcDateformat) + lcDateclose;
                lcSqlstring += Joinstrings(1231840, 1232042, 1232119, 1232200, 1232219, 1232310, 971148, 1232468, 651638,
                    339623, 339672, 1232567, 971148, 1232468, 1232642, 339623, 339672, 1232763, 971148, 1232842,
                    651638, 339623, 339672, 1232941, 971148, 1232842, 1232642, 339623, 339672, 1233018, 1233097);
                lcSqlstring = lcSqlstring + StringLookup.GetString(1233184) + loLdcommon.gcFirmnumber + lcClose + lcBlockh + lcSeparator + lcBlocke;
                lcSqlstring += Joinstrings(1233261, 1233340, 1233463, 1233540, 1233653);
                lcSqlstring = lcSqlstring + StringLookup.GetString(1233760) + tdStartdate.ToString(lcDateformat) + lcDateclose;
                lcSqlstring = lcSqlstring + StringLookup.GetString(1233847) + tdEnddate.ToString(lcDateformat) + lcDateclose;
                lcSqlstring += Joinstrings(1233934, 1018760, 1233963, 1234093, 1232219, 1234114, 651457, 1234274, 1044483,
                    1234381, 1234506, 1234583, 1234729, 1234820, 1234972, 1235108, 1235290, 1235403, 1235583, 1235731,
                    735412, 1235820, 1235939, 1236157, 1236230, 1234506, 1234583, 1236355, 1234820, 1234972, 688663,
                    419258, 1234972, 688954, 1236448, 735412, 1235820, 1235939, 1236157, 673315, 706871, 1236539,
                    1236596, 1236653, 1236821, 1237105, 1237383, 1237597, 1237865, 1238041, 1238287, 1238455, 1238639,
                    1238877, 1239053, 1239259, 1239547, 1239769, 1240061, 1240259, 1240543, 1240628);
                // This date is followed by a different closing fragment instead of lcDateclose.
                lcSqlstring = lcSqlstring + StringLookup.GetString(1240806) + tdStartdate.ToString(lcDateformat) + StringLookup.GetString(836050);
                lcSqlstring += StringLookup.GetString(1240883);
                lcSqlstring = lcSqlstring + StringLookup.GetString(1240996) + loLdcommon.gcFirmnumber + lcClose + lcBlockh + lcSeparator + lcBlocke;
                lcSqlstring = lcSqlstring + StringLookup.GetString(1241063) + tdStartdate.ToString(lcDateformat) + lcDateclose;
                lcSqlstring = lcSqlstring + StringLookup.GetString(1241140) + tdEnddate.ToString(lcDateformat) + lcDateclose;
                lcSqlstring += Joinstrings(1241217, 1241320);
                lcSqlstring = lcSqlstring + StringLookup.GetString(1241415) + tdEnddate.ToString(lcDateformat) + lcDateclose;
                // A second group largely repeats the opening segments, with the same fragments,
                // firm clauses and blocks, but uses tdEnddate where the first group used
                // tdStartdate. Edits to a shared key affect both groups, since they fetch the same
                // fragment.
                lcSqlstring += Joinstrings(1241496, 1241559, 1241693, 1210975, 1211066, 1211187, 1211278, 1211365, 1211466, 1211567);
                lcSqlstring = lcSqlstring + StringLookup.GetString(1211626) + loLdcommon.gcFirmnumber + lcClose;
                lcSqlstring = lcSqlstring + lcSeparator + lcBlockb + lcSeparator + lcBlockj;
                lcSqlstring = lcSqlstring + StringLookup.GetString(1241740) + tdEnddate.ToString(lcDateformat) + lcDateclose;
                lcSqlstring += Joinstrings(1211788, 1211948, 1212041, 1212094, 1212278, 1212458, 1212531, 1212628, 1212695,
                    1212760, 1212831, 1212872, 1212957, 1213072, 1213159, 1213240, 1213337, 1213438);
                lcSqlstring = lcSqlstring + StringLookup.GetString(1213497) + loLdcommon.gcFirmnumber + lcClose + lcBlockg + lcSeparator
                    + lcBlocke.Replace(StringLookup.GetString(587944), StringLookup.GetString(588023));
                lcSqlstring = lcSqlstring + StringLookup.GetString(1226056) + tdEnddate.ToString(lcDateformat) + lcDateclose;
                lcSqlstring += Joinstrings(1241829, 1213758, 1213839, 1213906, 1214003, 1115341, 1214070, 1212831, 1214139,
                    1214224, 1214339, 1214424, 1214505, 1214600, 1214695);
                lcSqlstring = lcSqlstring + StringLookup.GetString(1214754) + loLdcommon.gcFirmnumber + lcClose + lcBlockl + lcSeparator + lcBlockd;
                lcSqlstring = lcSqlstring + StringLookup.GetString(1228460) + tdEnddate.ToString(lcDateformat) + lcDateclose;
                lcSqlstring += Joinstrings(1214910, 1214993, 1215082, 1215238, 1215305, 1215402, 1215471, 1215536, 1212831,
                    1241940, 1242031, 1242152, 1242243, 1242330, 1242431, 1242532);
                lcSqlstring = lcSqlstring + StringLookup.GetString(1211626) + loLdcommon.gcFirmnumber + lcClose;
                lcSqlstring = lcSqlstring + lcSeparator + lcBlockb + lcSeparator + lcBlockj;
                lcSqlstring += StringLookup.GetString(1242591);
                lcSqlstring = lcSqlstring + StringLookup.GetString(1241740) + tdEnddate.ToString(lcDateformat) + lcDateclose;
                lcSqlstring += Joinstrings(1242674, 1242814, 1242954, 1243090, 1243163, 1243266, 1243339, 1243410, 1212831,
                    1243485, 1243580, 1243705, 1243800, 1243891, 1243996, 1244101);
                // Blocks c and k appear only in this segment.
                lcSqlstring = lcSqlstring + StringLookup.GetString(1244168) + loLdcommon.gcFirmnumber + lcClose;
                lcSqlstring = lcSqlstring + lcSeparator + lcBlockc + lcSeparator + lcBlockk;
                lcSqlstring += StringLookup.GetString(1244241);
                lcSqlstring = lcSqlstring + StringLookup.GetString(1244322) + tdEnddate.ToString(lcDateformat) + lcDateclose;
                lcSqlstring += Joinstrings(1244405, 1244543, 1244681, 1244815, 1244892, 1244999, 1245076, 1245151, 1212831,
                    1215605, 1215702, 1215803, 1215904, 1215971, 1216080, 1216268);
                lcSqlstring = lcSqlstring + StringLookup.GetString(1216333) + loLdcommon.gcFirmnumber + lcClose + lcBlocki;
                lcSqlstring = lcSqlstring + StringLookup.GetString(1245230) + tdEnddate.ToString(lcDateformat) + lcDateclose;
                lcSqlstring += Joinstrings(1216503, 1245323, 1216726, 1216811, 1216900, 1216985, 1217066, 1217151, 1217232,
                    1217498, 1217972, 1218414, 1218858, 1219106, 1245370, 1245439, 1245460, 1245545, 568359, 1245632,
                    568623, 1245723, 525067, 1245814, 1245944, 1246092, 1246159, 525487, 1246250, 525067, 1246341,
                    1246495, 525339, 1246647, 525487, 1246750, 1246825, 1246874, 399976, 1246967, 542845, 1247060,
                    1247194, 543123, 1247346, 543275, 1247441, 542845, 1247534, 1247690, 543123, 1247844, 526287,
                    1247949, 1248056, 1248121, 1248253, 1248397, 1248529, 1248691, 1248770, 1248867, 1249033, 1249337,
                    374090, 1249625, 1250005, 1250199, 1250505, 1250647, 1250955, 1251105, 1251407, 1251539, 1251841,
                    1251973, 1252042, 1252147, 1252252, 1252311, 1252430, 744956, 1120247, 1252572, 1252661, 1252813,
                    1252252, 1252977, 1253143, 744956, 1120247, 1253385, 1253478, 1253591, 1252252, 1253712, 1253821,
                    744956, 1120247, 1253946, 1254043, 1254156, 1252252, 1254277, 1254400, 744956, 1120247, 1254554,
                    1254649, 1254766, 1252252, 1254891, 1255002, 744956, 1120247, 1255132, 1255237, 1255354, 1252252,
                    1255479, 1255590, 744956, 1120247, 1255720, 1255815, 1255936, 1252252, 1256066, 1256179, 744956,
                    1120247, 1256313, 1256418, 1256527, 1256624, 1256733, 1256830, 1256964, 1252252, 1257100, 1257258,
                    1257474, 1257541, 1257612, 1257705, 1257839, 1252252, 1257975, 1258129, 744956, 1120247, 1258345,
                    1258440, 1258549, 1252252, 1258666, 1258773, 744956, 1120247, 1258894, 1258993, 1259068, 1259141,
                    1259262, 609806, 609885, 1259398, 1259507, 1259683, 1259831, 1259930, 1260027, 1260173, 1260333,
                    1260436, 1260543, 1260644, 1260765, 1260923, 1261083, 1261198, 1261289, 1261495, 1261637, 1261779,
                    1261878, 1262038, 1262196, 1262303, 1262469, 1262613, 1262757, 1262850, 1262891, 1262960, 1263071,
                    1263178, 1263247, 1263409, 1263565, 1263634, 1263830, 1264018, 1264087, 1264313, 1264525, 1264594,
                    1264846, 1265090, 1265159, 1265441, 1265713);
                // The firm number and then the financial year from loLdcommon are spliced in
                // before the market-history choice.
                lcSqlstring = lcSqlstring + StringLookup.GetString(1265792) + loLdcommon.gcFirmnumber + lcClose;
                lcSqlstring += Joinstrings(1265879, 1266203, 1266351, 1266709, 1266834, 1266897, 1267057, 1267241, 1267405,
                    1267569, 1267767);
                lcSqlstring = lcSqlstring + StringLookup.GetString(1267915) + loLdcommon.gcFirmnumber + lcClose;
                lcSqlstring = lcSqlstring + StringLookup.GetString(562356) + loLdcommon.gcFinancialyear + lcClose;
                lcSqlstring += Joinstrings(1268057, 1268191);
                // A tnMarkethistory of 0 takes one fragment path and ignores tdMarketdate. Any
                // other value, such as 1, takes a different opening fragment and adds tdMarketdate
                // as a date clause; both paths share the firm clause and the fragment after it.
                if (tnMarkethistory == 0)
                {
                    lcSqlstring += StringLookup.GetString(763542);
                    lcSqlstring = lcSqlstring + StringLookup.GetString(1268246) + loLdcommon.gcFirmnumber + lcClose;
                    lcSqlstring += StringLookup.GetString(1268337);
                }
                else
                {
                    lcSqlstring += StringLookup.GetString(1268629);
                    lcSqlstring = lcSqlstring + StringLookup.GetString(1268246) + loLdcommon.gcFirmnumber + lcClose;
                    lcSqlstring += StringLookup.GetString(1268337);
                    lcSqlstring = lcSqlstring + StringLookup.GetString(1268734) + tdMarketdate.ToString(lcDateformat) + lcDateclose;
                }
                lcSqlstring += Joinstrings(465310, 1268831, 361352, 1269079, 1269445, 1269625, 1269917, 1270044, 1270338,
                    1270474, 1270762, 1270879, 1271167, 1271284);

                // The adapter is kept on loLdcommon so the finally block can dispose it, whatever
                // path the method leaves by.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlstring, loLdcommon.gcConn);

                DataTable rs = new DataTable();
                // Fill runs the query on the open connection and loads the result columns and rows
                // into rs.
                int lnRowcount = loLdcommon.moDataadapter.Fill(rs);
                // Success also writes the message field: a lookup prefix followed by the row
                // count. A caller reading it after 42 rows sees that prefix and 42.
                loLdcommon.gcErrormessage = StringLookup.GetString(6065) + rs.Rows.Count.ToString();
                // The connection is closed here before returning, and the finally block then
                // disposes it.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                lcSqlstring = null;
                return rs;
            }
            catch (Exception ex)
            {
                // The line number stays 0 unless the lookup pattern matches the stack trace past
                // its first character. In that case, the first run of digits found six characters
                // past the second lookup text is parsed, and TryParse leaves 0 if no digits
                // follow.
                int ln_Lineno = 0;
                if (Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        int.TryParse(Regex.Match(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6), @"\d+").Value, out ln_Lineno);
                    }
                }
                // The message joins the exception text, a newline, the method name from reflection
                // (Portfolioposition) and the line number, each after its own lookup label.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + ex.Message + System.Environment.NewLine + StringLookup.GetString(42321) + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + ln_Lineno.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The log call gets the firm number and the client filter. If the failure came
                // after the quote doubling, it is that doubled form that is logged.
                loLdcommon.WriteToErrorLog(StringLookup.GetString(1271307), ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, tcClientfilter);
                // Null is returned here as on the early exits, so callers tell failure from
                // success by null and read the cause in gcErrormessage.
                return null;
            }
            finally
            {
                // This block runs on every return, so each call leaves loLdcommon without a
                // connection and the next caller must set up and open a new gcConn. The adapter is
                // null-checked because the early returns reach here before any adapter is
                // assigned.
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
        /// Fetches each key's fragment in argument order and concatenates them. No keys give an
        /// empty string, and a run with the same key twice yields that fragment twice.
        /// </summary>
        private static string Joinstrings(params int[] taKeys)
        {
            string lcResult = string.Empty;
            foreach (int lnKey in taKeys)
            {
                lcResult += StringLookup.GetString(lnKey);
            }
            return lcResult;
        }
    }
}
