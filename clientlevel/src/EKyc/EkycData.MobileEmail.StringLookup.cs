/*
 * Checks an Oracle database for other clients that already use a given email or mobile number, and
 * updates a client's mobile numbers and linked records inside one transaction. Each public method
 * takes a Cliole that carries the connection gcConn, the firm number gcFirmnumber, an adapter slot
 * moDataadapter and the status text gcErrormessage, which is where callers find row counts and
 * error reasons. Queries are built by concatenating values that first pass through SqlValue, and
 * tnAngleselection chooses which set of tables is searched or validated. Every path that enters a
 * try block ends by disposing gcConn and setting it to null, so the caller must supply a fresh
 * open connection for each call.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows;
using Oracle.ManagedDataAccess.Client;
using clientlevel;
using EncodedStrings;

namespace Ekyc
{
    /// <summary>
    /// Has no fields of its own; all state a call needs lives in the Cliole arguments.
    /// </summary>
    public class EkycData:BLL.BllDisposable
    {

        public EkycData()
        {

        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted Oracle literal, e.g.
        /// O'Brien becomes O''Brien; a null input returns null, which the later string
        /// concatenation treats as empty.
        /// </summary>
        private static string SqlValue(string tcValue)
        {
            return tcValue?.Replace("'", "''");
        }

        /// <summary>
        /// Returns the rows of other records in the current firm whose email equals lcEmail,
        /// leaving out lcClientCode itself. Returns null when the connection is not open, when the
        /// process is 32-bit on a 64-bit OS, or when the query throws, with the reason left in
        /// gcErrormessage.
        /// </summary>
        public DataTable CheckDuplicateEmail(Cliole loLdcommon, int tnAngleselection, string lcEmail, string lcClientCode)
        {
            string lcSql = string.Empty;
            try
            {
                // This check sits inside the try, so even this early return runs the finally block
                // and leaves gcConn disposed and null.
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = "API AX Connection problem"; return null;
                }
                // Rejects only a 32-bit process on a 64-bit OS; on a 32-bit OS the first test is
                // false and the call goes on.
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = "API AX should be built with x64 platform";
                    if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                    return null;
                }
                // Value 1 searches TBLUSERINFOSEQ and value 2 searches contact persons of the
                // firm's organisations; any other value builds no query and leaves lcSql empty.
                switch (tnAngleselection)
                {
                    case 1:
                        {
                            // Both cases return the same eight column aliases, UNIQUEID through
                            // FAX, with nulls turned into a single space, so callers can read
                            // either result with the same code.
                            lcSql = @"Select distinct t.MDXUNQID UNIQUEID,t.KYCID ACCNO,nvl(t.EMAIL,' ') EMAIL, ";
                            lcSql = lcSql + @" nvl(t.MOBILE,' ') MOBILENO,nvl(t.PHONE_RESIDENCE,' ') PHONERESIDENCE, ";
                            lcSql = lcSql + @" nvl(t.PHONE_OFFICE,' ') PHONEOFFICE,nvl(t.PHONE_OTHERS,' ') PHONEOTHERS,nvl(t.FAX,' ') FAX ";
                            lcSql = lcSql + @" from TBLUSERINFOSEQ t ";
                            lcSql += "WHERE NVL(t.CMPNYCODE,' ') = " + "'" + SqlValue(loLdcommon.gcFirmnumber) + "'" + " ";
                            lcSql += " and NVL(t.EMAIL,' ') = " + "'" + SqlValue(lcEmail) + "'" + " ";
                            lcSql += " AND NVL(t.CANCELNOTE,' ') = 'N' ";
                            // NVL turns a null KYCID into '~' so such rows survive the inequality
                            // instead of being dropped by a NULL comparison; the condition removes
                            // the client's own record from the duplicates.
                            lcSql = lcSql + " and NVL(t.KYCID,'~')!='" + SqlValue(lcClientCode) + "' ";
                            // translate keeps spaces and strips plus, minus, dot and digits, and
                            // Oracle treats the empty result as NULL, so only numeric-looking IDs
                            // pass. For '10234' the result is NULL and the row stays; for 'AB12'
                            // trim gives 'AB', length 2, and the row is dropped.
                            lcSql += " and length(trim(translate(t.KYCID,' +-.0123456789',' '))) is null ";
                        }
                        break;
                    case 2:
                        {
                            // Here the mobile column comes from camcont.tt7 and the phone and fax
                            // columns are filled with a single space.
                            lcSql = @" Select distinct ci.contactpersonid UNIQUEID, CI.ORGID ACCNO,nvl(ci.EMAIL,' ') EMAIL, ";
                            lcSql = lcSql + @"  nvl(c.tt7,' ') MOBILENO,' ' PHONERESIDENCE,' ' PHONEOFFICE,' ' PHONEOTHERS ,' ' FAX   ";
                            lcSql = lcSql + @" from CONTACTPERSONOEN ci ";
                            // Both IDs are trimmed so padded values still match, and only camcont
                            // rows with tt1 equal to 11 or 6 join.
                            lcSql = lcSql + @"  inner join camcont c on trim(ci.orgid)=trim(c.custid) and tt1 in(11,6) ";
                            lcSql = lcSql + @" WHERE NVL(ci.ACCOUNTNUM,' ') IN ";
                            // The subquery limits contacts to accounts of organisations that
                            // belong to the current firm.
                            lcSql = lcSql + @" (SELECT DISTINCT NVL(ACCOUNTNUM,' ') ACCOUNTNUM FROM  ORGANIZATIONOEN GG WHERE NVL(GG.CMPNYCODE,' ') = " + "'" + SqlValue(loLdcommon.gcFirmnumber) + "'" + " )  ";
                            lcSql += " AND NVL(ci.PARTYTYPE,' ')='Contact' ";
                            // Together with the next condition, only contact IDs that start with 5
                            // and are exactly seven characters after trimming are kept, e.g. '
                            // 5012345 ' passes and '512345' does not.
                            lcSql += " and ci.CONTACTPERSONID like '5%' ";
                            lcSql += " and length(rtrim(ltrim(ci.CONTACTPERSONID))) = 7  ";
                            lcSql += " AND NVL(ci.EMAIL,' ') = " + "'" + SqlValue(lcEmail) + "'" + " ";
                            lcSql = lcSql + " AND NVL(ci.CONTACTPERSONID,'~')!='" + SqlValue(lcClientCode) + "' ";
                        }
                        break;
                }
                // The adapter is stored on loLdcommon so the finally block can dispose it on every
                // path.
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                DataTable moDatatable = new DataTable();
                int lnResult = loLdcommon.moDataadapter.Fill(moDatatable);
                // On success gcErrormessage holds "Rows found: n" rather than an error, so callers
                // must judge success by a non-null table, not by an empty message.
                loLdcommon.gcErrormessage = "Rows found: " + Convert.ToString(moDatatable.Rows.Count);
                if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                lcSql = null;
                return moDatatable;
            }
            catch (Exception oSingeException)
            {
                // The guard needs the whole trace to end in ':line N' ($ without Multiline means
                // end of text) at a position above 0; the number is then read from the first
                // ':line' in the trace, the first frame with line info. Without line info nLine
                // stays 0.
                int nLine = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(oSingeException.StackTrace, @":line (\d+)$"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(oSingeException.StackTrace, @":line (\d+)$").Index > 0)
                    {
                        nLine = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(oSingeException.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                // Builds text such as "Error is: <message>", a new line, then " Error In:
                // CheckDuplicateEmail LineNo:0".
                loLdcommon.gcErrormessage = "Error is: " + oSingeException.Message + System.Environment.NewLine + " Error In: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " LineNo:" + nLine.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                // Passes "ESIGN" as the last argument of the error log entry.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, oSingeException.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "ESIGN");
                return null;
            }
            finally
            {
                // Runs after every return inside the try; since gcConn ends disposed and null,
                // loLdcommon cannot be used again until a new connection is assigned.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }


        #region Mobile contact validation
        /// <summary>
        /// Works like CheckDuplicateEmail but matches lcMobile; in case 2 it compares the contact's
        /// MOBILEPHONE and returns its own home, work, other and fax numbers instead of blanks.
        /// </summary>
        public DataTable CheckDuplicateMobile(Cliole loLdcommon, int tnAngleselection, string lcMobile, string lcClientCode)
        {
            string lcSql = string.Empty;
            try
            {
                if (loLdcommon.gcConn.State != ConnectionState.Open)
                {
                    loLdcommon.gcErrormessage = "API AX Connection problem"; return null;
                }
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loLdcommon.gcErrormessage = "API AX should be built with x64 platform";
                    if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                    return null;
                }
                switch (tnAngleselection)
                {
                    case 1:
                        {
                            lcSql = @"Select distinct t.MDXUNQID UNIQUEID,t.KYCID ACCNO,nvl(t.EMAIL,' ') EMAIL, ";
                            lcSql = lcSql + @" nvl(t.MOBILE,' ') MOBILENO,nvl(t.PHONE_RESIDENCE,' ') PHONERESIDENCE, ";
                            lcSql = lcSql + @" nvl(t.PHONE_OFFICE,' ') PHONEOFFICE,nvl(t.PHONE_OTHERS,' ') PHONEOTHERS ,nvl(t.FAX,' ') FAX  ";
                            lcSql = lcSql + @" from TBLUSERINFOSEQ t ";
                            lcSql += "WHERE NVL(t.CMPNYCODE,' ') = " + "'" + SqlValue(loLdcommon.gcFirmnumber) + "'" + " ";
                            lcSql += " and NVL(t.MOBILE,' ') = " + "'" + SqlValue(lcMobile) + "'" + " ";
                            lcSql += " AND NVL(t.CANCELNOTE,' ') = 'N' ";
                            lcSql = lcSql + " AND NVL(t.KYCID,'~')!='" + SqlValue(lcClientCode) + "' ";
                            // Same numeric-only KYCID filter as in CheckDuplicateEmail: IDs made
                            // only of digits, spaces, plus, minus and dot are kept.
                            lcSql += " and length(trim(translate(t.KYCID,' +-.0123456789',' '))) is null ";
                        }
                        break;

                    case 2:
                        {
                            lcSql = @" Select distinct ci.contactpersonid UNIQUEID, CI.ORGID ACCNO,nvl(ci.EMAIL,' ') EMAIL, ";
                            lcSql = lcSql + @" nvl(ci.MOBILEPHONE,' ') MOBILENO,nvl(ci.HOMEPHONE,' ') PHONERESIDENCE, ";
                            lcSql = lcSql + @" nvl(ci.WORKPHONE,' ') PHONEOFFICE,nvl(ci.OTHER__37,' ') PHONEOTHERS, nvl(ci.FAX,' ') FAX  ";
                            lcSql = lcSql + @" from CONTACTPERSONOEN ci ";
                            lcSql = lcSql + @"  inner join camcont c on trim(ci.orgid)=trim(c.custid) and tt1 in(11,6) ";
                            lcSql = lcSql + @" WHERE NVL(ci.ACCOUNTNUM,' ') IN ";
                            lcSql = lcSql + @" (SELECT DISTINCT NVL(ACCOUNTNUM,' ') ACCOUNTNUM FROM  ORGANIZATIONOEN GG WHERE NVL(GG.CMPNYCODE,' ') = " + "'" + SqlValue(loLdcommon.gcFirmnumber) + "'" + " )  ";
                            lcSql += " AND NVL(ci.PARTYTYPE,' ')='Contact' ";
                            lcSql += " and CI.CONTACTPERSONID like '5%' ";
                            // Same seven-character, starts-with-5 rule for contact IDs as in the
                            // email check.
                            lcSql += " and length(rtrim(ltrim(CI.CONTACTPERSONID))) = 7  ";
                            lcSql = lcSql + " AND NVL(ci.CONTACTPERSONID,'~')!='" + SqlValue(lcClientCode) + "' ";
                            lcSql += " AND NVL(ci.MOBILEPHONE,' ') = " + "'" + SqlValue(lcMobile) + "'" + " ";
                        }
                        break;
                }
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                DataTable moDatatable = new DataTable();
                int lnResult = loLdcommon.moDataadapter.Fill(moDatatable);
                // gcErrormessage again carries the row count on success, not an error.
                loLdcommon.gcErrormessage = "Rows found: " + Convert.ToString(moDatatable.Rows.Count);
                if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                return moDatatable;
            }
            catch (Exception oSingeException)
            {
                int nLine = 0;
                // Same line-number extraction as in CheckDuplicateEmail; nLine stays 0 when the
                // trace has no line info.
                if (System.Text.RegularExpressions.Regex.IsMatch(oSingeException.StackTrace, @":line (\d+)$"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(oSingeException.StackTrace, @":line (\d+)$").Index > 0)
                    {
                        nLine = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(oSingeException.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "Error is: " + oSingeException.Message + System.Environment.NewLine + " Error In: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " LineNo:" + nLine.ToString();
                if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, oSingeException.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "ESIGN");
                return null;
            }
            finally
            {
                // As in the email check, the connection is consumed here whatever the outcome.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }
        #endregion


        /// <summary>
        /// Writes lcMobile and tcMobilefamily for the client in one transaction and, when
        /// tlLdccmlink is true, also rewrites linked contact and link records. Returns null on any
        /// failure with the reason in loLdcommon.gcErrormessage, "Updated Successfully" when the
        /// link branch ran, and an empty string when it committed without that branch. loCCMcon is
        /// used only for the family validation under angle 2.
        /// </summary>
        public string UpdateMobile(Cliole loLdcommon, string lcMobile, string lcClientCode, bool tlLdccmlink, string tcMobilefamily, Cliole loCCMcon,
            int tnAngleselection)
        {
            string lcResult = string.Empty;
            string lcSql = string.Empty;
            OracleTransaction loTrans;
            // The command is created from gcConn before the state check, so gcConn must be
            // non-null on entry.
            OracleCommand moDatacommand = loLdcommon.gcConn.CreateCommand();

            // These early returns sit before the try, so the finally block does not run and gcConn
            // is not disposed here, unlike the duplicate checks.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "API AX Connection problem"; return null;
            }
            if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
            {
                loLdcommon.gcErrormessage = "API AX should be built with x64 platform";
                if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                return null;
            }

            // The transaction starts before validation; nothing is written until the updates
            // below, so a validation failure only has to dispose it.
            loTrans = loLdcommon.gcConn.BeginTransaction();
            moDatacommand.Transaction = loTrans;

            // A blank or null tcMobilefamily skips the family check, but the value still passes
            // through SqlValue into the second update.
            if (!string.IsNullOrWhiteSpace(tcMobilefamily))
            {
                //validation for same email and family mobile and vice versa
                NewEkyc.EkycData loCheckSAMEMOBILEOREMAILINEMAILFAMILY = new NewEkyc.EkycData();

                // Under angle 2 the check runs on loCCMcon, otherwise on the main connection, and
                // its message is read back from that same object.
                Cliole loValidcon = tnAngleselection == 2 ? loCCMcon : loLdcommon;
                if (!loCheckSAMEMOBILEOREMAILINEMAILFAMILY.ValidateEmailMobileFamily(loValidcon, tnAngleselection, lcClientCode, "", "",
                    lcMobile, tcMobilefamily, false, false))
                {

                    string lcValiderr = loValidcon.gcErrormessage ?? string.Empty;
                    // A validator message that starts with "M" and has at least three characters
                    // loses its first three, e.g. "M: taken" becomes "taken"; any other failure
                    // gets the generic text naming tcMobilefamily.
                    if (lcValiderr.Length >= 3 && lcValiderr.Substring(0, 1) == "M")
                    {
                        lcResult = lcValiderr.Substring(3);
                    }
                    else
                    {
                        lcResult = "Mobile update value not matched with own Contact numbers :" + tcMobilefamily;
                    }
                    // Closes without commit, so the transaction ends with nothing written.
                    loLdcommon.gcErrormessage = "Error is: " + lcResult;
                    if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                    loTrans?.Dispose();
                    loTrans = null;

                    moDatacommand?.Dispose();
                    moDatacommand = null;
                    return null;
                }
            }
            try
            {
                // If the client's address row already holds lcMobile as CELL_NUMBER, compared as
                // text through TO_CHAR, the update is refused as unchanged.
                lcSql = @"Select ScrubCellUnqIdentifier ORGID from TblMadddressSeq ";
                lcSql += " WHERE NVL(CMPNYCODE,' ') = '" + SqlValue(loLdcommon.gcFirmnumber) + "' ";
                lcSql += "AND NVL(KYCID,' ') = '" + SqlValue(lcClientCode) + "' ";
                lcSql += " AND NVL(TO_CHAR(CELL_NUMBER),' ') = '" + SqlValue(lcMobile) + "' ";

                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                DataTable moDatatable = new DataTable();
                int lnResult = loLdcommon.moDataadapter.Fill(moDatatable);
                // This return is inside the try, so the finally block still disposes the adapter
                // and the connection; the transaction is disposed without commit.
                if (moDatatable.Rows.Count > 0)
                {
                    loLdcommon.gcErrormessage = "Update Failed : AX mobile number and Existing mobile number are same";
                    if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                    loTrans?.Dispose();
                    loTrans = null;

                    moDatacommand?.Dispose();
                    moDatacommand = null;
                    moDatatable?.Dispose();
                    moDatatable = null;
                    return null;
                }

                // The command text is assembled from StringLookup fragments around the escaped
                // mobile, firm number and client code, so the values enter as literals rather than
                // bound parameters.
                moDatacommand.CommandText = StringLookup.GetString(163666) + SqlValue(lcMobile) + StringLookup.GetString(163753) + SqlValue(loLdcommon.gcFirmnumber) + StringLookup.GetString(163794) + SqlValue(lcClientCode) + StringLookup.GetString(893);
                moDatacommand.CommandType = CommandType.Text;
                // No parameters are added, and ArrayBindCount 0 means a single plain execution;
                // each statement below sets the same values again.
                moDatacommand.BindByName = true;
                moDatacommand.ArrayBindCount = 0;
                int lnResult2 = moDatacommand.ExecuteNonQuery();

                // Second statement, built the same way, carrying tcMobilefamily instead of
                // lcMobile.
                moDatacommand.CommandText = StringLookup.GetString(163827) + SqlValue(tcMobilefamily) + StringLookup.GetString(163940) + SqlValue(loLdcommon.gcFirmnumber) + StringLookup.GetString(163983) + SqlValue(lcClientCode) + StringLookup.GetString(893);
                moDatacommand.CommandType = CommandType.Text;
                moDatacommand.BindByName = true;
                moDatacommand.ArrayBindCount = 0;
                int lnResult3 = moDatacommand.ExecuteNonQuery();

                //Family LdcCommlink on 05.12.2019
                if (tlLdccmlink)
                {
                    // Copies lcMobile into every contact whose current MOBILEPHONE is a CELLNO of
                    // this firm's link rows tied, through the trimmed SCRUBCELLUNQIDENTIFIER, to
                    // the client's TBLMADDRESSSEQ rows; that inner KYCID subquery has no firm
                    // condition.
                    moDatacommand.CommandText = "  update CONTACTPERSONOEN set MOBILEPHONE = '" + SqlValue(lcMobile) + "' where NVL(MOBILEPHONE,' ')  ";
                    moDatacommand.CommandText += " IN (SELECT CELLNO FROM LDCCommLink WHERE NVL(L_KEYREF,' ') = '" + SqlValue(loLdcommon.gcFirmnumber) + "' AND NVL(L_WEBID,' ') ";
                    moDatacommand.CommandText += " IN (SELECT TRIM(SCRUBCELLUNQIDENTIFIER) FROM TBLMADDRESSSEQ WHERE KYCID = '" + SqlValue(lcClientCode) + "') ) ";

                    moDatacommand.CommandType = CommandType.Text;
                    moDatacommand.BindByName = true;
                    moDatacommand.ArrayBindCount = 0;
                    int lnResult4 = moDatacommand.ExecuteNonQuery();

                    // The same set of link rows gets tcMobilefamily as OTHERCELLPHONE.
                    moDatacommand.CommandText = "  UPDATE LDCCOMMLINK SET OTHERCELLPHONE = '" + SqlValue(tcMobilefamily) + "' ";
                    moDatacommand.CommandText += " WHERE NVL(L_KEYREF,' ') = '" + SqlValue(loLdcommon.gcFirmnumber) + "' AND NVL(L_WEBID,' ') ";
                    moDatacommand.CommandText += " IN (SELECT TRIM(SCRUBCELLUNQIDENTIFIER) FROM TBLMADDRESSSEQ WHERE KYCID = '" + SqlValue(lcClientCode) + "') ";
                    moDatacommand.CommandType = CommandType.Text;
                    moDatacommand.BindByName = true;
                    moDatacommand.ArrayBindCount = 0;
                    int lnResult7 = moDatacommand.ExecuteNonQuery();

                    // The next three statements are built from StringLookup fragments and each
                    // ends with the same fragments around the firm number and client code; a throw
                    // in any of them rolls back everything executed before it.
                    moDatacommand.CommandText = StringLookup.GetString(164729) + SqlValue(lcMobile) + StringLookup.GetString(163940) + SqlValue(loLdcommon.gcFirmnumber) + StringLookup.GetString(893);
                    moDatacommand.CommandText += StringLookup.GetString(164842);
                    moDatacommand.CommandText += StringLookup.GetString(164345) + SqlValue(loLdcommon.gcFirmnumber) + StringLookup.GetString(164472) + SqlValue(lcClientCode) + StringLookup.GetString(26490);
                    moDatacommand.CommandType = CommandType.Text;
                    moDatacommand.BindByName = true;
                    moDatacommand.ArrayBindCount = 0;
                    int lnResult5 = moDatacommand.ExecuteNonQuery();

                    moDatacommand.CommandText = StringLookup.GetString(165050) + SqlValue(lcMobile) + StringLookup.GetString(25558);
                    moDatacommand.CommandText += StringLookup.GetString(165167);
                    moDatacommand.CommandText += StringLookup.GetString(164345) + SqlValue(loLdcommon.gcFirmnumber) + StringLookup.GetString(164472) + SqlValue(lcClientCode) + StringLookup.GetString(26490);
                    moDatacommand.CommandType = CommandType.Text;
                    moDatacommand.BindByName = true;
                    moDatacommand.ArrayBindCount = 0;
                    int lnResult6 = moDatacommand.ExecuteNonQuery();

                    moDatacommand.CommandText = StringLookup.GetString(165381) + SqlValue(lcMobile) + StringLookup.GetString(893);
                    moDatacommand.CommandText += StringLookup.GetString(165506);
                    moDatacommand.CommandText += StringLookup.GetString(164345) + SqlValue(loLdcommon.gcFirmnumber) + StringLookup.GetString(164472) + SqlValue(lcClientCode) + StringLookup.GetString(26490);
                    moDatacommand.CommandType = CommandType.Text;
                    moDatacommand.BindByName = true;
                    moDatacommand.ArrayBindCount = 0;
                    int lnResult8 = moDatacommand.ExecuteNonQuery();

                    // Only set here; without the link branch the method commits and returns the
                    // initial empty string.
                    lcResult = "Updated Successfully";
                }
                // Commit makes all executed statements permanent together; if any ExecuteNonQuery
                // throws first, control goes to the catch block and nothing is committed.
                loTrans.Commit();

                if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                if (moDatacommand != null)
                    moDatacommand?.Parameters.Clear();
                moDatacommand?.Dispose();
                moDatacommand = null;

                loTrans?.Dispose();
                loTrans = null;
                moDatatable?.Dispose();
                moDatatable = null;

                lcSql = null;
                return lcResult;
            }
            catch (Exception oSingeException)
            {
                int nLine = 0;
                // Same line-number extraction as in the duplicate checks.
                if (System.Text.RegularExpressions.Regex.IsMatch(oSingeException.StackTrace, @":line (\d+)$"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(oSingeException.StackTrace, @":line (\d+)$").Index > 0)
                    {
                        nLine = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(oSingeException.StackTrace, @":line\s+(\d+)").Groups[1].Value);
                    }
                }
                loLdcommon.gcErrormessage = "Error is: " + oSingeException.Message + System.Environment.NewLine + " Error In: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " LineNo:" + nLine.ToString();
                // Logs lcSql, which still holds the lookup SELECT text, not the statement that
                // failed.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, oSingeException.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, lcSql);

                // Rollback undoes every statement executed since BeginTransaction.
                if (loTrans != null)
                    if (loTrans != null) loTrans.Rollback();
                loTrans?.Dispose();
                loTrans = null;
                if (loLdcommon.gcConn.State == ConnectionState.Open) loLdcommon.gcConn.Close();
                return null;
            }
            finally
            {
                // Reached by every path inside the try, including the unchanged-number refusal;
                // gcConn ends disposed and null.
                loLdcommon.moDataadapter.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

    }
}
