/*
 * Runs a lookup query that merges book types from two tables and returns them in a table keyed on
 * BOOKTYPES. The query text is the two fixed selects, then resource fragments, then the caller's
 * tcMainstring. The connection and the process bitness are checked first. Every failure returns
 * null and leaves the reason in loLdcommon.gcErrormessage. On success a row-count message is left
 * there instead, and the connection stays open.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Oracle.ManagedDataAccess.Client;
using Resources;

namespace clientlevel.Thinclientlevel
{
    /// <summary>
    /// Client login data layer class
    /// </summary>
    public partial class Clientlogin : BLL.BllDisposable
    {


        #region -------------------- CORE --------------------


        /// <summary>
        /// Core function 
        /// </summary>
        public DataTable getbooktypelookup(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, string tcBackend, int tnOrder, Cliole loLdcommon)
        {
            string tcOrderby = string.Empty;

            try
            {
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }

                // A 32-bit process on a 64-bit OS is refused, and the open connection is closed
                // before null is returned.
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

                tcOrderby = tcOrderby +
                    "select t.BOOKTYPE BOOKTYPES, t.DESCRIP DESCRIP, t.BOOKTYPE||' - '||t.DESCRIP BOOKDESCRIP from patboktyp t ";
                tcOrderby = tcOrderby +
                             "where NVL(LEDGER,'A')= 'A'";
                tcOrderby = tcOrderby +
                            "union " +
                            "select t.BOOKTYPE BOOKTYPES, t.DESCRIP DESCRIP, t.BOOKTYPE||' - '||t.DESCRIP BOOKDESCRIP from patboktype t ";
                tcOrderby = tcOrderby +
                            "where NVL(LEDGER,'I')= 'I'";
                tcOrderby = tcOrderby +
                            StringDecoder.ReadResourceString(1465597) + tcMainstring;
                tcOrderby = tcOrderby +
                            StringDecoder.ReadResourceString(195353);
                tcOrderby = tcOrderby +
                            StringDecoder.ReadResourceString(1465680);

                loLdcommon.moDataadapter = new OracleDataAdapter(tcOrderby, loLdcommon.gcConn);
                DataTable OutputLookupTable = new DataTable();
                int counts = loLdcommon.moDataadapter.Fill(OutputLookupTable);
                // Setting the key throws if two rows share a BOOKTYPES value, such as one code
                // with different descriptions in the two tables; the catch then returns null.
                OutputLookupTable.PrimaryKey = new DataColumn[] { OutputLookupTable.Columns["BOOKTYPES"] };
                
                loLdcommon.gcErrormessage = "getbooktypelookup: Rows returned: " + OutputLookupTable.Rows.Count.ToString();
                tcOrderby = null;
                
                return OutputLookupTable;
                
            }
            catch (System.Exception excep)
            {
                loLdcommon.ExceptionError(excep, "Bug", "Not - expected");
                return null;
            }

        }

        #endregion
    }
}
