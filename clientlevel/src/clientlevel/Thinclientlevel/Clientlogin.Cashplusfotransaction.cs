/*
 * Builds one large Oracle SQL text from numbered resource fragments and the caller's filters, runs
 * it on the connection held in the Cliole argument, rescales the price column of the returned rows
 * by category, and returns the resulting DataTable. On a closed connection, a 32-bit process on a
 * 64-bit OS, missing settlement filters, an empty result or an exception it returns null and
 * leaves a message in gcErrormessage. The connection and data adapter live on the Cliole object
 * and are shared with the caller. The finally block disposes both and sets them to null unless the
 * immediate caller's name matches CallerMethodNameToKeepOpen. Callers therefore have to supply an
 * open connection before each call. AppendResourcelines is the helper that adds runs of fragments
 * to the query text one line at a time.
 */
using BLL;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Xml.Serialization;
using System.Data;
using System.Web.Security;
using System.Diagnostics;
using System.Reflection;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Xml.Serialization;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using Resources;
namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {


        /// <summary>
        /// Returns the query result with converted prices, or null when it fails. tnStrikeprice and
        /// tcOptiontype are not read in the code shown. The remaining filter strings go straight
        /// into the SQL text, so they must already be in the form the fragments around them expect.
        /// </summary>
        public DataTable cashplusfotransaction(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, Cliole loLdcommon, double tnStrikeprice, string tcOptiontype, string tcOrdertype)
        {
            try
            {
                // This early return leaves the connection as it is. The finally block still runs
                // on this path and on every other return, so it still disposes the connection
                // unless the caller's name matches CallerMethodNameToKeepOpen.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }



                // The check applies only on a 64-bit OS. On a 32-bit OS the process can only be
                // 32-bit, so the whole block is skipped.
                if (System.Environment.Is64BitOperatingSystem)
                {
                    if (!System.Environment.Is64BitProcess)  //This will check weather the process is 64Bit
                    {
                        //This will execute when Operating System is 64bit and process is not a 64Bit.
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }

                    //No need to write elase statement because the process and Operating System are same.
                }

                // A query needs at least one settlement filter. When only one of the two is empty,
                // it is filled with a default fragment further down.
                if (string.IsNullOrEmpty(tcFosettlementfilter) && string.IsNullOrEmpty(tcCashsettlementfilter))
                {
                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(423722);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }

                // These two resource strings are spliced in alternately between the same prefix
                // and suffix fragments in many query blocks below. Swapping them changes which
                // block gets which value.
                string lcFirsttype = StringDecoder.ReadResourceString(423841);
                string lcSecondtype = StringDecoder.ReadResourceString(423846);
                // Every single quote in the client filter is doubled before the text goes into the
                // SQL. Then one resource token is swapped for another, and the result is wrapped
                // in a prefix and the shared closing fragment. A null tcClientfilter throws here,
                // so the catch block returns null.
                string lcFoscripfilter = StringDecoder.ReadResourceString(423851) + tcClientfilter.Replace("'", "''").Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(423900)) + StringDecoder.ReadResourceString(233000);
                // This is the same construction as the FO filter, but with the cash prefix and
                // replacement token. The same client text therefore yields two different SQL
                // conditions.
                string lcCashscripfilter = StringDecoder.ReadResourceString(423947) + tcClientfilter.Replace("'", "''").Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(423992)) + StringDecoder.ReadResourceString(233000);

                string lcClientsfilter = string.Empty;
                string lcScripfilter = string.Empty;
                // Both strings are built from tcScripfilter: lcClientsfilter goes into the FO part
                // of the query and lcScripfilter into the cash part. When tcScripfilter is null or
                // empty, both stay empty and add nothing to the query.
                if (!string.IsNullOrEmpty(tcScripfilter))
                {
                    lcClientsfilter = lcClientsfilter + StringDecoder.ReadResourceString(424035) + tcScripfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(424084)) + StringDecoder.ReadResourceString(233000);
                    lcScripfilter = lcScripfilter + StringDecoder.ReadResourceString(424131) + tcScripfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(424176)) + StringDecoder.ReadResourceString(233000);
                }


                DataTable loDatatable = new DataTable();
                string lcChangebuysell = string.Empty;
                string lcCashdChangeside = string.Empty;
                // The trimmed FO transaction type picks the fragments that are spliced in later.
                // If it matches none of the five resource strings, both lcChangebuysell and
                // lcCashdChangeside stay empty.
                string lcSelection = tcFoTransactiontype.Trim();

                // An angle selection of 2 uses one set of fragments, and any other value uses a
                // parallel second set. Both sets test the same five transaction types in the same
                // order.
                if (tnAngleselection == 2)
                {
                    // The first two cases set only the FO fragment, so lcCashdChangeside stays
                    // empty for them. The last three also set the cash fragment.
                    if (lcSelection == StringDecoder.ReadResourceString(423846))
                    {
                        lcChangebuysell = StringDecoder.ReadResourceString(424258);
                    }
                    else if (lcSelection == StringDecoder.ReadResourceString(423841))
                    {
                        lcChangebuysell = StringDecoder.ReadResourceString(424317);
                    }
                    else if (lcSelection == StringDecoder.ReadResourceString(424219))
                    {
                        lcChangebuysell = StringDecoder.ReadResourceString(424376);
                        lcCashdChangeside = StringDecoder.ReadResourceString(424435);
                    }
                    else if (lcSelection == StringDecoder.ReadResourceString(424238))
                    {
                        lcChangebuysell = StringDecoder.ReadResourceString(424490);
                        lcCashdChangeside = StringDecoder.ReadResourceString(424549);
                    }
                    else if (lcSelection == StringDecoder.ReadResourceString(424245))
                    {
                        lcChangebuysell = StringDecoder.ReadResourceString(424604);
                        lcCashdChangeside = StringDecoder.ReadResourceString(424665);
                    }
                }
                else
                {
                    // These are the same five cases as above, mapped to the fragment set used when
                    // the angle selection is not 2.
                    if (lcSelection == StringDecoder.ReadResourceString(423846))
                    {
                        lcChangebuysell = StringDecoder.ReadResourceString(424722);
                    }
                    else if (lcSelection == StringDecoder.ReadResourceString(423841))
                    {
                        lcChangebuysell = StringDecoder.ReadResourceString(424777);
                    }
                    else if (lcSelection == StringDecoder.ReadResourceString(424219))
                    {
                        lcChangebuysell = StringDecoder.ReadResourceString(424832);
                        lcCashdChangeside = StringDecoder.ReadResourceString(424887);
                    }
                    else if (lcSelection == StringDecoder.ReadResourceString(424238))
                    {
                        lcChangebuysell = StringDecoder.ReadResourceString(424938);
                        lcCashdChangeside = StringDecoder.ReadResourceString(424993);
                    }
                    else if (lcSelection == StringDecoder.ReadResourceString(424245))
                    {
                        lcChangebuysell = StringDecoder.ReadResourceString(425044);
                        lcCashdChangeside = StringDecoder.ReadResourceString(425101);
                    }
                }

                // gcBranchcode is placed between an opening fragment and a closing fragment. The
                // cash and FO variants differ only in their opening fragment.
                string lcCashbranchfilter = StringDecoder.ReadResourceString(425154) + loLdcommon.gcBranchcode + StringDecoder.ReadResourceString(568);
                string lcFobranchfilter = StringDecoder.ReadResourceString(425193) + loLdcommon.gcBranchcode + StringDecoder.ReadResourceString(568);

                // Defaults are filled in only here, after the check that at least one settlement
                // filter was given. So at most one of the two ever takes its default.
                if (string.IsNullOrEmpty(tcCashsettlementfilter))
                {
                    tcCashsettlementfilter = StringDecoder.ReadResourceString(425236);
                }
                if (string.IsNullOrEmpty(tcFosettlementfilter))
                {
                    tcFosettlementfilter = StringDecoder.ReadResourceString(425374);
                }
                // Line order is the SQL statement's text order. Each fragment, and each spliced
                // value with its surrounding fragments, ends with a newline, so every insertion
                // here changes the statement's structure.
                StringBuilder stringBuilder = new StringBuilder();
                // Repeated ids, such as 426712 appearing twice, append the same fragment again at
                // that position. They are not errors in the list.
                AppendResourcelines(stringBuilder,
                    425524, 425605, 425694, 425769, 425834, 425903, 425976, 426053, 426134, 426217,
                    426316, 426423, 426500, 426589, 426712, 426795, 426870, 426945, 427024, 427091,
                    427166, 427253, 427334, 426712, 427411, 427490, 427567, 427680, 427777, 427870,
                    427971, 428080, 428189, 428306, 428387, 428468, 428517, 428542, 428621, 402031,
                    428684, 428753, 428802);
                // From here on, the blocks place lcFirsttype or lcSecondtype between fixed prefix
                // and suffix fragments. The prefix, suffix and order differ per block, so each
                // pairing must stay matched with the fragment run that follows it.
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(428831) + lcFirsttype + StringDecoder.ReadResourceString(428950));
                AppendResourcelines(stringBuilder, 429023);
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(428831) + lcSecondtype + StringDecoder.ReadResourceString(429090));
                AppendResourcelines(stringBuilder, 429023, 429163, 429023);
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(429329) + lcSecondtype + StringDecoder.ReadResourceString(429090));
                AppendResourcelines(stringBuilder, 429023);
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(429329) + lcFirsttype + StringDecoder.ReadResourceString(429448));
                // This run contains fragment 429727, which also ends several later runs. Keep it
                // at the end when this list is edited.
                AppendResourcelines(stringBuilder, 429023, 353073, 429521, 429558, 429589, 429624, 429727);
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(429778) + lcFirsttype + StringDecoder.ReadResourceString(428950));
                AppendResourcelines(stringBuilder, 429922, 429989, 430114, 430262, 430335, 430491);
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(429778) + lcSecondtype + StringDecoder.ReadResourceString(429090));
                AppendResourcelines(stringBuilder,
                    429922, 429989, 430114, 430262, 430335, 430491, 430556, 429922, 429989, 430746,
                    430262, 430849, 430491);
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(430960) + lcSecondtype + StringDecoder.ReadResourceString(429090));
                AppendResourcelines(stringBuilder, 429922, 429989, 431104, 430262, 431252, 430491);
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(430960) + lcFirsttype + StringDecoder.ReadResourceString(429448));
                AppendResourcelines(stringBuilder,
                    429922, 429989, 431104, 430262, 431252, 430491, 431408, 431465, 431526, 431575,
                    429727);
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(429778) + lcFirsttype + StringDecoder.ReadResourceString(428950));
                AppendResourcelines(stringBuilder, 431618);
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(429778) + lcSecondtype + StringDecoder.ReadResourceString(429090));
                AppendResourcelines(stringBuilder, 431618, 431754, 431998, 432089, 431998);
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(430960) + lcSecondtype + StringDecoder.ReadResourceString(429090));
                AppendResourcelines(stringBuilder, 432249);
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(430960) + lcFirsttype + StringDecoder.ReadResourceString(429448));
                AppendResourcelines(stringBuilder, 432249, 431408, 431465, 431526, 432385);
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(432719) + lcSecondtype + StringDecoder.ReadResourceString(428950));
                AppendResourcelines(stringBuilder, 432849);
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(432719) + lcFirsttype + StringDecoder.ReadResourceString(429090));
                AppendResourcelines(stringBuilder, 432849, 432926, 432849);
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(433102) + lcFirsttype + StringDecoder.ReadResourceString(429090));
                AppendResourcelines(stringBuilder, 432849);
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(433102) + lcSecondtype + StringDecoder.ReadResourceString(429448));
                AppendResourcelines(stringBuilder, 432849, 431575, 433232, 433279, 429589, 429624, 429727);
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(430960) + lcSecondtype + StringDecoder.ReadResourceString(428950));
                AppendResourcelines(stringBuilder, 429922, 429989, 431104, 430262, 431252, 430491);
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(430960) + lcFirsttype + StringDecoder.ReadResourceString(429090));
                AppendResourcelines(stringBuilder,
                    429922, 429989, 430114, 430262, 430335, 430491, 433320, 429922, 429989, 430746,
                    430262, 430849, 430491);
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(429778) + lcFirsttype + StringDecoder.ReadResourceString(429090));
                AppendResourcelines(stringBuilder, 429922, 429989, 431104, 430262, 431252, 430491);
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(429778) + lcSecondtype + StringDecoder.ReadResourceString(429448));
                AppendResourcelines(stringBuilder,
                    429922, 429989, 430114, 430262, 430335, 430491, 431408, 431465, 431526, 433510,
                    429727);
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(430960) + lcSecondtype + StringDecoder.ReadResourceString(428950));
                AppendResourcelines(stringBuilder, 432249);
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(430960) + lcFirsttype + StringDecoder.ReadResourceString(429090));
                AppendResourcelines(stringBuilder, 432249, 433551, 431998, 433795, 431998);
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(429778) + lcFirsttype + StringDecoder.ReadResourceString(429090));
                AppendResourcelines(stringBuilder, 431618);
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(429778) + lcSecondtype + StringDecoder.ReadResourceString(429448));
                // This is the longest fixed run of the statement. It appends the fragments
                // strictly in the listed order, repeats included, and must end before the firm
                // number is spliced in next.
                AppendResourcelines(stringBuilder,
                    431618, 431408, 431465, 431526, 433955, 434273, 434326, 434413, 434506, 434535,
                    434729, 85915, 434828, 434867, 434906, 435003, 435100, 435193, 434506, 435320,
                    434729, 85915, 434828, 434867, 434906, 435003, 435100, 435516, 434506, 435643,
                    434729, 85915, 434828, 434867, 434906, 435003, 435100, 435785, 434506, 435912,
                    435997, 85915, 434828, 434867, 436066, 436165, 436264, 436363, 436458, 436553,
                    436658, 436761, 418679, 436909, 436996, 437067, 437104, 437145, 437186, 437287,
                    437388, 437489, 437586, 437683, 437790, 437895, 438047, 437186, 437287, 437388,
                    437489, 437586, 437683, 437790, 438114, 418679, 438268, 436996, 437067, 438355,
                    437145, 437186, 437287, 437388, 437489, 437586, 437683, 437790, 438432, 418679,
                    438268, 438582, 437067, 437104, 437145, 437186, 437287, 437388, 437489, 437586,
                    437683, 437790, 438683, 418679, 436909, 438582, 437067, 437104, 437145, 437186,
                    437287, 437388, 437489, 437586, 437683, 437790, 438839, 438997, 439020, 439067,
                    439170, 439396, 439449, 439506, 439563, 439676, 439789, 439902, 440011, 440120,
                    440239, 440356, 440502, 439067, 439170, 439396, 439449, 439506, 439563, 439676,
                    439789, 439902, 440011, 440120, 440239, 440561, 440693, 439067, 440740, 439396,
                    439449, 439506, 440827, 440936, 441045, 441154, 441259, 441364, 441479, 441592,
                    402031, 441722, 441755, 438997, 439020, 441818, 441921, 439396, 439449, 439506,
                    439563, 439676, 439789, 439902, 440011, 440120, 440239, 440356, 440502, 441818,
                    442147, 439396, 439449, 439506, 439563, 439676, 439789, 439902, 440011, 440120,
                    440239, 440561, 440693, 441818, 440740, 439396, 439449, 439506, 440827, 440936,
                    441045, 441154, 441259, 441364, 441479, 441592, 402031, 441722, 442373, 438997,
                    439020, 439067, 440740, 439396, 442438, 439506, 439563, 439676, 439789, 439902,
                    440011, 440120, 440239, 442531, 440502, 439067, 442677, 439396, 442903, 439506,
                    439563, 439676, 439789, 439902, 440011, 440120, 440239, 440561, 440693, 439067,
                    440740, 439396, 442438, 439506, 440827, 440936, 441045, 441154, 441259, 441364,
                    441479, 441592, 402031, 441722, 443139, 443200, 443223, 443320, 443369, 443577,
                    443696, 443870, 444088, 444260, 443577, 443696, 444468, 444088, 444686, 444741,
                    444800, 437067, 444907, 444950, 445152, 445265, 445475, 445687, 445895, 445152,
                    446097, 446307, 446519, 446727, 446776, 446829, 446922, 446981, 447193, 447244,
                    447319, 447396, 447477, 447578, 447677, 447778, 447879, 447972, 448035, 448128,
                    448253, 448366, 448481, 448623);
                // The firm number is placed between an opening fragment and the shared closing
                // fragment 198027. The cash part below uses the same closing fragment.
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(448803) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(198027));
                AppendResourcelines(stringBuilder, 448866, 449038, 449214, 449386);
                // When the transaction type matched none of the five cases, only the fixed
                // fragment is written on this line.
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(449554) + lcChangebuysell);
                AppendResourcelines(stringBuilder, 449643, 449766, 449898, 450011);
                // Fragment 4495 separates the settlement, client and scrip pieces. The scrip,
                // branch and having filters are joined with no separator. A null having filter
                // becomes an empty string in C# concatenation, so it adds nothing.
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(4495) + tcFosettlementfilter + StringDecoder.ReadResourceString(4495) + lcFoscripfilter + StringDecoder.ReadResourceString(4495) + lcClientsfilter + lcFobranchfilter + tcFohavingfilter + StringDecoder.ReadResourceString(4495));
                // This run repeats many fragments from the first part of the statement, with some
                // replaced. It leads into the cash part that starts with the second firm number
                // splice.
                AppendResourcelines(stringBuilder,
                    420953, 450130, 425605, 425694, 425769, 425834, 425903, 425976, 426053, 426134,
                    426217, 426316, 450207, 450280, 426589, 426712, 450365, 426870, 450436, 450511,
                    450574, 450645, 450696, 427334, 426712, 427411, 427490, 427567, 427680, 427777,
                    427870, 427971, 428080, 428189, 428306, 428387, 450763, 428517, 450812, 450887,
                    402031, 450946, 428753, 451011, 450812, 450887, 402031, 450946, 451038, 451168,
                    451253, 451344, 451395, 451446, 418679, 451497, 451580, 437067, 437104, 437145,
                    451647, 451744, 451841, 451938, 452031, 418679, 452158, 451580, 437067, 437104,
                    437145, 451647, 451744, 451841, 451938, 452241, 452371, 451647, 451744, 451841,
                    451938, 452434, 418679, 451497, 451580, 437067, 452566, 437145, 451647, 451744,
                    451841, 451938, 452639, 418679, 451497, 452766, 437067, 437104, 437145, 451647,
                    451744, 451841, 451938, 452859, 418679, 452158, 452766, 437067, 437104, 437145,
                    451647, 451744, 451841, 451938, 452993, 438997, 439020, 453129, 453228, 439396,
                    439449, 439506, 453394, 453503, 453612, 453721, 453826, 440502, 453129, 453228,
                    439396, 439449, 439506, 453394, 453503, 453612, 453721, 453949, 440693, 453129,
                    454058, 439396, 439449, 439506, 454141, 454246, 454351, 454456, 454557, 402031,
                    441722, 441755, 438997, 439020, 454664, 454763, 439396, 439449, 439506, 453394,
                    453503, 453612, 453721, 453826, 440502, 454664, 454763, 439396, 439449, 439506,
                    453394, 453503, 453612, 453721, 453949, 440693, 454664, 454058, 439396, 439449,
                    439506, 454141, 454246, 454351, 454456, 454557, 402031, 441722, 442373, 438997,
                    439020, 453129, 454058, 439396, 454929, 439506, 453394, 453503, 453612, 453721,
                    455018, 440502, 453129, 453228, 439396, 455141, 439506, 453394, 453503, 453612,
                    453721, 453949, 440693, 453129, 454058, 439396, 454929, 439506, 454141, 454246,
                    454351, 454456, 454557, 402031, 441722, 455317, 455380, 455405, 455500, 455549,
                    455701, 455859, 455960, 456116, 456268, 456426, 456527, 456683, 352504, 455500,
                    455549, 456730, 455859, 456882, 456116, 457032, 456426, 457184, 456683, 457334,
                    457439, 418679, 457637, 457771, 85915, 434828, 434867, 457862, 457955, 458048,
                    458137, 458262, 458335, 458410, 458489, 458548, 458645, 458752, 458859, 458958,
                    459085, 459184, 459269, 459388, 459509, 459643);
                // The second firm number splice uses a different opening fragment but the same
                // closing fragment as the first one.
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(459823) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(198027));
                AppendResourcelines(stringBuilder, 459882, 460046, 460214, 460378);
                // This line holds only the fixed fragment for the first two transaction types, and
                // for types that matched no case.
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(460538) + lcCashdChangeside);
                // The cash settlement filter has already been given a default if it was empty. So
                // only the scrip filter can leave this line ending in a bare separator.
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(4495) + tcCashsettlementfilter + StringDecoder.ReadResourceString(4495) + lcCashscripfilter + StringDecoder.ReadResourceString(4495) + lcScripfilter);
                AppendResourcelines(stringBuilder, 460623, 460746, 460878);
                // The cash branch filter goes on its own line, after three fixed fragments.
                stringBuilder.AppendLine(StringDecoder.ReadResourceString(460987) + lcCashbranchfilter);
                // Append is used instead of AppendLine, so the having filter and the separator
                // share a line with the first fragment of the order-type branch.
                stringBuilder.Append(tcCashhavingfilter + StringDecoder.ReadResourceString(4495));
                // Both branches start with fragment 195353. The trimmed order type decides whether
                // one or eight more fragments follow. A null tcOrdertype throws here and ends in
                // the catch block.
                if (tcOrdertype.Trim() == StringDecoder.ReadResourceString(461102))
                {
                    AppendResourcelines(stringBuilder, 195353, 461111);
                }
                else
                {
                    AppendResourcelines(stringBuilder, 195353, 461156, 461177, 461198, 461219, 461238, 461259, 461280, 461301);
                }


                // The adapter is stored on loLdcommon rather than in a local variable, so the
                // finally block can dispose it on every path.
                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(stringBuilder.ToString(), loLdcommon.gcConn);

                // Fill opens no new connection here, because the connection is already open. It
                // adds one DataRow per result row to loDatatable.
                int iReturns = loLdcommon.moDataadapter.Fill(loDatatable);

                // An empty result counts as a failure. The table is disposed and null is returned
                // with a message, so callers never get an empty table from this method.
                if (loDatatable.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(461320);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    // loDatatable cannot be null here. The null-conditional operators only guard
                    // calls that cannot fail anyway.
                    loDatatable?.Dispose();
                    stringBuilder?.Clear();
                    return null;

                }

                string lcCategorycolumn = StringDecoder.ReadResourceString(461411);
                string lcPricecolumn = StringDecoder.ReadResourceString(461437);
                // Rows are only updated, never removed, so walking the table backwards gives the
                // same result as walking it forwards.
                for (int lnRow = loDatatable.Rows.Count - 1; lnRow >= 0; lnRow--)
                {
                    DataRow loRow = loDatatable.Rows[lnRow];
                    // Convert.ToString turns a DBNull category into an empty string. That matches
                    // no branch, so the row's price stays as returned.
                    string lcCategory = Convert.ToString(loRow[lcCategorycolumn]).Trim();
                    // For these five categories, the price goes through Qtytounitconversion. It
                    // receives three more column values of the row, the untrimmed category, and
                    // loLdcommon.
                    if (lcCategory == "E" || lcCategory == "X"
                        || lcCategory == StringDecoder.ReadResourceString(422219)
                        || lcCategory == StringDecoder.ReadResourceString(422214)
                        || lcCategory == StringDecoder.ReadResourceString(461432))
                    {
                        double lnConvertedprice = Qtytounitconversion(Convert.ToDouble(loRow[lcPricecolumn]), Convert.ToString(loRow[StringDecoder.ReadResourceString(461456)]).Trim(), Convert.ToString(loRow[StringDecoder.ReadResourceString(461485)]).Trim(), Convert.ToDouble(loRow[StringDecoder.ReadResourceString(461522)]), Convert.ToString(loRow[lcCategorycolumn]), loLdcommon);
                        loRow[lcPricecolumn] = lnConvertedprice;
                    }
                    else if (lcCategory == "M"
                        || lcCategory == StringDecoder.ReadResourceString(422224)
                        || lcCategory == StringDecoder.ReadResourceString(422229)
                        || lcCategory == StringDecoder.ReadResourceString(422234))
                    {
                        // The price is multiplied by one column and divided by the product of two
                        // others. For example, a price of 100 with factors 10, 2 and 5 gives 100 ×
                        // 10 / (2 × 5) = 100. A zero divisor gives Infinity or NaN in double
                        // arithmetic, not an exception.
                        double lnConvertedprice = Convert.ToDouble(loRow[lcPricecolumn]) * Convert.ToDouble(loRow[StringDecoder.ReadResourceString(461541)])
                            / (Convert.ToDouble(loRow[StringDecoder.ReadResourceString(461580)]) * Convert.ToDouble(loRow[StringDecoder.ReadResourceString(461615)]));
                        loRow[lcPricecolumn] = lnConvertedprice;
                    }
                    else if (lcCategory == "U")
                    {
                        // Category U adds one more factor to the numerator and one to the
                        // denominator of the M-style formula. For example, a price of 50 with
                        // numerator factors 4 and 3 and denominator factors 2, 5 and 6 gives 600 /
                        // 60 = 10.
                        double lnConvertedprice = Convert.ToDouble(loRow[lcPricecolumn]) * Convert.ToDouble(loRow[StringDecoder.ReadResourceString(461541)]) * Convert.ToDouble(loRow[StringDecoder.ReadResourceString(461642)])
                            / (Convert.ToDouble(loRow[StringDecoder.ReadResourceString(461580)]) * Convert.ToDouble(loRow[StringDecoder.ReadResourceString(461615)]) * Convert.ToDouble(loRow[StringDecoder.ReadResourceString(461677)]));
                        loRow[lcPricecolumn] = lnConvertedprice;
                    }
                }
                // This commits the price edits, so the returned table reports its rows as
                // unchanged rather than modified.
                loDatatable.AcceptChanges();


                // GetFrame(1) is the method that called this one. Its name is upper-cased and
                // trimmed before the comparison. A match leaves the connection open so that caller
                // can keep using it, and any other caller gets the connection closed here.
                if (new StackTrace().GetFrame(1).GetMethod().Name.ToUpper().Trim() != CallerMethodNameToKeepOpen)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                }

                // The builder is only set to null, not cleared. Its text is not used after the
                // Fill call.
                stringBuilder = null;


                return loDatatable;
            }
            catch (Exception ex)
            {
                // Any exception, including nulls and conversion failures inside the try block, is
                // passed to ExceptionError with two resource strings, and the method returns null.
                loLdcommon.ExceptionError(ex, StringDecoder.ReadResourceString(4495), StringDecoder.ReadResourceString(461708));
                return null;
            }
            finally
            {
                // This is the same caller check as above, so the connection and adapter are kept
                // for that one caller. For any other caller both are disposed and set to null, so
                // a new open connection must be assigned to loLdcommon before the next call.
                if (new StackTrace().GetFrame(1).GetMethod().Name.ToUpper().Trim() != CallerMethodNameToKeepOpen)
                {
                    loLdcommon.moDataadapter?.Dispose();
                    loLdcommon.moDataadapter = null;
                    loLdcommon.gcConn?.Dispose();
                    loLdcommon.gcConn = null;
                }
            }

        }

        /// <summary>
        /// The fragments are appended one per line in argument order, and a repeated id appends its
        /// fragment again. An empty id list appends nothing.
        /// </summary>
        private static void AppendResourcelines(StringBuilder toBuilder, params int[] tnResourceids)
        {
            foreach (int lnResourceid in tnResourceids)
            {
                toBuilder.AppendLine(StringDecoder.ReadResourceString(lnResourceid));
            }
        }


    }

}
