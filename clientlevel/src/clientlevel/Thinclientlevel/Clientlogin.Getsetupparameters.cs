/*
 * Assembles a long setup query from text read by numeric keys, embeds the session firm number and
 * financial year with single quotes doubled, fills a DataTable through loLdcommon's adapter and
 * returns it. gcConn must already be open, and the row count or failure is reported in
 * gcErrormessage. Null comes back for a closed connection, for a 32-bit process on a 64-bit OS, or
 * when an exception occurs. On the success path the method neither closes gcConn nor disposes
 * moDataadapter, so the caller owns both afterwards.
 */
using Resources;
using BLL;
using System.Data;
using System;
using System.Web;
using System.Security.Cryptography;
using System.Web.Script.Serialization;
using Oracle.ManagedDataAccess.Client;

using Chilkat;





using System.Net.Http;
using System.Data.Common;



namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BllDisposable
    {   
        /// <summary>
        /// tnDatasessionid and tnAngleselection do not take part in the query text. The result
        /// depends on the resource text and on gcFirmnumber and gcFinancialyear held in loLdcommon.
        /// </summary>
        public DataTable getsetupparameters(int tnDatasessionid, int tnAngleselection, Cliole loLdcommon)
        {
            try
            {
                // The connection is not opened here; a caller that has not opened gcConn gets null
                // with only the message set, and the connection object is left as it was.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;

                    return null;


                }

                // Only a 32-bit process on a 64-bit OS is refused, after closing the connection.
                // On a 32-bit OS the inner test is skipped entirely and the query proceeds.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;


                    }
                }

                string sql;

                sql = "";


                // The statement is the plain concatenation, in call order, of the text read for
                // each key. Moving, dropping or inserting one call changes the SQL at exactly that
                // point, so the sequence has to be kept as a whole.
                sql += StringDecoder.ReadResourceString(2043193);
                sql += StringDecoder.ReadResourceString(2043298);


                sql += StringDecoder.ReadResourceString(2043409);
                sql += StringDecoder.ReadResourceString(2043504);
                sql += StringDecoder.ReadResourceString(2043599);
                sql += StringDecoder.ReadResourceString(2043690);
                sql += StringDecoder.ReadResourceString(2043773);
                sql += StringDecoder.ReadResourceString(2043888);
                sql += StringDecoder.ReadResourceString(2044015);
                sql += StringDecoder.ReadResourceString(2044138);
                sql += StringDecoder.ReadResourceString(2044265);
                sql += StringDecoder.ReadResourceString(2044384);
                sql += StringDecoder.ReadResourceString(2044483);
                sql += StringDecoder.ReadResourceString(2044592);
                sql += StringDecoder.ReadResourceString(2044695);
                sql += StringDecoder.ReadResourceString(2044806);
                sql += StringDecoder.ReadResourceString(2044895);
                sql += StringDecoder.ReadResourceString(2044986);
                sql += StringDecoder.ReadResourceString(2045087);
                sql += StringDecoder.ReadResourceString(2045239);
                sql += StringDecoder.ReadResourceString(2045391);
                sql += StringDecoder.ReadResourceString(2045543);
                sql += StringDecoder.ReadResourceString(2045693);
                sql += StringDecoder.ReadResourceString(2045845);
                sql += StringDecoder.ReadResourceString(2045942);
                sql += StringDecoder.ReadResourceString(2046041);
                sql += StringDecoder.ReadResourceString(2046150);
                sql += StringDecoder.ReadResourceString(2046302);
                sql += StringDecoder.ReadResourceString(2046454);
                sql += StringDecoder.ReadResourceString(2046606);
                sql += StringDecoder.ReadResourceString(2046711);
                sql += StringDecoder.ReadResourceString(2046849);
                sql += StringDecoder.ReadResourceString(2046974);
                sql += StringDecoder.ReadResourceString(2047099);
                sql += StringDecoder.ReadResourceString(2047259);
                sql += StringDecoder.ReadResourceString(2047360);
                sql += StringDecoder.ReadResourceString(2047473);
                sql += StringDecoder.ReadResourceString(2047625);
                sql += StringDecoder.ReadResourceString(2047763);
                sql += StringDecoder.ReadResourceString(2047890);
                sql += StringDecoder.ReadResourceString(2048013);
                sql += StringDecoder.ReadResourceString(2048175);
                sql += StringDecoder.ReadResourceString(2048305);
                sql += StringDecoder.ReadResourceString(2048437);
                sql += StringDecoder.ReadResourceString(2048571);
                sql += StringDecoder.ReadResourceString(2048696);
                sql += StringDecoder.ReadResourceString(2048846);
                sql += StringDecoder.ReadResourceString(2048998);
                sql += StringDecoder.ReadResourceString(2049150);
                sql += StringDecoder.ReadResourceString(2049314);
                sql += StringDecoder.ReadResourceString(2049431);
                sql += StringDecoder.ReadResourceString(2049561);
                sql += StringDecoder.ReadResourceString(2049701);
                sql += StringDecoder.ReadResourceString(2049835);
                sql += StringDecoder.ReadResourceString(2049952);
                sql += StringDecoder.ReadResourceString(2050059);
                sql += StringDecoder.ReadResourceString(2050189);
                sql += StringDecoder.ReadResourceString(2050310);
                sql += StringDecoder.ReadResourceString(2050454);
                sql += StringDecoder.ReadResourceString(2050616);
                sql += StringDecoder.ReadResourceString(2050782);
                sql += StringDecoder.ReadResourceString(2050907);
                sql += StringDecoder.ReadResourceString(2051061);
                sql += StringDecoder.ReadResourceString(2051209);
                sql += StringDecoder.ReadResourceString(2051363);
                sql += StringDecoder.ReadResourceString(2051523);
                sql += StringDecoder.ReadResourceString(2051667);
                sql += StringDecoder.ReadResourceString(2051794);
                sql += StringDecoder.ReadResourceString(2051932);
                sql += StringDecoder.ReadResourceString(2052074);
                sql += StringDecoder.ReadResourceString(2052185);
                sql += StringDecoder.ReadResourceString(2052369);
                sql += StringDecoder.ReadResourceString(2052555);
                sql += StringDecoder.ReadResourceString(2052680);
                sql += StringDecoder.ReadResourceString(2052832);
                sql += StringDecoder.ReadResourceString(2052984);
                sql += StringDecoder.ReadResourceString(2053136);
                sql += StringDecoder.ReadResourceString(2053288);
                sql += StringDecoder.ReadResourceString(2053440);
                sql += StringDecoder.ReadResourceString(2053582);
                sql += StringDecoder.ReadResourceString(2053742);
                sql += StringDecoder.ReadResourceString(2053910);
                sql += StringDecoder.ReadResourceString(2054082);
                sql += StringDecoder.ReadResourceString(2054254);
                sql += StringDecoder.ReadResourceString(2054430);
                sql += StringDecoder.ReadResourceString(2054586);
                sql += StringDecoder.ReadResourceString(2054728);
                sql += StringDecoder.ReadResourceString(2054874);
                sql += StringDecoder.ReadResourceString(2054987);
                sql += StringDecoder.ReadResourceString(2055092);
                sql += StringDecoder.ReadResourceString(2055230);
                sql += StringDecoder.ReadResourceString(2055339);
                sql += StringDecoder.ReadResourceString(2055440);
                sql += StringDecoder.ReadResourceString(2055557);
                sql += StringDecoder.ReadResourceString(2055650);
                sql += StringDecoder.ReadResourceString(2055759);
                sql += StringDecoder.ReadResourceString(2055868);
                sql += StringDecoder.ReadResourceString(2055977);
                sql += StringDecoder.ReadResourceString(2056074);
                sql += StringDecoder.ReadResourceString(2056195);
                // The last two keys before the firm number come from other ranges than the run
                // above. Whatever text they return is what the firm number is joined onto
                // directly.
                sql += StringDecoder.ReadResourceString(1375865);
                sql += StringDecoder.ReadResourceString(1489337);


                // Single quotes are doubled, so A'B is embedded as A''B. For a null firm number
                // the ?. yields null, and adding null to a string appends nothing. The fragments
                // on either side then meet directly.
                sql += loLdcommon.gcFirmnumber?.Replace("'", "''");
                sql += StringDecoder.ReadResourceString(568);
                sql += StringDecoder.ReadResourceString(1489424);
                // The financial year is treated the same way as the firm number and closed by the
                // same key 568 text, so both values share one closing fragment.
                sql += loLdcommon.gcFinancialyear?.Replace("'", "''");
                sql += StringDecoder.ReadResourceString(568);



                // The adapter is stored on loLdcommon rather than in a local and is not disposed
                // in this method; it stays there after the return.
                loLdcommon.moDataadapter = new OracleDataAdapter(sql, loLdcommon.gcConn);
                DataTable loDatatable = new DataTable();
                loLdcommon.moDataadapter.Fill(loDatatable);
                // An empty result still returns the empty table, not null; only the message
                // differs. Example: 3 rows give the key 5998 text followed by "3".
                if(loDatatable.Rows.Count==0)
                {
                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(2056322);
                }
                else
                {
                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(5998) + loDatatable.Rows.Count.ToString() ;
                }

                
                sql = null;



                // The table goes back with gcConn still open, unlike the other lookups here, which
                // close it on success or in a finally block.
                return loDatatable;
            }
            catch (Exception ex)
            {
                // ExceptionError receives the exception and two texts read by key. The caller sees
                // null and must read gcErrormessage or the log for the cause.
                loLdcommon.ExceptionError(ex, StringDecoder.ReadResourceString(4495), StringDecoder.ReadResourceString(2056407));
                return null;
            }
        }

    }
}
