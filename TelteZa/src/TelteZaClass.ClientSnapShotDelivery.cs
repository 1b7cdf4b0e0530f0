/*
 * Builds SQL filter text from exchange-group lists, reads branch and client group data through
 * DALHelper.GetRakshakMethodDataSet, sends an ad hoc limit request through FTApiCallCls, and
 * produces the client snapshot, net final delivery and shortage delivery results. Most results are
 * "~"-separated strings whose first two characters are a status, "99" for success and "01" for
 * failure, followed by JSON from DataTableToJSONWithJSONNet or names of XML files written under
 * the Download folder and zipped by fnZipData. The snapshot and delivery methods share the class
 * field oConn: Clientlogin works through it, its gcErrormessage is read afterwards, and
 * Kill(oConn) or oConnDisconnnect end most paths. setDirectLimit runs GetCTCL_IpAddress and
 * GetGroupIDDetails first and returns before opening its own Oracle connection when no CTCL
 * address is found.
 */
#region Namespace References
using System;
using System.Data;
using System.Diagnostics;
using System.Web;
using System.Globalization;
using System.Reflection;
using System.IO;
using System.Text;
using System.Data.SqlClient;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data;
using clientlevel;
using System.Linq;
using Oracle.ManagedDataAccess.Client;
using System.Timers;
using System.Threading;
using System.Web.Configuration;
using ldNSDLDLL;
using Ionic.Zip;
using FTApiCall;
using Model;
using CCMMobile;
using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Net.Mail;
using clientlevel.Thinclientlevel;
using LdCDSLSLDll;
using System.Security.Cryptography;
#endregion
namespace TelteZa
{
    public partial class TelteZaClass
    {
        #region public static string PrepareExchangeOption(string vAlias, string vExchangeDetails, string vOptionType, out string vQueryString)
        /// <summary>
        /// Prepare Exchange Details.
        /// </summary>
        /// <param name="vAlias">Table Alias.</param>
        /// <param name="vExchangeDetails">Input Exchanges ';' seperated values.</param>
        /// <param name="vOptionType">Which menu requested.</param>
        /// <param name="vQueryString">Return Query String.</param>
        /// <returns>Return Query String</returns>
        public static string PrepareExchangeOption(string vAlias, string vExchangeDetails, string vOptionType, out string vQueryString)
        {
            // The out parameter starts empty, so the caller gets an empty string when no entry
            // qualifies. Each qualifying entry appends one condition that ends in " or".
            vQueryString = string.Empty;
            // Entries are separated by ';' and split on '-' into exchange, group and value, e.g.
            // "X-FU-2". A trailing ';' yields an empty entry, which the length check below skips.
            string[] lsExchnageValues = vExchangeDetails.Split(';');
            if (lsExchnageValues.Length > 0)
            {
                foreach (String s in lsExchnageValues)
                {
                    // ExchangeCondition also reads a third part, so every entry that reaches it
                    // must have an exchange, a group and a numeric value.
                    string[] sa1 = s.Split('-');

                    if (sa1.Length > 1)
                    {
                        //Shares availability
                        if (vOptionType == "ClientWise" || vOptionType == "ScripWise")
                        {
                            //CSEQ we exclude the allocation recived in DEMAT stock, SAUDA we include the allocation sale made by the client.
                            if (vAlias.ToUpperInvariant() == "SAUDA")
                            {
                                // For SAUDA, every group except FU, YF, YA and FB is kept.
                                if (sa1[1].Trim() != "FU" && sa1[1].Trim() != "YF" && sa1[1].Trim() != "YA" && sa1[1].Trim() != "FB")
                                {
                                    vQueryString += ExchangeCondition(vAlias, sa1);
                                }
                            }
                            else if (vAlias.ToUpperInvariant() == "DEMAT")
                            {
                                // Together with the else branch below, every DEMAT entry gets a
                                // condition. The two branches only separate the FU, YF, YE, FB
                                // groups from the rest.
                                if (sa1[1].Trim() != "FU" && sa1[1].Trim() != "YF" && sa1[1].Trim() != "YE" && sa1[1].Trim() != "FB")
                                {
                                    vQueryString += ExchangeCondition(vAlias, sa1);
                                }
                                else //handling for those group where equity group completely not in block. no VOUCTYPE block because when BSE Group call SP_MRGPOSITIONVIEW then SP processes for subgroup and NSDL type also.
                                {
                                    if (sa1[1].Trim() == "FU" || sa1[1].Trim() == "YF" || sa1[1].Trim() == "YE" || sa1[1].Trim() == "FB")
                                    {
                                        vQueryString += ExchangeCondition(vAlias, sa1);
                                    }
                                }
                            }
                            else
                            {
                                // Any other alias in these two menus keeps only the FU, YF, YA and
                                // FB groups.
                                if (sa1[1].Trim() == "FU" || sa1[1].Trim() == "YF" || sa1[1].Trim() == "YA" || sa1[1].Trim() == "FB")
                                {
                                    vQueryString += ExchangeCondition(vAlias, sa1);
                                }
                            }
                        }
                        else if (vOptionType == "StockExchnageWise")
                        {
                            // StockExchnageWise mirrors the rule above: EXSAUDA drops the four
                            // groups and any other alias keeps only them. Other option types add
                            // nothing, so the result stays empty.
                            if (vAlias.ToUpperInvariant() == "EXSAUDA")
                            {
                                if (sa1[1].Trim() != "FU" && sa1[1].Trim() != "YF" && sa1[1].Trim() != "YA" && sa1[1].Trim() != "FB")
                                {
                                    vQueryString += ExchangeCondition(vAlias, sa1);
                                }
                            }
                            else
                            {
                                if (sa1[1].Trim() == "FU" || sa1[1].Trim() == "YF" || sa1[1].Trim() == "YA" || sa1[1].Trim() == "FB") //handling for those group where equity group completely not in block. no VOUCTYPE block because when BSE Group call SP_MRGPOSITIONVIEW then SP processes for subgroup and NSDL type also.
                                {
                                    vQueryString += ExchangeCondition(vAlias, sa1);
                                }
                            }
                        }
                    }
                }
                // Dropping the last two characters removes the trailing "or" of the final
                // condition. For example, " ( t.Exchcode = 'X' and t.Egroup = 'FU' and t.Vallan =
                // 2 ) or" becomes " and ( ( t.Exchcode = 'X' ... = 2 ) ) ".
                if (vQueryString.Length > 0)
                    vQueryString = string.Format(" and ({0}) ", vQueryString.Substring(0, vQueryString.Length - 2));
            }
            return vQueryString;
        }

