/*
 * Fetches one family code's balance rows from Oracle into a DataTable, using the caller's Cliole
 * object as shared state: it reads the open connection, firm number and financial year from it,
 * and writes back the adapter and a status or error message. The SQL text is joined from resource
 * fragments with the parameter values spliced in, and string values are quote-escaped first. On
 * every exit path the finally block disposes and nulls both the adapter and the connection, so the
 * caller must give loLdcommon a fresh open connection before each call.
 */
using System;
using System.Data;
using BLL;
using Oracle.ManagedDataAccess.Client;
using Resources;

namespace clientlevel.Thinclientlevel
{

    public partial class Clientlogin : BllDisposable
    {

        #region Fetch
        //Fetch Record
        public DataTable getRealfamilybalance(DateTime tdEnddate, int tnAngleselection, string tcRealfamilycode,   Cliole loLdcommon , bool tlMobile, int tnIncludemarginaccount, int tnEntireexchange, string tcExchangecode, int tnEntireproduct) 
        {
            string lcstring = string.Empty;
            try
            {
                // A closed connection yields null here, but the finally block still disposes it
                // and sets gcConn to null.
                if ((loLdcommon.gcConn.State != ConnectionState.Open))
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }
                // A 32-bit process on a 64-bit OS is refused with a message; the connection is
                // closed and then disposed in finally.
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if ((loLdcommon.gcConn.State == ConnectionState.Open))
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
                string lcCommandfilter = "";
                DataTable ThinLevelTable = new DataTable();

                // The exchange filter is built only when tnEntireexchange is 0; for any other
                // value an empty filter is spliced in below.
                if ((tnEntireexchange == 0))
                {
                    lcCommandfilter = StringDecoder.ReadResourceString(468249) + EscapeSqlLiteral(tcExchangecode).Replace(StringDecoder.ReadResourceString(51837), StringDecoder.ReadResourceString(468296)) + StringDecoder.ReadResourceString(233000);
                }
                lcstring = lcstring + StringDecoder.ReadResourceString(2127285);
                lcstring = lcstring + StringDecoder.ReadResourceString(1046110);
                // Exactly 1 selects the first fragment pair; every other value, including 2, takes
                // the else pair.
                if ((tnEntireproduct == 1))
                {
                    lcstring = lcstring + StringDecoder.ReadResourceString(2127366);
                    lcstring = lcstring + StringDecoder.ReadResourceString(2127415);
                }
                else
                {
                    lcstring = lcstring + StringDecoder.ReadResourceString(2127492);
                    lcstring = lcstring + StringDecoder.ReadResourceString(2127575);
                }
                lcstring = lcstring + StringDecoder.ReadResourceString(2127717);
                lcstring = lcstring + StringDecoder.ReadResourceString(2127842);
                lcstring = lcstring + StringDecoder.ReadResourceString(2128000);
                lcstring = lcstring + StringDecoder.ReadResourceString(2128045);
                lcstring = lcstring + StringDecoder.ReadResourceString(2128138);
                lcstring = lcstring + StringDecoder.ReadResourceString(2128255);
                lcstring = lcstring + StringDecoder.ReadResourceString(2128364);
                lcstring = lcstring + StringDecoder.ReadResourceString(2128429);
                lcstring = lcstring + StringDecoder.ReadResourceString(2128546);
                // The margin flag is an int, so its digits go into the query without escaping.
                lcstring = lcstring + StringDecoder.ReadResourceString(2128663) + tnIncludemarginaccount.ToString() + StringDecoder.ReadResourceString(2128795);
                lcstring = lcstring + StringDecoder.ReadResourceString(2128808);
                lcstring = lcstring + StringDecoder.ReadResourceString(2128891);
                lcstring = lcstring + StringDecoder.ReadResourceString(2129004);
                lcstring = lcstring + StringDecoder.ReadResourceString(2129123) + EscapeSqlLiteral(loLdcommon.gcFirmnumber) + StringDecoder.ReadResourceString(568);
                // The date is formatted with a resource-held format string, so its text matches
                // what the query expects.
                lcstring = lcstring + StringDecoder.ReadResourceString(2129184) + tdEnddate.ToString(StringDecoder.ReadResourceString(116866)) + StringDecoder.ReadResourceString(64724);
                // Substring(0, 4) throws on a null year or one shorter than four characters; the
                // catch then returns null.
                lcstring = lcstring + StringDecoder.ReadResourceString(419432) + EscapeSqlLiteral(loLdcommon.gcFinancialyear.Substring(0, 4)) + StringDecoder.ReadResourceString(4495);
                // lcCommandfilter is empty unless an exchange filter was built above.
                lcstring = lcstring + StringDecoder.ReadResourceString(2129259) + lcCommandfilter + StringDecoder.ReadResourceString(1401473);
                lcstring = lcstring + StringDecoder.ReadResourceString(2129268) + EscapeSqlLiteral(tcRealfamilycode) + StringDecoder.ReadResourceString(568);
                lcstring = lcstring + StringDecoder.ReadResourceString(2129335);

                // This extra fragment is added only for exactly 0, so values other than 0 or 1 get
                // the else pair without it.
                if ((tnEntireproduct == 0))
                {
                    lcstring = lcstring + StringDecoder.ReadResourceString(2129358);
                }

                lcstring = lcstring + StringDecoder.ReadResourceString(2129409);

                loLdcommon.moDataadapter = new OracleDataAdapter(lcstring, loLdcommon.gcConn);
                int result = loLdcommon.moDataadapter.Fill(ThinLevelTable);

                if ((loLdcommon.gcConn.State == ConnectionState.Open))
                {
                    loLdcommon.gcConn.Close();
                }
                lcstring = null;
                // A successful call also writes into gcErrormessage, a resource fragment followed
                // by the row count.
                loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(5998) + ThinLevelTable.Rows.Count.ToString();
                return ThinLevelTable;

            }
            catch (Exception ex)
            {
                // Any failure, including from the query itself, is passed to ExceptionError and
                // null is returned, so callers tell failure apart by the null result.
                loLdcommon.ExceptionError(ex, StringDecoder.ReadResourceString(4495), StringDecoder.ReadResourceString(2129458));
                return null;
            }
            finally
            {
                // The adapter and connection are disposed and the fields cleared whatever the
                // outcome, so no reference to a disposed object remains on loLdcommon.
                if (loLdcommon.moDataadapter != null)
                {
                    loLdcommon.moDataadapter.Dispose();
                }
                loLdcommon.moDataadapter = null;
                if (loLdcommon.gcConn != null)
                {
                    loLdcommon.gcConn.Dispose();
                }
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Doubling each single quote keeps a value inside its SQL string literal, e.g. O'Neil
        /// becomes O''Neil; null passes through as null.
        /// </summary>
        private static string EscapeSqlLiteral(string tcValue)
        {
            return tcValue == null ? null : tcValue.Replace("'", "''");
        }
        #endregion

    }

}
