/*
 * Validates eKYC inputs against an Oracle database through a Cliole whose gcConn serves every
 * query. The three checks are a GST number's length, state prefix and embedded PAN; a state and
 * pincode lookup that returns address rows; and three PAN queries whose text comes from
 * StringDecoder.ReadResourceString. Each method first rejects a connection that is not open and,
 * on a 64-bit OS, a 32-bit process unless tlCalledfromccm is set. Failures leave their reason in
 * gcErrormessage, and exceptions also go to WriteToErrorLog. Once a method reaches its try block,
 * the finally disposes moDataadapter and gcConn and sets both to null, so each call needs a fresh
 * open connection.
 */
using System;
using System.Linq;
using System.Web;
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess.Types;
using System.Data;
using System.Net.Http;
using BLL;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Reflection;
using Resources;

namespace NewEkyc
{
    public partial class EkycData : BllDisposable
    {
        public bool validategstno(clientlevel.Cliole loLdcommon,string tcGSTno,string tcPANno,string tcstate,bool tlCalledfromccm=false)
        {
            string lcWsql;
            DataTable loDttab;
            bool llRetvalue;

            try
            {
                lcWsql = string.Empty;
                string lcGSTState = string.Empty;

                // This check sits inside the try, so even this early exit runs the finally block
                // and disposes gcConn.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                    llRetvalue = false;
                    // goto end leaves the try, so the finally block runs first and the label then
                    // returns llRetvalue, which every path assigns before jumping.
                    goto end;
                }
				
				if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess == false && tlCalledfromccm== false)
                    {
                        loLdcommon.gcErrormessage = Not64BitProcessMessage;
                        if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                        llRetvalue = false;
                        goto end;
                    }
                }

                // The length is measured on the trimmed value, while the Substring calls below
                // read the untrimmed string. A null GST number throws here and ends in the catch
                // block, returning false.
                if(tcGSTno.Trim().Length!=15)
                {
                    loLdcommon.gcErrormessage ="EKYC ERROR: "+ "GST should have 15 digits only.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                    llRetvalue = false;
                    goto end;
                }              

                loDttab = new DataTable();                

                // With a single placeholder, the bound state value reaches it whether parameters
                // bind by name or by position.
                lcWsql = "select GST_STATE_CODE from EKYC_GST_STATE_CODE WHERE STATE_CODE=:tcstate ";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcWsql, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("tcstate", tcstate);
                var loDa = loLdcommon.moDataadapter.Fill(loDttab);

                // A state with no row gives the same message as a prefix mismatch below.
                if (loDttab.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage ="EKYC ERROR: "+ "GST is not valid.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                    loDttab?.Dispose();
                    loDttab = null;
                    llRetvalue = false;
                    goto end;
                }

                // Only the first row is used if several rows share the state code.
                string lcGSTCode = Convert.ToString(loDttab.Rows[0]["GST_STATE_CODE"]);

                // The first two characters must equal the looked-up code, so a GST number
                // beginning "27" passes only if GST_STATE_CODE is "27".
                if(tcGSTno.Substring(0,2) != lcGSTCode)
                {
                    loLdcommon.gcErrormessage ="EKYC ERROR: "+ "GST is not valid.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                    loDttab?.Dispose();
                    loDttab = null;
                    llRetvalue = false;
                    goto end;
                }


                // Characters at index 2 through 11 (ten characters) must equal tcPANno exactly.
                // The comparison is ordinal and case-sensitive, and a null PAN never matches.
                if(tcGSTno.Substring(2,10)!=tcPANno)
                {
                    loLdcommon.gcErrormessage ="EKYC ERROR: "+ "PAN number in GST number is not valid.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                    loDttab?.Dispose();
                    loDttab = null;
                    llRetvalue = false;
                    goto end;
                }

