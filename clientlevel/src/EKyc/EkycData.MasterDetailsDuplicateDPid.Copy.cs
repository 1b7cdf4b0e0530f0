/*
 * Methods on EkycData read lookup lists and run a duplicate DP check against Oracle through a
 * shared clientlevel.Cliole object, reading and writing its open connection gcConn, its data
 * adapter moDataadapter, gcFirmnumber and gcErrormessage. Each method first requires gcConn to be
 * open and refuses a 32-bit process on a 64-bit OS unless tlCalledfromccm is true, returning null
 * with gcErrormessage set. It then builds SQL, fills a DataTable through an OracleDataAdapter kept
 * in moDataadapter, and returns the table or a status string. On an exception it builds an error
 * text, closes the connection, logs through WriteToErrorLog and returns null. The finally blocks
 * dispose the adapter and connection and set both fields to null, so another call needs a new open
 * connection assigned; in getBankmasterdetails, getKraOccupation and checkDuplicateDPid this
 * teardown and the close on success happen only when the show-error flag is true.
 */
using System;
using System.Linq;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using System.Diagnostics;
using ChilkatDotNet4;
using System.Net.Http;
using System.Reflection;

namespace Ekyc
{
    public class EkycData : BLL.BllDisposable
    {
        #region "getResidentialstatus"

