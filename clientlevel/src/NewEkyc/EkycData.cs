/*
 * Registers or updates an eKYC login record for a mobile number through the caller's Cliole. That
 * object's open Oracle connection, shared data adapter and gcErrormessage field carry all state
 * between the steps. UpdateLoginDetails first refuses a closed connection or a 32-bit process on a
 * 64-bit OS. It then runs duplicate checks, a status check on any existing record and
 * mobile-number validation, and any of these can stop the call with a message and a null result.
 * Finally it fetches or reuses the client codes, writes one row in a transaction with array-bound
 * parameters, reloads the login data and commits.
 */
using Resources;
using BLL;
using clientlevel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace NewEkyc
{
    public partial class EkycData : BllDisposable
    {
        #region Constructor/Contractor

        /// <summary>
        /// UpdateLoginDetails keeps its state in locals and in the Cliole passed to it, so this
        /// constructor has nothing to set up.
        /// </summary>
        public EkycData()
        {
        }

        #endregion Constructor/Contractor
        #region Readonly Declaration

        /// <summary>
        /// Loaded once from the resource table, when the class is first used. It is placed in
        /// gcErrormessage when a 64-bit OS runs this code as a 32-bit process.
        /// </summary>
        internal static readonly string Not64BitProcessMessage =
            StringDecoder.ReadResourceString(219557);

        /// <summary>
        /// Placed in gcErrormessage when UpdateLoginDetails gets a Cliole whose connection is not
        /// open.
        /// </summary>
        internal static readonly string ConnectionNotOpenMessage =
            StringDecoder.ReadResourceString(219678);

        #endregion Readonly Declaration
        /// <summary>
        /// Returns null on every failure, with the reason in loLdcommon.gcErrormessage. On success
        /// it returns resource 5998; for tnOption 1 that is followed by the looked-up client code,
        /// resource 6005 and the second client code. tnNewmethod 0 uses the caller's name, email,
        /// location and login fields and runs the duplicate and validation checks. Any other value
        /// skips those checks and binds placeholders instead. Only tnAngleselection 2 with tnOption
        /// 1 chooses the write statement and fills the bound arrays.
        /// </summary>
        public string UpdateLoginDetails(Cliole loLdcommon, int tnAngleselection,
           int tnOption, string tcFormcode, string tcClientname, string tcMobile,
           string tcEmailaddress, string tcLocation, ref DataTable tblLoginData,
           string tcFirmnumber, string tcLoginType = "", String tcLogincode = "",
           int tnNewmethod = 0)
        {
            // One buffer serves every query below, and each step either resets it or appends to
            // it, so the order of the steps decides its content.
            string lcSqlStatement = string.Empty;
            // Client code of the matched or newly fetched record. It is padded to 10 characters
            // wherever it goes into a query or a bound parameter, and it forms part of the success
            // result.
            string lcResultClientCode = string.Empty;
            // Stays null until BeginTransaction, so the catch block rolls back only when the
            // failure came after the transaction began.
            Oracle.ManagedDataAccess.Client.OracleTransaction loTrans = null;
            // This check runs before the try block, so this return and the next one do not reach
            // the finally block, and the connection is left to the caller.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            // A 32-bit process on a 64-bit OS is refused and its connection closed; on a 32-bit OS
            // the check is skipped.
            if (Environment.Is64BitOperatingSystem == true)
            {
                if (!Environment.Is64BitProcess)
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
                string lcErrorMessage = string.Empty,
                       lcClientcode = string.Empty;
                // Status flag. It keeps resource 24 while no existing record matches and becomes
                // resource 859 once the mobile lookup below finds one. The verification, the
                // validation, the code lookup and the choice of write statement all branch on it.
                string lcprevstatus =
                    StringDecoder.ReadResourceString(24);
                
                #region Login Check
                {
                    DataTable loDatatable = new DataTable();
                    // With tnNewmethod other than 0 this whole block is skipped, so lcprevstatus
                    // stays at resource 24 and the verification block below does nothing.
                    if (tnNewmethod == 0)
                    {
                        // The exact-duplicate check needs mobile, email, login type and login code
                        // all present. If any of them is blank the check is skipped and only the
                        // looser lookup below runs.
                        if (!string.IsNullOrWhiteSpace(tcMobile) &&
                            !string.IsNullOrWhiteSpace(tcEmailaddress) &&
                            !string.IsNullOrWhiteSpace(tcLoginType))
                        {
                            if (!string.IsNullOrWhiteSpace(tcLogincode))
                            {
                                lcSqlStatement = StringDecoder.ReadResourceString(27);
                                lcSqlStatement +=
                                    StringDecoder.ReadResourceString(223);
                                // Single quotes are doubled before the value goes between the
                                // literal delimiters. For example A'B becomes A''B, which Oracle
                                // reads as one quote inside the literal.
                                lcSqlStatement += StringDecoder.ReadResourceString(
                                    330) + tcMobile.Trim().Replace("'", "''") +
      StringDecoder.ReadResourceString(413);
                                lcSqlStatement += StringDecoder.ReadResourceString(
                                    416) + tcEmailaddress.Trim().Replace("'", "''") +
                                      StringDecoder.ReadResourceString(413);
                                // The firm condition is added only when a firm number is given;
                                // without it the match spans every firm.
                                if (!string.IsNullOrWhiteSpace(tcFirmnumber))
                                {
                                    lcSqlStatement += StringDecoder.ReadResourceString(489) +
                                    tcFirmnumber.Replace("'", "''") + StringDecoder.ReadResourceString(568);
                                }

                                lcSqlStatement +=
                                    StringDecoder.ReadResourceString(573) +
                                    tcLoginType.Replace("'", "''") + StringDecoder.ReadResourceString(568);
                                lcSqlStatement +=
                                           StringDecoder.ReadResourceString(654) +
                                           tcLogincode.Replace("'", "''") + StringDecoder.ReadResourceString(568);
                                
                                loLdcommon.moDataadapter =
                                    new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSqlStatement,
                                        loLdcommon.gcConn);
                                loLdcommon.moDataadapter.Fill(loDatatable);
                                // Any row means the same mobile, email, login type and login code
                                // are already stored. The call ends here with a message naming the
                                // mobile and email.
                                if (loDatatable.Rows.Count > 0)
                                {
                                    loLdcommon.gcErrormessage = StringDecoder.ReadResourceString(735) +
                                        tcMobile.Trim() +
                                        StringDecoder.ReadResourceString(836) +
                                        tcEmailaddress.Trim();
                                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                                    {
                                        loLdcommon.gcConn.Close();
                                    }


                                    loDatatable?.Dispose();
                                    loDatatable = null;
                                    return null;
                                }
                            }
                        }

                        // Looser lookup by mobile, plus email and firm when they are given. It
                        // runs for every tnNewmethod 0 call, whether or not the exact check above
                        // ran.
                        loDatatable = new DataTable();
                        lcSqlStatement = StringDecoder.ReadResourceString(27);
                        lcSqlStatement += StringDecoder.ReadResourceString(223);
                        lcSqlStatement += StringDecoder.ReadResourceString(330) + tcMobile.Trim().Replace("'", "''") +
                            StringDecoder.ReadResourceString(413);
                        if (!string.IsNullOrWhiteSpace(tcEmailaddress))
                        {
                            lcSqlStatement += StringDecoder.ReadResourceString(416) +
                            tcEmailaddress.Trim().Replace("'", "''") + StringDecoder.ReadResourceString(413);
                        }

                        if (!string.IsNullOrWhiteSpace(tcFirmnumber))
                        {
                            lcSqlStatement += StringDecoder.ReadResourceString(489) +
                            tcFirmnumber.Replace("'", "''") + StringDecoder.ReadResourceString(568);
                        }

                        loLdcommon.moDataadapter =
                            new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSqlStatement, loLdcommon.gcConn);
                        loLdcommon.moDataadapter.Fill(loDatatable);
                        // Only the first matching row is read. Its first code feeds the
                        // verification query and the result; a blank second code makes the
                        // tnOption 1 path fetch one later.
                        if (loDatatable.Rows.Count > 0)
                        {
                            lcprevstatus = StringDecoder.ReadResourceString(859);
                            lcResultClientCode = Convert.ToString(loDatatable.Rows[0][
                                StringDecoder.ReadResourceString(862)]).Trim();
                            lcClientcode = Convert.ToString(loDatatable.Rows[0][
                                StringDecoder.ReadResourceString(881)]).Trim();
                        }
                        

                        loDatatable?.Rows?.Clear();
                        loDatatable?.Dispose();
                        loDatatable = null;
                        
                    }
                }
                #endregion
                #region Proceed the Verificaiton
                
                {
                    DataTable loDatatable =
                        new DataTable();
                    // Runs only for an existing record. If the status query keyed by the padded
                    // client code returns any row, the call stops with resource 1785 and nothing
                    // is written.
                    if (lcprevstatus == StringDecoder.ReadResourceString(859))
                    {
                        lcSqlStatement = StringDecoder.ReadResourceString(908);
                        lcSqlStatement +=
                            StringDecoder.ReadResourceString(1200);
                        lcSqlStatement +=
                            StringDecoder.ReadResourceString(1299);
                        lcSqlStatement +=
                            StringDecoder.ReadResourceString(1439);
                        lcSqlStatement +=
                            StringDecoder.ReadResourceString(1583);
                        // PadRight(10, ' ') lengthens a shorter code to exactly ten characters;
                        // for example AB12 gains six trailing spaces. A code of ten or more
                        // characters is left as it is.
                        lcSqlStatement += StringDecoder.ReadResourceString(
                            1710) + lcResultClientCode.PadRight(10, ' ') +
                                          StringDecoder.ReadResourceString(568);
                        if (!string.IsNullOrWhiteSpace(tcFirmnumber))
                        {
                            lcSqlStatement += StringDecoder.ReadResourceString(489) +
                                              tcFirmnumber.Replace("'", "''") +
                                              StringDecoder.ReadResourceString(568);
                        }

                        loLdcommon.moDataadapter =
                            new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSqlStatement, loLdcommon.gcConn);
                        loLdcommon.moDataadapter.Fill(loDatatable);
                        if (loDatatable.Rows.Count > 0)
                        {
                            loLdcommon.gcErrormessage =
                                StringDecoder.ReadResourceString(
                                    1785);
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }

                            loDatatable?.Dispose();
                            loDatatable = null;
                            return null;
                        }
                    }
                }
                #endregion
                #region Mobile Number Validation Condition
                // Declared outside the blocks because the tnOption 1 lookup below fills it. It is
                // disposed on the early returns and after the commit.
                DataTable loCheckTable =
                    new DataTable();
                {
                    // Validation applies only to tnNewmethod 0 with tnOption 1 and no existing
                    // record found above.
                    if (tnNewmethod == 0)
                    {
                        if (tnOption == 1)
                        {
                            if (lcprevstatus == StringDecoder.ReadResourceString(24))
                            {
                                if (string.IsNullOrWhiteSpace(tcMobile))
                                {
                                    // Messages are concatenated, so a blank mobile and a non-digit
                                    // mobile can both be reported in one call.
                                    lcErrorMessage += StringDecoder.ReadResourceString(1927);
                                }

                                // All(char.IsDigit) accepts any Unicode decimal digit and is true
                                // for an empty string.
                                if (!tcMobile.ToString().All(char.IsDigit))
                                {
                                    lcErrorMessage += StringDecoder.ReadResourceString(1994);
                                }
                            }
                        }
                        

                        // The collected text loses its leading '~' characters and is prefixed with
                        // resource 2041 before it is returned through gcErrormessage.
                        if (!string.IsNullOrWhiteSpace(lcErrorMessage))
                        {
                            loLdcommon.gcErrormessage =
                                StringDecoder.ReadResourceString(
                                    2041) + lcErrorMessage.TrimStart('~');
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }

                            loCheckTable?.Dispose();
                            loCheckTable = null;
                            return null;
                        }
                    }
                }

                #endregion


                // tnOption 1 reads or creates the codes the write needs; other options go straight
                // to the transaction.
                if (tnOption == 1)
                {
                    if (lcprevstatus == StringDecoder.ReadResourceString(24))
                    {
                        // Only tnAngleselection 2 loads its own lookup statement here.
                        if (tnAngleselection == 2)
                        {
                            lcSqlStatement = StringDecoder.ReadResourceString(
                                2048);
                        }

                        loLdcommon.moDataadapter =
                            new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSqlStatement, loLdcommon.gcConn);
                        loLdcommon.moDataadapter.Fill(loCheckTable);
                        // The first row supplies the new result client code. With no row no code
                        // is available, and the call stops with resource 2229.
                        if (loCheckTable.Rows.Count > 0)
                        {
                            lcResultClientCode =
                                Convert.ToString(loCheckTable.Rows[0][
                                    StringDecoder.ReadResourceString(
                                        2214)]
                                );
                        }
                        else
                        {
                            loLdcommon.gcErrormessage =
                                StringDecoder.ReadResourceString(
                                    2229);
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }

                            loCheckTable?.Dispose();
                            loCheckTable = null;
                            return null;
                        }
                    }

                    lcSqlStatement = string.Empty;
                    DataTable loDatatable1 = new DataTable();
                    // The second client code is fetched only when the earlier lookup did not
                    // supply one. Its statement is assembled from resource fragments when
                    // tnAngleselection is 2.
                    if (lcClientcode.Trim() == string.Empty)
                    {
                        if (tnAngleselection == 2)
                        {
                            lcSqlStatement += StringDecoder.ReadResourceString(
                                2294);
                            lcSqlStatement += StringDecoder.ReadResourceString(
                                2345);
                            lcSqlStatement += StringDecoder.ReadResourceString(
                                2444);
                            lcSqlStatement += StringDecoder.ReadResourceString(
                                2503);
                            lcSqlStatement += StringDecoder.ReadResourceString(
                                2592);
                            lcSqlStatement += StringDecoder.ReadResourceString(
                                2651);
                            lcSqlStatement += StringDecoder.ReadResourceString(
                                2793);
                            lcSqlStatement += StringDecoder.ReadResourceString(
                                2866);
                            lcSqlStatement += StringDecoder.ReadResourceString(
                                2981);
                            lcSqlStatement += StringDecoder.ReadResourceString(
                                3034);
                            lcSqlStatement += StringDecoder.ReadResourceString(
                                3107);
                            lcSqlStatement += StringDecoder.ReadResourceString(
                                3128);
                            lcSqlStatement += StringDecoder.ReadResourceString(
                                2981);
                            lcSqlStatement += StringDecoder.ReadResourceString(
                                3243);
                            lcSqlStatement +=
                                StringDecoder.ReadResourceString(
                                    3338);
                            lcSqlStatement +=
                                StringDecoder.ReadResourceString(
                                    3385);
                            lcSqlStatement +=
                                StringDecoder.ReadResourceString(
                                    3539);
                            lcSqlStatement +=
                                StringDecoder.ReadResourceString(
                                    3596);
                            lcSqlStatement +=
                                StringDecoder.ReadResourceString(
                                    3738);
                            lcSqlStatement += StringDecoder.ReadResourceString(
                                3865);
                            lcSqlStatement += StringDecoder.ReadResourceString(
                                3958);
                            lcSqlStatement += StringDecoder.ReadResourceString(
                                4085);
                            lcSqlStatement += StringDecoder.ReadResourceString(
                                4160);
                            lcSqlStatement += StringDecoder.ReadResourceString(
                                4344);

                        }

                        loLdcommon.moDataadapter =
                            new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSqlStatement, loLdcommon.gcConn);
                        loLdcommon.moDataadapter.Fill(loDatatable1);
                        // An empty result leaves lcClientcode blank, and the write step still runs
                        // with that blank value.
                        if (loDatatable1.Rows.Count > 0)
                        {
                            lcClientcode =
                                Convert.ToString(loDatatable1.Rows[0][
                                    StringDecoder.ReadResourceString(4476)]);
                        }
                    }

                    loDatatable1?.Dispose();
                    loDatatable1 = null;
                }

                // Everything from here to Commit runs in one transaction, which the catch block
                // rolls back on failure.
                var loCommand = loLdcommon.gcConn.CreateCommand();
                loTrans =
                    loLdcommon.gcConn.BeginTransaction();
                loCommand.Transaction = loTrans;
                List<string>
                    lcClientNames;
                List<string> lcClientCode,
                    lcLocations;
                List<string> lcLoginType,
                    lcLoginCode;
                List<string> lcCodeResult,
                    lcMobile;
                List<string> lcEmail,
                    lcFirm;

                lcClientNames = new List<string>();
                lcClientCode = new List<string>();
                lcLocations = new List<string>();
                lcLoginType = new List<string>();
                lcLoginCode = new List<string>();
                lcCodeResult = new List<string>();
                lcMobile = new List<string>();
                lcEmail = new List<string>();
                lcFirm = new List<string>();
                

                #region login Insert
                // Only this combination fills the nine lists. Each list gets exactly one element,
                // which matches ArrayBindCount 1 below.
                if ((tnAngleselection == 2) && (tnOption == 1))
                {
                    #region ekyc Login Insert
                    
                    if (tnNewmethod == 0)
                    {
                         // tnNewmethod 0 binds the caller's own values.
                         lcClientNames.Add(tcClientname);
                        lcClientCode.Add(lcClientcode);
                        lcLocations.Add(tcLocation);
                        lcLoginType.Add(tcLoginType);
                        lcLoginCode.Add(tcLogincode);
                        lcCodeResult.Add(lcResultClientCode.PadRight(10,
                            ' '));
                         lcMobile.Add(tcMobile);
                        lcEmail.Add(tcEmailaddress);
                        lcFirm.Add(tcFirmnumber);
                    }
                     
                    else
                    {
                        // Other tnNewmethod values bind resource 4495 for name, location, login
                        // type, login code and email. Mobile, firm and both codes stay the real
                        // values.
                        lcClientNames.Add(StringDecoder.ReadResourceString(4495));
                     lcClientCode.Add(lcClientcode);
                        lcLocations.Add(
                           StringDecoder.ReadResourceString(4495));
                        lcLoginType.Add(
                         StringDecoder.ReadResourceString(4495));
                        lcLoginCode.Add(
                          StringDecoder.ReadResourceString(4495));
                        lcCodeResult.Add(lcResultClientCode.PadRight(10,
                         ' '));
                        lcMobile.Add(tcMobile);
                        lcEmail.Add(StringDecoder.ReadResourceString(4495));
                        lcFirm.Add(tcFirmnumber);
                        
                    }
                    // An existing record, status 859, gets the statement from resources 4498 and
                    // 4904. A new record gets the statement built from resources 4965 to 5606.
                    if (lcprevstatus == StringDecoder.ReadResourceString(859))
                    {
                        lcSqlStatement = "";
                        lcSqlStatement +=
                            StringDecoder.ReadResourceString(4498);

                        lcSqlStatement +=
                            StringDecoder.ReadResourceString(4904);
                        
                    }
                    else
                    {
                        lcSqlStatement = "";
                        lcSqlStatement +=
                            StringDecoder.ReadResourceString(
                                4965);

                        lcSqlStatement +=
                            StringDecoder.ReadResourceString(
                                5046);


                        lcSqlStatement +=
                            StringDecoder.ReadResourceString(
                                5370);

                        lcSqlStatement +=
                            StringDecoder.ReadResourceString(
                                5606);
                    }
                    
                    #endregion
                }

                #endregion
                // BindByName matches parameters by name rather than by the order they were added.
                // ArrayBindCount 1 makes each array parameter supply one value, so the statement
                // executes once.
                loCommand.CommandText = lcSqlStatement;
                loCommand.CommandType = CommandType.Text;
                loCommand.BindByName = true;
                loCommand.ArrayBindCount = 1;
                loCommand.Parameters.Add(StringDecoder.ReadResourceString(5774),
                    lcClientNames.ToArray());
                loCommand.Parameters.Add(StringDecoder.ReadResourceString(5799),
                    lcClientCode.ToArray());
                var loParameter1 =
                    loCommand.Parameters.Add(StringDecoder.ReadResourceString(5816),
                        lcLocations.ToArray());
                var loParameter2 =
                    loCommand.Parameters.Add(StringDecoder.ReadResourceString(5837),
                        lcLoginType.ToArray());
                var loParameter3 =
                    loCommand.Parameters.Add(StringDecoder.ReadResourceString(5860),
                        lcLoginCode.ToArray());
                var loParameter4 =
                    loCommand.Parameters.Add(StringDecoder.ReadResourceString(5883),
                        lcCodeResult.ToArray());
                loCommand.Parameters.Add(StringDecoder.ReadResourceString(5904),
                    lcMobile.ToArray());
                var loParameter5 =
                    loCommand.Parameters.Add(StringDecoder.ReadResourceString(5921),
                        lcEmail.ToArray());
                loCommand.Parameters.Add(StringDecoder.ReadResourceString(5950),
                    lcFirm.ToArray());
                // Runs inside the transaction, so other sessions see no change until Commit.
                int n = loCommand.ExecuteNonQuery();
                if (tnOption == 1)
                {
                    // Reloads the login data into the caller's table, keyed by the result client
                    // code, using the same Cliole and before the commit.
                    tblLoginData = getEkycloginDetails(loLdcommon, tnAngleselection, 1, "",
                        "", lcResultClientCode, "", "", "", "", "", StringDecoder.ReadResourceString(5975));
                    // The success text joins resource 5998, the result code, resource 6005 and the
                    // second client code. Other options return resource 5998 alone.
                    lcResultClientCode = StringDecoder.ReadResourceString(5998) +
                    lcResultClientCode +
                    StringDecoder.ReadResourceString(6005) +
                    lcClientcode;
                }
                else
                {
                    lcResultClientCode = StringDecoder.ReadResourceString(5998);
                }

                loTrans.Commit();
                // For tnOption 1 the connection is not closed here, but the finally block disposes
                // it either way.
                if (tnOption != 1)
                {
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                }
                // The transaction, command and check table are disposed here, after Commit.
                loTrans?.Dispose();
                loCommand?.Parameters?.Clear();
                loCommand?.Dispose();
                loCheckTable?.Dispose();
                return lcResultClientCode;
            }
            catch (Exception loExe)
            {
                // Line number of the failure, read from the stack trace. If the resource 6008
                // pattern matches past the start of the trace, the digits are read from the text
                // six characters after the resource 6019 marker. For example, text there beginning
                // "57 in" gives 57, and no digits leave 0.
                int lnlineNo = 0;
                if (Regex.IsMatch(loExe.StackTrace,
                        StringDecoder.ReadResourceString(6008)))
                {
                    if (Regex.Match(
                            loExe.StackTrace,
                            StringDecoder.ReadResourceString(
                                6008)).Index > 0)
                    {
                        int.TryParse(Regex.Match(loExe.StackTrace.Substring(
                            loExe.StackTrace.IndexOf(
                                StringDecoder.ReadResourceString(
                                    6019), 0) +
                            6), @"^\d+").Value, out lnlineNo);
                    }
                }

                // Undoes the write only if BeginTransaction was reached.
                if (loTrans != null)
                {
                    loTrans.Rollback();
                }

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }

                // The message joins resource 2041, the exception text, the method name and the
                // line number, with resource separators between them. It is logged with the firm
                // number and placeholder resource 4495 as the client code.
                loLdcommon.gcErrormessage =
                StringDecoder.ReadResourceString(2041) +
                loExe.Message + StringDecoder.ReadResourceString(6032) +
                                              MethodBase.GetCurrentMethod().Name +
                                              StringDecoder.ReadResourceString(6053) + lnlineNo;
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name,
                    loExe.StackTrace,
                    loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, StringDecoder.ReadResourceString(
                        4495));
                return null;
            }
            finally
            {
                // Runs on every exit from the try, including the early returns inside it.
                // loLdcommon therefore leaves this method with no adapter and no connection, and
                // must be connected again before reuse.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