                if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                loDttab?.Dispose();
                loDttab = null;
                llRetvalue = true;
                goto end;

            }
            catch (Exception ex)
            {
                int lnLinenr = 0;
                if (Regex.IsMatch(ex.StackTrace, @":line \d+$"))
                {
                    if (Regex.Match(ex.StackTrace, @":line \d+$").Index > 0)
                    {
                        lnLinenr = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                loLdcommon.gcErrormessage = "ERRORMESSAGE=" + ex.Message + Environment.NewLine + "Errorfunction=" + MethodBase.GetCurrentMethod().Name + ", Line no=" + lnLinenr.ToString();

                if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                // An empty string is passed in the slot where ValidatePAN passes its query text.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");

                llRetvalue = false;
                goto end;

            }
            finally
            {
                // The null-conditional call covers exits taken before the adapter was created.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }

            // This is reached only after the finally block has disposed gcConn and set it to null.
            end:
            return llRetvalue;
        }

        public DataTable getStatePincode(clientlevel.Cliole loLdcommon,string tcStatecode,string tcPincode,bool tlCalledfromccm=false)
        {
            string lcWsql = string.Empty;
            DataTable loDttab = new DataTable();

            // These two checks sit outside the try, so the finally block does not run for them.
            // gcConn is left in place rather than disposed, and it is closed only on the 64-bit
            // gate.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            if (Environment.Is64BitOperatingSystem)
            {
                if (Environment.Is64BitProcess == false && tlCalledfromccm== false)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                    return null;
                }
            }

            try
            {
                // ADDRESS joins the right-trimmed columns, giving for example "L, T, D district,
                // state: S". BRCHMODIDTTP is 'N' when EXISTINGINSTITUTIONID contains 'NEW'
                // anywhere and 'E' otherwise, and BRNCHCLSFCTN is the same literal on every row.
                lcWsql = "SELECT RTRIM(LOCALITY)||', '||RTRIM(TALUKA)||', '||RTRIM(DISTRICT)||' district, state: '||RTRIM(state) as ADDRESS,BRANCH as SERVICEDELIVERYCENTRE,REGION as SERVICEPCTYCODE, ";
				lcWsql+="CASE WHEN INSTR(EXISTINGINSTITUTIONID,'NEW')>0 THEN 'N' ELSE 'E' END AS BRCHMODIDTTP,'03' AS BRNCHCLSFCTN,AGENT_ID,AGENT_NAME FROM FIR_OIC_MASTER_NEW ";

                // The state filter opens the WHERE clause, and the pincode filter then uses WHERE
                // or AND depending on whether a state code was given. With neither filter, every
                // row is returned, ordered by LOCALITY.
                if (!string.IsNullOrEmpty(tcStatecode))
                {
                    lcWsql += " WHERE trim(upper(STATE_CODE))=:tcStatecode";
                }

                if (!string.IsNullOrEmpty(tcPincode))
                {
                    lcWsql += (string.IsNullOrEmpty(tcStatecode) ? " WHERE" : " AND") + " rtrim(pincode)=:tcPincode";
                }

                lcWsql+=" ORDER BY LOCALITY";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcWsql, loLdcommon.gcConn);
                // BindByName lets each value match its named placeholder whichever filters were
                // added.
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                // The state code is trimmed and upper-cased and then compared with
                // trim(upper(STATE_CODE)), so case does not matter. The pincode is trimmed, but
                // the column is only right-trimmed.
                if (!string.IsNullOrEmpty(tcStatecode)) loLdcommon.moDataadapter.SelectCommand.Parameters.Add("tcStatecode", tcStatecode.Trim().ToUpper());
                if (!string.IsNullOrEmpty(tcPincode)) loLdcommon.moDataadapter.SelectCommand.Parameters.Add("tcPincode", tcPincode.Trim());
                var loDa = loLdcommon.moDataadapter.Fill(loDttab);

                // An empty result returns null rather than an empty table, so callers must check
                // for null and read gcErrormessage.
                if (loDttab.Rows.Count == 0)
                {
                    loLdcommon.gcErrormessage ="EKYC ERROR: "+ "Pincode "+tcPincode+" not found for state "+tcStatecode;
                    if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                    loDttab?.Dispose();
                    loDttab = null;
                    return null;
                }

                if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                // The returned table stays usable after finally disposes the connection that
                // filled it, and the caller owns it.
                return loDttab;
            }
            catch (Exception ex)
            {
                int lnLinenr = 0;
                if (Regex.IsMatch(ex.StackTrace, @":line \d+$"))
                {
                    if (Regex.Match(ex.StackTrace, @":line \d+$").Index > 0)
                    {
                        lnLinenr = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                loLdcommon.gcErrormessage = "ERRORMESSAGE=" + ex.Message + Environment.NewLine + "Errorfunction=" + MethodBase.GetCurrentMethod().Name + ", Line no=" + lnLinenr.ToString();

                if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");

                return null;
            }
            finally
            {
                // This runs on every exit from the try, including the successful return.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// tnAngleselection is not read. The method returns true only when none of the three
        /// queries returns a row, and all three run even after an earlier one matches.
        /// </summary>
        public bool ValidatePAN(clientlevel.Cliole loLdcommon,int tnAngleselection,string tcFormcode, string tcPannumber,bool tlCalledfromccm=false)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return false;
            }

            if (Environment.Is64BitOperatingSystem)
            {
                if (Environment.Is64BitProcess == false && tlCalledfromccm== false)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                    return false;
                }
            }


            string lcWsql = string.Empty;
            string lcErrormsg = string.Empty;
            DataTable loDttab = new DataTable();

            try
            {
                // The query text is assembled from resource strings, with tcPannumber placed
                // directly into the text between two fragments. The same closing fragment 568
                // follows the PAN in all three queries.
                lcWsql = StringDecoder.ReadResourceString(134773);
                lcWsql += StringDecoder.ReadResourceString(135009);
                lcWsql = lcWsql + StringDecoder.ReadResourceString(135102) + tcPannumber + StringDecoder.ReadResourceString(568);

                loLdcommon.moDataadapter = new OracleDataAdapter(lcWsql, loLdcommon.gcConn);
                // No parameters are added because the values are already part of the text.
                var loDa = loLdcommon.moDataadapter.Fill(loDttab);

                bool llValidFlag = true;

                if (loDttab.Rows.Count > 0)
                {
                    lcWsql = "";
                    string errormsg = "";

                    // Every row is appended with a trailing comma and duplicates are kept. The
                    // column read is also named by a resource string.
                    for (int x = 0; x <= loDttab.Rows.Count - 1; x++)
                    {
                        errormsg += loDttab.Rows[x][StringDecoder.ReadResourceString(135193)].ToString() + ",";
                    }

                    lcErrormsg = "PAN: " + errormsg;
                    llValidFlag = false;
                }

                // A fresh table keeps the previous query's rows out of this check's count.
                loDttab = new DataTable();
                lcWsql = StringDecoder.ReadResourceString(135315);
                lcWsql += StringDecoder.ReadResourceString(135543);
                lcWsql = lcWsql + StringDecoder.ReadResourceString(135703) + tcPannumber + StringDecoder.ReadResourceString(568);
                lcWsql += StringDecoder.ReadResourceString(135788);
                lcWsql += StringDecoder.ReadResourceString(135944);

                // A blank or whitespace form code adds no filter, so the second and third queries
                // then cover all form codes. The first query never uses the form code.
                if (!string.IsNullOrWhiteSpace(tcFormcode))
                {
                    lcWsql = lcWsql + StringDecoder.ReadResourceString(136074) + tcFormcode + StringDecoder.ReadResourceString(136163);
                }

                loLdcommon.moDataadapter = new OracleDataAdapter(lcWsql, loLdcommon.gcConn);
                loDa = loLdcommon.moDataadapter.Fill(loDttab);

                if (loDttab.Rows.Count > 0)
                {
                    string errormsg = "";

                    for (int x = 0; x <= loDttab.Rows.Count - 1; x++)
                    {
                        // Duplicates are skipped by a substring test, so a name contained in one
                        // already listed is skipped too. An empty name is never added, because
                        // IndexOf of an empty string returns 0.
                        if (errormsg.IndexOf(loDttab.Rows[x][StringDecoder.ReadResourceString(136184)].ToString()) < 0)
                        {
                            errormsg += loDttab.Rows[x][StringDecoder.ReadResourceString(136184)].ToString() + ",";
                        }
                    }

                    // This fragment is appended even when the first check found nothing, so a
                    // failure on this check alone gives ",Name: A,B," for names A and B.
                    lcErrormsg = lcErrormsg + ",Name: " + errormsg;
                    llValidFlag = false;
                }

                loDttab = new DataTable();
                lcWsql = StringDecoder.ReadResourceString(136280);
                lcWsql += StringDecoder.ReadResourceString(136478);
                lcWsql += StringDecoder.ReadResourceString(136674);
                lcWsql += StringDecoder.ReadResourceString(136842);
                lcWsql += StringDecoder.ReadResourceString(136992);
                lcWsql += StringDecoder.ReadResourceString(137162);
                lcWsql = lcWsql + StringDecoder.ReadResourceString(137300) + tcPannumber + StringDecoder.ReadResourceString(568);
                lcWsql += StringDecoder.ReadResourceString(137377);

                if (!string.IsNullOrWhiteSpace(tcFormcode))
                {
                    lcWsql = lcWsql + StringDecoder.ReadResourceString(137486) + tcFormcode + StringDecoder.ReadResourceString(136163);
                }

                loLdcommon.moDataadapter = new OracleDataAdapter(lcWsql, loLdcommon.gcConn);
                loDa = loLdcommon.moDataadapter.Fill(loDttab);


                if (loDttab.Rows.Count > 0)
                {
                    string errormsg = "";

                    for (int x = 0; x <= loDttab.Rows.Count - 1; x++)
                    {
                        if (errormsg.IndexOf(loDttab.Rows[x][StringDecoder.ReadResourceString(137567)].ToString()) < 0)
                        {
                            errormsg += loDttab.Rows[x][StringDecoder.ReadResourceString(137567)].ToString() + ",";
                        }
                    }

                    // If all three checks match, lcErrormsg reads "PAN: ...,Name: ...,Aadhar:
                    // ...".
                    lcErrormsg = lcErrormsg + ",Aadhar: " + errormsg;
                    llValidFlag = false;
                }

                // gcErrormessage is set only on failure. On success it keeps whatever value it
                // held before the call.
                if (!string.IsNullOrWhiteSpace(lcErrormsg) && llValidFlag==false)
                {
                    loLdcommon.gcErrormessage ="EKYC ERROR: "+ "EKYC  " + lcErrormsg;
                }

                if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                // Only the last table is cleared and disposed here, since the earlier ones were
                // replaced by new instances.
                loDttab?.Rows?.Clear();
                loDttab?.Dispose();
                loDttab = null;
                return llValidFlag;
            }
            catch (Exception ex)
            {
                int lnLinenr = 0;
                if (Regex.IsMatch(ex.StackTrace, @":line \d+$"))
                {
                    if (Regex.Match(ex.StackTrace, @":line \d+$").Index > 0)
                    {
                        lnLinenr = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                loLdcommon.gcErrormessage = "ERRORMESSAGE=" + ex.Message + Environment.NewLine + "Errorfunction=" + MethodBase.GetCurrentMethod().Name + ", Line no=" + lnLinenr.ToString();

                if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                // lcWsql holds the query text being built or run when the exception occurred. It
                // is empty if the failure came while listing the first query's rows.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcWsql);

                return false;
            }

            finally
            {
                // This runs on every path through the try, so gcConn is disposed and set to null
                // whatever the result.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }        

    }
}
