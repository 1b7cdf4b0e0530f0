/*
 * Reads lookup lists for an eKYC form and updates a form's status, all through the Oracle
 * connection held in the shared Cliole object. Every method first requires that connection to be
 * open and reports problems by setting gcErrormessage and returning null rather than throwing. The
 * master-data getters fill a DataTable through the adapter stored on Cliole, set gcErrormessage to
 * "OK" plus the row count, and in their finally blocks dispose and null both the adapter and the
 * connection. A caller must therefore supply a freshly opened connection for each getter call.
 * Updateformstatus keeps the connection alive only when tcCallingfrom is non-empty.
 */
using BLL;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using clientlevel;
using System.Reflection;
using System.Data;
using Oracle.ManagedDataAccess.Client;

namespace NewEkyc
{
    public partial class EkycData : BllDisposable
    {
    
        /// <summary>
        /// Returns "OK" on success and null on failure, with the reason in gcErrormessage. Only
        /// tnAngleselection 2 runs an UPDATE; any other value commits an empty transaction and
        /// still returns "OK". A non-empty tcCallingfrom leaves the connection open and undisposed
        /// so the caller can keep using it.
        /// </summary>
        public string Updateformstatus(Cliole loLdcommon, int tnAngleselection, string tcFormcode, string tcStatus, string tcCallingfrom = "")
        {
            OracleTransaction loTrans = null;
            // This check sits before the try, so returning here skips the finally block and leaves
            // the connection untouched.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Connecting To Database Is Required"; return null;
            }
            try
            {
                // Reasons accumulate with a "~" prefix so that all failures are reported together.
                string lcRejectedstat = string.Empty;
                if (string.IsNullOrWhiteSpace(tcFormcode))
                {
                    lcRejectedstat += "~ Invalid Form Code";
                }
                if (string.IsNullOrWhiteSpace(tcStatus))
                {
                    lcRejectedstat += "~ Invalid Status";
                }
                else
                {
                    // The comparison runs after trimming and is case-sensitive, so " R " passes
                    // but "r" is rejected.
                    if ((tcStatus.ToString().Trim() != "P") && (tcStatus.ToString().Trim() != "Q") && (tcStatus.ToString().Trim() != "A")
                        && (tcStatus.ToString().Trim() != "R") && (tcStatus.ToString().Trim() != "S"))
                    {
                        lcRejectedstat += "~ Invalid Status";
                    }
                }
                if (!string.IsNullOrWhiteSpace(lcRejectedstat))
                {
                    // Only the leading "~" is trimmed. For example, an empty form code with status
                    // "X" gives "Rejected Because: Invalid Form Code~ Invalid Status".
                    loLdcommon.gcErrormessage = "Rejected Because:" + lcRejectedstat.TrimStart('~');
                    // Rejection happens inside the try, so the finally block still runs after this
                    // and disposes the connection when tcCallingfrom is empty.
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }

                OracleCommand loOleCommand = loLdcommon.gcConn.CreateCommand();
                // The transaction is assigned before the catch can run, which lets the catch roll
                // it back if the update or the commit throws.
                loTrans = loLdcommon.gcConn.BeginTransaction();
                loOleCommand.Transaction = loTrans;

                if (tnAngleselection == 2)
                {
                    string lcQueryluno = string.Empty;
                    // The status is concatenated into the SQL text, while the form code is bound
                    // as a parameter. Only the five letters accepted above can reach this line.
                    lcQueryluno = "Update Ekycform Set "  + "Status = '" + tcStatus.ToUpper().Trim() + "'";
                    // Status "R" also marks the form as approved in the same statement.
                    if (tcStatus.ToUpper().Trim() == "R") { lcQueryluno += ",Approved='Y'"; }
                    lcQueryluno = lcQueryluno + " "  + "Where Ekycform.Formcode = :Formcode";
                    loOleCommand.CommandText = lcQueryluno;
                    loOleCommand.CommandType = CommandType.Text;
                    // Binding by name matches the parameter to ":Formcode" in the text rather than
                    // by position.
                    loOleCommand.BindByName = true;
                    // Zero means a single execution, not Oracle array binding.
                    loOleCommand.ArrayBindCount = 0;
                    loOleCommand.Parameters.Add(new OracleParameter("Formcode", tcFormcode));
                    // The affected-row count is not checked, so a form code that matches no row
                    // still commits and returns "OK".
                    int loLdresdluno = loOleCommand.ExecuteNonQuery();              
                }
                loTrans.Commit();
                // A caller that passes tcCallingfrom keeps the connection open after the commit.
                if (string.IsNullOrWhiteSpace(tcCallingfrom))
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                }

