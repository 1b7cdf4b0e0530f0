/*
 * Builds an Oracle query for one of two report layouts, runs it on the connection held by
 * loLdcommon and returns the rows as a DataTable, or null when anything fails. The query text is
 * put together from numbered StringLookup entries. Firm number, branch code, date range,
 * financial-year prefix, exchange list and caller-supplied filter text are spliced in between
 * them. loLdcommon carries all the shared state: the open connection on entry, the data adapter
 * while filling, and gcErrormessage for the outcome text. Every call ends by disposing and nulling
 * gcConn, so each call needs a freshly opened connection.
 */
using System;
using System.Text;
using System.Web;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess.Types;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using EncodedStrings;


namespace clientlevel.Thinclientlevel
{ 
    public class Clientlogin : BLL.BllDisposable
    {

        /// <summary>
        /// Only tnAngleselection values 2 and 4 build a query; any other value leaves mainquery
        /// empty. Callers must treat a null return as failure and read loLdcommon.gcErrormessage
        /// for the reason. On success that field instead holds the row count.
        /// </summary>
        public DataTable getClientsegactivate(int tnAngleselection, int tnDatasessionid,
              string tcDbfalias, string tcMainstring, string tcSubstring,string tcBackend, Cliole loLdcommon,DateTime tdStartdate,DateTime tdEnddate,
         int  tnParticularexchange,string tcExchangecode,int tnEconfirmFlag,int tnPrintacctwithouttran,int  tnOnlyactiveclients ) 
        {
            
        
            string mainquery = string.Empty;
            try
            {

               
                // The connection must already be open. This early return still passes through the
                // finally block, so the caller's connection is disposed and set to null even here.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = "Database Connection not available";
               return null;

                }

                // A 32-bit process on a 64-bit OS is refused before any query is built. The
                // connection is closed first, then disposed in finally.
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = "Program is running in 32-bit mode within a 64-bit enviroment. Check Compiler Proprties.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                       loLdcommon.gcConn.Close();
                    }
                    return null;
                }


               

                string wherestring = "";
                string branchstring = "";
                string substring = "";

                // This starts the final filter and ends with a trailing " and ". Whatever is
                // appended after it, whether the flag text for tnEconfirmFlag 2 or tcMainstring,
                // must begin with a condition, not with another connector.
                wherestring = " WHERE Firm_Number =" + loLdcommon.gcBranchcode+ " and ";

                // branchstring wraps the branch code in two lookup pieces. It is reused in both
                // date-range blocks of each case, so the branch filter appears wherever
                // branchstring is spliced in.
                branchstring = StringLookup.GetString(360863) + loLdcommon.gcBranchcode + StringLookup.GetString(893);

                string addstring = "";

                // Only when tnParticularexchange is 1 is an exchange list added. Single quotes are
                // doubled and each comma becomes "','", so "A,B" becomes "A','B" and "O'K" becomes
                // "O''K". The appended "') " then closes the list. Any other value leaves
                // addstring empty, and the query has no exchange filter.
                if (tnParticularexchange == 1)
                {
                    addstring = StringLookup.GetString(360771) + tcExchangecode.Replace("'", "''").Replace(",","','") + "') " ;
                }



