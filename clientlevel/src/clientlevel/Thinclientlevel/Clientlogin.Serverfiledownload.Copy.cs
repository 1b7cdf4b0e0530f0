/*
 * Downloads a file from a remote site whose address and login are read from an Oracle table for
 * the current firm, and reports the outcome through the shared Cliole object's gcErrormessage.
 * Serverfiledownload checks the table name and queries SITEIP, SITEPORT, SITEUSER and SITEPASS for
 * gcFirmnumber. It then downloads either by SFTP through Chilkat in SftpDownloadFile or by plain
 * FTP through FtpWebRequest. The query runs on loLdcommon.gcConn through loLdcommon.moDataadapter,
 * so the connection must be set before the call. An empty message on return means success; an
 * exception becomes a message with a parsed line number, closes the connection and is logged.
 */
using BLL;
using System;
using System.Linq;
using CoreLogger;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Net.Http;
using System.Net;
using DataModels;
using System.Security.Cryptography.X509Certificates;
using Chilkat;
using System.IO;

namespace clientlevel.Thinclientlevel
{
    public class Clientlogin : BllDisposable
    {

        /********************************This function is used for download data files into server*******************
         * 
         * */

        public static void Serverfiledownload(string tcSourcefile, string tcFilename,string tcFilepath,string tcWritefilename,Cliole loLdcommon)
        {
            try
            {
                 
                DataTable lodatatbl = new DataTable();
                string lccmd = string.Empty;
                // A table name cannot be bound as a parameter, so it is concatenated into the SQL
                // and must first match this pattern: a letter followed by letters, digits, _, $ or
                // #. For example, SITE_TBL passes, while 1SITE or A B is rejected with the same
                // message as missing details.
                if (string.IsNullOrEmpty(tcSourcefile) ||
                    !System.Text.RegularExpressions.Regex.IsMatch(tcSourcefile, @"^[A-Za-z][A-Za-z0-9_$#]*$"))
                {
                    loLdcommon.gcErrormessage = "Unable to fetch iplport details";
                    lodatatbl?.Dispose();
                    return;
                }
                lccmd = "SELECT SITEIP,SITEPORT,SITEUSER,SITEPASS FROM ";
                lccmd = lccmd + "QADREC."+tcSourcefile;
                lccmd = lccmd + " WHERE FIRMID= :FIRMID";
                
                loLdcommon.moDataadapter = new OracleDataAdapter(lccmd, loLdcommon.gcConn);
                // FIRMID is bound as a parameter and is not concatenated.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("FIRMID", loLdcommon.gcFirmnumber));
                loLdcommon.moDataadapter.Fill(lodatatbl);
                

                // Only the first row is used. If the query returns no rows, Rows[0] throws and
                // control goes to the catch block. An empty IP, user or port is rejected, and so
                // is a port of 0. SITEPASS may be empty.
                if (!(string.IsNullOrEmpty(Convert.ToString(lodatatbl.Rows[0]["SITEIP"]))) && 
                    !(string.IsNullOrEmpty(Convert.ToString(lodatatbl.Rows[0]["SITEUSER"]))) && 
                    !(string.IsNullOrEmpty(Convert.ToString(lodatatbl.Rows[0]["SITEPORT"]))) && 
                    (Convert.ToDouble(lodatatbl.Rows[0]["SITEPORT"]) != 0))
                {   }
                 else {
                    loLdcommon.gcErrormessage = "Unable to fetch iplport details";
                    lodatatbl?.Dispose();
                     return;
                } 



                string lcsiteip = Convert.ToString(lodatatbl.Rows[0]["SITEIP"]);
                string lcsiteuser = Convert.ToString(lodatatbl.Rows[0]["SITEUSER"]).Trim();
                string lcsitepass = Convert.ToString(lodatatbl.Rows[0]["SITEPASS"]).Trim();                                                
                int lcsiteport = Convert.ToInt32(lodatatbl.Rows[0]["SITEPORT"]);


                // SFTP is chosen when the stored IP is blank, when gcFirmnumber starts with 004,
                // 206 or 702, or when the port is 22 (the standard SSH port) or 999. Otherwise FTP
                // is used. A firm number shorter than three characters makes Substring throw into
                // the catch block.
                if (string.IsNullOrWhiteSpace(lcsiteip) || loLdcommon.gcFirmnumber.Substring(0, 3) == "004" || 
                    loLdcommon.gcFirmnumber.Substring(0, 3) == "206" ||
                    loLdcommon.gcFirmnumber.Substring(0, 3) == "702" ||
                    lcsiteport == 22 ||
                    lcsiteport == 999 )
                { lodatatbl.Clear();
                    // The GENCOD row can override the SFTP host. Its VALUE replaces the IP unless
                    // it trims to NEWIP, in which case the table's IP is kept. With no row the
                    // stored IP stays, and if it is blank SftpDownloadFile reports a site IP
                    // issue.
                    lccmd = "SELECT VALUE FROM QDIRECT.GENCOD WHERE ID ='THIN_UK_SFTP' AND NOTES IS NOT NULL";

                    loLdcommon.moDataadapter = new OracleDataAdapter(lccmd, loLdcommon.gcConn);
                    int lnrecords = loLdcommon.moDataadapter.Fill(lodatatbl);
                    if (lodatatbl.Rows.Count != 0 ) {
                        if (Convert.ToString(lodatatbl.Rows[0]["VALUE"]).Trim() != "NEWIP") { 
                        lcsiteip = Convert.ToString(lodatatbl.Rows[0]["VALUE"]);
                        }
                    }
                    SftpDownloadFile(tcFilename, tcWritefilename, lcsiteip, lcsiteport, lcsiteuser, lcsitepass, loLdcommon);
                }
                else
                {
                    FtpWebRequest lcoftpwebrequest = (FtpWebRequest)WebRequest.Create("ftp://" + lcsiteip.Trim() + ":" + lcsiteport + "/" + tcFilename);
                    lcoftpwebrequest.Method = WebRequestMethods.Ftp.DownloadFile;
                    StreamWriter loSW = null;

                    lcoftpwebrequest.Credentials = new NetworkCredential(lcsiteuser, lcsitepass);
                    lcoftpwebrequest.UseBinary = true;
                    FtpWebResponse lcoftpwebResponse = (FtpWebResponse)lcoftpwebrequest.GetResponse();
                    Stream lcoS = lcoftpwebResponse.GetResponseStream();

                    // For a null or empty tcWritefilename the path becomes just tcFilename, which
                    // is relative to the current directory.
                    if (!string.IsNullOrWhiteSpace(tcWritefilename))
                    {
                        loSW = new StreamWriter(tcWritefilename);
                    }
                    else
                    {
                        loSW = new StreamWriter(tcWritefilename + tcFilename);
                    }

                    // The response bytes are copied straight to the underlying file stream, so the
                    // output is a byte-for-byte copy.
                    lcoS.CopyTo(loSW.BaseStream);
                    loSW.Close();

                    // Getting here means the whole response was copied, so any earlier message is
                    // cleared.
                    loLdcommon.gcErrormessage = string.Empty;
                    lcoftpwebResponse.Close();
                    loSW?.Dispose();
                    lcoftpwebResponse?.Dispose();
                    if (lcoS != null) { lcoS.Dispose(); }
                }
                lodatatbl?.Dispose();
                lodatatbl = null;
            }
            catch (Exception lcex)
            {
				int stack = 0;
                string t = lcex.StackTrace;
                if (System.Text.RegularExpressions.Regex.IsMatch(t, @":line"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(t, @":line").Index > 0)
                    {
						 Int32 ColonLine = Convert.ToInt32(lcex.StackTrace.Substring(lcex.StackTrace.IndexOf(":line", 0) + 6)
                                                            .Split(new string[] { Environment.NewLine }, StringSplitOptions.None)[0]);
						stack = ColonLine;
                    }
                }

                loLdcommon.gcErrormessage = "Error in : " + lcex.Message + Environment.NewLine + "Function Name : " +
                                            System.Reflection.MethodBase.GetCurrentMethod().Name + ", in line number : " + stack;

                // The shared connection is closed on any error, so a caller that reuses gcConn
                // must reopen it.
                if (loLdcommon.gcConn .State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }

                loLdcommon.WriteToErrorLog("003menucate.cs/Serverfiledownload", lcex.StackTrace, loLdcommon.gcErrormessage,
                                              loLdcommon.gcFirmnumber, "WEB_DATAFLOW_ERRORLOG");
            }
        }