        /// <summary>
        /// Exchange and group are trimmed and have single quotes doubled. The value is parsed with
        /// NumberStyles.Number in the invariant culture, so "1,000.5" is accepted and non-numeric
        /// text throws FormatException out of PrepareExchangeOption. The value is written back with
        /// a '.' decimal point.
        /// </summary>
        private static string ExchangeCondition(string vAlias, string[] sa1)
        {
            decimal lnVallan = decimal.Parse(sa1[2], NumberStyles.Number, CultureInfo.InvariantCulture);
            return string.Format(" ( {0}.Exchcode = '{1}' and {2}.Egroup = '{3}' and {4}.Vallan = {5} ) or", vAlias, sa1[0].Trim().Replace("'", "''"), vAlias, sa1[1].Trim().Replace("'", "''"), vAlias, lnVallan.ToString(CultureInfo.InvariantCulture));
        }
        #endregion

        #region public string GetCTCL_IpAddress(string vRakshakUserName, string vRakshakUserPassword, string vRakshakDatstring, string BranchID, int isCommodityFirm)
        /// <summary>
        /// Gets the CTCL IP address of the branch.
        /// </summary>
        /// <param name="vRakshakUserName">Name of the v rakshak user.</param>
        /// <param name="vRakshakUserPassword">The v rakshak user password.</param>
        /// <param name="vRakshakDatstring">The v rakshak datstring.</param>
        /// <param name="BranchID">The branch code.</param>
        /// <param name="isCommodityFirm">The segment type.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public string GetCTCL_IpAddress(string vRakshakUserName, string vRakshakUserPassword, string vRakshakDatstring, string BranchID, int isCommodityFirm)
        {
            // msMessage is filled by the data call. Any text that does not start with "99" is
            // treated as a failure.
            string Result = string.Empty, msMessage = string.Empty;
            StringBuilder sb = new StringBuilder();
            try
            {
                // A null branch code becomes empty, quotes are doubled, and isCommodityFirm is
                // compared as a plain number against nsegmenttype.
                sb.AppendFormat("select cctclipaddress from tblrkbranch where cbranchcode = '{0}' and nsegmenttype = {1} ", (BranchID ?? string.Empty).Replace("'", "''"), isCommodityFirm);
                // The array order is query, user, password, data string, message, which is the
                // order passed to RKDll_LD_DataTable.
                object[] obj = { sb.ToString(), vRakshakUserName, vRakshakUserPassword, vRakshakDatstring, msMessage };
                DataSet dsRakshak = DALHelper.GetRakshakMethodDataSet("LDRakshakDll.Apex.LDRakshak.Dll.RkDataConnect", "RKDll_LD_DataTable", obj, out msMessage);
                // A blank message or one beginning with "99" counts as success. Anything else is
                // thrown and then wrapped by the catch below.
                if (!string.IsNullOrWhiteSpace(msMessage) && !msMessage.StartsWith("99")) throw new Exception(msMessage);
                if (dsRakshak != null && dsRakshak.Tables.Count > 0)
                {
                    // Only the first column of the first row is used. With no rows the result
                    // stays empty, which setDirectLimit reports as an undefined CTCL address.
                    if (dsRakshak.Tables[0].Rows.Count > 0)
                        Result = Convert.ToString(dsRakshak.Tables[0].Rows[0][0]).Trim();
                }
            }
            catch (Exception ex)
            { msMessage = "01~" + ex.Message; throw new Exception(msMessage); }
            // Any exception, including the one thrown above, reaches the caller as a plain
            // Exception whose message is "01~" plus the original message.
            return Result;
        }
        #endregion