                switch (tnAngleselection)
                {
                    case 2:


                        mainquery = StringLookup.GetString(1948652);
                        mainquery = mainquery + StringLookup.GetString(1948759);
                        mainquery = mainquery + StringLookup.GetString(1948856);
                        mainquery = mainquery + StringLookup.GetString(1948949);
                        mainquery = mainquery + StringLookup.GetString(1949052);
                        mainquery = mainquery + StringLookup.GetString(1949202);
                        mainquery = mainquery + StringLookup.GetString(1949309);
                        mainquery = mainquery + StringLookup.GetString(1949364) + loLdcommon.gcFirmnumber + StringLookup.GetString(588057);
                        // Both date bounds are formatted with the same lookup format string.
                        // tdStartdate is used for the lower bound and tdEnddate for the upper one.
                        mainquery = mainquery + StringLookup.GetString(1949427) + tdStartdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                        mainquery = mainquery + StringLookup.GetString(1949504) + tdEnddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112) + branchstring + StringLookup.GetString(6143) + addstring;
                        // Only the first four characters of gcFinancialyear are used. A value
                        // shorter than four characters throws here, and the catch block reports
                        // it.
                        mainquery = mainquery + StringLookup.GetString(1615077) + loLdcommon.gcFinancialyear.Substring(0, 4);
                        // With tnPrintacctwithouttran equal to 0, a second block is added that
                        // repeats the firm, start-date, branch, exchange and financial-year
                        // filters. Any nonzero value skips it entirely.
                        if (tnPrintacctwithouttran == 0)
                        {
                            mainquery = mainquery + StringLookup.GetString(1949581);
                            mainquery = mainquery + StringLookup.GetString(1949608);
                            mainquery = mainquery + StringLookup.GetString(1949717);
                            mainquery = mainquery + StringLookup.GetString(1949784) + loLdcommon.gcFirmnumber + StringLookup.GetString(588057);
                            mainquery = mainquery + StringLookup.GetString(1949849) + tdStartdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                            mainquery = mainquery + StringLookup.GetString(1889672) + branchstring + StringLookup.GetString(6143) + addstring;
                            mainquery = mainquery + StringLookup.GetString(1889496) + loLdcommon.gcFinancialyear.Substring(0, 4);
                            mainquery = mainquery + StringLookup.GetString(1949926);
                            mainquery = mainquery + StringLookup.GetString(1949997);
                            mainquery = mainquery + StringLookup.GetString(1950066);
                        }
                        mainquery = mainquery + StringLookup.GetString(1950175);
                        mainquery = mainquery + StringLookup.GetString(1950214) + loLdcommon.gcFirmnumber + StringLookup.GetString(588057);
                        mainquery = mainquery + StringLookup.GetString(1950299);
                        mainquery = mainquery + StringLookup.GetString(1950414);
                        mainquery = mainquery + StringLookup.GetString(1950525);
                        mainquery = mainquery + StringLookup.GetString(1950640);
                        mainquery = mainquery + StringLookup.GetString(1950741);
                        // Flag value 1 adds text to the query body, while value 2 adds a condition
                        // to wherestring instead. Any other value adds nothing. Case 4 follows the
                        // same rule with a different condition for value 2.
                        if (tnEconfirmFlag == 1)
                        {
                            mainquery = mainquery + StringLookup.GetString(1950834);


                        }
                        else if (tnEconfirmFlag == 2)
                        {
                            wherestring = wherestring + StringLookup.GetString(1950907);


                        }
                        if (tnOnlyactiveclients == 1)
                        {
                            mainquery = mainquery + StringLookup.GetString(1950978);
                        }
                        // The query ends with the WHERE clause, followed by the caller's filter
                        // strings exactly as given. These filter strings are not escaped the way
                        // tcExchangecode is.
                        mainquery = mainquery + wherestring + tcMainstring + tcSubstring + substring;


                        break;

                    // Case 4 opens with its own lead-in pieces and then repeats most of the case 2
                    // body. It differs in a few entries of the final section.
                    case 4:

