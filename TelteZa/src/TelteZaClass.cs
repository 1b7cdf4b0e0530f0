/*
 * Builds the text replies a mobile login front end receives, by querying three Oracle SQL
 * databases through ConnectDatabase: an LD back office, a CDSL depository and an NSDL depository.
 * Results are flattened into pipe- and tilde-delimited strings. GetInitSettings prepares working
 * folders, reads firm details from each configured database as XML, runs the license check and
 * concatenates the class-level settings. SingleLoginAccess validates a user against the LD
 * database, keeps password attempt counters in tblmobilelogin, and appends firm, financial-year
 * and depository account details. Both methods reuse objUser and the class-level connect strings,
 * which GetInitSettings may overwrite on failure.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.Data;
using System.Data.Common;
using System.IO;
using Razorpay.Api;
using Newtonsoft.Json;
using System.Web;
using System.Diagnostics;
using System.Reflection;



namespace TelteZa
{
    public partial class TelteZaClass
    {
        /// <summary>
        /// Credentials for the most recent connection. Every connect step replaces it with a new
        /// object, so after GetInitSettings it holds whichever database was connected last.
        /// </summary>
        public UserObject objUser;
        /// <summary>
        /// Set only in GetInitSettings. It points at the LD credentials object, and that object
        /// stays intact when objUser is later replaced by new instances.
        /// </summary>
        public UserObject LdUser;
        public UserObject LdDigital;


        /// <summary>
        /// Only checks that the login data file exists under the bin folder below the application
        /// base directory. It returns an "01~" message when the file is missing and "OK" otherwise;
        /// the file's contents are not read.
        /// </summary>
        public string CheckSingleLogin()
        {
            string lcDestFileX = System.AppDomain.CurrentDomain.BaseDirectory + "\\bin\\LdMobileLogin.mdb";

            if (!File.Exists(lcDestFileX))
            {
                return "01~App Data File Missing ...";
            }
            return "OK" ;
        }

        /// <summary>
        /// lcFilePath is the folder holding firm.xml. The result is one of three things: "01~Error"
        /// with the trace when the LD step throws, the license message when it does not start with
        /// "Ok", or the full settings string.
        /// </summary>
        public string GetInitSettings(string lcFilePath)
        {
            string lcConnect = "";
            string lcCDSLConnect = "";
            string lcNSDLConnect = "";
            // The Download, Contract, pdfReports and Form10DB folders are created beside the
            // application before any database work, so later code can write into them.
            if(!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\Download"))
            {
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "\\Download");
            }
            if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\Contract"))
            {
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "\\Contract");
            }
            if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\pdfReports"))
            {
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "\\pdfReports");
            }
            if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\Form10DB"))
            {
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "\\Form10DB");
            }
            

            // Each connect triple is built only when its data string, user and password are all
            // non-blank, for example "db~user~pw". Otherwise the matching output field stays
            // empty.
            if (!string.IsNullOrWhiteSpace(lcLDDataString) && !string.IsNullOrWhiteSpace(lcLDUserName) && !string.IsNullOrWhiteSpace(lcLDPassword))
            {
                lcConnect = lcLDDataString + "~" + lcLDUserName + "~" + lcLDPassword;
            }

            if (!string.IsNullOrWhiteSpace(lcBELMERADataString) && !string.IsNullOrWhiteSpace(lcBelmeRaUserName) && !string.IsNullOrWhiteSpace(lcBelmeRaPassword))
            {
                lcCDSLConnect = lcBELMERADataString + "~" + lcBelmeRaUserName + "~" + lcBelmeRaPassword;
            }

            if (!string.IsNullOrWhiteSpace(lcLDNSDLDataString) && !string.IsNullOrWhiteSpace(lcLdNSDLUserName) && !string.IsNullOrWhiteSpace(lcLdNSDLPassword))
            {
                lcNSDLConnect = lcLDNSDLDataString + "~" + lcLdNSDLUserName + "~" + lcLdNSDLPassword;
            }
        
            

            // lcTable stays null when the LD string is blank or the LD connection fails, and it
            // reaches ReadLicense in that state.
            DataTable lcTable = null;
            string lcRetVal = string.Empty;
            string lcCDSLFirmDetails = string.Empty;
            StringWriter lcStringWriterL = new StringWriter();
            StringWriter lcStringWriterD = new StringWriter();
            StringWriter lcStringWriterNSDFirmDetails = new StringWriter();
            DbDataReader ReaderNsdl = null;
            try
            {
                if (!string.IsNullOrWhiteSpace(lcLDDataString))
                {
                    objUser = new UserObject();
                    objUser.UserName = lcLDUserName;
                    objUser.Password = lcLDPassword;
                    objUser.ConnectTo = lcLDDataString;
                    ConnectDatabase objConnect = new ConnectDatabase(objUser);
                    LdUser = objUser;
                    if (objConnect.ConnectToDatabase())
                    {
                        string lcSql = string.Empty;

                        DataTable lcFDate = null;
                        string lcFile = "firm.xml";

                        // Fetches the database server's current date (as a date and as a
                        // timestamp). Only the first column is kept in lcDate, which feeds the
                        // license check and output field 8.
                        lcSql = lcSql + " select to_char(sysdate,'dd/mm/yyyy'), to_char(sysdate,'dd/mm/yyyy hh24:mi:ss') ";
                        lcSql = lcSql + " from dual ";

                        lcFDate = objConnect.GetData(lcSql);
                        lcDate = lcFDate.Rows[0][0].ToString();
                        // The columns and TableName must be set before ReadXml so that the
                        // firmdetail elements in firm.xml load into this schema. Elements with
                        // another name or extra fields would not map to it.
                        lcTable = new DataTable();
                        lcTable.Columns.Add("firm_code");
                        lcTable.Columns.Add("data_drive");
                        lcTable.Columns.Add("directry");
                        lcTable.Columns.Add("fayear");
                        lcTable.Columns.Add("connection");
                        lcTable.Columns.Add("datasourcename");
                        lcTable.Columns.Add("firm_name");
                        lcTable.Columns.Add("lwanenabled");
                        lcTable.Columns.Add("cservicename"); 
                        lcTable.Columns.Add("facyear");
                        lcTable.TableName = "firmdetail";
                        lcTable.ReadXml(lcFilePath + @"\" + lcFile);

                        // Writing with the schema flag embeds the column definitions in the XML
                        // sent back in output field 10.
                        lcTable.WriteXml(lcStringWriterL,true);
                    }
                    else
                    {
                        lcStringWriterL.WriteLine("Could not connect to LD Database");
                        WriteMessageLog("Could not connect to LD Database" + "LD Connect String : " + lcLDDataString);
                    }
                }
                else
                {
                    // A blank LD string is replaced by a single space, which IsNullOrWhiteSpace
                    // still treats as blank.
                    lcLDDataString = " ";
                }
                // This inner try isolates the CDSL step. An exception there does not reach the
                // outer catch, so the NSDL step and the license check still run.
                try
                {
                    if (!string.IsNullOrWhiteSpace(lcBELMERADataString))
                    {
                        objUser = new UserObject();
                        objUser.UserName = lcBelmeRaUserName;
                        objUser.Password = lcBelmeRaPassword;
                        objUser.ConnectTo = lcBELMERADataString;

                        ConnectDatabase objConnect = new ConnectDatabase(objUser);
                        if (objConnect.ConnectToDatabase())
                        {
                            StringBuilder lcSql = new StringBuilder();
                            DataTable lcTableCDSL = new DataTable();

                            // The subquery picks the lowest firm number among tblparameter rows
                            // whose multiple-DP flag equals the highest flag present. Because 'Y'
                            // sorts above 'N', any 'Y' row wins. For example, with rows (1,N),
                            // (2,Y), (3,Y) it yields firm 2 with flag Y. Joining tblsetup then
                            // gives one row per financial year, newest first.
                            lcSql.AppendFormat("select tempfirm.nfirmnumber, tblcompany.ndpid, tblcompany.ccompanyname, tempfirm.cmultipledp, tblsetup.cfinancialyear ");
                            lcSql.AppendFormat("from tblcompany, tblsetup, " );
                            lcSql.AppendFormat("(select min(nfirmnumber) as nfirmnumber, nvl(min(cmultipledp),'N') as cmultipledp " );
                            lcSql.AppendFormat("from tblparameter t " );
                            lcSql.AppendFormat("where nvl(t.cmultipledp,'N') = " );
                            lcSql.AppendFormat("(select max(nvl(m.cmultipledp, 'N')) as cmultipledp from tblparameter m)) tempfirm ");
                            lcSql.AppendFormat("where tblcompany.nfirmnumber = tempfirm.nfirmnumber " );
                            lcSql.AppendFormat("and tblcompany.nfirmnumber = tblsetup.nfirmnumber " );
                            lcSql.AppendFormat("order by tblsetup.cfinancialyear desc " );

                            lcTableCDSL = objConnect.GetData(lcSql.ToString());
                            lcTableCDSL.TableName = "CdslFirmdetail";
                            lcTableCDSL.WriteXml(lcStringWriterD, true);

                            //To Check whether more than 1 DP registered with CDSL
                            gcMultipleDP = "N";
                            // Every row shares the subquery's flag, so the first row decides the
                            // outcome. On a 'Y', gcMultipleDP is set and all company DP ids are
                            // read once, then the loop breaks.
                            for (int lnR = 0; lnR < lcTableCDSL.Rows.Count; lnR++)
                            {
                                if (lcTableCDSL.Rows[lnR]["cmultipledp"].ToString() == "Y")
                                {
                                    gcMultipleDP = "Y";
                                    string lcSqlX = "select tblcompany.ndpid, tblcompany.nfirmnumber from tblcompany order by nfirmnumber";
                                    ReaderNsdl = objConnect.GetDataReader(lcSqlX);
                                    if (ReaderNsdl.HasRows)
                                    {
                                        while (ReaderNsdl.Read())
                                        {
                                            for (int lX = 0; lX <= ReaderNsdl.FieldCount - 1; lX++)
                                            {
                                                // Fields are joined by "~" and each row ends with
                                                // "*". For example, two companies give
                                                // "111~1*222~2*".
                                                string lcStr = (lX == ReaderNsdl.FieldCount - 1 ? "" : "~");
                                                lcCDSLFirmDetails += ReaderNsdl[lX].ToString() + lcStr;
                                            }
                                            lcCDSLFirmDetails += "*";
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                        else
                        {
                            lcStringWriterD.WriteLine("Could not connect to BELMERA Database");
                            WriteMessageLog("Could not connect to DPCDSL Database" + "CDSL Connect String : " + lcBELMERADataString);
                        }
                    }
                    else
                    {
                        lcBELMERADataString = "";
                    }
                }
                catch (Exception ex)
                {
                    // A CDSL failure is recorded by overwriting the class-level LD connect string
                    // with "Er" plus the message and trace. The method then continues.
                    lcLDDataString = "Er" +ex.Message.ToString() + ex.StackTrace.ToString();
                }
                string lcNstatus = "";
                #region NSDL
                try
                {
                    if (!string.IsNullOrWhiteSpace(lcLDNSDLDataString))
                    {
                        // The NSDL utility login runs before the direct database connection. Its
                        // status text is written into lcNstatus through the ref parameter.
                        ldNSDLDLL.Class.Utility.APC_Login NotTaken = new ldNSDLDLL.Class.Utility.APC_Login();
                        NotTaken.Login(lcLdNSDLUserName, lcLdNSDLPassword, lcLDNSDLDataString, "ASPClient", 2, ref lcNstatus);
                        objUser = new UserObject();
                        objUser.UserName = lcLdNSDLUserName;
                        objUser.Password = lcLdNSDLPassword;
                        objUser.ConnectTo = lcLDNSDLDataString;

                        ConnectDatabase objConnect = new ConnectDatabase(objUser);
                        if (objConnect.ConnectToDatabase())
                        {
                            StringBuilder lcNSql = new StringBuilder();
                            DataTable lcTableNSDL = new DataTable();

                            // Returns one row per NSDL company and financial year, newest year
                            // first. The rows are serialised as NsdlFirmdetail XML for output
                            // field 11.
                            lcNSql.AppendFormat(" select tblcompany.ccompanyname,tblsetup.cfinancialyear,tblcompany.cdpid,tblcompany.nfirmnumber ");
                            lcNSql.AppendFormat(" from tblcompany,tblsetup where ");
                            lcNSql.AppendFormat(" tblcompany.nfirmnumber = tblsetup.nfirmnumber " );
                            lcNSql.AppendFormat("order by tblsetup.cfinancialyear desc " );

                            lcTableNSDL = objConnect.GetData(lcNSql.ToString());
                            lcTableNSDL.TableName = "NsdlFirmdetail";
                            lcTableNSDL.WriteXml(lcStringWriterNSDFirmDetails, true);
                        }
                        else
                        {
                            // This failure message is written to the LD writer, so it appears in
                            // output field 10 rather than in the NSDL section.
                            lcStringWriterL.WriteLine("Could not connect to LDNSDL Database");
                            WriteMessageLog("Could not connect to DPNSDL Database" + "NSDL Connect String : " + lcLDNSDLDataString);
                        }
                    }
                    else
                    {
                        lcLDNSDLDataString = "";
                    }
                }
                catch (Exception)
                {
                    // Any NSDL exception is swallowed and the class-level NSDL string becomes
                    // "Er". The license check still runs.
                    lcLDNSDLDataString = "Er";
                }
                #endregion NSDL
            }
            catch (Exception ex)
            {
                // Reached for errors in the LD step, such as a missing or unreadable firm.xml, and
                // for exceptions the inner handlers do not catch.
                return "01~Error : " + ex.Message.ToString() + System.Environment.NewLine + ex.StackTrace.ToString();
            }

            bool checkLiscense = true;
            if (checkLiscense)
            {
                // ReadLicense receives the firm table (possibly null) and the server date. Any
                // reply whose first two characters are not "Ok" is returned unchanged in place of
                // the settings, so the reply must be at least two characters long.
                string lcRetValLicensce = ReadLicense(lcTable, lcDate);
                if (lcRetValLicensce.Substring(0, 2) != "Ok")
                {
                    return lcRetValLicensce;
                }
            }

            Kill(oConn);

            // Values sit at even indices and separators at odd ones, so each field's position in
            // the reply depends on this order. Index 9 is "||", which leaves an empty field after
            // the date. Indices 11 and 12 carry their own "|*NSDL*|" and "|*CDSL*|" markers, so
            // the NSDL XML directly follows the LD XML, for example
            // "url|db~u~p|||date||<ld>|*NSDL*|<nsdl>|*CDSL*|<cdsl>|...".
            string[] lcArray = new string[49];
            lcArray[0] = lcURL;
            lcArray[1] = "|";
            lcArray[2] = lcConnect;
            lcArray[3] = "|";
            lcArray[4] = lcCDSLConnect;
            lcArray[5] = "|";
            lcArray[6] = lcNSDLConnect;
            lcArray[7] = "|";            
            lcArray[8] = lcDate;
            lcArray[9] = "||";
            lcArray[10] = lcStringWriterL.ToString();
            lcArray[11] = "|*NSDL*|"  + lcStringWriterNSDFirmDetails.ToString() ;
            lcArray[12] = "|*CDSL*|" + lcStringWriterD.ToString() ;
            lcArray[13] = "|";
            lcArray[14] = lcFirstTimeLoginPrompt;
            lcArray[15] = "|";
            lcArray[16] = lcRakshakString;
            lcArray[17] = "|";
            lcArray[18] = lcLdMobileVersion;
            lcArray[19] = "|";
            lcArray[20] = lcLDContact;
            lcArray[21] = "|";
            lcArray[22] = lcLDEmail;
            lcArray[23] = "|";
            lcArray[24] = lcPaymentRequest;
            lcArray[25] = "|";
            lcArray[26] = lcUseUnlockAccount;
            lcArray[27] = "|";
            lcArray[28] = lcUseSingleLogin;
            lcArray[29] = "|";
            lcArray[30] = lcImageFile;
            lcArray[31] = "|";
            lcArray[32] = lcMenuNames;
            lcArray[33] = "|";
            lcArray[34] = lcCCMDataString;
            lcArray[35] = "|";
            lcArray[36] = lcShowCDSLSingleLogin;
            lcArray[37] = "|";
            lcArray[38] = lcRKyc;
            lcArray[39] = "|";
            lcArray[40] = lcLdReportsUrl;
            lcArray[41] = "|";
            lcArray[42] = lcCheckermakerEmail;
            lcArray[43] = "|";
            lcArray[44] = lcCheckermakerMobile;
            lcArray[45] = "|";
            lcArray[46] = lcEsignmethod;
            lcArray[47] = "|";
            lcArray[48] = lcEsignURL;
            lcRetVal = String.Concat(lcArray);

            return lcRetVal;

        }

        #region SingleLoginAccess

        /// <summary>
        /// The LD user and password come from class settings, and only the connect target is passed
        /// in. p_sql must hold at least six pipe-separated fields when non-empty. isFingerPrint
        /// skips the password check and its counters.
        /// </summary>
        public string SingleLoginAccess(string lcFirmNumber, string lcUserId, string lcPassword, string lcConnectTo, string p_sql,bool isFingerPrint = false)
        {
            string lcUserStatus = "";
            string lcRetval = "";
            string lcMessage = "";
            string lcSql = "";
            DbDataReader lReader = null;
            string lcAMDetail = "";
            String financialStartDate = "";

            DataTable dt = new DataTable();
            try
            {
                objUser = new UserObject();                

                objUser.UserName = lcLDUserName;
                objUser.Password = lcLDPassword;
                objUser.ConnectTo = lcConnectTo;



                ConnectDatabase Conn = new ConnectDatabase(objUser);

                if (Conn.ConnectToDatabase())
                {
                    // GetUserId may translate a terminal code into the owner code, rewriting both
                    // lcUserId and p_sql through ref. Every later query therefore uses the owner
                    // code, and any status other than "99" ends the call.
                    lcUserStatus = GetUserId(lcFirmNumber, ref lcUserId, ref p_sql, Conn);
                    if (lcUserStatus != "99")
                    {
                        
                        return lcUserStatus;
                    }

                    lReader = null;


                    // Counts clemaildetail rows for the user and firm. A count of "0" rejects the
                    // user before any password check.
                    lcSql = "select count(*) from clemaildetail ";
                    lcSql = lcSql +  "where clemaildetail.oowncode='" + EscapeSqlText(lcUserId) +  "' ";
                    lcSql = lcSql + "and FIRMNUMBER = '" + EscapeSqlText(lcFirmNumber) + "'";

                    dt = Conn.GetData(lcSql);
                    lReader = Conn.GetDataReader(lcSql);

                    if (lReader.HasRows)
                    {
                        lReader.Read();
                        lcRetval = lReader[0].ToString();
                        if (lcRetval == "0")
                        {
                            lcRetval = "01~Invalid User ID";
                            return lcRetval;
                        }

                        if (!isFingerPrint)
                        {
                            // The first two characters of CheckAccountStatus drive the branch.
                            // "01" is returned as is, "98" enters the wrong-password path, and
                            // "99" resets the counters. Any other code falls through without
                            // touching the counters.
                            lcRetval = CheckAccountStatus(lcUserId, lcPassword, true, lcFirmNumber);
                            if (lcRetval.Substring(0, 2) == "01")
                            {
                                return lcRetval;
                            }
                            else if (lcRetval.Substring(0, 2) == "98")
                            {
                                lcSql = "select tblmobilelogin.nattemptsleft from tblmobilelogin ";
                                lcSql = lcSql + "where tblmobilelogin.cclientcode= '" + EscapeSqlText(lcUserId) + "' ";
                                lReader = Conn.GetDataReader(lcSql);
                                if (lReader.HasRows)
                                {
                                    lReader.Read();
                                    // Example: with 1 attempt left, 1-1 is 0, so the stored
                                    // password is blanked and npasswordattempt is set to -1. The
                                    // decrement below then runs and the block message is returned.
                                    // With 0 left, the result is negative and the block message is
                                    // returned with no update.
                                    if (Convert.ToInt16(lReader[0].ToString()) - 1 == 0)
                                    {
                                        //To make the password blank when it is time to block the user as he is not having any attempts

                                        lcSql = "Update tblmobilelogin Set npasswordattempt =  - 1, CMOBILEPASSWORD ='' WHERE cclientcode = '" + EscapeSqlText(lcUserId) + "' ";
                                        try
                                        {
                                            Conn.ExecuteQuery(lcSql);
                                        }
                                        catch (Exception ex)
                                        {
                                            lcRetval = "01~Exception :" + ex.Message.ToString() + "~" + ex.StackTrace.ToString();
                                            WriteMessageLog(lcRetval + System.Environment.NewLine + "Euery : " + lcSql);

                                            return lcRetval;
                                        } 
                                    }
                                    else if (Convert.ToInt16(lReader[0].ToString()) - 1 < 0)
                                    {
                                        lcRetval = "01~You have reached your maximum login limit, due to security reason your account has been blocked. You can try to login tomorrow with your password. If you want to unblock your account, kindly verify your identity in Unblock my account section.";
                                        return lcRetval;
                                    }


                                    // This decrement also runs after the blanking step. Example: 3
                                    // attempts left stores 2 and returns "Invalid Password,
                                    // Attempts Left 2".
                                    lcSql = "Update tblmobilelogin Set nattemptsleft = nattemptsleft - 1 WHERE cclientcode = '" + EscapeSqlText(lcUserId) + "' ";
                                    try
                                    {
                                        Conn.ExecuteQuery(lcSql);
                                        if (Convert.ToInt16(lReader[0].ToString()) - 1 != 0)
                                        {
                                            lcRetval = "01~Invalid Password, Attempts Left " + Convert.ToString(Convert.ToInt16(lReader[0].ToString()) - 1);
                                        }
                                        else
                                        {
                                            lcRetval = "01~You have reached your maximum login limit, due to security reason your account has been blocked. You can try to login tomorrow with your password. If you want to unblock your account, kindly verify your identity in Unblock my account section.";
                                        }

                                        return lcRetval;
                                    }
                                    catch (Exception ex)
                                    {
                                        lcRetval = "01~Exception :" + ex.Message.ToString() + "~" + ex.StackTrace.ToString();
                                        WriteMessageLog(lcRetval + System.Environment.NewLine + "Euery : " + lcSql);

                                        return lcRetval;
                                    }                                    
                                }
                                else
                                {
                                    // A user with no tblmobilelogin row gets a plain
                                    // invalid-password reply, and no counter is changed.
                                    lcRetval = "01~Invalid Password";
                                    return lcRetval;
                                }

                            }
                            else if (lcRetval.Substring(0, 2) == "99")
                            {
                                // A successful check resets the failure count to 0 and the
                                // attempts to 5. If this update fails, the error is only logged
                                // and the login continues.
                                lcSql = "Update tblmobilelogin Set NPASSWORDATTEMPT=0, nattemptsleft = 5 WHERE cclientcode = '" + EscapeSqlText(lcUserId) + "' ";
                                try
                                {
                                    Conn.ExecuteQuery(lcSql);
                                }
                                catch (Exception ex)
                                {
                                    lcRetval = "01~Message : Could Not Update New Password ... ~"  + System.Environment.NewLine + "Exception :" + ex.Message.ToString() + "~" + ex.StackTrace.ToString();
                                    WriteMessageLog(lcRetval);
                                }
                            }
                        }
                    }

                    lcSql = "";


                    // On a match, lcRetval is replaced with "99|firmname~firmcode~cfayear|". With
                    // no firm row, lcRetval keeps what the earlier steps left: the count when
                    // isFingerPrint is set, otherwise the CheckAccountStatus reply.
                    lcSql = "select tblfirmcreation.cfirmname,tblfirmcreation.cfirmcode,tblsetupparameters.cfayear from tblfirmcreation,tblsetupparameters ";
                    lcSql += "where tblfirmcreation.cuserfirmcode=tblsetupparameters.cfirmnumber ";
                    lcSql = lcSql + "and tblsetupparameters.cfirmnumber = '" + EscapeSqlText(lcFirmNumber) + "'";
                    lReader = Conn.GetDataReader(lcSql);
                    
                    if (lReader.HasRows)
                    {
                        lReader.Read();
                        lcRetval = "99|" + lReader[0].ToString().Trim() + "~" + lReader[1].ToString().Trim() + "~" + lReader[2].ToString().Trim() + "|";
                    }

                    
                    lcSql = "";
                    lcSql = "select ldfibs.ctermcode ";
                    lcSql += "from ldfibs ";
                    lcSql = lcSql + "where ldfibs.oowncode = '" + EscapeSqlText(lcUserId) + "' ";
                    lcSql = lcSql + "and ldfibs.firmnumber = '" + EscapeSqlText(lcFirmNumber) + "' ";
                    lReader = Conn.GetDataReader(lcSql); 
                    
                    if (lReader.HasRows)
                    {
                        lReader.Read();

                        // Appends the terminal code and owner code, giving for example
                        // "99|Firm~F01~year|T01~C123|".
                        lcRetval = string.Empty + lcRetval + lReader[0].ToString().Trim() + "~" + lcUserId + "|";
                    }
                    lReader = null;
                    lcSql = "";


                    // Reads every financial-year row for the firm, oldest first. The first row's
                    // financial start date becomes financialStartDate, and the whole table is sent
                    // as JSON in lcAMDetail. An empty result therefore has no row 0 to read.
                    lcSql = "select tblsetupparameters.cfayear, ";

                    lcSql += "to_char(tblsetupparameters.dldstartdate, 'dd/MM/yyyy') as dldstartdate,";
                    lcSql += "to_char(tblsetupparameters.dldenddate, 'dd/MM/yyyy') as dldenddate,";

                    lcSql += "to_char(tblsetupparameters.dglobalstartdate, 'dd/MM/yyyy') as dglobalstartdate,";
                    lcSql += "to_char(tblsetupparameters.dglobalenddate, 'dd/MM/yyyy') as dglobalenddate,";

                    lcSql += "to_char(tblsetupparameters.dfinancialstartdate, 'dd/MM/yyyy') as dfinancialstartdate,";
                    lcSql += "to_char(tblsetupparameters.dfinancialenddate, 'dd/MM/yyyy') as dfinancialenddate ";

                    lcSql += "from tblsetupparameters tblsetupparameters ";
                    lcSql = lcSql + "where tblsetupparameters.cfirmnumber = '" + EscapeSqlText(lcFirmNumber) + "' ";
                    lcSql += "order by tblsetupparameters.cfayear";

                    dt = Conn.GetData(lcSql);
                    if (dt != null)
                    {
                        financialStartDate = dt.Rows[0]["dfinancialstartdate"].ToString();
                         lcAMDetail = DataTableToJSONWithJSONNet(dt, null);
                       
                    }
                }
                else
                {
                    // A failed LD connection does not return here. The method still runs
                    // LD_LoginCheck and the depository lookups, and this text heads the final
                    // reply.
                    lcRetval = "01~Could not Connect to LD Database";
                }
            }
            catch (Exception ex)
            {
                // Exceptions raised anywhere in the LD phase, including the attempt updates, end
                // the call with an "01~Error" reply after logging the method name.
                lcMessage = "01~Error : " + ex.Message.ToString() + " Trace : " + ex.StackTrace.ToString();
                WriteMessageLog("Method : " + MethodBase.GetCurrentMethod().Name + Environment.NewLine +
                                    "Exception Message : " + ex.Message.ToString() + Environment.NewLine +
                                    "Exception Trace : " + ex.StackTrace.ToString());
                return lcMessage;
            }



            // LD_LoginCheck receives p_sql after any terminal-to-owner rewrite. A reply starting
            // with "01" ends the call; otherwise the reply is appended directly after lcRetval.
            lcMessage = LD_LoginCheck(p_sql);
            if (lcMessage.Substring(0, 2) == "01")
            {
                return lcMessage;
            }


            // The getLoginmessage text is placed at the very end of the reply.
            String lcBioMetric = getLoginmessage(p_sql);

            string lcSeparator = "";
            string lcCDSLRow = "";
            string lcCDSLFirmDetails = "";
            string lcCDSLMessage = "";
            string lcCDSLBoIds = "";
            string lcCDSLClientName = "";
            DataTable dtCDSL = new DataTable();
            DataTable dtCDSLClient = new DataTable();

            #region CDSL
            // CDSL errors are only logged here. The reply is still built, with an empty or partial
            // CDSL section.
            try
            {
                if (!string.IsNullOrWhiteSpace(lcBELMERADataString))
                {
                    objUser = new UserObject();
                    objUser.UserName = lcBelmeRaUserName;
                    objUser.Password = lcBelmeRaPassword;
                    objUser.ConnectTo = lcBELMERADataString;

                    ConnectDatabase objConnect = new ConnectDatabase(objUser);
                    if (objConnect.ConnectToDatabase())
                    {
                        lcSql = "";
                        // Collects every active ('A') CDSL account linked to the LD client code
                        // and joins the BO ids with "*", for example "111*222".
                        lcSql = "select tblclmast.nfirmnumber,tblclmast.cclientboid, tblclmast.cclientname ";
                        lcSql += "from tblclmast ";
                        lcSql += "where tblclmast.cclientstatus ='A' ";
                        lcSql = lcSql + "and tblclmast.cldclientcode = '" + EscapeSqlText(lcUserId) + "'";
                        dtCDSLClient = objConnect.GetData(lcSql);
                        for (int lnRow = 0; lnRow < dtCDSLClient.Rows.Count; lnRow++)
                        {
                            lcSeparator = (lnRow == dtCDSLClient.Rows.Count - 1 ? "" : "*");
                            lcCDSLBoIds = lcCDSLBoIds + dtCDSLClient.Rows[lnRow][1].ToString() + lcSeparator;
                        }

                        StringBuilder lcCdslSql = new StringBuilder();
                        // Uses the same firm-selection subquery as GetInitSettings but without the
                        // financial-year join, so there is one row per selected company.
                        lcCdslSql.AppendFormat("select tempfirm.nfirmnumber, tblcompany.ndpid, tblcompany.ccompanyname, tempfirm.cmultipledp ");
                        lcCdslSql.AppendFormat("from tblcompany, ");
                        lcCdslSql.AppendFormat("(select min(nfirmnumber) as nfirmnumber, nvl(min(cmultipledp), 'N') as cmultipledp ");
                        lcCdslSql.AppendFormat("from tblparameter t ");
                        lcCdslSql.AppendFormat("where nvl(t.cmultipledp, 'N') = ");
                        lcCdslSql.AppendFormat("(select max(nvl(m.cmultipledp, 'N')) as cmultipledp from tblparameter m)) tempfirm ");
                        lcCdslSql.AppendFormat("where tblcompany.nfirmnumber = tempfirm.nfirmnumber ");
                        dtCDSL = objConnect.GetData(lcCdslSql.ToString());
                        dtCDSL.TableName = "CdslFirmdetail";
                        for (int lnRow = 0; lnRow < dtCDSL.Rows.Count; lnRow++)
                        {
                            lcCDSLRow = "";
                            for (int lnCol = 0; lnCol <= dtCDSL.Columns.Count - 1; lnCol++)
                            {
                                lcSeparator = (lnCol == dtCDSL.Columns.Count - 1 ? "" : "~");
                                lcCDSLRow = lcCDSLRow + dtCDSL.Rows[lnRow][lnCol].ToString() + lcSeparator;
                            }
                            lcSeparator = (lnRow == dtCDSL.Rows.Count - 1 ? "" : "|");
                            // Each row becomes "firm~dpid~name~flag~boids~clientname", and rows
                            // are joined by "|". lcCDSLClientName is never filled, so each row
                            // ends with "~". For example: "2~1234~Co~Y~111*222~".
                            lcCDSLFirmDetails = lcCDSLFirmDetails + lcCDSLRow + "~" + lcCDSLBoIds + "~" + lcCDSLClientName + lcSeparator;
                        }
                    }
                    else
                    {
                        lcCDSLMessage = "Message : Could not connect to DPCDSL Database" + "CDSL Connect String : " + lcBELMERADataString;
                        WriteMessageLog(lcCDSLMessage);
                    }
                }
                else
                {
                    lcCDSLMessage = "Message : CDSL Connect String is missing ";
                    WriteMessageLog(lcCDSLMessage);
                }
            }
            catch (Exception ex)
            {
                lcCDSLMessage = "01~Method : SingleLoginAccess " + System.Environment.NewLine + "Message : " + ex.Message.ToString() + System.Environment.NewLine + "Error Trace : " + ex.StackTrace.ToString();
                WriteMessageLog(lcCDSLMessage);
            }
            #endregion CDSL

            string lcNSDLColumnSeparator = "";
            string lcNSDLRow = "";
            string lcNSDLFirmDetails = "";
            string lcNSDLMessage = "";
            string lcNSDLBoId = "";
            string lcNSDLClientName = "";
            short lnNSDLFirmNumber = 1;
            DataTable dtNSDL = new DataTable();

            #region NSDL
            try
            {
                if (!string.IsNullOrWhiteSpace(lcLDNSDLDataString))
                {
                    objUser = new UserObject();
                    objUser.UserName = lcLdNSDLUserName;
                    objUser.Password = lcLdNSDLPassword;
                    objUser.ConnectTo = lcLDNSDLDataString;

                    ConnectDatabase objConnect = new ConnectDatabase(objUser);
                    if (objConnect.ConnectToDatabase())
                    {
                        lcSql = "";
                        lcSql = "select tblclmast.nfirmnumber,tblclmast.cclientboid, tblclmast.cclientname ";
                        lcSql += "from tblclmast ";
                        // NSDL marks active clients with '01'. Only the first matching row is
                        // read, so at most one BO id and client name are attached.
                        lcSql += "where tblclmast.cclientstatus ='01' ";
                        lcSql = lcSql + "and tblclmast.cldclientcode = '" + EscapeSqlText(lcUserId) + "'";
                        lReader = objConnect.GetDataReader(lcSql);
                        if (lReader.HasRows)
                        {
                            lReader.Read();
                            // A firm number that is not numeric makes ToInt16 throw. The NSDL
                            // catch below handles it, leaving the NSDL section empty.
                            lnNSDLFirmNumber = Convert.ToInt16(lReader[0].ToString().Trim());
                            lcNSDLBoId = lReader[1].ToString().Trim();
                            lcNSDLClientName = lReader[2].ToString().Trim();
                        }

                        StringBuilder lcNsdlSql = new StringBuilder();
                        // Every NSDL company is listed, and each is suffixed with the same BO id
                        // and client name. For example:
                        // "1~IN300~Co~12345678~Name|2~IN301~Co2~12345678~Name".
                        lcNsdlSql.AppendFormat("select tblcompany.nfirmnumber, tblcompany.cdpid, tblcompany.ccompanyname  ");
                        lcNsdlSql.AppendFormat("from tblcompany ");
                        dtNSDL = objConnect.GetData(lcNsdlSql.ToString());
                        dtNSDL.TableName = "nsdlFirmdetail";
                        for (int lnRow = 0; lnRow < dtNSDL.Rows.Count; lnRow++)
                        {
                            lcNSDLRow = "";
                            for (int lnCol = 0; lnCol <= dtNSDL.Columns.Count - 1; lnCol++)
                            {
                                lcNSDLColumnSeparator = (lnCol == dtNSDL.Columns.Count - 1 ? "" : "~");
                                lcNSDLRow = lcNSDLRow + dtNSDL.Rows[lnRow][lnCol].ToString() + lcNSDLColumnSeparator;
                            }
                            lcSeparator = (lnRow == dtNSDL.Rows.Count - 1 ? "" : "|");
                            lcNSDLFirmDetails = lcNSDLFirmDetails + lcNSDLRow + "~" + lcNSDLBoId + "~" + lcNSDLClientName + lcSeparator;
                        }
                    }
                    else
                    {
                        lcNSDLMessage = "Message : Could not connect to DPNSDL Database" + "NSDL Connect String : " + lcLDNSDLDataString;
                        WriteMessageLog(lcNSDLMessage);
                    }
                }
                else
                {
                    lcNSDLMessage = "Message : NSDL Connect String is missing ";
                    WriteMessageLog(lcNSDLMessage);
                }
            }
            catch (Exception ex)
            {
                lcNSDLMessage = "01~Method : SingleLoginAccess " + System.Environment.NewLine + "Message : " + ex.Message.ToString() + System.Environment.NewLine + "Error Trace : " + ex.StackTrace.ToString();
                WriteMessageLog(lcNSDLMessage);
            }
            #endregion NSDL

            Kill(oConn);

            // The CDSL rows are themselves joined with "|", so the "|*CDSL*|" and "|*NSDL*|"
            // markers delimit those sections. The JSON, start date and login message follow as
            // plain pipe-separated fields.
            return lcRetval + lcMessage + "|*CDSL*|" + lcCDSLFirmDetails + "|*NSDL*|" + lcNSDLFirmDetails + "|" + lcAMDetail + "|" + financialStartDate + "|" + lcBioMetric;

        }

        /// <summary>
        /// First treats lcUserId as a terminal code: rpad pads it to 10 characters, so "T01"
        /// matches "T01" followed by seven spaces. If that fails, the value is checked as an owner
        /// code. The method returns "99" when either lookup matches and "01~Message : Invalid User
        /// ID" otherwise.
        /// </summary>
        private string GetUserId(string lcFirmNumber, ref string lcUserId, ref string p_sql, ConnectDatabase Conn)
        {
            string lcSql = "";
            DbDataReader lReader = null;
            string lcRetval = "";

            lcSql = "";
            lcSql = "select Ldfibs.oowncode ";
            lcSql += "  from Ldfibs ";
            lcSql = lcSql + " where ldfibs.ctermcode = rpad('" + EscapeSqlText(lcUserId) + "',10,' ') ";
            lcSql = lcSql + "   and ldfibs.firmnumber = '" + EscapeSqlText(lcFirmNumber) + "' ";
            lReader = Conn.GetDataReader(lcSql);
            if (lReader.HasRows)
            {
                lReader.Read();

                lcUserId = lReader[0].ToString().Trim();
                if (p_sql != "")
                {
                    var p_params = p_sql.Split('|');
                    // Replaces only the second field. For example, "a|T01|c|d|e|f" becomes
                    // "a|C123|c|d|e|f". Fields after the sixth are dropped, and fewer than six
                    // fields throw IndexOutOfRangeException.
                    p_sql = p_params[0] + "|" + lcUserId + "|" + p_params[2] + "|" + p_params[3] + "|" + p_params[4] + "|" + p_params[5];
                }
            }
            else
            {
                lcSql = "";
                lcSql = "select ldfibs.ctermcode ";
                lcSql += "from ldfibs ";
                lcSql = lcSql + "where ldfibs.oowncode = '" + EscapeSqlText(lcUserId) + "' ";
                lcSql = lcSql + "and ldfibs.firmnumber = '" + EscapeSqlText(lcFirmNumber) + "' ";
                lReader = Conn.GetDataReader(lcSql);
                if (!lReader.HasRows)
                {
                    lcRetval = "01~Message : Invalid User ID ";
                    WriteMessageLog(lcRetval + System.Environment.NewLine + "Euery : " + lcSql);

                    Kill(oConn);
                    return lcRetval;
                }
            }

            Kill(oConn);
            return "99";
        }

        /// <summary>
        /// Doubles each single quote so the value stays within a quoted SQL literal, for example
        /// ab'c becomes ab''c. Null stays null, and concatenation treats it as an empty string.
        /// </summary>
        private static string EscapeSqlText(string lcValue)
        {
            return lcValue == null ? null : lcValue.Replace("'", "''");
        }

        #endregion SingleLoginAccess

    }
}