        #region public DataTable GetGroupIDDetails(string vRakshakUserName, string vRakshakUserPassword, string vRakshakDatstring,string vClientCode)
        /// <summary>
        /// Gets the group id details.
        /// </summary>
        /// <param name="vRakshakUserName">Name of the v rakshak user.</param>
        /// <param name="vRakshakUserPassword">The v rakshak user password.</param>
        /// <param name="vRakshakDatstring">The v rakshak datstring.</param>
        /// <param name="vClientCode">The v client code.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public DataTable GetGroupIDDetails(string vRakshakUserName, string vRakshakUserPassword, string vRakshakDatstring, string vClientCode)
        {
            // Follows the same call and status pattern as GetCTCL_IpAddress, but returns the whole
            // first table.
            string msMessage = string.Empty;
            DataTable Result = null;
            StringBuilder sb = new StringBuilder();
            try
            {
                // Client and branch rows are joined on branch code. A null CTCL address comes back
                // as a single space through Nvl, and Cctclbranchcode is exposed as GroupID.
                sb.Append("Select Trim(Tblrkclientcommon.cClientName) AS cClientName, Tblrkclientcommon.Cbranchcode, Trim(Tblrkbranch.Cbranchname) AS Cbranchname, ");
                sb.Append("Nvl(Trim(Tblrkbranch.Cctclipaddress), ' ') As Cctclipaddress, Tblrkbranch.Cctclbranchcode as GroupID ");
                sb.Append("From Tblrkclientcommon, Tblrkbranch ");
                sb.Append("Where Tblrkclientcommon.Cbranchcode = Tblrkbranch.Cbranchcode ");
                sb.AppendFormat("And Tblrkclientcommon.CclientCode = '{0}' ", (vClientCode ?? string.Empty).Replace("'", "''"));
                object[] obj = { sb.ToString(), vRakshakUserName, vRakshakUserPassword, vRakshakDatstring, msMessage };
                DataSet dsRakshak = DALHelper.GetRakshakMethodDataSet("LDRakshakDll.Apex.LDRakshak.Dll.RkDataConnect", "RKDll_LD_DataTable", obj, out msMessage);
                if (!string.IsNullOrWhiteSpace(msMessage) && !msMessage.StartsWith("99")) throw new Exception(msMessage);
                if (dsRakshak != null && dsRakshak.Tables.Count > 0)
                {
                    // When no row matches, null is returned, so callers must check for null before
                    // reading a row.
                    if (dsRakshak.Tables[0].Rows.Count > 0)
                        Result = dsRakshak.Tables[0];
                }
            }
            catch (Exception ex)
            { msMessage = "01~" + ex.Message; throw new Exception(msMessage); }
            return Result;
        }
        #endregion

