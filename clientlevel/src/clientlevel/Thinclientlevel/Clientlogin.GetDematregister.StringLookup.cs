/*
 * Reads rows for one firm into a DataTable from a query whose whole text is built from fragments
 * returned by StringLookup.GetString for numeric keys. The method first refuses a closed
 * connection, a 32-bit process on a 64-bit OS and an empty settlement filter. It then maps the
 * transaction type to a pair of numbers and builds a scrip and client filter. These are spliced
 * together with the firm number, the branch text and an optional date range into one long
 * statement, which an OracleDataAdapter on the shared connection runs to fill the table. Every
 * result or failure is reported through gcErrormessage on the Cliole object, and the finally block
 * disposes and clears both the adapter and the connection held there.
 */
using System;
using System.Text;
using System.Data.OleDb;
using BLL;
using System.Data;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;
using System.Net.Http.Headers;
using System.Web;
using BOL;
using DAL;
using EncodedStrings;



namespace clientlevel.Thinclientlevel
{
    /// <summary>
    /// Derives from BLL.BllDisposable; getDematregister keeps no state of its own and works only
    /// through the Cliole object passed in.
    /// </summary>
    public class Clientlogin: BLL.BllDisposable
    {

        /// <summary>
        /// Returns the filled table, possibly with zero rows, or null after any failed check or
        /// caught exception; the reason or the row count is left in loLdcommon.gcErrormessage. The
        /// caller must pass an open connection in gcConn, and that connection is disposed and set
        /// to null on every exit, so it can't serve a second call.
        /// </summary>
        public System.Data.DataTable getDematregister(int tnAngleselection, string tcSettlementfilter, string tcTransactiontype, BOL.Cliole loLdcommon, System.DateTime tdStartdate, System.DateTime tdEnddate, string tcScripfilter, string tcClientfilter, bool tlIgnoredate)
        {
            string cStp ="";
            string cCsegFilterori;
            int nFlag;
            int nDpSerialNo;
            string cCsdpNoFilter;
            System.Data.DataTable loDt;

            try
            {
                // Checked before anything else: with the connection not open the method stores the
                // key 24 message and returns null, yet the finally block still disposes the
                // connection.
                if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(24);
                    return null;
                }

                // A 32-bit process on a 64-bit OS stops here; a 64-bit process, or any process on
                // a 32-bit OS, goes on. The connection is closed before returning, and the finally
                // block then disposes it.
                if (System.Environment.Is64BitOperatingSystem && System.Environment.Is64BitProcess == false)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(228);

                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }

                // The settlement filter is spliced into both of the first two sections of the
                // statement, so null or empty input ends the call here with null.
                if (string.IsNullOrEmpty(tcSettlementfilter))
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(1359905);
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }

                cCsegFilterori = "";
                // The branch code sits between two fixed fragments; the result is appended after
                // the transaction filter in the first section and after the settlement filter in
                // the second.
                cCsegFilterori = StringLookup.GetString(1273640) + loLdcommon.gcBranchcode + StringLookup.GetString(893);

