/*
 * Builds one long Oracle query from text fragments that StringLookup returns by numeric id, runs
 * it through a data adapter stored on the shared Cliole object, and returns the rows or null.
 * Shortagedeliveries first checks the connection, the process bitness, four required filter
 * strings and a criteria/angle combination. It then appends fragments section by section:
 * tnAngleselection, tcFirmfilter and the client, scrip and product filters decide which fragments
 * and caller text go in at each point. Appendparts does the plain in-order concatenation of fixed
 * fragment lists. On every path, the finally block disposes loLdcommon.moDataadapter and gcConn
 * and sets both to null.
 */
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Text.RegularExpressions;
using System.Reflection;
using clientlevel.Ole;
using BLL;
using EncodedStrings;

namespace clientlevel.Thinclientlevel
{
    /// <summary>
    /// Holds no fields of its own. All connection, adapter and error-message state used here lives
    /// on the Cliole object the caller passes in.
    /// </summary>
    public class Clientlogin : BllDisposable
    {
        /// <summary>
        /// Every failure returns null and leaves the reason in loLdcommon.gcErrormessage. Success
        /// returns a table built from the filled rows. Because of the finally block, loLdcommon
        /// needs a new open connection before any later call, whatever the outcome.
        /// </summary>
        public DataTable Shortagedeliveries(int tnAngleselection, int tnDatasessionid, string tcBackend, string tcMainstring,string tcSubstring, int tnOnlymismatch, string tcShortagecriteria,string tcExchangecode, string tcBooktypecode, int tnStartsettlement, string tcNodelfilter, string tcPhysicalfilter, string tcDematfilter, Cliole loLdcommon,string tcSettlementfilter, string tcClientfilter, string tcScripfilter, string tcFirmfilter, string tcProductfilter)
        {
            // Declared outside the try so the catch can hand the partly built query to
            // WriteToErrorLog. It is still null when the failure comes before the first fragment
            // is assigned.
            string lcSql = null;

            try
            {
                // A connection that is not open returns null without a Close call, but the finally
                // block still disposes it.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(24);
                    return null;
                }

                // Only a 32-bit process on a 64-bit OS is rejected. A 32-bit OS skips the check,
                // and a 64-bit process falls through the empty branch.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess)
                    {

                    }
                    else
                    {
                        loLdcommon.gcErrormessage = StringLookup.GetString(228);
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        return null;
                    }
                }

                // The settlement, nodel, physical and demat filters are each required, and each
                // has its own message. They are spliced into the SQL text as given, so an empty
                // one has no place in the statement.
                if (string.IsNullOrEmpty(tcSettlementfilter))
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(1319259);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }

