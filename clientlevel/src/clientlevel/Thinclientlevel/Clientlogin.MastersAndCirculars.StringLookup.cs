/*
 * Reads master, location, circular and product data from Oracle for one firm. Each public method
 * takes a Cliole that supplies the open connection, the firm number and the message slot the
 * caller reads afterwards. Every method follows the same path: refuse a closed connection, refuse
 * a 32-bit process on a 64-bit OS, fill one or more DataTables through loLdcommon.moDataadapter,
 * close the connection and set gcErrormessage. Failures land in a catch that builds a "FAIL Issue"
 * message, closes the connection and writes an error log entry, and the finally blocks dispose the
 * adapter and connection and clear both fields, so each call needs a newly opened connection.
 * String values are spliced into the SQL text after EscapeSqlValue doubles their quotes.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.Http;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Data.OleDb;
using System.Drawing.Drawing2D;
using Oracle.ManagedDataAccess.Client;
using System.Web;
using clientlevel;
using EncodedStrings;


namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {
        /// <summary>
        /// Returns two tables for most selections and six when tnAngleselection is 3, always in a
        /// fixed order, so callers index into Tables by position. For selections 2 and 3 every
        /// query is limited to the caller's firm, and any other value reads whole tables
        /// unfiltered.
        /// </summary>
        public DataSet getExchangemaster(int tnDatasessionid, Int32 tnAngleselection, Cliole loLdcommon)
        {
            string sqlquery = string.Empty;
            try
            {                
                // Returns before any query runs, and the finally block still disposes whatever
                // connection object was passed in.
                if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = "Connection string failed";
                    return null;
                }

                // Only a 32-bit process on a 64-bit OS is refused. On a 32-bit OS the check
                // passes.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = "DataAccess.dll should be in 64 bit Process";
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }

                string lcWhereslctn = string.Empty;

                // For selections other than 2 and 3 this stays empty, so the plain query below
                // returns every STK_STDNORMS row for all firms.
                if (tnAngleselection == 2 || tnAngleselection == 3)
                {
                    lcWhereslctn = "WHERE (STD.FIRM_CD= '" + EscapeSqlValue(loLdcommon.gcFirmnumber) + "' ) ";
                }

                // The joined form adds the storage type, the storage and stock-location
                // descriptions and the location name. The LEFT JOINs keep norm rows whose location
                // or layout has no match, and those added columns are then null.
                if (tnAngleselection == 2 || tnAngleselection == 3)
                {
                    sqlquery = "";
                    sqlquery += "  SELECT  STD.*, ST.storage_type,ST.DESCRIPTION as storagename,WL.DESCRIPTION AS stockLocationname,LO.LOCATION_NAME AS locationname  ";
                    sqlquery += "  FROM STK_STDNORMS  STD  ";
                    sqlquery += "  LEFT JOIN  LOCATIONS  LO  ON(LO.FIRM_CD = STD.FIRM_CD and LO.LOCATION_ID = STD.LOCATION_ID )  ";
                    sqlquery += "  LEFT JOIN  WHS_LOCATION WL ON (WL.FIRM_CD = STD.FIRM_CD and WL.WHS_LOC_ID = STD.WH_LAYOUT) ";
                    sqlquery += "  LEFT JOIN  wms_storage_control  ST  ON(ST.code = WL.STORAGE_TYPE)     " + lcWhereslctn + " ";
                }
                else
                {
                    sqlquery = "SELECT  * FROM  STK_STDNORMS   " + lcWhereslctn + " ";
                }

                string lcFilterslctn = string.Empty;

                // An empty result still adds an empty table, so the table positions in the DataSet
                // do not shift.
                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(sqlquery, loLdcommon.gcConn);
                DataTable dtstd = new DataTable();
                int lnRes = loLdcommon.moDataadapter.Fill(dtstd);


                // The norms table becomes table 0, and the locations table is added next as table
                // 1.
                DataSet dsres = new DataSet();
                dsres.Tables.Add(dtstd);

                if (tnAngleselection == 2 || tnAngleselection == 3)
                {
                    lcFilterslctn = "WHERE (FIRM_CD= '" + EscapeSqlValue(loLdcommon.gcFirmnumber) + "' ) ";
                }

                // Both branches run the same query, so only lcFilterslctn changes the result. It
                // is empty outside selections 2 and 3, and then every location is returned.
                if (tnAngleselection == 2 || tnAngleselection == 3)
                {
                    sqlquery = string.Empty;
                    sqlquery = " SELECT * FROM LOCATIONS " + lcFilterslctn + "";
                }
                else
                {
                    sqlquery = string.Empty;
                    sqlquery = " SELECT * FROM  LOCATIONS " + lcFilterslctn + "";
                }

                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(sqlquery, loLdcommon.gcConn);
                DataTable dtlocationdtl = new DataTable();
                int lnRes1 = loLdcommon.moDataadapter.Fill(dtlocationdtl);
                dsres.Tables.Add(dtlocationdtl);
                



                // Selection 3 appends four more tables after the first two: the joined norms again
                // (2), the firm's locations (3), a norms query assembled from looked-up fragments
                // (4) and the firm's storage-control rows (5). The firm filters are set again
                // here, so these tables are filtered like the first two.
                if (tnAngleselection == 3)
                {
                    lcWhereslctn = "";
                    lcWhereslctn = "WHERE (STD.FIRM_CD= '" + EscapeSqlValue(loLdcommon.gcFirmnumber) + "' ) ";
                    sqlquery = string.Empty;
                    sqlquery += "  SELECT  STD.*, ST.storage_type,ST.DESCRIPTION as storagename,WL.DESCRIPTION AS stockLocationname,LO.LOCATION_NAME AS locationname  ";
                    sqlquery += "  FROM STK_STDNORMS  STD  ";
                    sqlquery += "  LEFT JOIN  LOCATIONS  LO  ON(LO.FIRM_CD = STD.FIRM_CD and LO.LOCATION_ID = STD.LOCATION_ID )  ";
                    sqlquery += "  LEFT JOIN  WHS_LOCATION WL ON (WL.FIRM_CD = STD.FIRM_CD and WL.WHS_LOC_ID = STD.WH_LAYOUT) ";
                    sqlquery += "  LEFT JOIN  wms_storage_control  ST  ON(ST.code = WL.STORAGE_TYPE)     " + lcWhereslctn + " ";

                    loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(sqlquery, loLdcommon.gcConn);
                    DataTable dtstd1 = new DataTable();
                    int lnRes2 = loLdcommon.moDataadapter.Fill(dtstd1);
                    dsres.Tables.Add(dtstd1);

                    sqlquery = string.Empty;
                    lcFilterslctn = "WHERE (FIRM_CD= '" + EscapeSqlValue(loLdcommon.gcFirmnumber) + "' ) ";
                    sqlquery = " SELECT * FROM LOCATIONS " + lcFilterslctn + "";

                    loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(sqlquery, loLdcommon.gcConn);
                    DataTable dtlocationdtl1 = new DataTable();
                    int lnRes3 = loLdcommon.moDataadapter.Fill(dtlocationdtl1);
                    dsres.Tables.Add(dtlocationdtl1);

                    // The FROM and join text comes from StringLookup, and the firm filter is
                    // appended straight after it. The query is only valid if those fragments end
                    // where a WHERE clause can follow.
                    sqlquery = string.Empty;
                    sqlquery = "  SELECT  STD.*, ST.storage_type,ST.DESCRIPTION as storagename,WL.DESCRIPTION AS stockLocationname,LO.LOCATION_NAME AS locationname  ";
                    sqlquery += StringLookup.GetString(1449801);
                    sqlquery += StringLookup.GetString(1450005);
                    sqlquery = sqlquery + "" + lcWhereslctn + " ";

                    loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(sqlquery, loLdcommon.gcConn);
                    DataTable dtstd2 = new DataTable();
                    int lnRes4 = loLdcommon.moDataadapter.Fill(dtstd2);
                    dsres.Tables.Add(dtstd2);


                    // The columns are renamed to slocationid and storagedescription, so this
                    // table's column names differ from the storage columns in the joined tables.
                    sqlquery = " SELECT code as slocationid,storage_type,description as storagedescription " +
                    " FROM wms_storage_control  " + lcFilterslctn;
                    
                    loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(sqlquery, loLdcommon.gcConn);
                    DataTable dtstorage = new DataTable();
                    int lnRes5 = loLdcommon.moDataadapter.Fill(dtstorage);
                    dsres.Tables.Add(dtstorage);




                }


                // "Success" is set only after every table has been filled. Any failing query jumps
                // to the catch, and no partial DataSet is returned.
                loLdcommon.gcErrormessage = "Success";
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return dsres;                               
            }
            catch (Exception ex)
            {
                // The number stays 0 unless the stack trace ends with "line N", which happens only
                // when line information is available at run time. The digits are then taken from
                // the first "line N" in the trace, which is the listed frame nearest the throw.
                Int32 lnLinenoforerrors = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @"line (\d+)$"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @"line (\d+)$").Index > 0)
                    {
                        lnLinenoforerrors = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @"line\s+(\d+)").Groups[1].Value);
                    }
                }
                // For example, an exception with message X and no line information gives "FAIL
                // IssueX", a new line, then " in method :getExchangemaster in line no :0". There
                // is no space between the prefix and the message.
                loLdcommon.gcErrormessage = "FAIL Issue" + ex.Message + Environment.NewLine + " in method :" + System.Reflection.MethodBase.GetCurrentMethod().Name + " in line no :" + lnLinenoforerrors.ToString();
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The SQL argument is passed empty here, so the log entry does not show which of
                // the queries failed.
                loLdcommon.WriteToErrorLog("getExchangemaster", ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return null;
            }
            finally
            {
                // This block also runs after the early returns, so the connection object the
                // caller passed in is disposed and the field is left null.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }



        /// <summary>
        /// Returns the firm's circulars that have a counterparty code, newest tdate first. Every
        /// date column is converted to dd/mm/yyyy text, so the table holds strings rather than
        /// dates, and Docno is the constant '1' on each row.
        /// </summary>
        public DataTable getCirculardetails(Int32 tnAngleselection,Cliole loLdcommon)
        {
            string sqlquery = string.Empty;
            try
            {
                if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = "Connection string failed";
                    return null;
                }

                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = "DataAccess.dll should be in 64 bit Process";
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }
                sqlquery = " select slno,topic,to_char(tdate,'dd/mm/yyyy') as tdate,to_char(fromdate,'dd/mm/yyyy') as fromdate,to_char(todate,'dd/mm/yyyy') as todate ";
                sqlquery += " ,to_char(delaydate,'dd/mm/yyyy') as delaydate,tperson,to_char(ecdate,'dd/mm/yyyy') as ecdate ";
                sqlquery += "  ,contents, clntdocsrv,cliprepdt, clientwisedoc,uploadfilename,premise,to_char(effectivedate,'dd/mm/yyyy') as effectivedate,'1' as Docno ";
                // The cpartycode is not null condition drops circulars with no counterparty, so
                // the result can be shorter than the firm's full circular list.
                sqlquery += "  from Client_level.VU_CIRCULAR_MST_align where firm_cd='" + EscapeSqlValue(loLdcommon.gcFirmnumber) + "' and cpartycode is not null";
                sqlquery += "  order by Client_level.VU_CIRCULAR_MST_align.tdate desc";
                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(sqlquery, loLdcommon.gcConn);
                DataTable dt = new DataTable();
                loLdcommon.moDataadapter.Fill(dt);
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // On success gcErrormessage is "Success Issue" followed directly by the row count,
                // for example "Success Issue12". Callers must match the prefix rather than the
                // whole text.
                loLdcommon.gcErrormessage = "Success Issue" + dt.Rows.Count.ToString();
                return dt;
            }
            catch (Exception ex)
            {
                Int32 lnLinenoforerrors = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @"line (\d+)$"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @"line (\d+)$").Index > 0)
                    {
                        lnLinenoforerrors = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @"line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "FAIL Issue" + ex.Message + Environment.NewLine + " in method :" + System.Reflection.MethodBase.GetCurrentMethod().Name + " in line no :" + lnLinenoforerrors.ToString();
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // Here the SQL text that was running is passed to the log, so a failure can be
                // traced to its query.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, sqlquery);
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }



        /// <summary>
        /// Writes one circular's stored file bytes to tcFilepath\&lt;trimmed client
        /// code&gt;\tcFilename and returns the relative part. For example, client "C01 " and file
        /// "a.pdf" return "C01\a.pdf". It returns null with "Failed" when no row matches, and null
        /// with a FAIL message on an exception.
        /// </summary>
        public string getCirculardownload(Cliole loLdcommon,string tcCircularid, string tcFilepath, string tcFilename, string tcClientcode)
        {
            string sqlquery = string.Empty;
            try
            {
                if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = "Connection string failed";
                    return null;
                }

                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = "DataAccess.dll should be in 64 bit Process";
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }

                sqlquery = "select filebyte";
                sqlquery += " from  Client_level.VU_CIRCULAR_MST_align  ";
                // slno is compared as quoted text, so tcCircularid is matched as a string. Both
                // values have their single quotes doubled first.
                sqlquery += "where firm_cd='" + EscapeSqlValue(loLdcommon.gcFirmnumber) + "' and slno='" + EscapeSqlValue(tcCircularid) + "'";

                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(sqlquery, loLdcommon.gcConn);
                DataTable dt = new DataTable();
                loLdcommon.moDataadapter.Fill(dt);
                // No match is reported as a plain "Failed" and is not written to the error log.
                // Exceptions go through the catch, which does log them.
                if (dt.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "Failed";
                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    dt?.Dispose();
                    dt = null;
                    return null;
                }

              // The client folder must already exist, because FileStream does not create
              // directories, so a missing folder throws and ends in the catch. A null tcClientcode
              // throws at Trim before any file is touched.
              FileStream loFileStream = new FileStream(tcFilepath + @"\" + tcClientcode.Trim() + @"\" + tcFilename, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                // Only the first row is used if several rows match. A null filebyte arrives as
                // DBNull, and the cast to byte[] then throws into the catch.
                byte[] content = (byte[])dt.Rows[0]["filebyte"];
                loFileStream.Write(content, 0, content.Length);
                loFileStream?.Close();
                loFileStream?.Dispose();
                // The buffer is zeroed before the reference is dropped, so the file content does
                // not stay in this array.
                if(content!= null)
                Array.Clear(content, 0, content.Length);
                content = null;
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                sqlquery = null;
                dt?.Dispose();
                dt = null;
                // The returned path uses the same trimmed client code as the folder, so it is
                // relative to tcFilepath.
                return tcClientcode.Trim() + @"\" + tcFilename;
            }
            catch (Exception ex)
            {
                Int32 lnLinenoforerrors = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @"line (\d+)$"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @"line (\d+)$").Index > 0)
                    {
                        lnLinenoforerrors = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @"line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "FAIL Issue" + ex.Message + Environment.NewLine + " in method :" + System.Reflection.MethodBase.GetCurrentMethod().Name + " in line no :" + lnLinenoforerrors.ToString();
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, sqlquery);
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }


        /// <summary>
        /// Returns one row per item of the firm with its codes joined to their descriptions,
        /// narrowed by any extra conditions the caller supplies in tcMainstring and tcSubstring. On
        /// success gcErrormessage is "Success Issue" plus the row count; for example, 250 items
        /// give "Success Issue250".
        /// </summary>
        public DataTable getProductmaster(Int32 tnAngleselection, Int32 tnDatasessionid, string tcDbfalias,string tcMainstring, string tcSubstring, Cliole loLdcommon)
        {
            try
            {

                if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = "Connection string failed";
                    return null;
                }

                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = "DataAccess.dll should be in 64 bit Process";
                        if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }
                        return null;
                    }
                }

                 // Each description comes from a scalar subquery wrapped in nvl. Oracle treats an
                 // empty string as null, so a missing description stays null rather than becoming
                 // empty text. Each subquery must return at most one row for its firm and code, or
                 // Oracle raises an error and the catch takes over.
                 string msqlquery = " Select Name,a.item_Cd As Code,b.Style as ModelNumber,A.DESCRIPT  As Description,A.MJRHD_CD As MajorHeadCode,nvl((select Mr.Descript from ITMMJRHD Mr where Mr.Firm_Cd=a.firm_CD and Mr.MJRHD_CD=a.MJRHD_CD),'') as MajorHeadDescript,A.MNRHD_CD As MinorHeadCode,nvl((select nr.Descript from ITMMINHD nr where nr.Firm_Cd=a.firm_CD and nr.MNRHD_CD=a.MNRHD_CD),'') as MinorHeadDescript,";
                msqlquery += " A.CAT_CD As CategoryCode, nvl((select CAT_sUBCAT_NAME from Prd_Sub_Catg_Mast where firm_CD=a.firm_CD and CODE=a.CAT_CD),'') as CategoryDescription,A.SBCAT_CD As SubCategoryCode,nvl((select Sbuca.CAT_sUBCAT_NAME from  Prd_Sub_Catg_Mast Sbuca  where Sbuca.Firm_Cd=a.firm_CD and Sbuca.CODE=A.CAT_CD and Sbuca.SUBCAT_CODE=a.SBCAT_CD),'') as SubCategoryDescription,";
                msqlquery += " Item_Len As Length,Item_Wid As Width,Item_hgt as Height,I_weight AS ItemWeight,P_WEIGHT As PackingWeight,contact_p AS Contact,packing_desc AS  PackingDescription,Ar.Batch_Ser As BatchORSerial,";
                // decode maps 'Common' to 'NC' and 'DIFF' to 'DE'. Any other value, null included,
                // gives null.
                msqlquery += " decode(IARTI_SDT.BARCODES,'Common','NC','DIFF','DE','','') as itembarcode,IARTI_SDT.Barcodes AS barcodecommon,";
                msqlquery += " A.Maker_Cd as MakerCode,nvl((select sp_maker.m_name from Sup_Man_Mst  sp_maker where firm_cd=A.firm_cd and m_code=A.maker_cd and m_type='M'),'') as MakerDescription,A.Supp_Cd as SupplierCode,nvl((select sp_supp.m_name from Sup_Man_Mst sp_supp where firm_cd=A.firm_cd and m_code=A.supp_cd and m_type='S'),'') as SupplierDescription, ";
                msqlquery += " A.opn_bal AS OpenBalance, Makerpartno As MakerPartNumber,'' AS Imagename,'' AS OrgBarcode,Misc_desc As MiscDescription,";
                msqlquery += " A.Hsn_cd AS HSN_Cd,PUR_RATE AS PurchaseRate,LRATE as LandingRate,EPQ AS StdOrdQty,SAL_RATE AS SaleRate,MRP as MRPRate  from Item_Details A";
                msqlquery += " Left join itm_gen_art b on(b.firm_Cd = a.firm_Cd and b.Code = a.ART_BTSTYL)";
                msqlquery += " Left Join IARTI_SDT on(IARTI_SDT.Firm_Cd = A.Firm_Cd And IARTI_SDT.Code = A.Item_Cd)";
                msqlquery += " Left join Itm_gen_articles Ar on(Ar.code = A.Art_Code and Ar.firm_cd = A.Firm_Cd) ";
                // The looked-up fragment is followed by the escaped firm number and a closing
                // quote, so the fragment has to end by opening the quoted firm value.
                msqlquery = msqlquery + StringLookup.GetString(1452469) + EscapeSqlValue(loLdcommon.gcFirmnumber) + "'";
                // tcMainstring and tcSubstring are appended verbatim, with no escaping. Callers
                // must pass SQL that continues after the firm condition, for example text starting
                // with " and ", or empty strings for no extra filter.
                msqlquery = msqlquery + tcMainstring + tcSubstring;

                loLdcommon.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(msqlquery, loLdcommon.gcConn);
                DataTable dt = new DataTable();
                int lnRes = loLdcommon.moDataadapter.Fill(dt);
                  if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.gcErrormessage = "Success Issue" + dt.Rows.Count.ToString();

                msqlquery = null;
                return dt;                
            }
            catch (Exception ex)
            {
                Int32 lnLinenoforerrors = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @"line (\d+)$"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @"line (\d+)$").Index > 0)
                    {
                        lnLinenoforerrors = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @"line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "FAIL Issue" + ex.Message + Environment.NewLine + " in method :" + System.Reflection.MethodBase.GetCurrentMethod().Name + " in line no :" + lnLinenoforerrors.ToString();
                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog("getProductmaster", ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return null;
            }
            finally
            {
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }


        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal; for example
        /// AB'C becomes AB''C. A null is returned unchanged and concatenates as empty text, giving
        /// firm_cd=''. Oracle treats that as null, so such a filter matches no row.
        /// </summary>
        private static string EscapeSqlValue(string tcValue)
        {
            if (tcValue == null)
            {
                return tcValue;
            }
            return tcValue.Replace("'", "''");
        }
    }
 }
