/*
 * Provides four operations on KYC requests. Two read and update a DigiLocker-named status table in
 * Oracle, and two call an external HTTP endpoint using client credentials. Every method takes a
 * Cliole that carries the shared Oracle connection (gcConn), the data adapter (moDataadapter) and
 * the error text (gcErrormessage), and each first checks that the connection is open and that a
 * 64-bit OS is not running a 32-bit process. Failures return null, leave the reason in
 * gcErrormessage and, for caught exceptions, log through WriteToErrorLog. The two database methods
 * dispose and null gcConn in their finally blocks, so each call needs a newly opened connection.
 * The two HTTP methods read the endpoint URL and credentials through
 * EKyc.EkycData.getDigiodetails, which reports success by setting gcErrormessage to text starting
 * with "OK".
 */
using clientlevel;
using EKyc;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess.Types;
using System.Text;
using System.Text.RegularExpressions;
using System.Net.Http;
using System.Data.SqlClient;
using System.Reflection;
using System.Net.Security;
using System.Security;
using System.Web.Script.Serialization;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Linq.Expressions;
using System.Linq;
using Microsoft.VisualBasic;

namespace NewEkyc
{
    public partial class EkycData : BLL.BllDisposable
    {
        /// <summary>
        /// Sets the status of one KYC request row and stamps its header row, both inside one Oracle
        /// transaction. On success it returns lcPldigiV3, which is still string.Empty, and on
        /// failure it returns null, so callers can tell the two apart by null.
        /// </summary>
        public string updateDigilockerKYCrequeststatus(Cliole loLdcommon, string tcIdentifier, string tcFormcode, string tcKycrequestid, string tcStatus)
        {
            string lcSqlcmd = string.Empty;
            string lcPldigiV3 = string.Empty;
            // ----------------------------------------------------
            OracleCommand loCommand = loLdcommon.gcConn.CreateCommand();
            OracleTransaction myTran = null;
            // This return and the bitness return below happen before the try block, so the finally
            // block does not run and gcConn is not disposed on these paths.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                myTran?.Dispose();
                loCommand?.Parameters.Clear();
                loCommand?.Dispose();
                return null;
            }
            // A 32-bit process on a 64-bit OS is rejected. A 32-bit OS passes this check
            // regardless of process bitness.
            if ((System.Environment.Is64BitOperatingSystem) && (!Environment.Is64BitProcess))
            {
                loLdcommon.gcErrormessage = Not64BitProcessMessage;
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                myTran?.Dispose();
                loCommand?.Parameters.Clear();
                loCommand?.Dispose();
                return null;
            }
            try
            {
                // ---------------------
                if (string.IsNullOrEmpty(tcKycrequestid))
                {
                    loLdcommon.gcErrormessage = "Kycrequest is required field.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    myTran?.Dispose();
                    myTran = null;
                    loCommand?.Parameters.Clear();
                    loCommand?.Dispose();
                    loCommand = null;
                    return null;
                }
                else if (string.IsNullOrEmpty(tcFormcode))
                {
                    loLdcommon.gcErrormessage = "Formcode is required field.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    myTran?.Dispose();
                    myTran = null;
                    loCommand?.Parameters.Clear();
                    loCommand?.Dispose();
                    loCommand = null;
                    return null;
                }
                else if (string.IsNullOrEmpty(tcIdentifier))
                {
                    loLdcommon.gcErrormessage = "Identifier is required field.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    myTran?.Dispose();
                    myTran = null;
                    loCommand?.Parameters.Clear();
                    loCommand?.Dispose();
                    loCommand = null;
                    return null;
                }
                // ---------------------
                loCommand.CommandType = CommandType.Text;
                //Start transaction
                myTran = loLdcommon.gcConn.BeginTransaction();
                loCommand.Transaction = myTran;
                // ---------------------
                List<string> gcParamListh_data_hdr01formcode = new List<string>();
                List<string> tcParamValueh_data_hdr01identifier = new List<string>();
                List<string> tcParamValueh_data_hdr01kycrequestid = new List<string>();
                List<string> tcParamValueh_data_hdr01kyre_stat = new List<string>();
                gcParamListh_data_hdr01formcode.Add(tcFormcode.PadRight(10, ' '));
                tcParamValueh_data_hdr01identifier.Add(tcIdentifier);
                tcParamValueh_data_hdr01kycrequestid.Add(tcKycrequestid);
                tcParamValueh_data_hdr01kyre_stat.Add(tcStatus);
                // Both updates sit in one anonymous PL/SQL block, so they run in one round trip
                // under the same transaction. The header update runs whether or not the status
                // update matched any row.
                lcSqlcmd = "begin ";
                lcSqlcmd += "update digilockerkycrequeststatus10 ";
                lcSqlcmd += " set kyre_stat = :tcParamValueh_data_hdr01kyre_stat, ";
                lcSqlcmd += " kyre_modf_tms = systimestamp ";//systimestamp
                lcSqlcmd += " where identifier = :tcParamValueh_data_hdr01identifier ";
                lcSqlcmd += " and formcode = :gcParamListh_data_hdr01formcode ";
                lcSqlcmd += " and kycrequestid = :tcParamValueh_data_hdr01kycrequestid; ";
                //---------------------------
                lcSqlcmd += "update h_data_hdr01 set digitalv3timestamp = systimestamp ";
                lcSqlcmd += " where formcode = :gcParamListh_data_hdr01formcode ";
                lcSqlcmd += " and identifier = :tcParamValueh_data_hdr01identifier;";
                //---------------------------
                lcSqlcmd += " end; ";
                // ---------------------
                loCommand.CommandText = lcSqlcmd;
                loCommand.CommandType = CommandType.Text;
                // Binding by name is required because formcode and identifier appear twice in the
                // block and in a different order from the Add calls. Without it, parameters would
                // bind by position.
                loCommand.BindByName = true;
                loCommand.ArrayBindCount = 1;
                loCommand.Parameters.Clear();
                // ---------------------
                loCommand.Parameters.Add("gcParamListh_data_hdr01formcode", gcParamListh_data_hdr01formcode.ToArray());
                OracleParameter loParamIdentifier = loCommand.Parameters.Add("tcParamValueh_data_hdr01identifier", tcParamValueh_data_hdr01identifier.ToArray());
                OracleParameter loParamKycrequestid = loCommand.Parameters.Add("tcParamValueh_data_hdr01kycrequestid", tcParamValueh_data_hdr01kycrequestid.ToArray());
                OracleParameter loParamKyreStat = loCommand.Parameters.Add("tcParamValueh_data_hdr01kyre_stat", tcParamValueh_data_hdr01kyre_stat.ToArray());
                // ---------------------
                loCommand.ExecuteNonQuery();
                // ---------------------
                myTran.Commit();
                // ---------------------
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // After this cleanup the finally block still disposes the adapter and the
                // connection.
                myTran?.Dispose();
                myTran = null;
                loCommand?.Parameters.Clear();
                loCommand?.Dispose();
                loCommand = null;
                // ---------------------
                return lcPldigiV3;
            }
            // ----------------------------------------------------
            catch (Exception ex)
            {
                int lnLinenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, @":line \d+$"))
                {
                    if (Regex.Match(ex.StackTrace, @":line \d+$").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "Message :" + ex.Message + Environment.NewLine + "StackTrace :" + MethodBase.GetCurrentMethod().Name + " Line : " + lnLinenumber;

                // After a commit the transaction's Connection is null, so this check skips the
                // rollback when the exception came after Commit, for example during cleanup.
                if (myTran.Connection != null)
                    myTran.Rollback();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The SQL text built so far is logged alongside the message, which helps tell a
                // validation-stage failure (empty text) from an execution failure.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlcmd);
                return null;
            }
            // ----------------------------------------------------
            finally
            {
                // This runs on every path inside try, including the validation returns. Because
                // gcConn is set to null here, any later call on this Cliole needs a new open
                // connection assigned first.
                if (loLdcommon.moDataadapter != null)
                {
                    loLdcommon.moDataadapter.Dispose();
                    loLdcommon.moDataadapter = null;
                }
                if (loLdcommon.gcConn != null)
                {
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
            // ----------------------------------------------------
        }
        /// <summary>
        /// Returns every column of the status rows that match identifier, formcode and request id.
        /// It returns null with "Invalid Status" when nothing matches, and null after logging when
        /// an exception occurs.
        /// </summary>
        public DataTable getDigilockerKYCrequeststatus(Cliole loLdcommon, string tcIdentifier, string tcFormcode, string tcKycrequestid, string tcStatus)
        {
            string lcSqlcmd = string.Empty;
            // -----------------------
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            // -----------------------
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }
            try
            {
                // ---------------------
                lcSqlcmd = "select * from digilockerkycrequeststatus10 ";
                lcSqlcmd += " where identifier = :tcIdentifier ";
                lcSqlcmd += " and formcode = :tcFormcode ";
                lcSqlcmd += " and kycrequestid = :tcKycrequestid ";
                // -----------------------
                OracleCommand loCommand = loLdcommon.gcConn.CreateCommand();
                loCommand.CommandText = lcSqlcmd;
                loCommand.BindByName = true;
                // A null identifier or request id is bound as DBNull. In SQL, "= NULL" never
                // matches, so such a call ends in the zero-row "Invalid Status" path. A null
                // tcFormcode instead throws at PadRight and is handled by the catch.
                loCommand.Parameters.Add("tcIdentifier", (object)tcIdentifier ?? DBNull.Value);
                loCommand.Parameters.Add("tcFormcode", tcFormcode.PadRight(10, ' '));
                loCommand.Parameters.Add("tcKycrequestid", (object)tcKycrequestid ?? DBNull.Value);
                // The adapter is stored on Cliole so that the finally block disposes it on every
                // path.
                loLdcommon.moDataadapter = new OracleDataAdapter(loCommand);
                DataTable rs = new DataTable();
                int limaxrecords = loLdcommon.moDataadapter.Fill(rs);
                // ----------------------------------------------------
                if (rs.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "Invalid Status";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    rs?.Dispose();
                    rs = null;
                    return null;
                }
                else
                {
                    loLdcommon.gcErrormessage = "Kycidstatus Count =" + Convert.ToString(rs.Rows.Count);
                }
                // ---------------------
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                lcSqlcmd = null;
                // The filled table is handed to the caller undisposed, so the caller owns it.
                return rs;
            }
            // ----------------------------------------------------
            catch (Exception ex)
            {
                int lnLinenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, @":line \d+$"))
                {
                    if (Regex.Match(ex.StackTrace, @":line \d+$").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "Message :" + ex.Message + Environment.NewLine + "StackTrace :" + MethodBase.GetCurrentMethod().Name + " Line : " + lnLinenumber;
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlcmd);
                return null;
            }
            // ----------------------------------------------------
            finally
            {
                if (loLdcommon.moDataadapter != null)
                {
                    loLdcommon.moDataadapter.Dispose();
                    loLdcommon.moDataadapter = null;
                }
                if (loLdcommon.gcConn != null)
                {
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
            // ----------------------------------------------------
        }
        /// <summary>
        /// Requests a new access token for an existing KYC request using a client_credentials
        /// grant. It returns the first row's access_token, or an empty string if the parsed
        /// response has no rows, and null on failure. There is no finally block, so gcConn is
        /// closed only on the failure paths shown and is not disposed by this method.
        /// </summary>
        public string getRegenerateToken(Cliole loLdcommon, string tcIdentifier, string tcKycrequestID)
        {
            string lcResponse = string.Empty;
            string lcToken = string.Empty;
            // -----------------------
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            // -----------------------
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }
            try
            {
                // ---------------------------------
                DataTable rsResults = new DataTable();
                string lcIDurl = string.Empty;
                string lcclient_id = string.Empty;
                string lcclient_secret = string.Empty;
                string lccredentails = string.Empty;
                string lcbase64ConvertedString = string.Empty;
                // ---------------------------------
                rsResults = new EKyc.EkycData().getDigiodetails(loLdcommon, false, false);
                if (loLdcommon.gcErrormessage.Substring(0, 2) == "OK")
                {
                    if (rsResults.Rows.Count > 0)
                    {
                        // Only the first row is used. It supplies the token endpoint (t_url) and
                        // the client id and secret.
                        lcIDurl = Convert.ToString(rsResults.Rows[0]["t_url"]);
                        lcclient_id = Convert.ToString(rsResults.Rows[0]["t_client_id"]);
                        lcclient_secret = Convert.ToString(rsResults.Rows[0]["t_client_sec"]);
                    }
                    else
                    {
                        // A successful lookup with no rows is reported as "Invalid Group ID.".
                        // When the lookup itself fails, the else branch below returns null and
                        // keeps whatever message getDigiodetails set.
                        loLdcommon.gcErrormessage = "Invalid Group ID.";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        rsResults?.Dispose();
                        rsResults = null;
                        return null;
                    }
                }
                else
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    rsResults?.Dispose();
                    rsResults = null;
                    return null;
                }
                // ---------------------------------------------
                string data = string.Empty;
                // ---------------------------------------------
                lccredentails = lcclient_id + ":" + lcclient_secret;
                lcbase64ConvertedString = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(lccredentails));
                // The form body asks for a regenerate-type token linked to the given KYC request
                // id, which is inserted as is.
                data = "redirect_uri=" + "your.domain/redirect&type=regenerate" + "&associated_kycrequest=" + tcKycrequestID + "&grant_type=client_credentials";//redirect uri to givern by user;

                byte[] dataStream = System.Text.Encoding.UTF8.GetBytes(data);
                // These ServicePointManager settings are process-wide, so they also apply to every
                // later request made by the process.
                System.Net.ServicePointManager.Expect100Continue = true;
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls13 | SecurityProtocolType.Tls12;

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(lcIDurl);
                request.ContentType = "application/x-www-form-urlencoded";
                request.Headers.Add("Authorization", "Basic " + lcbase64ConvertedString);
                request.Method = "POST";
                request.Accept = "application/x-www-form-urlencoded";

                // The body must be written and the stream closed before GetResponse. With
                // HttpWebRequest, a non-success HTTP status raises a WebException, which ends in
                // the catch and returns null.
                Stream newStream = request.GetRequestStream();
                newStream.Write(dataStream, 0, dataStream.Length);
                newStream.Close();
                request.KeepAlive = true;

                var response = (HttpWebResponse)request.GetResponse();
                // ---------------------------------------------
                StreamReader streamReader = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8);
                string result = streamReader.ReadToEnd();
                // The response JSON is turned into a table. If the first row has no access_token
                // column, the DataRow indexer throws ArgumentException, which is handled by the
                // catch.
                DataTable Items = JsonStringToDataTable(result, false);
                if (Items.Rows.Count > 0)
                {
                    lcToken = Convert.ToString(Items.Rows[0]["access_token"]);
                }
                // ---------------------------------------------
                rsResults?.Rows.Clear();
                rsResults?.Dispose();
                rsResults = null;
                Items?.Rows.Clear();
                Items?.Dispose();
                Items = null;
                streamReader?.Close();
                streamReader?.Dispose();
                response?.Close();
                response?.Dispose();
                newStream?.Close();
                newStream?.Dispose();
                // ---------------------------------------------
                return lcToken;
            }
            // ----------------------------------------------------
            catch (Exception ex)
            {
                // This uses the same stack-trace line extraction as the other methods. An empty
                // string is logged as the context because no SQL text exists here.
                int lnLinenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, @":line \d+$"))
                {
                    if (Regex.Match(ex.StackTrace, @":line \d+$").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "Message :" + ex.Message + Environment.NewLine + "StackTrace :" + MethodBase.GetCurrentMethod().Name + " Line : " + lnLinenumber;
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return null;
            }
        }
        /// <summary>
        /// Fetches the fields of one KYC request from the KYC endpoint and returns the parsed JSON
        /// as a DataTable that the caller owns. It returns null on any failure. As with
        /// getRegenerateToken, there is no finally block, so gcConn is not disposed here.
        /// </summary>
        public DataTable getKYCrequestresponse(Cliole loLdcommon, string tcIdentifier, string tcKycrequestID)
        {
            string lcResponse = string.Empty;
            string lcIDurl = string.Empty;
            string lcURL = string.Empty;
            string lcToken = string.Empty;
            string lcclient_id = string.Empty;
            string lcclient_secret = string.Empty;
            // -----------------------
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            // -----------------------
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }
            try
            {
                // ---------------------
                DataTable rsResults = new DataTable();
                string lccredentails = string.Empty;
                string lcbase64ConvertedString = string.Empty;
                EKyc.EkycData obj = new EKyc.EkycData();
                // The second argument is true only when gcFirmnumber is null, empty or whitespace,
                // so this lookup can differ from the one in getRegenerateToken, which passes
                // false.
                rsResults = obj.getDigiodetails(loLdcommon, string.IsNullOrWhiteSpace(loLdcommon.gcFirmnumber), false);
                // ----------------------------------------------------
                if (loLdcommon.gcErrormessage.Substring(0, 2) == "OK")
                {
                    if (rsResults.Rows.Count > 0)
                    {

                        // This reads t_kyc_url rather than the token URL t_url, together with the
                        // same client id and secret columns.
                        lcURL = Convert.ToString(rsResults.Rows[0]["t_kyc_url"]);
                        lcclient_id = Convert.ToString(rsResults.Rows[0]["t_client_id"]);
                        lcclient_secret = Convert.ToString(rsResults.Rows[0]["t_client_sec"]);
                    }
                    else
                    {
                        loLdcommon.gcErrormessage = "Invalid Group ID.";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        rsResults?.Dispose();
                        rsResults = null;
                        return null;
                    }
                }
                else
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    rsResults?.Dispose();
                    rsResults = null;
                    return null;
                }
                // ------------------------
                if (string.IsNullOrEmpty(lcURL))
                {
                    loLdcommon.gcErrormessage = "Url is getting blank.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    rsResults?.Dispose();
                    rsResults = null;
                    return null;
                }
                // ---------------------
                lcIDurl = lcURL + tcKycrequestID + "?response=fields";
                // ---------------------------------------------
                lccredentails = lcclient_id + ":" + lcclient_secret;
                lcbase64ConvertedString = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(lccredentails));
                // ---------------------------------------------
                byte[] dataStream = System.Text.Encoding.UTF8.GetBytes(lcResponse);
                System.Net.ServicePointManager.Expect100Continue = true;
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls13 | SecurityProtocolType.Tls12;
                // ---------------------------------------------
                HttpWebRequest _request = (HttpWebRequest)WebRequest.Create(lcIDurl);
                _request.ContentType = "application/x-www-form-urlencoded";
                _request.Headers.Add("Authorization", "Basic " + lcbase64ConvertedString);
                _request.Method = "POST";
                _request.Accept = "application/x-www-form-urlencoded";
                _request.KeepAlive = true;
                // ---------------------------------------------
                var response = (HttpWebResponse)_request.GetResponse();
                // ---------------------------------------------
                StreamReader streamReader = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8);
                string result = streamReader.ReadToEnd();
                // The second argument is true here, while getRegenerateToken passes false for its
                // token response.
                DataTable Items = JsonStringToDataTable(result, true);
                // ---------------------------------------------
                streamReader?.Close();
                streamReader?.Dispose();
                streamReader = null;
                response?.Close();
                response?.Dispose();
                response = null;
                rsResults?.Rows.Clear();
                rsResults?.Dispose();
                rsResults = null;
                // ---------------------------------------------
                return Items;
            }
            // ----------------------------------------------------
            catch (Exception ex)
            {
                // This uses the same extraction as the other catch blocks: a line number only when
                // the trace ends in ":line N", otherwise 0.
                int lnLinenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, @":line \d+$"))
                {
                    if (Regex.Match(ex.StackTrace, @":line \d+$").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "Message :" + ex.Message + Environment.NewLine + "StackTrace :" + MethodBase.GetCurrentMethod().Name + " Line : " + lnLinenumber;
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The logged context is the request URL followed by lcResponse and lcToken, each
                // separated by a newline.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcIDurl + "\n" + lcResponse + "\n" + lcToken);
                return null;
            }
        }
    }
}
