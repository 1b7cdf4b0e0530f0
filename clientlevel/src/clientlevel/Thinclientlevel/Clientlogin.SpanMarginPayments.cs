/*
 * Runs two fixed Oracle queries for one client over the connection held in the passed Cliole and
 * returns the rows as a DataTable, or null on failure. Both methods follow the same sequence:
 * require an open connection, refuse a 32-bit process on a 64-bit OS, build the SQL text from
 * resource strings, bind named parameters, and fill through an adapter stored on the Cliole.
 * Exceptions go to the Cliole's ExceptionError, and the Cliole's gcErrormessage carries status
 * text. Cleanup differs: getClientspanmargin keeps the connection and adapter for one named
 * caller, while Paymentdetails disposes and nulls both after any return.
 */
using System;
using System.Data;
using Microsoft.VisualBasic;
using System.Data.SqlClient;
using System.Web;
using Oracle.ManagedDataAccess.Client;
using Resources;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {

        /// <summary>
        /// Returns the span and exposure margin rows for one client, bound to the firm and branch
        /// in loLdcommon and to two dates. gcConn must be non-null and open. A null gcConn throws
        /// inside the try, is reported through ExceptionError, and the method returns null. Unless
        /// the direct caller is the method named by CallerMethodNameToKeepOpen, gcConn is set to null before returning, so
        /// the Cliole needs a new connection before it is used again.
        /// </summary>
        public DataTable getClientspanmargin(DateTime tdTransactiondate, int tnAngleselection, string tcClientcode, DateTime tdPreviousdate, Cliole loLdcommon)
        {
            // The try also covers the guards, so a null gcConn throws here and goes to the catch.
            // The finally runs on every exit, including the early returns below, so even a
            // closed-connection or 32-bit rejection disposes and nulls gcConn, unless the caller
            // is the one named by CallerMethodNameToKeepOpen.
            try
            {
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }

                // The bitness test applies only on a 64-bit OS, where a 32-bit process is refused
                // after the open connection is closed. On a 32-bit OS this test is skipped.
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

                // lcSelectcmd and lcOrderby are read here and spliced into the query text further
                // down, each wrapped between two other resource strings.
                string lcSelectcmd = StringDecoder.ReadResourceString(1425243);
                DataTable loDatatbl = new DataTable();
                string lcOrderby = StringDecoder.ReadResourceString(1480155);
                string lcQuery = "";

                // The query is assembled piece by piece in this fixed order, and AppendLine ends
                // each piece with a newline. Several identifiers are appended more than once, so
                // the same text appears at several positions. Reordering or merging these calls
                // changes the SQL.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine(StringDecoder.ReadResourceString(1480232));
                sb.AppendLine(StringDecoder.ReadResourceString(1089931));
                sb.AppendLine(StringDecoder.ReadResourceString(1480319));
                sb.AppendLine(StringDecoder.ReadResourceString(1480406));
                sb.AppendLine(StringDecoder.ReadResourceString(1480503));
                sb.AppendLine(StringDecoder.ReadResourceString(1480588));
                sb.AppendLine(StringDecoder.ReadResourceString(1480671));
                sb.AppendLine(StringDecoder.ReadResourceString(1480754));
                sb.AppendLine(StringDecoder.ReadResourceString(1480833));
                sb.AppendLine(StringDecoder.ReadResourceString(1480946));
                sb.AppendLine(StringDecoder.ReadResourceString(1480754));
                sb.AppendLine(StringDecoder.ReadResourceString(1480833));
                sb.AppendLine(StringDecoder.ReadResourceString(1481053));
                sb.AppendLine(StringDecoder.ReadResourceString(1480754));
                sb.AppendLine(StringDecoder.ReadResourceString(1481156));
                sb.AppendLine(StringDecoder.ReadResourceString(1481263));
                sb.AppendLine(StringDecoder.ReadResourceString(1480754));
                sb.AppendLine(StringDecoder.ReadResourceString(1481156));
                sb.AppendLine(StringDecoder.ReadResourceString(1481378));
                sb.AppendLine(StringDecoder.ReadResourceString(1480754));
                sb.AppendLine(StringDecoder.ReadResourceString(1480833));
                sb.AppendLine(StringDecoder.ReadResourceString(1481489));
                sb.AppendLine(StringDecoder.ReadResourceString(1480754));
                sb.AppendLine(StringDecoder.ReadResourceString(1481156));
                sb.AppendLine(StringDecoder.ReadResourceString(1481641));
                sb.AppendLine(StringDecoder.ReadResourceString(1480754));
                sb.AppendLine(StringDecoder.ReadResourceString(1481801));
                sb.AppendLine(StringDecoder.ReadResourceString(1481918));
                sb.AppendLine(StringDecoder.ReadResourceString(1481981));
                sb.AppendLine(StringDecoder.ReadResourceString(1482060));
                sb.AppendLine(StringDecoder.ReadResourceString(1482171));
                sb.AppendLine(StringDecoder.ReadResourceString(1480754));
                sb.AppendLine(StringDecoder.ReadResourceString(1481801));
                sb.AppendLine(StringDecoder.ReadResourceString(1482294));
                sb.AppendLine(StringDecoder.ReadResourceString(1481981));
                sb.AppendLine(StringDecoder.ReadResourceString(1482355));
                sb.AppendLine(StringDecoder.ReadResourceString(1482464));
                sb.AppendLine(StringDecoder.ReadResourceString(1480754));
                sb.AppendLine(StringDecoder.ReadResourceString(1482583));
                sb.AppendLine(StringDecoder.ReadResourceString(1482692));
                sb.AppendLine(StringDecoder.ReadResourceString(1482797));
                sb.AppendLine(StringDecoder.ReadResourceString(1482868));
                sb.AppendLine(StringDecoder.ReadResourceString(1482971));
                sb.AppendLine(StringDecoder.ReadResourceString(1483131));
                sb.AppendLine(StringDecoder.ReadResourceString(1483246));
                sb.AppendLine(StringDecoder.ReadResourceString(1483351));
                sb.AppendLine(StringDecoder.ReadResourceString(1483507));
                sb.AppendLine(StringDecoder.ReadResourceString(1483653));
                // lcSelectcmd is concatenated straight into the statement text rather than bound
                // as a parameter, so its contents become part of the SQL itself.
                sb.AppendLine(StringDecoder.ReadResourceString(1483770) + lcSelectcmd + StringDecoder.ReadResourceString(4495));
                sb.AppendLine(StringDecoder.ReadResourceString(1483879));
                sb.AppendLine(StringDecoder.ReadResourceString(1483994) + lcOrderby + StringDecoder.ReadResourceString(4495));
                sb.AppendLine(StringDecoder.ReadResourceString(516086));
                sb.AppendLine(StringDecoder.ReadResourceString(1484101));
                sb.AppendLine(StringDecoder.ReadResourceString(1484156));
                sb.AppendLine(StringDecoder.ReadResourceString(516158));
                sb.AppendLine(StringDecoder.ReadResourceString(1484211));
                sb.AppendLine(StringDecoder.ReadResourceString(1484266));
                sb.AppendLine(StringDecoder.ReadResourceString(195353));
                sb.AppendLine(StringDecoder.ReadResourceString(1014882));
                sb.AppendLine(StringDecoder.ReadResourceString(1484315));

                lcQuery = sb.ToString();
                // The adapter is stored on loLdcommon rather than in a local so the finally block
                // can dispose it. It also means the keep-open caller receives it still alive.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                // BindByName makes Oracle match parameters to placeholders by name, so the order
                // of the Add calls below need not follow placeholder order in the query.
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                // Firm, client code and both dates are declared as Char parameters of size 10, and
                // branch as Char of size 4.
                OracleParameter lofirm = new OracleParameter(StringDecoder.ReadResourceString(498303), OracleDbType.Char, 10);
                OracleParameter loclientcode = new OracleParameter(StringDecoder.ReadResourceString(876507), OracleDbType.Char, 10);
                OracleParameter lobranch = new OracleParameter(StringDecoder.ReadResourceString(498401), OracleDbType.Char, 4);
                OracleParameter lotransdate = new OracleParameter(StringDecoder.ReadResourceString(1484362), OracleDbType.Char, 10);
                OracleParameter lopreviousdate = new OracleParameter(StringDecoder.ReadResourceString(1484397), OracleDbType.Char, 10);

                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(lofirm).Value = loLdcommon.gcFirmnumber;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loclientcode).Value = tcClientcode;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(lobranch).Value = loLdcommon.gcBranchcode;
                // Both dates are sent as text formatted with a format string from resources, not
                // as Oracle date values. Changing that format string changes the text the query
                // receives.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(lotransdate).Value = tdTransactiondate.ToString(StringDecoder.ReadResourceString(116866));
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(lopreviousdate).Value = tdPreviousdate.ToString(StringDecoder.ReadResourceString(116866));

                // Because the connection is already open, Fill leaves it open after loading all
                // rows into loDatatbl.
                int nRows = loLdcommon.moDataadapter.Fill(loDatatbl);
                // The parameters are disposed only after Fill has returned, when the rows are
                // already held in loDatatbl.
                lofirm?.Dispose();
                loclientcode?.Dispose();
                lobranch?.Dispose();
                lotransdate?.Dispose();
                lopreviousdate?.Dispose();

                // On success gcErrormessage holds a status text followed by the row count. For
                // example, three rows give that text plus "3", so callers read this field for
                // status and not only for errors.
                loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(5998) + loDatatbl.Rows.Count.ToString();
                // Frame 1 is the direct caller. When it is the one named by CallerMethodNameToKeepOpen the connection is
                // left open so that caller can run further queries on it. Any other caller gets it
                // closed here.
                if (new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name.ToUpper().Trim() != CallerMethodNameToKeepOpen)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                }
                lcQuery = null;
                return loDatatbl;
            }
            catch (Exception ex)
            {
                // Any exception, such as a null connection or a database error, is passed to
                // ExceptionError with two resource strings, and null is returned. The finally
                // block still runs afterwards.
                loLdcommon.ExceptionError(ex, StringDecoder.ReadResourceString(4495), StringDecoder.ReadResourceString(1484426));
                return null;
            }
            finally
            {
                // The same caller test as above decides disposal. Disposed objects are nulled on
                // loLdcommon so later null-conditional checks skip them. For the
                // caller named by CallerMethodNameToKeepOpen, both the adapter and the connection survive this
                // call.
                if (new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name.ToUpper().Trim() != CallerMethodNameToKeepOpen)
                {
                    loLdcommon.moDataadapter?.Dispose();
                    loLdcommon.moDataadapter = null;
                    loLdcommon.gcConn?.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
        }

        /// <summary>
        /// Returns payment rows for one client under loLdcommon's firm, with the query narrowed
        /// when tcUserAction calls for it. Unlike getClientspanmargin, it disposes and nulls gcConn
        /// and moDataadapter whoever the caller is, so each call needs a new open connection
        /// assigned to loLdcommon.
        /// </summary>
        public DataTable Paymentdetails(string tcClientCode, string tcUserAction, Cliole loLdcommon)
        {
            // As in getClientspanmargin, a null gcConn throws inside the try and is reported
            // through ExceptionError. The finally still disposes the connection after the early
            // returns below.
            try
            {
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }

                // Same bitness rule as above: only a 32-bit process on a 64-bit OS is refused, and
                // its open connection is closed before null is returned.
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

                // Here gcErrormessage is set to the status text before the query runs, and no row
                // count is appended afterwards.
                loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(5998);
                System.Text.StringBuilder lcCommandtext = new System.Text.StringBuilder();
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1484465));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1484568));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1484669));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1484786));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1484887));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1485023));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1485102));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1485191));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1485258));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1485388));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1485493));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1485618));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1485707));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1485816));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1485941));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1486042));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1486155));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1486252));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(438997));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1486357));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1486444));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1486501));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1486588));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1486643));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1486730));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1486797));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1486884));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1486965));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1487052));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1487117));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1487204));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1487273));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1487360));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(402031));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1487425));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1487474));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1487517));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1487584));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1487673));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1487805));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1487941));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1488075));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1488136));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1488247));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1488362));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1488415));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1488542));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1488653));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1488750));
                // One extra SQL line is added only when tcUserAction is non-empty and, trimmed and
                // upper-cased, differs from a resource value. For example, null, an empty string,
                // or that value in any case or with surrounding spaces leaves the query without
                // the line.
                if (!String.IsNullOrEmpty(tcUserAction))
                {
                    if (tcUserAction.Trim().ToUpper() != StringDecoder.ReadResourceString(1488849))
                    {
                        lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1488856));
                    }
                }
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1488959));
                lcCommandtext.AppendLine(StringDecoder.ReadResourceString(1489046));

                string lcQuery = string.Empty;
                lcQuery = lcCommandtext.ToString();

                // The adapter again lives on loLdcommon so the finally block can reach it for
                // disposal.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                OracleParameter lofirm = new OracleParameter(StringDecoder.ReadResourceString(498303), OracleDbType.Char, 10);
                OracleParameter loclientcode = new OracleParameter(StringDecoder.ReadResourceString(876507), OracleDbType.Char, 10);
                // The user-action parameter has no declared size, unlike firm and client code. It
                // is bound with the raw tcUserAction, so the trim and upper-casing used in the
                // test above do not affect the bound value.
                OracleParameter louseraction = new OracleParameter(StringDecoder.ReadResourceString(1489069), OracleDbType.Char);

                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(lofirm).Value = loLdcommon.gcFirmnumber;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loclientcode).Value = tcClientCode;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(louseraction).Value = tcUserAction;
                DataTable loDatatbl = new DataTable();
                // Fill runs on the connection that was checked open above and loads every returned
                // row into loDatatbl.
                int nRows = loLdcommon.moDataadapter.Fill(loDatatbl);

                lofirm?.Dispose();
                loclientcode?.Dispose();
                louseraction?.Dispose();
                // The connection is closed here on the success path. The finally block then
                // disposes it and nulls the field anyway.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                lcCommandtext = null;
                lcQuery = null;
                return loDatatbl;
            }
            catch (Exception ex)
            {
                // Errors are reported with a different resource string than in
                // getClientspanmargin, so the two methods can be told apart in ExceptionError's
                // handling.
                loLdcommon.ExceptionError(ex, StringDecoder.ReadResourceString(4495), StringDecoder.ReadResourceString(1489094));
                return null;
            }
            finally
            {
                // This block runs after any return, successful, failed or early. It leaves both
                // moDataadapter and gcConn null on loLdcommon, so the Cliole cannot be queried
                // again until a new connection is assigned.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;

                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
