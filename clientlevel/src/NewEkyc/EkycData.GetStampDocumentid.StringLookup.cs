/*
 * Posts a file's data, together with the client's name, email and mobile, to a web service whose
 * URL and keys come from a database query, then writes the control id and reference the service
 * returns back into the database. Control runs in order: connection and process checks, input
 * checks, a settings query, building and sending the request, parsing the response, and a
 * transactional update. State is shared through loLdcommon: its connection gcConn, its data
 * adapter moDataadapter and its status text gcErrormessage, which callers read after the call. On
 * success the reference number is returned; a response without the expected marker returns the
 * error text, and other failures return null.
 */
using System;
using System.Net;
using System.IO;
using System.Data.OleDb;
using System.Data;
using System.Text;
using System.Net.Http;
using System.Data.SqlClient;
using Oracle.ManagedDataAccess.Client;
using clientlevel;
using System.Linq;
using System.Reflection;
using BLL;
using System.Web;
using System.Text.RegularExpressions;
using System.Data.Common;
using System.Diagnostics;
using EncodedStrings;

namespace NewEkyc
{
    public partial class EkycData : BllDisposable
    {
        public string getStampDocumentid(Cliole loLdcommon, string tcFormcode, string tcFilename, string tcEmailID, string tcMobile, string tcFiledata, string tcClientname, Boolean tbCalledfromccm = false, string tcCoordinates = "")
        {
            string lcSql = string.Empty;
            String tcBody = string.Empty;
            string tcurl = string.Empty;
            string tcAppid = string.Empty;
            string tcKycformid = string.Empty;
            string tcDocsfromekyckey = string.Empty;
            string tcKycemailctrlid = string.Empty;
            OracleCommand cmd = loLdcommon.gcConn.CreateCommand();
            OracleTransaction tsWrite = null;
            // This check sits before the try, so returning here skips the finally and leaves
            // gcConn and moDataadapter as they were.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(24);
                return null;
            }

            // The bitness check is skipped when tbCalledfromccm is true. On a 64-bit OS a 32-bit
            // process is refused: for example, a 32-bit host on 64-bit Windows gets null with
            // message 228.
            if (!tbCalledfromccm && Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(228);

                    // The finally does not cover code outside the try, so each resource is
                    // released here by hand; tsWrite is still null at this point.
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    if (tsWrite != null)
                    {
                        tsWrite.Dispose();
                        tsWrite = null;
                    }
                    if (cmd != null)
                    {
                        cmd.Parameters.Clear();
                        cmd.Dispose();
                        cmd = null;
                    }
                    return null;
                }
            }

