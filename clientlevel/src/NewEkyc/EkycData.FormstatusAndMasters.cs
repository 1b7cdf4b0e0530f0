/*
 * Validates strings (special characters, e-mail format), updates a form's status and reads lookup
 * lists from the SETUP and RBCATEGORY tables. Every database method takes a Cliole whose gcConn
 * must already be open; without that it sets gcErrormessage and returns null. Results go back two
 * ways: the return value (a DataTable, "OK", or null) and gcErrormessage ("OK n", "Record Not
 * found !!" or an "Error !!" text). The lookup methods close, dispose and null gcConn and
 * moDataadapter once their try block is entered, so each call needs a freshly opened connection.
 * Updateformstatus disposes the connection only when tcCallingfrom is empty. On exceptions, each
 * method logs through WriteToErrorLog with a line number taken from the stack trace.
 */
using clientlevel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Text.RegularExpressions;
using BLL;
using Oracle.ManagedDataAccess.Client;

namespace NewEkyc
{

    public partial class EkycData : BllDisposable
    {
        /// <summary>
        /// Returns the characters of the pattern that occur anywhere in lcValue, in pattern order,
        /// or an empty string if none occur. For example, "a.b@c" with the default set gives "@.",
        /// because '@' comes before '.' in that set. A custom pattern with a repeated character
        /// yields it as many times: pattern ".." on "a.b" gives "..".
        /// </summary>
        public string checkspecialchar(string lcValue, string lcPattern = "")
        {
            char[] specialChar;
            if (string.IsNullOrEmpty(lcPattern))
            {
                // Verbatim string, so the leading backslash is itself one of the checked
                // characters.
                specialChar = @"\|!#$%&/()=?»«@£§€{}.-;'<>_,".ToCharArray();
            }
            else
            {
                specialChar = lcPattern
                  .ToCharArray();
            }
            string containSpecialChar = string.Empty;
            for (int ch = 0; ch < specialChar.Length; ch++)
            {
                if (lcValue.Contains(specialChar[ch]))
                {
                    containSpecialChar += specialChar[ch].ToString();
                }
            }
            return containSpecialChar;
        }