        /// <summary>
        /// Returns residential status codes with their details from both EKYCRESMAST and
        /// EKYCRESMAST_UAT, or null with gcErrormessage set when a check fails or the query throws.
        /// </summary>
        public DataTable getResidentialstatus(clientlevel.Cliole loLdcommon, Boolean tlCalledfromccm = false)
        {
            DataTable dtbl = new DataTable();

            // These checks sit before the try, so returning here skips the finally block and
            // leaves moDataadapter and gcConn untouched.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Connection is not open";
                return null;
            }
            // Only a 32-bit process on a 64-bit OS is rejected, and only when the call does not
            // come from ccm; on a 32-bit OS the test is skipped entirely.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!(Environment.Is64BitProcess) && !(tlCalledfromccm))
                {
                    loLdcommon.gcErrormessage = "This program runs only in 64 bit mode.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }

            try
            {
                String lcSQL;
                lcSQL = "SELECT A.EKYCRESCODE,A.EKYCRESDETAILS  FROM EKYCRESMAST A ";
                // UNION ALL keeps duplicates, so a code present in both tables comes back twice;
                // the ORDER BY applies to the combined rows.
                lcSQL = lcSQL + "UNION ALL SELECT B.EKYCRESCODE,B.EKYCRESDETAILS FROM EKYCRESMAST_UAT B ";
                lcSQL = lcSQL + "ORDER BY EKYCRESCODE";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSQL, loLdcommon.gcConn);
                // The row count from Fill is not used; an empty table is still returned as a
                // success.
                int lnRowcount = loLdcommon.moDataadapter.Fill(dtbl);

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                lcSQL = null;
                return dtbl;
            }
            catch (System.Exception error)
            {
                // The sequence number is read from the stack trace: when "Class" occurs after its
                // first character, everything from six characters past the start of "Class" (its
                // five letters plus one) must parse as an integer, so a trace ending in "Class 12"
                // gives 12.
                Int32 lnMethodseq = 0;
                if (Regex.IsMatch(error.StackTrace, "Class"))
                {
                    if (Regex.Match(error.StackTrace, "Class").Index > 0)
                    {
                        lnMethodseq = Convert.ToInt32(error.StackTrace.Substring(error.StackTrace.IndexOf("Class", 0) + 6));
                    }
                }
                // The stored message has two lines, "ERROR - <exception message>" and "Program -
                // <method name> Sequence - <n>", with n left at 0 when no sequence was found.
                loLdcommon.gcErrormessage = "ERROR - " + error.Message + Environment.NewLine +
                        "Program - " + MethodBase.GetCurrentMethod().Name + " Sequence - " + lnMethodseq.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The last argument is a fixed text here, not the query; getKraOccupation and
                // checkDuplicateDPid pass lcSQL instead.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, error.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "Your SQL String");
                return null;

            }
            finally
            {
                // This runs after both the success return and the catch return, so on exit gcConn
                // and moDataadapter on the caller's object are null.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        #endregion

        #region "getAddressproofdetails"

        /// <summary>
        /// Returns address proof codes and details from EKYCADDPROOFMAST and its _UAT table,
        /// following the same checks, close and teardown as getResidentialstatus.
        /// </summary>
        public DataTable getAddressproofdetails(clientlevel.Cliole loLdcommon, Boolean tlCalledfromccm = false)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Connection is not open";
                return null;
            }
            if (Environment.Is64BitOperatingSystem)
            {
                if (!(Environment.Is64BitProcess) && !(tlCalledfromccm))
                {
                    loLdcommon.gcErrormessage = "This program runs only in 64 bit mode.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }

            try
            {
                String lcSQL;
                lcSQL = "SELECT A.ADDRPROOFCODE,A.ADDRPROOFDETAILS  FROM EKYCADDPROOFMAST A  ";
                // Both parts use the alias A independently; duplicates across the two tables are
                // kept and the combined result is sorted by ADDRPROOFCODE.
                lcSQL = lcSQL + "UNION ALL SELECT A.ADDRPROOFCODE,A.ADDRPROOFDETAILS  FROM EKYCADDPROOFMAST_UAT A ";
                lcSQL = lcSQL + "ORDER BY ADDRPROOFCODE"; 
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSQL, loLdcommon.gcConn);
                DataTable dtbl = new DataTable();
                loLdcommon.moDataadapter.Fill(dtbl);

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                lcSQL = null;
                return dtbl;
            }
            catch (System.Exception error)
            {
                Int32 lnMethodseq = 0;
                if (Regex.IsMatch(error.StackTrace, "Class"))
                {
                    if (Regex.Match(error.StackTrace, "Class").Index > 0)
                    {
                        lnMethodseq = Convert.ToInt32(error.StackTrace.Substring(error.StackTrace.IndexOf("Class", 0) + 6));
                    }
                }
                loLdcommon.gcErrormessage = "ERROR - " + error.Message + Environment.NewLine +
                        "Program - " + MethodBase.GetCurrentMethod().Name + " Sequence - " + lnMethodseq.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, error.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "Your SQL String");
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
        #endregion

        #region "getNationality"

        /// <summary>
        /// Returns country codes and names from KRASYNCCOUNTRYMAST sorted by name, with the same
        /// checks and error handling as the methods above.
        /// </summary>
        public DataTable getNationality(clientlevel.Cliole loLdcommon, Boolean tlCalledfromccm = false)
        {
            String lcSQL = String.Empty ;
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Connection is not open";
                return null;
            }
            if (Environment.Is64BitOperatingSystem)
            {
                if (!(Environment.Is64BitProcess) && !(tlCalledfromccm))
                {
                    loLdcommon.gcErrormessage = "This program runs only in 64 bit mode.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }

            try
            {
                   lcSQL = "SELECT COUNTRYCODE,COUNTRYNAME ";
                   lcSQL = lcSQL + "FROM KRASYNCCOUNTRYMAST ORDER BY COUNTRYNAME ";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSQL, loLdcommon.gcConn);
                DataTable dtbl = new DataTable();
                int lnRowcount=  loLdcommon.moDataadapter.Fill(dtbl);

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                lcSQL = null;
                return dtbl;
            }
            catch (System.Exception error)
            {
                Int32 lnMethodseq = 0;
                if (Regex.IsMatch(error.StackTrace, "Class"))
                {
                    if (Regex.Match(error.StackTrace, "Class").Index > 0)
                    {
                        lnMethodseq = Convert.ToInt32(error.StackTrace.Substring(error.StackTrace.IndexOf("Class", 0) + 6));
                    }
                }
                loLdcommon.gcErrormessage = "ERROR - " + error.Message + Environment.NewLine +
                        "Program - " + MethodBase.GetCurrentMethod().Name + " Sequence - " + lnMethodseq.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, error.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "Your SQL String");
                return null;

            }
            finally
            {
                // The null-conditional calls let the teardown run even when a field is already
                // null.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        #endregion

        #region "getBankmasterdetails"

        /// <summary>
        /// Returns bank master rows for the current firm, narrowed to one bank code when tcBankcode
        /// is not blank.
        /// </summary>
        public DataTable getBankmasterdetails(clientlevel.Cliole loLdcommon, String tcBankcode, Boolean tlCalledfromccm = false, Boolean lbShowError = true)
        {
            // Unlike the methods above, the connection and 64-bit checks are inside the try, so
            // their early returns also pass through the finally block.
            try
            {
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = "Connection is not open";
                    return null;
                }
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!(Environment.Is64BitProcess) && !(tlCalledfromccm))
                    {
                        loLdcommon.gcErrormessage = "This program runs only in 64 bit mode.";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }

                String lcSQL  ;
                lcSQL = "SELECT A.BANKCODE,A.BANKNAME,A.IFSCCODE,A.MICRCODE,A.COLL_CENTER ";
                lcSQL = lcSQL + "from HOF_BANK_MASTER A ";
                lcSQL = lcSQL + "WHERE  A.FIRM_NUMBER = :firmnumber";
                // The code filter is added only for non-blank input; TRIM applies to the stored
                // column, so padded values in the table still match, while the parameter is sent
                // as given.
                if (!String.IsNullOrWhiteSpace(tcBankcode))
                {
                    lcSQL = lcSQL + " AND TRIM(BANKCODE) = :bankcode";
                }

                OracleCommand loCommand = new OracleCommand(lcSQL, loLdcommon.gcConn);
                // Binding by name lets the parameters be matched to :firmnumber and :bankcode
                // regardless of the order they are added.
                loCommand.BindByName = true;
                // A null firm number is sent as DBNull, and an equality test against NULL matches
                // no row, so the table comes back empty.
                loCommand.Parameters.Add("firmnumber", OracleDbType.Char).Value = (object)loLdcommon.gcFirmnumber ?? DBNull.Value;
                if (!String.IsNullOrWhiteSpace(tcBankcode))
                {
                    loCommand.Parameters.Add("bankcode", OracleDbType.Char).Value = tcBankcode;
                }
                loLdcommon.moDataadapter = new OracleDataAdapter(loCommand);
                DataTable dtbl = new DataTable();
                int lnRowcount = loLdcommon.moDataadapter.Fill(dtbl);

                // When lbShowError is false the connection stays open and the finally block keeps
                // the adapter and connection, so the caller can reuse them for further queries.
                if (lbShowError)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                }

                lcSQL = null;
                return dtbl;
            }
            catch (System.Exception error)
            {
                Int32 lnMethodseq = 0;
                if (Regex.IsMatch(error.StackTrace, "Class"))
                {
                    if (Regex.Match(error.StackTrace, "Class").Index > 0)
                    {
                        lnMethodseq = Convert.ToInt32(error.StackTrace.Substring(error.StackTrace.IndexOf("Class", 0) + 6));
                    }
                }
                loLdcommon.gcErrormessage = "ERROR - " + error.Message + Environment.NewLine +
                        "Program - " + MethodBase.GetCurrentMethod().Name + " Sequence - " + lnMethodseq.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, error.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "Your SQL String");
                return null;

            }
            finally
            {
                if (lbShowError) 
                { 
                    loLdcommon.moDataadapter?.Dispose();
                    loLdcommon.moDataadapter = null;
                    loLdcommon.gcConn?.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
        }
        #endregion


        #region "getKraOccupation"

        /// <summary>
        /// Returns occupation codes and names from KRASYNCOCCUPATIONMAST, optionally filtered by a
        /// substring, or null when nothing matches.
        /// </summary>
        public DataTable getKraOccupation(clientlevel.Cliole loLdcommon,String tcOccupation, Boolean lbShowerror = true, Boolean tlCalledfromccm = false)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Connection is not open";
                return null;
            }
            if (Environment.Is64BitOperatingSystem)
            {
                if (!(Environment.Is64BitProcess) && !(tlCalledfromccm))
                {
                    loLdcommon.gcErrormessage = "This program runs only in 64 bit mode.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }
            String lcSQL = String.Empty;
            try
            {
                lcSQL = "SELECT OCCUPATIONCODE,OCCUPATIONNAME ";
                lcSQL = lcSQL + "FROM KRASYNCOCCUPATIONMAST  ";
                if (!String.IsNullOrWhiteSpace(tcOccupation))
                {
                    // The stored name is upper-cased but the parameter is not, so the search text
                    // must be passed in upper case: "FARM" finds "FARMER", "farm" finds nothing.
                    // The query has no ORDER BY.
                    lcSQL = lcSQL + "WHERE UPPER(OCCUPATIONNAME) LIKE '%' || :occupation || '%'";
                }

                OracleCommand loCommand = new OracleCommand(lcSQL, loLdcommon.gcConn);
                loCommand.BindByName = true;
                if (!String.IsNullOrWhiteSpace(tcOccupation))
                {
                    loCommand.Parameters.Add("occupation", OracleDbType.Varchar2).Value = tcOccupation;
                }
                loLdcommon.moDataadapter = new OracleDataAdapter(loCommand);
                DataTable dtbl = new DataTable();
                int lnRowcount = loLdcommon.moDataadapter.Fill(dtbl);

                // An empty result returns null just like a failure; the message "No rows found."
                // and the close are set only when lbShowerror is true, otherwise gcErrormessage
                // keeps its previous value.
                if (dtbl.Rows.Count == 0)
                {
                    if (lbShowerror)
                    {
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        loLdcommon.gcErrormessage = "No rows found.";
                    }
                        dtbl?.Dispose();
                    dtbl = null;
                    return null;
                }


                if (lbShowerror)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                }
                // On success gcErrormessage becomes "Ok" plus the row count, for example "Ok 7",
                // whatever the flag.
                loLdcommon.gcErrormessage = "Ok " + dtbl.Rows.Count.ToString(); 
                return dtbl;
            }
            catch (System.Exception error)
            {
                Int32 lnMethodseq = 0;
                if (Regex.IsMatch(error.StackTrace, "Class"))
                {
                    if (Regex.Match(error.StackTrace, "Class").Index > 0)
                    {
                        lnMethodseq = Convert.ToInt32(error.StackTrace.Substring(error.StackTrace.IndexOf("Class", 0) + 6));
                    }
                }
                loLdcommon.gcErrormessage = "ERROR - " + error.Message + Environment.NewLine +
                        "Program - " + MethodBase.GetCurrentMethod().Name + " Sequence - " + lnMethodseq.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // lcSQL is declared outside the try so the text built so far is available to the
                // log here.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name,error.StackTrace,loLdcommon.gcErrormessage,loLdcommon.gcFirmnumber, lcSQL);
                return null;

            }
            finally
            {
                if (lbShowerror)
                {
                    loLdcommon.moDataadapter.Dispose();
                    loLdcommon.moDataadapter = null;
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
        }
        #endregion

        #region "checkDuplicateDPid"

        /// <summary>
        /// Returns "Ok" when no other client uses the same DP code and DP ID, a message naming the
        /// first clashing client when one does, or null on failure.
        /// </summary>
        public String checkDuplicateDPid(clientlevel.Cliole loLdcommon, Int32 tnAngleselection ,String tcClientcode,String tcDpid, String tcDpcode, Boolean tlCalledfromccm = false, Boolean lbShowerror = false)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Connection is not open";
                return null;
            }
            if (Environment.Is64BitOperatingSystem)
            {
                if (!(Environment.Is64BitProcess) && !(tlCalledfromccm))
                {
                    loLdcommon.gcErrormessage = "This program runs only in 64 bit mode.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }
            
            String lcSQL = String.Empty;
            try
            {
                // A value of 1 searches only HELPDESKCLIENTMASTER; any other value searches the
                // client master, or the patch view, joined to the help-desk rows.
                if (tnAngleselection == 1)
                {
                    lcSQL = "SELECT A.CLIENTCODE  ";
                    lcSQL = lcSQL + "FROM HELPDESKCLIENTMASTER A ";
                    // If tcClientcode is null, this != test is unknown for every row, so the query
                    // finds nothing and the result is "Ok".
                    lcSQL = lcSQL + "WHERE A.CLIENTCODE != :clientcode ";
                    lcSQL = lcSQL + "AND A.FIRM_NUMBER = :firmnumber ";
                    lcSQL = lcSQL + "AND A.TEMP_DPCODE = :dpcode AND A.TEMP_DPID = :dpid ";
                }
                else
                {
                    // DECODE reports the master row's own code when IS_BLOCKED is 0 and otherwise
                    // the code from the joined help-desk row, which is null when no help-desk row
                    // joined.
                    lcSQL = "SELECT DECODE(A.IS_BLOCKED,0,A.CLIENTCODE,B.CLIENTCODE) AS CLIENTCODE ";

                    // Calls from ccm read CLIENTMASTER directly; others read VW_CLIENTMAST_PATCH.
                    if (tlCalledfromccm)
                    {
                        lcSQL = lcSQL + "FROM CLIENTMASTER A ";
                    }
                    else
                    {
                        lcSQL = lcSQL + "FROM VW_CLIENTMAST_PATCH A ";
                    }

                    lcSQL = lcSQL + "LEFT OUTER JOIN HELPDESKCLIENTMASTER B ON A.FIRM_NUMBER = B.FIRM_NUMBER ";
                    // The join picks help-desk rows of the same firm whose BK_CLIENTCODE is the
                    // client being checked.
                    lcSQL = lcSQL + "AND B.BK_CLIENTCODE = :clientcode ";
                    lcSQL = lcSQL + "WHERE A.FIRM_NUMBER = :firmnumber ";
                    // These two conditions drop rows that belong to the client being checked,
                    // whether that client is identified through the help-desk link or by its own
                    // code. When no help-desk row joins, the first condition passes.
                    lcSQL = lcSQL + "AND (A.CLIENTCODE != B.CLIENTCODE OR B.CLIENTCODE IS NULL) ";
                    lcSQL = lcSQL + "AND (A.CLIENTCODE != :clientcode OR :clientcode IS NULL) ";
                    // Both DP fields must match exactly; a match on only one of them is not
                    // reported as a duplicate.
                    lcSQL = lcSQL + "AND A.TEMP_DPCODE = :dpcode AND A.TEMP_DPID = :dpid ";
                }

                OracleCommand loCommand = new OracleCommand(lcSQL, loLdcommon.gcConn);
                loCommand.BindByName = true;
                // All four parameters are added in both branches; binding by name lets
                // :clientcode, which appears twice in the second query, be supplied once, and null
                // inputs are sent as DBNull.
                loCommand.Parameters.Add("clientcode", OracleDbType.Char).Value = (object)tcClientcode ?? DBNull.Value;
                loCommand.Parameters.Add("firmnumber", OracleDbType.Char).Value = (object)loLdcommon.gcFirmnumber ?? DBNull.Value;
                loCommand.Parameters.Add("dpcode", OracleDbType.Char).Value = (object)tcDpcode ?? DBNull.Value;
                loCommand.Parameters.Add("dpid", OracleDbType.Char).Value = (object)tcDpid ?? DBNull.Value;
                loLdcommon.moDataadapter = new OracleDataAdapter(loCommand);
                String lcRetvalue;
                DataTable dtbl = new DataTable();
                int lnRowcount = loLdcommon.moDataadapter.Fill(dtbl);
                // Only the first returned row is named, for example "Duplicate Dpid exists for
                // another client - Dpid - X  Dp Code - Y Client - Z"; further clashes are not
                // listed.
                if (dtbl.Rows.Count > 0)
                {
                    lcRetvalue = "Duplicate Dpid exists for another client - Dpid - " + tcDpid + "  Dp Code - " + tcDpcode + " Client - " + Convert.ToString(dtbl.Rows[0]["CLIENTCODE"]) ;
                }
                else {
                    lcRetvalue =  "Ok";
                }

                // lbShowerror defaults to false in this method, unlike the others, so by default
                // the connection stays open and the finally block leaves the shared fields in
                // place.
                if (lbShowerror)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                }
                // The table is disposed before returning because only the status string leaves the
                // method.
                dtbl?.Dispose();
                dtbl = null;
                return lcRetvalue;
            }
            catch (System.Exception error)
            {
                Int32 lnMethodseq = 0;
                if (Regex.IsMatch(error.StackTrace, "Class"))
                {
                    if (Regex.Match(error.StackTrace, "Class").Index > 0)
                    {
                        lnMethodseq = Convert.ToInt32(error.StackTrace.Substring(error.StackTrace.IndexOf("Class", 0) + 6));
                    }
                }
                loLdcommon.gcErrormessage = "ERROR - " + error.Message + Environment.NewLine +
                        "Program - " + MethodBase.GetCurrentMethod().Name + " Sequence - " + lnMethodseq.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name,error.StackTrace,loLdcommon.gcErrormessage,loLdcommon.gcFirmnumber,lcSQL);
                return null;

            }
            finally
            {
                // With lbShowerror true the adapter and connection are disposed and the fields set
                // to null, on both the success and the error path.
                if (lbShowerror)
                {
                    loLdcommon.moDataadapter.Dispose();
                    loLdcommon.moDataadapter = null;
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
        }
        #endregion


    }
}
