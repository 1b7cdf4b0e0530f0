/*
 * Wraps one Oracle connection for a client-level work area. Initconnection or CCMInitconnection
 * opens gcConn from a source, a user and a credential, and the query methods then read through
 * that same shared connection into DataTables or a DataSet. Methods catch their own exceptions and
 * report status through the public gcErrormessage string: "99" for a successful connect, "death"
 * for an Oracle error and null results for other failures. getDashboarddetails builds its SQL from
 * resource fragments and disposes and replaces gcConn when it finishes, so a new connect call must
 * come before the next query. ExceptionError and WriteToErrorLog record failures in a text file
 * under the application's base directory.
 */
using System;
using System.Data;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Oracle.ManagedDataAccess.Client;
using Resources;

namespace clientlevel
{
    /// <summary>
    /// Every member reads and writes the same public fields, so calls on one instance depend on
    /// each other's leftover state, especially gcConn and gcErrormessage.
    /// </summary>
    public class Cliole : BLL.BllDisposable
    {

        /// <summary>
        /// Status text set by most methods: "99", "ok" or a record count after success, and a user
        /// message or an "Error : ..." line after failure. Some Oracle error branches append with
        /// +=, so text left from an earlier call stays in front.
        /// </summary>
        public string gcErrormessage;
        public string gcBranchid;
        /// <summary>
        /// Holds the branch id without its first character. Initconnection sets it, and
        /// getDashboarddetails quotes it into its branch clauses.
        /// </summary>
        public string gcBranchcode;
        public string gcFirmnumber;
        /// <summary>
        /// Only its first four characters go into queries. A shorter value makes Substring throw
        /// inside getDashboarddetails, which then returns null.
        /// </summary>
        public string gcFinancialyear;
        public DateTime gdlogindate;
        public string gcGlobalonMarket;
        /// <summary>
        /// Initconnection fills this from the USERNAME column of the first v$session row it finds.
        /// </summary>
        public string gcLoginipaddress;
        public string gcDBRESEARCH;
        public string gcDBFREEZE_TMPRES;
        /// <summary>
        /// Matches the status that Initconnection and CCMInitconnection return and store on
        /// success.
        /// </summary>
        public string glSuccess = "99";
        public string glWarning = "So";
        public string gcUser;
        /// <summary>
        /// The shared connection used by every query method. Each connect call replaces it,
        /// getDashboarddetails disposes it and leaves an unopened one, and OraVfpDiscconect sets it
        /// to null.
        /// </summary>
        public OracleConnection gcConn = new OracleConnection();

        /// <summary>
        /// Reassigned for each query in Initconnection and getDashboarddetails. getDashboarddetails
        /// disposes it at the end and leaves a fresh empty adapter.
        /// </summary>
        public OracleDataAdapter moDataadapter = new OracleDataAdapter();
        public DataSet moDataset = new DataSet();

        internal static readonly string DefaultMessage = StringDecoder.ReadResourceString(219557);
        /// <summary>
        /// getDashboarddetails uses this when gcConn is not open. Ld_Datatable writes the same text
        /// as a literal.
        /// </summary>
        internal static readonly string NotOpenMessage = "Problem in database connection ...!";

