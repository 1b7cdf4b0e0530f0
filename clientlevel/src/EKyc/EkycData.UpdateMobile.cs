/*
 * Changes a client's registered mobile number, with all of its updates in one Oracle transaction
 * on the caller's connection. UpdateMobile first checks that the connection is open and that the
 * process bitness fits the system. It then validates the change through NewEkyc.EkycData when an
 * old number is given and refuses a number already held by another account in the same firm. After
 * that it runs the row updates, with extra link-table updates when tlLdccmlink is true. On success
 * it commits and returns an empty string; each failure sets gcErrormessage on loLdcommon and
 * returns null.
 */
using clientlevel;
using System;
using System.Collections.Generic;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Text.RegularExpressions;


namespace EKyc
{
    public partial class EkycData : BLL.BllDisposable
    {
        /// <summary>
        /// loLdcommon supplies the connection, firm number, data adapter slot and error message
        /// that the updates use. loCCMcon is read only for validation, and only when
        /// tnAngleselection is 2. tcMobilefamily is the number being replaced: it drives the
        /// optional validation and every statement that matches the old number.
        /// </summary>
        public string UpdateMobile(clientlevel.Cliole loLdcommon, string lcMobile, string lcClientCode, bool tlLdccmlink, string tcMobilefamily, clientlevel.Cliole loCCMcon,int tnAngleselection)
        {
            string loconnpendingerr = string.Empty;
            string FValidqry = string.Empty;
            OracleCommand lo2comm;
            lo2comm = loLdcommon.gcConn.CreateCommand();
            // This return and the two early exits after it happen before the try block, so the
            // finally that disposes the adapter and connection does not run for them.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            // Only a 32-bit process on a 64-bit system is refused; a 32-bit system or a 64-bit
            // process passes this check.
            if (Environment.Is64BitOperatingSystem)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loLdcommon.gcErrormessage = Bit64MismatchMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }

            OracleTransaction lo2trans;
            // Every statement run through lo2comm belongs to this transaction, so nothing written
            // below is kept until Commit after the last update.
            lo2trans = loLdcommon.gcConn.BeginTransaction();

            lo2comm.Transaction = lo2trans;


