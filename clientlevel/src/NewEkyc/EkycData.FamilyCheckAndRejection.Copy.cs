/*
 * Checks whether an email address or mobile number is already used by other eKYC applications that
 * are still under process, and records rejection details for an application. Both public methods
 * work on the connection held by the passed clientlevel.Cliole object, which must be open on
 * entry. They report results and error text through its gcErrormessage field and reuse its adapter
 * field for queries. UpdateRejectionDetails runs its writes in one Oracle transaction and, once
 * past its initial checks, always disposes the connection and sets gcConn to null, so a caller
 * needs a fresh connection afterwards. ValidateEmailMobileFamily does the same only when
 * lbshowError is true.
 */
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
namespace NewEkyc
{
    /// <summary>
    /// Derives from BLL.BllDisposable and holds no state of its own, so each call depends only on
    /// its arguments and the passed Cliole.
    /// </summary>
    public class EkycData : BLL.BllDisposable
    {
        /// <summary>
        /// Returns true when the email or mobile may be used, and false when the limit for the
        /// family flag is reached or on any error. tcEmailMobileFlag "E" checks the email and "P"
        /// checks the mobile, while tcFamily is matched against the stored emailflg or mobileflg
        /// column. Pass lbshowError false to keep the connection and adapter alive for further
        /// calls.
        /// </summary>
        public bool ValidateEmailMobileFamily(clientlevel.Cliole loLdcommon, int tnAngleselection, string tcFormcode, string tcPannumber, string tcEmailMobileFlag, string tcEmailMobiledata, string tcFamily, bool tlCalledfromccm = false, bool lbshowError = true)
        {
            // Returns without touching the connection, so the caller keeps a connection that is
            // not open.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = @"Local DB Connection is not Open !";
                return false;
            }
            // A 32-bit process on a 64-bit OS is refused unless the call comes from ccm; the
            // connection is closed here but not disposed.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess && !tlCalledfromccm)
                {
                    loLdcommon.gcErrormessage = @"You are running 32 bit process on 64 bit Operating System. Please use Setup for 64 bit OS and Launch Application from shortcut with name 64 bit";

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    return false;
                }
            }
            String lcSquery = String.Empty;
            // Starts true, so when no rows match, or the family flag is not listed in the switch
            // below, the value passes.
            bool lbMtchFound = true;
            string lcValType;
            if (tcEmailMobileFlag == "E")
                lcValType = "EMAIL ADDR";
            else
                lcValType = "MOB/PHNO";

            DataTable loEkycagmt = new DataTable();

