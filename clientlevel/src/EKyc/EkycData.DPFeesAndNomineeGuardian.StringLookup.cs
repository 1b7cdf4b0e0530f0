/*
 * Reads fee schedules and nominee or guardian flags from Oracle for the eKYC client-level services
 * and returns them as DataTables, or null on failure with the reason left in the caller's
 * gcErrormessage. Both query methods use the same Cliole object: its open gcConn, its
 * moDataadapter slot, its gcFirmnumber and its error log. Each method checks the connection and
 * the process bitness, builds a query, fills a table through the shared adapter and closes the
 * connection. Once the try block is entered, the finally block disposes the adapter and connection
 * and nulls them, so each call needs a freshly opened connection.
 */
using BLL;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.Net.Http;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;

namespace Ekyc
{
    /// <summary>
    /// Each query method reports through the passed Cliole object rather than by throwing: a null
    /// return means gcErrormessage explains why.
    /// </summary>
    public class EkycData : BllDisposable
    {        
        #region Methodused-getDpfeesdetails:To get the Dp fees details.        
        /// <summary>
        /// Returns the fee rows for one depository and one firm number, optionally narrowed to a
        /// single fee code. The caller must open gcConn first. tcDepository must be exactly "NSDL"
        /// or "CDSL", because no query text is built for any other value.
        /// </summary>
        public DataTable getDpfeesdetails(clientlevel.Cliole loLdcommon, string tcDepository, Boolean tlCalledfromccm, int tnDpfirmnumber, string tcFeescode)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Connection Open Failed";
                return null;
            }
            // On a 64-bit OS a 32-bit process is refused unless tlCalledfromccm is true. The
            // connection is closed here but not disposed, unlike the paths through the try block.
            if (Environment.Is64BitOperatingSystem)
            {
                if ((!Environment.Is64BitProcess) && !(tlCalledfromccm))
                {
                    loLdcommon.gcErrormessage = "Clientlevel services 64 bit not installed";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    { loLdcommon.gcConn.Close(); }
                    return null;
                }
            }
            string lcSqlquery = string.Empty;
            string lcCurrentdate;
            DateTime loNow = DateTime.Now;
            // The date is inlined as a yyyy-MM-dd literal, so the from_date and to_date
            // comparisons depend on the database reading that format.
            lcCurrentdate = loNow.ToString("yyyy-MM-dd");
            try
            {
                if (tcDepository == "NSDL")
                {
                    lcSqlquery = "SELECT  fees_code, credit_debitflag,from_amt,to_amt,one_time,periodicity, paybefore_date,  fees,";
                    // The service tax column is fees times (1 + revised_servtax), divided by 100
                    // and rounded to a whole number. For example, fees 100 with revised_servtax 17
                    // gives 100*18/100 = 18.
                    lcSqlquery += "round( CAST((fees*(1+revised_servtax))/100 as numeric),0 ) as service_tax, currency FROM feesmaster";
                    lcSqlquery += " WHERE  feestax_flag = '" + tnDpfirmnumber.ToString() + "' AND dpfeesflag = '1' AND";
                    // A row whose to_date is null matches both tests, because the coalesce turns
                    // it into today. A row with a to_date before today fails the BETWEEN test but
                    // passes the >= test on the next line. Only rows whose to_date lies after
                    // today must also have from_date on or before today.
                    lcSqlquery = lcSqlquery + " ('" + lcCurrentdate + "' BETWEEN from_date AND Coalesce(to_date,'" + lcCurrentdate + "') OR";
                    lcSqlquery = lcSqlquery + " '" + lcCurrentdate + "' >= Coalesce(to_date,'" + lcCurrentdate + "')) ";
                    if (!string.IsNullOrWhiteSpace(tcFeescode))
                    {
                        // The fee code is sent as a bind parameter, and only when non-blank, so
                        // this clause and the parameter added below must stay in step.
                        lcSqlquery = lcSqlquery + " AND Trim(fees_code) = :fees_code";
                    }

                    // fees_code is sorted as a number, so for example 2 comes before 10 within
                    // each credit/debit group.
                    lcSqlquery += " ORDER BY credit_debitflag, To_number(Cast(fees_code as text),'999999') ";
                }
                else if (tcDepository == "CDSL")
                {

                    lcSqlquery = "SELECT  Fees_name, Credit_debitflag,Range_from,Range_to,One_time,Periodicity,";
                    lcSqlquery += "Debit_date, fees, Service_tax, Cur_code FROM feesmaster";
                    // CDSL rows are told apart from NSDL rows by dpfeesflag '2' instead of '1',
                    // and they return their own column names, so callers must read the columns by
                    // depository.
                    lcSqlquery += " WHERE  feestax_flag = '" + tnDpfirmnumber.ToString() + "' AND dpfeesflag = '2' AND";
                    lcSqlquery = lcSqlquery + " ('" + lcCurrentdate + "' BETWEEN from_date AND Coalesce(to_date,'" + lcCurrentdate + "') OR";
                    lcSqlquery = lcSqlquery + " '" + lcCurrentdate + "' >= Coalesce(to_date,'" + lcCurrentdate + "')) ";
                    if (!string.IsNullOrWhiteSpace(tcFeescode))
                    {
                        lcSqlquery = lcSqlquery + " AND Trim(Fees_name) = :fees_code";
                    }

                    lcSqlquery += " ORDER BY Credit_debitflag, Fees_name ";
                }
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlquery, loLdcommon.gcConn);
                if (!string.IsNullOrWhiteSpace(tcFeescode))
                {
                    // The name here must match the :fees_code placeholder in either query text.
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("fees_code", tcFeescode));
                }
                DataTable loFeesdetails = new DataTable();
                Int32 lnResult = loLdcommon.moDataadapter.Fill(loFeesdetails);
                // On success gcErrormessage holds a lookup-table message followed by the number of
                // rows returned, not an error.
                loLdcommon.gcErrormessage = EncodedStrings.StringLookup.GetString(6065) + loFeesdetails.Rows.Count.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); };
                lcSqlquery = null;
                return loFeesdetails;
            }
            catch (Exception loEx)
            {
                Int32 lnLineNumber = 0;
                // The line number is taken from the first ":line N" in the stack trace and stays 0
                // when the trace has none, for example when no debug symbols are deployed.
                if (Regex.IsMatch(loEx.StackTrace, @":line \d+"))
                {
                    if (Regex.Match(loEx.StackTrace, @":line \d+").Index > 0)
                    {
                        lnLineNumber = Convert.ToInt32(Regex.Match(loEx.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                // The method name and line number go into gcErrormessage, and the failed SQL text
                // is passed to the error log, so lcSqlquery is not cleared on this path.
                loLdcommon.gcErrormessage = "Clientlevel services Error : " + loEx.Message + Environment.NewLine + "Method : " + MethodBase.GetCurrentMethod().Name + " at Line: " + lnLineNumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); };
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loEx.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlquery);
                return null;
            }
            finally
            {
                // This runs after both the success and error paths. It leaves moDataadapter and
                // gcConn null, so a second call on the same Cliole must set up a new connection
                // first.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }

        }
        #endregion
        #region Methodused-getNomineeguardiandetails:To get the Nominee under guardian detail.   
        /// <summary>
        /// Returns one row per matching client from the firm's own client_mstr, which is named by
        /// gcFirmnumber as the schema prefix. The row holds name parts and a W/T flag for each
        /// verification field. tnAngleselection is accepted but not read here.
        /// </summary>
        public DataTable getNomineeguardiandetails(clientlevel.Cliole loLdcommon, int tnAngleselection, string tcClientcode, Boolean tlCalledfromccm)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Connection Open Failed";
                return null;
            }
            // This applies the same bitness rule as getDpfeesdetails, written as a single
            // condition.
            if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess && !tlCalledfromccm)
            {
                loLdcommon.gcErrormessage = "Clientlevel services 64 bit not installed";
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                { loLdcommon.gcConn.Close(); }
                return null;
            }

            string lcSqlquery = string.Empty;
            try
            {
                // Null name parts come back as a single space instead of DBNull, so callers can
                // join them without null checks. Present names are converted with initcap.
                lcSqlquery += "SELECT (case when prefix is not null then prefix else ' ' end) as prefix, (case when f_name is not null then initcap(f_name) else ' ' end) as f_name, ";
                lcSqlquery += "(case when m_name is not null then initcap(m_name) else ' ' end) as m_name, (case when l_name is not null then initcap(l_name) else ' ' end) as l_name, ";
                // Each check column gives 'W' when the stored flag is '1' and 'T' for any other
                // value, including null.
                lcSqlquery += "(case when ipv_status = '1' then 'W' else 'T' end) as ipv_status, ";
                lcSqlquery += "(case when poi_details = '1' then 'W' else 'T' end) as poi_details, ";
                lcSqlquery += "(case when sign = '1' then 'W' else 'T' end) as sign,";
                lcSqlquery += "(case when nompan = '1' then 'W' else 'T' end) as nompan, ";
                lcSqlquery += "(case when dob = '1' then 'W' else 'T' end) as dob, ";
                lcSqlquery += "(case when citizenshipcountry = '1' then 'W' else 'T' end) as citizenship,";
                // The four bank columns are added together and compared with '1', so the result is
                // 'W' only when their sum is exactly 1.
                lcSqlquery += "(case when (bankac+micrno+ifsccode+acctype) = '1' then 'W' else 'T' end) as bankac, ";
                lcSqlquery += "(case when (comm_flatnum+comm_add1+comm_add2+comm_add3) = '1' then 'W' else 'T' end) as commaddress, ";
                lcSqlquery += "(case when (perm_flatnum+perm_add1+perm_add2+perm_add3) = '1' then 'W' else 'T' end) as permaddress, ";
                lcSqlquery += "(case when holding_nature is not null then holding_nature else ' ' end) as holding_nature, ";
                lcSqlquery += "(case when (occ_cat_code is not null or occ_cat_code != '00') then occ_cat_code else ' ' end) as occ_cat_code, ";

                // The nominee/guardian indicator is reduced to '1' or '0', with null treated as
                // '0'.
                lcSqlquery += "(case when nomgrd_flag = '1' then '1' else '0' end) as nomorguardian, ";
                lcSqlquery += "(case when (depository is not null or depository != '1') then depository else ' ' end) as holdingtype ";
                lcSqlquery += "FROM " + loLdcommon.gcFirmnumber + ".client_mstr ";
                // The client code is trimmed on the database side and passed as a bind parameter,
                // so padded stored codes still match an unpadded input.
                lcSqlquery += "WHERE TRIM(client_code) = :client_code ";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlquery, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("client_code", tcClientcode));
                DataTable loNomineeguardiandetails = new DataTable();
                Int32 lnResult = loLdcommon.moDataadapter.Fill(loNomineeguardiandetails);
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); };
                lcSqlquery = null;
                return loNomineeguardiandetails;
            }
            catch (Exception loEx)
            {
                Int32 lnLineNumber = 0;
                if (Regex.IsMatch(loEx.StackTrace, @":line \d+"))
                {
                    if (Regex.Match(loEx.StackTrace, @":line \d+").Index > 0)
                    {
                        lnLineNumber = Convert.ToInt32(Regex.Match(loEx.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "Clientlevel services Error : " + loEx.Message + Environment.NewLine + "Method : " + MethodBase.GetCurrentMethod().Name + " at Line: " + lnLineNumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); };
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loEx.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlquery);
                return null;
            }
            finally
            {
                // As in getDpfeesdetails, the adapter and connection are always released here and
                // left null on the Cliole object.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        #endregion

        /// <summary>
        /// Returns true only when the TLS handshake reported no policy errors, so any chain or name
        /// mismatch makes the certificate be rejected.
        /// </summary>
        private bool AcceptAnyCertificate(object sender,
        X509Certificate certificate,
        X509Chain chain,
        System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;
        }
    }
}
