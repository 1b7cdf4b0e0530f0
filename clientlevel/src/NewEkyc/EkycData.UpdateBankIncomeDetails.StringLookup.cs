/*
 * Validates one eKYC form's income, declaration, in-person verification and bank details, then
 * writes them to the database in one transaction. Each check appends a '~'-prefixed message to an
 * error string. Lookup queries decide whether a code is valid by whether they return any rows.
 * When any message has collected, the method stops, puts the text in loLdcommon.gcErrormessage and
 * returns null. Otherwise it runs the main statement, then one statement per bank record, then
 * raises the form's PROCESS_STATUS, and commits. The caller must open loLdcommon.gcConn
 * beforehand, because every path through the try block disposes that connection and sets it to
 * null.
 */
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using clientlevel;
using BLL;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using EncodedStrings;



namespace NewEkyc
{
    public partial class EkycData : BllDisposable
    {
        
        

        #region "UpdateBankIncomeDetails"
        /// <summary>
        /// Returns a success message, or null with loLdcommon.gcErrormessage set. Statements are
        /// built only when tnAngleselection is 2. Bank records are processed only when tnUpdateBank
        /// is 1. The connection, the data adapter and the error message all live on loLdcommon and
        /// are shared with the caller.
        /// </summary>
        public string UpdateBankIncomeDetails(Cliole loLdcommon, int tnAngleselection, string tcFormcode, string tcGstnumber, string tcAuthorizationtype, string tdAuthorizationdate, string tcPepstatus, string tcEducation, string tcAnnualincome, int tnNetworth, string tdNetworthdate, string tcPermaddresstypeflag, string tcCorresaddresstypeflag, string tdDeclarationdate, string tcDeclarationplace, string tcDocipvcode, string tdDocipvdate, string tcNameofpersondoingipv, string tcIpvpersondesignation, string tcOrgpersonipv, string tcPriorexperienceflag, int tnYearsincommodities, int tnYearsinotherinvestment, string tcDocsubmissioncode, int tnUpdateBank, string tcBankdetails,string tcOCRdone)
        {
            // Holds the most recent SQL text, so the catch block can pass the statement that
            // failed to the error log.
            string lcsqlcmd                 = string.Empty;
            // Declared outside the try block so the catch block can roll back once the transaction
            // has started.
            OracleTransaction loTrans       = null;
            // This return comes before the try block, so the finally block does not run and the
            // connection is left as it is.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Connection is not open";
                return null;
            }

            // Only a 32-bit process on a 64-bit OS is refused. On a 32-bit OS the check is skipped
            // entirely.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = "To Run Orbis Application, Minimum 4 GB RAM and 64 Bit Operating System is required.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }
           
            try
            {
                // Messages are joined with a leading '~'. For example, "~A~B" becomes "A~B" after
                // TrimStart, placed behind the lookup prefix.
                string sReturnmsg = string.Empty;
                string lcstatus = string.Empty;

                // Check Formcode
                DataTable ds = new DataTable();
                if (string.IsNullOrWhiteSpace(tcFormcode))
                {
                    sReturnmsg += "~Form code is empty";
                }
                else
                {
                    // Quotes in the form code are doubled by EscapeSqlLiteral, so a value like O'X
                    // stays inside the literal.
                    lcsqlcmd = "select FORMCODE,OFFLINEFILE from tblekyc_client_ind_pool_spool where FORMCODE = '" + EscapeSqlLiteral(tcFormcode) + "' ";
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlcmd, loLdcommon.gcConn);
                    int loFinddata = loLdcommon.moDataadapter.Fill(ds);
                    if (ds.Rows.Count == 0)
                    {
                        sReturnmsg += "~Not Found Form Code";
                    }

                }


                // An empty or unknown form code ends the method here, before any other field is
                // looked up.
                if (!string.IsNullOrWhiteSpace(sReturnmsg))
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(2802) + sReturnmsg.TrimStart('~');
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    ds?.Dispose();
                    ds = null;
                    return null;
                }

