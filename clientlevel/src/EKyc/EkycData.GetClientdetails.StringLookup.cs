/*
 * Looks up a client's pending requests and detail record in an Oracle database over the open
 * connection held by a Cliole object. getClientdetails picks one of two query families from
 * tnAngleselection. It builds each SQL text with BuildSqlText from looked-up fragments and splices
 * in the escaped client code and firm number. It then runs two queries in order: the first is
 * folded into the status string returned through tcPendingrequests, and the second becomes the
 * table returned to the caller. Outcomes are reported through gcErrormessage, and once the try
 * block is entered the adapter and connection on loLdcommon are disposed and cleared.
 */
using System;
using System.Data;
using System.Reflection;
using System.Text;
using clientlevel;
using EncodedStrings;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;

namespace Ekyc
{
    /// <summary>
    /// Declares no fields, so every piece of state used by getClientdetails (connection, adapter,
    /// error text, firm number) lives on the Cliole argument.
    /// </summary>
    public class EkycData : BLL.BllDisposable
    {
        /// <summary>
        /// Joins the looked-up fragments in argument order with no separator, so a statement is
        /// only correct if the ids are passed in exactly this sequence; with no arguments it
        /// returns an empty string.
        /// </summary>
        private static string BuildSqlText(params int[] tnParts)
        {
            StringBuilder loBuilder = new StringBuilder();
            foreach (int lnPart in tnParts)
            {
                loBuilder.Append(StringLookup.GetString(lnPart));
            }
            return loBuilder.ToString();
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, for example
        /// O'Brien becomes O''Brien; null is passed through as null rather than turned into an
        /// empty string.
        /// </summary>
        private static string EscapeSqlLiteral(string tcValue)
        {
            return tcValue == null ? null : tcValue.Replace("'", "''");
        }

        /// <summary>
        /// Returns null on any failure with the reason in loLdcommon.gcErrormessage, otherwise the
        /// second query's table with the first row adjusted; tcPendingrequests is an out value that
        /// is set to empty before any early return.
        /// </summary>
        public DataTable getClientdetails(Cliole loLdcommon, int tnAngleselection, string tcClientcode, out string tcPendingrequests)
        {
            string lcSqlStatement = string.Empty;
            tcPendingrequests = string.Empty;

            // The connection must already be open when this is called; nothing here opens it, and
            // this return happens before the try block, so the connection is neither closed nor
            // disposed on this path.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Unable to Connect Server.";
                return null;
            }
            // The bitness check only applies on a 64-bit OS; on a 32-bit OS a 32-bit process
            // passes straight through.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = "Application is running in 32-bit mode. Make it 64-bit process.";

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }
            try
            {
                // Both values are escaped once here and reused in every statement below, because
                // they are concatenated into the SQL text rather than bound as parameters.
                string lcClientcode = EscapeSqlLiteral(tcClientcode);
                string lcFirmnumber = EscapeSqlLiteral(Convert.ToString(loLdcommon.gcFirmnumber));

                // Only 1 and 2 build a statement; for any other value neither branch runs and the
                // statement stays as the empty string.
                if (tnAngleselection == 1)
                {
                    // The first query is built as fixed text, then a client-code clause, then a
                    // firm-number clause, then closing text; each spliced value is followed by
                    // fragment 893.
                    lcSqlStatement = BuildSqlText(209377, 209478, 209612, 209764, 209887, 210025, 210068, 210175, 210286);
                    lcSqlStatement += StringLookup.GetString(210401) + lcClientcode + StringLookup.GetString(893);
                    lcSqlStatement += StringLookup.GetString(210450) + lcFirmnumber + StringLookup.GetString(893);
                    lcSqlStatement += BuildSqlText(210505, 210641, 210750);
                }
                else if (tnAngleselection == 2)
                {
                    lcSqlStatement = BuildSqlText(210853, 210956, 211092, 211246, 211371, 211511, 211614, 211741, 211877);
                    lcSqlStatement += StringLookup.GetString(212019) + lcClientcode + StringLookup.GetString(893);
                    lcSqlStatement += StringLookup.GetString(212090) + lcFirmnumber + StringLookup.GetString(893);
                    lcSqlStatement += BuildSqlText(212169, 212307, 212420);
                }
                // The adapter is stored on loLdcommon rather than in a local so the finally block
                // can dispose it whatever path the method takes.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlStatement, loLdcommon.gcConn);
                DataTable dt = new DataTable();
                int rowsAffected = loLdcommon.moDataadapter.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    // Each row's STATUS is rewritten in turn, and the results are concatenated
                    // into tcPendingrequests.
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        // Commas are swapped for '#' before any rewriting, so no status text
                        // reaching the output carries a comma.
                        string micr = Convert.ToString(dt.Rows[i]["STATUS"]).Replace(',', '#');
                        // Each of these lines follows one pattern. If the status lacks the check
                        // word, one looked-up token is replaced with another, and when that token
                        // was present the row's 212589 column value plus separator 31565 is
                        // appended. If the check word is present, the token is simply removed. The
                        // IndexOf inside the append test reads micr before this line's Replace
                        // result is assigned, so it tests the token's presence before replacement.
                        micr = micr.IndexOf("Completed") < 0 ? micr.Replace(StringLookup.GetString(212565), StringLookup.GetString(212572)) + ((micr.IndexOf(StringLookup.GetString(212565)) >= 0) ? Convert.ToString(dt.Rows[i][StringLookup.GetString(212589)]) + StringLookup.GetString(31565) : "") : micr.Replace(StringLookup.GetString(212565), "");
                        micr = micr.IndexOf("Pending") < 0 ? micr.Replace(StringLookup.GetString(212620), StringLookup.GetString(212625)) + ((micr.IndexOf(StringLookup.GetString(212620)) >= 0) ? Convert.ToString(dt.Rows[i][StringLookup.GetString(212589)]) + StringLookup.GetString(31565) : "") : micr.Replace(StringLookup.GetString(212620), "");
                        micr = micr.IndexOf("Cancelled") < 0 ? micr.Replace(StringLookup.GetString(212640), StringLookup.GetString(212645)) + ((micr.IndexOf(StringLookup.GetString(212640)) >= 0) ? Convert.ToString(dt.Rows[i][StringLookup.GetString(212589)]) + StringLookup.GetString(31565) : "") : micr.Replace(StringLookup.GetString(212640), "");
                        // Unlike its neighbours, this step appends the 212589 value without the
                        // trailing 31565 separator.
                        micr = micr.IndexOf("Draft") < 0 ? micr.Replace(StringLookup.GetString(212665), StringLookup.GetString(212670)) + ((micr.IndexOf(StringLookup.GetString(212665)) >= 0) ? Convert.ToString(dt.Rows[i][StringLookup.GetString(212589)]) : "") : micr.Replace(StringLookup.GetString(212665), "");
                        micr = micr.IndexOf("Expired") < 0 ? micr.Replace(StringLookup.GetString(212690), StringLookup.GetString(212695)) + ((micr.IndexOf(StringLookup.GetString(212690)) >= 0) ? Convert.ToString(dt.Rows[i][StringLookup.GetString(212589)]) + StringLookup.GetString(31565) : "") : micr.Replace(StringLookup.GetString(212690), "");
                        micr = micr.IndexOf("Incomplete") < 0 ? micr.Replace(StringLookup.GetString(212723), StringLookup.GetString(212728)) + ((micr.IndexOf(StringLookup.GetString(212723)) >= 0) ? Convert.ToString(dt.Rows[i][StringLookup.GetString(212589)]) + StringLookup.GetString(31565) : "") : micr.Replace(StringLookup.GetString(212723), "");
                        // From here on the check words are looked-up strings rather than literals,
                        // but the replace/append/remove pattern is the same.
                        micr = micr.IndexOf(StringLookup.GetString(212745)) < 0 ? micr.Replace(StringLookup.GetString(212754), StringLookup.GetString(212759)) + ((micr.IndexOf(StringLookup.GetString(212754)) >= 0) ? Convert.ToString(dt.Rows[i][StringLookup.GetString(212589)]) + StringLookup.GetString(31565) : "") : micr.Replace(StringLookup.GetString(212754), "");
                        micr = micr.IndexOf(StringLookup.GetString(212770)) < 0 ? micr.Replace(StringLookup.GetString(212781), StringLookup.GetString(212786)) + ((micr.IndexOf(StringLookup.GetString(212781)) >= 0) ? Convert.ToString(dt.Rows[i][StringLookup.GetString(212589)]) + StringLookup.GetString(31565) : "") : micr.Replace(StringLookup.GetString(212781), "");
                        micr = micr.IndexOf(StringLookup.GetString(212799)) < 0 ? micr.Replace(StringLookup.GetString(212810), StringLookup.GetString(212815)) + ((micr.IndexOf(StringLookup.GetString(212810)) >= 0) ? Convert.ToString(dt.Rows[i][StringLookup.GetString(212589)]) + StringLookup.GetString(31565) : "") : micr.Replace(StringLookup.GetString(212810), "");
                        micr = micr.IndexOf(StringLookup.GetString(212828)) < 0 ? micr.Replace(StringLookup.GetString(212843), StringLookup.GetString(212848)) + ((micr.IndexOf(StringLookup.GetString(212843)) >= 0) ? Convert.ToString(dt.Rows[i][StringLookup.GetString(212589)]) + StringLookup.GetString(31565) : "") : micr.Replace(StringLookup.GetString(212843), "");
                        // The separator goes before every row, so two rows give separator, row
                        // one, separator, row two, and a non-empty result always starts with the
                        // separator.
                        tcPendingrequests = tcPendingrequests + StringLookup.GetString(31565) + micr;
                    }
                }
                // A fresh table is needed because filling the first query's table again would
                // merge the second result's rows and columns into it.
                dt = new DataTable();
                lcSqlStatement = string.Empty;


