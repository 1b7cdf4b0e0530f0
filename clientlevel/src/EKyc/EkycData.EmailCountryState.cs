/*
 * Updates a client's email, family email and email-confirmation flag in Ledger and, when linked,
 * in CLMASTERUPLOAD, and reads the active country and state master rows. All three methods need
 * loLdcommon.gcConn to be open already. They report failure by returning null with the reason in
 * gcErrormessage, and they refuse to run in a 32-bit process on a 64-bit OS unless a read method
 * is told it is called from CCM. Once a method reaches its try block, its finally disposes
 * moDataadapter and gcConn and sets both to null, so each call needs a freshly opened connection.
 * Updateemail validates its inputs, then runs the duplicate check and every update inside one
 * transaction that is rolled back on any exception.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using Oracle.ManagedDataAccess.Client;
using System.Reflection;
using System.Diagnostics;

namespace EKyc
{
    public partial class EkycData : BLL.BllDisposable
    {        
        /// <summary>
        /// Returns the success message when tlLdccmlink is set, an empty string when only Ledger is
        /// updated, and null on every failure path. The steps run in a fixed order: connection and
        /// bitness checks, family-email validation, confirmation-flag check, then the transaction
        /// holding the duplicate check and the updates. Only the work inside the transaction can be
        /// rolled back.
        /// </summary>
        public string Updateemail(clientlevel.Cliole loLdcommon, string lcEmail, string lcClientCode, bool tlLdccmlink, string tcEmailfamily,string tcEconfirmation, clientlevel.Cliole loCCMcon, int tnAngleselection)
        {            
            string lcReturn = string.Empty;
            string lSql = string.Empty;                      
            // The command is created from gcConn before the state check below. It is reused for
            // every update, each time with new text and parameters.
            OracleCommand cmdIns = loLdcommon.gcConn.CreateCommand();         
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            // A 32-bit process on a 64-bit OS is refused. The connection is only closed here,
            // because the finally block further down is not reached from this point.
            if (Environment.Is64BitOperatingSystem == true)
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

            // The family email is validated only when one is supplied. An empty or whitespace
            // value skips validation and is still written to Emailfamily and, when linked, to
            // UIFAMILY.
            if (!string.IsNullOrWhiteSpace(tcEmailfamily))
            {
                var loEkycNew = new NewEkyc.EkycData();
                // Angle selection 2 validates against the CCM connection. Any other value
                // validates against the ledger connection.
                clientlevel.Cliole loValidcon = (tnAngleselection == 2) ? loCCMcon : loLdcommon;
                if (!loEkycNew.ValidateEmailMobileFamily(loValidcon, tnAngleselection, lcClientCode, "", "EMAILFAMILY",lcEmail,tcEmailfamily,false,false))
                {
                    // ValidateEmailMobileFamily leaves its reason in the gcErrormessage of the
                    // connection it was given. A leading "2" means the text after the first three
                    // characters is shown as it stands, so "2: text" becomes "text". Any other
                    // reason, or one shorter than three characters, is replaced by a generic label
                    // with the rejected family address.
                    string lcValiderr = loValidcon.gcErrormessage ?? string.Empty;
                    if(lcValiderr.Length >= 3 && lcValiderr.Substring(0,1) == "2")
                    {
                        lcReturn = lcValiderr.Substring(3);
                    }
                    else
                    {
                        lcReturn = "Email (family) " + tcEmailfamily;
                    }
                                        
                    // The cc: prefix is added to the message left on the ledger connection,
                    // whichever connection did the validation.
                    loLdcommon.gcErrormessage = "cc:"+ lcReturn;

                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    cmdIns?.Dispose();

                    return null;
                }

            }
                                       
            var loData = new DataTable();
            // An empty or whitespace flag passes. Otherwise only the exact uppercase Y or N is
            // accepted, so "y" or "Yes" is rejected before any transaction starts.
            if (!string.IsNullOrWhiteSpace(tcEconfirmation))
            {
                if ((tcEconfirmation != "Y") && (tcEconfirmation != "N"))
                {                   
                    loLdcommon.gcErrormessage = "Email confirmation flag is invalid. Email could not be updated";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    cmdIns?.Dispose();
                    loData?.Dispose();

                    return null;
                }
            }

            // Every Ledger and CLMASTERUPLOAD update below runs in this transaction. A failure in
            // any of them lets the catch block undo all the earlier ones.
            OracleTransaction loTrans = loLdcommon.gcConn.BeginTransaction();
            cmdIns.Transaction = loTrans;
                                     
            try
            {
                // The duplicate check looks in Mspf for this firm and client, with
                // Neftaccountnumber equal to the new email.
                lSql = @" Select * ";
                lSql += @" From Mspf ";
                lSql = lSql + " Where Firmnumber = :Firmnumber ";
                lSql = lSql + " And Accountnumber = :Clientcode ";
                lSql = lSql + " And Neftaccountnumber = :Email ";

                var loSelect = new OracleCommand(lSql, loLdcommon.gcConn);
                loSelect.BindByName = true;
                // Null inputs bind as DBNull, which matches no row in an equality test. A null
                // email therefore never counts as a duplicate.
                loSelect.Parameters.Add("Firmnumber", (object)loLdcommon.gcFirmnumber ?? DBNull.Value);
                loSelect.Parameters.Add("Clientcode", (object)lcClientCode ?? DBNull.Value);
                loSelect.Parameters.Add("Email", (object)lcEmail ?? DBNull.Value);
               
                loLdcommon.moDataadapter = new OracleDataAdapter(loSelect);
                int liRow = loLdcommon.moDataadapter.Fill(loData);
                // Any matching row stops the method before anything is written. The finally block
                // still disposes the adapter and the connection.
                if (loData.Rows.Count > 0)
                {                    
                    loLdcommon.gcErrormessage = "Email Id already Exists";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }

                    cmdIns?.Dispose();
                    loData?.Dispose();

                    return null;
                }

                // Each value is wrapped in a one-element list so it can be bound as an array. With
                // ArrayBindCount set to 1, each statement executes once for the single firm and
                // client.
                var lcEmailA = new List<string>();
                var lcEmailfamilyA = new List<string>();
                var lcEconfirmation = new List<string>();
                var lcClientCodeA = new List<string>();
                var lcFirmnumberA = new List<string>();


                lcEmailA.Add(lcEmail);
                lcEmailfamilyA.Add(tcEmailfamily);
                lcEconfirmation.Add(tcEconfirmation);
                lcClientCodeA.Add(lcClientCode);
                lcFirmnumberA.Add(loLdcommon.gcFirmnumber);

                cmdIns.CommandText = @" Update Ledger Set ";
                cmdIns.CommandText += @" Email = :Neftaccountnumber";

                cmdIns.CommandText = cmdIns.CommandText + @" Where firmnumber = :Firmnumber ";
                cmdIns.CommandText = cmdIns.CommandText + " And accountnumber = :Clientcode ";

                cmdIns.CommandType = CommandType.Text;
                cmdIns.BindByName = true;
                cmdIns.ArrayBindCount = 1;

                // The placeholder name Neftaccountnumber is reused by every update for whichever
                // value is being set. Here it carries the new email. No Clear is needed because
                // the command has no parameters yet.
                cmdIns.Parameters.Add("Neftaccountnumber", lcEmailA.ToArray());
                cmdIns.Parameters.Add("Firmnumber", lcFirmnumberA.ToArray());
                cmdIns.Parameters.Add("Clientcode", lcClientCodeA.ToArray());
                // An update that matches no Ledger row raises no error, and the method goes on to
                // the next statement.
                int liRes = cmdIns.ExecuteNonQuery();


                cmdIns.CommandText = @" Update Ledger Set Emailfamily = :Neftaccountnumber ";

                cmdIns.CommandText = cmdIns.CommandText + @" Where firmnumber = :Firmnumber ";
                cmdIns.CommandText = cmdIns.CommandText + " And accountnumber = :Clientcode ";

                cmdIns.CommandType = CommandType.Text;
                cmdIns.BindByName = true;
                cmdIns.ArrayBindCount = 1;
                // Parameters must be cleared because cmdIns is reused. Without this, the same
                // names would be added on top of the earlier parameters.
                cmdIns.Parameters.Clear();
                cmdIns.Parameters.Add("Neftaccountnumber", lcEmailfamilyA.ToArray());
                cmdIns.Parameters.Add("Firmnumber", lcFirmnumberA.ToArray());
                cmdIns.Parameters.Add("Clientcode", lcClientCodeA.ToArray());
                cmdIns.ExecuteNonQuery();

                // The confirmation flag is stored in dlastcignore, both date columns take the
                // database SYSDATE, and a fixed remark records the change.
                cmdIns.CommandText = @" Update Ledger Set dlastcignore = :Neftaccountnumber, dlastcigdate = SYSDATE, clastampon = SYSDATE, mlastremarks = 'Email has been Changed' ";

                cmdIns.CommandText = cmdIns.CommandText + @" Where firmnumber = :Firmnumber ";
                cmdIns.CommandText = cmdIns.CommandText + " And accountnumber = :Clientcode ";

                cmdIns.CommandType = CommandType.Text;
                cmdIns.BindByName = true;
                cmdIns.ArrayBindCount = 1;
                cmdIns.Parameters.Clear();
                cmdIns.Parameters.Add("Neftaccountnumber", lcEconfirmation.ToArray());
                cmdIns.Parameters.Add("Firmnumber", lcFirmnumberA.ToArray());
                cmdIns.Parameters.Add("Clientcode", lcClientCodeA.ToArray());
                cmdIns.ExecuteNonQuery();





                // CLMASTERUPLOAD is updated only when the link flag is set, through the same
                // ledger connection and transaction. Only this branch sets the success message, so
                // without it the method returns an empty string.
                if (tlLdccmlink)
                {


                    // CCM table changes


                    cmdIns.CommandText = @" Update CLMASTERUPLOAD SET ";
                    // CLMASTERUPLOAD keys rows by FIRMND and CLICODE, but it binds the same firm
                    // number and client code used for Ledger.
                    cmdIns.CommandText += @" UI =:Neftaccountnumber ";
                    cmdIns.CommandText += @" WHERE FIRMND = :Firmnumber ";
                    cmdIns.CommandText += " And CLICODE = :Clientcode ";
                    cmdIns.CommandType = CommandType.Text;
                    cmdIns.BindByName = true;
                    cmdIns.ArrayBindCount = 1;
                    cmdIns.Parameters.Clear();
                    // UI receives the new email, matching Ledger's Email column.
                    cmdIns.Parameters.Add("Neftaccountnumber", lcEmailA.ToArray());
                    cmdIns.Parameters.Add("Firmnumber", lcFirmnumberA.ToArray());
                    cmdIns.Parameters.Add("Clientcode", lcClientCodeA.ToArray());
                    cmdIns.ExecuteNonQuery();


                    //CCM Table Changes
                    cmdIns.CommandText = string.Empty;
                    cmdIns.CommandText += @" Update CLMASTERUPLOAD ";
                    cmdIns.CommandText += @" Set UIFAMILY =:Neftaccountnumber ";
                    cmdIns.CommandText += @" Where  FIRMND = :Firmnumber ";
                    cmdIns.CommandText += @" And CLICODE = :Clientcode ";
                    cmdIns.CommandType = CommandType.Text;

                    cmdIns.BindByName = true;
                    cmdIns.ArrayBindCount = 1;
                    cmdIns.Parameters.Clear();
                    // UIFAMILY receives the family email, which may be empty when none was
                    // supplied.
                    cmdIns.Parameters.Add("Neftaccountnumber", lcEmailfamilyA.ToArray());
                    cmdIns.Parameters.Add("Firmnumber", lcFirmnumberA.ToArray());
                    cmdIns.Parameters.Add("Clientcode", lcClientCodeA.ToArray());
                    cmdIns.ExecuteNonQuery();

                    //CCM Table changes
                    cmdIns.CommandText = string.Empty;
                    cmdIns.CommandText += @" Update CLMASTERUPLOAD ";
                    cmdIns.CommandText += @" Set EMAIL = :Neftaccountnumber ";
                    cmdIns.CommandText += @" Where  FIRMND = :Firmnumber ";
                    cmdIns.CommandText += @" And CLICODE = :Clientcode ";
                    cmdIns.CommandType = CommandType.Text;

                    cmdIns.BindByName = true;
                    cmdIns.ArrayBindCount = 1;
                    cmdIns.Parameters.Clear();
                    // EMAIL receives the same new email as UI.
                    cmdIns.Parameters.Add("Neftaccountnumber", lcEmailA.ToArray());
                    cmdIns.Parameters.Add("Firmnumber", lcFirmnumberA.ToArray());
                    cmdIns.Parameters.Add("Clientcode", lcClientCodeA.ToArray());
                    cmdIns.ExecuteNonQuery();


                    //CCM Table Changes

                    cmdIns.CommandText = string.Empty;
                    cmdIns.CommandText += @" Update CLMASTERUPLOAD ";
                    cmdIns.CommandText += @" Set MAILF =:Neftaccountnumber ";
                    cmdIns.CommandText += @" Where  FIRMND = :Firmnumber ";
                    cmdIns.CommandText += @" And CLICODE = :Clientcode ";
                    cmdIns.CommandType = CommandType.Text;

                    cmdIns.BindByName = true;
                    cmdIns.ArrayBindCount = 1;
                    cmdIns.Parameters.Clear();
                    // MAILF receives the confirmation flag, the same value stored in Ledger's
                    // dlastcignore.
                    cmdIns.Parameters.Add("Neftaccountnumber", lcEconfirmation.ToArray());
                    cmdIns.Parameters.Add("Firmnumber", lcFirmnumberA.ToArray());
                    cmdIns.Parameters.Add("Clientcode", lcClientCodeA.ToArray());
                    cmdIns.ExecuteNonQuery();


                    //CCM Table Changes

                    cmdIns.CommandText = Resources.StringDecoder.ReadResourceString(229061);
                    // The text of this statement is read from resource strings and appended piece
                    // by piece. It binds the new email, firm number and client code by name, as
                    // the updates above do.
                    cmdIns.CommandText += Resources.StringDecoder.ReadResourceString(229195);
                    cmdIns.CommandText += Resources.StringDecoder.ReadResourceString(225568);
                    cmdIns.CommandType = CommandType.Text;

                    cmdIns.BindByName = true;
                    cmdIns.ArrayBindCount = 1;
                    cmdIns.Parameters.Clear();
                    cmdIns.Parameters.Add("Neftaccountnumber", lcEmailA.ToArray());
                    cmdIns.Parameters.Add("Firmnumber", lcFirmnumberA.ToArray());
                    cmdIns.Parameters.Add("Clientcode", lcClientCodeA.ToArray());
                    cmdIns.ExecuteNonQuery();


                    //CCM Table Changes

                    cmdIns.CommandText = Resources.StringDecoder.ReadResourceString(229409);
                    // This second resource-built statement ends with the same final piece as the
                    // one above and binds the same three values.
                    cmdIns.CommandText += Resources.StringDecoder.ReadResourceString(229541);
                    cmdIns.CommandText += Resources.StringDecoder.ReadResourceString(225568);
                    cmdIns.CommandType = CommandType.Text;

                    cmdIns.BindByName = true;
                    cmdIns.ArrayBindCount = 1;
                    cmdIns.Parameters.Clear();
                    cmdIns.Parameters.Add("Neftaccountnumber", lcEmailA.ToArray());
                    cmdIns.Parameters.Add("Firmnumber", lcFirmnumberA.ToArray());
                    cmdIns.Parameters.Add("Clientcode", lcClientCodeA.ToArray());
                    cmdIns.ExecuteNonQuery();
                    // This message is the only non-empty string the method returns.
                    lcReturn = "Email has been changed for the Client Successfully";
                }
                // The commit happens only after every statement has succeeded. The connection is
                // then closed here, and finally disposes it.
                loTrans.Commit();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // These cleanups run only on the success path. The adapter and the connection are
                // left to the finally block.
                cmdIns?.Parameters.Clear();
                cmdIns?.Dispose();
                loTrans?.Dispose();
                loData?.Dispose();

                return lcReturn;

            }
            catch (Exception loe)
            {

                int lnLinenumber = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(loe.StackTrace, "line"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(loe.StackTrace, "line").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(loe.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }

                loLdcommon.gcErrormessage = "Error: " + loe.Message + System.Environment.NewLine + "Module: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line# " + lnLinenumber.ToString();
                // lSql holds only the duplicate-check select, so that is the SQL written to the
                // error log even when an update failed.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, loe.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lSql);
                if (loTrans != null)
                {
                    // Rolling back undoes every Ledger and CLMASTERUPLOAD update already executed
                    // in this call.
                    loTrans.Rollback();
                }
                loTrans?.Dispose();
                loTrans = null;
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                return null;
            }
            finally
            {
                // The finally block runs after each return inside try and after the catch. gcConn
                // is null afterwards, so the caller must set up a new connection before the next
                // call.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }

        }


        /// <summary>
        /// Returns every active Ccmcountrymaster row, or null with gcErrormessage set. Passing
        /// tlCalledfromccm as true lets a 32-bit process on a 64-bit OS through. The other checks
        /// match Updateemail.
        /// </summary>
        public DataTable getCountrymasterdetails(clientlevel.Cliole loLdcommon, bool tlCalledfromccm = false)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            if (Environment.Is64BitOperatingSystem == true)
            {
                if (Environment.Is64BitProcess == false && !tlCalledfromccm)
                {
                    loLdcommon.gcErrormessage = Bit64MismatchMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }

            }

            try
            {

                string lSql = @" Select * ";
                lSql+=@" From Ccmcountrymaster ";
                lSql += " Where status ='A' ";

                // The adapter is kept on loLdcommon so that the finally block can dispose it.
                loLdcommon.moDataadapter = new OracleDataAdapter(lSql, loLdcommon.gcConn);
                DataTable loData = new DataTable();
                loLdcommon.moDataadapter.Fill(loData);                
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                lSql = null;
                // An empty table, not null, is returned when no country is active. The table stays
                // usable after the connection is disposed, since Fill has already copied the rows.
                return loData;

            }
            catch (Exception loe)
            {

                int lnLinenumber = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(loe.StackTrace, "line"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(loe.StackTrace, "line").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(loe.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "Error: " + loe.Message + System.Environment.NewLine + "Module: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line# " + lnLinenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The log entry records NO SQL in place of the query text.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, loe.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "NO SQL");
                return null;
            }
            finally
            {
                // Both objects are disposed and nulled on every path that reaches the try block,
                // including the successful return.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        
        }



        /// <summary>
        /// Returns the active states of the active country, ordered by description, or null with
        /// gcErrormessage set. The bitness check and the tlCalledfromccm exemption work as in
        /// getCountrymasterdetails.
        /// </summary>
        public DataTable getStatemasterdetails(clientlevel.Cliole loLdcommon, string tcCountry,bool tlCalledfromccm = false)
        {
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }

            if (Environment.Is64BitOperatingSystem == true)
            {
                if (Environment.Is64BitProcess == false && !tlCalledfromccm)
                {
                    loLdcommon.gcErrormessage = Bit64MismatchMessage;
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }

            }

            try
            {

                string lSql = @" Select * ";
                lSql+= @" From Ccmstatemaster ";
                // The country code comes from the active row of Ccmcountrymaster inside the query.
                // With no active country, the comparison matches nothing and the table comes back
                // empty.
                lSql+= @" where countrycode = (Select countrycode from Ccmcountrymaster where status ='A') ";
                lSql += " And status = 'A' order by description ";

                loLdcommon.moDataadapter = new OracleDataAdapter(lSql, loLdcommon.gcConn);
                DataTable loData = new DataTable();
                // Fill returns the number of rows added. The caller gets the same count from the
                // returned table's Rows.
                int liRows = loLdcommon.moDataadapter.Fill(loData);
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                lSql = null;
                return loData;

            }
            catch (Exception loe)
            {

                int lnLinenumber = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(loe.StackTrace, "line"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(loe.StackTrace, "line").Index > 0)
                    {
                        lnLinenumber = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(loe.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "Error: " + loe.Message + System.Environment.NewLine + "Module: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line# " + lnLinenumber.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // As in the country read, the log records NO SQL rather than the select text.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, loe.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "NO SQL");
                return null;
            }
            finally
            {
                // The connection is disposed and nulled here too, so a country read followed by a
                // state read needs two separately opened connections.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }

        }


    }
}