                // Each recognised transaction type sets a positive flag and its negation as the
                // serial number; for example the key 1360048 branch gives 7 and -7. A type that
                // matches no branch, or the key 1360213 branch, leaves both at 0. The checks run
                // top to bottom, the first equal text wins, and string == compares ordinally and
                // case-sensitively.
                nFlag = 0;
                nDpSerialNo = 0;
                if (tcTransactiontype == StringLookup.GetString(1359990) || tcTransactiontype == StringLookup.GetString(1360077))
                {
                    nFlag = 2;
                    nDpSerialNo = -2;
                }
                else if (tcTransactiontype == StringLookup.GetString(1360019))
                {
                    nFlag = 4;
                    nDpSerialNo = -4;
                }
                else if (tcTransactiontype == StringLookup.GetString(1360048))
                {
                    nFlag = 7;
                    nDpSerialNo = -7;
                }
                else if (tcTransactiontype == StringLookup.GetString(1360108))
                {
                    nFlag = 3;
                    nDpSerialNo = -3;
                }
                else if (tcTransactiontype == StringLookup.GetString(1360119))
                {
                    nFlag = 5;
                    nDpSerialNo = -5;
                }
                else if (tcTransactiontype == StringLookup.GetString(1360130))
                {
                    nFlag = 11;
                    nDpSerialNo = -11;
                }
                else if (tcTransactiontype == StringLookup.GetString(1360141))
                {
                    nFlag = 1;
                    nDpSerialNo = -1;
                }
                else if (tcTransactiontype == StringLookup.GetString(1360168))
                {
                    nFlag = 14;
                    nDpSerialNo = -14;
                }
                else if (tcTransactiontype == StringLookup.GetString(1360195))
                {
                    nFlag = 9;
                    nDpSerialNo = -9;
                }
                else if (tcTransactiontype == StringLookup.GetString(1360204))
                {
                    nFlag = 10;
                    nDpSerialNo = -10;
                }
                else if (tcTransactiontype == StringLookup.GetString(1360213))
                {
                    nFlag = 0;
                    nDpSerialNo = 0;
                }
                else if (tcTransactiontype == StringLookup.GetString(1360226))
                {
                    nFlag = 13;
                    nDpSerialNo = -13;
                }
                else if (tcTransactiontype == StringLookup.GetString(1360251))
                {
                    nFlag = 15;
                    nDpSerialNo = -15;
                }
                cCsdpNoFilter = "";
                // Unless the type equals the key 1360276 text, the flag and serial number are
                // written between three fragments, so a type that matched no branch still adds
                // this filter carrying 0 and 0.
                if (tcTransactiontype != StringLookup.GetString(1360276))
                {

                    cCsdpNoFilter = StringLookup.GetString(1360283) + nFlag.ToString() + StringLookup.GetString(1360340) + nDpSerialNo.ToString() + StringLookup.GetString(1360381);
                }
                // The scrip filter is added only when non-empty, after one substring in it is
                // replaced by another lookup text.
                if (!string.IsNullOrEmpty(tcScripfilter))
                {
                    cCsdpNoFilter = cCsdpNoFilter + StringLookup.GetString(1274044) + tcScripfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1328374)) + StringLookup.GetString(26490);
                }

                // The client filter is always appended, with a different replacement text than the
                // scrip filter uses. A null client filter throws at Replace, so the catch block
                // reports it and the method returns null.
                cCsdpNoFilter = cCsdpNoFilter + StringLookup.GetString(1328274) + tcClientfilter.Replace(StringLookup.GetString(31565), StringLookup.GetString(1360384)) + StringLookup.GetString(26490);

                // The statement is assembled strictly in order, in three sections; the first two
                // reuse many of the same fragment keys, and key 1364608 is appended after each of
                // them.
                cStp = string.Empty;
                cStp = StringLookup.GetString(1360433);
                cStp += StringLookup.GetString(1360456);
                cStp += StringLookup.GetString(1360505);
                cStp += StringLookup.GetString(1360564);
                cStp += StringLookup.GetString(859274);
                cStp += StringLookup.GetString(1360653);
                cStp += StringLookup.GetString(1360750);
                cStp += StringLookup.GetString(1360841);
                cStp += StringLookup.GetString(1360922);
                cStp += StringLookup.GetString(1361007);
                cStp += StringLookup.GetString(1361088);
                cStp += StringLookup.GetString(1361167);
                cStp += StringLookup.GetString(1361246);
                cStp += StringLookup.GetString(1361325);
                cStp += StringLookup.GetString(1361416);
                cStp += StringLookup.GetString(1361495);
                cStp += StringLookup.GetString(1361566);
                cStp += StringLookup.GetString(1361637);
                cStp += StringLookup.GetString(1361708);
                cStp += StringLookup.GetString(1361771);
                cStp += StringLookup.GetString(1361870);
                cStp += StringLookup.GetString(1361969);
                cStp += StringLookup.GetString(1362040);
                cStp += StringLookup.GetString(1362135);
                cStp += StringLookup.GetString(1362291);
                cStp += StringLookup.GetString(1362390);
                cStp += StringLookup.GetString(1362485);
                cStp += StringLookup.GetString(405169);
                cStp += StringLookup.GetString(1362580);
                cStp += StringLookup.GetString(1362681);
                cStp += StringLookup.GetString(1362752);
                cStp += StringLookup.GetString(1362793);
                cStp += StringLookup.GetString(1362866);
                // The firm number is placed between a fragment and the key 893 text here and at
                // each similar line below, so every section carries the same gcFirmnumber value.
                cStp = cStp + StringLookup.GetString(1362947) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                cStp += StringLookup.GetString(1363032);
                cStp += StringLookup.GetString(1363162);
                cStp += StringLookup.GetString(1363283);
                cStp += StringLookup.GetString(405169);
                cStp += StringLookup.GetString(1363342);
                cStp += StringLookup.GetString(1363441);
                cStp += StringLookup.GetString(862805);
                cStp += StringLookup.GetString(1363514);
                cStp += StringLookup.GetString(1363591);
                cStp = cStp + StringLookup.GetString(1363674) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                cStp += StringLookup.GetString(1363761);
                cStp += StringLookup.GetString(1363893);
                cStp += StringLookup.GetString(1364014);
                cStp += StringLookup.GetString(1364073);
                cStp += StringLookup.GetString(1364176);
                cStp += StringLookup.GetString(1364265);
                // In the first section the settlement filter follows the firm number directly,
                // then come the transaction, scrip and client filter and the branch text, in that
                // order.
                cStp = cStp + StringLookup.GetString(1364308) + loLdcommon.gcFirmnumber + StringLookup.GetString(893) + tcSettlementfilter;
                cStp = cStp + StringLookup.GetString(1364379) + cCsdpNoFilter + cCsegFilterori;
                // With tlIgnoredate false, start and end dates are formatted with the key 90250
                // format text and each wrapped between two fragments; with it true, no date
                // condition is added and tdStartdate and tdEnddate are not read.
                if (!tlIgnoredate)
                {
                    cStp = cStp + StringLookup.GetString(1364446) + tdStartdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                    cStp = cStp + StringLookup.GetString(1364527) + tdEnddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                }

                cStp += StringLookup.GetString(1364608);
                cStp += StringLookup.GetString(1364635);
                cStp += StringLookup.GetString(1364696);
                cStp += StringLookup.GetString(1360456);
                cStp += StringLookup.GetString(1360505);
                cStp += StringLookup.GetString(1360564);
                cStp += StringLookup.GetString(859274);
                cStp += StringLookup.GetString(1364709);
                cStp += StringLookup.GetString(1360750);
                cStp += StringLookup.GetString(1360841);
                cStp += StringLookup.GetString(1360922);
                cStp += StringLookup.GetString(1361007);
                cStp += StringLookup.GetString(1361088);
                cStp += StringLookup.GetString(1361167);
                cStp += StringLookup.GetString(1361246);
                cStp += StringLookup.GetString(1361325);
                cStp += StringLookup.GetString(1361416);
                cStp += StringLookup.GetString(1361495);
                cStp += StringLookup.GetString(1361566);
                cStp += StringLookup.GetString(1361637);
                cStp += StringLookup.GetString(1361708);
                cStp += StringLookup.GetString(1361771);
                cStp += StringLookup.GetString(1361870);
                cStp += StringLookup.GetString(1361969);
                cStp += StringLookup.GetString(1364814);
                cStp += StringLookup.GetString(1364909);
                cStp += StringLookup.GetString(1362291);
                cStp += StringLookup.GetString(1362390);
                cStp += StringLookup.GetString(1362485);
                cStp += StringLookup.GetString(405169);
                cStp += StringLookup.GetString(1362580);
                cStp += StringLookup.GetString(1362681);
                cStp += StringLookup.GetString(1362752);
                cStp += StringLookup.GetString(1362793);
                cStp += StringLookup.GetString(1365065);
                cStp = cStp + StringLookup.GetString(1365136) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                cStp += StringLookup.GetString(1365235);
                cStp += StringLookup.GetString(1365379);
                cStp += StringLookup.GetString(1365515);
                cStp += StringLookup.GetString(405169);
                cStp += StringLookup.GetString(1363342);
                cStp += StringLookup.GetString(1363441);
                cStp += StringLookup.GetString(862805);
                cStp += StringLookup.GetString(1365576);
                cStp += StringLookup.GetString(1362866);
                cStp = cStp + StringLookup.GetString(1362947) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                cStp += StringLookup.GetString(1363032);
                cStp += StringLookup.GetString(1365651);
                cStp += StringLookup.GetString(1365770);
                cStp += StringLookup.GetString(1364073);
                cStp += StringLookup.GetString(1364176);
                cStp += StringLookup.GetString(1364265);
                cStp = cStp + StringLookup.GetString(1364308) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                // The second section takes the settlement filter and branch text before its dates,
                // and only after them the transaction, scrip and client filter, the reverse of the
                // first section's order.
                cStp = cStp + StringLookup.GetString(1365831) + tcSettlementfilter + cCsegFilterori;

                if (!tlIgnoredate)
                {
                    cStp = cStp + StringLookup.GetString(1365892) + tdStartdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                    cStp = cStp + StringLookup.GetString(1365971) + tdEnddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(433164);
                }
                cStp += cCsdpNoFilter;
                cStp += StringLookup.GetString(1364608);
                // The third section is fixed text apart from the firm number, which is inserted
                // eight times between fragment pairs.
                cStp += StringLookup.GetString(1366050);
                cStp += StringLookup.GetString(1366107);
                cStp += StringLookup.GetString(1366237);
                cStp += StringLookup.GetString(1366350);
                cStp += StringLookup.GetString(1366463);
                cStp += StringLookup.GetString(1366578);
                cStp += StringLookup.GetString(1366718);
                cStp += StringLookup.GetString(1366795);
                cStp += StringLookup.GetString(1366922);
                cStp += StringLookup.GetString(1367013);
                cStp += StringLookup.GetString(1367124);
                cStp += StringLookup.GetString(1367207);
                cStp += StringLookup.GetString(1367324);
                cStp += StringLookup.GetString(1367417);
                cStp += StringLookup.GetString(1367518);
                cStp += StringLookup.GetString(1367623);
                cStp += StringLookup.GetString(1367732);
                cStp += StringLookup.GetString(1367843);
                cStp += StringLookup.GetString(1367970);
                cStp += StringLookup.GetString(1368106);
                cStp += StringLookup.GetString(1368193);
                cStp += StringLookup.GetString(1368260);
                cStp += StringLookup.GetString(1368317);
                cStp += StringLookup.GetString(1368471);
                cStp += StringLookup.GetString(1368564);
                cStp += StringLookup.GetString(1368627);
                cStp += StringLookup.GetString(1368748);
                cStp += StringLookup.GetString(1368811);
                cStp += StringLookup.GetString(1368870);
                cStp += StringLookup.GetString(1368935);
                cStp += StringLookup.GetString(1369137);
                cStp += StringLookup.GetString(1369202);
                cStp += StringLookup.GetString(1369404);
                cStp += StringLookup.GetString(1369487);
                cStp += StringLookup.GetString(1369604);
                cStp += StringLookup.GetString(1369697);
                cStp += StringLookup.GetString(1369798);
                cStp += StringLookup.GetString(1369903);
                cStp += StringLookup.GetString(1370012);
                cStp += StringLookup.GetString(1370123);
                cStp += StringLookup.GetString(1370250);
                cStp += StringLookup.GetString(1370386);
                cStp += StringLookup.GetString(1370473);
                cStp += StringLookup.GetString(1370532);
                cStp += StringLookup.GetString(1370599);
                cStp += StringLookup.GetString(1370656);
                cStp += StringLookup.GetString(1370810);
                cStp += StringLookup.GetString(1370893);
                cStp += StringLookup.GetString(1370976);
                cStp += StringLookup.GetString(1371039);
                cStp += StringLookup.GetString(1371132);
                cStp += StringLookup.GetString(1371199);
                cStp += StringLookup.GetString(1371320);
                cStp += StringLookup.GetString(1371389);
                cStp += StringLookup.GetString(1371406);
                cStp += StringLookup.GetString(1371455);
                cStp += StringLookup.GetString(1371540);
                cStp += StringLookup.GetString(1371601);
                cStp = cStp + StringLookup.GetString(1371678) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                cStp += StringLookup.GetString(1371743);
                cStp += StringLookup.GetString(1371870);
                cStp = cStp + StringLookup.GetString(1371961) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                cStp += StringLookup.GetString(1372044);
                cStp += StringLookup.GetString(1372151);
                cStp = cStp + StringLookup.GetString(1372242) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                cStp += StringLookup.GetString(1372325);
                cStp += StringLookup.GetString(1372432);
                cStp = cStp + StringLookup.GetString(1372529) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                cStp += StringLookup.GetString(1372610);
                cStp += StringLookup.GetString(1372697);
                cStp = cStp + StringLookup.GetString(1372794) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                cStp += StringLookup.GetString(1372875);
                cStp += StringLookup.GetString(1372962);
                cStp = cStp + StringLookup.GetString(1373037) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                cStp += StringLookup.GetString(1373098);
                cStp += StringLookup.GetString(1373217);
                cStp += StringLookup.GetString(1373363);
                cStp = cStp + StringLookup.GetString(1373446) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                cStp += StringLookup.GetString(1373515);
                cStp += StringLookup.GetString(1373642);
                cStp += StringLookup.GetString(1373733);
                cStp = cStp + StringLookup.GetString(1373816) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                cStp += StringLookup.GetString(1373885);
                cStp += StringLookup.GetString(1374012);
                cStp += StringLookup.GetString(1374103);
                cStp += StringLookup.GetString(1374124);
                // The adapter is stored on the shared Cliole object, so it is the finally block,
                // not a local scope, that disposes it.
                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(cStp, loLdcommon.gcConn);

                loDt = new System.Data.DataTable();

                // Fill leaves an already open connection open, which is why the connection is
                // closed explicitly below.
                loLdcommon.moDataadapter.Fill(loDt);


                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                cStp = null;
                // On success the message is the key 6065 text followed by the row count, which may
                // be 0.
                loLdcommon.gcErrormessage = StringLookup.GetString(6065) + loDt.Rows.Count.ToString();
                return loDt;
            }
            catch (System.Exception ex)
            {

                // The error number starts at 0 and changes only when the key 6075 pattern matches
                // the stack trace at a position after its start; the text from six characters past
                // the first occurrence of the key 6086 text up to the end of the trace is then
                // converted to an integer.
                int nErrorNumber = 0;
                if (Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075))) { if (Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0) { nErrorNumber = (Convert.ToInt32(ex.StackTrace.Substring((ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6)))); } }
                // The message joins the lookup labels with the exception message, a new line, this
                // method's name taken by reflection, and the error number.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + ex.Message + System.Environment.NewLine + StringLookup.GetString(42321) + System.Reflection.MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + nErrorNumber.ToString();


                // The connection is closed before logging; the log call gets the stack trace, the
                // composed message and the firm number.
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(StringLookup.GetString(1359870), ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
                return null;
            }
            finally
            {
                // Runs after every return, the early ones included, and after the catch block. The
                // adapter is still null if the method stopped before building it, hence the check,
                // while gcConn is disposed without a check and then cleared.
                if (loLdcommon.moDataadapter != null)
                {
                    loLdcommon.moDataadapter.Dispose();
                }
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }


        }

    }

}