        #region Connection
        /// <summary>
        /// Opens gcConn, then checks the logged-in schema, the branch id and the session before it
        /// stores the login context. Returns "99" on success, a user message when a check fails,
        /// null when no session row is found or a non-Oracle exception occurs, and "death" after an
        /// Oracle error, with the detail left in gcErrormessage. Each check failure closes the
        /// connection before returning.
        /// </summary>
        public string Initconnection(string tcSqlsource, string tcSqluser, string tcSqlUsercredential,
            string tcFirmnumber, string tcFinancialyear, string tcExtension, string tcDatadirectory,
            Int32 tndatasessionid, DateTime tdlogindate, string tcBranchid, bool tlOleclass, string tcIpaddress)
        {

            try
            {
                string lcConnstring = null;
                // The whole string, credential included, passes through UnscrambleText next, so
                // its character substitutions apply to all three inputs before the driver parses
                // the string.
                lcConnstring = "Data Source=" + tcSqlsource + ";User Id=" + tcSqluser + ";Password=" + tcSqlUsercredential + ";";
                // An earlier open connection is closed before the field is replaced, so
                // reconnecting the same instance does not leave the previous session open.
                if (gcConn?.State == ConnectionState.Open) { gcConn.Close(); }
                gcConn = new OracleConnection(UnscrambleText(lcConnstring));
                gcConn.Open();

                string lcSql1 = "";
                DataTable lotableusr = new DataTable();
                // Asks the server which schema this connection logged in as. Only the single name
                // compared below may continue.
                lcSql1 = "select USER from DUAL";
                moDataadapter = new OracleDataAdapter(lcSql1, gcConn);
                moDataadapter.Fill(lotableusr);

                if (lotableusr.Rows.Count != 0)
                {
                    // The comparison is exact and case-sensitive. Any other schema closes the
                    // connection and returns the message.
                    if (Convert.ToString(lotableusr.Rows[0]["USER"]) != "LOADMIN")
                    {
                        gcErrormessage = "Sorry Masters user is Not Allowed To Access User Work Area...!";
                        gcConn.Close();
                        lotableusr.Dispose();

                        return gcErrormessage;
                    }
                }
                else
                {
                    // Reached only when the USER query returns no row. The message text is fixed,
                    // whatever the cause.
                    gcErrormessage = "Sorry No Tender Exist For the Selected Financialyear...!";
                    gcConn.Close();
                    lotableusr.Dispose();

                    return gcErrormessage;
                }
                // These fields are stored only after the schema check passes. The branch and
                // session checks below can still exit with them already set.
                gcFirmnumber = tcFirmnumber;
                gcFinancialyear = tcFinancialyear;
                gdlogindate = tdlogindate;


                //Set Branch Code and ID into varaible
                if (string.IsNullOrEmpty(tcBranchid.Trim()))
                {
                    // A blank or whitespace-only branch id exits here. A null id throws at Trim
                    // instead and ends in the general catch, which returns null.
                    gcConn.Close();
                    lotableusr.Dispose();

                    return "Client Not Accessible For Work Area User...!";
                }
                else
                {
                    gcBranchid = tcBranchid;
                    // Drops the first character: "B12" gives "12", and a one-character id gives an
                    // empty code.
                    gcBranchcode = tcBranchid.Substring(1);
                }
                gcGlobalonMarket = "F";

                // A connection found broken after the queries above exits with this fixed message.
                if (gcConn.State == ConnectionState.Broken)
                {
                    gcConn.Close();
                    lotableusr.Dispose();

                    return "User is Already Exist Please Check...!";
                }

                // The session lookup filters v$session on audsid equal to this value, which is
                // written into the SQL text as "-1".
                Int32 lndatasessionid = -1;
                DataTable lotable = new DataTable();
                DataTable lotable2 = new DataTable();
                lcSql1 = "";
                lcSql1 += "select SERIAL#,SQL_HASH_VALUE,SQL_ADDRESS , USERNAME, MACHINE, ";
                lcSql1 += "PROGRAM, TERMINAL, TO_CHAR(LOGON_TIME,'dd/MM/yy hh24:mi:ss') LOGON_TIME ";
                lcSql1 = lcSql1 + "from v$session where audsid =" + lndatasessionid.ToString();

                moDataadapter = new OracleDataAdapter(lcSql1, gcConn);
                moDataadapter.Fill(lotable);
                // At least one matching session row is required. Otherwise the method closes the
                // connection and returns null with "Login already invalidated" in gcErrormessage.
                if (lotable.Rows.Count > 0)
                {
                    gcLoginipaddress = lotable.Rows[0]["USERNAME"].ToString();
                }
                else
                {
                    gcErrormessage = "Login already invalidated";
                    gcConn.Close();
                    lotable.Dispose();
                    lotableusr.Dispose();
                    lotable2.Dispose();
                    return null;
                }

                lcSql1 = "";
                lcSql1 += "select LOGIN_IP_ADDRESS from UDF_CTLCONTROL ";
                moDataadapter = new OracleDataAdapter(lcSql1, gcConn);
                moDataadapter.Fill(lotable2);

                lotable.Dispose();
                lotableusr.Dispose();
                lotable2.Dispose();
                // Success stores and returns the same "99" that glSuccess holds.
                gcErrormessage = "99";
                return gcErrormessage;
            }
            catch (OracleException oo)
            {
                // Each recognised Oracle error number appends its message to whatever
                // gcErrormessage already holds. Unrecognised numbers append the driver's message
                // after "New Error Occured:". UnscrambleText changes only text that contains its
                // substitution characters.
                if (oo.Number == 19)
                {
                    gcErrormessage += "Insufficient Disk Space,Please Contact Administrator...!";
                }
                else if (oo.Number == 1005)
                {
                    gcErrormessage += UnscrambleText("Password Associated with UserId is Empty, Please Contact Administrator...!");
                }
                else if (oo.Number == 1014 || oo.ErrorCode == 1090)
                {
                    gcErrormessage += "No Systems Priviledges,Please Contact Administrator...!";
                }
                else if (oo.Number == 1017)
                {
                    gcErrormessage += UnscrambleText("Invalid Username & Password");
                }
                else if (oo.Number == 1033)
                {
                    gcErrormessage += "Database Users Unavailable ,Please Contact Administrator...!";
                }
                else if (oo.Number == 1045)
                {
                    gcErrormessage += "No Privilege To Connect The Server,Please Contact Administrator...!";
                }
                else if (oo.Number == 1925)
                {
                    gcErrormessage += "No Access Rights,Please Contact Administrator...!";
                }
                else if (oo.Number == 12154)
                {
                    gcErrormessage += "Check ODP.net is Installed or Path Diection is Not Set Properly,Please Contact Administrator...!";
                }
                else if (oo.Number == 12203)
                {
                    gcErrormessage += "Unable To Connect Server,Please Contact Administrator...!";
                }
                else if (oo.Number == 28000)
                {
                    gcErrormessage += " USERID Unavailable in the Database, Please Contact Administrator...!";
                }
                else if (oo.Number == 28001)
                {
                    gcErrormessage += UnscrambleText("Password Expired For USERID, Please Contact Administrator...!");
                }
                else if (oo.Number == 28002)
                {
                    gcErrormessage += UnscrambleText("Login Account Locked For USERID , Please Contact Administrator...!");
                }
                else
                {
                    gcErrormessage = gcErrormessage + "New Error Occured:" + oo.Message;
                }
                // Callers tell Oracle failures apart by this fixed return value.
                return "death";
            }
            catch (Exception oo)
            {
                // The third argument replaces the caller-name default, so the log records
                // "Connection Error...!" as the method.
                ExceptionError(oo, "", "Connection Error...!");
                return null;
            }
        }

