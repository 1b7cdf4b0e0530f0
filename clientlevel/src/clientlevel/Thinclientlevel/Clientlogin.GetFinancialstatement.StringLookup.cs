/*
 * Builds one Oracle SQL statement for a financial statement from text fragments fetched by numeric
 * id through StringLookup, runs it on the connection held by the Cliole argument, and returns the
 * rows as a DataTable, or null with the reason left in gcErrormessage. The selector
 * tnAngleselection picks one of three query shapes. The date, firm, exchange, branch and client
 * filters built first are spliced into each shape, with an extra part built from lcNopeningfilter
 * when tnIgnorestartdate is 0. After the fill, four columns of each row are merged into one,
 * resolved through ResolveFilterText when the row's flag is 1. The connection and data adapter on
 * Cliole are disposed and cleared on every exit, so each call needs a freshly opened connection.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using BLL;
using clientlevel;
using EncodedStrings;
using Oracle.ManagedDataAccess.Client;


namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin: BllDisposable
    {
        #region------------getFinancialstatement---------------------

        /// <summary>
        /// Returns null when the connection is not open, when a 32-bit process runs on a 64-bit OS,
        /// or on any exception, so callers must test for null and read loLdcommon.gcErrormessage.
        /// tdEnddate is read only when tnIgnorestartdate is not 1, tcExchangecode only when
        /// tnParticularexchange is 1, and tcFirmfilter only when tnIgnorefirmnumber is not 0.
        /// tcMainfilter and tlMobile are read only by the first and last query shapes, and
        /// tnDatasessionid only by ResolveFilterText.
        /// </summary>
        public DataTable getFinancialstatement(DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber,
            int tnAngleselection, int tnDatasessionid, string tcBackend, string tcClientfilter, int tnIgnorestartdate, int tnIgnoreExchange, int tnParticularexchange,
            string tcExchangecode, string tcFirmfilter, Cliole loLdcommon, string tcMainfilter, bool tlMobile)
        {
            String lcDatefilter, lcNopeningfilter, lcFirmfilter, lcTypefilter, lcExchangefilter, lcAdditionalfilter, lcFintable;
            String lcJoin, lcJoin1, lcDocexch1, lcLedexch1, lcBranchfilter, lcYear, lcSep;
            // Filled by the adapter and handed back to the caller on success.
            DataTable loDatatable = new DataTable();

            try
            {
                // Checked before any SQL is built; the early return still runs the finally block,
                // which disposes this connection.
                if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(24);
                    return null;
                }

                // A 32-bit process on a 64-bit OS is refused with its own message; on a 32-bit OS
                // the inner check is skipped.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = StringLookup.GetString(228);
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) loLdcommon.gcConn.Close();
                        return null;
                    }
                }

                // lcFintable starts as null and is set at the top of each query shape before it is
                // first appended.
                lcDatefilter = ""; lcNopeningfilter = ""; lcFirmfilter = ""; lcTypefilter = ""; lcExchangefilter = ""; lcAdditionalfilter = ""; lcFintable = null;
                lcJoin = ""; lcJoin1 = ""; lcDocexch1 = ""; lcLedexch1 = "";
                // This separator is placed between filter fragments throughout the statement, and
                // it also ends each part of the merged column built after the fill.
                lcSep = StringLookup.GetString(6143);

                // tnIgnorestartdate 1 gives a filter on the start date alone and leaves
                // lcNopeningfilter empty. Any other value gives a filter bounded by both dates
                // plus an lcNopeningfilter on the start date. So a value of 2 gets the two-date
                // filter but, because the later checks test for 0, none of the extra parts that
                // use lcNopeningfilter.
                if (tnIgnorestartdate == 1)
                {
                    // Every date in the statement is formatted with the same lookup format text.
                    lcDatefilter = StringLookup.GetString(360384) + tdStartdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(360439);
                }
                else
                {
                    lcDatefilter = StringLookup.GetString(360470) + tdStartdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(360525) + tdEnddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(360439);
                    lcNopeningfilter = StringLookup.GetString(360618) + tdStartdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                }

                // Takes the first four characters of gcFinancialyear; for example "ABCD1234" gives
                // "ABCD". A value shorter than four characters makes Substring throw, which ends
                // in the catch block.
                lcYear = loLdcommon.gcFinancialyear.Substring(0, 4);
                lcDatefilter = lcDatefilter + StringLookup.GetString(310788) + lcYear;
                // The same suffix goes on both filters, so with tnIgnorestartdate 1
                // lcNopeningfilter holds only this suffix.
                lcNopeningfilter = lcNopeningfilter + StringLookup.GetString(310788) + lcYear;

                // With tnIgnorefirmnumber 0 the session's gcFirmnumber is inserted as it is.
                // Otherwise the caller's tcFirmfilter has each single quote doubled, so it stays a
                // literal quote inside a quoted SQL string, and has one lookup text replaced by
                // another before it is wrapped.
                lcFirmfilter = (tnIgnorefirmnumber == 0) ? StringLookup.GetString(360722) + loLdcommon.gcFirmnumber + StringLookup.GetString(738) : StringLookup.GetString(360671) + tcFirmfilter.Replace("'", "''").Replace(StringLookup.GetString(31565), StringLookup.GetString(310609)) + StringLookup.GetString(26490);

                // Left empty unless tnParticularexchange is 1; tcExchangecode gets the same quote
                // doubling and lookup replacement as the firm filter.
                if (tnParticularexchange == 1) lcExchangefilter = StringLookup.GetString(360771) + tcExchangecode.Replace("'", "''").Replace(StringLookup.GetString(31565), StringLookup.GetString(360818)) + StringLookup.GetString(26490);

                // Quotes are doubled once here, and each later use applies only a lookup
                // replacement. The doubled value is also what the catch block logs.
                tcClientfilter = tcClientfilter.Replace("'", "''");

                lcBranchfilter = string.Empty;

                // Only selectors 3 and 13 get a branch filter from gcBranchcode. Selector 13 then
                // falls into the last query shape, while 73 uses the first shape with no branch
                // filter.
                if ((tnAngleselection == 3) || (tnAngleselection == 13))
                {
                    lcBranchfilter = StringLookup.GetString(360863) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                }

                // Both AppendSqlParts and the direct AppendFormat calls add to this builder in
                // sequence, so the order of calls below is the text order of the statement.
                StringBuilder loSql = new StringBuilder();

                // First shape, used by selectors 3 and 73.
                if ((tnAngleselection == 3) || (tnAngleselection == 73))
                {
                    lcFintable = StringLookup.GetString(360912);

                    // Fixed fragments alternate with the table text held in lcFintable, which is
                    // repeated in each table slot.
                    AppendSqlParts(loSql, 361190, 361273, 361352, 361377, 361601, 361708, 361934, 361969, 362000, 362069, 361352, 362118, 362342, 362449, 361934, 361969, 362675, 362744, 362793);
                    loSql.AppendFormat(StringLookup.GetString(362979) + lcFintable);
                    AppendSqlParts(loSql, 363038, 363206, 363233);
                    loSql.AppendFormat(StringLookup.GetString(363435) + lcFintable);
                    AppendSqlParts(loSql, 363486, 363648);
                    loSql.AppendFormat(StringLookup.GetString(363852) + lcFintable);
                    AppendSqlParts(loSql, 363921, 250039, 322417, 364063, 363206, 363233);
                    loSql.AppendFormat(StringLookup.GetString(363435) + lcFintable);
                    AppendSqlParts(loSql, 364118, 363648);
                    loSql.AppendFormat(StringLookup.GetString(364280) + lcFintable);
                    AppendSqlParts(loSql, 364343, 250039, 322417, 364483, 363206, 364538, 364764, 364831, 365057, 250039, 365124, 365185, 365238, 365323,
                        365424, 365501, 365586, 365699, 365780, 365857, 365942, 366027, 366120, 366217, 366310, 366399, 366468, 366553, 366642, 366749,
                        366856, 366963, 367070, 367193, 367270, 367341, 367412, 367483, 367534, 367605, 367680, 367763, 367830, 361352, 367925, 368048,
                        361969, 368109, 368150, 368215, 368286, 368353, 368428, 368503, 368586, 368663, 368752, 368831, 368890, 368965, 369046, 369139,
                        369232, 369325, 369418, 369523);
                    // Filters follow in a fixed order: date, firm, client, type, exchange, branch
                    // and additional, with lcSep between them.
                    loSql.AppendFormat(StringLookup.GetString(369646) + lcDatefilter + lcFirmfilter + lcSep);
                    // One lookup text inside the client filter is replaced by another before it is
                    // wrapped; the replacement text differs between query shapes.
                    loSql.AppendFormat(StringLookup.GetString(369669) + tcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(369728)) + StringLookup.GetString(26490));
                    loSql.AppendFormat(lcSep + lcTypefilter + lcSep);
                    loSql.AppendFormat(lcExchangefilter + lcSep + lcBranchfilter + lcSep + lcAdditionalfilter + lcSep);
                    AppendSqlParts(loSql, 369773, 369876, 369971, 370062, 370157);
                    // The year suffix is appended again for a later part of the statement.
                    loSql.AppendFormat(StringLookup.GetString(310788) + lcYear);
                    AppendSqlParts(loSql, 370276, 370365, 370448, 370533);
                    // The caller's tcMainfilter goes in exactly as given, with no quote doubling,
                    // so it must already be finished SQL text.
                    loSql.AppendFormat(lcSep + tcMainfilter);

                    // Extra part only when tnIgnorestartdate is 0. It uses lcNopeningfilter
                    // instead of lcDatefilter and puts the start date in its own fragment.
                    if (tnIgnorestartdate == 0)
                    {
                        AppendSqlParts(loSql, 370610);
                        loSql.AppendFormat(StringLookup.GetString(370633) + tdStartdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(370668));
                        AppendSqlParts(loSql, 370729, 370798, 370881, 370964, 371017, 371090, 371167, 371244, 371289, 371360, 371447, 371498, 371565, 371636,
                            371685, 371780, 371859, 371950, 372001, 372048, 372097, 372152, 372225, 372298, 372371, 372444, 372499);
                        loSql.AppendFormat(StringLookup.GetString(369646) + lcNopeningfilter + lcFirmfilter + lcSep);
                        loSql.AppendFormat(StringLookup.GetString(369669) + tcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(369728)) + StringLookup.GetString(26490));
                        loSql.AppendFormat(lcTypefilter + lcSep + lcExchangefilter + lcSep + lcBranchfilter + lcSep + lcAdditionalfilter + lcSep);
                        loSql.AppendFormat(lcSep + tcMainfilter);
                        AppendSqlParts(loSql, 372538, 372557, 372604, 372659, 372704, 372719);
                    }

                    // Closing fragments, then the table text; when tlMobile is true, lookup 372833
                    // replaces lcFintable for this last append only.
                    AppendSqlParts(loSql, 372808, 157049);
                    if (tlMobile)
                    {
                        lcFintable = StringLookup.GetString(372833);
                    }
                    // Passed to AppendFormat with no arguments, so the text is parsed as a format
                    // string.
                    loSql.AppendFormat(lcFintable);
                }
                else if ((tnAngleselection == 203) || (tnAngleselection == 204) || (tnAngleselection == 205))
                {
                    // Second shape: selectors 203, 204 and 205 share a base query and a totals
                    // section. Selector 203 appends both inner parts below, 204 only the first and
                    // 205 only the second.
                    lcFintable = StringLookup.GetString(360912);

                    AppendSqlParts(loSql, 373171, 373220, 373309, 373394, 373479, 373564, 373629, 373714, 373803, 373900, 373981, 374090, 374129, 374267,
                        235607, 374342, 374397, 374476, 374561, 374642, 374731, 374820, 374917, 375008, 375111, 375204, 375277, 375366, 375461, 375568,
                        375675, 375782, 375889, 372499, 376008, 376107, 376214, 376313, 376408, 376507, 376632, 376703, 376796, 376881, 376968);
                    loSql.AppendFormat(StringLookup.GetString(369646) + lcDatefilter + lcFirmfilter + lcSep);
                    loSql.AppendFormat(StringLookup.GetString(369669) + tcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(369728)) + StringLookup.GetString(26490));
                    loSql.AppendFormat(lcSep + lcTypefilter + lcSep);
                    loSql.AppendFormat(lcExchangefilter + lcSep + lcBranchfilter + lcSep + lcAdditionalfilter + lcSep);
                    // In this shape the year suffix and a separator come straight after the
                    // filters, and tcMainfilter is never used.
                    loSql.AppendFormat(StringLookup.GetString(310788) + lcYear + lcSep);

                    // Same extra part as in the first shape, again only when tnIgnorestartdate is
                    // 0.
                    if (tnIgnorestartdate == 0)
                    {
                        AppendSqlParts(loSql, 370610);
                        loSql.AppendFormat(StringLookup.GetString(370633) + tdStartdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(370668));
                        AppendSqlParts(loSql, 370729, 370798, 370881, 370964, 371017, 371090, 371167, 371244, 371289, 371360, 371447, 371498, 371565, 371636,
                            371685, 371780, 371859, 371950, 372001, 372048, 372097, 372152, 372225, 372298, 372371, 372444, 372499);
                        loSql.AppendFormat(StringLookup.GetString(369646) + lcNopeningfilter + lcFirmfilter + lcSep);
                        loSql.AppendFormat(StringLookup.GetString(369669) + tcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(369728)) + StringLookup.GetString(26490));
                        loSql.AppendFormat(lcSep + lcTypefilter + lcSep);
                        loSql.AppendFormat(lcExchangefilter + lcSep + lcBranchfilter + lcSep + lcAdditionalfilter + lcSep);
                        loSql.AppendFormat(StringLookup.GetString(310788) + lcYear + lcSep);
                        AppendSqlParts(loSql, 372538, 372557, 372604, 372659, 372704, 372719);
                    }

                    // Inner part appended for selectors 203 and 204.
                    if (tnAngleselection == 203 || tnAngleselection == 204)
                    {
                        AppendSqlParts(loSql, 370610, 377047, 377148, 377265, 377372, 373564, 377481, 377592, 377663, 377736, 377793, 377858, 377939, 378002,
                            378103, 378200, 378297, 378402, 378588, 378655, 378756, 378926, 379037, 379104, 379171, 379238, 379305, 379372, 379441, 379536,
                            379674, 379808, 379946, 380071, 380194);
                        // Reuses lcDatefilter with one lookup text replaced and every occurrence
                        // of lookup 380418 followed by lcYear removed.
                        loSql.AppendFormat(StringLookup.GetString(380317) + lcDatefilter.Replace(StringLookup.GetString(380344), StringLookup.GetString(380375)).Replace(StringLookup.GetString(380418) + lcYear, "") + lcSep);
                        // Uses the full gcFinancialyear rather than the four-character lcYear.
                        // lcBranchfilter is rewritten by a lookup replacement, and when it is
                        // empty nothing follows the year text.
                        loSql.AppendFormat(StringLookup.GetString(380475) + loLdcommon.gcFinancialyear + StringLookup.GetString(893) + lcBranchfilter.Replace(StringLookup.GetString(380558), StringLookup.GetString(380593)));
                        // Here the client filter takes the replacement text 380816 instead of the
                        // one used in the base query.
                        loSql.AppendFormat(StringLookup.GetString(380636) + tcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(380816)) + StringLookup.GetString(26490));
                        AppendSqlParts(loSql, 380982);
                        loSql.AppendFormat(StringLookup.GetString(370633) + tdStartdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(370668));
                        AppendSqlParts(loSql, 370729, 381007, 381112, 370964, 371017, 381219, 371167, 371244, 371289, 371360, 371447, 371498, 371565, 371636,
                            381278, 381381, 381555, 371950, 372001, 372048, 372152, 372225, 372298, 372371, 381610, 379441, 379536, 379674, 379808, 379946,
                            380071, 380194);
                        // The same rewrite is applied to lcNopeningfilter. Unlike the guarded
                        // parts above, this runs whatever tnIgnorestartdate is, so with 1 it
                        // starts from the year suffix alone.
                        loSql.AppendFormat(StringLookup.GetString(369646) + lcNopeningfilter.Replace(StringLookup.GetString(380344), StringLookup.GetString(380375)).Replace(StringLookup.GetString(380418) + lcYear, "") + lcSep);
                        loSql.AppendFormat(StringLookup.GetString(380475) + loLdcommon.gcFinancialyear + StringLookup.GetString(893) + lcBranchfilter.Replace(StringLookup.GetString(380558), StringLookup.GetString(380593)));
                        loSql.AppendFormat(StringLookup.GetString(380636) + tcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(380816)) + StringLookup.GetString(26490));
                        AppendSqlParts(loSql, 372538, 381667, 372704, 381807);
                    }
                    // Inner part for selectors 203 and 205; its fragment lists differ from the 204
                    // part only in a few ids.
                    if (tnAngleselection == 203 || tnAngleselection == 205)
                    {
                        AppendSqlParts(loSql, 370610, 377047, 377148, 377265, 377372, 373564, 377481, 381943, 377663, 377736, 377793, 377858, 377939, 378002,
                            378103, 378200, 378297, 378402, 378588, 378655, 378756, 378926, 379037, 379104, 379171, 379238, 379305, 379372, 382014, 382099,
                            379674, 379808, 382226, 380071, 380194);
                        loSql.AppendFormat(StringLookup.GetString(380317) + lcDatefilter.Replace(StringLookup.GetString(380344), StringLookup.GetString(380375)).Replace(StringLookup.GetString(380418) + lcYear, "") + lcSep);
                        loSql.AppendFormat(StringLookup.GetString(380475) + loLdcommon.gcFinancialyear + StringLookup.GetString(893) + lcBranchfilter.Replace(StringLookup.GetString(380558), StringLookup.GetString(380593)));
                        loSql.AppendFormat(StringLookup.GetString(380636) + tcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(380816)) + StringLookup.GetString(26490));
                        AppendSqlParts(loSql, 380982);
                        loSql.AppendFormat(StringLookup.GetString(370633) + tdStartdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(370668));
                        AppendSqlParts(loSql, 370729, 381007, 381112, 370964, 371017, 382343, 371167, 371244, 371289, 371360, 371447, 371498, 371565, 371636,
                            381278, 381381, 381555, 371950, 372001, 372048, 372097, 372152, 372225, 372298, 372371, 381610, 382014, 382099, 379674, 379808,
                            382226, 380071, 380194);
                        loSql.AppendFormat(StringLookup.GetString(369646) + lcNopeningfilter.Replace(StringLookup.GetString(380344), StringLookup.GetString(380375)).Replace(StringLookup.GetString(380418) + lcYear, "") + lcSep);
                        loSql.AppendFormat(StringLookup.GetString(380475) + loLdcommon.gcFinancialyear + StringLookup.GetString(893) + lcBranchfilter.Replace(StringLookup.GetString(380558), StringLookup.GetString(380593)));
                        loSql.AppendFormat(StringLookup.GetString(380636) + tcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(380816)) + StringLookup.GetString(26490));
                        AppendSqlParts(loSql, 372538, 381667, 372704, 381807);
                    }

                    // lcTotaltable is lcFintable with one lookup text replaced; tlMobile has no
                    // effect in this shape.
                    string lcTotaltable = lcFintable.Replace(StringLookup.GetString(384249), StringLookup.GetString(384268));

                    // The totals section follows the fragment layout of the first shape, with
                    // lcTotaltable in every table slot.
                    AppendSqlParts(loSql, 382402, 382407, 382500, 361352, 382601, 382855, 382982, 361934, 361969, 383238, 362069, 361352, 383317, 383571,
                        383698, 361934, 361969, 383954, 362744, 384033);
                    loSql.AppendFormat(StringLookup.GetString(362979) + lcTotaltable);
                    AppendSqlParts(loSql, 363038, 363206, 384297);
                    loSql.AppendFormat(StringLookup.GetString(363435) + lcTotaltable);
                    AppendSqlParts(loSql, 363486, 384529);
                    loSql.AppendFormat(StringLookup.GetString(363852) + lcTotaltable);
                    AppendSqlParts(loSql, 363921, 250039, 322417, 364063, 363206, 384297);
                    loSql.AppendFormat(StringLookup.GetString(363435) + lcTotaltable);
                    AppendSqlParts(loSql, 364118, 384529);
                    loSql.AppendFormat(StringLookup.GetString(364280) + lcTotaltable);
                    AppendSqlParts(loSql, 364343, 250039, 322417, 364483, 363206, 384763, 364764, 385019, 365057, 385275, 385396, 250039, 365124, 365185,
                        385479, 385574, 385685, 385772, 385867, 385990, 386081, 386168, 386263, 386358, 386461, 386568, 386671, 386770, 386849, 386944,
                        387043, 387160, 387277, 387394, 387511, 387634, 157049, 387707);
                    // The statement ends with the totals table text.
                    loSql.AppendFormat(lcTotaltable);
                }
                else
                {
                    // Last shape, used by every selector not listed above, including 13.
                    lcFintable = StringLookup.GetString(360912);

                    AppendSqlParts(loSql, 361190, 387780, 363206, 364538, 387861, 387970, 322417, 250039, 388198, 388269, 363206, 364831, 388320, 388429,
                        322417, 250039, 388657, 388728, 388779);
                    loSql.AppendFormat(StringLookup.GetString(388967) + lcFintable);
                    AppendSqlParts(loSql, 363038, 363206, 363233);
                    loSql.AppendFormat(StringLookup.GetString(363435) + lcFintable);
                    AppendSqlParts(loSql, 363486, 363648);
                    loSql.AppendFormat(StringLookup.GetString(363852) + lcFintable);
                    AppendSqlParts(loSql, 363921, 250039, 322417, 364063, 363206, 363233);
                    loSql.AppendFormat(StringLookup.GetString(363435) + lcFintable);
                    AppendSqlParts(loSql, 364118, 363648);
                    loSql.AppendFormat(StringLookup.GetString(364280) + lcFintable);
                    AppendSqlParts(loSql, 364343, 250039, 322417, 364483, 363206, 364538, 364764, 364831, 365057, 250039, 365124, 365185, 365238, 365323,
                        365424, 365586, 365501, 365699, 365780, 365857, 365942, 366027, 366120, 389028, 366217, 366553, 366642, 366749, 366856, 366963,
                        367070, 367193, 367270, 367341, 367412, 367483, 367534, 367605, 367680, 367763, 367830, 361352, 367925, 368048, 361969, 368109,
                        368150, 368215, 368286, 368353, 368428, 368503, 389119, 368663, 368752, 368831, 368965, 369046, 369139, 369232, 369325, 369418,
                        389210);
                    loSql.AppendFormat(StringLookup.GetString(369646) + lcDatefilter + lcFirmfilter + lcSep);
                    // The client filter is left out of this filter chain and is added after the
                    // year fragments instead.
                    loSql.AppendFormat(lcSep + lcTypefilter + lcSep);
                    loSql.AppendFormat(lcExchangefilter + lcSep + lcBranchfilter + lcSep + lcAdditionalfilter + lcSep);
                    AppendSqlParts(loSql, 369773, 369876, 369971, 370062, 370157);
                    loSql.AppendFormat(StringLookup.GetString(310788) + lcYear);
                    AppendSqlParts(loSql, 389390, 389487);
                    // This shape uses its own replacement text, 389826, inside the client filter.
                    loSql.AppendFormat(StringLookup.GetString(389765) + tcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(389826)) + StringLookup.GetString(26490));
                    AppendSqlParts(loSql, 370276, 370365, 370448, 370533);
                    loSql.AppendFormat(lcSep + tcMainfilter);

                    // Extra part only when tnIgnorestartdate is 0, with the client filter again
                    // placed after fragments 389390 and 389487.
                    if (tnIgnorestartdate == 0)
                    {
                        AppendSqlParts(loSql, 370610);
                        loSql.AppendFormat(StringLookup.GetString(370633) + tdStartdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(370668));
                        AppendSqlParts(loSql, 370729, 370798, 370881, 370964, 371017, 371090, 371167, 371244, 371289, 371360, 371447, 371498, 371565, 371636,
                            389885, 389970, 371859, 371950, 372001, 372097, 372152, 372225, 372298, 372371, 372444, 390063);
                        loSql.AppendFormat(StringLookup.GetString(369646) + lcNopeningfilter + lcFirmfilter + lcSep);
                        loSql.AppendFormat(lcSep + lcTypefilter + lcSep);
                        loSql.AppendFormat(lcExchangefilter + lcSep + lcBranchfilter + lcSep + lcAdditionalfilter + lcSep);
                        AppendSqlParts(loSql, 389390, 389487);
                        loSql.AppendFormat(StringLookup.GetString(389765) + tcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(389826)) + StringLookup.GetString(26490));
                        loSql.AppendFormat(lcSep + tcMainfilter);
                        AppendSqlParts(loSql, 372538, 390158, 372604, 390219, 372659, 372704, 372719);
                    }

                    // An extra closing fragment, 390270, comes before the table text; tlMobile
                    // swaps that text as in the first shape.
                    AppendSqlParts(loSql, 372808, 157049, 390270);
                    if (tlMobile)
                    {
                        lcFintable = StringLookup.GetString(372833);
                    }
                    loSql.AppendFormat(lcFintable);
                }

                // The adapter is stored on loLdcommon so the finally block can dispose it on every
                // path.
                loLdcommon.moDataadapter = new OracleDataAdapter(loSql.ToString(), loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loDatatable);
                // An empty result skips the loop and returns an empty table that still has its
                // columns removed.
                for (int lnCnt = 0; lnCnt <= loDatatable.Rows.Count - 1; lnCnt++)
                {
                    // Rows whose column 390329, once trimmed, equals lookup 390346 are left
                    // untouched, so their merged column keeps whatever the query returned.
                    if (Convert.ToString(loDatatable.Rows[lnCnt][StringLookup.GetString(390329)]).Trim() != StringLookup.GetString(390346))
                    {
                        // A flag of 1 sends the four values through ResolveFilterText with the
                        // session id, and any other number takes them as stored. A DBNull flag
                        // makes Convert.ToInt32 throw into the catch block.
                        if (Convert.ToInt32(loDatatable.Rows[lnCnt][StringLookup.GetString(390367)]) == 1)
                        {
                            lcJoin = ResolveFilterText(loDatatable.Rows[lnCnt][StringLookup.GetString(390394)].ToString(), tnDatasessionid, loLdcommon);
                            lcJoin1 = ResolveFilterText(loDatatable.Rows[lnCnt][StringLookup.GetString(390415)].ToString(), tnDatasessionid, loLdcommon);
                            lcDocexch1 = ResolveFilterText(loDatatable.Rows[lnCnt][StringLookup.GetString(390436)].ToString(), tnDatasessionid, loLdcommon);
                            lcLedexch1 = ResolveFilterText(loDatatable.Rows[lnCnt][StringLookup.GetString(390457)].ToString(), tnDatasessionid, loLdcommon);
                        }
                        else
                        {
                            // Convert.ToString turns DBNull into an empty string, so the Trim
                            // calls below do not fail on null columns.
                            lcJoin = Convert.ToString(loDatatable.Rows[lnCnt][StringLookup.GetString(390394)]);
                            lcJoin1 = Convert.ToString(loDatatable.Rows[lnCnt][StringLookup.GetString(390415)]);
                            lcDocexch1 = Convert.ToString(loDatatable.Rows[lnCnt][StringLookup.GetString(390436)]);
                            lcLedexch1 = Convert.ToString(loDatatable.Rows[lnCnt][StringLookup.GetString(390457)]);
                        }
                        // Each part is trimmed and followed by lcSep, including the last. For
                        // example, with separator s, the values "A", " B", "C " and "D" become "A"
                        // s "B" s "C" s "D" s.
                        loDatatable.Rows[lnCnt][StringLookup.GetString(390478)] = lcJoin.Trim() + lcSep + lcJoin1.Trim() + lcSep + lcDocexch1.Trim() + lcSep + lcLedexch1.Trim() + lcSep;
                    }
                }

                // AcceptChanges marks the edited rows as unchanged, so the returned table shows no
                // pending changes. Dropping the four source columns afterwards throws if the query
                // did not return any one of them.
                loDatatable.AcceptChanges();
                loDatatable.Columns.Remove(StringLookup.GetString(390394));
                loDatatable.Columns.Remove(StringLookup.GetString(390415));
                loDatatable.Columns.Remove(StringLookup.GetString(390436));
                loDatatable.Columns.Remove(StringLookup.GetString(390457));

                loSql.Clear();
                loSql = null;
                // Closed here, and disposed in the finally block.
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) loLdcommon.gcConn.Close();
                // On success gcErrormessage carries a lookup text followed by the row count; for
                // 12 rows the text ends in "12".
                loLdcommon.gcErrormessage = StringLookup.GetString(6065) + loDatatable.Rows.Count.ToString();
                return loDatatable;
            }
            catch (Exception ex)
            {
                // dd stays 0 unless pattern 6075 matches the stack trace at a position after its
                // start.
                int dd = 0;
                if (Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        // Converts to int everything from six characters past the first occurrence
                        // of lookup 6086 to the end of the trace.
                        dd = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }

                // The message joins the exception text, this method's name and dd.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + ex.Message + Environment.NewLine + StringLookup.GetString(42321) + System.Reflection.MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + dd.ToString();
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) loLdcommon.gcConn.Close();
                // Logs the client filter as it stood when the exception occurred, which is the
                // quote-doubled value once the doubling has run.
                loLdcommon.WriteToErrorLog(StringLookup.GetString(390497), ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, tcClientfilter);
                return null;
            }
            finally
            {
                // Runs after every return, including the early ones, so loLdcommon always ends
                // without an adapter or connection, and the caller must set a new gcConn before
                // the next call.
                if (loLdcommon.moDataadapter != null) loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                if (loLdcommon.gcConn != null) loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Appends the looked-up text for each id in the order given; an empty id list appends
        /// nothing.
        /// </summary>
        private static void AppendSqlParts(StringBuilder toSql, params int[] taIds)
        {
            foreach (int lnId in taIds)
            {
                // With no arguments, AppendFormat still parses the text as a format string, so
                // doubled braces come out single and a lone brace throws FormatException.
                toSql.AppendFormat(StringLookup.GetString(lnId));
            }
        }
        #endregion
    }
}
