/*
 * Builds one large two-part query from resource-held SQL fragments, runs it on loLdcommon's open
 * connection, and returns the rows with quantity or rate columns rescaled by instrument type. A
 * firm lookup must return a row first, because a column of that row picks one fragment of the main
 * query. Each half has its own alias and its own copy of the exchange, book-type, settlement,
 * firm, date, client, product and branch filters, all built before assembly. Failures set
 * loLdcommon.gcErrormessage and return null. The finally block disposes the adapter and connection
 * on every exit, so each call needs a freshly opened connection.
 */
using BLL;
using System;
using System.Data;
using System.Text;
using Oracle.ManagedDataAccess.Client;
using Resources;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BllDisposable
    {
        /// <summary>
        /// Returns null in five cases: the connection is not open, a 32-bit process runs on a
        /// 64-bit OS, either query returns no rows, or an exception occurs. The reason is left in
        /// gcErrormessage or handed to ExceptionError. The connection in loLdcommon must already be
        /// open. List-valued codes (exchange, book type, firm, product, scrip) are spliced into the
        /// text with single quotes doubled. They are not bound as parameters.
        /// </summary>
        public DataTable globalcashplusfotransaction(
      int tnEntireexchange,
      string tcExchangecode,
      int tnEntirebooktype,
      string tcBooktypecode,
      int tnStartsettlement,
      int tnEndSettlement,
      DateTime tdStartdate,
      DateTime tdEnddate,
      int tnIgnorefirmnumber,
      int tnAngleselection,
      int tnDatasessionid,
      string tcBackend,
      string tcMainstring,
      string tcSubstring,
      int tnIgnoreexchange,
      string tchavingfilter,
      string tcCashTransactiontype,
      string tcFoTransactiontype,
      bool tlIgnorebroughtforward,
      string tcClientcode,
      string tcFirmfilter,
      Cliole loLdcommon,
      string tcProductfilter,
      string tcScripfilter)
        {
            // Every SQL fragment, message, format pattern and column name in this method comes
            // from the resource table through this helper. The numeric ids therefore fix the query
            // text, and changing an id changes the SQL.
            string Text(int id) => StringDecoder.ReadResourceString(id);
            // Concatenates the resource strings in the order given. The fragments are contiguous
            // pieces of one statement, so reordering or dropping an id changes the SQL.
            string Join(params int[] ids)
            {
                StringBuilder builder = new StringBuilder();
                foreach (int id in ids)
                    builder.Append(StringDecoder.ReadResourceString(id));
                return builder.ToString();
            }

            string cmdText = string.Empty;
            DataTable dataTable2;
            DataTable dataTable1;
            try
            {
                // The caller must open the connection first. This return does not close it here,
                // but the finally block still disposes it and sets the field to null.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }
                // Only a 32-bit process on a 64-bit OS is refused; on a 32-bit OS the check
                // passes. The connection is closed before the null return.
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    return null;
                }
                dataTable2 = new DataTable();
                // First query: four fixed fragments, then a condition on the session firm number
                // closed by Text(568). Its text goes through GetChar before the adapter sees it.
                // The main query later is passed to the adapter as built.
                cmdText = Join(666399, 666500, 666611, 666736);
                cmdText = cmdText + Text(1420908) + loLdcommon.gcFirmnumber + Text(568);
                loLdcommon.moDataadapter = new OracleDataAdapter(GetChar(cmdText), loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(dataTable2);
                // The main query later reads column Text(714422) of row 0 of this table, so an
                // empty lookup has to stop here. It sets message Text(666924), closes the
                // connection, frees the table and returns null.
                if (dataTable2.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = Text(666924);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    dataTable2?.Dispose();
                    return null;
                }

                cmdText = string.Empty;
                // These two codes are the same resource strings that the F&O transaction type is
                // tested against further down. They are spliced repeatedly between fixed fragments
                // of the main query body, in the order those pieces require.
                string firstTypeCode = Text(423841);
                string secondTypeCode = Text(423846);
                string secondClientFilter = string.Empty;
                string firstClientFilter = string.Empty;
                string aliasOne = string.Empty;
                string aliasTwo = string.Empty;
                // Both extra filters stay empty on every path. Each is appended last in its half's
                // filter group.
                string firstExtraFilter = string.Empty;
                string secondExtraFilter = string.Empty;
                // The client code gets its quotes doubled and is joined with the session branch
                // code. The two versions differ only in their fragments, one per half. A null
                // tcClientcode throws here and ends in the catch block.
                firstClientFilter = Text(1420991) + tcClientcode.Replace("'", "''") + Text(1421034) + loLdcommon.gcBranchcode + Text(568);
                secondClientFilter = Text(1421075) + tcClientcode.Replace("'", "''") + Text(1421122) + loLdcommon.gcBranchcode + Text(568);
                // The two aliases qualify the columns in every per-half filter built below. This
                // lets the same kind of filter sit in both halves of the query.
                aliasOne = Text(667400);
                aliasTwo = Text(667321);

                string secondProductFilter = string.Empty;
                string firstProductFilter = string.Empty;
                // Product and scrip filters are optional and both append to the same pair of
                // variables, so when both are given both conditions apply. In each value, quotes
                // are doubled and every occurrence of Text(51837) is replaced by a half-specific
                // fragment. Text(233000) closes each group.
                if (!string.IsNullOrEmpty(tcProductfilter))
                {
                    secondProductFilter = secondProductFilter + Text(1421167) + tcProductfilter.Replace("'", "''").Replace(Text(51837), Text(1421224)) + Text(233000);
                    firstProductFilter = firstProductFilter + Text(1421279) + tcProductfilter.Replace("'", "''").Replace(Text(51837), Text(1421332)) + Text(233000);
                }
                if (!string.IsNullOrEmpty(tcScripfilter))
                {
                    secondProductFilter = secondProductFilter + Text(424035) + tcScripfilter.Replace("'", "''").Replace(Text(51837), Text(424084)) + Text(233000);
                    firstProductFilter = firstProductFilter + Text(424131) + tcScripfilter.Replace("'", "''").Replace(Text(51837), Text(424176)) + Text(233000);
                }

                // Maps the trimmed F&O transaction type to fragments for the two parts of the
                // query. The first two matching codes set only foTypeFilterOne, and the other
                // three set both. A value matching none leaves both empty, so no type condition is
                // added. A null tcFoTransactiontype throws on Trim and ends in the catch block.
                string foTypeFilterOne = string.Empty;
                string foTypeFilterTwo = string.Empty;
                string foTransactionType = tcFoTransactiontype.Trim();
                if (foTransactionType == Text(423846))
                {
                    foTypeFilterOne = Text(424722);
                }
                else if (foTransactionType == Text(423841))
                {
                    foTypeFilterOne = Text(424777);
                }
                else if (foTransactionType == Text(424219))
                {
                    foTypeFilterOne = Text(424832);
                    foTypeFilterTwo = Text(424887);
                }
                else if (foTransactionType == Text(424238))
                {
                    foTypeFilterOne = Text(424938);
                    foTypeFilterTwo = Text(424993);
                }
                else if (foTransactionType == Text(424245))
                {
                    foTypeFilterOne = Text(425044);
                    foTypeFilterTwo = Text(425101);
                }

                // Branch conditions for each half, built only from the session branch code.
                string firstBranchFilter = Text(425154) + loLdcommon.gcBranchcode + Text(568);
                string secondBranchFilter = Text(425193) + loLdcommon.gcBranchcode + Text(568);

                // Exchange lists restrict the query only when the entire-exchange flag is 0.
                // Book-type lists also need their own entire flag at 0. For example,
                // tnEntireexchange = 1 leaves all four strings empty even with tnEntirebooktype =
                // 0. Every list item after the first is prefixed, through the Text(51837)
                // replacement, with Text(667773), the alias and the column fragment, so each item
                // is alias-qualified.
                string firstExchangeFilter = tnEntireexchange == 0 ? Text(667737) + aliasOne + Text(667750) + tcExchangecode.Replace("'", "''").Replace(Text(51837), Text(667773) + aliasOne + Text(667750)) + Text(233000) : "";
                string secondExchangeFilter = tnEntireexchange == 0 ? Text(667737) + aliasTwo + Text(667750) + tcExchangecode.Replace("'", "''").Replace(Text(51837), Text(667773) + aliasTwo + Text(667750)) + Text(233000) : "";
                string firstBooktypeFilter = tnEntireexchange == 0 && tnEntirebooktype == 0 ? Text(667737) + aliasOne + Text(667784) + tcBooktypecode.Replace("'", "''").Replace(Text(51837), Text(667773) + aliasOne + Text(667784)) + Text(233000) : "";
                string secondBooktypeFilter = tnEntireexchange == 0 && tnEntirebooktype == 0 ? Text(667737) + aliasTwo + Text(667784) + tcBooktypecode.Replace("'", "''").Replace(Text(51837), Text(667773) + aliasTwo + Text(667784)) + Text(233000) : "";

                string firstSettlementFilter = "";
                string secondSettlementFilter = "";
                // Settlement bounds apply only when the entire-exchange flag is 0 and both bounds
                // are non-zero; a zero bound means no settlement condition. Equal bounds produce a
                // single test: 12 and 12 give one Text(667803) comparison. Different bounds give a
                // range: 12 and 15 give a lower bound through Text(667820) and an upper bound
                // through Text(667839).
                if (tnEntireexchange == 0 && tnStartsettlement != 0 && tnEndSettlement != 0)
                {
                    if (tnStartsettlement == tnEndSettlement)
                    {
                        firstSettlementFilter = Text(393874) + aliasOne + Text(667803) + tnStartsettlement.ToString() + Text(4495);
                        secondSettlementFilter = Text(393874) + aliasTwo + Text(667803) + tnStartsettlement.ToString() + Text(4495);
                    }
                    else
                    {
                        firstSettlementFilter = Text(393874) + aliasOne + Text(667820) + tnStartsettlement.ToString() + Text(393874) + aliasOne + Text(667839) + tnEndSettlement.ToString() + Text(4495);
                        secondSettlementFilter = Text(393874) + aliasTwo + Text(667820) + tnStartsettlement.ToString() + Text(393874) + aliasTwo + Text(667839) + tnEndSettlement.ToString() + Text(4495);
                    }
                }

                // With tnIgnorefirmnumber 0, each half is limited to the session firm number. Any
                // other value uses the tcFirmfilter list instead, expanded per item like the
                // exchange list. A null tcFirmfilter throws only on that second path.
                string firstFirmFilter = tnIgnorefirmnumber == 0 ? Text(393874) + aliasOne + Text(667858) + loLdcommon.gcFirmnumber + Text(413) : Text(667737) + aliasOne + Text(667858) + tcFirmfilter.Replace("'", "''").Replace(Text(51837), Text(667773) + aliasOne + Text(667858)) + Text(233000);
                string secondFirmFilter = tnIgnorefirmnumber == 0 ? Text(393874) + aliasTwo + Text(667858) + loLdcommon.gcFirmnumber + Text(413) : Text(667737) + aliasTwo + Text(667858) + tcFirmfilter.Replace("'", "''").Replace(Text(51837), Text(667773) + aliasTwo + Text(667858)) + Text(233000);

                string firstDateFilter = "";
                string secondDateFilter = "";
                // Equal dates give a single-date condition and different dates give a range, both
                // formatted with the Text(116866) pattern. The test compares full DateTime values,
                // so two different times on the same day take the range branch.
                if (tdStartdate == tdEnddate)
                {
                    firstDateFilter = Text(393874) + aliasOne + Text(1421383) + tdStartdate.ToString(Text(116866)) + Text(64724);
                    secondDateFilter = Text(393874) + aliasTwo + Text(1421383) + tdStartdate.ToString(Text(116866)) + Text(64724);
                }
                else
                {
                    firstDateFilter = Text(393874) + aliasOne + Text(1421422) + tdStartdate.ToString(Text(116866)) + Text(1421463) + aliasOne + Text(1421504) + tdEnddate.ToString(Text(116866)) + Text(64724);
                    secondDateFilter = Text(393874) + aliasTwo + Text(1421422) + tdStartdate.ToString(Text(116866)) + Text(1421463) + aliasTwo + Text(1421504) + tdEnddate.ToString(Text(116866)) + Text(64724);
                }

                // Assembles the first part of the statement from fixed fragments, with the two
                // type codes spliced into repeating patterns. The pieces are positional and must
                // stay in this order for the SQL to parse.
                cmdText += Join(425524, 425605, 425694, 425769, 425834, 425903, 425976, 426053, 426134, 426217,
                    426316, 426423, 426500, 1421545, 426712, 426795, 426870, 426945, 427024, 427091,
                    427166, 427253, 427334, 427411, 427490, 427567, 427680, 427777, 427870, 427971,
                    428080, 428189, 428306, 428387, 428468, 1421668, 428517, 428542, 428621, 402031,
                    428684, 428753, 428802);
                cmdText = cmdText + Text(428831) + firstTypeCode + Text(428950);
                cmdText += Text(429023);
                cmdText = cmdText + Text(428831) + secondTypeCode + Text(429090);
                cmdText += Join(429023, 429163, 429023);
                cmdText = cmdText + Text(429329) + secondTypeCode + Text(429090);
                cmdText += Text(429023);
                cmdText = cmdText + Text(429329) + firstTypeCode + Text(429448);
                cmdText += Join(429023, 353073, 429521, 429558, 429589, 429624, 429727);
                cmdText = cmdText + Text(429778) + firstTypeCode + Text(428950);
                cmdText += Join(429922, 429989, 430114, 430262, 430335, 430491);
                cmdText = cmdText + Text(429778) + secondTypeCode + Text(429090);
                cmdText += Join(429922, 429989, 430114, 430262, 430335, 430491, 430556, 429922, 429989, 430746,
                    430262, 430849, 430491);
                cmdText = cmdText + Text(430960) + secondTypeCode + Text(429090);
                cmdText += Join(429922, 429989, 431104, 430262, 431252, 430491);
                cmdText = cmdText + Text(430960) + firstTypeCode + Text(429448);
                cmdText += Join(429922, 429989, 431104, 430262, 431252, 430491, 431408, 431465, 431526, 431575,
                    429727);
                cmdText = cmdText + Text(429778) + firstTypeCode + Text(428950);
                cmdText += Text(431618);
                cmdText = cmdText + Text(429778) + secondTypeCode + Text(429090);
                cmdText += Join(431618, 431754, 431998, 432089, 431998);
                cmdText = cmdText + Text(430960) + secondTypeCode + Text(429090);
                cmdText += Text(432249);
                cmdText = cmdText + Text(430960) + firstTypeCode + Text(429448);
                cmdText += Join(432249, 431408, 431465, 431526, 432385);
                cmdText = cmdText + Text(432719) + secondTypeCode + Text(428950);
                cmdText += Text(432849);
                cmdText = cmdText + Text(432719) + firstTypeCode + Text(429090);
                cmdText += Join(432849, 432926, 432849);
                cmdText = cmdText + Text(433102) + firstTypeCode + Text(429090);
                cmdText += Text(432849);
                cmdText = cmdText + Text(433102) + secondTypeCode + Text(429448);
                cmdText += Join(432849, 431575, 433232, 433279, 429589, 429624, 429727);
                cmdText = cmdText + Text(430960) + secondTypeCode + Text(428950);
                cmdText += Join(429922, 429989, 431104, 430262, 431252, 430491);
                cmdText = cmdText + Text(430960) + firstTypeCode + Text(429090);
                cmdText += Join(429922, 429989, 430114, 430262, 430335, 430491, 433320, 429922, 429989, 430746,
                    430262, 430849, 430491);
                cmdText = cmdText + Text(429778) + firstTypeCode + Text(429090);
                cmdText += Join(429922, 429989, 431104, 430262, 431252, 430491);
                cmdText = cmdText + Text(429778) + secondTypeCode + Text(429448);
                cmdText += Join(429922, 429989, 430114, 430262, 430335, 430491, 431408, 431465, 431526, 433510,
                    429727);
                cmdText = cmdText + Text(430960) + secondTypeCode + Text(428950);
                cmdText += Text(432249);
                cmdText = cmdText + Text(430960) + firstTypeCode + Text(429090);
                cmdText += Join(432249, 433551, 431998, 433795, 431998);
                cmdText = cmdText + Text(429778) + firstTypeCode + Text(429090);
                cmdText += Text(431618);
                cmdText = cmdText + Text(429778) + secondTypeCode + Text(429448);
                cmdText += Join(431618, 431408, 431465, 431526, 433955, 1421739, 434326, 434413, 434506, 434535,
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
                    402031, 441722, 441755, 438997, 439020, 441818, 1421786, 439396, 439449, 439506,
                    439563, 439676, 439789, 439902, 440011, 440120, 440239, 440356, 440502, 441818,
                    1422012, 439396, 439449, 439506, 439563, 439676, 439789, 439902, 440011, 440120,
                    440239, 440561, 440693, 441818, 440740, 439396, 439449, 439506, 440827, 440936,
                    441045, 441154, 441259, 441364, 441479, 441592, 402031, 441722, 442373, 438997,
                    439020, 439067, 440740, 439396, 442438, 439506, 439563, 439676, 439789, 439902,
                    440011, 440120, 440239, 442531, 440502, 439067, 439170, 439396, 1422238, 439506,
                    439563, 439676, 439789, 439902, 440011, 440120, 440239, 440561, 440693, 439067,
                    440740, 439396, 442438, 439506, 440827, 440936, 441045, 441154, 441259, 441364,
                    441479, 441592, 402031, 441722, 443139, 443200, 443223, 443320, 443369, 443577,
                    443696, 443870, 444088, 444260, 443577, 443696, 444468, 444088, 444686, 444741,
                    444800, 437067, 444907, 444950, 445152, 445265, 445475, 445687, 445895, 445152,
                    446097, 446307, 446519, 446727, 446776, 446829, 446922, 446981, 447193, 447244,
                    447319, 447396, 447477, 447578, 447677, 447778, 447879, 448035, 448128, 448253,
                    448366, 448481, 1422474, 1422658, 449038, 449214, 449386);
                // foTypeFilterOne belongs to the part that the second-half filters close below.
                // foTypeFilterTwo goes with the first-half filters later on.
                cmdText = cmdText + Text(449554) + foTypeFilterOne;
                // The lookup row decides the next fragment. When its Text(714422) value equals
                // Text(104758), an extra fragment and a condition on the start date are added. Any
                // other value takes the single fragment in the else branch.
                if (Convert.ToString(dataTable2.Rows[0][Text(714422)]) == Text(104758))
                {
                    cmdText += Text(1422830);
                    cmdText = cmdText + Text(1423014) + tdStartdate.ToString(Text(116866)) + Text(1423139);
                }
                else
                {
                    cmdText += Text(1423176);
                }
                // Closes this part with the second-half filters: firm, exchange, book type and
                // settlement first, then date, client, product, branch and the extra filter. The
                // groups are joined by Text(4495). Empty filters add nothing, so options left
                // unset drop out of the text.
                cmdText += Join(449643, 449766, 1423352, 1423465);
                cmdText = cmdText + Text(4495) + secondFirmFilter + secondExchangeFilter + secondBooktypeFilter + secondSettlementFilter;
                cmdText = cmdText + Text(4495) + secondDateFilter + secondClientFilter + Text(4495) + secondProductFilter + secondBranchFilter + secondExtraFilter;
                // The other part of the statement repeats many of the first part's fragments. It
                // carries foTypeFilterTwo and is closed by the first-half filters.
                cmdText += Join(420953, 450130, 425605, 425694, 425769, 425834, 425903, 425976, 426053, 426134,
                    426217, 426316, 450207, 450280, 1423572, 426712, 450365, 426870, 450436, 450511,
                    450574, 450645, 450696, 427334, 427411, 427490, 427567, 427680, 427777, 427870,
                    427971, 428080, 428189, 428306, 428387, 450763, 1423649, 428517, 450812, 450887,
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
                    458137, 458262, 458335, 458410, 458489, 458548, 458645, 458752, 458859, 459085,
                    459184, 459269, 459388, 459509, 1423716, 1423898, 460046, 460214, 460378);
                cmdText = cmdText + Text(460538) + foTypeFilterTwo;
                cmdText += Text(1424062);
                cmdText = cmdText + Text(4495) + firstFirmFilter + firstExchangeFilter + firstBooktypeFilter + firstSettlementFilter;
                cmdText = cmdText + Text(4495) + firstDateFilter + firstClientFilter + Text(4495) + firstProductFilter + firstBranchFilter + firstExtraFilter;
                // The closing fragments finish the combined statement after the first-half
                // filters.
                cmdText += Join(460623, 460746, 1424129, 1424238, 1424341, 195353, 1424458, 461156, 1424479, 461219,
                    1424500, 1424521, 1424542, 1424563);

                // Runs the assembled statement on the same open connection.
                // loLdcommon.moDataadapter now refers to this second adapter, and the finally
                // block disposes the one stored there.
                loLdcommon.moDataadapter = new OracleDataAdapter(cmdText, loLdcommon.gcConn);
                dataTable1 = new DataTable();
                loLdcommon.moDataadapter.Fill(dataTable1);
                // An empty result is reported as a failure with message Text(461320). A null
                // return therefore covers both "no rows" and errors, and gcErrormessage tells them
                // apart. Both tables are disposed before returning.
                if (dataTable1.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = Text(461320);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    dataTable2?.Dispose();
                    dataTable1?.Dispose();
                    return null;
                }

                // Both arrays name the same five columns; the rate list swaps the last two. Each
                // column is converted on its own, so the order only changes the sequence of writes
                // within a row.
                int[] quantityColumns = { 461437, 1424582, 1424607, 1424634, 1424663 };
                int[] rateColumns = { 461437, 1424582, 1424607, 1424663, 1424634 };
                // Walks rows from last to first. No row is removed and each row is rewritten from
                // its own values, so the direction does not change the result.
                for (int index = dataTable1.Rows.Count - 1; index >= 0; index--)
                {
                    DataRow row = dataTable1.Rows[index];
                    // The trimmed instrument type selects a conversion. One-character E or X uses
                    // the unit conversion, M uses the three-column ratio and U the five-column
                    // ratio. Two-character codes need both the first-letter test and an exact
                    // match with a resource string. Any other type, including longer codes, leaves
                    // conversion at 0 and the row unchanged.
                    string instrumentType = Convert.ToString(row[Text(461411)]).Trim();
                    int conversion = 0;
                    if (instrumentType.Length == 1)
                    {
                        switch (instrumentType[0])
                        {
                            case 'E':
                            case 'X':
                                conversion = 1;
                                break;
                            case 'M':
                                conversion = 2;
                                break;
                            case 'U':
                                conversion = 3;
                                break;
                        }
                    }
                    else if (instrumentType.Length == 2)
                    {
                        if ((instrumentType[0] == 'X' && instrumentType == Text(422219))
                            || (instrumentType[0] == 'U' && instrumentType == Text(422214))
                            || (instrumentType[0] == 'F' && instrumentType == Text(461432)))
                            conversion = 1;
                        else if (instrumentType[0] == 'M' && (instrumentType == Text(422224) || instrumentType == Text(422229) || instrumentType == Text(422234)))
                            conversion = 2;
                    }

                    if (conversion == 1)
                    {
                        foreach (int column in quantityColumns)
                        {
                            double num = this.Qtytounitconversion(Convert.ToDouble(row[Text(column)]), Convert.ToString(row[Text(461456)]).Trim(), Convert.ToString(row[Text(461485)]).Trim(), Convert.ToDouble(row[Text(461522)]), Convert.ToString(row[Text(461411)]), loLdcommon);
                            row[Text(column)] = num;
                        }
                    }
                    else if (conversion == 2)
                    {
                        foreach (int column in rateColumns)
                        {
                            // Computes value × Text(461541) / (Text(461580) × Text(461615)). For
                            // example, a value of 10 with 2, 4 and 5 gives 10 × 2 / 20 = 1. A zero
                            // divisor gives infinity or NaN in double arithmetic rather than an
                            // exception.
                            double num = Convert.ToDouble(row[Text(column)]) * Convert.ToDouble(row[Text(461541)]) / (Convert.ToDouble(row[Text(461580)]) * Convert.ToDouble(row[Text(461615)]));
                            row[Text(column)] = num;
                        }
                    }
                    else if (conversion == 3)
                    {
                        foreach (int column in rateColumns)
                        {
                            // Adds one factor above and one below: value × Text(461541) ×
                            // Text(461642) / (Text(461580) × Text(461615) × Text(461677)). For
                            // example, 10 × 2 × 3 / (4 × 5 × 6) = 60 / 120 = 0.5.
                            double num = Convert.ToDouble(row[Text(column)]) * Convert.ToDouble(row[Text(461541)]) * Convert.ToDouble(row[Text(461642)]) / (Convert.ToDouble(row[Text(461580)]) * Convert.ToDouble(row[Text(461615)]) * Convert.ToDouble(row[Text(461677)]));
                            row[Text(column)] = num;
                        }
                    }
                }

                // Marks the rewritten values as the rows' original state, so the returned table
                // reports no pending changes.
                dataTable1.AcceptChanges();
                // Success path: the connection is closed and the lookup table freed. The finally
                // block still disposes the connection and clears the field once the return value
                // is set.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();
                dataTable2?.Dispose();
                dataTable2 = null;
                cmdText = null;
                return dataTable1;
            }
            catch (Exception ex)
            {
                // Any exception, including null inputs and DBNull columns, is passed to
                // loLdcommon.ExceptionError with two resource strings, and the call returns null.
                loLdcommon.ExceptionError(ex, Text(4495), Text(1424688));
                return null;
            }
            finally
            {
                // Runs on every exit, early returns included. It disposes the adapter and the
                // connection and sets both fields to null, so loLdcommon needs a new connection
                // before the next query.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

    }
}
