/*
 * Validates one nominee record, and the guardian's record as well when the nominee is a minor,
 * against lookup views and helper checks, then updates NOMINEE_GURDIAN_DETAILS and adds NVINFO
 * rows inside one Oracle transaction. Each check appends a message beginning with "~" to a single
 * error string, so the caller gets every problem found in one reply, and any message stops the
 * method before the transaction starts. ValidateresidualcodeNominee and ValidateCdslPin report
 * through the shared gcErrormessage of the Cliole object, which the main method reads right after
 * each call, while Validateemail and Validatemobile append to the error string through a ref
 * argument. The caller must open gcConn beforehand; once the try block is entered, the connection
 * ends up closed, disposed and set to null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using BLL;
using System.Net.Http;
using Oracle.ManagedDataAccess.Client;
using System.Security;
using clientlevel;
using System.Text.RegularExpressions;
using System.Globalization;
using Microsoft.VisualBasic.FileIO;
using System.Data.SqlTypes;
using System.Web;
using System.Web.Configuration;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Web.Script.Serialization;
using System.Diagnostics;
using Oracle.ManagedDataAccess.Types;
using System.Xml.Serialization;
using System.Dynamic;
namespace NewEkyc
{
    public partial class EkycData:BllDisposable
    {
        /// <summary>
        /// This function is used to insert/Update Nominee Guardian Details in eKYC
        /// </summary>
        /// <param name="loLdcommon">is class object</param>
        /// <param name="tnAngleselection">ekyc type slection</param>
        public string UpdateNomineeGuarDetails(Cliole loLdcommon, int tnAngleselection,string tcFormcode, int tnNomineeno, string tcNomineename, string tcNomineemiddlename, string tcNomineelastname, string tcNomineeaddress1, string tcNomineeaddress2, string tcNomineeaddress3, string tcNomineecity, string tcNomineestate, string tcNomineecountry, string tcNomineepin, string tcNomineepan, string tcMinor, string tdMinordateofbirth, string tdNomineesetupdate, string tcNomineerelationship, int tnNomineerelationcode, string tcNomineeresidualcode, string tcNomineeemail, string tcNomineephone, string tcNomineeuid, string tcNomineeuidverification, int tnNomineesharepercent, string tcNmguardianfirstname, string tcNmguardianmiddlename, string tcNmguardianlastname, string tcNmguardianaddress1, string tcNmguardianaddress2, string tcNmguardianaddress3, string tcNmguardiancity, string tcNmguardianstate, string tcNmguardiancountry, string tcNmguardianpin, string tcNmguardianpan, string tcNmguardianresidualcode, string tcNmguardianrelationcode, int tnNmguardiansharepercent, string tnNmguardianuid, string tcNmguardianuidverification, string tcNmguardianphone, string tcNmguardianemail, string tcNomvid, string tcNomprefix, string tcNomproofid, int tnNomobtain, string tdnmGuardob, string tcnmGuarvid, string tcnmGuarprefix, string tcNomineeproofno = "")
        {
            // sqlcmd always holds the text of the most recent statement built, and the catch block
            // passes it to WriteToErrorLog so the log records which query was running when the
            // exception was thrown.
            string sqlcmd = string.Empty;
            string sqlcmd1 = string.Empty;
            // The transaction stays null until every validation has passed, so the catch block
            // rolls back only when BeginTransaction was actually reached.
            OracleTransaction transaction = null;
            // Precondition: the caller must open gcConn. This return happens before the try block,
            // so the finally block does not run and the connection is neither closed nor disposed.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            // On a 64-bit operating system, a 32-bit process is refused. On a 32-bit operating
            // system this check is skipped and execution continues.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    // This path is also outside the try block, so the connection is closed here
                    // but not disposed or set to null.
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
                // lcerror collects every validation message, each one led by "~". lc_error holds
                // the checkspecialchar result for one name field at a time.
                string lcerror = string.Empty, lc_error = string.Empty;
                DataTable loTable1 = new DataTable();
                //Validation 
                if (string.IsNullOrWhiteSpace(tcFormcode))
                {
                    // The form code is checked first and on its own. If it fails, the method
                    // returns at the next block without running any nominee checks.
                    lcerror += "~Form Code Needed.";
                }
                else
                {
                    sqlcmd = "";
                    // Only the presence of a row matters. The form code must already exist in
                    // DELIVERY_DETAIL before nominee details can be written for it.
                    sqlcmd = "SELECT FORMCODE FROM DELIVERY_DETAIL WHERE FORMCODE = :FORMCODE";
                    loLdcommon.moDataadapter = new OracleDataAdapter(sqlcmd, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(":FORMCODE", OracleDbType.Char).Value = tcFormcode;
                    loLdcommon.moDataadapter.Fill(loTable1);
                    if (loTable1.Rows.Count == 0)
                    {
                        lcerror += "~Entered Form Code is not High Value Account Profile into eKYC.";
                    }

                }
                if (!string.IsNullOrWhiteSpace(lcerror))
                {
                    // TrimStart removes only the leading separator, so "~A~B" becomes "Error -->
                    // A~B" and the inner separators stay in place.
                    loLdcommon.gcErrormessage = "Error --> " + lcerror.TrimStart('~');
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        // The connection is closed here, and the finally block still disposes it
                        // and sets gcConn to null.
                        loLdcommon.gcConn.Close();
                    }
                    return null;
                }
                // From here on, messages keep accumulating instead of returning at once, so every
                // nominee and guardian problem is reported together.
                if (string.IsNullOrWhiteSpace(tcNomineename))
                {
                    lcerror += "~Nominee First Name is Needed.";
                }
                else
                {
                    // Any non-empty text returned by checkspecialchar counts as a failure and is
                    // appended after the message. The name is trimmed before it is passed in.
                    lc_error = checkspecialchar(tcNomineename.Trim(), "");
                    if (!string.IsNullOrWhiteSpace(lc_error))
                    {
                        lcerror = lcerror + "~" + " Nominee First Name contenting Invalid charecter(s) " + lc_error;
                    }
                }
                // lc_error is reset so that the guardian first-name check further down does not
                // pick up a leftover value.
                lc_error = string.Empty;
                if (string.IsNullOrWhiteSpace(tcNomineeaddress1))
                {
                    lcerror += "~Nominee Address1 is Needed.";
                }
                if (!string.IsNullOrWhiteSpace(tcNomineeaddress1))
                {
                    if (!string.IsNullOrWhiteSpace(tcNomineeaddress2))
                    {
                        // The comparison ignores case and surrounding spaces, so " Main Road" and
                        // "MAIN ROAD" count as the same line. Blank lines are skipped by the
                        // enclosing checks.
                        if (tcNomineeaddress1.ToUpper().Trim() == tcNomineeaddress2.ToUpper().Trim())
                        {
                            lcerror += "~Please check Nominee Address1 and Nominee Address2 are Same.";
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(tcNomineeaddress2))
                {
                    if (!string.IsNullOrWhiteSpace(tcNomineeaddress3))
                    {
                        if (tcNomineeaddress2.ToUpper().Trim() == tcNomineeaddress3.ToUpper().Trim())
                        {
                            lcerror += "~Please check Nominee Address2 and Nominee Address3 are Same.";
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(tcNomineeaddress1))
                {
                    if (!string.IsNullOrWhiteSpace(tcNomineeaddress3))
                    {
                        if (tcNomineeaddress1.ToUpper().Trim() == tcNomineeaddress3.ToUpper().Trim())
                        {
                            lcerror += "~Please check Nominee Address1 and Nominee Address3 are Same.";
                        }
                    }
                }
                // The three trimmed address lines together must be 3 to 255 characters long. For
                // example, "A", "B" and "" total 2 and are rejected. A null line counts as empty.
                if ((tcNomineeaddress1 ?? "").ToUpper().Trim().Length + (tcNomineeaddress2 ?? "").ToUpper().Trim().Length + (tcNomineeaddress3 ?? "").ToUpper().Trim().Length < 3 || ((tcNomineeaddress1 ?? "").ToUpper().Trim().Length + (tcNomineeaddress2 ?? "").ToUpper().Trim().Length + (tcNomineeaddress3 ?? "").ToUpper().Trim().Length) > 255)
                {
                    lcerror += "~Nominee Address is wrongly entered";
                }
                // A line made only of digits, such as "12345", is rejected. "12A" or "12 34"
                // passes because it contains a character that is not a digit. Blank lines are not
                // tested.
                if ((!string.IsNullOrWhiteSpace(tcNomineeaddress1) && tcNomineeaddress1.All(Char.IsDigit)) || (!string.IsNullOrWhiteSpace(tcNomineeaddress2) && tcNomineeaddress2.All(Char.IsDigit)) || (!string.IsNullOrWhiteSpace(tcNomineeaddress3) && tcNomineeaddress3.All(Char.IsDigit)))
                {
                    lcerror += "~Only digit not allowed in Nominee Address";
                }

                // City, state and country are only required to be present here. City and state are
                // checked again below through ValidateCdslPin.
                if (string.IsNullOrWhiteSpace(tcNomineecity))
                {
                    lcerror += "~Nominee City is Needed.";
                }
                if (string.IsNullOrWhiteSpace(tcNomineestate))
                {
                    lcerror += "~Nominee State is Needed.";
                }
                if (string.IsNullOrWhiteSpace(tcNomineecountry))
                {
                    lcerror += "~Nominee Country is Needed";
                }
                // The country lookup and the nominee e-mail check both run only when a country is
                // given. Without a country, the e-mail is not validated.
                if (!string.IsNullOrWhiteSpace(tcNomineecountry))
                {
                    
                    loTable1 = new DataTable();
                    sqlcmd = "SELECT Isactive from vw_cntrynm where isactive =true and ";
                    sqlcmd += " upper(authority_code) = :AUTHORITY_CODE";
                    loLdcommon.moDataadapter = new OracleDataAdapter(sqlcmd, loLdcommon.gcConn);
                    // The code is padded with spaces to 50 characters and uppercased before it is
                    // bound as Char, to match upper(authority_code) in vw_cntrynm.
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add(":AUTHORITY_CODE", OracleDbType.Char).Value = tcNomineecountry.PadRight(50, ' ').ToUpper();
                    int rows = loLdcommon.moDataadapter.Fill(loTable1);

                    if (loTable1.Rows.Count == 0)
                    {
                        lcerror += "~Invalid Nominee Country";
                    }
                    if (!string.IsNullOrWhiteSpace(tcNomineeemail))
                    {
                        // Validateemail appends its message to lcerror through the ref argument.
                        // Only the e-mail value affects the result.
                        Validateemail(loLdcommon, tnAngleselection, tcNomineename, tcNomineemiddlename, tcNomineelastname,
                                tcNomineeaddress1, tcNomineeaddress2, tcNomineeaddress3, tcNomineecity, tcNomineestate,
                                tcNomineepin, tcNomineecountry, tcNomineemiddlename,
                                tcNomineeemail, tcNomineeuid, tcNomineeuidverification, "N", "", false, ref lcerror);
                    }


                }
                // The nominee phone is checked whatever the country is. The guardian phone, by
                // contrast, is checked only when the guardian's country is INDIA.
                if (!string.IsNullOrWhiteSpace(tcNomineephone))
                {
                    Validatemobile(loLdcommon, tnAngleselection, tcNomineename, tcNomineemiddlename, tcNomineelastname,
                            tcNomineeaddress1, tcNomineeaddress2, tcNomineeaddress3, tcNomineecity, tcNomineestate,
                            tcNomineepin, tcNomineecountry, tcNomineephone,
                            tcNomineeemail, tcNomineeuid, tcNomineeuidverification, "N", "", false, ref lcerror);
                }
                // The test is exact and case-sensitive, so "y" fails. When it fails, the whole
                // else block is skipped: no further nominee or guardian checks run, and only the
                // messages gathered so far are reported.
                if (tcMinor != "Y" && tcMinor != "N")
                {
                    lcerror += "~Nominee Minor is wrongly entered";
                }
                else
                {

                    // false is passed for lbShowerror so the helper leaves the connection open for
                    // the queries and the update that follow.
                    if (!string.IsNullOrEmpty(tcNomineeresidualcode))
                    {
                        loTable1 = new DataTable();
                        loTable1 = ValidateresidualcodeNominee(loLdcommon, tnAngleselection,
                                tcNomineecountry, tcNomineeresidualcode.Trim(), "", false);
                        // The helper sets gcErrormessage to "OK n" on success or to "01~~..." on
                        // failure. Substring(3) of "01~~Invalid Residual Code X" gives "~Invalid
                        // Residual Code X", which keeps the separator expected in lcerror.
                        if (loLdcommon.gcErrormessage.Substring(0, 2) != "OK")
                        {
                            lcerror += loLdcommon.gcErrormessage.Substring(3);
                        }

                    }
                    // The bound value is trimmed but not uppercased, while the column is compared
                    // as upper(RELATIONSHIP), so only an uppercase relationship name matches. Rows
                    // flagged HUF = 1 are excluded, and nvl turns a null HUF into -1 so those rows
                    // are kept.
                    if (!string.IsNullOrEmpty(tcNomineerelationship))
                    {
                        loTable1 = new DataTable();
                        sqlcmd = "SELECT * from VW_NOM_REGISTRATION where isactive =true  ";
                        sqlcmd = sqlcmd + " and upper(RELATIONSHIP) = :RELATIONSHIP";
                        sqlcmd = sqlcmd + " and nvl(HUF,-1) <> 1";
                        loLdcommon.moDataadapter = new OracleDataAdapter(sqlcmd, loLdcommon.gcConn);
                        loLdcommon.moDataadapter.SelectCommand.Parameters.Add(":RELATIONSHIP", OracleDbType.Char).Value = tcNomineerelationship.Trim();
                        int rows = loLdcommon.moDataadapter.Fill(loTable1);
                        if (loTable1.Rows.Count == 0)
                        {
                            lcerror += "~Invalid Nominee Relation ship Code";
                        }

                    }
                    // A non-empty UID must have exactly 12 characters after trimming and be all
                    // digits. The digit test runs on the untrimmed value, so "123456789012" passes
                    // but " 123456789012" fails because of the space.
                    if (!string.IsNullOrEmpty(tcNomineeuid))
                    {
                        if (tcNomineeuid.Trim().Length != 12 || !tcNomineeuid.All(Char.IsDigit))
                        {
                            lcerror += "~Invalid Nominee UID Number";
                        }
                    }
                    // The argument is an int, so only a negative value fails this test: -5 becomes
                    // "-5", and '-' is not a digit.
                    if (!tnNomineesharepercent.ToString().All(Char.IsDigit))
                    {
                        lcerror += "~Invalid Nominee Share Percentage";
                    }
                    // Only the exact strings "Y" and "N" are accepted. A null value also fails.
                    if (tcNomineeuidverification != "Y" && tcNomineeuidverification != "N")
                    {
                        lcerror += "~Nominee UID Verified is wrongly entered";
                    }

                    loTable1 = new DataTable();

                    loTable1 = new DataTable();
                    // The nominee's state, city and pin are passed to ValidateCdslPin with "CN"
                    // and lbShowerror false, and the outcome is read from gcErrormessage using the
                    // same "OK" prefix rule as the residual-code check.
                    loTable1 = ValidateCdslPin(loLdcommon, tnAngleselection, tcNomineestate.ToUpper().Trim(),
                                tcNomineecity.ToUpper().Trim(), tcNomineepin.ToString(), "CN",
                                "", false);
                    if (loLdcommon.gcErrormessage.Substring(0, 2) != "OK")
                    {
                        lcerror += loLdcommon.gcErrormessage.Substring(3);
                    }

                    // tnNomobtain must be 0 or 1. A negative value fails both this digit test and
                    // the range test on the next check, which adds two messages.
                    if (!tnNomobtain.ToString().All(Char.IsDigit))
                    {
                        lcerror += "~Invalid Share of Nominee";
                    }
                    if (tnNomobtain != 0 && tnNomobtain != 1)
                    {
                        lcerror = lcerror + "~" + "Wrongly Entered Nomobtian value" + tnNomobtain.ToString();

                    }
                    // Only presence is checked here. The proof id's content is written as given.
                    if (string.IsNullOrWhiteSpace(tcNomproofid))
                    {
                        lcerror += "~Nominee Proof Not Entered";
                    }
                    // The prefix must be exactly "NA", "CW" or "SW". Any other value, null
                    // included, is quoted at the end of the message.
                    if (tcNomprefix != "NA" && tcNomprefix != "CW" && tcNomprefix != "SW")
                    {
                        lcerror = lcerror + "~" + "Wrongly entered Nomprefix " + tcNomprefix;
                    }

                    // Guardian fields are validated only for a minor. For an adult nominee,
                    // whatever guardian values were passed are still written unchecked by the
                    // update below.
                    if (tcMinor == "Y")
                    {
                        if (string.IsNullOrWhiteSpace(tcNmguardianfirstname))
                        {
                            lcerror += "~Guardian First Name is Needed.";

                        }
                        else
                        {
                            // This applies the same special-character test used on the nominee
                            // first name.
                            lc_error = checkspecialchar(tcNmguardianfirstname.Trim(), "");
                            if (!string.IsNullOrWhiteSpace(lc_error))
                            {
                                lcerror = lcerror + "~" + " Guardian First Name contenting Invalid charecter(s) " + lc_error;
                            }
                        }
                        lc_error = string.Empty;
                        // The guardian address rules below mirror the nominee's: required first
                        // line, no two equal lines, no line made only of digits, and a combined
                        // trimmed length of 3 to 255.
                        if (string.IsNullOrWhiteSpace(tcNmguardianaddress1))
                        {
                            lcerror += "~Guardian Address1 is Needed.";
                        }
                        if (!string.IsNullOrWhiteSpace(tcNmguardianaddress1))
                        {
                            if (!string.IsNullOrWhiteSpace(tcNmguardianaddress2))
                            {
                                if (tcNmguardianaddress1.ToUpper().Trim() == tcNmguardianaddress2.ToUpper().Trim())
                                {
                                    lcerror += "~Please check Guardian Address1 and Guardian Address2 are Same.";
                                }
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(tcNmguardianaddress2))
                        {
                            if (!string.IsNullOrWhiteSpace(tcNmguardianaddress3))
                            {
                                if (tcNmguardianaddress2.ToUpper().Trim() == tcNmguardianaddress3.ToUpper().Trim())
                                {
                                    lcerror += "~Please check Guardian Address2 and Guardian Address3 are Same.";
                                }
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(tcNmguardianaddress1))
                        {
                            if (!string.IsNullOrWhiteSpace(tcNmguardianaddress3))
                            {
                                if (tcNmguardianaddress1.ToUpper().Trim() == tcNmguardianaddress3.ToUpper().Trim())
                                {
                                    lcerror += "~Please check Guardian Address1 and Guardian Address3 are Same.";
                                }
                            }
                        }
                        if ((tcNmguardianaddress1 ?? "").ToUpper().Trim().Length + (tcNmguardianaddress2 ?? "").ToUpper().Trim().Length + (tcNmguardianaddress3 ?? "").ToUpper().Trim().Length < 3 || ((tcNmguardianaddress1 ?? "").ToUpper().Trim().Length + (tcNmguardianaddress2 ?? "").ToUpper().Trim().Length + (tcNmguardianaddress3 ?? "").ToUpper().Trim().Length) > 255)
                        {
                            lcerror += "~Guardian Address is wrongly entered";
                        }
                        if ((!string.IsNullOrWhiteSpace(tcNmguardianaddress1) && tcNmguardianaddress1.All(Char.IsDigit)) || (!string.IsNullOrWhiteSpace(tcNmguardianaddress2) && tcNmguardianaddress2.All(Char.IsDigit)) || (!string.IsNullOrWhiteSpace(tcNmguardianaddress3) && tcNmguardianaddress3.All(Char.IsDigit)))
                        {
                            lcerror += "~Only digit not allowed in Guardian Address";
                        }
                        if (string.IsNullOrWhiteSpace(tcNmguardiancity))
                        {
                            lcerror += "~Guardian City is Needed.";
                        }
                        if (string.IsNullOrWhiteSpace(tcNmguardianstate))
                        {
                            lcerror += "~Guardian State is Needed.";
                        }
                        if (string.IsNullOrWhiteSpace(tcNmguardiancountry))
                        {
                            lcerror += "~Guardian Country is Needed";
                        }
                        // Unlike the nominee's, this country lookup runs even when the guardian
                        // country is blank. It uses the same 50-character padding.
                        loTable1 = new DataTable();
                        sqlcmd = "SELECT Isactive from vw_cntrynm where isactive =true and ";
                        sqlcmd += " upper(authority_code) = :AUTHORITY_CODE";
                        loLdcommon.moDataadapter = new OracleDataAdapter(sqlcmd, loLdcommon.gcConn);
                        loLdcommon.moDataadapter.SelectCommand.Parameters.Add(":AUTHORITY_CODE", OracleDbType.Char).Value = tcNmguardiancountry.PadRight(50, ' ').ToUpper();
                        int rows = loLdcommon.moDataadapter.Fill(loTable1);
                        if (loTable1.Rows.Count == 0)
                        {
                            lcerror += "~Invalid Guardian Country";
                        }

                        loTable1 = new DataTable();
                        // The guardian state is matched against vw_state by its trimmed,
                        // uppercased code, without padding. The nominee state gets no such lookup.
                        sqlcmd = "SELECT Isactive from vw_state where isactive =true and ";
                        sqlcmd += " upper(authority_code) = :AUTHORITY_CODE";
                        loLdcommon.moDataadapter = new OracleDataAdapter(sqlcmd, loLdcommon.gcConn);
                        loLdcommon.moDataadapter.SelectCommand.Parameters.Add(":AUTHORITY_CODE", OracleDbType.Char).Value = tcNmguardianstate.Trim().ToUpper();
                        rows = loLdcommon.moDataadapter.Fill(loTable1);
                        if (loTable1.Rows.Count == 0)
                        {
                            lcerror += "~Invalid Guardian State";
                        }


                        if (!string.IsNullOrWhiteSpace(tcNmguardianemail))
                        {

                            // The guardian e-mail check does not depend on the guardian's country.
                            Validateemail(loLdcommon, tnAngleselection, tcNmguardianfirstname, tcNmguardianmiddlename, tcNmguardianlastname,
                                    tcNmguardianaddress1, tcNmguardianaddress2, tcNmguardianaddress3, tcNmguardiancity, tcNmguardianstate,
                                    tcNmguardianpin, tcNmguardiancountry, tcNmguardianmiddlename,
                                    tcNmguardianemail, tnNmguardianuid,
                                    tcNmguardianuidverification, "N", "", false, ref lcerror);
                        }


                        // The value must equal "INDIA" after trimming and uppercasing. India gets
                        // phone and pin checks; every other country gets a residual-code check
                        // instead.
                        if (tcNmguardiancountry.Trim().ToUpper() == "INDIA")
                        {

                            if (!string.IsNullOrWhiteSpace(tcNmguardianphone))
                            {
                                Validatemobile(loLdcommon, tnAngleselection, tcNmguardianfirstname, tcNmguardianmiddlename, tcNmguardianlastname,
                                        tcNmguardianaddress1, tcNmguardianaddress2, tcNmguardianaddress3, tcNmguardiancity, tcNmguardianstate,
                                        tcNmguardianpin, tcNmguardiancountry, tcNmguardianphone,
                                        tcNmguardianemail, tnNmguardianuid,
                                        tcNmguardianuidverification, "N", "", false, ref lcerror);
                            }

                            loTable1 = new DataTable();
                            // For an Indian guardian the pin is checked here and again after the
                            // UID checks, so one bad pin can add its message twice.
                            loTable1 = ValidateCdslPin(loLdcommon, tnAngleselection, tcNmguardianstate.ToUpper().Trim(),
                                        tcNmguardiancity.ToUpper().Trim(), tcNmguardianpin.ToString(), "CN", 
                                         "", false);
                            if (loLdcommon.gcErrormessage.Substring(0, 2) != "OK")
                            {
                                lcerror += loLdcommon.gcErrormessage.Substring(3);
                            }

                        }
                        else
                        {
                            // This residual-code check runs only for a non-Indian guardian and
                            // only when a code is given. It keeps the connection open, as the
                            // nominee check does.
                            if (!string.IsNullOrEmpty(tcNmguardianresidualcode))
                            {
                                loTable1 = new DataTable();
                                loTable1 = ValidateresidualcodeNominee(loLdcommon, tnAngleselection,
                                            tcNmguardiancountry, tcNmguardianresidualcode.Trim(), "", false);
                                if (loLdcommon.gcErrormessage.Substring(0, 2) != "OK")
                                {
                                    lcerror += loLdcommon.gcErrormessage.Substring(3);
                                }
                            }
                        }
                        // The guardian relation code is matched against REGISTERNO, whereas the
                        // nominee's relationship is matched by its name.
                        if (!string.IsNullOrEmpty(tcNmguardianrelationcode))
                        {
                            loTable1 = new DataTable();
                            sqlcmd = "SELECT * from VW_NOM_REGISTRATION where isactive =true  ";
                            sqlcmd = sqlcmd + " and REGISTERNO = :REGISTERNO";
                            sqlcmd = sqlcmd + " and nvl(HUF,-1) <> 1";
                            loLdcommon.moDataadapter = new OracleDataAdapter(sqlcmd, loLdcommon.gcConn);
                            loLdcommon.moDataadapter.SelectCommand.Parameters.Add(":REGISTERNO", OracleDbType.Char).Value = tcNmguardianrelationcode.Trim();
                            rows = loLdcommon.moDataadapter.Fill(loTable1);
                            if (loTable1.Rows.Count == 0)
                            {
                                lcerror += "~Invalid Guardian Relation ship Code";
                            }
                        }
                        else
                        {
                            string Modeofoperation = (loTable1 != null && loTable1.Columns.Contains("MODEOFOPER") && loTable1.Rows.Count > 0) ? Convert.ToString(loTable1.Rows[0]["MODEOFOPER"]) : string.Empty;
                        }
                        if (!string.IsNullOrEmpty(tnNmguardianuid))
                        {
                            // The parameter is a string despite its prefix. It follows the same
                            // 12-digit rule as the nominee UID.
                            if (tnNmguardianuid.ToString().Trim().Length != 12 || !tnNmguardianuid.ToString().All(Char.IsDigit))
                            {
                                lcerror += "~Invalid Guardian UID Number";
                            }
                        }
                        if (tcNmguardianuidverification != "Y" && tcNmguardianuidverification != "N")
                        {
                            lcerror += "~Guardian UID Verified is wrongly entered";
                        }

                        loTable1 = new DataTable();
                        loTable1 = new DataTable();
                        // This check runs for every minor's guardian, whatever the country.
                        loTable1 = ValidateCdslPin(loLdcommon, tnAngleselection, tcNmguardianstate.ToUpper().Trim(),
                                    tcNmguardiancity.ToUpper().Trim(), tcNmguardianpin.ToString(), "CN", 
                                     "", false);
                        if (loLdcommon.gcErrormessage.Substring(0, 2) != "OK")
                        {
                            lcerror += loLdcommon.gcErrormessage.Substring(3);
                        }

                        if (tcnmGuarprefix != "NA" && tcnmGuarprefix != "CW" && tcnmGuarprefix != "SW")
                        {
                            lcerror = lcerror + "~" + "Wrongly entered Guardian Prefix " + tcnmGuarprefix;
                        }
                        // A null date adds this message, but execution continues to the parse on
                        // the next line.
                        if (tdnmGuardob == null)
                        {
                            lcerror = lcerror + "~" + "Guardian date of birth is Null or Empty: " + tdnmGuardob;
                        }
                        // The date must be exactly dd/MM/yyyy, for example "05/03/2000". Any other
                        // form, or null, makes ParseExact throw. The catch block then returns null
                        // with the exception text instead of the collected messages.
                        DateTime date = DateTime.ParseExact(tdnmGuardob, "dd/MM/yyyy", new CultureInfo("en-GB"));
                        // The division is integer division on whole days, so the result is
                        // truncated. 6570 days gives 18 and passes; 6569 days gives 17 and fails.
                        // Leap days make this an approximation of age.
                        decimal age = (DateTime.Today - date).Days / 365;
                        if (age < 18)
                        {
                            lcerror = lcerror + "~" + "Guardian date of birth is Less then 18:" + tdnmGuardob;
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(lcerror))
                {
                    // There is no space after "Number". For nominee 3 with "~A~B" the result is
                    // "Error Nominee Number3 -->A~B".
                    loLdcommon.gcErrormessage = "Error Nominee Number" + tnNomineeno.ToString() + " -->" + lcerror.TrimStart('~');
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();
                    }
                    // The transaction has not started at this point, so these calls only make sure
                    // nothing is left behind.
                    transaction?.Dispose();
                    transaction = null;
                    loTable1?.Rows?.Clear();
                    loTable1?.Dispose();
                    loTable1 = null;
                    return null;
                }
                // The command and the transaction are created only after validation has passed.
                // Both the update and the NVINFO insert run on this one command.
                OracleCommand loCmd1 = loLdcommon.gcConn.CreateCommand();
                transaction = loLdcommon.gcConn.BeginTransaction();
                loCmd1.Transaction = transaction;

                // A blank guardian UID is stored as "0" rather than empty or null.
                tnNmguardianuid = string.IsNullOrWhiteSpace(tnNmguardianuid) ? "0" : tnNmguardianuid;

                // Each list receives exactly one value below, which matches ArrayBindCount = 1.
                // Every parameter is therefore bound as a one-element array, and each statement
                // runs once.
                List<string> lstFormcode = new List<string>();
                List<long> lstNomineeno = new List<long>();
                List<string> lstNomineename = new List<string>();
                List<string> lstNomineemiddlename = new List<string>();
                List<string> lstNomineelastname = new List<string>();
                List<string> lstNomineeaddress1 = new List<string>();
                List<string> lstNomineeaddress2 = new List<string>();
                List<string> lstNomineeaddress3 = new List<string>();
                List<string> lstNomineecity = new List<string>();
                List<string> lstNomineestate = new List<string>();
                List<string> lstNomineecountry = new List<string>();
                List<string> lstNomineepin = new List<string>();
                List<string> lstNomineepan = new List<string>();
                List<string> lstMinor = new List<string>();
                List<string> lstMinordateofbirth = new List<string>();
                List<string> lstNomineerelationship = new List<string>();
                List<long> lstNomineerelationcode = new List<long>();
                List<string> lstNomineeresidualcode = new List<string>();
                List<string> lstNomineeemail = new List<string>();
                List<string> lstNomineephone = new List<string>();
                List<string> lstNomineeuid = new List<string>();
                List<string> lstNomineeuidverification = new List<string>();
                List<long> lstNomineesharepercent = new List<long>();
                List<string> lstGuardianfirstname = new List<string>();
                List<string> lstGuardianmiddlename = new List<string>();
                List<string> lstGuardianlastname = new List<string>();
                List<string> lstGuardianaddress1 = new List<string>();
                List<string> lstGuardianaddress2 = new List<string>();
                List<string> lstGuardianaddress3 = new List<string>();
                List<string> lstGuardiancity = new List<string>();
                List<string> lstGuardianstate = new List<string>();
                List<string> lstGuardiancountry = new List<string>();
                List<string> lstGuardianpin = new List<string>();
                List<string> lstGuardianpan = new List<string>();
                List<string> lstGuardianresidualcode = new List<string>();
                List<string> lstGuardianrelationcode = new List<string>();
                // The guardian share is an int but is bound as a double value.
                List<double> lstGuardiansharepercent = new List<double>();
                List<string> lstGuardianuid = new List<string>();
                List<string> lstGuardianuidverification = new List<string>();
                List<string> lstGuardianphone = new List<string>();
                List<string> lstGuardianemail = new List<string>();
                List<string> lstNomvid = new List<string>();
                List<string> lstNomprefix = new List<string>();
                List<string> lstNomproofid = new List<string>();
                List<string> lstGuardiandob = new List<string>();
                List<string> lstGuardianvid = new List<string>();
                List<string> lstGuardianprefix = new List<string>();
                List<long> lstNomobtain = new List<long>();
                List<string> lstNomineeproofno = new List<string>();

                // The form code is padded with spaces to 10 characters. The same padded value
                // feeds the update's WHERE clause and the NVINFO insert.
                lstFormcode.Add(tcFormcode.PadRight(10, ' '));
                lstNomineeno.Add(tnNomineeno);
                lstNomineename.Add(tcNomineename);
                lstNomineemiddlename.Add(tcNomineemiddlename);
                lstNomineelastname.Add(tcNomineelastname);
                lstNomineeaddress1.Add(tcNomineeaddress1);
                lstNomineeaddress2.Add(tcNomineeaddress2);
                lstNomineeaddress3.Add(tcNomineeaddress3);
                lstNomineecity.Add(tcNomineecity);
                lstNomineestate.Add(tcNomineestate);
                lstNomineecountry.Add(tcNomineecountry);
                lstNomineepin.Add(tcNomineepin);
                lstNomineepan.Add(tcNomineepan);
                lstMinor.Add(tcMinor);
                lstMinordateofbirth.Add(tdMinordateofbirth);
                lstNomineerelationship.Add(tcNomineerelationship);
                lstNomineerelationcode.Add(tnNomineerelationcode);
                lstNomineeresidualcode.Add(tcNomineeresidualcode);
                lstNomineeemail.Add(tcNomineeemail);
                lstNomineephone.Add(tcNomineephone);
                lstNomineeuid.Add(tcNomineeuid);
                lstNomineeuidverification.Add(tcNomineeuidverification);
                lstNomineesharepercent.Add(tnNomineesharepercent);
                lstGuardianfirstname.Add(tcNmguardianfirstname);
                lstGuardianmiddlename.Add(tcNmguardianmiddlename);
                lstGuardianlastname.Add(tcNmguardianlastname);
                lstGuardianaddress1.Add(tcNmguardianaddress1);
                lstGuardianaddress2.Add(tcNmguardianaddress2);
                lstGuardianaddress3.Add(tcNmguardianaddress3);
                lstGuardiancity.Add(tcNmguardiancity);
                lstGuardianstate.Add(tcNmguardianstate);
                lstGuardiancountry.Add(tcNmguardiancountry);
                lstGuardianpin.Add(tcNmguardianpin);
                lstGuardianpan.Add(tcNmguardianpan);
                lstGuardianresidualcode.Add(tcNmguardianresidualcode);
                lstGuardianrelationcode.Add(tcNmguardianrelationcode);
                lstGuardiansharepercent.Add(tnNmguardiansharepercent);
                lstGuardianuid.Add(tnNmguardianuid);
                lstGuardianuidverification.Add(tcNmguardianuidverification);
                lstGuardianphone.Add(tcNmguardianphone);
                lstGuardianemail.Add(tcNmguardianemail);
                lstNomvid.Add(tcNomvid);
                lstNomprefix.Add(tcNomprefix);
                lstNomproofid.Add(tcNomproofid);
                lstGuardiandob.Add(tdnmGuardob);
                lstGuardianvid.Add(tcnmGuarvid);
                lstGuardianprefix.Add(tcnmGuarprefix);
                lstNomobtain.Add(tnNomobtain);
                lstNomineeproofno.Add(tcNomineeproofno);

                // The update text is built only when tnAngleselection is 2.
                if (tnAngleselection == 2)
                {
                    sqlcmd = "";
                    sqlcmd += "update NOMINEE_GURDIAN_DETAILS set ";
                    sqlcmd += "FORMCODE = :FORMCODE ";
                    sqlcmd += ",NOMINEENO = :NOMINEENO ";
                    // INOMFCC is assigned to itself, so the column keeps its stored value.
                    sqlcmd += ",INOMFCC = INOMFCC ";
                    sqlcmd += ",INOMFIRSTN = :INOMFIRSTN ";
                    sqlcmd += ",INOMMIDDLEN = :INOMMIDDLEN ";
                    sqlcmd += ",INOMLASTN = :INOMLASTN ";
                    sqlcmd += ",INOMAD1 = :INOMAD1 ";
                    sqlcmd += ",INOMAD2 = :INOMAD2 ";
                    sqlcmd += ",INOMAD3 = :INOMAD3 ";
                    sqlcmd += ",INOMCITY = :INOMCITY ";
                    sqlcmd += ",INOMSTATE = :INOMSTATE ";
                    sqlcmd += ",INOMCOUNTRY = :INOMCOUNTRY ";
                    sqlcmd += ",INOMPIN = :INOMPIN ";
                    sqlcmd += ",INOMPAN = :INOMPAN ";
                    sqlcmd += ",INOMINEEMINOR = :INOMINEEMINOR ";
                    sqlcmd += ",INOMINEEDOB = :INOMINEEDOB ";
                    sqlcmd += ",IRELATION = :IRELATION ";
                    sqlcmd += ",IRELCODE = :IRELCODE ";
                    sqlcmd += ",INOMINEERESIDUALIND = :INOMINEERESIDUALIND ";
                    sqlcmd += ",INOMINEEEMAIL = :INOMINEEEMAIL ";
                    sqlcmd += ",INOMINEEPHONE = :INOMINEEPHONE ";
                    sqlcmd += ",INOMINEEUID = :INOMINEEUID ";
                    sqlcmd += ",INOMINEEUIDVERIFICATION = :INOMINEEUIDVERIFICATION ";
                    sqlcmd += ",INOMSHARE = :INOMSHARE ";
                    sqlcmd += ",IGUARFIRSTN = :IGUARFIRSTN ";
                    sqlcmd += ",IGUARMIDDLEN = :IGUARMIDDLEN ";
                    sqlcmd += ",IGUARLASTN = :IGUARLASTN ";
                    sqlcmd += ",IGUARAD1 = :IGUARAD1 ";
                    sqlcmd += ",IGUARAD2 = :IGUARAD2 ";
                    sqlcmd += ",IGUARAD3 = :IGUARAD3 ";
                    sqlcmd += ",IGUARCITY = :IGUARCITY ";
                    sqlcmd += ",IGUARSTATE = :IGUARSTATE ";
                    sqlcmd += ",IGUARCOUNTRY = :IGUARCOUNTRY ";
                    sqlcmd += ",IGUARPIN = :IGUARPIN ";
                    sqlcmd += ",IGUARPAN = :IGUARPAN ";
                    sqlcmd += ",IGUARRESIDUALIND = :IGUARRESIDUALIND ";
                    sqlcmd += ",IGUARRELCODE = :IGUARRELCODE ";
                    sqlcmd += ",IGUARINSEC = :IGUARINSEC ";
                    sqlcmd += ",IGUARUID = :IGUARUID ";
                    sqlcmd += ",IGUARUIDVERIFICATION = :IGUARUIDVERIFICATION ";
                    sqlcmd += ",IGUARPHONE = :IGUARPHONE ";
                    sqlcmd += ",IGUAREMAIL = :IGUAREMAIL ";
                    sqlcmd += ",INOMVIDNO = :INOMVIDNO ";
                    sqlcmd += ",INOMPRFIX = :INOMPRFIX ";
                    sqlcmd += ",INOMPROOFID = :INOMPROOFID ";
                    sqlcmd += ",NOMOBTAIN = :NOMOBTAIN ";
                    sqlcmd += ",DNMGDOB = :DNMGDOB ";
                    sqlcmd += ",CNMGVID = :CNMGVID ";
                    sqlcmd += ",NMGPRFIX = :NMGPRFIX ";
                    // The row is located by form code and nominee number. FORMCODE and NOMINEENO
                    // are set to those same values, so the key does not change.
                    sqlcmd += "where FORMCODE = :FORMCODE and NOMINEENO = :NOMINEENO";
                }
                loCmd1.CommandText = sqlcmd;
                loCmd1.CommandType = CommandType.Text;
                // Binding by name is needed because :FORMCODE and :NOMINEENO each appear twice in
                // the text, and the parameters are added in a different order from the
                // placeholders.
                loCmd1.BindByName = true;

                // Array binding with a count of 1 makes every parameter value below a one-element
                // array.
                loCmd1.ArrayBindCount = 1;
                OracleParameter paramArrayBind0 = loCmd1.Parameters.Add(":FORMCODE", lstFormcode.ToArray());
                OracleParameter paramArrayBind1 = loCmd1.Parameters.Add(":NOMINEENO", lstNomineeno.ToArray());
                OracleParameter paramArrayBind2 = loCmd1.Parameters.Add(":INOMFIRSTN", lstNomineename.ToArray());
                OracleParameter paramArrayBind3 = loCmd1.Parameters.Add(":INOMMIDDLEN", lstNomineemiddlename.ToArray());
                OracleParameter paramArrayBind4 = loCmd1.Parameters.Add(":INOMLASTN", lstNomineelastname.ToArray());
                OracleParameter paramArrayBind5 = loCmd1.Parameters.Add(":INOMAD1", lstNomineeaddress1.ToArray());
                OracleParameter paramArrayBind6 = loCmd1.Parameters.Add(":INOMAD2", lstNomineeaddress2.ToArray());
                OracleParameter paramArrayBind7 = loCmd1.Parameters.Add(":INOMAD3", lstNomineeaddress3.ToArray());
                OracleParameter paramArrayBind8 = loCmd1.Parameters.Add(":INOMCITY", lstNomineecity.ToArray());
                OracleParameter paramArrayBind9 = loCmd1.Parameters.Add(":INOMSTATE", lstNomineestate.ToArray());
                OracleParameter paramArrayBind10 = loCmd1.Parameters.Add(":INOMCOUNTRY", lstNomineecountry.ToArray());
                OracleParameter paramArrayBind11 = loCmd1.Parameters.Add(":INOMPIN", lstNomineepin.ToArray());
                OracleParameter paramArrayBind12 = loCmd1.Parameters.Add(":INOMPAN", lstNomineepan.ToArray());
                OracleParameter paramArrayBind13 = loCmd1.Parameters.Add(":INOMINEEMINOR", lstMinor.ToArray());
                OracleParameter paramArrayBind14 = loCmd1.Parameters.Add(":INOMINEEDOB", lstMinordateofbirth.ToArray());
                OracleParameter paramArrayBind15 = loCmd1.Parameters.Add(":IRELATION", lstNomineerelationship.ToArray());
                OracleParameter paramArrayBind16 = loCmd1.Parameters.Add(":IRELCODE", lstNomineerelationcode.ToArray());
                OracleParameter paramArrayBind17 = loCmd1.Parameters.Add(":INOMINEERESIDUALIND", lstNomineeresidualcode.ToArray());
                OracleParameter paramArrayBind18 = loCmd1.Parameters.Add(":INOMINEEEMAIL", lstNomineeemail.ToArray());
                OracleParameter paramArrayBind19 = loCmd1.Parameters.Add(":INOMINEEPHONE", lstNomineephone.ToArray());
                OracleParameter paramArrayBind20 = loCmd1.Parameters.Add(":INOMINEEUID", lstNomineeuid.ToArray());
                OracleParameter paramArrayBind21 = loCmd1.Parameters.Add(":INOMINEEUIDVERIFICATION", lstNomineeuidverification.ToArray());
                OracleParameter paramArrayBind22 = loCmd1.Parameters.Add(":INOMSHARE", lstNomineesharepercent.ToArray());
                OracleParameter paramArrayBind23 = loCmd1.Parameters.Add(":IGUARFIRSTN", lstGuardianfirstname.ToArray());
                OracleParameter paramArrayBind24 = loCmd1.Parameters.Add(":IGUARMIDDLEN", lstGuardianmiddlename.ToArray());
                OracleParameter paramArrayBind25 = loCmd1.Parameters.Add(":IGUARLASTN", lstGuardianlastname.ToArray());
                OracleParameter paramArrayBind26 = loCmd1.Parameters.Add(":IGUARAD1", lstGuardianaddress1.ToArray());
                OracleParameter paramArrayBind27 = loCmd1.Parameters.Add(":IGUARAD2", lstGuardianaddress2.ToArray());
                OracleParameter paramArrayBind28 = loCmd1.Parameters.Add(":IGUARAD3", lstGuardianaddress3.ToArray());
                OracleParameter paramArrayBind29 = loCmd1.Parameters.Add(":IGUARCITY", lstGuardiancity.ToArray());
                OracleParameter paramArrayBind30 = loCmd1.Parameters.Add(":IGUARSTATE", lstGuardianstate.ToArray());
                OracleParameter paramArrayBind31 = loCmd1.Parameters.Add(":IGUARCOUNTRY", lstGuardiancountry.ToArray());
                OracleParameter paramArrayBind32 = loCmd1.Parameters.Add(":IGUARPIN", lstGuardianpin.ToArray());
                OracleParameter paramArrayBind33 = loCmd1.Parameters.Add(":IGUARPAN", lstGuardianpan.ToArray());
                OracleParameter paramArrayBind34 = loCmd1.Parameters.Add(":IGUARRESIDUALIND", lstGuardianresidualcode.ToArray());
                OracleParameter paramArrayBind35 = loCmd1.Parameters.Add(":IGUARRELCODE", lstGuardianrelationcode.ToArray());
                OracleParameter paramArrayBind36 = loCmd1.Parameters.Add(":IGUARINSEC", lstGuardiansharepercent.ToArray());
                OracleParameter paramArrayBind37 = loCmd1.Parameters.Add(":IGUARUID", lstGuardianuid.ToArray());
                OracleParameter paramArrayBind38 = loCmd1.Parameters.Add(":IGUARUIDVERIFICATION", lstGuardianuidverification.ToArray());
                OracleParameter paramArrayBind39 = loCmd1.Parameters.Add(":IGUARPHONE", lstGuardianphone.ToArray());
                OracleParameter paramArrayBind40 = loCmd1.Parameters.Add(":IGUAREMAIL", lstGuardianemail.ToArray());
                OracleParameter paramArrayBind41 = loCmd1.Parameters.Add(":INOMVIDNO", lstNomvid.ToArray());
                OracleParameter paramArrayBind42 = loCmd1.Parameters.Add(":INOMPRFIX", lstNomprefix.ToArray());
                OracleParameter paramArrayBind43 = loCmd1.Parameters.Add(":INOMPROOFID", lstNomproofid.ToArray());
                OracleParameter paramArrayBind44 = loCmd1.Parameters.Add(":NOMOBTAIN", lstNomobtain.ToArray());
                OracleParameter paramArrayBind45 = loCmd1.Parameters.Add(":DNMGDOB", lstGuardiandob.ToArray());
                OracleParameter paramArrayBind46 = loCmd1.Parameters.Add(":CNMGVID", lstGuardianvid.ToArray());
                OracleParameter paramArrayBind47 = loCmd1.Parameters.Add(":NMGPRFIX", lstGuardianprefix.ToArray());
                // The affected-row count is not inspected. Even if no row matches, execution goes
                // on to the NVINFO insert and the commit.
                int rowsAffected1 = loCmd1.ExecuteNonQuery();

                // The select is filtered by form code only, so it adds one NVINFO row for every
                // NOMINEE_GURDIAN_DETAILS row of the form, identified by its rowid, not only for
                // the nominee just updated. All the other columns are literal constants, sysdate
                // and USER.
                sqlcmd1 = "insert into NVINFO NOLOGGING APPEND (NVINO,NVCFILE,NVCKEY,NVCFIELD,NVCSTATE,NVCDATTIME,NVHMAXCODE,NVCMAXUIDNO,NVDHDATE,NVCME_LCBY,KEYFIELDS) select distinct '16',rowid,FORMCODE,'NOMINEEENTRY','0',sysdate,'99999','9','01/01/1753',USER,'RID' FROM NOMINEE_GURDIAN_DETAILS where FORMCODE = :FORMCODE";
                // Reusing the same command keeps the insert inside the transaction that was
                // attached to it before the update.
                loCmd1.CommandText = sqlcmd1;
                loCmd1.CommandType = CommandType.Text;
                loCmd1.BindByName = true;
                loCmd1.ArrayBindCount = 1;
                OracleParameter paramArrayBind67 = loCmd1.Parameters.Add(":FORMCODE", lstFormcode.ToArray());
                int rowsAffected4 = loCmd1.ExecuteNonQuery();

                // The commit makes the update and the insert durable together. If either one
                // throws first, the catch block rolls both back.
                transaction.Commit();
                transaction?.Dispose();
                transaction = null;
                loCmd1?.Parameters?.Clear();
                loCmd1?.Dispose();
                loTable1?.Rows?.Clear();
                loTable1?.Dispose();
                loTable1 = null;
                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // This is the only non-null result. Every failure returns null and leaves the
                // reason in gcErrormessage.
                return "Updated Successfully";
            }
            catch (Exception lex)
            {
                int lineNo = 0;

                // The first "line N" in the stack trace is extracted, which is present only when
                // line information is available. Otherwise lineNo stays 0.
                if (Regex.IsMatch(lex.StackTrace, "line ([0-9]+)"))
                {
                    if (Regex.Match(lex.StackTrace, "line ([0-9]+)").Index > 0)
                    {
                        lineNo = Convert.ToInt32(Regex.Match(lex.StackTrace, "line ([0-9]+)").Groups[1].Value);
                    }
                }
                if (transaction != null)
                {
                    // A rollback is attempted only when BeginTransaction was reached, which means
                    // every validation had already passed.
                    transaction.Rollback();
                }

                if (loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                // The result looks like "Error --> message [UpdateNomineeGuarDetails-123]", with 0
                // when no line number was found.
                loLdcommon.gcErrormessage = "Error --> " + lex.Message + " [" + MethodBase.GetCurrentMethod().Name + "-" + lineNo.ToString()+ "]";
                // The log entry carries the stack trace, the built message, the firm number and
                // the last statement text in sqlcmd.
                loLdcommon.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, lex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, sqlcmd);
                return null;
            }
            finally
            {
                // This block runs after success, after a validation failure inside the try, and
                // after an exception. Afterwards gcConn is null, so the caller must supply a new
                // connection before making another call.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;
            }
        }

        /// <summary>
        /// Adds "~Invalid Email Id ..." to tcError when tcEmail is not an e-mail address (IsValidEmail), as
        /// the other copy of UpdateNomineeGuarDetails (EkycData.UpdateNomineeGuarDetails.StringLookup.cs) checks it inline. The other
        /// arguments are taken as UpdateNomineeGuarDetails passes them; the check does not use the
        /// connection.
        /// </summary>
        public void Validateemail(Cliole loLdcommon, int tnAngleselection, string tcFirstname, string tcMiddlename, string tcLastname,
                string tcAddress1, string tcAddress2, string tcAddress3, string tcCity, string tcState,
                string tcPin, string tcCountry, string tcMobile,
                string tcEmail, string tcUid, string tcUidverification, string tcOption, string tcClientcode, bool lbShowerror, ref string tcError)
        {
            // Only tcEmail and tcError are used. The address is trimmed before IsValidEmail is
            // called, and the callers run this only for non-blank addresses.
            if (!IsValidEmail(tcEmail.Trim()))
            {
                // The message starts with "~" so that it joins the caller's accumulated list in
                // the same format as the inline checks.
                tcError += "~Invalid Email Id " + tcEmail.Trim();
            }
        }

        /// <summary>
        /// Adds "~Invalid Mobile No ..." to tcError when tcMobile holds anything but digits, as the other
        /// copy of UpdateNomineeGuarDetails (EkycData.UpdateNomineeGuarDetails.StringLookup.cs) checks it inline.
        /// </summary>
        public void Validatemobile(Cliole loLdcommon, int tnAngleselection, string tcFirstname, string tcMiddlename, string tcLastname,
                string tcAddress1, string tcAddress2, string tcAddress3, string tcCity, string tcState,
                string tcPin, string tcCountry, string tcMobile,
                string tcEmail, string tcUid, string tcUidverification, string tcOption, string tcClientcode, bool lbShowerror, ref string tcError)
        {
            // The trimmed value must be digits only, and its length is not checked. "98765 43210"
            // fails because of the inner space, while an empty value would pass because All is
            // true for an empty sequence.
            if (!tcMobile.Trim().All(char.IsDigit))
            {
                tcError += "~Invalid Mobile No " + tcMobile.Trim();
            }
        }

        /// <summary>
        /// Looks the residual code up in the nominee residual-code master of the KRA version in force
        /// (parameter KRA_HOLDING_NOMINEE, as getNomineeResidualcode reads it). gcErrormessage starts with
        /// "OK" when the code is found; otherwise it is "01~" followed by the "~"-led message the caller
        /// adds to its list, and null is returned. The connection stays open unless lbShowerror is set.
        /// </summary>
        public DataTable ValidateresidualcodeNominee(Cliole loLdcommon, int tnAngleselection, string tcCountry, string tcResidualcode, string tcClientcode, bool lbShowerror = true)
        {
            // Precondition: the connection must already be open. Otherwise gcErrormessage is set
            // and null is returned, which callers reading the "OK" prefix treat as a failure.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = ConnectionNotOpenMessage;
                return null;
            }
            try
            {
                DataTable loVersion = new DataTable();
                // "1.0" is the default when the parameter row is missing or its value is blank.
                string ckraversionNominee = "1.0";
                string lcSqlcmd = "SELECT tparavalue2 FROM CLIENTMASTERS.NFAPARAMETERS1 WHERE TPARACODE = :tparacode";
                OracleDataAdapter loAdapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
                loAdapter.SelectCommand.BindByName = true;
                // The parameter is named without a colon. BindByName matches it to :tparacode in
                // the text.
                loAdapter.SelectCommand.Parameters.Add("tparacode", "KRA_HOLDING_NOMINEE");
                // Storing the adapter in moDataadapter lets the caller's finally block dispose the
                // last one used.
                loLdcommon.moDataadapter = loAdapter;
                loLdcommon.moDataadapter.Fill(loVersion);
                if (loVersion.Rows.Count > 0 && !string.IsNullOrWhiteSpace(Convert.ToString(loVersion.Rows[0]["tparavalue2"])))
                {
                    ckraversionNominee = Convert.ToString(loVersion.Rows[0]["tparavalue2"]);
                }
                loVersion.Dispose();

                DataTable loDatatable = new DataTable();
                lcSqlcmd = "SELECT KRES.tnomresidualcode, KRES.tnomresidualcodedesc FROM CLIENTMASTERS.NFAKRANOMINEERESIDUALCODE KRES";
                lcSqlcmd = lcSqlcmd + " WHERE KRES.tclvers = :tclvers AND KRES.tnomresidualcode = :tnomresidualcode";
                loAdapter = new OracleDataAdapter(lcSqlcmd, loLdcommon.gcConn);
                loAdapter.SelectCommand.BindByName = true;
                // Only the exact value "1.0" selects version 1.0. Any other stored value, such as
                // "1.5" or "3.0", is looked up as "2.0".
                loAdapter.SelectCommand.Parameters.Add("tclvers", ckraversionNominee == "1.0" ? "1.0" : "2.0");
                // A null code is bound as DBNull, and an equality test against NULL matches no
                // row, so it is reported as invalid.
                loAdapter.SelectCommand.Parameters.Add("tnomresidualcode", (object)tcResidualcode ?? DBNull.Value);
                loLdcommon.moDataadapter = loAdapter;
                loLdcommon.moDataadapter.Fill(loDatatable);
                // The connection is closed only when lbShowerror is true. UpdateNomineeGuarDetails
                // passes false, so its later queries still have an open connection.
                if (lbShowerror && loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                if (loDatatable.Rows.Count == 0)
                {
                    // The "01~~" prefix lets the caller drop three characters with Substring(3)
                    // and keep the leading "~" of the message.
                    loLdcommon.gcErrormessage = "01~~Invalid Residual Code " + tcResidualcode + " for Country " + tcCountry;
                    loDatatable.Dispose();
                    return null;
                }
                // On success the message is "OK" followed by the number of matching rows, for
                // example "OK 1", and the matching rows are returned.
                loLdcommon.gcErrormessage = "OK " + loDatatable.Rows.Count.ToString();
                return loDatatable;
            }
            catch (Exception loE)
            {
                // An exception is reported in the same "01~~" form, so the caller adds it to its
                // error list like any other failed check. It is also written to the error log.
                loLdcommon.gcErrormessage = "01~~Error while checking Residual Code: " + loE.Message + " - " + MethodBase.GetCurrentMethod().Name;
                if (lbShowerror && loLdcommon.gcConn.State == ConnectionState.Open)
                {
                    loLdcommon.gcConn.Close();
                }
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loE.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "Server Error");
                return null;
            }
        }
        }
    }