                // The match is exact and case-sensitive, so "self" is rejected. A null or empty
                // value is replaced by "Attorney", and that value is later written by the update.
                if (!string.IsNullOrEmpty(tcAuthorizationtype))
                {
                    if (tcAuthorizationtype != "Self")
                    {
                        if (tcAuthorizationtype != "Attorney")
                        {
                            if (tcAuthorizationtype != "Director")
                            {
                                sReturnmsg += "~Invalid Authorization Type";
                            }
                        }
                    }

                }
                else
                {
                    tcAuthorizationtype = "Attorney";
                }

                // An empty status skips the lookup and is written unchecked. A non-empty one must
                // match a row in the lookup query.
                if (!string.IsNullOrEmpty(tcPepstatus))
                {
                    ds = new DataTable();
                    lcsqlcmd = StringLookup.GetString(19483);
                    lcsqlcmd += StringLookup.GetString(19572);
                    lcsqlcmd += StringLookup.GetString(19657);
                    lcsqlcmd += StringLookup.GetString(19712) + EscapeSqlLiteral(tcPepstatus) + "' ";
                    lcsqlcmd += StringLookup.GetString(19763);
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlcmd, loLdcommon.gcConn);
                    int loFinddata1 = loLdcommon.moDataadapter.Fill(ds);

