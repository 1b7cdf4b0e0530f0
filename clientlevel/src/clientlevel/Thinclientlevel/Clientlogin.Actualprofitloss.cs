/*
 * Builds one large Oracle query from numbered resource text fragments, splices in the client,
 * firm, branch, exchange, book type, settlement and date filters, and returns the rows it yields
 * as a DataTable. The connection and error message travel in the Cliole object passed in. That
 * object's connection and adapter are disposed and set to null on every exit, so each call needs a
 * freshly opened connection. Problems are reported by returning null, with the reason left in
 * gcErrormessage.
 */
using System;
using System.Data;
using System.Windows;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Mail;
using System.Drawing.Printing;
using System.Data.Odbc;
using System.Text;
using Oracle.ManagedDataAccess.Client;
using Resources;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {

        #region Clientwise
        /// <summary>
        /// Returns the filled table, or null when the connection is closed, the process is 32-bit
        /// on a 64-bit OS, or anything throws. tnAngleselection has no effect on the result.
        /// </summary>
        public DataTable Actualprofitloss(int tnAngleselection, int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, clientlevel.Cliole loLdcommon, string tcClientcode, int tnFirmselection, string tcFirmfilter)
        {
            string lcSqlStatement = string.Empty;

            // Concatenates the resource strings for the given ids in argument order, so Sqltext(a,
            // b) equals Sqltext(a) + Sqltext(b), and calling it with no ids gives an empty string.
            string Sqltext(params int[] taPartids)
            {
                StringBuilder loBuilder = new StringBuilder();
                foreach (int lnPartid in taPartids)
                {
                    loBuilder.Append(StringDecoder.ReadResourceString(lnPartid));
                }
                return loBuilder.ToString();
            }
           
            try
            {
                // Returning here still runs the finally block, so even this early exit disposes
                // the connection and sets it to null.
                if(loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }
                // Fires only for a 32-bit process on a 64-bit OS; that is the one case where the
                // connection is closed before returning null.
                if(Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if(loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }

                string lcWherebranchcode = "";
                string lcAndbranchcode = "";
                // The branch filter is built unconditionally from the session branch code, so
                // every query is limited to one branch.
                lcWherebranchcode = Sqltext(545363) + loLdcommon.gcBranchcode + Sqltext(568);
                lcAndbranchcode = Sqltext(545402) + loLdcommon.gcBranchcode + Sqltext(568);
                string lcWhereexchangecode = "";
                string lcAndexchangecode = "";
                string lcWherebooktypecode = "";
                string lcAndbooktypecode = "";
                string lcWheresettlement = "";
                string lcAndsettlement = "";
                string lcWherefirmnumber = "";
                string lcAndfirmnumber = "";
                // A null client code becomes empty and single quotes are doubled, so O'Neil is
                // spliced in as O''Neil.
                string lcClientcode = (tcClientcode ?? string.Empty).Replace("'", "''");

                // The exchange filter is added only when tnEntireexchange is 0; any other value
                // leaves it empty and places no limit on exchange. With 0, a null tcExchangecode
                // throws here, and the catch turns that into a null result.
                if(tnEntireexchange == 0)
                {
                    // After quotes are doubled, every occurrence of one resource fragment in the
                    // code list is swapped for another before the list is wrapped.
                    lcWhereexchangecode = lcWhereexchangecode + Sqltext(559114) + tcExchangecode.Replace("'", "''").Replace(Sqltext(51837), Sqltext(559159)) + Sqltext(233000);
                    lcAndexchangecode = lcAndexchangecode + Sqltext(549695) + tcExchangecode.Replace("'", "''").Replace(Sqltext(51837), Sqltext(549740)) + Sqltext(233000);
                }

                if(tnEntirebooktype == 0)
                {
                    lcWherebooktypecode = lcWherebooktypecode + Sqltext(559202) + tcBooktypecode.Replace("'", "''").Replace(Sqltext(51837), Sqltext(559243)) + Sqltext(233000);
                    lcAndbooktypecode = lcAndbooktypecode + Sqltext(549783) + tcBooktypecode.Replace("'", "''").Replace(Sqltext(51837), Sqltext(549824)) + Sqltext(233000);
                }

                // The settlement range is added when either the exchange or the book type is
                // limited. With both set to "entire", no settlement limit applies.
                if(tnEntireexchange == 0 || tnEntirebooktype == 0)
                {
                    lcWheresettlement = lcWheresettlement + Sqltext(1704786) + tnStartsettlement.ToString() + Sqltext(559321) + tnEndsettlement.ToString() + Sqltext(490111);
                    lcAndsettlement = lcAndsettlement + Sqltext(1704827) + tnStartsettlement.ToString() + Sqltext(1704868) + tnEndsettlement.ToString() + Sqltext(490111);
                }

                // Only 1 uses the caller's firm filter; any other value falls back to the session
                // firm number.
                if(tnFirmselection == 1)
                {
                    lcWherefirmnumber = lcWherefirmnumber + Sqltext(1705105) + tcFirmfilter.Replace("'", "''").Replace(Sqltext(51837), Sqltext(1705154)) + Sqltext(233000);
                    lcAndfirmnumber = lcAndfirmnumber + Sqltext(1705201) + tcFirmfilter.Replace("'", "''").Replace(Sqltext(51837), Sqltext(1705250)) + Sqltext(233000);
                }
                else
                {
                    lcWherefirmnumber = lcWherefirmnumber + Sqltext(1705468) + loLdcommon.gcFirmnumber + Sqltext(568);
                    lcAndfirmnumber = lcAndfirmnumber + Sqltext(1705515) + loLdcommon.gcFirmnumber + Sqltext(568);
                }

                // Opens the first of four blocks. Each block appends a run of fragments, then
                // filters, then the start and end dates, then the client code. Blocks one, two and
                // four also add the session firm number and financial year and use the Where
                // filter strings. Block three uses the And strings instead.
                lcSqlStatement += Sqltext(1705672, 1705723, 1021575, 1705814, 1416003, 1705927, 1706052, 1706200, 1706327, 1706483,
                    1706604, 1706742, 1706863, 353595, 1707001, 1707167, 1707333, 1707450, 1707527, 1707775,
                    1707941, 1708191, 1708351, 1708547, 1708691, 1708859, 1709007, 1709155, 1709337);
                lcSqlStatement += Sqltext(1709469) + loLdcommon.gcFirmnumber + Sqltext(568);
                lcSqlStatement += Sqltext(1709594) + loLdcommon.gcFinancialyear + Sqltext(568);
                lcSqlStatement += Sqltext(1709711);
                lcSqlStatement += Sqltext(1709828) + lcWherefirmnumber;
                lcSqlStatement += lcWhereexchangecode + Sqltext(4495) + lcWherebooktypecode + Sqltext(4495) + lcWheresettlement + Sqltext(4495) + lcWherebranchcode + Sqltext(4495);
                // Dates are written as day-month-year with two-digit day and month, so 5 April
                // 2024 becomes 05-04-2024.
                lcSqlStatement += Sqltext(1709913) + tdStartdate.ToString("dd-MM-yyyy") + Sqltext(550002);
                lcSqlStatement += Sqltext(1710002) + tdEnddate.ToString("dd-MM-yyyy") + Sqltext(550002);
                lcSqlStatement += Sqltext(1710091, 1710202);
                lcSqlStatement += Sqltext(1710303) + lcClientcode + Sqltext(568);
                lcSqlStatement += Sqltext(1710374, 1710491, 1710600, 1710740, 1710859, 1710972, 1711051, 1711130, 1711209, 1711242,
                    1328721, 622623, 1711299, 757403, 1705814, 1416003, 1711390, 1706052, 1711515, 1706327,
                    1711642, 1706604, 1711763, 1706863, 353595, 1707001, 1707167, 1707333, 1707450, 1711884,
                    1712068, 1712169, 1712236, 1712295, 1708547, 1708691, 1708859, 1709007, 1709155, 1709337);
                lcSqlStatement += Sqltext(1709469) + loLdcommon.gcFirmnumber + Sqltext(568);
                lcSqlStatement += Sqltext(1709594) + loLdcommon.gcFinancialyear + Sqltext(568);
                lcSqlStatement += Sqltext(1709711);
                // Reuses the same filter values as block one, with one resource fragment in each
                // filter swapped for another so the condition fits this block's text.
                lcSqlStatement += Sqltext(1712491) + lcWherefirmnumber.Replace(Sqltext(1023120), Sqltext(785178));
                lcSqlStatement += lcWhereexchangecode.Replace(Sqltext(1023120), Sqltext(785178)) + Sqltext(4495) + lcWherebooktypecode.Replace(Sqltext(1023120), Sqltext(785178)) + Sqltext(4495);
                lcSqlStatement += Sqltext(4495) + lcWheresettlement.Replace(Sqltext(1023120), Sqltext(785178)) + Sqltext(4495) + lcWherebranchcode.Replace(Sqltext(1023120), Sqltext(785178)) + Sqltext(4495);
                lcSqlStatement += Sqltext(1712538) + tdStartdate.ToString("dd-MM-yyyy") + Sqltext(550002);
                lcSqlStatement += Sqltext(1712627) + tdEnddate.ToString("dd-MM-yyyy") + Sqltext(550002);
                lcSqlStatement += Sqltext(1712716, 1712827);
                lcSqlStatement += Sqltext(1712928) + lcClientcode + Sqltext(568);
                lcSqlStatement += Sqltext(1712999, 1713116, 1713225, 1713330, 1713409, 1710740, 1711209, 862672, 862729, 850743,
                    1713549, 1713580, 1713697, 1713808, 1713933, 1714054, 1714181, 1714308, 1714440, 1714559,
                    1714652, 1714699, 1714798, 939182, 1714891, 1714932, 1012013, 1705814, 1715023, 1715136,
                    1715386, 1715552, 1715802, 1715962);
                // Only block three takes the And variants of the filters.
                lcSqlStatement += Sqltext(1716073) + lcAndfirmnumber;
                lcSqlStatement += lcAndexchangecode + Sqltext(4495) + lcAndbooktypecode + Sqltext(4495) + lcAndsettlement + Sqltext(4495) + lcAndbranchcode + Sqltext(4495);
                lcSqlStatement += Sqltext(1716158) + tdStartdate.ToString("dd-MM-yyyy") + Sqltext(550002);
                lcSqlStatement += Sqltext(1716247) + tdEnddate.ToString("dd-MM-yyyy") + Sqltext(550002);
                lcSqlStatement += Sqltext(1716336, 1716447, 1716548, 1716659);
                lcSqlStatement += Sqltext(1716762) + lcClientcode + Sqltext(568);
                lcSqlStatement += Sqltext(1716833, 1716946, 1717025, 1717104, 1711209, 1717183, 1717240, 862784, 1711299, 757403,
                    1705814, 1416003, 1711390, 1706052, 1711515, 1706327, 1711642, 1706604, 1711763, 1706863,
                    353595, 1707001, 1707167, 1707333, 1707450, 1717321, 1717507, 1717608, 1717675, 1712295,
                    1708547, 1708691, 1708859, 1709007, 1709155, 1709337);
                lcSqlStatement += Sqltext(1709469) + loLdcommon.gcFirmnumber + Sqltext(568);
                lcSqlStatement += Sqltext(1709594) + loLdcommon.gcFinancialyear + Sqltext(568);
                lcSqlStatement += Sqltext(1709711);
                lcSqlStatement += Sqltext(1712491) + lcWherefirmnumber.Replace(Sqltext(1023120), Sqltext(785178));
                lcSqlStatement += lcWhereexchangecode.Replace(Sqltext(1023120), Sqltext(785178)) + Sqltext(4495) + lcWherebooktypecode.Replace(Sqltext(1023120), Sqltext(785178)) + Sqltext(4495);
                lcSqlStatement += Sqltext(4495) + lcWheresettlement.Replace(Sqltext(1023120), Sqltext(785178)) + Sqltext(4495) + lcWherebranchcode.Replace(Sqltext(1023120), Sqltext(785178)) + Sqltext(4495);
                lcSqlStatement += Sqltext(1712538) + tdStartdate.ToString("dd-MM-yyyy") + Sqltext(550002);
                lcSqlStatement += Sqltext(1712627) + tdEnddate.ToString("dd-MM-yyyy") + Sqltext(550002);
                lcSqlStatement += Sqltext(1712716, 1712827);
                lcSqlStatement += Sqltext(1712928) + lcClientcode + Sqltext(568);
                // Closes the statement. This final run carries no spliced values.
                lcSqlStatement += Sqltext(1712999, 1713116, 1713225, 1717734, 1713409, 1710740, 1711209, 862672, 862729, 1702756,
                    1717813, 1717844, 1717961, 1718072, 1718197, 1718318, 1718450, 1718577, 1718709, 1718828,
                    1714652, 1718921, 1719020, 867630, 1719113, 1719271, 1719427, 1719577, 1719727, 1719834,
                    1719939, 1720044, 1720153, 1720319, 789965, 1720481, 1720663, 1701867, 1720957, 1720994,
                    1721049, 1721150, 1721259, 1721360, 1721469, 1721629, 1721668, 1721739, 1721854, 876005,
                    1721965, 1722097);

                // The adapter is stored on the shared object rather than a local, which lets the
                // finally block dispose it.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlStatement, loLdcommon.gcConn);
                DataTable loDatatable = new DataTable();
                int lnDatacount;
                lnDatacount = loLdcommon.moDataadapter.Fill(loDatatable);

                // The error-message field also carries the success text, e.g. 12 rows gives "No.of
                // Records Retrieved : 12".
                loLdcommon.gcErrormessage = "No.of Records Retrieved : " + Convert.ToString(loDatatable.Rows.Count);
                // The table is already filled at this point, so closing the connection does not
                // affect the returned rows.
                if(loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                lcSqlStatement = null;

                return loDatatable;
            }
            catch(Exception loException)
            {
                // The exception is handed to the shared object along with two resource fragments,
                // and the caller sees only a null table.
                loLdcommon.ExceptionError(loException, Sqltext(4495), Sqltext(1722222));
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                // Disposes and clears the caller's connection even on success, so the caller
                // cannot reuse it after this method returns.
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        #endregion Clientwise
    }
}
