/*
 * Reads depository fee rows and client nominee and guardian rows from an Oracle database into
 * DataTables, using the connection and adapter held by a Cliole object. Both query methods follow
 * one sequence: return null if the connection is not open, return null for a 32-bit process on a
 * 64-bit OS unless tlCalledfromccm is true, build the SQL, then fill a new DataTable. They report
 * status through gcErrormessage, and on an exception they log through WriteToErrorLog and return
 * null. Each call that reaches the try block uses up the connection, because the finally block
 * disposes and nulls both gcConn and moDataadapter, so the caller must supply a fresh open
 * connection for every call.
 */
#region USING
using BLL;
using clientlevel;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
#endregion

namespace EKyc
{
    public partial class EkycData : BllDisposable
    {
        /// <summary>
        /// Returns fee codes with their amounts, tax and totals for one firm and depository,
        /// limited to rows that are in effect today. A non-blank tcFeescode narrows the result to
        /// that one code.
        /// </summary>
        public DataTable getDpfeesdetails(Cliole loLdcommon, string tcDepository, bool tlCalledfromccm, int tnDpfirmnumber, string tcFeescode)
        {
            // This check runs before the try block, so returning here leaves gcConn neither closed
            // nor disposed.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            if (Environment.Is64BitOperatingSystem)
            {
                // The connection is closed here but not disposed, because the finally block is not
                // reached from this early return.
                if (!Environment.Is64BitProcess && !tlCalledfromccm)
                {
                    loLdcommon.gcErrormessage = Bit64MismatchMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                    return null;
                }
            }
            string lcStringtoQuery = string.Empty;

            string lcTodaydate;
            DateTime ld_tod = DateTime.Now;
            // The format matches the 'dd/mm/yyyy' mask passed to to_date, so the effective-date
            // window is compared against today's date.
            lcTodaydate = ld_tod.ToString("dd/MM/yyyy");
            try
            {
                // Only "NSDL" and "CDSL" build a query, and the comparison is case-sensitive. Any
                // other value leaves the query text empty when the adapter is created.
                if (tcDepository == "NSDL")
                {
                    lcStringtoQuery = "select a.tdfeescode,b.tfeescoderec,a.tnnsdlamt,a.tntaxnsdlamt,a.tnnsdltotamt,";
                    // The flag is mapped to text: 'F' becomes FALSE, and every other value, null
                    // included, becomes TRUE.
                    lcStringtoQuery += "decode(nsdl_cdsl_ftype_flag,'F','FALSE','TRUE') as nsdl_cdsl_ftype_flag,";
                    lcStringtoQuery += "a.tnntdpamt,a.tntaxntdpamt,a.tnntdptotamt from cliconfdp a,cliconfdptrans b where ";
                    // The firm number is an int and is concatenated into the text. Only the fee
                    // code is bound as a parameter.
                    lcStringtoQuery = lcStringtoQuery + "firmnumber='" + tnDpfirmnumber + "' and depository='NSDL'";
                    lcStringtoQuery = lcStringtoQuery + "and effectivedate<=to_date('" + lcTodaydate + "','dd/mm/yyyy') and ";
                    // A row with a null end date counts as open-ended and is kept in the result.
                    lcStringtoQuery = lcStringtoQuery + "(enddate>=to_date('" + lcTodaydate + "','dd/mm/yyyy') or ";
                    lcStringtoQuery = lcStringtoQuery + "enddate is null) and a.tdfeescode=b.tdfeescode";
                    if (!string.IsNullOrWhiteSpace(tcFeescode))
                    {
                        // The placeholder is added only for a non-blank fee code, and the
                        // parameter below is added under the same test, so the placeholder and the
                        // parameter always appear together.
                        lcStringtoQuery = lcStringtoQuery + " and a.tdfeescode=:tcfeescode";
                    }
                    lcStringtoQuery += " order by tnsortingorder";

                }
                else if (tcDepository == "CDSL")
                {
                    // Same shape as the NSDL query, but it reads the CDSL amount columns and
                    // filters on depository CDSL.
                    lcStringtoQuery = "select a.tdfeescode,b.tfeescoderec,a.tncdslamt,a.tntaxcdslamt,a.tncdsltotamt,";
                    lcStringtoQuery += "decode(nsdl_cdsl_ftype_flag,'F','FALSE','TRUE') as nsdl_cdsl_ftype_flag,";

                    lcStringtoQuery += "a.tnctdpamt,a.tntaxctdpamt,a.tnctdptotamt from cliconfdp a,cliconfdptrans b where ";
                    lcStringtoQuery = lcStringtoQuery + "firmnumber='" + tnDpfirmnumber + "' and depository='CDSL'";
                    lcStringtoQuery = lcStringtoQuery + "and effectivedate<=to_date('" + lcTodaydate + "','dd/mm/yyyy') and ";
                    lcStringtoQuery = lcStringtoQuery + "(enddate>=to_date('" + lcTodaydate + "','dd/mm/yyyy') or ";
                    lcStringtoQuery = lcStringtoQuery + "enddate is null) and a.tdfeescode=b.tdfeescode";
                    if (!string.IsNullOrWhiteSpace(tcFeescode))
                    {
                        lcStringtoQuery = lcStringtoQuery + " and a.tdfeescode=:tcfeescode";
                    }
                    lcStringtoQuery += " order by tnsortingorder";
                }
                loLdcommon.moDataadapter = new OracleDataAdapter(lcStringtoQuery, loLdcommon.gcConn);
                if (!string.IsNullOrWhiteSpace(tcFeescode))
                {
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("tcfeescode", tcFeescode));
                }
                DataTable mytotdt = new DataTable();

                int rows = loLdcommon.moDataadapter.Fill(mytotdt);
                // On success gcErrormessage holds a row count rather than an error, so a non-empty
                // message does not mean the call failed.
                loLdcommon.gcErrormessage = "NO OF RECORDS  FOUND - " + mytotdt.Rows.Count; 

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                lcStringtoQuery = null;
                return mytotdt;

            }
            catch (Exception e)
            {
                int linenumber = 0;
                if (Regex.IsMatch(e.StackTrace, @":line ([0-9]*)"))
                {
                    if (Regex.Match(e.StackTrace, @":line ([0-9]*)").Index > 0)
                    {
                        linenumber = Convert.ToInt32(Regex.Match(e.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                // The label reads "Class Name", but the value is the current method's name,
                // followed by the parsed line number.
                loLdcommon.gcErrormessage = "Error stack trace.Error is : " + e.Message
                        + Environment.NewLine + "Class Name : " + MethodBase.GetCurrentMethod().Name
                        + " / " + linenumber;

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // The query text is passed so the failing SQL is logged together with the trace
                // and the message.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcStringtoQuery);


                return null;
            }
            finally
            {
                // Runs on success and on failure, so every call that enters the try block leaves
                // the Cliole object with a null adapter and a null connection.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }


        /// <summary>
        /// Returns nominee and guardian rows for one client code under the firm number in
        /// loLdcommon.gcFirmnumber, with the PAN requirement columns rewritten as text labels. It
        /// uses the same guards and disposal as getDpfeesdetails, except that success leaves
        /// gcErrormessage unchanged.
        /// </summary>
        public DataTable getNomineeguardiandetails(Cliole loLdcommon, int tnAngleselection, string tcClientcode, bool tlCalledfromccm)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess && !tlCalledfromccm)
                {
                    loLdcommon.gcErrormessage = Bit64MismatchMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                    return null;
                }
            }
            string lcStringtoQuery = string.Empty;

            try
            {

                // Labels the owner of each row. When both codes are null the label is a blank;
                // when nvl(tcprmcode,tchldcode) equals tchldcode it is HOLDER, otherwise PRIMARY.
                // For example, tcprmcode null with tchldcode 'H1' gives HOLDER, while 'P1' with
                // 'H1' gives PRIMARY.
                lcStringtoQuery += " select decode(nvl(tcprmcode,tchldcode),null,' ',decode(nvl(tcprmcode,tchldcode),tchldcode,'HOLDER','PRIMARY')) tcprmcode,";
                // The inner query already turns a null identity into '0', so null and '0' both
                // become FALSE and any other value becomes TRUE.
                lcStringtoQuery += " dpnomineeturncode,dpnomineedesc,decode(dpnomineeidentity,'0','FALSE','TRUE') as dpnomineeidentity,";
                // dpnomineepan is returned as a single blank for every row instead of the stored
                // value.
                lcStringtoQuery += " dpnomineeid,' ' dpnomineepan,dpnomineepan1,dpnomineepan2,dpnomineepan3,dpnomineecountryname,";
                lcStringtoQuery += " dpnomineecountryname1,dpnomineecountryname2,dpnomineecountryname3,";
                lcStringtoQuery += " dpnomrelativetype,dpnomrelativename,dpnomaadharno,dpnomgaurdiername,";
                lcStringtoQuery += " dpnomvaliditydate,dpnomaadhar,dpnomgurd_pan,dpnomgurd_pan1,dpnomgurd_pan2,";
                lcStringtoQuery += " dpnomgurd_pan3,dpnomgurd_pan4,dpgurd_countryname,dpgurd_countryname1,dpgurd_countryname2,";
                // Appends both codes joined by '~', for example 'P1~H1', under the same alias as
                // the owner label above.
                lcStringtoQuery += " dpgurd_countryname3,dpgurd_countryname4,tcprmcode||'~'||tchldcode as tcprmcode from";
                lcStringtoQuery += " ( select dpnomineecode,dpfirmnumber,decode(dpnomineeidentity,null,'0',dpnomineeidentity) as dpnomineeidentity,";
                lcStringtoQuery += " dpnomineeid,dpnomineedesc,dpnomineepan,tcprmcode,tchldcode,dpnomineeturncode,";
                // Normalises each PAN requirement flag: NO and the text NULL become empty, YES
                // becomes MANDATORY, N/A becomes NOT APPLICABLE, and anything else is upper-cased.
                // A null flag is first replaced by 'MAND', which matches none of the cases and so
                // falls through to MANDATORY.
                lcStringtoQuery += " decode(upper(NVL(dpnomineepan1,'MAND')),'NO','','YES','MANDATORY','N/A',";
                lcStringtoQuery += " 'NOT APPLICABLE','NULL','',UPPER(NVL(dpnomineepan1,'MANDATORY')))AS dpnomineepan1,";
                lcStringtoQuery += " decode(upper(NVL(DPNOMINEEPAN2,'MAND')),'NO','','YES','MANDATORY','N/A',";
                lcStringtoQuery += " 'NOT APPLICABLE','NULL','',UPPER(NVL(dpnomineepan2,'MANDATORY')))AS DPNOMINEEPAN2,";
                lcStringtoQuery += " decode(upper(NVL(DPNOMINEEPAN3,'MAND')),'NO','','YES','MANDATORY','N/A',";
                lcStringtoQuery += " 'NOT APPLICABLE','NULL','',UPPER(NVL(dpnomineepan3,'MANDATORY')))AS DPNOMINEEPAN3,";
                lcStringtoQuery += " dpnomineecountryname,dpnomineecountryname1 ,";
                lcStringtoQuery += " dpnomineecountryname2 ,dpnomineecountryname3 ,";
                lcStringtoQuery += " dpnomrelativetype,dpnomrelativename,dpnomaadharno,dpnomgaurdiername,";
                // The validity date leaves the inner query as dd/mm/yyyy text, not as a date
                // value.
                lcStringtoQuery += " to_char(dpnomvaliditydate,'dd/mm/yyyy') as dpnomvaliditydate,";
                lcStringtoQuery += " dpnomaadhar,dpnomgurd_pan,dpnomgurd_pan1,dpnomgurd_pan2,dpnomgurd_pan3,dpnomgurd_pan4,";
                lcStringtoQuery += " dpgurd_countryname,dpgurd_countryname1,dpgurd_countryname2,dpgurd_countryname3,dpgurd_countryname4";
                lcStringtoQuery += " from clidpnomineeguard where";
                // Keeps only rows whose primary code appears in clidpinfomul, either as a non-null
                // tccode or as the tcprmcode of a type H row. The nominee code must also be listed
                // as tcccode on a type N row with tccode HDRDPINF.
                lcStringtoQuery += " tcprmcode in(select tccode from clidpinfomul where tccode is not null";
                lcStringtoQuery += " union select tcprmcode from clidpinfomul where tcprmcode is not null and tctype='H'";
                lcStringtoQuery += " and tcprmcode is not null) and dpnomineecode in(select tcccode from clidpinfomul";
                lcStringtoQuery += " where tctype='N' and tccode='HDRDPINF') and dpfirmnumber =:dpfirmnumber";
                lcStringtoQuery += " and tcclicode = :tcclicode order by tcprmcode,dpnomineedesc )";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcStringtoQuery, loLdcommon.gcConn);
                // ODP.NET binds parameters by position unless BindByName is set, so these two must
                // be added in the same order as :dpfirmnumber and :tcclicode appear in the text.
                // Null values are sent as DBNull.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("dpfirmnumber", (object)loLdcommon.gcFirmnumber ?? DBNull.Value));
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("tcclicode", (object)tcClientcode ?? DBNull.Value));
                DataTable mytotdt = new DataTable();

                loLdcommon.moDataadapter.Fill(mytotdt);

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                lcStringtoQuery = null;
                return mytotdt;


            }
            catch (Exception e)
            {
                int linenumber = 0;
                if (Regex.IsMatch(e.StackTrace, @":line ([0-9]*)"))
                {
                    if (Regex.Match(e.StackTrace, @":line ([0-9]*)").Index > 0)
                    {
                        linenumber = Convert.ToInt32(Regex.Match(e.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "Error stack trace.Error is : " + e.Message
                        + Environment.NewLine + "Class Name : " + MethodBase.GetCurrentMethod().Name
                        + " / " + linenumber;

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcStringtoQuery);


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

        #region CUSTOM FUNCTIONS

        /// <summary>
        /// A server certificate validation callback that accepts a certificate only when
        /// SslPolicyErrors reports no errors. It therefore rejects a name mismatch, a chain failure
        /// or a missing certificate.
        /// </summary>
        private bool AcceptAnyCertificate(object sender, X509Certificate certification, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        #endregion
    }
}
