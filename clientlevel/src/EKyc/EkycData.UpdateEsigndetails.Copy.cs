/*
 * Records an e-sign document link for a client by inserting one row inside an Oracle transaction
 * on the connection held by the passed-in Cliole object. The selector picks one of two tables that
 * share the same four parameter names. Success commits and returns "GOOD"; any exception rolls
 * back, writes to the error log and returns null. Either way, the finally block disposes and nulls
 * the shared connection and data adapter, so the caller needs a new connection before the next
 * database call.
 */
using System;
using System.Security.Cryptography;
using Oracle.ManagedDataAccess.Client;
using System.Data.OleDb;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;




namespace Ekyc
{
    public class EkycData : BLL.BllDisposable
    {
        /// <summary>
        /// The connection must already be open, because BeginTransaction runs before the try block.
        /// The data adapter must be non-null, because finally disposes it without a check.
        /// </summary>
        public string UpdateEsigndetails(clientlevel.Cliole loLdcommon, int tnAngleselection, string tcDocumentID, string tcClientcode, long tnEkycDocumentrefno, string tcEsignmethod)
        {
            OracleCommand loOledbcmdupdate = loLdcommon.gcConn.CreateCommand();
            OracleTransaction loTrans;
            loTrans = loLdcommon.gcConn.BeginTransaction();
            loOledbcmdupdate.Transaction= loTrans;

            try
            {
                // A selector of exactly 1 writes to CLIENT_EKYC_DLTLK. Any other value, such as 0
                // or 2, writes to CLIENT_EKYC_HSM.
                if (tnAngleselection == 1)
                {
                    loOledbcmdupdate.CommandText = " INSERT INTO CLIENT_EKYC_DLTLK (CDLTLK_FIRMNAME, CDLTLK_CLIENTCODE, CDLTLK_CLIENTDIGIPARTNERID, "+
                                                 " CDLTLK_DOCUMENT_ID ) VALUES ( :firmnumber, :clientcode, :documentrefno, :documentid)";
                }
                else
                {
                    loOledbcmdupdate.CommandText = "INSERT INTO CLIENT_EKYC_HSM (CHSME_FIRMNAME, CHSME_CLIENTCODE, CHSME_CLIENTREQUESTID, "+
                        "CHSME_DOCUMENT_ID ) VALUES (:firmnumber, :clientcode, :documentrefno, :documentid)";  
                }
                // A null firm number, client code or document ID is sent as DBNull, so the column
                // is stored as NULL.
                loOledbcmdupdate.Parameters.Add(new OracleParameter("firmnumber", (object)loLdcommon.gcFirmnumber ?? DBNull.Value));
                loOledbcmdupdate.Parameters.Add(new OracleParameter("clientcode", (object)tcClientcode ?? DBNull.Value));
                loOledbcmdupdate.Parameters.Add(new OracleParameter("documentrefno", tnEkycDocumentrefno));
                loOledbcmdupdate.Parameters.Add(new OracleParameter("documentid", (object)tcDocumentID ?? DBNull.Value));
                loOledbcmdupdate.CommandType = CommandType.Text;
                // Parameters are matched by name rather than by position, and ArrayBindCount 0
                // keeps this a single-row insert.
                loOledbcmdupdate.BindByName = true;
                loOledbcmdupdate.ArrayBindCount = 0;
                loOledbcmdupdate.ExecuteNonQuery();
                loTrans.Commit();
                if (!(loTrans == null))
                {
                    loTrans.Dispose();
                }

                loTrans = null;
                loOledbcmdupdate?.Parameters?.Clear();
                loOledbcmdupdate?.Dispose();
                loOledbcmdupdate = null;
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return "GOOD";
            }
            catch (Exception ex)
            {
                if (Regex.IsMatch(ex.StackTrace, ":line "))
                {
                    if (Regex.Match(ex.StackTrace, ":line ").Index > 0)
                    {
                        int lnLinenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                // loTrans is null only after the commit path has disposed it, so a transaction
                // that was already committed is never rolled back.
                if (!(loTrans == null))
                {
                    loTrans.Rollback();
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "C#");
                return null;
            }
            finally
            {
                // This cleanup also runs after a successful return.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
