/*
 * Lists research and trading-call reports from Oracle tables as DataTables, and writes a single
 * stored report attachment to a file on disk. Every public method takes a Cliole that carries an
 * open connection, the firm number, table names and an error-message slot. Each method stops early
 * if that connection is not open, or if a 32-bit process is running on a 64-bit OS. Whatever the
 * outcome, each finally block disposes the adapter and the connection and sets both to null, so
 * the caller must supply a newly opened connection before every call. A null return means failure,
 * and gcErrormessage or ExceptionError tells why.
 */
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using BLL;
using System.Data.Common;
using System.IO;



namespace clientlevel.Thinclientlevel
{
    public partial class Clientlogin : BLL.BllDisposable
    {

        #region Researh_Details

        /// <summary>
        /// Returns all eligible research rows that have an attachment, newest market-research date
        /// first, or null on any failure. On success gcErrormessage holds the row count instead of
        /// an error text, and the connection is closed and then disposed by the finally block.
        /// </summary>
        public DataTable getResearchdetails(Cliole loLdcommon)
        {
            
            DataTable dtblresdet = new DataTable();
            String lcsqlstring = String.Empty;
            try
            {
                // This early return still passes through the finally block, so the connection
                // object is disposed and cleared even though it was never used. If gcConn is
                // already null, reading State throws, and the catch block reports the exception
                // instead.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }

                // The nested ifs mean that only a 32-bit process on a 64-bit OS is refused; a
                // 32-bit process on a 32-bit OS goes on to the query.
                if (Environment.Is64BitOperatingSystem)
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                            loLdcommon.gcConn.Close();
                        return null ;
                    }
                // The two SELECTs joined by UNION ALL must list the same number of columns, in the
                // same order and with compatible types. The first branch joins the research table
                // to the scrip master and the market-research master. The second branch adds the
                // FOMSTMKR table, so only scrips that have a matching FOMST_KEY appear in it. Both
                // branches keep only rows that have an attachment and whose eligibility is 'A' or
                // null.
                lcsqlstring = "SELECT RG.RESEARCH_IDX, RG.RESEARCH_ID,";
                lcsqlstring = lcsqlstring + "  RG.SCRIP_CODE, RMST.SYMBOL, RMST.SCRIPT_NAME,";
                lcsqlstring = lcsqlstring + "  MR.MKTRES_ID, MR.MKTRES_DTE, MR.REPORT_TITLE ,";
                lcsqlstring = lcsqlstring + "  RG.TARGET_PRICE, RG.ADDITIONAL_TGT, RG.STOP_LOSS,";
                lcsqlstring = lcsqlstring + "  RG.ADVICE_POINTER, RG.RSCH_RMKS, RG.SUMMARY, CREATE_DATE,";
                lcsqlstring = lcsqlstring + "  FIRM_NO, BRANCH_CODE, SBL_NO, BRANCHGOCC ,RG.REPORT_ATTACH, ";
                lcsqlstring = lcsqlstring + "  RG.REPORT_FILENAME, RG.DTETIM_STAMP, RG.EXHCODE, RG.RESUPR, ";
                // Table names are built from gcDBFREEZE_TMPRES and gcFirmnumber, because Oracle
                // does not accept bind variables for identifiers. A firm number of 12, for
                // example, gives RSCHMKR_12_MST and MKTRES_12_MST.
                lcsqlstring = lcsqlstring + "  RG.ADDRESUPR, RG.COMPLEVEL, RG.STATUS,CAMPAIGNREPORTING FROM miscdbo." + loLdcommon.gcDBFREEZE_TMPRES +" RG,miscdbo.RSCHMKR_"+ loLdcommon.gcFirmnumber + "_MST RMST, miscdbo.MKTRES_" + loLdcommon.gcFirmnumber + "_MST MR ";
                lcsqlstring = lcsqlstring + "  WHERE RG.SCRIP_CODE = RMST.SCRIP_CODE      ";
                lcsqlstring = lcsqlstring + "  AND RG.RESEARCH_ID = MR.MKTRES_ID          ";
                lcsqlstring = lcsqlstring + "  AND RG.REPORT_ATTACH IS NOT NULL           ";
                lcsqlstring = lcsqlstring + "  AND (RG.ELIGIBILITY_OF_CLIENTS='A' ";
                lcsqlstring = lcsqlstring + "  OR RG.ELIGIBILITY_OF_CLIENTS is null) ";
                lcsqlstring = lcsqlstring + "  UNION ALL      ";
                lcsqlstring = lcsqlstring + "  SELECT RG.RESEARCH_IDX, RG.RESEARCH_ID,    ";
                // For FUTCOM scrips the symbol is the contract symbol. For other scrips it is the
                // master symbol, expiry date and type joined by spaces, such as "ABC 28-MAR-24
                // CE". In a union the result column takes its name from the first branch, so it
                // comes out as SYMBOL.
                lcsqlstring = lcsqlstring + "  RG.SCRIP_CODE, CASE WHEN RG.SCRIPTTYPE='FUTCOM' THEN FO.CONT_SYMBOL ELSE RMST.SYMBOL||' '||FO.EXPIRYDATE||' '||FO.SYMPHTYPE END sYMBOL, ";
                lcsqlstring = lcsqlstring + "  RMST.SCRIPT_NAME,";
                lcsqlstring = lcsqlstring + "  MR.MKTRES_ID, MR.MKTRES_DTE, MR.REPORT_TITLE ,";
                lcsqlstring = lcsqlstring + "  RG.TARGET_PRICE, RG.ADDITIONAL_TGT, RG.STOP_LOSS,";
                lcsqlstring = lcsqlstring + "  RG.ADVICE_POINTER, RG.RSCH_RMKS, RG.SUMMARY, CREATE_DATE, ";
                lcsqlstring = lcsqlstring + "  RG.FIRM_NO,  BRANCH_CODE, SBL_NO, BRANCHGOCC ,RG.REPORT_ATTACH,";
                lcsqlstring = lcsqlstring + "     RG.REPORT_FILENAME, RG.DTETIM_STAMP, ";
                lcsqlstring = lcsqlstring + "  RG.EXHCODE, RG.RESUPR,  RG.ADDRESUPR, RG.COMPLEVEL, RG.STATUS,CAMPAIGNREPORTING FROM miscdbo." + loLdcommon.gcDBFREEZE_TMPRES + "    RG, miscdbo.FOMSTMKR_"+ loLdcommon.gcFirmnumber +" FO,";
                lcsqlstring = lcsqlstring + "  miscdbo.RSCHMKR_"+ loLdcommon.gcFirmnumber +"_MST RMST,      miscdbo.MKTRES_" + loLdcommon.gcFirmnumber + "_MST MR  WHERE            ";
                lcsqlstring = lcsqlstring + "  RG.SCRIP_CODE = RMST.SCRIP_CODE  AND RG.RESEARCH_ID = MR.MKTRES_ID";
                lcsqlstring = lcsqlstring + "  AND RG.REPORT_ATTACH IS NOT NULL  AND RG.SCRIP_CODE=FO.FOMST_KEY";
                // ORDER BY after the second branch sorts the whole union result, not just that
                // branch.
                lcsqlstring = lcsqlstring + "  AND (RG.ELIGIBILITY_OF_CLIENTS='A' OR RG.ELIGIBILITY_OF_CLIENTS is null) ORDER BY MKTRES_DTE DESC";
                // The adapter is stored on loLdcommon so the finally block can dispose it on every
                // path.
                loLdcommon.moDataadapter =new OracleDataAdapter(lcsqlstring, loLdcommon.gcConn);  
                loLdcommon.moDataadapter.Fill(dtblresdet);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();
                // On success the message slot carries the count; for example, 12 rows give
                // "Recordcount = 12".
                loLdcommon.gcErrormessage ="Recordcount = "+ dtblresdet.Rows.Count.ToString(); 
                lcsqlstring = null;
                return dtblresdet;
            }
            catch (Exception ex)
            {
                // Any exception, including one from Fill or from a null connection, is passed to
                // ExceptionError with this method's path and code, and the caller receives null.
                loLdcommon.ExceptionError(ex, "clientlevel.Thinclientlevel.Clientlogin.getResearchdetails", "GETRESEARCHDET");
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



        /// <summary>
        /// Looks up the attachment for one firm, scrip and research id, and writes its bytes to a
        /// new file in tcFilepath. It returns only the generated file name, not the full path, or
        /// null if the connection is not open, no row matches, the name would resolve outside the
        /// folder, or anything throws.
        /// </summary>
        public string getResearchdetdownload(Cliole loLdcommon, string tcScripcode, string tcResearchId, string tcFilepath)
        {
            string lcsqlstring = String.Empty;
            DataTable dtclidet;
            string lcclilogin;
            try
            {
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }
                dtclidet = new DataTable();

                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    dtclidet?.Dispose();
                    dtclidet = null;
                    return null ;
                }

                lcsqlstring = "Select REPORT_ATTACH,REPORT_FILENAME from  miscdbo." + loLdcommon.gcDBRESEARCH + "  where ";
                lcsqlstring = lcsqlstring + " FIRM_NO=:pFirmno ";
                lcsqlstring = lcsqlstring + " AND SCRIP_CODE=:pScripcode";
                lcsqlstring = lcsqlstring + " AND RESEARCH_ID=:pResearchId";
                    
                loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlstring, loLdcommon.gcConn);
                // ODP.NET binds parameters by position unless BindByName is set. Setting it lets
                // the three Add calls match :pFirmno, :pScripcode and :pResearchId by name.
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("pFirmno", loLdcommon.gcFirmnumber);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("pScripcode", tcScripcode);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("pResearchId", tcResearchId);
                loLdcommon.moDataadapter.Fill(dtclidet);
                lcclilogin = string.Empty;
                // An empty result ends the method here with a message. When several rows match,
                // only the first one is used below.
                if (dtclidet.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "Downloading file not available";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    dtclidet?.Dispose();
                    dtclidet = null;
                    return null ;
                }
                // The name is the trimmed scrip code, a timestamp down to ten-thousandths of a
                // second, and the trimmed stored file name, joined by underscores. For example,
                // scrip "ABC " and file "r.pdf" give "ABC_<dd_MM_yy_HH_mm_ss_ffff>_r.pdf".
                lcclilogin = tcScripcode.Trim() + "_" + DateTime.Now.ToString("dd_MM_yy_HH_mm_ss_ffff") + "_" + Convert.ToString(dtclidet.Rows[0]["REPORT_FILENAME"]).Trim();
                string lcFilename = tcFilepath + "\\" + lcclilogin;
                // The stored file name comes from the database and may contain separators or ".."
                // segments, so the combined path is resolved and must stay under tcFilepath before
                // anything is written.
                if (!IsInsideFolder(tcFilepath, lcFilename))
                {
                    loLdcommon.gcErrormessage = "Invalid file name";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    dtclidet?.Dispose();
                    dtclidet = null;
                    return null;
                }

