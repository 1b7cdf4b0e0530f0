/*
 * Checks two image files, sends them to a remote face-comparison service and turns the reply into
 * a score string; it also runs a query that returns a table of rows. Both public entry points
 * share the Cliole object passed in. They read through its gcConn with its moDataadapter and
 * report every outcome by writing gcErrormessage, returning null on failure. ImageComparewithAPI
 * reads the service URL and name from the database, validates file size and pixel dimensions,
 * posts both files as multipart form data, and parses the reply with JsonStringToDataTable. Its
 * finally block disposes and nulls gcConn, so a caller must give the Cliole a new connection
 * before any further use.
 */
using clientlevel;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Text.RegularExpressions;
using BLL;
using Resources;

namespace NewEkyc
{
    public partial class EkycData : BllDisposable
    {
        /// <summary>
        /// Returns a resource prefix, the value of one reply column, a resource separator and the
        /// rounded average of twelve reply fields. Returns null whenever validation, the service
        /// reply or an exception fails, with the reason left in gcErrormessage.
        /// </summary>
        public string ImageComparewithAPI(Cliole loLdcommon, int tnAngleselection, string tcFilepath, string tcImageFile1, string tcImageFile2)
        {
            // Declared outside the try so the catch block can still dispose whichever image was
            // loaded.
            System.Drawing.Image loImage1 = null;
            System.Drawing.Image loImage2 = null;
            try
            {
                DataTable loLdResult = new DataTable();
                string cQry = string.Empty;
                string errorMessage = string.Empty;
                string EKYCAPIName = string.Empty;
                string EKYCAPIUrl = string.Empty;
                // The endpoint settings come from the first row of this query; with no rows, both
                // stay empty and the check below flags it.
                cQry = StringDecoder.ReadResourceString(105398);
                loLdcommon.moDataadapter = new OracleDataAdapter(cQry, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loLdResult);
                if (loLdResult.Rows.Count > 0)
                {
                    EKYCAPIUrl = Convert.ToString(loLdResult.Rows[0][StringDecoder.ReadResourceString(105515)]);
                    EKYCAPIName = Convert.ToString(loLdResult.Rows[0][StringDecoder.ReadResourceString(105542)]);
                }
                // The message is added only when both values are blank; if just one is present,
                // the method goes on and uses it.
                if (string.IsNullOrWhiteSpace(EKYCAPIUrl) && string.IsNullOrWhiteSpace(EKYCAPIName))
                {
                    errorMessage += StringDecoder.ReadResourceString(105569);
                }
                string cImageFile1Path = tcFilepath + StringDecoder.ReadResourceString(105618) + tcImageFile1;
                string cImageFile2Path = tcFilepath + StringDecoder.ReadResourceString(105618) + tcImageFile2;
                // FileInfo.Length throws FileNotFoundException for a missing file, which lands in
                // the catch block below.
                FileInfo loFileInfo = new FileInfo(cImageFile1Path);
                // Length is a long, so the division truncates to whole kilobytes before becoming
                // double: 10239 bytes gives 9 and is flagged, 10240 gives 10 and passes.
                double lnFileSize1 = loFileInfo.Length / 1024;
                FileInfo loFileInfo1 = new FileInfo(cImageFile2Path);
                double lnFileSize2 = loFileInfo1.Length / 1024;
                // Each failed check appends its own message, so the caller sees every problem at
                // once rather than only the first.
                if (lnFileSize1 < 10)
                {
                    errorMessage += StringDecoder.ReadResourceString(105623);
                }
                if (lnFileSize2 < 10)
                {
                    errorMessage += StringDecoder.ReadResourceString(105712);
                }
                loImage1 = System.Drawing.Image.FromFile(cImageFile1Path);
                loImage2 = System.Drawing.Image.FromFile(cImageFile2Path);
                // An image is rejected only when both sides are under 200 pixels: 150x300 passes,
                // 150x150 fails. The nested ifs here mean the same as the && test used for the
                // second image.
                if (loImage1.Height < 200)
                {
                    if (loImage1.Width < 200)
                    {
                        errorMessage += StringDecoder.ReadResourceString(105801);
                    }
                }
                if (loImage2.Height < 200 && loImage2.Width < 200)
                {
                    errorMessage += StringDecoder.ReadResourceString(105912);
                }
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    // Any leading '~' characters are stripped from the accumulated text before the
                    // resource header is prefixed.
                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(2041) + errorMessage.TrimStart('~');
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loImage1?.Dispose();
                    loImage2?.Dispose();
                    loLdResult?.Dispose();
                    loLdResult = null;
                    return null;
                }
                // Both files are read whole into memory for the upload; the same files are already
                // held open as Image objects.
                byte[] rawbytes = File.ReadAllBytes(cImageFile1Path);
                byte[] unknownbytes = File.ReadAllBytes(cImageFile2Path);
                HttpContent rawphoto = new ByteArrayContent(rawbytes);
                HttpContent unknownphoto = new ByteArrayContent(unknownbytes);
                using (var loClient = new HttpClient())
                {
                    using (var loFormData = new MultipartFormDataContent())
                    {
                        // The service name from the query goes in one header, and the same
                        // resource value is sent in two further headers.
                        loClient.DefaultRequestHeaders.Add(StringDecoder.ReadResourceString(106023), EKYCAPIName);
                        loClient.DefaultRequestHeaders.Add(StringDecoder.ReadResourceString(106068), StringDecoder.ReadResourceString(106083));
                        loClient.DefaultRequestHeaders.Add(StringDecoder.ReadResourceString(106116), StringDecoder.ReadResourceString(106083));
                        // Each part carries a resource field name and the caller's original file
                        // name.
                        loFormData.Add(rawphoto, StringDecoder.ReadResourceString(106129), tcImageFile1);
                        loFormData.Add(unknownphoto, StringDecoder.ReadResourceString(106142), tcImageFile2);
                        // .Result blocks until the call finishes. A non-success HTTP status does
                        // not throw, so its body is still read and parsed below; transport errors
                        // surface as exceptions in the catch block.
                        var loResult = loClient.PostAsync(EKYCAPIUrl, loFormData).Result;
                        string jsonContent = loResult.Content.ReadAsStringAsync().Result;
                        loLdResult = new DataTable();
                        loLdResult = JsonStringToDataTable(jsonContent);
                        string lcResult = string.Empty;
                        // The presence of this one column marks a usable reply. Otherwise an error
                        // column is reported if present, and if not, the raw reply text is
                        // reported.
                        if (loLdResult.Columns.Contains(StringDecoder.ReadResourceString(106155)))
                        {
                            // Averages twelve fields of the first row. The first field has a
                            // resource substring removed before conversion, then the sum is
                            // divided by 12 and Math.Round rounds to the nearest whole number,
                            // with halves going to the even number: a sum of 1014 gives 84.5,
                            // which becomes 84. A missing column or non-numeric text throws and
                            // goes to the catch block.
                            double lnTotalFaceMatch = Math.Round(((Convert.ToDouble((loLdResult.Rows[0][StringDecoder.ReadResourceString(106176)].ToString()).Replace(StringDecoder.ReadResourceString(106193), "")) + Convert.ToDouble(loLdResult.Rows[0][StringDecoder.ReadResourceString(106210)]) + Convert.ToDouble(loLdResult.Rows[0][StringDecoder.ReadResourceString(106227)]) + Convert.ToDouble(loLdResult.Rows[0][StringDecoder.ReadResourceString(106244)]) + Convert.ToDouble(loLdResult.Rows[0][StringDecoder.ReadResourceString(106263)]) + Convert.ToDouble(loLdResult.Rows[0][StringDecoder.ReadResourceString(106280)]) + Convert.ToDouble(loLdResult.Rows[0][StringDecoder.ReadResourceString(106309)]) + Convert.ToDouble(loLdResult.Rows[0][StringDecoder.ReadResourceString(106318)]) + Convert.ToDouble(loLdResult.Rows[0][StringDecoder.ReadResourceString(106335)]) + Convert.ToDouble(loLdResult.Rows[0][StringDecoder.ReadResourceString(106346)]) + Convert.ToDouble(loLdResult.Rows[0][StringDecoder.ReadResourceString(106353)]) + Convert.ToDouble(loLdResult.Rows[0][StringDecoder.ReadResourceString(106372)])) / 12));
                            lcResult = StringDecoder.ReadResourceString(106393) + Convert.ToString(loLdResult.Rows[0][StringDecoder.ReadResourceString(106155)]) + StringDecoder.ReadResourceString(43995) + Convert.ToString(lnTotalFaceMatch);
                        }
                        else
                        {
                            if (loLdResult.Columns.Contains(StringDecoder.ReadResourceString(106402)))
                            {
                                // The service's own error value is passed on after a resource
                                // prefix.
                                loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(106419) + Convert.ToString(loLdResult.Rows[0][StringDecoder.ReadResourceString(106402)]);
                                if (loLdcommon.gcConn.State == ConnectionState.Open)
                                {
                                    loLdcommon.gcConn.Close();
                                }
                                loImage1?.Dispose();
                                loImage2?.Dispose();
                                loLdResult?.Dispose();
                                loLdResult = null;
                                rawphoto?.Dispose();
                                unknownphoto?.Dispose();
                                return null;
                            }
                            // The reply matched neither known shape, so the whole raw text is kept
                            // for diagnosis.
                            loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(106428) + jsonContent;
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }
                            loImage1?.Dispose();
                            loImage2?.Dispose();
                            loLdResult?.Dispose();
                            loLdResult = null;
                            rawphoto?.Dispose();
                            unknownphoto?.Dispose();
                            return null;
                        }
                        // Even on success gcErrormessage is overwritten with a fixed resource
                        // string, so callers cannot treat a non-empty message as failure.
                        loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(5998);
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        rawphoto?.Dispose();
                        unknownphoto?.Dispose();
                        loImage1?.Dispose();
                        loImage2?.Dispose();
                        loLdResult?.Dispose();
                        loLdResult = null;
                        return lcResult;
                    }
                }
            }
            catch (Exception ex)
            {
                int lnLinenumber = 0;
                // If a resource pattern is found past the start of the stack trace, the text six
                // characters after the first occurrence of another resource marker is converted to
                // the reported line number; otherwise it stays 0.
                if (Regex.IsMatch(ex.StackTrace, StringDecoder.ReadResourceString(6008)))
                {
                    if (Regex.Match(ex.StackTrace, StringDecoder.ReadResourceString(6008)).Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringDecoder.ReadResourceString(6019), 0) + 6));
                    }
                }
                // The message combines the exception text, this method's name and the extracted
                // number, each after its own resource label.
                loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(65886) + ex.Message + Environment.NewLine + StringDecoder.ReadResourceString(65933) + MethodBase.GetCurrentMethod().Name + StringDecoder.ReadResourceString(65952) + lnLinenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loImage1?.Dispose();
                loImage2?.Dispose();
                return null;
            }
            finally
            {
                // Runs after every return, including the early validation ones, so the Cliole's
                // adapter and connection are both disposed and set to null.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Splits the text with resource patterns instead of using a JSON parser. Two resource
        /// strings are removed, the rest is split into row chunks, and each chunk is split into
        /// name/value fields. Columns come only from the first chunk, and every chunk becomes a
        /// row. datawithseparater chooses between two field-splitting patterns.
        /// </summary>
        public DataTable JsonStringToDataTable(string jsonString, bool datawithseparater = false)
        {
            DataTable dt = new DataTable();
            string[] jsonStringArray = Regex.Split(jsonString.Replace(StringDecoder.ReadResourceString(106451), "").Replace(StringDecoder.ReadResourceString(106454), ""), StringDecoder.ReadResourceString(106457));
            List<string> ColumnsName = new List<string>();
            foreach (string jasonArr in jsonStringArray)
            {
                string[] jsonRowData;
                if (datawithseparater)
                {
                    jsonRowData = Regex.Split(jasonArr.Replace(StringDecoder.ReadResourceString(106464), "").Replace(StringDecoder.ReadResourceString(106467), ""), StringDecoder.ReadResourceString(106470));
                }
                else
                {
                    jsonRowData = Regex.Split(jasonArr.Replace(StringDecoder.ReadResourceString(106464), "").Replace(StringDecoder.ReadResourceString(106467), ""), StringDecoder.ReadResourceString(51837));
                }
                foreach (string rowData in jsonRowData)
                {
                    try
                    {
                        // The name is the text that ends one character before the marker, with a
                        // resource string removed. A field without the marker makes Substring
                        // throw, and that is rethrown with the field text formatted into a
                        // resource message.
                        int idx = rowData.IndexOf(StringDecoder.ReadResourceString(104187));
                        string RowColumns = rowData.Substring(0, idx - 1).Replace(StringDecoder.ReadResourceString(106475), "");
                        if (!ColumnsName.Contains(RowColumns))
                        {
                            ColumnsName.Add(RowColumns);
                        }
                    }
                    catch (Exception)
                    {
                        throw new Exception(string.Format(StringDecoder.ReadResourceString(106478), rowData));
                    }
                }
                // Only the first chunk defines columns; a key that appears only in later chunks
                // has no column and is dropped when rows are filled.
                break;
            }
            foreach (string AddColumnName in ColumnsName)
            {
                // Names are trimmed only here, while the uniqueness check above compares untrimmed
                // text.
                DataColumn dc = dt.Columns.Add(AddColumnName.Trim());
            }
            foreach (string jsonRow in jsonStringArray)
            {
                string[] jsonRowData;
                if (datawithseparater)
                {
                    jsonRowData = Regex.Split(jsonRow.Replace(StringDecoder.ReadResourceString(106464), "").Replace(StringDecoder.ReadResourceString(106467), ""), StringDecoder.ReadResourceString(106470));
                }
                else
                {
                    jsonRowData = Regex.Split(jsonRow.Replace(StringDecoder.ReadResourceString(106464), "").Replace(StringDecoder.ReadResourceString(106467), ""), StringDecoder.ReadResourceString(51837));
                }
                DataRow nr = dt.NewRow();
                foreach (string rowData in jsonRowData)
                {
                    try
                    {
                        int idx = rowData.IndexOf(StringDecoder.ReadResourceString(104187));
                        string RowColumns = rowData.Substring(0, idx - 1).Replace(StringDecoder.ReadResourceString(106475), "");
                        // The value starts one character after the marker's start position, with
                        // the same resource string removed.
                        string RowDataString = rowData.Substring(idx + 1).Replace(StringDecoder.ReadResourceString(106475), "");
                        // All values are stored as strings. A field with an unknown name or
                        // without the marker is skipped silently by the empty catch.
                        nr[RowColumns.Trim()] = RowDataString;
                    }
                    catch (Exception)
                    {
                    }
                }
                // Every chunk adds a row, even one where no field matched, which leaves its cells
                // as DBNull.
                dt.Rows.Add(nr);
            }
            ColumnsName?.Clear();
            return dt;
        }
        /// <summary>
        /// Needs an already open gcConn, runs a query assembled from four resource pieces and
        /// returns its rows, or null with gcErrormessage set. With tlCalledfromccm true, the 64-bit
        /// check is skipped and the connection is left open and undisposed so the caller can keep
        /// using it.
        /// </summary>
        public DataTable getEmailMobileFamily(Cliole loLdcommon, bool tlCalledfromccm = false)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            // Only a 32-bit process on a 64-bit OS is refused, and only without the flag; on a
            // 32-bit OS the check is skipped.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess && !tlCalledfromccm)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    // These early returns happen before the try, so the finally block does not run
                    // and gcConn is closed but not disposed.
                    return null;
                }
            }
            string cQry = string.Empty;
            DataTable Dt = new DataTable();
            try
            {
                // The text is kept in cQry so the catch block can write it to the error log.
                cQry = StringDecoder.ReadResourceString(106541);
                cQry += StringDecoder.ReadResourceString(106638);
                cQry += StringDecoder.ReadResourceString(106761);
                cQry += StringDecoder.ReadResourceString(106909);
                loLdcommon.moDataadapter = new OracleDataAdapter(cQry, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(Dt);
                // An empty result counts as failure: the table is disposed and null is returned
                // with a resource message.
                if (Dt.Rows.Count == 0)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(97470);
                    Dt?.Dispose();
                    Dt = null;
                    return null;
                }
                else
                {
                    // The row count is appended to a resource string, so 3 rows give that text
                    // followed by "3".
                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(5998) + Dt.Rows.Count.ToString();
                    if (!tlCalledfromccm)
                    {
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                    }
                    return Dt;
                }
            }
            catch (Exception ex)
            {
                int lnLinenumber = 0;
                // Extracts the same line number as in ImageComparewithAPI. This catch also writes
                // the method name, stack trace, message, gcFirmnumber and query to the error log.
                if (Regex.IsMatch(ex.StackTrace, StringDecoder.ReadResourceString(6008)))
                {
                    if (Regex.Match(ex.StackTrace, StringDecoder.ReadResourceString(6008)).Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringDecoder.ReadResourceString(6019), 0) + 6));
                    }
                }
                loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(65886) + ex.Message + Environment.NewLine + StringDecoder.ReadResourceString(65933) + MethodBase.GetCurrentMethod().Name + StringDecoder.ReadResourceString(65952) + lnLinenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, cQry);
                return null;
            }
            finally
            {
                // The null-conditional covers an exception thrown before the adapter was created.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                // With the flag set, the connection stays assigned for the caller; otherwise it is
                // disposed and cleared just as in ImageComparewithAPI.
                if (!tlCalledfromccm)
                {
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
        }
    }
}
