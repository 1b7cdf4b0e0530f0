/*
 * Builds Oracle SELECT statements from text fragments returned by StringLookup.GetString, fills a
 * DataTable through the shared Cliole object and hands the table back, or null on any failure.
 * Both public methods follow the same path: check that loLdcommon.gcConn is open, refuse to run as
 * a 32-bit process on a 64-bit OS, splice branch, firm and caller values into the SQL, fill
 * through loLdcommon.moDataadapter, then close the connection. Status and error text are reported
 * through loLdcommon.gcErrormessage rather than by exceptions. The finally blocks dispose the
 * adapter and the connection and set both to null, so each call consumes the connection it was
 * given and the caller must supply a new open one before the next call.
 */
namespace clientlevel.Thinclientlevel
{
    using clientlevel.Thinclientlevel.BLL;
    using EncodedStrings;
    using System;
    using System.Data;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using Microsoft.VisualBasic;
    using Oracle.ManagedDataAccess.Client;
    using System.Text;

    /// <summary>
    /// Holds no fields of its own; all state it reads and writes lives on the Cliole argument
    /// passed to each method.
    /// </summary>
    public class Clientlogin : BllDisposable
    {
        /// <summary>
        /// Runs one query chosen by tnAngleselection and returns the filled table, or null with
        /// gcErrormessage set; tnDatasessionid and tcSubstring are not read by this method.
        /// </summary>
        public DataTable getClientsubInformation(int tnAngleselection, int tnDatasessionid, string tcClientfilter, string tcMainstring, string tcSubstring, Cliole loLdcommon)
        {
            string cmdtxt = string.Empty;
            try
            {
               // This early return still passes through the finally block, so even a connection
               // that was not open is disposed and gcConn ends up null.
               if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = "Connection object not open";
                    return null;
                }

                // A 32-bit process on a 64-bit OS is rejected before any SQL is built; on a 32-bit
                // OS the check is skipped entirely.
                if (Environment.Is64BitOperatingSystem)
                {
                   
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = @"please run the application specific to x64 architecture"; 
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                                loLdcommon.gcConn.Close();
                        }

                        return null;  
                    }
                }
                 
                string  cLdzone = "";
                 // Branch condition appended after tcMainstring at the end of the query;
                 // Paymentrequest builds the same fragment from the same lookups.
                 cLdzone = StringLookup.GetString(1210750) + loLdcommon.gcBranchcode + StringLookup.GetString(738);

                // Only selection 6 builds a query; for any other value cmdtxt stays empty and that
                // empty text is what the adapter is given.
                if (Convert.ToInt32(tnAngleselection) == 6)
                {

                    cmdtxt += StringLookup.GetString(1452573);
                    cmdtxt += StringLookup.GetString(1452660);
                    cmdtxt += StringLookup.GetString(1452755);
                    cmdtxt += StringLookup.GetString(1452840);
                    cmdtxt = cmdtxt + StringLookup.GetString(1452935) + loLdcommon.gcFirmnumber + StringLookup.GetString(588057);
                    cmdtxt += StringLookup.GetString(1453010);
                    cmdtxt = cmdtxt + StringLookup.GetString(1453113) + loLdcommon.gcFirmnumber + StringLookup.GetString(588057);
                    cmdtxt += StringLookup.GetString(1453174);
                    // The client filter has its single quotes doubled by EscapeSqlLiteral before
                    // it is placed between the surrounding fragments.
                    cmdtxt = cmdtxt + StringLookup.GetString(1453283) + EscapeSqlLiteral(tcClientfilter) + StringLookup.GetString(893);
                    // tcMainstring is appended exactly as the caller passes it, with no quote
                    // doubling, followed by the branch condition.
                    cmdtxt =   cmdtxt + tcMainstring + cLdzone;
              
                }


                // The adapter is stored on loLdcommon rather than in a local so the finally block
                // can dispose it on every path.
                loLdcommon.moDataadapter = new OracleDataAdapter(cmdtxt, loLdcommon.gcConn);

                DataTable myDataTable = new DataTable();
                
                // Fill opens nothing itself here because the connection was already verified open;
                // iResult is not used further.
                int iResult = loLdcommon.moDataadapter.Fill(myDataTable);

               // The connection is closed as soon as the rows are in memory, since the returned
               // DataTable no longer needs it.
               if (loLdcommon.gcConn.State == ConnectionState.Open)
               {
                  loLdcommon.gcConn.Close();
               }

