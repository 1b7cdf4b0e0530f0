/*
 * Builds one long SQL query text from numbered resource fragments, runs it through an Oracle data
 * adapter on the caller's connection, and returns the rows as a DataTable. The flags
 * tnProductbreakup and tnPickupLtp choose between alternative fragments. The dates, firm number,
 * client code and branch code are spliced into the text as literals. Both the connection and the
 * adapter are held on the Cliole object passed in, and this method disposes and clears both before
 * it returns. That object therefore needs a fresh open connection before any further query.
 */
using System;
using System.Data;
using static Resources.StringDecoder;

namespace clientlevel.Thinclientlevel
{

    public partial class Clientlogin : BLL.BllDisposable
    {
        #region

        /// <summary>
        /// Returns the filled table on success and null on failure. Null comes either from the
        /// closed-connection check or from an exception during building or filling. The Cliole
        /// argument supplies the open connection, firm number and branch code, and receives the
        /// adapter, the status text and any exception report. It must not be null, because its
        /// connection is read before the try body can do anything useful with it.
        /// </summary>
        public DataTable Beneficiaryholding(int tnDatasessionid, int tnAngleselection, string tcDbfalias, string tcBackend, DateTime tdUptodate, string tcOperation, string tcDpcode, string tcDpid, int tnEntireexchange, string tcExchangecode, string tcClientcode, double tnHaircut, string tcSubstring, Cliole loLdcommon, int tnPickupLtp, DateTime tdMarketdate, int tnProductbreakup)
        {
            // Declared outside the try so that it stays in scope through the whole build. It
            // starts as null, and concatenating onto a null string behaves like concatenating onto
            // an empty one, so the first append simply yields that fragment.
            string lcSqlCommand = null;
            try
            {
                // The table is named after the method, and Fill adds its columns from the query's
                // result set rather than from any schema declared here.
                DataTable loDataset = new DataTable("Beneficiaryholding");
                // Nothing is built or run unless the caller's connection is already open. The
                // finally block below still runs on this early return, so even a connection that
                // was not open gets disposed and set to null.
                if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
                {
                    // This is the only failure path that sets a message itself; the exception path
                    // hands reporting to ExceptionError.
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }
                // Doubling each single quote keeps a value from closing the surrounding quoted SQL
                // literal early; for example a code AB'1 becomes AB''1. A null input stays null
                // and is later concatenated as nothing, leaving an empty literal.
                string lcClientcode = tcClientcode?.Replace("'", "''");
                string lcFirmnumber = loLdcommon.gcFirmnumber?.Replace("'", "''");
                string lcBranchcode = loLdcommon.gcBranchcode?.Replace("'", "''");
                // The command is assembled strictly in order, and each fragment continues the text
                // of the one before it. Reordering, dropping or inserting a call changes the
                // query's syntax, not just its content.
                lcSqlCommand = lcSqlCommand + ReadResourceString(520356);
                lcSqlCommand = lcSqlCommand + ReadResourceString(520399);
                lcSqlCommand = lcSqlCommand + ReadResourceString(520510);
                lcSqlCommand = lcSqlCommand + ReadResourceString(520613);
                // Only the exact value 1 selects the first fragment; 0, 2 or any other value falls
                // to the else branch. The same choice is repeated at the matching point of the
                // second section below.
                if (tnProductbreakup == 1)
                {
                    lcSqlCommand = lcSqlCommand + ReadResourceString(520686);
                }
                else
                {
                    lcSqlCommand = lcSqlCommand + ReadResourceString(520793);
                }
                lcSqlCommand = lcSqlCommand + ReadResourceString(520850);
                lcSqlCommand = lcSqlCommand + ReadResourceString(520955);
                lcSqlCommand = lcSqlCommand + ReadResourceString(521062);
                lcSqlCommand = lcSqlCommand + ReadResourceString(521177);
                lcSqlCommand = lcSqlCommand + ReadResourceString(521357);
                lcSqlCommand = lcSqlCommand + ReadResourceString(521456);
                lcSqlCommand = lcSqlCommand + ReadResourceString(521557);
                lcSqlCommand = lcSqlCommand + ReadResourceString(521644);
                lcSqlCommand = lcSqlCommand + ReadResourceString(521731);
                lcSqlCommand = lcSqlCommand + ReadResourceString(521830);
                lcSqlCommand = lcSqlCommand + ReadResourceString(521921);
                lcSqlCommand = lcSqlCommand + ReadResourceString(522020);
                lcSqlCommand = lcSqlCommand + ReadResourceString(522123);
                lcSqlCommand = lcSqlCommand + ReadResourceString(522246);
                lcSqlCommand = lcSqlCommand + ReadResourceString(522353);
                lcSqlCommand = lcSqlCommand + ReadResourceString(522485);
                lcSqlCommand = lcSqlCommand + ReadResourceString(522612);
                lcSqlCommand = lcSqlCommand + ReadResourceString(522739);
                lcSqlCommand = lcSqlCommand + ReadResourceString(522842);
                lcSqlCommand = lcSqlCommand + ReadResourceString(523082);
                // The up-to-date parameter is rendered with a format pattern read from resources
                // and wrapped by its own fragments. The text form is therefore fixed by that
                // pattern and the current culture, not by any database parameter binding.
                lcSqlCommand = lcSqlCommand + ReadResourceString(523121) + tdUptodate.ToString(ReadResourceString(116866)) + ReadResourceString(523321);
                lcSqlCommand = lcSqlCommand + ReadResourceString(523364);
                lcSqlCommand = lcSqlCommand + ReadResourceString(338641);
                lcSqlCommand = lcSqlCommand + ReadResourceString(523455);
                lcSqlCommand = lcSqlCommand + ReadResourceString(523538);
                lcSqlCommand = lcSqlCommand + ReadResourceString(523605);
                lcSqlCommand = lcSqlCommand + ReadResourceString(523678);
                lcSqlCommand = lcSqlCommand + ReadResourceString(523810);
                lcSqlCommand = lcSqlCommand + ReadResourceString(523919);
                lcSqlCommand = lcSqlCommand + ReadResourceString(524119);
                lcSqlCommand = lcSqlCommand + ReadResourceString(524240);
                lcSqlCommand = lcSqlCommand + ReadResourceString(524357);
                lcSqlCommand = lcSqlCommand + ReadResourceString(524478);
                lcSqlCommand = lcSqlCommand + ReadResourceString(524612);
                // This same date-wrapping pair of fragments reappears in the second section, so
                // both sections are evaluated against the same up-to-date value.
                lcSqlCommand = lcSqlCommand + ReadResourceString(524693) + tdUptodate.ToString(ReadResourceString(116866)) + ReadResourceString(523321);
                lcSqlCommand = lcSqlCommand + ReadResourceString(524935);
                lcSqlCommand = lcSqlCommand + ReadResourceString(525069);
                lcSqlCommand = lcSqlCommand + ReadResourceString(525156);
                lcSqlCommand = lcSqlCommand + ReadResourceString(525281);
                lcSqlCommand = lcSqlCommand + ReadResourceString(525497);
                lcSqlCommand = lcSqlCommand + ReadResourceString(525574);
                lcSqlCommand = lcSqlCommand + ReadResourceString(525852);
                lcSqlCommand = lcSqlCommand + ReadResourceString(525947);
                lcSqlCommand = lcSqlCommand + ReadResourceString(526115);
                lcSqlCommand = lcSqlCommand + ReadResourceString(526381);
                lcSqlCommand = lcSqlCommand + ReadResourceString(526671);
                lcSqlCommand = lcSqlCommand + ReadResourceString(526845);
                lcSqlCommand = lcSqlCommand + ReadResourceString(527023);
                lcSqlCommand = lcSqlCommand + ReadResourceString(527195);
                lcSqlCommand = lcSqlCommand + ReadResourceString(527258);
                lcSqlCommand = lcSqlCommand + ReadResourceString(527361);
                lcSqlCommand = lcSqlCommand + ReadResourceString(527551);
                lcSqlCommand = lcSqlCommand + ReadResourceString(527765);
                lcSqlCommand = lcSqlCommand + ReadResourceString(527862);
                lcSqlCommand = lcSqlCommand + ReadResourceString(527963);
                lcSqlCommand = lcSqlCommand + ReadResourceString(528058);
                lcSqlCommand = lcSqlCommand + ReadResourceString(528119);
                lcSqlCommand = lcSqlCommand + ReadResourceString(528238);
                lcSqlCommand = lcSqlCommand + ReadResourceString(528448);
                lcSqlCommand = lcSqlCommand + ReadResourceString(528580);
                lcSqlCommand = lcSqlCommand + ReadResourceString(528707);
                lcSqlCommand = lcSqlCommand + ReadResourceString(528839);
                lcSqlCommand = lcSqlCommand + ReadResourceString(529009);
                lcSqlCommand = lcSqlCommand + ReadResourceString(529100);
                lcSqlCommand = lcSqlCommand + ReadResourceString(529177);
                lcSqlCommand = lcSqlCommand + ReadResourceString(529315);
                // Exactly 1 takes the first fragment and every other value takes the second. A
                // value of 2 therefore takes the else branch here, but it also skips the
                // market-date fragment guarded below, because that one needs exactly 0.
                if (tnPickupLtp == 1)
                {
                    lcSqlCommand = lcSqlCommand + ReadResourceString(529447);
                }
                else
                {
                    lcSqlCommand = lcSqlCommand + ReadResourceString(529526);
                }
                lcSqlCommand = lcSqlCommand + ReadResourceString(529619);
                lcSqlCommand = lcSqlCommand + ReadResourceString(529755);
                // The market date is inserted here only when the flag is exactly 0, and only
                // alongside the else-branch fragment above. For 1, just the first alternative is
                // used and no market date appears at this point.
                if (tnPickupLtp == 0)
                {
                    // The market date uses the same resource-defined format pattern as the
                    // up-to-date value. Its closing fragment differs from the one used at the
                    // earlier date insertions.
                    lcSqlCommand = lcSqlCommand + ReadResourceString(529876) + tdMarketdate.ToString(ReadResourceString(116866)) + ReadResourceString(64724);
                }
                lcSqlCommand = lcSqlCommand + ReadResourceString(529961);
                lcSqlCommand = lcSqlCommand + ReadResourceString(530076);
                lcSqlCommand = lcSqlCommand + ReadResourceString(530226);
                lcSqlCommand = lcSqlCommand + ReadResourceString(530376);
                lcSqlCommand = lcSqlCommand + ReadResourceString(530524);
                lcSqlCommand = lcSqlCommand + ReadResourceString(530605);
                lcSqlCommand = lcSqlCommand + ReadResourceString(530741);
                lcSqlCommand = lcSqlCommand + ReadResourceString(530871);
                lcSqlCommand = lcSqlCommand + ReadResourceString(531007);
                lcSqlCommand = lcSqlCommand + ReadResourceString(531167);
                // Unlike the conditional insertion above, this market-date insertion is
                // unconditional, so the market date appears in the query whatever the pickup flag
                // is.
                lcSqlCommand = lcSqlCommand + ReadResourceString(531323) + tdMarketdate.ToString(ReadResourceString(116866)) + ReadResourceString(64724);
                lcSqlCommand = lcSqlCommand + ReadResourceString(531446);
                lcSqlCommand = lcSqlCommand + ReadResourceString(531567);
                lcSqlCommand = lcSqlCommand + ReadResourceString(531725);
                lcSqlCommand = lcSqlCommand + ReadResourceString(531879);
                lcSqlCommand = lcSqlCommand + ReadResourceString(531990);
                // The firm number comes from the Cliole object, not from a parameter. It is placed
                // between an opening fragment and the shared closing fragment that follows every
                // spliced code value.
                lcSqlCommand = lcSqlCommand + ReadResourceString(532095) + lcFirmnumber + ReadResourceString(568);
                lcSqlCommand = lcSqlCommand + ReadResourceString(532192);
                lcSqlCommand = lcSqlCommand + ReadResourceString(532358);
                lcSqlCommand = lcSqlCommand + ReadResourceString(532532) + lcFirmnumber + ReadResourceString(568);
                // In this insertion the up-to-date value gets the closing fragment used after
                // market dates, not the one used after its earlier insertions.
                lcSqlCommand = lcSqlCommand + ReadResourceString(532621) + tdUptodate.ToString(ReadResourceString(116866)) + ReadResourceString(64724);
                // The escaped client code is spliced here. Because the escaping only doubles
                // quotes, a null or empty code still produces a syntactically complete literal.
                lcSqlCommand = lcSqlCommand + ReadResourceString(532722) + lcClientcode + ReadResourceString(568);
                // The branch code also comes from the Cliole object. The same opening fragment is
                // reused at the matching point of the second section.
                lcSqlCommand = lcSqlCommand + ReadResourceString(532813) + lcBranchcode + ReadResourceString(568);
                lcSqlCommand = lcSqlCommand + ReadResourceString(532874);
                lcSqlCommand = lcSqlCommand + ReadResourceString(532959);
                lcSqlCommand = lcSqlCommand + ReadResourceString(533040);
                lcSqlCommand = lcSqlCommand + ReadResourceString(533115);
                lcSqlCommand = lcSqlCommand + ReadResourceString(533192);
                // This fragment has no alternative: with any value other than 1 nothing is
                // appended, and the text goes straight on to the next fragment.
                if (tnProductbreakup == 1)
                {
                    lcSqlCommand = lcSqlCommand + ReadResourceString(533271);
                }
                lcSqlCommand = lcSqlCommand + ReadResourceString(533340);
                lcSqlCommand = lcSqlCommand + ReadResourceString(533435);
                lcSqlCommand = lcSqlCommand + ReadResourceString(533530);
                lcSqlCommand = lcSqlCommand + ReadResourceString(533627);
                lcSqlCommand = lcSqlCommand + ReadResourceString(533706);
                lcSqlCommand = lcSqlCommand + ReadResourceString(533793);
                // This up-to-date insertion repeats the opening and closing pair used at the start
                // of the first section.
                lcSqlCommand = lcSqlCommand + ReadResourceString(533826) + tdUptodate.ToString(ReadResourceString(116866)) + ReadResourceString(523321);
                lcSqlCommand = lcSqlCommand + ReadResourceString(534020);
                lcSqlCommand = lcSqlCommand + ReadResourceString(352504);
                lcSqlCommand = lcSqlCommand + ReadResourceString(534105);
                lcSqlCommand = lcSqlCommand + ReadResourceString(534182);
                lcSqlCommand = lcSqlCommand + ReadResourceString(534215);
                lcSqlCommand = lcSqlCommand + ReadResourceString(534264);
                lcSqlCommand = lcSqlCommand + ReadResourceString(534285);
                lcSqlCommand = lcSqlCommand + ReadResourceString(534443);
                lcSqlCommand = lcSqlCommand + ReadResourceString(534452);
                lcSqlCommand = lcSqlCommand + ReadResourceString(534501);
                lcSqlCommand = lcSqlCommand + ReadResourceString(534602);
                // The second section begins by repeating the product choice made in the first.
                // Both sections therefore switch together, and changing one branch without the
                // other would make them disagree.
                if (tnProductbreakup == 1)
                {
                    lcSqlCommand = lcSqlCommand + ReadResourceString(520686);
                }
                else
                {
                    lcSqlCommand = lcSqlCommand + ReadResourceString(520793);
                }
                lcSqlCommand = lcSqlCommand + ReadResourceString(534695);
                lcSqlCommand = lcSqlCommand + ReadResourceString(534804);
                lcSqlCommand = lcSqlCommand + ReadResourceString(534915);
                lcSqlCommand = lcSqlCommand + ReadResourceString(535034);
                lcSqlCommand = lcSqlCommand + ReadResourceString(535222);
                // From here the second section reuses many first-section fragment ids, mixed with
                // its own. Editing a shared fragment's resource text changes both sections at
                // once.
                lcSqlCommand = lcSqlCommand + ReadResourceString(524612);
                lcSqlCommand = lcSqlCommand + ReadResourceString(524693) + tdUptodate.ToString(ReadResourceString(116866)) + ReadResourceString(523321);
                lcSqlCommand = lcSqlCommand + ReadResourceString(524935);
                lcSqlCommand = lcSqlCommand + ReadResourceString(525069);
                lcSqlCommand = lcSqlCommand + ReadResourceString(525156);
                lcSqlCommand = lcSqlCommand + ReadResourceString(535470);
                lcSqlCommand = lcSqlCommand + ReadResourceString(525497);
                lcSqlCommand = lcSqlCommand + ReadResourceString(535694);
                lcSqlCommand = lcSqlCommand + ReadResourceString(535980);
                lcSqlCommand = lcSqlCommand + ReadResourceString(536073);
                lcSqlCommand = lcSqlCommand + ReadResourceString(529100);
                lcSqlCommand = lcSqlCommand + ReadResourceString(536172);
                lcSqlCommand = lcSqlCommand + ReadResourceString(536314);
                // These lines mirror the pickup-flag handling in the first section and follow the
                // same rule: only 1 takes the first fragment, and only 0 adds the market date.
                if (tnPickupLtp == 1)
                {
                    lcSqlCommand = lcSqlCommand + ReadResourceString(529447);
                }
                else
                {
                    lcSqlCommand = lcSqlCommand + ReadResourceString(529526);
                }
                lcSqlCommand = lcSqlCommand + ReadResourceString(536450);
                lcSqlCommand = lcSqlCommand + ReadResourceString(536590);
                if (tnPickupLtp == 0)
                {
                    lcSqlCommand = lcSqlCommand + ReadResourceString(529876) + tdMarketdate.ToString(ReadResourceString(116866)) + ReadResourceString(64724);
                }
                lcSqlCommand = lcSqlCommand + ReadResourceString(529961);
                lcSqlCommand = lcSqlCommand + ReadResourceString(536715);
                lcSqlCommand = lcSqlCommand + ReadResourceString(536869);
                lcSqlCommand = lcSqlCommand + ReadResourceString(537023);
                lcSqlCommand = lcSqlCommand + ReadResourceString(530524);
                lcSqlCommand = lcSqlCommand + ReadResourceString(537175);
                lcSqlCommand = lcSqlCommand + ReadResourceString(537315);
                lcSqlCommand = lcSqlCommand + ReadResourceString(530871);
                lcSqlCommand = lcSqlCommand + ReadResourceString(537449);
                lcSqlCommand = lcSqlCommand + ReadResourceString(537613);
                lcSqlCommand = lcSqlCommand + ReadResourceString(531323) + tdMarketdate.ToString(ReadResourceString(116866)) + ReadResourceString(64724);
                lcSqlCommand = lcSqlCommand + ReadResourceString(531446);
                lcSqlCommand = lcSqlCommand + ReadResourceString(537773);
                lcSqlCommand = lcSqlCommand + ReadResourceString(537935);
                lcSqlCommand = lcSqlCommand + ReadResourceString(531879);
                lcSqlCommand = lcSqlCommand + ReadResourceString(531990);
                // The firm, up-to-date, client and branch values are spliced again in the same
                // order as in the first section. Here the client, however, uses a different
                // opening fragment.
                lcSqlCommand = lcSqlCommand + ReadResourceString(532095) + lcFirmnumber + ReadResourceString(568);
                lcSqlCommand = lcSqlCommand + ReadResourceString(538093);
                lcSqlCommand = lcSqlCommand + ReadResourceString(538263);
                lcSqlCommand = lcSqlCommand + ReadResourceString(538441) + lcFirmnumber + ReadResourceString(568);
                lcSqlCommand = lcSqlCommand + ReadResourceString(538534) + tdUptodate.ToString(ReadResourceString(116866)) + ReadResourceString(64724);
                lcSqlCommand = lcSqlCommand + ReadResourceString(538639) + lcClientcode + ReadResourceString(568);
                lcSqlCommand = lcSqlCommand + ReadResourceString(532813) + lcBranchcode + ReadResourceString(568);
                lcSqlCommand = lcSqlCommand + ReadResourceString(538734);
                lcSqlCommand = lcSqlCommand + ReadResourceString(538809);
                lcSqlCommand = lcSqlCommand + ReadResourceString(538880);
                lcSqlCommand = lcSqlCommand + ReadResourceString(538959);
                lcSqlCommand = lcSqlCommand + ReadResourceString(539040);
                if (tnProductbreakup == 1)
                {
                    lcSqlCommand = lcSqlCommand + ReadResourceString(533271);
                }
                lcSqlCommand = lcSqlCommand + ReadResourceString(533340);
                lcSqlCommand = lcSqlCommand + ReadResourceString(533435);
                lcSqlCommand = lcSqlCommand + ReadResourceString(533530);
                lcSqlCommand = lcSqlCommand + ReadResourceString(533627);
                lcSqlCommand = lcSqlCommand + ReadResourceString(533706);
                lcSqlCommand = lcSqlCommand + ReadResourceString(533793);
                lcSqlCommand = lcSqlCommand + ReadResourceString(533826) + tdUptodate.ToString(ReadResourceString(116866)) + ReadResourceString(523321);
                lcSqlCommand = lcSqlCommand + ReadResourceString(534020);
                lcSqlCommand = lcSqlCommand + ReadResourceString(352504);
                lcSqlCommand = lcSqlCommand + ReadResourceString(534105);
                lcSqlCommand = lcSqlCommand + ReadResourceString(534182);
                lcSqlCommand = lcSqlCommand + ReadResourceString(534215);
                lcSqlCommand = lcSqlCommand + ReadResourceString(534264);
                // The remaining fragments take no parameters. The query's text is complete only
                // after the final append, so nothing may be executed before that point.
                lcSqlCommand = lcSqlCommand + ReadResourceString(539123);
                lcSqlCommand = lcSqlCommand + ReadResourceString(539289);
                lcSqlCommand = lcSqlCommand + ReadResourceString(539296);
                lcSqlCommand = lcSqlCommand + ReadResourceString(539379);
                lcSqlCommand = lcSqlCommand + ReadResourceString(539454);
                lcSqlCommand = lcSqlCommand + ReadResourceString(539579);
                lcSqlCommand = lcSqlCommand + ReadResourceString(539666);
                lcSqlCommand = lcSqlCommand + ReadResourceString(539751);
                lcSqlCommand = lcSqlCommand + ReadResourceString(539842);
                lcSqlCommand = lcSqlCommand + ReadResourceString(539937);
                lcSqlCommand = lcSqlCommand + ReadResourceString(540030);
                lcSqlCommand = lcSqlCommand + ReadResourceString(540129);
                lcSqlCommand = lcSqlCommand + ReadResourceString(540216);
                lcSqlCommand = lcSqlCommand + ReadResourceString(540303);
                lcSqlCommand = lcSqlCommand + ReadResourceString(540398);
                lcSqlCommand = lcSqlCommand + ReadResourceString(540489);
                lcSqlCommand = lcSqlCommand + ReadResourceString(540580);
                lcSqlCommand = lcSqlCommand + ReadResourceString(540814);
                lcSqlCommand = lcSqlCommand + ReadResourceString(541062);
                lcSqlCommand = lcSqlCommand + ReadResourceString(541310);
                lcSqlCommand = lcSqlCommand + ReadResourceString(541566);
                lcSqlCommand = lcSqlCommand + ReadResourceString(541806);
                lcSqlCommand = lcSqlCommand + ReadResourceString(542060);
                lcSqlCommand = lcSqlCommand + ReadResourceString(542314);
                lcSqlCommand = lcSqlCommand + ReadResourceString(542572);
                lcSqlCommand = lcSqlCommand + ReadResourceString(542677);
                lcSqlCommand = lcSqlCommand + ReadResourceString(542796);
                lcSqlCommand = lcSqlCommand + ReadResourceString(542915);
                lcSqlCommand = lcSqlCommand + ReadResourceString(543045);
                lcSqlCommand = lcSqlCommand + ReadResourceString(543183);
                lcSqlCommand = lcSqlCommand + ReadResourceString(543280);
                lcSqlCommand = lcSqlCommand + ReadResourceString(543395);
                lcSqlCommand = lcSqlCommand + ReadResourceString(543537);
                lcSqlCommand = lcSqlCommand + ReadResourceString(543679);
                lcSqlCommand = lcSqlCommand + ReadResourceString(543827);
                lcSqlCommand = lcSqlCommand + ReadResourceString(543870);
                lcSqlCommand = lcSqlCommand + ReadResourceString(543953);
                lcSqlCommand = lcSqlCommand + ReadResourceString(544066);
                lcSqlCommand = lcSqlCommand + ReadResourceString(544171);
                lcSqlCommand = lcSqlCommand + ReadResourceString(544305);
                lcSqlCommand = lcSqlCommand + ReadResourceString(544426);
                lcSqlCommand = lcSqlCommand + ReadResourceString(544562);
                lcSqlCommand = lcSqlCommand + ReadResourceString(544583);
                lcSqlCommand = lcSqlCommand + ReadResourceString(544646);
                lcSqlCommand = lcSqlCommand + ReadResourceString(544697);

                // The adapter is stored on the shared Cliole object rather than kept in a local
                // variable. This lets the finally block dispose it whether Fill succeeds or
                // throws.
                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSqlCommand, loLdcommon.gcConn);
                // If the query is malformed or fails on the server, the exception goes to the
                // catch block and no partial table is returned.
                loLdcommon.moDataadapter.Fill(loDataset);
                // The status text is overwritten with the row count even on success; for example,
                // three rows give "No of records is=3". Callers reading gcErrormessage must
                // therefore not treat it as proof of an error.
                loLdcommon.gcErrormessage = "No of records is=" + loDataset.Rows.Count;

                // Fill leaves an already open connection open, so it is closed here explicitly.
                // The finally block then disposes it as well.
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    loLdcommon.gcConn.Close();
                // The command text is cleared before returning. This has no effect on the returned
                // table.
                lcSqlCommand = null;
                return loDataset;
            }
            catch (Exception loEx)
            {
                // The exception and a fixed caption are handed to the Cliole object's own
                // reporting. The null return is the only signal the caller gets here.
                loLdcommon.ExceptionError(loEx, "Holding Error", "");
                return null;
            }
            finally
            {
                // This runs on every exit, including the closed-connection return and the
                // exception path. The adapter is disposed before the connection it was built on.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                // Disposing and clearing the connection field means a second call on the same
                // Cliole object fails its open-state check, or throws if nothing reassigned the
                // connection. Each call must therefore be given a newly opened connection.
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }

        }
        #endregion



    }


}