            // A null, empty or whitespace tcMobilefamily skips validation and goes straight to the
            // duplicate check.
            if (!string.IsNullOrWhiteSpace(tcMobilefamily))
            {
                NewEkyc.EkycData loValidateMobile = new NewEkyc.EkycData();

                // With tnAngleselection equal to 2, validation runs against loCCMcon and its
                // gcErrormessage is read below; any other value uses loLdcommon.
                clientlevel.Cliole loValidcon = tnAngleselection == 2? loCCMcon : loLdcommon;
                if (loValidateMobile.ValidateEmailMobileFamily(loValidcon, tnAngleselection, lcClientCode, "", "4", lcMobile,tcMobilefamily,false,false) == false)
                {
                    // A message of the validating connection starting with "3" carries its detail
                    // after the first three characters. Any other message is replaced with a
                    // generic connection error.
                    string lcValiderr = loValidcon.gcErrormessage ?? string.Empty;
                    if (lcValiderr.Length >= 3 && lcValiderr.Substring(0, 1) == "3")
                    {
                        loconnpendingerr = lcValiderr.Substring(3);
                    }
                    else
                    {
                        loconnpendingerr = "Error while connecting to database. " + tcMobilefamily;
                    }
                    // The failure text is stored on loLdcommon even when validation used loCCMcon,
                    // so callers read the error from one place.
                    loLdcommon.gcErrormessage = "Other people uses this Mobile :" + loconnpendingerr;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    if (lo2trans != null)
                    {
                        lo2trans.Dispose();
                    }
                    if (lo2comm != null)
                    {
                        lo2comm.Dispose();
                    }
                    return null;
                }
            }
            try
            {
                // Finds at most one other account in the same firm that already holds lcMobile,
                // skipping rows whose status is 'S' or '9'. For example, if account C200 holds
                // this number with status 'A', a row comes back and the change for C100 is
                // refused; if C200's status is 'S', that row is ignored.
                FValidqry = "select ldc_emacid,ldc_exthldemail from ekyc.ewftstldcdetails ";
                FValidqry += " where ldc_status not in ('S','9') and (rownum < 2)";
                FValidqry = FValidqry + " and (ldc_firm_no = :aTemp0)";
                FValidqry = FValidqry + " and (ldc_accno <> :aTemp1)";
                FValidqry = FValidqry + " and (ldc_mobile = :aTemp2)";



                // The adapter is stored on loLdcommon, which is why the finally block disposes it
                // and sets it to null.
                loLdcommon.moDataadapter = new OracleDataAdapter(FValidqry, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("aTemp0", loLdcommon.gcFirmnumber);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("aTemp1", lcClientCode);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("aTemp2", lcMobile);


                System.Data.DataTable loValidrow = new System.Data.DataTable();
                loLdcommon.moDataadapter.Fill(loValidrow);
                // A match stops the method before any update has run; this return is inside the
                // try, so the finally block still runs.
                if (loValidrow.Rows.Count > 0)
                {
                    loLdcommon.gcErrormessage = "Employee Identity Card Number already registered for other client";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    if (lo2trans != null)
                    {
                        lo2trans.Dispose();
                    }
                    if (lo2comm != null)
                    {
                        lo2comm.Dispose();
                    }
                    if (loValidrow != null)
                    {
                        loValidrow.Dispose();
                    }
                    return null;
                }

                // Each list holds one value and becomes a one-element array, matching
                // ArrayBindCount = 1, so each statement below executes once with element 0 of
                // every bound array.
                List<string> llMobile = new List<string>();
                List<string> llOldMobile = new List<string>();
                List<string> llClientId = new List<string>();
                List<string> llFirm = new List<string>();


                llMobile.Add(lcMobile);
                llOldMobile.Add(tcMobilefamily);
                llClientId.Add(lcClientCode);
                llFirm.Add(loLdcommon.gcFirmnumber);


                // Writes the new number into the client's row and stamps it. Zero rows affected is
                // not treated as an error.
                lo2comm.CommandText = "Update ekyc.ewftstldcdetails set ldc_mobile = :aTemp0, ldc_exthldmobileupddt = SYSDATE where (ldc_firm_no = :aTemp1 and ldc_accno = :aTemp2)";
                lo2comm.CommandType = CommandType.Text;
                lo2comm.BindByName = true;
                lo2comm.ArrayBindCount = 1;
                OracleParameter lap_mobile = lo2comm.Parameters.Add("aTemp0", llMobile.ToArray());
                OracleParameter lap_firmno = lo2comm.Parameters.Add("aTemp1", llFirm.ToArray());
                OracleParameter lap_cltcod = lo2comm.Parameters.Add("aTemp2", llClientId.ToArray());
                int arowaffected = lo2comm.ExecuteNonQuery();

                // Stamps the row if it still holds the old number, which after the update above
                // is only when the old and new numbers are the same. When tcMobilefamily is null,
                // ldc_mobile = NULL matches no row.
                lo2comm.CommandText = "Update ekyc.ewftstldcdetails set ldc_exthldmobileupddt = SYSDATE where ldc_mobile = :aTemp0 and (ldc_firm_no = :aTemp1 and ldc_accno = :aTemp2)";
                lo2comm.CommandType = CommandType.Text;
                lo2comm.BindByName = true;
                lo2comm.ArrayBindCount = 1;
                // The parameters are cleared before each rebind because every statement reuses the
                // names aTemp0 to aTemp2 on the same command.
                lo2comm.Parameters.Clear();
                lo2comm.Parameters.Add("aTemp0", llOldMobile.ToArray());
                lo2comm.Parameters.Add("aTemp1", llFirm.ToArray());
                lap_cltcod = lo2comm.Parameters.Add("aTemp2", llClientId.ToArray());
                arowaffected = lo2comm.ExecuteNonQuery();

                // When tlLdccmlink is false, only ekyc.ewftstldcdetails is changed.
                if (tlLdccmlink == true)
                {
                    // Marks pending ADD entries for the new number as updated; rows that already
                    // carry an upd_dt are left unchanged.
                    lo2comm.CommandText = "Update ldccmlink.any2addewftstlink set mob_upd_dt = SYSDATE,mob_upd_sts = 'Y',mob_upd_ref = null ";
                    lo2comm.CommandText += "Where ( ( mob_no = :aTemp0 and tran_type = 'ADD')";
                    lo2comm.CommandText += " and (firm_no = :aTemp1 and cp_code = :aTemp2 and upd_dt is null ) )";
                    lo2comm.CommandType = CommandType.Text;
                    lo2comm.BindByName = true;
                    lo2comm.ArrayBindCount = 1;
                    lo2comm.Parameters.Clear();
                    lap_mobile = lo2comm.Parameters.Add("aTemp0", llMobile.ToArray());
                    lap_firmno = lo2comm.Parameters.Add("aTemp1", llFirm.ToArray());
                    lap_cltcod = lo2comm.Parameters.Add("aTemp2", llClientId.ToArray());
                    arowaffected = lo2comm.ExecuteNonQuery();

                    // Marks DEL entries for the old number, with no upd_dt condition; a null
                    // tcMobilefamily matches no row.
                    lo2comm.CommandText = "Update ldccmlink.any2addewftstlink set mob_upd_dt = SYSDATE,mob_upd_sts = 'Y',mob_upd_ref = null ";
                    lo2comm.CommandText += "Where ( ( mob_no = :aTemp0 and tran_type = 'DEL')";
                    lo2comm.CommandText += " and (firm_no = :aTemp1 and cp_code = :aTemp2 ) )";
                    lo2comm.CommandType = CommandType.Text;
                    lo2comm.BindByName = true;
                    lo2comm.ArrayBindCount = 1;
                    lo2comm.Parameters.Clear();
                    lap_mobile = lo2comm.Parameters.Add("aTemp0", llOldMobile.ToArray());
                    lap_firmno = lo2comm.Parameters.Add("aTemp1", llFirm.ToArray());
                    lap_cltcod = lo2comm.Parameters.Add("aTemp2", llClientId.ToArray());
                    arowaffected = lo2comm.ExecuteNonQuery();

                    // Flags ADD rows for the new number in ewftstmobdtl. The last statement of
                    // this block matches the same rows again and also sets upd_dt to today's date,
                    // with the time removed by trunc.
                    lo2comm.CommandText = "update ldccmlink.ewftstmobdtl set mob_updt_sts = 'Y',";
                    lo2comm.CommandText += "mob_del_flg = 'Y' where ( ( mob_no = :aTemp0 and tran_type = 'ADD')";
                    lo2comm.CommandText += " and (firm_no = :aTemp1 and cp_code = :aTemp2 ) )";
                    lo2comm.CommandType = CommandType.Text;
                    lo2comm.BindByName = true;
                    lo2comm.ArrayBindCount = 1;
                    lo2comm.Parameters.Clear();
                    lap_mobile = lo2comm.Parameters.Add("aTemp0", llMobile.ToArray());
                    lap_firmno = lo2comm.Parameters.Add("aTemp1", llFirm.ToArray());
                    lap_cltcod = lo2comm.Parameters.Add("aTemp2", llClientId.ToArray());
                    arowaffected = lo2comm.ExecuteNonQuery();

                    // Flags DEL rows for the old number and stamps upd_dt with today's date.
                    lo2comm.CommandText = "update ldccmlink.ewftstmobdtl set mob_updt_sts = 'Y',";
                    lo2comm.CommandText += "mob_del_flg = 'Y', upd_dt = trunc(SYSDATE) where ( ( mob_no = :aTemp0 and tran_type = 'DEL')";
                    lo2comm.CommandText += " and (firm_no = :aTemp1 and cp_code = :aTemp2 ) )";
                    lo2comm.CommandType = CommandType.Text;
                    lo2comm.BindByName = true;
                    lo2comm.ArrayBindCount = 1;
                    lo2comm.Parameters.Clear();
                    lap_mobile = lo2comm.Parameters.Add("aTemp0", llOldMobile.ToArray());
                    lap_firmno = lo2comm.Parameters.Add("aTemp1", llFirm.ToArray());
                    lap_cltcod = lo2comm.Parameters.Add("aTemp2", llClientId.ToArray());
                    arowaffected = lo2comm.ExecuteNonQuery();

                    lo2comm.CommandText = "update ldccmlink.ewftstmobdtl set mob_updt_sts = 'Y',";
                    lo2comm.CommandText += "mob_del_flg = 'Y', upd_dt = trunc(SYSDATE) where ( ( mob_no = :aTemp0 and tran_type = 'ADD')";
                    lo2comm.CommandText += " and (firm_no = :aTemp1 and cp_code = :aTemp2 ) )";
                    lo2comm.CommandType = CommandType.Text;
                    lo2comm.BindByName = true;
                    lo2comm.ArrayBindCount = 1;
                    lo2comm.Parameters.Clear();
                    lap_mobile = lo2comm.Parameters.Add("aTemp0", llMobile.ToArray());
                    lap_firmno = lo2comm.Parameters.Add("aTemp1", llFirm.ToArray());
                    lap_cltcod = lo2comm.Parameters.Add("aTemp2", llClientId.ToArray());
                    arowaffected = lo2comm.ExecuteNonQuery();

                    // loconnpendingerr is already empty here, because a failed validation returned
                    // earlier; success is therefore reported as an empty string.
                    loconnpendingerr = "";
                }
                // Commit must come before the Close below, which ends the connection the
                // transaction runs on.
                lo2trans.Commit();

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                if (lo2comm != null)
                {
                    lo2comm.Parameters.Clear();
                    lo2comm.Dispose();
                }
                if (lo2trans != null)
                {
                    lo2trans.Dispose();
                }

                loValidrow.Dispose();

                llMobile.Clear();
                llOldMobile.Clear();
                llClientId.Clear();
                llFirm.Clear();

                llMobile = null;
                llOldMobile = null;
                llClientId = null;
                llFirm = null;

                // Callers tell success apart by this empty string, as opposed to the null that
                // every failure path returns.
                return loconnpendingerr;
            }
            catch (Exception ex)
            {
                int lnLinenumber = 0;
                // lnLinenumber stays 0 when the stack trace carries no ":line" text, for example when
                // no line information is available.
                bool lbIsMatch = Regex.IsMatch(ex.StackTrace, @":\w+ \d+");
                if (lbIsMatch == true)
                {
                    if (Regex.Match(ex.StackTrace, @":\w+ \d+").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                // GetCurrentMethod().Name yields UpdateMobile. The text is "Error Processing
                // Query" followed directly by the exception message with no space, then a new
                // line, then for example "Error Occured in UpdateMobile at 141".
                loLdcommon.gcErrormessage = "Error Processing Query" + ex.Message + System.Environment.NewLine + "Error Occured in " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + " at " + lnLinenumber.ToString();
                // The query logged is the duplicate-check select text in FValidqry, whichever
                // statement actually failed.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, FValidqry);
                if (lo2trans != null)
                {
                    if (lo2trans != null)
                    {
                        // Rollback discards every update made so far in this call before the
                        // transaction is disposed.
                        lo2trans.Rollback();
                    }
                }
                if (lo2trans != null)
                {
                    lo2trans.Dispose();
                    lo2trans = null;
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return null;
            }
            finally
            {
                // This runs after the success return, the duplicate-row return and the catch
                // alike. It leaves loLdcommon with no connection or adapter, so the caller must
                // set a new gcConn before calling again.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
