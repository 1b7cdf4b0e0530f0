/*
 * Looks up client details for a closure by any combination of tcLdClientcode, tcNSDLBoid and
 * tcCDSLClientboid, building a single Oracle query from resource text fragments. When all three
 * are given, one fixed join form is used. Otherwise each supplied identifier adds its own join,
 * and its filter term is collected in lcWhere and appended at the end. The table is returned even
 * when it is empty or has several rows, with gcErrormessage describing the outcome; null comes
 * only from the connection and bitness checks, all-blank input, or an exception. As in
 * getClientdetails, the finally block disposes and nulls the connection, so every call needs a
 * fresh open one.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BLL;
using clientlevel;
using Oracle.ManagedDataAccess.Client;
using Resources;



namespace EKyc
{
   public partial class EkycData:BllDisposable
   {
        /// <summary>
        /// Null stays null, and concatenating it into the query adds nothing. Any other value has
        /// its single quotes doubled.
        /// </summary>
        private static string EscapeClosureSqlValue(string tcValue)
        {
            return tcValue == null ? null : tcValue.Replace("'", "''");
        }

        /// <summary>
        /// The query filters on tcLdFirmnumber. loLdcommon.gcFirmnumber is used only when writing
        /// the error log.
        /// </summary>
        public DataTable getclientdetailsforClosure(Cliole loLdcommon, string tcCDSLClientboid ,string tcNSDLBoid,string tcLdClientcode,string tcLdFirmnumber)
        {
            string lcSelectsql =string.Empty;
            string lcErrormessage=string.Empty;
            string lcWhere = string.Empty;

            // This return comes before the try block, so the connection is left as it is.
            if (loLdcommon.gcConn.State!= ConnectionState.Open )
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            // A 32-bit process on a 64-bit OS is refused; the connection is closed but not
            // disposed, because the finally block is not reached.
            if (Environment.Is64BitOperatingSystem == true)
            {
                if (!Environment.Is64BitProcess)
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
                // Only an input with all three identifiers blank is rejected; any one of them is
                // enough to continue. Because this return is inside the try block, the finally
                // block still disposes the connection.
                if (String.IsNullOrWhiteSpace (tcCDSLClientboid ))
                {
                    if (String.IsNullOrWhiteSpace(tcNSDLBoid ))
                    {
                        if (String.IsNullOrWhiteSpace(tcLdClientcode ))
                        {
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }
                            loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(384451);
                            return null;
                        }
                    }
                    
                    
                }

                // The column-list fragments are read in order. Some ids repeat (385573, 386150,
                // 386455), so their text appears more than once in the query.
                int[] laSelectparts =
                {
                    384558, 384659, 384760, 384833, 384948, 385063, 385180, 385316, 385363, 385484,
                    385573, 385761, 385897, 386035, 386150, 386338, 386455, 386504, 386565, 386614,
                    386737, 385573, 386826, 386962, 387100, 386150, 387215, 386455, 387332, 387393,
                    387508, 387623, 387738, 387845, 387954, 388075, 388209, 388353, 388495, 388540,
                    388601, 388628, 388689
                };
                foreach (int liPart in laSelectparts)
                {
                    lcSelectsql += StringDecoder.ReadResourceString(liPart);
                }

                // These filter fragments are shared by both branches and are appended just before
                // the final condition.
                int[] laFilterparts = { 390007, 390163, 390230, 390386, 390463, 390629, 390706 };
                string lcQuote = StringDecoder.ReadResourceString(568);
                string lcFirmnumber = EscapeClosureSqlValue(tcLdFirmnumber);
                string lcClientcode = EscapeClosureSqlValue(tcLdClientcode);
                string lcNSDLBoid = EscapeClosureSqlValue(tcNSDLBoid);
                string lcCDSLClientboid = EscapeClosureSqlValue(tcCDSLClientboid);

                // All three identifiers are present, so a single fixed form is built with every
                // value placed inline. lcWhere is not used on this path.
                if (!String.IsNullOrWhiteSpace(tcLdClientcode) && !String.IsNullOrWhiteSpace(tcNSDLBoid) && !String.IsNullOrWhiteSpace(tcCDSLClientboid))
                {
                    lcSelectsql += StringDecoder.ReadResourceString(388851);
                    lcSelectsql += StringDecoder.ReadResourceString(388928);
                    lcSelectsql += StringDecoder.ReadResourceString(389094) + lcFirmnumber + lcQuote;
                    lcSelectsql += StringDecoder.ReadResourceString(389177) + lcClientcode + lcQuote;
                    lcSelectsql += StringDecoder.ReadResourceString(389256);
                    lcSelectsql += StringDecoder.ReadResourceString(389337);
                    lcSelectsql += StringDecoder.ReadResourceString(389507) + lcNSDLBoid + lcQuote;
                    lcSelectsql += StringDecoder.ReadResourceString(389596);
                    lcSelectsql += StringDecoder.ReadResourceString(389679);
                    lcSelectsql += StringDecoder.ReadResourceString(389851) + lcCDSLClientboid + lcQuote;
                    lcSelectsql += StringDecoder.ReadResourceString(389938);
                    foreach (int liPart in laFilterparts)
                    {
                        lcSelectsql += StringDecoder.ReadResourceString(liPart);
                    }
                    lcSelectsql += StringDecoder.ReadResourceString(390872);
                }
                else
                {
                    // The client code adds its join filtered by firm number and starts lcWhere
                    // with the client-code term.
                    if (!String.IsNullOrWhiteSpace(tcLdClientcode))
                    {
                        lcSelectsql += StringDecoder.ReadResourceString(391148);
                        lcSelectsql += StringDecoder.ReadResourceString(388928);
                        lcSelectsql += StringDecoder.ReadResourceString(389094) + lcFirmnumber + lcQuote;
                        lcWhere = StringDecoder.ReadResourceString(391215) + lcClientcode + lcQuote;
                    }

                    if (!String.IsNullOrWhiteSpace(tcNSDLBoid))
                    {
                        lcSelectsql += StringDecoder.ReadResourceString(391284);
                        lcSelectsql += StringDecoder.ReadResourceString(391355);
                        // The first term in lcWhere uses fragment 391523 and later terms use
                        // 391596. With client code and NSDL given, lcWhere is 391215+code+quote
                        // followed by 391596+nsdl+quote; with only NSDL given, it is
                        // 391523+nsdl+quote.
                        lcWhere += !String.IsNullOrWhiteSpace(lcWhere)
                            ? StringDecoder.ReadResourceString(391596) + lcNSDLBoid + lcQuote
                            : StringDecoder.ReadResourceString(391523) + lcNSDLBoid + lcQuote;
                    }
                    else
                    {
                        // When tcNSDLBoid is blank, an alternative join built from fragments
                        // 391675, 389337 and 391756 is appended instead.
                        lcSelectsql += StringDecoder.ReadResourceString(391675);
                        lcSelectsql += StringDecoder.ReadResourceString(389337);
                        lcSelectsql += StringDecoder.ReadResourceString(391756) + lcNSDLBoid + lcQuote;
                    }

                    if (!String.IsNullOrWhiteSpace(tcCDSLClientboid))
                    {
                        lcSelectsql += StringDecoder.ReadResourceString(391843);
                        lcSelectsql += StringDecoder.ReadResourceString(391914);
                        // The CDSL term follows the same rule: 392084 when lcWhere is still empty,
                        // 392157 otherwise.
                        lcWhere += !String.IsNullOrWhiteSpace(lcWhere)
                            ? StringDecoder.ReadResourceString(392157) + lcCDSLClientboid + lcQuote
                            : StringDecoder.ReadResourceString(392084) + lcCDSLClientboid + lcQuote;
                    }
                    else
                    {
                        lcSelectsql += StringDecoder.ReadResourceString(392236);
                        lcSelectsql += StringDecoder.ReadResourceString(391914);
                        lcSelectsql += StringDecoder.ReadResourceString(392317) + lcCDSLClientboid + lcQuote;
                    }

                    lcSelectsql += StringDecoder.ReadResourceString(392404);
                    foreach (int liPart in laFilterparts)
                    {
                        lcSelectsql += StringDecoder.ReadResourceString(liPart);
                    }
                    // Validation guarantees at least one identifier, and this branch only runs
                    // when at least one is blank, so lcWhere always holds at least one term here.
                    lcSelectsql += StringDecoder.ReadResourceString(392471) + lcWhere;
                }

                // The adapter is kept on loLdcommon so the finally block can dispose it.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSelectsql, loLdcommon.gcConn);
                DataTable loDt = new DataTable();
                int liRowAffected = loLdcommon.moDataadapter.Fill(loDt);


                // With zero rows, one of seven messages is chosen according to which identifiers
                // are non-blank, covering every combination that validation allows, and it is
                // prefixed by 2041. The empty table is still returned.
                if (loDt.Rows.Count==0)
                {
                    if (!String.IsNullOrWhiteSpace(tcLdClientcode) && !String.IsNullOrWhiteSpace(tcCDSLClientboid) && !String.IsNullOrWhiteSpace(tcNSDLBoid))
                    {
                        lcErrormessage = StringDecoder.ReadResourceString(392486) + tcLdClientcode + StringDecoder.ReadResourceString(392513) + tcCDSLClientboid + StringDecoder.ReadResourceString(392568) + tcNSDLBoid;
                    }
                    else if (!String.IsNullOrWhiteSpace(tcLdClientcode) && String.IsNullOrWhiteSpace(tcCDSLClientboid) && String.IsNullOrWhiteSpace(tcNSDLBoid))
                    {
                        lcErrormessage = StringDecoder.ReadResourceString(392599) + tcLdClientcode;
                    }
                    else if (!String.IsNullOrWhiteSpace(tcLdClientcode) && !String.IsNullOrWhiteSpace(tcCDSLClientboid) && String.IsNullOrWhiteSpace(tcNSDLBoid))
                    {
                        lcErrormessage = StringDecoder.ReadResourceString(392486) + tcLdClientcode + StringDecoder.ReadResourceString(392513) + tcCDSLClientboid;
                    }
                    else if (!String.IsNullOrWhiteSpace(tcLdClientcode) && String.IsNullOrWhiteSpace(tcCDSLClientboid) && !String.IsNullOrWhiteSpace(tcNSDLBoid))
                    {
                        lcErrormessage = StringDecoder.ReadResourceString(392486) + tcLdClientcode + StringDecoder.ReadResourceString(392670) + tcNSDLBoid;
                    }
                    else if (String.IsNullOrWhiteSpace(tcLdClientcode) && !String.IsNullOrWhiteSpace(tcCDSLClientboid) && !String.IsNullOrWhiteSpace(tcNSDLBoid))
                    {
                        lcErrormessage = StringDecoder.ReadResourceString(392725) + tcCDSLClientboid + StringDecoder.ReadResourceString(392568) + tcNSDLBoid;
                    }
                    else if (String.IsNullOrWhiteSpace(tcLdClientcode) && String.IsNullOrWhiteSpace(tcCDSLClientboid) && !String.IsNullOrWhiteSpace(tcNSDLBoid))
                    {
                        lcErrormessage = StringDecoder.ReadResourceString(392804) + tcNSDLBoid;
                    }
                    else if (String.IsNullOrWhiteSpace(tcLdClientcode) && !String.IsNullOrWhiteSpace(tcCDSLClientboid) && String.IsNullOrWhiteSpace(tcNSDLBoid))
                    {
                        lcErrormessage = StringDecoder.ReadResourceString(392869) + tcCDSLClientboid;
                    }

                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(2041) + lcErrormessage;
                    
                }

                else if (loDt.Rows.Count > 1)
                {
                    // With several rows, a message is set only when all three identifiers were
                    // given. Otherwise gcErrormessage keeps the value it had before the call.
                    if (!String.IsNullOrWhiteSpace(tcLdClientcode))
                    {
                        if (!String.IsNullOrWhiteSpace(tcCDSLClientboid))
                        {
                            if (!String.IsNullOrWhiteSpace(tcNSDLBoid))
                            {
                                lcErrormessage = StringDecoder.ReadResourceString(392486) + tcLdClientcode + StringDecoder.ReadResourceString(392934) + tcCDSLClientboid + StringDecoder.ReadResourceString(392568) + tcNSDLBoid + StringDecoder.ReadResourceString(392965);
                                loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(2041) + lcErrormessage;
                            }
                        }
                    }

                    
                }

                else
                {
                    // Exactly one row gives resource 5998 followed by "1".
                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(5998) + loDt.Rows.Count.ToString();
                }

               

                // Closing here is followed by disposal in the finally block.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }


                lcSelectsql = null;

                return loDt;
            }
            catch (System.Exception ex)
            {

                Int32 lnLinenumber = 0;
                // The pattern comes from resource 6008. The number is read from six characters
                // past the first occurrence of resource 6019 up to the end of the trace, and it
                // stays 0 when the pattern is missing or matches at position 0.
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, StringDecoder.ReadResourceString(6008)))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, StringDecoder.ReadResourceString(6008)).Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(ex.StackTrace.Substring((ex.StackTrace.IndexOf(StringDecoder.ReadResourceString(6019), 0) + 6)));
                    }
                }

                loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(65886) + ex.Message + Environment.NewLine + StringDecoder.ReadResourceString(65933) +
                        System.Reflection.MethodBase.GetCurrentMethod().Name + StringDecoder.ReadResourceString(65952) + lnLinenumber.ToString();
               
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // The log receives loLdcommon.gcFirmnumber and the query text built so far, which
                // may be partial.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name,
                ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSelectsql);

                return null;
            }
            finally
            {
                // The adapter can be null when the all-blank validation return, or a failure while
                // the query was being built, reaches this point before any adapter was assigned.
                if (loLdcommon.moDataadapter != null)
                {
                    loLdcommon.moDataadapter.Dispose();
                }
                loLdcommon.moDataadapter = null;
                // Every path through the try block ends with the connection disposed and nulled,
                // so loLdcommon needs a new open connection before the next call.
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
   }
}