        /// <summary>
        /// Downloads tcFileName from the SFTP host into the local path tcWritefilename, in this
        /// order: unlock, connect, authenticate, initialize, download. A failed step writes its
        /// message but does not stop the sequence. A later failure can overwrite that message, and
        /// a successful download clears it.
        /// </summary>
        private static void SftpDownloadFile(string tcFileName,string tcWritefilename,string tcsiteip,int tcsiteport,
                                                        string tcSiteuser,string tcSitepassword,Cliole loLdcommon)
        {
            SFtp lcomft = new SFtp();

            try
            {

                bool lcsuccess = lcomft.UnlockComponent("CHILKAT_UNLOCK_CODE");
                if (lcsuccess != true)
                {  
                    loLdcommon.gcErrormessage = "Component unlock failed: " + lcomft.LastErrorText;
                }

                // Both values are in milliseconds: 500000 allows 500 seconds to connect, and
                // 1000000 allows 1000 seconds of idle time.
                lcomft.ConnectTimeoutMs = 500000;
                lcomft.IdleTimeoutMs = 1000000;

                if (string.IsNullOrEmpty(tcsiteip))
                {
                    loLdcommon.gcErrormessage = "Site ip issue" ;
                }

                if (!lcomft.Connect(tcsiteip, tcsiteport))
                {
                    loLdcommon.gcErrormessage =  "Component unlock failed: " + lcomft.LastErrorText;
                }

                if (!lcomft.AuthenticatePw(tcSiteuser, tcSitepassword))
                {
                    loLdcommon.gcErrormessage = "Component unlock failed: " + lcomft.LastErrorText;
                }

                if (!lcomft.InitializeSftp())
                {
                    loLdcommon.gcErrormessage =  "SFTP Initialize Failed: " + lcomft.LastErrorText;
                }

                // tcWritefilename is passed as given; unlike the FTP branch, an empty value gets
                // no fallback to tcFileName.
                bool lbDownloaded = lcomft.DownloadFileByName(tcFileName, tcWritefilename);
                if (!lbDownloaded)
                {
                    loLdcommon.gcErrormessage = "Download from sftp Failed: " + lcomft.LastErrorText;
                }

                if (lbDownloaded)
                {
                    loLdcommon.gcErrormessage = string.Empty;
                }
                lcomft?.Dispose();
            }
            catch (Exception lcex)
            {
                int stack = 0;
                string t = lcex.StackTrace;
                if (System.Text.RegularExpressions.Regex.IsMatch(t, @":line"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(t, @":line").Index > 0)
                    {
                        Int32 ColonLine = Convert.ToInt32(lcex.StackTrace.Substring(lcex.StackTrace.IndexOf(":line", 0) + 6)
                                                           .Split(new string[] { Environment.NewLine }, StringSplitOptions.None)[0]);                        
                        stack = ColonLine;
                    }
                }

                loLdcommon.gcErrormessage = "Error in : " + lcex.Message + Environment.NewLine + "Function Name : " +
                                            System.Reflection.MethodBase.GetCurrentMethod().Name + ", in line number : " + stack;

                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }

                // The line-number parsing and the connection close work as in Serverfiledownload,
                // but this log tag names the SFTP path.
                loLdcommon.WriteToErrorLog("ftpfiletransfer.cs/Serverfiledownload-sftp", lcex.StackTrace, loLdcommon.gcErrormessage,
                                              loLdcommon.gcFirmnumber, "WEB_DATAFLOW_ERRORLOG");
            }
        }
    }
}
