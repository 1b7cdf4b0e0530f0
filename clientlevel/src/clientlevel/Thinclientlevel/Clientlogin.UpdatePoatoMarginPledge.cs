/*
 * Loads margin pledge requests from an XML file and records them in Oracle inside one transaction.
 * It returns an empty string on success and null on any failure, with the reason left in
 * gcErrormessage or passed to ExceptionError. UpdatePoatoMarginPledge first checks the process
 * bitness, the open connection, the file and its rows, then refuses the upload when the firm
 * already has an unconfirmed proxy entry for the first row's pledge date. Rows with a positive
 * mrgnamt get a batch number and are copied into parallel lists, split into two groups by
 * marginqtyinddt. One array-bound insert writes all of them to MIPLDPLEDGEPROXY, and two more copy
 * the matching proxy rows into MIPLDPLEDGE with different status and channel values; finally then
 * disposes and clears the caller's connection and adapter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using BLL;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BllDisposable
    {

        /// <summary>
        /// tcPledgeeDpid picks the transaction type, tcMachineIP and tcEntryDoneAt are written
        /// unchanged into every proxy row, and tlDirectapi decides whether batch numbers come from
        /// the file's srno column or from a database sequence. The connection in loLdcommon must
        /// already be open, and the method both uses it and ends it.
        /// </summary>
        public string UpdatePoatoMarginPledge(Cliole loLdcommon, string tcPledgeeDpcode, string tcPledgeeDpid, string tcMarginreqfile, string tcMachineIP, string tcEntryDoneAt, bool tlDirectapi)
        {
            // Stays null until the inserts are about to begin, which lets the catch block tell
            // whether there is anything to roll back.
            OracleTransaction loOralePledgeMrgUpdateTrans = null;

            // Created from the caller's connection up front and reused for all three inserts; it
            // is enlisted in the transaction only once that transaction begins.
            OracleCommand loOracleCmd = loLdcommon.gcConn.CreateCommand();
            string tcReturnvalue = null;

            try
            {
                // A 32-bit process on a 64-bit system is rejected before any database work; on a
                // 32-bit system the check is skipped.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                            loLdcommon.gcConn.Close();
                        return null;
                    }
                }

                // No reopen is tried: a closed connection ends the call with null, and finally
                // still disposes it.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }

                // An empty or whitespace path and a path that does not exist are reported with
                // different messages; both close the connection and return null.
                if (string.IsNullOrWhiteSpace(tcMarginreqfile))
                {
                    loLdcommon.gcErrormessage = "Upload File Name Not Found.." + tcMarginreqfile + " toMarginpledgeupdinst .Xml";
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    return null;
                }

                if (File.Exists(tcMarginreqfile) == false)
                {
                    loLdcommon.gcErrormessage = "Upload File Name Not Found.." + tcMarginreqfile + " Location";
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    return null;
                }

                // Every column read later (firmnumber, isin, Pledgeedpid, pledgedate, mrgnamt,
                // marginqtyinddt, and srno for direct calls) must be present in the file; a
                // missing column throws on access and ends in the catch block.
                System.Data.DataTable loHoldingtable = new System.Data.DataTable();
                loHoldingtable.ReadXml(tcMarginreqfile);

                // A file that loads but yields no rows is reported as an invalid format rather
                // than as an empty upload.
                if (loHoldingtable.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "Upload Xml format Invalid..";
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    loHoldingtable?.Dispose(); loHoldingtable = null;
                    return null;
                }

                // Sorting by isin then pledgedate puts rows of the same ISIN and date next to each
                // other, which the batch grouping in the loop relies on; ToTable copies the rows
                // out in that sorted order, because the view's sort does not reorder the table's
                // own Rows.
                loHoldingtable.DefaultView.Sort = "isin,pledgedate";
                loHoldingtable = loHoldingtable.DefaultView.ToTable();

                string tcTranstype = "N";

                // An id starting with NP gives type L and any other id gives N; an id that is null
                // or shorter than two characters throws here and the call ends through the catch
                // block.
                if (tcPledgeeDpid.Substring(0, 2) == "NP")
                {
                    tcTranstype = "L";
                }
                //  Logic is we are checking if there is any record for selected date is there.If there exists
                //  then we are not allowing
                System.DateTime tdPledgedate = Convert.ToDateTime(loHoldingtable.Rows[0]["pledgedate"]);

                String lcSqlStatement;
                // The query against dual always returns one row: Cntqry is 1 when the firm has at
                // least one proxy row entered on that day with confirmed = 0 and masterap other
                // than 18, else 0. The rows this method inserts carry masterap 18, so they are not
                // counted by this check.
                lcSqlStatement = " SELECT Case When(Select count(*) from syvirio.mipldpledgeproxy where firmnumber=:firmnumber and"
                                 + " trunc(mstentrydt) =to_date(:pledgedate,'dd-MMM-yyyy') And confirmed=0 and masterap <> 18)>=1 then 1 Else 0 end as"
                                 + " Cntqry from dual";

                // The adapter is stored on loLdcommon rather than in a local, so finally can
                // dispose whichever adapter was assigned last.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlStatement, loLdcommon.gcConn);
                // BindByName makes the :firmnumber and :pledgedate placeholders bind by name
                // instead of by position in the collection.
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;

                OracleParameter @firmnumber = new OracleParameter("firmnumber", OracleDbType.Char, 10);
                OracleParameter @pledgedate = new OracleParameter("pledgedate", OracleDbType.Char, 11);
                OracleParameter @tolip_transtype = new OracleParameter("tolip_transtype", OracleDbType.Char, 4);

                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(@firmnumber).Value = loLdcommon.gcFirmnumber;
                // The date is sent as text and turned back into a date by to_date on the server,
                // where it is compared with the truncated entry date.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(@pledgedate).Value = tdPledgedate.ToString("dd-MMM-yyyy");
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(@tolip_transtype).Value = tcTranstype;

                DataTable loLdTable = new DataTable();
                loLdcommon.moDataadapter.Fill(loLdTable);

                if (loLdTable.Rows.Count > 0)
                {
                    if (Convert.ToInt16(loLdTable.Rows[0]["Cntqry"]) == 1)
                    {

                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                            loLdcommon.gcConn.Close();

                        // This refusal comes before BeginTransaction, so nothing has been written
                        // and nothing needs rolling back.
                        loLdcommon.gcErrormessage = "Unapproved Batch is already present for the day";
                        loLdTable?.Clear();
                        loHoldingtable?.Dispose();
                        @firmnumber?.Dispose(); @pledgedate?.Dispose(); @tolip_transtype?.Dispose();
                        return null;
                    }
                }

                @firmnumber?.Dispose(); @pledgedate?.Dispose(); @tolip_transtype?.Dispose();

                System.Data.DataTable loMarginTable = new System.Data.DataTable();

                // Hold the ISIN, pledge date and pledgee DP id of the last row with a positive
                // amount; a change in any one of them starts a new batch.
                String tcPrevISIN = string.Empty; String tcPrevPledgeDate = string.Empty;
                String tcPrevPledgeeDpId = string.Empty;

                // Holds the current batch number; after the loop it is the last kept row's value,
                // which the two MIPLDPLEDGE inserts bind to every row.
                long tnBatchno = 0;
                // The lists below are parallel: every list in one family gets one entry per row it
                // accepts, in the same order, because array binding sends element i of each array
                // as row i of the insert.
                List<string> loBatchnoArray = new List<string>();

                List<string> loFirmnoArray = new List<string>();
                List<string> loIsinArray = new List<string>();
                List<string> loPledgedpidArray = new List<string>();
                List<DateTime> loPledgedateArray = new List<DateTime>();
                List<double> loMarginqtyArray = new List<double>();
                List<int> loMarginqtyinddArray = new List<int>();
                List<double> loMarginamtArray = new List<double>();
                List<long> loSrnoArray = new List<long>();

                // The B lists collect rows whose marginqtyinddt is 0 and the H lists the rest;
                // each family is bound to its own MIPLDPLEDGE insert.
                List<string> loFirmnoBArray = new List<string>();
                List<string> loIsinBArray = new List<string>();
                List<string> loPledgedpidBArray = new List<string>();
                List<DateTime> loPledgedateBArray = new List<DateTime>();
                List<double> loPledgedqtyBArray = new List<double>();

                List<string> loPledgedpidBNPArray = new List<string>();

                List<string> loIsinBIArray = new List<string>();
                List<string> loIsinBNIArray = new List<string>();

                List<string> loFirmnoHArray = new List<string>();
                List<string> loIsinHArray = new List<string>();
                List<string> loPledgedpidHArray = new List<string>();
                List<string> loPledgedpidHNPArray = new List<string>();
                List<string> loIsinHNIArray = new List<string>();
                List<DateTime> loPledgedateHArray = new List<DateTime>();
                List<double> loPledgedqtyHArray = new List<double>();

                for (int lnCnt = 0; lnCnt <= loHoldingtable.Rows.Count - 1; lnCnt++)
                {
                    // Rows with zero or negative mrgnamt are skipped entirely and leave the
                    // previous-row keys untouched, so they never split a batch.
                    if (Convert.ToDouble(loHoldingtable.Rows[lnCnt]["mrgnamt"]) > 0)
                    {
                        if (!tlDirectapi)
                        {
                            // The first kept row, or any change of ISIN, pledge date or pledgee DP
                            // id, draws the next sequence value. For sorted rows (INE1, D1, DP1),
                            // (INE1, D1, DP1), (INE1, D2, DP1) two values are fetched: the first
                            // two rows share one batch and the third gets its own.
                            if (string.IsNullOrWhiteSpace(tcPrevISIN) || (tcPrevISIN != Convert.ToString(loHoldingtable.Rows[lnCnt]["isin"])
                                                                         || tcPrevPledgeDate != Convert.ToString(loHoldingtable.Rows[lnCnt]["pledgedate"]) ||
                                                                         tcPrevPledgeeDpId != Convert.ToString(loHoldingtable.Rows[lnCnt]["Pledgeedpid"])))
                            {
                                loMarginTable = new System.Data.DataTable();

                                lcSqlStatement = "Select MipogSyvirio.Sequence_srno.Nextval as batchno From dual";
                                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlStatement, loLdcommon.gcConn);
                                loLdcommon.moDataadapter.Fill(loMarginTable);

                                // A query from dual returns one row, so Rows[0] holds the newly
                                // drawn sequence value.
                                tnBatchno = Convert.ToInt64(loMarginTable.Rows[0]["batchno"]);
                            }
                        }
                        else
                        {
                            // Direct calls take each row's own srno as its batch number, so no
                            // sequence value is drawn and rows are not grouped.
                            tnBatchno = Convert.ToInt64(loHoldingtable.Rows[lnCnt]["srno"]);
                        }

                        loFirmnoArray.Add(Convert.ToString(loHoldingtable.Rows[lnCnt]["firmnumber"]));
                        loIsinArray.Add(Convert.ToString(loHoldingtable.Rows[lnCnt]["isin"]));
                        loPledgedpidArray.Add(Convert.ToString(loHoldingtable.Rows[lnCnt]["Pledgeedpid"]));
                        loPledgedateArray.Add(Convert.ToDateTime(loHoldingtable.Rows[lnCnt]["pledgedate"]));
                        loMarginqtyArray.Add(Convert.ToDouble(loHoldingtable.Rows[lnCnt]["mrgnamt"]));
                        loSrnoArray.Add(tnBatchno);

                        // loBatchnoArray receives the pledgee DP id and loIsinBArray the ISIN;
                        // they are later bound as :pledgorbpid and :pledgorclientid, so the
                        // proxy's bpid holds the DP id and both client id columns hold the ISIN.
                        loBatchnoArray.Add(Convert.ToString(loHoldingtable.Rows[lnCnt]["Pledgeedpid"]));
                        loIsinBArray.Add(Convert.ToString(loHoldingtable.Rows[lnCnt]["isin"]));

                        // Convert.ToInt16 throws for a value that is not numeric or lies outside
                        // the Int16 range; 0 sends the row to the B lists and any other value to
                        // the H lists.
                        if (Convert.ToInt16(loHoldingtable.Rows[lnCnt]["marginqtyinddt"]) == 0)
                        {
                            loFirmnoBArray.Add(Convert.ToString(loHoldingtable.Rows[lnCnt]["firmnumber"]));
                            loIsinBIArray.Add(Convert.ToString(loHoldingtable.Rows[lnCnt]["isin"]));
                            loPledgedpidBArray.Add(Convert.ToString(loHoldingtable.Rows[lnCnt]["Pledgeedpid"]));
                            loPledgedateBArray.Add(Convert.ToDateTime(loHoldingtable.Rows[lnCnt]["pledgedate"]));
                            loPledgedqtyBArray.Add(Convert.ToDouble(loHoldingtable.Rows[lnCnt]["mrgnamt"]));
                            loPledgedpidBNPArray.Add(Convert.ToString(loHoldingtable.Rows[lnCnt]["Pledgeedpid"]));
                            loIsinBNIArray.Add(Convert.ToString(loHoldingtable.Rows[lnCnt]["isin"]));

                        }
                        else
                        {
                            loFirmnoHArray.Add(Convert.ToString(loHoldingtable.Rows[lnCnt]["firmnumber"]));
                            loIsinHArray.Add(Convert.ToString(loHoldingtable.Rows[lnCnt]["isin"]));
                            loPledgedpidHArray.Add(Convert.ToString(loHoldingtable.Rows[lnCnt]["Pledgeedpid"]));
                            loPledgedateHArray.Add(Convert.ToDateTime(loHoldingtable.Rows[lnCnt]["pledgedate"]));
                            loPledgedqtyHArray.Add(Convert.ToDouble(loHoldingtable.Rows[lnCnt]["mrgnamt"]));
                            loPledgedpidHNPArray.Add(Convert.ToString(loHoldingtable.Rows[lnCnt]["Pledgeedpid"]));
                            loIsinHNIArray.Add(Convert.ToString(loHoldingtable.Rows[lnCnt]["isin"]));
                        }
                        // Updated only for kept rows, so the next comparison is always with the
                        // last row that was added.
                        tcPrevISIN = Convert.ToString(loHoldingtable.Rows[lnCnt]["isin"]);
                        tcPrevPledgeDate = Convert.ToString(loHoldingtable.Rows[lnCnt]["pledgedate"]);
                        tcPrevPledgeeDpId = Convert.ToString(loHoldingtable.Rows[lnCnt]["Pledgeedpid"]);
                    }
                }

                // These parameter objects are shared by all three inserts and receive new array
                // values before each one.
                OracleParameter loFirmParam = new OracleParameter("firmnumber", OracleDbType.Char);
                OracleParameter loDpcParam = new OracleParameter("pledgeedpid", OracleDbType.Char);
                OracleParameter loIsinParam = new OracleParameter("isin", OracleDbType.Char);
                OracleParameter loPledgorBpidParam = new OracleParameter("pledgorbpid", OracleDbType.Char);
                OracleParameter loPledgorClientParam = new OracleParameter("pledgorclientid", OracleDbType.Char);
                OracleParameter loMrgnAmtParam = new OracleParameter("mrgnamt", OracleDbType.Double);
                OracleParameter loPDateParam = new OracleParameter("pledgedate", OracleDbType.Date);
                OracleParameter loTranDtParam = new OracleParameter("transactiondate", OracleDbType.Date);
                OracleParameter loTrQtyParam = new OracleParameter("transactionqty", OracleDbType.Double);
                OracleParameter loSrnoParam = new OracleParameter("srno", OracleDbType.NChar);

                OracleParameter loTranstypeParam = new OracleParameter("tolip_transtype", OracleDbType.Varchar2);
                OracleParameter loMachineIpParam = new OracleParameter("tcMachineIP", OracleDbType.Varchar2);
                OracleParameter loEofParam = new OracleParameter("eofdate", OracleDbType.Date);
                OracleParameter loSourceParam = new OracleParameter("mtransfer_type", OracleDbType.Varchar2);
                OracleParameter loEntryDoneAtParam = new OracleParameter("tcEntryDoneAt", OracleDbType.Varchar2);

                // All three inserts run in this one transaction, so either all rows are stored or,
                // through the rollback in catch, none are.
                loOralePledgeMrgUpdateTrans = loLdcommon.gcConn.BeginTransaction();
                loOracleCmd.Transaction = loOralePledgeMrgUpdateTrans;

                // This far-future date is written to both mstapdt and toapdt of every proxy row.
                DateTime ldEof = new System.DateTime(2999, 12, 31);

                // If no row had a positive amount, every list is empty, all three inserts are
                // skipped and an empty transaction is committed, so the call still returns an
                // empty string.
                if (loFirmnoArray.Count() > 0)
                {
                    // Label stored in mtransfer_type to record how the rows arrived.
                    string tcSource = (tlDirectapi == true ? "Direct-net" : "Xml-Upload");

                    // Columns and values pair by position, so the SELECT list below must keep the
                    // same order as this column list. batchno and srno both take :srno,
                    // transactionqty takes :mrgnamt, rms_remarks takes :tcEntryDoneAt, and acctno
                    // is the eight characters of the pledgee DP id starting at position 9, counted
                    // from 1.
                    lcSqlStatement = "INSERT INTO SYVIRIO.MIPLDPLEDGEPROXY(batchno,isin,firmnumber,pledgeedpid,acctno,bpid,demtclientid,nseclientid,"
                                     + "reqtype,tolip_transtype,tolip_mrgnorpledge,machineip,tolip_rqststatus,tolip_approvalstatus,"
                                     + "masterap,mstentrydt,mstapdt,toapdt,srno,aprefno,approveby,files_mtransfer,"
                                     + "mtransfer_type,mtransfer_segment,mtype,pandikeys,count1,mrgnamt,mrgnamtinddt,"
                                     + "pendingindustry,transactiondate,transactionqty,rms_remarks) ";

                    lcSqlStatement = lcSqlStatement + " Select :srno as batchno,:isin as isin,:firmnumber as firmnumber,"
                                     + ":pledgeedpid as pledgeedpid, substr(:pledgeedpid,9,8) as acctno,:pledgorbpid as pledgorbpid,"
                                     + ":pledgorclientid as demtclientid,:pledgorclientid as nseclientid,"
                                     + " '-2' as reqtype,:tolip_transtype as tolip_transtype,1 as tolip_mrgnorpledge,"
                                     + ":tcMachineIP as tcMachineIP,0 as tolip_rqststatus,0 as tolip_approvalstatus,"
                                     + "18 as masterap,:pledgedate as mstentrydt,:eofdate as mstapdt,"
                                     + ":eofdate as toapdt,:srno as srno,0 as aprefno,'' as approveby,0 as files_mtransfer,"
                                     + ":mtransfer_type as mtransfer_type ,1 as mtransfer_segment,'' as mtype,'' as pandikeys,0 as count1,"
                                     + ":mrgnamt as mrgnamt,0 as mrgnamtinddt,0 as pendingindustry,:transactiondate as transactiondate,"
                                     + ":mrgnamt as transactionqty,:tcEntryDoneAt as tcEntryDoneAt From dual";

                    loOracleCmd.CommandType = CommandType.Text;
                    loOracleCmd.CommandText = lcSqlStatement;
                    loOracleCmd.BindByName = true;
                    // With ArrayBindCount set to n, one ExecuteNonQuery inserts n rows, taking
                    // element i of each parameter array for row i; every bound array must have
                    // exactly n elements.
                    loOracleCmd.ArrayBindCount = loFirmnoArray.Count();
                    // Drops the previous statement's bindings so that only the names used in this
                    // statement are bound and the shared parameter objects can be added again.
                    loOracleCmd.Parameters.Clear();

                    loIsinParam.Value = loIsinArray.ToArray();
                    loPDateParam.Value = loPledgedateArray.ToArray();
                    loTranDtParam.Value = loPledgedateArray.ToArray();
                    loFirmParam.Value = loFirmnoArray.ToArray();
                    loDpcParam.Value = loPledgedpidArray.ToArray();
                    loPledgorBpidParam.Value = loBatchnoArray.ToArray();
                    loPledgorClientParam.Value = loIsinBArray.ToArray();
                    loMrgnAmtParam.Value = loMarginqtyArray.ToArray();
                    loSrnoParam.Value = loSrnoArray.ToArray();

                    // Values that are the same for every row are still bound as arrays, repeated n
                    // times, because an array-bound command needs an array for every parameter.
                    loTranstypeParam.Value = Enumerable.Repeat(tcTranstype, loFirmnoArray.Count()).ToArray();
                    loMachineIpParam.Value = Enumerable.Repeat(tcMachineIP, loFirmnoArray.Count()).ToArray();
                    loEofParam.Value = Enumerable.Repeat(ldEof, loFirmnoArray.Count()).ToArray();
                    loSourceParam.Value = Enumerable.Repeat(tcSource, loFirmnoArray.Count()).ToArray();
                    loEntryDoneAtParam.Value = Enumerable.Repeat(tcEntryDoneAt, loFirmnoArray.Count()).ToArray();

                    // The order of Add does not matter because BindByName is on; :pledgedate and
                    // :transactiondate both receive the pledge dates.
                    loOracleCmd.Parameters.Add(loTranDtParam);
                    loOracleCmd.Parameters.Add(loFirmParam);
                    loOracleCmd.Parameters.Add(loIsinParam);
                    loOracleCmd.Parameters.Add(loDpcParam);
                    loOracleCmd.Parameters.Add(loPledgorBpidParam);
                    loOracleCmd.Parameters.Add(loPledgorClientParam);
                    loOracleCmd.Parameters.Add(loPDateParam);
                    loOracleCmd.Parameters.Add(loMrgnAmtParam);
                    loOracleCmd.Parameters.Add(loSrnoParam);
                    loOracleCmd.Parameters.Add(loTranstypeParam);
                    loOracleCmd.Parameters.Add(loMachineIpParam);
                    loOracleCmd.Parameters.Add(loEofParam);
                    loOracleCmd.Parameters.Add(loSourceParam);
                    loOracleCmd.Parameters.Add(loEntryDoneAtParam);

                    loOracleCmd.ExecuteNonQuery();
                }

                // Runs only when at least one kept row had marginqtyinddt 0.
                if (loFirmnoBArray.Count > 0)
                {
                    // For each bound row, this copies one record from the proxy rows that match
                    // all eight values, including the row's batch number. The batch number
                    // comes from the proxy's srno. It runs in the same transaction, so it sees the
                    // rows inserted just above.
                    lcSqlStatement = "INSERT INTO SYVIRIO.MIPLDPLEDGE (isin,firmnumber,pledgeedpid,acctno,pledgedate,recstatus,channel,batchno,rowid1)"
                                     + "SELECT DISTINCT A.isin,A.firmnumber,A.pledgeedpid,A.acctno,A.transactiondate,2 as recstatus,'P' as channel,A.srno as batchno,0 as rowid1 "
                                     + "FROM  SYVIRIO.MIPLDPLEDGEPROXY A "
                                     + "WHERE A.firmnumber = :firmnumber And A.pledgeedpid = :pledgeedpid And A.isin = :isin And A.transactiondate = :pledgedate And A.transactionqty = :transactionqty"
                                     + " And A.bpid = :pledgorbpid And A.demtclientid = :pledgorclientid And A.srno = :srno";

                    loOracleCmd.CommandType = CommandType.Text;
                    loOracleCmd.CommandText = lcSqlStatement;
                    loOracleCmd.BindByName = true;
                    // n here is the number of kept rows whose marginqtyinddt is 0.
                    loOracleCmd.ArrayBindCount = loFirmnoBArray.Count();
                    loOracleCmd.Parameters.Clear();

                    loDpcParam.Value = loPledgedpidBArray.ToArray();
                    loFirmParam.Value = loFirmnoBArray.ToArray();
                    loIsinParam.Value = loIsinBIArray.ToArray();
                    loPDateParam.Value = loPledgedateBArray.ToArray();
                    // Matched against transactionqty, which the proxy insert filled from the row's
                    // mrgnamt.
                    loTrQtyParam.Value = loPledgedqtyBArray.ToArray();
                    // These two lists hold the pledgee DP id and the ISIN, the same values written
                    // to bpid and demtclientid by the proxy insert.
                    loPledgorBpidParam.Value = loPledgedpidBNPArray.ToArray();
                    loPledgorClientParam.Value = loIsinBNIArray.ToArray();
                    // Every bound row gets the same srno, the batch number of the last row kept by
                    // the loop. With batches 101 and 102 drawn from the sequence, all rows bind
                    // 102, so only proxy rows whose srno is 102 can match.
                    loSrnoParam.Value = Enumerable.Repeat(tnBatchno, loFirmnoBArray.Count).ToArray();

                    loOracleCmd.Parameters.Add(loSrnoParam);
                    loOracleCmd.Parameters.Add(loTrQtyParam);
                    loOracleCmd.Parameters.Add(loPDateParam);
                    loOracleCmd.Parameters.Add(loFirmParam);
                    loOracleCmd.Parameters.Add(loIsinParam);
                    loOracleCmd.Parameters.Add(loDpcParam);
                    loOracleCmd.Parameters.Add(loPledgorBpidParam);
                    loOracleCmd.Parameters.Add(loPledgorClientParam);

                    loOracleCmd.ExecuteNonQuery();
                }

                // Same as the previous insert but for rows whose marginqtyinddt is not 0, writing
                // recstatus 11 and channel 'E' instead of 2 and 'P'.
                if (loFirmnoHArray.Count > 0)
                {
                    lcSqlStatement = "INSERT INTO SYVIRIO.MIPLDPLEDGE ( isin,firmnumber,pledgeedpid,acctno,pledgedate,recstatus,channel,batchno,rowid1)"
                                     + "SELECT DISTINCT A.isin,A.firmnumber,A.pledgeedpid,A.acctno,A.transactiondate,11 as recstatus,'E' as channel,A.srno as batchno,0 as rowid1 "
                                     + "FROM  SYVIRIO.MIPLDPLEDGEPROXY A  "
                                     + "WHERE A.firmnumber = :firmnumber And A.pledgeedpid = :pledgeedpid And A.isin = :isin And A.transactiondate = :pledgedate And A.transactionqty = :transactionqty "
                                     + " And A.bpid = :pledgorbpid And A.demtclientid = :pledgorclientid And A.srno = :srno";

                    loOracleCmd.CommandType = CommandType.Text;
                    loOracleCmd.CommandText = lcSqlStatement;
                    loOracleCmd.BindByName = true;
                    loOracleCmd.ArrayBindCount = loFirmnoHArray.Count();
                    loOracleCmd.Parameters.Clear();

                    loDpcParam.Value = loPledgedpidHArray.ToArray();
                    loFirmParam.Value = loFirmnoHArray.ToArray();
                    loIsinParam.Value = loIsinHArray.ToArray();
                    loPDateParam.Value = loPledgedateHArray.ToArray();
                    loTrQtyParam.Value = loPledgedqtyHArray.ToArray();
                    loPledgorBpidParam.Value = loPledgedpidHNPArray.ToArray();
                    loPledgorClientParam.Value = loIsinHNIArray.ToArray();
                    // As in the previous insert, the last batch number is repeated for every bound
                    // row.
                    loSrnoParam.Value = Enumerable.Repeat(tnBatchno, loFirmnoHArray.Count).ToArray();

                    loOracleCmd.Parameters.Add(loSrnoParam);
                    loOracleCmd.Parameters.Add(loTrQtyParam);
                    loOracleCmd.Parameters.Add(loPDateParam);
                    loOracleCmd.Parameters.Add(loFirmParam);
                    loOracleCmd.Parameters.Add(loIsinParam);
                    loOracleCmd.Parameters.Add(loDpcParam);
                    loOracleCmd.Parameters.Add(loPledgorBpidParam);
                    loOracleCmd.Parameters.Add(loPledgorClientParam);

                    loOracleCmd.ExecuteNonQuery();
                }

                // Commit makes all three inserts permanent; the empty string set next is the
                // success signal, since every failure path returns null.
                loOralePledgeMrgUpdateTrans.Commit();
                tcReturnvalue = string.Empty;
                // This disposal runs only on the success path; on failure the parameters and
                // tables are not disposed here, and finally handles only the adapter and the
                // connection.
                loFirmParam?.Dispose(); loDpcParam?.Dispose(); loIsinParam?.Dispose(); loPledgorBpidParam?.Dispose(); loPledgorClientParam?.Dispose();
                loMrgnAmtParam?.Dispose(); loTrQtyParam?.Dispose(); loPDateParam?.Dispose(); loSrnoParam?.Dispose(); loTranDtParam?.Dispose();
                loTranstypeParam?.Dispose(); loMachineIpParam?.Dispose(); loEofParam?.Dispose(); loSourceParam?.Dispose(); loEntryDoneAtParam?.Dispose();
                loHoldingtable?.Dispose(); loLdTable?.Dispose();loMarginTable?.Dispose();
                lcSqlStatement = null;
                loOralePledgeMrgUpdateTrans?.Dispose();
                loOracleCmd?.Parameters.Clear();
                loOracleCmd?.Dispose();
                loBatchnoArray?.Clear(); loFirmnoArray?.Clear(); loIsinArray?.Clear(); loPledgedpidArray?.Clear();
                loPledgedateArray?.Clear(); loMarginqtyArray?.Clear(); loMarginqtyinddArray?.Clear(); loMarginamtArray?.Clear();
                loSrnoArray?.Clear(); loFirmnoBArray?.Clear(); loIsinBArray?.Clear();
                loPledgedpidBArray?.Clear(); loPledgedateBArray?.Clear(); loPledgedqtyBArray?.Clear(); loPledgedpidBNPArray?.Clear();
                loIsinBIArray?.Clear(); loIsinBNIArray?.Clear(); loFirmnoHArray?.Clear(); loIsinHArray?.Clear(); loPledgedpidHArray?.Clear();
                loPledgedpidHNPArray?.Clear(); loIsinHNIArray?.Clear();
                loPledgedateHArray?.Clear(); loPledgedqtyHArray?.Clear();

                return tcReturnvalue;
            }
            catch (Exception ex)
            {
                // A transaction exists only if the failure came after BeginTransaction, so earlier
                // failures have nothing to roll back.
                if (loOralePledgeMrgUpdateTrans != null)
                {
                    if (loOralePledgeMrgUpdateTrans.Connection != null && loOralePledgeMrgUpdateTrans != null)
                        loOralePledgeMrgUpdateTrans.Rollback();

                }

                // The exception goes to ExceptionError together with this class's full name and
                // the method name; gcErrormessage is not set in this block.
                loLdcommon.ExceptionError(ex, MethodInfo.GetCurrentMethod().DeclaringType.FullName, MethodInfo.GetCurrentMethod().Name);

                return null;
            }
            finally
            {
                // Runs on every exit, including the early returns, so the connection passed in is
                // disposed and set to null whatever the outcome, and the caller must supply a new
                // open connection before calling again.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
