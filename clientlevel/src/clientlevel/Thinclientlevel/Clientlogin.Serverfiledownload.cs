/*
 * Downloads a named file from a firm's remote server to a local path, using plain FTP or SFTP
 * depending on the firm's client settings and number. Serverfiledownload reads the settings row
 * for loLdcommon.gcFirmnumber through loLdcommon's connection and adapter, checks it, then either
 * streams an FtpWebRequest response to disk or passes control to DownloadSftpFile. Both methods
 * report their outcome only through loLdcommon.gcErrormessage, which is emptied on success and set
 * to a message on failure. Caught exceptions are logged through WriteToErrorLog and close
 * loLdcommon's database connection, so callers must read gcErrormessage rather than expect an
 * exception.
 */
#region "Library includes"
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;
using System.Web;
using Chilkat;
#endregion
namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
     { 
        /// <summary>
        /// tcFilename names the remote file and tcWritefilename the local destination; loLdcommon
        /// supplies the connection, the adapter, the firm number and the error message slot.
        /// </summary>
        public static void Serverfiledownload(string tcSourcefile, string tcFilename, string tcFilepath, string tcWritefilename, Cliole loLdcommon)
        {
            try
            {
               
                // The same table holds the client settings row and is then reused for the server
                // URL query.
                DataTable laDatatable = new DataTable();
                string lcSqlstatementb = string.Empty;

                lcSqlstatementb = "SELECT CLIENT_SETTINGS_FTP_BINARY FROM CLIENT_SETTINGS";
                lcSqlstatementb = lcSqlstatementb + " WHERE FIRM_NUMBER = :firmnumber";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlstatementb, loLdcommon.gcConn);
                // The firm number is bound as a parameter, and a null firm number is sent as
                // DBNull.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("firmnumber", (object)loLdcommon.gcFirmnumber ?? DBNull.Value));
                loLdcommon.moDataadapter.Fill(laDatatable);
                // Rows[0] is read directly, so at least one settings row must exist. A blank URL,
                // user id or binary flag, or a zero port, stops the method with a message and no
                // download.
                if (string.IsNullOrEmpty(Convert.ToString(laDatatable.Rows[0]["CLIENT_SETTINGS_FTP_URL"]))
                    || string.IsNullOrEmpty(Convert.ToString(laDatatable.Rows[0]["CLIENT_SETTINGS_FTP_USERID"]))
                    || string.IsNullOrEmpty(Convert.ToString(laDatatable.Rows[0]["CLIENT_SETTINGS_FTP_BINARY"]))
                    || Convert.ToDouble(laDatatable.Rows[0]["CLIENT_SETTINGS_FTP_PORT"]) == 0)
                {
                    loLdcommon.gcErrormessage = "Empclient_hrdevice_settings/Client_settings table entry is missing.Please contact system administrator";
                    laDatatable.Dispose();
                    return;
                }
                string lcUrl = Convert.ToString(laDatatable.Rows[0]["CLIENT_SETTINGS_FTP_URL"]);
                // The user id and password are trimmed here; the URL is trimmed only when the FTP
                // address is built.
                string lcUserid = Convert.ToString(laDatatable.Rows[0]["CLIENT_SETTINGS_FTP_USERID"]).Trim();
                string lcPassword = Convert.ToString(laDatatable.Rows[0]["CLIENT_SETTINGS_FTP_PW"]).Trim();
                int lnPort = Convert.ToInt32(laDatatable.Rows[0]["CLIENT_SETTINGS_FTP_PORT"]);
                // SFTP is chosen when the URL is blank, the firm number starts with one of the
                // three listed prefixes, or the port is 22 or 999. For example, firm "604001" on
                // port 21 still takes the SFTP path. Substring(0, 3) needs a firm number of at
                // least three characters.
                if (string.IsNullOrWhiteSpace(lcUrl) || (loLdcommon.gcFirmnumber.Substring(0, 3) == "604") || (loLdcommon.gcFirmnumber.Substring(0, 3) == "361") || (loLdcommon.gcFirmnumber.Substring(0, 3) == "204") || lnPort == 22 || lnPort == 999)
                {
                    // Clear empties the rows so the table can be refilled by the next query.
                    laDatatable.Clear();
                    // The ordering makes row 0 the server entry with the lowest sequence value.
                    lcSqlstatementb = "SELECT SERVER_URL FROM SERVER_SETTINGS ORDER BY CLIENT_SETTINGS_URL_SEQUENCE";
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlstatementb, loLdcommon.gcConn);
                    int lnRowcount = loLdcommon.moDataadapter.Fill(laDatatable);
                    if (laDatatable.Rows.Count != 0)
                    {
                        // A value of "1" keeps the client URL; any other value replaces it.
                        if (!(Convert.ToString(laDatatable.Rows[0]["CLIENT_SETTINGS_FTP_URL"]).Trim() == "1"))
                        {
                            lcUrl = Convert.ToString(laDatatable.Rows[0]["CLIENT_SETTINGS_FTP_URL"]);
                        }
                    }
                    // The port and credentials still come from the client settings row; only the
                    // host may have changed.
                    DownloadSftpFile(tcFilename, tcWritefilename, lcUrl, lnPort, lcUserid, lcPassword, loLdcommon);
                }
                else
                {
                        FtpWebRequest reqFTP;
                        // The address is built as ftp scheme, trimmed host, a colon, the port, a
                        // slash and the remote file name.
                        reqFTP = (FtpWebRequest)WebRequest.Create(@"ftp://" + lcUrl.Trim() + @":" + lnPort.ToString() + @"/" + tcFilename);
                        reqFTP.Method = WebRequestMethods.Ftp.DownloadFile;
                        StreamWriter writer = null;
                        //Credentials username and password required if the ftp site doesn't allow anonymous users  
                        reqFTP.Credentials = new NetworkCredential(lcUserid, lcPassword);
                        // Binary mode transfers the bytes without line-ending translation.
                        reqFTP.UseBinary = true;
                        // GetResponse throws on FTP failures such as a missing file or rejected
                        // login, which the catch below turns into a message.
                        FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();
                        Stream responseStream = response.GetResponseStream();
                        // A non-blank name is used as the full local path. Otherwise the path is
                        // tcWritefilename followed by tcFilename, which for null is just the
                        // remote name.
                        if (!string.IsNullOrWhiteSpace(tcWritefilename))
                        {
                            writer = new StreamWriter(tcWritefilename);
                        }
                        else
                        {
                            writer = new StreamWriter(tcWritefilename + tcFilename);
                        }

                        // The response bytes are copied straight to the file, byte for byte.
                        responseStream.CopyTo(writer.BaseStream);

                        //Close Stream  
                        writer.Close();

                        // The message is cleared only after the copy completes, marking success.
                        loLdcommon.gcErrormessage = "";
                        response.Close();
                        writer?.Dispose();
                        response?.Dispose();
                        responseStream?.Dispose();
                }
                        // This runs after either branch, but not on the early return or the
                        // exception path.
                        laDatatable?.Dispose();
                        laDatatable = null;
                    }
            catch (Exception loException)
            {
                // The line number is taken from the first ":line N" in the stack trace. It stays 0
                // when the trace has no digits or starts with a digit.
                int lnLinenumber = 0;
                // Only if the error occurred in the code.
                if (Regex.IsMatch(loException.StackTrace, @"\d{1,10}"))
                {
                    if (Regex.Match(loException.StackTrace, @"\d{1,10}").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(Regex.Match(loException.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "SYSTEM32 Clientlogin -  Message : " + loException.Message
                + System.Environment.NewLine + "Level: Function : " + MethodBase.GetCurrentMethod().Name + " : Line no. " + lnLinenumber;
                // The shared connection is closed so that a failure does not leave it open for
                // loLdcommon's later use.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The entry is logged under the general system category with the firm number.
                loLdcommon.WriteToErrorLog("System_Error_Log", loException.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "SYSTEM32");
            }
        }
        /// <summary>
        /// The SFTP session runs in a fixed order: unlock, connect, authenticate, initialize SFTP,
        /// then download. Any failed step stores Chilkat's LastErrorText, disposes the object and
        /// returns early.
        /// </summary>
        private static void DownloadSftpFile(string tcSourcefile, string tcFilepath, string tcUrl, Int32 tnPort, string tcUserid, string tcPassword, Cliole loLdcommon)
        {
            Chilkat.SFtp loSFTP = new Chilkat.SFtp();
            try
            {
                // Chilkat components must be unlocked before any other call.
                if (!loSFTP.UnlockComponent("CHILKAT_UNLOCK_CODE"))
                {
                    loLdcommon.gcErrormessage = "Error from Chilkat - " + loSFTP.LastErrorText;
                    loSFTP.Dispose();
                    return;
                }
                // The timeouts are in milliseconds: 500 seconds to connect and 1000 seconds idle.
                loSFTP.ConnectTimeoutMs = 500000;
                loSFTP.IdleTimeoutMs = 1000000;
                if (string.IsNullOrEmpty(tcUrl))
                {
                    loLdcommon.gcErrormessage = "Server Url is not defined. Please contact system administrator";
                    loSFTP.Dispose();
                    return;
                }
                if (!loSFTP.Connect(tcUrl, tnPort))
                {
                    loLdcommon.gcErrormessage = "Error from Chilkat - " + loSFTP.LastErrorText;
                    loSFTP.Dispose();
                    return;
                }
                if (!loSFTP.AuthenticatePw(tcUserid, tcPassword))
                {
                    loLdcommon.gcErrormessage = "Error from Chilkat - " + loSFTP.LastErrorText;
                    loSFTP.Dispose();
                    return;
                }
                // The SFTP subsystem can start only after authentication and must start before any
                // file operation.
                if (!loSFTP.InitializeSftp())
                {
                    loLdcommon.gcErrormessage = "Error from Chilkat - " + loSFTP.LastErrorText;
                    loSFTP.Dispose();
                    return;
                }
                // The remote name is tcSourcefile and the local path is tcFilepath; the caller
                // passes its tcFilename and tcWritefilename here.
                if (!loSFTP.DownloadFileByName(tcSourcefile, tcFilepath))
                {
                    loLdcommon.gcErrormessage = "Error from Chilkat - " + loSFTP.LastErrorText;
                    loSFTP.Dispose();
                    return;
                }
                // An empty message tells the caller the download succeeded.
                loLdcommon.gcErrormessage = "";

                loSFTP?.Dispose();
            }
            catch (Exception loException)
            {
                int lnLinenumber = 0;
                // Only if the error occurred in the code.
                if (Regex.IsMatch(loException.StackTrace, @"\d{1,10}"))
                {
                    if (Regex.Match(loException.StackTrace, @"\d{1,10}").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(Regex.Match(loException.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "SYSTEM32 Clientlogin -  Message : " + loException.Message
                + System.Environment.NewLine + "Level: Function : " + MethodBase.GetCurrentMethod().Name + " : Line no. " + lnLinenumber;
                // As in Serverfiledownload, loLdcommon's database connection is closed on failure
                // even though this method does not query it.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // SFTP failures go to their own log category, separate from FTP and settings
                // errors.
                loLdcommon.WriteToErrorLog("SFTP_System_Error_Log", loException.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "SYSTEM32");
            }
        }
    }
}
