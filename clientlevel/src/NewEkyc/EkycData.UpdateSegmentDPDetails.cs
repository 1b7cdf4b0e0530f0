/*
 * Checks a client's segment, depository and account-preference flags for an eKYC form that already
 * exists, then writes them to the form's relation row and adds one detail row per depository
 * entry, all inside one Oracle transaction. Control runs through connection and process checks, a
 * form-existence lookup, a pass of Y/N and lookup checks that collect error text, and a read of
 * the exchange master for the trade type. It then runs a MERGE, the per-entry inserts and a final
 * module-code update before the commit. Failures put a "DBA002~" message in
 * loLdcommon.gcErrormessage and return null. Once the try block is entered, the shared connection
 * and data adapter on loLdcommon are disposed and set to null, so each call needs a freshly opened
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using clientlevel;
using System.Net.Http;
using System.Web.UI.WebControls.WebParts;
using System.Net.Mime;
using System.Drawing.Imaging;
using Oracle.ManagedDataAccess.Client;
using BLL;


namespace NewEkyc
{
	public partial class EkycData : BllDisposable
    {
        /// <summary>
        /// Flag arguments must be exactly "Y" or "N", case-sensitive. The trailing optional ones
        /// default to "N", so callers that omit them pass validation. tnAngleselection == 2 selects
        /// the DPIOS statements. tcDPdetails holds entries separated by '|', each holding client
        /// id, DP id and same-name flag separated by '~'. The method returns null on any failure
        /// and a resource string on success.
        /// </summary>
        public string UpdateSegmentDPDetails(clientlevel.Cliole loLdcommon, int tnAngleselection, string tcFormcode, string tcIntroducercode, string tcEquityFlag,string tcCommodityFlag,string tcCurrencyFlag, string tcFutureoptionflag, string tcMutualfundflag, string tcExistingdpflag, string tcDPdetails, string tcNewdpopenflag, string tcSelectdp, string tcPoaflag, string tcBrokerageScheme, string tcNSCCLFlag, string tcICCLFlag,
            string tcDDPI = "N", string tcReceivecredit = "N", string tcAcceptPledgeinstruction = "N", string tcStatementfrequency = " ", string tcStmtonEmail = "N", string tcShareEmailtoRTA = "N", string tcAnnualReport = " ", string tcAutoCredit = "N", string tcECS="N", string tcDISBooklet="N")
        {
            // Declared outside the try so the catch block can log the last SQL text that was built
            // or run.
            var lcSql = string.Empty;

            // Declared before the try so the catch block can roll back, and stays null until every
            // validation has passed.
            OracleTransaction ldbTransaction = null;

            // This return happens before the try, so the finally block does not run and the
            // connection is neither closed nor disposed here.
            if (loLdcommon.gcConn.State != System.Data.ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            
            // On a 64-bit OS a 32-bit process is refused. The connection is closed but, as with
            // the check above, not disposed, because this return also comes before the try.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;

                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }
            }



            // The finally block below runs after every return inside this try, including the
            // validation exits, and disposes the adapter and connection on loLdcommon.
            try
            {
                // Collects validation messages. Checks append rather than return, so one call
                // reports every problem found at each gate.
                var lcErrors = string.Empty;
                DataTable ldtbl = new DataTable();


                // The form must already exist in QUAVEVIK_NEWEKYC_REL. This is checked first so that
                // later lookups and writes never run for an unknown form code.
                if (string.IsNullOrWhiteSpace(tcFormcode))
                {
                   lcErrors += "ERRDEL100: FormCode cannot be Blank!~";
                                  
                }
                else
                {
                    lcSql = "SELECT  RELCODE FROM QUAVEVIK_NEWEKYC_REL WHERE  RELCODE = :tcFormcode";

                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                    // BindByName makes Oracle match parameters by their ":name" and not by the
                    // order they were added.
                    loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(":tcFormcode", OracleDbType.Char, tcFormcode, ParameterDirection.Input);
                    loLdcommon.moDataadapter.Fill(ldtbl);
                    // Zero rows means the form code is unknown, and this gate stops the method
                    // before any other lookups.
                    if (ldtbl.Rows.Count == 0)
                    {
                        lcErrors += "ERREDI001: Form No Does Not Exists!~";
                        
                    }
                }

               
                // First gate: only form-code errors can be present at this point, and the method
                // returns before the flag checks run.
                if (!string.IsNullOrWhiteSpace(lcErrors))
                {
                    // TrimStart drops a leading '~' separator. For example
                    // "~EEDR015:Introducer..." becomes "DBA002~Validation
                    // Error:EEDR015:Introducer...".
                    loLdcommon.gcErrormessage = "DBA002~Validation Error:" + lcErrors.TrimStart('~');

                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    if (ldtbl != null) { ldtbl.Dispose(); ldtbl = null; }

                    return null;
                }



                // Validations
                var lcVal = string.Empty;

                // Each nested pair accepts exactly "Y" or "N". Any other value, including null,
                // empty or lowercase "y", appends an error.
                if (tcEquityFlag != "Y")
                {
                    if (tcEquityFlag != "N")
                    {
                        lcErrors += "EEDR015:Equity Block Flag Value."; 
                        
                    }
                }

                if (tcCommodityFlag != "Y")
                {
                    if (tcCommodityFlag != "N")
                    {
                        lcErrors += "EEDR015:CommoditySegment  Value in Flag.";
                        
                    }
                }

                if (tcICCLFlag != "Y")
                {
                    if (tcICCLFlag != "N")
                    {
                        lcErrors += "EEDR015:ICCLSegment  Value in Flag.";

                    }
                }

                if (tcNSCCLFlag != "Y")
                {
                    if (tcNSCCLFlag != "N")
                    {
                        lcErrors += "EEDR015:NSCCLSegment Value in Flag.";

                    }
                }

                // Requires at least one of the four segment flags. It fires only when all four are
                // exactly "N", because invalid values were reported above.
                if (tcEquityFlag == "N" && tcCommodityFlag == "N" && tcICCLFlag == "N" && tcNSCCLFlag == "N")
                {
                    lcErrors += "EEDR015:Either Equity or Commodity or ICCL or NSCCL Block Flag  Should be Entered.";

                }

                if (tcCurrencyFlag != "Y")
                {
                    if (tcCurrencyFlag != "N")
                    {
                        lcErrors += "EEDR015:Currency Block Flag value Should be Either Y or N."; 
                        
                    }
                }

                if (tcFutureoptionflag != "Y")
                {
                    if (tcFutureoptionflag != "N")
                    {
                        lcErrors += "EEDR015:Future and Option Block Flag value Should be  Y or N.";                        
                    }
                }

                if (tcMutualfundflag != "Y")
                {
                    if (tcMutualfundflag != "N")
                    {
                        lcErrors += "EEDR015:Mutual Fund Block Flag value Should be  Y or N.";                   
                    }
                }
                                
                if (tcExistingdpflag != "Y")
                {
                    if (tcExistingdpflag != "N")
                    {
                        lcErrors += "EEDR015:Existing DP block Flag value Should be  Y or N.";
                    }
                }

                // Depository details become mandatory only when the existing-DP flag is "Y". With
                // "N" the string may be blank here.
                if (tcExistingdpflag == "Y" && (string.IsNullOrWhiteSpace(tcDPdetails)))
                {
                    lcErrors += "EEDR015:Existing Dp Details Should be Entered.";
                }


                if (tcNewdpopenflag != "Y")
                {
                    if (tcNewdpopenflag != "N")
                    {
                        lcErrors += "EEDR015:New DP block Flag value Should be  Y or N.";
                    }
                }

                if (tcPoaflag != "Y")
                {
                    if (tcPoaflag != "N")
                    {
                        lcErrors += "EEDR015:POA Flag value Should be Y or N.";
                    }
                }

               

                // A blank depository name is allowed. Otherwise it must be exactly "CDSL" or
                // "NSDL".
                if (!string.IsNullOrWhiteSpace(tcSelectdp))
                {
                    if (tcSelectdp != "CDSL")
                    {
                        if (tcSelectdp != "NSDL")
                        {
                            lcErrors += "EEDR015: Depository Name Should be CDSL or NSDL ";
                        }
                    }                   
                }

                // For CDSL the form row's address columns are re-read and their pin code is
                // checked through ValidateCdslPin, which reports its outcome in gcErrormessage.
                if ((tcSelectdp == "CDSL"))
                {
                    ldtbl = new DataTable();

                    lcSql = "select ADDRESS, ADDRESS1, ADDRESS2, ADDRESS3, PINCD from QUAVEVIK_NEWEKYC_REL ";
                    lcSql += "where RELCODE = :tcFormcode";

                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(":tcFormcode", OracleDbType.Char, tcFormcode, ParameterDirection.Input);
                    loLdcommon.moDataadapter.Fill(ldtbl);

                    if (ldtbl.Rows.Count > 0)
                    {
                        DataTable ldtbl1 = new DataTable();
                        try
                        {
                            if ((Convert.ToString(ldtbl.Rows[0]["ADDRESS"])).ToUpper().Trim() == "Y")
                            {
                                ldtbl1 = ValidateCdslPin(loLdcommon, tnAngleselection, Convert.ToString(ldtbl.Rows[0]["PINCD"]).ToUpper().Trim(), Convert.ToString(ldtbl.Rows[0]["ADDRESS"]).ToUpper().Trim(), Convert.ToString(ldtbl.Rows[0]["ADDRESS"]).ToUpper().Trim(), "C", "", false);
                                // Status convention: the first two characters of gcErrormessage
                                // are compared with glSuccess, and Substring(3) skips that code
                                // plus one separator character. For example "XX~bad pin" yields
                                // "bad pin".
                                if (loLdcommon.gcErrormessage.Substring(0, 2) != loLdcommon.glSuccess)
                                {
                                    lcErrors += "~EEDR015:" + loLdcommon.gcErrormessage.Substring(3);
                                }
                            }

                            // Repeats the pin check with the ADDRESS1 column passed as the address
                            // arguments, under the same ADDRESS == "Y" condition.
                            ldtbl1 = new DataTable();
                            if ((Convert.ToString(ldtbl.Rows[0]["ADDRESS"])).ToUpper().Trim() == "Y")
                            {
                                ldtbl1 = ValidateCdslPin(loLdcommon, tnAngleselection, Convert.ToString(ldtbl.Rows[0]["PINCD"]).ToUpper().Trim(), Convert.ToString(ldtbl.Rows[0]["ADDRESS1"]).ToUpper().Trim(), Convert.ToString(ldtbl.Rows[0]["ADDRESS1"]).ToUpper().Trim(), "C", "", false);
                                if (loLdcommon.gcErrormessage.Substring(0, 2) != loLdcommon.glSuccess)
                                {
                                    lcErrors += "~EEDR015:" + loLdcommon.gcErrormessage.Substring(3);
                                }
                            }
                        }
                        catch(Exception ex)
                        {
                            // Exceptions from the pin lookup become validation messages instead of
                            // reaching the outer catch. No transaction exists yet at this point.
                            lcErrors += "~EEDR015:" + ex.Message;
                        }

                        // The temporary pin-result table is released whether or not the lookups
                        // succeeded.
                        ldtbl1?.Rows?.Clear();
                        ldtbl1?.Dispose();
                        ldtbl1 = null;
                    }
                }



                // For Introducer Code Validation
                if (!string.IsNullOrWhiteSpace(tcIntroducercode))
                {
                    // getIntroducerMaster returning null is taken to mean the introducer code is
                    // absent.
                    ldtbl = new DataTable();
                    ldtbl = getIntroducerMaster(loLdcommon, tcIntroducercode, false, false);
                    if (ldtbl == null)
                    {
                        lcErrors += "~EEDR015:Introducer  Code Not Found ";
                    }
                }

              

               
                // Picks the scheme's newest EFFDT row and requires it to have SCHSTATUS '1'. The
                // MAX subquery ignores status, so a scheme whose newest row is inactive returns no
                // row.
                if (!string.IsNullOrWhiteSpace(tcBrokerageScheme))
                {
                    ldtbl = new DataTable();

                    lcSql = "SELECT schcd,CDGRPID,EQBRKAC,NSEFOBRKAC,BSEFOBRKAC,CURBRKAC,MCXBRKAC,NCDEXBRKAC,NMCEBRKAC,ICEXBRKAC,ACTYPE FROM QUAVEVIK_COMMSCH_MST ";
                    lcSql += "WHERE SCHCD = :tcBrokerageScheme AND SCHSTATUS = '1' ";
                    lcSql += "AND EFFDT = (SELECT MAX(EFFDT) FROM QUAVEVIK_COMMSCH_MST WHERE SCHCD = :tcBrokerageScheme)";

                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.BindByName = true;
                    // One named parameter serves both occurrences of :tcBrokerageScheme in the
                    // query because BindByName is set.
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(":tcBrokerageScheme", OracleDbType.Char, tcBrokerageScheme, ParameterDirection.Input);
                    loLdcommon.moDataadapter.Fill(ldtbl);

                    if (ldtbl == null)
                    {
                        lcErrors += "~Brokerage Schemecode Not Found ";
                    }
                }



                // The account-preference messages include the rejected value, e.g. "~EEDR015:
                // Should be Y or N - DDPI-x".
                if (tcDDPI != "Y")
                {
                    if (tcDDPI != "N")
                    {
                        lcErrors += "~EEDR015: Should be Y or N - DDPI-" + tcDDPI;
                    }
                }

                if (tcReceivecredit != "Y")
                {
                    if (tcReceivecredit != "N")
                    {
                        lcErrors += "~EEDR015: Should be Y or N - Receivecredit-" + tcReceivecredit;
                    }
                }

                if (tcAcceptPledgeinstruction != "Y" && tcAcceptPledgeinstruction != "N")
                {
                    lcErrors += "~EEDR015: Should be Y or N - PledgeInstruction-" + tcAcceptPledgeinstruction;
                }

                


                if (tcStmtonEmail != "Y")
                {
                    if (tcStmtonEmail != "N")
                    {
                        lcErrors += "~EEDR015: Should be Y or N - Stmtonemail-" + tcStmtonEmail;
                    }
                }



                if (tcShareEmailtoRTA != "Y")
                {
                    if (tcShareEmailtoRTA != "N")
                    {
                        lcErrors += "~EEDR015: Should be Y or N - Shareemailrta-" + tcShareEmailtoRTA;
                    }
                }




                if (tcAutoCredit != "Y")
                {
                    if (tcAutoCredit != "N")
                    {
                        lcErrors += "~EEDR015: Should be Y or N - Autocredit-" + tcAutoCredit;
                    }
                }

                if (tcECS != "Y")
                {
                    if (tcECS != "N")
                    {
                        lcErrors += "~EEDR015: Should be Y or N - ECS-" + tcECS;
                    }
                }

               

                if (tcDISBooklet != "Y")
                {
                    if (tcDISBooklet != "N")
                    {
                        lcErrors += "~EEDR015: Should be Y or N - DISBooklet-" + tcDISBooklet;
                    }
                }


                // Second gate, covering every flag and lookup above. tcStatementfrequency and
                // tcAnnualReport are not checked and are written exactly as given, with " " as the
                // default.
                if (!string.IsNullOrWhiteSpace(lcErrors))
                {
                    loLdcommon.gcErrormessage = "DBA002~Validation Error:" + lcErrors.TrimStart('~');

                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    if (ldtbl != null) { ldtbl.Dispose(); ldtbl = null; }

                    return null;
                }

                // For Exchanges Flag
                DataTable ldtblExch = new DataTable();

                // Unparameterised read of the NSE and BSE rows from the exchange master. Its
                // CMBPSEG value becomes the NEW_TRDTYPE column.
                lcSql = "SELECT EXCH,CMBPSEG FROM QUAVEVIK_EXCHMST WHERE EXCH IN('NSE','BSE') ";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                loLdcommon.moDataadapter.Fill(ldtblExch);

                // lcVal is taken from the first returned row only when the equity or commodity
                // flag is "Y". Otherwise it stays empty and an empty trade type is written.
                if (ldtblExch.Rows.Count > 0)
                {
                    if (tcEquityFlag == "Y")
                    {
                        lcVal = Convert.ToString(ldtblExch.Rows[0]["CMBPSEG"]);
                    }
                    else if (tcCommodityFlag == "Y")
                    {
                        lcVal = Convert.ToString(ldtblExch.Rows[0]["CMBPSEG"]);
                    }
                }


                ldtblExch?.Dispose();
                ldtblExch = null;





                // The command and transaction are created only after all validations pass. From
                // here on the catch block rolls back any failure.
                OracleCommand ldcmd = loLdcommon.gcConn.CreateCommand();
                ldbTransaction = loLdcommon.gcConn.BeginTransaction();
                ldcmd.Transaction = ldbTransaction;


                // Each value is wrapped in a one-element list and later bound as an array with
                // ArrayBindCount = 1, so each statement executes exactly once.
                var Formcodes = new List<string>();
                var Introducercodes = new List<string>();
                var EquityFlag = new List<string>();
                var CommodityFlag = new List<string>();
                var CurrencyFlag = new List<string>();
                var FutureOptionflag = new List<string>();
                var MutualFundflag = new List<string>();
                var ExistingDPflag = new List<string>();
                var NewDPopenflag = new List<string>();
                var SelectDp = new List<string>();
                var PoaFlag = new List<string>();
                var BrokerageScheme = new List<string>();
                var Trdtype = new List<string>();
                var DDPI = new List<string>();
                var Receivecredit = new List<string>();
                var AcceptPledgeinstruction = new List<string>();
                var StatementFrequency = new List<string>();
                var StmtonEmail = new List<string>();
                var AutoCredit = new List<string>();
                var ECS = new List<string>();
                var ShareEmailtoRTA = new List<string>();
                var AnnualReport = new List<string>();
                var DISBooklet = new List<string>();
                var NSCCLFlag = new List<string>();
                var ICCLFlag = new List<string>();

                // The form code is right-padded with spaces to 10 characters, e.g. "F12345"
                // becomes "F12345" followed by four spaces. This padded value is what every later
                // statement binds for :tcFormcode.
                Formcodes.Add(tcFormcode.PadRight(10, ' '));
                Introducercodes.Add(tcIntroducercode);
                EquityFlag.Add(tcEquityFlag);
                CommodityFlag.Add(tcCommodityFlag);
                CurrencyFlag.Add(tcCurrencyFlag);
                FutureOptionflag.Add(tcFutureoptionflag);
                MutualFundflag.Add(tcMutualfundflag);
                ExistingDPflag.Add(tcExistingdpflag);
                NewDPopenflag.Add(tcNewdpopenflag);
                SelectDp.Add(tcSelectdp);
                PoaFlag.Add(tcPoaflag);
                BrokerageScheme.Add(tcBrokerageScheme);
                Trdtype.Add(lcVal);
                DDPI.Add(tcDDPI);
                Receivecredit.Add(tcReceivecredit);
                AcceptPledgeinstruction.Add(tcAcceptPledgeinstruction);
                StatementFrequency.Add(tcStatementfrequency);
                StmtonEmail.Add(tcStmtonEmail);
                AutoCredit.Add(tcAutoCredit);
                ECS.Add(tcECS);
                ShareEmailtoRTA.Add(tcShareEmailtoRTA);
                AnnualReport.Add(tcAnnualReport);
                DISBooklet.Add(tcDISBooklet);
                NSCCLFlag.Add(tcNSCCLFlag);
                ICCLFlag.Add(tcICCLFlag);

                

                // The MERGE text is built only for tnAngleselection == 2.
                if (tnAngleselection == 2)
                {
                    #region Angle Execution
                    lcSql = "";
                    // Upsert keyed on RELCODE. A matched row gets the new flags, has MOD_ERR,
                    // APPL_STATUS and FILE_NAME cleared and UPTIME stamped. An unmatched code is
                    // inserted with MODULE_CODE 'IAPP' and DISBOOKLET_FRM 'NA'.
                    lcSql += "MERGE INTO DPIOS.QUAVEVIK_NEWEKYC_REL ";
                    lcSql += "USING DUAL  ";
                
                    lcSql += "ON (RELCODE = :tcFormcode) ";
                    lcSql += "WHEN MATCHED THEN ";
                    lcSql += "UPDATE  SET ";
                    // 'IAPP' is an interim module code. The final update in the same transaction
                    // changes it to 'IAPPF' just before the commit.
                    lcSql += "	MODULE_CODE = 'IAPP' ";
                    lcSql += "	,INTRODUCER = :tcIntroducercode ";
                    lcSql += "	,BLOCK_FLAG_EQUITY = :tcEquityFlag ";
                    lcSql += "	,BLOCK_FLAG_COMM = :tcCommodityFlag ";
                    lcSql += "	,BLOCK_FLAG_CURR = :tcCurrencyFlag ";
                    lcSql += "	,BLOCK_FLAG_FO = :tcFutureoptionflag ";
                    lcSql += "	,BLOCK_FLAG_MFSATTA = :tcMutualfundflag ";
                    lcSql += "	,EXIST_DPID_FLAG = :tcExistingdpflag ";
                    lcSql += "	,NEW_DPOPEN_CHECK = :tcNewdpopenflag ";
                    lcSql += "	,NEW_DPNAME = :tcSelectdp ";
                    lcSql += "	,NEW_POA_CHECK = :tcPoaflag ";
                    lcSql += "	,NEW_BRKSCHEMECD = :tcBrokerageScheme ";
                    lcSql += "	,NEW_TRDTYPE = :tcTrdtype ";
                    lcSql += "	, DDPI = :tcDDPI ";
                    lcSql += "	, RECVCREDIT_SECU = :tcReceivecredit ";
                    lcSql += "	, ACPT_PLEDGE_INSTRUCT = :tcAcceptPledgeinstruction ";
                    lcSql += "	, ST_FREQUENCY = :tcStatementfrequency ";
                    lcSql += "	, STMT_EMAIL_NOTPRINT = :tcStmtonEmail ";
                    lcSql += "	,AUTO_CREDIT_CONFIRM = :tcAutoCredit ";
                    lcSql += "	,ECS_FACILITY = :tcECS ";
                    lcSql += "	, SHARE_EMAIL_RTA = :tcShareEmailtoRTA ";
                    lcSql += "	, ANNUALREPORT_DP = :tcAnnualReport ";
                    lcSql += "	, DIS_BOOKLET = :tcDISBooklet ";
                    lcSql += "	, NSCCL_FLAG = :tcNSCCLFlag ";
                    lcSql += "	, ICCL_FLAG = :tcICCLFlag ";
                    lcSql += "	, MOD_ERR = NULL  ";
                    lcSql += "	, APPL_STATUS = NULL  ";
                    lcSql += "	, FILE_NAME = NULL  ";
                    lcSql += "	, UPTIME = SYSTIMESTAMP  ";
                    lcSql += "	,FILLER9 = 'Explicit Client' ";

                    lcSql += "	WHERE RELCODE = :tcFormcode ";

                    lcSql += "	WHEN NOT MATCHED THEN ";
                    lcSql += "INSERT(MODULE_CODE,RELCODE,INTRODUCER,BLOCK_FLAG_EQUITY,BLOCK_FLAG_COMM,BLOCK_FLAG_CURR,BLOCK_FLAG_FO,BLOCK_FLAG_MFSATTA,EXIST_DPID_FLAG ";
                    lcSql += "	,NEW_DPOPEN_CHECK,NEW_DPNAME,NEW_POA_CHECK,NEW_BRKSCHEMECD,NEW_TRDTYPE,DDPI,RECVCREDIT_SECU,ACPT_PLEDGE_INSTRUCT,ST_FREQUENCY,STMT_EMAIL_NOTPRINT,AUTO_CREDIT_CONFIRM,ECS_FACILITY,SHARE_EMAIL_RTA,ANNUALREPORT_DP,DISBOOKLET_FRM,DIS_BOOKLET,NSCCL_FLAG,ICCL_FLAG) ";
                    lcSql += "	VALUES ('IAPP',:tcFormcode,:tcIntroducercode,:tcEquityFlag,:tcCommodityFlag,:tcCurrencyFlag";
                    lcSql += "	,:tcFutureoptionflag,:tcMutualfundflag,:tcExistingdpflag,:tcNewdpopenflag,:tcSelectdp,:tcPoaflag,:tcBrokerageScheme,:tcTrdtype,:tcDDPI";
                    lcSql += "	,:tcReceivecredit,:tcAcceptPledgeinstruction,:tcStatementfrequency,:tcStmtonEmail,:tcAutoCredit,:tcECS,:tcShareEmailtoRTA,:tcAnnualReport,'NA',:tcDISBooklet,:tcNSCCLFlag,:tcICCLFlag)";
                    #endregion
                }

                ldcmd.CommandText = lcSql;
                ldcmd.CommandType = CommandType.Text;

                ldcmd.BindByName = true;
                // Matches the one-element arrays bound below, so each parameter supplies exactly
                // one value.
                ldcmd.ArrayBindCount = 1;

                // Every placeholder in the statement needs a parameter with the same name, because
                // binding is by name and not by position.
                var ApfFormcodes = ldcmd.Parameters.Add(":tcFormcode", Formcodes.ToArray());
                var ApfIntroducercodes = ldcmd.Parameters.Add(":tcIntroducercode", Introducercodes.ToArray());
                var ApfEquityFlag = ldcmd.Parameters.Add(":tcEquityFlag", EquityFlag.ToArray());
                var ApfCommodityFlag = ldcmd.Parameters.Add(":tcCommodityFlag", CommodityFlag.ToArray());
                var ApfCurrencyFlag = ldcmd.Parameters.Add(":tcCurrencyFlag", CurrencyFlag.ToArray());
                var ApfFutureOptionflag = ldcmd.Parameters.Add(":tcFutureoptionflag", FutureOptionflag.ToArray());
                var ApfMutualFundflag = ldcmd.Parameters.Add(":tcMutualfundflag", MutualFundflag.ToArray());
                var ApfExistingDPflag = ldcmd.Parameters.Add(":tcExistingdpflag", ExistingDPflag.ToArray());
                var ApfNewDPopenflag = ldcmd.Parameters.Add(":tcNewdpopenflag", NewDPopenflag.ToArray());
                var ApfSelectDp = ldcmd.Parameters.Add(":tcSelectdp", SelectDp.ToArray());
                var ApfPoaFlag = ldcmd.Parameters.Add(":tcPoaflag", PoaFlag.ToArray());
                var ApfBrokerageScheme = ldcmd.Parameters.Add(":tcBrokerageScheme", BrokerageScheme.ToArray());
                var ApfTrdtype = ldcmd.Parameters.Add(":tcTrdtype", Trdtype.ToArray());
                var ApfDDPI = ldcmd.Parameters.Add(":tcDDPI", DDPI.ToArray());
                var ApfCheckReceivecredit = ldcmd.Parameters.Add(":tcReceivecredit", Receivecredit.ToArray());
                var ApfAcceptPledgeinstruction = ldcmd.Parameters.Add(":tcAcceptPledgeinstruction", AcceptPledgeinstruction.ToArray());
                var ApfStatementFrequency = ldcmd.Parameters.Add(":tcStatementfrequency", StatementFrequency.ToArray());
                var ApfStmtonEmail = ldcmd.Parameters.Add(":tcStmtonEmail", StmtonEmail.ToArray());
                ldcmd.Parameters.Add(":tcAutoCredit", AutoCredit.ToArray());
                ldcmd.Parameters.Add(":tcECS", ECS.ToArray());
                var ApfShareEmailtoRTA = ldcmd.Parameters.Add(":tcShareEmailtoRTA", ShareEmailtoRTA.ToArray());
                var ApfAnnualReport = ldcmd.Parameters.Add(":tcAnnualReport", AnnualReport.ToArray());
                var ApfDISBooklet = ldcmd.Parameters.Add(":tcDISBooklet", DISBooklet.ToArray());
                var ApfNSCCLFlag = ldcmd.Parameters.Add(":tcNSCCLFlag", NSCCLFlag.ToArray());
                var ApfIccllag = ldcmd.Parameters.Add(":tcICCLFlag", ICCLFlag.ToArray());

                // Runs inside the open transaction, so nothing is durable until the Commit below.
                ldcmd.ExecuteNonQuery();
              

                // Reset so that the per-entry depository checks start from an empty message list.
                lcErrors = string.Empty;

                // && binds tighter than ||, so this reads (existing "Y" and CDSL) or existing "N".
                // For example "Y" with NSDL skips the detail rows entirely.
                if (tcExistingdpflag == "Y" && tcSelectdp == "CDSL" || tcExistingdpflag == "N")
                {
                    string lcClientid = string.Empty;
                    string lcDpid = string.Empty;
                    string lcClientName = string.Empty;

                    // Example input "12345678~87654321~Y|22223333~44445555~N" yields two entries,
                    // each split on '~' into client id, DP id and same-name flag.
                    string[] lcDPDetails = tcDPdetails.Split('|');
                    if (lcDPDetails.Length > 0)
                    {
                        for (int lnDp = 0; lnDp <= lcDPDetails.Length - 1; lnDp++)
                        {
                            // Blank entries, such as one produced by a trailing '|', are skipped
                            // without error.
                            if (!string.IsNullOrWhiteSpace(lcDPDetails[lnDp]))
                            {
                                string[] lcIndDp = lcDPDetails[lnDp].Split('~');

                                if (lcIndDp.Length > 0)
                                {
                                    lcClientid = Convert.ToString(lcIndDp[0]);
                                    lcDpid = Convert.ToString(lcIndDp[1]);
                                    lcClientName = Convert.ToString(lcIndDp[2]);

                                }

                                // The client id must be exactly 8 characters after trimming. When
                                // getNewEkycDPMaster returns null, the entry is reported as a
                                // duplicate client id.
                                if (lcClientid.Trim().Length != 8)
                                {
                                    lcErrors += "ERRDEL100: Client ID Length Must be Eight Character Long";

                                }
                                else
                                {
                                    ldtbl = new DataTable();


                                    ldtbl = getNewEkycDPMaster(loLdcommon, lcClientid, false, false);

                                    if (ldtbl == null)
                                    {
                                        lcErrors += "~EEDR015:Client Id Cannot Be Duplicated ";
                                    }

                                }


                                // The DP id has the same 8-character rule, also measured after
                                // trimming.
                                if (lcDpid.Trim().Length != 8)
                                {
                                    lcErrors += "ERRDEL100: DP ID Length Must be Eight Character Long";
                                }
                               
                                // The third field is a same-client-name flag and must be exactly
                                // "Y" or "N".
                                if (lcClientName != "Y")
                                {
                                    if (lcClientName != "N")
                                    {
                                        lcErrors += "ERRDEL100: CLIENNT Name Should For Either Y or N";
                                    }
                                }

                                EKyc.EkycData lcFormcodeekyc = new EKyc.EkycData();

                                string lcEncFormcode = string.Empty;

                                // Asks the EKyc.EkycData helper whether this client/DP pair
                                // already belongs to another form. Its last-but-one argument is
                                // true only for angle 2.
                                lcEncFormcode = lcFormcodeekyc.checkDuplicateDPid(loLdcommon, tnAngleselection, tcFormcode, lcClientid, lcDpid, (tnAngleselection == 2) ? true : false, false);

                                if (lcEncFormcode.Substring(0, 2) == "CAE")
                                {
                                    lcErrors += lcEncFormcode.Replace("DBA002~", "");

                                }

                                // Any error stops processing at the first failing entry. The
                                // transaction is disposed without Commit, so the MERGE and earlier
                                // inserts from this call are never committed on this path. Here
                                // the messages are not trimmed of a leading '~'.
                                if (!string.IsNullOrWhiteSpace(lcErrors))
                                {
                                    loLdcommon.gcErrormessage = "DBA002~Validation Error:" + lcErrors;

                                    if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                                    {
                                        loLdcommon.gcConn.Close();
                                    }

                                    if (ldtbl != null) { ldtbl.Dispose(); }
                                    if (ldbTransaction != null) { ldbTransaction.Dispose(); }
                                    if (ldcmd != null)
                                    {
                                        if (ldcmd.Parameters != null) { ldcmd.Parameters.Clear(); }
                                        ldcmd.Dispose();
                                    }

                                    return null;

                                }


                                // The padded form-code list is rebuilt for each entry, and the
                                // final update below reuses whichever list is current.
                                Formcodes = new List<string>();

                                var Clientid = new List<string>();
                                var DPId = new List<string>();
                                var ClientNameFlag = new List<string>();

                                Formcodes.Add(tcFormcode.PadRight(10, ' '));

                                Clientid.Add(lcClientid);
                                DPId.Add(lcDpid);
                                ClientNameFlag.Add(lcClientName);

                                // Each detail row takes its DPSEQ from the DPIOS sequence and gets
                                // a NULL FILE_NAME plus a fresh timestamp.
                                if (tnAngleselection == 2)
                                {
                                    lcSql = "INSERT INTO DPIOS.QUAVEVIK_NEWEKYC_DETAILSFORM ";
                                    lcSql += "(CLIENTID,RELCODE,NEW_DPID,SAME_CLIENTNAME,DPSEQ,FILE_NAME,UPTIME) ";
                                    lcSql += "VALUES (:tcClientid,:tcFormcode,:tcDPId,:tcClientNameFlag ";
                                    lcSql += ",DPIOS.SEQ_NEWEKYC_DETAILSFORM.NEXTVAL,NULL,SYSTIMESTAMP)";
                                }

                                // The command object is reused, so the previous statement's
                                // parameters must be cleared before new ones are bound.
                                ldcmd.Parameters.Clear();
                                ldcmd.CommandText = lcSql;
                                ldcmd.CommandType = CommandType.Text;

                                ldcmd.BindByName = true;
                                ldcmd.ArrayBindCount = 1;

                                var ApfFcformcodes = ldcmd.Parameters.Add(":tcFormcode", Formcodes.ToArray());
                                var ApfClientid = ldcmd.Parameters.Add(":tcClientid", Clientid.ToArray());
                                ldcmd.Parameters.Add(":tcDPId", DPId.ToArray());
                                var ApfClientNameFlag = ldcmd.Parameters.Add(":tcClientNameFlag", ClientNameFlag.ToArray());

                                var ldrownoseq = ldcmd.ExecuteNonQuery();



                            }

                        }
                    }
                }

                // Runs whether or not any detail rows were inserted, changing the relation row to
                // 'IAPPF' inside the same transaction.
                lcSql = "Update QUAVEVIK_NEWEKYC_REL set MODULE_CODE = 'IAPPF' where RELCODE = :tcFormcode";

                ldcmd.Parameters.Clear();
                ldcmd.CommandText = lcSql;
                ldcmd.CommandType = CommandType.Text;

                ldcmd.BindByName = true;
                ldcmd.ArrayBindCount = 1;

                // Formcodes always holds the same padded form code here, whether it was built at
                // the start or during the last loop pass.
                var ApfFcformcodexx = ldcmd.Parameters.Add(":tcFormcode", Formcodes.ToArray());
                var ldrow = ldcmd.ExecuteNonQuery();
                // The MERGE, every detail insert and this update become durable together. If any
                // of them threw, the catch block rolls all of them back.
                ldbTransaction.Commit();

                // The transaction is disposed only after Commit, and the command is cleared and
                // disposed before returning.
                if (ldtbl != null) { ldtbl.Dispose(); }
                if (ldbTransaction != null) { ldbTransaction.Dispose(); }
                if (ldcmd != null)
                {
                    if (ldcmd.Parameters != null) { ldcmd.Parameters.Clear(); }
                    ldcmd.Dispose();
                }



                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // The success value is a resource string chosen by number, not a literal.
                return Resources.StringDecoder.ReadResourceString(5998);
            }
            catch (Exception Ex)
            {
                int lnErrorLineNumber = 0;

                if (Regex.IsMatch(Ex.StackTrace, @":line \d+"))
                {

                    if (Regex.Match(Ex.StackTrace, @":line \d+").Index > 0)
                    {
                        lnErrorLineNumber = Convert.ToInt32(Regex.Match(Ex.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                // Null when the failure happened before BeginTransaction, in which case there is
                // nothing to undo.
                if (ldbTransaction != null)
                {
                    ldbTransaction.Rollback();
                }

                if (loLdcommon.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // Produces text like "DBA002~<message> At.. UpdateSegmentDPDetails line number
                // 558", keeping the "DBA002~" prefix that callers expect from every failure.
                loLdcommon.gcErrormessage = "DBA002~" + Ex.Message + " At.. " + MethodBase.GetCurrentMethod().Name + " line number " + lnErrorLineNumber.ToString();
                
                // The log entry records lcSql, the last statement built before the failure,
                // alongside the stack trace and firm number.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, Ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSql);

                return null;
            }
            finally
            {
                // Runs on every exit from the try, success or failure. It disposes and nulls the
                // adapter and the connection on loLdcommon, so the caller must assign and open a
                // new connection before reusing that object.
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

}