        /// <summary>
        /// Builds gcErrormessage from the exception text, the given method name and a line number
        /// taken from the stack trace, logs it, then closes gcConn if it is open. Every caller in
        /// this class returns null right after.
        /// </summary>
        public void ExceptionError(Exception tcException, string tcSqlstring, [CallerMemberName] string tcCallingmethod = "")
        {
            string lcLineno = string.Empty;
            if (Regex.IsMatch(tcException.StackTrace, @"line (\d+)", RegexOptions.None, TimeSpan.FromSeconds(2)))
            {
                lcLineno = (Regex.Match(tcException.StackTrace, @"line (\d+)", RegexOptions.None, TimeSpan.FromSeconds(2)).Index > 0) ? Regex.Match(tcException.StackTrace, @"line (\d+)", RegexOptions.None, TimeSpan.FromSeconds(2)).Groups[1].Value : "";
            }
            gcErrormessage = "Error : " + tcException.Message + Environment.NewLine + "   Called Method : " + tcCallingmethod + "   " + "  Line No : " + lcLineno;
            // The method name fills WriteToErrorLog's message field, gcErrormessage its title and
            // tcSqlstring its client-code field. If logging itself fails, WriteToErrorLog
            // overwrites gcErrormessage with its own error.
            WriteToErrorLog(tcCallingmethod, tcException.StackTrace, gcErrormessage, "", tcSqlstring);

            if (gcConn?.State == ConnectionState.Open) { gcConn?.Close(); }
        }

