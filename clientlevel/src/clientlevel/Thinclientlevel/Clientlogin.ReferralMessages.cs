/*
 * Serves a client-login API with referral, message and unit-conversion operations over an Oracle
 * database reached through the Cliole object passed in. Each database method first checks that
 * loLdcommon.gcConn is already open and that a 64-bit OS is not running a 32-bit process. It then
 * runs parameterised SQL, most of it scoped by loLdcommon.gcFirmnumber. A failed check leaves its
 * reason in gcErrormessage and returns null. All four database methods dispose and null both
 * gcConn and moDataadapter in their finally blocks, so the caller must supply a freshly opened
 * connection for each call. Qtytounitconversion touches no database state and uses loLdcommon only
 * to report exceptions.
 */
using BLL;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Linq;
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess.Types;
using System.Web;
using System.Net.Http;
using clientlevel.Thinclientlevel;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BllDisposable
    {

        /// <summary>
        /// Validates and stores one referral for the current firm. It returns "Success" after a
        /// committed insert, or null otherwise; a failed check leaves its reason in
        /// loLdcommon.gcErrormessage, and an exception goes to ExceptionError. The checks run in a
        /// fixed order: open connection, process bitness, name, mobile present, digits only,
        /// length, interests, then two duplicate-number queries. The first rule that fails decides
        /// the message.
        /// </summary>
        public string Updatereferraldetails(Cliole loLdcommon, string tcReferralname, string tcMobilenumber, string tcInterestedin, int tnChooseyourrewards,string tcRefClientcode)
        {
            string lcSqlcommandstring = string.Empty;
            // The command is created before the try, so a failure here, such as a null gcConn,
            // reaches the caller directly instead of going through ExceptionError and the finally
            // cleanup.
            OracleCommand loCmdmstupdate = loLdcommon.gcConn.CreateCommand();
            OracleTransaction loTransactionmst = null;
            try
            {
                DataTable dt = new DataTable();
                // A closed connection is refused before any query runs, yet the finally block
                // still disposes it and sets gcConn to null.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = Clientlogin.ConnectionClosedMessage;
                    return null;
                }
                // A 32-bit process is rejected only on a 64-bit OS; on a 32-bit OS this check
                // always passes.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = Clientlogin.Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
                // A null, empty or all-whitespace name fails; otherwise the name is accepted as is
                // and trimmed only when inserted.
                if (string.IsNullOrWhiteSpace(tcReferralname))
                {
                    loLdcommon.gcErrormessage = ("Please Enter The Correct Name");
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
                if (string.IsNullOrWhiteSpace(tcMobilenumber))
                {
                    loLdcommon.gcErrormessage = ("Please Enter The Correct Mobile Number");
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
                // Any non-digit character, including an inner space or a leading plus sign, fails
                // here, so later steps see a digits-only number.
                if (!tcMobilenumber.All(char.IsDigit))
                {
                    loLdcommon.gcErrormessage = ("Please Enter Numbers Only In The Mobile Number");
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
                // Only a lower bound is enforced: "98765" fails, while ten or more digits such as
                // "919876543210" pass.
                if (tcMobilenumber.Trim().Length < 10)
                {
                    loLdcommon.gcErrormessage = ("Please Enter Mobile Number Of 10 Digits");
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
                // Interests only need to be non-blank; no list of allowed products is checked
                // here.
                if (string.IsNullOrWhiteSpace(tcInterestedin))
                {
                    loLdcommon.gcErrormessage = ("Please Mention What Products Are You Intersted In.");
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
                dt = new DataTable();
                // Counts accounts of this firm, found through the PROD_FIRM_NO attribute equal to
                // gcFirmnumber, whose trimmed primary mobile equals the entered number. COUNT
                // always yields exactly one row, so Rows[0] exists even when no account matches.
                lcSqlcommandstring = "SELECT COUNT(syaccount_mst.cmobile) AS Total FROM syaccount_mst ";
                lcSqlcommandstring = lcSqlcommandstring + "JOIN syacco_attri ON syacco_attri.caccode = syaccount_mst.caccode ";
                lcSqlcommandstring = lcSqlcommandstring + "AND syacco_attri.cattriname = 'PROD_FIRM_NO' AND syacco_attri.cattrivalue = :cFirm ";
                lcSqlcommandstring = lcSqlcommandstring + "WHERE TRIM(syaccount_mst.cmobile) = :cMobile";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommandstring, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("cFirm", loLdcommon.gcFirmnumber));
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("cMobile", tcMobilenumber.Trim()));
                loLdcommon.moDataadapter.Fill(dt);
                if (Convert.ToInt32(dt.Rows[0]["Total"]) != 0)
                {
                    loLdcommon.gcErrormessage = ("Following Mobile Number " + tcMobilenumber.Trim() + " is already Register kindly enter different number");
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    dt?.Dispose();
                    return null;
                }

                // The second check repeats the same firm-scoped count against the billing mobile
                // column cBillMobNo. A number already used in either column is therefore rejected
                // with the same message.
                dt = new DataTable();
                lcSqlcommandstring = "SELECT COUNT(syaccount_mst.cmobile) AS Total FROM syaccount_mst ";
                lcSqlcommandstring = lcSqlcommandstring + "JOIN syacco_attri ON syacco_attri.caccode = syaccount_mst.caccode ";
                lcSqlcommandstring = lcSqlcommandstring + "AND syacco_attri.cattriname = 'PROD_FIRM_NO' AND syacco_attri.cattrivalue = :cFirm ";
                lcSqlcommandstring = lcSqlcommandstring + "WHERE TRIM(syaccount_mst.cBillMobNo) = :cMobile";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommandstring, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("cFirm", loLdcommon.gcFirmnumber));
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("cMobile", tcMobilenumber.Trim()));
                loLdcommon.moDataadapter.Fill(dt);
                if (Convert.ToInt32(dt.Rows[0]["Total"]) != 0)
                {
                    loLdcommon.gcErrormessage = ("Following Mobile Number " + tcMobilenumber.Trim() + " is already Register kindly enter different number");
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    dt?.Dispose();
                    return null;
                }


                // The insert runs inside a transaction begun on the shared connection. DACTION
                // takes the database server's SYSDATE, not the client clock.
                loCmdmstupdate.CommandType = CommandType.Text;
                loTransactionmst = loLdcommon.gcConn.BeginTransaction();
                loCmdmstupdate.Transaction = loTransactionmst;
                loCmdmstupdate.CommandText = "INSERT INTO SY_REFERRAL_DTL(CFIRM,DACTION,CREFERRALNAME,CMOBILENO,CINTERESTEDIN,CCHOOSEYOURREWARDS,CRefClientCode)";
                loCmdmstupdate.CommandText = loCmdmstupdate.CommandText + "VALUES(:cFirm,SYSDATE,:cReferralname,:cMobileno,:cInterestedin,:cChooseyourrewards,:cRefClientCode)";
                loCmdmstupdate.CommandType = CommandType.Text;
                // BindByName matches parameters to the :names in the SQL rather than to the order
                // they are added, and an ArrayBindCount of 0 keeps this a single-row insert.
                loCmdmstupdate.BindByName = true;
                loCmdmstupdate.ArrayBindCount = 0;
                loCmdmstupdate.Parameters.Clear();
                loCmdmstupdate.Parameters.Add("cFirm", loLdcommon.gcFirmnumber);
                loCmdmstupdate.Parameters.Add("cReferralname", tcReferralname.Trim());
                loCmdmstupdate.Parameters.Add("cMobileno", tcMobilenumber.Trim());
                // Name and mobile are stored trimmed, while the interests and the referring client
                // code are stored exactly as passed.
                loCmdmstupdate.Parameters.Add("cInterestedin", tcInterestedin);
                // The reward choice is stored as decimal text; for example, 3 becomes "3".
                loCmdmstupdate.Parameters.Add("cChooseyourrewards", tnChooseyourrewards.ToString());
                loCmdmstupdate.Parameters.Add("cRefClientCode", tcRefClientcode);
                int numberofinsert = loCmdmstupdate.ExecuteNonQuery();
                // Commit happens only after ExecuteNonQuery returns. An exception before this
                // point skips Commit and goes to the catch, which returns null.
                loTransactionmst.Commit();
                loTransactionmst?.Dispose();
                loCmdmstupdate?.Dispose();
                dt?.Dispose();
                return ("Success");
            }
            catch (Exception loerror)
            {
                // Exceptions from the queries or the insert are handed to ExceptionError with a
                // context label, and the caller receives null.
                loLdcommon.ExceptionError(loerror, "Error", "In Referral API Insert");
                return null;
            }
            finally
            {
                // Runs on every exit, including the early returns. Afterwards the Cliole object
                // holds no adapter or connection and must be given a new open connection before
                // reuse.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        /// <summary>
        /// Lists referring clients whose referral code starts with tcClientfilter. It returns one
        /// row per account with its referral count and CLIENT_DER_VAPPS attribute value, or null
        /// when nothing matches.
        /// </summary>
        public DataTable getreferral(Cliole loLdcommon, string tcClientfilter)
        {
            DataTable dt = new DataTable();
            try
            {
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = Clientlogin.ConnectionClosedMessage;
                    return null;
                }
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = Clientlogin.Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
                // Joins each account to its CLIENT_DER_VAPPS attribute and to this firm's referral
                // rows whose trimmed, upper-cased cRefClientCode equals the trimmed account code.
                // Grouping by the account columns plus the attribute value makes cReferralcnt
                // count the joined referral rows per group, with a null cmobile counting as zero.
                // For example, an account referred three times yields one row with cReferralcnt 3.
                string lcSqlcommandstring = "SELECT syaccount_mst.caccode,syaccount_mst.caccname,syaccount_mst.cmobile,syaccount_mst.cdistname,syaccount_mst.ctalukaname,syaccount_mst.cvillagename";
                lcSqlcommandstring = lcSqlcommandstring + ",COUNT(syaccount_mst.cmobile)";
                lcSqlcommandstring = lcSqlcommandstring + "   AS cReferralcnt, syacco_attri.cattrivalue AS capptypes  FROM syaccount_mst";
                lcSqlcommandstring = lcSqlcommandstring + "   JOIN syacco_attri ON syacco_attri.caccode = syaccount_mst.caccode";
                lcSqlcommandstring = lcSqlcommandstring + "   JOIN sy_referral_dtl ON sy_referral_dtl.cFirm = :cFirm ";
                lcSqlcommandstring = lcSqlcommandstring + "   AND TRIM(upper(sy_referral_dtl.cRefClientCode))";
                lcSqlcommandstring = lcSqlcommandstring + "   = TRIM(syaccount_mst.caccode) AND syacco_attri.cattriname = 'CLIENT_DER_VAPPS'";
                lcSqlcommandstring = lcSqlcommandstring + "   WHERE upper(sy_referral_dtl.cRefClientCode) like :cClientfilter";
                lcSqlcommandstring = lcSqlcommandstring + "   GROUP BY syaccount_mst.caccode,syaccount_mst.caccname,syaccount_mst.cmobile,syaccount_mst.cdistname,syaccount_mst.ctalukaname";
                lcSqlcommandstring = lcSqlcommandstring + "   ,syaccount_mst.cvillagename,syacco_attri.cattrivalue";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommandstring, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("cFirm", loLdcommon.gcFirmnumber));
                // The filter becomes a prefix pattern: "AB" turns into "AB%" and matches codes
                // such as "AB102". A null filter becomes "%", which matches any non-null code.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("cClientfilter", tcClientfilter + "%"));
                loLdcommon.moDataadapter.Fill(dt);
                // An empty result returns null with "No Record Found", so callers can tell "no
                // data" from an error only through gcErrormessage.
                if (dt.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "No Record Found";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    dt?.Dispose();
                    return null;
                }
                // The row count is appended with no separator; for example, three rows give
                // "Success3".
                loLdcommon.gcErrormessage = "Success" + Convert.ToString(dt.Rows.Count);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return dt;
            }
            catch (Exception loerror)
            {
                loLdcommon.ExceptionError(loerror, "Error", "Error");
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        /// <summary>
        /// Returns the firm's sy_app_messages text for the given login day. It gives an empty
        /// string when no message exists, and null on a failed check or an exception.
        /// </summary>
        public string getLoginmessage(Cliole loLdcommon, DateTime tdLogindate)
        {
            string lcMessage = string.Empty;
            try
            {
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = Clientlogin.ConnectionClosedMessage;
                    return null;
                }
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = Clientlogin.Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }

                string lcSqlcommandstring = "SELECT sy_app_messages.cmessages from sy_app_messages";
                lcSqlcommandstring = lcSqlcommandstring + " WHERE sy_app_messages.cFirm = :cFirm";
                // The login date is written into the SQL as a day/month/year literal, which drops
                // its time of day. Both BETWEEN bounds are that same date, so the range covers
                // that single day.
                lcSqlcommandstring = lcSqlcommandstring + " AND TO_DATE(sy_app_messages.ddate, 'DD-MM-YY') BETWEEN TO_DATE('" + tdLogindate.ToString("dd/MM/yyyy") + "', 'DD/MM/YYYY') AND TO_DATE('" + tdLogindate.ToString("dd/MM/yyyy") + "', 'DD/MM/YYYY')";
          
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommandstring, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("cFirm", loLdcommon.gcFirmnumber));
                DataTable dt = new DataTable();
                loLdcommon.moDataadapter.Fill(dt);

                if (dt.Rows.Count > 0)
                {
                    // When several messages match, only the first row returned is used; with no
                    // ORDER BY in the query, which row comes first is not fixed.
                    lcMessage = Convert.ToString(dt.Rows[0]["cmessages"]);
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                dt?.Dispose();
                lcSqlcommandstring = null;
                return lcMessage;
            }
            catch (Exception loerror)
            {
                loLdcommon.ExceptionError(loerror, "Error", "In Login API GET DATE MESSAGES");
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        /// <summary>
        /// Returns the description text of the first TIPOFTHEDAY advert dated on the database
        /// server's current day, or an empty string when there is none. Unlike the other queries,
        /// it is not scoped to a firm.
        /// </summary>
        public string getTipoftheday(Cliole loLdcommon)
        {
            string lcMessage = string.Empty;
            try
            {
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = Clientlogin.ConnectionClosedMessage;
                    return null;
                }
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = Clientlogin.Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }

                string lcSqlcommandstring = "SELECT syadvtmst.cadtbtype0 as TipOftheDayHeader,";
                lcSqlcommandstring = lcSqlcommandstring + "syadvtdet.cadtbdesc0 as TipOftheDayFooter from syadvtmst";
                lcSqlcommandstring = lcSqlcommandstring + " join syadvtdet on syadvtmst.cadtbtype0 = syadvtdet.cadtbtype0";
                // trunc on both sides compares calendar days only, so any time stored in ddate is
                // ignored.
                lcSqlcommandstring = lcSqlcommandstring + " where syadvtmst.CADTBTCODE = 'TIPOFTHEDAY'";
                lcSqlcommandstring = lcSqlcommandstring + " and trunc(syadvtmst.ddate) = trunc(SYSDATE) ";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommandstring, loLdcommon.gcConn);
                DataTable dt = new DataTable();
                loLdcommon.moDataadapter.Fill(dt);

                if (dt.Rows.Count > 0)
                {
                    lcMessage = Convert.ToString(dt.Rows[0]["TipOftheDayFooter"]);
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                dt?.Dispose();

                return lcMessage;
            }
            catch (Exception loerror)
            {
                loLdcommon.ExceptionError(loerror, "Error", "In Login API Tip Of The Day");
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        /// <summary>
        /// Converts a quantity between a trading unit and a measurement unit using tnBaseunit,
        /// choosing a formula by the trimmed unit codes. A pairing not listed under a known trading
        /// unit returns 0, while an unknown trading unit falls to the default case. Exceptions,
        /// such as a null unit code reaching Trim, are reported through ExceptionError and return
        /// 0.
        /// </summary>
        public double Qtytounitconversion(double tnQuantity, string tcUnitofTrading, string tcUnitofmeasurement, double tnBaseunit, string tcOperationtype, Cliole loLdcommon)
        {
            try
            {
                double lnTotalconversion = 0;
                lnTotalconversion = 0;
                // Only whitespace is removed; the labels compare exactly, so the codes must be
                // upper case to match.
                switch (tcUnitofTrading.Trim())
                {
                    case "KG":
                        switch (tcUnitofmeasurement.Trim())
                        {
                            case "GM":
                                // Example: 4 units with a base of 250 give 4 * 250 / 1000 = 1.
                                lnTotalconversion = tnQuantity * tnBaseunit / 1000;
                                break;
                            case "PKT":
                                lnTotalconversion = tnQuantity * tnBaseunit / 10;
                                break;
                        }
                        break;
                    case "PKT":
                        switch (tcUnitofmeasurement.Trim())
                        {
                            case "GM":
                                lnTotalconversion = tnQuantity * tnBaseunit / 1.7;
                                break;
                            case "ML":
                                lnTotalconversion = tnQuantity * tnBaseunit / 500;
                                break;
                            case "BTL":
                                // The BTL and CAN cases ignore tnBaseunit and round to a whole
                                // number using Math.Round's default round-half-to-even rule. For
                                // example, a quantity of 170 gives 170 * 37.3242 / 170 = 37.3242,
                                // which rounds to 37.
                                lnTotalconversion = Math.Round(tnQuantity * 37.3242 / (170), 0);
                                break;
                            case "CAN":
                                lnTotalconversion = Math.Round(tnQuantity * 355.62 / (170), 0);
                                break;
                            case "PKT":
                                // Division by tnBaseunit is floating point, so a base of 0 yields
                                // Infinity or NaN rather than an exception. For example, 12 with a
                                // base of 4 gives 3.
                                lnTotalconversion = tnQuantity / tnBaseunit;
                                break;
                        }
                        break;
                    case "BTL":
                        switch (tcUnitofmeasurement.Trim())
                        {
                            case "ML":
                                lnTotalconversion = tnQuantity * tnBaseunit / 1000;
                                break;
                            case "PKT":
                                lnTotalconversion = tnQuantity / tnBaseunit;
                                break;
                        }
                        break; 
                    case "CAN":
                        if (tcUnitofmeasurement.Trim() == "GM")
                        {
                            lnTotalconversion = tnQuantity * tnBaseunit / 4200;
                        }
                        break;   
                    case "LTR":
                        if (tcUnitofmeasurement.Trim() == "ML")
                        {
                            lnTotalconversion = tnQuantity / tnBaseunit;
                        }
                        break;
                    default:
                        // Unknown trading units multiply by the base only when it exceeds 1. A
                        // quantity of 6 with a base of 2.5 gives 15, while a base of 0.5 or 0
                        // leaves it at 6.
                        lnTotalconversion = tnQuantity * (tnBaseunit > 1 ? tnBaseunit : 1);
                        break;
                }
                return lnTotalconversion;
            }
            catch (Exception loerror)
            {
                loLdcommon.ExceptionError(loerror, "Error", "In Login API Quantity");
                return 0;
            }
        }
    }
}