                // OpenOrCreate does not truncate. If a file with this name already existed, any
                // bytes beyond data.Length would remain after the write.
                var fileStream = new FileStream(lcFilename, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                // The attachment column must hold a byte array. A DBNull or any other type makes
                // this cast throw, and the catch then returns null.
                byte[] data = (byte[])dtclidet.Rows[0]["REPORT_ATTACH"];
                fileStream.Write(data, 0, data.Length);
                fileStream?.Close();
                fileStream?.Dispose();
                // The buffer is zeroed once its contents are on disk, so the report bytes do not
                // stay in memory.
                if (data != null) Array.Clear(data, 0, data.Length);
                lcsqlstring = null;
                dtclidet?.Dispose();
                dtclidet = null;
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();
                // Callers combine this bare name with tcFilepath to locate the written file.
                return lcclilogin;
            }
            catch (Exception ex)
            {
                loLdcommon.ExceptionError(ex, "clientlevel.Thinclientlevel.Clientlogin.getResearchdetdownload", "GETRESSREARHPIC");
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



        /// <summary>
        /// Resolves both paths to absolute form and checks that the target lies under the folder,
        /// ignoring case. The trailing backslash added to the base stops a sibling folder from
        /// passing: with base "C:\out\", the path "C:\outer\a" is rejected. A name such as
        /// "ABC_ts_\..\..\x.pdf" under "C:\out" resolves to "C:\x.pdf" and is also rejected.
        /// </summary>
        private static bool IsInsideFolder(string tcFolder, string tcPath)
        {
            string lcBase = Path.GetFullPath(tcFolder + "\\");
            string lcFull = Path.GetFullPath(tcPath);
            return lcFull.StartsWith(lcBase, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region Trading_Call_Details
        /// <summary>
        /// Runs the same two-branch union as getResearchdetails over the same tables and filters.
        /// It returns null on failure and sets gcErrormessage to the row count on success.
        /// </summary>
        public DataTable getTradingcalldetails(Cliole loLdcommon)
        {
            string lcsqlstring = String.Empty;
            try
            {
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }
                if (Environment.Is64BitOperatingSystem )
                    if( Environment.Is64BitProcess == false )
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                            loLdcommon.gcConn.Close();
                        return null ;
                    }
                lcsqlstring = "SELECT RG.RESEARCH_IDX, RG.RESEARCH_ID,";
                lcsqlstring = lcsqlstring + "  RG.SCRIP_CODE, RMST.SYMBOL, RMST.SCRIPT_NAME,";
                lcsqlstring = lcsqlstring + "  MR.MKTRES_ID, MR.MKTRES_DTE, MR.REPORT_TITLE ,";
                lcsqlstring = lcsqlstring + "  RG.TARGET_PRICE, RG.ADDITIONAL_TGT, RG.STOP_LOSS,";
                lcsqlstring = lcsqlstring + "  RG.ADVICE_POINTER, RG.RSCH_RMKS, RG.SUMMARY, CREATE_DATE ,";
                lcsqlstring = lcsqlstring + "  RG.FIRM_NO, RG.BRANCH_CODE, RG.SBL_NO, RG.BRANCHGOCC  ,";
                lcsqlstring = lcsqlstring + "  RG.REPORT_ATTACH, RG.REPORT_FILENAME,";
                lcsqlstring = lcsqlstring + "  RG.DTETIM_STAMP, RG.EXHCODE, RG.RESUPR,";
                lcsqlstring = lcsqlstring + " RG.ADDRESUPR, RG.COMPLEVEL, RG.STATUS ,CAMPAIGNREPORTING FROM miscdbo." + loLdcommon.gcDBFREEZE_TMPRES + "  RG,";
                lcsqlstring = lcsqlstring + " miscdbo.RSCHMKR_"+ loLdcommon.gcFirmnumber +"_MST RMST,  miscdbo.MKTRES_" + loLdcommon.gcFirmnumber + "_MST MR WHERE ";
                lcsqlstring = lcsqlstring + "  RG.SCRIP_CODE = RMST.SCRIP_CODE ";
                lcsqlstring = lcsqlstring + "  AND RG.RESEARCH_ID = MR.MKTRES_ID ";
                lcsqlstring = lcsqlstring + "  AND RG.REPORT_ATTACH IS NOT NULL ";
                lcsqlstring = lcsqlstring + "  AND (RG.ELIGIBILITY_OF_CLIENTS='A' ";
                lcsqlstring = lcsqlstring + "  OR RG.ELIGIBILITY_OF_CLIENTS is null) ";
                lcsqlstring = lcsqlstring + "  UNION ALL ";
                lcsqlstring = lcsqlstring + "  SELECT RG.RESEARCH_IDX, RG.RESEARCH_ID,"; 
                lcsqlstring = lcsqlstring + "  RG.SCRIP_CODE, CASE WHEN RG.SCRIPTTYPE='FUTCOM' THEN FO.CONT_SYMBOL ELSE RMST.SYMBOL||' '||FO.EXPIRYDATE||' '||FO.SYMPHTYPE END sYMBOL,";
                lcsqlstring = lcsqlstring + "  RMST.SCRIPT_NAME,  MR.MKTRES_ID, MR.MKTRES_DTE, MR.REPORT_TITLE ,";
                lcsqlstring = lcsqlstring + "  RG.TARGET_PRICE, RG.ADDITIONAL_TGT, RG.STOP_LOSS,";
                lcsqlstring = lcsqlstring + "  RG.ADVICE_POINTER, RG.RSCH_RMKS, RG.SUMMARY, CREATE_DATE ,RG.FIRM_NO,";
                lcsqlstring = lcsqlstring + "     RG.BRANCH_CODE, RG.SBL_NO, RG.BRANCHGOCC ,RG.REPORT_ATTACH , RG.REPORT_FILENAME,";
                lcsqlstring = lcsqlstring + "  RG.DTETIM_STAMP, RG.EXHCODE, RG.RESUPR, RG.ADDRESUPR, RG.COMPLEVEL, ";
                lcsqlstring = lcsqlstring + "  RG.STATUS ,CAMPAIGNREPORTING FROM miscdbo." + loLdcommon.gcDBFREEZE_TMPRES + "  RG, ";
                lcsqlstring = lcsqlstring + "  miscdbo.FOMSTMKR_"+ loLdcommon.gcFirmnumber +" FO,";
                lcsqlstring = lcsqlstring + "  miscdbo.RSCHMKR_"+loLdcommon.gcFirmnumber+"_MST RMST,      miscdbo.MKTRES_" + loLdcommon.gcFirmnumber + "_MST MR  WHERE ";
                lcsqlstring = lcsqlstring + "  RG.SCRIP_CODE = RMST.SCRIP_CODE  AND RG.RESEARCH_ID = MR.MKTRES_ID";
                lcsqlstring = lcsqlstring + "  AND RG.REPORT_ATTACH IS NOT NULL  AND RG.SCRIP_CODE=FO.FOMST_KEY";
                lcsqlstring = lcsqlstring + "  AND (RG.ELIGIBILITY_OF_CLIENTS='A' OR RG.ELIGIBILITY_OF_CLIENTS is null) ";
                // This query has no ORDER BY, so rows come back in whatever order the database
                // returns them.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlstring, loLdcommon.gcConn);
                DataTable dsttrdcall = new DataTable();
                loLdcommon.moDataadapter.Fill(dsttrdcall);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();
                lcsqlstring = null;
                loLdcommon.gcErrormessage = "Recordcount = " + dsttrdcall.Rows.Count.ToString();
                return dsttrdcall;
            }
            catch (Exception ex)
            {
                loLdcommon.ExceptionError(ex, "clientlevel.Thinclientlevel.Clientlogin.getTradingcalldetails", "GETTRADcallDET");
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
        /// <summary>
        /// Follows the same steps as getResearchdetdownload and reads from the same gcDBRESEARCH
        /// table. It builds the file name the same way, checks the path with IsInsideFolder and
        /// returns the bare name or null.
        /// </summary>
        public string getTradingcalldetdownload(Cliole loLdcommon, string tcScripcode, string tcResearchId, string tcFilepath)
        {
            string lcsqlstring = String.Empty;
            try
            {
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionClosedMessage;
                    return null;
                }
                if (Environment.Is64BitOperatingSystem)
                    if (Environment.Is64BitProcess == false)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                            loLdcommon.gcConn.Close();
                        return null ;
                    }
                lcsqlstring = "Select REPORT_ATTACH,REPORT_FILENAME from  miscdbo." + loLdcommon.gcDBRESEARCH + "   where ";
                lcsqlstring = lcsqlstring + " FIRM_NO=:pFirmno ";
                lcsqlstring = lcsqlstring + " AND SCRIP_CODE=:pScripcode";
                lcsqlstring = lcsqlstring + " AND RESEARCH_ID=:pResearchId";
               
                loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlstring, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("pFirmno", loLdcommon.gcFirmnumber);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("pScripcode", tcScripcode);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("pResearchId", tcResearchId);
                DataTable dtclidet = new DataTable();
                loLdcommon.moDataadapter.Fill(dtclidet);
                if (dtclidet.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage = "Downloading file not available";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    dtclidet?.Dispose();
                    dtclidet = null;
                    return null ;
                }
                string lcclilogin;
                // A null tcScripcode makes Trim throw here, which sends control to the catch and
                // yields null.
                lcclilogin = tcScripcode.Trim() + "_" + DateTime.Now.ToString("dd_MM_yy_HH_mm_ss_ffff") + "_" + Convert.ToString(dtclidet.Rows[0]["REPORT_FILENAME"]).Trim();
                string lcFilename = tcFilepath + "\\" + lcclilogin;
                if (!IsInsideFolder(tcFilepath, lcFilename))
                {
                    loLdcommon.gcErrormessage = "Invalid file name";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    dtclidet?.Dispose();
                    dtclidet = null;
                    return null;
                }
                var fileStream = new FileStream(lcFilename, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                byte[] data = (byte[])dtclidet.Rows[0]["REPORT_ATTACH"];
                fileStream.Write(data, 0, data.Length);
                fileStream?.Close();
                fileStream?.Dispose();
                if (data != null) Array.Clear(data, 0, data.Length);
                data = null;
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();
                dtclidet?.Dispose();
                dtclidet = null;
                return lcclilogin;
            }
            catch (Exception ex)
            {
                loLdcommon.ExceptionError(ex, "clientlevel.Thinclientlevel.Clientlogin.getTradingcalldetdownload", "GETRESSREARHPIC");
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



        #endregion
    }
}
