/*
 * Checks a client's GST number, state and pincode, and PAN against Oracle tables, using the
 * connection, data adapter slot and error message held on the passed clientlevel.Cliole context.
 * Each method first needs an open connection and refuses a 32-bit process on a 64-bit OS unless
 * tlCalledfromccm is true. Results come back as a bool or DataTable, and the reason for a failure
 * is left in gcErrormessage. Exceptions are logged through WriteToErrorLog. Whenever the try block
 * runs, the finally block disposes the adapter and connection and nulls both, so each call needs a
 * fresh open connection on the context.
 */
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Security.Cryptography;

namespace NewEkyc
{
    /// <summary>
    /// Keeps no state of its own; everything a call reads or leaves behind lives on the context
    /// object passed in.
    /// </summary>
    public class EkycData : BLL.BllDisposable
    {
        /// <summary>
        /// Returns true only when the trimmed GST number is 15 characters long, its first two
        /// characters equal the state's gst_st_code, and characters 3 to 12 equal tcPANno exactly.
        /// For example, "27ABCDE1234F1Z5" gives "27" as the state part and "ABCDE1234F" as the PAN
        /// part.
        /// </summary>
        public bool validategstno(clientlevel.Cliole loLdcommon, string tcGSTno, string tcPANno, string tcstate, bool tlCalledfromccm = false)
        {
            string lcSQLStrings;
            DataTable loDatatable;
            try
            {
                lcSQLStrings = string.Empty;
                string lcPANno = string.Empty;
                // This check sits inside the try, so even this early return goes through the
                // finally and disposes the context's connection.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = "Your Session has expired. Logout and try again.";
                    return false;
                }
                // On a 32-bit OS this block is skipped, so any process may continue.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess && !(tlCalledfromccm))
                    {
                        loLdcommon.gcErrormessage = "Operation can't be performed. Check with Admin.";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return false;
                    }
                }
                // A null tcGSTno throws here and is reported through the catch block rather than
                // with this message.
                if (tcGSTno.Trim().Length != 15)
                {
                    loLdcommon.gcErrormessage = "Enter Valid GST Number";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return false;
                }
                loDatatable = new DataTable();
                // Only non-null codes for rec_type S or J are read. The state column is trimmed in
                // SQL, but tcstate is bound as given.
                lcSQLStrings = "SELECT gst_st_code FROM namemst" +
                                       " WHERE TRIM(state) = :pstate" +
                                       " AND rec_type IN('S','J') and gst_st_code is not null ";
                OracleCommand loCommand = new OracleCommand(lcSQLStrings, loLdcommon.gcConn);
                // BindByName matches parameters to ":name" placeholders by name rather than by the
                // order they were added.
                loCommand.BindByName = true;
                loCommand.Parameters.Add("pstate", OracleDbType.Varchar2).Value = tcstate ?? string.Empty;
                loLdcommon.moDataadapter = new OracleDataAdapter(loCommand);
                int lnfilled = loLdcommon.moDataadapter.Fill(loDatatable);
                if (loDatatable.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "Invalid GST State";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loDatatable?.Dispose();
                    loDatatable = null;
                    return false;
                }
                // Only the first returned row is used, and the query has no ORDER BY to fix which
                // row that is.
                string lcstategstcode = Convert.ToString(loDatatable.Rows[0]["gst_st_code"]);
                if (tcGSTno.Substring(0, 2) != lcstategstcode)
                {
                    loLdcommon.gcErrormessage = "Invalid GST State";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loDatatable?.Dispose();
                    loDatatable = null;
                    return false;
                }
                // The comparison is case-sensitive and does no trimming, so "abcde1234f" does not
                // match "ABCDE1234F".
                if (tcGSTno.Substring(2, 10) != tcPANno)
                {
                    loLdcommon.gcErrormessage = "Invalid GST State code, Should be same as PAN's (3rd to 12th) characters.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loDatatable?.Dispose();
                    loDatatable = null;
                    return false;
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loDatatable?.Dispose();
                loDatatable = null;
                return true;
            }
            catch (Exception EX)
            {
                int lnLine = 0;
                // This recovers a line number from the stack trace text. It takes the number after
                // the first ":line ", so for ":line 82" lnLine becomes 82, and it stays 0 when no
                // match is found.
                if (Regex.IsMatch(EX.StackTrace, @"\:line\s*\d*"))
                {
                    if (Regex.Match(EX.StackTrace, @"\:line\s*\d*").Index > 0)
                    {
                        lnLine = Convert.ToInt32(Regex.Match(EX.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                // The message holds the exception text, the method name and the recovered line
                // number. It is logged with "App" in the last argument.
                loLdcommon.gcErrormessage = "Error." + EX.Message + Environment.NewLine + "At location : " + MethodBase.GetCurrentMethod().Name + ", at line number : " + lnLine.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, EX.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "App");
                return false;
            }
            finally
            {
                // This runs on success and failure alike. Afterwards gcConn is null, so a later
                // call on the same context must first supply a new open connection.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Returns pincode rows, optionally filtered by state code and pincode, or null with
        /// gcErrormessage set. When a pincode is given, rows for the cities MUMBAI, THANE and
        /// KOLKATA are returned whatever their pincode. So "400001" with no state code also yields
        /// every row for those cities.
        /// </summary>
        public DataTable getStatePincode(clientlevel.Cliole loLdcommon, string tcStatecode, string tcPincode, bool tlCalledfromccm = false)
        {
            string lcSQLStrings = string.Empty;
            DataTable dt = new DataTable();
            // These checks run before the try, so returning here skips the finally and leaves
            // gcConn in place rather than disposed.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Your Session has expired. Logout and try again.";
                return null;
            }
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess && !(tlCalledfromccm))
                {
                    loLdcommon.gcErrormessage = "Operation can't be performed. Check with Admin.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }
            try
            {
                lcSQLStrings = "SELECT tpapostalcode.state_code, tpapostalcode.state_name, tpapostalcode.pincode, tpapostalcode.city FROM tpapostalcode";

                // This base condition is always present, so each optional filter below can begin
                // with AND.
                lcSQLStrings += " WHERE TRIM(tpapostalcode.pincode) IS NOT NULL";
                if (!String.IsNullOrEmpty(tcStatecode))
                {
                    // The column is trimmed but not uppercased. The bound value is trimmed and
                    // uppercased, so the stored codes must already be in upper case to match.
                    lcSQLStrings += " AND  TRIM(tpapostalcode.state_code) = :pstatecode";
                }

                if (!String.IsNullOrEmpty(tcPincode))
                {
                    lcSQLStrings += " AND  (TRIM(tpapostalcode.pincode) = :ppincode OR (tpapostalcode.city = 'MUMBAI' OR tpapostalcode.city = 'THANE' or tpapostalcode.city = 'KOLKATA'))";
                }
                // The leading space keeps this clause apart from whatever fragment came before
                // it.
                lcSQLStrings += " order by state_code,pincode";
                OracleCommand loCommand = new OracleCommand(lcSQLStrings, loLdcommon.gcConn);
                loCommand.BindByName = true;
                // Parameters are added under the same conditions that added their placeholders.
                // These two checks must stay in step, or the command gets an unbound placeholder
                // or an extra parameter.
                if (!String.IsNullOrEmpty(tcStatecode))
                {
                    loCommand.Parameters.Add("pstatecode", OracleDbType.Varchar2).Value = tcStatecode.Trim().ToUpper();
                }
                if (!String.IsNullOrEmpty(tcPincode))
                {
                    loCommand.Parameters.Add("ppincode", OracleDbType.Varchar2).Value = tcPincode.Trim();
                }
                loLdcommon.moDataadapter = new OracleDataAdapter(loCommand);
                loLdcommon.moDataadapter.Fill(dt);
                // An empty result is treated as failure. The table is disposed and null is
                // returned, so callers can only tell no-match from an error by reading
                // gcErrormessage.
                if (dt.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "No records found for " + tcPincode + " and State code " + tcStatecode + ".";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    dt?.Dispose();
                    dt = null;
                    return null;
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The returned table is not disposed here; the caller owns it.
                return dt;
            }
            catch (Exception EX)
            {
                int lnLine = 0;
                if (Regex.IsMatch(EX.StackTrace, @"\:line\s*\d*"))
                {
                    if (Regex.Match(EX.StackTrace, @"\:line\s*\d*").Index > 0)
                    {
                        lnLine = Convert.ToInt32(Regex.Match(EX.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                // This is built the same way as in validategstno, and null is returned instead of
                // false.
                loLdcommon.gcErrormessage = "Error." + EX.Message + Environment.NewLine + "At location : " + MethodBase.GetCurrentMethod().Name + ", at line number : " + lnLine.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, EX.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "App");
                return null;
            }
            finally
            {
                // The adapter and connection are disposed and nulled on every path that entered
                // the try, including a successful return.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Runs three PAN lookups in turn. Each one that finds rows appends its reason to
        /// lcInvalidpans and sets lllogcor to false. The method returns true only when all three
        /// queries return no rows.
        /// </summary>
        public bool ValidatePAN(clientlevel.Cliole loLdcommon, int tnAngleselection, string tcFormcode, string tcPannumber, bool tlCalledfromccm = false)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Your Session has expired. Logout and try again.";
                return false;
            }
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess && !(tlCalledfromccm))
                {
                    loLdcommon.gcErrormessage = "Operation can't be performed. Check with Admin.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return false;
                }
            }
            string lcSQLStrings = string.Empty;
            string lcInvalidpans = string.Empty;
            DataTable dt = new DataTable();
            try
            {
                OracleCommand loCommand;
                lcSQLStrings = "SELECT pannumb, compname, reference";
                // Only rows whose panlist_category is '0' or null count here, via NVL, and only
                // when twindown_date is null.
                lcSQLStrings += " FROM   panverif WHERE  TRIM(NVL(panlist_category,'0'))='0' AND twindown_date IS NULL";
                lcSQLStrings += " AND TRIM(pannumb) = :ppannumb";

                loCommand = new OracleCommand(lcSQLStrings, loLdcommon.gcConn);
                loCommand.BindByName = true;
                loCommand.Parameters.Add("ppannumb", OracleDbType.Varchar2).Value = tcPannumber ?? string.Empty;
                loLdcommon.moDataadapter = new OracleDataAdapter(loCommand);
                int lnfilled = loLdcommon.moDataadapter.Fill(dt);
                var lllogcor = true;
                if (dt.Rows.Count > 0)
                {
                    lcSQLStrings = "";
                    String lccomp = "";

                    // Every company name is appended with a trailing ", ". Unlike the loops of the
                    // next two lookups, this loop keeps repeated names.
                    for (int lncnt = 0; lncnt <= dt.Rows.Count - 1; lncnt++)
                    {
                        lccomp = lccomp + dt.Rows[lncnt]["compname"].ToString() + ", ";
                    }
                    lcInvalidpans = "PAN is Blacklisted or cliam intimated in the sameclaim number. PAN No./Company Name - " + lccomp;
                    lllogcor = false;
                }

                dt = new DataTable();

                // Matches claim records joined to namemst. It skips stopflag 'R' and rec_type 'D'
                // and keeps only records received on or after a fixed cutoff date.
                lcSQLStrings = "SELECT c.pannumb,c.compname FROM   claimwise c, namemst b";
                lcSQLStrings += " WHERE  c.cardcode = b.cardcode AND Nvl (c.stopflag,'~') <> 'R' And NVL (b.panlistcategory, '0') = '0' ";
                lcSQLStrings += "    and trim(c.pannumb) = :ppannumb";
                lcSQLStrings += "    and c.twindowperiods IS NULL and TRUNC(c.Drecdate) >= TO_DATE('01-jul-2017','DD-mon-YYYY') ";
                lcSQLStrings += "   and b.rec_type <> 'D' ";
                // The form code filter applies only when tcFormcode is not blank. The value is
                // bound untrimmed against a trimmed column.
                if (!string.IsNullOrWhiteSpace(tcFormcode))
                {
                    lcSQLStrings += " AND trim(c.formcode) = :pformcode";
                }
                loCommand = new OracleCommand(lcSQLStrings, loLdcommon.gcConn);
                loCommand.BindByName = true;
                loCommand.Parameters.Add("ppannumb", OracleDbType.Varchar2).Value = tcPannumber ?? string.Empty;
                if (!string.IsNullOrWhiteSpace(tcFormcode))
                {
                    loCommand.Parameters.Add("pformcode", OracleDbType.Varchar2).Value = tcFormcode;
                }
                loLdcommon.moDataadapter = new OracleDataAdapter(loCommand);
                loLdcommon.moDataadapter.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    string lccomp = "";
                    for (int lncnt = 0; lncnt <= dt.Rows.Count - 1; lncnt++)
                    {
                        // Repeats are skipped with a substring test on the text built so far. So
                        // "ABC" is skipped if "ABC LTD, " is already present.
                        if (lccomp.IndexOf(dt.Rows[lncnt]["compname"].ToString()) < 0)
                        {
                            lccomp = lccomp + dt.Rows[lncnt]["compname"].ToString() + ", ";
                        }
                    }
                    lcInvalidpans = lcInvalidpans + " Survey Intimated in the policy, Pending files not Allocated by Insurance company. Entered PAN No./Company Name - " + lccomp;
                    lllogcor = false;
                }

                dt = new DataTable();

                // Finds live policies with stpflag 'L' whose expiry is null or not yet past and
                // whose transaction date is on or after the same cutoff.
                lcSQLStrings = "SELECT DISTINCT a.pannumb,cardname";
                lcSQLStrings += " FROM   ptintpolicy a, namemst b";
                lcSQLStrings += " WHERE  a.cardcode  = b.cardcode";
                lcSQLStrings += " AND Nvl (panlistcategory, '0') = '0'";
                lcSQLStrings += " AND trunc(transdate)>= TO_DATE('01-jul-2017', 'DD-mon-YYYY')";
                lcSQLStrings += " and (a.polexpdate  IS NULL OR a.polexpdate    >= SYSDATE )";
                lcSQLStrings += " and TRIM (a.pannumb) = :ppannumb";
                lcSQLStrings += " AND a.stpflag           = 'L'";
                if (!string.IsNullOrWhiteSpace(tcFormcode))
                {
                    lcSQLStrings += " AND trim(a.formcode) = :pformcode";
                }

                loCommand = new OracleCommand(lcSQLStrings, loLdcommon.gcConn);
                loCommand.BindByName = true;
                loCommand.Parameters.Add("ppannumb", OracleDbType.Varchar2).Value = tcPannumber ?? string.Empty;
                if (!string.IsNullOrWhiteSpace(tcFormcode))
                {
                    loCommand.Parameters.Add("pformcode", OracleDbType.Varchar2).Value = tcFormcode;
                }
                loLdcommon.moDataadapter = new OracleDataAdapter(loCommand);
                loLdcommon.moDataadapter.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    string lccomp = "";
                    for (int lncnt = 0; lncnt <= dt.Rows.Count - 1; lncnt++)
                    {
                        if (lccomp.IndexOf(dt.Rows[lncnt]["cardname"].ToString()) < 0)
                        {
                            lccomp = lccomp + dt.Rows[lncnt]["cardname"].ToString() + ", ";
                        }
                    }
                    lcInvalidpans = lcInvalidpans + " PAN Number is assured by " + lccomp;
                    lllogcor = false;
                }


                // Every hit both appends text and clears lllogcor, so the message is set exactly
                // when the method returns false. On success gcErrormessage is left untouched.
                if (!string.IsNullOrWhiteSpace(lcInvalidpans) && lllogcor == false)
                {
                    loLdcommon.gcErrormessage = "PAN is assured for our client " + lcInvalidpans;
                }

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // Only the table from the last query is cleared and disposed here.
                dt?.Rows?.Clear();
                dt?.Dispose();
                dt = null;

                return lllogcor;
            }
            catch (Exception EX)
            {
                int lnLine = 0;
                if (Regex.IsMatch(EX.StackTrace, @"\:line\s*\d*"))
                {
                    if (Regex.Match(EX.StackTrace, @"\:line\s*\d*").Index > 0)
                    {
                        lnLine = Convert.ToInt32(Regex.Match(EX.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "Error." + EX.Message + Environment.NewLine + "At location : " + MethodBase.GetCurrentMethod().Name + ", at line number : " + lnLine.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // Unlike the other methods, this passes the last SQL text assembled, which shows
                // which of the three lookups was running when the error occurred.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, EX.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSQLStrings);
                return false;
            }
            finally
            {
                // As in the other methods, the connection is disposed and nulled here, so the
                // context needs a new one before its next call.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
