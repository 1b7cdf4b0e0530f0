/*
 * Requests a Digilocker KYC session from a remote service and keeps its tracking rows in Oracle.
 * getDigilockerKYCrequest checks the identifier, loads the Digilocker URL and credentials through
 * Ekyc.EkycData.getDigiodetails, posts a body built from looked-up fragments with Basic
 * authentication, takes ref_id from the parsed reply and runs one SQL statement inside a
 * transaction. updateDigilockerKYCrequeststatus runs a statement built from form code, identifier,
 * request id and status in its own transaction, and getDigilockerKYCrequeststatus reads the
 * matching rows into a table. All three share the caller's Cliole: gcConn must be open on entry,
 * gcErrormessage carries the outcome, and once the try block is entered the connection is disposed
 * and set to null, so every call needs a fresh open connection. EscapeSqlLiteral doubles single
 * quotes in every value spliced into SQL text.
 */
using System;
using System.Linq;
using System.Text;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using System.Data.Common;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Web;
using System.Security;
using System.Security.Cryptography;
using Microsoft.VisualBasic;
using System.Diagnostics;
using System.Net.Http;
using EncodedStrings;
namespace NewEkyc
{
    public partial class EkycData : BLL.BllDisposable
    {
        /// <summary>
        /// Returns the ref_id from the reply, or null on any failure, with the reason in
        /// gcErrormessage. tblKyc receives the parsed reply whenever it has rows. When the reply
        /// parses to no rows, tblKyc is left as the empty table created before the request and the
        /// return value is an empty string. When ref_id is blank, tblKyc still holds the reply and
        /// that blank value is returned.
        /// </summary>
        public string getDigilockerKYCrequest(clientlevel.Cliole loLdcommon, string tcIdentifier, string tcFormcode, out DataTable tblKyc)
        {
            // These checks sit outside the try, so the finally does not run and the connection is
            // closed at most, never disposed. Unlike the e-sign loader, there is no ccm bypass:
            // any 32-bit process on a 64-bit OS is refused.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(24);
                tblKyc = null;
                return null;
            }
            if (Environment.Is64BitOperatingSystem == true)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(228);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    tblKyc = null;
                    return null;
                }
            }
            // tblKyc and the command are created before the identifier check so that its failure
            // branch has something to dispose. loTransaction stays null until a ref_id is known.
            tblKyc = new DataTable();
            string strSQL = string.Empty, tcKycrequestid = string.Empty;
            string tcDigilockerurl = string.Empty, tcClientcode = string.Empty, tcValue = string.Empty;
            OracleCommand loOracleCommand = loLdcommon.gcConn.CreateCommand();
            OracleTransaction loTransaction = null;
            if ((tcIdentifier.All(Char.IsDigit) && tcIdentifier.Length != 10) || (!tcIdentifier.All(Char.IsDigit) && tcIdentifier.IndexOf("@") == 0))
            {
                // The trimmed identifier is appended directly after the text, with no separator in
                // between.
                loLdcommon.gcErrormessage = " 0EM0000101044 - " + "Wrong identifier" + tcIdentifier.Trim();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                if (tblKyc != null)
                {
                    tblKyc.Dispose();
                    tblKyc = null;
                }
                if (loTransaction != null)
                {
                    loTransaction.Dispose();
                    loTransaction = null;
                }
                if (loOracleCommand != null)
                {
                    if (loOracleCommand.Parameters != null)
                    {
                        loOracleCommand.Parameters.Clear();
                    }
                    loOracleCommand.Dispose();
                    loOracleCommand = null;
                }
                return null;
            }
            try
            {
                DataTable tbldigilocker = new DataTable();

                string slogintoken = "";
                string spartnerid = "";
                string ssecertkey = "";

                Ekyc.EkycData loekyc = new Ekyc.EkycData();

                // Success is judged by the first two characters of the gcErrormessage that this
                // call leaves behind, compared with a looked-up value. A message shorter than two
                // characters makes Substring throw, which lands in the catch below.
                tbldigilocker = loekyc.getDigiodetails(loLdcommon, false, false);

                if (loLdcommon.gcErrormessage.Substring(0, 2) == StringLookup.GetString(11542))
                {
                    // Only the first configuration row is read, and its four columns supply the
                    // URL, the token, the partner id and the secret key.
                    if (tbldigilocker.Rows.Count > 0)
                    {
                        tcDigilockerurl = Convert.ToString(tbldigilocker.Rows[0]["digilockerurl"]);
                        slogintoken = Convert.ToString(tbldigilocker.Rows[0]["digitoken"]);
                        spartnerid = Convert.ToString(tbldigilocker.Rows[0]["digiopartnrid"]);
                        ssecertkey = Convert.ToString(tbldigilocker.Rows[0]["digisecretekey"]);
                    }
                    else
                    {
                        loLdcommon.gcErrormessage = " 0EM0000101197 - No data found for digilocker";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        if (tblKyc != null)
                        {
                            tblKyc.Dispose();
                        }
                        if (tbldigilocker != null)
                        {
                            tbldigilocker.Dispose();
                        }

                        tblKyc = null;
                        tbldigilocker = null;

                        if (loTransaction != null)
                        {
                            loTransaction.Dispose();
                            loTransaction = null;
                        }
                        if (loOracleCommand != null)
                        {
                            if (loOracleCommand.Parameters != null)
                            {
                                loOracleCommand.Parameters.Clear();
                            }
                            loOracleCommand.Dispose();
                            loOracleCommand = null;
                        }
                        return null;
                    }
                }
                else
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    if (tblKyc != null)
                    {
                        tblKyc.Dispose();
                    }
                    if (tbldigilocker != null)
                    {
                        tbldigilocker.Dispose();
                    }

                    tblKyc = null;
                    tbldigilocker = null;

                    if (loTransaction != null)
                    {
                        loTransaction.Dispose();
                        loTransaction = null;
                    }
                    if (loOracleCommand != null)
                    {
                        if (loOracleCommand.Parameters != null)
                        {
                            loOracleCommand.Parameters.Clear();
                        }
                        loOracleCommand.Dispose();
                        loOracleCommand = null;
                    }
                    return null;
                }




                // Only the secret key is required here; an empty login token or partner id still
                // goes on to build the authorization header.
                if (string.IsNullOrEmpty(ssecertkey))
                {
                    loLdcommon.gcErrormessage = " 0EM0000101296 - Digilocker secret key can not be empty";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    if (tblKyc != null)
                    {
                        tblKyc.Dispose();
                    }
                    if (tbldigilocker != null)
                    {
                        tbldigilocker.Dispose();
                    }

                    tblKyc = null;
                    tbldigilocker = null;

                    if (loTransaction != null)
                    {
                        loTransaction.Dispose();
                        loTransaction = null;
                    }
                    if (loOracleCommand != null)
                    {
                        if (loOracleCommand.Parameters != null)
                        {
                            loOracleCommand.Parameters.Clear();
                        }
                        loOracleCommand.Dispose();
                        loOracleCommand = null;
                    }
                    return null;
                }

                // The Basic credential is the Base64 of the UTF-8 text "token:partnerid". For
                // example, token "t1" and partner "p1" give "dDE6cDE=".
                tcClientcode = Convert.ToBase64String(Encoding.UTF8.GetBytes(slogintoken + ":" + spartnerid));

                // The body is assembled from fixed looked-up fragments, with the identifier, the
                // form code and the secret key inserted between them unescaped. These values are
                // then encoded as UTF-8 for the request stream.
                tcValue = StringLookup.GetString(101399) + tcIdentifier + StringLookup.GetString(101450);
                tcValue += StringLookup.GetString(101457);
                tcValue = tcValue + StringLookup.GetString(101498) + tcFormcode + StringLookup.GetString(101450);
                tcValue = tcValue + StringLookup.GetString(101531) + ssecertkey + StringLookup.GetString(101450);
                tcValue += StringLookup.GetString(101566);
                tcValue += StringLookup.GetString(101619);
                tcValue += StringLookup.GetString(101664);
                tcValue += StringLookup.GetString(101707);

                byte[] data = Encoding.UTF8.GetBytes(tcValue);


                // These ServicePointManager settings are process-wide, so they also apply to every
                // other HttpWebRequest made in this AppDomain. Here TLS 1.0, 1.1 and 1.2 are all
                // allowed.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(tcDigilockerurl);
                request.ContentType = "application/json";
                request.Headers.Add("authorization", "Basic " + tcClientcode);
                request.Method = "POST";
                request.Accept = "application/json";
                // The body is written and the stream closed before the response is requested,
                // because GetResponse sends the request that was written.
                Stream requestStream = request.GetRequestStream();
                requestStream.Write(data, 0, data.Length);
                requestStream.Close();

                // Receive response
                request.KeepAlive = true;
                // A non-success HTTP status makes GetResponse throw a WebException, which goes to
                // the catch, so execution only continues past here with a successful reply.
                HttpWebResponse httpresponse = (HttpWebResponse)request.GetResponse();
                StreamReader httpresponseString = new StreamReader(httpresponse.GetResponseStream(), Encoding.UTF8);
                string httpresult = httpresponseString.ReadToEnd().ToString();
                // The reply must yield a ref_id column. Without one, the Rows[0]["ref_id"] lookup
                // below throws an ArgumentException into the catch.
                DataTable tbl = JsonStringToDataTable(httpresult, false);

                if (tbl.Rows.Count > 0)
                {
                    // tblKyc is handed the reply before ref_id is checked, so the caller sees the
                    // reply table even when no request id comes back.
                    tblKyc = tbl;
                    tcKycrequestid = Convert.ToString(tbl.Rows[0]["ref_id"]);
                    if (!string.IsNullOrWhiteSpace(tcKycrequestid))
                    {
                        loOracleCommand.CommandType = CommandType.Text;
                        // A transaction is started only once a non-blank ref_id exists, so a reply
                        // without one writes nothing to the database. The statement is committed
                        // immediately after it runs.
                        loTransaction = loLdcommon.gcConn.BeginTransaction();
                        loOracleCommand.Transaction = loTransaction;

                        strSQL = StringLookup.GetString(101829);
                        strSQL += StringLookup.GetString(101936);
                        strSQL += StringLookup.GetString(102031);
                        // The form code, identifier and ref_id are quote-doubled by
                        // EscapeSqlLiteral and placed inline between looked-up fragments. The
                        // statement carries no bind parameters.
                        strSQL = strSQL + StringLookup.GetString(102052) + EscapeSqlLiteral(tcFormcode) + StringLookup.GetString(5983) + EscapeSqlLiteral(tcIdentifier) + StringLookup.GetString(5983) + EscapeSqlLiteral(tcKycrequestid) + StringLookup.GetString(26490);

                        loOracleCommand.CommandText = strSQL;

                        loOracleCommand.CommandType = CommandType.Text;
                        loOracleCommand.BindByName = true;
                        // Because every value is inline, the parameter list is cleared and
                        // ArrayBindCount is zero, which keeps the command in single-execution
                        // mode. BindByName has nothing to bind. The affected-row count is not
                        // checked before the commit.
                        loOracleCommand.ArrayBindCount = 0;
                        loOracleCommand.Parameters.Clear();

                        int liRowAffected = loOracleCommand.ExecuteNonQuery();
                        loTransaction.Commit();
                    }
                    else
                    {
                        loLdcommon.gcErrormessage = " 0EM0000102069 - No data found to process";
                    }
                }
                else
                {
                    loLdcommon.gcErrormessage = " 0EM0000102069 - No data found to process";
                }
                // The connection is only closed at this point; the finally block then disposes it
                // and sets it to null.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                if (loTransaction != null)
                {
                    loTransaction.Dispose();
                    loTransaction = null;
                }
                if (loOracleCommand != null)
                {
                    if (loOracleCommand.Parameters != null)
                    {
                        loOracleCommand.Parameters.Clear();
                    }
                    loOracleCommand.Dispose();
                    loOracleCommand = null;
                }
                if (requestStream != null)
                {
                    requestStream.Dispose();
                }
                if (httpresponse != null)
                {
                    httpresponse.Dispose();
                }
                // The parsed reply is disposed only when it is not the same table returned through
                // tblKyc, because that table now belongs to the caller.
                if (tbl != null && tbl != tblKyc)
                {
                    tbl.Dispose();
                }
                if (tbldigilocker != null)
                {
                    tbldigilocker.Dispose();
                }

                tbl = null;
                tbldigilocker = null;

                if (httpresponseString != null)
                {
                    httpresponseString.Close();
                }
                if (httpresponseString != null)
                {
                    httpresponseString.Dispose();
                }
                httpresponseString = null;
                return tcKycrequestid;
            }
            catch (Exception err)
            {
                int liLinenumber = 0;

                if (Regex.IsMatch(err.StackTrace, @"(:line [\d]+)$"))
                {
                    if (Regex.Match(err.StackTrace, @"(:line [\d]+)$").Index > 0)
                    {
                        liLinenumber = Convert.ToInt32(Regex.Match(err.StackTrace.Substring((err.StackTrace.IndexOf(":line ", 0) + 6)), @"^[\d]+").Value);
                    }
                }
                loLdcommon.gcErrormessage = " 0EM0000042274 - " + err.Message + Environment.NewLine +
                    " 0EM0000042321 - " + MethodBase.GetCurrentMethod().Name + " 0EM0000042340 - " + liLinenumber.ToString();
                // A transaction that was never started is still null here and is skipped. The
                // rollback runs only while the transaction still reports a connection.
                if (loTransaction != null)
                {
                    if (loTransaction.Connection != null)
                    {
                        loTransaction.Rollback();
                    }
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The error is logged twice, once with the SQL text and once with the Digilocker
                // URL, so either can be traced from the log.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, err.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, strSQL);
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, err.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, tcDigilockerurl);
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Returns an empty string after the statement commits, or null on any failure with the
        /// reason in gcErrormessage. The command is created before the connection check, so every
        /// early return disposes it.
        /// </summary>
        public string updateDigilockerKYCrequeststatus(clientlevel.Cliole loLdcommon, string tcIdentifier, string tcFormcode, string tcKycrequestid, string tcStatus)
        {
            string strSQL = string.Empty;
            string tcMessage = string.Empty;

            OracleCommand loOracleCommand = loLdcommon.gcConn.CreateCommand();
            OracleTransaction loTransaction = null;

            // As in the other methods, these two checks run outside the try, so on these paths the
            // connection is neither disposed nor set to null.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(24);
                if (loTransaction != null)
                {
                    loTransaction.Dispose();
                    loTransaction = null;
                }
                if (loOracleCommand != null)
                {
                    if (loOracleCommand.Parameters != null)
                    {
                        loOracleCommand.Parameters.Clear();
                    }
                    loOracleCommand.Dispose();
                    loOracleCommand = null;
                }
                return null;
            }

            if (Environment.Is64BitOperatingSystem == true)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(228);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    if (loTransaction != null)
                    {
                        loTransaction.Dispose();
                        loTransaction = null;
                    }
                    if (loOracleCommand != null)
                    {
                        if (loOracleCommand.Parameters != null)
                        {
                            loOracleCommand.Parameters.Clear();
                        }
                        loOracleCommand.Dispose();
                        loOracleCommand = null;
                    }
                    return null;
                }
            }

            try
            {

                // The request id, the form code and the identifier must each be non-empty. The
                // status is not checked: a null status passes through EscapeSqlLiteral as null and
                // adds nothing to the SQL text.
                if (string.IsNullOrEmpty(tcKycrequestid))
                {
                    loLdcommon.gcErrormessage = " 0EM0000102138 - KYC request id can not be empty";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    if (loTransaction != null)
                    {
                        loTransaction.Dispose();
                        loTransaction = null;
                    }
                    if (loOracleCommand != null)
                    {
                        if (loOracleCommand.Parameters != null)
                        {
                            loOracleCommand.Parameters.Clear();
                        }
                        loOracleCommand.Dispose();
                        loOracleCommand = null;
                    }
                    return null;
                }

                if (string.IsNullOrEmpty(tcFormcode))
                {
                    loLdcommon.gcErrormessage = " 0EM0000102219 - Formcode can not be empty";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    if (loTransaction != null)
                    {
                        loTransaction.Dispose();
                        loTransaction = null;
                    }
                    if (loOracleCommand != null)
                    {
                        if (loOracleCommand.Parameters != null)
                        {
                            loOracleCommand.Parameters.Clear();
                        }
                        loOracleCommand.Dispose();
                        loOracleCommand = null;
                    }
                    return null;
                }

                if (string.IsNullOrEmpty(tcIdentifier))
                {
                    loLdcommon.gcErrormessage = " 0EM0000102278 - Identifier can not be empty";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    if (loTransaction != null)
                    {
                        loTransaction.Dispose();
                        loTransaction = null;
                    }
                    if (loOracleCommand != null)
                    {
                        if (loOracleCommand.Parameters != null)
                        {
                            loOracleCommand.Parameters.Clear();
                        }
                        loOracleCommand.Dispose();
                        loOracleCommand = null;
                    }
                    return null;
                }


                loOracleCommand.CommandType = CommandType.Text;
                // The transaction begins only after all inputs pass validation, so a rejected call
                // never opens one.
                loTransaction = loLdcommon.gcConn.BeginTransaction();
                loOracleCommand.Transaction = loTransaction;

                strSQL = StringLookup.GetString(102339);
                // Every value is quote-doubled before it is spliced in, so an identifier such as
                // O'Neil is written as O''Neil inside its literal.
                strSQL = strSQL + StringLookup.GetString(102416) + EscapeSqlLiteral(tcFormcode) + StringLookup.GetString(102455) + EscapeSqlLiteral(tcIdentifier) + StringLookup.GetString(102488) + EscapeSqlLiteral(tcKycrequestid) + StringLookup.GetString(102529);
                strSQL += StringLookup.GetString(102598);
                strSQL += StringLookup.GetString(102834);
                strSQL += StringLookup.GetString(102875);
                strSQL = strSQL + StringLookup.GetString(102906) + EscapeSqlLiteral(tcStatus) + StringLookup.GetString(102939);

                loOracleCommand.CommandText = strSQL;

                loOracleCommand.CommandType = CommandType.Text;
                loOracleCommand.BindByName = true;
                loOracleCommand.ArrayBindCount = 0;
                loOracleCommand.Parameters.Clear();

                // The affected-row count is not checked, so a statement that matches zero rows
                // still commits and the method returns an empty string.
                int liRowAffected = loOracleCommand.ExecuteNonQuery();

                loTransaction.Commit();



                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                if (loTransaction != null)
                {

                    loTransaction.Dispose();
                    loTransaction = null;
                }
                if (loOracleCommand != null)
                {
                    if (loOracleCommand.Parameters != null)
                    {
                        loOracleCommand.Parameters.Clear();
                    }
                    loOracleCommand.Dispose();
                    loOracleCommand = null;
                }
                return tcMessage;
            }
            catch (Exception err)
            {
                int liLinenumber = 0;

                if (Regex.IsMatch(err.StackTrace, @"(:line [\d]+)$"))
                {
                    if (Regex.Match(err.StackTrace, @"(:line [\d]+)$").Index > 0)
                    {
                        liLinenumber = Convert.ToInt32(Regex.Match(err.StackTrace.Substring((err.StackTrace.IndexOf(":line ", 0) + 6)), @"^[\d]+").Value);
                    }
                }
                loLdcommon.gcErrormessage = " 0EM0000042274 - " + err.Message + Environment.NewLine +
                    " 0EM0000042321 - " + MethodBase.GetCurrentMethod().Name + " 0EM0000042340 - " + liLinenumber.ToString();
                // The rollback is attempted only while the transaction exists and is still
                // attached to a connection. Before BeginTransaction it is null, and the rollback
                // is skipped.
                if (loTransaction != null && loTransaction.Connection != null)
                {
                    loTransaction.Rollback();
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, err.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, strSQL);
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }

        }
        /// <summary>
        /// Returns the matching rows, with gcErrormessage set to a looked-up prefix followed by the
        /// row count. It returns null when nothing matches or when the query fails. The caller owns
        /// and disposes the returned table.
        /// </summary>
        public DataTable getDigilockerKYCrequeststatus(clientlevel.Cliole loLdcommon, string tcIdentifier, string tcFormcode, string tcKycrequestid, string tcStatus)
        {
            string strSQL = string.Empty;

            // These two checks sit outside the try, so on these paths the connection is not
            // disposed.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(24);
                return null;
            }

            if (Environment.Is64BitOperatingSystem == true)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(228);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }
            try
            {

                strSQL = StringLookup.GetString(102996);
                strSQL += StringLookup.GetString(103099);
                // The form code is padded to 10 characters with trailing spaces before escaping,
                // so "AB" is matched as "AB" plus eight spaces, and longer codes are left
                // unchanged. A null form code makes PadRight throw into the catch.
                strSQL = strSQL + StringLookup.GetString(103226) + EscapeSqlLiteral(tcFormcode.PadRight(10, ' ')) + StringLookup.GetString(893);
                strSQL = strSQL + StringLookup.GetString(103307) + EscapeSqlLiteral(tcIdentifier) + StringLookup.GetString(893);
                strSQL = strSQL + StringLookup.GetString(103394) + EscapeSqlLiteral(tcKycrequestid) + StringLookup.GetString(893);

                // The adapter is stored in moDataadapter so the finally block can dispose it along
                // with the connection.
                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(strSQL, loLdcommon.gcConn);

                DataTable tblKycRequest = new DataTable();
                int liRowaffected = loLdcommon.moDataadapter.Fill(tblKycRequest);
                // An empty result disposes the table and returns null, so a caller never receives
                // an empty table from this method.
                if (tblKycRequest.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "0EM0000103483 - No data found to process";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    if (tblKycRequest != null)
                    {
                        tblKycRequest.Dispose();
                    }
                    tblKycRequest = null;
                    return null;
                }
                // On success gcErrormessage carries the row count after the looked-up prefix
                // rather than an error. The connection is closed here and disposed in the finally.
                loLdcommon.gcErrormessage = StringLookup.GetString(6065) + Convert.ToString(tblKycRequest.Rows.Count);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                strSQL = null;
                return tblKycRequest;
            }
            catch (Exception err)
            {
                int liLinenumber = 0;

                // As in the other catch blocks, only a trace that ends in ":line N" yields a line
                // number. It comes from the first ":line " in the trace, and otherwise the number
                // stays 0.
                if (Regex.IsMatch(err.StackTrace, @"(:line [\d]+)$"))
                {
                    if (Regex.Match(err.StackTrace, @"(:line [\d]+)$").Index > 0)
                    {
                        liLinenumber = Convert.ToInt32(Regex.Match(err.StackTrace.Substring((err.StackTrace.IndexOf(":line ", 0) + 6)), @"^[\d]+").Value);
                    }
                }
                loLdcommon.gcErrormessage = " 0EM0000042274 - " + err.Message + Environment.NewLine +
                    " 0EM0000042321 - " + MethodBase.GetCurrentMethod().Name + " 0EM0000042340 - " + liLinenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, err.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, strSQL);
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside one quoted Oracle literal. For
        /// example, "D'Souza" becomes "D''Souza". A null input returns null, and concatenating null
        /// adds nothing to the SQL text.
        /// </summary>
        private static string EscapeSqlLiteral(string tcValue)
        {
            return tcValue == null ? null : tcValue.Replace("'", "''");
        }
    }
}
