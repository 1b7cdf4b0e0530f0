/*
 * Fetches a document from a web service configured in the database, saves its decoded bytes to
 * disk and records them in the database, and also reads branch and introducer lists for the
 * caller's firm. Each public method checks that the shared connection on the Cliole argument is
 * open and that a 64-bit OS is not running a 32-bit process. It then builds Oracle SQL from
 * looked-up string pieces, runs it, and reports the outcome through gcErrormessage. On any failure
 * it returns null. Every method disposes and nulls both moDataadapter and gcConn in its finally
 * block, so the caller must supply a fresh connection before the next call.
 */
using BLL;
using EncodedStrings;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace NewEkyc
{
    public partial class EkycData : BllDisposable
    {
        /// <summary>
        /// Returns the looked-up status string after a full run, or null with gcErrormessage set on
        /// any failure. The steps run in order. A configuration query supplies the service base
        /// address and a header value. The service response is parsed as JSON, and a base64 field
        /// is decoded and written under tcFilepath. The bytes are then stored as a BLOB by an
        /// insert, a second statement runs, and both share one transaction that is committed
        /// together.
        /// </summary>
        public string getStampPDFDownload(clientlevel.Cliole loLdcommon, int tnAngleselection, string tcClientcode, string tcDocumentID, long tnEkycDocumentno, string tcFilepath, bool tlCalledfromccm = false)
        {
            // The SQL text is kept in this outer variable so the catch block can pass the last
            // statement built to the error log.
            string str = string.Empty;
            OracleTransaction transaction = null;
            OracleCommand command = loLdcommon.gcConn.CreateCommand();
            OracleTransaction transaction2 = null;
            // An unopened connection is rejected without closing or disposing anything, because
            // the return happens before the try/finally.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(24);
                return null;
            }
            // This check returns before the try block, so the finally cleanup does not run on this
            // path either; the connection is only closed here.
            if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
            {
                loLdcommon.gcErrormessage = StringLookup.GetString(228);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return null;
            }
            string str2;
            try
            {
                string str3 = string.Empty;
                string str14 = string.Empty;
                byte[] unsignedpdfcont = null;
                string str17 = string.Empty;
                // Four fixed pieces make up the configuration query whose first row supplies the
                // request base address and header value.
                str = str + StringLookup.GetString(150331);
                str = str + StringLookup.GetString(150410);
                str = str + StringLookup.GetString(152706);
                str = str + StringLookup.GetString(150831);
                loLdcommon.moDataadapter = new OracleDataAdapter(str, loLdcommon.gcConn);
                DataTable dataTable = new DataTable();
                loLdcommon.moDataadapter.Fill(dataTable);
                // The call goes on only when the first two characters of gcErrormessage equal the
                // looked-up code. In every other case the connection is closed and null is
                // returned with no new message set.
                if (loLdcommon.gcErrormessage.Substring(0, 2) == StringLookup.GetString(11542))
                {
                    // Only the first row is read; an empty result sets a looked-up message and
                    // ends the call.
                    if (dataTable.Rows.Count > 0)
                    {
                        str3 = Convert.ToString(dataTable.Rows[0][StringLookup.GetString(150882)]);
                        str17 = Convert.ToString(dataTable.Rows[0][StringLookup.GetString(150907)]);
                    }
                    else
                    {
                        loLdcommon.gcErrormessage = StringLookup.GetString(104564);
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        dataTable?.Dispose();
                        dataTable = null;
                        return null;
                    }
                }
                else
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    dataTable?.Dispose();
                    dataTable = null;
                    return null;
                }
                // This assignment changes the protocol setting for the whole process, not just
                // this request, and it has to come before the request is created.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                // The URL is the configured base address, a fixed path piece and the document ID,
                // with the document ID appended unencoded.
                var request = (HttpWebRequest)WebRequest.Create(str3 + StringLookup.GetString(152783) + tcDocumentID);
                request.ContentType = StringLookup.GetString(79734);
                request.Headers.Add(StringLookup.GetString(151500), str17);
                request.Method = StringLookup.GetString(104080);
                request.Accept = StringLookup.GetString(79734);
                request.KeepAlive = true;

                // GetResponse throws for error status codes, and that exception goes to the catch
                // block like any other failure.
                HttpWebResponse httpWebResponse = (HttpWebResponse)request.GetResponse();
                StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.UTF8);
                string jsonStr = streamReader.ReadToEnd().ToString();

                // JsonStringToDataTable turns the response body into rows, and only row 0 is ever
                // read.
                DataTable dataTable2 = JsonStringToDataTable(jsonStr, false);
                // The stored file name joins the client code and document number with fixed
                // separators, and the same name is reused for the disk file and the insert.
                str14 = tcClientcode + StringLookup.GetString(152808) + tnEkycDocumentno.ToString() + StringLookup.GetString(152811);
                string text = string.Empty;
                string text2 = string.Empty;
                string text3 = string.Empty;
                // When the parsed table has no rows, or has neither expected column, nothing is
                // decoded and unsignedpdfcont stays null.
                if (dataTable2.Rows.Count > 0)
                {
                    // When the success column is present, three text fields are trimmed for the
                    // second statement. The third also has a looked-up substring removed.
                    if (dataTable2.Columns.Contains(StringLookup.GetString(151525)))
                    {
                        string text4 = Convert.ToString(dataTable2.Rows[0][StringLookup.GetString(151525)]).Trim();
                        text = Convert.ToString(dataTable2.Rows[0][StringLookup.GetString(152820)]).Trim();
                        text2 = Convert.ToString(dataTable2.Rows[0][StringLookup.GetString(152829)]).Trim();
                        text3 = Convert.ToString(dataTable2.Rows[0][StringLookup.GetString(152840)]).Replace(StringLookup.GetString(152855), "").Trim();
                        using (FileStream fileStream = File.Create(tcFilepath + StringLookup.GetString(152878) + str14))
                        {
                            // Convert.FromBase64String throws FormatException on malformed base64,
                            // which sends the call to the catch block.
                            unsignedpdfcont = Convert.FromBase64String(Convert.ToString(dataTable2.Rows[0][StringLookup.GetString(152881)]));
                            fileStream.Write(unsignedpdfcont, 0, unsignedpdfcont.Length);
                        }
                    }
                    else if (dataTable2.Columns.Contains(StringLookup.GetString(80053)))
                    {
                        // When the error column is present, its value is appended to a fixed
                        // prefix in gcErrormessage, and the streams and tables are released before
                        // null is returned.
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        loLdcommon.gcErrormessage = StringLookup.GetString(2802) + dataTable2.Rows[0][StringLookup.GetString(80053)]?.ToString();
                        dataTable?.Dispose();
                        dataTable = null;
                        dataTable2?.Dispose();
                        dataTable2 = null;
                        streamReader?.Dispose();
                        httpWebResponse?.Dispose();
                        return null;
                    }
                }
                httpWebResponse?.Dispose();
                File.WriteAllBytes(tcFilepath + StringLookup.GetString(152878) + str14, unsignedpdfcont);
                DataTable dataTable3 = new DataTable();
                // An empty firm number on the Cliole object is filled from the first row of a
                // lookup query; if that query returns no rows it stays empty.
                string str20 = loLdcommon.gcFirmnumber;
                if (str20 == string.Empty)
                {
                    str = StringLookup.GetString(72840);
                    loLdcommon.moDataadapter = new OracleDataAdapter(str, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.Fill(dataTable3);
                    if (dataTable3.Rows.Count > 0)
                    {
                        str20 = Convert.ToString(dataTable3.Rows[0][StringLookup.GetString(29818)]);
                    }
                }
                // The BLOB parameter is bound by name, so its name must match the placeholder
                // inside the insert text.
                OracleParameter oracleParameter = new OracleParameter(StringLookup.GetString(31480), OracleDbType.Blob, ParameterDirection.Input);
                // Both statements below run inside this transaction, so the insert and the second
                // statement are committed together or rolled back together in the catch block.
                transaction = loLdcommon.gcConn.BeginTransaction();
                command.Transaction = transaction;
                str = string.Empty;
                // The fixed value 99 is written into the insert as an unquoted number.
                int num = 99;
                str = StringLookup.GetString(152892);
                // String values are quoted through EscapeSqlLiteral. The firm number and numeric
                // values are concatenated as they are.
                str = str + StringLookup.GetString(152963) + str20 + StringLookup.GetString(152996) + EscapeSqlLiteral(tcClientcode) + StringLookup.GetString(153035) + tnEkycDocumentno.ToString() + StringLookup.GetString(153070) + num.ToString() + StringLookup.GetString(153111) + EscapeSqlLiteral(str14) + StringLookup.GetString(153206);
                str += StringLookup.GetString(153277);
                str += StringLookup.GetString(153587);
                str += StringLookup.GetString(153632);
                str += StringLookup.GetString(153669);
                str += StringLookup.GetString(25565);
                str += StringLookup.GetString(153794);
                str += StringLookup.GetString(153821);
                str += StringLookup.GetString(154017);
                str += StringLookup.GetString(154042);
                command.CommandType = CommandType.Text;
                command.CommandText = str;
                command.BindByName = true;
                command.ArrayBindCount = 0;
                command.Parameters.Clear();
                // The decoded bytes go in as a parameter value and not as SQL text, so their size
                // does not affect the statement length.
                oracleParameter.Value = unsignedpdfcont;
                command.Parameters.Add(oracleParameter);
                command.ExecuteNonQuery();
                // The second statement is built from the document ID and the three trimmed
                // response fields, each passed through EscapeSqlLiteral.
                str = StringLookup.GetString(151672);
                str = str + StringLookup.GetString(24482) + EscapeSqlLiteral(tcClientcode) + StringLookup.GetString(154266) + tnEkycDocumentno.ToString() + StringLookup.GetString(154297) + EscapeSqlLiteral(tcDocumentID) + StringLookup.GetString(154338);
                str = str + StringLookup.GetString(738) + EscapeSqlLiteral(text) + StringLookup.GetString(154385);
                str = str + StringLookup.GetString(154478) + EscapeSqlLiteral(text2) + StringLookup.GetString(154543) + EscapeSqlLiteral(text3) + StringLookup.GetString(154606);
                str += StringLookup.GetString(154744);
                str += StringLookup.GetString(151936);
                str += StringLookup.GetString(16523);
                str += StringLookup.GetString(24721);
                str += StringLookup.GetString(154783);
                str += StringLookup.GetString(25565);
                str += StringLookup.GetString(32563);
                str += StringLookup.GetString(155173);
                str += StringLookup.GetString(26141);
                str = str + StringLookup.GetString(26172) + EscapeSqlLiteral(tcClientcode) + StringLookup.GetString(95400) + tnEkycDocumentno.ToString() + StringLookup.GetString(155485);
                // The BLOB parameter is cleared first because this statement has no placeholder
                // for it.
                command.Parameters.Clear();
                command.CommandText = str;
                command.CommandType = CommandType.Text;
                command.BindByName = true;
                command.ArrayBindCount = 0;
                command.ExecuteNonQuery();
                // The commit happens before the connection closes; if it fails, the catch block
                // rolls back through the same transaction object.
                transaction.Commit();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                transaction?.Dispose();
                transaction = null;
                command?.Parameters.Clear();
                command?.Dispose();
                command = null;
                str = null;
                oracleParameter?.Dispose();
                dataTable3?.Dispose();
                dataTable3 = null;
                dataTable?.Dispose();
                dataTable = null;
                dataTable2?.Dispose();
                dataTable2 = null;
                streamReader?.Dispose();
                unsignedpdfcont = null;
                // The success value is set only at the end of the try block, so any early return
                // or exception skips it.
                str2 = StringLookup.GetString(6065);
            }
            catch (Exception ex)
            {
                // A number parsed from the exception stack trace is stored here and defaults to 0
                // when it cannot be found.
                int num2 = 0;
                // The marker must match at a position past 0. If it does, the text six characters
                // after the first occurrence of a second marker is taken and its leading digits
                // are parsed. For example, a remainder of "57 in" gives 57.
                if (Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        int.TryParse(Regex.Match(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6), @"^\d+").Value, out num2);
                    }
                }
                // The message joins a fixed prefix, the exception message, a newline, the method
                // name and the parsed number.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + ex.Message + Environment.NewLine + StringLookup.GetString(42321) + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + num2.ToString();
                // The last SQL text built is passed to the error log, which can be either
                // statement depending on where the failure happened.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, str);
                // The rollback undoes the insert when it ran before a later step failed.
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                if (tnAngleselection == 2 && transaction2 != null)
                {
                    transaction2.Commit();
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return null;
            }
            finally
            {
                // The finally block runs on success, on the error-column return and after the
                // catch. It disposes the adapter and the connection, so the Cliole object cannot
                // query again until it is given a new one.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
            return str2;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a single-quoted SQL literal; for
        /// example O'Neil becomes O''Neil. A null input returns null.
        /// </summary>
        private static string EscapeSqlLiteral(string tcValue)
        {
            return tcValue?.Replace("'", "''");
        }


        /// <summary>
        /// Returns the branch rows for the caller's firm, or null with gcErrormessage set. After a
        /// successful fill the message is the looked-up status string followed by the row count.
        /// </summary>
        public DataTable getBranchMaster(clientlevel.Cliole loLdcommon)
        {
            string text = string.Empty;
            try
            {
                // Unlike the download method, these checks sit inside the try block, so the
                // finally block still disposes the connection and adapter on these early returns.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(24);
                    return null;
                }
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(228);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
                text = StringLookup.GetString(155737);
                text += StringLookup.GetString(155818);
                text += StringLookup.GetString(155897);
                text += StringLookup.GetString(155964);
                text += StringLookup.GetString(156049);
                text += StringLookup.GetString(156134);
                text += StringLookup.GetString(156219);
                text += StringLookup.GetString(156300);
                // The firm number is placed between two fixed pieces without escaping, and the
                // same closing piece is used in getIntroducermaster.
                text = text + StringLookup.GetString(156464) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                text += StringLookup.GetString(156525);
                text += StringLookup.GetString(156657);
                text += StringLookup.GetString(156774);
                text += StringLookup.GetString(156924);
                text += StringLookup.GetString(157049);
                text += StringLookup.GetString(157068);
                loLdcommon.moDataadapter = new OracleDataAdapter(text, loLdcommon.gcConn);
                DataTable dataTable = new DataTable();
                loLdcommon.moDataadapter.Fill(dataTable);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The row count is appended directly to the status string; for example, five rows
                // give the status followed by "5".
                loLdcommon.gcErrormessage = StringLookup.GetString(6065) + dataTable.Rows.Count.ToString();
                text = null;
                return dataTable;
            }
            catch (Exception ex)
            {
                // The catch logic here keeps the whole stack-trace remainder after the marker
                // offset as text, not just its leading digits.
                string text2 = string.Empty;
                if (Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        text2 = Convert.ToString(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6));
                    }
                }
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + ex.Message + Environment.NewLine + StringLookup.GetString(42321) + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(157103) + text2;
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, text);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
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

        /// <summary>
        /// Picks one of four fixed queries by tnAngleselection and returns the rows, or null with
        /// gcErrormessage set on failure. Cases 1 to 3 filter by firm number and case 4 does not.
        /// </summary>
        public DataTable getIntroducermaster(int tnAngleselection, string tcMainstring, string tcSubstring, clientlevel.Cliole loLdcommon)
        {
            string str = string.Empty;
            try
            {
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(24);
                    return null;
                }
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(228);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
                // No case matches for a value outside 1 to 4, so str stays empty and the adapter
                // gets an empty command.
                switch (tnAngleselection)
                {
                    // Case 1 is the longest query, and its last four pieces are the same ones case
                    // 2 ends with.
                    case 1:
                        str = StringLookup.GetString(157124);
                        str += StringLookup.GetString(157239);
                        str += StringLookup.GetString(157352);
                        str += StringLookup.GetString(157482);
                        str += StringLookup.GetString(157612);
                        str += StringLookup.GetString(157742);
                        str += StringLookup.GetString(157855);
                        str += StringLookup.GetString(157980);
                        str += StringLookup.GetString(158105);
                        str += StringLookup.GetString(158220);
                        str = str + StringLookup.GetString(158287) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                        break;
                    case 2:
                        str = StringLookup.GetString(158364);
                        str += StringLookup.GetString(158465);
                        str += StringLookup.GetString(158105);
                        str += StringLookup.GetString(158220);
                        str = str + StringLookup.GetString(158287) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                        break;
                    // Case 3 uses its own firm-filter piece rather than the one shared by cases 1
                    // and 2.
                    case 3:
                        str = StringLookup.GetString(158564);
                        str = str + StringLookup.GetString(158748) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                        break;
                    // Case 4 appends no firm number, so its result does not depend on
                    // gcFirmnumber.
                    case 4:
                        str = StringLookup.GetString(158884);
                        str += StringLookup.GetString(158220);
                        break;
                }
                loLdcommon.moDataadapter = new OracleDataAdapter(str, loLdcommon.gcConn);
                DataTable dataTable = new DataTable();
                loLdcommon.moDataadapter.Fill(dataTable);
                // The status message and row count are set before the connection is closed, so
                // they are set even if Close throws.
                loLdcommon.gcErrormessage = StringLookup.GetString(6065) + dataTable.Rows.Count.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                str = null;
                return dataTable;
            }
            catch (Exception ex)
            {
                int num = 0;
                if (Regex.IsMatch(ex.StackTrace, StringLookup.GetString(6075)))
                {
                    if (Regex.Match(ex.StackTrace, StringLookup.GetString(6075)).Index > 0)
                    {
                        int.TryParse(Regex.Match(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringLookup.GetString(6086), 0) + 6), @"^\d+").Value, out num);
                    }
                }
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + ex.Message + Environment.NewLine + StringLookup.GetString(42321) + MethodBase.GetCurrentMethod().Name + StringLookup.GetString(42340) + num.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The log entry here uses a fixed looked-up name instead of the reflected method
                // name used elsewhere.
                loLdcommon.WriteToErrorLog(StringLookup.GetString(159086), ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, str);
                return null;
            }
            finally
            {
                // As in the other methods, the connection and adapter are disposed and nulled, so
                // the caller must reopen before calling again.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
