/*
 * Fetches one client's details from Oracle in two passes. Each pass builds its query from resource
 * text fragments, with the client code and the firm number from loLdcommon inserted as quoted
 * literals. The first pass gathers pending-request rows into the tcPendingrequests out string,
 * rewriting each row's text through a chain of ReplaceMarked calls. The second pass loads the
 * detail table, rejects an empty result or a matching first row, and then writes two status
 * columns into row 0. Once the try block is entered, the finally block disposes and nulls both the
 * adapter and the connection on loLdcommon, so each call uses up the open connection it is given.
 * Failures are reported through gcErrormessage and a null return; nothing is thrown.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using BLL;
using clientlevel;
using Resources;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;

namespace EKyc
{
    public partial class EkycData : BllDisposable
    {
        /// <summary>
        /// tnAngleselection chooses between two parallel query sets, and only the values 1 and 2
        /// build any query text. The method returns the detail table with its row 0 status columns
        /// filled, or null with gcErrormessage set.
        /// </summary>
        public DataTable getClientdetails(Cliole loLdcommon, int tnAngleselection, string tcClientcode,out string tcPendingrequests )
        {
            string lcQuery = string.Empty;
            // An out parameter must be assigned before any return, so it is cleared first. It
            // stays empty on the early returns and when the first pass finds no rows.
            tcPendingrequests = string.Empty;
            // This return and the next one happen before the try block, so the finally block does
            // not run and the connection is neither disposed nor nulled here.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            // A 32-bit process on a 64-bit OS is refused. The connection is closed but, being
            // outside the try block, it is not disposed.
            if ((Environment.Is64BitOperatingSystem == true) && (Environment.Is64BitProcess == false))
            {
                loLdcommon.gcErrormessage = Bit64MismatchMessage;
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return null;
            
            }
            try
            {
                if (tnAngleselection == 1)
                {
                    // Fragments are joined in argument order. Each literal value passes through
                    // SqlText and is wrapped between its opening fragment and the closing fragment
                    // 568.
                    lcQuery = ResourceText(310320, 310421, 310555, 310707, 310830, 310968, 311011, 311118, 311229);
                    lcQuery += ResourceText(311344) + SqlText(tcClientcode) + ResourceText(568);
                    lcQuery += ResourceText(311393) + SqlText(loLdcommon.gcFirmnumber) + ResourceText(568);
                    lcQuery += ResourceText(311448, 311584, 311693);
                }
                else if (tnAngleselection == 2)
                {
                    lcQuery = ResourceText(311796, 311899, 312035, 312189, 312314, 312454, 312557, 312684, 312820);
                    lcQuery += ResourceText(312962) + SqlText(tcClientcode) + ResourceText(568);
                    lcQuery += ResourceText(313033) + SqlText(loLdcommon.gcFirmnumber) + ResourceText(568);
                    lcQuery += ResourceText(313112, 313250, 313363);
                }

                // The adapter is stored on loLdcommon so the finally block can dispose it. It is
                // reassigned for the second query.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                DataTable loData = new DataTable();
                loLdcommon.moDataadapter.Fill(loData);
                if(loData.Rows.Count >0)
                {
                    // Every row adds one entry prefixed by resource 51837, so a non-empty result
                    // always starts with that separator. For example, two rows giving A and B
                    // produce S+A+S+B, where S is the text of 51837.
                    for (int i = 0; i <= loData.Rows.Count -1; i++)
                    { 
                        // Commas in the source column become '#' before any marker handling. A
                        // comma introduced later by a replacement text or an appended column value
                        // is left as it is.
                        string lcString = Convert.ToString(loData.Rows[i][ResourceText(313468)]).Replace(',', '#');
                        // The ten calls run in sequence, each on the previous result, so a later
                        // marker check sees text already rewritten by earlier calls. Only the
                        // fourth call passes false, so its appended column value gets no trailing
                        // separator.
                        lcString = ReplaceMarked(lcString, loData.Rows[i], 313493, 313508, 313515, true);
                        lcString = ReplaceMarked(lcString, loData.Rows[i], 107051, 313563, 313568, true);
                        lcString = ReplaceMarked(lcString, loData.Rows[i], 107064, 313583, 313588, true);
                        lcString = ReplaceMarked(lcString, loData.Rows[i], 313601, 313608, 313613, false);
                        lcString = ReplaceMarked(lcString, loData.Rows[i], 313622, 313633, 313638, true);
                        lcString = ReplaceMarked(lcString, loData.Rows[i], 313651, 313666, 313671, true);
                        lcString = ReplaceMarked(lcString, loData.Rows[i], 313688, 313697, 313702, true);
                        lcString = ReplaceMarked(lcString, loData.Rows[i], 313713, 313724, 313729, true);
                        lcString = ReplaceMarked(lcString, loData.Rows[i], 313742, 313753, 313758, true);
                        lcString = ReplaceMarked(lcString, loData.Rows[i], 205221, 313771, 313776, true);
                        tcPendingrequests += ResourceText(51837) + lcString;
                    }
                                       
                }


                // A fresh table keeps the pending-request rows out of the returned detail result.
                loData = new DataTable();
                lcQuery = string.Empty;
                // Both branches start with the shared fragment 313793. Branch 2 repeats the
                // firm-number and client-code filter pair (335534/335615) four times, once per
                // sub-part of its query.
                if (tnAngleselection == 1)
                {
                    lcQuery = ResourceText(313793);
                    lcQuery += ResourceText(313824, 313893, 313950, 314015, 314116, 314231, 314435);
                    lcQuery += ResourceText(314524) + SqlText(loLdcommon.gcFirmnumber) + ResourceText(568);
                    lcQuery += ResourceText(314571) + SqlText(tcClientcode) + ResourceText(568);
                    lcQuery += ResourceText(314614) + SqlText(loLdcommon.gcFirmnumber) + ResourceText(568);
                    lcQuery += ResourceText(314683, 314764, 314839, 314920, 314955, 315137);
                    lcQuery += ResourceText(315230) + SqlText(loLdcommon.gcFirmnumber) + ResourceText(568);
                    lcQuery += ResourceText(315317) + SqlText(tcClientcode) + ResourceText(568);
                    lcQuery += ResourceText(
                        315404, 315493, 315641, 315736, 315817, 315914, 316015, 316108, 316189, 316300,
                        316415, 316522, 316654, 316786, 316918, 317039, 317150, 317261, 317380, 317481,
                        317617, 317763, 317901, 318061, 318195, 318304, 318440, 318539, 318624, 318723,
                        318834, 318927, 319050, 319169, 319288, 319407, 319516, 319635, 319734, 319835,
                        319942, 320035, 320181, 320321, 320473, 320637, 320779, 320880, 318440, 321016,
                        321099, 321220, 321358, 321483, 321596, 321800, 321927, 322065, 322313, 322491,
                        322631, 322756, 322873, 322972, 323120, 323193, 323318, 323403, 323541, 323679,
                        323806, 323938, 324065, 324182, 324332, 324470, 324583, 324686, 324795, 324945,
                        325058, 325167, 325288, 325359, 325442, 325551, 325636, 325729, 325828, 325929,
                        326038, 326105, 326166, 326265, 326366, 326425, 326474, 326630, 326790, 326926,
                        327051, 327203, 327351, 327454, 327602, 327667, 327718, 327775, 327832, 327885,
                        327942, 327989, 328167, 328212, 328323, 328436, 328557, 328620, 328709, 328806,
                        328879, 328968, 329071, 329182, 329269, 329352, 329451, 329558, 329641, 329744,
                        329859, 329978, 330089, 330172, 330271, 330378, 330461, 330576, 330697, 330822,
                        330939, 331042, 331135, 331236, 331313, 331382, 331475, 331576, 331677, 331798,
                        331857, 331944, 332021, 332189, 332302, 332450, 332584, 332758, 332879, 333047,
                        333170, 333346, 333427, 333524, 333571, 333658);
                    // These two literals close with fragment 198027 instead of 568.
                    lcQuery += ResourceText(333763) + SqlText(loLdcommon.gcFirmnumber) + ResourceText(198027);
                    lcQuery += ResourceText(333818) + SqlText(tcClientcode) + ResourceText(198027);
                    lcQuery += ResourceText(333871, 333932);
                    lcQuery += ResourceText(334110) + SqlText(tcClientcode) + ResourceText(568);
                    lcQuery += ResourceText(334177) + SqlText(loLdcommon.gcFirmnumber) + ResourceText(568);
                    lcQuery += ResourceText(334244);
                }
                else if (tnAngleselection == 2)
                {
                    lcQuery = ResourceText(313793);
                    lcQuery += ResourceText(334440, 334608, 334679, 334758, 334879, 334996, 335302);
                    lcQuery += ResourceText(335534) + SqlText(loLdcommon.gcFirmnumber) + ResourceText(568);
                    lcQuery += ResourceText(335615) + SqlText(tcClientcode) + ResourceText(568);
                    lcQuery += ResourceText(335690) + SqlText(loLdcommon.gcFirmnumber) + ResourceText(568);
                    lcQuery += ResourceText(335761, 335854, 336004, 336123, 336198, 336273, 336314, 336484);
                    lcQuery += ResourceText(335534) + SqlText(loLdcommon.gcFirmnumber) + ResourceText(568);
                    lcQuery += ResourceText(335615) + SqlText(tcClientcode) + ResourceText(568);
                    lcQuery += ResourceText(336672, 336826, 336853, 337041);
                    lcQuery += ResourceText(335534) + SqlText(loLdcommon.gcFirmnumber) + ResourceText(568);
                    lcQuery += ResourceText(335615) + SqlText(tcClientcode) + ResourceText(568);
                    lcQuery += ResourceText(337223, 337377, 314920, 337460, 337674);
                    lcQuery += ResourceText(335534) + SqlText(loLdcommon.gcFirmnumber) + ResourceText(568);
                    lcQuery += ResourceText(335615) + SqlText(tcClientcode) + ResourceText(568);
                    lcQuery += ResourceText(
                        337868, 338036, 338113, 338279, 338390, 338427, 338542, 338641, 338686, 338737,
                        338955, 339024, 339168, 339269, 339386, 339499, 339598, 339711, 339828, 339937,
                        340056, 340181, 340306, 340421, 340518, 340623, 340736, 340837, 340932, 341068,
                        341216, 341354, 341504, 341531, 341661, 341752, 341882, 341985, 342070, 342171,
                        342284, 342381, 342508, 342631, 342754, 342877, 342990, 343085, 343210, 343313,
                        343424, 343543, 343658, 343796, 343944, 344094, 341504, 344246, 341661, 344380,
                        341882, 344514, 344597, 344722, 344860, 344987, 345108, 345203, 345244, 345291,
                        345332, 345383, 345424, 345509, 345618, 345661, 345714, 345757, 345846, 345984,
                        346234, 346414, 346554, 346679, 346813, 346949, 347066, 347173, 347284, 347385,
                        347525, 347673, 347746, 347884, 347969, 348084, 348222, 348354, 348498, 348666,
                        348798, 348919, 349067, 349168, 349265, 349380, 349483, 349586, 349716, 349819,
                        349930, 350041, 350247, 350368, 350437, 350500, 350601, 350704, 350765, 350816,
                        350958, 351116, 351272, 351432, 351572, 351706, 351874, 351985, 352112, 352217,
                        352308, 352413, 352504, 352543, 352588, 352112, 352649, 352308, 352698, 352504,
                        352543, 352747, 327775, 327832, 352816, 353036, 353073, 353106, 353145, 353202,
                        353536, 353595, 353646, 353703, 353760, 353849, 327989, 353972, 354077, 354172,
                        354269, 354352, 354459, 354629, 354754, 354936, 355084, 355191, 355361, 355495,
                        355677, 355809, 355985, 356080, 356212, 356388, 356483, 356610, 356784, 356877,
                        356996, 357170, 357314, 357421, 357591, 357698, 357868, 357917, 358065, 358176,
                        358348, 358459, 358631, 358771, 358905, 359135, 359307, 359445, 359556, 359722,
                        359833, 359999, 360135, 360319, 360459, 360639, 360758, 360926, 361041, 361193,
                        361329, 361501, 361616, 361776, 361899, 362069, 362194, 362370, 362493, 362647,
                        362746, 362914, 363001, 363163, 363246);
                    lcQuery += ResourceText(363406) + SqlText(loLdcommon.gcFirmnumber) + ResourceText(568);
                    lcQuery += ResourceText(363489) + SqlText(tcClientcode) + ResourceText(568);
                    lcQuery += ResourceText(363566, 363629, 363734, 363799, 363854);
                    lcQuery += ResourceText(364002) + SqlText(tcClientcode) + ResourceText(568);
                    lcQuery += ResourceText(364063) + SqlText(loLdcommon.gcFirmnumber) + ResourceText(568);
                    lcQuery += ResourceText(364132, 364262, 364460);
                }
                
                loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                int loDa = loLdcommon.moDataadapter.Fill(loData);
                // With no detail rows the method returns null with message 364495.
                // tcPendingrequests still keeps whatever the first pass collected.
                if (loData.Rows.Count == 0)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loLdcommon.gcErrormessage = ResourceText(364495);
                    loData.Dispose();
                    loData = null;
                    return null;
                }
                // Only the first row's column 364598 is compared. A match against 104758 rejects
                // the whole result with message 364627.
                if (loData.Rows[0][ResourceText(364598)].ToString() == ResourceText(104758))
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loLdcommon.gcErrormessage = ResourceText(364627);
                    loData.Dispose();
                    loData = null;
                    return null;
                }
                // Compares column 364680 of row 0 against ten resource values and stops at the
                // first match.
                bool llListed = false;
                foreach (int lnValue in new[] { 364717, 364738, 364745, 364776, 364787, 364810, 364861, 364912, 313742, 364963 })
                {
                    if (loData.Rows[0][ResourceText(364680)].ToString() == ResourceText(lnValue))
                    {
                        llListed = true;
                        break;
                    }
                }
                if (llListed)
                {
                    bool llComplete = true;
                    // All 28 columns must be non-blank for llComplete to stay true.
                    // Whitespace-only text counts as blank, and so does a database null, because
                    // DBNull.ToString() gives an empty string.
                    foreach (int lnColumn in new[] {
                        365014, 365029, 365056, 365079, 365100, 365119, 365154, 365187, 365204, 365225,
                        365250, 365285, 365320, 365369, 365402, 365433, 365448, 365467, 365490, 365523,
                        365566, 365613, 365644, 365659, 365688, 365723, 365748, 365787 })
                    {
                        if (string.IsNullOrWhiteSpace(loData.Rows[0][ResourceText(lnColumn)].ToString()))
                        {
                            llComplete = false;
                            break;
                        }
                    }
                    // For a listed row, all columns filled gives column 365822 the value 6717,
                    // while one blank column gives it 6720. Column 365849 then gets 24 in both
                    // cases.
                    if (llComplete)
                    {
                        loData.Rows[0][ResourceText(365822)] = ResourceText(6717);
                    }
                    else
                    {
                        loData.Rows[0][ResourceText(365822)] = ResourceText(6720);
                    }
                    loData.Rows[0][ResourceText(365849)] = ResourceText(24);
                }
                else
                {
                    // Rows not in the list get a fixed pairing without any column check: 365849
                    // gets 6720 and 365822 gets 6717.
                    loData.Rows[0][ResourceText(365849)] = ResourceText(6720);
                    loData.Rows[0][ResourceText(365822)] = ResourceText(6717);
                }
                // Accepting the edits makes them the rows' original values, so the caller receives
                // a table with no pending changes.
                loData.AcceptChanges();
                // The message is resource 5998 followed by the row count; for one row it is that
                // text plus "1".
                loLdcommon.gcErrormessage = ResourceText(5998) + Convert.ToString(loData.Rows.Count);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                lcQuery = null;
                return loData;
               
            
            }
            catch (Exception ex)
            {
                int lnError = 0;
                // Pulls a line number from the stack trace. lnError stays 0 when the trace carries
                // no "line N" text or the match starts at position 0.
                if (Regex.IsMatch(ex.StackTrace, @"line \d+"))
                {
                    if (Regex.Match(ex.StackTrace, @"line \d+").Index > 0)
                    {
                        lnError = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                // The message combines a prefix, the exception message, the current method's name
                // and the extracted line number.
                loLdcommon.gcErrormessage = ResourceText(65886) + ex.Message + Environment.NewLine + ResourceText(65933) + System.Reflection.MethodBase.GetCurrentMethod().Name + ResourceText(65952) + lnError.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The query text passed to the log is whatever had been built when the failure
                // happened, so it can be partial or empty.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcQuery);
                return null;
            }
            finally
            {
                // The finally block runs after every return inside the try block, including the
                // two null returns, so the connection is always disposed and nulled once the try
                // block is entered.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
           
        }

        /// <summary>
        /// Concatenates the decoded text of each id in argument order. With no ids it returns an
        /// empty string; for example, ResourceText(a, b) is text(a) followed by text(b).
        /// </summary>
        private static string ResourceText(params int[] tnIds)
        {
            string lcText = string.Empty;
            foreach (int lnId in tnIds)
            {
                lcText += StringDecoder.ReadResourceString(lnId);
            }
            return lcText;
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside its quoted literal; for example, ab'c
        /// becomes ab''c. A null value becomes an empty string through Convert.ToString.
        /// </summary>
        private static string SqlText(object toValue)
        {
            return Convert.ToString(toValue).Replace("'", "''");
        }

        /// <summary>
        /// If the marker text is present, the find text is simply removed. Otherwise the find text
        /// is replaced, and when it was present the row's column 313532 is appended, with separator
        /// 51837 added if tlSeparator is true.
        /// </summary>
        private static string ReplaceMarked(string tcText, DataRow toRow, int tnMarker, int tnFind, int tnReplace, bool tlSeparator)
        {
            if (tcText.IndexOf(ResourceText(tnMarker)) >= 0)
            {
                // The marker path returns without any replacement text and without the column
                // suffix.
                return tcText.Replace(ResourceText(tnFind), "");
            }
            string lcFind = ResourceText(tnFind);
            string lcReplaced = tcText.Replace(lcFind, ResourceText(tnReplace));
            // The suffix is decided from the original text, so it is appended once however many
            // times the find text occurs. For example, with find F and replace R, the text xFyF
            // becomes xRyR plus the column value and the separator; with no F present, the text is
            // returned unchanged.
            string lcSuffix = tcText.IndexOf(lcFind) >= 0 ? Convert.ToString(toRow[ResourceText(313532)]) + (tlSeparator ? ResourceText(51837) : "") : "";
            return lcReplaced + lcSuffix;
        }
    }
}
