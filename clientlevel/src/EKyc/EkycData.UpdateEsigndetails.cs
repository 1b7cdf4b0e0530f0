/*
 * Updates one ekyc_client row, matched by firm, client code and document reference number, inside
 * an Oracle transaction on the connection held by the passed Cliole object. Selection 1 marks the
 * row as sent for signing with the given document ID, and any other value resets its signing
 * status fields. On success it commits and returns "OK". On failure it rolls back, logs the error
 * and returns null. In both cases the finally block disposes and nulls the shared connection and
 * data adapter, so the same Cliole object cannot run a second call on them.
 */
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.Text.RegularExpressions;

using System.Reflection;
using System.Security.Cryptography;
using System.Collections.Generic;




namespace EKyc
{
    public partial class EkycData : BLL.BllDisposable
    {
        public string UpdateEsigndetails(clientlevel.Cliole loLdcommon, int tnAngleselection, string tcDocumentID, string tcClientcode, long tnEkycDocumentrefno, string tcEsignmethod)
        {
            OracleCommand cmd;
            cmd = loLdcommon.gcConn.CreateCommand();
            // The connection must already be open, because the method never opens it and
            // BeginTransaction needs an open connection.
            OracleTransaction transaction = loLdcommon.gcConn.BeginTransaction();
            cmd.Transaction = transaction;

            try
            {
                // A value of 1 stores the document ID in IINO and stamps SIGN_REQ_DT with the
                // database time.
                if (tnAngleselection == 1)
                {
                    cmd.CommandText = "UPDATE norrino.ekyc_client " +
                                     " SET RAF = 'Y', IINO = :ll_ekycdocumentid, " +
                                     " SIGN_REQ_DT = sysdate" ;

                    cmd.CommandText += " WHERE COMPANYID =:lc_firmid " +
                                  "AND CLIENTCODE = :lc_clientcode" + " AND EKYCDOCUMENTREFNO=:ll_ekycdocumentrefno";
                }
                else
                {
                    // The reset branch blanks the signing result columns, sets REQDATE to now,
                    // nulls SIGN_REQ_DT and sets COUNT1 back to 0.
                    cmd.CommandText = "UPDATE norrino.ekyc_client " +
                                             " SET RAF = 'N', ROD10 = '', IINO='', MACHINEID='', REJECT_REASON='', TRANSACTIONID='', ERRCODE='', ERRMSG='', " +
                                             " REQDATE = sysdate, SIGN_REQ_DT = NULL, APPROVED = '',COUNT1=0 ";

                    cmd.CommandText += " WHERE COMPANYID =:lc_firmid " +
                                          "AND CLIENTCODE = :lc_clientcode" + " AND EKYCDOCUMENTREFNO=:ll_ekycdocumentrefno";
                }

                List<string> firmid = new List<string>();
                List<string> clientcode = new List<string>();
                List<string> Ekycdocid = new List<string>();
                List<long> Ekycdocrefno = new List<long>();


                firmid.Add(loLdcommon.gcFirmnumber);
                clientcode.Add(tcClientcode);
                Ekycdocid.Add(tcDocumentID);
                Ekycdocrefno.Add(tnEkycDocumentrefno);


                cmd.CommandType = CommandType.Text;
                // With binding by name, the placeholders match the parameter names, not the order
                // of the Add calls.
                cmd.BindByName = true;
                // Each bound array holds one element, so with a count of 1 the statement runs once
                // for this single row.
                cmd.ArrayBindCount = 1;
                OracleParameter pa_firmid = cmd.Parameters.Add("lc_firmid", firmid.ToArray());

                cmd.Parameters.Add("lc_clientcode", clientcode.ToArray());

                OracleParameter pa_ekycdocrefno = cmd.Parameters.Add("ll_ekycdocumentrefno", Ekycdocrefno.ToArray());
                cmd.Parameters.Add("ll_ekycdocumentid", Ekycdocid.ToArray());

                // The affected row count is not checked, so a call that matches no row still
                // commits and returns "OK".
                cmd.ExecuteNonQuery();

                transaction.Commit();
                transaction.Dispose();

                cmd.Parameters.Clear();
                cmd.Dispose();

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();


                return "OK";


            }
            catch (Exception e)
            {

                if (System.Text.RegularExpressions.Regex.IsMatch(e.StackTrace, @"line \d+"))
                {
                    int startIndex = 0;
                    var match = Regex.Match(e.StackTrace, @"line \d+");
                    startIndex = ((Match)match).Index;

                    if (startIndex > 0)
                    {
                        int line = 0; ;

                        string s = match.Value.Substring(match.Value.IndexOf(@"line", 0) + 5);
                        line = Convert.ToInt32(s);
                    }
                }
                // The rollback runs before the connection closes, so the uncommitted update is
                // discarded.
                if (transaction != null)
                    transaction.Rollback();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, gcUsercode);
                // Returning null lets the caller tell a failure apart from the "OK" result.
                return null;

            }

            finally
            {
                {
                    // This runs after both returns, so a later call with the same loLdcommon finds
                    // gcConn null.
                    loLdcommon.moDataadapter?.Dispose();
                    loLdcommon.moDataadapter = null;

                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
        }
       
    }
}
