using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Reflection; 
using Chilkat;
using Oracle.ManagedDataAccess;
using Oracle;
using Oracle.ManagedDataAccess.Client;

using System.Diagnostics;
using System.Security.Cryptography;
using System.Security;
using clientlevel;
using System.Text.RegularExpressions;
using System.Security.Authentication;
using System.Net.Security;
using System.Web;
using System.Drawing.Printing;
using System.Net.Http;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL;
using System.Web.Script.Serialization;
namespace NewEkyc
{
    public partial class EkycData : BllDisposable
    {
        //**NEW EKYC DEVELOPMENT**
        /*
    LOGIC FOR VALIDATION :
    1. FOR CHECKING THE EMAIL OR MOBILE CODE EXISTANCE
    2. DYNAMIC QUERY IS EXECUTING BASED ON THE FAMILY i.e 
            #CURRENT = RETURN ERROR IF RECORD FOUND
            #ACTIVE = SELECT 1 RECORD
            #INACTIVE = SELECT 2 RECORD */

        public bool ValidateEmailMobileFamily(Cliole loLdcommon,
            int tnAngleselection,
            string tcFormcode,
            string tcPannumber,
            string tcEmailMobileFlag,
            string tcEmailMobiledata,
            string tcFamily,
            bool tlCalledfromccm = false,
            bool lbshowError = true)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return false;
            }
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess && !tlCalledfromccm)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return false;
                }
            }
            
            var lcSql = string.Empty;
            var lbStatus = true;
            string lcEmailmobileFlag = (tcEmailMobileFlag == "M") ? "MOBILE" : "EMAIL";
            var ldt_Dataset = new DataTable();
            var loParameters = new List<OracleParameter>();
            try
            {
                if(tnAngleselection == 2)   //FROM CLIENT LEVEL
                {
                    if (tcEmailMobileFlag == "M") /*MOBILE FLAG*/
                    {
                        lcSql = "SELECT                                              ";
                        lcSql += " EMAIL_MOBILE_FLAG,                                 ";
                        lcSql += " EMAIL_MOBILE_CODE,                                 ";
                        lcSql += " AND_STATUS,                                        ";
                        lcSql += " PAN                                                ";
                        lcSql += " FROM WKEKYC_M                                      ";
                        if (!string.IsNullOrWhiteSpace(tcPannumber))
                        {/*PAN VALIDATIONS ARE TO VALIDATE IN CURRENT WORKFLOW*/
                            lcSql += " WHERE trim(PAN)  = :pan";
                            lcSql += " AND trim(EMAIL_MOBILE_CODE)  = :emailmobile";
                            lcSql += " AND N_STATUS = :family";
                            loParameters.Add(new OracleParameter("pan", tcPannumber));
                        }
                        else
                        {
                            lcSql += " WHERE trim(EMAIL_MOBILE_CODE)  = :emailmobile";
                            lcSql += " AND N_STATUS = :family";
                        }
                        loParameters.Add(new OracleParameter("emailmobile", tcEmailMobiledata ?? string.Empty));
                        loParameters.Add(new OracleParameter("family", tcFamily.ToUpper().Trim()));
                    }
                    else if (tcEmailMobileFlag == "E") /*EMAIL FLAG*/
                    {
                        lcSql = "SELECT                                              ";
                        lcSql += " EMAIL_MOBILE_FLAG,                                 ";
                        lcSql += " EMAIL_MOBILE_CODE,                                 ";
                        lcSql += " AND_STATUS,                                        ";
                        lcSql += " PAN                                                ";
                        lcSql += " FROM WKEKYC_M                                      ";
                        if (!string.IsNullOrWhiteSpace(tcPannumber))
                        {/*PAN VALIDATIONS ARE TO VALIDATE IN CURRENT WORKFLOW*/
                            lcSql += " WHERE trim(PAN) = :pan";
                            lcSql += " AND trim(EMAIL_MOBILE_CODE)  = :emailmobile";
                            lcSql += " AND N_STATUS = :family";
                            loParameters.Add(new OracleParameter("pan", tcPannumber));
                        }
                        else
                        {
                            lcSql += " WHERE trim(EMAIL_MOBILE_CODE)  = :emailmobile";
                            lcSql += " AND N_STATUS = :family";
                        }
                        loParameters.Add(new OracleParameter("emailmobile", tcEmailMobiledata ?? string.Empty));
                        loParameters.Add(new OracleParameter("family", tcFamily.ToUpper().Trim()));

                    }
                }
                else if (tnAngleselection == 1)   //FROM FIRM LEVEL
                {
                    if (tcEmailMobileFlag == "M") /*MOBILE FLAG*/
                        {
                        lcSql = "DECLARE";
                        lcSql += " lcReturnResult varchar2(10000);"; //for storing the result
                        lcSql += " lcFormCode varchar2(50);";//out variable
                        lcSql += " lcRejectionResult varchar2(2500);";
                        lcSql += "BEGIN";
                        lcSql += " CUSTOMFIRMPRODUCT.USP_UPLOAD_EKYCDOCUMENYT_NEW(";
                        lcSql += ":firm,";
                        loParameters.Add(new OracleParameter("firm", loLdcommon.gcFirmnumber));
                        if (!string.IsNullOrWhiteSpace(tcPannumber))
                        {
                            lcSql += ":pan,";
                            loParameters.Add(new OracleParameter("pan", tcPannumber.PadRight(20, ' ')));
                        }
                        lcSql += ":emailmobile,";
                        loParameters.Add(new OracleParameter("emailmobile", tcEmailMobiledata.PadRight(18, ' ')));
                        lcSql += ":family);";
                        loParameters.Add(new OracleParameter("family", tcFamily.ToUpper().Trim()));
                        lcSql += "END;";
                    }
                    else if (tcEmailMobileFlag == "E") /*EMAIL FLAG*/
                        {
                        lcSql = "DECLARE";
                        lcSql += " lcReturnResult varchar2(10000);"; //for storing the result
                        lcSql += " lcFormCode varchar2(50);";//out variable
                        lcSql += " lcRejectionResult varchar2(2500);";
                        lcSql += "BEGIN";
                        lcSql += " CUSTOMFIRMPRODUCT.USP_UPLOAD_EKYCDOCUMENYT_NEW(";
                        lcSql += ":firm,";
                        loParameters.Add(new OracleParameter("firm", loLdcommon.gcFirmnumber));
                        if (!string.IsNullOrWhiteSpace(tcPannumber))
                        {
                            lcSql += ":pan,";
                            loParameters.Add(new OracleParameter("pan", tcPannumber.PadRight(20, ' ')));
                        }
                        lcSql += ":emailmobile,";
                        loParameters.Add(new OracleParameter("emailmobile", tcEmailMobiledata ?? string.Empty));
                        lcSql += ":family);";
                        loParameters.Add(new OracleParameter("family", tcFamily.ToUpper().Trim()));
                        lcSql += "END;";
                    }
                }
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                loLdcommon.moDataadapter.SelectCommand.Parameters.AddRange(loParameters.ToArray());
                loLdcommon.moDataadapter.Fill(ldt_Dataset);
                if (ldt_Dataset.Rows.Count > 0)
                {
                    int ln_Counter = ldt_Dataset.Rows.Count;//check the mail existing where like 
                    switch (tcFamily.ToUpper().Trim())
                    {
                        case "CURRENT":
                            if (ln_Counter > 0)
                            {
                                lbStatus = false;
                            }
                            break;
                        case "ACTIVE":
                            if (ln_Counter >= 1)
                            {
                                lbStatus = false;
                            }
                            break;
                        case "INACTIVE":
                            if (ln_Counter >= 2)
                            {
                                lbStatus = false;
                            }
                            break;
                    }
                    if (lbStatus)
                    {
                        loLdcommon.gcErrormessage = "RECORD FOUND WITH KEY DETAILS:-" + ldt_Dataset.Rows.Count.ToString();
                    }
                    else
                    {
                        loLdcommon.gcErrormessage = "NO RECORD FOUND FOR " + lcEmailmobileFlag + " AFTER FAMILY SELCTION FROM WKEKYC_Y PLEASE UPLOAD A NEW DOCUMENT";
                    }
                }
                if (lbshowError && loLdcommon.gcConn.State == ConnectionState.Open)//default otherwise error is there
                {
                    loLdcommon.gcConn.Close();
                }

                ldt_Dataset?.Rows?.Clear();
                ldt_Dataset?.Dispose();
                ldt_Dataset = null;

                return lbStatus;
            }
            catch (Exception tnEx)
            {
                int ln_Linenumber = 0;
                if (Regex.IsMatch(tnEx.StackTrace, @":line \d+$"))
                {
                    if (Regex.Match(tnEx.StackTrace, @":line \d+$").Index > 0)
                    {
                        ln_Linenumber = Convert.ToInt32(Regex.Match(tnEx.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "ERROR ON MODULE :" + tnEx.Message + Environment.NewLine + "Method Name :" + MethodBase.GetCurrentMethod().Name + ".And Error Happened in Line no." + ln_Linenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)//default otherwise error is there
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, tnEx.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSql);
                return false;
            }
            finally
            {
                if (lbshowError)
                {
                    loLdcommon.moDataadapter.Dispose();
                    loLdcommon.moDataadapter = null;
                    loLdcommon.gcConn.Dispose();
                    loLdcommon.gcConn = null;

                }
            }
        }

        //DESCRIPTION: UPDATE THE WKEKYC_Y WHERE KEY CONTAINS (FORMCODE,SLNO) FROM WKEKYC_Y
        public string UpdateRejectionDetails(Cliole loLdcommon,
            int tnAngleselection,
            string tcFormcode,
            string tcRejectiondet,
            bool tbCalledfromccm)        
        {
            var lcSql = string.Empty;
            OracleTransaction loTransaction = null;
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess && !tbCalledfromccm)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }
            try
            {
                string lcErrmsg = string.Empty;
                var ldtDtDetails = new DataTable();

                if (string.IsNullOrWhiteSpace(tcFormcode))
                {
                    lcErrmsg += "FormCode should be compulosry while updating the jQuery ";
                }
                else
                {
                    lcSql = "SELECT * FROM WKEKYC_Y WHERE SUBSTR(TRIM(SLNO),1,7) = :formcode";
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("formcode", tcFormcode);
                    int counter = loLdcommon.moDataadapter.Fill(ldtDtDetails);
                    if (ldtDtDetails.Rows.Count == 0)
                    {
                        lcErrmsg += "No Record Found for update with key";
                    }
                }

                if (!string.IsNullOrWhiteSpace(lcErrmsg))
                {
                    loLdcommon.gcErrormessage = "Error Message Happened: " + lcErrmsg.TrimStart('~');
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }                    
                    loTransaction?.Dispose();
                    loTransaction = null;
                    ldtDtDetails?.Rows?.Clear();
                    ldtDtDetails?.Dispose();
                    ldtDtDetails = null;
                    return null;
                }
                OracleCommand loCmd = loLdcommon.gcConn.CreateCommand();
                loTransaction = loLdcommon.gcConn.BeginTransaction();
                loCmd.Transaction = loTransaction;

                List<int> lnArrSL_Number = new List<int>();
                List<string> lcArrTableName = new List<string>();
                List<string> lcArrRejectCodes = new List<string>();
                List<string> lcArrFormCode = new List<string>();
                string[] separator = tcRejectiondet.Split('|');//final separator                
                if (separator.Length > 0)
                {
                    for (int ln = 0; ln <= separator.Length - 1; ln++)
                    {
                        if (!string.IsNullOrWhiteSpace(separator[ln]))
                        {
                            lnArrSL_Number.Clear();
                            lcArrTableName.Clear();
                            lcArrRejectCodes.Clear();
                            lcArrFormCode.Clear();
                            string[] sub_data = separator[ln].Split('~');
                            if (sub_data.Length > 0)
                            {
                                lnArrSL_Number.Add(Convert.ToInt32(sub_data[0]));//~1                                
                                lcArrTableName.Add(sub_data[1]);
                                lcArrRejectCodes.Add(sub_data[2]);//~4233
                                lcArrFormCode.Add(tcFormcode);//~100111
                            }
                            
                            if (lcArrTableName[0] != "WKMAILDET_M")//since the call is same with both email and mobile
                            {
                                if (lcArrTableName[0] != "WKMAILDET_E")
                                {
                                    lcErrmsg += "Table Name should not be anything else other thatn WKMAILDET_E and WKMAILDET_M";
                                }
                            }
                            if (!string.IsNullOrWhiteSpace(lcErrmsg))
                            {
                                loLdcommon.gcErrormessage = "Error Message Happened: " + lcErrmsg;
                                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                                return null;
                            }

                            if (tnAngleselection == 2)
                            {
                                lcSql = "UPDATE WKEKYC_Y                                              ";
                                lcSql += " SET SCRUTINY = 'REJECTED',                                 ";
                                lcSql += " SCRUTINY_DATE = SYSDATE,                                   ";                                
                                lcSql += " NEW_SCRUTINY_REMARKS=NEW_SCRUTINY_REMARKS || USER_SCRUTINY_REMARKS,";
                                lcSql += " USER_SCRUTINY_REMARKS = NULL                               ";
                                lcSql += " WHERE SL_NUMBER = : v1                                     ";//1                                
                                lcSql += " AND TABLE_NAME = : v2                                      ";//2
                                lcSql += " AND REJECTION_CODES = : v3                                 ";//3
                                lcSql += " AND SUBSTR(TRIM(SLNO),1,7)||SUBSTR(TRIM(SLNO),8,7) = : v4  ";//4
                            }
                            loCmd.CommandText = lcSql;
                            loCmd.CommandType = CommandType.Text;
                            loCmd.BindByName = true;
                            loCmd.ArrayBindCount = 1;//each array consists of only one data set, how many sets does it have
                            
                            
                            loCmd.Parameters.Clear();
                            loCmd.Parameters.Add("v4", lcArrFormCode.ToArray());//4
                            loCmd.Parameters.Add("v1", lnArrSL_Number.ToArray());//1                            
                            loCmd.Parameters.Add("v2", lcArrTableName.ToArray());//2                                                                                                                                                                                  
                            loCmd.Parameters.Add("v3", lcArrRejectCodes.ToArray());//3
                            int value = loCmd.ExecuteNonQuery();//same like data adapter
                        }
                    }
                }
                //update WKEKYC_Y for updation in required field
                lcSql = "UPDATE WKEKYC_Y                                                     ";
                lcSql += " SET REVIEWEDBY = ': v1',                                         ";
                lcSql += " STATUS = '" + "KYC REJECTED" + "',                               ";
                lcSql += " DSCR_REMARKS ='" + "CLIENT REJECTED"+ "',                        ";
                lcSql += " SCRUTINY = 'REJECTED',                                           ";
                lcSql += " SCRUTINY_DATE = SYSDATE                                          ";//this field to be showns
                lcSql += " WHERE SUBSTR(TRIM(SLNO),1,7) = : v4                              ";

                loCmd.CommandText = lcSql;
                loCmd.CommandType = CommandType.Text;
                loCmd.BindByName = true;
                loCmd.ArrayBindCount = 1;//each array consists of only one data set, how many sets does it have
                loCmd.Parameters.Clear();

                loCmd.Parameters.Add("v4", lcArrFormCode.ToArray());                                                                                                                                                                                  
                loCmd.ExecuteNonQuery();//exectute the code                             
                loTransaction.Commit();//commit the transaction
                
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                loTransaction?.Dispose();
                loTransaction = null;

                loCmd?.Parameters?.Clear();
                loCmd?.Dispose();
                loCmd = null;

                ldtDtDetails?.Rows?.Clear();
                ldtDtDetails?.Dispose();
                ldtDtDetails = null;
                return "RECORD FOUND WITH KEY DETAILS:-";
            }
            catch (Exception ex)
            {
                int ln_Linenumber = 0;
                if (Regex.IsMatch(ex.StackTrace, @":line \d+$"))
                {
                    if (Regex.Match(ex.StackTrace, @":line \d+$").Index > 0)
                    {
                        ln_Linenumber = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                if (loTransaction != null)
                {
                    loTransaction.Rollback();
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.gcErrormessage = "Error Message Happened: " + ex.Message + ".And Method Name is " + MethodBase.GetCurrentMethod().Name + ".And Error Happened in Line no." + ln_Linenumber.ToString();
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "WKEKYC_M");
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
    }
}
