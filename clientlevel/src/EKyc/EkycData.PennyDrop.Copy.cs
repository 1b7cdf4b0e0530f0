/*
 * Runs a bank-account check for an account number and IFSC code, using one of two routes chosen
 * from active settings rows, and records a successful result in an Oracle table. The first method
 * reads those settings rows and picks the route. It then either calls a sibling provider method or
 * posts a form request with Basic authentication to a URL taken from firm settings. Both methods
 * need the caller's open connection in loLdcommon.gcConn, report problems through
 * loLdcommon.gcErrormessage, and dispose the connection and adapter before returning. The second
 * method returns the stored call-count rows for an account and IFSC pair.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Net;
using clientlevel;
using Oracle.ManagedDataAccess.Client;
using System.Text;
using System.Web;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using static bdlayer.clienterrdisplay;

namespace Ekyc
{
    public partial class EkycData : BLL.BllDisposable
    {
        
        /// <summary>
        /// Returns the parsed provider table, or null with gcErrormessage set. The table is
        /// returned even when its status is not a success, so callers must inspect its rows.
        /// tcChantranid is filled only on the first route; otherwise it stays empty. Every exit
        /// inside the try reaches the finally block, which disposes gcConn and sets it to null, so
        /// each call needs a fresh connection.
        /// </summary>
        public DataTable getbankresponce(Cliole loLdcommon, string tcBankacnumber, string tcIFSCcode, string tcClientname, string tcMachineIP,out string tcChantranid,bool tbIgnorefirm = false, bool tlCalledfromccm = false,string tcAccessFrom="9 ")
        {
           
            string lcSqlcmd = string.Empty;
            string lcPayload = string.Empty;
            string lcencoded = string.Empty;
            string lcurl = string.Empty;
            bool lcEkycpending = true;
            tcChantranid = string.Empty;
            // The command is created before the state check, so gcConn must not be null on entry.
            OracleCommand loLdcmd = loLdcommon.gcConn.CreateCommand();

            OracleTransaction loTratrans = null;
            // This return and the architecture returns below are outside the try, so the finally
            // block does not run and neither the connection nor the adapter is disposed there.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionStateNotOpen;
                return null;
            }

            // A 32-bit process on a 64-bit OS is refused unless tlCalledfromccm is true; in that
            // case the call carries on as normal.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    if (!tlCalledfromccm)
                    {
                        loLdcommon.gcErrormessage = OracleArchitectureissuemsg;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        { loLdcommon.gcConn.Close(); }
                        return null;
                    }
                  
                }
            }


            try
            {
                // Null and empty values are both rejected. Whitespace-only values pass this check
                // and go on to the provider.
                if (string.IsNullOrEmpty(tcBankacnumber))
                {
                    loLdcommon.gcErrormessage ="Bank Account number required.Please pass correct bank account number ";
                    
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    { loLdcommon.gcConn.Close(); }
                    return null;
                }

                if (string.IsNullOrEmpty(tcIFSCcode))
                { 
                    loLdcommon.gcErrormessage = "IFSC code required.Please pass correct IFSC code ";

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    { loLdcommon.gcConn.Close(); }
                    return null;
                }


                DataTable loldsServer = new DataTable();

                DataTable loldsJson = new DataTable();

                string lcauthtoken = string.Empty;
                string lcPasswd = string.Empty;

                // The filter requires clz_p_penny_mock <> 'Y'; the loop below matches mvt_parameter
                // against "ekycsalt" and "EKYCSTDSOURCE", so which provider is chosen
                // depends entirely on what those rows hold; the mvt_parameter list names only
                // 'ekycsalt' and 'ekycapspasschar'.
                lcSqlcmd = "SELECT clz_p_penny_mock , mvt_parameter , mvt_value  from storaecmst where mvt_parameter in('ekycsalt','ekycapspasschar') and clz_p_penny_mock <> 'Y' and CLZ_P_ACTIVE='Y'";

                // The adapter is stored on loLdcommon so that the finally block can dispose it
                // whatever path is taken.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
                int NoOfRec = loLdcommon.moDataadapter.Fill(loldsServer);

                string lcResultstatus, lcResultmessage, lcResultref, lcResponsejson;

                // With zero matching rows this block is skipped, lcEkycpending stays true, and the
                // call takes the firm-settings HTTP route.
                if (loldsServer!=null)
                {
                    if (loldsServer.Rows.Count>0)
                    {
                        string lcFetch = "";
                        string lcFetchresouce = "";
                        // When a parameter appears on more than one row, the last row read sets
                        // the value.
                        for (int lnCounter = 0; lnCounter<=loldsServer.Rows.Count -1;lnCounter++ )
                        {
                            if(Convert.ToString(loldsServer.Rows[lnCounter]["mvt_parameter"])=="ekycsalt")
                            {
                                lcFetch = Convert.ToString(loldsServer.Rows[lnCounter]["mvt_value"]);
                            }
                            else if(Convert.ToString(loldsServer.Rows[lnCounter]["mvt_parameter"])=="EKYCSTDSOURCE")
                            {
                                lcFetchresouce = Convert.ToString(loldsServer.Rows[lnCounter]["mvt_value"]);
                            }
                        }

                        // lcFetch must equal "N" or the one other literal accepted here. An active
                        // row set with no "ekycsalt" row leaves lcFetch empty, which fails this
                        // check and returns the error.
                        if(lcFetch!="N")
                        {
                            if(lcFetch!="NSDL")
                            {
                                loLdcommon.gcErrormessage = "Your STD Input Source is type not mocked:-" + lcFetch;
                                if (loLdcommon.gcConn.State == ConnectionState.Open)
                                { loLdcommon.gcConn.Close(); }
                                loldsServer?.Dispose();
                                loldsServer = null;
                                loldsJson?.Dispose();
                                loldsJson = null;
                                return null;
                            }
                        }

                        // The first route is chosen only for the two exact pairs. For example,
                        // lcFetch "N" with an empty lcFetchresouce leaves lcEkycpending true, so
                        // the HTTP route runs.
                        if ((lcFetch == "N" && lcFetchresouce == "N") || (lcFetch == "NSDL" && lcFetchresouce == "AAA"))
                        {
                            lcEkycpending = false;
                        }
                    }
                }


                lcResultstatus = string.Empty;
                lcResultmessage = string.Empty;
                lcResultref = string.Empty;
                lcResponsejson = string.Empty;


                // The transaction opens before either provider call, so it stays open across the
                // network round trip. The only statement it covers is the insert below.
                loTratrans = loLdcommon.gcConn.BeginTransaction();
                loLdcmd.Transaction = loTratrans;

                if (!lcEkycpending)
                {

                    // The same connection and ccm flag are passed on. The out parameter is how
                    // tcChantranid gets its value.
                    loldsJson = getNSDLpennydropresonse(loLdcommon, tcBankacnumber, tcIFSCcode, tcClientname, tcMachineIP, out  tcChantranid, tlCalledfromccm);
                    if (loldsJson != null)
                    {
                        if (loldsJson.Rows.Count>0)
                        {
                            // The status is read only when bool_code equals "TRUE", ignoring case.
                            // A missing column makes the row indexer throw, which sends control to
                            // the catch block.
                            if(Convert.ToString(loldsJson.Rows[0]["bool_code"]).ToUpper()=="TRUE")
                            {
                                lcResultstatus = Convert.ToString(loldsJson.Rows[0]["result_headerrow"]);
                                lcResultmessage = Convert.ToString(loldsJson.Rows[0]["result_jsonRow"]);
                                // On this route the stored reference is the current local date in
                                // dd-MMM-yyyy form, not a provider transaction id.
                                lcResultref = DateTime.Now.ToString("dd-MMM-yyyy");
                                lcResponsejson = Convert.ToString(loldsJson.Rows[0]["response_json"]);
                            }
                        }
                    }

                }
                else
                {
                    // loldsServer now holds the firm settings table instead of the parameter rows.
                    // Only its first row supplies the URL, the API key and the password.
                    loldsServer = getDigiodetails(loLdcommon, tbIgnorefirm, false);
                    if (loldsServer != null && loldsServer.Rows.Count > 0)
                    {
                        lcurl = Convert.ToString(loldsServer.Rows[0]["clz_p_ekyc_url"]);
                        lcauthtoken = Convert.ToString(loldsServer.Rows[0]["CLZ_P_PANDESCRIPTION"]);
                        lcPasswd = Convert.ToString(loldsServer.Rows[0]["CLZ_P_TAN_PASSWORD"]);

                        // Each of the three settings must be non-empty. Each failure closes the
                        // connection, frees both tables and returns null with its own message.
                        if (String.IsNullOrEmpty(lcurl))
                        {
                            loLdcommon.gcErrormessage = "Please contact TELVOVAN :Ekyc URL  not found in firmmst ";
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            { loLdcommon.gcConn.Close(); }
                            loldsServer?.Dispose();
                            loldsServer = null;
                            loldsJson?.Dispose();
                            loldsJson = null;
                            return null;
                        }

                        if (String.IsNullOrEmpty(lcauthtoken))
                        {
                            loLdcommon.gcErrormessage = "Please contact TELVOVAN :APi key not found in storecmst ";
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            { loLdcommon.gcConn.Close(); }
                            loldsServer?.Dispose();
                            loldsServer = null;
                            loldsJson?.Dispose();
                            loldsJson = null;
                            return null;
                        }

                        if (String.IsNullOrEmpty(lcPasswd))
                        {
                            loLdcommon.gcErrormessage = "Please contact TELVOVAN PUM: ";
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            { loLdcommon.gcConn.Close(); }
                            loldsServer?.Dispose();
                            loldsServer = null;
                            loldsJson?.Dispose();
                            loldsJson = null;
                            return null;
                        }
                    }
                    else
                    {
                        loLdcommon.gcErrormessage = "Please contact TELVOVAN , we did not find appropaite licenkey in setup table ";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        { loLdcommon.gcConn.Close(); }
                        loldsServer?.Dispose();
                        loldsServer = null;
                        loldsJson?.Dispose();
                        loldsJson = null;
                        return null;
                    }
                   
                    // Builds the HTTP Basic credential as base64 of "key:password". For example,
                    // key "a" with password "b" gives "a:b", which encodes to "YTpi".
                    lcencoded = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(lcauthtoken + ":" + lcPasswd));


                    // The values are concatenated without URL encoding. For example, account 123
                    // with IFSC ABCD0000001 gives
                    // "BankAccountNo=123&IfscCode=ABCD0000001&Category=BANK".
                    lcPayload = "BankAccountNo=" + tcBankacnumber + "&IfscCode=" + tcIFSCcode + "&Category=BANK";

                    byte[] data = Encoding.UTF8.GetBytes(lcPayload);

                    // These ServicePointManager settings apply to the whole process, not only to
                    // this request.
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;


                    HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(lcurl);
                    httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                    httpWebRequest.Headers.Add("Authorization", "Basic " + lcencoded);
                    httpWebRequest.Method = "POST";
                    httpWebRequest.Accept = "application/x-www-form-urlencoded";

                    // The body must be written and the stream closed before GetResponse sends the
                    // request.
                    Stream stream = httpWebRequest.GetRequestStream();
                    stream.Write(data, 0, data.Length);
                    stream.Close();
                    stream?.Dispose();
                    httpWebRequest.KeepAlive = true;

                    // GetResponse throws WebException for error HTTP statuses, so those end in the
                    // catch block and return null.
                    HttpWebResponse loHttpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    var streamReader = new StreamReader(loHttpResponse.GetResponseStream(), Encoding.UTF8);

                    string responseText = streamReader.ReadToEnd().ToString();



                    // The first row must contain the columns result_status, result_message,
                    // result_transaction_id and response_json. A missing column throws into the
                    // catch block.
                    loldsJson = JsonStringToDataTable(responseText);
                    if (loldsJson != null)
                    {
                        if (loldsJson.Rows.Count > 0)
                        {
                            // Only "SUCCESS", in any case, fills the result variables. Any other
                            // status leaves lcResultstatus empty, so nothing is inserted.
                            if (Convert.ToString(loldsJson.Rows[0]["result_status"]).ToUpper() == "SUCCESS")
                            {
                                lcResultstatus = Convert.ToString(loldsJson.Rows[0]["result_status"]);
                                lcResultmessage = Convert.ToString(loldsJson.Rows[0]["result_message"]);
                                lcResultref = Convert.ToString(loldsJson.Rows[0]["result_transaction_id"]);
                                lcResponsejson = Convert.ToString(loldsJson.Rows[0]["response_json"]);
                            }
                        }
                    }


                    if (loHttpResponse != null) { loHttpResponse.Dispose(); }
                    if (streamReader!=null)
                    { streamReader.Close(); }
                    streamReader?.Dispose();
                    streamReader = null;

                    // Zeroes the payload bytes, which include the account number, before the array
                    // is released.
                    if (data != null)
                    {
                        Array.Clear(data, 0, data.Length);
                    }
                    data = null;

                   

                }


                // When no status was captured, the insert and commit are skipped, and the
                // transaction is later disposed without a commit.
                if (!string.IsNullOrWhiteSpace(lcResultstatus))
                {
                    lcSqlcmd = "INSERT INTO Ecpenndrocallresponse(rcrh_acnumber,rcrh_ifscode,rcrh_response,rcrh_dateresponse,rcrh_jsonfile) VALUES ";
                    lcSqlcmd = lcSqlcmd + "(:tcBankacnumber, :tcIFSCcode, :lcResultmessage, :lcResultref, :lcResponsejson) ";


                    loLdcmd.CommandText = lcSqlcmd;
                    loLdcmd.CommandType = CommandType.Text;
                    // BindByName matches the :name placeholders to parameters by name rather than
                    // by position. ArrayBindCount 0 runs the insert once, for a single row.
                    loLdcmd.BindByName = true;
                    loLdcmd.ArrayBindCount = 0;
                    loLdcmd.Parameters.Add("tcBankacnumber", OracleDbType.Varchar2).Value = tcBankacnumber;
                    loLdcmd.Parameters.Add("tcIFSCcode", OracleDbType.Varchar2).Value = tcIFSCcode;
                    loLdcmd.Parameters.Add("lcResultmessage", OracleDbType.Varchar2).Value = lcResultmessage;
                    loLdcmd.Parameters.Add("lcResultref", OracleDbType.Varchar2).Value = lcResultref;
                    loLdcmd.Parameters.Add("lcResponsejson", OracleDbType.Varchar2).Value = lcResponsejson;


                    int lcReponse = loLdcmd.ExecuteNonQuery();

                    // The commit happens only here, after the single insert succeeds.
                    loTratrans.Commit();
                }


                if (loLdcommon.gcConn.State == ConnectionState.Open)
                { loLdcommon.gcConn.Close(); }


                loTratrans?.Dispose();
                loTratrans = null;

                loLdcmd?.Parameters?.Clear();
                loLdcmd?.Dispose(); loLdcmd = null;

                loldsServer?.Dispose();
                loldsServer = null;

                // On the HTTP route this can be null if the parser returned null. On either route
                // it may hold a non-success row.
                return loldsJson;

            }
            catch (System.Exception ex)
            {
                // This first log entry is written before rollback and passes an empty string where
                // the later entries pass gcFirmnumber.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, "", lcSqlcmd);
                Int32 lnLineno = 0;
                // The line number is taken only when the stack trace ends with ":line N", from
                // that last frame. Traces without line information leave 0.
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @":line (?<line>\d+)$"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line (?<line>\d+)$").Index > 0)
                    {
                        lnLineno = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line (?<line>\d+)$").Groups["line"].Value);
                    }
                }

                // loTratrans is non-null only between BeginTransaction and its disposal at the end
                // of the try, so rollback happens only while it is live.
                if (loTratrans!=null)
                {
                    loTratrans.Rollback();
                }

                if (loLdcommon.gcConn?.State == ConnectionState.Open)
                { loLdcommon.gcConn?.Close(); }
               

                // Two further entries are written, one carrying the last SQL text and one carrying
                // the provider URL, which stays empty on the first route.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlcmd);
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcurl);
                // Produces, for example, "Error  Timeout.at getbankresponce and :line0" when the
                // trace has no line number.
                loLdcommon.gcErrormessage = "Error  " + ex.Message + ".at " + System.Reflection.MethodBase.GetCurrentMethod().Name + " and :line" + lnLineno.ToString();
                return null;
            }
            finally
            {
                // This runs after every return inside the try and after the catch. Setting gcConn
                // to null means loLdcommon cannot be used for another database call until it is
                // given a new connection.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }

        }

        /// <summary>
        /// Returns the mrh_srlno rows stored for one account and IFSC pair, or null on failure. On
        /// success gcErrormessage holds the row count rather than an error. It has the same
        /// connection and architecture preconditions as getbankresponce, and the same disposal in
        /// finally.
        /// </summary>
        public DataTable getPennydropcount(Cliole loLdcommon, string tcBankacnumber, string tcIFSCcode , bool tlCalledfromccm)
        {
            string lcSqlcmd = string.Empty;

            // The cast reads State through the DbConnection base type. Returns before the try
            // leave the connection undisposed.
            if (((System.Data.Common.DbConnection)loLdcommon.gcConn).State != System.Data.ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionStateNotOpen;
                return null;
            }

            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    if(!tlCalledfromccm)
                    {
                        loLdcommon.gcErrormessage = OracleArchitectureissuemsg;
                        if (((System.Data.Common.DbConnection)loLdcommon.gcConn).State == System.Data.ConnectionState.Open)
                        { ((System.Data.Common.DbConnection)loLdcommon.gcConn).Close(); }
                        return null;
                    }

                }
            }

            try
            {
                // Both filters are equality matches, so the account number and IFSC code must
                // match exactly.
                lcSqlcmd = "select mrh_srlno  from ecpenndrocallcount where ";
                lcSqlcmd = lcSqlcmd + "mrh_Bankacnumber=:tcBankacnumber ";
                lcSqlcmd = lcSqlcmd + "and mrh_IFSCcode=:tcIFSCcode";

                OracleCommand loSelectcmd = new OracleCommand(lcSqlcmd, loLdcommon.gcConn);
                loSelectcmd.BindByName = true;
                // A null argument is bound as DBNull. An equality test against NULL in Oracle
                // matches no row, so the result is an empty table rather than an error.
                loSelectcmd.Parameters.Add("tcBankacnumber", OracleDbType.Varchar2).Value = (object)tcBankacnumber ?? DBNull.Value;
                loSelectcmd.Parameters.Add("tcIFSCcode", OracleDbType.Varchar2).Value = (object)tcIFSCcode ?? DBNull.Value;

                loLdcommon.moDataadapter = new OracleDataAdapter(loSelectcmd);
                DataTable loDtaset = new DataTable();
                loLdcommon.moDataadapter.Fill(loDtaset);
                // For example, two stored rows give "Nos of records are 2". Callers that read
                // gcErrormessage receive this text even though the call succeeded.
                loLdcommon.gcErrormessage = "Nos of records are " + loDtaset.Rows.Count.ToString();


                if (((System.Data.Common.DbConnection)loLdcommon.gcConn).State == System.Data.ConnectionState.Open)
                { ((System.Data.Common.DbConnection)loLdcommon.gcConn).Close(); }

                // Clearing lcSqlcmd only matters because the finally block runs after this point;
                // the catch block cannot see it on this path.
                lcSqlcmd = null;

                return loDtaset;

            }
            catch (System.Exception ex)
            {
                Int32 lnLineno = 0;
                // The line number is taken only when the trace ends with ":line N"; otherwise it
                // stays 0.
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @":line (?<line>\d+)$"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line (?<line>\d+)$").Index > 0)
                    {
                        lnLineno = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line (?<line>\d+)$").Groups["line"].Value);
                    }
                }

                // Unlike the first method, this message puts a newline between the exception text
                // and the ".at" part.
                loLdcommon.gcErrormessage = "Error  " + ex.Message + System.Environment.NewLine + ".at " + System.Reflection.MethodBase.GetCurrentMethod().Name + " and :line" + lnLineno.ToString();

                if (((System.Data.Common.DbConnection)loLdcommon.gcConn).State == System.Data.ConnectionState.Open)
                { ((System.Data.Common.DbConnection)loLdcommon.gcConn).Close(); }

                // The log entry receives the SQL text built so far, which is the full select
                // unless the failure happened while it was being assembled.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlcmd);

                return null;

            }
            finally
            {
                // gcConn is disposed and set to null on every exit from the try, so the caller
                // must supply a new open connection before the next call.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }

    }
}