        #region private string setDirectLimit(string ClientCode,double AdHocLimit, string lcFirmnumber, string lcFinancialYear, string lcBranchId ,string lcDataString )
        /// <summary>
        /// Sends an ad hoc limit request for the client through the FT API.
        /// </summary>
        /// <param name="ClientCode"></param>
        /// <param name="AdHocLimit"></param>
        /// <param name="lcFirmnumber"></param>
        /// <param name="lcFinancialYear"></param>
        /// <param name="lcBranchId"></param>
        /// <param name="lcDataString"></param>
        /// <returns></returns>
        private string setDirectLimit(string ClientCode,double AdHocLimit, string lcFirmnumber, string lcFinancialYear, string lcBranchId ,string lcDataString )
        {
            // The success status is kept unless a check, the limit call or the catch replaces it.
            string Retval = "99~";
            OracleConnection oConn = null;
            try
            {
                // The history result is not checked, so the request continues whatever
                // OptionHistory returns.
                string lcHistory =   OptionHistory(lcFirmnumber, ClientCode, "Query Data","Atom Direct Limit Update", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);

                // In both lookups below, "LDBO", "RAKSHAK" and lcRakshakString fill the user name,
                // password and data-string parameters, in that order.
                string lcLDBOUserName = "LDBO", lcRakshakUserName = "RAKSHAK", lcRakshakPassword = lcRakshakString;
                string lcGroupID= "";
                // AtomPeriodicity is required because its value is later sent as the UserName of
                // the limit request. Without it, the method returns before any lookup.
                if (string.IsNullOrWhiteSpace(ConfigurationManager.AppSettings["AtomPeriodicity"])) return "01~Periodicit not defined in Web config";
                // Zero selects the branch rows whose nsegmenttype is 0.
                int isCommodityFirm = 0;

                //Get CTCL Ip Address Details from the reference table (REFERENCE_TABLES-->RAKSHAK-->IP)
                string CTCLIpAddress = GetCTCL_IpAddress(lcLDBOUserName, lcRakshakUserName, lcRakshakPassword, lcBranchId, isCommodityFirm);
                DataTable ldtGroupDetails = GetGroupIDDetails(lcLDBOUserName, lcRakshakUserName, lcRakshakPassword, ClientCode);
                // GroupID stays empty when the client has no joined branch row. It is still sent
                // to LimitRequest.
                if (ldtGroupDetails != null && ldtGroupDetails.Rows.Count > 0) lcGroupID = Convert.ToString(ldtGroupDetails.Rows[0]["GroupID"]);
                // Both lookups have already run, but this check happens before the Oracle
                // connection is opened. A missing address therefore costs no connection.
                if (string.IsNullOrWhiteSpace(CTCLIpAddress)) return "01~This Client's CTCL IP Address Not Defined.";

                // The connection uses lcDataString with the class fields lcLDUserName and
                // lcLDPassword. Pooling is off, so every call opens a physical connection, which
                // the finally block disposes.
                oConn = new OracleConnection("Data Source=" + lcDataString + ";User Id=" + lcLDUserName + ";Password=" + lcLDPassword + ";Enlist=false;Pooling=FALSE;Connection Timeout=300");
		        oConn.Open();
		        FTApiCall.FTApiCallCls modFtApi = new FTApiCall.FTApiCallCls();
                // FTApiCallCls must be given the open connection before LimitRequest is called.
                modFtApi.loConnection = oConn;
                string FtApiUser = System.Configuration.ConfigurationManager.AppSettings["FtApiUser"];
                string FtApiPassword = System.Configuration.ConfigurationManager.AppSettings["FtApiPassword"];
                string MaintappUser = "<MAINTAPP_USER>";
                string UserName = System.Configuration.ConfigurationManager.AppSettings["AtomPeriodicity"];
                string GroupID = lcGroupID;
                double Drlimit = AdHocLimit;
                string lcUrl = System.Configuration.ConfigurationManager.AppSettings["FtApiUrl"];
                // The method returns whatever status string LimitRequest produces.
                Retval = modFtApi.LimitRequest(FtApiUser, FtApiPassword, lcUrl, MaintappUser, ClientCode, UserName, GroupID, Drlimit);
            }
            catch (Exception ex)
            {
                // The failure text carries the method name, message and stack trace. It is logged
                // and returned, and the finally block still disposes the connection.
                Retval = "01~Exception in Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "~" + Environment.NewLine + "Message : "
                               + ex.Message.ToString() + "~Error Trace : " + ex.StackTrace.ToString();
                WriteMessageLog(Retval);
                return Retval;
            }
            finally
            {
                // Early returns in the try block also pass through here. Those taken before the
                // connection is created leave oConn null, so the check skips disposal.
                if (oConn != null) oConn.Dispose();
            }
            return Retval;
        }
        #endregion

