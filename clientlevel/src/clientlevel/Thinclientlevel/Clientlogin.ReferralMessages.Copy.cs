/*
 * Validates and stores a referral enquiry, and reads enquiry rows and day messages from an Oracle
 * database. Each method works through the connection, data adapter and message slot of the Cliole
 * object passed in. Every method first requires gcConn to be open, and refuses a 32-bit process on
 * a 64-bit OS. It then builds its SQL as text in lcErrlogpath and fills a DataTable through
 * moDataadapter. Data or a success code comes back as the return value, while rejections and
 * failures return null and leave a code or message in gcErrormessage. Each finally block disposes
 * the adapter and the connection and sets gcConn to null, so every call needs a freshly opened
 * connection.
 */
using System;
using System.Data;
using System.Data.OleDb;
using BLL.BLLCommon;
using System.Linq;
using Oracle.ManagedDataAccess.Client;
using System.Text.RegularExpressions;


namespace clientlevel.Thinclientlevel
{
    public class Clientlogin : BLL.BllDisposable
    {
        /// <summary>
        /// Returns "S_GBLSAVING" after inserting one row into trnlvcenquiry and leaves
        /// gcErrormessage untouched on that path. The steps run in order: connection and bitness
        /// checks, five input checks, two duplicate lookups, then the insert inside a transaction.
        /// Any rejection or exception returns null with the reason in gcErrormessage.
        /// </summary>
        public string Updatereferraldetails(Cliole loLdcommon, string tcReferralname, string tcMobilenumber, string tcInterestedin, int tnChooseyourrewards,string tcRefClientcode) 
        {
            string lcErrlogpath = string.Empty;
            OracleCommand loCommand = loLdcommon.gcConn.CreateCommand();
            // Stays null until both duplicate lookups pass, so only the insert runs inside the
            // transaction.
            OracleTransaction loTrans = null;
            DataTable loDatatable;
            
            try
            {
                // This early return still passes through finally, which disposes the connection
                // even though it was not open.
                if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open) { loLdcommon.gcErrormessage = "E_B026"; return null; }
                // A 32-bit process on a 64-bit OS is refused with E_B228. On a 32-bit OS this
                // never fires.
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = "E_B228";
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    return null;
                }

                #region "Validate"

                // The order of these checks decides which code is reported: name, then empty
                // number, non-digit number, short number, then interest. A whitespace-only value
                // counts as empty.
                if (string.IsNullOrWhiteSpace(tcReferralname))
                {
                    loLdcommon.gcErrormessage = "L_ENT_REFERRALNAMEEMPTY";
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    return null;
                }

                if (string.IsNullOrWhiteSpace(tcMobilenumber))
                {
                    loLdcommon.gcErrormessage = "L_ENT_MOBILENOEMPTY";
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    return null;
                }

                // Runs before the length check, so a space anywhere in the number, leading or
                // trailing included, fails here instead of being trimmed away.
                if (!tcMobilenumber.All(Char.IsDigit))
                {
                    loLdcommon.gcErrormessage = "L_ENT_INVALIDMOBILENO";
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    return null;
                }

                // Only digits reach this point, so the trimmed length equals the raw length. This
                // is a minimum only: 9 digits are rejected, while 10 or 12 pass.
                if (tcMobilenumber.Trim().Length < 10)
                {
                    loLdcommon.gcErrormessage = "L_ENT_INVALIDMOBILE_TOOSHORT";
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    return null;
                }

                if (string.IsNullOrWhiteSpace(tcInterestedin))
                {
                    loLdcommon.gcErrormessage = "L_ENT_INERESTEDINEMPTY";
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    return null;
                }

                
                #endregion

                // First duplicate check: an existing enquiry row for this firm with the same
                // trimmed mobile number blocks the insert.
                loDatatable = new DataTable();

