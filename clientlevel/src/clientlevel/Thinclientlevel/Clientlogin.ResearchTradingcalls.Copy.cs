/*
 * Runs three Oracle lookups for one firm, each on a Cliole that supplies an open connection
 * (gcConn), the firm number and an adapter slot (moDataadapter). Two methods return DataTables:
 * recent research items, and trading calls that have not yet expired. The third writes one stored
 * research file into a folder and returns its generated name. Each method checks that the
 * connection is open and that a 32-bit process is not running on a 64-bit OS, then builds and runs
 * its query. Results and failures are reported through gcErrormessage. The finally blocks dispose
 * and null both the adapter and the connection, so each Cliole needs a fresh connection before
 * every call.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using clientlevel;
using System.Diagnostics;
using Oracle.ManagedDataAccess.Client;
using BLL;
#pragma warning disable 219,168,105

namespace clientlevel.Thinclientlevel
{
    /// <summary>
    /// Every public method returns null on any failure and puts a coded message in
    /// loLdcommon.gcErrormessage. Callers must read that field to tell the cause apart.
    /// </summary>
    public class Clientlogin : BLL.BllDisposable

   {

        /// <summary>
        /// Returns research rows for gcFirmnumber whose execution date, or research date when that
        /// is null, lies within the last 30 days, joined to the security, account and firm tables.
        /// </summary>
        public DataTable getResearchdetails(Cliole loLdcommon)
        {
            DataTable rdt;
            string lcStr = string.Empty;
                try
                {

                    // Returns early without running a query, but the finally block still disposes
                    // gcConn and sets it to null.
                    if (loLdcommon.gcConn.State != ConnectionState.Open)
                     {
                         loLdcommon.gcErrormessage = "100022-" + "Connection couldnot established.."; 
                         return null;
                     }
                     // Only a 32-bit process on a 64-bit OS is rejected; a 32-bit OS passes this
                     // check.
                     if (Environment.Is64BitOperatingSystem)
                     {
                         if (Environment.Is64BitProcess == false)
                         {
                              loLdcommon.gcErrormessage = "100009-" + "Operating system / Application software not supported.";
                                if (loLdcommon.gcConn.State == ConnectionState.Open)
                                {
                                    loLdcommon.gcConn.Close();
                                }

                                return null;

                         }

                      } 
                       
                    // The query text is built by concatenation, so each fragment ends in a space
                    // to keep keywords apart. Only the firm number is passed as a bind value.
                    lcStr  =  "SELECT A.SCRIPCODE ";
                    lcStr +=  ",A.RESEARCH_ID ";
                    lcStr +=  ",A.RESEARCH_NAME ";
                    lcStr +=  ",A.RESEARCH_DESC ";
                    lcStr +=  ",A.RESEARCH_BY ";
                    lcStr +=  ",A.RESEARCH_DATE ";
                    lcStr +=  ",A.DOWNLOAD_FILE  ";
                    lcStr +=  ",A.REPORT_TYPE  ";
                    lcStr +=  ",A.SCRIPCODE ";
                    lcStr +=  ",A.Firm_number ";
                    lcStr +=  ",b.scripcode as scripcode1 ";
                    lcStr +=  ",b.scripname ";
                    lcStr +=  ",b.buycommamt ";
                    lcStr +=  ",b.buycomm_act  ";
                    lcStr +=  ",b.slmcommamt ";
                    lcStr +=  ",b.slmcomm_act  ";
                    lcStr +=  ",c.exchange    ";
                    lcStr +=  ",c.exchangetype  ";
                    lcStr +=  ",d.long_name  ";
                    // This is an old-style comma join: every table relationship is set in the
                    // WHERE clause that follows, not with JOIN keywords.
                    lcStr +=  "FROM RESEARCH_MST  A,SECURITY_MST B,ACCOUNT_MST C,FIRMNEW_MST D  ";
                    lcStr +=  "WHERE A.FIRM_NUMBER = D.FIRM_NUMBER  ";
                    // nvl makes a null EXEC_DT fall back to RESEARCH_DATE. For example, a row with
                    // no EXEC_DT and a research date 10 days ago passes, while one from 31 days
                    // ago does not.
                    lcStr +=  "AND nvl(a.EXEC_DT,a.research_date) >= sysdate - 30 ";
                    // With nvl, a row whose CPY_ID is null on both sides passes this test, but the
                    // plain equality on A.CPY_ID = c.CPY_ID further down still drops it.
                    lcStr +=  "AND nvl(A.CPY_ID,' ') = nvl(c.CPY_ID,' ') ";
                    lcStr +=  "AND :firmnumber1 = nvl(A.firm_number,' ') ";
                    lcStr +=  "AND ' ' = ' ' ";
                    lcStr +=  "AND ' ' = ' ' ";
                    // A string range from a single space to ten Z characters; RESEARCH_ID values
                    // are compared as text.
                    lcStr +=  "AND nvl(A.RESEARCH_ID,' ') >= ' ' and nvl(A.RESEARCH_ID,' ') <= 'ZZZZZZZZZZ'  ";
                    lcStr +=  "AND A.SCRIPCODE = B.SCRIPCODE  ";
                    lcStr +=  "AND A.CPY_ID  = c.CPY_ID ";
                    // Account, firm and security rows flagged 'Y' in their status or delete
                    // columns are left out; nulls count as not flagged.
                    lcStr +=  "AND nvl(c.Rec_status,'x')<> 'Y' ";
                    lcStr +=  "AND nvl(c.rec_delete,'x')<> 'Y' ";
                    lcStr +=  "AND nvl(d.Rec_status,'x')<>'Y'";
                    // firmnumber2 and firmnumber1 get the same padding, so both binds equal the
                    // same padded column value for a row to be returned.
                    lcStr = lcStr + "AND :firmnumber2 " + "=nvl(d.firm_number,' ') ";
                    // Only firms with SAL_FLAG set to 'Y' that are active and not deleted
                    // contribute rows; a null ACTIVE counts as active.
                    lcStr +=  "AND NVL(D.SAL_FLAG,'x')='Y' ";
                    lcStr +=  "AND nvl(D.ACTIVE,'Y')='Y' ";
                    lcStr +=  "AND nvl(D.REC_DELETE,'N')='N'  ";
                    lcStr +=  "AND nvl(b.Rec_status,'x') <> 'Y' ";
                    lcStr +=  "AND nvl(b.Rec_delete,'x') <> 'Y' ";
                    // Newest research first, then research name descending, then security name
                    // ascending.
                    lcStr +=  "ORDER BY A.RESEARCH_DATE DESC  , A.RESEARCH_NAME ";
                    lcStr +=  "DESC,B.SCRIPNAME ";
                    // The adapter is stored on the shared Cliole rather than in a local, so the
                    // finally block can dispose it on every exit path.
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcStr,loLdcommon.gcConn);
                    // The Oracle managed provider binds parameters by position by default. Setting
                    // BindByName makes firmnumber1 and firmnumber2 match the names in the SQL.
                    loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("firmnumber1", " " + loLdcommon.gcFirmnumber + " ");
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("firmnumber2", " " + loLdcommon.gcFirmnumber + " ");

                    rdt = new DataTable();
                    // Fill opens no connection of its own here because gcConn is already open. The
                    // connection is closed right after, before the status message is set.
                    int lnLp = loLdcommon.moDataadapter.Fill(rdt);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    // Even a successful call writes gcErrormessage, with the row count joined
                    // straight onto the text; five rows give "10022-Generated Resultant rows
                    // are5".
                    loLdcommon.gcErrormessage = "10022-" + "Generated Resultant rows are" + rdt.Rows.Count.ToString();
                    lcStr = null;

                return rdt;

            }
            catch (Exception e)
            {
               // line stays 0 unless the stack trace contains the ":line-" marker followed by
               // digits.
               int line = 0;
               if (System.Text.RegularExpressions.Regex.IsMatch(e.StackTrace, @":line-\b(\d+)\b")) // LINE NUMBER NEED TO BE DISPLAYED IN ERROR MESSAGE.
                   {
                           if (System.Text.RegularExpressions.Regex.Match(e.StackTrace, @":line-\b(\d+)\b").Index > 0)
                           {
                               // Takes the text after the first ":line-" marker and converts it to
                               // an integer.
                               line = Convert.ToInt32(e.StackTrace.Substring(e.StackTrace.IndexOf(":line-", 0) + 6));
                           }

                    }
                // The message carries the 100009 code, the exception text, the method name and the
                // extracted number, for example "...At Line No: getResearchdetails:line-0".
                loLdcommon.gcErrormessage = "100009-" + e.Message + System.Environment.NewLine + "At Line No: " + MethodBase.GetCurrentMethod().Name + ":line-" + line.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // lcStr still holds the full query text if the failure happened before it was
                // cleared, so the log records the SQL that was run.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcStr);

                return null;

            }
            finally
            {

               // Runs on every exit, early returns included, so the Cliole is left with no adapter
               // and no connection.
               loLdcommon.moDataadapter?.Dispose();
               loLdcommon.moDataadapter = null;
               // Dispose is called without a null check, so gcConn must be non-null when the
               // method is entered.
               loLdcommon.gcConn.Dispose();
               loLdcommon.gcConn = null;
            }

        }
	/// <summary>
	/// Loads FILEDATA for one research item matched by firm, scrip code and research ID, writes it
	/// under tcFilepath, and returns the generated file name, or null if nothing was written.
	/// </summary>
	public string getResearchdetdownload(Cliole loLdcommon, string tcScripcode,string tcResearchId,string tcFilepath)
        {
            string lcStr =  string.Empty;
            DataTable rdt;
            string filename;
                try
                {

                    // The same connection and platform checks as getResearchdetails, with the same
                    // disposal in finally.
                    if (loLdcommon.gcConn.State != ConnectionState.Open)
                    {
                        loLdcommon.gcErrormessage = "100022-" + "Connection couldnot established..";
                        return null;
                    }

                    // The table is created before the platform check so that the early-return
                    // branch can dispose it.
                    rdt = new DataTable();

                    if (Environment.Is64BitOperatingSystem)
                    {
                        if (Environment.Is64BitProcess == false)
                        {

                            loLdcommon.gcErrormessage = "100009-" + "Operating system / Application software not supported.";
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }

                            rdt?.Dispose();
                            rdt = null;

                            return null;

                        }
                    } 

                    // REC_DELETE set to null counts as not deleted. The three bind values must
                    // match exactly, with no padding.
                    lcStr =     "SELECT   DOWNLOAD_FILE, FILEDATA  ";
                    lcStr +=    "FROM RESEARCH_MST   ";
                    lcStr +=    "WHERE nvl(REC_DELETE,'N')='N' ";
                    lcStr = lcStr +  "AND :firmnumber =  FIRM_NUMBER";
                    lcStr = lcStr +  " AND  :scripcode = SCRIPCODE ";
                    lcStr = lcStr +  " AND :researchid = RESEARCH_ID ";

                    loLdcommon.moDataadapter = new OracleDataAdapter(lcStr,loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                    // A null firm number, scrip code or research ID is bound as an empty string
                    // instead.
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("firmnumber", loLdcommon.gcFirmnumber ?? string.Empty);
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("scripcode", tcScripcode ?? string.Empty);
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("researchid", tcResearchId ?? string.Empty);

                     // If several rows match, only the first row's file name and data are used
                     // below.
                     loLdcommon.moDataadapter.Fill(rdt);

                    // No match gives the message "No records founds..." with no numeric code,
                    // unlike the other failure paths.
                    if (rdt.Rows.Count == 0)
                    {
                        loLdcommon.gcErrormessage = "No records founds...";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        rdt?.Dispose();
                        rdt = null;

                        return null;
                     }

                    // Name pattern: trimmed scrip code, an underscore, a timestamp to the
                    // millisecond (yyyyMMddHHmmssfff), an underscore, then the trimmed
                    // DOWNLOAD_FILE value. The timestamp keeps repeated downloads of the same item
                    // apart.
                    filename = tcScripcode.Trim() + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff")  + "_" +  Convert.ToString(rdt.Rows[0]["DOWNLOAD_FILE"]).Trim();


                    // The trailing separator makes the base path end in a backslash. The prefix
                    // test then matches only paths inside the folder, not a sibling folder whose
                    // name starts the same way.
                    string lcBasepath = Path.GetFullPath(tcFilepath + "\\");
                    string lcTargetpath = Path.GetFullPath(tcFilepath + "\\" + filename);
                    // After GetFullPath resolves any relative segments from DOWNLOAD_FILE, the
                    // target must still lie under the base folder and name something beyond the
                    // folder itself. Otherwise nothing is written.
                    if (!lcTargetpath.StartsWith(lcBasepath, StringComparison.OrdinalIgnoreCase) || lcTargetpath.Length == lcBasepath.Length)
                    {
                        loLdcommon.gcErrormessage = "100009-" + "Invalid file name.";
                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                        {
                            loLdcommon.gcConn.Close();
                        }

                        rdt?.Dispose();
                        rdt = null;

                        return null;
                    }

                    // OpenOrCreate opens an existing file of the same name instead of failing.
                    FileStream fs = new FileStream(lcTargetpath, FileMode.OpenOrCreate, FileAccess.ReadWrite);

                    // If FILEDATA is DBNull, this cast throws and control passes to the catch
                    // block.
                    byte[] b = (byte[])rdt.Rows[0]["FILEDATA"];

                    fs.Write(b, 0, b.Length);

                    fs?.Close();
                    fs?.Dispose();

                    // The buffer is zeroed once it has been written.
                    if (b != null) Array.Clear(b, 0, b.Length);


                    lcStr = null;

                    rdt?.Dispose();
                    rdt = null;

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    // Only the bare file name is returned, not the full path; callers combine it
                    // with tcFilepath themselves.
                    return filename;

                }
                 catch (Exception e)
                 {
                         int line = 0;
                         if (System.Text.RegularExpressions.Regex.IsMatch(e.StackTrace, @":line-\b(\d+)\b")) // LINE NUMBER NEED TO BE DISPLAYED IN ERROR MESSAGE.
                         {
                            if (System.Text.RegularExpressions.Regex.Match(e.StackTrace, @":line-\b(\d+)\b").Index > 0)
                            {
                                line = Convert.ToInt32(e.StackTrace.Substring(e.StackTrace.IndexOf(":line-", 0) + 6));
                            }

                          }
                          loLdcommon.gcErrormessage = "100009-" + e.Message + System.Environment.NewLine + "At Line No: " + MethodBase.GetCurrentMethod().Name + ":line-" + line.ToString();
                          if (loLdcommon.gcConn.State == ConnectionState.Open)
                          {
                             loLdcommon.gcConn.Close();
                          }
                          // lcStr is still set here unless the failure came after the query text
                          // was cleared on the success path.
                          loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcStr);

                          return null;

                    }
                  finally
                  {

                         // Disposes the shared adapter and connection exactly as the other two
                         // methods do.
                         loLdcommon.moDataadapter?.Dispose();
                         loLdcommon.moDataadapter = null;
                         loLdcommon.gcConn.Dispose();
                         loLdcommon.gcConn = null;
                  }

        }

        /// <summary>
        /// Returns the firm's trading calls that have no expiry date or expire today or later, each
        /// with its security's name and commission columns.
        /// </summary>
        public DataTable getTradingcalldetails(Cliole loLdcommon)
        {
            string lcStr =  string.Empty;
            try
            {

                    if (loLdcommon.gcConn.State != ConnectionState.Open)
                    {
                        loLdcommon.gcErrormessage = "100022-" + "Connection couldnot established..";
                        return null;
                    }

                    if (Environment.Is64BitOperatingSystem)
                    {
                        if (Environment.Is64BitProcess == false)
                        {
                            loLdcommon.gcErrormessage = "100009-" + "Operating system / Application software not supported.";
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }

                            return null;

                        }
                    } 

                     // TRADING_CALL_MST is joined to the security and firm tables only; unlike
                     // research, no account table is involved.
                     lcStr =    "SELECT A.ACTIVE ,A.TRANNO ,A.SCRIPCODE ";
                     lcStr +=    ",A.TRANTYPE ,A.BUYSELL ,A.NO_SHARES ";
                     lcStr +=    ",A.EXPIRY_DT ,A.TARGET_RATE ,A.STOP_LOSS ";
                     lcStr +=    ",A.MARKET_RATE "; 
                     lcStr +=    ",B.SCRIPCODE as scripcode1 ,B.SCRIPNAME ,B.BUYCOMMAMT ";
                     lcStr +=    ",B.BUYCOMM_ACT ,B.SLMCOMMAMT ,B.SLMCOMM_ACT "; 
                     lcStr +=    "FROM TRADING_CALL_MST  A,SECURITY_MST B,FIRMNEW_MST D "; 
                     lcStr +=    "WHERE A.FIRM_NUMBER = D.FIRM_NUMBER "; 
                     // A null EXPIRY_DT is treated as now, so calls without an expiry always pass.
                     // trunc(sysdate) means calls expiring earlier today still pass.
                     lcStr +=    "AND nvl(A.EXPIRY_DT,sysdate) >= trunc(sysdate) ";
                     lcStr = lcStr + "AND :firmnumber1 ="; 
                     lcStr +=    "nvl(A.firm_number,' ') ";
                     lcStr += "AND ' ' ="; 
                     // TRANNO is limited to a text range from a single space to nine Z characters.
                     lcStr +=    "' '  AND ' ' = ' '  AND nvl(A.TRANNO,' ') >= ' ' and nvl(A.TRANNO,' ') <= 'ZZZZZZZZZ' "; 
                     lcStr +=    "AND A.SCRIPCODE = B.SCRIPCODE ";
                     lcStr += "AND Nvl(D.Rec_Status,'x')<>'Y' ";
                     lcStr = lcStr + "AND :firmnumber2 " + "=nvl(d.firm_number,' ') "; 
                     // Calls appear only for firms with CALL_FLAG set to 'Y' that are neither
                     // deleted nor flagged in Rec_Status.
                     lcStr +=    "AND NVL(D.CALL_FLAG,'x')='Y' ";
                     lcStr +=    "AND nvl(D.REC_DELETE,'N')='N'  ";
                     lcStr +=    "AND Nvl(b.Rec_Status,'x')<>'Y' ";
                     lcStr +=    "AND Nvl(B.rec_delete,'x')<>'Y' ";
                     // Latest expiry first, then transaction number and security name ascending.
                     lcStr +=    "ORDER BY a.expiry_dt desc ,  a.TRANNO ,b.SCRIPNAME "; 
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcStr,loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("firmnumber1", " " + loLdcommon.gcFirmnumber + " ");
                    // Padded on both sides like firmnumber1, so both binds match the same
                    // firm_number value.
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("firmnumber2", " " + loLdcommon.gcFirmnumber + " ");

                    DataTable rdt = new DataTable();
                    // lnLp holds Fill's row count, but the status message below reads
                    // rdt.Rows.Count instead.
                    int lnLp = loLdcommon.moDataadapter.Fill(rdt);
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }


                    lcStr = null;
                   
                    // Uses the same success code and format as getResearchdetails.
                    loLdcommon.gcErrormessage = "10022-" + "Generated Resultant rows are" + rdt.Rows.Count.ToString();
                    return rdt;


            }
            catch (Exception e)
            {
               int line = 0;
               if (System.Text.RegularExpressions.Regex.IsMatch(e.StackTrace, @":line-\b(\d+)\b")) // LINE NUMBER NEED TO BE DISPLAYED IN ERROR MESSAGE.
                {
                   if (System.Text.RegularExpressions.Regex.Match(e.StackTrace, @":line-\b(\d+)\b").Index > 0)
                   {
                          line = Convert.ToInt32(e.StackTrace.Substring(e.StackTrace.IndexOf(":line-", 0) + 6));
                   }

                }
                // The same message format as the other methods, with this method's name in it.
                loLdcommon.gcErrormessage = "100009-" + e.Message + System.Environment.NewLine + "At Line No: " + MethodBase.GetCurrentMethod().Name + ":line-" + line.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, e.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcStr);
                return null;

            }
            finally
            {

               // As in the other methods, gcConn must be reassigned before this Cliole is used
               // again.
               loLdcommon.moDataadapter?.Dispose();
               loLdcommon.moDataadapter = null;
               loLdcommon.gcConn.Dispose();
               loLdcommon.gcConn = null;
            }


        }

    }



}