        #region public string MoClientSnapShot(string p_UserId, string p_UserPass, string p_ConnectionString, string p_DataString, string p_TransactionDate, string ClientCode, string p_BranchCode, string ComputerName, bool Includespan, bool UseFoQuery, string p_Called)
        public string MoClientSnapShot(string p_UserId, string p_UserPass, string p_ConnectionString, string p_DataString, string p_TransactionDate, string ClientCode, string p_BranchCode, string ComputerName, bool Includespan, bool UseFoQuery, string p_Called,string p_Type,string p_sql)
        {
            // Retval holds the status through the whole method. The reflected call below
            // overwrites it from ClientSnapShotErrorMessage.
            string Retval = "99~";
            object tUserMgmt = null;
            string lcQuery = "";
            string lcFirmNumber = "";
            string lcFinYear = "";
            // The three incoming credential parameters are replaced from AppSettings, so the
            // values the caller passes are not used.
            p_UserId = System.Configuration.ConfigurationManager.AppSettings["LDRakshakUserName"];
            p_UserPass = System.Configuration.ConfigurationManager.AppSettings["LDRakshakPassword"];
            p_ConnectionString = System.Configuration.ConfigurationManager.AppSettings["LDRakshakDataString"];
            try
            {
                // p_sql is '|' separated. Parts 0, 3 and 4 are taken, so a non-empty p_sql needs
                // at least five parts, or the catch returns "01~".
                if (p_sql != "")
                {
                    string[] sNewFilters = p_sql.Split('|');
                    lcQuery = sNewFilters[0];
                    lcFirmNumber = sNewFilters[3];
                    lcFinYear = sNewFilters[4];
                }
                string lcHistory = OptionHistory(lcQuery, ClientCode, "Query Data", "Rakshak-Client Snap Shot", "0", "5", "", lcFirmNumber, lcFinYear, p_BranchCode);
                // getRakshakAssembly supplies the object whose ClientSnapShot method is invoked
                // below. Retval is passed by reference.
                tUserMgmt = getRakshakAssembly("LDRakshakDll.Apex.LDRakshak.Dll.ClsClientSnapShot", ref Retval);

                // The date must be exactly dd/MM/yyyy. Any other form throws FormatException,
                // which the catch turns into an "01~" result.
                DateTime TransactionDate = DateTime.ParseExact(p_TransactionDate, "dd/MM/yyyy", new CultureInfo("en-US"));

                Type type = tUserMgmt.GetType();
                MethodInfo method = type.GetMethod("ClientSnapShot");
                string lsclientcode = ClientCode;
                // Thirteen arguments are passed positionally. The connection string and
                // p_DataString are joined into one string, and "", -1 and false fill the fixed
                // slots.
                object retValue = method.Invoke(tUserMgmt, new object[] {p_UserId, p_UserPass, p_ConnectionString + p_DataString, TransactionDate, lsclientcode,"", p_Called, p_BranchCode, ComputerName, Includespan, UseFoQuery, -1, false});

                // The snapshot status is read from the public field ClientSnapShotErrorMessage
                // after the call. If the field is absent, Retval keeps its earlier value.
                System.Reflection.FieldInfo[] vals = tUserMgmt.GetType().GetFields();
                for (int i = 0; i < vals.Length; i++)
                    if (method.Name == "ClientSnapShot" && vals[i].Name == "ClientSnapShotErrorMessage")
                    {
                        Retval = Convert.ToString(vals[i].GetValue(tUserMgmt));
                        break;
                    }

                DataSet dsOutput = new DataSet();
                // The DataSet created on the line above is replaced by the invoked method's return
                // value.
                dsOutput = (DataSet)retValue;

                // The file stamp is "mclss" plus the configured user plus a random name. It is
                // shared by the XML file, the zip and the returned string.
                string fileStamp = string.Format("mclss{0}{1}", p_UserId, GetRandomFileName());
                string Tempfile = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Download", fileStamp + ".xml");
                string DownloadFile="";
                // Output is produced only for a "99" status. Retval must be at least two
                // characters long for this check.
                if (Retval.Substring(0, 2) == "99")
                {
                    // GetclientDetails_New receives the DataSet by reference and works on it
                    // before anything is written.
                    GetclientDetails_New(lsclientcode, ref dsOutput);
                    if (p_Type.Trim() == "S")
                    {
                        // The XML with schema is written and zipped before the columns are
                        // renamed. The zip therefore keeps the original column names, while the
                        // JSON below carries the renamed ones.
                        dsOutput.WriteXml(Tempfile, XmlWriteMode.WriteSchema);
                        fnZipData(fileStamp);
                        for (int i = 0; i < dsOutput.Tables.Count; i++)
                        {
                            // Only the table at index 3 is renamed. Spaces become "_x0020_", the
                            // XmlConvert encoding of a space, except in HairCut,
                            // CollateralValuation and OpeningValue, where the space is removed.
                            if (i == 3)
                            {
                                if (dsOutput.Tables[i].Columns.Contains("ISIN Code"))
                                {
                                    dsOutput.Tables[i].Columns["ISIN Code"].ColumnName = "ISIN_x0020_Code";
                                }
                                if (dsOutput.Tables[i].Columns.Contains("Hair Cut"))
                                {
                                    dsOutput.Tables[i].Columns["Hair Cut"].ColumnName = "HairCut";
                                }
                                if (dsOutput.Tables[i].Columns.Contains("Logical Stock"))
                                {
                                    dsOutput.Tables[i].Columns["Logical Stock"].ColumnName = "Logical_x0020_Stock";
                                }
                                if (dsOutput.Tables[i].Columns.Contains("Logical Valuation"))
                                {
                                    dsOutput.Tables[i].Columns["Logical Valuation"].ColumnName = "Logical_x0020_Valuation";
                                }
                                if (dsOutput.Tables[i].Columns.Contains("Poa Stock"))
                                {
                                    dsOutput.Tables[i].Columns["Poa Stock"].ColumnName = "Poa_x0020_Stock";
                                }
                                if (dsOutput.Tables[i].Columns.Contains("Collateral Valuation"))
                                {
                                    dsOutput.Tables[i].Columns["Collateral Valuation"].ColumnName = "CollateralValuation";
                                }
                                if (dsOutput.Tables[i].Columns.Contains("Total Stock"))
                                {
                                    dsOutput.Tables[i].Columns["Total Stock"].ColumnName = "Total_x0020_Stock";
                                }
                                if (dsOutput.Tables[i].Columns.Contains("Opening Value"))
                                {
                                    dsOutput.Tables[i].Columns["Opening Value"].ColumnName = "OpeningValue";
                                }
                                if (dsOutput.Tables[i].Columns.Contains("Bse Rate"))
                                {
                                    dsOutput.Tables[i].Columns["Bse Rate"].ColumnName = "Bse_x0020_Rate";
                                }
                                if (dsOutput.Tables[i].Columns.Contains("Nse Rate"))
                                {
                                    dsOutput.Tables[i].Columns["Nse Rate"].ColumnName = "Nse_x0020_Rate";
                                }
                                if (dsOutput.Tables[i].Columns.Contains("Bse ModDate"))
                                {
                                    dsOutput.Tables[i].Columns["Bse ModDate"].ColumnName = "Bse_x0020_ModDate";
                                }
                                if (dsOutput.Tables[i].Columns.Contains("Nse ModDate"))
                                {
                                    dsOutput.Tables[i].Columns["Nse ModDate"].ColumnName = "Nse_x0020_ModDate";
                                }
                                if (dsOutput.Tables[i].Columns.Contains("Poa Valuation"))
                                {
                                    dsOutput.Tables[i].Columns["Poa Valuation"].ColumnName = "Poa_x0020_Valuation";
                                }
                                if (dsOutput.Tables[i].Columns.Contains("Market Value"))
                                {
                                    dsOutput.Tables[i].Columns["Market Value"].ColumnName = "Market_x0020_Value";
                                }

                            }
                                // Each table's JSON is prefixed with "~". With a Retval of "99",
                                // the result reads "99~stamp~json0~json1…".
                                DownloadFile = DownloadFile + "~" + DataTableToJSONWithJSONNet(dsOutput.Tables[i], null);
                        }
                        dsOutput = null;

                        oConnDisconnnect();
                        Kill(oConn);
                        return Retval + "~" + fileStamp + DownloadFile;
                    }
                    else
                    {
                        //write individual xml files.
                        for (int TableCount = 0; TableCount <= dsOutput.Tables.Count - 1; TableCount++)
                        {
                            // Tables are renamed t0, t1 and so on. Tempfile already ends in
                            // ".xml", so each path reads
                            // ".../Download/mclssU<rand>.xmlmclssU<rand>_t0.xml".
                            dsOutput.Tables[TableCount].TableName = string.Format("t{0}", TableCount);
                            dsOutput.Tables[TableCount].WriteXml(string.Format("{0}{1}_t{2}.xml", Tempfile, fileStamp, TableCount));
                        }
                        // This result joins "99", the temp path and the stamp with no "~"
                        // separator.
                        Retval = string.Format("99{0}{1}", Tempfile, fileStamp);
                        oConnDisconnnect();
                        Kill(oConn);
                        return Retval;
                    }
                }
                else
                {
                    // For a non-"99" status, both types return the status text unchanged.
                    if (p_Type.Trim() == "S")
                    {
                        oConnDisconnnect();
                        Kill(oConn);
                        return Retval;
                    }
                    else
                    {
                        oConnDisconnnect();
                        Kill(oConn);
                        return Retval;
                    }
                }
            }
            catch (Exception ex)
            {
                oConnDisconnnect();
                // The log and the returned "01~" text both include the stack trace and the last
                // snapshot status.
                WriteMessageLog(ex.Message.ToString() + Environment.NewLine + ex.StackTrace.ToString() + Environment.NewLine + "Error : " + Retval);
                Kill(oConn);
                return "01~" + ex.Message.ToString() + Environment.NewLine + ex.StackTrace.ToString() + Environment.NewLine + "Error : " + Retval;
            }
        }
        #endregion
        #region public string NetFinalDelivery(,string p_UserId, string lcDataString)
        public string NetFinalDelivery(string lcClientcode, string ldPoaDate, string lcFirmnumber, string lcFinancialYear, string lcBranchId, string lcDataString, string lcMenuName)
        {
            Clientlogin oClientLogin = new Clientlogin();
            string msReturn = "99~";
            string lcHistory = "";
            DataTable dt = new DataTable();
            int vMulti = 1;
            string lsFileName = "";
            string lsDownloadFileString = "";
            int tnLien = 0;
            // The date is parsed as dd/MM/yyyy before the try block, so a bad date throws to the
            // caller. It is turned back into text in the current culture and read again with
            // Convert.ToDateTime below.
            ldPoaDate = DateTime.ParseExact(ldPoaDate, "dd/MM/yyyy", new CultureInfo("en-US")).ToString();
            try
            {
                lcHistory = OptionHistory(lcFirmnumber, lcClientcode, "Query Data", "Net Final Delivery", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
                // When history recording fails, the data step is skipped and the method returns
                // "99~~~".
                if (lcHistory.Substring(0,2) == "99")
                {
                    // vMulti is 1 and tnLien is 0. The shared oConn carries the status that is
                    // read afterwards.
                    dt = oClientLogin.NetFinaldelivery(vMulti, lcFirmnumber, Convert.ToDateTime(ldPoaDate), tnLien, lcClientcode, "", oConn, 1, "", 0, "", 0);
                    // The final-delivery columns are renamed to the names the caller reads.
                    if (dt.Columns.Contains("NOSSETTLEMENT")){dt.Columns["NOSSETTLEMENT"].ColumnName = "NTODEL";}
                    if (dt.Columns.Contains("NOSSALES")){dt.Columns["NOSSALES"].ColumnName = "NTOREC";}
                    if (dt.Columns.Contains("NBENSTOCKS")){dt.Columns["NBENSTOCKS"].ColumnName = "NBENQTY";}
                    if (dt.Columns.Contains("NPOAQTY")){dt.Columns["NPOAQTY"].ColumnName = "NPOASTOCK";}
                    if (dt.Columns.Contains("CSCRIPNAME")){dt.Columns["CSCRIPNAME"].ColumnName = "CSHORTSCRIP";}
                    if (dt.Columns.Contains("NNETSTOCKS")) { dt.Columns["NNETSTOCKS"].ColumnName = "NNETSTOCK"; }
                    // When CSTKCODE is missing, CSTKCODE and CSYMBOL are added as read-only
                    // expression columns that always hold a single space.
                    if (!dt.Columns.Contains("CSTKCODE") && !dt.Columns.Contains("CSTKCODE"))
                    {
                        dt.Columns.Add("CSTKCODE", typeof(string), "' '");
                        dt.Columns.Add("CSYMBOL", typeof(string), "' '");
                    }
                    // The status is the connection message followed by the row count. For example,
                    // a message of "99~" and 12 rows give "99~12".
                    msReturn = oConn.gcErrormessage + dt.Rows.Count.ToString();
                    if (oConn.gcErrormessage.Substring(0, 2) == "99")
                    {
                        // The JSON is built before the table is renamed "GT", which becomes the
                        // XML element name.
                        lsDownloadFileString = DataTableToJSONWithJSONNet(dt, null);
                        lsFileName = "NetDely" + GetRandomFileName();
                        string Tempfile = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Download", lsFileName + ".xml");
                        dt.TableName = "GT";
                        dt.WriteXml(Tempfile);
                        dt = null;
                        oClientLogin = null;
                        Kill(oConn);
                        // The XML is zipped only on a "99" status. lsFileName stays empty
                        // otherwise.
                        fnZipData(lsFileName);
                    }
                    
                }
                oClientLogin = null;
                Kill(oConn);
                // The return value is status, file name and JSON joined by "~". The file name and
                // JSON stay empty when the connection status is not "99".
                return msReturn + "~" + lsFileName + "~" + lsDownloadFileString;
            }
            catch (Exception err)
            {
                oConnDisconnnect();
                msReturn = "01~" + msReturn + Environment.NewLine + err.Message + Environment.NewLine + err.StackTrace.ToString();
                WriteMessageLog(msReturn);
                oClientLogin = null;
                Kill(oConn);
                // On any exception the caller receives null, and the error text goes only to the
                // message log.
                return null;
            }
        }
        #endregion
        #region ShortFall Delivery Handling...
        public string Shortagedeliveries(string lcDataString, string lcFirmNumber, string lcFinancialYear, string lcBranchId, string lcClientCode, string tcScripfilter, out DataTable dtShort,
            string lcMenuName)
        {
            Clientlogin oClientLogin = new Clientlogin();
            string Retval = string.Empty;
            dtShort = null;
            DataTable dt = new DataTable();
            try
            {
                // These fixed values fill the positional parameters of
                // Clientlogin.Shortagedeliveries. Only the client code, the scrip filter and oConn
                // vary between calls.
                int tnMaxdays = 31;
                int vMulti = 0;
                string vSearch = string.Empty;
                string vOrder = string.Empty;
                string vSortType = string.Empty;
                int tnLen = 0;
                string tcStockrow = "";
                string tcStockrow2 = "";
                string tcInBusi = "";
                int lcSegmntType = 0;
                string tcBsecash = " ";
                string tcNsecash = " ";
                string tcNsefno = " ";
                string tcUsedFormName = " ";
                string tcDateRange = "";
                string tcShareavlbleCmp = "";

                // The history result is not checked.
                string lcHistory =   OptionHistory(lcFirmNumber, lcClientCode, "Query Data","Net Final Delivery", "0", "5", "", lcDataString, lcFinancialYear, lcBranchId);
                
                if (!string.IsNullOrWhiteSpace(lcClientCode))
                {
                    // The client code is padded to ten characters and followed by ",branch;". For
                    // example, "C1" with branch "B01 " becomes "C1        ,B01;". An empty code is
                    // passed through unchanged.
                    lcClientCode = lcClientCode.PadRight(10);
                    lcClientCode = lcClientCode + "," + lcBranchId.Trim() + ";";
                }
                // "PDF" is matched case-sensitively and "XLS" in any case. Both clear the scrip
                // filter.
                if (lcMenuName.Contains("PDF") || lcMenuName.ToUpper().Contains("XLS"))
                {
                    tcScripfilter = "";
                }
                
                dt = oClientLogin.Shortagedeliveries(tnMaxdays, vMulti, vSearch, vOrder, vSortType, tnLen, tcStockrow, tcStockrow2, tcInBusi, lcSegmntType,
                    tcBsecash, tcNsecash, tcNsefno, oConn, tcUsedFormName, lcClientCode, tcScripfilter, tcDateRange, tcShareavlbleCmp);
                // When the status is not "99", the text after the first three characters is logged
                // and the raw connection message is returned.
                if (oConn.gcErrormessage.Substring(0,2) != "99")
                {
                    Retval = "01~Method Call : " + Environment.NewLine + "Method : " + System.Reflection.MethodBase.GetCurrentMethod().Name + Environment.NewLine + "Error Message : " + oConn.gcErrormessage.Substring(3);
                    WriteMessageLog(Retval);
                    return oConn.gcErrormessage;
                }


                // Export menus get the untouched table through dtShort and a bare "99~" with no
                // JSON.
                if (lcMenuName.Contains("PDF") || lcMenuName.ToUpper().Contains("XLS"))
                {
                    dtShort = dt;                    
                    return "99~";
                }
                if (lcMenuName.Contains("Scrip "))
                {

                    // CSCRIPCODE and CSCRIPNAME must be renamed first, because the client columns
                    // then take those same names. Reversing the order would collide with an
                    // existing column name.
                    if (dt.Columns.Contains("CSCRIPCODE"))dt.Columns["CSCRIPCODE"].ColumnName = "SCODE";
                    if (dt.Columns.Contains("CSCRIPNAME"))dt.Columns["CSCRIPNAME"].ColumnName = "SNAME";
                    if (dt.Columns.Contains("CCLIENTCODE"))dt.Columns["CCLIENTCODE"].ColumnName = "CSCRIPCODE";
                    if (dt.Columns.Contains("CCLIENTNAME"))dt.Columns["CCLIENTNAME"].ColumnName = "CSCRIPNAME";
                }
                // A text copy of the transaction date for the shares-left timeline chart.
                dt.Columns.Add("CTRANSACTIONDATE");
                // Every row needs a DTRANSACTIONDATE. A DBNull value makes Convert.ToDateTime
                // throw, and the catch below returns "01~".
                foreach (DataRow dr in dt.Rows)
                    dr["CTRANSACTIONDATE"] = Convert.ToDateTime(dr["DTRANSACTIONDATE"]).ToString("dd/MM/yyyy");                
                // The success result is "99~", the row count and the JSON, e.g. "99~3~[...]".
                Retval = "99~" + dt.Rows.Count + "~" + DataTableToJSONWithJSONNet(dt, null);
            }
            catch (Exception ex) { WriteMessageLog("Shortagedeliveries - " + ex.Message + " - " + ex.StackTrace); return "01~" + ex.Message; }
            // The catch leaves dtShort null and returns "01~" with only the exception message.
            return Retval;
        }
        #endregion
    }
}
