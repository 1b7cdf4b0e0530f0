/*
 * Runs checks against an Oracle database through a shared Cliole object: it validates an XML
 * config file against a field list, reads a key table, and looks up a client's flag rows. Each
 * method needs loLdcommon.gcConn already open and reports status or failure text through
 * gcErrormessage. Each method keeps its SQL text in lcSuccessMsg so the catch path can pass it to
 * WriteToErrorLog. Every finally block disposes the data adapter and the connection and sets both
 * to null, so the caller must put a fresh open connection on loLdcommon before the next call.
 * Failure returns null; success returns an empty string or a DataTable.
 */
using BLL;
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Security.Cryptography;
using System.IO.Compression;
using BLL;

using Oracle.ManagedDataAccess.Client;
using JalveNexLdrUtils;
using JALVENEX_COMMONFUNCTIONS;
using System.Reflection;
using System.Net.Http;
namespace clientlevel.Thinclientlevel
{
    public class Clientlogin: BllDisposable
    {

     /// <summary>
     /// Compares the first table of the XML file at tcFirmfile with the rows of TSTPF_OLE, and
     /// every FORMNAME_/FIELD_ pair from the database must have a matching row in the file. Returns
     /// string.Empty when all pairs are found. Returns null with gcErrormessage set on a closed
     /// connection, a 32-bit process on a 64-bit OS, an empty or missing path, any unmatched pair,
     /// or an exception. Rows in the file that are absent from the database are not checked.
     /// </summary>
     public string checkfinancialyaer(Cliole loLdcommon, string tcFirmfile)
    {
         string lcErrorMsg = string.Empty;
         string lcSuccessMsg = string.Empty;
         try
         {

             // This returns without closing anything itself; the finally block still disposes the
             // connection and adapter.
             if (loLdcommon.gcConn.State != ConnectionState.Open)
             {
                 loLdcommon.gcErrormessage = "Connection Error.";
                 return null;
             }
             // On a 64-bit OS a 32-bit process is rejected; on a 32-bit OS this check is skipped
             // entirely.
             if (Environment.Is64BitOperatingSystem == true)
             {
                 if (Environment.Is64BitProcess != true)
                 {
                     loLdcommon.gcErrormessage = "System platform does not match.";
                     if (loLdcommon.gcConn.State == ConnectionState.Open)
                     {
                         loLdcommon.gcConn.Close();
                     }
                     return null;
                 }
             }
             if (string.IsNullOrEmpty(tcFirmfile))
             {
                 loLdcommon.gcErrormessage = "Invalid config File";
                 if (loLdcommon.gcConn.State == ConnectionState.Open)
                 {
                     loLdcommon.gcConn.Close();
                 }
                 return null;
             }
             if (File.Exists(tcFirmfile) == false)
             {
                 loLdcommon.gcErrormessage = "File path not found." + tcFirmfile.Trim() + " does not exist. ";
                 if (loLdcommon.gcConn.State == ConnectionState.Open)
                 {
                     loLdcommon.gcConn.Close();
                 }
                 return null;
             }
             DataSet Dst = new DataSet();
             // ReadXml loads every table described in the file, but only a copy of the first is
             // used; if the file yields no table, lodt stays an empty DataTable.
             var xml = Dst.ReadXml(tcFirmfile);



             DataTable lodt = new DataTable();

             if (Dst != null)
             {
                 if (Dst.Tables.Count > 0)
                 {
                     lodt = Dst.Tables[0].Copy();
                 }
             }

             // The key makes each (FORMNAME_, FIELD_) pair unique in the file's table; a file
             // containing a duplicate pair throws here and goes to the catch path.
             lodt.PrimaryKey = new DataColumn[2]
{
    lodt.Columns["FORMNAME_"],
    lodt.Columns["FIELD_"]
};

             // lcSuccessMsg holds the SQL text rather than a message; the catch block hands it to
             // WriteToErrorLog.
             lcSuccessMsg += "Select Description_, Header_, FormName_, Field_, DataType_, FieldSize_, FieldValue_, IniSection_ ";
             lcSuccessMsg += "FROM TSTPF_OLE";
             loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSuccessMsg, loLdcommon.gcConn);
             DataTable lodtWfte = new DataTable();
             loLdcommon.moDataadapter.Fill(lodtWfte);
             for (int i = 0; i <= lodtWfte.Rows.Count - 1; i++)
             {


                 // Looks up the database row's pair in the file table with a DataTable filter
                 // expression built from the two column values.
                 DataRow[] Drr = lodt.Select("FIELD_='" + Convert.ToString(lodtWfte.Rows[i]["FIELD_"]) + "' and FORMNAME_='" + Convert.ToString(lodtWfte.Rows[i]["FORMNAME_"]) + "'");



                 if (Drr == null || (Drr != null && Drr.Length == 0))
                 {
                     // Each missing pair is appended as FORMNAME ~ FIELD followed by two spaces, a
                     // comma and a space.
                     lcErrorMsg = lcErrorMsg + Convert.ToString(lodtWfte.Rows[i]["FORMNAME_"]) + " ~ " + Convert.ToString(lodtWfte.Rows[i]["FIELD_"]) + "  , ";
                 }

             }
             if (!string.IsNullOrWhiteSpace(lcErrorMsg))
             {
                 // Dropping the last two characters removes the final ", "; e.g. "F1 ~ A  , " (10
                 // characters) becomes "F1 ~ A  " (8 characters).
                 var StringLength = lcErrorMsg.Length - 2;
                 loLdcommon.gcErrormessage = "Invalid config  :  " + lcErrorMsg.Substring(0, StringLength);




                 if (loLdcommon.gcConn.State == ConnectionState.Open)
                 {
                     loLdcommon.gcConn.Close();
                 }
                 lodtWfte?.Dispose();
                 lodtWfte = null;

                 lodt?.Dispose();
                 lodt = null;
                 Dst?.Dispose();
                 Dst = null;

                 return null;
             }

             // The success text comes from a constant; the empty-string return is what tells the
             // caller the check passed.
             loLdcommon.gcErrormessage = Constants.M_5173724;

             if (loLdcommon.gcConn.State == ConnectionState.Open)
             {
                 loLdcommon.gcConn.Close();
             }
             lodtWfte?.Dispose();
             lodtWfte = null;

             lodt?.Dispose();
             lodt = null;
             Dst?.Dispose();
             Dst = null;


             return string.Empty;



         }
         catch (Exception err)
         {
             // If the stack trace matches the pattern in Constants.M_2075599 beyond its first
             // character, the text from six characters past the first "<_threadid>" onward becomes
             // the thread-id suffix of the error message.
             string lcThreadId = string.Empty;
             if (Regex.IsMatch(err.StackTrace, Constants.M_2075599) == true)
             {
                 if (Regex.Match(err.StackTrace, Constants.M_2075599).Index > 0)
                 {
                     lcThreadId = Convert.ToString(err.StackTrace.Substring(err.StackTrace.IndexOf("<_threadid>", 0) + 6));
                 }
             }

             loLdcommon.gcErrormessage = Constants.M_5279530 + err.Message + Environment.NewLine + "Method Info: " + MethodBase.GetCurrentMethod().Name + Constants.M_5231713 + lcThreadId;
             // The log entry receives the method name, stack trace, the message just built, the
             // firm number and the last SQL text.
             loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, err.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSuccessMsg);

           
            


