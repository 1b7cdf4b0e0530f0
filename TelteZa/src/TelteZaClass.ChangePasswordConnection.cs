/*
 * Holds the connection and housekeeping members of TelteZaClass that the request methods share.
 * Initconnection opens a session on the shared oConn. OptionHistory calls Initconnection and
 * records each menu access, and the request methods call OptionHistory first, going on only when
 * its reply starts with "99". Replies are tilde-separated strings whose first part is "99" on
 * success and "01" on failure. ChangePassword works through its own ConnectDatabase on the mobile
 * login table. fnZipData packs a generated XML file from the Download folder into a zip.
 */
#region   ..............................IMPORTS
using System;
using System.Net.Mail;
using System.Data;
using System.Linq;
using System.IO;
using System.Data.Common;
using System.Globalization;
using Ionic.Zip;
using Microsoft.Practices.EnterpriseLibrary.Data;
#endregion
namespace TelteZa
{
    #region   ..............................DEVELOPER CODING

    public partial class TelteZaClass
    {
        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. it's becomes
        /// it''s. A null input stays null and concatenates as an empty literal.
        /// </summary>
        private static string SqlText(string lcValue)
        {
            return lcValue == null ? null : lcValue.Replace("'", "''");
        }

        #region ..................... CHANGE PASSWORD
        /// <summary>
        /// Only lcSoftware "LD" is handled; any other value returns a failure text. With a current
        /// password, the client and password must match a tblmobilelogin row before the update;
        /// without one, the new password is written directly. Both paths reset the attempt counters
        /// to 0 used and 5 left. When the SamePwdforCLandMobile setting is "Y", the same password
        /// is also written to clemaildetail.
        /// </summary>
        public string ChangePassword(string lcFirmNumber, string lcClientCode, string lcCurPassword, string lcNewPassword, string lcSoftware, string lcConnectTo)
        {

            // Read from the app settings; only the exact value "Y" turns on the second update.
            string lcSamePassword = System.Configuration.ConfigurationManager.AppSettings["SamePwdforCLandMobile"];
            string lcSql = string.Empty;
            string chkAccount = string.Empty;
            string lcCurrentPassword = "";
            string lcResult = string.Empty;
            string lcStatus = string.Empty;
            string lcFilterClientCode = lcClientCode;
            DbDataReader oReader = null;
            string lcParam = lcFirmNumber + "," + lcClientCode + "," + lcCurPassword + "," + lcNewPassword + "," + lcSoftware + "," + lcConnectTo;
            try
            {
                //LDPASSWORD
                if (lcSoftware == "LD")
                {
                    // The connection uses the configured LD credentials, not the caller's, and the
                    // shared objUser field is replaced.
                    objUser = new UserObject
                    {
                        UserName = lcLDUserName,
                        Password = lcLDPassword,
                        ConnectTo = lcLDDataString
                    };
                    ConnectDatabase oConnectToDB = new ConnectDatabase(objUser);
                    // If this connection fails, lcResult stays empty and an empty string is
                    // returned.
                    if (oConnectToDB.ConnectToDatabase())
                    {
                        // A blank new password skips all database work and returns the "Could not
                        // Change the Password" text.
                        if (!string.IsNullOrWhiteSpace(lcNewPassword))
                        {
                            string lcUserAccesLevel = "";
                            // GetUserId can rewrite lcClientCode through ref, so every later query
                            // uses the code it resolves, not the one passed in. Any reply other
                            // than "99" is returned unchanged.
                            lcResult = GetUserId(lcFirmNumber, ref lcClientCode, ref lcUserAccesLevel, oConnectToDB);
                            if (lcResult != "99")
                            {
                                Kill(oConn);
                                return lcResult;
                            }
                            if (!string.IsNullOrWhiteSpace(lcCurPassword))
                            {
                                //check for account activation
                                lcStatus = CheckAccountStatus(lcClientCode, "", false, "");
                                if (lcStatus != "99")
                                {
                                    Kill(oConn);
                                    return lcStatus;
                                }
                                // The client code and the current password must match in the same
                                // row; quotes in either are doubled by SqlText.
                                lcSql = "select tblmobilelogin.cmobilepassword from tblmobilelogin where tblmobilelogin.cclientcode = '" + SqlText(lcClientCode) + "' and tblmobilelogin.cmobilepassword  = '" + SqlText(lcCurPassword) + "' ";

                                try
                                {
                                    oReader = oConnectToDB.GetDataReader(lcSql);
                                    // No rows means the client and current password did not match
                                    // together.
                                    if (!oReader.HasRows)
                                    {
                                        oReader.Close();
                                        lcResult = "01~Current Password is Incorrect ";
                                        WriteMessageLog("Error in Change Password : Result : " + lcResult);
                                        Kill(oConn);
                                        return lcResult;
                                    }
                                    else
                                    {
                                        oReader.Read();
                                        lcCurrentPassword = oReader[0].ToString().Trim();
                                        oReader.Close();
                                        // The stored password read just before is kept only in
                                        // lcCurrentPassword; the update goes through the same
                                        // connection.
                                        lcSql = "Update tblmobilelogin Set cmobilepassword = '" + SqlText(lcNewPassword) + "', NPASSWORDATTEMPT=0, nattemptsleft=5 WHERE cclientcode = '" + SqlText(lcClientCode) + "' ";
                                        oConnectToDB.ExecuteQuery(lcSql);

                                        if (lcSamePassword == "Y")
                                        {
                                            //Update
                                            lcSql = "Update clemaildetail Set clemaildetail.cclientlevelpassword = '" + SqlText(lcNewPassword) + "' WHERE clemaildetail.oowncode = '" + SqlText(lcClientCode) + "' ";
                                            oConnectToDB.ExecuteQuery(lcSql);
                                            //End of Update
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    oReader.Close();
                                    lcResult = "01~Change Password Failed... ~" + ex.Message.ToString() + "~" + ex.StackTrace.ToString();

                                    WriteMessageLog("Error in Change Password : " + ex.Message.ToString() + Environment.NewLine + ex.StackTrace.ToString() + Environment.NewLine + "Result : " + lcResult);
                                    // The error is logged here and rethrown. The outer catch logs
                                    // it again, and lcResult keeps the "Change Password Failed"
                                    // text built here, so that text is what the caller gets.
                                    throw;
                                }
                            }
                            else
                            {
                                lcSql = "Update tblmobilelogin Set cmobilepassword = '" + SqlText(lcNewPassword) + "', NPASSWORDATTEMPT=0, nattemptsleft=5 WHERE cclientcode = '" + SqlText(lcClientCode) + "' ";
                                oConnectToDB.ExecuteQuery(lcSql);

                                if (lcSamePassword == "Y")
                                {
                                    //Update
                                    lcSql = "Update clemaildetail Set clemaildetail.cclientlevelpassword = '" + SqlText(lcNewPassword) + "' WHERE clemaildetail.oowncode = '" + SqlText(lcClientCode) + "' ";
                                    oConnectToDB.ExecuteQuery(lcSql);
                                    //End of Update
                                }
                            }
                            // Reached by both the verified and the unverified path once the
                            // updates have run.
                            lcResult = "99~Password Changed Successfully... Please login with your New Password";
                        }
                        else
                        {
                            lcResult = "01~Could not Change the Password";
                        }
                    }

                }
                //TDPASSWORD
                else
                {
                    // Any lcSoftware other than "LD" ends here without touching the database.
                    lcResult = "01~ErrorCould not Change the Password ...";
                }
            }
            catch (Exception ex)
            {
                WriteMessageLog("Error in Change Password : " + ex.Message.ToString() + Environment.NewLine +
                ex.StackTrace.ToString() + Environment.NewLine + "Result : " + lcResult);
            }

            // Kill(oConn) runs on this path as well as on each early return above.
            Kill(oConn);
            return lcResult;
        }
        #endregion

        #region ................ InitConnection
        /// <summary>
        /// Reads the database server's date through a separate ConnectDatabase and passes it as the
        /// login date to oConn.Initconnection. If that first connection fails, today's local date
        /// is used instead. The reply is kept when it starts with "99". Otherwise it is replaced
        /// with a "01~" message built from gcErrormessage and logged.
        /// </summary>
        public string Initconnection(string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString)
        {
            string lcInitConnectionResult = "";
            DateTime lcServerDateTime = DateTime.Today;
            DataTable loDtbl = new DataTable();
            try
            {
                string lcMac = "";
                string lcIp = "";
                objUser = new UserObject
                {
                    UserName = lcLDUserName,
                    Password = lcLDPassword,
                    ConnectTo = lcLDDataString
                };
                ConnectDatabase ocon = new ConnectDatabase(objUser);
                //System date In DD/MM/YYYY format
                string sysdateSql = " select to_char(sysdate,'dd/mm/yyyy'), to_char(sysdate,'dd/mm/yyyy hh24:mi:ss') from dual ";
                // LdUser and objUser both point to the configured credentials, which other members
                // read later.
                LdUser = objUser;
                if (ocon.ConnectToDatabase())
                {
                    loDtbl = ocon.GetData(sysdateSql);
                    // Convert It To date With Al Datetime MEthods

                    lcDate = loDtbl.Rows[0][0].ToString();
                    // The parse is exact on dd/MM/yyyy, matching the to_char mask of the first
                    // column. lcDate is a shared field, so the last server date stays visible to
                    // other members.
                    lcServerDateTime = DateTime.ParseExact(lcDate, "dd/MM/yyyy", new System.Globalization.CultureInfo("en-US"));
                    ocon = null;
                }
                bool lbOleclass = true;
                string m_lccheck = "";
                int lnDatasessionid = 1;
                // Call Initconnection Method IN DLL TO Initiate Connection
                lcInitConnectionResult = oConn.Initconnection(lcDataString, lcLDUserName, lcLDPassword, lcFirmnumber, lcFinancialYear, lcMac, lcIp, lnDatasessionid, lcServerDateTime, "T" + lcBranchId, lbOleclass, m_lccheck);

                // Substring(0, 2) expects a reply of at least two characters.
                if (lcInitConnectionResult.Substring(0, 2) != "99")
                {
                    lcInitConnectionResult = "01~Error in Method : Initconnection " + Environment.NewLine + "Error Message : " + oConn.gcErrormessage + " Login Date : " + lcServerDateTime.ToString();
                    WriteMessageLog(lcInitConnectionResult);
                }

            }
            catch (Exception ex)
            {
                lcInitConnectionResult = "01~Exception in Method : Initconnection " + Environment.NewLine +
                  "Error Message : " + ex.Message.ToString() + Environment.NewLine + "" +
                  "Trace : " + ex.StackTrace.ToString() + " Login Date : " + lcServerDateTime.ToString();
                WriteMessageLog(lcInitConnectionResult);
            }
            return lcInitConnectionResult;
        }
        #endregion 

        #region ........ oConnDisconnnect()
        public void oConnDisconnnect()
        {
            // Ends the session opened by oConn.Initconnection; callers call Kill(oConn)
            // separately.
            oConn.OraVfpDiscconect();
        }
        #endregion ......... End oConnDisconnnect()

        #region ...........OPTION HISTORY

        /// <summary>
        /// To Save the Option history
        /// </summary>
        /// <param name="lcFirmnumber"> To get the firmnumber</param>
        /// <param name="cOperator">To get the client code</param>
        /// <param name="cMenuLevelname">for level name</param>
        /// <param name="cMenuname">for Menu name</param>
        /// <param name="nAspuniqueid">Uniqie Id</param>
        /// <param name="NACCESSEDFROM">Mobile 10</param>
        /// <param name="cLogincomputer">IMEI No</param>
        public string OptionHistory(string lcFirmnumber, string cOperator, string cMenuLevelname, string cMenuname, string nAspuniqueid, string NACCESSEDFROM, string cLogincomputer,
                string lcDataString, string lcFinancialYear, string lcBranchId)
        {
            // Reconnects oConn through Initconnection and inserts one tblOptionaccess row stamped
            // with the database sysdate. The reply is "99~Successfully Inserted", "01~" with the
            // insert error, or the Initconnection failure unchanged. Callers treat a "99" reply as
            // a ready connection, so this also opens the session for the R-Ekyc methods.
            string lcSql = null, lcResult = "";

            object lcResponse = "";

            string lcAccessedfrom = NACCESSEDFROM;
            string lcmenu_name = cMenuname;
            // A menu name tagged "[Branch]" is recorded with accessed-from 12, and everything up
            // to its first ']' is cut off. For example, "[Branch]Ledger" is stored as "Ledger".
            if (cMenuname.Contains("[Branch]"))
            {
                lcAccessedfrom = "12";
                lcmenu_name = cMenuname.Substring(cMenuname.IndexOf("]") + 1);
            }
            try
            {

                lcResult = Initconnection(lcFirmnumber, lcFinancialYear, lcBranchId, lcDataString);
                WriteMessageLog("Step 1" + lcResult);
                // Only a reply starting with "99" goes on to the insert; anything else is returned
                // as it is.
                if (lcResult.Substring(0, 2) == "99")
                {
                    //Form the Sql Query
                    lcSql = "Insert into tblOptionaccess (cFirmnumber,cOperator,cMenuLevelname,cMenuname,nAspuniqueid,NACCESSEDFROM,cLogincomputer,dLddatetime) ";
                    // The level name is padded or cut to exactly 10 characters, e.g. "R-Ekyc"
                    // becomes "R-Ekyc    ". The login computer column takes
                    // oConn.gcLoginipaddress, not cLogincomputer.
                    lcSql += " Values ('" + SqlText(lcFirmnumber) + "','" + SqlText(cOperator) + "','" + SqlText(cMenuLevelname.PadRight(10).Substring(0, 10)) + "','" + SqlText(lcmenu_name) + "','" + SqlText(nAspuniqueid) + "','" + SqlText(lcAccessedfrom) + "','" + SqlText(oConn.gcLoginipaddress) + "',sysdate)";
                    // Pass To oConn.Ld_Datatable Method Get the Response.
                    oConn.Ld_Datatable(lcSql);
                    // Ld_Datatable reports its outcome through gcErrormessage, so its first two
                    // characters are checked rather than a return value.
                    if (oConn.gcErrormessage.Substring(0, 2) == "99")
                    {
                        lcResponse = "99~Successfully Inserted";
                    }
                    else
                    {
                        WriteMessageLog("Method :  Option History : Result " + oConn.gcErrormessage);
                        lcResponse = "01~" + oConn.gcErrormessage;
                    }

                }
                else
                    lcResponse = lcResult;
            }
            catch (Exception ex)
            {
                //Write in the Log
                WriteMessageLog("Exception Method :  Option History " + Environment.NewLine + "Parameters : " + lcFirmnumber + "," + lcFinancialYear + "," + lcBranchId +
               "," + lcDataString + "," + lcLDUserName + Environment.NewLine + "Error " + ex.StackTrace.ToString() + Environment.NewLine + "Error Message : " + ex.Message.ToString());
                ////Exception Kill ConnectionObject
                oConnDisconnnect();
                Kill(oConn);
                //Set Return message as failed
                lcResponse = oConn.gcErrormessage;
            }
            WriteMessageLog("Step 1" + lcResponse);
            return lcResponse.ToString();
        }
        #endregion

        #region .............fnZipData
        /// <summary>
        /// Zips Download/&lt;name&gt;.xml into Download/&lt;name&gt;.zip beside it and returns the
        /// zip bytes, with ZipName set to the XML file name. When the zip is not on disk after
        /// saving, null is returned. On an exception the result carries no bytes, and ZipName holds
        /// "01~" with the error text, so callers must check ZipName's prefix.
        /// </summary>
        public clsZipFile fnZipData(string lcFileName)
        {
            FileStream fs = null;
            BinaryReader br = null;
            byte[] fileData = null;
            try
            {
                ZipFile z = new ZipFile();
                string lcFullPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", lcFileName + ".xml");
                string lcZipFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Download", lcFileName + ".zip");
                z.AddFile(lcFullPath, "");
                z.Save(lcZipFilePath);

                if (File.Exists(lcZipFilePath))
                {
                    fs = new FileStream(lcZipFilePath, FileMode.Open, FileAccess.Read);
                    br = new BinaryReader(fs);
                    // The whole zip is read in one call, and the cast to int bounds the length it
                    // can take.
                    fileData = br.ReadBytes((int)(fs.Length));
                    clsZipFile obj = new clsZipFile() { ZipName = lcFileName + ".xml", ZipStream = fileData };
                    fs.Close();
                    br.Close();
                    fileData = null;
                    return obj;
                }
                else
                {
                    fileData = null;
                    fs = null;
                    br = null;
                    return null;
                }
            }
            catch (Exception ex)
            {
                clsZipFile obj = new clsZipFile();
                obj.ZipName = "01~" + ex.Message.ToString() + Environment.NewLine + ex.StackTrace.ToString();
                return obj;
            }
        }
        #endregion
    }
    #endregion DEVELOPER CODE
}
