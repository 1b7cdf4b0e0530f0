/*
 * Builds one Oracle query from SQL fragments held as resource strings, runs it on the connection
 * held by the shared Cliole object and returns the rows as a DataTable. The query is filtered by
 * the session's firm number, a condition built from the branch code, and a condition string
 * supplied by the caller. Cliole is shared state here: its open connection is read on entry, its
 * data adapter is created here, and gcErrormessage is written on success or on an early refusal.
 * Whatever path is taken, the finally block disposes the adapter and the connection and sets both
 * to null, so the caller must supply a new open connection before the next call.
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

        /// <summary>
        /// Returns null on every failure path: a closed connection, a 32-bit process on a 64-bit
        /// OS, or any exception while the query is built or filled. tnAngleselection and
        /// tnIgnoreeconfirm each add a fragment only for the values 1 or 2. tnSortorder always adds
        /// one of two closing fragments.
        /// </summary>
        public DataTable getClientprintinformation(Cliole loLdcommon, string tcClientFilter, int tnAngleselection, int tnSortorder, int tnIgnoreeconfirm)
        {
            string pcsql = string.Empty;
            try
               
            {
                // If gcConn is null, reading State throws, and the catch turns that into a null
                // result. Even on this early return the finally block still disposes and clears
                // the shared adapter and connection.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }

                // 检查环境是否为32位
                if (System.Environment.Is64BitOperatingSystem && !System.Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }


                string FIRMID;
                string  BIUSER;
                // FIRMID puts the session branch code between two fixed fragments. BIUSER is
                // always empty, so where both are appended only FIRMID adds text.
                FIRMID = StringDecoder.ReadResourceString(1559798) + loLdcommon.gcBranchcode + StringDecoder.ReadResourceString(413);
                BIUSER = "";

                pcsql = StringDecoder.ReadResourceString(462271);
                pcsql += StringDecoder.ReadResourceString(1984094);
                pcsql += StringDecoder.ReadResourceString(425903);
                pcsql += StringDecoder.ReadResourceString(1984177);
                pcsql += StringDecoder.ReadResourceString(1984266);
                pcsql += StringDecoder.ReadResourceString(1984339);
                pcsql += StringDecoder.ReadResourceString(425694);
                pcsql += StringDecoder.ReadResourceString(425976);
                pcsql += StringDecoder.ReadResourceString(426053);
                pcsql += StringDecoder.ReadResourceString(426134);
                pcsql += StringDecoder.ReadResourceString(426217);
                pcsql += StringDecoder.ReadResourceString(426316);
                pcsql += StringDecoder.ReadResourceString(1984410);
                pcsql += StringDecoder.ReadResourceString(1984540);
                pcsql += StringDecoder.ReadResourceString(1984670);
                pcsql += StringDecoder.ReadResourceString(1984800);
                pcsql += StringDecoder.ReadResourceString(1984921);
                pcsql += StringDecoder.ReadResourceString(1985034);
                pcsql += StringDecoder.ReadResourceString(1985129);
                pcsql += StringDecoder.ReadResourceString(1985254);
                pcsql += StringDecoder.ReadResourceString(1985404);
                pcsql += StringDecoder.ReadResourceString(1985554);
                pcsql += StringDecoder.ReadResourceString(1985704);
                pcsql += StringDecoder.ReadResourceString(1985827);
                pcsql += StringDecoder.ReadResourceString(1985942);
                pcsql += StringDecoder.ReadResourceString(1986088);
                pcsql += StringDecoder.ReadResourceString(1986226);
                pcsql += StringDecoder.ReadResourceString(1986339);
                pcsql += StringDecoder.ReadResourceString(1986452);
                pcsql += StringDecoder.ReadResourceString(1986565);
                pcsql += StringDecoder.ReadResourceString(1986686);
                pcsql += StringDecoder.ReadResourceString(1986795);
                pcsql += StringDecoder.ReadResourceString(1986886);
                pcsql += StringDecoder.ReadResourceString(1986993);
                pcsql += StringDecoder.ReadResourceString(1987129);
                pcsql += StringDecoder.ReadResourceString(1987222);
                pcsql += StringDecoder.ReadResourceString(1987315);
                pcsql += StringDecoder.ReadResourceString(1987430);
                pcsql += StringDecoder.ReadResourceString(1987545);
                pcsql += StringDecoder.ReadResourceString(1987660);
                pcsql += StringDecoder.ReadResourceString(1987794);
                pcsql += StringDecoder.ReadResourceString(1987924);
                pcsql += StringDecoder.ReadResourceString(1988062);
                pcsql += StringDecoder.ReadResourceString(1988204);
                pcsql += StringDecoder.ReadResourceString(1988338);
                pcsql += StringDecoder.ReadResourceString(1988492);
                pcsql += StringDecoder.ReadResourceString(1988646);
                pcsql += StringDecoder.ReadResourceString(1988800);
                pcsql += StringDecoder.ReadResourceString(1988915);
                pcsql += StringDecoder.ReadResourceString(1989016);
                pcsql += StringDecoder.ReadResourceString(1989150);
                pcsql += StringDecoder.ReadResourceString(1989300) + loLdcommon.gcFirmnumber + StringDecoder.ReadResourceString(568);
                pcsql += StringDecoder.ReadResourceString(1989355);
                pcsql += StringDecoder.ReadResourceString(1989480) + FIRMID + BIUSER;
                pcsql += StringDecoder.ReadResourceString(1989597);
                pcsql += StringDecoder.ReadResourceString(1989708);
                // The caller's filter is appended exactly as given, so it must already be valid
                // SQL at this point in the statement. An empty string adds nothing.
                pcsql += StringDecoder.ReadResourceString(1989811) + tcClientFilter;
                pcsql += StringDecoder.ReadResourceString(1989916);
                pcsql += StringDecoder.ReadResourceString(1990025);
                pcsql += StringDecoder.ReadResourceString(1990122);

                // Only 1 and 2 append a clause. For example, 0 or 3 adds nothing here.
                if (tnAngleselection == 1) {
                    pcsql += StringDecoder.ReadResourceString(1990211);
                } else if (tnAngleselection == 2) {
                    pcsql += StringDecoder.ReadResourceString(1990278);
                }

                if (tnIgnoreeconfirm == 1) {
                    pcsql += StringDecoder.ReadResourceString(1990345);
                } else if (tnIgnoreeconfirm == 2) {
                    pcsql += StringDecoder.ReadResourceString(1990414);

                }


                // Exactly one of two fragments is always appended last: 1 selects the first, and
                // 0, 2 or any other value selects the second.
                if (tnSortorder == 1)
                {
                    pcsql += StringDecoder.ReadResourceString(1990481);
                }  else
                {
                    pcsql += StringDecoder.ReadResourceString(1990546);
                }

                // The adapter is stored on the shared object rather than in a local, so the
                // finally block can dispose it on every path.
                loLdcommon.moDataadapter = new OracleDataAdapter(pcsql, loLdcommon.gcConn);
                DataTable loDatatable = new DataTable();
                loLdcommon.moDataadapter.Fill(loDatatable);

                // On success gcErrormessage holds a status prefix followed by the row count. For
                // example, 25 rows give the prefix followed by 25, so callers read this field even
                // when nothing failed.
                loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(5998) + loDatatable.Rows.Count.ToString();
           

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                pcsql = null;

                return loDatatable;
            }
            catch (Exception ex)
            {
                // The caller only sees null. The exception goes to ExceptionError on the shared
                // object, together with two resource strings.
                loLdcommon.ExceptionError( ex, StringDecoder.ReadResourceString(4495), StringDecoder.ReadResourceString(1990599));
                return null;
            }
            finally
            {
                // The null-conditional calls let this run after an early return, when no adapter
                // may exist or gcConn may already be null. Nulling both afterwards means the
                // Cliole object carries no connection into the next call.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.gcConn?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn = null;

            }
        }

    }
}
