/*
 * Gathers, from an open Oracle connection, the tables a margin view needs for one firm, financial
 * year and branch, and returns them as one DataSet. The single method Initialmargin first checks
 * the connection, the process bitness and the FO settlement filter. It then runs its own SQL
 * statements, built from resource fragments and caller filters, and takes further tables from
 * other methods for positions, transactions and span margin. The net-data rows are rescaled in
 * memory according to their position code, and eight named tables are added in a fixed order.
 * Failure is reported through loLdcommon.gcErrormessage or ExceptionError with a null result, and
 * the finally block disposes the shared adapter and the connection on every exit.
 */
namespace clientlevel.Thinclientlevel
{
    using System;
    using System.Data;
    using Oracle.ManagedDataAccess.Client;
    using Resources;

    public partial class Clientlogin : BLL.BllDisposable
    {
        /// <summary>
        /// Returns the filled DataSet, or null when a check, a called method, a query or a
        /// conversion fails. loLdcommon supplies the open connection gcConn, the firm number, the
        /// financial year and the branch code, and its moDataadapter field is reused for every
        /// query. Several filter strings are appended to SQL text exactly as given. Only
        /// tcClientfilter and tcExchangecode have their single quotes doubled first. tlGlobalos
        /// chooses the source of the FO client position table. tnOnlyliquid and tnOnlyApproved add
        /// extra restrictions only when they equal 1.
        /// </summary>
        public DataSet Initialmargin(int tnAngleselection, string tcClientfilter, string tcScripfilter, string tcCashhavingfilter, string tcFohavingfilter, bool tlGlobalos, string tcBackend, string tcCashTransactiontype, string tcFoTransactiontype, string tcCashsettlementfilter, string tcFosettlementfilter, string tcFoBillchargesfilter, Cliole loLdcommon, string tcNotionalfilter, string tcFodbillsettlementfilter, string tcFocbillsettlementfilter, string tcMainstring, string tcSubstring, int tnMarkethistory, DateTime tdMarketdate, string tcProductfilter, DateTime tdTransactiondate, string tcExchangecode, int tnOnlyliquid, int tnOnlyApproved, DateTime tdIlliquiddate, DateTime tdPreviousdate, string tcGlobalclientfilter)
        {
            // Every SQL statement in the method is assembled by appending resource fragments to
            // this one variable. Each block after the first resets it to empty before appending.
            // Without that reset, a block would carry the previous statement in front of its own
            // text.
            string lcSqlcommand = string.Empty;
            // Holds the first query's result. It is read only when tlGlobalos is true, and then
            // only its first row, whose two date columns feed the global position call. It is
            // never added to the returned DataSet and is disposed on the success path.
            DataTable loClearingdata;
            // The five branch filters below all embed loLdcommon.gcBranchcode, but each starts
            // with a different resource fragment so that it fits where it is spliced. Each is
            // built once and then reused by one or more queries.
            string lcBranchfilter;
            string lcFodbillbranchfilter;
            string lcFocbillbranchfilter;
            string lcFobillchargesbranchfilter;
            string lcFobranchfilter;
            // Clearing cash rows from the second query. This table becomes the first table of the
            // returned DataSet.
            DataTable loClearingcashdata;
            // The result container. It is created early but only receives tables after every query
            // and called method has succeeded.
            DataSet lodsInitialmargin;
            // Filled by one of two position methods depending on tlGlobalos. Both paths store
            // their table in this same slot, and it is added under the same name either way.
            DataTable loFoclientposition;
            DataTable loNetdata;
            DataTable loOpenpositiondata;
            DataTable loClosepositiondata;
            DataTable loNotionalposition;
            DataTable loNotionalTrade;
            // Always set to 1 before the client-level position call, whatever the caller passed in
            // tnOnlyliquid.
            int lnOnlyliquidfilter;
            // Fixed at 1 for the transaction call further down.
            int lnTransactionfilter;
            DataTable loClientspandata;
            DataRow loNetrow;
            string lcPosition;
            // Scratch value reused for each of the four quantity columns of a net-data row. It is
            // overwritten before each use, so no value carries from one column or row to the next.
            double lnUnitquantity;
            // Index for the net-data loop. The loop runs from 0 up to Rows.Count - 1 inclusive.
            int lnRowcounter;

            // Any exception in this block ends in the catch with a null result. That covers
            // missing rows or columns, DBNull conversions, short strings and failed fills. The
            // finally block then disposes the adapter and the connection, whether the method
            // returned a DataSet, returned early or failed.
            try
            {
                // The method never opens the connection itself, so it must arrive open. Any other
                // state sets the message and returns null. The finally block still disposes the
                // connection, so the Cliole object is left without a usable connection even on
                // this early exit.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }
                // Rejects a 32-bit process running on a 64-bit operating system. On a 32-bit
                // operating system both values are false and the check passes. The connection is
                // closed here, and finally disposes it as well.
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    return null;
                }
                // A null or empty tcFosettlementfilter stops the run before any query. The
                // net-data query appends this filter verbatim, and it is also passed to two of the
                // called methods.
                if (String.IsNullOrEmpty(tcFosettlementfilter))
                {
                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(423722);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    return null;
                }

                // The null-conditional keeps a null exchange code null. Later steps call Replace
                // on tcExchangecode without a null check, so a null value throws there and ends in
                // the catch. Doubling turns A'B into A''B, the form a single quote takes inside an
                // SQL literal.
                tcExchangecode = tcExchangecode?.Replace("'", "''");
                // the client filter's quotes doubled for the SQL text; the callees get tcClientfilter as it is, and double or bind it themselves
                string lcClientfilter = tcClientfilter?.Replace("'", "''");
                // First query: one clearing result restricted by firm number and financial year.
                // Its rows matter only on the global position path.
                loClearingdata = new DataTable();
                // This block starts with a plain assignment rather than an append, so nothing from
                // earlier can carry into it.
                lcSqlcommand = StringDecoder.ReadResourceString(1489123);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1489236);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1375865);
                // The firm number and financial year are spliced into the statement as text
                // between fragments, not bound as parameters. The same holds for every firm, year,
                // branch, date and filter value in the later statements.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1489337) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1489424) + loLdcommon.gcFinancialyear + StringDecoder.ReadResourceString(568);
                // Each query creates a new adapter and stores it in the shared moDataadapter
                // field, so finally disposes whichever adapter was stored last. Because the
                // connection is already open, Fill leaves it open afterwards. The discarded return
                // value is the number of rows added.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                _ = loLdcommon.moDataadapter.Fill(loClearingdata);