        /// <summary>
        /// Opens gcConn with the same connection-string handling as Initconnection but skips the
        /// schema, branch and session checks, so no login context fields are set. Returns "99",
        /// "death" after an Oracle error, or null after any other exception.
        /// </summary>
        public string CCMInitconnection(string tcSqlsource, string tcSqluser, string tcSqlUsercredential)
        {

            try
            {
                string lcConnstring = null;
                lcConnstring = "Data Source=" + tcSqlsource + ";User Id=" + tcSqluser + ";Password=" + tcSqlUsercredential + ";";
                if (gcConn?.State == ConnectionState.Open) { gcConn.Close(); }
                gcConn = new OracleConnection(UnscrambleText(lcConnstring));


                gcConn.Open();

                gcErrormessage = "99";

                return gcErrormessage;
            }
            catch (OracleException oo)
            {
                // Uses the same error-number mapping as Initconnection and appends to the existing
                // gcErrormessage.
                if (oo.Number == 19)
                {
                    gcErrormessage += "Insufficient Disk Space,Please Contact Administrator...!";
                }
                else if (oo.Number == 1005)
                {
                    gcErrormessage += UnscrambleText("Password Associated with UserId is Empty, Please Contact Administrator...!");
                }
                else if (oo.Number == 1014 || oo.ErrorCode == 1090)
                {
                    gcErrormessage += "No Systems Priviledges,Please Contact Administrator...!";
                }
                else if (oo.Number == 1017)
                {
                    gcErrormessage += UnscrambleText("Invalid Username & Password");
                }
                else if (oo.Number == 1033)
                {
                    gcErrormessage += "Database Users Unavailable ,Please Contact Administrator...!";
                }
                else if (oo.Number == 1045)
                {
                    gcErrormessage += "No Privilege To Connect The Server,Please Contact Administrator...!";
                }
                else if (oo.Number == 1925)
                {
                    gcErrormessage += "No Access Rights,Please Contact Administrator...!";
                }
                else if (oo.Number == 12154)
                {
                    gcErrormessage += "Check ODP.net is Installed or Path Diection is Not Set Properly,Please Contact Administrator...!";
                }
                else if (oo.Number == 12203)
                {
                    gcErrormessage += "Unable To Connect Server,Please Contact Administrator...!";
                }
                else if (oo.Number == 28000)
                {
                    gcErrormessage += " USERID Unavailable in the Database, Please Contact Administrator...!";
                }
                else if (oo.Number == 28001)
                {
                    gcErrormessage += UnscrambleText("Password Expired For USERID, Please Contact Administrator...!");
                }
                else if (oo.Number == 28002)
                {
                    gcErrormessage += UnscrambleText("Login Account Locked For USERID , Please Contact Administrator...!");
                }
                else
                {
                    gcErrormessage = gcErrormessage + "New Error Occured:" + oo.Message;
                }
                return "death";
            }
            catch (Exception oo)
            {

                ExceptionError(oo, "", "Connection Error...!");

                return null;
            }

        }
        #endregion Connection

