/*
 * Collects eight tables into one DataSet, from queries assembled out of StringLookup fragments and
 * from four sibling methods. All of them share loLdcommon's connection, adapter field and error
 * message. After checking the connection, process bitness and tcFosettlementfilter, it reads a
 * firm and financial-year row and fills a four-section table. It then takes one table from one of
 * two callees chosen by tlGlobalos, fills and rescales a position table, and fills three tables
 * shaped by the only-liquid and only-approved flags. Two more callees follow, each judged by
 * gcErrormessage's first two characters.
 */
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using Chilkat;
using System.Web;
using System.Net.Mail;
using EncodedStrings;


namespace clientlevel.Thinclientlevel
{
    /// <summary>
    /// Queries, adapter and connection used by Initialmargin all live on the Cliole object passed
    /// in. The class's own part in the shown code is Qtytounitconversion and the sibling methods it
    /// calls.
    /// </summary>
    public class Clientlogin:BLL.BllDisposable
    {
        /// <summary>
        /// Returns the DataSet, or null in five cases: the connection is not open, a 32-bit process
        /// runs on a 64-bit OS, tcFosettlementfilter is empty, a callee reports failure, or an
        /// exception occurs. tcClientfilter may hold several comma-separated codes; the queries use
        /// the whole list, but the callees receive only its first code. Settlement, bill and charge
        /// filter strings are spliced into the SQL unchanged, so they must already be SQL text.
        /// </summary>
        public DataSet Initialmargin(int tnAngleselection,string tcClientfilter,string tcScripfilter,
            string tcCashhavingfilter,string tcFohavingfilter,bool tlGlobalos,string tcBackend,string tcCashTransactiontype,string tcFoTransactiontype,
            string tcCashsettlementfilter,string tcFosettlementfilter,string tcFoBillchargesfilter,Cliole loLdcommon,
            string tcNotionalfilter,string tcFodbillsettlementfilter,string tcFocbillsettlementfilter,string tcMainstring,
            string tcSubstring,int tnMarkethistory,DateTime tdMarketdate,string tcProductfilter,DateTime tdTransactiondate,
            string tcExchangecode,int tnOnlyliquid,int tnOnlyApproved,DateTime tdIlliquiddate,DateTime tdPreviousdate,string tcGlobalclientfilter)

        {
            string lcSqlcommand = string.Empty;

            DataTable loDatatable;
            // Five branch-qualified fragments. Each is a StringLookup prefix plus the session
            // branch code, closed by StringLookup.GetString(893), and each goes into particular
            // query sections below.
            string lcPurposecode, lcVerfificationcode, lcSettcondition, lcPurposecode1, lcVerfificationcode1;
            DataTable loDatatable4;
            DataSet loDataset;
            // Tables 1, 2, 3 and loOpentable are filled by queries here. Tables 5, 6 and 7 come
            // from callees, and table 4 holds the four-section query.
            DataTable loDatatable5, loDatatable1, loDatatable2, loDatatable3, loDatatable6, loDatatable7;
            // Passed as the first argument to two of the callees, set to 1 before each call.
            int lnvar;
            DataTable loOpentable;
            try
            {
                // The caller must open the connection first. This return does not close it, but
                // the finally block still disposes it and clears the field.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(316466);
                    return null;
                }

                // Only a 32-bit process on a 64-bit OS is refused; on a 32-bit OS the check
                // passes. The connection is closed before the null return.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!(Environment.Is64BitProcess))
                    {
                        loLdcommon.gcErrormessage = StringLookup.GetString(228);
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                            loLdcommon.gcConn.Close();
                        return null;
                    }
                }
                // tcFosettlementfilter is required: it is spliced unchanged into the position
                // query and passed to two callees. An empty or null value returns null with
                // message 316618 after closing the connection.
                if (string.IsNullOrEmpty(tcFosettlementfilter))
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(316618);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    return null;
                }
                // Exchange-code quotes are doubled once here, and every later splice uses this
                // copy. A null code stays null and then throws where the position queries call
                // Replace on it, ending in the catch block.
                tcExchangecode = tcExchangecode?.Replace("'", "''");
                // the client filter's quotes doubled for the SQL text; the callees get tcClientfilter as it is, and double or bind it themselves
                string lcClientfilter = tcClientfilter?.Replace("'", "''");
                // First query: one row for the session firm and financial year. Only the global
                // path reads it, taking two date columns from row 0. An empty table there makes
                // Rows[0] throw IndexOutOfRangeException into the catch block.
                loDatatable = new DataTable();
                lcSqlcommand = string.Empty;
                lcSqlcommand = lcSqlcommand + StringLookup.GetString(1382276) + StringLookup.GetString(1382389) + StringLookup.GetString(1271562) +
                                              StringLookup.GetString(1271649) + loLdcommon.gcFirmnumber + StringLookup.GetString(893) +
                                              StringLookup.GetString(1382490) + loLdcommon.gcFinancialyear + StringLookup.GetString(893);
                // Each query in this method stores a fresh OracleDataAdapter in
                // loLdcommon.moDataadapter before calling Fill on the shared connection.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loDatatable);



                // The five fragments are cleared and then set just below. Their values depend only
                // on loLdcommon.gcBranchcode and fixed StringLookup pieces.
                lcPurposecode = "";
                lcVerfificationcode = "";
                lcSettcondition = "";
                lcPurposecode1 = "";
                lcVerfificationcode1 = "";

                // lcVerfificationcode goes into the first section of table 4 and lcSettcondition
                // into its second section. lcPurposecode is used in tables 2 and 3 and in the open
                // table.
                lcPurposecode = StringLookup.GetString(1382569) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                lcVerfificationcode = StringLookup.GetString(1382614) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                lcSettcondition = StringLookup.GetString(1382661) + loLdcommon.gcBranchcode + StringLookup.GetString(893);

                // lcPurposecode1 goes into the third section of table 4. lcVerfificationcode1 is
                // used in tables 2 and 3 and in the open table.
                lcPurposecode1 = StringLookup.GetString(1382708) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
                lcVerfificationcode1 = StringLookup.GetString(1382763) + loLdcommon.gcBranchcode + StringLookup.GetString(893);

                // loDatatable4 receives the four-section statement below. loDataset is only filled
                // and returned at the end, after all checks pass.
                loDatatable4 = new DataTable();
                loDataset = new DataSet();