                // Used by the open-position, close-position and notional-position statements, in
                // their parts that are not the FO parts.
                lcBranchfilter = StringDecoder.ReadResourceString(1489503) + loLdcommon.gcBranchcode + StringDecoder.ReadResourceString(568);
                // Used once, in the first of the three blocks of the clearing cash statement.
                lcFodbillbranchfilter = StringDecoder.ReadResourceString(1489548) + loLdcommon.gcBranchcode + StringDecoder.ReadResourceString(568);
                // Used once, in the second block of the clearing cash statement.
                lcFocbillbranchfilter = StringDecoder.ReadResourceString(1489595) + loLdcommon.gcBranchcode + StringDecoder.ReadResourceString(568);
                // Used once, right after the firm number in the third block of the clearing cash
                // statement.
                lcFobillchargesbranchfilter = StringDecoder.ReadResourceString(1489642) + loLdcommon.gcBranchcode + StringDecoder.ReadResourceString(568);
                // Used in the FO parts of the open-position, close-position and notional-position
                // statements.
                lcFobranchfilter = StringDecoder.ReadResourceString(1489697) + loLdcommon.gcBranchcode + StringDecoder.ReadResourceString(568);

                // The clearing cash statement has three parallel blocks. Each block carries a firm
                // number, its own branch filter, its own settlement or charges filter and an
                // optional client restriction. A closing section follows with another firm number.
                loClearingcashdata = new DataTable();
                lodsInitialmargin = new DataSet();
                lcSqlcommand = string.Empty;
                // Several fragment ids occur twice within this block, for example 1490420 and
                // 1490552, so the same resource text is reused. Editing one resource entry changes
                // every place that reads it, in this statement and in any other that uses the same
                // id.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1489740);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1489785);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1489884);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1489979);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1490024);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1490139);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1490222);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1490337);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1490420);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1490552);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1490710);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1490420);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1490793);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1490943);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1491032);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1490552);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1491164);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1491032);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1490793);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1491247);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1491336);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1491387);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1491474);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1491549);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1491691);
                // Firm restriction for the first block. Its closing fragment is the same one used
                // after every firm number in the method.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1491816) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1491893);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1492008);
                // Branch restriction for the first block. lcFodbillbranchfilter already ends with
                // its closing fragment, so nothing else is appended on this line.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1492107) + lcFodbillbranchfilter;
                // tcFodbillsettlementfilter is appended with no quoting or checking. It must
                // therefore already be valid SQL text for this position, or empty.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1492220) + tcFodbillsettlementfilter;
                // The client restriction is added only when a filter was given. With null or
                // empty, the block covers every client the other conditions allow. The test reads
                // tcClientfilter while the text uses lcClientfilter, and lcClientfilter is
                // non-null whenever tcClientfilter is non-null.
                if (!String.IsNullOrEmpty(tcClientfilter))
                {
                    // In the quote-doubled list, every occurrence of one resource fragment is
                    // replaced with a fragment chosen for this block. The result is then enclosed
                    // by an opening fragment and a closing one. Each block of each statement uses
                    // its own replacement id, so one client list is rewritten differently for each
                    // place it appears.
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(628737) + lcClientfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(563973)) + StringDecoder.ReadResourceString(233000);
                }
                // Fragment 1268190 follows both the first and the second block, so those two
                // blocks end with identical text.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1268190);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1492325);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1492400);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1492451);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1492572);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1492661);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1492782);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1492871);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1493009);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1493173);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1492871);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1493262);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1493418);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1493513);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1493009);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1493651);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1493513);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1493262);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1493740);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1493835);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1493892);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1493985);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1494034);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1494111);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1494156);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1494255);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1489979);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1490024);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1494350);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1494431);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1494544);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1494625);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1494755);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1494911);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1494625);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1494992);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1495140);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1495227);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1494755);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1495357);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1495227);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1494992);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1495438);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1495525);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1495574);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1495659);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1495730);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1495872);
                // Firm restriction for the second block. It reads a different opening fragment
                // from the first block's but uses the same closing one.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1496006) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1496083);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1496206);
                // Here the settlement filter comes before the branch filter, the reverse of the
                // first block's order. tcFocbillsettlementfilter is appended verbatim, like the
                // first block's filter.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1496313) + tcFocbillsettlementfilter;
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1496426) + lcFocbillbranchfilter;
                if (!String.IsNullOrEmpty(tcClientfilter))
                {
                    // Same client-list treatment as the first block, but with replacement id
                    // 554748.
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1496531) + lcClientfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(554748)) + StringDecoder.ReadResourceString(233000);
                }
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1268190);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1496598);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1496669);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1496716);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1496833);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1496918);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1497035);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1497120);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1497254);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1497414);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1497120);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1497499);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1497651);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1497742);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1497254);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1497876);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1497742);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1497499);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1497961);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1498052);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1498105);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1498194);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1498237);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1498308);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1498363);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1498470);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1498573);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1498672);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1498828);
                // Third block: the firm number and the charges branch filter sit on one line, with
                // the branch filter immediately after the firm's closing fragment.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1498913) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568) + lcFobillchargesbranchfilter;
                // tcFoBillchargesfilter is appended verbatim, as the settlement filters were in
                // the first two blocks.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1498998) + tcFoBillchargesfilter;
                if (!String.IsNullOrEmpty(tcClientfilter))
                {
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1499142) + lcClientfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1499217)) + StringDecoder.ReadResourceString(233000);
                }
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1499272);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1499325);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1499414);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1499505);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1499731);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1499941);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1500175);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1500373);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1500430);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1500511);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1500647);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1500774);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1500920);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1501019);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1501227);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1501423);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1501637);
                // The closing section restricts by firm once more, independently of the three
                // blocks above.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1501716) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1501793);
                // After this fill the clearing cash table is complete. It is not touched again
                // until it is named and added to the DataSet.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                _ = loLdcommon.moDataadapter.Fill(loClearingcashdata);

                // The empty table created here is replaced in both branches by the table a called
                // method returns. If that method reports failure, the run stops before the table
                // is used.
                loFoclientposition = new DataTable();
                // false takes the client-level net outstanding position, and true takes the global
                // one. Both results end up under the same table name in the DataSet.
                if (tlGlobalos == false)
                {
                    lnOnlyliquidfilter = 1;
                    // Only the first comma-separated item of tcClientfilter reaches the called
                    // method: A1,B2 yields A1, and an empty filter yields an empty string. Split
                    // needs a non-null tcClientfilter, otherwise it throws and the catch returns
                    // null. The raw filter is passed, not the quote-doubled copy.
                    loFoclientposition = cashplusfonetoutstandingposition(lnOnlyliquidfilter, tcClientfilter.Split(',')[0], tcScripfilter, tcCashhavingfilter, tcFohavingfilter, tcCashTransactiontype, tcFoTransactiontype, tcCashsettlementfilter, tcFosettlementfilter, loLdcommon, "", true, "", 0);
                    // The called method reports through the shared gcErrormessage, and the run
                    // continues only when its first two characters equal a fixed resource string.
                    // A message shorter than two characters makes Substring throw, which the catch
                    // turns into null. On failure the connection is closed here and disposed in
                    // finally, and the called method's message is left for the caller.
                    if (loLdcommon.gcErrormessage.Substring(0, 2) != StringDecoder.ReadResourceString(14725))
                    {
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                            loLdcommon.gcConn.Close();
                        return null;
                    }
                }
                else
                {
                    // Fixed arguments for the global call, none taken from the caller: selection
                    // 10, status 1, base reference 1, portfolio 1, segment 1, and empty mode,
                    // exchange, expiry and option values. Client view, the stress flag and
                    // reporting take their default values.
                    int lnAngleselection = 10;
                    int lnStatus = 1;
                    var lcTransactionmode = string.Empty;
                    int lnBasereference = 1;
                    var lcExchangecode = string.Empty;
                    int lnMinreference = 1;
                    // The global call receives the reference range 1 through 9999999.
                    int lnMaxreference = 9999999;
                    int lnPortfolio = 1;
                    int lnSegment = 1;
                    int lnClientview = default;
                    var lcExpirydate = string.Empty;
                    var lcOptiontype = string.Empty;
                    bool llVarstress = default;
                    int lnReporting = default;
                    string lcReportview = string.Empty;
                    // The two dates come from the first row of the clearing table fetched at the
                    // start. If that query returned no rows, Rows[0] throws, and a DBNull date
                    // makes Convert.ToDateTime throw; either way the catch returns null. On this
                    // path tcGlobalclientfilter restricts clients, not tcClientfilter.
                    loFoclientposition = globalnetoutstandingposition(lnStatus, lcTransactionmode, lnBasereference, lcExchangecode, lnMinreference, lnMaxreference, Convert.ToDateTime(loClearingdata.Rows[0][StringDecoder.ReadResourceString(1502027)]), Convert.ToDateTime(loClearingdata.Rows[0][StringDecoder.ReadResourceString(1502052)]), lnPortfolio, lnAngleselection, lnSegment, tcBackend, tcMainstring, tcSubstring, lnClientview, lcExpirydate, lcOptiontype, llVarstress, tcGlobalclientfilter, lnReporting, tnMarkethistory, tdMarketdate, lcReportview, loLdcommon, tcProductfilter, tcScripfilter, "", 0, 0, "", false);
                    // Same two-character success test as in the other branch. A failure from the
                    // global call closes the connection and returns null.
                    if (loLdcommon.gcErrormessage.Substring(0, 2) != StringDecoder.ReadResourceString(14725))
                    {
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                            loLdcommon.gcConn.Close();
                        return null;
                    }
                }

                // The net-data statement produces the rows the loop below rescales. It has one
                // optional client restriction and carries the required FO settlement filter.
                loNetdata = new DataTable();
                lcSqlcommand = string.Empty;
                // The groups 1504948/1505149/352504/507761 and 789965/1506410/1051392 recur four
                // times each in this stretch. Editing one of those resource entries changes all
                // four repetitions together.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1502073);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1502172);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1502281);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1502382);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1502475);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1502572);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1502681);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1502786);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1502895);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1503004);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1503129);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1503263);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1503356);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1503463);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1503554);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1503637);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1503732);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1503831);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1503936);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1504037);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1504175);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1504296);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1504413);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1504538);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1504672);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1504806);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1504948);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1504983);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1505149);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(352504);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(507761);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1505242);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1504948);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1505317);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1505149);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(352504);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(507761);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1505487);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1504948);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1505562);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1505732);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1505149);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(352504);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(507761);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1505906);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1504948);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1505991);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1506161);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1505149);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(352504);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(507761);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1506335);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(789965);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1506410);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1051392);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1506614);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1506814);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(715124);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(727392);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1506935);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1062667);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(433232);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1507062);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(789965);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1506410);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1051392);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1507135);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1506814);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(715124);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(727392);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1506935);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1062667);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(433232);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1507339);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(789965);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1506410);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1051392);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1507410);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1507540);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1507684);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1507814);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1507962);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(715124);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(655051);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1506935);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1062667);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(501581);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1508085);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(789965);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1506410);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1051392);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1508156);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1508300);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1508430);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1508562);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1507962);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(715124);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(655051);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1506935);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1062667);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(433232);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1508710);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1508779);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1508824);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1508921);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1509016);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1509109);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1509192);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1509279);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1509370);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1509465);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1509564);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1509665);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1509782);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1509907);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1510002);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1510109);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1510210);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1510303);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1510396);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1510493);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1510578);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1510671);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1510776);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1510877);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1510920);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1511037);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1511122);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1511171);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1511254);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1511325);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1511422);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1511517);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1511649);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1511764);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1511875);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1511994);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1512121);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1512248);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1512384);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1512485);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1512584);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1512651);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1512702);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1512870);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(718483);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1512991);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1513159);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(718483);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1513280);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1513389);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(718483);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1513533);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1513159);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(718483);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1513701);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1513869);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(718483);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(431408);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(431465);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1513990);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514057);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514241);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514379);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514486);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514670);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514379);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514808);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514933);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514379);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1515093);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514670);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514379);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1515277);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1515461);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514379);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(430262);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(721060);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1515599);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1515690);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1515759);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1515826);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1515895);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1515970);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1516041);
                // Firm restriction for the net-data statement. It uses the same closing fragment
                // as every other firm number.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1516108) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1516185);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1516296);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1337246);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1516401);
                // Client list rewritten with replacement id 423900. It is added only when
                // tcClientfilter is non-empty.
                if (!String.IsNullOrEmpty(tcClientfilter))
                {
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1516508) + lcClientfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(423900)) + StringDecoder.ReadResourceString(233000);
                }
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1516571);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1516686);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1516785);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1516912);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1517031);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1517148);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1517265);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1517453);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1517566);
                // The FO settlement filter checked at the start is appended verbatim here. This is
                // its only use in the method's own SQL, although it is also passed to two called
                // methods.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1517663) + tcFosettlementfilter;
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1517766);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1517841);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1517914);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1517989);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1518058);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1518129);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1518198);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1518273);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1518356);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1518433);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1518512);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1518599);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1518690);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1518765);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1518844);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1518919);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1518994);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1519065);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1519136);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1143023);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1519211);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1519290);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1519341);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1519466);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1519559);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1519616);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(861613);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1519707);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1519784);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1519861);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1519956);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1520043);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1520128);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1520217);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1520310);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1520403);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1520500);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1520579);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1520656);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1520693);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1520746);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1520916);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(760246);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1521039);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1521209);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(760246);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1521332);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1521443);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(760246);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1521589);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1521209);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(760246);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1521759);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1521929);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(760246);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(760339);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(594001);
                // This run from 1513990 to 721060 reads exactly the same ids, in the same order,
                // as an earlier run in this statement. Changing the sequence in one place and not
                // the other would make the two copies differ.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1513990);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514057);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514241);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514379);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514486);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514670);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514379);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514808);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514933);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514379);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1515093);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514670);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514379);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1515277);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1515461);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1514379);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(430262);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(721060);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1522052);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1522111);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1522182);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1522255);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1522328);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1522397);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1522474);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1522543);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1522608);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1522679);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1522702);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1522328);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1522474);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1522543);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1522775);
                // The fill creates columns from the statement's result set. The loop below looks
                // up columns by resource names, so a renamed column in the SQL makes the indexer
                // throw.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loNetdata);

                // Rewrites the quantity columns of each fetched row in place, before the table
                // goes into the DataSet. With no rows, Count - 1 is -1 and the body never runs.
                // Rows whose position code is in none of the three groups keep their values
                // unchanged.
                for (lnRowcounter = 0; lnRowcounter <= loNetdata.Rows.Count - 1; lnRowcounter++)
                {
                    loNetrow = loNetdata.Rows[lnRowcounter];
                    // Convert.ToString turns DBNull into an empty string, and Trim removes
                    // padding. A padded code therefore still matches the single-letter comparisons
                    // below, and an empty code matches none of them.
                    lcPosition = Convert.ToString(loNetrow[StringDecoder.ReadResourceString(461411)]).Trim();
                    // First group: E, X and three codes read from resources. Each of the four
                    // quantity columns goes through Qtytounitconversion together with two trimmed
                    // text columns, one numeric column and the untrimmed position code. The
                    // returned value overwrites the column.
                    if (lcPosition == "E" || lcPosition == "X" || lcPosition == StringDecoder.ReadResourceString(422219) || lcPosition == StringDecoder.ReadResourceString(422214) || lcPosition == StringDecoder.ReadResourceString(461432))
                    {
                        lnUnitquantity = Qtytounitconversion(Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1522846)]), Convert.ToString(loNetrow[StringDecoder.ReadResourceString(461456)]).Trim(), Convert.ToString(loNetrow[StringDecoder.ReadResourceString(461485)]).Trim(), Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461522)]), Convert.ToString(loNetrow[StringDecoder.ReadResourceString(461411)]), loLdcommon);
                        loNetrow[StringDecoder.ReadResourceString(1522846)] = lnUnitquantity;
                        // The companion column is filled only when it holds 0, and it gets the
                        // converted value because the write above happens first; swapping these
                        // two statements would copy the raw quantity. A companion that is already
                        // non-zero stays exactly as fetched, unconverted.
                        if (Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1522879)]) == 0d)
                            loNetrow[StringDecoder.ReadResourceString(1522879)] = lnUnitquantity;
                        // Second pair: column 1522902 is converted the same way, and its companion
                        // 1522935 is filled only when it is 0.
                        lnUnitquantity = Qtytounitconversion(Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1522902)]), Convert.ToString(loNetrow[StringDecoder.ReadResourceString(461456)]).Trim(), Convert.ToString(loNetrow[StringDecoder.ReadResourceString(461485)]).Trim(), Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461522)]), Convert.ToString(loNetrow[StringDecoder.ReadResourceString(461411)]), loLdcommon);
                        loNetrow[StringDecoder.ReadResourceString(1522902)] = lnUnitquantity;
                        if (Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1522935)]) == 0d)
                            loNetrow[StringDecoder.ReadResourceString(1522935)] = lnUnitquantity;
                        // Third pair: 1522958, with companion 1522991.
                        lnUnitquantity = Qtytounitconversion(Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1522958)]), Convert.ToString(loNetrow[StringDecoder.ReadResourceString(461456)]).Trim(), Convert.ToString(loNetrow[StringDecoder.ReadResourceString(461485)]).Trim(), Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461522)]), Convert.ToString(loNetrow[StringDecoder.ReadResourceString(461411)]), loLdcommon);
                        loNetrow[StringDecoder.ReadResourceString(1522958)] = lnUnitquantity;
                        if (Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1522991)]) == 0d)
                            loNetrow[StringDecoder.ReadResourceString(1522991)] = lnUnitquantity;
                        // Fourth pair: 1523014, with companion 1523047. All four pairs read the
                        // same text and numeric columns, so they are converted on the same basis.
                        lnUnitquantity = Qtytounitconversion(Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1523014)]), Convert.ToString(loNetrow[StringDecoder.ReadResourceString(461456)]).Trim(), Convert.ToString(loNetrow[StringDecoder.ReadResourceString(461485)]).Trim(), Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461522)]), Convert.ToString(loNetrow[StringDecoder.ReadResourceString(461411)]), loLdcommon);
                        loNetrow[StringDecoder.ReadResourceString(1523014)] = lnUnitquantity;
                        if (Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1523047)]) == 0d)
                            loNetrow[StringDecoder.ReadResourceString(1523047)] = lnUnitquantity;
                    }
                    else if (lcPosition == "M" || lcPosition == StringDecoder.ReadResourceString(422224) || lcPosition == StringDecoder.ReadResourceString(422229) || lcPosition == StringDecoder.ReadResourceString(422234))
                    {
                        // Second group: M and three resource codes. Each quantity becomes quantity
                        // × a ÷ (b × c), where a, b and c are numeric columns of the same row. For
                        // example, 100 × 10 ÷ (5 × 2) = 100, and 40 × 3 ÷ (4 × 5) = 6. In double
                        // arithmetic a zero divisor gives infinity, or NaN when the top is also
                        // zero, and no exception is raised.
                        lnUnitquantity = Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1522846)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461541)]) / (Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461580)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461615)]));
                        loNetrow[StringDecoder.ReadResourceString(1522846)] = lnUnitquantity;
                        // Same fill-if-zero rule as the first group; the companion receives the
                        // rescaled value.
                        if (Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1522879)]) == 0d)
                            loNetrow[StringDecoder.ReadResourceString(1522879)] = lnUnitquantity;
                        // The factors are read again for each of the four quantities, but they
                        // come from the same row, so all four are scaled by the same ratio.
                        lnUnitquantity = Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1522902)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461541)]) / (Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461580)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461615)]));
                        loNetrow[StringDecoder.ReadResourceString(1522902)] = lnUnitquantity;
                        if (Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1522935)]) == 0d)
                            loNetrow[StringDecoder.ReadResourceString(1522935)] = lnUnitquantity;
                        lnUnitquantity = Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1522958)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461541)]) / (Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461580)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461615)]));
                        loNetrow[StringDecoder.ReadResourceString(1522958)] = lnUnitquantity;
                        if (Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1522991)]) == 0d)
                            loNetrow[StringDecoder.ReadResourceString(1522991)] = lnUnitquantity;
                        lnUnitquantity = Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1523014)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461541)]) / (Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461580)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461615)]));
                        loNetrow[StringDecoder.ReadResourceString(1523014)] = lnUnitquantity;
                        if (Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1523047)]) == 0d)
                            loNetrow[StringDecoder.ReadResourceString(1523047)] = lnUnitquantity;
                    }
                    else if (lcPosition == "U")
                    {
                        // U: like the second group, with one more factor on each side: quantity ×
                        // a × d ÷ (b × c × e). Example: 100 × 10 × 3 ÷ (5 × 2 × 6) = 3000 ÷ 60 =
                        // 50. When d equals e, the result matches the second group's formula.
                        lnUnitquantity = Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1522846)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461541)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461642)]) / (Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461580)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461615)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461677)]));
                        loNetrow[StringDecoder.ReadResourceString(1522846)] = lnUnitquantity;
                        // Companion filled from the rescaled value only when it is 0, as in the
                        // other groups.
                        if (Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1522879)]) == 0d)
                            loNetrow[StringDecoder.ReadResourceString(1522879)] = lnUnitquantity;
                        lnUnitquantity = Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1522902)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461541)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461642)]) / (Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461580)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461615)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461677)]));
                        loNetrow[StringDecoder.ReadResourceString(1522902)] = lnUnitquantity;
                        if (Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1522935)]) == 0d)
                            loNetrow[StringDecoder.ReadResourceString(1522935)] = lnUnitquantity;
                        lnUnitquantity = Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1522958)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461541)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461642)]) / (Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461580)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461615)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461677)]));
                        loNetrow[StringDecoder.ReadResourceString(1522958)] = lnUnitquantity;
                        if (Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1522991)]) == 0d)
                            loNetrow[StringDecoder.ReadResourceString(1522991)] = lnUnitquantity;
                        // Last pair for U. The loop never calls AcceptChanges, so every row that
                        // passed through a group reaches the returned DataSet in Modified state,
                        // while untouched rows stay Unchanged.
                        lnUnitquantity = Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1523014)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461541)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461642)]) / (Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461580)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461615)]) * Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(461677)]));
                        loNetrow[StringDecoder.ReadResourceString(1523014)] = lnUnitquantity;
                        if (Convert.ToDouble(loNetrow[StringDecoder.ReadResourceString(1523047)]) == 0d)
                            loNetrow[StringDecoder.ReadResourceString(1523047)] = lnUnitquantity;
                    }
                }

                // The open-position table is added to the DataSet last. Its statement has a common
                // head, a middle that depends on whether either the only-liquid or the
                // only-approved flag is set, and a common tail.
                loOpenpositiondata = new DataTable();
                lcSqlcommand = string.Empty;
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1523116);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1523161);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1523274);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1523379);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(744286);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1523502);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1523627);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1523732);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(508102);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1523785);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1523858);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1524008) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                // Dates use a format string read from resources. DateTime.ToString(format) takes
                // culture-sensitive parts from the current culture, so the resulting text depends
                // on the thread's culture as well as on the format.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1524105) + tdTransactiondate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(64724);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1524214);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1524348);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1524478);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1524612);
                // The quote-doubled exchange code has one resource fragment replaced with another
                // before it is enclosed. The same pattern, with varying replacement ids, is
                // repeated in every later statement that restricts by exchange.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1524742) + tcExchangecode.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1524833)) + StringDecoder.ReadResourceString(233000);
                if (!String.IsNullOrEmpty(tcClientfilter))
                {
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1524896) + lcClientfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1524983)) + StringDecoder.ReadResourceString(233000);
                }
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1525050);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1525127);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1525202);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1525239);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1525338);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1525498);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1525593);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1525775);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1525957);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1526121);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1526301);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1526465);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1526639);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1526777) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1526860) + tdTransactiondate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(64724);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1526959);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1527153) + tdTransactiondate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(64724);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1527254);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1527373);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1527484) + tcExchangecode.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1527565)) + StringDecoder.ReadResourceString(233000);
                if (!String.IsNullOrEmpty(tcClientfilter))
                {
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1527618) + lcClientfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1527691)) + StringDecoder.ReadResourceString(233000);
                }
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1527744);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1527871);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1527990);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1528027);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1528100);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1528207);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1528282);
                // The extra middle applies when either flag is exactly 1; any other value counts
                // as off. Inside, each flag adds its own fragment, so when both are 1 both
                // restrictions are included.
                if (tnOnlyApproved == 1 || tnOnlyliquid == 1)
                {
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1528329);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1528422);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1528511);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1528677);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1528885);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529061);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529174) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529243) + tcExchangecode.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1527565)) + StringDecoder.ReadResourceString(233000);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529318);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529452);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529527);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529665);
                    // tdIlliquiddate enters the open-position text only on this branch. When
                    // neither flag is 1 the open-position statement never uses it.
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529801) + tdIlliquiddate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(64724);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529914) + tdTransactiondate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(64724);
                    // This date ends with fragment 1530173 rather than the usual closing fragment,
                    // so it cannot be exchanged with the neighbouring date lines.
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530009) + tdTransactiondate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(1530173);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530208);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530319);
                    if (!String.IsNullOrEmpty(tcClientfilter))
                    {
                        lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1527618) + lcClientfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1527691)) + StringDecoder.ReadResourceString(233000);
                    }
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530422);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530537);
                    // First flag check, in the part of the statement that uses lcBranchfilter.
                    if (tnOnlyliquid == 1)
                    {
                        lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530644);
                    }
                    if (tnOnlyApproved == 1)
                    {
                        lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530729);
                    }
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530814);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530927);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531036);
                    // lcBranchfilter already carries its own closing fragment, as the clearing
                    // cash filters did.
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531147) + lcBranchfilter;
                    if (!String.IsNullOrEmpty(tcClientfilter))
                    {
                        lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531246) + lcClientfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1527691)) + StringDecoder.ReadResourceString(233000);
                    }
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1208192);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531313);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531374);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(478114);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531433);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531518);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531593);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531755);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531973);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532096);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532278) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532339) + tdTransactiondate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(64724);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532430);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532547);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532654);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532753);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532838);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532943);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533040);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533147);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533252);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533382);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533505) + tcExchangecode.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1533572)) + StringDecoder.ReadResourceString(233000);
                    // The flag checks repeat for the FO part with different fragments, 1533615 and
                    // 1533702. The close-position and notional-position statements repeat them
                    // too, so a new flag has to be added in each of these places.
                    if (tnOnlyliquid == 1)
                    {
                        lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533615);
                    }
                    if (tnOnlyApproved == 1)
                    {
                        lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533702);
                    }
                    // The FO part also restricts by the illiquid date, but only on this flagged
                    // branch.
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533789) + tdIlliquiddate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(64724);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533904);
                    // lcFobranchfilter restricts the FO part. In this branch it comes after the
                    // exchange and flag restrictions.
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534007) + lcFobranchfilter;
                    if (!String.IsNullOrEmpty(tcClientfilter))
                    {
                        lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534094) + lcClientfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1534159)) + StringDecoder.ReadResourceString(233000);
                    }
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534208);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534311);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1432659);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534412);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534465);
                }
                else
                {
                    // Without either flag, the middle leaves out the illiquid date and the flag
                    // fragments. Its FO part places the exchange restriction after the branch
                    // filter, using fragment 1535786, instead of before the flags.
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534514);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534603);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534686);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534846);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1535052);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1535169);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529174) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529243) + tcExchangecode.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1527565)) + StringDecoder.ReadResourceString(233000);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529318);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529452);
                    // The transaction date appears twice in a row with different closing
                    // fragments, as in the flagged branch.
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529914) + tdTransactiondate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(64724);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530009) + tdTransactiondate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(1530173);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530422);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530537);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530814);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530927);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531036);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531147) + lcBranchfilter;
                    if (!String.IsNullOrEmpty(tcClientfilter))
                    {
                        lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531246) + lcClientfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1527691)) + StringDecoder.ReadResourceString(233000);
                    }
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530208);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530319);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1102503);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1535250);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1535315);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(478114);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531433);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1535378);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531593);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1535481);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531973);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1535677);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532278) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532339) + tdTransactiondate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(64724);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532430);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532547);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532654);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533040);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533147);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532753);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532838);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532943);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533904);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534007) + lcFobranchfilter;
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1535786) + tcExchangecode.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1535881)) + StringDecoder.ReadResourceString(233000);
                    if (!String.IsNullOrEmpty(tcClientfilter))
                    {
                        lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534094) + lcClientfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1534159)) + StringDecoder.ReadResourceString(233000);
                    }
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534208);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534311);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1432659);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534412);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1535952);
                }
                // The tail is shared by both branches. It adds two more parts keyed by firm,
                // transaction date and the first four characters of the financial year, each with
                // its own optional client restriction.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1536029);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1536072);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1536187);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1536294);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1536480);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1536607);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1174119);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1536704);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1536801);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1536892);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1536903);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1536938);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1537033);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1537124);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1537249);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1537340) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1537421) + tdTransactiondate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(64724);
                // Substring(0, 4) takes the first four characters of gcFinancialyear; ABCDEFGH
                // would give ABCD. A value shorter than four characters throws
                // ArgumentOutOfRangeException, and the catch returns null. No closing fragment is
                // appended after it.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1537516) + loLdcommon.gcFinancialyear.Substring(0, 4);
                if (!String.IsNullOrEmpty(tcClientfilter))
                {
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1537607) + lcClientfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(477232)) + StringDecoder.ReadResourceString(233000);
                }
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1537678);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1537795);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1537904);
                // The exchange code appears twice in the tail, both times with replacement id
                // 468296.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1538090) + tcExchangecode.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(468296)) + StringDecoder.ReadResourceString(233000);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1538169);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1538238);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1538309);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1538348);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1538455);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1538544);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1538667);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1538805) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1538876) + tdTransactiondate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(64724);
                // Second use of the four-character year, this time after fragment 1538961.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1538961) + loLdcommon.gcFinancialyear.Substring(0, 4);
                if (!String.IsNullOrEmpty(tcClientfilter))
                {
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1539042) + lcClientfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(497648)) + StringDecoder.ReadResourceString(233000);
                }
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1539117);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1539238);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1539353);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1539460);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1539559);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1539735) + tcExchangecode.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(468296)) + StringDecoder.ReadResourceString(233000);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1539804);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1539881);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1539944);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1540268);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1540568);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1540742);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1540851);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1540942);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1540969);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1510877);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1541209);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1541403);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1541583);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1541763);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1541961);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(635380);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1542145);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1542325);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1542511);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(469473);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1542550);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1542712);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1542880);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1540942);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1542955);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1542988);
                // The sequence from 1543029 to 1544981 appears six times in this tail, followed by
                // different fragments. All six copies read the same resource entries, so editing
                // one of those entries changes all six.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543029);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543283);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543340);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543548);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543742);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543936);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544148);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544346);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544409);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544603);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(687787);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(338641);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544803);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544981);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1545173);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1545355);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543029);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543283);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543340);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543548);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543742);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543936);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544148);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544346);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544409);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544603);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(687787);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(338641);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544803);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544981);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1545398);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1545574);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1545605);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1545355);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543029);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543283);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543340);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543548);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543742);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543936);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544148);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544346);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544409);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544603);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(687787);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(338641);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544803);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544981);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(730736);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1545781);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1540942);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1542955);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1542988);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543029);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543283);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543340);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543548);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543742);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543936);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544148);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544346);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544409);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544603);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(687787);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(338641);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544803);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544981);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1545173);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1545355);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543029);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543283);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543340);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543548);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543742);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543936);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544148);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544346);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544409);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544603);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(687787);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(338641);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544803);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544981);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1545398);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1545574);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1545605);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1545355);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543029);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543283);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543340);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543548);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543742);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1543936);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544148);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544346);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544409);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544603);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(687787);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(338641);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544803);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1544981);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(730736);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1545846);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1545961);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1546004);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1546081);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1546213);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1546336);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1546417);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1546625);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1546821);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1546892);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1547150);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1547404);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1547481);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1547791);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(666164);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1548093);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1548391);
                // The adapter created here replaces the net-data adapter in moDataadapter.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loOpenpositiondata);

                // The close-position statement has a head restricted by firm, transaction date and
                // exchange. It continues with a part using lcBranchfilter, the exchange again and
                // an optional client list, then an FO part whose extra restrictions depend on the
                // two flags.
                loClosepositiondata = new DataTable();
                lcSqlcommand = string.Empty;
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1548667);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1548706);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1548805);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1548900);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1549070);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1549238);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1549337) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1549422) + tdTransactiondate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(64724);
                // The exchange restriction uses fragment 1549523 here and again after the branch
                // filter a few lines down.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1549523) + tcExchangecode.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1527565)) + StringDecoder.ReadResourceString(233000);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1549606);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1549750) + tdTransactiondate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(64724);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1549853);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1549972) + lcBranchfilter;
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1549523) + tcExchangecode.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1527565)) + StringDecoder.ReadResourceString(233000);
                if (!String.IsNullOrEmpty(tcClientfilter))
                {
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1550085) + lcClientfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1527691)) + StringDecoder.ReadResourceString(233000);
                }
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(938973);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1550160);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1550229);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1550296);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1550327);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1550420);
                // With either flag set, this slot and the second fragment after the shared 1551008
                // take the flagged text; otherwise both take the alternative. The two if-tests are
                // identical, so the two halves always come from the same case.
                if (tnOnlyApproved == 1 || tnOnlyliquid == 1)
                {
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1550531);
                }
                else
                {
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1550753);
                }
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1550953);
                if (tnOnlyApproved == 1 || tnOnlyliquid == 1)
                {
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1551008);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1551140);
                }
                else
                {
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1551008);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1551294);
                }
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1551371) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532339) + tdTransactiondate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(64724);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532430);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532547);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532654);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532753);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532838);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532943);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1535786) + tcExchangecode.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1535881)) + StringDecoder.ReadResourceString(233000);
                // Unlike the open-position statement, the exchange restriction here comes before
                // this test in both cases. Only the flag fragments and the illiquid date depend on
                // the flags.
                if (tnOnlyliquid == 1 || tnOnlyApproved == 1)
                {
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533252);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533382);
                    if (tnOnlyliquid == 1)
                    {
                        lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533615);
                    }
                    if (tnOnlyApproved == 1)
                    {
                        lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533702);
                    }
                    // The illiquid date is used in the close-position statement only when a flag
                    // is set.
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533789) + tdIlliquiddate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(64724);
                }
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533904);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534007) + lcFobranchfilter;
                if (!String.IsNullOrEmpty(tcClientfilter))
                {
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534094) + lcClientfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1534159)) + StringDecoder.ReadResourceString(233000);
                }
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534208);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534311);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1432659);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534412);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1551440);
                // The tail repeats fragment 1432659 and the pair 1552432/1552495, and the pair
                // occurs twice at the very end.
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1551515);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1551608);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1551693);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1551788);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1551883);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1551960);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1552128);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1552205);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1552371);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1432659);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1552432);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1552495);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(544562);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1552432);
                lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1552495);
                // The close-position table is complete after this fill.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                _ = loLdcommon.moDataadapter.Fill(loClosepositiondata);

                // The notional-position table is built from one of two complete statements, chosen
                // by the flags.
                loNotionalposition = new DataTable();
                lcSqlcommand = string.Empty;
                // Each case writes out its whole statement rather than sharing a tail. The flagged
                // version includes the illiquid date and the flag fragments in both parts. The two
                // versions also differ in other fragment ids, for example 1552807 against 1554684
                // and 1555006 against 1553794.
                if (tnOnlyApproved == 1 || tnOnlyliquid == 1)
                {
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1552552);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1552633);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(785892);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1552722);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1552807);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1552928);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1553017);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1553106);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1553298);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1553464);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529174) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529243) + tcExchangecode.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1527565)) + StringDecoder.ReadResourceString(233000);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529318);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529452);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529527);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529665);
                    // The illiquid date appears only in this flagged version of the notional
                    // statement.
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529801) + tdIlliquiddate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(64724);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529914) + tdTransactiondate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(64724);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530009) + tdTransactiondate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(1530173);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530208);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530319);
                    if (tnOnlyliquid == 1)
                    {
                        lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530644);
                    }
                    if (tnOnlyApproved == 1)
                    {
                        lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530729);
                    }
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530814);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530927);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531036);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531147) + lcBranchfilter;
                    if (!String.IsNullOrEmpty(tcClientfilter))
                    {
                        lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531246) + lcClientfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1527691)) + StringDecoder.ReadResourceString(233000);
                    }
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(478114);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1553531);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1553610);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(919357);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1553687);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1553794);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1553917);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1553992);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531755);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531973);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1554083);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532278) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532339) + tdTransactiondate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(64724);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532430);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532547);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532654);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532753);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532838);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532943);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533252);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533382);
                    if (tnOnlyliquid == 1)
                    {
                        lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533615);
                    }
                    if (tnOnlyApproved == 1)
                    {
                        lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533702);
                    }
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533789) + tdIlliquiddate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(64724);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533904);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534007) + lcFobranchfilter;
                    if (!String.IsNullOrEmpty(tcClientfilter))
                    {
                        lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534094) + lcClientfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1534159)) + StringDecoder.ReadResourceString(233000);
                    }
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1554229);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1554324);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1432659);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534412);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1554417);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(516723);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1554464);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(517461);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(694322);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1554561);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(544562);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1554644);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1554665);
                }
                else
                {
                    // Unflagged version: no illiquid date and no flag fragments, with
                    // lcBranchfilter and lcFobranchfilter still applied.
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1552552);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1552633);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(785892);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1552722);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1554684);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1552928);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1553017);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1554765);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1535052);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1554961);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529174) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529243) + tcExchangecode.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1527565)) + StringDecoder.ReadResourceString(233000);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529318);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529452);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1529914) + tdTransactiondate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(64724);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530009) + tdTransactiondate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(1530173);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530814);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530927);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531036);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531147) + lcBranchfilter;
                    if (!String.IsNullOrEmpty(tcClientfilter))
                    {
                        lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531246) + lcClientfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1527691)) + StringDecoder.ReadResourceString(233000);
                    }
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530208);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1530319);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(478114);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1553531);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1553610);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(919357);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1553687);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1555006);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1553917);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1553992);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1535481);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1531973);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1555107);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532278) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532339) + tdTransactiondate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(64724);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532430);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532547);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532654);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532753);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532838);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1532943);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1533904);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534007) + lcFobranchfilter;
                    if (!String.IsNullOrEmpty(tcClientfilter))
                    {
                        lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534094) + lcClientfilter.Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(1534159)) + StringDecoder.ReadResourceString(233000);
                    }
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534208);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534311);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1432659);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1534412);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1554417);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(516723);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1555180);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(517461);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(694322);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1554561);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(544562);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1554644);
                    lcSqlcommand = lcSqlcommand + StringDecoder.ReadResourceString(1554665);
                }
                // Notional-position fill. This is the last SQL statement the method runs itself.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                _ = loLdcommon.moDataadapter.Fill(loNotionalposition);

                // The notional trade table comes from a called method, not from SQL built here.
                loNotionalTrade = new DataTable();
                lnTransactionfilter = 1;
                // The filter is fixed at 1, the numeric argument at -1, and the last two arguments
                // are empty. As in the position call, only the first client in tcClientfilter is
                // passed, and a null filter throws at Split.
                loNotionalTrade = cashplusfotransaction(lnTransactionfilter, tcClientfilter.Split(',')[0], tcScripfilter, tcCashhavingfilter, tcFohavingfilter, tcCashTransactiontype, tcFoTransactiontype, tcCashsettlementfilter, tcFosettlementfilter, loLdcommon, -1d, "", "");
                // Same two-character success test on gcErrormessage. On failure the connection is
                // closed and null is returned, with no table added to the DataSet.
                if (loLdcommon.gcErrormessage.Substring(0, 2) != StringDecoder.ReadResourceString(14725))
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    return null;
                }

                loClientspandata = new DataTable();
                // Span margin for the first listed client, using tdTransactiondate, the fixed
                // value 1 and tdPreviousdate. Its result becomes the client span table.
                loClientspandata = getClientspanmargin(tdTransactiondate, 1, tcClientfilter.Split(',')[0], tdPreviousdate, loLdcommon);
                // This is the last success test. After it, only naming and adding tables remain,
                // which run no more queries.
                if (loLdcommon.gcErrormessage.Substring(0, 2) != StringDecoder.ReadResourceString(14725))
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    return null;
                }

                // Tables are named from resources and added in this order: clearing cash, FO
                // client position, close position, notional position, notional trade, client span,
                // net data, open position. Callers can read them by index or by name, so changing
                // the order or any name changes what they find.
                loClearingcashdata.TableName = StringDecoder.ReadResourceString(1555235);
                // Tables.Add throws if a table already belongs to another DataSet or if its name
                // matches one already added. The tables returned by the called methods must
                // therefore be free-standing and have distinct resource names. Such a failure ends
                // in the catch with null.
                lodsInitialmargin.Tables.Add(loClearingcashdata);
                loFoclientposition.TableName = StringDecoder.ReadResourceString(1555252);
                lodsInitialmargin.Tables.Add(loFoclientposition);
                loClosepositiondata.TableName = StringDecoder.ReadResourceString(1555271);
                lodsInitialmargin.Tables.Add(loClosepositiondata);
                loNotionalposition.TableName = StringDecoder.ReadResourceString(1555292);
                lodsInitialmargin.Tables.Add(loNotionalposition);
                loNotionalTrade.TableName = StringDecoder.ReadResourceString(1555311);
                lodsInitialmargin.Tables.Add(loNotionalTrade);
                loClientspandata.TableName = StringDecoder.ReadResourceString(1555334);
                lodsInitialmargin.Tables.Add(loClientspandata);
                loNetdata.TableName = StringDecoder.ReadResourceString(1555355);
                lodsInitialmargin.Tables.Add(loNetdata);
                loOpenpositiondata.TableName = StringDecoder.ReadResourceString(1555372);
                lodsInitialmargin.Tables.Add(loOpenpositiondata);
                // The clearing table is not part of the result, so it is released here. On early
                // returns and exceptions it is left to the garbage collector.
                loClearingdata?.Dispose();
                loClearingdata = null;
                lcSqlcommand = null;

                // A DataSet is disconnected from the database, so the returned tables stay
                // readable after finally disposes the adapter and the connection.
                return lodsInitialmargin;
            }
            catch (System.Exception loException)
            {
                // The catch hands any exception to ExceptionError along with two resource strings,
                // and the caller gets null. The partly filled DataSet is dropped.
                loLdcommon.ExceptionError(loException, StringDecoder.ReadResourceString(4495), StringDecoder.ReadResourceString(1555389));
                return null;
            }
            finally
            {
                // finally runs on every exit, including the early returns that already closed the
                // connection. The null-conditional covers exits that happen before this call has
                // created an adapter.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                // Disposing gcConn and setting it to null leaves loLdcommon with no connection
                // after the method, whatever the outcome. Any later query through the same object
                // needs a new connection assigned first.
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