                if (tnAngleselection == 1)
                {
                    // Both branches of the second query begin with the same fragment 212865, then
                    // splice the firm number, client code and firm number again in this order.
                    lcSqlStatement = BuildSqlText(212865, 212896, 212965, 213022, 213087, 213188, 213303, 213507);
                    lcSqlStatement += StringLookup.GetString(213596) + lcFirmnumber + StringLookup.GetString(893);
                    lcSqlStatement += StringLookup.GetString(213643) + lcClientcode + StringLookup.GetString(893);
                    lcSqlStatement += StringLookup.GetString(213686) + lcFirmnumber + StringLookup.GetString(893);
                    lcSqlStatement += BuildSqlText(213755, 213836, 213911, 213990, 214071, 214168, 214269, 214362, 214443, 214554,
                        214669, 214776, 214908, 215040, 215172, 215293, 215404, 215515, 215634, 215735,
                        215871, 216017, 216155, 216315, 216449, 216558, 216694, 216793, 216878, 216977,
                        217088, 217181, 217304, 217423, 217542, 217661, 217770, 217889, 217988, 218089,
                        218196, 218289, 218435, 218575, 218727, 218891, 219033, 219134, 216694, 219270,
                        219353, 219474, 219612, 219737, 219850, 220054, 220181, 220319, 220567, 220745,
                        220885, 221010, 221127, 221226, 221374, 221447, 221572, 221657, 221795, 221933,
                        222060, 222192, 222319, 222436, 222586, 222724, 222837, 222940, 223049, 223199,
                        223312, 223421, 223542, 223613, 223696, 223805, 223890, 223983, 224082, 224183,
                        224292, 224359, 224420, 224519, 224620, 224679, 224728, 224884, 225044, 225180,
                        225305, 225457, 225605, 225708, 225856, 225921, 225972, 226029, 226086, 226139,
                        226196, 226241, 226286, 226397, 226510, 226631, 226694, 226783, 226880, 226953,
                        227042, 227145, 227256, 227343, 227426, 227525, 227632, 227715, 227818, 227933,
                        228052, 228163, 228246, 228345, 228452, 228535, 228650, 228771, 228896, 229013,
                        229116, 229209, 229310, 229387, 229456, 229549, 229650, 229751, 229872, 229931,
                        230018, 230095, 230263, 230376, 230524, 230658, 230832, 230953, 231121, 231244,
                        231420, 231467, 231554);
                    // These two clauses end with fragment 25558 instead of 893, so they cannot be
                    // folded into the repeated firm/client pattern used elsewhere.
                    lcSqlStatement += StringLookup.GetString(231659) + lcFirmnumber + StringLookup.GetString(25558);
                    lcSqlStatement += StringLookup.GetString(231714) + lcClientcode + StringLookup.GetString(25558);
                    lcSqlStatement += BuildSqlText(231767, 231828);
                    lcSqlStatement += StringLookup.GetString(232006) + lcClientcode + StringLookup.GetString(893);
                    lcSqlStatement += StringLookup.GetString(232073) + lcFirmnumber + StringLookup.GetString(893);
                    lcSqlStatement += StringLookup.GetString(232140);
                }
                else if (tnAngleselection == 2)
                {
                    lcSqlStatement = BuildSqlText(212865, 232336, 232504, 232575, 232654, 232775, 232892, 233198);
                    lcSqlStatement += StringLookup.GetString(233430) + lcFirmnumber + StringLookup.GetString(893);
                    lcSqlStatement += StringLookup.GetString(233511) + lcClientcode + StringLookup.GetString(893);
                    lcSqlStatement += StringLookup.GetString(233586) + lcFirmnumber + StringLookup.GetString(893);
                    lcSqlStatement += BuildSqlText(233657, 233750, 233900, 234019, 234094, 234169, 234210, 234380);
                    // The same firm and client clause pair (233430 and 233511) recurs three times
                    // in this branch, so changing how either value is filtered means editing every
                    // repeat.
                    lcSqlStatement += StringLookup.GetString(233430) + lcFirmnumber + StringLookup.GetString(893);
                    lcSqlStatement += StringLookup.GetString(233511) + lcClientcode + StringLookup.GetString(893);
                    lcSqlStatement += BuildSqlText(234568, 234722, 234749, 234937);
                    lcSqlStatement += StringLookup.GetString(233430) + lcFirmnumber + StringLookup.GetString(893);
                    lcSqlStatement += StringLookup.GetString(233511) + lcClientcode + StringLookup.GetString(893);
                    lcSqlStatement += BuildSqlText(235119, 235273, 235356, 235393, 235508, 235607, 235652, 235703, 235921, 235990,
                        236134, 236235, 236352, 236465, 236564, 236677, 236794, 236903, 237022, 237147,
                        237272, 237387, 237484, 237589, 237702, 237803, 237898, 238034, 238182, 238320,
                        238470, 238497, 238627, 238718, 238848, 238951, 239036, 239137, 239250, 239347,
                        239474, 239597, 239720, 239843, 239956, 240051, 240176, 240279, 240390, 240509,
                        240624, 240762, 240910, 241060, 238470, 241212, 238627, 241346, 238848, 241480,
                        241563, 241688, 241826, 241953, 242074, 242169, 242210, 242257, 242298, 242349,
                        242390, 242475, 242584, 242627, 242680, 242723, 242812, 242950, 243200, 243380,
                        243520, 243645, 243779, 243915, 244032, 244139, 244250, 244351, 244491, 244639,
                        244712, 244850, 244935, 245050, 245188, 245320, 245464, 245632, 245764, 245885,
                        246033, 246134, 246231, 246346, 246449, 246552, 246682, 246785, 246896, 247007,
                        247213, 247334, 247403, 247466, 247567, 247670, 247731, 247782, 247924, 248082,
                        248238, 248398, 248538, 248672, 248840, 248951, 249078, 249183, 249274, 249379,
                        249470, 249509, 249554, 249078, 249615, 249274, 249664, 249470, 249509, 249713,
                        226029, 226086, 249782, 250002, 250039, 250072, 250111, 250168, 250502, 250561,
                        250612, 250669, 250726, 250815, 250936, 251041, 251136, 251233, 251316, 251423,
                        251593, 251718, 251900, 252048, 252155, 252325, 252459, 252641, 252773, 252949,
                        253044, 253176, 253352, 253447, 253574, 253748, 253841, 253960, 254134, 254278,
                        254385, 254555, 254662, 254832, 254881, 255029, 255140, 255312, 255423, 255595,
                        255735, 255869, 256099, 256271, 256409, 256520, 256686, 256797, 256963, 257099,
                        257283, 257423, 257603, 257722, 257890, 258005, 258157, 258293, 258465, 258580,
                        258740, 258863, 259033, 259158, 259334, 259457, 259611, 259710, 259878, 259965);
                    lcSqlStatement += StringLookup.GetString(260127) + lcFirmnumber + StringLookup.GetString(893);
                    lcSqlStatement += StringLookup.GetString(260210) + lcClientcode + StringLookup.GetString(893);
                    lcSqlStatement += BuildSqlText(260287, 260350, 260455, 260520, 260575);
                    lcSqlStatement += StringLookup.GetString(260723) + lcClientcode + StringLookup.GetString(893);
                    lcSqlStatement += StringLookup.GetString(260784) + lcFirmnumber + StringLookup.GetString(893);
                    lcSqlStatement += BuildSqlText(260853, 260983, 261181);
                }
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlStatement, loLdcommon.gcConn);
                rowsAffected = loLdcommon.moDataadapter.Fill(dt);
                // An empty second result is treated as a failure even though the query succeeded:
                // the connection is closed, the table is released and null is returned.
                if (dt.Rows.Count == 0)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loLdcommon.gcErrormessage = "No data found for client.";
                    dt?.Dispose();
                    dt = null;
                    return null;
                }
                // Only the first row is inspected here and below; when its 261319 column equals
                // the looked-up value, the method fails with a looked-up message instead of
                // returning data.
                if (dt.Rows[0][StringLookup.GetString(261319)].ToString() == StringLookup.GetString(78409))
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loLdcommon.gcErrormessage = StringLookup.GetString(261348);
                    dt?.Dispose();
                    dt = null;
                    return null;
                }
                bool llListed = false;
                // The first row's 261401 value is compared exactly, case included, against ten
                // looked-up values; one match is enough to mark the client as listed.
                string lcMatchvalue = dt.Rows[0][StringLookup.GetString(261401)].ToString();
                foreach (int lnValue in new[] { 261438, 261459, 261466, 261497, 261508, 261531, 261582, 261633, 212799, 261684 })
                {
                    if (lcMatchvalue == StringLookup.GetString(lnValue))
                    {
                        llListed = true;
                        break;
                    }
                }
                if (llListed)
                {
                    bool llDetailsfilled = true;
                    // For a listed client, all 28 named columns of the first row must be
                    // non-blank; the first empty or whitespace-only value stops the scan and marks
                    // the details as not filled.
                    foreach (int lnColumn in new[] { 261735, 261750, 261777, 261800, 261821, 261840, 261875, 261908, 261925, 261946,
                        261971, 262006, 262041, 262090, 262123, 262154, 262169, 262188, 262211, 262244,
                        262287, 262334, 262365, 262380, 262409, 262444, 262469, 262508 })
                    {
                        if (string.IsNullOrWhiteSpace(dt.Rows[0][StringLookup.GetString(lnColumn)].ToString()))
                        {
                            llDetailsfilled = false;
                            break;
                        }
                    }
                    // Both columns are written with values from the same looked-up pair, 6787 and
                    // 6790, that the unlisted branch below uses in the opposite arrangement.
                    dt.Rows[0]["ISNSCVALIDATIONREQ"] = llDetailsfilled ? StringLookup.GetString(6787) : StringLookup.GetString(6790);
                    dt.Rows[0]["ISONEOFFCLIENT"] = StringLookup.GetString(349);
                }
                else
                {
                    dt.Rows[0]["ISONEOFFCLIENT"] = StringLookup.GetString(6790);
                    dt.Rows[0]["ISNSCVALIDATIONREQ"] = StringLookup.GetString(6787);
                }
                // Commits the edits to the first row so the caller receives every row as unchanged
                // rather than modified.
                dt.AcceptChanges();
                // On success the message carries the row count, for example Success-3 for three
                // rows.
                loLdcommon.gcErrormessage = "Success-" + Convert.ToString(dt.Rows.Count);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                lcSqlStatement = null;

                return dt;
            }
            catch (System.Exception e)
            {
                int lnLinenumber = 0;

                // The line number is taken from the first "line N" text in the stack trace and
                // stays 0 if there is none or if that match starts at position 0.
                if (Regex.IsMatch(e.StackTrace, @"line \d+"))
                {
                    if (Regex.Match(e.StackTrace, @"line \d+").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(Regex.Match(e.StackTrace, @"line (\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + e.Message + Environment.NewLine + "Method-" + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + lnLinenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The log entry receives the SQL text as built when the exception was thrown,
                // which is empty or partial if the failure happened while building or in the first
                // query.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlStatement);
                return null;
            }
            finally
            {
                // These steps run after every path that entered the try block, so on return
                // loLdcommon has no adapter or connection and the caller must supply a fresh open
                // connection before calling again.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;

                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;

            }
        }
    }
}
