/*
 * Runs two Oracle queries for a client session held in a Cliole object. Edisstocks fetches rows
 * for one client, filtered by firm number, client code and two dates, while getPledgeExecutiondt
 * picks one date string from a result of at least two rows. Both build their SQL from text
 * returned by StringDecoder.ReadResourceString, run it through an OracleDataAdapter stored in
 * loLdcommon.moDataadapter, and report status by writing loLdcommon.gcErrormessage. Both refuse to
 * run in a 32-bit process on a 64-bit OS or on a connection that is not open. Once execution
 * reaches the try block, each method disposes the adapter and the connection and sets both fields
 * to null, so the Cliole needs a new open connection before the next call.
 */
using System;
using System.Data;
using System.Text;
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess.Types;
using BLL;
using Resources;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BllDisposable
    {
        /// <summary>
        /// Returns the filled table on success and null on every failure, and it does not dispose
        /// the returned DataTable, so the caller owns it.
        /// </summary>
        public DataTable Edisstocks(DateTime tdPoadate, string tcClientcode, Cliole loLdcommon, DateTime tdMarketdate)
        {
            if (Environment.Is64BitOperatingSystem)
            {
                // A 32-bit process on a 64-bit OS is rejected here. Because this check comes
                // before the try, the connection is only closed, not disposed, and the gcConn
                // field keeps its object.
                if (!Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    return null;
                }
            }

            // This early exit also lies outside the try, so neither the adapter field nor the
            // connection field is touched.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionClosedMessage;
                return null;
            }
            try
            {
                string lcSqlcommand = string.Empty;
                StringBuilder sb = new StringBuilder();
                // The statement is these resource strings joined in this exact order, each
                // followed by a newline, so reordering the lines changes the SQL.
                sb.AppendLine(StringDecoder.ReadResourceString(2115526));
                sb.AppendLine(StringDecoder.ReadResourceString(1090012));
                sb.AppendLine(StringDecoder.ReadResourceString(2115637));
                sb.AppendLine(StringDecoder.ReadResourceString(2109422));
                sb.AppendLine(StringDecoder.ReadResourceString(2115724));
                sb.AppendLine(StringDecoder.ReadResourceString(2115825));
                sb.AppendLine(StringDecoder.ReadResourceString(2109616));
                sb.AppendLine(StringDecoder.ReadResourceString(2115922));
                sb.AppendLine(StringDecoder.ReadResourceString(2116039));
                sb.AppendLine(StringDecoder.ReadResourceString(2116148));
                sb.AppendLine(StringDecoder.ReadResourceString(2116265));
                sb.AppendLine(StringDecoder.ReadResourceString(2116376));
                sb.AppendLine(StringDecoder.ReadResourceString(2116489));
                sb.AppendLine(StringDecoder.ReadResourceString(2116621));
                sb.AppendLine(StringDecoder.ReadResourceString(2116793));
                sb.AppendLine(StringDecoder.ReadResourceString(2116884));
                sb.AppendLine(StringDecoder.ReadResourceString(2116933));
                sb.AppendLine(StringDecoder.ReadResourceString(2117002));
                sb.AppendLine(StringDecoder.ReadResourceString(2117069));
                sb.AppendLine(StringDecoder.ReadResourceString(2089985));
                sb.AppendLine(StringDecoder.ReadResourceString(2117156));
                sb.AppendLine(StringDecoder.ReadResourceString(2117283));
                sb.AppendLine(StringDecoder.ReadResourceString(2090276));
                sb.AppendLine(StringDecoder.ReadResourceString(2117406));
                sb.AppendLine(StringDecoder.ReadResourceString(2117536));
                sb.AppendLine(StringDecoder.ReadResourceString(2117659));
                sb.AppendLine(StringDecoder.ReadResourceString(2117758));
                sb.AppendLine(StringDecoder.ReadResourceString(2117900));
                sb.AppendLine(StringDecoder.ReadResourceString(2090906));
                sb.AppendLine(StringDecoder.ReadResourceString(2118019));
                sb.AppendLine(StringDecoder.ReadResourceString(2104114));
                sb.AppendLine(StringDecoder.ReadResourceString(2104258));
                sb.AppendLine(StringDecoder.ReadResourceString(2104341));
                sb.AppendLine(StringDecoder.ReadResourceString(2118122));
                sb.AppendLine(StringDecoder.ReadResourceString(2104719));
                sb.AppendLine(StringDecoder.ReadResourceString(712181));
                sb.AppendLine(StringDecoder.ReadResourceString(908732));
                sb.AppendLine(StringDecoder.ReadResourceString(2093209));
                lcSqlcommand = sb.ToString();
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);
                // BindByName makes Oracle match placeholders by parameter name instead of by
                // position, so the order of the four Add calls below does not have to follow the
                // order of the placeholders in the text.
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                OracleParameter FIRM_NUMBER = new OracleParameter(StringDecoder.ReadResourceString(498303), OracleDbType.Char, 10);
                OracleParameter cCLIENT_CODE = new OracleParameter(StringDecoder.ReadResourceString(876507), OracleDbType.Char, 10);
                OracleParameter MARKET_DATE = new OracleParameter(StringDecoder.ReadResourceString(876532), OracleDbType.Char, 10);
                OracleParameter POA_DATE = new OracleParameter(StringDecoder.ReadResourceString(1420808), OracleDbType.Char, 10);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(FIRM_NUMBER).Value = loLdcommon.gcFirmnumber;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(cCLIENT_CODE).Value = tcClientcode;
                // Both dates are sent as text, formatted with the same resource format string into
                // a Char(10) parameter, not as Oracle date values.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(MARKET_DATE).Value = tdMarketdate.ToString(StringDecoder.ReadResourceString(116866));
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(POA_DATE).Value = tdPoadate.ToString(StringDecoder.ReadResourceString(116866));
                DataTable dt = new DataTable();
                loLdcommon.moDataadapter.Fill(dt);
                // With no rows, the connection is closed, a resource message is set, and the empty
                // table and the parameters are disposed before returning null. The finally block
                // still runs afterwards.
                if (dt.Rows.Count == 0)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(97470);
                    dt?.Dispose();
                    FIRM_NUMBER?.Dispose();
                    cCLIENT_CODE?.Dispose();
                    MARKET_DATE?.Dispose();
                    POA_DATE?.Dispose();
                    return null;
                }
                FIRM_NUMBER?.Dispose();
                cCLIENT_CODE?.Dispose();
                MARKET_DATE?.Dispose();
                POA_DATE?.Dispose();
                lcSqlcommand = null;
                // On success the message is a resource prefix followed by the row count, so a
                // three-row result gives that prefix followed by "3".
                loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(5998) + dt.Rows.Count.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                return dt;
            }
            catch (Exception ex)
            {
                // Every exception raised inside the try, including one thrown by Fill, is handed
                // to ExceptionError together with two resource strings, and the method then
                // returns null.
                loLdcommon.ExceptionError(ex,StringDecoder.ReadResourceString(4495), StringDecoder.ReadResourceString(2118243));
                return null;
            }
            finally
            {
                // The finally block runs after each return inside the try and after the catch, so
                // the adapter and the connection are disposed and cleared on the empty, success
                // and error paths alike.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        /// <summary>
        /// Returns a value read from the second result row as a string, or null when a check fails
        /// or an exception is thrown.
        /// </summary>
        public string getPledgeExecutiondt(Cliole loLdcommon)
        {
            string lcSqlcommand = string.Empty;
            try
            {
                // Here the connection check comes before the bitness check, and both sit inside
                // the try, so even these early returns reach the finally block and clear the
                // connection.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                        return null;
                    }
                }

                lcSqlcommand = StringDecoder.ReadResourceString(2118264);
                lcSqlcommand += StringDecoder.ReadResourceString(2118536);
                // The firm number and the financial year are concatenated into the command text
                // between resource fragments instead of being bound as parameters.
                lcSqlcommand += StringDecoder.ReadResourceString(2118637) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                lcSqlcommand += StringDecoder.ReadResourceString(2118720) + loLdcommon.gcFinancialyear + StringDecoder.ReadResourceString(568);
                lcSqlcommand += StringDecoder.ReadResourceString(2118795);
                lcSqlcommand += StringDecoder.ReadResourceString(2118818);
                lcSqlcommand += StringDecoder.ReadResourceString(2118954);
                lcSqlcommand += StringDecoder.ReadResourceString(2119164);

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlcommand, loLdcommon.gcConn);

                DataTable dt = new DataTable();
                int iRowCount = loLdcommon.moDataadapter.Fill(dt);
                string pledgeExecutionDate = string.Empty;
                // A blank first column in row 0 selects row 1's second named column. Otherwise the
                // first columns of rows 0 and 1 are compared as dates: if row 1's date is later,
                // row 1's first named column is taken, and if the dates are equal or earlier, its
                // second named column is taken. Every path reads row 1, so a result with fewer
                // than two rows throws, ends up in the catch and returns null.
                if (!string.IsNullOrWhiteSpace(dt.Rows[0][0].ToString()))
                {

                    if (Convert.ToDateTime(dt.Rows[1][0]) > Convert.ToDateTime(dt.Rows[0][0]))
                        pledgeExecutionDate = dt.Rows[1][StringDecoder.ReadResourceString(2119304)].ToString();
                    else
                        pledgeExecutionDate = dt.Rows[1][StringDecoder.ReadResourceString(2119325)].ToString();
                }
                else
                    pledgeExecutionDate = dt.Rows[1][StringDecoder.ReadResourceString(2119325)].ToString();

                // The close comes before the return, and the finally block then disposes the
                // connection as well.
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                dt?.Dispose();
                dt = null;
                return pledgeExecutionDate;
            }
            catch (Exception e)
            {
                loLdcommon.ExceptionError(e, StringDecoder.ReadResourceString(4495), StringDecoder.ReadResourceString(2119336));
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
    }
}
