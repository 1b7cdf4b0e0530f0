/*
 * Checks a form's income, declaration and identity-verification values against Oracle lookup
 * tables, then writes them to the form's employeeinformation row inside one transaction. When
 * tnUpdateBank is 1 it also checks and writes each bank account in tcBankdetails, then marks the
 * form's final state and commits. All database work goes through loLdcommon: its open connection,
 * data adapter and error message are shared state, and the connection must be open on entry. The
 * connection is closed and disposed before the method returns. The method returns a resource
 * string on success, or null with loLdcommon.gcErrormessage set on any failure.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Linq;
using System.Reflection;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;
using System.Net.Http;
using System.Net.Http.Headers;
using Chilkat;
using BLL;
using clientlevel;
using Resources;

namespace NewEkyc
{
public partial class EkycData : BllDisposable
{
      /// <summary>
      /// Takes dates as text in 'yyyy-mm-dd hh24:mi:ss' form, because the update converts them with
      /// Oracle to_date. tnAngleselection must be 2 for the update statements to be built.
      /// tcBankdetails is read only when tnUpdateBank is 1.
      /// </summary>
      public string UpdateBankIncomeDetails(Cliole loLdcommon, int tnAngleselection, string tcFormcode, string tcGstnumber, string tcAuthorizationtype, string tdAuthorizationdate, string tcPepstatus, string tcEducation, string tcAnnualincome, int tnNetworth, string tdNetworthdate, string tcPermaddresstypeflag, string tcCorresaddresstypeflag, string tdDeclarationdate, string tcDeclarationplace, string tcDocipvcode, string tdDocipvdate, string tcNameofpersondoingipv, string tcIpvpersondesignation, string tcOrgpersonipv, string tcPriorexperienceflag, int tnYearsincommodities, int tnYearsinotherinvestment, string tcDocsubmissioncode, int tnUpdateBank, string tcBankdetails, string tcOCRdone)
        {
            // lcSql is declared outside the try so the catch block can pass the last statement
            // text to the error log.
            string lcSql = string.Empty;
            // lotra starts as null so the catch block can tell whether a transaction was begun
            // before the failure and roll back only then.
            OracleTransaction lotra = null;
            // The caller must open the connection first; the method never opens it. In this case
            // it returns before the try, so the finally block does not dispose the connection.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage; return null;
            }
            // Only a 64-bit OS running a 32-bit process is rejected; a 32-bit OS passes this
            // check. On rejection the connection is closed but not disposed, because the finally
            // block is not reached.
            if (Environment.Is64BitOperatingSystem)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    return null;
                }
            }
            try
            {
                string lcError = string.Empty;
                string lcMessage = string.Empty;
                DataTable loTable = new DataTable();
                // The form code is the key for every later update, so a blank code or one with no
                // employeeinformation row stops the method here, before any other field is
                // checked.
                if (string.IsNullOrWhiteSpace(tcFormcode))
                {
                    lcError += StringDecoder.ReadResourceString(6076);
                }
                else
                {
                    // Single quotes are doubled so a value such as O'Neil stays inside the SQL
                    // string literal. The raw code is used here, while the later bound parameters
                    // use a space-padded copy.
                    lcSql = "select * from employeeinformation where formcode =" + "'" + tcFormcode.Replace("'", "''") + "'";
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.Fill(loTable);
                    if(loTable.Rows.Count==0)
                    {
                        lcError += StringDecoder.ReadResourceString(6258);
                    }
                }
                // Errors from the form-code check are reported at once. Because of this early
                // exit, the field checks below always run against a form that exists.
                if (string.IsNullOrWhiteSpace(lcError) == false)
                {
                    // Error fragments may begin with '~', so TrimStart removes leading tildes
                    // before the message is prefixed with the common heading resource.
                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(2041) + lcError.TrimStart('~');
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    if (loTable != null) { loTable.Dispose(); loTable = null; }
                    return null;
                }

                // A non-empty authorization type must equal one of three resource values. An empty
                // or null one is replaced by a default before the update, so the column is never
                // written as empty from this path.
                if (string.IsNullOrEmpty(tcAuthorizationtype) == false)
                {
                    if (tcAuthorizationtype != StringDecoder.ReadResourceString(29311) && tcAuthorizationtype != StringDecoder.ReadResourceString(29322))
                    {
                        if (tcAuthorizationtype != StringDecoder.ReadResourceString(29337))
                        {
                            lcError += StringDecoder.ReadResourceString(29356);
                        }
                    }
                }
                else
                {
                    tcAuthorizationtype = StringDecoder.ReadResourceString(29322);
                }

                // The PEP value is accepted only when at least one unlocked employeeincome row
                // matches the filter below. The row's contents are not read; only the row count
                // matters.
                if (string.IsNullOrEmpty(tcPepstatus) == false)
                {
                    loTable = new DataTable();
                    lcSql = "";
                    lcSql += "select coalesce(pepcheck,'N')pepcheck ";
                    lcSql += "from employeeincome ";
                    lcSql += "where lockflag='N' and formcode = " + "'" + tcPepstatus.Replace("'", "''") + "'" + " ";
                    lcSql += "and Species in(select Empfkey from genmst where Category='100049' and lockflag='N' and description='Yes')";
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                    int return_val = loLdcommon.moDataadapter.Fill(loTable);
                    // return_val holds the fill count, but the check reads loTable.Rows.Count,
                    // which gives the same result for a fresh table.
                    if (loTable.Rows.Count == 0)
                    {
                        lcError += StringDecoder.ReadResourceString(29802);
                    }
                }

                // Education must be an empfkey that is unlocked in employeeinformation and also
                // appears in genmst category '100030'. The value is trimmed before quoting, while
                // the value stored by the update is not trimmed.
                if (string.IsNullOrEmpty(tcEducation) == false)
                {
                    loTable = new DataTable();
                    lcSql = "";
                    lcSql += "select empFkey ";
                    lcSql += "from employeeinformation ";
                    lcSql += "where lockflag='N' and empfkey in(select empfkey from genmst where category='100030' and lockflag='N') and empFkey = ";
                    lcSql += "'" + tcEducation.Trim().Replace("'", "''") + "'";
                    lcSql += " and rownum=1 ";
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.Fill(loTable);
                    if (loTable.Rows.Count == 0)
                    {
                        lcError += StringDecoder.ReadResourceString(30652);
                    }
                }

                // Annual income must match a shortval of an unlocked genmst row in category
                // '100010'. rownum=1 limits the lookup to at most one row, since only existence is
                // checked.
                if (string.IsNullOrEmpty(tcAnnualincome) == false)
                {
                    loTable = new DataTable();
                    lcSql = "";
                    lcSql += "select shortval ";
                    lcSql += "from genmst ";
                    lcSql += "where lockflag='N' and category='100010' and shortval = ";
                    lcSql += "'" + tcAnnualincome.Replace("'", "''") + "'" + " ";
                    lcSql += "and rownum=1 ";
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                    int return_val = loLdcommon.moDataadapter.Fill(loTable);
                    if (loTable.Rows.Count == 0)
                    {
                        lcError += StringDecoder.ReadResourceString(31052);
                    }
                }

                // A non-blank permanent address flag must equal one of five resource values; each
                // nested test falls through only when the previous one did not match. A blank flag
                // skips the check and is written as given.
                if (string.IsNullOrWhiteSpace(tcPermaddresstypeflag) == false)
                {
                    if (tcPermaddresstypeflag != StringDecoder.ReadResourceString(13601))
                    {
                        if (tcPermaddresstypeflag != StringDecoder.ReadResourceString(13606))
                        {
                            if (tcPermaddresstypeflag != StringDecoder.ReadResourceString(31117))
                            {
                                if (tcPermaddresstypeflag != StringDecoder.ReadResourceString(31122))
                                {
                                    if (tcPermaddresstypeflag != StringDecoder.ReadResourceString(31127))
                                    {
                                        lcError += StringDecoder.ReadResourceString(31132);
                                    }
                                }
                            }
                        }
                    }
                }

                // The correspondence flag uses the same five allowed values as the permanent flag
                // but appends its own error resource, so the message shows which field failed.
                if (string.IsNullOrWhiteSpace(tcCorresaddresstypeflag) == false)
                {
                    if (tcCorresaddresstypeflag != StringDecoder.ReadResourceString(13601))
                    {
                        if (tcCorresaddresstypeflag != StringDecoder.ReadResourceString(13606))
                        {
                            if (tcCorresaddresstypeflag != StringDecoder.ReadResourceString(31117))
                            {
                                if (tcCorresaddresstypeflag != StringDecoder.ReadResourceString(31122))
                                {
                                    if (tcCorresaddresstypeflag != StringDecoder.ReadResourceString(31127))
                                    {
                                        lcError += StringDecoder.ReadResourceString(31199);
                                    }
                                }
                            }
                        }
                    }
                }

                // Unlike the other fields, the IPV document code is checked even when null or
                // empty. Such a value equals neither allowed value and therefore always adds an
                // error.
                if (tcDocipvcode != StringDecoder.ReadResourceString(6717))
                {
                    if (tcDocipvcode != StringDecoder.ReadResourceString(6720))
                    {
                        lcError += StringDecoder.ReadResourceString(31276);
                    }
                }

                // The query computes ipvcheck, apm and source-of-funds indicator columns, but only
                // the existence of a matching row is tested here; the computed texts are not read.
                if (string.IsNullOrEmpty(tcDocsubmissioncode) == false)
                {
                    loTable = new DataTable();
                    lcSql = "";
                    lcSql += "Select coalesce(ipvcheck,'N') as ipvcheck, ";
                    // apm values below 1000, or null (which is treated as 0), yield the text
                    // 'apm>=1000;', and anything else yields an empty string. For example, apm 800
                    // gives 'apm>=1000;' and apm 1500 gives ''.
                    lcSql += "Case when coalesce(apm,0)<1000 Then 'apm>=1000;' Else '' End as apm, ";
                    lcSql += "Case when coalesce(sourceoffunds,'?')='?' Then 'SourceOfFunds;' Else '' End As sourceoffunds ";
                    lcSql += "from employeeincome ";
                    lcSql += "where lockflag='N' and species in(select empfkey ";
                    lcSql += "from genmst where category='100049' and lockflag='N' and upper(description)=upper('yes')) ";
                    lcSql += "and formcode = " + "'" + tcDocsubmissioncode.Replace("'", "''") + "'" + " ";
                    lcSql += "and rownum=1 ";
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                    int return_val = loLdcommon.moDataadapter.Fill(loTable);
                    if (loTable.Rows.Count == 0)
                    {
                        lcError += StringDecoder.ReadResourceString(31738);
                    }
                }

                // Errors from all field checks are collected first and reported together, so one
                // call lists every failing field rather than only the first one.
                if (string.IsNullOrWhiteSpace(lcError) == false)
                {
                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(2041) + lcError.TrimStart('~');
                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                    // loTable refers only to the most recently filled table. Earlier tables
                    // created by the checks are replaced without being disposed here.
                    if (loTable != null)
                    {
                        loTable.Rows.Clear();
                        loTable.Dispose(); loTable = null;
                    }
                    return null;
                }

                // A single command and transaction carry all three updates, so the form row, the
                // bank rows and the final state are committed together or not at all.
                OracleCommand loCmd = loLdcommon.gcConn.CreateCommand();
                lotra = loLdcommon.gcConn.BeginTransaction();
                loCmd.Transaction = lotra;
                // Each value is wrapped in a one-element list because the parameters are later
                // bound as arrays with ArrayBindCount 1. With that count, every statement executes
                // exactly once.
                List<string> lsFormcode = new List<string>();
                List<string> lsgstnumber = new List<string>();
                List<string> lsauthorizationtype = new List<string>();
                List<string> lsauthorizationdate = new List<string>();
                List<string> lspepstatus = new List<string>();
                List<string> lseducation = new List<string>();
                List<string> lsannualincome = new List<string>();
                List<long> lnnetworth = new List<long>();
                List<string> lsnetworthdate = new List<string>();
                List<string> lspermaddresstypeflag = new List<string>();
                List<string> lscorresaddresstypeflag = new List<string>();
                List<string> lsdeclarationdate = new List<string>();
                List<string> lsdeclarationplace = new List<string>();
                List<string> lsdocipvcode = new List<string>();
                List<string> lsdocipvdate = new List<string>();
                List<string> lsnameofpersondoingipv = new List<string>();
                List<string> lsipvpersondesignation = new List<string>();
                List<string> lsorgpersonipv = new List<string>();
                List<string> lspriorexperienceflag = new List<string>();
                List<long> lnyearsincommodities = new List<long>();
                List<long> lnyearsinotherinvestment = new List<long>();
                List<string> lsdocsubmissioncode = new List<string>();
                // The form code is padded with trailing spaces to 10 characters; for example,
                // "F123" becomes "F123" followed by six spaces. This is the value the WHERE clause
                // compares against.
                lsFormcode.Add(tcFormcode.PadRight(10, ' '));
                lsgstnumber.Add(tcGstnumber);
                lsauthorizationtype.Add(tcAuthorizationtype);
                lsauthorizationdate.Add(tdAuthorizationdate);
                lspepstatus.Add(tcPepstatus);
                lseducation.Add(tcEducation);
                lsannualincome.Add(tcAnnualincome);
                // The int arguments are widened into long lists, so networth and the experience
                // year counts are bound as 64-bit array elements.
                lnnetworth.Add(tnNetworth);
                lsnetworthdate.Add(tdNetworthdate);
                lspermaddresstypeflag.Add(tcPermaddresstypeflag);
                lscorresaddresstypeflag.Add(tcCorresaddresstypeflag);
                lsdeclarationdate.Add(tdDeclarationdate);
                lsdeclarationplace.Add(tcDeclarationplace);
                lsdocipvcode.Add(tcDocipvcode);
                lsdocipvdate.Add(tdDocipvdate);
                lsnameofpersondoingipv.Add(tcNameofpersondoingipv);
                lsipvpersondesignation.Add(tcIpvpersondesignation);
                lsorgpersonipv.Add(tcOrgpersonipv);
                lspriorexperienceflag.Add(tcPriorexperienceflag);
                lnyearsincommodities.Add(tnYearsincommodities);
                lnyearsinotherinvestment.Add(tnYearsinotherinvestment);
                lsdocsubmissioncode.Add(tcDocsubmissioncode);
                // The update text is built only when tnAngleselection is 2. It touches unlocked
                // rows only, so a locked form row is left unchanged without raising an error.
                if (tnAngleselection == 2)
                {
                    lcSql = "";
                    lcSql += "update employeeinformation mst set ";
                    lcSql += "mst.GstNumber=:lsgstnumber,";
                    lcSql += "mst.AuthorizationType=:lsauthorizationtype,";
                    lcSql += "mst.AuthorizationDate=to_date(:lsauthorizationdate,'yyyy-mm-dd hh24:mi:ss'),";
                    lcSql += "mst.pepstatus=:lspepstatus,";
                    lcSql += "mst.education=:lseducation,";
                    lcSql += "mst.annualincome=:lsannualincome,";
                    lcSql += "mst.networth=:lnnetworth, ";
                    lcSql += "mst.networthdate=to_date(:lsnetworthdate,'yyyy-mm-dd hh24:mi:ss'),";
                    lcSql += "mst.permaddresstypeflag=:lspermaddresstypeflag,";
                    // The correspondence flag is stored in the todcaddresstypeflag column.
                    lcSql += "mst.todcaddresstypeflag=:lscorresaddresstypeflag,";
                    lcSql += "mst.declarationdate=to_date(:lsdeclarationdate,'yyyy-mm-dd hh24:mi:ss'),";
                    lcSql += "mst.declarationplace=:lsdeclarationplace,";
                    lcSql += "mst.docipv=:lsdocipvcode,";
                    lcSql += "mst.ipvdate=to_date(:lsdocipvdate,'yyyy-mm-dd hh24:mi:ss'),";
                    lcSql += "mst.ipvname=:lsnameofpersondoingipv,";
                    lcSql += "mst.ipvdesignation=:lsipvpersondesignation,";
                    lcSql += "mst.ipvby=:lsorgpersonipv,";
                    lcSql += "mst.priorexperience=:lspriorexperienceflag,";
                    // tnYearsincommodities is written to the yearsinmf column.
                    lcSql += "mst.yearsinmf=:lnyearsincommodities,";
                    lcSql += "mst.yearsinotherinvestment=:lnyearsinotherinvestment, ";
                    lcSql += "mst.docsubmission=:lsdocsubmissioncode ";
                    lcSql += "where mst.lockflag='N' ";
                    lcSql += "and mst.formcode=:lsformcode ";
                }
                loCmd.CommandText = lcSql;
                loCmd.CommandType = CommandType.Text;
                // With BindByName true, parameters match by their :name in the SQL, so the order
                // of the Add calls below need not follow the order of the SET list.
                loCmd.BindByName = true;
                // An ArrayBindCount of 1 tells ODP.NET to take one element from each array
                // parameter, which makes the array binding act like ordinary scalar binding.
                loCmd.ArrayBindCount = 1;
                loCmd.Parameters.Add("lsformcode", lsFormcode.ToArray());
                loCmd.Parameters.Add("lsgstnumber", lsgstnumber.ToArray());
                loCmd.Parameters.Add("lsauthorizationtype", lsauthorizationtype.ToArray());
                loCmd.Parameters.Add("lsauthorizationdate", lsauthorizationdate.ToArray());
                loCmd.Parameters.Add("lspepstatus", lspepstatus.ToArray());
                loCmd.Parameters.Add("lseducation", lseducation.ToArray());
                loCmd.Parameters.Add("lsannualincome", lsannualincome.ToArray());
                loCmd.Parameters.Add("lnnetworth", lnnetworth.ToArray());
                loCmd.Parameters.Add("lsnetworthdate", lsnetworthdate.ToArray());
                loCmd.Parameters.Add("lspermaddresstypeflag", lspermaddresstypeflag.ToArray());
                loCmd.Parameters.Add("lscorresaddresstypeflag", lscorresaddresstypeflag.ToArray());
                loCmd.Parameters.Add("lsdeclarationdate", lsdeclarationdate.ToArray());
                loCmd.Parameters.Add("lsdeclarationplace", lsdeclarationplace.ToArray());
                loCmd.Parameters.Add("lsdocipvcode", lsdocipvcode.ToArray());
                loCmd.Parameters.Add("lsdocipvdate", lsdocipvdate.ToArray());
                loCmd.Parameters.Add("lsnameofpersondoingipv", lsnameofpersondoingipv.ToArray());
                loCmd.Parameters.Add("lsipvpersondesignation", lsipvpersondesignation.ToArray());
                loCmd.Parameters.Add("lsorgpersonipv", lsorgpersonipv.ToArray());
                loCmd.Parameters.Add("lspriorexperienceflag", lspriorexperienceflag.ToArray());
                loCmd.Parameters.Add("lnyearsincommodities", lnyearsincommodities.ToArray());
                loCmd.Parameters.Add("lnyearsinotherinvestment", lnyearsinotherinvestment.ToArray());
                loCmd.Parameters.Add("lsdocsubmissioncode", lsdocsubmissioncode.ToArray());
                loCmd.BindByName = true;
                loCmd.ArrayBindCount = 1;
                // The affected-row count is not checked, so matching zero rows (for example, a
                // locked form) does not stop the method.
                int return_value = loCmd.ExecuteNonQuery();
                // lcError is reset so that the bank-record checks start with an empty message,
                // separate from the earlier field validation.
                lcError = string.Empty;
                if (tnUpdateBank == 1)
                {
                    string lsbsebankname = string.Empty;
                    string lsBankname = string.Empty;
                    string lsBranchname = string.Empty;
                    string lsMicr = string.Empty;
                    string lsbankname = string.Empty;
                    string lsifsc = string.Empty;
                    string lsBranchAddress = string.Empty;
                    string lsAccountType = string.Empty;
                    string lsAccountNumber = string.Empty;
                    string lsIsPrimaryBank = string.Empty;
                    string lsbankverifystatus = string.Empty;
                    string lsname = string.Empty;
                    string lsbsebankcode = string.Empty;
                    // Records are separated by '|' and fields within a record by '~'. Blank
                    // records are skipped. A null tcBankdetails throws here, and the catch block
                    // then rolls back the form update.
                    string[] lsarrbankdetails = tcBankdetails.Split('|');
                    if (lsarrbankdetails.Length > 0)
                    {
                        for (int i = 0; i <= lsarrbankdetails.Length - 1; i++)
                        {
                            if (string.IsNullOrWhiteSpace(lsarrbankdetails[i]) == false)
                            {
                                // Each record needs at least 13 '~' fields in a fixed order. A
                                // shorter record throws IndexOutOfRangeException, which the catch
                                // block turns into a rollback and an error message.
                                string[] lsarrsplit = lsarrbankdetails[i].Split('~');
                                if (lsarrsplit.Length > 0)
                                {
                                    lsAccountNumber = Convert.ToString(lsarrsplit[0]);
                                    lsBankname = Convert.ToString(lsarrsplit[1]);
                                    lsname = Convert.ToString(lsarrsplit[2]);
                                    lsAccountType = Convert.ToString(lsarrsplit[3]);
                                    lsBranchname = Convert.ToString(lsarrsplit[4]);
                                    lsMicr = Convert.ToString(lsarrsplit[5]);
                                    lsIsPrimaryBank = Convert.ToString(lsarrsplit[6]);
                                    lsifsc = Convert.ToString(lsarrsplit[7]);
                                    // Field 8 is later written to the bsebankname column, while
                                    // field 11 (lsbsebankname) goes to bsename. The variable names
                                    // do not match their target columns.
                                    lsbankname = Convert.ToString(lsarrsplit[8]);
                                    lsbankverifystatus = Convert.ToString(lsarrsplit[9]);
                                    lsBranchAddress = Convert.ToString(lsarrsplit[10]);
                                    lsbsebankname = Convert.ToString(lsarrsplit[11]);
                                    lsbsebankcode = Convert.ToString(lsarrsplit[12]);
                                }
                                // An empty MICR passes, because All returns true on an empty
                                // string. This line assigns instead of appending, but lcError is
                                // always empty at this point, since any earlier error has already
                                // returned.
                                if (lsMicr.All(char.IsDigit) == false)
                                {
                                    lcError = StringDecoder.ReadResourceString(36626);
                                }
                                loTable = new DataTable();
                                lcSql = "";
                                lcSql += "select shortval from genmst ";
                                // The account type text must match a genmst description in
                                // category 100028. Unlike the other lookups, this query does not
                                // filter on lockflag.
                                lcSql += "where category=100028 and description=";
                                lcSql += "'" + lsAccountType.Replace("'", "''") + "'" + " and rownum=1";
                                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                                int return_val = loLdcommon.moDataadapter.Fill(loTable);
                                if (loTable.Rows.Count == 0)
                                {
                                    lcError += StringDecoder.ReadResourceString(37071);
                                }
                                // The primary-bank flag must equal one of three resource values;
                                // any other value, including an empty one, adds an error.
                                if (lsIsPrimaryBank != StringDecoder.ReadResourceString(37154))
                                {
                                    if (lsIsPrimaryBank != StringDecoder.ReadResourceString(37169))
                                    {
                                        if (lsIsPrimaryBank != StringDecoder.ReadResourceString(37182))
                                        {
                                            lcError += StringDecoder.ReadResourceString(37197);
                                        }
                                    }
                                }
                                // The account number must already exist in an unlocked
                                // userbankaccount row. The update that follows changes existing
                                // accounts and never inserts new ones.
                                loTable = new DataTable();
                                lcSql = "";
                                lcSql += "select 1 from userbankaccount ";
                                lcSql += "where lockflag='N' ";
                                lcSql += "and accountnumber = ";
                                lcSql += "'" + lsAccountNumber.Replace("'", "''") + "'" + " ";
                                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                                loLdcommon.moDataadapter.Fill(loTable);
                                if (loTable != null)
                                {
                                    if (loTable.Rows.Count == 0)
                                    {
                                        lcError += StringDecoder.ReadResourceString(37494);
                                    }
                                }
                                // checkspecialchar returns a non-empty text when it rejects a
                                // value, and that text is appended after a '~' separator. The IFSC
                                // is checked only when present.
                                lcMessage = checkspecialchar(lsBankname.Trim(), StringDecoder.ReadResourceString(37577));
                                if (string.IsNullOrWhiteSpace(lcMessage) == false)
                                {
                                    lcError = lcError + "~" + lcMessage;
                                }
                                if (string.IsNullOrWhiteSpace(lsifsc) == false)
                                {
                                    lcMessage = checkspecialchar(lsifsc.Trim(), "");
                                    if (string.IsNullOrWhiteSpace(lcMessage) == false)
                                    {
                                        lcError = lcError + "~" + lcMessage;
                                    }
                                }
                                // An invalid record returns here before Commit runs. The form
                                // update and any bank records already updated in this transaction
                                // are therefore left uncommitted. This message is not passed
                                // through TrimStart, so it can keep a leading '~'.
                                if (string.IsNullOrWhiteSpace(lcError) == false)
                                {
                                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(2041) + lcError;
                                    if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                                    if (loTable != null)
                                    {
                                        loTable.Dispose(); loTable = null;
                                    }
                                    return null;
                                }

                                // The lists are rebuilt for each record, so each execution binds
                                // only that record's values. The form code list is replaced, not
                                // appended to.
                                lsFormcode = new List<string>();
                                List<string> lsAccounttype = new List<string>();
                                List<string> lsBankName = new List<string>();
                                List<string> lsBranchName = new List<string>();
                                List<string> lsBranchAddressV = new List<string>();
                                List<string> lsIFSCV = new List<string>();
                                List<string> lsMICRV = new List<string>();
                                List<string> lsAccountNumberV = new List<string>();
                                List<string> lsIsPrimaryBankV = new List<string>();
                                List<string> lsbsebankcodeV = new List<string>();
                                List<string> lsbsebanknameV = new List<string>();
                                List<string> lsBankverfiedthrough = new List<string>();
                                List<string> lsNameV = new List<string>();
                                List<string> lsBseNameV = new List<string>();
                                List<string> lsocrdone = new List<string>();
                                // When tnAngleselection is not 2, the lists stay empty and lcSql
                                // is not rebuilt, so the command runs with whatever text lcSql
                                // last held.
                                if (tnAngleselection == 2)
                                {
                                    lsFormcode.Add(tcFormcode.PadRight(10, ' '));
                                    lsAccounttype.Add(lsAccountType);
                                    lsBankName.Add(lsBankname);
                                    lsBranchName.Add(lsBranchname);
                                    lsBranchAddressV.Add(lsBranchAddress);
                                    lsIFSCV.Add(lsifsc);
                                    lsMICRV.Add(lsMicr);
                                    lsAccountNumberV.Add(lsAccountNumber);
                                    lsIsPrimaryBankV.Add(lsIsPrimaryBank);
                                    lsbsebankcodeV.Add(lsbsebankcode);
                                    lsbsebanknameV.Add(lsbankname);
                                    lsBankverfiedthrough.Add(lsbankverifystatus);
                                    lsNameV.Add(lsname);
                                    lsBseNameV.Add(lsbsebankname);
                                    lsocrdone.Add(tcOCRdone);
                                    lcSql = "";
                                    lcSql += "update userbankaccount mst set ";
                                    lcSql += "mst.AccountType=:lsAccounttype,";
                                    lcSql += "mst.BankName=:lsBankName,";
                                    lcSql += "mst.BranchName=:lsBranchName,";
                                    lcSql += "mst.Branchaddress=:lsBranchAddressV,";
                                    lcSql += "mst.IFSC=:lsIFSCV,";
                                    lcSql += "mst.Micr=:lsMICRV,";
                                    lcSql += "mst.AccountNumber=:lsAccountNumberV,";
                                    lcSql += "mst.IsPrimaryBank=:lsIsPrimaryBankV,";
                                    lcSql += "mst.IsverifiedThrough=:lsBankverfiedthrough,";
                                    lcSql += "mst.OCRdone=:lsocrdone,";
                                    lcSql += "mst.bsebankcode=:lsbsebankcodeV,";
                                    lcSql += "mst.bsebankname=:lsbsebanknameV,";
                                    lcSql += "mst.accountholdername=:lsNameV,";
                                    lcSql += "mst.bsename=:lsBseNameV ";
                                    // The row is chosen by form code, IFSC (matched against
                                    // shortval), account number and primary flag. The same bound
                                    // values are both written and matched, so these four keys stay
                                    // unchanged.
                                    lcSql += "where mst.lockflag='N'";
                                    lcSql += "and mst.formcode=:lsFormcode";
                                    lcSql += "	and mst.shortval=:lsIFSCV and ";
                                    lcSql += "mst.accountnumber=:lsAccountNumberV and ";
                                    lcSql += "mst.isprimarybank=:lsIsPrimaryBankV ";
                                }
                                // The parameters from the previous statement are cleared first.
                                // Otherwise, BindByName would see leftover names from the form
                                // update alongside the bank parameters.
                                loCmd.Parameters.Clear();
                                loCmd.CommandText = lcSql;
                                loCmd.CommandType = CommandType.Text;
                                loCmd.BindByName = true;
                                loCmd.ArrayBindCount = 1;
                                loCmd.Parameters.Add("lsFormcode", lsFormcode.ToArray());
                                loCmd.Parameters.Add("lsAccounttype", lsAccounttype.ToArray());
                                loCmd.Parameters.Add("lsBankName", lsBankName.ToArray());
                                loCmd.Parameters.Add("lsBranchName", lsBranchName.ToArray());
                                loCmd.Parameters.Add("lsBranchAddressV", lsBranchAddressV.ToArray());
                                loCmd.Parameters.Add("lsIFSCV", lsIFSCV.ToArray());
                                loCmd.Parameters.Add("lsMICRV", lsMICRV.ToArray());
                                loCmd.Parameters.Add("lsAccountNumberV", lsAccountNumberV.ToArray());
                                loCmd.Parameters.Add("lsIsPrimaryBankV", lsIsPrimaryBankV.ToArray());
                                loCmd.Parameters.Add("lsbsebankcodeV", lsbsebankcodeV.ToArray());
                                loCmd.Parameters.Add("lsbsebanknameV", lsbsebanknameV.ToArray());
                                loCmd.Parameters.Add("lsBankverfiedthrough", lsBankverfiedthrough.ToArray());
                                loCmd.Parameters.Add("lsNameV", lsNameV.ToArray());
                                loCmd.Parameters.Add("lsBseNameV", lsBseNameV.ToArray());
                                loCmd.Parameters.Add("lsocrdone", lsocrdone.ToArray());
                                loCmd.ExecuteNonQuery();
                            }
                        }
                    }
                }

                // After the form and bank updates, the form's finalformstate is set to 'f30000' in
                // the same transaction, so the state changes only if everything commits.
                lcSql = "";
                lcSql += "update employeeinformation set ";
                lcSql += "finalformstate='f30000' ";
                lcSql += "where lockflag='N' ";
                lcSql += "and formcode=:lsFormcode";
                loCmd.Parameters.Clear();
                loCmd.CommandText = lcSql;
                loCmd.CommandType = CommandType.Text;
                loCmd.BindByName = true;
                // ArrayBindCount 0 turns array binding off, so the single padded string below is
                // bound as an ordinary scalar value.
                loCmd.ArrayBindCount = 0;
                loCmd.Parameters.Add("lsFormcode", tcFormcode.PadRight(10, ' '));
                loCmd.ExecuteNonQuery();

                // Commit is the only point where the changes become durable. Everything after it
                // is cleanup that does not affect the stored data.
                lotra.Commit();
                if (lotra != null)
                {
                    lotra.Dispose();
                }
                // The command is disposed but the connection is only closed here. Disposing the
                // connection and the adapter is left to the finally block.
                if (loCmd.Parameters != null) { loCmd.Parameters.Clear(); }
                if (loCmd != null) { loCmd.Dispose(); }
                if (loTable != null)
                {
                    loTable.Rows.Clear();
                    loTable.Dispose();
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                // The success result is a fixed resource string. Callers tell success from failure
                // by checking whether the result is null.
                return StringDecoder.ReadResourceString(5998);
            }
            catch (Exception lohandler)
            {
                // The line number defaults to 0. It is replaced only when a resource pattern
                // matches the stack trace at a position after its start, in which case the text
                // after a marker offset by 6 characters is parsed as an int.
                int lnLinenumber = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(lohandler.StackTrace, StringDecoder.ReadResourceString(6008)))
                {
                    if (System.Text.RegularExpressions.Regex.Match(lohandler.StackTrace, StringDecoder.ReadResourceString(6008)).Index > 0)
                    {
                        // Convert.ToInt32 reads the entire remaining substring. If that text is
                        // not a pure number, this line throws inside the catch block, escaping the
                        // rollback and logging below.
                        lnLinenumber = Convert.ToInt32(lohandler.StackTrace.Substring(lohandler.StackTrace.IndexOf(StringDecoder.ReadResourceString(6019), 0) + 6));
                    }
                }
                // The rollback runs only if the transaction was begun. A failure during validation
                // has no transaction to undo.
                if (lotra != null)
                {
                    lotra.Rollback();
                }
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                // The message combines the heading resource, the exception text, the method name
                // and the parsed line number. It stays in gcErrormessage for the caller to read
                // after getting null.
                loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(2041) + lohandler.Message + " Methodname " + MethodBase.GetCurrentMethod().Name + " Linenumber: " + lnLinenumber.ToString();
                // The last SQL text in lcSql is logged, which identifies the statement that was
                // built or run when the exception occurred.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, lohandler.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSql);
                return null;
            }
            finally
            {
                // The finally block runs after every return inside the try, including the
                // validation exits, so the shared adapter is always released and cleared on those
                // paths.
                if (loLdcommon.moDataadapter != null) { loLdcommon.moDataadapter.Dispose(); } loLdcommon.moDataadapter = null;
                // gcConn is disposed and set to null on every path through the try. loLdcommon
                // therefore needs a new open connection before its next call to this method.
                loLdcommon.gcConn.Dispose(); loLdcommon.gcConn = null;
            }
        }
    }

}