                // On success gcErrormessage carries a row count, e.g. "Record selected 12", so
                // callers read it as a status line as well as an error.
                loLdcommon.gcErrormessage = "Record selected " + myDataTable.Rows.Count.ToString();
                cmdtxt = null;
                return myDataTable;

            }
            catch (Exception ex)
            {
                int ReturnError = 0;


                // Recovers a line number from the stack trace for the message; it stays 0 when the
                // trace has no ":line N" text.
                if (Regex.IsMatch(ex.StackTrace, @":line \d+"))
                {

                    Match lineMatch = Regex.Match(ex.StackTrace, @":line \d+");
                    if (lineMatch.Index > 0)
                        ReturnError = Convert.ToInt32(lineMatch.Value.Substring(6));
                
                }



                // The message combines the exception text, the method name found through
                // reflection and the recovered line number.
                loLdcommon.gcErrormessage = @"Error Occured : " +  ex.Message + Environment.NewLine  +  @"Error in method : " + MethodBase.GetCurrentMethod().Name  +  @" line : " + ReturnError.ToString() ;

                // The connection is closed before logging so it is not left open while the error
                // is written out.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                //Log the error to Filesystem
                loLdcommon.WriteToErrorLog(@"p_d_clien_levy_bllfunctions.cs", ex.StackTrace, loLdcommon.gcErrormessage,
                                    loLdcommon.gcFirmnumber, @"getClientsubinfo");
                
                return null;  
            }
             finally
            {

                // Runs on success, on both early returns and after the catch block, so the adapter
                // and connection never outlive the call.
                if (loLdcommon.moDataadapter != null)
                {
                    loLdcommon.moDataadapter.Dispose();
                }
                loLdcommon.moDataadapter = null;
                // Disposing and nulling gcConn means loLdcommon cannot be reused for another query
                // until a new connection is assigned.
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;

            }
        }


        /// <summary>
        /// Builds one large statement that evaluates the same blocks for three dates and filters by
        /// firm, branch, financial year and client code, returning a copy of the filled table or
        /// null on failure.
        /// </summary>
        public DataTable Paymentrequest(DateTime tdFirstdate,  DateTime tdSeconddate ,DateTime tdThirdddate, Cliole loLdcommon, string tcClientcode )
        {
            string cmdtxt = string.Empty;
            try
            {
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = "Connection object not open";
                    return null;
                }

                if (Environment.Is64BitOperatingSystem)
                {
                    
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = @"please run the application specific to x64 architecture";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        return null;
                    }
                }
                string cLczone=string.Empty;
                string cLmzone=string.Empty;
                // Literal condition that opens a TO_DATE call on the maximum effective date; it is
                // spliced in twice below, each time followed by a lookup fragment.
                string cLmlogcond = @" AND MAX(udf_dateformat(effective_dt)) <= TO_DATE('";
                string cLdzone ="" ;
                string cLpclzone = "";
                // Stays empty and is appended as is, so it adds nothing to the query text.
                string cLpclzonewhr =""; 
                // Client code with single quotes doubled, used in two separate places in the
                // query.
                string cLclientcode = EscapeSqlLiteral(tcClientcode);

                // Branch condition fragment, the same one getClientsubInformation appends.
                cLdzone =  StringLookup.GetString(1210750) + loLdcommon.gcBranchcode + StringLookup.GetString(738);
             

                // A second branch-based fragment, closed by the same lookup used to end the quoted
                // client filter in getClientsubInformation.
                cLpclzone = StringLookup.GetString(360863) + loLdcommon.gcBranchcode + StringLookup.GetString(893);
              
                // cLmzone and cLczone both start empty, so the concatenation with themselves just
                // assigns the firm-based fragment.
                cLmzone = cLmzone + StringLookup.GetString(360671) + loLdcommon.gcFirmnumber + StringLookup.GetString(26490);

                cLczone = cLczone + StringLookup.GetString(1453432) + loLdcommon.gcFirmnumber + StringLookup.GetString(26490);


               
                cmdtxt = "";

                cmdtxt += StringLookup.GetString(1453499);
                cmdtxt += StringLookup.GetString(1453552);
                cmdtxt += StringLookup.GetString(1453702);
                cmdtxt += StringLookup.GetString(1453842);
                cmdtxt += StringLookup.GetString(1453978);
                cmdtxt += StringLookup.GetString(1454093);
                cmdtxt += StringLookup.GetString(1454196);
                cmdtxt += StringLookup.GetString(1454303);
                cmdtxt += StringLookup.GetString(1454406);
                cmdtxt += StringLookup.GetString(1454501);
                cmdtxt += StringLookup.GetString(1454645);
                cmdtxt += StringLookup.GetString(1454785);
                cmdtxt += StringLookup.GetString(1454872);
                cmdtxt += StringLookup.GetString(1454959);
                cmdtxt += StringLookup.GetString(1455016);
                cmdtxt += StringLookup.GetString(1455162);
                cmdtxt += StringLookup.GetString(1455320);
                cmdtxt += StringLookup.GetString(1455478);
                cmdtxt += StringLookup.GetString(1455589);
                // The branch condition, firm fragment and client code are joined in one run, so
                // the order of these three lines shapes the WHERE text.
                cmdtxt = cmdtxt + StringLookup.GetString(1455721) + cLdzone;
                cmdtxt = cmdtxt + cLczone + StringLookup.GetString(1455851) + cLclientcode + StringLookup.GetString(893);
                cmdtxt += StringLookup.GetString(372538);
                cmdtxt += StringLookup.GetString(1455916);
                cmdtxt += StringLookup.GetString(1455983);
                cmdtxt += StringLookup.GetString(1456066);
                cmdtxt += StringLookup.GetString(1456129);
                cmdtxt += StringLookup.GetString(1456192);
                cmdtxt += StringLookup.GetString(1456251);
                cmdtxt += StringLookup.GetString(1456332);
                cmdtxt += StringLookup.GetString(1456401);
                cmdtxt += StringLookup.GetString(1456464);
                cmdtxt = cmdtxt + StringLookup.GetString(1456543) + cLmlogcond + StringLookup.GetString(1456588);
                cmdtxt += StringLookup.GetString(311437);
                // Each of the three dates is written with the same format string from the lookup,
                // so all three reach the SQL in one identical text layout.
                cmdtxt = cmdtxt + StringLookup.GetString(1456623) + tdFirstdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(415054);
                cmdtxt += StringLookup.GetString(1456716);
                cmdtxt += StringLookup.GetString(329963);
                cmdtxt += StringLookup.GetString(1456817);
                cmdtxt += StringLookup.GetString(1456864);
                cmdtxt += StringLookup.GetString(311437);
                cmdtxt = cmdtxt + StringLookup.GetString(1456623) + tdSeconddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(415054);
                cmdtxt += StringLookup.GetString(1456716);
                cmdtxt += StringLookup.GetString(1134884);
                cmdtxt += StringLookup.GetString(1456817);
                cmdtxt += StringLookup.GetString(1456919);
                cmdtxt += StringLookup.GetString(311437);
                cmdtxt = cmdtxt + StringLookup.GetString(1456623) + tdThirdddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(415054);
                cmdtxt += StringLookup.GetString(1456716);
                cmdtxt += StringLookup.GetString(1134884);
                cmdtxt += StringLookup.GetString(1456817);
                cmdtxt += StringLookup.GetString(1456976);
                cmdtxt += StringLookup.GetString(1457033);
                cmdtxt += StringLookup.GetString(1457163);
                cmdtxt += StringLookup.GetString(1457286);
                cmdtxt += StringLookup.GetString(1457476);
                cmdtxt += StringLookup.GetString(1457642);
                cmdtxt += StringLookup.GetString(1457852);
                cmdtxt += StringLookup.GetString(1458042);
                cmdtxt += StringLookup.GetString(1458238);
                cmdtxt += StringLookup.GetString(1458335);
                cmdtxt += StringLookup.GetString(1458495);
                cmdtxt += StringLookup.GetString(1458645);
                cmdtxt += StringLookup.GetString(1458750);
                cmdtxt += StringLookup.GetString(1458789);
                cmdtxt += StringLookup.GetString(1458904);
                cmdtxt += StringLookup.GetString(1459023);
                cmdtxt += StringLookup.GetString(1459092);
                cmdtxt += StringLookup.GetString(1459191);
                cmdtxt += StringLookup.GetString(1459282);
                cmdtxt += StringLookup.GetString(1459363);
                cmdtxt += StringLookup.GetString(1459468);
                cmdtxt += StringLookup.GetString(1459565);
                cmdtxt += StringLookup.GetString(1459642);
                cmdtxt += StringLookup.GetString(1459745);
                cmdtxt += StringLookup.GetString(1459840);
                cmdtxt += StringLookup.GetString(1459945);
                cmdtxt += StringLookup.GetString(1460068);
                cmdtxt += StringLookup.GetString(1460121);
                cmdtxt += StringLookup.GetString(1460212);
                cmdtxt = cmdtxt + StringLookup.GetString(1460376) + loLdcommon.gcFirmnumber + StringLookup.GetString(893);
                // Only the first four characters of gcFinancialyear are used; a shorter value
                // throws ArgumentOutOfRangeException, which lands in the catch block.
                cmdtxt = cmdtxt + StringLookup.GetString(1460431) + loLdcommon.gcFinancialyear.Substring(0, 4);
                cmdtxt = cmdtxt + StringLookup.GetString(1460500) + cLmzone;
                cmdtxt = cmdtxt + StringLookup.GetString(1460559) + cLclientcode + StringLookup.GetString(893);
                // The empty cLpclzonewhr adds nothing after the lookup fragment.
                cmdtxt = cmdtxt + cLpclzone + StringLookup.GetString(1296873) + cLpclzonewhr;
                cmdtxt = cmdtxt + StringLookup.GetString(313578) + cLmlogcond + StringLookup.GetString(35437);
                cmdtxt += StringLookup.GetString(1460608);
                cmdtxt += StringLookup.GetString(1460709);
                cmdtxt += StringLookup.GetString(1460804);
                cmdtxt += StringLookup.GetString(1460883);
                cmdtxt += StringLookup.GetString(372704);
                cmdtxt += StringLookup.GetString(1460922);
                // The second part of the query repeats the three-date pattern with different
                // surrounding fragments, again in first, second, third order.
                cmdtxt = cmdtxt + StringLookup.GetString(1460947) + tdFirstdate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(415054);
                cmdtxt += StringLookup.GetString(1461034);
                cmdtxt += StringLookup.GetString(361969);
                cmdtxt += StringLookup.GetString(1097619);
                cmdtxt += StringLookup.GetString(1461129);
                cmdtxt += StringLookup.GetString(1460922);
                cmdtxt = cmdtxt + StringLookup.GetString(1460947) + tdSeconddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(415054);
                cmdtxt += StringLookup.GetString(1461034);
                cmdtxt += StringLookup.GetString(851884);
                cmdtxt += StringLookup.GetString(1097619);
                cmdtxt += StringLookup.GetString(1461168);
                cmdtxt += StringLookup.GetString(1460922);
                cmdtxt = cmdtxt + StringLookup.GetString(1460947) + tdThirdddate.ToString(StringLookup.GetString(90250)) + StringLookup.GetString(415054);
                cmdtxt += StringLookup.GetString(1461034);
                cmdtxt += StringLookup.GetString(851884);
                cmdtxt += StringLookup.GetString(1097619);
                cmdtxt += StringLookup.GetString(1461129);
                cmdtxt += StringLookup.GetString(1461209);
                cmdtxt += StringLookup.GetString(1461314);


                // As in getClientsubInformation, the adapter is kept on loLdcommon so the finally
                // block can dispose it.
                loLdcommon.moDataadapter = new OracleDataAdapter(cmdtxt, loLdcommon.gcConn);

                DataTable myDataTable = new DataTable();
              
                int iResult = loLdcommon.moDataadapter.Fill(myDataTable);
                // The table name is set before the copy below is made from its default view.
                myDataTable.TableName = "O";

                loLdcommon.gcErrormessage = "Record selected " + myDataTable.Rows.Count.ToString();


                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                cmdtxt = null;
                // The default view has no filter or sort set here, so ToTable returns a new table
                // holding the same rows.
                return myDataTable.DefaultView.ToTable(); 

            }
            catch (Exception ex)
            {
                int ReturnError = 0;
                if (Regex.IsMatch(ex.StackTrace, @":line \d+"))
                {

                    Match lineMatch = Regex.Match(ex.StackTrace, @":line \d+");
                    if (lineMatch.Index > 0)
                        ReturnError = Convert.ToInt32(lineMatch.Value.Substring(6));

                }

                // Same line recovery and message layout as in getClientsubInformation; the method
                // name comes from reflection, not a literal.
                loLdcommon.gcErrormessage = @"Error Occured : " + ex.Message + Environment.NewLine + @"Error in method : " + MethodBase.GetCurrentMethod().Name + @" line : " + ReturnError.ToString();

                // Unlike getClientsubInformation, the log call that follows passes cmdtxt, which
                // holds whatever part of the query had been built before the failure.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                //Log the error to Filesystem
                loLdcommon.WriteToErrorLog(StringLookup.GetString(1461364), ex.StackTrace, loLdcommon.gcErrormessage,
                                    loLdcommon.gcFirmnumber, cmdtxt);
                return null;
            }

             finally
            {
                // Same cleanup as getClientsubInformation: the adapter and connection are disposed
                // and nulled on every exit path.
                if (loLdcommon.moDataadapter != null)
                {
                    loLdcommon.moDataadapter.Dispose();
                }
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;

            }
        }

        /// <summary>
        /// Doubles every single quote so the text can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null passes through as null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
