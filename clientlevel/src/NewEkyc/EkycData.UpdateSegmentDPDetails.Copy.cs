/*
 * Validates the segment, DP and scheme choices for an EKYC form that already exists. When the
 * angle selection is 2, it inserts one segment/DP row and one history row per supplied DP, then
 * sets the form's status flag to '5'. All writes share a single Oracle transaction. Validation
 * messages are collected in lcWhere and reported together as "01~..." in
 * loLdcommon.gcErrormessage, with a null return. Success returns "00~Update Successfully". Once
 * the try block is entered, the finally block disposes the caller's connection and data adapter
 * and sets both to null, so a fresh connection is needed for any later call.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

using oracleconnection;


using Oracle.ManagedDataAccess.Client;
using System.Text.RegularExpressions;
using System.Runtime.Remoting.Contexts;
using Microsoft.VisualBasic;
using System.Security.Principal;
using System.Data.SqlClient;
using System.Web;
using System.Diagnostics.Eventing.Reader;
using BLL;
using System.Dynamic;







namespace NewEkyc

{
    public partial class EkycData: BllDisposable

    {

        /// <summary>
        /// Requires loLdcommon.gcConn to be open already, because the method never opens it. Y/N
        /// flags are compared case-sensitively against "Y" and "N", so null, blank or lowercase
        /// values fail validation.
        /// </summary>
        public string UpdateSegmentDPDetails(clientlevel.Cliole loLdcommon, int tnAngleselection, string tcFormcode, string tcIntroducercode, string tcEquityFlag, string tcCommodityFlag, string tcCurrencyFlag, string tcFutureoptionflag, string tcMutualfundflag, string tcExistingdpflag, string tcDPdetails, string tcNewdpopenflag, string tcSelectdp, string tcPoaflag, string tcBrokerageScheme, string tcNSCCLFlag, string tcICCLFlag)

        {
            // Declared outside the try block so the catch can pass the last SQL text that was
            // built to the error log.
            string lcSqlStatement = "";

            // Kept outside the try block so the catch can roll back a transaction that was started
            // before the failure.
            OracleTransaction loTrn = null;
            // This early return comes before the try block, so the finally block does not run and
            // the connection is left untouched.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "01~INVALID CONNECTION OBJECT~gcConn.State != 1";
                return null;
            }
            // A 32-bit process on a 64-bit OS is refused. The connection is closed here but not
            // disposed, because this path also skips the finally block.
            if (Environment.Is64BitOperatingSystem == true)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loLdcommon.gcErrormessage = "01~Run this as a 64 Bit Process  &  x86 should be Off in Project properties Tab ";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }
            try
            {
                // Collects every validation message as a ';'-terminated fragment, so several
                // problems can be reported in one error string.
                string lcWhere = string.Empty;

                DataTable loDatatable = new DataTable();
                // The form code must match a row in EKYC_SECONDARY_DETAILS, after trimming the
                // column, before any other input is checked.
                if (string.IsNullOrWhiteSpace(tcFormcode))
                {
                    lcWhere = lcWhere + "Please enter valid tax status;";
                }
                else
                {
                    lcSqlStatement = "select Form_Status from EKYC_SECONDARY_DETAILS where  trim(form_code) = :FORM_CODE";
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlStatement, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("FORM_CODE", OracleDbType.Varchar2).Value = tcFormcode;
                    loLdcommon.moDataadapter.Fill(loDatatable);
                    if (loDatatable.Rows.Count == 0)
                    {
                        lcWhere = lcWhere + "No record found in New EKYC Secondary Details;";
                    }
                }
                // First gate: if the form is missing, the method returns before the flag checks,
                // so only the form-related message is reported. The finally block still disposes
                // the connection.
                if (!string.IsNullOrWhiteSpace(lcWhere))
                {
                    loLdcommon.gcErrormessage = "01~" + lcWhere.TrimStart('~') + "";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loDatatable?.Dispose();
                    loDatatable = null;
                    return null;
                }


               
                string lcSegment = string.Empty;
                // Each flag check adds a message only when the value is neither "Y" nor "N".
                if (tcEquityFlag != "Y")
                {
                    if (tcEquityFlag != "N")
                    {
                        lcWhere = lcWhere + "Please pass Y or N  for equity;";
                    }
                }
                if (tcCommodityFlag != "Y")
                {
                    if (tcCommodityFlag != "N")
                    {
                        lcWhere = lcWhere + "Please pass Y or N  for commodity;";
                    }
                }
                if (tcICCLFlag != "Y")
                {
                    if (tcICCLFlag != "N")
                    {
                        lcWhere = lcWhere + "Please pass Y or N  for icclflag;";
                    }
                }
                
                // Same Y/N rule as the other flags, written as a single combined condition.
                if (tcNSCCLFlag != "Y" && tcNSCCLFlag != "N")
                {
                    lcWhere = lcWhere + "Please pass Y or N  for nsccl flag;";
                }
               
                // Rejects the request when equity, commodity, ICCL and NSCCL are all "N".
                // Currency, futures/options and mutual fund flags do not count toward this "at
                // least one segment" rule.
                if (tcEquityFlag == "N")
                {
                    if (tcCommodityFlag == "N")
                    {
                        if (tcICCLFlag == "N")
                        {
                            if (tcNSCCLFlag == "N")
                            {
                                lcWhere = lcWhere + "Atleast one segment should be YES either equity / commodity / nsccl/ iccl;";
                            }
                        }
                    }
                }
                if (tcCurrencyFlag != "Y")
                {
                    if (tcCurrencyFlag != "N")
                    {
                        lcWhere = lcWhere + "Please pass Y or N  for currency;";
                    }
                }
                if (tcFutureoptionflag != "Y")
                {
                    if (tcFutureoptionflag != "N")
                    {
                        lcWhere = lcWhere + "Please pass Y or N  for future option;";
                    }
                }
                if (tcMutualfundflag != "Y")
                {
                    if (tcMutualfundflag != "N")
                    {
                        lcWhere = lcWhere + "Please pass Y or N  for mutual fund;";
                    }
                }
                if (tcExistingdpflag != "Y")
                {
                    if (tcExistingdpflag != "N")
                    {
                        lcWhere = lcWhere + "Please pass Y or N  for existing dp;";
                    }
                }
                // An existing DP needs DP details, because those details are parsed into history
                // rows after the main insert.
                if (tcExistingdpflag == "Y")
                {
                    if (string.IsNullOrWhiteSpace(tcDPdetails))
                    {
                        lcWhere = lcWhere + "Please pass dp details;";
                    }
                }
                if (tcNewdpopenflag != "Y")
                {
                    if (tcNewdpopenflag != "N")
                    {
                        lcWhere = lcWhere + "Please pass Y or N  for NEW DP OPEN;";
                    }
                }
                
                if (tcPoaflag != "Y")
                {
                    if (tcPoaflag != "N")
                    {
                        lcWhere = lcWhere + "Please pass Y or N  for POA;";
                    }
                }
                // The accepted values are blank, "CB" and "NF". Any other non-blank value adds a
                // message.
                if (!string.IsNullOrWhiteSpace(tcSelectdp) && tcSelectdp!= "CB")
                {
                    if (tcSelectdp != "NF")
                    {
                        lcWhere = lcWhere + "Please pass value should be CD or CB or NF;";
                    }
                }
                
                // For "CB", reads uploaded (UPLOAD_STATUS 'U') UCIC ID/PIN pairs from the current
                // table and the history table together. Only the first returned row is examined.
                if (tcSelectdp == "CB")
                {
                    loDatatable = new DataTable();
                    lcSqlStatement = "SELECT EKYC_CDSL_CB_UCIC_ID,EKYC_CDSL_CB_UCIC_PIN FROM EKYC_CDSL_CB_DETAILS WHERE FORM_CODE=:FORM_CODE";
                    lcSqlStatement = lcSqlStatement + " AND UPLOAD_STATUS='U'";
                    lcSqlStatement = lcSqlStatement + " UNION ALL SELECT CBCASA_CDSL_CB_UCIC_ID EKYC_CDSL_CB_UCIC_ID, ";
                    lcSqlStatement = lcSqlStatement + " CBCASA_CDSL_CB_UCIC_PIN EKYC_CDSL_CB_UCIC_PIN FROM EKYC_CDSL_CB_CASA_DETAILS_HIST WHERE FORM_CODE=:FORM_CODE";
                    lcSqlStatement = lcSqlStatement + " AND UPLOAD_STATUS='U'";
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlStatement, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("FORM_CODE", OracleDbType.Varchar2).Value = tcFormcode;
                    int lnExecutestatus = loLdcommon.moDataadapter.Fill(loDatatable);
                    if (loDatatable.Rows.Count > 0)
                    {
                        DataTable loDatatableIsinmaster = new DataTable();
                        // Exceptions from ValidateCdslPin are caught here and turned into a
                        // validation message, so the remaining checks still run.
                        try
                        {
                            // ValidateCdslPin is called only when the stored ID column reads "Y".
                            // Its result is read from gcErrormessage: any status other than "00"
                            // adds the message text after its first three characters.
                            if (Convert.ToString(loDatatable.Rows[0]["EKYC_CDSL_CB_UCIC_ID"]).ToUpper().Trim() == "Y")
                            {
                                loDatatableIsinmaster = ValidateCdslPin(loLdcommon, tnAngleselection, Convert.ToString(loDatatable.Rows[0]["EKYC_CDSL_CB_UCIC_ID"]).ToUpper().Trim(), Convert.ToString(loDatatable.Rows[0]["EKYC_CDSL_CB_UCIC_PIN"]).ToUpper().Trim(), Convert.ToString(loDatatable.Rows[0]["EKYC_CDSL_CB_UCIC_ID"]).ToUpper().Trim(), "CB-UCIC", "", false);
                                if (loLdcommon.gcErrormessage.Substring(0, 2) != "00")
                                {
                                    lcWhere = lcWhere + "UCIC CB-|" + loLdcommon.gcErrormessage.Substring(3);
                                }
                            }
                            // The first call's table is replaced and not used. Only gcErrormessage
                            // matters after each call.
                            loDatatableIsinmaster = new DataTable();
                            if (Convert.ToString(loDatatable.Rows[0]["EKYC_CDSL_CB_UCIC_PIN"]).ToUpper().Trim() == "Y")
                            {
                                // Same check driven by the PIN column, with the first two
                                // arguments swapped compared with the call above.
                                loDatatableIsinmaster = ValidateCdslPin(loLdcommon, tnAngleselection, Convert.ToString(loDatatable.Rows[0]["EKYC_CDSL_CB_UCIC_PIN"]).ToUpper().Trim(), Convert.ToString(loDatatable.Rows[0]["EKYC_CDSL_CB_UCIC_ID"]).ToUpper().Trim(), Convert.ToString(loDatatable.Rows[0]["EKYC_CDSL_CB_UCIC_ID"]).ToUpper().Trim(), "CB-UCIC", "", false);
                                if (loLdcommon.gcErrormessage.Substring(0, 2) != "00")
                                {
                                    lcWhere = lcWhere + "UCIC CB-|" + loLdcommon.gcErrormessage.Substring(3);
                                }
                            }
                        }
                        catch (Exception loEx)
                        {
                            lcWhere = lcWhere + "UCIC CB-|" + loEx.Message;
                        }
                        // The lookup table is released whether or not validation failed.
                        loDatatableIsinmaster?.Rows?.Clear();
                        loDatatableIsinmaster?.Dispose();
                        loDatatableIsinmaster = null;
                    }
                }
                if (!string.IsNullOrWhiteSpace(tcIntroducercode))
                {
                    loDatatable = new DataTable();
                    // A null result from getIntroducerMaster is treated as an unknown introducer.
                    // A non-null table is accepted without inspecting its rows.
                    loDatatable = getIntroducerMaster(loLdcommon, tcIntroducercode, false, false);
                    if (loDatatable == null)
                    {
                        lcWhere = lcWhere + "Invalid Introducer code;";
                    }
                }
                if (!string.IsNullOrWhiteSpace(tcBrokerageScheme))
                {
                    loDatatable = new DataTable();

                    // The scheme is valid if it equals a K21_XML_ID. Otherwise it is valid if the
                    // bound value falls between START_DATE and END_DATE of a row with a non-null
                    // START_DATE, in which case that row's OLD_K21_XML_ID is returned. Both
                    // variants are merged with UNION ALL.
                    lcSqlStatement = "WITH tmp AS";
                    lcSqlStatement = lcSqlStatement + " (SELECT K21_XML_ID FROM REFERENCE_TABLE_MASTER WHERE K21_XML_ID=:BROKERAGE_SCHEME UNION ALL";

                    lcSqlStatement = lcSqlStatement + " SELECT OLD_K21_XML_ID K21_XML_ID FROM REFERENCE_TABLE_MASTER ";
                    lcSqlStatement = lcSqlStatement + " WHERE START_DATE IS NOT NULL AND :BROKERAGE_SCHEME BETWEEN START_DATE AND END_DATE) ";

                    lcSqlStatement = lcSqlStatement + " SELECT * FROM tmp";

                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlStatement, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("BROKERAGE_SCHEME", OracleDbType.Varchar2).Value = tcBrokerageScheme;
                    int lnExecutestatus = loLdcommon.moDataadapter.Fill(loDatatable);
                    if (loDatatable == null || loDatatable.Rows.Count == 0)
                    {
                        lcWhere = lcWhere + "Invalid brokerage scheme;";
                    }
                }
                // Second gate: all flag, DP-choice, CB, introducer and scheme messages are
                // returned together. No write has happened yet, so nothing needs rolling back.
                if (!string.IsNullOrWhiteSpace(lcWhere))
                {
                    loLdcommon.gcErrormessage = "01~" + lcWhere.TrimStart('~') + "";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    loDatatable?.Dispose();
                    loDatatable = null;
                    return null;
                }
                DataTable loDatatable1 = new DataTable();
                // MIN without GROUP BY always yields one row. If no rows have a null
                // MODIFIED_DATE, the value is NULL, which Convert.ToString turns into an empty
                // string.
                lcSqlStatement = "SELECT MIN(FORM_CODE) FORM_CODE FROM EKYC_SEGMENT_DP_DETAILS WHERE MODIFIED_DATE IS NULL ";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSqlStatement, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(loDatatable1);
                if (loDatatable1.Rows.Count > 0)
                {
                    // The MULANGELOGIN value is filled only when equity or commodity is "Y".
                    // Otherwise lcSegment stays empty.
                    if (tcEquityFlag=="Y")
                    {
                        lcSegment = Convert.ToString(loDatatable1.Rows[0]["FORM_CODE"]);

                    }
                    else if(tcCommodityFlag == "Y")
                    {
                        lcSegment = Convert.ToString(loDatatable1.Rows[0]["FORM_CODE"]);

                    }
                }
                
                loDatatable1?.Dispose();
                loDatatable1 = null;
                // The command is bound to the transaction before any write, so the inserts and the
                // status update are committed together at the end or rolled back in the catch.
                OracleCommand loOdbc = loLdcommon.gcConn.CreateCommand();
                loTrn = loLdcommon.gcConn.BeginTransaction();
                loOdbc.Transaction = loTrn;


                // Only angle selection 2 builds the segment/DP insert. MODIFIED_DATE is set to
                // SYSDATE, and the introducer code is trimmed in SQL rather than in C#.
                if (tnAngleselection == 2)
                {
                    lcSqlStatement = "";
                    lcSqlStatement = lcSqlStatement + " INSERT INTO EKYC_SEGMENT_DP_DETAILS (FORM_CODE,INTRODUCER_CODE,MODIFIED_DATE,EQUITY_FLAG,";
                    lcSqlStatement = lcSqlStatement + "COMMODITY_FLAG,CURRENCY_FLAG,FUTOPT_FLAG,MUTUALFUND_FLAG,EXIST_DP_FLAG,NEW_DP_OPEN_FLAG,SELECT_DP,POI_REQUIRED,BROKERAGE_SCHEME,MULANGELOGIN,NSCCL_FLAG,ICCL_FLAG) VALUES";
                    lcSqlStatement = lcSqlStatement + "(:FORM_CODE,trim(:INTRODUCER_CODE),SYSDATE,:EQUITY_FLAG,:COMMODITY_FLAG,:CURRENCY_FLAG,:FUTOPT_FLAG,:MUTUALFUND_FLAG,:EXIST_DP_FLAG,:NEW_DP_OPEN_FLAG,:SELECT_DP,";
                    lcSqlStatement = lcSqlStatement + ":POI_REQUIRED,:BROKERAGE_SCHEME,:MULANGELOGIN,:NSCCL_FLAG,:ICCL_FLAG)";
                    loOdbc.Parameters.Add("FORM_CODE", OracleDbType.Varchar2).Value = tcFormcode;
                    loOdbc.Parameters.Add("INTRODUCER_CODE", OracleDbType.Varchar2).Value = tcIntroducercode;
                    loOdbc.Parameters.Add("EQUITY_FLAG", OracleDbType.Varchar2).Value = tcEquityFlag;
                    loOdbc.Parameters.Add("COMMODITY_FLAG", OracleDbType.Varchar2).Value = tcCommodityFlag;
                    loOdbc.Parameters.Add("CURRENCY_FLAG", OracleDbType.Varchar2).Value = tcCurrencyFlag;
                    loOdbc.Parameters.Add("FUTOPT_FLAG", OracleDbType.Varchar2).Value = tcFutureoptionflag;
                    loOdbc.Parameters.Add("MUTUALFUND_FLAG", OracleDbType.Varchar2).Value = tcMutualfundflag;
                    loOdbc.Parameters.Add("EXIST_DP_FLAG", OracleDbType.Varchar2).Value = tcExistingdpflag;
                    loOdbc.Parameters.Add("NEW_DP_OPEN_FLAG", OracleDbType.Varchar2).Value = tcNewdpopenflag;
                    loOdbc.Parameters.Add("SELECT_DP", OracleDbType.Varchar2).Value = tcSelectdp;
                    loOdbc.Parameters.Add("POI_REQUIRED", OracleDbType.Varchar2).Value = tcPoaflag;
                    loOdbc.Parameters.Add("BROKERAGE_SCHEME", OracleDbType.Varchar2).Value = tcBrokerageScheme;
                    // Stores the form code found by the MIN query above, or an empty string.
                    loOdbc.Parameters.Add("MULANGELOGIN", OracleDbType.Varchar2).Value = lcSegment;
                    loOdbc.Parameters.Add("NSCCL_FLAG", OracleDbType.Varchar2).Value = tcNSCCLFlag;
                    loOdbc.Parameters.Add("ICCL_FLAG", OracleDbType.Varchar2).Value = tcICCLFlag;
                }
               
                // Whatever lcSqlStatement holds at this point is executed, so the insert text must
                // be built before this line.
                loOdbc.CommandText = lcSqlStatement;
                loOdbc.CommandType = CommandType.Text;
                loOdbc.BindByName = true;
                loOdbc.ArrayBindCount = 0;

                int lnmnxc = loOdbc.ExecuteNonQuery();

                // Cleared so the per-DP checks below start with no earlier messages.
                lcWhere = string.Empty;
                if (tcExistingdpflag == "Y")
                {
                    string tcDpid = string.Empty;
                    string tcCliid = string.Empty;
                    string tcPoi = string.Empty;
                    // tcDPdetails holds '|'-separated entries, each made of three '~'-separated
                    // parts: DP ID, client ID and POI flag. For example, "12345678~87654321~Y|"
                    // produces one entry; the empty text after the final '|' is skipped.
                    string[] tcArrayDpDetails1 = tcDPdetails.Split('|');
                    if (tcArrayDpDetails1.Length > 0)
                    {
                        for (int i = 0; i <= tcArrayDpDetails1.Length - 1; i += 1)
                        {
                            if (!string.IsNullOrWhiteSpace(tcArrayDpDetails1[i]))
                            {
                                string[] tcArrayDpDetails = tcArrayDpDetails1[i].Split('~');
                                if (tcArrayDpDetails.Length > 0)
                                {
                                    tcDpid = Convert.ToString(tcArrayDpDetails[0]);
                                    tcCliid = Convert.ToString(tcArrayDpDetails[1]);
                                    tcPoi = Convert.ToString(tcArrayDpDetails[2]);
                                }
                                // Both IDs must be exactly 8 characters after trimming. The DP ID
                                // must also resolve to a non-null result from getNewEkycDPMaster.
                                if (tcDpid.ToString().Trim().Length != 8)
                                {
                                    lcWhere = lcWhere + "DP ID Length should be 8 Character/Digit;";
                                }
                                else
                                {
                                    loDatatable = new DataTable();
                                    loDatatable = getNewEkycDPMaster(loLdcommon, tcDpid, false, false);
                                    if (loDatatable == null)
                                    {
                                        lcWhere = lcWhere + "Invalid DPID;";
                                    }
                                }
                                if (tcCliid.ToString().Trim().Length != 8)
                                {
                                    lcWhere = lcWhere + "Client ID Length should be 8 Character/Digit;";
                                }
                                if (tcPoi != "Y")
                                {
                                    if (tcPoi != "N")
                                    {
                                        lcWhere = lcWhere + "Please pass Y or N  for Poi required;";
                                    }
                                }
                                // Duplicate detection is delegated to the Ekyc.EkycData class. The
                                // insert-mode argument is true only for angle selection 2.
                                Ekyc.EkycData loEkyc = new Ekyc.EkycData();
                                string lcResult = string.Empty;
                                lcResult = loEkyc.checkDuplicateDPid(loLdcommon, tnAngleselection, tcFormcode, tcDpid, tcCliid, (tnAngleselection == 2) ? true: false, false);
                                // A "02" status from the duplicate check adds its text to the
                                // messages.
                                if (lcResult.Substring(0, 2) == "02")
                                {
                                    lcWhere = lcWhere + lcResult.Replace("01~", "");
                                }


                                // A failing entry stops processing at once. The transaction is
                                // disposed without a commit, so neither the segment row nor
                                // earlier history rows are committed. Entries after this one are
                                // not examined.
                                if (!string.IsNullOrWhiteSpace(lcWhere))
                                {
                                    loLdcommon.gcErrormessage = "01~" + lcWhere;
                                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                                    {
                                        loLdcommon.gcConn.Close();
                                    }
                                    loDatatable?.Dispose();
                                    loDatatable = null;
                                    loTrn?.Dispose();
                                    loTrn = null;
                                    loOdbc?.Parameters?.Clear();
                                    loOdbc?.Dispose();
                                    loOdbc = null;
                                    return null;
                                }
                                // One history row is written per valid entry, keyed by form code,
                                // DP ID and client ID, using the same command and transaction.
                                if (tnAngleselection == 2)
                                {
                                    lcSqlStatement = "INSERT INTO EKYC_SEGMENT_DPID_HISTORY";

                                    lcSqlStatement = lcSqlStatement + " (FORM_CODE,DPID,CLIENT_ID,POI_REQUIRED) VALUES ";
                                    lcSqlStatement = lcSqlStatement + " (:FORM_CODE,:DPID,:CLIENT_ID,";
                                    lcSqlStatement = lcSqlStatement + " :POI_REQUIRED)";

                                }
                                // Parameters from the previous statement are removed so name
                                // binding finds only this statement's values.
                                loOdbc.Parameters.Clear();
                                if (tnAngleselection == 2)
                                {
                                    loOdbc.Parameters.Add("FORM_CODE", OracleDbType.Varchar2).Value = tcFormcode;
                                    loOdbc.Parameters.Add("DPID", OracleDbType.Varchar2).Value = tcDpid;
                                    loOdbc.Parameters.Add("CLIENT_ID", OracleDbType.Varchar2).Value = tcCliid;
                                    loOdbc.Parameters.Add("POI_REQUIRED", OracleDbType.Varchar2).Value = tcPoi;
                                }
                                loOdbc.CommandText = lcSqlStatement;
                                loOdbc.CommandType = CommandType.Text;
                                loOdbc.BindByName = true;
                                loOdbc.ArrayBindCount = 0;
                                int lnmnxb = loOdbc.ExecuteNonQuery();
                            }
                        }
                    }

                }
                

                
                // The status update runs for every angle selection. It matches the trimmed form
                // code, just like the existence check at the start.
                lcSqlStatement = "UPDATE EKYC_SECONDARY_DETAILS SET STATUS_FLAG = '5' where  trim(form_code) = :FORM_CODE";
                loOdbc.Parameters.Clear();
                loOdbc.Parameters.Add("FORM_CODE", OracleDbType.Varchar2).Value = tcFormcode;
                loOdbc.CommandText = lcSqlStatement;
                loOdbc.CommandType = CommandType.Text;
                loOdbc.BindByName = true;
                loOdbc.ArrayBindCount = 0;
                int lnmnx = loOdbc.ExecuteNonQuery();
                // The single commit point: the segment row, any history rows and the status change
                // become visible together.
                loTrn.Commit();
                // Releases the last lookup table, the transaction and the command. The connection
                // is closed here, and the finally block disposes it afterwards.
                loDatatable?.Dispose();
                loDatatable = null;
                loTrn?.Dispose();
                loTrn = null;
                loOdbc?.Parameters?.Clear();
                loOdbc?.Dispose();
                loOdbc = null;
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return "00~Update Successfully";
            }
            catch (Exception loEx)
            {
                // Attempts to read a source line number from the stack trace text. It stays 0 when
                // no ".cs:line" pattern is found.
                Int32 lnLineNumber = 0;
                if (Regex.IsMatch(loEx.StackTrace, "(.cs:line)\\d+"))
                {
                    if (Regex.Match(loEx.StackTrace, "(.cs:line)\\d+").Index > 0)
                    {
                        lnLineNumber = Convert.ToInt32(loEx.StackTrace.Substring(loEx.StackTrace.IndexOf("line") + 6));
                    }
                }
                // A non-null transaction means writes may have started, so they are undone before
                // the connection is closed.
                if (loTrn != null)
                {
                    loTrn.Rollback();
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The error text combines the exception message with the method name and the
                // parsed line number, after the "01~" failure prefix.
                loLdcommon.gcErrormessage = "01~" + loEx.Message + "Procedure Name : " + MethodInfo.GetCurrentMethod().Name + " Line No : " + lnLineNumber.ToString();
                // The last SQL statement built is logged together with the firm number and stack
                // trace.
                loLdcommon.WriteToErrorLog(MethodInfo.GetCurrentMethod().Name, loEx.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSqlStatement);
                return null;
            }
            finally
            {
                // Runs after every return and exception inside the try block. Because the caller's
                // connection and adapter end up null, loLdcommon must be given a new connection
                // before it is used again.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

    }
}