                if (string.IsNullOrEmpty(tcNodelfilter))
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(1319344);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }

                if (string.IsNullOrEmpty(tcPhysicalfilter))
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(1319431);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }

                if (string.IsNullOrEmpty(tcDematfilter))
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(1319526);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }

                // If tcShortagecriteria equals one of the three looked-up values, any angle
                // passes. Otherwise an angle below 9 is rejected. For example, angle 5 with
                // another criterion returns null, while angle 31 continues.
                if (tcShortagecriteria != StringLookup.GetString(1319601) && tcShortagecriteria != StringLookup.GetString(1319610) && tcShortagecriteria != StringLookup.GetString(1319627))
                {
                    if (tnAngleselection < 9)
                    {
                        loLdcommon.gcErrormessage = StringLookup.GetString(1319638);
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        return null;
                    }
                }

                // These hold reusable pieces of the query. lcCommonclientfilter is rebuilt several
                // times below, and each version feeds only the section that follows it.
                string lcDemaetonly = string.Empty;
                string lcPhysicalonly = string.Empty;
                string lcShortagev3 = string.Empty;
                string lcSettlementnature = string.Empty;
                string lcCommonclientfilter = string.Empty;

                // Each of these wraps gcBranchcode between two fixed fragments. They are built
                // once here and reused: the settlement one at 385, the physical one in two
                // sections, and the demat one as the prefix of later client filters.
                lcSettlementnature = StringLookup.GetString(318050) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                lcPhysicalonly = StringLookup.GetString(1273640) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                lcDemaetonly = StringLookup.GetString(1210750) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                // Every single quote in the client filter is doubled once, before any use. A null
                // filter stays null and is skipped by the IsNullOrEmpty checks that follow.
                tcClientfilter = tcClientfilter?.Replace("'", "''");
                if (!string.IsNullOrEmpty(tcClientfilter))
                {
                    // The filter text has every occurrence of fragment 31565 replaced by a
                    // section-specific fragment, then is wrapped between two fragments. The scrip,
                    // product and firm filters below follow the same pattern with their own
                    // replacement fragments.
                    lcCommonclientfilter = lcCommonclientfilter + StringLookup.GetString(316843) + tcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(316888)) + StringLookup.GetString(26490);
                }

                string lcProductfilter = string.Empty;
                string lcShortagev2a = string.Empty;

                // lcProductfilter and lcShortagev2a come from the same input, so they are both
                // empty or both set. lcShortagev2a is appended later in two separate sections.
                if (!string.IsNullOrEmpty(tcProductfilter))
                {
                    lcProductfilter = lcProductfilter + StringLookup.GetString(625238) + tcProductfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(625289)) + StringLookup.GetString(382402);

                    lcShortagev2a = lcShortagev2a + StringLookup.GetString(1274592) + tcProductfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1274643)) + StringLookup.GetString(382402);
                }

                // The scrip part is added after the client part, so either one, both or neither
                // may be present. This combined value is used once, at 388, before it is reset.
                if (!string.IsNullOrEmpty(tcScripfilter))
                {
                    lcCommonclientfilter = lcCommonclientfilter + StringLookup.GetString(317027) + tcScripfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1319759)) + StringLookup.GetString(26490);
                }

                // From here on, the order of the appends is the order of the final SQL text.
                // Moving or dropping any append changes the statement, and some fragment ids
                // appear in several lists on purpose.
                lcSql = StringLookup.GetString(1319802);
                lcSql = Appendparts(lcSql, 1319835, 1319908, 1319981, 1320068, 1320147, 1320234, 1320317, 965708, 1320406, 393455, 326406, 1320552, 1320722, 604598, 1320779, 326128, 324471, 1320927, 1321014, 1321087, 1321225, 1321385, 671190, 1321448, 1321604, 934405, 1321667, 1321710);

                // Angle 32 picks one fragment. Every other value, 31 included, picks the other.
                if (tnAngleselection == 32)
                {
                    lcSql += StringLookup.GetString(1321761);
                }
                else
                {
                    lcSql += StringLookup.GetString(1321850);
                }

                lcSql = Appendparts(lcSql, 1321897, 1321974, 1322073, 1322170, 1322267, 1322362);
                // gcFirmnumber goes into the text between two fragments, and the nodel filter
                // follows verbatim.
                lcSql = lcSql + StringLookup.GetString(1322429) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                lcSql += tcNodelfilter;
                lcSql += StringLookup.GetString(1322508);

                // tcFirmfilter must not be null. A null value fails this exact comparison, reaches
                // Replace in the else branch and throws, and the catch then turns that into a null
                // result. An empty filter falls back to gcFirmnumber.
                if (tcFirmfilter == string.Empty)
                {
                    lcSql = lcSql + StringLookup.GetString(1322613) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                }
                else
                {
                    lcSql = lcSql + StringLookup.GetString(312609) + tcFirmfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(312662)) + StringLookup.GetString(26490);
                }

                lcSql = Appendparts(lcSql, 1322672, 1322735, 1322834, 1322943);
                // Each of these four pieces follows its own fixed lead fragment. An empty product
                // or client/scrip filter still leaves that lead fragment in the text.
                lcSql = lcSql + StringLookup.GetString(1323060) + lcSettlementnature;
                lcSql = lcSql + StringLookup.GetString(1323169) + tcSettlementfilter;
                lcSql = lcSql + StringLookup.GetString(1323260) + lcProductfilter;
                lcSql = lcSql + StringLookup.GetString(1323347) + lcCommonclientfilter;
                lcSql = Appendparts(lcSql, 1323452, 1323724, 1323781, 1323838, 1323907, 1323968, 1324033, 1324086);

                // Only angle 32 adds this fragment; any other angle adds nothing here.
                if (tnAngleselection == 32)
                {
                    lcSql += StringLookup.GetString(1324135);
                }

                lcSql = Appendparts(lcSql, 322485, 1324202, 1324364, 858422, 1324433, 1103423, 1324482, 1320779, 326128, 324471, 1320927, 1324519, 1324580, 1324667, 1324770, 935430);

                // The filter is rebuilt for this section with lcDemaetonly in front of the client
                // part. With only a scrip filter given, the demat prefix is absent and the value
                // starts directly with fragment 1274372.
                lcCommonclientfilter = string.Empty;
                if (!string.IsNullOrEmpty(tcClientfilter))
                {
                    lcCommonclientfilter = lcDemaetonly + StringLookup.GetString(1324817) + tcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1324866)) + StringLookup.GetString(26490);
                }

                if (!string.IsNullOrEmpty(tcScripfilter))
                {
                    lcCommonclientfilter = lcCommonclientfilter + StringLookup.GetString(1274372) + tcScripfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1324913)) + StringLookup.GetString(26490);
                }

                // This section and the one at 432 share most of their fragment ids, including the
                // same firm fragments 1326033 and 1326098. A change to one usually needs checking
                // against the other.
                lcSql = Appendparts(lcSql, 1324962, 1324983, 1325068, 1325149, 1325232, 1325313, 1325396, 1325479, 412713, 1325562, 671190, 1325653, 1325791, 931091, 1321667, 1325834, 1325883, 1325994);

                if (tcFirmfilter == string.Empty)
                {
                    lcSql = lcSql + StringLookup.GetString(1326033) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                }
                else
                {
                    lcSql = lcSql + StringLookup.GetString(1326098) + tcFirmfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1272973)) + StringLookup.GetString(26490);
                }

                lcSql = Appendparts(lcSql, 1326157, 1326256);
                lcSql = lcSql + StringLookup.GetString(1326341) + lcCommonclientfilter;
                lcSql = Appendparts(lcSql, 1326432, 1326527, 1326614, 1326699, 1326778, 1326873, 1326958);
                // The physical filter is appended verbatim here and again at 446.
                lcSql += tcPhysicalfilter;
                lcSql = Appendparts(lcSql, 1327025, 1327046, 1327097, 408289, 1327150, 1327199, 1327248, 361352, 1327287, 1327421, 851884, 1327460, 1327499, 1327524);

                // This rebuild takes only the client filter. No scrip step follows before it is
                // used at 444.
                lcCommonclientfilter = string.Empty;
                if (!string.IsNullOrEmpty(tcClientfilter))
                {
                    lcCommonclientfilter = lcDemaetonly + StringLookup.GetString(1327579) + tcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1327630)) + StringLookup.GetString(26490);
                }

                lcSql = Appendparts(lcSql, 1327679, 1327700, 1325068, 1325149, 1325232, 1325313, 1325396, 1325479, 412713, 1325562, 671190, 1325653, 1325791, 931091, 1321667, 1325834, 1325883, 1327787);

                if (tcFirmfilter == string.Empty)
                {
                    lcSql = lcSql + StringLookup.GetString(1326033) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                }
                else
                {
                    lcSql = lcSql + StringLookup.GetString(1326098) + tcFirmfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1272973)) + StringLookup.GetString(26490);
                }

                lcSql = Appendparts(lcSql, 1326157, 1326256);
                lcSql = lcSql + StringLookup.GetString(1326341) + lcCommonclientfilter;
                lcSql = Appendparts(lcSql, 1327820, 1327907, 1327986, 1328063, 1326778, 1328134, 1326958);
                lcSql += tcPhysicalfilter;
                lcSql = Appendparts(lcSql, 1327025, 1328221, 1327097, 408289, 1327150, 1327199, 1327248, 361352, 1327287, 1327421, 851884, 1327460, 1327499, 1327524);

                // The third rebuild takes client plus scrip again. It is used at both 490 and 523.
                lcCommonclientfilter = string.Empty;
                if (!string.IsNullOrEmpty(tcClientfilter))
                {
                    lcCommonclientfilter = lcDemaetonly + StringLookup.GetString(1328274) + tcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1328325)) + StringLookup.GetString(26490);
                }

                if (!string.IsNullOrEmpty(tcScripfilter))
                {
                    lcCommonclientfilter = lcCommonclientfilter + StringLookup.GetString(1274044) + tcScripfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1328374)) + StringLookup.GetString(26490);
                }

                lcSql = Appendparts(lcSql, 1328417, 1328446, 1328533, 1328608, 1325232, 1328685, 1328762, 1325479);

                // The same angle-32 choice between fragments 412622 and 412713 is made again at
                // 501.
                if (tnAngleselection == 32)
                {
                    lcSql += StringLookup.GetString(412622);
                }
                else
                {
                    lcSql += StringLookup.GetString(412713);
                }

                lcSql = Appendparts(lcSql, 1328839, 604598, 1328916, 1329102, 324471, 326128, 1329171, 671190, 1329238, 1325791, 1329370, 1325791, 931091, 1321667, 1329566, 1329615);

                // Angles 31 and 32 both add fragment 1327787 here. In the parallel section at 510,
                // that fragment is in the fixed list for every angle.
                if (tnAngleselection == 31 || tnAngleselection == 32)
                {
                    lcSql += StringLookup.GetString(1327787);
                }

                if (tcFirmfilter == string.Empty)
                {
                    lcSql = lcSql + StringLookup.GetString(1329803) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                }
                else
                {
                    lcSql = lcSql + StringLookup.GetString(1329862) + tcFirmfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1272619)) + StringLookup.GetString(26490);
                }

                // The demat filter is appended verbatim here and at 521.
                lcSql += tcDematfilter;
                lcSql = Appendparts(lcSql, 1329915, 1329988);
                lcSql += lcShortagev2a;
                lcSql = lcSql + StringLookup.GetString(1330063) + lcCommonclientfilter;
                lcSql = lcSql + StringLookup.GetString(1330156) + lcPhysicalonly;
                lcSql = Appendparts(lcSql, 1330247, 1330328, 1330401, 1330472, 1330537, 1330608, 1330699, 1330774, 1330855, 1330948, 1331025, 1331136, 1331229, 372538, 1303896, 1331330, 1331375, 1331420, 1331461, 1331502);

                if (tnAngleselection == 32)
                {
                    lcSql += StringLookup.GetString(1331539);
                }

                lcSql = Appendparts(lcSql, 596354, 331893, 1331584, 1331709, 1331746, 1331709, 853328, 1331936, 1331973, 1331994, 1332059, 1328446, 1328533, 1328608, 1325232, 1328685, 1328762, 1325479);

                if (tnAngleselection == 32)
                {
                    lcSql += StringLookup.GetString(412622);
                }
                else
                {
                    lcSql += StringLookup.GetString(412713);
                }

                lcSql = Appendparts(lcSql, 1332088, 604598, 1328916, 1332165, 324471, 326128, 1332234, 671190, 1329238, 1332303, 1329370, 1332303, 931091, 1321667, 1329566, 1329615, 1327787);

                if (tcFirmfilter == string.Empty)
                {
                    lcSql = lcSql + StringLookup.GetString(1329803) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                }
                else
                {
                    lcSql = lcSql + StringLookup.GetString(1329862) + tcFirmfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1272619)) + StringLookup.GetString(26490);
                }

                lcSql += tcDematfilter;
                lcSql = Appendparts(lcSql, 1329915, 1332346);
                lcSql = lcSql + StringLookup.GetString(1330063) + lcCommonclientfilter;
                lcSql = Appendparts(lcSql, 1330156, 1330247, 1330328, 1330401);
                lcSql = lcSql + StringLookup.GetString(1330472) + lcShortagev2a;
                lcSql = lcSql + StringLookup.GetString(1330537) + lcPhysicalonly;
                lcSql = Appendparts(lcSql, 1330608, 1330699, 1330774, 1330855, 1330948, 1331025, 1331136, 1331229, 372538, 1303896, 1331330, 1331375, 1331420, 1331461, 1331502);

                if (tnAngleselection == 32)
                {
                    lcSql += StringLookup.GetString(1331539);
                }

                // This long fixed list takes no caller input. Seven firm choices follow. In five
                // of them the else branch appends only a fixed fragment, and only those at 587 and
                // 598 splice in the filter text.
                lcSql = Appendparts(lcSql, 596354, 331893, 1331584, 1332429, 1331746, 1332429, 853328, 1331936, 1331973, 1332466, 1332517, 1332659, 1332730, 1332805, 1332880, 1332963, 1333078, 1333149, 1333218, 1333287, 1333364, 1333471, 1333544, 1333615, 1333686, 1333765, 1333872, 1333945, 1334016, 1334087, 1334166, 1334273, 1334350, 1334425, 1334500, 1334583, 1334698, 1334775, 1334850, 1334925, 1335008, 1335123, 1335210, 1335295, 1335380, 1335473, 705987, 1335609, 849632, 1335682, 1335759, 849711, 1335826, 1335905, 1335988, 1336073, 1336174, 1336283, 1336386, 1336491, 1336586, 1336703, 1336828, 218196, 1336933, 1337020, 1337107, 1337194, 1337287, 1337368, 1337457, 1337526, 1337593, 1337660, 1337735, 1337834, 1337911, 1337986, 1338061, 1338144, 1338261, 1338358, 1338459, 1338570, 1338736, 1338825, 1338918, 1339025, 1339179, 1339365, 1339535, 1339660, 1339731, 1339758, 1339815, 1339926, 1340031, 1340132, 1340249, 1340354, 1340463, 1340568, 1340625, 1340799, 1340961, 1341117, 1341287, 1341457, 1341639, 1341817, 1341882, 1342104, 1342308, 1342504, 1342736, 1342950, 1343164, 1343386, 1343451, 1343721, 1343967, 1344203, 1344483, 1344739, 1344997, 1345265, 1345324);

                if (tcFirmfilter == string.Empty)
                {
                    lcSql = lcSql + StringLookup.GetString(1345592) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                }
                else
                {
                    lcSql += StringLookup.GetString(1345651);
                }

                lcSql = Appendparts(lcSql, 1345941, 1346002);

                if (tcFirmfilter == string.Empty)
                {
                    lcSql = lcSql + StringLookup.GetString(1346296) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                }
                else
                {
                    lcSql += StringLookup.GetString(1346357);
                }

                lcSql = Appendparts(lcSql, 1346649, 1346734);

                if (tcFirmfilter == string.Empty)
                {
                    lcSql = lcSql + StringLookup.GetString(1347044) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                }
                else
                {
                    lcSql += StringLookup.GetString(1347129);
                }

                lcSql = Appendparts(lcSql, 1347445, 1347480);
                lcSql = lcSql + StringLookup.GetString(1296873) + lcShortagev3;

                if (tcFirmfilter == string.Empty)
                {
                    lcSql = lcSql + StringLookup.GetString(1347762) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                }
                else
                {
                    lcSql += StringLookup.GetString(1347819);
                }

                lcSql = Appendparts(lcSql, 1348107, 1348150, 1348245, 1348346);

                if (tcFirmfilter == string.Empty)
                {
                    lcSql = lcSql + StringLookup.GetString(1348399) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                }
                else
                {
                    lcSql = lcSql + StringLookup.GetString(1348456) + tcFirmfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1273522)) + StringLookup.GetString(26490);
                }

                lcSql = Appendparts(lcSql, 1348507, 1348598, 1115233, 1348705, 1348780, 1349032, 1349164, 1349326);

                if (tcFirmfilter == string.Empty)
                {
                    lcSql = lcSql + StringLookup.GetString(1349419) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                }
                else
                {
                    lcSql = lcSql + StringLookup.GetString(1349500) + tcFirmfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1349579)) + StringLookup.GetString(26490);
                }

                // Here the client filter goes straight into lcSql, with no demat or branch prefix,
                // unlike the rebuilt lcCommonclientfilter values.
                if (!string.IsNullOrEmpty(tcClientfilter))
                {
                    lcSql = lcSql + StringLookup.GetString(1349624) + tcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1349667)) + StringLookup.GetString(26490);
                }

                lcSql = Appendparts(lcSql, 1349708, 1349821, 1349862, 1350140, 1350392);

                if (tcFirmfilter == string.Empty)
                {
                    lcSql = lcSql + StringLookup.GetString(1350584) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                }
                else
                {
                    lcSql += StringLookup.GetString(1350679);
                }

                lcSql = Appendparts(lcSql, 1350995, 465310, 1351100);

                // The adapter is stored on loLdcommon rather than in a local, so the finally block
                // can dispose it and null it out.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);

                DataTable loDatatable = new DataTable();

                int i = loLdcommon.moDataadapter.Fill(loDatatable);

                // An empty result counts as a failure. It returns null with its own message, so
                // callers tell "no rows" from an error only by gcErrormessage.
                if (loDatatable.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(1351135);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    loDatatable?.Dispose();
                    loDatatable = null;

                    return null;
                }
                else
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    lcSql = null;

                    // DefaultView.ToTable builds a new DataTable from the view. No sort or row
                    // filter is set on the view here, so it has the same rows and columns as
                    // loDatatable.
                    return loDatatable.DefaultView.ToTable();
                }
            }
            catch (Exception ex)
            {
                // Stays 0 unless pattern 6075 matches at an index above 0. In that case, the text
                // starting six characters after the first occurrence of fragment 6086, running to
                // the end of the trace, is converted to an integer.
                int nErrorLineNo = 0;

                if ((Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)) == true))
                {
                    if ((Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index) > 0)
                    {
                        nErrorLineNo = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }

                // The message joins fixed fragments, the exception text, the name of the running
                // method (found through reflection) and the line number, or 0 when none was found.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + ex.Message + Environment.NewLine + StringLookup.GetString(42321) + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + nErrorLineNo.ToString();

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // lcSql holds whatever query text was built before the failure, so the log shows
                // how far assembly got.
                loLdcommon.WriteToErrorLog(StringLookup.GetString(1351242), ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSql);
                return null;
            }
            finally
            {
                // Runs after every return above, the validation and empty-result returns included.
                // The caller's gcConn and moDataadapter are null afterwards.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Appends the fragment for each id in argument order and returns the result. With no ids,
        /// tcSql comes back unchanged. A repeated id adds its fragment again: ids 1, 2, 1 give
        /// tcSql + f1 + f2 + f1.
        /// </summary>
        private static string Appendparts(string tcSql, params int[] taParts)
        {
            foreach (int lnPart in taParts)
            {
                tcSql += StringLookup.GetString(lnPart);
            }

            return tcSql;
        }
    }
}
