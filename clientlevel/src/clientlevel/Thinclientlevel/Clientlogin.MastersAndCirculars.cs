/*
 * Reads exchange, circular, product and client-account data from Oracle for a client. Each public
 * method runs parameterised SELECTs over the connection held in the passed Cliole and returns a
 * DataSet, a DataTable or a relative file path. All of them follow the same order: refuse a closed
 * connection, refuse a 32-bit process on a 64-bit OS, build the SQL text, bind the firm number
 * from loLdcommon.gcFirmnumber, fill through loLdcommon.moDataadapter, then write a status to
 * gcErrormessage. Their finally blocks dispose the adapter and the connection and set both fields
 * to null on every return path, including the early ones, so the caller must give Cliole a new
 * open connection before each call. A caught exception is passed to ExceptionError and the method
 * returns null.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.IO;
using BLL;
using Oracle.ManagedDataAccess.Client;
namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BllDisposable
    {
        #region " PUBLIC METHODS"

        /// <summary>
        /// Method used for get exchange master details
        /// </summary>
        /// <param name="tnDatasessionid"></param>
        /// <param name="tnAngleselection"></param>
        /// <param name="loLdcommon"></param>
        /// <returns></returns>
        public DataSet getExchangemaster(int tnDatasessionid, int tnAngleselection,Cliole loLdcommon)
        {
            string gcsqLstatement = string.Empty;

            try
            {

                // The caller must supply the connection already open, because it is never reopened
                // here. Returning null still runs the finally block, which disposes the connection
                // and clears gcConn.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {

                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }
                // The bitness check applies only on a 64-bit OS, where a 32-bit process is refused
                // after the connection is closed. On a 32-bit OS the query goes ahead.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                            loLdcommon.gcConn.Close();
                        return null;
                    }
                }
                    // lcFirm holds the extra client filter text. It stays empty for every
                    // selection except 2 and 3, and its length later decides whether :firmno gets
                    // bound.
                    string lcFirm = string.Empty;
                if (tnAngleselection == 2 || tnAngleselection == 3)
                {
                    lcFirm = " and THINCLIENT_EXCHANGE.CLIENT_CODE = :firmno ";
                }

                // Both branches build the same columns: exchange_type, cvvalid as a1 with null
                // mapped to -1, cvsettmdays and clientdealexchange, sorted by exchange_type. The
                // only difference is the filter text, which selections 2 and 3 add through lcFirm.
                if (tnAngleselection == 2 || tnAngleselection == 3)
                {
                    gcsqLstatement = "";
                    gcsqLstatement += " select exchange_type ";
                    gcsqLstatement += "   ,     nvl(cvvalid,-1) a1 ";
                    gcsqLstatement += "   ,     cvsettmdays ";
                    gcsqLstatement += "   ,     clientdealexchange ";
                    gcsqLstatement = gcsqLstatement + "   from  cvs_COUNTRY_WISE_CP_DETAILS_SECONDARY " + lcFirm;
                    gcsqLstatement = gcsqLstatement + "   order  by exchange_type ";
                }
                else
                {
                    gcsqLstatement = " select exchange_type ";
                    gcsqLstatement += "   ,     nvl(cvvalid,-1) a1 ";
                    gcsqLstatement += "   ,     cvsettmdays ";
                    gcsqLstatement += "   ,     clientdealexchange ";
                    gcsqLstatement = gcsqLstatement + "   from  cvs_COUNTRY_WISE_CP_DETAILS_SECONDARY " + lcFirm;
                    gcsqLstatement = gcsqLstatement + "   order  by exchange_type ";
                }
                loLdcommon.moDataadapter = new OracleDataAdapter(gcsqLstatement, loLdcommon.gcConn);
                // firmno is bound only when the filter text was added, so the parameter count
                // matches the placeholders in the statement. Selection 1, for example, runs with
                // no parameters at all.
                if (lcFirm.Length > 0)
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("firmno", loLdcommon.gcFirmnumber));
                // The order of the Add calls fixes each table's position in the DataSet, and this
                // exchange list becomes Tables[0].
                DataTable loTable = new DataTable();
                loLdcommon.moDataadapter.Fill(loTable);
                DataSet loDataset = new DataSet();
                loDataset.Tables.Add(loTable);
                // The second query switches the filter to the segment client code. As with the
                // first query, this happens only for selections 2 and 3, so lcFirm stays empty
                // otherwise.
                if (tnAngleselection == 2 || tnAngleselection == 3)
                {
                    lcFirm = " and THINCLIENT_EXCHANGE_SEGMENT.CLIENT_CODE = :firmno ";
                }
                if (tnAngleselection == 2 || tnAngleselection == 3)
                {
                    gcsqLstatement = string.Empty;
                    // Returns distinct EXCH_TYPE values with cvvalid, null shown as -1, renamed
                    // EXCHANGE_CD. There is no ORDER BY, and the result becomes Tables[1].
                    gcsqLstatement = " select distinct A.EXCH_TYPE ";
                    gcsqLstatement = gcsqLstatement + "   ,      nvl(A.CVVALID,-1) EXCHANGE_CD ";
                    gcsqLstatement = gcsqLstatement + "   from  cvs_COUNTRY_WISE_CP_DETAILS_SECONDARY A " + lcFirm;
                }
                else
                {
                    gcsqLstatement = string.Empty;
                    gcsqLstatement = "select distinct A.EXCH_TYPE ,      nvl(A.CVVALID,-1) EXCHANGE_CD ";
                    gcsqLstatement = gcsqLstatement + "   from  cvs_COUNTRY_WISE_CP_DETAILS_SECONDARY A " + lcFirm;
                }
                loLdcommon.moDataadapter = new OracleDataAdapter(gcsqLstatement, loLdcommon.gcConn);
                if (lcFirm.Length > 0)
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("firmno", loLdcommon.gcFirmnumber));
                DataTable loTable1 = new DataTable();
                loLdcommon.moDataadapter.Fill(loTable1);
                loDataset.Tables.Add(loTable1);

                // Selection 3 appends four more tables, giving six in all, while any other
                // selection returns two. Each of these queries binds firmno unconditionally
                // because lcFirm is always set inside this block.
                if (tnAngleselection == 3)
                {
                    // lcFirm is reassigned just before each query in this block, so each
                    // statement's filter comes from the lines right above it and not from the
                    // earlier selection checks.
                    lcFirm = "";
                    lcFirm = " and THINCLIENT_EXCHANGE.CLIENT_CODE = :firmno ";
                    gcsqLstatement = string.Empty;
                    gcsqLstatement += " select exchange_type ";
                    gcsqLstatement += "   ,     nvl(cvvalid,-1) a1 ";
                    gcsqLstatement += "   ,     cvsettmdays ";
                    gcsqLstatement += "   ,     clientdealexchange ";
                    // Tables[2] uses the same columns and sort as Tables[0], with the exchange
                    // client filter always applied.
                    gcsqLstatement = gcsqLstatement + "   from  cvs_COUNTRY_WISE_CP_DETAILS_SECONDARY " + lcFirm + "   order  by exchange_type ";

                    loLdcommon.moDataadapter = new OracleDataAdapter(gcsqLstatement, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("firmno", loLdcommon.gcFirmnumber));
                    DataTable loTable2 = new DataTable();
                    loLdcommon.moDataadapter.Fill(loTable2);
                    loDataset.Tables.Add(loTable2);

                    gcsqLstatement = string.Empty;
                    lcFirm = " and THINCLIENT_EXCHANGE_SEGMENT.CLIENT_CODE = :firmno ";
                    // Tables[3] is the distinct EXCH_TYPE query of Tables[1], filtered on the
                    // segment client code.
                    gcsqLstatement = " select distinct A.EXCH_TYPE ";
                    gcsqLstatement += "   ,      nvl(A.CVVALID,-1) EXCHANGE_CD ";
                    gcsqLstatement = gcsqLstatement + "   from  cvs_COUNTRY_WISE_CP_DETAILS_SECONDARY A " + lcFirm;

                    loLdcommon.moDataadapter = new OracleDataAdapter(gcsqLstatement, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("firmno", loLdcommon.gcFirmnumber));
                    DataTable loTable3 = new DataTable();
                    loLdcommon.moDataadapter.Fill(loTable3);
                    loDataset.Tables.Add(loTable3);

                    lcFirm = "";
                    lcFirm = " and THINCLIENT_EXCHANGE.CLIENT_CODE = :firmno ";
                    gcsqLstatement = string.Empty;
                    // Tables[4] pairs each exchange_type with two string literals, a fixed
                    // EXCHANGE_CD value and 'X' as CLIENT_CODE. Rows come sorted by exchange_type
                    // like Tables[0], but these two columns hold no stored data.
                    gcsqLstatement = " select exchange_type ";
                    gcsqLstatement += "   ,      '810000111'  EXCHANGE_CD ";
                    gcsqLstatement += "   ,      'X' CLIENT_CODE ";
                    gcsqLstatement = gcsqLstatement + "   from  cvs_COUNTRY_WISE_CP_DETAILS_SECONDARY " + lcFirm + "   order  by exchange_type ";

                    loLdcommon.moDataadapter = new OracleDataAdapter(gcsqLstatement, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("firmno", loLdcommon.gcFirmnumber));
                    DataTable loTable4 = new DataTable();
                    loLdcommon.moDataadapter.Fill(loTable4);
                    loDataset.Tables.Add(loTable4);

                    lcFirm = " and THINCLIENT_EXCHANGE_SEGMENT.CLIENT_CODE = :firmno ";
                    gcsqLstatement = string.Empty;
                    // Tables[5] repeats the distinct query of Tables[3] with the same segment
                    // filter.
                    gcsqLstatement = " select distinct A.EXCH_TYPE ";
                    gcsqLstatement += "   ,      nvl(A.CVVALID,-1) EXCHANGE_CD ";
                    gcsqLstatement = gcsqLstatement + "   from  cvs_COUNTRY_WISE_CP_DETAILS_SECONDARY A  " + lcFirm;

                    loLdcommon.moDataadapter = new OracleDataAdapter(gcsqLstatement, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("firmno", loLdcommon.gcFirmnumber));
                    DataTable loTable5 = new DataTable();
                    loLdcommon.moDataadapter.Fill(loTable5);
                    loDataset.Tables.Add(loTable5);
                }
                // The status here is the bare word Success, without the row count that the other
                // methods append.
                loLdcommon.gcErrormessage = "Success";

                // The connection is closed before the DataSet is returned, and the finally block
                // then disposes it and clears gcConn as well.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();
                return loDataset;
            }
            catch (Exception loError)
            {
                // Any failure part-way through discards the tables already filled and returns
                // null. The label passed is GetExchangeSpecificDetails, while ExceptionError
                // receives the method's own name separately.
                loLdcommon.ExceptionError(loError, System.Reflection.MethodInfo.GetCurrentMethod().Name, "GetExchangeSpecificDetails");
                return null;
            }
            finally
            {
                // gcConn.Dispose has no null guard, so the gcConn field must be set when the
                // method is entered.
                if (loLdcommon.moDataadapter != null)
                    loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        /// <summary>
        /// Method used for get circular details
        /// </summary>
        /// <param name="tnAngleselection"></param>
        /// <param name="loLdcommon"></param>
        /// <returns></returns>
        public DataTable getCirculardetails(int tnAngleselection, Cliole loLdcommon)
        {
            string gcsqLstatement = string.Empty;

            try
            {


                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                            loLdcommon.gcConn.Close();
                        return null;
                    }
                }
                // Lists the circulars stored for the firm. The issue date becomes a text value
                // made of two-digit day, two-digit month and four-digit year separated by slashes.
                gcsqLstatement = "select TYPE ";
                gcsqLstatement += "   ,      to_char(CIRCULAR_ISSUE_DATE,'DD/MM/YYYY') CirculateDate ";
                gcsqLstatement += "   ,      CIRCULAR_NO ";
                gcsqLstatement += "   ,      ID ";
                gcsqLstatement += "   ,      FILENAME ";
                gcsqLstatement += "   ,      clientcode  ";
                // SOURCE, TRANSDATE, COUNT, REG and EXCH are constant 'NA' columns, so every row
                // carries that literal text rather than stored values.
                gcsqLstatement += "   ,      'NA'  SOURCE ";
                gcsqLstatement += "   ,      'NA'  TRANSDATE ";
                gcsqLstatement += "   ,      'NA'  COUNT ";
                gcsqLstatement += "   ,      'NA'  REG ";
                gcsqLstatement += "   ,      'NA'  EXCH ";
                gcsqLstatement = gcsqLstatement + "   from  NSEWEB.TBL_ENMSCIRCULARDETAILS ";
                gcsqLstatement += " where  CLIENTCODE = :firmno ";
                // Sorting by id descending puts the highest ID first. That ID is the value the
                // :circularid filter in getCirculardownload matches against.
                gcsqLstatement = gcsqLstatement + "   order  by id desc ";
                loLdcommon.moDataadapter = new OracleDataAdapter(gcsqLstatement, loLdcommon.gcConn);
                // The firm number is the only bound value, so the list is limited to rows whose
                // CLIENTCODE equals gcFirmnumber.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("firmno", loLdcommon.gcFirmnumber));
                DataTable loTable = new DataTable();
                loLdcommon.moDataadapter.Fill(loTable);

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();

                // The row count is appended to the status, so 12 rows give Success12. An empty
                // result gives Success0 along with an empty table, not null.
                loLdcommon.gcErrormessage = "Success" + loTable.Rows.Count.ToString();
                return loTable;
            }

            catch (Exception loError)
            {
                loLdcommon.ExceptionError(loError, System.Reflection.MethodInfo.GetCurrentMethod().Name, "getCirculardetails");
                return null;
            }
            finally
            {
                if (loLdcommon.moDataadapter != null)
                    loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        /// <summary>
        /// Method used for get/Download the File from server area based on their selection for postlogin found
        /// </summary>
        /// <param name="loLdcommon"></param>
        /// <param name="tcCircularid"></param>
        /// <param name="tcFilepath"></param>
        /// <param name="tcFilename"></param>
        /// <param name="tcClientcode"></param>
        /// <returns></returns>
        public string getCirculardownload(Cliole loLdcommon,string tcCircularid,
            string tcFilepath,string tcFilename, string tcClientcode)
        {
            string gcsqLstatement = string.Empty;

            try
            {  

                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                            loLdcommon.gcConn.Close();
                        return null;
                    }
                }
                
                // Fetches only the CIRCULARCONTENT column for one circular. The row must match
                // both the firm and the id, so an id that belongs to another firm finds no row.
                gcsqLstatement = "select CIRCULARCONTENT ";
                gcsqLstatement += " from  NSEWEB.TBL_ENMSCIRCULARDETAILS  ";
                gcsqLstatement += " WHERE CLIENTCODE = :firmno ";
                gcsqLstatement += " and ID = :circularid ";
                
                loLdcommon.moDataadapter = new OracleDataAdapter(gcsqLstatement, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("firmno", loLdcommon.gcFirmnumber));
                // Both values are bound as parameters rather than concatenated, and they are added
                // in the order their placeholders appear in the statement.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("circularid", tcCircularid));
                DataTable loTable = new DataTable();
                loLdcommon.moDataadapter.Fill(loTable);
                // When no row matches, the method returns null after recording the message and
                // closing the connection. This is the same null a caught exception produces.
                if (loTable.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "No Records Found in the selected criteria";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    if (loTable != null)
                        loTable.Dispose();
                    loTable = null;
                    return null;
                }
                // The target path joins tcFilepath, the trimmed client code as a subfolder and
                // tcFilename with backslashes. FileMode.Create replaces an existing file of that
                // name, but the subfolder is not created here and must already exist.
                FileStream loBolbFile = new FileStream(tcFilepath + @"\" + tcClientcode.Trim() + @"\" + tcFilename, FileMode.Create, FileAccess.ReadWrite);

                // Only the first row is written. The cast expects the column to arrive as a byte
                // array, and any exception here goes to the catch block, which returns null.
                byte[] blob = (byte[])loTable.Rows[0]["CIRCULARCONTENT"];
            
                loBolbFile.Write(blob, 0, blob.Length);
                if (loBolbFile != null)
                    loBolbFile.Close();
                if (loBolbFile != null)
                    loBolbFile.Dispose();
                if (blob != null)
                    Array.Clear(blob, 0, blob.Length);
                blob = null;

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();

                gcsqLstatement = null;
                if (loTable != null)
                    loTable.Dispose();
                loTable = null;
                // Returns the path relative to tcFilepath. For example, client code " AB1 " and
                // file c1.pdf give AB1\c1.pdf.
                return tcClientcode.Trim() + @"\" + tcFilename;
            }

            catch (Exception loError)
            {
                loLdcommon.ExceptionError(loError, System.Reflection.MethodInfo.GetCurrentMethod().Name, "GetDirectoryDetails");
                return null;
            }
            finally
            {
                // The null-conditional call skips Dispose when no adapter was created, as on the
                // early returns before the query.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        /// <summary>
        /// Method used for get product master
        /// </summary>
        /// <param name="tnAngleselection"></param>
        /// <param name="tnDatasessionid"></param>
        /// <param name="tcDbfalias"></param>
        /// <param name="tcMainstring"></param>
        /// <param name="tcSubstring"></param>
        /// <param name="loLdcommon"></param>
        /// <returns></returns>
        public DataTable getProductmaster(int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, Cliole loLdcommon)
        {
            try
            {
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                            loLdcommon.gcConn.Close();
                        return null;
                    }
                }

                // Returns the FIN.SWPRODUCTMASTER columns as stored, including USER_ID,
                // UPDATE_TIME and the row-change fields.
                string gcsqLstatement = "SELECT FIRM_NO ";
                gcsqLstatement += "        ,      PROD_CODE ";
                gcsqLstatement += "        ,      PROD_NAME ";
                gcsqLstatement += "        ,      EFFT_DATE ";
                gcsqLstatement += "        , START_TIME ";
                gcsqLstatement += "        ,      CLOSE_IN ";
                gcsqLstatement += "        ,      CLOSE_IN_FROM ";
                gcsqLstatement += "        ,      CIA_ONLINE ";
                gcsqLstatement += "        ,      SETTM_DAYS ";
                gcsqLstatement += "        ,  USER_ID ";
                gcsqLstatement += "        ,  UPDATE_TIME ";
                gcsqLstatement = gcsqLstatement + " ,  CB_PARTICIPANTCODE ";
                gcsqLstatement = gcsqLstatement + " ,  BRANCHCODE ";
                gcsqLstatement = gcsqLstatement + " ,  ROWCHANGEFLAG ";
                gcsqLstatement = gcsqLstatement + " ,  ROWCHANGEDATE ";
                gcsqLstatement += "    FROM  FIN.SWPRODUCTMASTER ";
                gcsqLstatement += " WHERE  FIRM_NO = :firmno ";
                // tcMainstring and tcSubstring are appended verbatim after the firm condition.
                // They must therefore begin with a connector such as AND or ORDER BY, and they may
                // add no bind placeholders, since only firmno is supplied.
                gcsqLstatement = gcsqLstatement + tcMainstring + tcSubstring;
                loLdcommon.moDataadapter = new OracleDataAdapter(gcsqLstatement, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("firmno", loLdcommon.gcFirmnumber));
                DataTable loTable = new DataTable();
                loLdcommon.moDataadapter.Fill(loTable);

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();

                // The row count is appended to the status, so an empty product list reports
                // Success0 and returns an empty table.
                loLdcommon.gcErrormessage = "Success" + loTable.Rows.Count.ToString();
                gcsqLstatement = null;
                return loTable;
            }
            catch (Exception loError)
            {
                loLdcommon.ExceptionError(loError, System.Reflection.MethodInfo.GetCurrentMethod().Name, "GetProductmaster");
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        /// <summary>
        /// Method used for get client's sub information
        /// </summary>
        /// <param name="tnAngleselection"></param>
        /// <param name="tnDatasessionid"></param>
        /// <param name="tcClientcode"></param>
        /// <param name="tcMainstring"></param>
        /// <param name="tcSubstring"></param>
        /// <param name="loLdcommon"></param>
        /// <returns></returns>
        public DataTable getClientsubInformation(int tnAngleselection, int tnDatasessionid,  string tcClientcode,
            string tcMainstring,string tcSubstring,Cliole loLdcommon)
        {
            string gcsqLstatement = string.Empty;

            try
            {
                //Check for database connection status
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                            loLdcommon.gcConn.Close();
                        return null;
                    }
                }
                // lcBranch is appended after tcMainstring, so the final statement always ends with
                // the branch condition bound from loLdcommon.gcBranchcode.
                string lcBranch = " and  Branchcode =  :branchcode";
                // Only selection 6 builds a statement. For any other value gcsqLstatement is still
                // the empty string when the adapter is created from it.
                if (tnAngleselection == 6)
                {
                    gcsqLstatement = gcsqLstatement + "Select DFACCTCODE ";
                    gcsqLstatement = gcsqLstatement + "From   FIN.SWDEPOSITORYFACCTMAST ";
                    gcsqLstatement = gcsqLstatement + "where  ";
                    gcsqLstatement = gcsqLstatement + "firm_no = :firmno ";
                    gcsqLstatement = gcsqLstatement + "AND clicd = :clientcode ";
                    gcsqLstatement = gcsqLstatement + tcMainstring + lcBranch;
                }
                loLdcommon.moDataadapter = new OracleDataAdapter(gcsqLstatement, loLdcommon.gcConn);
                // ODP.NET binds by position unless BindByName is set. These three parameters must
                // therefore be added in the order firmno, clientcode, branchcode in which their
                // placeholders appear, and tcMainstring must not add placeholders between them.
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("firmno", loLdcommon.gcFirmnumber));
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("clientcode", tcClientcode));
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add(new OracleParameter("branchcode", loLdcommon.gcBranchcode));
                DataTable loTable = new DataTable();
                loLdcommon.moDataadapter.Fill(loTable);

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();

                // Same status format as the other tables: Success followed by the row count, so
                // one DFACCTCODE row gives Success1.
                loLdcommon.gcErrormessage = "Success" + loTable.Rows.Count.ToString();

                gcsqLstatement = null;
                return loTable;
            }
            catch (Exception loError)
            {
                // The label passed here is getClientInformation, while ExceptionError receives the
                // method's own name separately.
                loLdcommon.ExceptionError(loError, System.Reflection.MethodInfo.GetCurrentMethod().Name, "getClientInformation");
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        #endregion All Methods
    }
}