                    if (ds.Rows.Count == 0)
                    {
                        sReturnmsg += "~Invalid Politically Exposed Person Status";
                    }
                   
                }


                if (!string.IsNullOrEmpty(tcEducation))
                {
                    ds = new DataTable();
                    lcsqlcmd = StringLookup.GetString(19881);
                    lcsqlcmd += StringLookup.GetString(20087);
                    lcsqlcmd += StringLookup.GetString(20273);
                    // The trimmed value is used only for the lookup. The update later writes
                    // tcEducation as it was passed in.
                    lcsqlcmd += StringLookup.GetString(20388) + EscapeSqlLiteral(tcEducation.ToString().Trim()) + "' ";
                    lcsqlcmd += StringLookup.GetString(20532);
                    
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlcmd, loLdcommon.gcConn);
                    int loFinddataeducation = loLdcommon.moDataadapter.Fill(ds);

                    if (ds.Rows.Count == 0)
                    {
                        sReturnmsg += "~Invalid Educational Qualification";
                    }

                }

                // Uses the same pattern as the other lookups. When no rows come back, the income
                // value is rejected, and an empty value is never checked.
                if (!string.IsNullOrEmpty(tcAnnualincome))
                {
                    ds = new DataTable();
                    lcsqlcmd = StringLookup.GetString(20725);
                    lcsqlcmd += StringLookup.GetString(20812);
                    lcsqlcmd += StringLookup.GetString(20883);
                    lcsqlcmd += StringLookup.GetString(20946) + EscapeSqlLiteral(tcAnnualincome) + "' ";
                    lcsqlcmd += StringLookup.GetString(20983);
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlcmd, loLdcommon.gcConn);
                    int loFinddata2 = loLdcommon.moDataadapter.Fill(ds);

                    if (ds.Rows.Count == 0)
                    {
                        sReturnmsg += "~Invalid Gross Annual Income";
                    }
                    
                }


                // The flag is accepted if it is "D", "R" or one of three lookup strings. A blank
                // or whitespace-only flag is not checked at all.
                if (!string.IsNullOrWhiteSpace(tcPermaddresstypeflag))
                {
                    if (tcPermaddresstypeflag != "D" && tcPermaddresstypeflag != "R")
                    {
                        if (tcPermaddresstypeflag != StringLookup.GetString(21133) && tcPermaddresstypeflag != StringLookup.GetString(21138))
                        {
                            if (tcPermaddresstypeflag != StringLookup.GetString(21143))
                            {
                                sReturnmsg += "~Permanent Address Type flag is Invalid";
                            }
                        }
                    }
                }


                // Accepts the same five values as the permanent address flag, through a
                // differently nested set of checks.
                if (!string.IsNullOrWhiteSpace(tcCorresaddresstypeflag))
                {
                    if (tcCorresaddresstypeflag != "D")
                    {
                        if (tcCorresaddresstypeflag != "R" && tcCorresaddresstypeflag != StringLookup.GetString(21133))
                        {
                            if (tcCorresaddresstypeflag != StringLookup.GetString(21138))
                            {
                                if (tcCorresaddresstypeflag != StringLookup.GetString(21143))
                                {
                                    sReturnmsg += "~Corresponding Address Type flag is Invalid";
                                }

                            }
                        }
                    }
                }

                //VALIDATION
                if (tcDocipvcode != StringLookup.GetString(6787))
                {
                    // Unlike most checks, this one also runs when tcDocipvcode is null or empty.
                    // Such a value matches neither lookup string, so the message is added.
                    if (tcDocipvcode != StringLookup.GetString(6790))
                    {
                        sReturnmsg += "~App223R or App223S or App223T both are not available code. Please Validate Website To submit the Informations";
                    }
                }


                // An empty code skips the lookup. Otherwise at least one row must come back.
                if (!string.IsNullOrEmpty(tcDocsubmissioncode))
                {
                    ds = new DataTable();
                    lcsqlcmd = StringLookup.GetString(21357);
                    lcsqlcmd += StringLookup.GetString(21464);
                    lcsqlcmd += StringLookup.GetString(21567);
                    lcsqlcmd += StringLookup.GetString(21632) + EscapeSqlLiteral(tcDocsubmissioncode) + "' ";
                    lcsqlcmd += StringLookup.GetString(21691);
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlcmd, loLdcommon.gcConn);
                    int loFinddata3 = loLdcommon.moDataadapter.Fill(ds);

                    if (ds.Rows.Count == 0)
                    {
                        sReturnmsg += "~Invalid Document Submission Type Code";
                    }

                }



                // Every message from the checks above is reported together, so the caller sees all
                // invalid fields at once.
                if (!string.IsNullOrWhiteSpace(sReturnmsg))
                {
                    loLdcommon.gcErrormessage = StringLookup.GetString(2802) + sReturnmsg.TrimStart('~');
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    ds?.Rows?.Clear();
                    ds?.Dispose();
                    ds = null;
                    return null;
                }

                
                // The main update, every bank statement and the status update all share this
                // transaction, so a rollback in the catch block undoes all of them together.
                OracleCommand iCmd           = loLdcommon.gcConn.CreateCommand();
                loTrans                      = loLdcommon.gcConn.BeginTransaction();
                iCmd.Transaction             = loTrans;

                // Numeric values such as tnNetworth are added with ToString and are not escaped.
                // String values pass through EscapeSqlLiteral before being joined with the lookup
                // fragments.
                if (tnAngleselection == 2)
                {
                    lcsqlcmd = "";
                    lcsqlcmd += StringLookup.GetString(21825);
                    lcsqlcmd += StringLookup.GetString(21900) + EscapeSqlLiteral(tcFormcode) + StringLookup.GetString(7348);
                    lcsqlcmd += StringLookup.GetString(16450);
                    lcsqlcmd += StringLookup.GetString(16523);
                    lcsqlcmd += StringLookup.GetString(21937);
                    lcsqlcmd += StringLookup.GetString(21960) + EscapeSqlLiteral(tcGstnumber) + StringLookup.GetString(22009) + EscapeSqlLiteral(tcAuthorizationtype) + StringLookup.GetString(7743);
                    lcsqlcmd += StringLookup.GetString(22060) + EscapeSqlLiteral(tdAuthorizationdate) + StringLookup.GetString(22141) + EscapeSqlLiteral(tcPepstatus) + StringLookup.GetString(22206) + EscapeSqlLiteral(tcEducation) + StringLookup.GetString(7743);
                    lcsqlcmd += StringLookup.GetString(22241) + EscapeSqlLiteral(tcAnnualincome) + StringLookup.GetString(22296) + tnNetworth.ToString() + StringLookup.GetString(22335) + EscapeSqlLiteral(tdNetworthdate) + StringLookup.GetString(7641);
                    lcsqlcmd += StringLookup.GetString(22396) + EscapeSqlLiteral(tcPermaddresstypeflag) + StringLookup.GetString(22465) + EscapeSqlLiteral(tcCorresaddresstypeflag) + StringLookup.GetString(7743);
                    lcsqlcmd += StringLookup.GetString(22524) + EscapeSqlLiteral(tdDeclarationdate) + StringLookup.GetString(22601) + EscapeSqlLiteral(tcDeclarationplace) + StringLookup.GetString(22680) + EscapeSqlLiteral(tcDocipvcode) + StringLookup.GetString(7743);
                    lcsqlcmd += StringLookup.GetString(22717) + EscapeSqlLiteral(tdDocipvdate) + StringLookup.GetString(22784) + EscapeSqlLiteral(tcNameofpersondoingipv) + StringLookup.GetString(7743);
                    lcsqlcmd += StringLookup.GetString(22871) + EscapeSqlLiteral(tcIpvpersondesignation) + StringLookup.GetString(22942) + EscapeSqlLiteral(tcOrgpersonipv) + StringLookup.GetString(22983) + EscapeSqlLiteral(tcPriorexperienceflag) + StringLookup.GetString(7743);
                    lcsqlcmd += StringLookup.GetString(23038) + tnYearsincommodities.ToString() + StringLookup.GetString(23111) + tnYearsinotherinvestment.ToString() + StringLookup.GetString(23182) + EscapeSqlLiteral(tcDocsubmissioncode) + "' ";
                }

                // No parameters are added, so every value travels inside the command text.
                iCmd.CommandText = lcsqlcmd;
                iCmd.CommandType = CommandType.Text;
                iCmd.BindByName = true;
                iCmd.ArrayBindCount = 0;
                iCmd.ExecuteNonQuery();

                // Cleared so the bank checks below start collecting messages from empty.
                sReturnmsg = string.Empty;

                // Insert Bank Details
                if (tnUpdateBank == 1)
                {
                    string lcBankcode         = string.Empty;
                    string lcBankname         = string.Empty;
                    string lcIfsccode         = string.Empty;
                    string lcAccounttype      = string.Empty;
                    string lcMicrnumber       = string.Empty;
                    string lcAccountnumber    = string.Empty;
                    string lcAccountstatus    = string.Empty;
                    string lcStatusremarks    = string.Empty;
                    string lcBankbranch       = string.Empty;
                    string lcBankaddress      = string.Empty;
                    string lcBankcity         = string.Empty;
                    string lcBankdistrict     = string.Empty;
                    string lcBankstate        = string.Empty;


                    // Records are separated by '|' and fields by '~'. The thirteen fields come in
                    // this order: bank code, name, IFSC, account type, MICR, account number,
                    // status, remarks, branch, address, city, district, state. For example,
                    // "A~…|B~…" holds two records.
                    string[] lcBankdetails    = tcBankdetails.Split('|');



                    if (lcBankdetails.Length!=0)
                    {
                        for (int lnRow = 0; lnRow <= lcBankdetails.Length - 1; lnRow++)
                        {
                            // Empty elements are skipped, such as the one produced by a trailing
                            // '|'. A null tcBankdetails throws at Split and goes to the catch
                            // block.
                            if (!string.IsNullOrWhiteSpace(lcBankdetails[lnRow]))
                            {
                                string[] lcInrder = lcBankdetails[lnRow].Split('~');
                                if (lcInrder.Length!=0)
                                {
                                    // A record with fewer than thirteen fields throws here, and
                                    // the catch block rolls back the whole transaction, including
                                    // the main update.
                                    lcBankcode       = Convert.ToString(lcInrder[0]);
                                    lcBankname       = Convert.ToString(lcInrder[1]);
                                    lcIfsccode       = Convert.ToString(lcInrder[2]);
                                    lcAccounttype    = Convert.ToString(lcInrder[3]);
                                    lcMicrnumber     = Convert.ToString(lcInrder[4]);
                                    lcAccountnumber  = Convert.ToString(lcInrder[5]);
                                    lcAccountstatus  = Convert.ToString(lcInrder[6]);
                                    lcStatusremarks  = Convert.ToString(lcInrder[7]);
                                    lcBankbranch     = Convert.ToString(lcInrder[8]);
                                    lcBankaddress    = Convert.ToString(lcInrder[9]);
                                    lcBankcity       = Convert.ToString(lcInrder[10]);
                                    lcBankdistrict   = Convert.ToString(lcInrder[11]);
                                    lcBankstate      = Convert.ToString(lcInrder[12]);

                                }

                                    // All returns true for an empty string, so an empty account
                                    // number passes. This assignment replaces any message
                                    // collected so far instead of appending to it.
                                    if (lcAccountnumber.All(char.IsDigit) == false)
                                    {
                                        sReturnmsg = "~Invalid Bank MICR Number";
                                    }

                                    // The account type is valid only if this query returns at
                                    // least one row.
                                    ds = new DataTable();
                                    lcsqlcmd = StringLookup.GetString(23320);
                                    lcsqlcmd += StringLookup.GetString(23590);
                                    lcsqlcmd += StringLookup.GetString(23645) + EscapeSqlLiteral(lcAccounttype) + StringLookup.GetString(893);
                                    loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlcmd, loLdcommon.gcConn);
                                    int loBankaccountcheck = loLdcommon.moDataadapter.Fill(ds);

                                          if (ds == null)
                                          {
                                              sReturnmsg += "~Table Data Inset is Compulsory";
                                          }
                                          else if (ds.Rows.Count == 0)
                                          {
                                              sReturnmsg += "~Invalid Bank Account Type";
                                          }


                                     // Only "Active", "NA" and "Frozen" are accepted, matched
                                     // exactly.
                                     if(lcAccountstatus != "Active" && lcAccountstatus != "NA")
                                     {
                                            if(lcAccountstatus != "Frozen")
                                            {
                                                sReturnmsg += "~Invalid bank account status";
                                            }

                                     }
                                      
                                 

                                    // A bank code with no matching row is reported but does not
                                    // stop the remaining checks for this record.
                                    ds = new DataTable();
                                    lcsqlcmd = StringLookup.GetString(23861);
                                    lcsqlcmd += StringLookup.GetString(23934);
                                    lcsqlcmd += StringLookup.GetString(24005);
                                    lcsqlcmd += StringLookup.GetString(24058) + EscapeSqlLiteral(lcBankcode) + StringLookup.GetString(893);
                                    loLdcommon.moDataadapter = new OracleDataAdapter(lcsqlcmd, loLdcommon.gcConn);
                                    int loCheckbankcode = loLdcommon.moDataadapter.Fill(ds);
                                     if (ds != null)
                                     {
                                            if(ds.Rows.Count==0)
                                            {
                                                sReturnmsg += "~Bank Code is not available look up table. So, Please Truncate Table and Insert new record with new code";
                                            }
                                     }

                                    // Any non-empty result from checkspecialchar counts as a
                                    // failure and is appended after its lookup prefix.
                                    lcstatus = checkspecialchar(lcBankname.Trim(), StringLookup.GetString(24188));
                                    if (!string.IsNullOrWhiteSpace(lcstatus))
                                    {
                                        sReturnmsg = sReturnmsg + StringLookup.GetString(24225) + lcstatus;
                                    }

                                    // Remarks are optional. When present, they are checked with an
                                    // empty second argument.
                                    if (!string.IsNullOrWhiteSpace(lcStatusremarks))
                                    {
                                        lcstatus = checkspecialchar(lcStatusremarks.Trim(), "");
                                        if (!string.IsNullOrWhiteSpace(lcstatus))
                                        {
                                            sReturnmsg = sReturnmsg + StringLookup.GetString(24304) + lcstatus;
                                        }
                                    }

                                    // The first record that fails stops the method. Unlike the
                                    // earlier reports, this message keeps its leading '~'. Commit
                                    // is never reached, so nothing is committed on this path.
                                    if (!string.IsNullOrWhiteSpace(sReturnmsg))
                                    {
                                        loLdcommon.gcErrormessage = StringLookup.GetString(2802) + sReturnmsg;
                                        if (loLdcommon.gcConn.State == ConnectionState.Open)
                                        {
                                            loLdcommon.gcConn.Close();
                                        }
                                        ds?.Dispose();
                                        ds = null;
                                        return null;
                                    }

                                    // The statement for one record combines the form code, bank
                                    // code and account number with the other bank fields and
                                    // tcOCRdone.
                                    if (tnAngleselection == 2)
                                {
                                    lcsqlcmd = StringLookup.GetString(24411);
                                    lcsqlcmd += StringLookup.GetString(24482) + EscapeSqlLiteral(tcFormcode) + StringLookup.GetString(24517) + EscapeSqlLiteral(lcBankcode) + StringLookup.GetString(24550) + EscapeSqlLiteral(lcAccountnumber) + StringLookup.GetString(24583);
                                    lcsqlcmd += StringLookup.GetString(24652);
                                    lcsqlcmd += StringLookup.GetString(16523);
                                    lcsqlcmd += StringLookup.GetString(24721);
                                    lcsqlcmd += StringLookup.GetString(24758) + EscapeSqlLiteral(lcBankname) + StringLookup.GetString(24912) + EscapeSqlLiteral(lcAccounttype) + StringLookup.GetString(24947) + EscapeSqlLiteral(lcIfsccode)
                                              + StringLookup.GetString(24982) + EscapeSqlLiteral(lcAccountstatus) + StringLookup.GetString(25027) + EscapeSqlLiteral(lcMicrnumber) + StringLookup.GetString(25114) + EscapeSqlLiteral(lcStatusremarks) + StringLookup.GetString(25167);
                                    lcsqlcmd += StringLookup.GetString(25186) + EscapeSqlLiteral(lcBankbranch) + StringLookup.GetString(25267) + EscapeSqlLiteral(lcBankaddress) + StringLookup.GetString(25374);
                                    lcsqlcmd += StringLookup.GetString(25429) + EscapeSqlLiteral(lcBankcity) + StringLookup.GetString(25480) + EscapeSqlLiteral(lcBankdistrict) + StringLookup.GetString(25525) + EscapeSqlLiteral(lcBankstate)
                                              + StringLookup.GetString(18918) + EscapeSqlLiteral(tcOCRdone) + StringLookup.GetString(25558);
                                    lcsqlcmd += StringLookup.GetString(25565);
                                    lcsqlcmd += StringLookup.GetString(25616);
                                    lcsqlcmd += StringLookup.GetString(25649);
                                    lcsqlcmd += StringLookup.GetString(25911);
                                    lcsqlcmd += StringLookup.GetString(26141);
                                    lcsqlcmd += StringLookup.GetString(26172) + EscapeSqlLiteral(tcFormcode) + StringLookup.GetString(5983) + EscapeSqlLiteral(lcBankcode) + StringLookup.GetString(5983) + EscapeSqlLiteral(lcBankname)
                                              + StringLookup.GetString(5983) + EscapeSqlLiteral(lcMicrnumber) + StringLookup.GetString(5983) + EscapeSqlLiteral(lcAccounttype) + StringLookup.GetString(5983) + EscapeSqlLiteral(lcIfsccode)
                                              + StringLookup.GetString(26201) + EscapeSqlLiteral(lcAccountstatus) + StringLookup.GetString(26222) + EscapeSqlLiteral(lcAccountnumber) + StringLookup.GetString(26283) + EscapeSqlLiteral(lcStatusremarks) + StringLookup.GetString(25167);
                                    lcsqlcmd += StringLookup.GetString(26308) + EscapeSqlLiteral(lcBankstate) + StringLookup.GetString(26335) + EscapeSqlLiteral(lcBankbranch) + StringLookup.GetString(26360) + EscapeSqlLiteral(lcBankaddress)
                                              + StringLookup.GetString(26433) + EscapeSqlLiteral(lcBankcity) + StringLookup.GetString(5983) + EscapeSqlLiteral(lcBankdistrict) + StringLookup.GetString(5983) + EscapeSqlLiteral(tcOCRdone) + StringLookup.GetString(26490);
                                    
                                }

                                // The same command object is reused for each record, so its
                                // parameters are cleared before every run.
                                iCmd.Parameters.Clear();
                                iCmd.CommandText = lcsqlcmd;
                                iCmd.CommandType = CommandType.Text;
                                iCmd.BindByName = true;
                                iCmd.ArrayBindCount = 0;
                                int loResult = iCmd.ExecuteNonQuery();
                            }
                        }
                    }
                    

                }

                // NVL counts a null status as 0. For example, null becomes 110 and 110 becomes
                // 220. This runs whether or not bank records were processed.
                lcsqlcmd = "update tblekyc_client_ind_pool_spool set PROCESS_STATUS=NVL(PROCESS_STATUS,0)+110  where FORMCODE = '" + EscapeSqlLiteral(tcFormcode) + StringLookup.GetString(26699);
                iCmd.Parameters.Clear();
                iCmd.CommandText = lcsqlcmd;
                iCmd.CommandType = CommandType.Text;
                iCmd.BindByName = true;
                iCmd.ArrayBindCount = 0;
                int loResult1 = iCmd.ExecuteNonQuery();

                // Commit runs only after every statement has succeeded. Any exception before this
                // point leads to the rollback in the catch block.
                loTrans.Commit();
                loTrans?.Dispose();
                loTrans = null;

                iCmd?.Parameters?.Clear();
                iCmd?.Dispose();
                iCmd = null;
                ds?.Rows?.Clear();
                ds?.Dispose();
                ds = null;
                

                // The connection is closed here, and then the finally block disposes it.
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return "Bank Income Details Updated Succesfully";
            }
            catch (Exception loErr)
            {
                int lcLoc = 0;
                if (Regex.IsMatch(loErr.StackTrace, @"(?<= in ).*:line (\d+)"))
                {
                    if (Regex.Match(loErr.StackTrace, @"(?<= in ).*:line (\d+)").Index > 0)
                        lcLoc = Convert.ToInt32(Regex.Match(loErr.StackTrace, @"(?<= in ).*:line (\d+)").Groups[1].Value);
                }
                // loTrans is null when the failure came before BeginTransaction, and then there is
                // nothing to roll back.
                if (loTrans != null)
                {
                    loTrans.Rollback();
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The message combines the lookup prefix, the exception text, the method name and
                // the extracted line number.
                loLdcommon.gcErrormessage = StringLookup.GetString(2802) + loErr.Message + " METHOD: " + MethodBase.GetCurrentMethod().Name + " IN LINE NUMBER: " + lcLoc.ToString();
                // lcsqlcmd is logged with the error, which shows the statement that was being
                // prepared or run when the failure happened.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loErr.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcsqlcmd);
                return null;
               
            }
            finally
            {
                // The adapter is null if the form code was empty, or if a failure happened before
                // any query ran. In that case there is nothing to dispose.
                loLdcommon.moDataadapter?.Dispose();
                // Clearing the adapter keeps a disposed instance from staying on loLdcommon.
                loLdcommon.moDataadapter = null;
                // The connection is disposed and set to null after success, after validation
                // failures and after exceptions alike. The caller must assign a new one before
                // calling again.
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
            
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal. For example,
        /// O'Neil becomes O''Neil. A null input returns null, which adds nothing when concatenated.
        /// </summary>
        private static string EscapeSqlLiteral(string tcValue)
        {
            return tcValue?.Replace("'", "''");
        }
        #endregion
    }
}
