/*
 * Loads demat delivery request status rows into a DataTable for the firm number held on the shared
 * Cliole object, an end date and a client filter. It first checks that the connection is open and
 * that the process is 64-bit. It then runs a parameterized select over
 * USP_DEMATDELIVERYREQUESTSTATUS and reports the outcome through gcErrormessage. Because of the
 * finally block, every call disposes the connection and nulls it, so each call needs a freshly
 * opened connection.
 */
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;


namespace clientlevel.Thinclientlevel
{
	public partial class Clientlogin : BLL.BllDisposable
	{

        public DataTable getDematdelrequeststatus(int tnAngleselection, System.DateTime tdEnddate, Cliole loLdcommon, string tcClientfilter)
        {
            string lcSql = string.Empty;
            try
            {
                // Returning here still runs the finally block, so the connection is disposed and
                // nulled on this path too.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }
                // A 32-bit process on a 64-bit OS is refused with Not64BitProcessMessage, and null
                // is returned.
                if (System.Environment.Is64BitOperatingSystem == true &&
                System.Environment.Is64BitProcess == false)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    return null;

                }
                lcSql = string.Empty;

                lcSql += " SELECT";
                lcSql += " BBORIGID,";
                lcSql += " ORIGDPID,";
                lcSql += " CLIENTCODE,";
                lcSql += " CLIENTNAME,";
                lcSql += " DELREQUESTDATE,";
                lcSql += " DELREQUESTQUANTITY,";
                lcSql += " TOTALBILLAMT,";
                lcSql += " FOLIOID,";
                lcSql += " DELREQUESTNO,";
                lcSql += " BBID,";
                lcSql += " BBENTRYTYPE,";
                lcSql += " BBENTRYSTATUS,";
                lcSql += " STATUSDESCRIPTION,";
                lcSql += " DEMATREQUESTNO,";
                lcSql += " CLIENTBBNO,";
                lcSql += " CLIENTLOGIN,";
                lcSql += " FIRMCODE,";
                lcSql += " FIRMLOGIN,";
                lcSql += " ERRORCODE,";
                lcSql += " REASONCODE,";
                lcSql += " SCRIPID,";
                lcSql += " ISIN,";
                lcSql += " CERTIFICATENO,";
                lcSql += " DEMATREQUESTQTY,";
                lcSql += " ACPTQTY,";
                lcSql += " RJCTQTY,";
                lcSql += " CONQTY,";
                lcSql += " ISINDESCRIPTION";
                // Only firm, date and filter are bound; the last two function arguments are fixed
                // at 0 and an empty string literal.
                lcSql += " FROM USP_DEMATDELIVERYREQUESTSTATUS(";
                lcSql += ":tcFirmnumber,";
                lcSql += ":tcEnddate,";
                lcSql += ":tcClientfilter,";
                lcSql += " 0,";
                lcSql += "'')";
                OracleCommand loCmd = new OracleCommand(lcSql, loLdcommon.gcConn);
                // BindByName matches parameters to the :name placeholders instead of by position.
                loCmd.BindByName = true;
                // A null firm number or client filter is sent as DBNull.
                loCmd.Parameters.Add("tcFirmnumber", (object)loLdcommon.gcFirmnumber ?? DBNull.Value);
                // The date is sent as yyyyMMdd text, so any time of day is dropped.
                loCmd.Parameters.Add("tcEnddate", tdEnddate.ToString("yyyyMMdd"));
                loCmd.Parameters.Add("tcClientfilter", (object)tcClientfilter ?? DBNull.Value);
                loLdcommon.moDataadapter = new OracleDataAdapter(loCmd);
                DataTable loDt = new DataTable();
                loLdcommon.moDataadapter.Fill(loDt);

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();
                lcSql = null;
                // On success gcErrormessage carries the row count, such as "Data Found : 0" for an
                // empty table, which is different from the null returned on failure.
                loLdcommon.gcErrormessage = "Data Found : " + loDt.Rows.Count;
                return loDt;
            }
            catch (Exception loEx)
            {
                // Any exception is handed to ExceptionError for reporting, and the caller gets
                // null.
                loLdcommon.ExceptionError(loEx, "getDematdelrequeststatus", " )");
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;

            }
        }

	}
}