        #region Others
        /// <summary>
        /// Runs five queries on an already opened connection and returns them in this order: client
        /// settlement rows, client settlement counts, the same two for the margin code, then a
        /// transaction table. The first four come from SettlementQuery over the settlement date
        /// range; the fifth is built here over the transaction range. gcErrormessage ends as the
        /// first table's row count. gcConn is always disposed and replaced when the method ends, so
        /// the caller must reconnect before the next query.
        /// </summary>
        public DataSet getDashboarddetails(DateTime tdStartdate, DateTime tdEnddate, string tcClientcode, string tcMargincode, string tcFirmfilter,
           DateTime tdTranstartdate, DateTime tdTranenddate)
        {
            DataSet loDsv = new DataSet();
            try
            {
                // Returning here still runs the finally block, which disposes the connection.
                if (gcConn.State != ConnectionState.Open)
                {
                    gcErrormessage = NotOpenMessage;
                    return null;
                }
                string lcqstr = null;
                // Doubling the quotes lets the codes sit inside single-quoted SQL literals.
                // tcFirmfilter is inserted as given.
                string lcClientcode = SqlLiteral(tcClientcode);
                string lcMargincode = SqlLiteral(tcMargincode);
                string lcBranchcode = SqlLiteral(gcBranchcode);
                // tcFirmfilter must contain "firm_num in" for the alias prefix to be added; the
                // rest of its text is copied unchanged. A null filter throws, and the method
                // returns null.
                string lcCovwhere = " and " + tcFirmfilter.Replace("firm_num in", "cvtlevfil.firm_num in") + "  and sett_no <>'0'";
                // In a .NET format string "/" is the culture's date separator, so under a culture
                // with another separator the date text changes.
                string lcWhere1 = ResourceText(417911) + tdStartdate.ToString("dd/MM/yyyy") + ResourceText(64724);
                lcWhere1 = lcWhere1 + ResourceText(417976) + tdEnddate.ToString("dd/MM/yyyy") + ResourceText(64724);
                lcWhere1 = lcWhere1 + ResourceText(418041) + gcFinancialyear.Substring(0, 4);
                string lcdboffice = ResourceText(418100) + lcBranchcode + ResourceText(568);


                DataTable loTable1 = new DataTable() { TableName = "Dsetrade" };
                DataTable loTablecount = new DataTable() { TableName = "Tdsettrade" };
                DataTable lotableSetlment = new DataTable() { TableName = "Dsetlment" };
                DataTable lotableDl = new DataTable() { TableName = "Dsebilldet" };

                // The four settlement queries differ only in the code (client or margin) and in
                // whether SettlementQuery adds its counting fragments.
                lcqstr = SettlementQuery(lcClientcode, lcCovwhere, lcWhere1, lcdboffice, false);
                moDataadapter = new OracleDataAdapter(lcqstr, gcConn);
                moDataadapter.Fill(loTable1);

                lcqstr = SettlementQuery(lcClientcode, lcCovwhere, lcWhere1, lcdboffice, true);
                moDataadapter = new OracleDataAdapter(lcqstr, gcConn);
                moDataadapter.Fill(loTablecount);

                lcqstr = SettlementQuery(lcMargincode, lcCovwhere, lcWhere1, lcdboffice, false);
                moDataadapter = new OracleDataAdapter(lcqstr, gcConn);
                moDataadapter.Fill(lotableSetlment);

                lcqstr = SettlementQuery(lcMargincode, lcCovwhere, lcWhere1, lcdboffice, true);
                moDataadapter = new OracleDataAdapter(lcqstr, gcConn);
                moDataadapter.Fill(lotableDl);

                // The transaction query is built from two similar blocks, each with its own firm
                // filter, date range and branch clause. All fragments come from resources by id,
                // and the order of the appends is the order of the SQL text.
                DataTable lotableTran = new DataTable() { TableName = ResourceText(419824) };
                lcCovwhere = ResourceText(419851) + tcFirmfilter.Replace("firm_num in", ResourceText(419904)) + "  and sett_no <>'0'";
                lcWhere1 = ResourceText(419951) + tdTranstartdate.ToString("dd/MM/yyyy") + ResourceText(64724);
                lcWhere1 = lcWhere1 + ResourceText(420014) + tdTranenddate.ToString("dd/MM/yyyy") + ResourceText(64724);
                lcdboffice = ResourceText(420077) + lcBranchcode + ResourceText(568);
                lcqstr = ResourceText(420120);
                lcqstr += ResourceText(418467);
                lcqstr += ResourceText(420201);
                lcqstr += ResourceText(420270);
                lcqstr += ResourceText(420359);
                lcqstr += ResourceText(420448);
                lcqstr = lcqstr + ResourceText(420551) + lcCovwhere;
                lcqstr += ResourceText(420650);
                lcqstr = lcqstr + ResourceText(420769) + lcClientcode + ResourceText(568) + lcdboffice + lcWhere1;
                lcqstr += ResourceText(420820);
                lcqstr += ResourceText(420839);
                lcqstr += ResourceText(420888);
                lcqstr += ResourceText(420953);
                lcqstr += ResourceText(420974);
                lcqstr += ResourceText(421059);
                lcqstr += ResourceText(421154);
                lcqstr += ResourceText(421239);
                lcqstr += ResourceText(421334);
                lcqstr += ResourceText(421429);
                // The second block rebuilds the filter, the dates and the branch clause from
                // different resource fragments before they are appended.
                lcCovwhere = ResourceText(421538) + tcFirmfilter.Replace("firm_num in", ResourceText(421595)) + "  and sett_no <>'0'";
                lcWhere1 = ResourceText(421646) + tdTranstartdate.ToString("dd/MM/yyyy") + ResourceText(64724);
                lcWhere1 = lcWhere1 + ResourceText(421713) + tdTranenddate.ToString("dd/MM/yyyy") + ResourceText(64724);
                lcqstr = lcqstr + ResourceText(421780) + lcCovwhere;
                lcqstr += ResourceText(421887);
                lcdboffice = ResourceText(422010) + lcBranchcode + ResourceText(568);
                lcqstr = lcqstr + ResourceText(422057) + lcClientcode + ResourceText(568) + lcdboffice + lcWhere1;
                // Fragments 420820 and 420888 close both blocks; only the fragment between them
                // differs.
                lcqstr += ResourceText(420820);
                lcqstr += ResourceText(422112);
                lcqstr += ResourceText(420888);
                moDataadapter = new OracleDataAdapter(lcqstr, gcConn);
                moDataadapter.Fill(lotableTran);


                // Tables are added in fetch order, so callers can index them by position as well
                // as by TableName.
                loDsv.Tables.Add(loTable1);
                loDsv.Tables.Add(loTablecount);
                loDsv.Tables.Add(lotableSetlment);
                loDsv.Tables.Add(lotableDl);
                loDsv.Tables.Add(lotableTran);
                gcErrormessage = "Record Count:" + loTable1.Rows.Count.ToString();
                if (gcConn.State == ConnectionState.Open)
                {
                    gcConn.Close();
                }
                return loDsv;
            }
            catch (Exception oeEx)
            {
                // tcClientcode is passed in the SQL-string slot, so the log's client-code line
                // shows the client code.
                ExceptionError(oeEx, tcClientcode, "getDashboarddetails");
                return null;
            }
            finally
            {
                // Runs on every exit, including the not-open return and failures. The adapter and
                // connection are disposed and replaced with unopened objects, so gcConn is never
                // left open or null after this method.
                moDataadapter?.Dispose();
                moDataadapter = new OracleDataAdapter();
                gcConn?.Dispose();
                gcConn = new OracleConnection();
            }
        }