            try
            {
                // The file name is checked before the file data, so when both are missing only
                // message 150217 is reported.
                if (string.IsNullOrEmpty(tcFilename))
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(150217);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    if (tsWrite != null)
                    {
                        tsWrite.Dispose();
                        tsWrite = null;
                    }
                    if (cmd != null)
                    {
                        cmd.Parameters.Clear();
                        cmd.Dispose();
                        cmd = null;
                    }
                    return null;
                }
                else if (string.IsNullOrEmpty(tcFiledata))
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(150274);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    if (tsWrite != null)
                    {
                        tsWrite.Dispose();
                        tsWrite = null;
                    }
                    if (cmd != null)
                    {
                        cmd.Parameters.Clear();
                        cmd.Dispose();
                        cmd = null;
                    }
                    return null;
                }

                tcurl = string.Empty;
                tcKycemailctrlid = string.Empty;
                tcAppid = string.Empty;
                tcKycformid = string.Empty;
                tcDocsfromekyckey = string.Empty;

                // The query text is built from seven lookup fragments; the columns read below are
                // looked up by name in its result.
                lcSql = string.Empty;
                lcSql += StringLookup.GetString(150331);
                lcSql += StringLookup.GetString(150410);
                lcSql += StringLookup.GetString(150491);
                lcSql += StringLookup.GetString(150570);
                lcSql += StringLookup.GetString(150655);
                lcSql += StringLookup.GetString(150742);
                lcSql += StringLookup.GetString(150831);
                // The adapter is stored on loLdcommon so the finally can dispose it on every path
                // through the try.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                DataTable telmaster = new DataTable();
                loLdcommon.moDataadapter.Fill(telmaster);

                // The first two characters of gcErrormessage are compared with lookup entry 11542,
                // the value this method itself writes on completion. Any other prefix ends the
                // call with null and leaves the message as it was.
                if (loLdcommon.gcErrormessage.Substring(0, 2) == StringLookup.GetString(11542))
                {
                    // Only the first row is used. An empty result sets message 104564 and returns
                    // null.
                    if (telmaster.Rows.Count > 0)
                    {
                        tcurl = Convert.ToString(telmaster.Rows[0][StringLookup.GetString(150882)]);
                        tcAppid = Convert.ToString(telmaster.Rows[0][StringLookup.GetString(150907)]);
                        tcKycformid = Convert.ToString(telmaster.Rows[0][StringLookup.GetString(150934)]);
                        string tcCallbackurl = Convert.ToString(telmaster.Rows[0][StringLookup.GetString(150959)]);
                        string tcEkyc_api_key = Convert.ToString(telmaster.Rows[0][StringLookup.GetString(150990)]);
                        tcDocsfromekyckey = Convert.ToString(telmaster.Rows[0][StringLookup.GetString(151023)]);
                    }
                    else
                    {
                        loLdcommon.gcErrormessage = StringLookup.GetString(104564);
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        if (tsWrite != null)
                        {
                            tsWrite.Dispose();
                            tsWrite = null;
                        }
                        if (cmd != null)
                        {
                            cmd.Parameters.Clear();
                            cmd.Dispose();
                            cmd = null;
                        }
                        if (telmaster != null)
                        {
                            telmaster.Rows.Clear();
                            telmaster.Dispose();
                            telmaster = null;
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

                    if (tsWrite != null)
                    {
                        tsWrite.Dispose();
                        tsWrite = null;
                    }
                    if (cmd != null)
                    {
                        cmd.Parameters.Clear();
                        cmd.Dispose();
                        cmd = null;
                    }
                    if (telmaster != null)
                    {
                        telmaster.Rows.Clear();
                        telmaster.Dispose();
                        telmaster = null;
                    }
                    return null;
                }

                string lctransactionrefno = string.Empty;


                string tcFilename_forapi = Path.GetFileName(tcFilename);


                // The body is a series of lookup fragments with values placed between them. Caller
                // text passes through JavaScriptStringEncode, so quotes, backslashes and control
                // characters are escaped: a name a"b is sent as a\"b. tcDocsfromekyckey,
                // tcCoordinates and tcKycformid are inserted unchanged.
                tcBody = StringLookup.GetString(151060);
                tcBody = tcBody + StringLookup.GetString(151067) + tcDocsfromekyckey + StringLookup.GetString(101450);
                tcBody += StringLookup.GetString(151102);
                tcBody = tcBody + StringLookup.GetString(151129) + HttpUtility.JavaScriptStringEncode(tcFilename) + StringLookup.GetString(101450);
                tcBody = tcBody + StringLookup.GetString(151158) + HttpUtility.JavaScriptStringEncode(tcFiledata) + StringLookup.GetString(151187);
                tcBody += StringLookup.GetString(151192);
                tcBody += StringLookup.GetString(151209);
                tcBody += StringLookup.GetString(151244);
                tcBody = tcBody + StringLookup.GetString(151259) + HttpUtility.JavaScriptStringEncode(tcClientname) + StringLookup.GetString(101450);
                tcBody = tcBody + StringLookup.GetString(151292) + HttpUtility.JavaScriptStringEncode(tcEmailID) + StringLookup.GetString(101450);
                tcBody = tcBody + StringLookup.GetString(151327) + HttpUtility.JavaScriptStringEncode(tcMobile) + StringLookup.GetString(151187);

                // The coordinate section, including fragments 151362 and 151401, is added only
                // when tcCoordinates is non-empty.
                if (!string.IsNullOrEmpty(tcCoordinates))
                {
                    tcBody += StringLookup.GetString(151362);
                    tcBody += tcCoordinates;
                    tcBody += StringLookup.GetString(151401);
                }
                tcBody += StringLookup.GetString(151424);
                tcBody += StringLookup.GetString(151441);
                tcBody = tcBody + StringLookup.GetString(151454) + tcKycformid + StringLookup.GetString(151187);
                tcBody += StringLookup.GetString(151493);

                // The body is sent as UTF-8 bytes. Its character length, which the catch logs, can
                // differ from the byte count: "é" is one character but two bytes.
                byte[] postBytes = Encoding.UTF8.GetBytes(tcBody);

                // ServicePointManager settings are process-wide and apply to later requests made
                // anywhere in the process, not just this one.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;


                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(tcurl);
                request.ContentType = StringLookup.GetString(79734);
                // The application id read from the database goes in a header whose name comes from
                // lookup entry 151500.
                request.Headers.Add(StringLookup.GetString(151500), tcAppid);
                request.Method = StringLookup.GetString(78291);
                request.Accept = StringLookup.GetString(79734);
                // The body must be written before GetResponse is called. GetResponse throws
                // WebException for error status codes, and the catch turns that into a null
                // result.
                Stream st1 = request.GetRequestStream();
                st1.Write(postBytes, 0, postBytes.Length);
                st1.Close();
                request.KeepAlive = true;
                HttpWebResponse WebResp = (HttpWebResponse)request.GetResponse();
                StreamReader sr = new StreamReader(WebResp.GetResponseStream(), System.Text.Encoding.UTF8);
                string tcresults = sr.ReadToEnd().ToString();

                // The response is parsed into a table before the marker check, so the table exists
                // on both branches and is disposed on both.
                DataTable telmasteronstamp = JsonStringToDataTable(tcresults, false);
                // Success depends only on a plain substring test on the raw response text. If the
                // marker is present but the table has no rows, both values stay empty, no update
                // runs, and an empty string is returned.
                if (tcresults.Contains(StringLookup.GetString(151525)))
                {
                    if (telmasteronstamp.Rows.Count > 0)
                    {
                        tcKycemailctrlid = Convert.ToString(telmasteronstamp.Rows[0][StringLookup.GetString(151546)]);
                        // Every occurrence of lookup entry 151555 is removed from the control id
                        // before it is placed in SQL.
                        tcKycemailctrlid = tcKycemailctrlid.Replace(StringLookup.GetString(151555), "");
                        lctransactionrefno = Convert.ToString(telmasteronstamp.Rows[0][StringLookup.GetString(151578)]);

                    }

                }
                else
                {
                    // This branch returns the message text instead of null. The connection is not
                    // closed here, but the finally disposes it.
                    loLdcommon.gcErrormessage = StringLookup.GetString(151593);

                    if (tsWrite != null)
                    {
                        tsWrite.Dispose();
                        tsWrite = null;
                    }
                    if (cmd != null)
                    {
                        cmd.Parameters.Clear();
                        cmd.Dispose();
                        cmd = null;
                    }
                    if (telmaster != null)
                    {
                        telmaster.Rows.Clear();
                        telmaster.Dispose();
                        telmaster = null;
                    }
                    if (telmasteronstamp != null)
                    {
                        telmasteronstamp.Rows.Clear();
                        telmasteronstamp.Dispose();
                        telmasteronstamp = null;
                    }
                    if (sr != null)
                    {
                        sr.Dispose();
                    }
                    if (st1 != null)
                    {
                        st1.Dispose();
                    }
                    if (WebResp != null)
                    {
                        WebResp.Dispose();
                    }
                    return loLdcommon.gcErrormessage;
                }


                // A control id that is empty or only whitespace counts as absent, and no database
                // write happens.
                if (!string.IsNullOrWhiteSpace(tcKycemailctrlid))
                {
                    cmd.CommandType = CommandType.Text;
                    // The transaction starts only here, so tsWrite is non-null, and rollback in
                    // the catch can apply, only once the update has been reached.
                    tsWrite = loLdcommon.gcConn.BeginTransaction();
                    cmd.Transaction = tsWrite;
                    lcSql = StringLookup.GetString(151672);

                    // Single quotes are doubled so each value stays inside its SQL literal: O'Neil
                    // becomes O''Neil.
                    lcSql = lcSql + StringLookup.GetString(24482) + tcFormcode.Replace("'", "''") + StringLookup.GetString(151743) + tcKycemailctrlid.Replace("'", "''") + StringLookup.GetString(151818) + lctransactionrefno.Replace("'", "''") + StringLookup.GetString(151865);

                    lcSql += StringLookup.GetString(151936);
                    lcSql += StringLookup.GetString(16523);
                    lcSql += StringLookup.GetString(24721);
                    lcSql += StringLookup.GetString(152086);
                    lcSql += StringLookup.GetString(152189);
                    lcSql += StringLookup.GetString(25565);
                    lcSql += StringLookup.GetString(32563);
                    lcSql += StringLookup.GetString(152282);
                    lcSql += StringLookup.GetString(26141);

                    // tcFormcode is inserted a second time, escaped in the same way, near the end
                    // of the statement.
                    lcSql = lcSql + StringLookup.GetString(26172) + tcFormcode.Replace("'", "''") + StringLookup.GetString(152452);

                    cmd.CommandText = lcSql;
                    cmd.CommandType = CommandType.Text;
                    // No parameters are bound. These settings reset the command for running a
                    // single plain-text statement.
                    cmd.BindByName = true;
                    cmd.ArrayBindCount = 0;
                    cmd.Parameters.Clear();

                    // The statement and its commit both run inside the try; an exception in either
                    // goes to the catch, which rolls back.
                    cmd.ExecuteNonQuery();
                    tsWrite.Commit();
                }
                else
                {
                    // The message set here is replaced by the completion status at the end of the
                    // method, and the method still returns lctransactionrefno.
                    loLdcommon.gcErrormessage = StringLookup.GetString(152588);

                }

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // The completion status is written after the connection closes. It is the same
                // lookup value that the prefix test on the settings query compares against.
                loLdcommon.gcErrormessage = StringLookup.GetString(11542);

                if (tsWrite != null)
                {
                    tsWrite.Dispose();
                    tsWrite = null;
                }
                if (cmd != null)
                {
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    cmd = null;
                }
                if (telmasteronstamp != null)
                {
                    telmasteronstamp.Rows.Clear();
                    telmasteronstamp.Dispose();
                    telmasteronstamp = null;
                }
                if (telmaster != null)
                {
                    telmaster.Rows.Clear();
                    telmaster.Dispose();
                    telmaster = null;
                }
                if (sr != null)
                {
                    sr.Dispose();
                }
                if (st1 != null)
                {
                    st1.Dispose();
                }
                if (WebResp != null)
                {
                    WebResp.Dispose();
                }
                // This can be an empty string when the response carried the marker but produced no
                // rows.
                return lctransactionrefno;



            }
            catch (Exception e)
            {
                int lnerrorline = 0;

                // Two entries are logged first: the body's length rather than its content, and the
                // target URL.
                loLdcommon.WriteToErrorLog(StringLookup.GetString(152651), "", "", "", tcBody.Length.ToString());
                loLdcommon.WriteToErrorLog(StringLookup.GetString(152672), "", "", "", tcurl);

                // The line number is parsed only when the lookup pattern matches at an index above
                // 0. The position to read from is found with a different lookup entry, 6086.
                if (Regex.IsMatch(e.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(e.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        // The six characters skipped after the marker are assumed to come just
                        // before the line number; only its leading digits are read, and lnerrorline
                        // stays 0 if none are found.
                        int.TryParse(new string(e.StackTrace.Substring(e.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6).TakeWhile(char.IsDigit).ToArray()), out lnerrorline);
                    }
                }
                // The message joins the exception text, this method's name and the parsed line
                // number, which is 0 when none was found.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + e.Message + Environment.NewLine + StringLookup.GetString(42321) + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + lnerrorline.ToString();
                // Rollback runs only if BeginTransaction was reached before the exception.
                if (tsWrite != null)
                {
                    tsWrite.Rollback();
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // Only the URL is written to the error log; the request body, which includes the
                // document data and client contact details, is left out.
                loLdcommon.WriteToErrorLog((System.Reflection.MethodBase.GetCurrentMethod().Name), e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, tcurl + StringLookup.GetString(28532));

                // Every exception, including WebException from GetResponse, ends in a null return
                // after logging.
                return null;
            }
            finally
            {
                // The finally runs after every return inside the try, including the successful
                // one. loLdcommon's adapter and connection are therefore disposed and set to null,
                // and a new connection must be assigned before this Cliole is used again.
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


        }
    }
}