                // The transaction is nulled here, so an exception thrown after this point would
                // not attempt a rollback on a disposed transaction.
                loTrans.Dispose(); loTrans = null; loOleCommand.Dispose(); loOleCommand = null;
                return "OK";

            }
            catch (Exception loEx)
            {
                int lnLineno = 0;
                if (Regex.IsMatch(loEx.StackTrace, @"\:line\s\d+$"))
                {
                    if (Regex.Match(loEx.StackTrace, @"\:line\s\d+$").Index > 0)
                    { lnLineno = Convert.ToInt32(loEx.StackTrace.Substring(loEx.StackTrace.LastIndexOf(@"line ") + 5)); }
                }
                // A null transaction means the failure happened before BeginTransaction, so there
                // is nothing to roll back.
                if (loTrans != null) { loTrans.Rollback(); }
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                loLdcommon.gcErrormessage = "Rejected Because:" + loEx.Message + " function: " + MethodBase.GetCurrentMethod().Name + " Line no:" + lnLineno.ToString();
                // The method name, the stack trace and the composed message go to the error log.
                // Unlike the getters, no SQL text is passed here.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loEx.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return null;
            }
            finally
            {
                // The connection is disposed and nulled on every exit from the try, whether
                // success, rejection or exception, unless a calling context was named.
                if (string.IsNullOrWhiteSpace(tcCallingfrom))
                {
                    loLdcommon.gcConn.Dispose(); loLdcommon.gcConn = null;

                }
            }
        }

        /// <summary>
        /// Lists address types whose Showfield is 1, ordered by description. Text columns are
        /// trimmed, and a null rowno is meant to come back as 0. The method returns null with "No
        /// Data Available!" when there are no rows, and returns the table otherwise.
        /// </summary>
        public DataTable getAddresstype(Cliole loLdcommon, bool tlCalledfromccm = false)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Connecting To Database Is Required"; return null;
            }

            // A 32-bit process on a 64-bit OS is refused unless tlCalledfromccm is set. This
            // return happens before the try, so the connection is closed but not disposed.
            if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess && !tlCalledfromccm)
            {
                loLdcommon.gcErrormessage = "Mismatch 32bit vs 64bit";
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                return null;
            }

            string lcSqlcommand = string.Empty;
            DataTable loDatatable = new DataTable();
            try
            {
                lcSqlcommand = "Select Case When Addresstype.Addresstype=null or length(trim(addresstype.addresstype))=0 then ''  else trim(Addresstype.Addresstype) end as Addresstype";
                lcSqlcommand = lcSqlcommand + ",Case When AddressType.Descript=null or length(trim(AddressType.Descript ))=0 then ''  else trim(AddressType.Descript) end as Descript"; 
                lcSqlcommand = lcSqlcommand + ",Case When addresstype.Codetype=null or length(trim(addresstype.codetype))=0 then ''  else trim(addresstype.codetype) end as codetype"; 
                lcSqlcommand = lcSqlcommand + ",Case When addresstype.rowno=null  then 0  else  addresstype.rowno end as rowno"; 
                lcSqlcommand = lcSqlcommand + " From Addresstype where Addresstype.Showfield=1 order by Descript Asc";

                // The adapter is stored on the shared Cliole object, and the finally block
                // disposes it from there.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loDatatable);
                if (loDatatable.Rows.Count == 0)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    // The empty table is disposed so that callers only ever see null for no data.
                    loLdcommon.gcErrormessage = "No Data Available!"; loDatatable.Dispose(); loDatatable = null; return null;
                }
                // On success the message carries the row count, for example "OK5" for five rows.
                loLdcommon.gcErrormessage = "OK" + loDatatable.Rows.Count.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                return loDatatable;
            }
            catch (Exception loEx)
            {
                int lnErrline = 0;
                if (Regex.IsMatch(loEx.StackTrace, @"\:line\s\d+$"))
                {
                    if (Regex.Match(loEx.StackTrace, @"\:line\s\d+$").Index > 0)
                    { lnErrline = Convert.ToInt32(loEx.StackTrace.Substring(loEx.StackTrace.LastIndexOf(@"line ") + 5)); }
                }
                // The message is prefixed "Error In scMessage:", and the SQL text built so far is
                // passed to the error log.
                loLdcommon.gcErrormessage = "Error In scMessage:" + loEx.Message + Environment.NewLine + " function: " + MethodBase.GetCurrentMethod().Name + " Line no:" + lnErrline.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loEx.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlcommand);
                return null;
            }
            finally
            {
                // The finally block runs on every exit from the try, so each call consumes the
                // connection, and the next call needs a new open one.
                loLdcommon.moDataadapter.Dispose(); loLdcommon.moDataadapter = null; loLdcommon.gcConn.Dispose(); loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Reads Codes rows as political-connection options. When lcPoliticalconn is non-empty, the
        /// result is limited to that code item through a bound parameter. The trimmed code item
        /// appears twice, as Politicalconn and as Codeitem.
        /// </summary>
        public DataTable getPoliticalconn(Cliole loLdcommon, bool tlCalledfromccm = false, string lcPoliticalconn = "")
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Connecting To Database Is Required"; return null;
            }

            // This applies the same bitness gate as getAddresstype, and tlCalledfromccm bypasses
            // it.
            if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess && !tlCalledfromccm)
            {
                loLdcommon.gcErrormessage = "Mismatch 32bit vs 64bit";
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                return null;
            }

            string lcSqlcommand = string.Empty;
            DataTable loDatatable = new DataTable();
            try
            {
                lcSqlcommand = "Select Case when trim(Codes.Codeitem)=null or length(trim(Codes.Codeitem))=0 then '' else trim(Codes.Codeitem) end as Politicalconn";
                lcSqlcommand = lcSqlcommand + ",Case when trim(Codes.Descript )=null or length(trim(codes.Descript))=0 then '' else trim(Codes.Descript) end as  Descript";
                lcSqlcommand = lcSqlcommand + ",Case when trim(Codes.Codeitem)=null or length(trim(Codes.Codeitem))=0 then '' else trim(Codes.Codeitem) end as Codeitem From Codes";

                // The WHERE clause and the parameter below are added under the same condition, so
                // the placeholder and its binding always appear together.
                if (lcPoliticalconn != string.Empty)
                {
                    lcSqlcommand = lcSqlcommand + " where codes.Codeitem = :Codeitem";
                }
                lcSqlcommand = lcSqlcommand + " Order by descript Asc";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                if (lcPoliticalconn != string.Empty)
                {
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("Codeitem", lcPoliticalconn));
                }
                // The returned fill count is not used, and emptiness is judged from Rows.Count.
                int loLdresulttable = loLdcommon.moDataadapter.Fill(loDatatable);
                if (loDatatable.Rows.Count == 0)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    loLdcommon.gcErrormessage = "No Data Available!"; loDatatable.Dispose(); loDatatable = null; return null;
                }

                // Success is reported as "OK" followed by the row count.
                loLdcommon.gcErrormessage = "OK" + loDatatable.Rows.Count.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                return loDatatable;
            }
            catch (Exception loEx)
            {
                int lnErrline = 0;
                if (Regex.IsMatch(loEx.StackTrace, @"\:line\s\d+$"))
                {
                    if (Regex.Match(loEx.StackTrace, @"\:line\s\d+$").Index > 0)
                    { lnErrline = Convert.ToInt32(loEx.StackTrace.Substring(loEx.StackTrace.LastIndexOf(@"line ") + 5)); }
                }
                loLdcommon.gcErrormessage = "Error In scMessage:" + loEx.Message + Environment.NewLine + " function: " + MethodBase.GetCurrentMethod().Name + " Line no:" + lnErrline.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loEx.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlcommand);
                return null;
            }
            finally
            {
                // The connection is disposed and nulled here even on success, so callers must
                // reopen it before the next getter.
                loLdcommon.moDataadapter.Dispose(); loLdcommon.moDataadapter = null; loLdcommon.gcConn.Dispose(); loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Runs two queries on the same connection. The first reads the code item under sheet
        /// DOCSUBMIT. The second lists descriptions and codes of Codes rows whose Mother equals
        /// that code, with the highest rowno first.
        /// </summary>
        public DataTable getDocsubmission(Cliole loLdcommon, bool tlCalledfromccm = false, string lcDocsubmitcode = "")
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Connecting To Database Is Required"; return null;
            }
            // Nesting the bitness checks gives the same result as the single combined condition
            // used by the other getters.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess && !tlCalledfromccm)
                {
                    loLdcommon.gcErrormessage = "Mismatch 32bit vs 64bit";
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    return null;
                }
            }
            string lcSqlcommand = string.Empty;
            DataTable loDatatable = new DataTable();
            try
            {

                // "+=" on an empty string makes this the whole first query.
                lcSqlcommand += "Select Case when (trim(Codes.Codeitem))=null or length(trim(Codes.Codeitem))=0 then '' else trim(Codes.Codeitem) end as Docsubmitcode From Codes where Codes.Sheetname = 'DOCSUBMIT'";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                int loLdresulttable = loLdcommon.moDataadapter.Fill(loDatatable);
                // The first row's value replaces the lcDocsubmitcode argument. If no DOCSUBMIT row
                // exists, the argument is used as passed, and when that is empty too, the second
                // query has no filter and returns all Codes rows.
                if (loDatatable.Rows.Count > 0) { lcDocsubmitcode = Convert.ToString(loDatatable.Rows[0]["Docsubmitcode"]).Trim(); }

                // A fresh table keeps the first query's columns out of the second result.
                loDatatable = new DataTable();

                lcSqlcommand = "Select Case when trim(Codes.Descript )=null or length(trim(Codes.Descript))=0 then '' else trim(Codes.Descript) end as Descript";
                lcSqlcommand = lcSqlcommand + ",Case when trim(Codes.Codeitem)=null or length(trim(Codes.Codeitem))=0 then '' else trim(Codes.Codeitem) end as Manualentcode";
                lcSqlcommand = lcSqlcommand + " From Codes";
                if (lcDocsubmitcode != string.Empty)
                {
                    lcSqlcommand = lcSqlcommand + " Where codes.Mother = :Mother";
                }
                lcSqlcommand = lcSqlcommand + " Order by rowno Desc";
                // The second adapter replaces the first on the shared Cliole field, so the finally
                // block disposes only this one.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                // Binding happens under the same condition that added ":Mother" to the text.
                if (lcDocsubmitcode != string.Empty)
                {
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("Mother", lcDocsubmitcode));
                }
                loLdcommon.moDataadapter.Fill(loDatatable);
                if (loDatatable.Rows.Count == 0)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    // Emptiness is judged on the second query only.
                    loLdcommon.gcErrormessage = "No Data Available!"; loDatatable.Dispose(); loDatatable = null; return null;
                }
                loLdcommon.gcErrormessage = "OK" + loDatatable.Rows.Count.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                return loDatatable;
            }
            catch (Exception loEx)
            {
                int lnErrline = 0;
                if (Regex.IsMatch(loEx.StackTrace, @"\:line\s\d+$"))
                {
                    if (Regex.Match(loEx.StackTrace, @"\:line\s\d+$").Index > 0)
                    { lnErrline = Convert.ToInt32(loEx.StackTrace.Substring(loEx.StackTrace.LastIndexOf(@"line ") + 5)); }
                }
                // lcSqlcommand holds whichever query was being built or run when the failure
                // occurred.
                loLdcommon.gcErrormessage = "Error In scMessage:" + loEx.Message + Environment.NewLine + " function: " + MethodBase.GetCurrentMethod().Name + " Line no:" + lnErrline.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loEx.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlcommand);
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter.Dispose(); loLdcommon.moDataadapter = null; loLdcommon.gcConn.Dispose(); loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Reads Codes rows as annual-income options in ascending rowno order. A non-empty lcAicode
        /// narrows the result to that code item. Aicode and Codeitem both carry the trimmed code
        /// item.
        /// </summary>
        public DataTable getAnnualincome(Cliole loLdcommon, bool tlCalledfromccm = false, string lcAicode = "")
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Connecting To Database Is Required"; return null;
            }
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess && !tlCalledfromccm)
                {
                    loLdcommon.gcErrormessage = "Mismatch 32bit vs 64bit";
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    return null;
                }
            }
            string lcSqlcommand = string.Empty;
            DataTable loDatatable = new DataTable();
            try
            {
                lcSqlcommand = "Select Case when trim(Codes.Codeitem)=null or length(trim(Codes.Codeitem))=0 then '' else trim(Codes.Codeitem) end as Aicode ";
                lcSqlcommand = lcSqlcommand + ",Case when trim(Codes.Descript )=null or length(trim(codes.Descript))=0 then '' else trim(Codes.Descript) end as Descript ";
                lcSqlcommand = lcSqlcommand + ",Case when trim(Codes.Codeitem)=null or length(trim(Codes.Codeitem))=0 then '' else trim(Codes.Codeitem) end as Codeitem From Codes";
                // The filter is skipped only when lcAicode is exactly empty, so a whitespace-only
                // value is still bound and matched.
                if (lcAicode != string.Empty)
                {
                    lcSqlcommand = lcSqlcommand + " Where codes.Codeitem = :Codeitem";
                }
                lcSqlcommand = lcSqlcommand + " Order by Codes.rowno Asc";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                if (lcAicode != string.Empty)
                {
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("Codeitem", lcAicode));
                }
                int loLdresulttable = loLdcommon.moDataadapter.Fill(loDatatable);
                // No rows, including when a given lcAicode matches nothing, gives null and "No
                // Data Available!".
                if (loDatatable.Rows.Count == 0)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    loLdcommon.gcErrormessage = "No Data Available!"; loDatatable.Dispose(); loDatatable = null; return null;
                }
                // The success message has the form "OK" plus the row count, for example "OK7".
                loLdcommon.gcErrormessage = "OK" + loDatatable.Rows.Count.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                return loDatatable;
            }
            catch (Exception loEx)
            {
                int lnErrline = 0;
                if (Regex.IsMatch(loEx.StackTrace, @"\:line\s\d+$"))
                {
                    if (Regex.Match(loEx.StackTrace, @"\:line\s\d+$").Index > 0)
                    { lnErrline = Convert.ToInt32(loEx.StackTrace.Substring(loEx.StackTrace.LastIndexOf(@"line ") + 5)); }
                }
                // This is the same line-number parsing and error format as the other getters, so
                // the log entries match across methods.
                loLdcommon.gcErrormessage = "Error In scMessage:" + loEx.Message + Environment.NewLine + " function: " + MethodBase.GetCurrentMethod().Name + " Line no:" + lnErrline.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loEx.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlcommand);
                return null;
            }
            finally
            {
                // Both the shared adapter and the connection are released here on every exit from
                // the try.
                loLdcommon.moDataadapter.Dispose(); loLdcommon.moDataadapter = null; loLdcommon.gcConn.Dispose(); loLdcommon.gcConn = null;
            }
        }
    }
}
