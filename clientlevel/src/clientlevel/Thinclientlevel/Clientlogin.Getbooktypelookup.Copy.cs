/*
 * Runs one lookup query that joins BOOKTYPE_MAS to SUBACCOUNT_TYPEMAS on BOOKT_ID, narrows it with
 * caller-supplied condition text, orders it by SACCTYP_ID and returns the rows as a DataTable. It
 * needs an open gcConn on the shared loLdcommon object and uses that object's adapter for the
 * fill. Status and errors come back in gcErrormessage. On success the connection is left open,
 * while the 32-bit exit and the catch close it.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using System.Security.Principal;

using clientlevel;
using clientlevel.Thinclientlevel;

using System.Data;
using System.Data.SqlClient;
using Oracle.ManagedDataAccess.Client;

using Chilkat;

namespace clientlevel.Thinclientlevel
{
    public class Clientlogin : BLL.BllDisposable
    {
        public DataTable getbooktypelookup( int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, string tcBackend, int tnOrder, Cliole loLdcommon)
        {
            // Declared outside the try so the catch can pass the query text built so far to the
            // error log; it is still empty if the failure happens before the query is assembled.
            string lcQuery = string.Empty;

            try
            {
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = "Connection is not open";
                    return null;
                }

                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loLdcommon.gcErrormessage = "This dll is a 64 bit app Please enable 64 bit the current process is 32 bit";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }

                // tcMainstring is appended right after the BOOKT_ID column, so it must carry the
                // comparison itself. For example "= 12" gives "... BOOKT_ID = 12 order by ...". An
                // empty string leaves a bare column that the database rejects, and that failure
                // lands in the catch.
                lcQuery = "select BOOKTYPE_MAS.BOOKT_ID,SACCTYP_DESC,SACCTYP_ID" +
                              " from BOOKTYPE_MAS , SUBACCOUNT_TYPEMAS " +
                              " where BOOKTYPE_MAS.BOOKT_ID = SUBACCOUNT_TYPEMAS.BOOKT_ID AND BOOKTYPE_MAS.BOOKT_ID " + tcMainstring;
                lcQuery = lcQuery + " order by SUBACCOUNT_TYPEMAS.SACCTYP_ID ";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcQuery, loLdcommon.gcConn);
                DataTable loTransactions = new DataTable();
                int rows = loLdcommon.moDataadapter.Fill(loTransactions);

                // Having a primary key makes it faster when issuing the find 
                if (loTransactions.DefaultView.ToTable(true, "BOOKT_ID").Rows.Count == loTransactions.Rows.Count)
                {
                    loTransactions.PrimaryKey = new DataColumn[] { loTransactions.Columns["BOOKT_ID"] };
                }
                loLdcommon.gcErrormessage = "Rows Found = " + loTransactions.Rows.Count.ToString();
                lcQuery = null;
                return loTransactions;
            }
            catch (Exception exception)
            {
                int lnLineNo = 0;

                if (System.Text.RegularExpressions.Regex.IsMatch(exception.StackTrace, @":line (.*)"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(exception.StackTrace, @":line (.*)").Index > 0)
                    {
                        lnLineNo = Convert.ToInt32(Regex.Match(exception.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "Error - " + exception.Message + Environment.NewLine + "Module - " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line No - " + lnLineNo.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(lcQuery, exception.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "BookTypeLookup");
                return null;
            }
        }
    }
}