        /// <summary>
        /// Builds one settlement query from resource fragments in a fixed order. It splices in the
        /// firm filter, the already-quoted code, the date clause, the branch clause and the first
        /// four characters of gcFinancialyear. With tlCounts true it adds one fragment after the
        /// third and ends with two fragments instead of the single closing one.
        /// </summary>
        private string SettlementQuery(string tcCode, string tcCovwhere, string tcWhere, string tcOffice, bool tlCounts)
        {
            string lcqstr = ResourceText(418301);
            lcqstr += ResourceText(418386);
            lcqstr += ResourceText(418467);
            if (tlCounts)
            {
                lcqstr += ResourceText(419627);
            }
            lcqstr += ResourceText(418560);
            lcqstr += ResourceText(418679);
            lcqstr += ResourceText(418710);
            lcqstr += ResourceText(418868);
            lcqstr += ResourceText(418965);
            lcqstr += ResourceText(418868);
            lcqstr += ResourceText(419078);
            lcqstr = lcqstr + ResourceText(419153) + tcCovwhere;
            // tcCode sits between two fragments, with 568 after it, so it must already have its
            // quotes doubled.
            lcqstr = lcqstr + ResourceText(419256) + tcCode + ResourceText(568) + tcWhere + tcOffice;
            lcqstr += ResourceText(419309);
            lcqstr = lcqstr + ResourceText(419432) + gcFinancialyear.Substring(0, 4);
            lcqstr += ResourceText(419499);
            if (tlCounts)
            {
                lcqstr += ResourceText(419700);
                lcqstr += ResourceText(419773);
            }
            else
            {
                lcqstr += ResourceText(419556);
            }
            return lcqstr;
        }

        /// <summary>
        /// Doubles single quotes for use inside an SQL string literal: A'B becomes A''B. A null
        /// value stays null and concatenates as empty text.
        /// </summary>
        private static string SqlLiteral(string tcValue)
        {
            return tcValue == null ? null : tcValue.Replace("'", "''");
        }

        /// <summary>
        /// Looks up a text fragment by numeric id. All resource-built SQL and the fallback exchange
        /// names pass through here.
        /// </summary>
        private static string ResourceText(int tnId)
        {
            return StringDecoder.ReadResourceString(tnId);
        }
        #endregion Others

      

