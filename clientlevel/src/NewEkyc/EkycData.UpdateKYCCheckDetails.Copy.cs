/*
 * Checks a client's KYC fields and then writes them to the client's smmaster row in the firm
 * schema, all inside one Oracle transaction. It also copies the state and country details from
 * UTILITY.BSECKYC onto that row. The method works on the connection and data adapter held by the
 * passed common object, and reports failures through that object's gcErrormessage. It returns
 * "Saved..." on success and null otherwise. Once control enters the try block, the finally block
 * disposes and nulls the shared adapter and connection, so the caller must supply a new connection
 * for any later call.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Data;
using System.Reflection;
using common = clientlevel;
using Oracle.ManagedDataAccess.Client;
using System.Text.RegularExpressions;
using System.Net.Http;
using System.Net.Http.Headers;

namespace NewEkyc
{
    #region Common For Newekyc
    public class EkycData : BLL.BllDisposable
    {
        /// <summary>
        /// The MERGE statement and its sixteen value parameters are built only when
        /// tnAngleselection is 2. In that case, every string parameter is stored as Varchar2
        /// exactly as passed, untrimmed.
        /// </summary>
        public string UpdateKYCCheckDetails(common.Cliole loLdcommon, Int32 tnAngleselection, string tcFormcode, string tcPannumber, string tcBirthdate, string tcIsUSCitizen, string tcIsKRAVerified, string tcKraresponse, string tcMobileFamily, string tcEmailFamily, string tcConsentforEsign, string tcConsentline, string tcMobileFamilypername, string tcEmailFamilypername, string tcCityofbirth, string tcAuthforInterExch, string tcEconfirmation, string tcAuthforFundSecurities, string tcOCRdone)
        {
            string lcSql = string.Empty, lcDocname = string.Empty;
            // Declared outside the try block so that the catch block can roll it back. It stays
            // null until BeginTransaction runs, so a failure before that point skips the rollback.
            OracleTransaction loOratran = null;
            // This return and the next one come before the try block, so the finally block does
            // not dispose the connection or adapter on these paths.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Database connection failed";
                return null;
            }
            // Only a 32-bit process on a 64-bit OS is rejected. On a 32-bit OS this check is
            // skipped entirely.
            if (Environment.Is64BitOperatingSystem == true)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loLdcommon.gcErrormessage = "Policy Upload can be done through 64 Bit System Only !";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    return null;
                }
            }
            try
            {
                // Every failed check appends a '~'-prefixed message, so the caller gets all
                // problems at once instead of only the first.
                string lcsqlerrormessage = string.Empty;
                DataTable loTEMPTABLE = new DataTable();
                if (string.IsNullOrWhiteSpace(tcFormcode))
                {
                    lcsqlerrormessage += "~Mastercode Not Found ...";
                }
                else
                {
                    lcSql = "";
                    // gcFirmschema is joined straight onto the table name, so it must be either
                    // empty or end with the schema dot. Only rows with SUSPENDED='F' count, so a
                    // suspended code is reported as not existing.
                    lcSql = lcSql + "select FRMBSCCODE from " + loLdcommon.gcFirmschema + "smmaster where FRMBSCCODE=:FRMBSCCODE and SUSPENDED='F'";
                    // The adapter is stored on the shared common object, which is why the finally
                    // block disposes it and sets it to null.
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("FRMBSCCODE", OracleDbType.Varchar2).Value = tcFormcode;
                    loLdcommon.moDataadapter.Fill(loTEMPTABLE);
                    if (loTEMPTABLE.Rows.Count == 0)
                    {
                        lcsqlerrormessage += "~Mastercode does not Exists";
                    }
                }
                if (string.IsNullOrWhiteSpace(tcPannumber))
                {
                    lcsqlerrormessage += "~PAN number cannot be empty";
                }
                else
                {
                    // The pattern has no anchors, so any matching substring passes. For example,
                    // "ABCPE1234F" passes: three letters, P from the allowed set, one letter, four
                    // digits, one letter. "ABCXE1234F" fails because X is not in the
                    // fourth-position set, and lowercase input fails because every class is
                    // uppercase.
                    Regex regex = new Regex("[A-Z]{3}[PFABCHJLGNTK]{1}[A-Z]{1}[0-9]{4}[A-Z]{1}");
                    if (!regex.IsMatch(tcPannumber.Trim()))
                        lcsqlerrormessage += "~Pan number invalid";
                }
                // The birthdate is only checked for being non-blank. Its format is not checked,
                // and it is bound as a string.
                if (string.IsNullOrWhiteSpace(tcBirthdate))
                {
                    lcsqlerrormessage += "~Birthdate cannot be empty";
                }
                if (!string.IsNullOrWhiteSpace(tcEmailFamily))
                {
                    // The chained ifs act as a single AND, so the error is added only when the
                    // trimmed value is none of T, F, 1 or 0. For example, " 1 " trims to "1" and
                    // is accepted. A blank value skips the check.
                    if (tcEmailFamily.Trim() != "T") if (tcEmailFamily.Trim() != "F") if (tcEmailFamily.Trim() != "1") if (tcEmailFamily.Trim() != "0")
                                    lcsqlerrormessage += "~EmailfromFamily invalid";
                }
                if (!string.IsNullOrWhiteSpace(tcMobileFamily))
                {
                    if (tcMobileFamily.Trim() != "T") if (tcMobileFamily.Trim() != "F") if (tcMobileFamily.Trim() != "1") if (tcMobileFamily.Trim() != "0")
                                    lcsqlerrormessage += "~MobilefromFamily invalid";
                }
                if (!string.IsNullOrWhiteSpace(tcOCRdone))
                {
                    // Unlike the family flags, this Y/N check and the ones below compare without
                    // trimming and are case-sensitive. So " Y" and "y" are both rejected.
                    if (tcOCRdone != "Y") if (tcOCRdone != "N")
                            lcsqlerrormessage += "~OCR invalid";
                }
                if (!string.IsNullOrWhiteSpace(tcEmailFamily))
                {
                    // Only a trimmed "T" requires an owner name. A value of "1" passes the check
                    // above but does not require the name here.
                    if (tcEmailFamily.Trim() == "T")
                    {
                        if (string.IsNullOrWhiteSpace(tcEmailFamilypername))
                        {
                            lcsqlerrormessage += "~Email Name can not be empty if Email is from PERSON";
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(tcMobileFamily))
                {
                    if (tcMobileFamily.Trim() == "T")
                    {
                        if (string.IsNullOrWhiteSpace(tcMobileFamilypername))
                        {
                            lcsqlerrormessage += "~Mobile Name can not be empty if Mobile is from PERSON";
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(tcEconfirmation))
                {
                    if (tcEconfirmation != "Y") if (tcEconfirmation != "N")
                            lcsqlerrormessage += "~Econfirmation invalid";
                }
                if (!string.IsNullOrWhiteSpace(tcAuthforInterExch))
                {
                    if (tcAuthforInterExch != "Y") if (tcAuthforInterExch != "N")
                            lcsqlerrormessage += "~AuthforInterExch invalid";
                }
                if (!string.IsNullOrWhiteSpace(tcAuthforFundSecurities))
                {
                    if (tcAuthforFundSecurities != "Y") if (tcAuthforFundSecurities != "N")
                            lcsqlerrormessage += "~AuthforFundSecurities invalid";
                }
                // The leading '~' is stripped before the prefix is added. For example, "~PAN
                // number cannot be empty~Birthdate cannot be empty" becomes "Application
                // validation error ~PAN number cannot be empty~Birthdate cannot be empty".
                if (!string.IsNullOrWhiteSpace(lcsqlerrormessage))
                {
                    loLdcommon.gcErrormessage = "Application validation error ~" + lcsqlerrormessage.TrimStart('~');
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                        loLdcommon.gcConn.Close();
                    if (loTEMPTABLE != null)
                    {
                        if (loTEMPTABLE.Rows != null) loTEMPTABLE.Rows.Clear();
                        loTEMPTABLE.Dispose();
                    }
                    loTEMPTABLE = null;
                    return null;
                }
                // Both statements run on this one command, which is enlisted in the transaction,
                // so they commit or roll back together.
                OracleCommand cmd = loLdcommon.gcConn.CreateCommand();
                loOratran = loLdcommon.gcConn.BeginTransaction();
                cmd.Transaction = loOratran;
                // Added before the branch, so FRMBSCCODE is bound whatever text lcSql holds when
                // the command runs.
                cmd.Parameters.Add("FRMBSCCODE", OracleDbType.Varchar2).Value = tcFormcode;
                if (tnAngleselection == 2)
                {
                    lcSql = "";
                    // USING selects the form code from DUAL so that the MERGE can test whether an
                    // smmaster row with that code already exists. WHEN MATCHED updates the sixteen
                    // KYC columns in place.
                    lcSql = lcSql + " MERGE INTO " + loLdcommon.gcFirmschema + @"smmaster a
                                    USING
                                    ( ";
                    lcSql = lcSql + "SELECT :FRMBSCCODE as NFRMBSCCODE";
                    lcSql = lcSql + " FROM DUAL) b ON ";
                    lcSql += " (a.FRMBSCCODE = b.NFRMBSCCODE) ";
                    lcSql += " WHEN MATCHED THEN ";
                    lcSql += " UPDATE set ";
                    lcSql = lcSql + "DOB= :DOB,";
                    lcSql = lcSql + " KYC_PANNO=:KYC_PANNO,";
                    lcSql = lcSql + "KYC_US_CITIZEN=:KYC_US_CITIZEN,";
                    lcSql = lcSql + "KYC_KRA_VERIFIED=:KYC_KRA_VERIFIED";
                    lcSql = lcSql + ",KYC_KRARESPONSE=:KYC_KRARESPONSE";
                    lcSql = lcSql + ",MOBILE_FROM_FAMILY=:MOBILE_FROM_FAMILY";
                    lcSql = lcSql + ",EMAIL_FROM_FAMILY=:EMAIL_FROM_FAMILY";
                    lcSql = lcSql + ",ESIGN_ACK_YES=:ESIGN_ACK_YES";
                    lcSql = lcSql + ",NAME_ON_LINE=:NAME_ON_LINE";
                    lcSql = lcSql + ",MOB_OWNERSHIP_NAME=:MOB_OWNERSHIP_NAME";
                    lcSql = lcSql + ",EMAIL_OWNERSHIP_NAME=:EMAIL_OWNERSHIP_NAME";
                    lcSql = lcSql + ",CITY_OF_BIRTH=:CITY_OF_BIRTH";
                    lcSql = lcSql + ",GLOBALEX_AUTH_YN=:GLOBALEX_AUTH_YN";
                    lcSql = lcSql + ",ECON_CONFIRMATION=:ECON_CONFIRMATION";
                    lcSql = lcSql + ",FUND_SECURITIES_AUTH_YN=:FUND_SECURITIES_AUTH_YN";
                    lcSql = lcSql + ",OCRDONE=:OCRDONE ";
                    lcSql += @"                            
                        WHEN NOT MATCHED THEN 
                         INSERT (  
                            A.DOB,   
                            A.KYC_PANNO,   
                            A.KYC_US_CITIZEN,  
                            A.KYC_KRA_VERIFIED,  
                            A.KYC_KRARESPONSE,
                            A.MOBILE_FROM_FAMILY,
                            A.EMAIL_FROM_FAMILY,
                            A.ESIGN_ACK_YES,
                            A.NAME_ON_LINE,   
                            A.MOB_OWNERSHIP_NAME, 
                            A.EMAIL_OWNERSHIP_NAME,
                            A.CITY_OF_BIRTH,
                            A.GLOBALEX_AUTH_YN,
                            A.ECON_CONFIRMATION,
                            A.FUND_SECURITIES_AUTH_YN,
                            A.OCRDONE
                          )  
                        values (";
                    lcSql = lcSql + ":DOB,:KYC_PANNO,:KYC_US_CITIZEN,:KYC_KRA_VERIFIED,:KYC_KRARESPONSE,:MOBILE_FROM_FAMILY,:EMAIL_FROM_FAMILY,:ESIGN_ACK_YES,:NAME_ON_LINE,:MOB_OWNERSHIP_NAME,:EMAIL_OWNERSHIP_NAME,:CITY_OF_BIRTH,:GLOBALEX_AUTH_YN,:ECON_CONFIRMATION,:FUND_SECURITIES_AUTH_YN,:OCRDONE) ";
                    // The (object) cast lets ?? replace a null string with DBNull.Value.
                    // Validation has already rejected a blank PAN or birthdate, so those two
                    // values are never null here.
                    cmd.Parameters.Add("DOB", OracleDbType.Varchar2).Value = (object)tcBirthdate ?? DBNull.Value;
                    cmd.Parameters.Add("KYC_PANNO", OracleDbType.Varchar2).Value = (object)tcPannumber ?? DBNull.Value;
                    cmd.Parameters.Add("KYC_US_CITIZEN", OracleDbType.Varchar2).Value = (object)tcIsUSCitizen ?? DBNull.Value;
                    cmd.Parameters.Add("KYC_KRA_VERIFIED", OracleDbType.Varchar2).Value = (object)tcIsKRAVerified ?? DBNull.Value;
                    cmd.Parameters.Add("KYC_KRARESPONSE", OracleDbType.Varchar2).Value = (object)tcKraresponse ?? DBNull.Value;
                    cmd.Parameters.Add("MOBILE_FROM_FAMILY", OracleDbType.Varchar2).Value = (object)tcMobileFamily ?? DBNull.Value;
                    cmd.Parameters.Add("EMAIL_FROM_FAMILY", OracleDbType.Varchar2).Value = (object)tcEmailFamily ?? DBNull.Value;
                    cmd.Parameters.Add("ESIGN_ACK_YES", OracleDbType.Varchar2).Value = (object)tcConsentforEsign ?? DBNull.Value;
                    cmd.Parameters.Add("NAME_ON_LINE", OracleDbType.Varchar2).Value = (object)tcConsentline ?? DBNull.Value;
                    cmd.Parameters.Add("MOB_OWNERSHIP_NAME", OracleDbType.Varchar2).Value = (object)tcMobileFamilypername ?? DBNull.Value;
                    cmd.Parameters.Add("EMAIL_OWNERSHIP_NAME", OracleDbType.Varchar2).Value = (object)tcEmailFamilypername ?? DBNull.Value;
                    cmd.Parameters.Add("CITY_OF_BIRTH", OracleDbType.Varchar2).Value = (object)tcCityofbirth ?? DBNull.Value;
                    cmd.Parameters.Add("GLOBALEX_AUTH_YN", OracleDbType.Varchar2).Value = (object)tcAuthforInterExch ?? DBNull.Value;
                    cmd.Parameters.Add("ECON_CONFIRMATION", OracleDbType.Varchar2).Value = (object)tcEconfirmation ?? DBNull.Value;
                    cmd.Parameters.Add("FUND_SECURITIES_AUTH_YN", OracleDbType.Varchar2).Value = (object)tcAuthforFundSecurities ?? DBNull.Value;
                    cmd.Parameters.Add("OCRDONE", OracleDbType.Varchar2).Value = (object)tcOCRdone ?? DBNull.Value;
                }
                cmd.CommandText = lcSql;
                cmd.CommandType = CommandType.Text;
                // Binding by name lets each placeholder such as :DOB fill both its UPDATE and
                // INSERT occurrences from one parameter. Positional binding would need a separate
                // parameter for each occurrence.
                cmd.BindByName = true;
                // A zero ArrayBindCount makes this a single execution with scalar values rather
                // than an array-bound batch.
                cmd.ArrayBindCount = 0;
                cmd.ExecuteNonQuery();
                // NVL defaults the country code to '91' when BSECKYC holds null. The EXISTS guard
                // leaves the row untouched when no BSECKYC row exists; without it, the subquery
                // would set all three columns to null.
                lcSql = @" Update " + loLdcommon.gcFirmschema + @"smmaster a set (FirstApplicant_State_Code,FirstApplicant_State_Desc,FirstApplicant_COUNTRYCODE)=
                                 (select B.KYC_STATECODE,B.KYC_STATENAME,NVL(B.KYC_COUNTRYCODE,'91') from UTILITY.BSECKYC B where B.FRMBSCCODE=A.FRMBSCCODE)
                                where A.Frmbsccode =:FRMBSCCODE and exists (select 1 from UTILITY.BSECKYC B where B.FRMBSCCODE=A.FRMBSCCODE)";
                // Clearing removes the MERGE parameters left on the shared command, and FRMBSCCODE
                // is then added again for this statement.
                cmd.Parameters.Clear();
                cmd.Parameters.Add("FRMBSCCODE", OracleDbType.Varchar2).Value = tcFormcode;
                cmd.CommandText = lcSql;
                cmd.CommandType = CommandType.Text;
                cmd.BindByName = true;
                cmd.ArrayBindCount = 0;
                int result = cmd.ExecuteNonQuery();
                // The commit runs only after both statements succeed. An exception from either one
                // goes to the catch block, which rolls back both.
                loOratran.Commit();
                // This cleanup repeats on the success path what the validation-failure path does.
                // The connection is closed here, and the finally block then disposes it.
                if (loTEMPTABLE != null)
                {
                    if (loTEMPTABLE.Rows != null) loTEMPTABLE.Rows.Clear();
                    loTEMPTABLE.Dispose();
                }
                loTEMPTABLE = null;
                if (loOratran != null)
                {
                    loOratran.Dispose();
                    loOratran = null;
                }
                if (cmd != null)
                {
                    if (cmd.Parameters != null)
                        cmd.Parameters.Clear();
                    cmd.Dispose();
                    cmd = null;
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();
                return "Saved...";
            }
            catch (Exception loEx)
            {
                // tnLineno stays 0 unless the stack trace ends in ':ln' followed by digits. Only
                // then is a number cut from a fixed offset after the first ':ln'.
                int tnLineno = 0;
                if (Regex.IsMatch(loEx.StackTrace, @":ln\s*(\d+)$"))
                {
                    if (Regex.Match(loEx.StackTrace, @":ln\s*(\d+)$").Index > 0)
                        tnLineno = Convert.ToInt32(loEx.StackTrace.Substring(loEx.StackTrace.IndexOf(":ln", 0) + 6));
                }
                // Exceptions raised before BeginTransaction, such as during the existence-check
                // Fill, leave loOratran null, so there is nothing to roll back.
                if (loOratran != null)
                    loOratran.Rollback();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                    loLdcommon.gcConn.Close();
                // The message uses the same "Application validation error ~" prefix as validation
                // failures, followed by the exception text, the method name and the line number,
                // separated by '~'. It is then logged with the firm number.
                loLdcommon.gcErrormessage = "Application validation error ~ " + loEx.Message + "~Module Name: " + MethodBase.GetCurrentMethod().Name + "~line No" + tnLineno.ToString();
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loEx.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return null;
            }
            finally
            {
                // This block runs after every return inside the try block, including validation
                // failures and the catch block. It disposes and nulls both shared objects, so the
                // common object's connection cannot be reused afterwards.
                if (loLdcommon.moDataadapter != null)
                {
                    loLdcommon.moDataadapter.Dispose();
                    loLdcommon.moDataadapter = null;
                }
                if (loLdcommon.gcConn != null)
                {
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;
                }
            }
        }
    }
    #endregion Common For Newekyc
}
