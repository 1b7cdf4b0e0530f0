/*
 * Three operations each run against an Oracle connection held on the shared loLdcommon object,
 * which the caller must open before every call. UpdateAssignuser looks up an ID and writes it
 * against a user name. Updateotp stores or clears the SMS and email OTP values for a form code.
 * Confirmotp checks the submitted codes against the stored ones before writing them back. Each
 * method collects input problems into one message, writes inside a transaction, returns a resource
 * string on success or null with gcErrormessage set on failure, and disposes and nulls the
 * connection in its finally block, so every call uses up that connection.
 */
using System;
using System.Data;
using BLL;
using clientlevel;
using Oracle.ManagedDataAccess.Client;

namespace NewEkyc {
    public partial class EkycData : BllDisposable {
        /// <summary>
        /// Returns the success resource string once the update commits, or null with
        /// loLdcommon.gcErrormessage set; tnAngleselection picks the statement, and only the value
        /// 2 builds one here.
        /// </summary>
        public string UpdateAssignuser(Cliole loLdcommon, int tnAngleselection, string tcUsername) {
            string lcSQLStatement = string.Empty;
            string lcAssignCitizienID = string.Empty;
            OracleTransaction loTransaction = null;
            // A closed connection is rejected before anything is touched; this return sits outside
            // the try, so the finally block does not dispose the connection.
            if (loLdcommon.gcConn.State != ConnectionState.Open) {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;

                return null;
            }
            // Rejects only a 32-bit process on a 64-bit OS; on a 32-bit OS the check passes.
            if(Environment.Is64BitOperatingSystem == true) {
                if (Environment.Is64BitProcess == false) {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;
                   
                    if (loLdcommon.gcConn.State == ConnectionState.Open) {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }
            // Problems are appended here rather than returned at once, so both lookups run and the
            // caller gets every failure in one message.
            string lcParametercheck = string.Empty;

            if (string.IsNullOrWhiteSpace(tcUsername)) {
                lcParametercheck += Resources.StringDecoder.ReadResourceString(55345);
            }
            else {
                DataTable loDatatable = new DataTable();

                lcSQLStatement = string.Empty;

                lcSQLStatement += Resources.StringDecoder.ReadResourceString(55402);

                lcSQLStatement += Resources.StringDecoder.ReadResourceString(2981);

                lcSQLStatement += Resources.StringDecoder.ReadResourceString(3034);

                // The name is trimmed, upper-cased and has its single quotes doubled before it is
                // put inside the quoted literal, so " o'neil " is matched as "O''NEIL".
                lcSQLStatement += Resources.StringDecoder.ReadResourceString(55469) + tcUsername.Trim().ToUpper().Replace("'", "''") + Resources.StringDecoder.ReadResourceString(568);

                // The adapter is kept on the shared object so the finally block can dispose it
                // even if a later step throws.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSQLStatement, loLdcommon.gcConn);

                loLdcommon.moDataadapter.Fill(loDatatable);
              
                if (loDatatable.Rows.Count == 0) {

                    lcParametercheck += Resources.StringDecoder.ReadResourceString(55564);
                }
                // The second query is built from fixed resource text with no caller input, and
                // only its first row is used.
                loDatatable = new DataTable();

                lcSQLStatement = string.Empty;

                lcSQLStatement += Resources.StringDecoder.ReadResourceString(55627);

                lcSQLStatement += Resources.StringDecoder.ReadResourceString(55670);

                lcSQLStatement += Resources.StringDecoder.ReadResourceString(55767);

                lcSQLStatement += Resources.StringDecoder.ReadResourceString(55951);

                lcSQLStatement += Resources.StringDecoder.ReadResourceString(56070);

                lcSQLStatement += Resources.StringDecoder.ReadResourceString(56206);

                lcSQLStatement += Resources.StringDecoder.ReadResourceString(56406);

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSQLStatement, loLdcommon.gcConn);

                loLdcommon.moDataadapter.Fill(loDatatable);

                if (loDatatable.Rows.Count == 0) {
                    lcParametercheck += Resources.StringDecoder.ReadResourceString(56493);
                }
                else {
                    // Convert.ToString turns a DBNull column into an empty string rather than
                    // throwing.
                    lcAssignCitizienID = Convert.ToString(loDatatable.Rows[0][Resources.StringDecoder.ReadResourceString(56550)]);
                }
                loDatatable?.Dispose();
                loDatatable = null;
            }

            // This early return comes before the try, so the connection is closed here but not
            // disposed or set to null.
            if (string.IsNullOrWhiteSpace(lcParametercheck) == false) {

                loLdcommon.gcErrormessage = Resources.StringDecoder.ReadResourceString(2041) + lcParametercheck.TrimStart(new char[]{'~'});

                if (loLdcommon.gcConn.State == ConnectionState.Open) {
                    loLdcommon.gcConn.Close();
                }

                return null;
            }

            try {
                OracleCommand loOraclecommand = loLdcommon.gcConn.CreateCommand();

                // The transaction is begun only after validation passes, so a rejected request
                // never opens one.
                loTransaction = (OracleTransaction)loLdcommon.gcConn.BeginTransaction();

                loOraclecommand.Transaction = loTransaction;

                 // One-element lists are turned into arrays for Oracle array binding, which
                 // matches ArrayBindCount = 1 below. The user name is bound exactly as passed, not
                 // in the trimmed, upper-cased form used by the lookup.
                 var loFirmnumber= new System.Collections.Generic.List<string>();
                loFirmnumber.Add(tcUsername);

                var lcTermid = new System.Collections.Generic.List<string>();
                lcTermid.Add(lcAssignCitizienID);

                if (tnAngleselection == 2) {
                    lcSQLStatement = Resources.StringDecoder.ReadResourceString(56569);
                    lcSQLStatement += Resources.StringDecoder.ReadResourceString(56686);
                }

                loOraclecommand.CommandText = lcSQLStatement;

                loOraclecommand.CommandType = CommandType.Text;
                // With BindByName the two parameters are matched to placeholders by their resource
                // names, not by the order they are added.
                loOraclecommand.BindByName = true;

                loOraclecommand.ArrayBindCount = 1;

                var loParamFirmnumber = loOraclecommand.Parameters.Add(Resources.StringDecoder.ReadResourceString(56747), loFirmnumber.ToArray());
                var loParamMemberid = loOraclecommand.Parameters.Add(Resources.StringDecoder.ReadResourceString(56768), lcTermid.ToArray());

                // The affected-row count is not checked, so an update that matches zero rows still
                // commits and returns success.
                var llResult = loOraclecommand.ExecuteNonQuery();

                loTransaction.Commit();

                if (loLdcommon.gcConn.State == ConnectionState.Open) {
                    loLdcommon.gcConn.Close();
                }
                loTransaction?.Dispose();
                loTransaction = null;
             
                loOraclecommand?.Parameters?.Clear();
                loOraclecommand?.Dispose();
                return Resources.StringDecoder.ReadResourceString(5998);
            }
            catch (Exception ex) {
                int lnLineNumber = 0;

                // The line number is taken from the stack trace only when the pattern matches past
                // index 0. The text 6 characters after the start of the marker is parsed as an
                // integer, and lnLineNumber stays 0 otherwise.
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, Resources.StringDecoder.ReadResourceString(6008))) {

                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, Resources.StringDecoder.ReadResourceString(6008)).Index > 0) {

                        lnLineNumber = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(Resources.StringDecoder.ReadResourceString(6019), 0) + 6));
                    }
                }

                // The transaction is null if the failure came before BeginTransaction, so the
                // rollback is skipped in that case.
                if (loTransaction != null) {
                    loTransaction.Rollback();
                }

                if (loLdcommon.gcConn.State == ConnectionState.Open) {
                    loLdcommon.gcConn.Close();
                }

                // The message joins a prefix, the exception text, the method name and the parsed
                // line number; it is both stored for the caller and written to the error log
                // below.
                loLdcommon.gcErrormessage = Resources.StringDecoder.ReadResourceString(2041) + ex.Message + Resources.StringDecoder.ReadResourceString(6032) + System.Reflection.MethodBase.GetCurrentMethod().Name + Resources.StringDecoder.ReadResourceString(6053) + lnLineNumber;

                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, Resources.StringDecoder.ReadResourceString(4495));

                return null;
            }
            finally {
                // This runs after the success return or the catch, so the caller's connection is
                // always disposed and set to null once the try has been entered.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;

                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        /// <summary>
        /// Writes the SMS and email OTP values for a form code, or clears them when lbClearotp is
        /// set. tcOption picks between two statement families, and the SQL is only built when
        /// tnAngleselection is 2.
        /// </summary>
        public string Updateotp(Cliole loLdcommon, int tnAngleselection, string tcFormcode, int tcSendotp, int tcSendEmailotp,bool lbClearotp=false,string tcOption="") {
            string lcSQLStatement = string.Empty;
            OracleTransaction loTransaction = null;
            // As in UpdateAssignuser, a closed connection or a 32-bit process on a 64-bit OS
            // returns null before the try.
            if (loLdcommon.gcConn.State != ConnectionState.Open) {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;

                return null;
            }
            if (Environment.Is64BitOperatingSystem == true) {
                if (Environment.Is64BitProcess == false) {
                    loLdcommon.gcErrormessage = Not64BitProcessMessage;

                    if (loLdcommon.gcConn.State == ConnectionState.Open) {
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
            }
            try {
                // Unlike UpdateAssignuser, validation here runs inside the try, so the early
                // return below still reaches the finally block and disposes the connection.
                string lcParametercheck = string.Empty;

                if (string.IsNullOrWhiteSpace(tcFormcode)) {
                    lcParametercheck += Resources.StringDecoder.ReadResourceString(6076);
                }
                // When clearing, the SMS OTP argument is not validated, since the clear statements
                // do not depend on a new value.
                if (!lbClearotp) {
                    if (string.IsNullOrWhiteSpace(tcSendotp.ToString())) {
                        lcParametercheck += Resources.StringDecoder.ReadResourceString(56789);
                    }
                }

                if (string.IsNullOrWhiteSpace(lcParametercheck) == false) {

                    loLdcommon.gcErrormessage = Resources.StringDecoder.ReadResourceString(2041) + lcParametercheck.TrimStart(new char[]{'~'});

                    if (loLdcommon.gcConn.State == ConnectionState.Open) {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }

                    // The command and transaction are created before the SQL is chosen, so the
                    // catch can roll back whichever statement fails.
                    OracleCommand loOraclecommand = loLdcommon.gcConn.CreateCommand();

                    loTransaction = (OracleTransaction)loLdcommon.gcConn.BeginTransaction();

                    loOraclecommand.Transaction = loTransaction;

                // Four statements are possible: clear or set, each with a tcOption variant. All
                // four end with the same closing fragment, resource 57184.
                if (tnAngleselection == 2) {
                    if (lbClearotp) {
                        if (tcOption == Resources.StringDecoder.ReadResourceString(56836))

                        {
                            lcSQLStatement = Resources.StringDecoder.ReadResourceString(56845);
                            lcSQLStatement += Resources.StringDecoder.ReadResourceString(56940);
                            lcSQLStatement += Resources.StringDecoder.ReadResourceString(57003);
                            lcSQLStatement += Resources.StringDecoder.ReadResourceString(57060);
                            lcSQLStatement += Resources.StringDecoder.ReadResourceString(57125);
                            lcSQLStatement += Resources.StringDecoder.ReadResourceString(57184);
                        }

                        else
                        {
                            lcSQLStatement = Resources.StringDecoder.ReadResourceString(57245);
                            lcSQLStatement += Resources.StringDecoder.ReadResourceString(57338);
                            lcSQLStatement += Resources.StringDecoder.ReadResourceString(57393);
                            lcSQLStatement += Resources.StringDecoder.ReadResourceString(57442);
                            lcSQLStatement += Resources.StringDecoder.ReadResourceString(57499);
                            lcSQLStatement += Resources.StringDecoder.ReadResourceString(57552);
                            lcSQLStatement += Resources.StringDecoder.ReadResourceString(57184);
                        }
                    }
                    else {
                        if (tcOption == Resources.StringDecoder.ReadResourceString(56836))

                        {
                            lcSQLStatement = Resources.StringDecoder.ReadResourceString(57752);
                            lcSQLStatement += Resources.StringDecoder.ReadResourceString(57865);
                            lcSQLStatement += Resources.StringDecoder.ReadResourceString(57003);
                            lcSQLStatement += Resources.StringDecoder.ReadResourceString(57060);
                            lcSQLStatement += Resources.StringDecoder.ReadResourceString(57934);
                            lcSQLStatement += Resources.StringDecoder.ReadResourceString(57184);
                        }
                        else
                        {
                            lcSQLStatement = Resources.StringDecoder.ReadResourceString(58035);
                             lcSQLStatement += Resources.StringDecoder.ReadResourceString(58146);
                            lcSQLStatement += Resources.StringDecoder.ReadResourceString(58207);
                            lcSQLStatement += Resources.StringDecoder.ReadResourceString(58294);
                            lcSQLStatement += Resources.StringDecoder.ReadResourceString(57442);
                            lcSQLStatement += Resources.StringDecoder.ReadResourceString(58345);
                            lcSQLStatement += Resources.StringDecoder.ReadResourceString(57184);
                        }
                    }
                }


                // All three parameters are added whatever variant was chosen, and BindByName lets
                // each statement use only the names it needs.
                loOraclecommand.CommandText = lcSQLStatement;

                loOraclecommand.CommandType = CommandType.Text;
                loOraclecommand.BindByName = true;

                // ArrayBindCount 0 means each parameter is bound as a single scalar value, not as
                // an array.
                loOraclecommand.ArrayBindCount = 0;
                // The form code is right-padded with spaces to 10 characters, so "AB12" is bound
                // as "AB12" plus six spaces. Longer codes are not truncated. Confirmotp pads the
                // same way so both methods address the same row.
                loOraclecommand.Parameters.Add(Resources.StringDecoder.ReadResourceString(12125), tcFormcode.PadRight(10, ' '));
                loOraclecommand.Parameters.Add(Resources.StringDecoder.ReadResourceString(58573), tcSendotp);
                loOraclecommand.Parameters.Add(Resources.StringDecoder.ReadResourceString(58592), tcSendEmailotp);
                var llResult = loOraclecommand.ExecuteNonQuery();


                // The commit comes before the connection is closed; closing first would end the
                // session and lose the transaction.
                loTransaction.Commit();
                loTransaction?.Dispose();
                loTransaction = null;
           
                loOraclecommand?.Parameters?.Clear();
                loOraclecommand.Dispose();
                
                if (loLdcommon.gcConn.State == ConnectionState.Open) {
                    loLdcommon.gcConn.Close();
                }
                // The result of ExecuteNonQuery is ignored, so success does not depend on any row
                // having been matched.
                return Resources.StringDecoder.ReadResourceString(5998);

            }
            catch (Exception ex) {
                // Error handling matches UpdateAssignuser: line parsing, conditional rollback,
                // close, message and error log.
                int lnLineNumber = 0;

                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, Resources.StringDecoder.ReadResourceString(6008))) {

                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, Resources.StringDecoder.ReadResourceString(6008)).Index > 0) {

                        lnLineNumber = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(Resources.StringDecoder.ReadResourceString(6019), 0) + 6));
                    }
                }

                if (loTransaction != null) {
                    loTransaction.Rollback();
                }

                if (loLdcommon.gcConn.State == ConnectionState.Open) {
                    loLdcommon.gcConn.Close();
                }

                loLdcommon.gcErrormessage = Resources.StringDecoder.ReadResourceString(2041) + ex.Message + Resources.StringDecoder.ReadResourceString(6032) + System.Reflection.MethodBase.GetCurrentMethod().Name + Resources.StringDecoder.ReadResourceString(6053) + lnLineNumber;

                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, Resources.StringDecoder.ReadResourceString(4495));

                return null;
            }
            finally {
                // The finally block disposes the adapter even though this method never sets one;
                // the null-conditional call makes that harmless.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;

                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        /// <summary>
        /// Checks the submitted codes against the stored ones and, only if they match, writes them
        /// back. Returns the success string or null with loLdcommon.gcErrormessage set.
        /// </summary>
        public string Confirmotp(Cliole loLdcommon, int tnAngleselection, string tcFormcode, int tcConfirmotp, int tcConfirmEmailotp,  string tcOption="") {
            OracleTransaction loTransaction = null;
            if (loLdcommon.gcConn.State != ConnectionState.Open) {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;

                return null;
            }
            // This combined condition behaves the same as the nested 64-bit check in the other two
            // methods.
            if (Environment.Is64BitOperatingSystem == true && Environment.Is64BitProcess == false) {
                loLdcommon.gcErrormessage = Not64BitProcessMessage;

                if (loLdcommon.gcConn.State == ConnectionState.Open) {
                    loLdcommon.gcConn.Close();
                }
                return null;
            }
            try {
                string lcParametercheck = string.Empty;
                string lcSQLStatement = string.Empty;
                // One table serves the lookup; every return path that leaves the try normally
                // disposes it.
                DataTable loDatatable = new DataTable();
                if (string.IsNullOrWhiteSpace(tcFormcode)) {
                    lcParametercheck += Resources.StringDecoder.ReadResourceString(6076);
                }
                // These checks convert ints to text; the mismatch checks further down do the real
                // OTP validation.
                if (string.IsNullOrWhiteSpace(tcConfirmotp.ToString())) {
                    lcParametercheck += Resources.StringDecoder.ReadResourceString(58621);
                }
                if (string.IsNullOrWhiteSpace(tcConfirmEmailotp.ToString())) {
                    lcParametercheck += Resources.StringDecoder.ReadResourceString(58684);
                }

                if (string.IsNullOrWhiteSpace(lcParametercheck) == false) {
                    loLdcommon.gcErrormessage = Resources.StringDecoder.ReadResourceString(2041) + lcParametercheck.TrimStart(new char[]{'~'});

                    if (loLdcommon.gcConn.State == ConnectionState.Open) {
                        loLdcommon.gcConn.Close();
                    }
                    loDatatable?.Dispose();
                    loDatatable = null;

                    return null;
                }

                // The tcOption branch looks the form code up without padding and compares only the
                // SMS code. The other branch uses the 10-character padded code and compares both
                // codes.
                if (tcOption == Resources.StringDecoder.ReadResourceString(56836))
                {
                    // Single quotes in the form code are doubled because the code is placed inside
                    // a quoted SQL literal.
                    lcSQLStatement = Resources.StringDecoder.ReadResourceString(58759) + tcFormcode.Replace("'", "''") + Resources.StringDecoder.ReadResourceString(413);
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSQLStatement, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.Fill(loDatatable);
                    if (loDatatable.Rows.Count > 0) {

                        // The stored value and the submitted int are compared as trimmed text, so
                        // a stored "4821" matches 4821 but a stored "04821" does not.
                        if (Convert.ToString(loDatatable.Rows[0][Resources.StringDecoder.ReadResourceString(58921)]).Trim() != Convert.ToString(tcConfirmotp).Trim()) {

                            lcParametercheck += Resources.StringDecoder.ReadResourceString(58938);
                        }
                    }
                    else {
                        lcParametercheck += Resources.StringDecoder.ReadResourceString(59349);
                    }
                }

                else
                {

                    // Padding here matches the binding in Updateotp, so a code stored through that
                    // method is found by this literal comparison.
                    lcSQLStatement = Resources.StringDecoder.ReadResourceString(58987) + tcFormcode.PadRight(10, ' ').Replace("'", "''") + Resources.StringDecoder.ReadResourceString(413);
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSQLStatement, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.Fill(loDatatable);
                    if (loDatatable.Rows.Count > 0)
                    {

                        if (Convert.ToString(loDatatable.Rows[0][Resources.StringDecoder.ReadResourceString(59217)]).Trim() != Convert.ToString(tcConfirmotp).Trim())
                        {

                            lcParametercheck += Resources.StringDecoder.ReadResourceString(59234);
                        }
                        // The email code is checked even when the SMS code has already failed, so
                        // both mismatches are reported together.
                        if (Convert.ToString(tcConfirmEmailotp).Trim() != Convert.ToString(loDatatable.Rows[0][Resources.StringDecoder.ReadResourceString(59279)]).Trim()) {

                            lcParametercheck += Resources.StringDecoder.ReadResourceString(59306);
                        }
                    }
                    else
                    {
                        // A missing row is also written to the error log with the SQL text as its
                        // last argument before the not-found message is added.
                        loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, Resources.StringDecoder.cfa0dd73648ff0d57f7ef13c3352c4f22, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSQLStatement);
                        lcParametercheck += Resources.StringDecoder.ReadResourceString(59349);
                    }


                }




                // Any mismatch or missing row stops here, before a transaction is opened, so a
                // failed confirmation writes nothing.
                if (string.IsNullOrWhiteSpace(lcParametercheck) == false) {

                    loLdcommon.gcErrormessage = Resources.StringDecoder.ReadResourceString(2041) + lcParametercheck.TrimStart(new char[]{'~'});

                    if (loLdcommon.gcConn.State == ConnectionState.Open) {
                        loLdcommon.gcConn.Close();
                    }
                    loDatatable?.Dispose();
                    loDatatable = null;

                    return null;
                }      

                // The transaction is begun even when tnAngleselection is not 2; in that case no
                // statement runs and the method still returns the success string.
                OracleCommand loOraclecommand = loLdcommon.gcConn.CreateCommand();

                loTransaction = (OracleTransaction)loLdcommon.gcConn.BeginTransaction();

                loOraclecommand.Transaction = loTransaction;

                if (tnAngleselection == 2)
                {
                    if (tcOption == Resources.StringDecoder.ReadResourceString(56836))
                    {
                        // The tcOption variant uses a single resource statement, while the other
                        // variant joins two fragments.
                        lcSQLStatement = Resources.StringDecoder.ReadResourceString(59412);
                    }
                    else
                    {
                        lcSQLStatement = Resources.StringDecoder.ReadResourceString(59658);
                        lcSQLStatement += Resources.StringDecoder.ReadResourceString(59834);

                    }
                    loOraclecommand.CommandText = lcSQLStatement;

                    loOraclecommand.CommandType = CommandType.Text;
                    loOraclecommand.BindByName = true;

                    loOraclecommand.ArrayBindCount = 0;
                    // The SMS code, the padded form code and the email code are bound by name; the
                    // same padding as the lookup keeps the update on the same row.
                    loOraclecommand.Parameters.Add(Resources.StringDecoder.ReadResourceString(60056), tcConfirmotp);
                    loOraclecommand.Parameters.Add(Resources.StringDecoder.ReadResourceString(12125), tcFormcode.PadRight(10, ' '));
                    loOraclecommand.Parameters.Add(Resources.StringDecoder.ReadResourceString(60081), tcConfirmEmailotp);
                    loOraclecommand.ExecuteNonQuery();

                    loTransaction.Commit();

                    loTransaction?.Dispose();
                    loTransaction = null;
                }

                // Command and table are released before the close, and the success string is
                // returned after it.
                loOraclecommand?.Parameters?.Clear();
                loOraclecommand?.Dispose();
                loOraclecommand = null;
                loDatatable?.Dispose();
                loDatatable = null;

                if (loLdcommon.gcConn.State == ConnectionState.Open) {
                    loLdcommon.gcConn.Close();
                }
                return Resources.StringDecoder.ReadResourceString(5998);

            }
            catch (Exception ex) {
                // Error handling matches the other two methods; the transaction exists only if the
                // failure came after BeginTransaction.
                int lnLineNumber = 0;

                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, Resources.StringDecoder.ReadResourceString(6008))) {

                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, Resources.StringDecoder.ReadResourceString(6008)).Index > 0) {

                        lnLineNumber = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(Resources.StringDecoder.ReadResourceString(6019), 0) + 6));
                    }
                }

                if (loTransaction != null) {
                    loTransaction.Rollback();
                }

                if (loLdcommon.gcConn.State == ConnectionState.Open) {
                    loLdcommon.gcConn.Close();
                }

                loLdcommon.gcErrormessage = Resources.StringDecoder.ReadResourceString(2041) + ex.Message + Resources.StringDecoder.ReadResourceString(6032) + System.Reflection.MethodBase.GetCurrentMethod().Name + Resources.StringDecoder.ReadResourceString(6053) + lnLineNumber;

                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, Resources.StringDecoder.ReadResourceString(4495));

                return null;
            }
            finally {
                // As in the other methods, the adapter set by the lookup and the caller's
                // connection are disposed and set to null, so the next call needs a fresh
                // connection.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;

                loLdcommon.gcConn?.Dispose();
                loLdcommon.gcConn = null;
            }
        }
    }
}