        #region exchangecode
        /// <summary>
        /// Maps a one-letter operation type to an exchange name after trimming, so " N " gives
        /// "NSE". Matching is case-sensitive, and O and M both give MCXSX. Unmatched values are
        /// compared with resource strings in order and the first equal one wins; anything else
        /// returns an empty string. A null input throws at Trim and returns null through
        /// ExceptionError.
        /// </summary>
        public string getstockexchangecode(string tcOperationtype)
        {
            string lcOrderexchangecode, lcOperationtype;

            try
            {
                lcOrderexchangecode = null;
                lcOperationtype = tcOperationtype.Trim();
                switch (lcOperationtype)
                {
                    case "B":
                        lcOrderexchangecode = "BSE";
                        break;
                    case "N":
                        lcOrderexchangecode = "NSE";
                        break;
                    case "C":
                        lcOrderexchangecode = "CDS";
                        break;
                    case "P":
                        lcOrderexchangecode = "NCDEX";
                        break;
                    case "O":
                        lcOrderexchangecode = "MCXSX";
                        break;
                    case "A":
                        lcOrderexchangecode = "MCX";
                        break;
                    case "I":
                        lcOrderexchangecode = "NSEFO";
                        break;
                    case "G":
                        lcOrderexchangecode = "BSEFO";
                        break;
                    case "S":
                        lcOrderexchangecode = "BSEOPT";
                        break;
                    case "D":
                        lcOrderexchangecode = "BSECD";
                        break;
                    case "H":
                        lcOrderexchangecode = "NSECD";
                        break;
                    case "U":
                        lcOrderexchangecode = "NSEIRD";
                        break;
                    case "X":
                        lcOrderexchangecode = "BFO";
                        break;
                    case "Z":
                        lcOrderexchangecode = "BCD";
                        break;
                    case "M":
                        lcOrderexchangecode = "MCXSX";
                        break;
                    case "E":
                        lcOrderexchangecode = "NMCE";
                        break;
                    default:
                        // Each comparison calls ResourceText again, so an unmatched value runs
                        // these lookups until one matches or all are tried.
                        if (lcOperationtype == ResourceText(422204))
                            lcOrderexchangecode = ResourceText(422375);
                        else if (lcOperationtype == ResourceText(422209))
                            lcOrderexchangecode = ResourceText(422396);
                        else if (lcOperationtype == ResourceText(422214))
                            lcOrderexchangecode = ResourceText(422522);
                        else if (lcOperationtype == ResourceText(422219))
                            lcOrderexchangecode = "NSE";
                        else if (lcOperationtype == ResourceText(422224))
                            lcOrderexchangecode = "MCXSX";
                        else if (lcOperationtype == ResourceText(422229))
                            lcOrderexchangecode = ResourceText(422606);
                        else if (lcOperationtype == ResourceText(422234))
                            lcOrderexchangecode = "MCXSX";
                        else if (lcOperationtype == ResourceText(422239))
                            lcOrderexchangecode = ResourceText(422648);
                        else if (lcOperationtype == ResourceText(422244))
                            lcOrderexchangecode = "MCXSX";
                        else
                            lcOrderexchangecode = "";
                        break;
                }

                // "ok" is set on every path that does not throw, including the empty-string
                // result.
                gcErrormessage = "ok";
                return lcOrderexchangecode;
            }
            catch (Exception oEx)
            {
                ExceptionError(oEx, "", "getstockexchangecode");
                return null;
            }
        }

        #endregion

        #region Others

        /// <summary>
        /// Closes gcConn if it is open, then sets it to null. After this, a query method that reads
        /// gcConn.State throws and returns null through its catch. Initconnection and
        /// CCMInitconnection use null-conditional checks and can reconnect.
        /// </summary>
        public void OraVfpDiscconect()
        {
            try
            {
                if (gcConn?.State == ConnectionState.Open)
                {
                    gcConn.Close();
                }
                gcConn = null;
                gcErrormessage = "ok";
            }
            catch (Exception oeEx)
            {
                ExceptionError(oeEx, "", "oRAvFPdISCONNECT");
            }
        }
        /// <summary>
        /// Runs the given SQL text unchanged on the current connection and returns the filled
        /// table, with "99~Records = N" in gcErrormessage. Unlike getDashboarddetails, it leaves
        /// the connection open. Returns null if gcConn is not open, and also on failure through
        /// ExceptionError, which closes the connection.
        /// </summary>
        public DataTable Ld_Datatable(string lcSqlstring)
        {
            try
            {
                DataTable loDatatable = new DataTable();
                OracleDataAdapter loDataadapter = new OracleDataAdapter();

                if ((gcConn.State == ConnectionState.Open))
                {

                    loDataadapter = new OracleDataAdapter(lcSqlstring, gcConn);
                    loDataadapter.Fill(loDatatable);
                    gcErrormessage = "99~Records = " + loDatatable.Rows.Count.ToString();
                    loDataadapter?.Dispose();
                    return loDatatable;
                }
                else
                {
                    gcErrormessage = "Problem in database connection ...!";
                    loDataadapter?.Dispose();
                    return null;
                }
            }
            catch (Exception oeEx)
            {
                ExceptionError(oeEx, "", "ld_DataTable");
                return null;
            }

        }
        #endregion Others