                lcErrlogpath = string.Empty;
                lcErrlogpath = "SELECT COUNT(1) AS MaxNum ";
                lcErrlogpath += " FROM" + '"' + "trnlvcenquiry" + '"';
                // The firm number is spliced in unquoted and the mobile number inside single
                // quotes. With firm 5 and number 1234567890 the clause reads WHERE"tnfirmcode"=5
                // AND "xmobileno" = '1234567890'.
                lcErrlogpath += " WHERE" + '"' + "tnfirmcode" + '"' + "=" + loLdcommon.gcFirmnumber + @" AND ""xmobileno"" = " + @"'" + tcMobilenumber.Trim() + @"'";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcErrlogpath, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loDatatable);


                // COUNT yields exactly one row, so Rows[0] exists even when nothing matches. Any
                // nonzero count rejects the request.
                if (Convert.ToInt32(loDatatable.Rows[0]["MaxNum"]) != 0)
                {
                    // Unlike the validation codes above, this is full message text and it embeds
                    // the trimmed number.
                    loLdcommon.gcErrormessage = "Already Enquiry Exist For Same Mobilenumber: " + tcMobilenumber.Trim() + " OTP verification not Completed !";
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    if (loDatatable != null)
                    {
                        loDatatable.Dispose();
                        loDatatable = null;
                    }

                    lcErrlogpath = null;
                    return null;
                }

                // Second duplicate check, against trnlvcreferral. It compares that table's
                // cclientcode column with the trimmed mobile number for the same firm.
                loDatatable = new DataTable();

