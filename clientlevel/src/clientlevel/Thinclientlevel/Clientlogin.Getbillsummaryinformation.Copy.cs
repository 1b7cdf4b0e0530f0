/*
 * Fetches, from an Oracle database, a client's bills under the firm and branch held on the shared
 * Cliole object that no matching receipt settles, and returns them as a DataTable. The method uses
 * the connection and firm and branch codes stored on that object and binds them, with the client
 * code, as named parameters to one query. It reports results and errors through gcErrormessage and
 * returns null on failure. On every exit the object's connection and data adapter are disposed and
 * set to null, so each call needs a freshly opened connection.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Diagnostics;
using Oracle.ManagedDataAccess.Client;
using System.Reflection;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {
        public System.Data.DataTable getbillsummaryinformation(int tnAngleselection, string tcClientcode, Cliole loLdcommon)
        {
            try
            {
                // The method never opens the connection itself, so the caller must open it first;
                // the finally block still disposes it after this early return.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = "Unable to connect, kindly ask admin to check Server";
                    return null;
                }
                DataTable loSqldt = new System.Data.DataTable() { TableName = "tDivisionhead" };
                string strSql = string.Empty;
                // The branch filter is kept separate and appended to the WHERE clause below.
                string lcBranchcodefkey = " AND BM.CBRANCHCODEFKEY = :pBranchcode";
                strSql = "SELECT ";
                // When the split status is null or 0, firm number and id come from the bill;
                // otherwise they come from the joined active letter-series row for the bill's
                // branch and firm.
                strSql += "  CASE WHEN NVL(bm.nsplitstatus,0)=0 THEN bm.cfirmnumber ELSE sb.cfirmnumber  ";
                strSql += "       END CFIRMNUMBER,CASE WHEN NVL(bm.nsplitstatus,0)=0 THEN bm.cfirmid ELSE sb.cfirmid  ";
                // The amount shown is net of concession: a 1000 bill with 100 concession shows
                // 900.
                strSql += "       END CFIRMID,nbillno ,TO_CHAR(dbilldate,'DD/MM/YY') dbilldate,nbillamt-nconcessionamt nbillamt,";
                strSql += " to_char(dtrandatetime,'DD/MM/YY HH24:MI') dtrandatetime from ";
                strSql += " T_BILLMASTER BM LEFT JOIN ";
                strSql += "      (SELECT CFIRMID,CFIRMNUMBER,BA.CBRANCHCODEFKEY FROM FIRM_LETTERSERIES FL  ";
                strSql += "      INNER JOIN T_BILLADDR BA ON FL.CLETTERSERIESCODEFKEY=BA.CLETTERSERIESCODEFKEY ";
                strSql += "      WHERE NVL(CDEACTIVATE,'F')='F') SB ";
                strSql += " ON SB.CBRANCHCODEFKEY=BM.CBRANCHCODEFKEY AND SB.CFIRMID=BM.CFIRMIDFKEY";
                strSql = strSql + " WHERE BM.cfirmnumberfkey = :pFirmnumber" + lcBranchcodefkey;
                strSql = strSql + " AND BM.CCLIENTCODEFKEY = :pClientcode";
                // Drops a bill when its net amount equals any nonzero, not-deleted receipt detail
                // amount for the same client and bill number.
                strSql += " AND BM.NBILLAMT - BM.NCONCESSIONAMT   not in (SELECT TD.NAMT   FROM T_DAILYRECEIPTMASTER TM INNER join T_DAILYRECEIPTDET TD ON ";
                strSql += "   TM.CFIRMNUMBERFKEY = TD. CFIRMNUMBERFKEY AND TM.CCLIENTCODEFKEY = TD.CCLIENTCODEFKEY AND TM.CBRANCHCODEFKEY = TD.CBRANCHCODEFKEY";
                strSql += "    where td.ceditstatus <> 'D' and td.CCLIENTCODEFKEY = bm.CCLIENTCODEFKEY";
                strSql += "    AND case when td.cbillnofkey = bm.cbillnofkey then true else false end = true";
                strSql += "    AND case when td.CBILLNOFKEY = bm.cbillnofkey then true else false end = true and td.nbillamt <> 0)";
                // The second exclusion also requires the same branch; for split bills the
                // receipt's bill amount must equal cargo rent less half the branch's image charges
                // when CWITHIMAGE is 'T' (rent 500, charges 60 gives 470), else the full cargo
                // rent.
                strSql += "	AND bm.NBILLAMT - bm.NCONCESSIONAMT   not in (SELECT TD.NAMT   FROM T_DAILYRECEIPTMASTER TM INNER join T_DAILYRECEIPTDET TD ON ";
                strSql += "   TM.CFIRMNUMBERFKEY = TD. CFIRMNUMBERFKEY AND TM.CCLIENTCODEFKEY = TD.CCLIENTCODEFKEY AND TM.CBRANCHCODEFKEY = TD.CBRANCHCODEFKEY";
                strSql += "    where td.ceditstatus <> 'D' and td.CCLIENTCODEFKEY = bm.CCLIENTCODEFKEY";
                strSql += "    AND case when td.CBILLNOFKEY = bm.cbillnofkey and td.CBRANCHCODEFKEY=bm.CBRANCHCODEFKEY then true else false end = true";
                strSql += "    AND case when bm.NSPLITSTATUS=0 then true else ";
                strSql += "	case when bm.CSPLITTYPE=1 then td.nbillamt = bm.NCARGORENT-case when bm.CWITHIMAGE='T' then (select nimagecharges/2 from t_billaddr where t_billaddr.cbranchcodefkey = bm.cbranchcodefkey ";
                strSql += "    and t_billaddr.cfirmidfkey = bm.cfirmidfkey) else 0 end else td.nbillamt = bm.NCARGORENT-case when bm.CWITHIMAGE='T' then(select nimagecharges/2 from t_billaddr where t_billaddr.cbranchcodefkey = bm.cbranchcodefkey";
                strSql += "    and t_billaddr.cfirmidfkey = bm.cfirmidfkey) else 0 end end end = true";
                strSql += "	and td.nbillamt <> 0)";
                // Orders by the first selected column, the firm number, then by transaction time.
                strSql += " ORDER BY 1, DTRANDATETIME";

                loLdcommon.moDataadapter = new OracleDataAdapter(strSql, loLdcommon.gcConn);
                // Parameters bind by name, so their order here need not follow their order in the
                // SQL text.
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                // A null code is sent as DBNull, and an Oracle equality against NULL matches no
                // row, so the result is empty.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("pFirmnumber", (object)loLdcommon.gcFirmnumber ?? DBNull.Value));
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("pBranchcode", (object)loLdcommon.gcBranchcode ?? DBNull.Value));
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("pClientcode", (object)tcClientcode ?? DBNull.Value));
                loLdcommon.moDataadapter.Fill(loSqldt);
                // On success the message holds the row count.
                loLdcommon.gcErrormessage = "Rows Affected: " + loSqldt.Rows.Count.ToString();
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                strSql = null;
                // Returns a new table built from the default view.
                return loSqldt.DefaultView.ToTable();
            }
            catch (System.Exception e)
            {
                int Lnlineno = 0;

                // Tries to read a line number from the stack trace; it stays 0 when the pattern is
                // absent or starts the trace.
                if (Regex.IsMatch(e.StackTrace, @":df: line \d+"))
                {
                    if (Regex.Match(e.StackTrace, @":df: line \d+").Index > 0)
                    {
                        Lnlineno = Convert.ToInt32(e.StackTrace.Substring(e.StackTrace.IndexOf(":df: line ", 0) + 6));
                    }
                }

                loLdcommon.gcErrormessage = "Error : " + e.Message + Environment.NewLine + "Method name " + System.Reflection.MethodBase.GetCurrentMethod().Name
                     + " Line no " + Lnlineno.ToString();
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The log entry carries the firm number and the client code.
                loLdcommon.WriteToErrorLog("Client Logic", e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, tcClientcode);
                return null;

            }
            finally
            {
                // The finally block runs after every return, including the early one for a closed
                // connection.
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
