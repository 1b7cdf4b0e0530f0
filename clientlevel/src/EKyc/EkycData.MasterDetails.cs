/*
 * Reads eKYC reference lists from Oracle tables into DataTables: cities for a state and country,
 * residential statuses, address proof types, nationalities, the caller's firm's bank entries and
 * occupations. Each method works through a caller-supplied Cliole, which carries the open
 * connection (gcConn), the adapter (moDataadapter), the firm number and the error text
 * (gcErrormessage). The sequence is the same each time: refuse a connection that is not open,
 * refuse a 32-bit process on a 64-bit OS unless tlCalledfromccm is set, fill a table, then close,
 * dispose and null the connection and adapter. Failures return null with gcErrormessage set, and
 * exceptions also go to WriteToErrorLog.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Text.RegularExpressions;
using clientlevel;
using Oracle.ManagedDataAccess.Client;

namespace EKyc
{
    public partial class EkycData : BLL.BllDisposable
    {
        /// <summary>
        /// Returns cityname and statename for one state of one country. Both inputs are trimmed and
        /// uppercased, so " abc " is sent as "ABC", and rows are found only when the stored names
        /// equal that exact text. A null tcState or tcCountry throws inside the try, so it is
        /// logged and the method returns null.
        /// </summary>
        public DataTable getCitymasterdetails(Cliole loLdcommon, string tcCountry, string tcState, bool tlCalledfromccm = false)
        {
            // This check sits before the try, so the finally block does not run here and gcConn is
            // left assigned and undisposed.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            // A 32-bit process on a 64-bit OS is rejected unless tlCalledfromccm is true. The
            // connection is closed but not disposed, because this path is also outside the try.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess && !tlCalledfromccm)
                {
                    loLdcommon.gcErrormessage = Bit64MismatchMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }
            }

            try
            {
                string lcsqlquery = "select  cityname,statename from (";
                lcsqlquery = lcsqlquery + " select a.*,b.countryname from CITYMASTER a inner join COUNTRYMASTER b";
                lcsqlquery = lcsqlquery + " on a.countrycode = b.countrycode";
                // The outer query joins each city to its country. The IN subquery tests
                // b.ekycvalidateid, which refers to the outer joined country row, so countries not
                // flagged 1 yield no rows at all. The city's country code must also appear among
                // the subquery's rows with active = 1.
                lcsqlquery = lcsqlquery + " where a.statename = :statename";
                lcsqlquery = lcsqlquery + " and b.countryname = :countryname";
                lcsqlquery = lcsqlquery + " and a.countrycode in";
                lcsqlquery = lcsqlquery + " (select countrycode from countrymaster";
                lcsqlquery = lcsqlquery + " where b.ekycvalidateid = 1 and active = 1))";
                // The adapter is stored on loLdcommon so the finally block can dispose it on every
                // path.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlquery, loLdcommon.gcConn);
                // ODP.NET binds parameters by position unless BindByName is set, so statename must
                // be added before countryname to match the placeholder order in the SQL.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("statename", tcState.Trim().ToUpper()));
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("countryname", tcCountry.Trim().ToUpper()));
                DataTable dt = new DataTable();
                // Fill leaves an already open connection open, so it is closed explicitly on the
                // next lines.
                loLdcommon.moDataadapter.Fill(dt);

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                lcsqlquery = null;
                return dt;
            }
            catch (Exception ex)
            {
                int lnlineno = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @":line ([0-9]+)$"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line ([0-9]+)$").Index > 0)
                    {
                        lnlineno = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                // The result looks like "Error in Method - <message>", a new line, then "Exception
                // in getCitymasterdetails:line no 42".
                loLdcommon.gcErrormessage = "Error in Method - " + ex.Message + Environment.NewLine + "Exception in " + MethodBase.GetCurrentMethod().Name + ":line no " + lnlineno.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // The last argument is empty here; getKraOccupation passes its SQL text in that
                // position instead.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return null;
            }
            finally
            {
                // The finally block runs after both the success path and the catch. Because gcConn
                // is disposed and set to null, the same Cliole needs a new open connection before
                // its next call. The null-conditional calls cope with an adapter that was never
                // created.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Lists the residential statuses that are active for PAN purposes and flagged for eKYC
        /// validation, ordered by name.
        /// </summary>
        public DataTable getResidentialstatus(Cliole loLdcommon, bool tlCalledfromccm = false)


        {
            DataTable dt = new DataTable();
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
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }
            }

            try
            {
                // ROWIDTOCHAR turns each row's Oracle ROWID into text in the rowid1 column, so
                // callers get a string identifier for each row.
                string lcsqlquery = "select residentialstatuscode,residentialstatus,ROWIDTOCHAR(rowid) as rowid1 from residentialstatus";
                lcsqlquery += " where pan2status='Active' and ekycvalidateid=1 order by residentialstatus";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlquery, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(dt);

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                lcsqlquery = null;
                return dt;
            }
            catch (Exception ex)
            {
                int lnlineno = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @":line ([0-9]+)$"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line ([0-9]+)$").Index > 0)
                    {
                        lnlineno = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                loLdcommon.gcErrormessage = "Error in Method - " + ex.Message + Environment.NewLine + "Exception in " + MethodBase.GetCurrentMethod().Name + ":line no " + lnlineno.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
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
        /// Works like getResidentialstatus, but selects from the address proof type table. Rows are
        /// filtered on ekyccanverifyid = 1 rather than ekycvalidateid.
        /// </summary>
        public DataTable getAddressproofdetails(Cliole loLdcommon, bool tlCalledfromccm = false)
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
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }
            }

            try
            {
                string lcsqlquery = "select addressprooftypecode,addressprooftype,ROWIDTOCHAR(rowid) as rowid1 from addressprooftype";
                lcsqlquery += " where pan2status='Active' and ekyccanverifyid=1 order by addressprooftype";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlquery, loLdcommon.gcConn);
                DataTable dt = new DataTable();
                loLdcommon.moDataadapter.Fill(dt);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                lcsqlquery = null;
                return dt;
            }
            catch (Exception ex)
            {
                int lnlineno = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @":line ([0-9]+)$"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line ([0-9]+)$").Index > 0)
                    {
                        lnlineno = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                loLdcommon.gcErrormessage = "Error in Method - " + ex.Message + Environment.NewLine + "Exception in " + MethodBase.GetCurrentMethod().Name + ":line no " + lnlineno.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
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
        /// Returns nationality codes and names in alphabetical order. lcsqlquery is declared
        /// outside the try, but the catch here still logs an empty string in its place.
        /// </summary>
        public DataTable getNationality(Cliole loLdcommon, bool tlCalledfromccm = false)
        {
            string lcsqlquery = string.Empty;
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
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }
            }

            try
            {
                lcsqlquery = "select statuscode,nationality from nationality";
                // The active column is compared with the text 'Active'. The placeholder row named
                // 'NIL' is excluded from the list.
                lcsqlquery += " where active='Active' and ekycnationstatusid=1 and nationality <> 'NIL'";
                lcsqlquery += " order by nationality";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlquery, loLdcommon.gcConn);
                DataTable dt = new DataTable();
                int lnresult = loLdcommon.moDataadapter.Fill(dt);

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                lcsqlquery = null;
                return dt;
            }
            catch (Exception ex)
            {
                int lnlineno = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @":line ([0-9]+)$"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line ([0-9]+)$").Index > 0)
                    {
                        lnlineno = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                loLdcommon.gcErrormessage = "Error in Method - " + ex.Message + Environment.NewLine + "Exception in " + MethodBase.GetCurrentMethod().Name + ":line no " + lnlineno.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Returns the rows from the firm's review bank table whose bankallowflag is not 'N',
        /// narrowed to one mmid when tcBankcode is given. When lbShowError is false, a successful
        /// call leaves the connection open and the adapter assigned, so the caller must close and
        /// dispose them.
        /// </summary>
        public DataTable getBankmasterdetails(Cliole loLdcommon, string tcBankcode, bool tlCalledfromccm = false, bool lbShowError = true)
        {
            // Unlike the other methods, the connection and bitness checks sit inside the try. The
            // finally block therefore also runs on those early returns, and it disposes the
            // connection there when lbShowError is true.
            try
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
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        return null;
                    }
                }

                string lcsqlquery = "select mmid,consname,micr_code,bankallowflag from reviewbankmaster";
                // In Oracle a NULL bankallowflag makes "<> 'N'" unknown, so rows with no flag are
                // excluded as well. The firm always comes from loLdcommon.gcFirmnumber, not from a
                // parameter.
                lcsqlquery += " where  bankallowflag <> 'N' and firmnum=:firmnum ";
                // A blank or whitespace tcBankcode adds no mmid filter, which returns every
                // allowed bank of the firm.
                if (!string.IsNullOrWhiteSpace(tcBankcode))
                {
                    lcsqlquery = lcsqlquery + " and mmid = :mmid";
                }

                loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlquery, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("firmnum", loLdcommon.gcFirmnumber));
                // This test must match the one that added ":mmid" to the SQL. Parameters bind by
                // position, so firmnum has to be added first, followed by mmid.
                if (!string.IsNullOrWhiteSpace(tcBankcode))
                {
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("mmid", tcBankcode));
                }

                DataTable dt = new DataTable();
                int lnresult = loLdcommon.moDataadapter.Fill(dt);
                if (lbShowError)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                }

                lcsqlquery = null;
                return dt;
            }
            catch (Exception ex)
            {
                int lnlineno = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @":line ([0-9]+)$"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line ([0-9]+)$").Index > 0)
                    {
                        lnlineno = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                loLdcommon.gcErrormessage = "Error in Method - " + ex.Message + Environment.NewLine + "Exception in " + MethodBase.GetCurrentMethod().Name + ":line no " + lnlineno.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return null;
            }
            finally
            {
                if (lbShowError)
                {
                    loLdcommon.moDataadapter?.Dispose();
                    loLdcommon.moDataadapter = null;
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
        }

        /// <summary>
        /// Returns occupation rows flagged for both eKYC validation and CAN. When tcOccupation is
        /// given, only the row with that occpid is returned. Note that lbShowerror comes before
        /// tlCalledfromccm here, the reverse of the other methods' flag order. When lbShowerror is
        /// false, a successful call leaves the connection and adapter open for the caller.
        /// </summary>
        public DataTable getKraOccupation(Cliole loLdcommon, string tcOccupation, bool lbShowerror = true, bool tlCalledfromccm = false)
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
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }
            }

            // lcsqlquery is declared before the try so that the catch can pass the SQL text to
            // WriteToErrorLog.
            string lcsqlquery = string.Empty;

            try
            {
                lcsqlquery = "select occpid,occptype,ROWIDTOCHAR(rowid) as rowid1 from occparea";
                lcsqlquery += " where pan2status='Active'";
                lcsqlquery += " and ekycvalidateid=1 and ekyccanid=1";
                if (!string.IsNullOrWhiteSpace(tcOccupation))
                {
                    lcsqlquery = lcsqlquery + " and occpid = :occpid";
                }

                loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlquery, loLdcommon.gcConn);
                if (!string.IsNullOrWhiteSpace(tcOccupation))
                {
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("occpid", tcOccupation));
                }

                DataTable dt = new DataTable();
                int lnresult = loLdcommon.moDataadapter.Fill(dt);
                // An empty result returns null rather than an empty table, so callers cannot tell
                // "no match" from a failure by the return value alone. The message "Occupation
                // detail not retrived" is set only when lbShowerror is true; otherwise
                // gcErrormessage keeps whatever text it held before.
                if (dt.Rows.Count == 0)
                {
                    if (lbShowerror)
                    {
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        loLdcommon.gcErrormessage = "Occupation detail not retrived";
                    }

                    dt?.Dispose();
                    dt = null;
                    return null;
                }

                if (lbShowerror)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                }

                // On success gcErrormessage is still written, with a row count; three rows give
                // "Records retrived : 3".
                loLdcommon.gcErrormessage = "Records retrived : " + dt.Rows.Count;
                return dt;
            }
            catch (Exception ex)
            {
                int lnlineno = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @":line ([0-9]+)$"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line ([0-9]+)$").Index > 0)
                    {
                        lnlineno = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                loLdcommon.gcErrormessage = "Error in Method - " + ex.Message + Environment.NewLine + "Exception in " + MethodBase.GetCurrentMethod().Name + ":line no " + lnlineno.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcsqlquery);
                return null;
            }
            finally
            {
                // When lbShowerror is false, nothing is disposed here, even after an exception. In
                // that case the catch has already closed the connection, but the object itself
                // remains assigned on loLdcommon.
                if (lbShowerror)
                {
                    loLdcommon.moDataadapter.Dispose();
                    loLdcommon.moDataadapter = null;
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
        }
    }
}
