/*
 * Clears pledged-margin bookkeeping rows for a client, and looks up the client's application-log
 * history. The update first resolves the client's UCC code and ISIN to a registration number in
 * TRANSETT. Then, inside one transaction, it deletes unsent, unconfirmed rows from
 * eptoutwardmargin. On a full-quantity sale it also deletes matching epceaseorders rows. Both
 * public methods share the caller's Cliole object: they read gcConn, gcFirmnumber and gcBranchcode
 * from it and report through gcErrormessage. In their finally blocks both dispose moDataadapter
 * and gcConn and set them to null, so each call needs a freshly opened connection.
 */
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {
      
        /// <summary>
        /// Returns "Processed Successfully" when the transaction commits. Otherwise it returns
        /// null, with the reason left in loLdcommon.gcErrormessage or passed to ExceptionError.
        /// </summary>
        public string UpdatePoatoMarginPledgestatus(
          Cliole loLdcommon,
          string tcPledgeeDpcode,
          string tcPledgeeDpid,
          string tcIsincode,
          string tcPrfnumber,
          string tcPsnnumber,
          int tnOrderStatus,
          bool tlNsdlcdsl,
          double tnQuantity,
          string tcUcccode,
          DateTime tdExecutiondate,
          string tcPledgordpid,
          string tcPledgordpcode,
          int tnPledgestatus)
        {
            // Declared outside the try so the catch block can roll back once a transaction has
            // been started.
            OracleTransaction loTra = null;
            OracleCommand loCommand = loLdcommon.gcConn.CreateCommand();
            try
            {
                // A 32-bit process on a 64-bit OS is refused before any query runs. The finally
                // block still disposes the connection on this early return.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }

                string lcSql = string.Empty;
                // The join with MULTIISIN only confirms that the ISIN is set up for the firm. The
                // value used later is n_sebiuccno from the first row. No row means the UCC code is
                // unknown for this firm, and the method stops before any delete.
                lcSql += "SELECT t.c_drown_d,t.c_drown_f,t.c_drown_l,t.ex_cm_l,t.ex_cow_l,t.ex_cr_l,t.ex_crs_l,t.ex_ord_l,t.ex_sendnsdl_l,t.nbrokapp_c,t.n_sebiuccno FROM TRANSETT t," +
                    " MULTIISIN si WHERE si.fm_c=T.fm_c AND t.fm_c=:firmno AND si.isin_c=:isincode AND t.ucc_c=:ucccode ";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                OracleParameter oraclefirmparafirm = new OracleParameter("firmno", OracleDbType.Char, 10);
                OracleParameter oraclefirmparapan = new OracleParameter("ucccode", OracleDbType.Char, 10);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(oraclefirmparafirm).Value = loLdcommon.gcFirmnumber;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(oraclefirmparapan).Value = tcUcccode;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("isincode", tcIsincode);
                DataTable DtUcc11 = new DataTable();
                loLdcommon.moDataadapter.Fill(DtUcc11);
                if (DtUcc11.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "UCC Code " + tcUcccode + " is not mapped for this firm....";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    DtUcc11?.Dispose(); oraclefirmparafirm?.Dispose(); oraclefirmparapan?.Dispose();
                    return null;
                }
                // Later statements filter eptoutwardmargin and epceaseorders by this number, not
                // by the UCC code passed in.
                string lcsebiuccno = Convert.ToString(DtUcc11.Rows[0]["n_sebiuccno"]);
                // Clearing detaches oraclefirmparafirm from this command, and the same object is
                // added again to the next query at 89.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Clear();
                bool llfullquantitysale = false;
                // A full-quantity sale is order status 0 with pledge status 6. For example, (0, 6)
                // gives true, while (0, 5) or (1, 6) gives false.
                if (tnOrderStatus == 0 && tnPledgestatus == 6)
                {
                    llfullquantitysale = true;
                }
                // Both delete statements below run while this transaction is open, so they commit
                // together at 164 or are rolled back together in the catch.
                loTra = loLdcommon.gcConn.BeginTransaction();
                DataTable DtOutwardmargin = new DataTable();
                // Selects unconfirmed outward-margin rows for this PRF number, registration number
                // and ISIN executed on or before the execution date. The rows are read only to
                // decide whether the delete below runs.
                lcSql = " select fm_c,dpm_dpid,ex_cm_l,ex_cow_l,ex_cr_l,ex_crs_l,ex_ord_l,ex_sendnsdl_l,b_ordsdpcode FROM eptoutwardmargin" +
                    " WHERE fm_c=:firmno and d_ordsexecution <= to_date(:executiondate,'dd/mm/yyyy') and c_prfnumber=:prfnumber" +
                    " and n_sebiuccno=:sebiccno and c_isincode=:isincode and ex_confirm_l = 0 ";//23-JAN-23
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                OracleParameter oraclefirmparadate = new OracleParameter("executiondate", OracleDbType.Char, 10);
                OracleParameter oraclefirmparaprfno = new OracleParameter("prfnumber", OracleDbType.Char);
                OracleParameter oraclefirmparapccode = new OracleParameter("sebiccno", OracleDbType.Char, 10);
                OracleParameter oraclefirmparisin = new OracleParameter("isincode", OracleDbType.Char);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(oraclefirmparafirm).Value = loLdcommon.gcFirmnumber;
                // The date is bound as text and parsed back by to_date with 'dd/mm/yyyy'. For
                // example, 5 March 2024 becomes "05/03/2024".
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(oraclefirmparadate).Value = tdExecutiondate.ToString("dd/MM/yyy");
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(oraclefirmparaprfno).Value = tcPrfnumber;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(oraclefirmparapccode).Value = lcsebiuccno;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(oraclefirmparisin).Value = tcIsincode;
                int lnOutwardmarginfill= loLdcommon.moDataadapter.Fill(DtOutwardmargin);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Clear();
                // Only the first returned row's ex_sendnsdl_l is checked. If it is "0", rows not
                // yet sent are deleted. If that row is already sent, or there are no rows, nothing
                // is deleted here.
                if (DtOutwardmargin.Rows.Count != 0)
                {
                    if (Convert.ToString(DtOutwardmargin.Rows[0]["ex_sendnsdl_l"]).Trim() == "0")
                    {
                        // On a full-quantity sale only rows whose n_ordsqty is at most tnQuantity
                        // are removed. For example, with tnQuantity 100, a row of 80 goes but a
                        // row of 120 stays.
                        if (llfullquantitysale)
                        {
                            lcSql = " delete eptoutwardmargin where fm_c=:firmno" +
                                " and d_ordsexecution <= to_date(:executiondate,'dd/mm/yyyy') and c_prfnumber=:prfnumber" +
                                " and n_sebiuccno=:sebiccno" +
                                " and c_isincode=:isincode and ex_confirm_l = 0 " +
                                " and n_ordsqty<=:quantity and ex_sendnsdl_l = 0 " +
                                " and c_matchtransno is null and l_manual=0 ";
                        }
                        else
                        {
                            // Without a full sale, every matching unsent row is removed whatever
                            // its quantity. Both variants spare rows that are already matched
                            // (c_matchtransno set) or manual (l_manual not 0).
                            lcSql = " delete eptoutwardmargin where fm_c=:firmno" +
                                " and d_ordsexecution <= to_date(:executiondate,'dd/mm/yyyy') and c_prfnumber=:prfnumber" +
                                " and n_sebiuccno=:sebiccno" +
                                " and c_isincode=:isincode and ex_confirm_l = 0 " +
                                " and ex_sendnsdl_l=0" + //23-AUG-21
                                " and c_matchtransno is null and l_manual=0 ";
                        }
                        // loCommand is reused for the second delete, so its parameters are cleared
                        // after each execution.
                        loCommand.CommandType = System.Data.CommandType.Text;
                        loCommand.CommandText = lcSql;
                        loCommand.BindByName = true;
                        loCommand.Parameters.Add("firmno", loLdcommon.gcFirmnumber);
                        loCommand.Parameters.Add("executiondate", tdExecutiondate.ToString("dd/MM/yyy"));
                        loCommand.Parameters.Add("prfnumber", tcPrfnumber);
                        loCommand.Parameters.Add("quantity", tnQuantity);
                        loCommand.Parameters.Add("sebiccno", lcsebiuccno);
                        loCommand.Parameters.Add("isincode", tcIsincode);
                        loCommand.Parameters.Add("pledgordpcode", tcPledgeeDpcode);
                        loCommand.Parameters.Add("pledgordpid", tcPledgeeDpid);
                        loCommand.ArrayBindCount = 0;
                        loCommand.ExecuteNonQuery();
                        loCommand.Parameters.Clear();
                    }
                }
                if (llfullquantitysale == true)
                {
                    // Removes cease-order rows for form '7', table 'J' only when the linked order
                    // either has n_ordstatus 2 in cmporders or has n_ordstatus 1 in eptcorders
                    // with d_orderved differing from d_ordsexecution.
                    lcSql = " delete epceaseorders where fm_c=:firmno and d_ordsexecution<=to_date(:executiondate,'dd/mm/yyyy')" +
                        " and n_sebiuccno=:sebiccno and c_isincode=:isincode" +//23-JAN-23
                        " and c_prfnumber=:prfnumber and c_psnnumber=:psnnumber" +
                        " and c_activeform='7' and c_activetable='J' " +
                        " and (exists (select n_cmporderid from cmporders where fm_c=:firmno and cmporders.n_cmporderid=epceaseorders.n_orderid and n_ordstatus=2) or exists " +
                        " (select n_cmporderid from eptcorders where fm_c=:firmno and eptcorders.n_cmporderid=epceaseorders.n_orderid and n_ordstatus=1 and (d_orderved <> d_ordsexecution" +
                        " )))";
                }
                else
                {
                    // With an empty command text, the ExecuteNonQuery at 161 is skipped, so no
                    // statement runs on this path.
                    lcSql = "";
                }
                loCommand.CommandType = System.Data.CommandType.Text;
                loCommand.CommandText = lcSql;
                loCommand.BindByName = true;
                loCommand.Parameters.Add("firmno", loLdcommon.gcFirmnumber);
                loCommand.Parameters.Add("executiondate", tdExecutiondate.ToString("dd/MM/yyy"));
                loCommand.Parameters.Add("quantity", tnQuantity);
                loCommand.Parameters.Add("sebiccno", lcsebiuccno);
                loCommand.Parameters.Add("isincode", tcIsincode);
                loCommand.Parameters.Add("prfnumber", tcPrfnumber);
                loCommand.Parameters.Add("psnnumber", tcPsnnumber);
                loCommand.ArrayBindCount = 0;
                if (llfullquantitysale)
                {
                    loCommand.ExecuteNonQuery();
                }
                loCommand.Parameters.Clear();
                // Reached on both paths. When nothing was deleted, the commit simply ends an empty
                // transaction.
                loTra.Commit();
                if (loCommand != null)
                {
                    loCommand.Parameters.Clear();
                    loCommand?.Dispose();
                }
                loTra?.Dispose();
                DtUcc11?.Dispose();
                DtOutwardmargin?.Dispose();
                oraclefirmparafirm?.Dispose();
                oraclefirmparapan?.Dispose();
                oraclefirmparadate?.Dispose();
                oraclefirmparaprfno?.Dispose();
                oraclefirmparapccode?.Dispose();
                oraclefirmparisin?.Dispose();
                // Parameters and tables are disposed only on this success path. Error paths rely
                // on the finally block, which covers only the adapter and the connection.
                return "Processed Successfully";
            }
            catch (Exception loError)
            {
                // loTra is still null if the failure happened before BeginTransaction, such as in
                // the UCC lookup, and then there is nothing to roll back.
                if (loTra != null)
                {
                    if (loTra.Connection != null)
                    {
                        if (loTra != null)
                        {
                            loTra.Rollback();
                        }
                    }
                }
                // The caller sees only null. Details go through ExceptionError, tagged with this
                // method's name.
                loLdcommon.ExceptionError(loError, "", "ClsClientLogin.UpdatePoatoMarginPledgestatus");
                return null;
            }
            finally
            {
                // Runs after every return, including the early ones, so loLdcommon never keeps its
                // adapter or connection after this call.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Returns the log rows as a DataTable, or null when the connection is not open, the
        /// process is 32-bit on a 64-bit OS, or the query throws.
        /// </summary>
        public DataTable getRealfamilydetails(int tnAngleselection, int tnDatasessionid, Cliole loLdcommon, string tcClientcode)
        {
            string tcSelectQry = string.Empty;
            try
            {
                // Here the connection check comes before the 64-bit check, so a closed connection
                // reports ConnectionClosedMessage even in a 32-bit process.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
                string lcwhereclause = "";
                lcwhereclause = "";
                // Selection 1 lists every log row for application '004000' for this firm and
                // client. Any other value narrows the rows to the caller's branch.
                if (tnAngleselection == 1)
                {
                    
                    tcSelectQry = tcSelectQry + "SELECT APPL_NAME,ACCT_NO||'/'||APPL_NAME REFERENCE1,UCI_ID REFERENCE2,DESCRIPTION" +
                    " REFERENCE3,UPDT_TIMESTAMP FROM RSLASPP_CLT_APP_LOG_VW WHERE bp_id=:firmno and ACCT_NO = :clientcode " +
                    "  AND RSLASPP_CLT_APP_LOG_VW.APPL_ID='004000'" + "  " +
                    lcwhereclause + "  ";
                }
                else
                {
                    // The NOT EXISTS subquery drops the client entirely once any log row for that
                    // client and branch reaches stage 7, sub-stage 1. In that case an empty table
                    // is returned.
                    tcSelectQry = tcSelectQry + "Select ACCT_NO||'/'||APPL_NAME REFERENCE1,UCI_ID REFERENCE2,DESCRIPTION REFERENCE3,UPDT_TIMESTAMP,STAGE_ID,SUB_STAGE_ID from RSLASPP_CLT_APP_LOG_VW" +
                    " WHERE bp_id=:firmno and ACCT_NO =:clientcode" +
                    "  " + lcwhereclause +
                    "  AND RSLASPP_CLT_APP_LOG_VW.APPL_ID='004000' AND RSLASPP_CLT_APP_LOG_VW.APP_BP_ID = :branchcode " +
                    " AND Not  Exists (Select 'x' from RSLASPP_CLT_APP_LOG_VW where ACCT_NO =:clientcode" +
                    "  AND APP_BP_ID = :branchcode" +
                    "  AND RSLASPP_CLT_APP_LOG_VW.APPL_ID='004000' and STAGE_ID = 7 and SUB_STAGE_ID = 1) ";
                }

                loLdcommon.moDataadapter = new OracleDataAdapter(tcSelectQry, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                OracleParameter oraclefirmparafirm = new OracleParameter("firmno", OracleDbType.Char, 10);
                OracleParameter oraclefirmparacode = new OracleParameter("clientcode", OracleDbType.Char, 10);
                OracleParameter oraclefirmparabrcode = new OracleParameter("branchcode", OracleDbType.Char, 4);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(oraclefirmparafirm).Value = loLdcommon.gcFirmnumber;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(oraclefirmparacode).Value = tcClientcode;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(oraclefirmparabrcode).Value = loLdcommon.gcBranchcode;
                DataTable lodt = new DataTable();
                // All three parameters are bound on both paths, and BindByName matches each by its
                // name in the query text.
                var lnFill = loLdcommon.moDataadapter.Fill(lodt);
                oraclefirmparafirm?.Dispose();
                oraclefirmparacode?.Dispose();
                oraclefirmparabrcode?.Dispose();
                // gcErrormessage is set even on success, carrying the row count. For example,
                // three rows give "ErrorSqlQuery : 3", which callers can read to tell an empty
                // result from a failure, which returns null.
                loLdcommon.gcErrormessage = "ErrorSqlQuery : " + Convert.ToString(lodt.Rows.Count);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                tcSelectQry = null;
                return lodt;
            }
            catch (Exception loError)
            {
                // On failure the prefix "ErrorSqlQuery : " is passed to ExceptionError with this
                // method's tag, and null is returned.
                loLdcommon.ExceptionError(loError, "ErrorSqlQuery : ", "ClsClientLogin.Realfamily");
                return null;
            }
            finally
            {
                // As in the update method, the connection is disposed and set to null here, so the
                // caller must open a new one before the next call.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
