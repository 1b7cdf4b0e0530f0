/*
 * Reads credentials and endpoint URLs for a remote document-signing service from the Oracle
 * SETTINGS table, and uses them to upload a document over HTTPS and return the id the service
 * assigns. getDocumentid calls getDigiodetails for the URL, key id and key. It builds a JSON body
 * whose values pass through EscapeJsonValue, posts it with Basic authentication and parses the
 * reply with JsonStringToDataTable. In e-sign mode it also upserts the returned id into imgastdata
 * inside a transaction. Both methods share state through the Cliole object, using its already-open
 * connection, its gcErrormessage text and its moDataadapter; most failures set gcErrormessage,
 * close the connection and return null. checkspecialchar and IsValid are standalone input checks.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Net;
using Oracle.ManagedDataAccess.Client;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Web.Script.Serialization;
using BLL;
using System.Net.Mail;

namespace EKyc
{
    public partial class EkycData : BllDisposable
    {
        /// <summary>
        /// Returns the characters of the blocklist that occur in lcValue, in blocklist order, or an
        /// empty string when none occur. For example, "a&lt;b&gt;" gives "&lt;&gt;". With option
        /// "N" or "E" the longer list also catches characters such as '-', '.' and '@', so "a.b@c"
        /// gives ".@", while the default list gives "". The option match is case-sensitive, so "n"
        /// uses the short list. lcValue must not be null, because Contains is called on it.
        /// </summary>
        public string checkspecialchar(string lcValue, string lcOption="")
        {
            char[] lcType = "\\<*>/\'\"=;|?;`~^{}[]()".ToCharArray();
            string lcResult = string.Empty;
            if (lcOption == "N" || lcOption == "E")
            {
                lcType = "\\<*>/\'\"=;|?;`~^{}[]()-_:#%$&+!.@".ToCharArray();
            }
            // Scans the list rather than the input, so a character that repeats in lcValue is
            // reported once for each time it appears in the list.
            for (int i = 0; i < lcType.Length; i++)
            {
                if (lcValue.Contains(lcType[i]))
                {
                    lcResult = lcResult + lcType[i];
                }
            }
            return lcResult;
        }

        private static string EscapeJsonValue(string tcValue)
        {
            if (tcValue == null)
            {
                return string.Empty;
            }
            StringBuilder loBuilder = new StringBuilder(tcValue.Length);
            // Builds the output one character at a time, so the result can grow past the initial
            // capacity when escapes are added.
            foreach (char lcChar in tcValue)
            {
                switch (lcChar)
                {
                    case '"': loBuilder.Append("\\\""); break;
                    case '\\': loBuilder.Append("\\\\"); break;
                    default:
                        if (lcChar < ' ')
                        {
                            loBuilder.Append("\\u").Append(((int)lcChar).ToString("x4"));
                        }
                        else
                        {
                            loBuilder.Append(lcChar);
                        }
                        break;
                }
            }
            return loBuilder.ToString();
        }

        /// <summary>
        /// Relies on the MailAddress constructor throwing on malformed input. Any exception,
        /// including one caused by null or empty input, yields false. Forms that MailAddress
        /// accepts, such as a display name with an address in angle brackets, count as valid.
        /// </summary>
        public bool IsValid(string lcEmail)
        {
            try
            {
                MailAddress m = new MailAddress(lcEmail);

                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Get the Digio Keys
        /// </summary>
        /// <returns></returns>
        public DataTable getDigiodetails(clientlevel.Cliole loLdcommon, bool tbIgnorefirm = false, bool tbCalledfromccm = false)
        {
            // The connection must already be open, because this method never opens it. Callers
            // read the reason from gcErrormessage when null comes back.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            //Global Check for Bitness
            if (!tbCalledfromccm)
            {
                // Rejects only a 32-bit process on a 64-bit OS, and callers that pass
                // tbCalledfromccm skip the check. A 32-bit OS passes.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = Bit64MismatchMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
            }
            try
            {
                string lcQuery = string.Empty;
                
                // Cross-joins SETTINGS with a one-row lookup of a shared setting value. When that
                // value is not 'U' (case-insensitive), the primary key columns are used; otherwise
                // the ...3 variants are used, and the LIB columns switch from KEY1/KEY2 to
                // KEYID1/KEYID2. A NULL setting value makes the comparison unknown, so every CASE
                // takes its ELSE column. If the lookup finds no row, the join yields no rows and
                // the zero-row error below is reported.
                lcQuery = "Select DIGIO_KEYID as DIGIOKEYID, ";
                lcQuery += "case when upper(S.strval) <> upper('U')  then DIGIO_KEY   Else DIGIO_KEY3 end as DIGIOKEY, ";
                lcQuery += "case when upper(S.strval) <> upper('U')  then DIGIO_KEYID   Else DIGIO_KEYID3 end as DIGIO_KEYID_DIGILOCKER, ";
                lcQuery += "case when upper(S.strval) <> upper('U') then DIGIO_SECRETKEY  Else DIGIO_SECRETKEY3 end as DIGIO_SEC_KEY, ";
                lcQuery += "DIGIO_HOT, ";
                lcQuery += "DIGIO_ESIGNHOT, ";
                lcQuery += "DIGIO_EXPIRYDAYS, ";
                lcQuery += "DIGIO_SIGNNER1, ";
                lcQuery += "DIGIO_SIGNNER2, ";
                lcQuery += "DIGIO_SIGNNER3, ";
                lcQuery += "Case when upper(S.strval) <> upper('U') then DIGIO_KEY1 else DIGIO_KEYID1  end as DIGIO_LIBKEY, ";
                lcQuery += "Case when upper(S.strval) <> upper('U') then DIGIO_KEY2 else DIGIO_KEYID2  end as DIGIO_LIBPRIKEY ";
                lcQuery += "FROM SETTINGS, ";
                lcQuery += "       (SELECT strval ";
                lcQuery += "       FROM verticals.settings ";
                lcQuery += "       WHERE firm       = ' ' ";
                lcQuery += "       AND cmdesc       = 'LD_PROD' ";
                lcQuery += "       AND company_code = 'ALL' ";
                lcQuery += "       ) s";

                // Without the firm filter, every firm's row comes back, and only the first row is
                // validated and used by callers.
                if (!tbIgnorefirm)
                {
                    lcQuery = lcQuery + " WHERE  FIRM_NUMBER = :FIRM ";
                }

                OracleCommand loSelectcmd = new OracleCommand(lcQuery, loLdcommon.gcConn);
                if (!tbIgnorefirm)
                {
                    // A null firm number is bound as DBNull, which matches no row, so the zero-row
                    // error is returned.
                    loSelectcmd.Parameters.Add("FIRM", OracleDbType.Char, (object)loLdcommon.gcFirmnumber ?? DBNull.Value, ParameterDirection.Input);
                }
                // The adapter is stored on the shared object rather than locally; getDocumentid's
                // finally block disposes it.
                loLdcommon.moDataadapter = new OracleDataAdapter(loSelectcmd);
                DataTable ldDigio = new DataTable();

                loLdcommon.moDataadapter.Fill(ldDigio);

                // Only row 0 is checked, and the checks run in a fixed order, so the first missing
                // column decides the message. Convert.ToString turns a database NULL into an empty
                // string, so NULL counts as missing. The secret key, expiry days and LIB columns
                // are not checked.
                if (ldDigio.Rows.Count > 0)
                {

                    if (string.IsNullOrEmpty(Convert.ToString(ldDigio.Rows[0]["DIGIOKEYID"])))
                    {
                        loLdcommon.gcErrormessage = "Unable to get client id, Please contact LorreRen Support";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        ldDigio?.Dispose();
                        ldDigio = null;
                        return null;

                    }

                    if (string.IsNullOrEmpty(Convert.ToString(ldDigio.Rows[0]["DIGIOKEY"])))
                    {
                        loLdcommon.gcErrormessage = "Unable to get Client Key, Please contact LorreRen Support";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        ldDigio?.Dispose();
                        ldDigio = null;
                        return null;

                    }

                    if (string.IsNullOrEmpty(Convert.ToString(ldDigio.Rows[0]["DIGIO_HOT"])))
                    {
                        loLdcommon.gcErrormessage = "Unable to get HOT URL, Please contact LorreRen Support";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        ldDigio?.Dispose();
                        ldDigio = null;
                        return null;

                    }

                    if (string.IsNullOrEmpty(Convert.ToString(ldDigio.Rows[0]["DIGIO_ESIGNHOT"])))
                    {
                        loLdcommon.gcErrormessage = "Unable to get Esign HOT URL, Please contact LorreRen Support";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        ldDigio?.Dispose();
                        ldDigio = null;
                        return null;

                    }
                    if (string.IsNullOrEmpty(Convert.ToString(ldDigio.Rows[0]["DIGIO_SIGNNER1"])))
                    {
                        loLdcommon.gcErrormessage = "Unable to find settings for DIGIO SIGNNER1 in Settings, Please contact LorreRen Support";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        ldDigio?.Dispose();
                        ldDigio = null;
                        return null;

                    }
                    if (string.IsNullOrEmpty(Convert.ToString(ldDigio.Rows[0]["DIGIO_SIGNNER2"])))
                    {
                        loLdcommon.gcErrormessage = "Unable to find settings for DIGIO SIGNNER2 in Settings, Please contact LorreRen Support";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        ldDigio?.Dispose();
                        ldDigio = null;
                        return null;
                    }
                    if (string.IsNullOrEmpty(Convert.ToString(ldDigio.Rows[0]["DIGIO_SIGNNER3"])))
                    {
                        loLdcommon.gcErrormessage = "Unable to find settings for DIGIO SIGNNER3 in Settings, Please contact LorreRen Support";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        ldDigio?.Dispose();
                        ldDigio = null;
                        return null;
                    }
                }
                else
                {
                    // Reached when the firm has no settings row or the shared setting lookup found
                    // nothing.
                    loLdcommon.gcErrormessage = "Unable to get Digio keys for selected branch from settings, Please contact LorreRen Support";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    ldDigio?.Dispose();
                    ldDigio = null;
                    return null;
                }
                // On success the connection is left open and the caller owns the returned table.
                return ldDigio;
            }
            catch (Exception ex)
            {
                
                // Pulls the number after ":line" from the stack trace. It stays 0 when the trace
                // has no line information, for example when symbols are absent.
                int lnErrorLine = 0;
                if (Regex.IsMatch(ex.StackTrace, @"(:line)(\s\d+)"))
                {
                    if (Regex.Match(ex.StackTrace, @"(:line)(\s\d+)").Index > 0)
                    {
                        lnErrorLine = Convert.ToInt32(Regex.Match(ex.StackTrace, @"(:line)(\s\d+)").Groups[2].Value.Trim());
                    }
                }

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.gcErrormessage = "Unable to Connect Please contact LorreRen Support." + ex.Message + Environment.NewLine + "Method : " + MethodBase.GetCurrentMethod().Name + " at line:" + lnErrorLine.ToString();
                // Logs under the method name, with the firm number and a fixed context tag.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "getDigiodetails");
                return null;
            }
        }
               

        /// <summary>
        /// GET DOCUMENT ID FROM API
        /// </summary>
        /// <param name="tcFilename"></param>
        /// <param name="tcFormcode"></param>
        public string getDocumentid(clientlevel.Cliole loLdcommon, string tcFilename, string tcidentifier, string tcFiledata, string tcClientname, bool tlEsignwithClientname, bool tbCalledfromccm = false, bool lbCallinforEsign = false, string tcFormcode = "", string tcEsigncoordinator = "")
        {
            // lcIdentifier holds the JSON request body and is later reused for error text, so the
            // outer catch can log whatever it holds at the time.
            string lcQuery = string.Empty;
            string lcIdentifier = string.Empty;
            string accessToken = string.Empty;
            string lcUrlName = string.Empty;

            OracleCommand loCommand = loLdcommon.gcConn.CreateCommand();
            OracleTransaction loTransaction = null;
            // Same precondition as getDigiodetails: the caller must have opened the connection.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Unable to establish connection to database. Please contact LorreRen Support";
                return null;
            }
            if (!tbCalledfromccm)
            {
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = "You need 64 bit Environment. Please contact LorreRen Support";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
            }
            try
            {
                // A file name is required in both modes. File data is required only outside e-sign
                // mode, because e-sign mode reads the bytes from disk below.
                if (string.IsNullOrEmpty(tcFilename))
                {
                    loLdcommon.gcErrormessage = "Invalid File Name, Please contact LorreRen Support";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
                if (string.IsNullOrEmpty(tcFiledata) && !lbCallinforEsign)
                {
                    loLdcommon.gcErrormessage = "Invalid File data, Please contact LorreRen Support";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }

                // In e-sign mode tcFilename must be a readable path, and any tcFiledata passed in
                // is replaced by the file's base64 content.
                if (lbCallinforEsign)
                {
                    tcFiledata = Convert.ToBase64String(File.ReadAllBytes(tcFilename));
                }

                DataTable ldDigio = new DataTable();
                //GET CREDENTIALS
                lcUrlName = string.Empty;
                string lckeyid = string.Empty;
                string lcKeydigio = string.Empty;
                // The firm filter is dropped when no firm number is set. tbCalledfromccm is passed
                // through so the bitness rule matches this method's own check.
                ldDigio = getDigiodetails(loLdcommon, string.IsNullOrWhiteSpace(loLdcommon.gcFirmnumber), tbCalledfromccm);
                // A null table means getDigiodetails has already set the message and closed the
                // connection. A message starting with "-1" is also treated as failure.
                if (ldDigio != null && !(loLdcommon.gcErrormessage ?? string.Empty).StartsWith("-1", StringComparison.Ordinal))
                {
                    if (ldDigio.Rows.Count > 0)
                    {
                        // Both modes post to the DIGIO_HOT URL, using the key id and key from the
                        // first row.
                        lcUrlName = Convert.ToString(ldDigio.Rows[0]["DIGIO_HOT"]);
                        lckeyid = Convert.ToString(ldDigio.Rows[0]["DIGIOKEYID"]);
                        lcKeydigio = Convert.ToString(ldDigio.Rows[0]["DIGIOKEY"]);
                    }
                    else
                    {
                        loLdcommon.gcErrormessage = "Unable to find Digio Setting, Please contact LorreRen Support";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        ldDigio?.Dispose();
                        ldDigio = null;
                        return null;
                    }
                }
                else
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    ldDigio?.Dispose();
                    ldDigio = null;
                    return null;
                }

                string DocumentId = string.Empty;
                // Only the file name without its directory is sent as file_name and stored in the
                // database.
                string dr1 = Path.GetFileName(tcFilename);

                // Basic authentication token: the UTF-8 text "keyid:key" in base64. For example,
                // id "abc" and key "xyz" give "abc:xyz", which becomes "YWJjOnh5eg==".
                accessToken = Convert.ToBase64String(Encoding.UTF8.GetBytes(lckeyid + ":" + lcKeydigio));

                // The object is left open here; the closing brace is added together with the file
                // fields below. The identifier is sent as a one-element array, and the client name
                // is added only when tlEsignwithClientname is true.
                if (tlEsignwithClientname)
                {
                    lcIdentifier = "{\"identifier\" : [\"" + EscapeJsonValue(tcidentifier) + "\"], \"display_on_page\" : \"last\", \"name\" : \"" + EscapeJsonValue(tcClientname) + "\"" ;
                }
                else
                {
                    lcIdentifier = "{\"identifier\" : [\"" + EscapeJsonValue(tcidentifier) + "\"], \"display_on_page\" : \"last\"";
                }

                // Adds a team array of the identifier plus the coordinator. A coordinator starting
                // with 'P' is cut to its first two characters; for example, "PX123" becomes "PX".
                // Such a value must therefore be at least two characters long, or Substring throws
                // and the outer catch returns null.
                if (!string.IsNullOrWhiteSpace(tcEsigncoordinator))
                {
                    if (tcEsigncoordinator.Substring(0, 1) == "P")
                    {
                        tcEsigncoordinator = tcEsigncoordinator.Substring(0, 2);
                    }
                    lcIdentifier = lcIdentifier + ", \"team\" : [ \"" + EscapeJsonValue(tcidentifier) + "\",\"" + EscapeJsonValue(tcEsigncoordinator) + "\"]";
                }

                // Completes the body, giving a shape like
                // {"identifier":["id"],"display_on_page":"last",...,"file_name":"a.pdf","file_data":"<base64>"}.
                if (lbCallinforEsign)
                {
                    lcIdentifier = lcIdentifier + ", \"file_name\" : \"" + EscapeJsonValue(dr1) + "\", \"file_data\" : \"" + EscapeJsonValue(tcFiledata) + "\" }";
                }
                else
                {
                    lcIdentifier = lcIdentifier + ", \"file_name\" : \"" + EscapeJsonValue(dr1) + "\", \"file_data\" : \"" + EscapeJsonValue(tcFiledata) + "\" }";
                }

                // Every single quote in the body, in the identifier, name or file name, is
                // replaced by the character with code 96 before sending. Base64 file data never
                // contains a quote.
                if (lcIdentifier.Contains("'"))
                {
                    lcIdentifier = lcIdentifier.Replace("'", Convert.ToString(((char)96)));
                }
                else if (lcIdentifier.Contains("'"))
                {
                    lcIdentifier = lcIdentifier.Replace("'", Convert.ToString(((char)96)));
                }

                try
                {
                    var httpRequest = (HttpWebRequest)WebRequest.Create(lcUrlName);
                    var data = Encoding.UTF8.GetBytes(lcIdentifier);
                    // These ServicePointManager settings are process-wide, so they also apply to
                    // every later HttpWebRequest in the process.
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12
                     | SecurityProtocolType.Tls13;

                    // Writes the full request body and URL through the error-log routine before
                    // the call.
                    loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, "lcIdentifier", "", "", lcIdentifier);
                    loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, "lcUrlName", "", "", lcUrlName);

                    httpRequest.ContentType = "application/json";
                    httpRequest.Headers.Add("Authorization", "Basic " + accessToken);
                    httpRequest.Method = "POST";
                    httpRequest.Accept = "application/json";
                    // The body must be written before GetResponse is called, because the request
                    // is sent at that point.
                    using (var stream = httpRequest.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                        stream.Close();
                    }
                    httpRequest.KeepAlive = true;
                    // GetResponse throws WebException for non-success status codes, which the
                    // handler below catches. The reply JSON is turned into a table, and the id
                    // comes from column "id" of its first row. An empty table leaves DocumentId
                    // empty. A reply without an "id" column makes the indexer throw, which lands
                    // in the outer catch.
                    var httpResponse1 = (HttpWebResponse)(httpRequest.GetResponse());
                    var streamReader = new StreamReader(httpResponse1.GetResponseStream(), Encoding.UTF8);
                    string result1 = streamReader.ReadToEnd();
                    DataTable dt1 = JsonStringToDataTable(result1);
                    if (dt1.Rows.Count > 0)
                    {
                        DocumentId = Convert.ToString(dt1.Rows[0]["id"]);
                    }
                    streamReader?.Close();
                    streamReader?.Dispose();
                    httpResponse1?.Dispose();
                    dt1?.Dispose();
                    dt1 = null;
                    // Clears the request bytes after use.
                    Array.Clear(data, 0, data.Length);
                    data = null;
                }
                catch (WebException wex)
                {
                    // A reply body with a "code" column ends the method with null; the connection
                    // stays open on that path. Any other error, including one with no response
                    // such as a timeout, falls through with DocumentId empty.
                    lcIdentifier = wex.Message + " " + wex.InnerException?.ToString();
                    if (wex.Response != null)
                    {
                        var reader = new StreamReader(wex.Response.GetResponseStream());
                        string result7 = reader.ReadToEnd();
                        reader?.Close();
                        reader?.Dispose();
                        DataTable dt2 = JsonStringToDataTable(result7);
                        if (dt2 != null)
                        {
                            if (dt2.Rows.Count > 0)
                            {
                                if (dt2.Columns.Contains("code"))
                                {
                                    loLdcommon.gcErrormessage = "Please login to Digio and verify the details in profile";
                                    dt2?.Dispose();
                                    ldDigio?.Dispose();
                                    return null;
                                }
                            }
                        }
                        dt2?.Dispose();
                    }
                }

                // With no id, e-sign mode only sets a message and still returns an empty string,
                // not null. Outside e-sign mode nothing is written to the database.
                if (lbCallinforEsign)
                {

                    if (!string.IsNullOrWhiteSpace(DocumentId))
                    {
                        loCommand.CommandType = CommandType.Text;
                        loTransaction = loLdcommon.gcConn.BeginTransaction();
                        loCommand.Transaction = loTransaction;

                        // Upserts one row keyed by firm, form code and a fixed source code. An
                        // insert stores the document id in both image and appdata1. An update
                        // refreshes the file name, dates, appdata1 and userid, but leaves image
                        // unchanged.
                        lcQuery = "MERGE INTO imgastdata USING DUAL ON (firm_number = :FIRM and form_code = :FORMCODE and source_code = 'SIGNDIGIO') ";
                        lcQuery = lcQuery + "WHEN NOT MATCHED THEN insert(firm_number,form_code,source_code, file_name, image,modified_date, appdata1,userid,image_date) values";
                        lcQuery = lcQuery + "(:FIRM, :FORMCODE,'SIGNDIGIO',";
                        lcQuery = lcQuery + ":FILENAME, :Image, sysdate , :DOCID, :USERID,sysdate) ";
                        lcQuery = lcQuery + "WHEN MATCHED THEN update set file_name = :FILENAME, image_date = sysdate , modified_date = sysdate , appdata1 = :DOCID, userid = :USERID ";

                        loCommand.CommandText = lcQuery;
                        loCommand.CommandType = CommandType.Text;
                        // Name binding is required because FIRM, FORMCODE, FILENAME, DOCID and
                        // USERID each appear more than once and in a different order from the Add
                        // calls. With positional binding, values would land in the wrong
                        // placeholders.
                        loCommand.BindByName = true;
                        loCommand.ArrayBindCount = 0;
                        loCommand.Parameters.Clear();
                        loCommand.Parameters.Add("FIRM", OracleDbType.Char, (object)loLdcommon.gcFirmnumber ?? DBNull.Value, ParameterDirection.Input);
                        // Right-pads the form code to 10 characters; for example, "AB" becomes
                        // "AB" followed by eight spaces. Longer codes are left unchanged.
                        loCommand.Parameters.Add("FORMCODE", tcFormcode.PadRight(10, ' '));
                        loCommand.Parameters.Add("FILENAME", dr1);
                        loCommand.Parameters.Add("Image", DocumentId);
                        loCommand.Parameters.Add("DOCID", DocumentId);
                        loCommand.Parameters.Add("USERID", (object)loLdcommon.gcUser ?? DBNull.Value);
                        int lnLastId = loCommand.ExecuteNonQuery();
                        // The commit happens only after the merge succeeds. An exception before it
                        // reaches the outer catch, which rolls the transaction back.
                        loTransaction.Commit();
                    }
                    else
                    {
                        loLdcommon.gcErrormessage = "File has not been added for Esign, Please contact LorreRen Support";
                    }
                }

                // The success path leaves the connection open for the caller. The returned id may
                // be empty when the service returned none.
                loTransaction?.Dispose();
                loCommand?.Parameters?.Clear();
                loCommand?.Dispose();
                ldDigio?.Dispose();

                return DocumentId;
            }
            catch (Exception ex)
            {
                // Same line-number extraction as in getDigiodetails; this message also includes
                // the full stack trace.
                int lnErrorLine = 0;
                if (Regex.IsMatch(ex.StackTrace, @"(:line)(\s\d+)"))
                {
                    if (Regex.Match(ex.StackTrace, @"(:line)(\s\d+)").Index > 0)
                    {
                        lnErrorLine = Convert.ToInt32(Regex.Match(ex.StackTrace, @"(:line)(\s\d+)").Groups[2].Value.Trim());
                    }
                }

                loLdcommon.gcErrormessage = "Unable to Connect Please contact LorreRen Support." + ex.Message + Environment.NewLine + "Method : " + MethodBase.GetCurrentMethod().Name + ex.StackTrace + " at line:" + lnErrorLine.ToString(); ;

                // Rolls back only when a transaction was started, which happens only in e-sign
                // mode after an id was received.
                if (loTransaction != null)
                {
                    loTransaction.Rollback();
                }

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // The log context joins the request body or error text with the URL so the failing
                // call can be traced.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcIdentifier + " _end_ " + lcUrlName);
                return null;
            }
            finally
            {
                // Runs on every exit from the try block, including its early returns, and releases
                // the adapter created by getDigiodetails. The checks before the try block do not
                // reach it.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
            }
        }       
    }
}
