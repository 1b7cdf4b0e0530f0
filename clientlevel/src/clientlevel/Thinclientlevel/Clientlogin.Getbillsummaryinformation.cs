/*
 * Loads one client's bills that still have a positive balance, for the firm and branch held in the
 * shared Cliole object, into a DataTable with branch and zone names joined in. The caller must
 * supply an open connection in gcConn; the method closes and disposes it, and disposes the adapter
 * it stores in moDataadapter, on every exit path. A null return means failure, and a table means
 * success.
 */
namespace clientlevel.Thinclientlevel
{
    #region   NameSpaces
    using Oracle.ManagedDataAccess.Client;
    using System;
    using System.Data;
    #endregion

    public partial class Clientlogin : BLL.BllDisposable
    {

        public DataTable getbillsummaryinformation(int tnAngleselection, string tcClientcode, Cliole loLdcommon)
        {
            try
            {
                // Even on this early return the finally block still disposes and clears gcConn.
                if( loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }

                DataTable loDt = new DataTable() {TableName = "summaryinformation" };
                string lcBranchcondition = " and x.xBranchcode = :branchcode";
                string lcSqlCommand = "select x.xBillCode,x.xbillyear,x.xBillmonth,to_char(x.xBillDate,'mon-yy') as xBillperiod,x.xMachineno,B.xbranchname as xBranchcode,x.xCategorycode,";
                lcSqlCommand = lcSqlCommand + "x.xBillamt,x.xBalancewithinpaymentperiod,x.xBalanceafterpaymentperiod,x.xDuedate,x.xZonecode,C.xzonename ";
                lcSqlCommand = lcSqlCommand + "from tblbills x ";
                lcSqlCommand = lcSqlCommand + "left outer join tblbranches B  on X.xMachineno = B.xmachineno ";
                lcSqlCommand = lcSqlCommand + "left outer join tblzones C  on x.xZonecode = C.xzonecode ";
                lcSqlCommand = lcSqlCommand + "where x.xFirmnumber = :firmnumber" + lcBranchcondition;
                lcSqlCommand = lcSqlCommand + " and x.xClientcode = :clientcode ";
                lcSqlCommand = lcSqlCommand + "and (x.xBalanceafterpaymentperiod > 0 OR x.xBalancewithinpaymentperiod > 0) ";
                lcSqlCommand = lcSqlCommand + "and x.xrecordtype='B' and x.xBillcode <> 'XX' and x.xBillcode <> 'YY' ";
                // These branch and zone status tests sit in the WHERE clause, so bills with no
                // matching branch or zone row are dropped despite the outer joins.
                lcSqlCommand = lcSqlCommand + "and (b.xstatus = 'Y' or b.xstatus = 'X') and c.xstatus = 'Y' ";
                lcSqlCommand = lcSqlCommand + "order by xBillDate Desc  ";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlCommand, loLdcommon.gcConn);
                // Binding by name lets the placeholders be matched by name rather than by the
                // order they were added.
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                // A null code is sent as DBNull, and an equality test against NULL matches no row,
                // so the table comes back empty.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("firmnumber", (object)loLdcommon.gcFirmnumber ?? DBNull.Value);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("branchcode", (object)loLdcommon.gcBranchcode ?? DBNull.Value);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("clientcode", (object)tcClientcode ?? DBNull.Value);
                loLdcommon.moDataadapter.Fill(loDt);
                // On success the message field holds a row-count status, such as "Number of
                // Records retrieved is 3".
                loLdcommon.gcErrormessage = "Number of Records retrieved is " + loDt.Rows.Count.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                lcSqlCommand = null;
                return loDt.DefaultView.ToTable();

            }
            catch (Exception ex)
            {
                // Callers can tell failure from an empty result only by the null return.
                loLdcommon.ExceptionError(ex , "getbillsummaryinformation" , "billsummary request");
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;

                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;

            }
        }


    }
}