                lcErrlogpath = string.Empty;
                lcErrlogpath = "SELECT COUNT(1) AS MaxNum ";
                lcErrlogpath += " FROM" + '"' + "trnlvcreferral" + '"';
                lcErrlogpath += " WHERE" + '"' + "tnfirmcode" + '"' + "=" + loLdcommon.gcFirmnumber + @" AND ""cclientcode"" = " + @"'" + tcMobilenumber.Trim() + @"'";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcErrlogpath, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loDatatable);

                if (Convert.ToInt32(loDatatable.Rows[0]["MaxNum"]) != 0)
                {
                    loLdcommon.gcErrormessage = "Already Referral Enquiry Exist For Same Mobilenumber: " + tcMobilenumber.Trim() + ". Please Enter Other Mobilenumber for new Enquiry Referrals !";
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    if (loDatatable != null)
                    {
                        loDatatable.Dispose();
                        loDatatable = null;
                    }

                    lcErrlogpath = null;
                    return null;
                }


                loCommand.CommandType = System.Data.CommandType.Text;

                // The transaction begins only after both lookups have passed, so the lookups
                // themselves run outside it.
                loTrans = loLdcommon.gcConn.BeginTransaction();
                loCommand.Transaction = loTrans;

                loCommand.CommandText = @"INSERT INTO" + '"' + "trnlvcenquiry" + '"';
                loCommand.CommandText += @"(""tnfirmcode"",""xclientname"",""xmobileno"",""cinterestedin"",""tnpoints"",""dcreated"",""dmodified"",""cnew"",""cedited"",""cupload"",""crefclientcode"") ";
                loCommand.CommandText += "VALUES ";
                // The firm number and the reward choice are written into VALUES as literals, while
                // name, number, interest and referring client code are bound. Both date columns
                // get TRUNC(SYSDATE), the database date without its time of day, and the three
                // flag columns each get 'Y'.
                loCommand.CommandText = loCommand.CommandText + "(" + loLdcommon.gcFirmnumber + ",:xclientname,:xmobileno,:cinterestedin," + tnChooseyourrewards.ToString() + ",TRUNC(SYSDATE),TRUNC(SYSDATE),'Y','Y','Y',:crefclientcode)";

                loCommand.CommandType = CommandType.Text;
                // With BindByName set, each parameter is matched to its :name placeholder instead
                // of by position, so the names added below must match the statement text.
                loCommand.BindByName = true;
                // 0 means one execution with scalar values, not an array bind.
                loCommand.ArrayBindCount = 0;
                loCommand.Parameters.Clear();
                loCommand.Parameters.Add(new OracleParameter("xclientname", tcReferralname.Trim()));
                loCommand.Parameters.Add(new OracleParameter("xmobileno", tcMobilenumber.Trim()));
                // Name and number are stored trimmed, but the interest text is stored as given.
                loCommand.Parameters.Add(new OracleParameter("cinterestedin", tcInterestedin));
                // A null referring client code is sent as DBNull.Value, so the column becomes
                // NULL. The three values above cannot be null here because the validation already
                // rejected empty ones.
                loCommand.Parameters.Add(new OracleParameter("crefclientcode", (object)tcRefClientcode ?? DBNull.Value));

                int lnresult = loCommand.ExecuteNonQuery();

                // The commit follows the insert directly. If ExecuteNonQuery throws, control jumps
                // to catch and Commit is never reached.
                loTrans.Commit();
                if (loTrans != null)
                {
                    loTrans.Dispose();
                    loTrans = null;
                }
                lcErrlogpath = null;

                if (loCommand != null)
                {
                    loCommand.Dispose();
                    loCommand = null;
                }
                if (loDatatable != null)
                {
                    loDatatable.Dispose();
                    loDatatable = null;
                }
                return "S_GBLSAVING";

            }
            catch (System.Exception e)
            {
                int lnErrRow = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(e.StackTrace, "line [1-9][0-9]*"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(e.StackTrace, "line [1-9][0-9]*").Index > 0)
                    {
                        // Takes the number from the first frame in the trace that carries a line,
                        // which is nearest the point where the exception was thrown.
                        lnErrRow = Convert.ToInt32(Regex.Match(e.StackTrace, @"line\s+(\d+)").Groups[1].Value);
                    }
                }

                // No space follows "E_ERR" here, so the exception text joins it directly.
                // GetCurrentMethod().Name supplies this method's own name.
                loLdcommon.gcErrormessage = "E_ERR" + e.Message + System.Environment.NewLine + "Error in Method " + System.Reflection.MethodBase.GetCurrentMethod().Name + " at line number : " + lnErrRow.ToString();
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                // The last argument is a fixed description of this operation, not the SQL text.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "Enquiry Referrals--OTP Update (Referral Name- Name will contain ,Zero Credit Mobilenumber, Interested In )");
                return null;

            }
            finally
            {
                // Runs after every return above, validation returns included. The adapter is
                // null-checked because it is only assigned once a lookup starts.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Returns the firm's enquiry rows narrowed by tcClientfilter. It returns null when no row
        /// matches or a check fails. The returned table is not disposed here, so disposing it is
        /// left to the caller.
        /// </summary>
        public DataTable getreferral(Cliole loLdcommon,string tcClientfilter)
        {
            DataTable loDatatable = new DataTable();
           
            try
            {
                if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open) { loLdcommon.gcErrormessage = "E_B026"; return null; }
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess) { loLdcommon.gcErrormessage = "E_B228"; 
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                return null; } 

               string lcErrlogpath = string.Empty;

               lcErrlogpath = @"SELECT ";

               lcErrlogpath += @"""tnslno""";
               // These aliases rename columns: crefclientcode comes back as cclientcode and
               // cclientcode comes back as xmobileno, so callers must read them by the alias
               // names.
               lcErrlogpath += @",""crefclientcode"" AS ""cclientcode"" ";
               lcErrlogpath += @",""cclientcode"" AS ""xmobileno"" ";
               lcErrlogpath += @",""xclientname"" ";
               lcErrlogpath += @",""cinterestedin"" ";
               lcErrlogpath += @",""tnpoints"" ";
               lcErrlogpath += @",""dcreated"" ";
               lcErrlogpath += @",""dmodified"" ";
               // Oracle ASCII gives the code of the first character of crefstatus, and each WHEN
               // turns one code into a label. A code not listed falls past every WHEN and, with no
               // ELSE, yields NULL. Two different codes, 0 among them, both map to INVALID.
               lcErrlogpath += @",CASE WHEN(ASCII(""crefstatus"") = 73) THEN 'INVALID' ";
               lcErrlogpath += @"WHEN(ASCII(""crefstatus"") = 69) THEN 'EMPLOYEE' ";
                lcErrlogpath += @"WHEN(ASCII(""crefstatus"") = 0) THEN 'INVALID' ";
                lcErrlogpath += @"WHEN(ASCII(""crefstatus"") = 80) THEN 'PENDING' ";
               lcErrlogpath += @"WHEN(ASCII(""crefstatus"") = 83) THEN 'VALID' ";
                lcErrlogpath += @"WHEN(ASCII(""crefstatus"") = 70) THEN 'FIXED' ";
                lcErrlogpath += @"END AS ""crefstatus""";
               lcErrlogpath += @",""cinvalidremarks""";
                // Same mapping for cemployeetype: only two codes are labelled and everything else
                // is NULL.
                lcErrlogpath += @",CASE WHEN(ASCII(""cemployeetype"") = 84) THEN 'TEMPORARY' ";
                lcErrlogpath += @"WHEN(ASCII(""cemployeetype"") = 80) THEN 'PERMANENT' ";            
                lcErrlogpath += @"END AS ""cemployeetype""";
               lcErrlogpath += @",""cemployeemobile""";
                lcErrlogpath += @"FROM" + '"' + "trnlvcenquiry" + '"';
                lcErrlogpath += @" WHERE ""tnfirmcode""=" + loLdcommon.gcFirmnumber + " ";
                // tcClientfilter is appended as raw SQL after the firm condition, so it must be
                // empty or begin with a connector such as AND. An empty string returns every
                // enquiry row of the firm.
                lcErrlogpath += tcClientfilter + @"";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcErrlogpath, loLdcommon.gcConn);

               
                int lnresult = loLdcommon.moDataadapter.Fill(loDatatable);
                // An empty result is reported as L_ENT_INVALIDCLIENT with a null return, not as an
                // empty table.
                if (loDatatable.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "L_ENT_INVALIDCLIENT";
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    if (loDatatable != null)
                    {
                        loDatatable.Dispose();
                     lcErrlogpath = null;
                    }
                    return null;
                }
                else
                {
                    // On success the row count is appended to the code, so three rows give
                    // "S_GBLCLIENTREADY3". Closing the connection afterwards does not affect the
                    // table, which is already filled.
                    loLdcommon.gcErrormessage = "S_GBLCLIENTREADY" + Convert.ToString(loDatatable.Rows.Count);
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                   
                    lcErrlogpath = null;
                      return loDatatable;
                }




            }
            catch (System.Exception e)
            {
                int lnErrRow = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(e.StackTrace, "line [1-9][0-9]*"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(e.StackTrace, "line [1-9][0-9]*").Index > 0)
                    {
                        lnErrRow = Convert.ToInt32(Regex.Match(e.StackTrace, @"line\s+(\d+)").Groups[1].Value);
                    }
                }

                loLdcommon.gcErrormessage = "E_ERR" + e.Message + System.Environment.NewLine + "Error in Method " + System.Reflection.MethodBase.GetCurrentMethod().Name + " at line number : " + lnErrRow.ToString();
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "Customer Quality Code");
                return null;


            }
            finally
            {
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        /// <summary>
        /// Returns ctipoftheday from the first trnwdulife row for the firm dated exactly
        /// tdLogindate. It returns an empty string when there is none, and null on a failed check
        /// or an exception.
        /// </summary>
        public string getLoginmessage(Cliole loLdcommon, DateTime tdLogindate)
        {
          
             // Holds the query text and is passed to WriteToErrorLog in the catch. The log
             // therefore shows the SQL when the failure comes after it is built, and an empty
             // string before that.
             string  lcErrlogpath = "";
            string lcTipoftheday = string.Empty;
            DataTable loDatatable = new DataTable();

            try
            {
                if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open) { loLdcommon.gcErrormessage = "E_B026"; return null; }
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = "E_B228";
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                        return null;
                    }
                }
                lcErrlogpath = @"SELECT";
                lcErrlogpath += @"""ctipoftheday""";
                lcErrlogpath = lcErrlogpath + @"FROM""trnwdulife"
                     + @""" WHERE" + '"' + "tnfirmcode" + @""" =" + loLdcommon.gcFirmnumber + "";
                // Both dfrom and dto must equal the login day, so only a row whose range starts
                // and ends on that one day matches. The dd-MMM-yyyy format gives a two-digit day,
                // a month abbreviation taken from the current culture, and a four-digit year.
                lcErrlogpath = lcErrlogpath + @" AND   ""dfrom""= '" + tdLogindate.ToString("dd-MMM-yyyy") + "'";
                lcErrlogpath = lcErrlogpath + @" AND   ""dto""='" + tdLogindate.ToString("dd-MMM-yyyy") + "'";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcErrlogpath, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loDatatable);

                // Only the first row returned is read, and nothing in the query decides which row
                // that is. A DBNull value converts to an empty string.
                if (loDatatable.Rows.Count > 0)
                {
                    lcTipoftheday = Convert.ToString(loDatatable.Rows[0]["ctipoftheday"]);
                }

                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) { loLdcommon.gcConn.Close(); }

                loDatatable.Dispose();
                loDatatable = null;
                lcErrlogpath = null;

                return lcTipoftheday;

            }
            catch (System.Exception e)
            {
                int lnErrRow = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(e.StackTrace, "line [1-9][0-9]*"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(e.StackTrace, "line [1-9][0-9]*").Index > 0)
                    {
                        lnErrRow = Convert.ToInt32(Regex.Match(e.StackTrace, @"line\s+(\d+)").Groups[1].Value);
                    }
                }

                // Here "E_ERR " carries a trailing space, unlike the code built in the two methods
                // above.
                loLdcommon.gcErrormessage = "E_ERR " + e.Message + System.Environment.NewLine + "Error in Method " + System.Reflection.MethodBase.GetCurrentMethod().Name + " at line number : " + lnErrRow.ToString();
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcErrlogpath);
                return null;


            }
            finally
            {
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
              
            }

        }//getLoginmessage
        /// <summary>
        /// Returns ctipoftheday from the first trnwdulife row whose date range covers the
        /// database's current day. No firm condition is applied, so rows of every firm can match.
        /// It returns an empty string when none is set and null on failure.
        /// </summary>
        public string getTipoftheday(Cliole loLdcommon)
        {

            string lcErrlogpath = "";
            string lcValidadte = string.Empty;
            DataTable loDatatable = new DataTable();

            try
            {
                if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open) { loLdcommon.gcErrormessage = "E_B026"; return null; }
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = "E_B228";
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                        return null;
                    }
                }
                lcErrlogpath += @" SELECT""ctipoftheday""";
                lcErrlogpath += @"FROM""trnwdulife""";
                // BETWEEN includes both ends, and TRUNC(SYSDATE) is today at midnight by the
                // database clock. A range from day 1 to day 3 therefore matches on all three days,
                // but a dfrom holding a time later than midnight leaves out its own first day.
                lcErrlogpath += @" WHERE TRUNC(SYSDATE) BETWEEN ""trnwdulife"".""dfrom""  AND ""trnwdulife"".""dto"" ";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcErrlogpath, loLdcommon.gcConn);
                int lnresult = loLdcommon.moDataadapter.Fill(loDatatable);

                if (loDatatable.Rows.Count > 0)
                {
                    lcValidadte = Convert.ToString(loDatatable.Rows[0]["ctipoftheday"]);
                }


                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                lcErrlogpath = null;

                if (loDatatable != null)
                {
                    loDatatable.Dispose();
                    loDatatable = null;
                }

                return lcValidadte;


            }
            catch (System.Exception e)
            {
                int lnErrRow = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(e.StackTrace, "line [1-9][0-9]*"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(e.StackTrace, "line [1-9][0-9]*").Index > 0)
                    {
                        lnErrRow = Convert.ToInt32(Regex.Match(e.StackTrace, @"line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "E_ERR " + e.Message + System.Environment.NewLine + "Error in Method " + System.Reflection.MethodBase.GetCurrentMethod().Name + " at line number : " + lnErrRow.ToString();
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                // lcErrlogpath still holds the query here, because it is cleared only on the
                // success path.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcErrlogpath);
                return null;

            }
            finally
            {
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
               
            }
        }//getTipoftheday
    }
}