                        mainquery = StringLookup.GetString(1951033);
                        mainquery = mainquery + StringLookup.GetString(1951076);
                        mainquery = mainquery + StringLookup.GetString(1951185);
                        mainquery = mainquery + StringLookup.GetString(1951302) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                        mainquery = mainquery + StringLookup.GetString(1951399);
                        // Before this splice, one lookup fragment inside tcMainstring is swapped
                        // for another. The caller's filter is reused in this leading part of the
                        // query.
                        mainquery = mainquery + StringLookup.GetString(1951531) + tcMainstring.Replace(StringLookup.GetString(1951654), StringLookup.GetString(1951713));
                        mainquery = mainquery + StringLookup.GetString(1951758);
                        mainquery = mainquery + StringLookup.GetString(1866626);
                        mainquery = mainquery + StringLookup.GetString(1948652);
                        mainquery = mainquery + StringLookup.GetString(1948759);
                        mainquery = mainquery + StringLookup.GetString(1948856);
                        mainquery = mainquery + StringLookup.GetString(1948949);
                        mainquery = mainquery + StringLookup.GetString(1951894);
                        mainquery = mainquery + StringLookup.GetString(1949202);
                        mainquery = mainquery + StringLookup.GetString(1949309);
                        mainquery = mainquery + StringLookup.GetString(1949364) + loLdcommon.gcFirmnumber + StringLookup.GetString(588057);
                        mainquery = mainquery + StringLookup.GetString(1949427) + tdStartdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                        mainquery = mainquery + StringLookup.GetString(1949504) + tdEnddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112) + branchstring + StringLookup.GetString(6143) + addstring;
                        mainquery = mainquery + StringLookup.GetString(1615077) + loLdcommon.gcFinancialyear.Substring(0, 4);
                        if (tnPrintacctwithouttran == 0)
                        {
                            mainquery = mainquery + StringLookup.GetString(1949581);
                            mainquery = mainquery + StringLookup.GetString(1949608);
                            mainquery = mainquery + StringLookup.GetString(1949717);
                            mainquery = mainquery + StringLookup.GetString(1949784) + loLdcommon.gcFirmnumber + StringLookup.GetString(588057);
                            mainquery = mainquery + StringLookup.GetString(1949849) + tdStartdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(41112);
                            mainquery = mainquery + StringLookup.GetString(1889672) + branchstring + StringLookup.GetString(6143) + addstring;
                            // This block uses the same lookup piece before the financial year as
                            // the outer block. The case 2 version uses a different one at this
                            // point.
                            mainquery = mainquery + StringLookup.GetString(1615077) + loLdcommon.gcFinancialyear.Substring(0, 4);
                            mainquery = mainquery + StringLookup.GetString(1949926);
                            mainquery = mainquery + StringLookup.GetString(1949997);
                            mainquery = mainquery + StringLookup.GetString(1950066);
                        }
                        mainquery = mainquery + StringLookup.GetString(1950175);
                        mainquery = mainquery + StringLookup.GetString(1950214) + loLdcommon.gcFirmnumber + StringLookup.GetString(588057);
                        mainquery = mainquery + StringLookup.GetString(1950299);
                        mainquery = mainquery + StringLookup.GetString(1950414);
                        mainquery = mainquery + StringLookup.GetString(1952096);
                        mainquery = mainquery + StringLookup.GetString(1952244);
                        mainquery = mainquery + StringLookup.GetString(1950525);
                        mainquery = mainquery + StringLookup.GetString(1952335);
                        mainquery = mainquery + StringLookup.GetString(1952434);
                        if (tnEconfirmFlag == 1)
                        {
                            mainquery = mainquery + StringLookup.GetString(1950834);


                        }
                        else if (tnEconfirmFlag == 2)
                        {
                            wherestring = wherestring + StringLookup.GetString(1952525);


                        }

                        if (tnOnlyactiveclients == 1)
                        {
                            mainquery = mainquery + StringLookup.GetString(1950978);
                        }

                        // The final filter renames segment_code_firm to gen_sub_type in
                        // tcMainstring. A caller filter written against segment_code_firm then
                        // applies to this layout's column.
                        mainquery = mainquery + wherestring + tcMainstring.Replace("segment_code_firm","gen_sub_type") + tcSubstring + substring;



                        break;

                }

                // The adapter is stored on loLdcommon rather than in a local. This lets the
                // finally block dispose it on every path.
                loLdcommon.moDataadapter = new OracleDataAdapter(mainquery, loLdcommon.gcConn);
                DataTable loDatatable = new DataTable();
                int loFill = loLdcommon.moDataadapter.Fill(loDatatable);

                // The row count goes into gcErrormessage even on success, so callers can show it
                // alongside the returned table.
                loLdcommon.gcErrormessage="Total no. of records found in [Psf_Data]: " + Convert.ToString(loDatatable.Rows.Count);
                
                mainquery = null;



                // The connection is closed before returning. The finally block still runs
                // afterwards and disposes it.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();

                }
                return loDatatable;

            }
            catch (Exception e)
            {

                // lnlineno stays 0 unless the stack trace mentions Data_Get.cs at an index past 0.
                // Only then is the text after that name parsed as a number.
                int lnlineno = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch((e.StackTrace), "Data_Get.cs*"))
                {
                    if (System.Text.RegularExpressions.Regex.Match((e.StackTrace), "Data_Get.cs*").Index > 0)
                    {
                        lnlineno = Convert.ToInt32(e.StackTrace.Substring(e.StackTrace.IndexOf("Data_Get.cs:", 0) + 6));
                    }

                }

                // The message combines a lookup prefix, the exception text, this method's name and
                // lnlineno. The same text is then written to the error log.
                loLdcommon.gcErrormessage = StringLookup.GetString(42274) + e.Message + System.Environment.NewLine +
                "Procedure Name: " + MethodBase.GetCurrentMethod().Name + "  -  " + " Line No." + lnlineno.ToString();





                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();

                }
                // The log entry is tagged "Clientlogin" and the firm number. The full stack trace
                // is passed along for diagnosis.
                loLdcommon.WriteToErrorLog("Clientlogin", e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringLookup.GetString(6143));
                return null;
            }
            finally
            {
                // This runs after every return, including the early ones. Disposing and nulling
                // gcConn means the caller cannot reuse the connection and must open a new one
                // before the next call.
                if (loLdcommon.moDataadapter != null)
                {
                    loLdcommon.moDataadapter.Dispose();
                }
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;


            }


        }
    }
}