            try
            {
                // Value 2 searches every firm. Value 1 adds a firmno filter, pads the PAN, trims
                // the stored email or mobile and orders by approved_date. For any other value, or
                // a flag other than E or P, lcSquery stays empty.
                if (tnAngleselection == 2)
                {
                    if (tcEmailMobileFlag == "E")
                    {
                        lcSquery = "select form_code,cltname,clttype,pan,emailid,mobileno";
                        lcSquery += " from ekymstr ";
                        lcSquery += " where apstatus = 'UNDERPROCESS'";
                        // The given PAN's own rows are excluded, so that applicant is not counted
                        // against itself.
                        if (!String.IsNullOrWhiteSpace(tcPannumber))
                            lcSquery += " and pan <> '" + EscapeSql(tcPannumber) + "'";
                        lcSquery += " and emailid = '" + EscapeSql(tcEmailMobiledata) + "'";
                        lcSquery += " and emailflg = '" + EscapeSql(tcFamily.ToUpper().Trim()) + "' ";
                    }
                    //MOBILENO
                    else if (tcEmailMobileFlag == "P")
                    {
                        lcSquery = "select form_code,cltname,clttype,pan,emailid,mobileno";
                        lcSquery += " from ekymstr ";
                        lcSquery += " where apstatus = 'UNDERPROCESS'";
                        if (!String.IsNullOrWhiteSpace(tcPannumber))
                            lcSquery += " and pan <> '" + EscapeSql(tcPannumber) + "'";
                        lcSquery += " and mobileno = '" + EscapeSql(tcEmailMobiledata) + "'";
                        lcSquery += " and mobileflg = '" + EscapeSql(tcFamily.ToUpper().Trim()) + "' ";
                    }
                }
                else if (tnAngleselection == 1)
                {
                    //EMAIL
                    if (tcEmailMobileFlag == "E")
                    {
                        lcSquery = " SELECT form_code,cltname,clttype,pan,emailid,mobileno";
                        lcSquery += " FROM ekymstr";
                        lcSquery += "	WHERE apstatus = 'UNDERPROCESS'";
                        lcSquery += " and firmno = '" + EscapeSql(loLdcommon.gcFirmnumber) + "'";
                        if (!String.IsNullOrWhiteSpace(tcPannumber))
                            lcSquery += " and pan <> '" + EscapeSql(tcPannumber.PadRight(20, ' ')) + "'";
                        // Only the stored column is trimmed; tcEmailMobiledata is compared exactly
                        // as passed.
                        lcSquery += " and trim(emailid) = '" + EscapeSql(tcEmailMobiledata) + "'";
                        lcSquery += " and emailflg = '" + EscapeSql(tcFamily.ToUpper().Trim()) + "'";
                        lcSquery += " order by approved_date desc";
                    }
                    //MOBILENO
                    else if (tcEmailMobileFlag == "P")
                    {
                        lcSquery = " SELECT form_code,cltname,clttype,pan,emailid,mobileno";
                        lcSquery += " FROM ekymstr";
                        lcSquery += "	WHERE apstatus = 'UNDERPROCESS'";
                        lcSquery += " and firmno = '" + EscapeSql(loLdcommon.gcFirmnumber) + "'";
                        if (!String.IsNullOrWhiteSpace(tcPannumber))
                            lcSquery += " and pan <> '" + EscapeSql(tcPannumber.PadRight(20, ' ')) + "'";
                        lcSquery += " and trim(mobileno) = '" + EscapeSql(tcEmailMobiledata) + "'";
                        lcSquery += " and mobileflg = '" + EscapeSql(tcFamily.ToUpper().Trim()) + "'";
                        lcSquery += " order by approved_date desc";
                    }
                }

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSquery, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loEkycagmt);
                