                lcSqlcommand = string.Empty;
                // First section of table 4: fixed fragments, the session firm number,
                // lcVerfificationcode, then tcFodbillsettlementfilter appended as given.
                lcSqlcommand = lcSqlcommand + StringLookup.GetString(1382806) + StringLookup.GetString(1382851) + StringLookup.GetString(1382950) +
                               StringLookup.GetString(1383045) + StringLookup.GetString(1383090) + StringLookup.GetString(1383205) +
                               StringLookup.GetString(1383288) + StringLookup.GetString(1383403) + StringLookup.GetString(1383486) +
                               StringLookup.GetString(1383618) + StringLookup.GetString(1383776) + StringLookup.GetString(1383486) +
                               StringLookup.GetString(1383859) + StringLookup.GetString(1384009) + StringLookup.GetString(1384098) +
                               StringLookup.GetString(1383618) + StringLookup.GetString(1384230) + StringLookup.GetString(1384098) +
                               StringLookup.GetString(1383859) + StringLookup.GetString(1384313) + StringLookup.GetString(1384402) +
                               StringLookup.GetString(1384453) + StringLookup.GetString(1384540) + StringLookup.GetString(1384615) +
                               StringLookup.GetString(1384757) +
                               StringLookup.GetString(1384882) + loLdcommon.gcFirmnumber + StringLookup.GetString(893) +
                               StringLookup.GetString(1384959) + StringLookup.GetString(1385074) +
                               StringLookup.GetString(1385173) + lcVerfificationcode +
                               StringLookup.GetString(1385286) + tcFodbillsettlementfilter;
                // Client restriction for this section, added only when a client filter is given.
                // In the quote-doubled list, every StringLookup.GetString(31565) is replaced by
                // this section's own fragment, and StringLookup.GetString(26490) closes it, so
                // each code gets the column prefix that fits the section. With no filter this
                // section carries no client condition.
                if (!string.IsNullOrEmpty(tcClientfilter))
                {
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(549572) +
                                   lcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(484901)) + StringLookup.GetString(26490);
                }
                // Second section: fixed fragments, the firm number, tcFocbillsettlementfilter
                // spliced unchanged, then lcSettcondition. Its client restriction uses replacement
                // fragment 475676 instead of the first section's 484901.
                lcSqlcommand = lcSqlcommand + StringLookup.GetString(1165569) + StringLookup.GetString(1385391) + StringLookup.GetString(1385466) +
                               StringLookup.GetString(1385517) + StringLookup.GetString(1385638) + StringLookup.GetString(1385727) +
                               StringLookup.GetString(1385848) + StringLookup.GetString(1385937) + StringLookup.GetString(1386075) +
                               StringLookup.GetString(1386239) + StringLookup.GetString(1385937) + StringLookup.GetString(1386328) +
                               StringLookup.GetString(1386484) + StringLookup.GetString(1386579) + StringLookup.GetString(1386075) +
                               StringLookup.GetString(1386717) + StringLookup.GetString(1386579) + StringLookup.GetString(1386328) +
                               StringLookup.GetString(1386806) + StringLookup.GetString(1386901) + StringLookup.GetString(1386958) +
                               StringLookup.GetString(1387051) + StringLookup.GetString(1387100) + StringLookup.GetString(1387177) +
                               StringLookup.GetString(1387222) + StringLookup.GetString(1387321) + StringLookup.GetString(1383045) +
                               StringLookup.GetString(1383090) + StringLookup.GetString(1387416) + StringLookup.GetString(1387497) +
                               StringLookup.GetString(1387610) + StringLookup.GetString(1387691) + StringLookup.GetString(1387821) +
                               StringLookup.GetString(1387977) + StringLookup.GetString(1387691) + StringLookup.GetString(1388058) +
                               StringLookup.GetString(1388206) + StringLookup.GetString(1388293) + StringLookup.GetString(1387821) +
                               StringLookup.GetString(1388423) + StringLookup.GetString(1388293) + StringLookup.GetString(1388058) +
                               StringLookup.GetString(1388504) + StringLookup.GetString(1388591) + StringLookup.GetString(1388640) +
                               StringLookup.GetString(1388725) + StringLookup.GetString(1388796) + StringLookup.GetString(1388938) +
                               StringLookup.GetString(1389072) + loLdcommon.gcFirmnumber + StringLookup.GetString(893) +
                               StringLookup.GetString(1389149) + StringLookup.GetString(1389272) +
                               StringLookup.GetString(1389379) + tcFocbillsettlementfilter +
                               StringLookup.GetString(1389492) + lcSettcondition;
                if (!string.IsNullOrEmpty(tcClientfilter))
                {
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1389597) +
                                   lcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(475676)) + StringLookup.GetString(26490);
                }
                // Third section: firm number, lcPurposecode1 and tcFoBillchargesfilter. Its client
                // restriction uses replacement fragment 1392283.
                lcSqlcommand = lcSqlcommand + StringLookup.GetString(1165569) + StringLookup.GetString(1389664) + StringLookup.GetString(1389735) +
                               StringLookup.GetString(1389782) + StringLookup.GetString(1389899) + StringLookup.GetString(1389984) +
                               StringLookup.GetString(1390101) + StringLookup.GetString(1390186) + StringLookup.GetString(1390320) +
                               StringLookup.GetString(1390480) + StringLookup.GetString(1390186) + StringLookup.GetString(1390565) +
                               StringLookup.GetString(1390717) + StringLookup.GetString(1390808) + StringLookup.GetString(1390320) +
                               StringLookup.GetString(1390942) + StringLookup.GetString(1390808) + StringLookup.GetString(1390565) +
                               StringLookup.GetString(1391027) + StringLookup.GetString(1391118) + StringLookup.GetString(1391171) +
                               StringLookup.GetString(1391260) + StringLookup.GetString(1391303) + StringLookup.GetString(1391374) +
                               StringLookup.GetString(1391429) + StringLookup.GetString(1391536) + StringLookup.GetString(1391639) +
                               StringLookup.GetString(1391738) + StringLookup.GetString(1391894) +
                               StringLookup.GetString(1391979) + loLdcommon.gcFirmnumber + StringLookup.GetString(893) + lcPurposecode1 +
                               StringLookup.GetString(1392064) + tcFoBillchargesfilter;
                if (!string.IsNullOrEmpty(tcClientfilter))
                {
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1392208) +
                                   lcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1392283)) + StringLookup.GetString(26490);
                }
                // Fourth section closes the statement. It has a firm condition but no client
                // restriction, whatever tcClientfilter holds.
                lcSqlcommand = lcSqlcommand + StringLookup.GetString(1392338) + StringLookup.GetString(1392391) + StringLookup.GetString(1392480) +
                               StringLookup.GetString(1392571) + StringLookup.GetString(1392797) + StringLookup.GetString(1393007) +
                               StringLookup.GetString(1393241) + StringLookup.GetString(1393439) + StringLookup.GetString(1393496) +
                               StringLookup.GetString(1393577) + StringLookup.GetString(1393713) + StringLookup.GetString(1393840) +
                               StringLookup.GetString(1393986) + StringLookup.GetString(1394085) + StringLookup.GetString(1394293) +
                               StringLookup.GetString(1394489) + StringLookup.GetString(1394703) +
                               StringLookup.GetString(1394782) + loLdcommon.gcFirmnumber + StringLookup.GetString(893) +
                               StringLookup.GetString(1394859);

                // Fills table 4. An empty result is not treated as an error, and the table is
                // added to the DataSet as it is.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loDatatable4);

                // This empty table is replaced by whichever callee result follows.
                loDatatable5 = new DataTable();

                // Non-global path. Only the first comma-separated code of the raw tcClientfilter
                // is passed; for example "C1,C2" gives "C1". A null filter throws into the catch
                // block. The remaining arguments pass the scrip, having, transaction-type and
                // settlement filters through, plus fixed empty strings, true and 0.
                if (tlGlobalos == false)
                {
                    lnvar = 1;
                    loDatatable5 = cashplusfonetoutstandingposition(lnvar, tcClientfilter.Split(',')[0], tcScripfilter, tcCashhavingfilter, tcFohavingfilter,
                                                                  tcCashTransactiontype, tcFoTransactiontype,
                                                                  tcCashsettlementfilter, tcFosettlementfilter,
                                                                  loLdcommon,
                                                                  "", true,
                                                                  "", 0);
                    // Success is read from the callee's message: its first two characters must
                    // equal StringLookup.GetString(11542). A message shorter than two characters
                    // makes Substring throw into the catch block. On failure, the callee's message
                    // is kept in gcErrormessage, the connection is closed and null is returned.
                    if (loLdcommon.gcErrormessage.Substring(0,2)!=StringLookup.GetString(11542))
                    {
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                            loLdcommon.gcConn.Close();
                        return null;
                    }
                }
                else
                {
                    // Global path: the callee gets fixed local values (10, 1, 9999999, 0, false
                    // and empty strings) alongside tcBackend, tcMainstring, tcSubstring,
                    // tcGlobalclientfilter, the market-history options and the product and scrip
                    // filters.
                    int lntempAngleselection = 10, lnvar1 = 1, lntempPageno = 1,
                        lntempOrdervalue = 9999999, lntempGetvalidateclient = 0;
                    string lctempEntryvalues = String.Empty, lctempEntryvalues1 = String.Empty,
                        lccommformitiesfilter = String.Empty;
                    bool lbtest = false;
                    int lntempAutcommodity = 0;

                    
                    // The two dates come from row 0 of the firm and financial-year lookup, columns
                    // 1395093 and 1395118, read with Convert.ToDateTime. A DBNull in either column
                    // throws into the catch block.
                    loDatatable5 = globalnetoutstandingposition(
                        lnvar1, lctempEntryvalues, lntempPageno, lctempEntryvalues1, lnvar1, lntempOrdervalue,
                        Convert.ToDateTime(loDatatable.Rows[0][StringLookup.GetString(1395093)]),
                        Convert.ToDateTime(loDatatable.Rows[0][StringLookup.GetString(1395118)]), lnvar1,
                        lntempAngleselection, lnvar1, tcBackend, tcMainstring, tcSubstring, lntempAutcommodity, lccommformitiesfilter,
                        "", lbtest, tcGlobalclientfilter, lntempGetvalidateclient,tnMarkethistory,tdMarketdate,"",
                        loLdcommon,tcProductfilter,tcScripfilter,"",0,0,"",false);

                    // Same two-character success test as after the other callees. The connection
                    // is closed before the null return.
                    if (loLdcommon.gcErrormessage.Substring(0, 2) != StringLookup.GetString(11542))
                    {
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                            loLdcommon.gcConn.Close();
                        return null;
                    }
                }

                // Table 1 receives position rows, which the loop below rescales in place.
                loDatatable1 = new DataTable();

                lcSqlcommand = string.Empty;
                // Assembled from fixed fragments and the session firm number. The client
                // restriction after it is optional, and tcFosettlementfilter is spliced in
                // unchanged further on.
                lcSqlcommand = lcSqlcommand + StringLookup.GetString(1395139) + StringLookup.GetString(1395238) + StringLookup.GetString(1395347) +
                    StringLookup.GetString(1395448) + StringLookup.GetString(1395541) + StringLookup.GetString(1395638) +
                    StringLookup.GetString(1395747) + StringLookup.GetString(1395852) + StringLookup.GetString(1395961) +
                    StringLookup.GetString(1396070) + StringLookup.GetString(1396195) + StringLookup.GetString(1396329) +
                    StringLookup.GetString(1396422) + StringLookup.GetString(1396529) + StringLookup.GetString(1396620) +
                    StringLookup.GetString(1396703) + StringLookup.GetString(1396798) + StringLookup.GetString(1396897) +
                    StringLookup.GetString(1397002) + StringLookup.GetString(1397103) + StringLookup.GetString(1397241) +
                    StringLookup.GetString(1397362) + StringLookup.GetString(1397479) + StringLookup.GetString(1397604) +
                    StringLookup.GetString(1397738) + StringLookup.GetString(1397872) + StringLookup.GetString(1398014) +
                    StringLookup.GetString(1398049) + StringLookup.GetString(1398215) + StringLookup.GetString(249470) +
                    StringLookup.GetString(399635) + StringLookup.GetString(1398308) + StringLookup.GetString(1398014) +
                    StringLookup.GetString(1398383) + StringLookup.GetString(1398215) + StringLookup.GetString(249470) +
                    StringLookup.GetString(399635) + StringLookup.GetString(1398553) + StringLookup.GetString(1398014) +
                    StringLookup.GetString(1398628) + StringLookup.GetString(1398798) + StringLookup.GetString(1398215) +
                    StringLookup.GetString(249470) + StringLookup.GetString(399635) + StringLookup.GetString(1398972) +
                    StringLookup.GetString(1398014) + StringLookup.GetString(1399057) + StringLookup.GetString(1399227) +
                    StringLookup.GetString(1398215) + StringLookup.GetString(249470) + StringLookup.GetString(399635) +
                    StringLookup.GetString(1399401) + StringLookup.GetString(710060) + StringLookup.GetString(1399476) +
                    StringLookup.GetString(969468) + StringLookup.GetString(1399680) + StringLookup.GetString(1399880) +
                    StringLookup.GetString(640896) + StringLookup.GetString(653164) + StringLookup.GetString(1400001) +
                    StringLookup.GetString(980621) + StringLookup.GetString(326128) + StringLookup.GetString(1400128) +
                    StringLookup.GetString(710060) + StringLookup.GetString(1399476) + StringLookup.GetString(969468) +
                    StringLookup.GetString(1400201) + StringLookup.GetString(1399880) + StringLookup.GetString(640896) +
                    StringLookup.GetString(653164) + StringLookup.GetString(1400001) + StringLookup.GetString(980621) +
                    StringLookup.GetString(326128) + StringLookup.GetString(1400405) + StringLookup.GetString(710060) +
                    StringLookup.GetString(1399476) + StringLookup.GetString(969468) + StringLookup.GetString(1400476) +
                    StringLookup.GetString(1400606) + StringLookup.GetString(1400750) + StringLookup.GetString(1400880) +
                    StringLookup.GetString(1401028) + StringLookup.GetString(640896) + StringLookup.GetString(575886) +
                    StringLookup.GetString(1400001) + StringLookup.GetString(980621) + StringLookup.GetString(393455) +
                    StringLookup.GetString(1401151) + StringLookup.GetString(710060) + StringLookup.GetString(1399476) +
                    StringLookup.GetString(969468) + StringLookup.GetString(1401222) + StringLookup.GetString(1401366) +
                    StringLookup.GetString(1401496) + StringLookup.GetString(1401628) + StringLookup.GetString(1401028) +
                    StringLookup.GetString(640896) + StringLookup.GetString(575886) + StringLookup.GetString(1400001) +
                    StringLookup.GetString(980621) + StringLookup.GetString(326128) + StringLookup.GetString(1401776) +
                    StringLookup.GetString(1401845) + StringLookup.GetString(1401890) + StringLookup.GetString(1401987) +
                    StringLookup.GetString(1402082) + StringLookup.GetString(1402175) + StringLookup.GetString(1402258) +
                    StringLookup.GetString(1402345) + StringLookup.GetString(1402436) + StringLookup.GetString(1402531) +
                    StringLookup.GetString(1402630) + StringLookup.GetString(1402731) + StringLookup.GetString(1402848) +
                    StringLookup.GetString(1402973) + StringLookup.GetString(1403068) + StringLookup.GetString(1403175) +
                    StringLookup.GetString(1403276) + StringLookup.GetString(1403369) + StringLookup.GetString(1403462) +
                    StringLookup.GetString(1403559) + StringLookup.GetString(1403644) + StringLookup.GetString(1403737) +
                    StringLookup.GetString(1403842) + StringLookup.GetString(1403943) + StringLookup.GetString(1403986) +
                    StringLookup.GetString(1404103) + StringLookup.GetString(1404188) + StringLookup.GetString(1404237) +
                    StringLookup.GetString(1404320) + StringLookup.GetString(1404391) + StringLookup.GetString(1404488) +
                    StringLookup.GetString(1404583) + StringLookup.GetString(1404715) + StringLookup.GetString(1404830) +
                    StringLookup.GetString(1404941) + StringLookup.GetString(1405060) + StringLookup.GetString(1405187) +
                    StringLookup.GetString(1405314) + StringLookup.GetString(1405450) + StringLookup.GetString(1405551) +
                    StringLookup.GetString(1405650) + StringLookup.GetString(1405717) + StringLookup.GetString(1405768) +
                    StringLookup.GetString(1405936) + StringLookup.GetString(644255) + StringLookup.GetString(1406057) +
                    StringLookup.GetString(1406225) + StringLookup.GetString(644255) + StringLookup.GetString(1406346) +
                    StringLookup.GetString(1406455) + StringLookup.GetString(644255) + StringLookup.GetString(1406599) +
                    StringLookup.GetString(1406225) + StringLookup.GetString(644255) + StringLookup.GetString(1406767) +
                    StringLookup.GetString(1406935) + StringLookup.GetString(644255) + StringLookup.GetString(324304) +
                    StringLookup.GetString(324361) + StringLookup.GetString(1407056) + StringLookup.GetString(1407123) +
                    StringLookup.GetString(1407307) + StringLookup.GetString(1407445) + StringLookup.GetString(1407552) +
                    StringLookup.GetString(1407736) + StringLookup.GetString(1407445) + StringLookup.GetString(1407874) +
                    StringLookup.GetString(1407999) + StringLookup.GetString(1407445) + StringLookup.GetString(1408159) +
                    StringLookup.GetString(1407736) + StringLookup.GetString(1407445) + StringLookup.GetString(1408343) +
                    StringLookup.GetString(1408527) + StringLookup.GetString(1407445) + StringLookup.GetString(323158) +
                    StringLookup.GetString(646832) + StringLookup.GetString(1408665) + StringLookup.GetString(1408756) +
                    StringLookup.GetString(1408825) + StringLookup.GetString(1408892) + StringLookup.GetString(1408961) +
                    StringLookup.GetString(1409036) + StringLookup.GetString(1409107) +
                    StringLookup.GetString(1233184) + loLdcommon.gcFirmnumber + StringLookup.GetString(893) +
                    StringLookup.GetString(1409174) + StringLookup.GetString(1409285) + StringLookup.GetString(1233540) +
                    StringLookup.GetString(1409390);
                // Same client-list expansion as in table 4, with this query's replacement fragment
                // 316796.
                if (!string.IsNullOrEmpty(tcClientfilter))
                {
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1409497) +
                                   lcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(316796)) + StringLookup.GetString(26490);
                }
                // Rest of the statement. tcFosettlementfilter is inserted as given, which is why
                // an empty value was rejected at the start: the text around it expects a
                // condition.
                lcSqlcommand = lcSqlcommand + StringLookup.GetString(1409560) + StringLookup.GetString(1409675) + StringLookup.GetString(1409774) +
                    StringLookup.GetString(1409901) + StringLookup.GetString(1410020) + StringLookup.GetString(1410137) +
                    StringLookup.GetString(1410254) + StringLookup.GetString(1410442) + StringLookup.GetString(1410555) +
                    StringLookup.GetString(1410652) + tcFosettlementfilter +
                    StringLookup.GetString(1410755) + StringLookup.GetString(1410830) + StringLookup.GetString(1410903) +
                    StringLookup.GetString(1410978) + StringLookup.GetString(1411047) + StringLookup.GetString(1411118) +
                    StringLookup.GetString(1411187) + StringLookup.GetString(1411262) + StringLookup.GetString(1411345) +
                    StringLookup.GetString(1411422) + StringLookup.GetString(1411501) + StringLookup.GetString(1411588) +
                    StringLookup.GetString(1411679) + StringLookup.GetString(1411754) + StringLookup.GetString(1411833) +
                    StringLookup.GetString(1411908) + StringLookup.GetString(1411983) + StringLookup.GetString(1412054) +
                    StringLookup.GetString(1412125) + StringLookup.GetString(1050536) + StringLookup.GetString(1412200) +
                    StringLookup.GetString(1412279) + StringLookup.GetString(1412330) + StringLookup.GetString(1412455) +
                    StringLookup.GetString(1412548) + StringLookup.GetString(1412605) + StringLookup.GetString(781570) +
                    StringLookup.GetString(1412696) + StringLookup.GetString(1412773) + StringLookup.GetString(1412850) +
                    StringLookup.GetString(1412945) + StringLookup.GetString(1413032) + StringLookup.GetString(1413117) +
                    StringLookup.GetString(1413206) + StringLookup.GetString(1413299) + StringLookup.GetString(1413392) +
                    StringLookup.GetString(1413489) + StringLookup.GetString(1413568) + StringLookup.GetString(1413645) +
                    StringLookup.GetString(1413682) + StringLookup.GetString(1413735) + StringLookup.GetString(1413905) +
                    StringLookup.GetString(680341) + StringLookup.GetString(1414028) + StringLookup.GetString(1414198) +
                    StringLookup.GetString(680341) + StringLookup.GetString(1414321) + StringLookup.GetString(1414432) +
                    StringLookup.GetString(680341) + StringLookup.GetString(1414578) + StringLookup.GetString(1414198) +
                    StringLookup.GetString(680341) + StringLookup.GetString(1414748) + StringLookup.GetString(1414918) +
                    StringLookup.GetString(680341) + StringLookup.GetString(680434) + StringLookup.GetString(514929) +
                    StringLookup.GetString(1407056) + StringLookup.GetString(1407123) + StringLookup.GetString(1407307) +
                    StringLookup.GetString(1407445) + StringLookup.GetString(1407552) + StringLookup.GetString(1407736) +
                    StringLookup.GetString(1407445) + StringLookup.GetString(1407874) + StringLookup.GetString(1407999) +
                    StringLookup.GetString(1407445) + StringLookup.GetString(1408159) + StringLookup.GetString(1407736) +
                    StringLookup.GetString(1407445) + StringLookup.GetString(1408343) + StringLookup.GetString(1408527) +
                    StringLookup.GetString(1407445) + StringLookup.GetString(323158) + StringLookup.GetString(646832) +
                    StringLookup.GetString(1415041) + StringLookup.GetString(1415100) + StringLookup.GetString(1415171) +
                    StringLookup.GetString(1415244) + StringLookup.GetString(1415317) + StringLookup.GetString(1415386) +
                    StringLookup.GetString(1415463) + StringLookup.GetString(1415532) + StringLookup.GetString(1415597) +
                    StringLookup.GetString(1415668) + StringLookup.GetString(1415691) + StringLookup.GetString(1415317) +
                    StringLookup.GetString(1415463) + StringLookup.GetString(1415532) + StringLookup.GetString(1415764);
                // Fills table 1 with no empty-result check. For zero rows the loop below does
                // nothing.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loDatatable1);

                // Rescales four quantity columns per row by unit type (column 354307, trimmed). E,
                // X and three StringLookup codes use Qtytounitconversion. M and three more codes
                // use a three-column ratio, and U uses a five-column ratio. Any other type is left
                // as read.
                for (int lnRow = 0; lnRow <= loDatatable1.Rows.Count - 1; lnRow++)
                {
                    DataRow loRow = loDatatable1.Rows[lnRow];
                    string lcUnittype = Convert.ToString(loRow[StringLookup.GetString(354307)]).Trim();
                    if (lcUnittype == "E" || lcUnittype == "X" ||
                        lcUnittype == StringLookup.GetString(314977) || lcUnittype == StringLookup.GetString(314972) ||
                        lcUnittype == StringLookup.GetString(354328))
                    {
                        // Each of the four columns is converted and written back. Its paired
                        // column receives the same value only when that pair holds zero: a
                        // converted 50 with a pair of 0 sets the pair to 50, while a pair of 30
                        // stays 30. A DBNull in a numeric column throws into the catch block.
                        double lnConvertedqty = Qtytounitconversion(Convert.ToDouble(loRow[StringLookup.GetString(1415835)]),
                            Convert.ToString(loRow[StringLookup.GetString(354352)]).Trim(), Convert.ToString(loRow[StringLookup.GetString(354381)]).Trim(),
                            Convert.ToDouble(loRow[StringLookup.GetString(354418)]), Convert.ToString(loRow[StringLookup.GetString(354307)]), loLdcommon);
                        loRow[StringLookup.GetString(1415835)] = lnConvertedqty;
                        if (Convert.ToDouble(loRow[StringLookup.GetString(1415868)]) == 0d)
                            loRow[StringLookup.GetString(1415868)] = lnConvertedqty;

                        // The four value/pair couples are 1415835/1415868, 1415891/1415924,
                        // 1415947/1415980 and 1416003/1416036. They are identical in all three
                        // branches. Each conversion reads the value column as it stands, so the
                        // pair check uses the pair's value from the query.
                        lnConvertedqty = Qtytounitconversion(Convert.ToDouble(loRow[StringLookup.GetString(1415891)]),
                            Convert.ToString(loRow[StringLookup.GetString(354352)]).Trim(), Convert.ToString(loRow[StringLookup.GetString(354381)]).Trim(),
                            Convert.ToDouble(loRow[StringLookup.GetString(354418)]), Convert.ToString(loRow[StringLookup.GetString(354307)]), loLdcommon);
                        loRow[StringLookup.GetString(1415891)] = lnConvertedqty;
                        if (Convert.ToDouble(loRow[StringLookup.GetString(1415924)]) == 0d)
                            loRow[StringLookup.GetString(1415924)] = lnConvertedqty;

                        lnConvertedqty = Qtytounitconversion(Convert.ToDouble(loRow[StringLookup.GetString(1415947)]),
                            Convert.ToString(loRow[StringLookup.GetString(354352)]).Trim(), Convert.ToString(loRow[StringLookup.GetString(354381)]).Trim(),
                            Convert.ToDouble(loRow[StringLookup.GetString(354418)]), Convert.ToString(loRow[StringLookup.GetString(354307)]), loLdcommon);
                        loRow[StringLookup.GetString(1415947)] = lnConvertedqty;
                        if (Convert.ToDouble(loRow[StringLookup.GetString(1415980)]) == 0d)
                            loRow[StringLookup.GetString(1415980)] = lnConvertedqty;

                        lnConvertedqty = Qtytounitconversion(Convert.ToDouble(loRow[StringLookup.GetString(1416003)]),
                            Convert.ToString(loRow[StringLookup.GetString(354352)]).Trim(), Convert.ToString(loRow[StringLookup.GetString(354381)]).Trim(),
                            Convert.ToDouble(loRow[StringLookup.GetString(354418)]), Convert.ToString(loRow[StringLookup.GetString(354307)]), loLdcommon);
                        loRow[StringLookup.GetString(1416003)] = lnConvertedqty;
                        if (Convert.ToDouble(loRow[StringLookup.GetString(1416036)]) == 0d)
                            loRow[StringLookup.GetString(1416036)] = lnConvertedqty;
                    }
                    else if (lcUnittype == "M" || lcUnittype == StringLookup.GetString(314982) ||
                             lcUnittype == StringLookup.GetString(314987) || lcUnittype == StringLookup.GetString(314992))
                    {
                        // Computes value × 354437 / (354476 × 354511). For example, 100 × 2 / (4 ×
                        // 5) = 10. A zero divisor yields infinity or NaN in double arithmetic
                        // rather than an exception, and a zero pair column would then receive that
                        // value.
                        double lnConvertedqty = Convert.ToDouble(loRow[StringLookup.GetString(1415835)]) * Convert.ToDouble(loRow[StringLookup.GetString(354437)]) /
                            (Convert.ToDouble(loRow[StringLookup.GetString(354476)]) * Convert.ToDouble(loRow[StringLookup.GetString(354511)]));
                        loRow[StringLookup.GetString(1415835)] = lnConvertedqty;
                        if (Convert.ToDouble(loRow[StringLookup.GetString(1415868)]) == 0d)
                            loRow[StringLookup.GetString(1415868)] = lnConvertedqty;

                        lnConvertedqty = Convert.ToDouble(loRow[StringLookup.GetString(1415891)]) * Convert.ToDouble(loRow[StringLookup.GetString(354437)]) /
                            (Convert.ToDouble(loRow[StringLookup.GetString(354476)]) * Convert.ToDouble(loRow[StringLookup.GetString(354511)]));
                        loRow[StringLookup.GetString(1415891)] = lnConvertedqty;
                        if (Convert.ToDouble(loRow[StringLookup.GetString(1415924)]) == 0d)
                            loRow[StringLookup.GetString(1415924)] = lnConvertedqty;

                        lnConvertedqty = Convert.ToDouble(loRow[StringLookup.GetString(1415947)]) * Convert.ToDouble(loRow[StringLookup.GetString(354437)]) /
                            (Convert.ToDouble(loRow[StringLookup.GetString(354476)]) * Convert.ToDouble(loRow[StringLookup.GetString(354511)]));
                        loRow[StringLookup.GetString(1415947)] = lnConvertedqty;
                        if (Convert.ToDouble(loRow[StringLookup.GetString(1415980)]) == 0d)
                            loRow[StringLookup.GetString(1415980)] = lnConvertedqty;

                        lnConvertedqty = Convert.ToDouble(loRow[StringLookup.GetString(1416003)]) * Convert.ToDouble(loRow[StringLookup.GetString(354437)]) /
                            (Convert.ToDouble(loRow[StringLookup.GetString(354476)]) * Convert.ToDouble(loRow[StringLookup.GetString(354511)]));
                        loRow[StringLookup.GetString(1416003)] = lnConvertedqty;
                        if (Convert.ToDouble(loRow[StringLookup.GetString(1416036)]) == 0d)
                            loRow[StringLookup.GetString(1416036)] = lnConvertedqty;
                    }
                    else if (lcUnittype == "U")
                    {
                        // Adds 354538 above and 354573 below the ratio. For example, 100 × 2 × 3 /
                        // (4 × 5 × 6) = 600 / 120 = 5.
                        double lnConvertedqty = Convert.ToDouble(loRow[StringLookup.GetString(1415835)]) * Convert.ToDouble(loRow[StringLookup.GetString(354437)]) *
                            Convert.ToDouble(loRow[StringLookup.GetString(354538)]) /
                            (Convert.ToDouble(loRow[StringLookup.GetString(354476)]) * Convert.ToDouble(loRow[StringLookup.GetString(354511)]) *
                            Convert.ToDouble(loRow[StringLookup.GetString(354573)]));
                        loRow[StringLookup.GetString(1415835)] = lnConvertedqty;
                        if (Convert.ToDouble(loRow[StringLookup.GetString(1415868)]) == 0d)
                            loRow[StringLookup.GetString(1415868)] = lnConvertedqty;

                        lnConvertedqty = Convert.ToDouble(loRow[StringLookup.GetString(1415891)]) * Convert.ToDouble(loRow[StringLookup.GetString(354437)]) *
                            Convert.ToDouble(loRow[StringLookup.GetString(354538)]) /
                            (Convert.ToDouble(loRow[StringLookup.GetString(354476)]) * Convert.ToDouble(loRow[StringLookup.GetString(354511)]) *
                            Convert.ToDouble(loRow[StringLookup.GetString(354573)]));
                        loRow[StringLookup.GetString(1415891)] = lnConvertedqty;
                        if (Convert.ToDouble(loRow[StringLookup.GetString(1415924)]) == 0d)
                            loRow[StringLookup.GetString(1415924)] = lnConvertedqty;

                        lnConvertedqty = Convert.ToDouble(loRow[StringLookup.GetString(1415947)]) * Convert.ToDouble(loRow[StringLookup.GetString(354437)]) *
                            Convert.ToDouble(loRow[StringLookup.GetString(354538)]) /
                            (Convert.ToDouble(loRow[StringLookup.GetString(354476)]) * Convert.ToDouble(loRow[StringLookup.GetString(354511)]) *
                            Convert.ToDouble(loRow[StringLookup.GetString(354573)]));
                        loRow[StringLookup.GetString(1415947)] = lnConvertedqty;
                        if (Convert.ToDouble(loRow[StringLookup.GetString(1415980)]) == 0d)
                            loRow[StringLookup.GetString(1415980)] = lnConvertedqty;

                        lnConvertedqty = Convert.ToDouble(loRow[StringLookup.GetString(1416003)]) * Convert.ToDouble(loRow[StringLookup.GetString(354437)]) *
                            Convert.ToDouble(loRow[StringLookup.GetString(354538)]) /
                            (Convert.ToDouble(loRow[StringLookup.GetString(354476)]) * Convert.ToDouble(loRow[StringLookup.GetString(354511)]) *
                            Convert.ToDouble(loRow[StringLookup.GetString(354573)]));
                        loRow[StringLookup.GetString(1416003)] = lnConvertedqty;
                        if (Convert.ToDouble(loRow[StringLookup.GetString(1416036)]) == 0d)
                            loRow[StringLookup.GetString(1416036)] = lnConvertedqty;
                    }
                }

                // Table 1's rewritten rows stay in Modified state, since no AcceptChanges follows.
                // Table 2 starts here with the firm number, the transaction date formatted by
                // StringLookup.GetString(90250), the exchange list expanded per item, and then an
                // optional client list.
                loDatatable2 = new DataTable();

                lcSqlcommand = string.Empty;
                lcSqlcommand = lcSqlcommand + StringLookup.GetString(1416105) + StringLookup.GetString(1416150) + StringLookup.GetString(1416263) +
                               StringLookup.GetString(1416368) + StringLookup.GetString(664507) + StringLookup.GetString(1416491) +
                               StringLookup.GetString(1416616) + StringLookup.GetString(1416721) + StringLookup.GetString(399976) +
                               StringLookup.GetString(1416774) + StringLookup.GetString(1416847) +
                               StringLookup.GetString(1416997) + loLdcommon.gcFirmnumber + StringLookup.GetString(893) +
                               StringLookup.GetString(1417094) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112) +
                               StringLookup.GetString(1417203) + StringLookup.GetString(1417337) + StringLookup.GetString(1417467) +
                               StringLookup.GetString(1417601) +
                               StringLookup.GetString(1417731) + tcExchangecode.Replace(StringLookup.GetString(31565), StringLookup.GetString(1417822)) + StringLookup.GetString(26490);
                // Client restriction for the first section of table 2, using replacement fragment
                // 1417972.
                if (!string.IsNullOrEmpty(tcClientfilter))
                {
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1417885) +
                                   lcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1417972)) + StringLookup.GetString(26490);
                }
                // Second section of table 2 repeats the firm, transaction date and exchange
                // conditions with its own replacement fragments. The transaction date appears
                // twice here. An optional client restriction follows.
                lcSqlcommand = lcSqlcommand + StringLookup.GetString(1418039) + StringLookup.GetString(1418116) + StringLookup.GetString(1418191) +
                               StringLookup.GetString(1418228) + StringLookup.GetString(1418327) + StringLookup.GetString(1418487) +
                               StringLookup.GetString(1418582) + StringLookup.GetString(1418764) + StringLookup.GetString(1418946) +
                               StringLookup.GetString(1419110) + StringLookup.GetString(1419290) + StringLookup.GetString(1419454) +
                               StringLookup.GetString(1419628) +
                               StringLookup.GetString(1419766) + loLdcommon.gcFirmnumber + StringLookup.GetString(893) +
                               StringLookup.GetString(1419849) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112) +
                               StringLookup.GetString(1419948) +
                               StringLookup.GetString(1420142) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112) +
                               StringLookup.GetString(1420243) + StringLookup.GetString(1420362) +
                               StringLookup.GetString(1420473) + tcExchangecode.Replace(StringLookup.GetString(31565), StringLookup.GetString(1420554)) + StringLookup.GetString(26490);
                if (!string.IsNullOrEmpty(tcClientfilter))
                {
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1420607) +
                                   lcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1420680)) + StringLookup.GetString(26490);
                }
                lcSqlcommand = lcSqlcommand + StringLookup.GetString(1420733) + StringLookup.GetString(1420860) + StringLookup.GetString(1420979) +
                               StringLookup.GetString(1421016) + StringLookup.GetString(1421089) + StringLookup.GetString(1421196) +
                               StringLookup.GetString(1421271);
                // When either only-liquid or only-approved is 1, a section using the illiquid date
                // and the liquid or approved fragments is built. Otherwise the else branch builds
                // a shorter version without the illiquid date and without those fragments. For
                // example, liquid 0 with approved 0 takes the else branch.
                if (tnOnlyApproved == 1 || tnOnlyliquid == 1)
                {
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1421318) + StringLookup.GetString(1421411) + StringLookup.GetString(1421500) +
                                   StringLookup.GetString(1421666) + StringLookup.GetString(1421874) + StringLookup.GetString(1422050) +
                                   StringLookup.GetString(1422163) + loLdcommon.gcFirmnumber + StringLookup.GetString(893) +
                                   StringLookup.GetString(1422232) + tcExchangecode.Replace(StringLookup.GetString(31565), StringLookup.GetString(1420554)) + StringLookup.GetString(26490) +
                                   StringLookup.GetString(1422307) + StringLookup.GetString(1422441) + StringLookup.GetString(1422516) +
                                   StringLookup.GetString(1422654) +
                                   StringLookup.GetString(1422790) + tdIlliquiddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112) +
                                   StringLookup.GetString(1422903) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112) +
                                   StringLookup.GetString(1422998) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(855746) +
                                   StringLookup.GetString(1423162) + StringLookup.GetString(1423273);
                    // Client restriction inside the flagged section, using the same replacement
                    // fragment as the preceding section.
                    if (!string.IsNullOrEmpty(tcClientfilter))
                    {
                        lcSqlcommand = lcSqlcommand + StringLookup.GetString(1420607) +
                                       lcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1420680)) + StringLookup.GetString(26490);
                    }
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1423376) + StringLookup.GetString(1423491);
                    // The liquid and approved fragments are independent, so both can be added.
                    // Liquid 1 with approved 1 appends 1423598 and then 1423683.
                    if (tnOnlyliquid == 1)
                        lcSqlcommand = lcSqlcommand + StringLookup.GetString(1423598);
                    if (tnOnlyApproved == 1)
                        lcSqlcommand = lcSqlcommand + StringLookup.GetString(1423683);
                    // lcPurposecode follows, and then an optional client restriction.
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1423768) + StringLookup.GetString(1423881) + StringLookup.GetString(1423990) +
                                   StringLookup.GetString(1424101) + lcPurposecode;
                    if (!string.IsNullOrEmpty(tcClientfilter))
                    {
                        lcSqlcommand = lcSqlcommand + StringLookup.GetString(1424200) +
                                       lcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1420680)) + StringLookup.GetString(26490);
                    }
                    // Next part: firm number, transaction date and exchange list, then the liquid
                    // and approved fragments again. The illiquid date, lcVerfificationcode1 and
                    // another client restriction come after.
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1106606) + StringLookup.GetString(1424267) + StringLookup.GetString(1424328) +
                                   StringLookup.GetString(370610) + StringLookup.GetString(1424387) + StringLookup.GetString(1424472) +
                                   StringLookup.GetString(1424547) + StringLookup.GetString(1424709) + StringLookup.GetString(1424927) +
                                   StringLookup.GetString(1425050) +
                                   StringLookup.GetString(1425232) + loLdcommon.gcFirmnumber + StringLookup.GetString(893) +
                                   StringLookup.GetString(1425293) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112) +
                                   StringLookup.GetString(1425384) + StringLookup.GetString(1425501) + StringLookup.GetString(1425608) +
                                   StringLookup.GetString(1425707) + StringLookup.GetString(1425792) + StringLookup.GetString(1425897) +
                                   StringLookup.GetString(1425994) + StringLookup.GetString(1426101) + StringLookup.GetString(1426206) +
                                   StringLookup.GetString(1426336) +
                                   StringLookup.GetString(1426459) + tcExchangecode.Replace(StringLookup.GetString(31565), StringLookup.GetString(412273)) + StringLookup.GetString(26490);
                    if (tnOnlyliquid == 1)
                        lcSqlcommand = lcSqlcommand + StringLookup.GetString(1426526);
                    if (tnOnlyApproved == 1)
                        lcSqlcommand = lcSqlcommand + StringLookup.GetString(1426613);
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1426700) + tdIlliquiddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112) +
                                   StringLookup.GetString(1426815) +
                                   StringLookup.GetString(1426918) + lcVerfificationcode1;
                    // Client restriction after lcVerfificationcode1, using replacement fragment
                    // 1328325, as in table 3 and the open table.
                    if (!string.IsNullOrEmpty(tcClientfilter))
                    {
                        lcSqlcommand = lcSqlcommand + StringLookup.GetString(1427005) +
                                       lcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1328325)) + StringLookup.GetString(26490);
                    }
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1427070) + StringLookup.GetString(1427173) + StringLookup.GetString(1327025) +
                                   StringLookup.GetString(1427274) + StringLookup.GetString(1427327);
                }
                else
                {
                    // Without either flag, the same sections are built without the illiquid date
                    // or the liquid and approved fragments. Here the exchange list appears after
                    // lcVerfificationcode1 rather than before the flag fragments, and the closing
                    // fragment differs from the flagged branch.
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1427376) + StringLookup.GetString(1427465) + StringLookup.GetString(1427548) +
                                   StringLookup.GetString(1427708) + StringLookup.GetString(1427914) + StringLookup.GetString(1428031) +
                                   StringLookup.GetString(1422163) + loLdcommon.gcFirmnumber + StringLookup.GetString(893) +
                                   StringLookup.GetString(1422232) + tcExchangecode.Replace(StringLookup.GetString(31565), StringLookup.GetString(1420554)) + StringLookup.GetString(26490) +
                                   StringLookup.GetString(1422307) + StringLookup.GetString(1422441) +
                                   StringLookup.GetString(1422903) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112) +
                                   StringLookup.GetString(1422998) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(855746) +
                                   StringLookup.GetString(1423376) + StringLookup.GetString(1423491) + StringLookup.GetString(1423768) +
                                   StringLookup.GetString(1423881) + StringLookup.GetString(1423990) +
                                   StringLookup.GetString(1424101) + lcPurposecode;
                    // Client restriction after lcPurposecode, the same as in the flagged branch.
                    if (!string.IsNullOrEmpty(tcClientfilter))
                    {
                        lcSqlcommand = lcSqlcommand + StringLookup.GetString(1424200) +
                                       lcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1420680)) + StringLookup.GetString(26490);
                    }
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1423162) + StringLookup.GetString(1423273) + StringLookup.GetString(1018731) +
                                   StringLookup.GetString(1428112) + StringLookup.GetString(1428177) + StringLookup.GetString(370610) +
                                   StringLookup.GetString(1424387) + StringLookup.GetString(1428240) + StringLookup.GetString(1424547) +
                                   StringLookup.GetString(1428343) + StringLookup.GetString(1424927) + StringLookup.GetString(1428539) +
                                   StringLookup.GetString(1425232) + loLdcommon.gcFirmnumber + StringLookup.GetString(893) +
                                   StringLookup.GetString(1425293) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112) +
                                   StringLookup.GetString(1425384) + StringLookup.GetString(1425501) + StringLookup.GetString(1425608) +
                                   StringLookup.GetString(1425994) + StringLookup.GetString(1426101) + StringLookup.GetString(1425707) +
                                   StringLookup.GetString(1425792) + StringLookup.GetString(1425897) + StringLookup.GetString(1426815) +
                                   StringLookup.GetString(1426918) + lcVerfificationcode1 +
                                   StringLookup.GetString(1428648) + tcExchangecode.Replace(StringLookup.GetString(31565), StringLookup.GetString(1428743)) + StringLookup.GetString(26490);
                    if (!string.IsNullOrEmpty(tcClientfilter))
                    {
                        lcSqlcommand = lcSqlcommand + StringLookup.GetString(1427005) +
                                       lcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1328325)) + StringLookup.GetString(26490);
                    }
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1427070) + StringLookup.GetString(1427173) + StringLookup.GetString(1327025) +
                                   StringLookup.GetString(1427274) + StringLookup.GetString(1428814);
                }
                // Common tail for both branches: firm number, transaction date and the first four
                // characters of gcFinancialyear. A year string shorter than four characters makes
                // Substring throw into the catch block.
                lcSqlcommand = lcSqlcommand + StringLookup.GetString(1428891) + StringLookup.GetString(1428934) + StringLookup.GetString(1429049) +
                               StringLookup.GetString(1429156) + StringLookup.GetString(1429342) + StringLookup.GetString(1429469) +
                               StringLookup.GetString(1079921) + StringLookup.GetString(1429566) + StringLookup.GetString(1429663) +
                               StringLookup.GetString(431424) + StringLookup.GetString(1429754) + StringLookup.GetString(1429789) +
                               StringLookup.GetString(1429884) + StringLookup.GetString(1429975) + StringLookup.GetString(1430100) +
                               StringLookup.GetString(1430191) + loLdcommon.gcFirmnumber + StringLookup.GetString(893) +
                               StringLookup.GetString(1430272) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112) +
                               StringLookup.GetString(1430367) + loLdcommon.gcFinancialyear.Substring(0, 4);
                // Client restriction for this section, using replacement fragment 369728.
                if (!string.IsNullOrEmpty(tcClientfilter))
                {
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1430458) +
                                   lcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(369728)) + StringLookup.GetString(26490);
                }
                // Exchange list again, then a further section with firm number, transaction date
                // and year prefix.
                lcSqlcommand = lcSqlcommand + StringLookup.GetString(1430529) + StringLookup.GetString(1430646) + StringLookup.GetString(1430755) +
                               StringLookup.GetString(1430941) + tcExchangecode.Replace(StringLookup.GetString(31565), StringLookup.GetString(360818)) + StringLookup.GetString(26490) +
                               StringLookup.GetString(1431020) + StringLookup.GetString(1431089) + StringLookup.GetString(1431160) +
                               StringLookup.GetString(1431199) + StringLookup.GetString(1431306) + StringLookup.GetString(1431395) +
                               StringLookup.GetString(1431518) +
                               StringLookup.GetString(1431656) + loLdcommon.gcFirmnumber + StringLookup.GetString(893) +
                               StringLookup.GetString(1431727) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112) +
                               StringLookup.GetString(1431812) + loLdcommon.gcFinancialyear.Substring(0, 4);
                // Client restriction for the year-prefixed section, using replacement fragment
                // 389826.
                if (!string.IsNullOrEmpty(tcClientfilter))
                {
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1431893) +
                                   lcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(389826)) + StringLookup.GetString(26490);
                }
                // The remaining fragments close table 2. Several long groups repeat verbatim and
                // must keep their order for the statement to stay valid.
                lcSqlcommand = lcSqlcommand + StringLookup.GetString(1431968) + StringLookup.GetString(1432089) + StringLookup.GetString(1432204) +
                               StringLookup.GetString(1432311) + StringLookup.GetString(1432410) +
                               StringLookup.GetString(1432586) + tcExchangecode.Replace(StringLookup.GetString(31565), StringLookup.GetString(360818)) + StringLookup.GetString(26490) +
                               StringLookup.GetString(1432655) + StringLookup.GetString(1432732) + StringLookup.GetString(1432795) +
                               StringLookup.GetString(1433119) + StringLookup.GetString(1433419) + StringLookup.GetString(1433593) +
                               StringLookup.GetString(1433702) + StringLookup.GetString(1433793) + StringLookup.GetString(1433820) +
                               StringLookup.GetString(1403943) + StringLookup.GetString(1434060) + StringLookup.GetString(1434254) +
                               StringLookup.GetString(1434434) + StringLookup.GetString(1434614) + StringLookup.GetString(1434812) +
                               StringLookup.GetString(556215) + StringLookup.GetString(1434996) + StringLookup.GetString(1435176) +
                               StringLookup.GetString(1435362) + StringLookup.GetString(361969) + StringLookup.GetString(1435401) +
                               StringLookup.GetString(1435563) + StringLookup.GetString(1435731) + StringLookup.GetString(1433793) +
                               StringLookup.GetString(1435806) + StringLookup.GetString(1435839) +
                               StringLookup.GetString(1435880) + StringLookup.GetString(1436134) + StringLookup.GetString(1436191) +
                               StringLookup.GetString(1436399) + StringLookup.GetString(1436593) + StringLookup.GetString(1436787) +
                               StringLookup.GetString(1436999) + StringLookup.GetString(1437197) + StringLookup.GetString(1437260) +
                               StringLookup.GetString(1437454) + StringLookup.GetString(619207) + StringLookup.GetString(235607) +
                               StringLookup.GetString(1437654) + StringLookup.GetString(1437832) +
                               StringLookup.GetString(1438024) + StringLookup.GetString(1438206) +
                               StringLookup.GetString(1435880) + StringLookup.GetString(1436134) + StringLookup.GetString(1436191) +
                               StringLookup.GetString(1436399) + StringLookup.GetString(1436593) + StringLookup.GetString(1436787) +
                               StringLookup.GetString(1436999) + StringLookup.GetString(1437197) + StringLookup.GetString(1437260) +
                               StringLookup.GetString(1437454) + StringLookup.GetString(619207) + StringLookup.GetString(235607) +
                               StringLookup.GetString(1437654) + StringLookup.GetString(1437832) +
                               StringLookup.GetString(1438249) + StringLookup.GetString(1438425) + StringLookup.GetString(1438456) +
                               StringLookup.GetString(1438206) +
                               StringLookup.GetString(1435880) + StringLookup.GetString(1436134) + StringLookup.GetString(1436191) +
                               StringLookup.GetString(1436399) + StringLookup.GetString(1436593) + StringLookup.GetString(1436787) +
                               StringLookup.GetString(1436999) + StringLookup.GetString(1437197) + StringLookup.GetString(1437260) +
                               StringLookup.GetString(1437454) + StringLookup.GetString(619207) + StringLookup.GetString(235607) +
                               StringLookup.GetString(1437654) + StringLookup.GetString(1437832) +
                               StringLookup.GetString(656508) + StringLookup.GetString(1438632) + StringLookup.GetString(1433793) +
                               StringLookup.GetString(1435806) + StringLookup.GetString(1435839) +
                               StringLookup.GetString(1435880) + StringLookup.GetString(1436134) + StringLookup.GetString(1436191) +
                               StringLookup.GetString(1436399) + StringLookup.GetString(1436593) + StringLookup.GetString(1436787) +
                               StringLookup.GetString(1436999) + StringLookup.GetString(1437197) + StringLookup.GetString(1437260) +
                               StringLookup.GetString(1437454) + StringLookup.GetString(619207) + StringLookup.GetString(235607) +
                               StringLookup.GetString(1437654) + StringLookup.GetString(1437832) +
                               StringLookup.GetString(1438024) + StringLookup.GetString(1438206) +
                               StringLookup.GetString(1435880) + StringLookup.GetString(1436134) + StringLookup.GetString(1436191) +
                               StringLookup.GetString(1436399) + StringLookup.GetString(1436593) + StringLookup.GetString(1436787) +
                               StringLookup.GetString(1436999) + StringLookup.GetString(1437197) + StringLookup.GetString(1437260) +
                               StringLookup.GetString(1437454) + StringLookup.GetString(619207) + StringLookup.GetString(235607) +
                               StringLookup.GetString(1437654) + StringLookup.GetString(1437832) +
                               StringLookup.GetString(1438249) + StringLookup.GetString(1438425) + StringLookup.GetString(1438456) +
                               StringLookup.GetString(1438206) +
                               StringLookup.GetString(1435880) + StringLookup.GetString(1436134) + StringLookup.GetString(1436191) +
                               StringLookup.GetString(1436399) + StringLookup.GetString(1436593) + StringLookup.GetString(1436787) +
                               StringLookup.GetString(1436999) + StringLookup.GetString(1437197) + StringLookup.GetString(1437260) +
                               StringLookup.GetString(1437454) + StringLookup.GetString(619207) + StringLookup.GetString(235607) +
                               StringLookup.GetString(1437654) + StringLookup.GetString(1437832) +
                               StringLookup.GetString(656508) + StringLookup.GetString(1438697) + StringLookup.GetString(1438812) +
                               StringLookup.GetString(1438855) + StringLookup.GetString(1438932) + StringLookup.GetString(1439064) +
                               StringLookup.GetString(1439187) + StringLookup.GetString(1439268) + StringLookup.GetString(1439476) +
                               StringLookup.GetString(1439672) + StringLookup.GetString(1439743) + StringLookup.GetString(1440001) +
                               StringLookup.GetString(1440255) + StringLookup.GetString(1440332) + StringLookup.GetString(1440642) +
                               StringLookup.GetString(586999) + StringLookup.GetString(1440944) + StringLookup.GetString(1441242);
                // Fills table 2. Like the other filled tables, an empty result is passed on
                // without an error.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loDatatable2);

                loDatatable3 = new DataTable();

                lcSqlcommand = string.Empty;
                // Table 3: firm number, transaction date, exchange list, a second transaction
                // date, lcPurposecode and the exchange list again. An optional client restriction
                // follows.
                lcSqlcommand = lcSqlcommand + StringLookup.GetString(1441518) + StringLookup.GetString(1441557) + StringLookup.GetString(1441656) +
                               StringLookup.GetString(1441751) + StringLookup.GetString(1441921) + StringLookup.GetString(1442089) +
                               StringLookup.GetString(1442188) + loLdcommon.gcFirmnumber + StringLookup.GetString(893) +
                               StringLookup.GetString(1442273) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112) +
                               StringLookup.GetString(1442374) + tcExchangecode.Replace(StringLookup.GetString(31565), StringLookup.GetString(1420554)) + StringLookup.GetString(26490) +
                               StringLookup.GetString(1442457) +
                               StringLookup.GetString(1442601) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112) +
                               StringLookup.GetString(1442704) +
                               StringLookup.GetString(1442823) + lcPurposecode +
                               StringLookup.GetString(1442374) + tcExchangecode.Replace(StringLookup.GetString(31565), StringLookup.GetString(1420554)) + StringLookup.GetString(26490);
                if (!string.IsNullOrEmpty(tcClientfilter))
                {
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1442936) +
                                   lcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1420680)) + StringLookup.GetString(26490);
                }
                lcSqlcommand = lcSqlcommand + StringLookup.GetString(857291) + StringLookup.GetString(1443011) + StringLookup.GetString(1443080) +
                               StringLookup.GetString(1443147) + StringLookup.GetString(1443178) + StringLookup.GetString(1443271);
                // Either flag set picks 1443382; neither picks 1443604. After 1443804, the same
                // test picks 1443991 or 1444145, each preceded by 1443859.
                if (tnOnlyApproved == 1 || tnOnlyliquid == 1)
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1443382);
                else
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1443604);
                lcSqlcommand = lcSqlcommand + StringLookup.GetString(1443804);
                if (tnOnlyApproved == 1 || tnOnlyliquid == 1)
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1443859) + StringLookup.GetString(1443991);
                else
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1443859) + StringLookup.GetString(1444145);
                // Firm number, transaction date and exchange list for the next section of table 3,
                // with the same fragments used in table 2.
                lcSqlcommand = lcSqlcommand + StringLookup.GetString(1444222) + loLdcommon.gcFirmnumber + StringLookup.GetString(893) +
                               StringLookup.GetString(1425293) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112) +
                               StringLookup.GetString(1425384) + StringLookup.GetString(1425501) + StringLookup.GetString(1425608) +
                               StringLookup.GetString(1425707) + StringLookup.GetString(1425792) + StringLookup.GetString(1425897) +
                               StringLookup.GetString(1428648) + tcExchangecode.Replace(StringLookup.GetString(31565), StringLookup.GetString(1428743)) + StringLookup.GetString(26490);
                // The illiquid-date condition, with the liquid and approved fragments, is added
                // only when a flag is 1. Otherwise the text goes straight on to
                // lcVerfificationcode1.
                if (tnOnlyliquid == 1 || tnOnlyApproved == 1)
                {
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1426206) + StringLookup.GetString(1426336);
                    if (tnOnlyliquid == 1)
                        lcSqlcommand = lcSqlcommand + StringLookup.GetString(1426526);
                    if (tnOnlyApproved == 1)
                        lcSqlcommand = lcSqlcommand + StringLookup.GetString(1426613);
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1426700) + tdIlliquiddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                }
                lcSqlcommand = lcSqlcommand + StringLookup.GetString(1426815) +
                               StringLookup.GetString(1426918) + lcVerfificationcode1;
                if (!string.IsNullOrEmpty(tcClientfilter))
                {
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1427005) +
                                   lcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1328325)) + StringLookup.GetString(26490);
                }
                // Closes table 3. The final groups 1445283 and 1445346 appear twice around 465310.
                lcSqlcommand = lcSqlcommand + StringLookup.GetString(1427070) + StringLookup.GetString(1427173) + StringLookup.GetString(1327025) +
                               StringLookup.GetString(1427274) + StringLookup.GetString(1444291) + StringLookup.GetString(1444366) +
                               StringLookup.GetString(1444459) + StringLookup.GetString(1444544) + StringLookup.GetString(1444639) +
                               StringLookup.GetString(1444734) + StringLookup.GetString(1444811) + StringLookup.GetString(1444979) +
                               StringLookup.GetString(1445056) + StringLookup.GetString(1445222) + StringLookup.GetString(1327025) +
                               StringLookup.GetString(1445283) + StringLookup.GetString(1445346) + StringLookup.GetString(465310) +
                               StringLookup.GetString(1445283) + StringLookup.GetString(1445346);
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loDatatable3);

                loOpentable = new DataTable();

                lcSqlcommand = string.Empty;
                // The open table follows the same flag split as table 2 and reuses many of its
                // fragments. Its select part and closing group are different.
                if (tnOnlyApproved == 1 || tnOnlyliquid == 1)
                {
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1445403) + StringLookup.GetString(1445484) + StringLookup.GetString(705987) +
                                   StringLookup.GetString(1445573) + StringLookup.GetString(1445658) + StringLookup.GetString(1445779) +
                                   StringLookup.GetString(1445868) + StringLookup.GetString(1445957) + StringLookup.GetString(1446149) +
                                   StringLookup.GetString(1446315) +
                                   StringLookup.GetString(1422163) + loLdcommon.gcFirmnumber + StringLookup.GetString(893) +
                                   StringLookup.GetString(1422232) + tcExchangecode.Replace(StringLookup.GetString(31565), StringLookup.GetString(1420554)) + StringLookup.GetString(26490) +
                                   StringLookup.GetString(1422307) + StringLookup.GetString(1422441) + StringLookup.GetString(1422516) +
                                   StringLookup.GetString(1422654) +
                                   StringLookup.GetString(1422790) + tdIlliquiddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112) +
                                   StringLookup.GetString(1422903) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112) +
                                   StringLookup.GetString(1422998) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(855746) +
                                   StringLookup.GetString(1423162) + StringLookup.GetString(1423273);
                    // Liquid and approved fragments, added independently as in table 2.
                    if (tnOnlyliquid == 1)
                        lcSqlcommand = lcSqlcommand + StringLookup.GetString(1423598);
                    if (tnOnlyApproved == 1)
                        lcSqlcommand = lcSqlcommand + StringLookup.GetString(1423683);
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1423768) + StringLookup.GetString(1423881) + StringLookup.GetString(1423990) +
                                   StringLookup.GetString(1424101) + lcPurposecode;
                    if (!string.IsNullOrEmpty(tcClientfilter))
                    {
                        lcSqlcommand = lcSqlcommand + StringLookup.GetString(1424200) +
                                       lcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1420680)) + StringLookup.GetString(26490);
                    }
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(370610) + StringLookup.GetString(1446382) + StringLookup.GetString(1446461) +
                                   StringLookup.GetString(838045) + StringLookup.GetString(1446538) + StringLookup.GetString(1446645) +
                                   StringLookup.GetString(1446768) + StringLookup.GetString(1446843) + StringLookup.GetString(1424709) +
                                   StringLookup.GetString(1424927) + StringLookup.GetString(1446934) +
                                   StringLookup.GetString(1425232) + loLdcommon.gcFirmnumber + StringLookup.GetString(893) +
                                   StringLookup.GetString(1425293) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112) +
                                   StringLookup.GetString(1425384) + StringLookup.GetString(1425501) + StringLookup.GetString(1425608) +
                                   StringLookup.GetString(1425707) + StringLookup.GetString(1425792) + StringLookup.GetString(1425897) +
                                   StringLookup.GetString(1426206) + StringLookup.GetString(1426336);
                    if (tnOnlyliquid == 1)
                        lcSqlcommand = lcSqlcommand + StringLookup.GetString(1426526);
                    if (tnOnlyApproved == 1)
                        lcSqlcommand = lcSqlcommand + StringLookup.GetString(1426613);
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1426700) + tdIlliquiddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112) +
                                   StringLookup.GetString(1426815) +
                                   StringLookup.GetString(1426918) + lcVerfificationcode1;
                    if (!string.IsNullOrEmpty(tcClientfilter))
                    {
                        lcSqlcommand = lcSqlcommand + StringLookup.GetString(1427005) +
                                       lcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1328325)) + StringLookup.GetString(26490);
                    }
                    // The flagged branch closes with the same group as the else branch, apart from
                    // fragment 1447315 where the else branch has 1448031.
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1447080) + StringLookup.GetString(1447175) + StringLookup.GetString(1327025) +
                                   StringLookup.GetString(1427274) + StringLookup.GetString(1447268) + StringLookup.GetString(408597) +
                                   StringLookup.GetString(1447315) + StringLookup.GetString(409335) + StringLookup.GetString(625688) +
                                   StringLookup.GetString(1447412) + StringLookup.GetString(465310) + StringLookup.GetString(1447495) +
                                   StringLookup.GetString(1447516);
                }
                else
                {
                    // Without either flag, no illiquid date or liquid and approved fragments are
                    // used. lcPurposecode and lcVerfificationcode1 still take their client
                    // restrictions.
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1445403) + StringLookup.GetString(1445484) + StringLookup.GetString(705987) +
                                   StringLookup.GetString(1445573) + StringLookup.GetString(1447535) + StringLookup.GetString(1445779) +
                                   StringLookup.GetString(1445868) + StringLookup.GetString(1447616) + StringLookup.GetString(1427914) +
                                   StringLookup.GetString(1447812) +
                                   StringLookup.GetString(1422163) + loLdcommon.gcFirmnumber + StringLookup.GetString(893) +
                                   StringLookup.GetString(1422232) + tcExchangecode.Replace(StringLookup.GetString(31565), StringLookup.GetString(1420554)) + StringLookup.GetString(26490) +
                                   StringLookup.GetString(1422307) + StringLookup.GetString(1422441) +
                                   StringLookup.GetString(1422903) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112) +
                                   StringLookup.GetString(1422998) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(855746) +
                                   StringLookup.GetString(1423768) + StringLookup.GetString(1423881) + StringLookup.GetString(1423990) +
                                   StringLookup.GetString(1424101) + lcPurposecode;
                    if (!string.IsNullOrEmpty(tcClientfilter))
                    {
                        lcSqlcommand = lcSqlcommand + StringLookup.GetString(1424200) +
                                       lcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1420680)) + StringLookup.GetString(26490);
                    }
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1423162) + StringLookup.GetString(1423273) + StringLookup.GetString(370610) +
                                   StringLookup.GetString(1446382) + StringLookup.GetString(1446461) + StringLookup.GetString(838045) +
                                   StringLookup.GetString(1446538) + StringLookup.GetString(1447857) + StringLookup.GetString(1446768) +
                                   StringLookup.GetString(1446843) + StringLookup.GetString(1428343) + StringLookup.GetString(1424927) +
                                   StringLookup.GetString(1447958) +
                                   StringLookup.GetString(1425232) + loLdcommon.gcFirmnumber + StringLookup.GetString(893) +
                                   StringLookup.GetString(1425293) + tdTransactiondate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112) +
                                   StringLookup.GetString(1425384) + StringLookup.GetString(1425501) + StringLookup.GetString(1425608) +
                                   StringLookup.GetString(1425707) + StringLookup.GetString(1425792) + StringLookup.GetString(1425897) +
                                   StringLookup.GetString(1426815) +
                                   StringLookup.GetString(1426918) + lcVerfificationcode1;
                    if (!string.IsNullOrEmpty(tcClientfilter))
                    {
                        lcSqlcommand = lcSqlcommand + StringLookup.GetString(1427005) +
                                       lcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1328325)) + StringLookup.GetString(26490);
                    }
                    lcSqlcommand = lcSqlcommand + StringLookup.GetString(1427070) + StringLookup.GetString(1427173) + StringLookup.GetString(1327025) +
                                   StringLookup.GetString(1427274) + StringLookup.GetString(1447268) + StringLookup.GetString(408597) +
                                   StringLookup.GetString(1448031) + StringLookup.GetString(409335) + StringLookup.GetString(625688) +
                                   StringLookup.GetString(1447412) + StringLookup.GetString(465310) + StringLookup.GetString(1447495) +
                                   StringLookup.GetString(1447516);
                }
                // Fills the open table on the same connection.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loOpentable);

                loDatatable6 = new DataTable();
                lnvar = 1;
                // Transactions for the first client code only, with -1 and two empty strings as
                // the last arguments. This call is checked with the same two-character test.
                loDatatable6 = cashplusfotransaction(lnvar, tcClientfilter.Split(',')[0], tcScripfilter, tcCashhavingfilter,
                              tcFohavingfilter, tcCashTransactiontype, tcFoTransactiontype, tcCashsettlementfilter, tcFosettlementfilter,
                              loLdcommon, -1d, "", "");
                if (loLdcommon.gcErrormessage.Substring(0, 2) != StringLookup.GetString(11542))
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    return null;
                }

                loDatatable7 = new DataTable();

                // Span margin for the first client code, given the transaction date, 1 and the
                // previous date. It is checked the same way before any table is added.
                loDatatable7= getClientspanmargin(tdTransactiondate,1, tcClientfilter.Split(',')[0], tdPreviousdate, loLdcommon);
                if (loLdcommon.gcErrormessage.Substring(0,2)!=StringLookup.GetString(11542))
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    return null;
                }

                // Tables are named from StringLookup and added in a fixed order: 4, 5, 3, open, 6,
                // 7, 1, 2. Readers by position depend on this order, and readers by name on the
                // resource strings. A callee returning null with a success message makes the
                // TableName assignment throw into the catch block. DataSet.Tables.Add throws if a
                // table already belongs to another DataSet.
                loDatatable4.TableName = StringLookup.GetString(1448086);
                loDataset.Tables.Add(loDatatable4);
                loDatatable5.TableName = StringLookup.GetString(1448103);
                loDataset.Tables.Add(loDatatable5);
                loDatatable3.TableName = StringLookup.GetString(1448122);
                loDataset.Tables.Add(loDatatable3);
                loOpentable.TableName = StringLookup.GetString(1448143);
                loDataset.Tables.Add(loOpentable);
                loDatatable6.TableName = StringLookup.GetString(1448162);
                loDataset.Tables.Add(loDatatable6);
                loDatatable7.TableName = StringLookup.GetString(1448185);
                loDataset.Tables.Add(loDatatable7);
                loDatatable1.TableName = StringLookup.GetString(1448206);
                loDataset.Tables.Add(loDatatable1);
                loDatatable2.TableName = StringLookup.GetString(1448223);
                loDataset.Tables.Add(loDatatable2);

                // Only the firm and financial-year lookup is disposed. The other tables now belong
                // to the returned DataSet.
                loDatatable?.Dispose();
                loDatatable = null;
                lcSqlcommand = null;

                // On success the connection is not closed here; the finally block disposes it
                // after the DataSet is handed back.
                return loDataset;
            }
            catch (System.Exception exc)
            {
                // RetVal starts at 0. It stays 0 unless the stack trace matches pattern 6075 at a
                // position past index 0.
                int RetVal = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(exc.StackTrace,StringLookup.GetString(6075)))
                {
                    if (System.Text.RegularExpressions.Regex.Match(exc.StackTrace,StringLookup.GetString(6075)).Index > 0)
                    {
                        // Takes the text six characters past the first occurrence of 6086 and
                        // parses its leading digits. No digits means an empty match, so TryParse
                        // fails and RetVal stays 0. If 6086 is absent, IndexOf returns -1 and the
                        // substring starts at index 5.
                        int.TryParse(System.Text.RegularExpressions.Regex.Match(exc.StackTrace.Substring(exc.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6), @"^\d+").Value, out RetVal);
                    }
                }

                // The message joins a prefix, the exception text, a newline and a label, then this
                // method's name from reflection, another label and RetVal.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + exc.Message + System.Environment.NewLine + StringLookup.GetString(42321);
                loLdcommon.gcErrormessage = loLdcommon.gcErrormessage + System.Reflection.MethodBase.GetCurrentMethod().Name 
                    + StringLookup.GetString(42340) + RetVal.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();

                // Logs through loLdcommon.WriteToErrorLog with the stack trace, the built message
                // and the session firm number, then returns null.
                loLdcommon.WriteToErrorLog(StringLookup.GetString(1448240), exc.StackTrace, loLdcommon.gcErrormessage, 
                    loLdcommon.gcFirmnumber,StringLookup.GetString(6143));
                return null;
            }
            finally
            {
                // Runs after every return and exception. It disposes the last stored adapter and
                // the connection and sets both fields to null, so loLdcommon needs a new open
                // connection for the next call.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
