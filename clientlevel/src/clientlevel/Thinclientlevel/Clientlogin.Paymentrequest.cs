/*
 * Builds one Oracle query from numbered resource strings, runs it for one client and returns the
 * result rows as a DataTable. The caller passes a Cliole object that supplies the open connection,
 * firm number, branch code and financial year, and whose gcErrormessage field receives a status
 * text. Each call uses up that object's connection and data adapter: the finally block disposes
 * both and sets them to null on success, on an early return and on an exception. A new connection
 * must therefore be assigned before the next call. Failures return null instead of throwing, and
 * the exception is handed to ExceptionError.
 */
using System;
using System.Text;
using clientlevel;
using System.Data;
using System.IO.Compression;
using System.Net.NetworkInformation;
using System.Security;
using Oracle.ManagedDataAccess.Client;
using System.Data.Common;
using System.Security.Principal;
using System.Data.SqlTypes;
using Resources;

namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {

        /// <summary>
        /// Paymentrequest
        /// </summary> 
        public DataTable Paymentrequest(DateTime tdFirstdate, DateTime tdSeconddate, DateTime tdThirdddate, Cliole loLdcommon, string tcClientcode)
        {
            // The try block covers every step, so any exception becomes a null result and the
            // finally block always releases the connection and the adapter.
            try
            {

                // The connection must already be open, because this method never opens it. If
                // gcConn is null, reading State throws a NullReferenceException, which the catch
                // below handles.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    // This early return still runs the finally block, so the connection is
                    // disposed and set to null even though it was never open.
                    return null;
                }


                // The query is refused when a 32-bit process runs on a 64-bit operating system. A
                // 64-bit process, or any process on a 32-bit system, passes this check.
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    // The connection is closed before returning, and the finally block then
                    // disposes it as well.
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }



                // Both strings start empty and each receives exactly one resource fragment through
                // +=, so each ends up equal to that single fragment.
                string lcWherecon = string.Empty;
                string lcPamendment1 = string.Empty;


                string lcamendment1 = StringDecoder.ReadResourceString(1560680);
                string lcfirmpaytype = "";
                string lcbankpaytype = "";
                string lcclientpaytype = "";

                lcfirmpaytype = StringDecoder.ReadResourceString(1425243);
                lcbankpaytype = StringDecoder.ReadResourceString(468341);


                lcWherecon += StringDecoder.ReadResourceString(1560711);
                lcPamendment1 += StringDecoder.ReadResourceString(1560790);


                // Each AppendLine call adds one fragment followed by a newline. The order of the
                // calls is the order of the SQL text, so moving, dropping or repeating a line
                // changes the query.
                System.Text.StringBuilder loSql = new System.Text.StringBuilder();
                loSql.AppendLine(StringDecoder.ReadResourceString(1560885));

                loSql.AppendLine(StringDecoder.ReadResourceString(1560938));
                loSql.AppendLine(StringDecoder.ReadResourceString(1561088));

                loSql.AppendLine(StringDecoder.ReadResourceString(1561228));
                loSql.AppendLine(StringDecoder.ReadResourceString(1561364));
                loSql.AppendLine(StringDecoder.ReadResourceString(1561479));

                loSql.AppendLine(StringDecoder.ReadResourceString(1561582));
                loSql.AppendLine(StringDecoder.ReadResourceString(1561689));

                loSql.AppendLine(StringDecoder.ReadResourceString(1561792));
                loSql.AppendLine(StringDecoder.ReadResourceString(1561887));

                loSql.AppendLine(StringDecoder.ReadResourceString(1562031));
                loSql.AppendLine(StringDecoder.ReadResourceString(1562171));
                loSql.AppendLine(StringDecoder.ReadResourceString(1562258));

                loSql.AppendLine(StringDecoder.ReadResourceString(1562345));
                loSql.AppendLine(StringDecoder.ReadResourceString(1562402));
                loSql.AppendLine(StringDecoder.ReadResourceString(1562548));

                loSql.AppendLine(StringDecoder.ReadResourceString(1562706));
                loSql.AppendLine(StringDecoder.ReadResourceString(1562864));
                loSql.AppendLine(StringDecoder.ReadResourceString(1562975));
                // The firm pay type fragment is appended to the end of its line instead of
                // standing on a line of its own.
                loSql.AppendLine(StringDecoder.ReadResourceString(1563107) + lcfirmpaytype);

                loSql.AppendLine(lcPamendment1 +
                                StringDecoder.ReadResourceString(1563237));

                loSql.AppendLine(StringDecoder.ReadResourceString(480061));
                loSql.AppendLine(StringDecoder.ReadResourceString(1563328));
                loSql.AppendLine(StringDecoder.ReadResourceString(1563395));
                loSql.AppendLine(StringDecoder.ReadResourceString(1563478));
                loSql.AppendLine(StringDecoder.ReadResourceString(1563541));
                loSql.AppendLine(StringDecoder.ReadResourceString(1563604));

                loSql.AppendLine(StringDecoder.ReadResourceString(1563663));
                loSql.AppendLine(StringDecoder.ReadResourceString(1563744));
                loSql.AppendLine(StringDecoder.ReadResourceString(1563813));
                loSql.AppendLine(StringDecoder.ReadResourceString(1563876));
                loSql.AppendLine(StringDecoder.ReadResourceString(1563955) +
                                  lcamendment1 +
                                  StringDecoder.ReadResourceString(1564000));

                loSql.AppendLine(StringDecoder.ReadResourceString(418679));
                loSql.AppendLine(StringDecoder.ReadResourceString(1564035));
                loSql.AppendLine(StringDecoder.ReadResourceString(1564191));
                loSql.AppendLine(StringDecoder.ReadResourceString(437067));
                loSql.AppendLine(StringDecoder.ReadResourceString(1564292));

                loSql.AppendLine(StringDecoder.ReadResourceString(1564339));


                loSql.AppendLine(StringDecoder.ReadResourceString(418679));
                loSql.AppendLine(StringDecoder.ReadResourceString(1564394));
                loSql.AppendLine(StringDecoder.ReadResourceString(1564191));







                loSql.AppendLine(StringDecoder.ReadResourceString(1237146));
                loSql.AppendLine(StringDecoder.ReadResourceString(1564292));
                loSql.AppendLine(StringDecoder.ReadResourceString(1564552));

                loSql.AppendLine(StringDecoder.ReadResourceString(418679));
                loSql.AppendLine(StringDecoder.ReadResourceString(1564609));
                loSql.AppendLine(StringDecoder.ReadResourceString(1564191));





                loSql.AppendLine(StringDecoder.ReadResourceString(1237146));
                loSql.AppendLine(StringDecoder.ReadResourceString(1564292));
                loSql.AppendLine(StringDecoder.ReadResourceString(1564765));

                loSql.AppendLine(StringDecoder.ReadResourceString(1564822));
                loSql.AppendLine(StringDecoder.ReadResourceString(1564952));

                loSql.AppendLine(StringDecoder.ReadResourceString(1565075));
                loSql.AppendLine(StringDecoder.ReadResourceString(1565265));

                loSql.AppendLine(StringDecoder.ReadResourceString(1565431));
                loSql.AppendLine(StringDecoder.ReadResourceString(1565641));

                loSql.AppendLine(StringDecoder.ReadResourceString(1565831));


                loSql.AppendLine(StringDecoder.ReadResourceString(1566027));

                loSql.AppendLine(StringDecoder.ReadResourceString(1566124));

                loSql.AppendLine(StringDecoder.ReadResourceString(1566284));

                loSql.AppendLine(StringDecoder.ReadResourceString(1566434));

                loSql.AppendLine(StringDecoder.ReadResourceString(1566539));

                loSql.AppendLine(StringDecoder.ReadResourceString(1566578));

                loSql.AppendLine(StringDecoder.ReadResourceString(1566693));

                loSql.AppendLine(StringDecoder.ReadResourceString(1566812));

                loSql.AppendLine(StringDecoder.ReadResourceString(1566881));

                loSql.AppendLine(StringDecoder.ReadResourceString(1566980));

                loSql.AppendLine(StringDecoder.ReadResourceString(1567071));
                loSql.AppendLine(StringDecoder.ReadResourceString(1567152));
                loSql.AppendLine(StringDecoder.ReadResourceString(1567257));
                loSql.AppendLine(StringDecoder.ReadResourceString(1567354));
                loSql.AppendLine(StringDecoder.ReadResourceString(1567431));
                loSql.AppendLine(StringDecoder.ReadResourceString(1567534));
                loSql.AppendLine(StringDecoder.ReadResourceString(1567629));
                loSql.AppendLine(StringDecoder.ReadResourceString(1567734));

                loSql.AppendLine(StringDecoder.ReadResourceString(1567857));
                loSql.AppendLine(StringDecoder.ReadResourceString(1567910));

                loSql.AppendLine(StringDecoder.ReadResourceString(1568001));

                loSql.AppendLine(StringDecoder.ReadResourceString(1568165));

                loSql.AppendLine(StringDecoder.ReadResourceString(1568246));
                loSql.AppendLine(StringDecoder.ReadResourceString(1568349) +
                                 lcWherecon);
                loSql.AppendLine(StringDecoder.ReadResourceString(1568408));


                // With lcclientpaytype empty, this line ends directly after the fragment read from
                // resource 1401473.
                loSql.AppendLine(lcbankpaytype +
                                  StringDecoder.ReadResourceString(1401473) +
                                  lcclientpaytype);
                loSql.AppendLine(StringDecoder.ReadResourceString(420820) + lcamendment1 +
                                 StringDecoder.ReadResourceString(712611));


                loSql.AppendLine(StringDecoder.ReadResourceString(1568483));
                loSql.AppendLine(StringDecoder.ReadResourceString(1568584));
                loSql.AppendLine(StringDecoder.ReadResourceString(1568679));
                loSql.AppendLine(StringDecoder.ReadResourceString(1568758));
                loSql.AppendLine(StringDecoder.ReadResourceString(480227));

                loSql.AppendLine(StringDecoder.ReadResourceString(1568797));
                loSql.AppendLine(StringDecoder.ReadResourceString(1568822));

                loSql.AppendLine(StringDecoder.ReadResourceString(1568972));
                loSql.AppendLine(StringDecoder.ReadResourceString(469473));
                loSql.AppendLine(StringDecoder.ReadResourceString(1199104));
                loSql.AppendLine(StringDecoder.ReadResourceString(1569067));

                loSql.AppendLine(StringDecoder.ReadResourceString(1568797));
                loSql.AppendLine(StringDecoder.ReadResourceString(1569106));

                loSql.AppendLine(StringDecoder.ReadResourceString(1568972));
                loSql.AppendLine(StringDecoder.ReadResourceString(933295));
                loSql.AppendLine(StringDecoder.ReadResourceString(1199104));
                loSql.AppendLine(StringDecoder.ReadResourceString(1569258));

                loSql.AppendLine(StringDecoder.ReadResourceString(1568797));
                loSql.AppendLine(StringDecoder.ReadResourceString(1569299));

                loSql.AppendLine(StringDecoder.ReadResourceString(1568972));
                loSql.AppendLine(StringDecoder.ReadResourceString(933295));
                loSql.AppendLine(StringDecoder.ReadResourceString(1199104));
                loSql.AppendLine(StringDecoder.ReadResourceString(1569067));
                loSql.AppendLine(StringDecoder.ReadResourceString(1569449));
                loSql.AppendLine(StringDecoder.ReadResourceString(1569554));

                // The finished text is passed to the adapter as-is. Values reach the query only
                // through the named parameters below, never by string joining.
                string lcsqlcmd = loSql.ToString();



                // The adapter is stored on loLdcommon so that the finally block can dispose it,
                // even when an exception happens after it is created.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlcmd, loLdcommon.gcConn);
                // Binding by name matches each parameter to its placeholder by name. Without this,
                // Oracle binds by position and the Add calls below would have to follow the order
                // of the placeholders in the SQL.
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;


                // Each parameter name comes from a resource and must match a placeholder in the
                // query text. The firm, client and date parameters are 10-character CHAR values,
                // and the branch is 4 characters.
                OracleParameter loParaFirm = new OracleParameter(StringDecoder.ReadResourceString(498303), OracleDbType.Char, 10);
                OracleParameter loParaClient = new OracleParameter(StringDecoder.ReadResourceString(876507), OracleDbType.Char, 10);
                OracleParameter loParaBranch = new OracleParameter(StringDecoder.ReadResourceString(498401), OracleDbType.Char, 4);
                OracleParameter loParaFirstdate = new OracleParameter(StringDecoder.ReadResourceString(1569577), OracleDbType.Char, 10);

                OracleParameter loParaSeconddate = new OracleParameter(StringDecoder.ReadResourceString(1569600), OracleDbType.Char, 10);
                OracleParameter loParaThirddate = new OracleParameter(StringDecoder.ReadResourceString(1569625), OracleDbType.Char, 10);
                OracleParameter loParaYear = new OracleParameter(StringDecoder.ReadResourceString(498370), OracleDbType.Int32);


                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loParaFirm).Value = loLdcommon.gcFirmnumber;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loParaClient).Value = tcClientcode;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loParaBranch).Value = loLdcommon.gcBranchcode;
                // Each date is turned into text with the format read from resource 116866, using
                // the current culture, and is then passed as a 10-character CHAR parameter.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loParaFirstdate).Value = tdFirstdate.ToString(StringDecoder.ReadResourceString(116866));
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loParaSeconddate).Value = tdSeconddate.ToString(StringDecoder.ReadResourceString(116866));
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loParaThirddate).Value = tdThirdddate.ToString(StringDecoder.ReadResourceString(116866));
                // Only the first four characters of gcFinancialyear are bound, so "2023-24"
                // becomes "2023". A value shorter than four characters makes Substring throw
                // ArgumentOutOfRangeException, and the method then returns null through the catch.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(loParaYear).Value = loLdcommon.gcFinancialyear.Substring(0, 4);


                System.Data.DataTable dataTable = new System.Data.DataTable();

                // Fill leaves an already-open connection open, which is why the code closes it
                // explicitly below.
                int lnSpcount = loLdcommon.moDataadapter.Fill(dataTable);
                dataTable.TableName = StringDecoder.ReadResourceString(1569648);


                // The status text is a resource prefix followed by the row count, so five rows
                // give text ending in "5".
                loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(5998) +
                                             dataTable.Rows.Count.ToString();


                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // The parameters are disposed after Fill has run. They stay in the adapter's
                // collection until the finally block disposes the adapter.
                loParaFirm?.Dispose();
                loParaClient?.Dispose();
                loParaBranch?.Dispose();
                loParaFirstdate?.Dispose();

                loParaSeconddate?.Dispose();
                loParaThirddate?.Dispose();
                loParaYear?.Dispose();
                lcsqlcmd = null;

                // ToTable on the DefaultView returns a new DataTable. No RowFilter or Sort is set
                // on the view here, so the new table has the same rows and columns as dataTable.
                return dataTable.DefaultView.ToTable();
            }
            catch (Exception e)
            {
                // The exception and two resource texts go to ExceptionError. Callers must check
                // for null, because null is also returned on the two early exits.
                loLdcommon.ExceptionError(e, StringDecoder.ReadResourceString(4495), StringDecoder.ReadResourceString(1569675));
                return null;

            }
            finally
            {
                // The finally block runs on every path, including the early returns, so after any
                // call both the adapter and the connection on loLdcommon are null.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                // Disposing the connection here also covers paths where it was left open, such as
                // an exception thrown during Fill.
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;

            }

        }/*****************paymentrequest***************/
    }

}