                if (loEkycagmt.Rows.Count > 0)
                {
                    int recCount = loEkycagmt.Rows.Count;
                    
                    // Limits per family flag: N and W reject on the first existing row, while L
                    // and O allow one existing row and reject from the second. E.g. tcFamily "l"
                    // with one row stays true, and with two rows turns false.
                    switch (tcFamily.ToUpper().Trim())
                    {
                        case "N":
                            if (recCount > 0)
                                lbMtchFound = false;
                            break;
                        case "W":
                            if (recCount >= 1)
                                lbMtchFound = false;
                            break;
                        case "L":
                            if (recCount >= 2)
                                lbMtchFound = false;
                            break;
                        case "O":
                            if (recCount >= 2)
                                lbMtchFound = false;
                            break;
                    }

                    // On success the message carries the row count, e.g. "Record Saved !1". When
                    // no rows match, gcErrormessage is left unchanged.
                    if (lbMtchFound)
                        loLdcommon.gcErrormessage = "Record Saved !" + loEkycagmt.Rows.Count.ToString();
                    else
                        loLdcommon.gcErrormessage = "Duplicate " + lcValType + " already in process. It can be used once only.";
                }
                // With lbshowError true the connection is closed here and disposed in finally;
                // otherwise it stays open for the caller.
                if (lbshowError)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                }

                loEkycagmt?.Rows?.Clear();
                loEkycagmt?.Dispose();
                loEkycagmt = null;
                return lbMtchFound;
            }
            catch (Exception ex)
            {
                int lnLineno = 0;
                // The first pattern needs exactly one whitespace character before the digits, and
                // the Index > 0 check ignores a match at the very start of the trace.
                if (Regex.IsMatch(ex.StackTrace, @"(:)(line)(\s[0-9]+)"))
                {
                    if (Regex.Match(ex.StackTrace, @"(:)(line)(\s[0-9]+)").Index > 0)
                    {
                        lnLineno = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                loLdcommon.gcErrormessage = "Error : " + ex.Message + Environment.NewLine + "Function : " + MethodBase.GetCurrentMethod().Name + " , on Line " + lnLineno.ToString();
               
                // The catch closes the connection even when lbshowError is false.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();

                // The SQL text built so far is logged together with the stack trace and the firm
                // number.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSquery);
                
                return false;
                
            }
            finally
            {
                // Runs after both the normal return and the catch. It sets gcConn and
                // moDataadapter to null on the shared Cliole, so later code must not reuse them.
                if (lbshowError)
                {
                    loLdcommon.moDataadapter.Dispose();
                    loLdcommon.moDataadapter = null;
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
        }

        /// <summary>
        /// Marks an eKYC application as REJECTED and, for tnAngleselection 2, writes the rejection
        /// reason to ekyc_email_mobile in the same transaction. Returns "Record Saved !" after the
        /// commit and null on every failure, with the reason in gcErrormessage.
        /// </summary>
        public string UpdateRejectionDetails(clientlevel.Cliole loLdcommon, int tnAngleselection, string tcFormcode, string tcRejectiondet, bool tbCalledfromccm)
        {
            string lcSQuery = string.Empty;
            OracleTransaction loLdHrtrans = null;

            // These early returns happen before the try, so finally does not run and gcConn is
            // left in place.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = @"Local DB Connection is not Open !";
                return null;
            }

            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess && !tbCalledfromccm)
                {
                    loLdcommon.gcErrormessage = @"You are running 32 bit process on 64 bit Operating System. Please use Setup for 64 bit OS and Launch Application from shortcut with name 64 bit";

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();

                    return null;
                }
            }

            try
            {
                String lcMessage = String.Empty;
                DataTable loRecords = new DataTable();
                // Messages are collected with a leading tilde that TrimStart removes below, e.g.
                // "~Please Pass Ekyc Form Code !" becomes "Error : Please Pass Ekyc Form Code !".
                if (string.IsNullOrWhiteSpace(tcFormcode))
                {
                    lcMessage += @"~Please Pass Ekyc Form Code !";
                }
                else
                {
                    // Confirms the form code exists before a transaction is opened, so an unknown
                    // code is refused without any write.
                    lcSQuery = @" Select form_code from ekymstr where form_code = '" + EscapeSql(tcFormcode) + @"' ";

                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSQuery, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.Fill(loRecords);
                    if (loRecords.Rows.Count == 0)
                    {
                        lcMessage += @"~Ekyc Form Code Does not Exists. It can not be updated !";
                    }
                }

                if (!string.IsNullOrWhiteSpace(lcMessage))
                {
                    loLdcommon.gcErrormessage = @"Error : " + lcMessage.TrimStart('~');

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    loLdHrtrans?.Dispose();
                    loLdHrtrans = null;
                    loRecords?.Rows?.Clear();
                    loRecords?.Dispose();
                    loRecords = null;
                    return null;
                }

                // The per-entry updates and the final status change run on this one command and
                // transaction, so they commit or roll back together.
                OracleCommand loLdcommand = loLdcommon.gcConn.CreateCommand();
                loLdHrtrans = loLdcommon.gcConn.BeginTransaction();
                loLdcommand.Transaction = loLdHrtrans;

                int lnBridx = 0;
                string lcEmailMbl_Flg = string.Empty;
                string lcRemarks = string.Empty;

                // tcRejectiondet holds entries separated by "|", each written as
                // "id~flag~remarks". E.g. "3~E~bad mail|4~P~wrong no" gives two entries, and a
                // blank entry such as the one after a trailing "|" is skipped.
                String[] arrRejecDetails = tcRejectiondet.Split('|');
                if (arrRejecDetails.Length > 0)
                {
                    for (int i = 0; i <= arrRejecDetails.Length - 1; i++)
                    {
                        if (!String.IsNullOrWhiteSpace(arrRejecDetails[i]))
                        {
                            String[] arrRejec = arrRejecDetails[i].Split('~');

                            if (arrRejec.Length > 0)
                            {
                                // The id must parse as an integer; a non-numeric value throws and
                                // goes to the catch, which rolls back.
                                lnBridx = Convert.ToInt32(arrRejec[0]);
                                lcEmailMbl_Flg = Convert.ToString(arrRejec[1]);
                                lcRemarks = Convert.ToString(arrRejec[2]);
                            }
                            // Only E and P are accepted. Any other flag ends the call with null
                            // before the commit below, and finally then disposes the connection.
                            if (lcEmailMbl_Flg != "E" && lcEmailMbl_Flg != "P")
                            {
                                lcMessage += @" Invalid Email/Mobile Flag Passed !";
                            }

                            if (!string.IsNullOrWhiteSpace(lcMessage))
                            {
                                loLdcommon.gcErrormessage = @"Error : " + lcMessage;

                                if (loLdcommon.gcConn.State == ConnectionState.Open)
                                    loLdcommon.gcConn.Close();
                                return null;
                            }

                            if (tnAngleselection == 2)
                            {
                                lcSQuery = @" Update ekyc_email_mobile ";
                                // The where clause matches on formcode only, so each entry
                                // overwrites the same rows and the last entry's id, flag and
                                // reason remain.
                                lcSQuery += @" set formcode = '" + EscapeSql(tcFormcode) + @"',id = " + lnBridx.ToString() + @",rej_flg = '" + lcEmailMbl_Flg + @"',rej_reason = '" + EscapeSql(lcRemarks) + @"', update_dt = sysdate,appstatus = 'Active' ";
                                lcSQuery += @" where formcode = '" + EscapeSql(tcFormcode) + @"' ";
                            }

                            // Execute Query
                            loLdcommand.Parameters.Clear();
                            loLdcommand.CommandText = lcSQuery;
                            loLdcommand.CommandType = CommandType.Text;
                            loLdcommand.BindByName = true;
                            loLdcommand.ArrayBindCount = 0;
                            loLdcommand.ExecuteNonQuery();
                        }
                    }
                }

                // Runs once after all entries, even when tcRejectiondet has no usable entry.
                lcSQuery = @" Update ekymstr set apstatus = 'REJECTED' where form_code = '" + EscapeSql(tcFormcode) + @"' ";

                // Execute Query
                loLdcommand.Parameters.Clear();
                loLdcommand.CommandText = lcSQuery;
                loLdcommand.CommandType = CommandType.Text;
                loLdcommand.BindByName = true;
                loLdcommand.ArrayBindCount = 0;
                loLdcommand.ExecuteNonQuery();

                loLdHrtrans.Commit();

                // Closes after the commit; finally then disposes the connection as well.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();

                loLdHrtrans?.Dispose();
                loLdHrtrans = null;
                loLdcommand?.Parameters?.Clear();
                loLdcommand?.Dispose();
                loLdcommand = null;
                loRecords?.Rows?.Clear();
                loRecords?.Dispose();
                loRecords = null;
                return @"Record Saved !";
            }
            catch (Exception e)
            {
                int lnLineno = 0;
                if (Regex.IsMatch(e.StackTrace, @"(:)(line)(\s[0-9]+)"))
                {
                    if (Regex.Match(e.StackTrace, @"(:)(line)(\s[0-9]+)").Index > 0)
                    {
                        lnLineno = Convert.ToInt32(Regex.Match(e.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                // Undoes any updates already executed in this call. Before BeginTransaction the
                // handle is still null and there is nothing to undo.
                if (loLdHrtrans != null)
                    loLdHrtrans.Rollback();

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();

                // Unlike the validation method, the log gets the fixed label "Try / Catch Block"
                // instead of the SQL text.
                loLdcommon.gcErrormessage = @"Error : " + e.Message + @" , Function : " + MethodBase.GetCurrentMethod().Name + " , on Line " + lnLineno.ToString();
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, @"Try / Catch Block");

                return null;
            }
            finally
            {
                // Runs on every path through the try, including the validation returns, so callers
                // always get back a Cliole with gcConn set to null.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Doubles single quotes so a value fits inside a SQL string literal, e.g. O'Brien becomes
        /// O''Brien; null passes through as null.
        /// </summary>
        private static string EscapeSql(string tcValue)
        {
            return tcValue?.Replace("'", "''");
        }
    }
}