        /// <summary>
        /// Appends one entry to TempError\connectionLog.Txt under the application base directory,
        /// creating the folder and the file first. Entries are separated by blank lines. Failures
        /// are swallowed: gcErrormessage is overwritten with the logging error, and gcConn is
        /// closed if it is open.
        /// </summary>
        public void WriteToErrorLog(string tcMessage, string tcStkTrace, string tcTitle, string tcFirmnumber, string tcClientcode)
        {
            FileStream lcFileStream = null;
            StreamWriter lcStreamWriter = null;
            try
            {
                string lcPath = System.AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(lcPath + @"TempError"))
                {
                    Directory.CreateDirectory(lcPath + @"TempError");
                }
                // Opening with OpenOrCreate and closing at once makes sure the file exists before
                // the append below.
                FileStream lcChkFileStream = new FileStream(lcPath + @"TempError\connectionLog.Txt", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                StreamWriter lcChkStreamWriter = new StreamWriter(lcChkFileStream);
                lcChkStreamWriter.Close();
                lcChkFileStream.Close();
                string computerName = System.Environment.MachineName;
                int processorCount = System.Environment.ProcessorCount;
                string osOperation = System.Environment.OSVersion.ToString();
                long workingSet = System.Environment.WorkingSet;
                bool shutdownStarted = System.Environment.HasShutdownStarted;
                string currentlyloginuserName = System.Environment.UserName;

                // FileShare.ReadWrite lets other readers and writers keep the file open while this
                // entry is appended.
                lcFileStream = new FileStream(lcPath + @"TempError\connectionLog.Txt", FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                lcStreamWriter = new StreamWriter(lcFileStream);
                lcStreamWriter.WriteLine("  ");
                lcStreamWriter.WriteLine("Connectionooo ID : " + tcClientcode);
                lcStreamWriter.WriteLine("Title: " + tcTitle);
                lcStreamWriter.WriteLine("Message: " + tcMessage);
                lcStreamWriter.WriteLine("StackTrace : " + tcStkTrace);
                // The values after the title, message and stack trace come in this order: machine
                // name, processor count, OS version, working set, shutdown flag, user name,
                // current time and connection state.
                lcStreamWriter.WriteLine("Type : " + computerName);
                lcStreamWriter.WriteLine("Source : " + processorCount);
                lcStreamWriter.WriteLine("TargetSite : " + osOperation);
                lcStreamWriter.WriteLine("Data : " + workingSet);
                lcStreamWriter.WriteLine("HelpLink : " + (shutdownStarted ? "true" : "false"));
                lcStreamWriter.WriteLine("Data : " + currentlyloginuserName);
                lcStreamWriter.WriteLine("Date : " + DateTime.Now);
                // When called from ExceptionError, this runs before that method closes the
                // connection, so the state shown is the one at the time of failure.
                lcStreamWriter.WriteLine("Db Conn State : " + gcConn?.State);


                lcStreamWriter.WriteLine("  ");
                lcStreamWriter.Close();
                lcFileStream.Close();
                lcStreamWriter?.Dispose();
                lcFileStream?.Dispose();
                lcChkStreamWriter?.Dispose();
                lcChkFileStream?.Dispose();
            }
            catch (Exception oo)
            {
                int lnLineno = 0;
                // Uses the same line-number extraction as ExceptionError, but without a timeout
                // and parsed as an integer.
                if (Regex.IsMatch(oo.StackTrace, @"line (\d+)"))
                {
                    lnLineno = (Regex.Match(oo.StackTrace, @"line (\d+)").Index > 0) ? Convert.ToInt32(Regex.Match(oo.StackTrace, @"line (\d+)").Groups[1].Value) : 0;
                }

                // Overwrites any message ExceptionError just set, so after a logging failure
                // gcErrormessage describes the logging error.
                gcErrormessage = "Error : " + oo.Message + Environment.NewLine + "   Called Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "   " + "  Line No : " + lnLineno.ToString();


                if (gcConn?.State == ConnectionState.Open)
                {
                    gcConn.Close();
                }
                if (lcStreamWriter != null) { lcStreamWriter.Close(); }
                if (lcFileStream != null) { lcFileStream.Close(); }
            }

        }
        /// <summary>
        /// Replaces every '#' with 'a' and two fixed marker sequences with '=' and '+'. Text
        /// without them comes back unchanged.
        /// </summary>
        private static string UnscrambleText(string value)
        {
            value = value.ToString().Replace('#', 'a').Replace(@"jF+yK!x]$", "=").Replace("Z,*0*S[(", "+");


            return Convert.ToString(value);
        }
    }
}
