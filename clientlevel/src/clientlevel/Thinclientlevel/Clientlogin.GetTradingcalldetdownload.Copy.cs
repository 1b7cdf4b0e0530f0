/*
 * Looks up one stored file, by the caller's firm number plus the given scrip code and research id,
 * in an Oracle table, writes its bytes under the given folder with a timestamped name, and returns
 * that name, or null on any failure. The connection and adapter both live on the Cliole object,
 * and errors come back through its gcErrormessage field. The finally block disposes the adapter
 * and the connection and sets both fields to null, so the Cliole object needs a new connection
 * before its next database call.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using System;
using System.Data;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using BLL;

using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess.Types;
using System.Reflection;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BllDisposable
    {

        #region TradingCallDownload

        public string getTradingcalldetdownload(Cliole loLdcommon, string tcScripcode, string tcResearchId, string tcFilepath)
        {
            string lcSqlstring = string.Empty;
            string lcDownloadedfilename;
            try
            {

                // The connection must already be open, as this method never opens it.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = "Connection not open";
                    return null;
                }
                // A 32-bit process on a 64-bit OS is refused before any query runs, and the open
                // connection is closed.
                if (System.Environment.Is64BitOperatingSystem && !System.Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = "Connection not Established for 64 bit software on 64bit operating system";
                    if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                    return null;
                }
                lcSqlstring = "SELECT f.filepath,f.filedata";
                lcSqlstring = lcSqlstring + " FROM websoldownload f ";
                lcSqlstring = lcSqlstring + "WHERE f.firmnumber= :firmnumber";
                lcSqlstring = lcSqlstring + " and f.scripcode= :scripcode";
                lcSqlstring = lcSqlstring + " and f.researchid= :researchid";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlstring, loLdcommon.gcConn);
                // Without name binding, Oracle binds parameters by position, so the three below
                // would have to match the order of the placeholders.
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("firmnumber", loLdcommon.gcFirmnumber));
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("scripcode", tcScripcode));
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("researchid", tcResearchId));
                DataTable dtData = new DataTable();
                loLdcommon.moDataadapter.Fill(dtData);
                // Only the first row is used later; with no row there is nothing to write, so it
                // returns null.
                if (dtData.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "Error while saving Downloaded file";
                    if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                    if (!(dtData == null)) dtData.Dispose();
                    dtData = null;
                    return null;
                }
                // The name is the trimmed scrip code, then a timestamp in ddMMyyHHmmss form, then
                // the stored filepath value. Scrip "ABC" and stored "r.pdf" give
                // "ABC_<timestamp>_r.pdf".
                lcDownloadedfilename = tcScripcode.Trim() + "_" + DateTime.Now.ToString("ddMMyyHHmmss") + "_" + Convert.ToString(dtData.Rows[0]["filepath"]).Trim();
                // The trailing separator makes the prefix test below match whole folder names
                // only.
                string lcBasefolder = Path.GetFullPath(tcFilepath + @"\");
                string lcTargetfile = Path.GetFullPath(tcFilepath + @"\" + lcDownloadedfilename);
                // Both paths are resolved first, so ".." segments in the scrip code or stored
                // filepath cannot escape the folder. With folder "C:\d", a scrip of "..\x"
                // resolves to "C:\x_…", which fails the test. A target equal to the folder itself
                // is rejected too.
                if (!lcTargetfile.StartsWith(lcBasefolder, StringComparison.OrdinalIgnoreCase) || lcTargetfile.Length == lcBasefolder.Length)
                {
                    loLdcommon.gcErrormessage = "Error while saving Downloaded file";
                    if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                    if (!(dtData == null)) dtData.Dispose();
                    dtData = null;
                    return null;
                }
                System.IO.FileStream fsWrite = new System.IO.FileStream(lcTargetfile, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
                // A DBNull filedata fails this cast and ends in the catch block, which returns
                // null.
                byte[] blob = (byte[])dtData.Rows[0]["filedata"];
                fsWrite.Write(blob, 0, blob.Length);
                if (fsWrite != null) fsWrite.Close();
                if (!(fsWrite == null)) fsWrite.Dispose();
                // The byte copy is zeroed once written, before the reference is dropped.
                if ((blob != null)) Array.Clear(blob, 0, blob.Length);
                blob = null;
                if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                if (!(dtData == null)) dtData.Dispose();
                dtData = null;
                return lcDownloadedfilename;

            }
            catch (Exception ex)
            {
                Int32 lnLine = 0;
                // Takes the number after the first ":line " in the stack trace, that of the
                // innermost frame with line information.
                if (Regex.IsMatch(ex.StackTrace, @":line\s[0-9]+"))
                {
                    if (Regex.Match(ex.StackTrace, @":line\s[0-9]+").Index > 0)
                    {
                        lnLine = System.Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                // The "2 " prefix and the method name come first, then the line number, which
                // stays 0 when the trace has no line information.
                loLdcommon.gcErrormessage = "2 " + ex.Message + Environment.NewLine + "LNLINE : " + System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + lnLine.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                // The SQL text goes into the log as well, as the error can come from the query.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlstring);
                return null;
            }
            finally
            {
                // This runs on every exit, including the early returns.
                if (loLdcommon.moDataadapter != null) loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }

        }
        #endregion
    }
}