             if (loLdcommon.gcConn.State == ConnectionState.Open)
             {
                 loLdcommon.gcConn.Close();
             }


             return null;
         }
         finally
         {
             // This runs on every return path, including the early connection-error return, so
             // loLdcommon never keeps this connection or adapter after the call.
             loLdcommon.moDataadapter?.Dispose();
             loLdcommon.moDataadapter = null;
             loLdcommon.gcConn.Dispose();
             loLdcommon.gcConn = null;
           
            
           
        }


     }


        /// <summary>
        /// Fills and returns a table with columns P1 to P7 and N3 from every row of OP5PF; an empty
        /// table means the query ran but found no rows. Returns null with gcErrormessage set on the
        /// same connection and platform failures as checkfinancialyaer, or on an exception.
        /// gcErrormessage is left unchanged on success.
        /// </summary>
        public DataTable getPrivacykeys(Cliole loLdcommon)
        {
            string lcSuccessMsg = string.Empty;
            try
            {


                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = "Connection Error.";
                    return null;
                }
                if (Environment.Is64BitOperatingSystem == true)
                {
                    if (Environment.Is64BitProcess != true)
                    {
                        loLdcommon.gcErrormessage = "System platform does not match.";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
                DataTable dt1 = new DataTable();
                lcSuccessMsg += "Select P1,P2,P3,P4,P5,P6,P7,N3 ";
                lcSuccessMsg += "FROM OP5PF";

                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSuccessMsg, loLdcommon.gcConn);
                int success = loLdcommon.moDataadapter.Fill(dt1);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                lcSuccessMsg = null;
                return dt1;



            }
            catch (Exception err)
            {
                string lcThreadId = string.Empty;
                if (Regex.IsMatch(err.StackTrace, Constants.M_2075599) == true)
                {
                    if (Regex.Match(err.StackTrace, Constants.M_2075599).Index > 0)
                    {
                        lcThreadId = Convert.ToString(err.StackTrace.Substring(err.StackTrace.IndexOf("<_threadid>", 0) + 6));
                    }
                }

                loLdcommon.gcErrormessage = Constants.M_5279530 + err.Message + Environment.NewLine + "Method Info: " + MethodBase.GetCurrentMethod().Name + Constants.M_5231713 + lcThreadId;
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, err.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSuccessMsg);

               
             

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                return null;
            }
            finally
            {
                // The connection is disposed here even after a successful fill, so the returned
                // table is the only thing the caller keeps.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
             
                

            }


        }

        /// <summary>
        /// Looks up the client in MMMMM1 for rows whose CLNATNOTFFLG7 is 'P'. Only when none are
        /// found does it read every column from MMPFM1 for that client and loLdcommon.gcFirmnumber.
        /// It returns whichever table was filled last, so an empty table means neither query found
        /// a row, and gcErrormessage is then Constants.M_5179831. A null tcClientcode throws at
        /// PadRight and is reported through the catch path.
        /// </summary>
        public DataTable CheckPrevPassword(Cliole loLdcommon, string tcClientcode, string tcPassword)
        {
            string lcSuccessMsg = string.Empty;
            try
            {


                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = "Connection Error.";
                    return null;
                }
                if (Environment.Is64BitOperatingSystem == true)
                {
                    if (Environment.Is64BitProcess != true)
                    {
                        loLdcommon.gcErrormessage = "System platform does not match.";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
                DataTable dt1 = new DataTable();
                lcSuccessMsg = "Select IDCODE_,CLNATNOTFFLG7 ";
                lcSuccessMsg += "FROM MMMMM1 ";
                lcSuccessMsg += "Where IDCODE_ = :CLIENTCODE ";
                lcSuccessMsg += "AND CLNATNOTFFLG7 = " + "'P'" + " ";
                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSuccessMsg, loLdcommon.gcConn);
                // The client code is bound right-padded with spaces to 10 characters, e.g. "AB12"
                // becomes "AB12" plus six spaces; a code that is already 10 or more characters is
                // bound unchanged.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("CLIENTCODE", tcClientcode.PadRight(10, ' '));
                int success = loLdcommon.moDataadapter.Fill(dt1);
                if (dt1.Rows.Count > 0)
                {
                    // On a hit the status is the constant followed by the row count; e.g. two rows
                    // append "2".
                    loLdcommon.gcErrormessage = Constants.M_5173724 + dt1.Rows.Count.ToString();
                }
                else
                {
                    // A new table replaces the empty first result, so the returned table holds
                    // only the second query's columns and rows.
                    dt1 = new DataTable();
                    lcSuccessMsg = "Select * ";
                    lcSuccessMsg += "FROM MMPFM1 ";
                    lcSuccessMsg += "Where IDCODE_ = ";
                    lcSuccessMsg = lcSuccessMsg + ":CLIENTCODE" + " and UNIQUEACCESSF = " ;
                    lcSuccessMsg = lcSuccessMsg + ":FIRMNUMBER";
                    loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSuccessMsg, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("CLIENTCODE", tcClientcode.PadRight(10, ' '));
                    // FIRMNUMBER is bound from loLdcommon.gcFirmnumber, so that field must be set
                    // before the call for the fallback query to match.
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("FIRMNUMBER", loLdcommon.gcFirmnumber);
                    success = loLdcommon.moDataadapter.Fill(dt1);
                    if (dt1.Rows.Count > 0)
                    {
                        loLdcommon.gcErrormessage = Constants.M_5173724 + dt1.Rows.Count.ToString();
                    }
                    else
                    {
                        loLdcommon.gcErrormessage = Constants.M_5179831;
                    }

                }

                

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                lcSuccessMsg = null;


                return dt1;



            }
            catch (Exception err)
            {

                if (Regex.IsMatch(err.StackTrace, Constants.M_2075599) == true)
                {
                    if (Regex.Match(err.StackTrace, Constants.M_2075599).Index > 0) {
                        string lcThreadId = Convert.ToString(err.StackTrace.Substring(err.StackTrace.IndexOf("<_threadid>", 0) + 6));
                    }

                }


                // The error message and log entry follow the same format as the other two methods,
                // except that nothing is appended after the Constants.M_5231713 part.
                loLdcommon.gcErrormessage = Constants.M_5279530 + err.Message + Environment.NewLine + "Method Info: " + MethodBase.GetCurrentMethod().Name + Constants.M_5231713 + string.Empty;
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, err.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSuccessMsg);

             

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return null;
            }
            finally
            {
                // As in the other methods, the connection and the last adapter assigned to
                // loLdcommon are disposed and nulled whatever the outcome.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
             
                

            }


           

        }
        }
    }
