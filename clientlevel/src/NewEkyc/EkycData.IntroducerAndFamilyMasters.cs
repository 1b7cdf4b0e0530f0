/*
 * Runs one of several fixed queries against the open Oracle connection in the Cliole object and
 * returns the filled DataTable, or null with gcErrormessage set. The query text is built by
 * joining resource strings with caller values chosen by a selection number. Both methods refuse to
 * run in a 32-bit process on a 64-bit OS. Every path ends in the finally block, which disposes the
 * adapter and the connection and sets gcConn to null, so each call needs a freshly assigned,
 * opened connection.
 */
using System;
using System.Reflection;
using System.Data;
using System.Data.OleDb;
using BLL;
using System.Text.RegularExpressions;
using clientlevel;
using Oracle.ManagedDataAccess.Client;
using Resources;
namespace NewEkyc
{
    public partial class EkycData : BLL.BllDisposable
    {
        /// <summary>
        /// Returns the rows for selection 1 to 4, or null on failure. On success gcErrormessage is
        /// not cleared but set to a resource text followed by the row count.
        /// </summary>
        public DataTable getIntroducermaster(int tnAngleselection, string tcMainstring, string tcSubstring, Cliole loLdcommon)
        {
            string lcSql = string.Empty; 

            try
            {
                // This check sits inside the try, so the finally block still runs on this return
                // and disposes and nulls a connection that was never open; the caller must assign
                // a new one either way.
                if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                    return null;
                }

                // Only a 32-bit process on a 64-bit OS is refused; a 32-bit process on a 32-bit OS
                // carries on.
                if(Environment.Is64BitOperatingSystem)
                {
                    if(!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if(loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                    
                    
                }
                // Cases 1 to 3 end by inserting gcFirmnumber between resource pieces, while case 4
                // uses no caller value. Any other selection leaves lcSql empty, and that empty
                // text is still handed to the adapter.
                switch (tnAngleselection)
                {
                    case 1:
                        lcSql = StringDecoder.ReadResourceString(195428);
                        lcSql = lcSql + StringDecoder.ReadResourceString(195543);
                        lcSql = lcSql + StringDecoder.ReadResourceString(195656);
                        lcSql = lcSql + StringDecoder.ReadResourceString(195786);
                        lcSql = lcSql + StringDecoder.ReadResourceString(195916);
                        lcSql = lcSql + StringDecoder.ReadResourceString(196046);
                        lcSql = lcSql + StringDecoder.ReadResourceString(196159);
                        lcSql = lcSql + StringDecoder.ReadResourceString(196284);
                        // Cases 1 and 2 share this and the next two pieces, so changing those
                        // resources changes both queries.
                        lcSql = lcSql + StringDecoder.ReadResourceString(196409);
                        lcSql = lcSql + StringDecoder.ReadResourceString(196524);
                        lcSql = lcSql + StringDecoder.ReadResourceString(196591) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                        break;
                    case 2:
                        lcSql = StringDecoder.ReadResourceString(196668);
                        lcSql = lcSql + StringDecoder.ReadResourceString(196769);
                        lcSql = lcSql + StringDecoder.ReadResourceString(196409);
                        lcSql = lcSql + StringDecoder.ReadResourceString(196524);
                        lcSql = lcSql + StringDecoder.ReadResourceString(196591) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                        break;
                    case 3:
                        lcSql = StringDecoder.ReadResourceString(196868);
                        lcSql = lcSql + StringDecoder.ReadResourceString(197052) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                        break;
                    case 4:
                        lcSql = StringDecoder.ReadResourceString(197188);
                        lcSql = lcSql + StringDecoder.ReadResourceString(196524);
                        break;
                }

                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSql, loLdcommon.gcConn);
               
                DataTable loDt = new DataTable();

                // Fill leaves a connection it did not open in the state it found it, which is why
                // the connection is closed explicitly below.
                int lnRow = loLdcommon.moDataadapter.Fill(loDt);

                loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(5998) + loDt.Rows.Count.ToString();
               
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                lcSql = null;

                return loDt;
            }
            catch (Exception ex)
            {
                int lnLinenumber = 0;

                // A line number is read only when the pattern matches after the first character of
                // the stack trace; no match, or a match at index 0, leaves it 0.
                if (Regex.IsMatch(ex.StackTrace, StringDecoder.ReadResourceString(6008)))
                {
                    if (Regex.Match(ex.StackTrace, StringDecoder.ReadResourceString(6008)).Index > 0)
                    {
                        // Everything from six characters past the first marker to the end of the
                        // stack trace must parse as a single integer.
                        lnLinenumber = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringDecoder.ReadResourceString(6019), 0) + 6));
                    }
                }
                

                loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(65886) + ex.Message
                   + Environment.NewLine + StringDecoder.ReadResourceString(65933) + System.Reflection.MethodBase.GetCurrentMethod().Name + StringDecoder.ReadResourceString(65952) + lnLinenumber.ToString();

                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // lcSql is logged with the error, so the log shows the query assembled before the
                // failure, or an empty string if it failed before the switch.
                loLdcommon.WriteToErrorLog(StringDecoder.ReadResourceString(197390), ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSql);
                
                return null;
            }
            finally
            {
                // Null-conditional because returns and exceptions that happen before the adapter
                // is created also reach this block.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }          

        /// <summary>
        /// Same open-connection check, 64-bit rule, null-on-failure result and disposal in finally
        /// as the introducer lookup. Selections 1 and 2 each build a query that includes the branch
        /// code; selection 2 also includes gcFirmnumber.
        /// </summary>
        public DataTable getFamilymaster(int tnAngleselection, Cliole loLdcommon, string tcBranchcode)
        {
            string lcSql = string.Empty;
            DataTable loDt;
            try
            {
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                    return null;
                }

                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }

                // A negative selection acts like its positive value, so -2 runs case 2. For
                // int.MinValue, Math.Abs throws OverflowException, which the catch turns into a
                // null return.
                int lnAngleselection = Math.Abs(tnAngleselection);

                switch (lnAngleselection)
                {
                    case 1:
                        lcSql = StringDecoder.ReadResourceString(197429);
                        lcSql = lcSql + StringDecoder.ReadResourceString(197502);
                        lcSql = lcSql + StringDecoder.ReadResourceString(197672);
                        // Single quotes in the branch code are doubled, the SQL escape for a quote
                        // inside a string literal. A null branch code adds nothing, since ?.
                        // yields null and concatenation treats null as empty.
                        lcSql = lcSql + StringDecoder.ReadResourceString(197731) + tcBranchcode?.Replace("'", "''") + StringDecoder.ReadResourceString(197778);
                        break;
                    case 2:
                        lcSql = StringDecoder.ReadResourceString(197429);
                        lcSql = lcSql + StringDecoder.ReadResourceString(197833);
                        lcSql = lcSql + StringDecoder.ReadResourceString(197938) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(198027);
                        lcSql = lcSql + StringDecoder.ReadResourceString(198034) + tcBranchcode?.Replace("'", "''") + StringDecoder.ReadResourceString(568);
                        break;
                }

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
               loDt = new DataTable();

                int lnRow = loLdcommon.moDataadapter.Fill(loDt);

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(5998) + loDt.Rows.Count.ToString();

                lcSql = null;

                return loDt;
            }
            catch (Exception ex)
            {
                string lcLinenumber = string.Empty;

                if (Regex.IsMatch(ex.StackTrace, StringDecoder.ReadResourceString(6008)))
                {
                    if (Regex.Match(ex.StackTrace, StringDecoder.ReadResourceString(6008)).Index > 0)
                    {
                        // Unlike the introducer lookup, this tail is kept as text and not parsed,
                        // so whatever follows the marker in the stack trace goes into the message.
                        lcLinenumber = Convert.ToString(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringDecoder.ReadResourceString(6019), 0) + 6));
                    }
                }

                loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(65886) + ex.Message
                   + Environment.NewLine + StringDecoder.ReadResourceString(65933) + MethodBase.GetCurrentMethod().Name + StringDecoder.ReadResourceString(195407) + lcLinenumber;

                // Here the error is logged before the connection is closed, the reverse of the
                // order used in the introducer lookup.
                loLdcommon.WriteToErrorLog(StringDecoder.ReadResourceString(198077), ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSql);

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
