/*
 * Builds and runs an Oracle query, as one concatenated statement, that returns rows for a firm and
 * client as of a transaction date, using the connection stored on the shared Cliole object. After
 * checking that the connection is open and that a 32-bit process is not running on a 64-bit OS, it
 * runs a preliminary query and turns its row count into a 1/0 flag. The main SQL is then assembled
 * from fragments read through Resources.StringDecoder, with the firm number, escaped client code,
 * formatted date and a 730-day window spliced in. tnIncludepreviousyear selects a two-part or
 * four-part body, and a common tail follows. Exceptions are handed to Cliole.ExceptionError, and
 * the finally block always disposes and nulls the Cliole adapter and connection.
 */
using System;
using System.Data;

namespace clientlevel.Thinclientlevel
{
    /// <summary>
    /// this class is used to manage common functionalities required
    /// </summary>
    public partial class Clientlogin : BLL.BllDisposable
    {

        /// <summary>
        /// This function returns table of all dormantrecords
        /// </summary>
        /// <param name="tdTransactiondate">Transaction date of which recordsneed to be fetched</param>
        /// <param name="tnAngleselection">Type of Dormant client like less than,greater than,between,notradedparticulardate,notracted ...</param>
        /// <param name="loLdcommon">Common string containing the session details</param>
        /// <param name="tnIncludepreviousyear">If current year is not started then it takes previous year as the fiscal year</param>
        /// <param name="tcClientcode">Client code of the dormant client or not required if report type other than dormant client</param>
        /// <returns></returns>
        public System.Data.DataTable getDormantaccountdetails(System.DateTime tdTransactiondate, int tnAngleselection,
            Cliole loLdcommon, int tnIncludepreviousyear, string tcClientcode)
        {
            // Declared before the try and reset after each use; the catch block does not read it
            // here.
            string lcSqlstrings = System.String.Empty;
            try
            {
                // The method never opens the connection, so the caller must supply one that is
                // already open. The finally block still disposes it even when this check fails.
                if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }
                // Process bitness is tested only when the OS is 64-bit; a 32-bit OS skips straight
                // to the query.
                if (System.Environment.Is64BitOperatingSystem)
                {
                    if (!System.Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        // Closed here as well, then disposed and set to null by the finally block.
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                            loLdcommon.gcConn.Close();
                        return null;
                    }
                }

                // Escapes quotes by doubling them, so O'Neil becomes O''Neil. A null client code
                // stays null and is concatenated as empty text in every clause that uses it.
                string lcClientcode = tcClientcode == null ? null : tcClientcode.Replace("'", "''");
                System.Data.DataTable loDatatable = new System.Data.DataTable();
                // Evaluates to 730 and is written as the text "730" into each date-window clause,
                // where it follows the formatted transaction date.
                int Dormanttimelimit = (365 * 2);
                // lcBdate is appended in the sub-blocks built from the first fragment set, and
                // lcCdate in those built from the second. Each is inserted verbatim, with no
                // quoting added here.
                string lcBdate = Resources.StringDecoder.ReadResourceString(2192048);
                string lcCdate = Resources.StringDecoder.ReadResourceString(2192167);
                System.Data.DataTable lodtfinyear = new System.Data.DataTable();
                // Preliminary query, run on the same connection; only the number of rows it
                // returns matters.
                lcSqlstrings = Resources.StringDecoder.ReadResourceString(2192294);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2192351);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2192366);
                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSqlstrings, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(lodtfinyear);
                // True when the preliminary query returned nothing. Only the else branch reads it,
                // inserting 1 when rows exist and 0 otherwise.
                bool llFinyearempty = lodtfinyear.Rows.Count == 0;
                // Cleared so that the preliminary SQL does not become the prefix of the main
                // query.
                lcSqlstrings = System.String.Empty;
                // Only an exact zero takes this shorter path, which has two sub-blocks and no
                // preliminary-query flag. Every other value takes the else path.
                if (tnIncludepreviousyear == 0)// include previous year fiscal year
                {
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2192473);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(956265);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2192512);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2192609);
                    // Each firm number or client code insertion is followed by the same fragment
                    // 568. Every transaction date is formatted with the same looked-up format
                    // string, 116866.
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2192666) + loLdcommon.gcFirmnumber + Resources.StringDecoder.ReadResourceString(568);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2192745) + tdTransactiondate.ToString(Resources.StringDecoder.ReadResourceString(116866)) + Resources.StringDecoder.ReadResourceString(550002);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2192836) + lcBdate;
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(1712928) + lcClientcode + Resources.StringDecoder.ReadResourceString(568);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(1093765);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2192917);
                    // Date and day count are inserted as a pair; with the limit at 730 this clause
                    // receives the formatted date followed by "730".
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2192976) + tdTransactiondate.ToString(Resources.StringDecoder.ReadResourceString(116866)) + Resources.StringDecoder.ReadResourceString(2193025) + Dormanttimelimit.ToString() + Resources.StringDecoder.ReadResourceString(1017297);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193110);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(1895701);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193155);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193258);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193327) + loLdcommon.gcFirmnumber + Resources.StringDecoder.ReadResourceString(568);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193412) + tdTransactiondate.ToString(Resources.StringDecoder.ReadResourceString(116866)) + Resources.StringDecoder.ReadResourceString(550002);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193509) + lcCdate;
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193596) + lcClientcode + Resources.StringDecoder.ReadResourceString(568);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(1174119);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193673);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193740) + tdTransactiondate.ToString(Resources.StringDecoder.ReadResourceString(116866)) + Resources.StringDecoder.ReadResourceString(2193791) + Dormanttimelimit.ToString() + Resources.StringDecoder.ReadResourceString(1017297);
                }
                else //current year as the fiscal year
                {
                    // The longer path starts with a different opening fragment. It then emits the
                    // first-set sub-block twice and the second-set sub-block twice, adding the
                    // flag to the second copy of each.
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193880);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(956265);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2192512);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2192609);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2192666) + loLdcommon.gcFirmnumber + Resources.StringDecoder.ReadResourceString(568);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2192745) + tdTransactiondate.ToString(Resources.StringDecoder.ReadResourceString(116866)) + Resources.StringDecoder.ReadResourceString(550002);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2192836) + lcBdate;
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(1712928) + lcClientcode + Resources.StringDecoder.ReadResourceString(568);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(1093765);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2192917);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(1895146);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193935);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2192512);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2194030);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2192666) + loLdcommon.gcFirmnumber + Resources.StringDecoder.ReadResourceString(568);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2192745) + tdTransactiondate.ToString(Resources.StringDecoder.ReadResourceString(116866)) + Resources.StringDecoder.ReadResourceString(550002);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2192836) + lcBdate;
                    // Adds the preliminary-query flag to the repeated first-set sub-block: "1" if
                    // the preliminary query returned rows, "0" if it was empty.
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2194135) + (!llFinyearempty ? 1 : 0).ToString();
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(1712928) + lcClientcode + Resources.StringDecoder.ReadResourceString(568);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(1093765);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2194178);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2194241);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2194274);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2194395);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2194512);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(1093765);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2194605);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2192976) + tdTransactiondate.ToString(Resources.StringDecoder.ReadResourceString(116866)) + Resources.StringDecoder.ReadResourceString(2194690) + Dormanttimelimit.ToString() + Resources.StringDecoder.ReadResourceString(1017297);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2194795);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(1895701);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193155);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193258);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193327) + loLdcommon.gcFirmnumber + Resources.StringDecoder.ReadResourceString(568);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193412) + tdTransactiondate.ToString(Resources.StringDecoder.ReadResourceString(116866)) + Resources.StringDecoder.ReadResourceString(550002);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193509) + lcCdate;
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193596) + lcClientcode + Resources.StringDecoder.ReadResourceString(568);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(1174119);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193673);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2194856);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2194891);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193155);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2194992);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193327) + loLdcommon.gcFirmnumber + Resources.StringDecoder.ReadResourceString(568);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193412) + tdTransactiondate.ToString(Resources.StringDecoder.ReadResourceString(116866)) + Resources.StringDecoder.ReadResourceString(550002);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193509) + lcCdate;
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193596) + lcClientcode + Resources.StringDecoder.ReadResourceString(568);
                    // Adds the same flag to the repeated second-set sub-block, so both repeated
                    // copies receive one identical value.
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2195109) + (!llFinyearempty ? 1 : 0).ToString();
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(1174119);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2193673);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(939182);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2195154);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2195193);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2195320);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2195443);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(1093765);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2195548);
                    lcSqlstrings += Resources.StringDecoder.ReadResourceString(2192976) + tdTransactiondate.ToString(Resources.StringDecoder.ReadResourceString(116866)) + Resources.StringDecoder.ReadResourceString(2195639) + Dormanttimelimit.ToString() + Resources.StringDecoder.ReadResourceString(1017297);
                }

                // Shared tail for both paths. It inserts the firm number and the client code into
                // several clauses and the formatted transaction date twice, then ends with the
                // closing fragments.
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2195750);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2195793);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2195914);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2196021) + loLdcommon.gcFirmnumber + Resources.StringDecoder.ReadResourceString(568);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2196116);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2196231) + lcClientcode + Resources.StringDecoder.ReadResourceString(568);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2196312);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2196341);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2195914);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2196464) + loLdcommon.gcFirmnumber + Resources.StringDecoder.ReadResourceString(568);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2196555);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2196668) + lcClientcode + Resources.StringDecoder.ReadResourceString(568);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2196312);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2196747);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2196870);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2196975) + loLdcommon.gcFirmnumber + Resources.StringDecoder.ReadResourceString(568);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2197066);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2197179) + lcClientcode + Resources.StringDecoder.ReadResourceString(568);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2196312);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2197258);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2197379);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2196464) + loLdcommon.gcFirmnumber + Resources.StringDecoder.ReadResourceString(568);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2197482);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2197595) + lcClientcode + Resources.StringDecoder.ReadResourceString(568);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2197674);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2197695);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2197865);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2197972);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2198065);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2198160) + tdTransactiondate.ToString(Resources.StringDecoder.ReadResourceString(116866)) + Resources.StringDecoder.ReadResourceString(2198205);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2198310);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2198160) + tdTransactiondate.ToString(Resources.StringDecoder.ReadResourceString(116866)) + Resources.StringDecoder.ReadResourceString(2198423);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2198538);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2198643);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2198728);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2198779);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2198870);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(1501637);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2199010) + loLdcommon.gcFirmnumber + Resources.StringDecoder.ReadResourceString(568);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2199093);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2199277);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2199364) + loLdcommon.gcFirmnumber + Resources.StringDecoder.ReadResourceString(568);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2199451);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2199639);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2199775);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2199921);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2200059);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2200176) + loLdcommon.gcFirmnumber + Resources.StringDecoder.ReadResourceString(568);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2200273);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2200394);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2200481);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2200606);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2200776);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2200885) + lcClientcode + Resources.StringDecoder.ReadResourceString(568);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2200964);
                lcSqlstrings += Resources.StringDecoder.ReadResourceString(2201007);
                // The main query replaces the Cliole adapter used for the preliminary query and
                // runs on the same open connection.
                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSqlstrings, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loDatatable);
                // A successful run also writes gcErrormessage, as a looked-up prefix followed by
                // the row count; for example, 5 rows gives that prefix plus "5". A null return,
                // not this message, signals failure.
                loLdcommon.gcErrormessage = Resources.StringDecoder.ReadResourceString(5998) + loDatatable.Rows.Count.ToString();
                // Closed before returning; the finally block then disposes the connection.
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    loLdcommon.gcConn.Close();
                
                lcSqlstrings = null;
                // The preliminary table has served its purpose once the flag is computed, so it is
                // released before returning.
                lodtfinyear?.Dispose();
                lodtfinyear = null;
                return loDatatable;
            }
            catch (Exception Errorexp)
            {
                // Error reporting is delegated to Cliole.ExceptionError with two looked-up
                // strings. Its effect on gcErrormessage and logging depends on that method.
                loLdcommon.ExceptionError(Errorexp, Resources.StringDecoder.ReadResourceString(4495) , Resources.StringDecoder.ReadResourceString(2201088));
                return null;
            }
            finally
            {
                // Executes after every return path. The caller therefore always gets back a Cliole
                // with null gcConn and moDataadapter and must set a fresh open connection before
                // the next call.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