        public bool IsValidEmail(string lcEmail)
        {
            try
            {
                MailAddress m = new MailAddress(lcEmail);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns "OK" after committing, or null with gcErrormessage set. The update only runs
        /// when tnAngleselection is 2; any other value begins and commits an empty transaction and
        /// still returns "OK". A non-empty tcCallingfrom keeps the connection open after success,
        /// so the caller can go on using it.
        /// </summary>
        public string Updateformstatus(Cliole loLdcommon, int tnAngleselection, string tcFormcode, string tcStatus, string tcCallingfrom = "")
        {
            OracleTransaction loTra = null;
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            try
            {
                string lcValidationmsg = string.Empty;
                // Each problem is appended with a leading "~" separator, so several can be
                // reported together.
                if (string.IsNullOrWhiteSpace(tcFormcode)) { lcValidationmsg += "~ Form Number Not Found !!"; }
                if (string.IsNullOrWhiteSpace(tcStatus)) { lcValidationmsg += "~ Form Status Not Found !!"; }
                else if (tcStatus.Trim() != "S")
                {
                    // The comparisons are case-sensitive after trimming, so "s" is rejected even
                    // though the value is upper-cased before binding.
                    if (tcStatus.Trim() != "C")
                    {
                        if (tcStatus.Trim() != "R")
                        {
                            if (tcStatus.Trim() != "SA")
                            {
                                if (tcStatus.Trim() != "RESU")
                                {
                                    lcValidationmsg += "~ Status Only S-Submitted or C-Completed or R-Reject Or SA = Sent For Amendment Or RESU = Resubmitted !!";
                                }
                            }
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(lcValidationmsg))
                {
                    // Only the first "~" is removed. Both fields blank gives "Error !!  Form
                    // Number Not Found !!~ Form Status Not Found !!".
                    loLdcommon.gcErrormessage = "Error !! " + lcValidationmsg.TrimStart(char.Parse("~"));
                    // This return is inside the try, so the finally block still disposes the
                    // connection when tcCallingfrom is empty.
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    return null;
                }
                OracleCommand loCmd = loLdcommon.gcConn.CreateCommand();
                // The command is attached to the transaction, so the update is only kept by the
                // Commit below and is undone by the Rollback in the catch.
                loTra = loLdcommon.gcConn.BeginTransaction();
                loCmd.Transaction = loTra;
                if (tnAngleselection == 2)
                {
                    List<string> lcstatus = new List<string>();
                    List<string> lcformcode = new List<string>();

                    lcstatus.Add(tcStatus.ToUpper().Trim());
                    // Pads the code to 10 characters, so "AB123" is bound with five trailing
                    // spaces. The WHERE clause compares against this padded value. Codes of 10 or
                    // more characters are left unchanged.
                    lcformcode.Add(tcFormcode.PadRight(10, ' '));

                    string lcSql = string.Empty;
                    lcSql = "update newekyc set formstatus = :status ";
                    // Only the "SA" status also stamps submiton with the database's current
                    // sysdate. Other statuses change formstatus alone.
                    if (tcStatus.ToUpper().Trim() == "SA")
                    {
                        lcSql += ",submiton=sysdate ";
                    }
                    lcSql += "where formcode = :formcode";
                    loCmd.CommandText = lcSql;
                    loCmd.CommandType = CommandType.Text;
                    // BindByName matches the ":status" and ":formcode" parameters by name. An
                    // ArrayBindCount of 1 with one-element arrays makes the statement run exactly
                    // once.
                    loCmd.BindByName = true;
                    loCmd.ArrayBindCount = 1;
                    loCmd.Parameters.Add(":status", lcstatus.ToArray());
                    loCmd.Parameters.Add(":formcode", lcformcode.ToArray());

                    // The affected-row count is not checked, so a formcode that matches no row
                    // still commits and returns "OK".
                    int lninsert = loCmd.ExecuteNonQuery();

                }
                loTra.Commit();
                // With tcCallingfrom set, the connection is left open here and is also skipped by
                // the finally block.
                if (string.IsNullOrWhiteSpace(tcCallingfrom))
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                }
                loTra?.Dispose();
                loTra = null;
                loCmd?.Dispose();
                loCmd = null;
                return "OK";
            }
            catch (Exception ex)
            {
                int lnLinenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, @":line([\s\S]+)"))
                {
                    if (Regex.Match(ex.StackTrace, @":line([\s\S]+)").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                // The transaction exists only if the failure happened after BeginTransaction.
                // Earlier failures leave loTra null.
                if (loTra != null) { loTra.Rollback(); }
                // On failure the connection is closed whatever tcCallingfrom says. It is only
                // disposed when tcCallingfrom is empty.
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                loLdcommon.gcErrormessage = "Error !! " + ex.Message + "~ Function : " + MethodBase.GetCurrentMethod().Name + "~ @:line" + lnLinenumber.ToString();
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "Firm Connected ");
                return null;
            }
            finally
            {
                // Runs after the validation return, the success return and the catch, but not
                // after the connection-not-open return, which sits before the try.
                if (string.IsNullOrWhiteSpace(tcCallingfrom))
                {
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
        }
        /// <summary>
        /// Returns one DESCRIPTION column built as "CODE-DESCRIPTION" from trimmed values, for the
        /// listed address-related SETUP categories. Rows with code '0000' are excluded and the rest
        /// are ordered by TYPEKEY. An empty result returns null with "Record Not found !!".
        /// </summary>
        public DataTable getAddresstype(Cliole loLdcommon, bool tlCalledfromccm = false)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            // Refuses only a 32-bit process on a 64-bit OS, unless tlCalledfromccm is true. On a
            // 32-bit OS the query proceeds.
            if (!(Environment.Is64BitOperatingSystem && Environment.Is64BitProcess))
            {
                if (System.Environment.Is64BitOperatingSystem == true && tlCalledfromccm == false)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    // This return is before the try, so the connection is closed here but not
                    // disposed or set to null.
                    return null;
                }
            }
            string lcSqlCommand = string.Empty;
            DataTable loDatatable = new DataTable();
            try
            {
                lcSqlCommand = "SELECT rtrim(CODE)||'-'||RTRIM(DESCRIPTION) DESCRIPTION ";
                lcSqlCommand += "FROM SETUP ";
                lcSqlCommand += "WHERE CATEGORY IN ('LCOM_ADDR','LRES_ADDR','LOFF_ADDR','LMAI_BRAN','LFOR_ADDR','LSAF_BOXN','LFUT_DATE','LENTI_ALLO')  ";
                lcSqlCommand += "AND CODE NOT IN ('0000') ORDER BY TYPEKEY ";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlCommand, loLdcommon.gcConn);
                int nRecord = loLdcommon.moDataadapter.Fill(loDatatable);
                if (loDatatable.Rows.Count == 0)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    loLdcommon.gcErrormessage = "Record Not found !!";
                    loDatatable?.Dispose();
                    loDatatable = null;
                    return null;
                }
                // On success gcErrormessage carries the row count, for example "OK 8" for eight
                // rows.
                loLdcommon.gcErrormessage = "OK " + loDatatable.Rows.Count.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                return loDatatable;
            }
            catch (Exception ex)
            {
                int lnLinenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, @":line([\s\S]+)"))
                {
                    if (Regex.Match(ex.StackTrace, @":line([\s\S]+)").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "Error !! " + ex.Message + Environment.NewLine + "~ Function : " + MethodBase.GetCurrentMethod().Name + "~ @:line" + lnLinenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlCommand);
                return null;
            }
            finally
            {
                // Disposes and nulls both the shared adapter and the connection on every path that
                // entered the try, so the Cliole cannot be reused until a new connection is
                // assigned.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        /// <summary>
        /// Lists the 'LPOLI_STRU' SETUP entries as "CODE-DESCRIPTION". It is optionally narrowed to
        /// rows whose trimmed DESCRIPTION equals lcPoliticalconn.
        /// </summary>
        public DataTable getPoliticalconn(Cliole loLdcommon, bool tlCalledfromccm = false, string lcPoliticalconn = "")
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            // Same outcome as the combined check in the other lookups: only a 32-bit process on a
            // 64-bit OS is rejected, and only when tlCalledfromccm is false.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!(Environment.Is64BitProcess))
                {
                    if (tlCalledfromccm == false)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                        return null;
                    }
                }
            }
            string lcSqlCommand = string.Empty;
            DataTable loDatatable = new DataTable();
            try
            {
                lcSqlCommand = "SELECT rtrim(CODE)||'-'||RTRIM(DESCRIPTION) DESCRIPTION ";
                lcSqlCommand += "FROM SETUP ";
                lcSqlCommand += "WHERE CATEGORY IN ('LPOLI_STRU') ";
                // The filter is added for any value other than the empty string. A null argument
                // also adds it and is bound as an empty string by the ?? below.
                if (lcPoliticalconn != string.Empty)
                {
                    lcSqlCommand += "and rtrim(DESCRIPTION) = :politicalconn ";
                }
                lcSqlCommand += "AND CODE NOT IN ('0000') ORDER BY TYPEKEY ";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlCommand, loLdcommon.gcConn);
                if (lcPoliticalconn != string.Empty)
                {
                    // The value is passed as a bind parameter, not spliced into the SQL text.
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(":politicalconn", lcPoliticalconn ?? string.Empty);
                }
                int nRecord = loLdcommon.moDataadapter.Fill(loDatatable);
                if (loDatatable.Rows.Count == 0)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    loLdcommon.gcErrormessage = "Record Not found !!";
                    loDatatable?.Dispose();
                    loDatatable = null;
                    return null;
                }
                loLdcommon.gcErrormessage = "OK " + loDatatable.Rows.Count.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                return loDatatable;
            }
            catch (Exception ex)
            {
                int lnLinenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, @":line([\s\S]+)"))
                {
                    if (Regex.Match(ex.StackTrace, @":line([\s\S]+)").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "Error !! " + ex.Message + Environment.NewLine + "~ Function : " + MethodBase.GetCurrentMethod().Name + "~ @:line" + lnLinenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlCommand);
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
        /// Returns two columns, CODE and DESCRIPTION, from RBCATEGORY for classes 'LEQUIVA' and
        /// 'LINVOLU'. One category is left out of the list.
        /// </summary>
        public DataTable getDocsubmission(Cliole loLdcommon, bool tlCalledfromccm = false, string lcDocsubmitcode = "")
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            if (!(Environment.Is64BitOperatingSystem && Environment.Is64BitProcess))
            {
                if (System.Environment.Is64BitOperatingSystem == true && tlCalledfromccm == false)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    return null;
                }
            }
            string lcSqlCommand = string.Empty;
            DataTable loDatatable = new DataTable();
            try
            {
                // The first query looks for a category flagged TAILOREDREQ = 'T'. If one exists,
                // the trimmed RCATEGORY of its first row replaces the lcDocsubmitcode argument. If
                // none exists, the argument is kept.
                lcSqlCommand += "SELECT RCATEGORY FROM RBCATEGORY WHERE TAILOREDREQ = 'T'";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlCommand, loLdcommon.gcConn);
                int nRecord = loLdcommon.moDataadapter.Fill(loDatatable);
                if (loDatatable.Rows.Count > 0)
                {
                    // For example, if the flagged row is "T01 ", "T01" becomes the code excluded
                    // by the second query.
                    lcDocsubmitcode = Convert.ToString(loDatatable.Rows[0]["RCATEGORY"]).Trim();
                }
                // A fresh table is used so the rows of the first query do not mix with the list
                // being returned.
                loDatatable = new DataTable();
                lcSqlCommand = "SELECT RCATEGORY CODE,RCATEGDESC DESCRIPTION ";
                lcSqlCommand += "FROM RBCATEGORY ";
                lcSqlCommand += "WHERE RCATCLASS in ('LEQUIVA','LINVOLU') ";
                // Without a code from either source, no exclusion is added and every category in
                // the two classes is returned.
                if (lcDocsubmitcode != string.Empty)
                {
                    lcSqlCommand += "and rCATEGORY <> :docsubmitcode ";
                }
                // Ordering is by TYPEKEY, then DSEQNO, then RCATEGORY, so ties in display order
                // fall back to the category code.
                lcSqlCommand += "ORDER BY TYPEKEY,DSEQNO,RCATEGORY ";
                // The second adapter replaces the first in moDataadapter. The finally block
                // disposes whichever is stored there at that point.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlCommand, loLdcommon.gcConn);
                if (lcDocsubmitcode != string.Empty)
                {
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(":docsubmitcode", lcDocsubmitcode ?? string.Empty);
                }
                loLdcommon.moDataadapter.Fill(loDatatable);
                if (loDatatable.Rows.Count == 0)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    loLdcommon.gcErrormessage = "Record Not found !!";
                    loDatatable?.Dispose();
                    loDatatable = null;
                    return null;
                }
                loLdcommon.gcErrormessage = "OK " + loDatatable.Rows.Count.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                return loDatatable;
            }
            catch (Exception ex)
            {
                int lnLinenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, @":line([\s\S]+)"))
                {
                    if (Regex.Match(ex.StackTrace, @":line([\s\S]+)").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "Error !! " + ex.Message + Environment.NewLine + "~ Function : " + MethodBase.GetCurrentMethod().Name + "~ @:line" + lnLinenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlCommand);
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
        /// Lists the 'LANNU_INCO' SETUP entries as "CODE-DESCRIPTION". A non-empty lcAicode narrows
        /// the list to the row whose trimmed CODE matches it.
        /// </summary>
        public DataTable getAnnualincome(Cliole loLdcommon, bool tlCalledfromccm = false, string lcAicode = "")
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            if (!(Environment.Is64BitOperatingSystem && Environment.Is64BitProcess))
            {
                if (System.Environment.Is64BitOperatingSystem == true && tlCalledfromccm == false)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    return null;
                }
            }
            string lcSqlCommand = string.Empty;
            DataTable loDatatable = new DataTable();
            try
            {
                lcSqlCommand = "SELECT rtrim(CODE)||'-'||RTRIM(DESCRIPTION) DESCRIPTION ";
                lcSqlCommand += "FROM SETUP ";
                lcSqlCommand += "WHERE CATEGORY IN ('LANNU_INCO') ";
                // Matching is on the trimmed CODE, so an argument such as "03" finds a code stored
                // with trailing blanks. The returned text still includes the description.
                if (lcAicode != string.Empty)
                {
                    lcSqlCommand += "and rtrim(CODE) = :aicode ";
                }
                lcSqlCommand += "AND CODE NOT IN ('0000') ORDER BY TYPEKEY ";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlCommand, loLdcommon.gcConn);
                if (lcAicode != string.Empty)
                {
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(":aicode", lcAicode ?? string.Empty);
                }
                loLdcommon.moDataadapter.Fill(loDatatable);
                // A code that matches nothing, or matches only '0000', yields null with "Record
                // Not found !!", not an empty table.
                if (loDatatable.Rows.Count == 0)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    loLdcommon.gcErrormessage = "Record Not found !!";
                    loDatatable?.Dispose();
                    loDatatable = null;
                    return null;
                }
                loLdcommon.gcErrormessage = "OK " + loDatatable.Rows.Count.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                return loDatatable;
            }
            catch (Exception ex)
            {
                int lnLinenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, @":line([\s\S]+)"))
                {
                    if (Regex.Match(ex.StackTrace, @":line([\s\S]+)").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                // Unlike Updateformstatus, this message puts a newline before the function name.
                // The SQL text is also passed to the error log.
                loLdcommon.gcErrormessage = "Error !! " + ex.Message + Environment.NewLine + "~ Function : " + MethodBase.GetCurrentMethod().Name + "~ @:line" + lnLinenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlCommand);
                return null;
            }
            finally
            {
                // As in the other lookups, the connection and adapter are disposed and nulled here
                // whether the call succeeded or failed.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }

}
