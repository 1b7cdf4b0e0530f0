/*
 * Validates the KYC profile fields for one form and, if every check passes, saves them and marks
 * the form header in a single Oracle transaction. UpdateProfileDetails first needs an open
 * connection on loLdcommon. It then confirms the form code exists, and after that runs format
 * checks and master-table lookups, collecting every failure into one "~"-separated message. Only
 * when that message is empty does it begin a transaction, rewrite the wizard data-log row when
 * asked, update the header flag and commit. It returns "Data Saved" on success and null on every
 * failure, with the reason in loLdcommon.gcErrormessage, and any exit from its try block disposes
 * and clears the shared connection.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text.RegularExpressions;
using System.Reflection;
using BLL;
using Oracle.ManagedDataAccess.Client;
using System.Security.Cryptography;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net.Http;
using System.Drawing.Imaging;
using System.IO.Compression;

namespace NewEkyc
{
  public partial class EkycData : BllDisposable
    {
        #region Holding

        /// <summary>
        /// The caller must supply an open connection in loLdcommon.gcConn. tnAngleselection only
        /// decides whether the data-log row is rewritten, and only the value 2 does that; the
        /// header update runs on every successful call. Date parameters arrive as strings and are
        /// bound as text without parsing here. Null inputs are bound as empty strings through
        /// ToBindValue.
        /// </summary>
        public String UpdateProfileDetails(clientlevel.Cliole loLdcommon, Int32 tnAngleselection, String tcFormcode,
            String tcPrefix, String tcFirstname, String tcSecondname, String tcLastname, String tcNameasperpan,
            String tcFatherspouseflag, String tcFatherspouseprefix, String tcFatherspousename,
            String tcMothersname, String tcGender, String tcMaritalstatus, String tcOccupation, String tcOtheroccupation,
            String tcNationality, String tcOthernationality, String tcResdstatuscode,
            String tcResphoneno, String tcCorrsaddline1, String tcCorrsaddline2,
            String tcCorrsaddline3, String tcCorrsaddcountry, String tcCorrsaddstate,
            String tcCorrsaddcity, String tcCorrsaddpin,
            String tcCorraddressproof, String tcCorraddressrefid, String tdCorraddressproofissuedt,
            String tdCorraddressproofexpirydt, String tcSameascorrespondence, String tcPermaddline1, String tcPermaddline2,
            String tcPermaddline3, String tcPermaddcountry, String tcPermaddstate, String tcPermaddcity,
            String tcPermaddpin, String tcPfraddressproof, String tcPfraddressproofrefid,
            String tdPfraddressproofissuedt, String tdPfraddressproofexpirydt, String tcAddressasperkra,
            String tcKYCchange, String tcPannamematch, String tcPandobmatch, String tcDigilockerstatus, String tcOCRdone)
        {
            // Reused to hold the result of each checkspecialchar call; a non-blank result is taken
            // as an error text and appended to the collected messages.
            String lcsqlcmd = string.Empty;
            String lcerrormsg = string.Empty;
            // These two guards sit outside the try block, so their returns bypass the finally
            // block that disposes the adapter and connection; only the 64-bit branch closes the
            // connection itself.
            if (loLdcommon.gcConn.State != ConnectionState.Open)
            {
                loLdcommon.gcErrormessage = "Connection is not available.";
                return null;
            }
            // A 32-bit process on a 64-bit OS is rejected and the connection closed; a 64-bit
            // process, or any process on a 32-bit OS, carries on.
            if (Environment.Is64BitOperatingSystem == true)
            {
                if (Environment.Is64BitProcess == false)
                {
                    loLdcommon.gcErrormessage = "Your application works on 32 Bit and this client machine is having 64 bit set up, hence error.";
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();

                    }
                    return null;
                }


            }
            // Declared outside the try so the catch block can roll back a failure that happens
            // after BeginTransaction; it stays null for any error raised earlier, and the rollback
            // is then skipped.
            OracleTransaction loTransaction = null;
            try
            {

                // Collects each validation failure as "~" plus text so one call reports all
                // problems at once. Example: a null prefix and a null gender give "~Prefix
                // null~Gender null", which TrimStart('~') later reports as "Validation Errors.
                // Prefix null~Gender null".
                String lcSql = string.Empty;
                String lcErrormsg = string.Empty;
                // A new DataTable is created before each lookup, so Rows.Count always reflects
                // only the latest query.
                DataTable loDatatable = new DataTable();

                // The form code is checked on its own first. A blank code, or one with no
                // PER_FORMHD row whose TAGFRMFLAG is 'N', ends the call before any other field is
                // examined.
                if (string.IsNullOrWhiteSpace(tcFormcode))
                {
                    lcErrormsg = lcErrormsg + "~" + "Form Code null";
                }
                else
                {
                    lcSql = "SELECT FORMCODE FROM PER_FORMHD WHERE FORMCODE=:pFormcode AND TAGFRMFLAG = 'N' ";
                    // Each lookup replaces loLdcommon.moDataadapter with a new adapter on the
                    // shared connection; the finally block disposes whichever adapter is assigned
                    // last.
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("pFormcode", ToBindValue(tcFormcode));
                    loLdcommon.moDataadapter.Fill(loDatatable);
                    if (loDatatable.Rows.Count == 0)
                    {
                        lcErrormsg = lcErrormsg + "~" + "Form Code Record Not found";
                    }
                }
                // Form code failures get their own "Form Code Validation Errors." prefix, separate
                // from the general field errors reported further down.
                if (!string.IsNullOrWhiteSpace(lcErrormsg))
                {
                    loLdcommon.gcErrormessage = "Form Code Validation Errors. " + lcErrormsg.TrimStart('~');
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();

                    }
                    // This return sits inside the try, so the finally block still disposes the
                    // adapter and the connection after the close here.
                    loDatatable?.Dispose();
                    loDatatable = null;
                    return null;
                }


                // The prefix must match one of four values exactly, so case matters: "Mr" or "mr"
                // is rejected.
                if (string.IsNullOrWhiteSpace(tcPrefix))
                {

                    lcErrormsg += "~Prefix null";

                }
                else
                {
                    if (tcPrefix == "MR" || tcPrefix == "MS" || tcPrefix == "MRS" || tcPrefix == "M/S") { }
                    else
                    {
                        lcErrormsg += "~Prefix invalid";

                    }
                }
                // Only the first name is required. Middle name, last name and tcNameasperpan are
                // checked only when non-blank, and each name is trimmed before checkspecialchar
                // sees it.
                if (string.IsNullOrWhiteSpace(tcFirstname))
                {

                    lcErrormsg += "~First Name null";

                }
                else
                {
                    lcsqlcmd = checkspecialchar(tcFirstname.Trim(), "");
                    if (!string.IsNullOrWhiteSpace(lcsqlcmd))
                    {
                        lcErrormsg = lcErrormsg + "~" + lcsqlcmd;
                    }
                }
                if (!string.IsNullOrWhiteSpace(tcSecondname))
                {
                    lcsqlcmd = String.Empty;
                    lcsqlcmd = checkspecialchar(tcSecondname.Trim(), "");
                    if (!string.IsNullOrWhiteSpace(lcsqlcmd))
                    {
                        lcErrormsg = lcErrormsg + "~" + lcsqlcmd;
                    }
                }
                if (!string.IsNullOrWhiteSpace(tcLastname))
                {
                    lcsqlcmd = String.Empty;
                    lcsqlcmd = checkspecialchar(tcLastname.Trim(), "");
                    if (!string.IsNullOrWhiteSpace(lcsqlcmd))
                    {
                        lcErrormsg = lcErrormsg + "~" + lcsqlcmd;
                    }
                }
                if (!string.IsNullOrWhiteSpace(tcNameasperpan))
                {
                    lcsqlcmd = String.Empty;
                    lcsqlcmd = checkspecialchar(tcNameasperpan.Trim(), "");
                    if (!string.IsNullOrWhiteSpace(lcsqlcmd))
                    {
                        lcErrormsg = lcErrormsg + "~" + lcsqlcmd;
                    }
                }
                // The flag must be exactly "F" or "S"; null, blank or lowercase values all fail.
                if (tcFatherspouseflag != "F" && tcFatherspouseflag != "S")
                {

                    lcErrormsg += "~Father/Spouse flag invalid";

                }
                // The father/spouse prefix is optional, but when given it accepts only "MR" or
                // "MRS", a narrower set than the applicant prefix.
                if (!string.IsNullOrWhiteSpace(tcFatherspouseprefix))
                {


                    if (tcFatherspouseprefix == "MR" || tcFatherspouseprefix == "MRS") { }
                    else
                    {
                        lcErrormsg += "~Father/Spouse Prefix invalid";

                    }
                }
                // The father/spouse name and the mother's name are trimmed without a null check,
                // so a null value throws here, and the catch block then returns a generic error
                // instead of the validation list.
                lcsqlcmd = string.Empty;
                lcsqlcmd = checkspecialchar(tcFatherspousename.Trim(), "");
                if (!string.IsNullOrWhiteSpace(lcsqlcmd))
                {
                    lcErrormsg = lcErrormsg + "~" + lcsqlcmd;
                }
                lcsqlcmd = string.Empty;
                lcsqlcmd = checkspecialchar(tcMothersname.Trim(), "");
                if (!string.IsNullOrWhiteSpace(lcsqlcmd))
                {
                    lcErrormsg = lcErrormsg + "~" + lcsqlcmd;
                }
                // Gender is required, and a blank value skips the Substring below, so a
                // whitespace-only value cannot reach it.
                if (string.IsNullOrWhiteSpace(tcGender))
                {

                    lcErrormsg += "~Gender null";

                }
                else
                {
                    // Only the first character is tested, so "M", "MALE" and "Other" all pass and
                    // the full value is stored unchanged; the test is case-sensitive, so "male"
                    // fails.
                    if (tcGender.Substring(0, 1) == "M" || tcGender.Substring(0, 1) == "F" || tcGender.Substring(0, 1) == "O") { }
                    else
                    {
                        lcErrormsg += "~Gender invalid";

                    }
                }
                if (string.IsNullOrWhiteSpace(tcMaritalstatus))
                {

                    lcErrormsg += "~Marital Status null";

                }
                else
                {
                    // Marital status is trimmed and upper-cased before the comparison, so " s "
                    // passes, unlike prefix and gender, which are compared as given.
                    if (!string.IsNullOrWhiteSpace(tcMaritalstatus))
                    {
                        if (tcMaritalstatus.ToUpper().Trim() == "S" || tcMaritalstatus.ToUpper().Trim() == "M") { }
                        else
                        {
                            lcErrormsg += "~Marital Status invalid";

                        }
                    }
                }


                // The occupation code must exist in PER_SHARED_DETAIL under domain PERSONAL with
                // DOMAIN_VALUE LDC_OCPTCODE_LOOKUP; the code is bound as supplied, without
                // trimming.
                if (string.IsNullOrWhiteSpace(tcOccupation))
                {

                    lcErrormsg += "~Occupation null";

                }
                else
                {
                    loDatatable = new DataTable();
                    lcSql = "SELECT CODE FROM PER_SHARED_DETAIL";//LDC_OCPTCODE_LOOKUP
                    lcSql += " WHERE DOMAIN_NAME='PERSONAL' AND DOMAIN_VALUE='LDC_OCPTCODE_LOOKUP' AND CODE= :pCode ";
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("pCode", ToBindValue(tcOccupation));

                    loLdcommon.moDataadapter.Fill(loDatatable);
                    if (loDatatable.Rows.Count == 0)
                    {
                        lcErrormsg += "~Occupation invalid";

                    }

                }
                // Only code "4" requires free-text remarks. This check runs even when the code
                // lookup above has already failed.
                if (tcOccupation == "4")
                {
                    if (string.IsNullOrWhiteSpace(tcOtheroccupation))
                    {

                        lcErrormsg += "~Occupation Remarks null";

                    }
                }

                // Nationality must be exactly "I" or "O". Only "O" needs a second value, which
                // must match an ISO2 code on an active mstr_FATCA row with FATCA_FFI=1.
                if (tcNationality != "I" && tcNationality != "O")
                {

                    lcErrormsg += "~Nationality invalid";

                }
                if (tcNationality == "O")
                {
                    if (string.IsNullOrWhiteSpace(tcOthernationality))
                    {

                        lcErrormsg += "~Other Nationality null";

                    }
                    else
                    {
                        loDatatable = new DataTable();
                        lcSql = "SELECT ISO2 COUNTRYCODE FROM mstr_FATCA WHERE STATUS='A' AND FATCA_FFI=1";
                        lcSql += " AND ISO2=:pIso2 ";
                        loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                        loLdcommon.moDataadapter.SelectCommand.Parameters.Add("pIso2", ToBindValue(tcOthernationality));

                        loLdcommon.moDataadapter.Fill(loDatatable);
                        if (loDatatable.Rows.Count == 0)
                        {
                            lcErrormsg += "~Other Nationality invalid";

                        }
                    }
                }
                // Residential status accepts exactly "R", "N" or "S".
                if (tcResdstatuscode != "R" && tcResdstatuscode != "N" && tcResdstatuscode != "S")
                {

                    lcErrormsg += "~Residential status code invalid";

                }
                // The residence phone is optional. When present, every character must be a digit,
                // so spaces, "+" or "-" fail; its length is not checked.
                if (!string.IsNullOrWhiteSpace(tcResphoneno))
                {
                    if (!(tcResphoneno.ToString().All(char.IsDigit)))
                    {
                        lcErrormsg += "~Residential phone number invalid";
                    }


                }

                if (string.IsNullOrWhiteSpace(tcCorrsaddline1))
                {
                    lcErrormsg += "~Correspondence adress line 1 null";
                }
                if (!string.IsNullOrWhiteSpace(tcCorrsaddline1))
                {
                    if (!string.IsNullOrWhiteSpace(tcCorrsaddline2))
                    {
                        if (tcCorrsaddline1.ToUpper().Trim() == tcCorrsaddline2.ToUpper().Trim())
                        {
                            lcErrormsg += "~Correspondence adress line 1 and 2 cannot be same";
                        }
                    }


                }
                if (!string.IsNullOrWhiteSpace(tcCorrsaddline2))
                {
                    if (!string.IsNullOrWhiteSpace(tcCorrsaddline3))
                    {
                        if (tcCorrsaddline2.ToUpper().Trim() == tcCorrsaddline3.ToUpper().Trim())
                        {
                            lcErrormsg += "~Correspondence adress line 2 and 3 cannot be same";
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(tcCorrsaddline1))
                {
                    if (!string.IsNullOrWhiteSpace(tcCorrsaddline3))
                    {
                        if (tcCorrsaddline1.ToUpper().Trim() == tcCorrsaddline3.ToUpper().Trim())
                        {
                            lcErrormsg += "~Correspondence adress line 1 and 3 cannot be same";
                        }
                    }
                }


                if (tcCorrsaddline1.ToUpper().Trim().Length + (tcCorrsaddline2 ?? "").ToUpper().Trim().Length + (tcCorrsaddline3 ?? "").ToUpper().Trim().Length < 3
                    || tcCorrsaddline1.ToUpper().Trim().Length + (tcCorrsaddline2 ?? "").ToUpper().Trim().Length + (tcCorrsaddline3 ?? "").ToUpper().Trim().Length > 255)
                {
                    lcErrormsg += "~Correspondence adress lines length invalid";
                }
                // Any non-blank line made only of digits fails: "12345" is rejected, while "12A"
                // passes.
                if ((!string.IsNullOrWhiteSpace(tcCorrsaddline1) && tcCorrsaddline1.All(char.IsDigit))
                    || (!string.IsNullOrWhiteSpace(tcCorrsaddline2) && tcCorrsaddline2.All(char.IsDigit))
                    || (!string.IsNullOrWhiteSpace(tcCorrsaddline3) && tcCorrsaddline3.All(char.IsDigit)))
                {
                    lcErrormsg += "~Correspondence adress lines cannot be numeric";
                }
                // City, state and country each add a "required" message when blank, but the code
                // below still reads these values.
                if (string.IsNullOrWhiteSpace(tcCorrsaddcity))
                {
                    lcErrormsg += "~Correspondence city required";
                }

                if (string.IsNullOrWhiteSpace(tcCorrsaddstate))
                {
                    lcErrormsg += "~Correspondence state required";
                }

                if (string.IsNullOrWhiteSpace(tcCorrsaddcountry))
                {
                    lcErrormsg += "~Correspondence country required";
                }
                //Country State City Validation
                if (tcCorrsaddcountry.Trim().ToUpper() == "INDIA")
                {
                    // The India test compares the trimmed, upper-cased country, so a null country
                    // throws there. For India, the state and city lookups run only when both are
                    // non-blank.
                    if (!string.IsNullOrWhiteSpace(tcCorrsaddstate))
                    {

                        if (!string.IsNullOrWhiteSpace(tcCorrsaddcity))
                        {
                            // The state must match STAT_NAME in mstr_STAT exactly as supplied,
                            // with no trimming or case change.
                            loDatatable = new DataTable();
                            lcSql = "SELECT STCD FROM mstr_STAT";
                            lcSql += " WHERE STAT_NAME=:pStatname ";
                            loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                            loLdcommon.moDataadapter.SelectCommand.Parameters.Add("pStatname", ToBindValue(tcCorrsaddstate));

                            loLdcommon.moDataadapter.Fill(loDatatable);
                            if (loDatatable.Rows.Count == 0)
                            {
                                lcErrormsg += "~Correspondence State Name invalid";

                            }
                            // The city must be an active mstr_CITY row with STATE_OR_ILLME 'D'
                            // under the supplied state name, so a valid city paired with a
                            // different state still fails.
                            loDatatable = new DataTable();
                            lcSql = "SELECT CITY_NAME FROM mstr_CITY WHERE STATUS='A'";
                            lcSql += " AND STATE_OR_ILLME='D' AND STATE=:pState AND CITY_NAME=:pCityname ";
                            loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                            loLdcommon.moDataadapter.SelectCommand.Parameters.Add("pState", ToBindValue(tcCorrsaddstate));
                            loLdcommon.moDataadapter.SelectCommand.Parameters.Add("pCityname", ToBindValue(tcCorrsaddcity));

                            loLdcommon.moDataadapter.Fill(loDatatable);
                            if (loDatatable.Rows.Count == 0)
                            {
                                lcErrormsg += "~Correspondence City Name invalid";

                            }
                        }
                    }
                }
                // The country lookup runs for every country, India included, and matches the name
                // exactly as supplied against active mstr_FATCA rows with FATCA_FFI=1.
                loDatatable = new DataTable();
                lcSql = "SELECT COUNTRYNM FROM mstr_FATCA WHERE STATUS='A' AND FATCA_FFI=1";
                lcSql += " AND COUNTRYNM=:pCountrynm ";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("pCountrynm", ToBindValue(tcCorrsaddcountry));

                loLdcommon.moDataadapter.Fill(loDatatable);
                if (loDatatable.Rows.Count == 0)
                {
                    lcErrormsg += "~Correspondence Country Name invalid";

                }
                // An Indian PIN must be six characters and not all zeros. Example: "000000"
                // becomes an empty string once zeros are removed and fails, and "40001" fails on
                // length; digits are not checked here. This message is appended without a "~"
                // separator.
                if (tcCorrsaddcountry.Trim().ToUpper() == "INDIA")
                {
                    if (tcCorrsaddpin.ToString().Length != 6
             || tcCorrsaddpin.ToString().Replace("0", "").Length == 0)
                    {
                        lcErrormsg += "Correspondence Pin InValid";
                    }


                    // The PIN must also belong to the state. The inner query takes distinct
                    // trimmed PIN/state pairs from active MSTR_PINCODE_MASTER rows, and the outer
                    // filter compares that state with the input.
                    loDatatable = new DataTable();
                    lcSql = "SELECT 1 FROM ";
                    lcSql += " (SELECT DISTINCT trim(a.PINCODE)PINCODE,trim(a.STATE)STATE ";
                    lcSql += " FROM MSTR_PINCODE_MASTER a ";
                    lcSql += " WHERE a.STATUS = 'A' AND PINCODE =:pPincode ";
                    lcSql += " )ABC WHERE ";
                    lcSql += " STATE=:pState ";
                    lcSql += " ";
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                    // The PIN is trimmed and the state trimmed and upper-cased before binding, so
                    // " Goa " is looked up as "GOA"; the master rows therefore have to hold
                    // upper-case state names to match.
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("pPincode", ToBindValue(tcCorrsaddpin.Trim()));
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("pState", ToBindValue(tcCorrsaddstate.Trim().ToUpper()));
                    loLdcommon.moDataadapter.Fill(loDatatable);
                    if (loDatatable.Rows.Count == 0)
                    {
                        // The message repeats the submitted PIN and state, and it starts with a
                        // space rather than "~".
                        lcErrormsg = lcErrormsg + " Invalid Correspondence Pin - " + tcCorrsaddpin + ".Correspondence State is - " + tcCorrsaddstate;
                    }

                }
                // The correspondence proof code is looked up without a blank check. A null is
                // bound as an empty string, which Oracle treats as NULL, so no row matches and it
                // is reported as invalid.
                loDatatable = new DataTable();
                lcSql = "SELECT ADRPROOFCD FROM PER_ADDRPROOF WHERE STATUS='A'";
                lcSql += " AND ADRPROOFCD=:pAdrproofcd ";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("pAdrproofcd", ToBindValue(tcCorraddressproof));

                loLdcommon.moDataadapter.Fill(loDatatable);
                if (loDatatable.Rows.Count == 0)
                {
                    lcErrormsg += "~Correspondence Address Proof invalid";

                }

                // This Y/N flag is only validated. The permanent address fields below are still
                // required and checked in full whatever its value.
                if (tcSameascorrespondence != "Y" && tcSameascorrespondence != "N")
                {

                    lcErrormsg += "~Same As Correspondence Y/N invalid";

                }
                if (string.IsNullOrWhiteSpace(tcPermaddline1))
                {
                    lcErrormsg += "~Permanent adress line 1 null";
                }
                if (!string.IsNullOrWhiteSpace(tcPermaddline1))
                {
                    if (string.IsNullOrWhiteSpace(tcPermaddline2))
                    {
                        //do nothing
                    }
                    else
                    {
                        if (tcPermaddline1.ToUpper().Trim() == tcPermaddline2.ToUpper().Trim())
                        {
                            lcErrormsg += "~Permanent adress line 1 and 2 cannot be same";
                        }
                    }


                }
                if (!string.IsNullOrWhiteSpace(tcPermaddline2))
                {
                    if (!string.IsNullOrWhiteSpace(tcPermaddline3))
                    {
                        if (tcPermaddline2.ToUpper().Trim() == tcPermaddline3.ToUpper().Trim())
                        {
                            lcErrormsg += "~Permanent adress line 2 and 3 cannot be same";
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(tcPermaddline1))
                {
                    if (!string.IsNullOrWhiteSpace(tcPermaddline3))
                    {
                        if (tcPermaddline1.ToUpper().Trim() == tcPermaddline3.ToUpper().Trim())
                        {
                            lcErrormsg += "~Permanent adress line 1 and 3 cannot be same";
                        }
                    }
                }


                if (tcPermaddline1.ToUpper().Trim().Length + (tcPermaddline2 ?? "").ToUpper().Trim().Length + (tcPermaddline3 ?? "").ToUpper().Trim().Length < 3
                  || tcPermaddline1.ToUpper().Trim().Length + (tcPermaddline2 ?? "").ToUpper().Trim().Length + (tcPermaddline3 ?? "").ToUpper().Trim().Length > 255)
                {
                    lcErrormsg += "~Permanent adress lines length invalid";
                }
                // Any non-blank permanent line made only of digits is rejected.
                if ((!string.IsNullOrWhiteSpace(tcPermaddline1) && tcPermaddline1.All(char.IsDigit))
                    || (!string.IsNullOrWhiteSpace(tcPermaddline2) && tcPermaddline2.All(char.IsDigit))
                    || (!string.IsNullOrWhiteSpace(tcPermaddline3) && tcPermaddline3.All(char.IsDigit)))
                {
                    lcErrormsg += "~Permanent adress lines cannot be numeric";
                }
                // These "required" messages do not stop the lookups below, so a blank value can
                // add a second "invalid" message for the same field.
                if (string.IsNullOrWhiteSpace(tcPermaddcity))
                {
                    lcErrormsg += "~Permanent city required";
                }

                if (string.IsNullOrWhiteSpace(tcPermaddstate))
                {
                    lcErrormsg += "~Permanent state required";
                }

                if (string.IsNullOrWhiteSpace(tcPermaddcountry))
                {
                    lcErrormsg += "~Permanent country required";
                }
                // Unlike the correspondence block, these state and city lookups run whenever the
                // country is INDIA, even when state or city is blank. A blank value is bound as an
                // empty string, finds no row and adds an "invalid" message next to the "required"
                // one.
                loDatatable = new DataTable();
                if (tcPermaddcountry.Trim().ToUpper() == "INDIA")
                {
                    lcSql = "SELECT STCD FROM mstr_STAT";
                    lcSql += " WHERE STAT_NAME=:pStatname ";
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("pStatname", ToBindValue(tcPermaddstate));

                    loLdcommon.moDataadapter.Fill(loDatatable);
                    if (loDatatable.Rows.Count == 0)
                    {
                        lcErrormsg += "~Permanent State Name invalid";

                    }
                    // The city must be active under the same permanent state name, with
                    // STATE_OR_ILLME 'D'.
                    loDatatable = new DataTable();
                    lcSql = "SELECT CITY_NAME FROM mstr_CITY WHERE STATUS='A'";
                    lcSql += " AND STATE_OR_ILLME='D' AND STATE=:pState AND CITY_NAME=:pCityname ";
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("pState", ToBindValue(tcPermaddstate));
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("pCityname", ToBindValue(tcPermaddcity));

                    loLdcommon.moDataadapter.Fill(loDatatable);
                    if (loDatatable.Rows.Count == 0)
                    {
                        lcErrormsg += "~Permanent City Name invalid";

                    }
                }
                // The permanent country is checked against active mstr_FATCA rows with FATCA_FFI=1
                // for every country, not only India.
                loDatatable = new DataTable();
                lcSql = "SELECT COUNTRYNM FROM mstr_FATCA WHERE STATUS='A' AND FATCA_FFI=1";
                lcSql += " AND COUNTRYNM=:pCountrynm ";
                loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                loLdcommon.moDataadapter.SelectCommand.Parameters.Add("pCountrynm", ToBindValue(tcPermaddcountry));

                loLdcommon.moDataadapter.Fill(loDatatable);
                if (loDatatable.Rows.Count == 0)
                {
                    lcErrormsg += "~Permanent Country Name invalid";

                }
                // Same six-character, not-all-zero rule as the correspondence PIN, appended
                // without a "~" separator.
                if (tcPermaddcountry.Trim().ToUpper() == "INDIA")
                {
                    if (tcPermaddpin.ToString().Length != 6
             || tcPermaddpin.ToString().Replace("0", "").Length == 0)
                    {
                        lcErrormsg += "Permanent Pin InValid";
                    }


                    // The same PIN/state pairing query as for correspondence, here with the
                    // trimmed permanent PIN and the trimmed, upper-cased permanent state.
                    loDatatable = new DataTable();
                    lcSql = "SELECT 1 FROM ";
                    lcSql += " (SELECT DISTINCT trim(a.PINCODE)PINCODE,trim(a.STATE)STATE ";
                    lcSql += " FROM MSTR_PINCODE_MASTER a ";
                    lcSql += " WHERE a.STATUS = 'A' AND PINCODE =:pPincode ";
                    lcSql += " )ABC WHERE ";
                    lcSql += " STATE=:pState ";
                    lcSql += " ";
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("pPincode", ToBindValue(tcPermaddpin.Trim()));
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("pState", ToBindValue(tcPermaddstate.Trim().ToUpper()));
                    loLdcommon.moDataadapter.Fill(loDatatable);
                    if (loDatatable.Rows.Count == 0)
                    {
                        lcErrormsg = lcErrormsg + " Invalid Permanent Pin - " + tcPermaddpin + ".Permanent State is - " + tcPermaddstate;
                    }

                }
                // Unlike the correspondence proof, the permanent proof gets an explicit null
                // message and skips the lookup when blank.
                if (string.IsNullOrWhiteSpace(tcPfraddressproof))
                {

                    lcErrormsg += "~Permanent Address Proof null";

                }
                else
                {
                    loDatatable = new DataTable();
                    lcSql = "SELECT ADRPROOFCD FROM PER_ADDRPROOF WHERE STATUS='A'";
                    lcSql += " AND ADRPROOFCD=:pAdrproofcd ";
                    loLdcommon.moDataadapter = new OracleDataAdapter(lcSql, loLdcommon.gcConn);
                    loLdcommon.moDataadapter.SelectCommand.Parameters.Add("pAdrproofcd", ToBindValue(tcPfraddressproof));

                    loLdcommon.moDataadapter.Fill(loDatatable);
                    if (loDatatable.Rows.Count == 0)
                    {
                        lcErrormsg += "~Permanent Address Proof invalid";

                    }
                }

                // tcAddressasperkra must be exactly "Y" or "N".
                if (tcAddressasperkra != "Y" && tcAddressasperkra != "N")
                {

                    lcErrormsg += "~Same as kra No Address Y/N invalid";

                }
                // Any collected error ends the call here, before a transaction begins, so nothing
                // is written. The finally block still disposes the connection.
                if (!string.IsNullOrWhiteSpace(lcErrormsg))
                {
                    loLdcommon.gcErrormessage = "Validation Errors. " + lcErrormsg.TrimStart('~');
                    if (loLdcommon.gcConn.State == ConnectionState.Open)
                    {
                        loLdcommon.gcConn.Close();

                    }
                    loDatatable?.Dispose();
                    loDatatable = null;
                    return null;
                }





                // One command and one transaction serve both updates, so they commit together or,
                // on an exception, are rolled back together in the catch block.
                OracleCommand loCmd = loLdcommon.gcConn.CreateCommand();
                loTransaction = loLdcommon.gcConn.BeginTransaction();
                loCmd.Transaction = loTransaction;
                // Only when tnAngleselection is 2 is the data-log row for this form overwritten
                // with every submitted field; any other value goes straight to the header update.
                if (tnAngleselection == 2)
                {
                    // maker_remarks and FORMOCCVALUE are reset to empty, MODIFIEDON takes the
                    // database clock and MODIFIEDBY becomes 'API'. Every row with this FORMCODE is
                    // updated, and zero matching rows is not treated as an error.
                    lcSql = "";
                    lcSql += " UPDATE TXN_KYCWIZARD_DATALOG kyc SET ";
                    lcSql += " kyc.maker_remarks = '' ";
                    lcSql += " ,kyc.FATHERSPOUSEFLAG = :pFatherspouseflag ";
                    lcSql += " ,kyc.FORMPREFIX = :pPrefix ";
                    lcSql += " ,kyc.FORMFNAME = :pFirstname ";
                    lcSql += " ,kyc.FORMMNAME = :pSecondname ";
                    lcSql += " ,kyc.FORMLNAME = :pLastname ";
                    lcSql += " ,kyc.FORMNAMEASPERPAN = :pNameasperpan ";
                    lcSql += " ,kyc.FORMFPPREFIX = :pFatherspouseprefix ";
                    lcSql += " ,kyc.FORMFPNAME = :pFatherspousename ";
                    lcSql += " ,kyc.FORMMOTHERNAME = :pMothersname ";
                    lcSql += " ,kyc.FORMGENDER = :pGender ";
                    lcSql += " ,kyc.FORMOCCCODE = :pOccupation ";
                    lcSql += " ,kyc.FORMOCCVALUE = '' ";
                    lcSql += " ,kyc.FORMOCCCODEREMARKS = :pOtheroccupation ";
                    lcSql += " ,kyc.FORMNATIONALITY = :pNationality ";
                    lcSql += " ,kyc.FORMOTHERNATIONALITY = :pOthernationality ";
                    lcSql += " ,kyc.FORMRESIDENTSTATUS = :pResdstatuscode ";
                    lcSql += " ,kyc.FORMRESIDENCEPHNO = :pResphoneno ";
                    lcSql += " ,kyc.FORMMARITALST = :pMaritalstatus ";
                    lcSql += " ,kyc.FORMCORADDRLINEONE = :pCorrsaddline1 ";
                    lcSql += " ,kyc.FORMCORADDRLINETWO = :pCorrsaddline2 ";
                    lcSql += " ,kyc.FORMCORADDRLINETHREE = :pCorrsaddline3 ";
                    lcSql += " ,kyc.FORMCORADDRCOUNTRY = :pCorrsaddcountry ";
                    lcSql += " ,kyc.FORMCORADDRSTATE = :pCorrsaddstate ";
                    lcSql += " ,kyc.FORMCORADDRCITY = :pCorrsaddcity ";
                    lcSql += " ,kyc.FORMCORADDRPINCODE = :pCorrsaddpin ";
                    lcSql += " ,kyc.FORMCORADDRQLFYCD = :pCorraddressproof ";
                    lcSql += " ,kyc.FORMCORADDRQUALIFYNO = :pCorraddressrefid ";
                    lcSql += " ,kyc.FORMCORADDRQLFYDT = :pCorraddressproofissuedt ";
                    lcSql += " ,kyc.FORMCORADDRQLFYXPDT = :pCorraddressproofexpirydt ";
                    lcSql += " ,kyc.FORMPERMADDRSAMECOR = :pSameascorrespondence ";
                    lcSql += " ,kyc.FORMPERMADDRLINEONE = :pPermaddline1 ";
                    lcSql += " ,kyc.FORMPERMADDRLINETWO = :pPermaddline2 ";
                    lcSql += " ,kyc.FORMPERMADDRLINETHREE = :pPermaddline3 ";
                    lcSql += " ,kyc.FORMPERMADDRCOUNTRY = :pPermaddcountry ";
                    lcSql += " ,kyc.FORMPERMADDRSTATE = :pPermaddstate ";
                    lcSql += " ,kyc.FORMPERMADDRCITY = :pPermaddcity ";
                    lcSql += " ,kyc.FORMPERMADDRPIN = :pPermaddpin ";
                    lcSql += " ,kyc.FORMPERMADDRQLFYCD = :pPfraddressproof ";
                    lcSql += " ,kyc.FORMPERMADDRQUALIFYNO = :pPfraddressproofrefid ";
                    lcSql += " ,kyc.FORMPERMADDRQLFYDT = :pPfraddressproofissuedt ";
                    lcSql += " ,kyc.FORMPERMADDRQLFYXPDT = :pPfraddressproofexpirydt ";
                    lcSql += " ,kyc.FORMKRAADDRSAMEFLAG = :pAddressasperkra ";
                    lcSql += " ,kyc.FORMKYCCHANGE = :pKYCchange ";
                    lcSql += " ,kyc.PANNAMEMATCHSTATUS = :pPannamematch ";
                    lcSql += " ,kyc.PANDOBMATCHSTATUS = :pPandobmatch ";
                    lcSql += " ,kyc.DIGILOCKERSTATUS = :pDigilockerstatus ";
                    lcSql += " ,kyc.OCRDONE = :pOCRdone ";
                    lcSql += " ,kyc.MODIFIEDON = SYSDATE ";
                    lcSql += " ,kyc.MODIFIEDBY = 'API' ";
                    lcSql += " WHERE kyc.FORMCODE = :pFormcode ";
                    // BindByName, set below, matches these parameters by name, so their order need
                    // not follow the SQL text. The date strings are bound as plain text.
                    loCmd.Parameters.Add("pFatherspouseflag", ToBindValue(tcFatherspouseflag));
                    loCmd.Parameters.Add("pPrefix", ToBindValue(tcPrefix));
                    loCmd.Parameters.Add("pFirstname", ToBindValue(tcFirstname));
                    loCmd.Parameters.Add("pSecondname", ToBindValue(tcSecondname));
                    loCmd.Parameters.Add("pLastname", ToBindValue(tcLastname));
                    loCmd.Parameters.Add("pNameasperpan", ToBindValue(tcNameasperpan));
                    loCmd.Parameters.Add("pFatherspouseprefix", ToBindValue(tcFatherspouseprefix));
                    loCmd.Parameters.Add("pFatherspousename", ToBindValue(tcFatherspousename));
                    loCmd.Parameters.Add("pMothersname", ToBindValue(tcMothersname));
                    loCmd.Parameters.Add("pGender", ToBindValue(tcGender));
                    loCmd.Parameters.Add("pOccupation", ToBindValue(tcOccupation));
                    loCmd.Parameters.Add("pOtheroccupation", ToBindValue(tcOtheroccupation));
                    loCmd.Parameters.Add("pNationality", ToBindValue(tcNationality));
                    loCmd.Parameters.Add("pOthernationality", ToBindValue(tcOthernationality));
                    loCmd.Parameters.Add("pResdstatuscode", ToBindValue(tcResdstatuscode));
                    loCmd.Parameters.Add("pResphoneno", ToBindValue(tcResphoneno));
                    loCmd.Parameters.Add("pMaritalstatus", ToBindValue(tcMaritalstatus));
                    loCmd.Parameters.Add("pCorrsaddline1", ToBindValue(tcCorrsaddline1));
                    loCmd.Parameters.Add("pCorrsaddline2", ToBindValue(tcCorrsaddline2));
                    loCmd.Parameters.Add("pCorrsaddline3", ToBindValue(tcCorrsaddline3));
                    loCmd.Parameters.Add("pCorrsaddcountry", ToBindValue(tcCorrsaddcountry));
                    loCmd.Parameters.Add("pCorrsaddstate", ToBindValue(tcCorrsaddstate));
                    loCmd.Parameters.Add("pCorrsaddcity", ToBindValue(tcCorrsaddcity));
                    loCmd.Parameters.Add("pCorrsaddpin", ToBindValue(tcCorrsaddpin));
                    loCmd.Parameters.Add("pCorraddressproof", ToBindValue(tcCorraddressproof));
                    loCmd.Parameters.Add("pCorraddressrefid", ToBindValue(tcCorraddressrefid));
                    loCmd.Parameters.Add("pCorraddressproofissuedt", ToBindValue(tdCorraddressproofissuedt));
                    loCmd.Parameters.Add("pCorraddressproofexpirydt", ToBindValue(tdCorraddressproofexpirydt));
                    loCmd.Parameters.Add("pSameascorrespondence", ToBindValue(tcSameascorrespondence));
                    loCmd.Parameters.Add("pPermaddline1", ToBindValue(tcPermaddline1));
                    loCmd.Parameters.Add("pPermaddline2", ToBindValue(tcPermaddline2));
                    loCmd.Parameters.Add("pPermaddline3", ToBindValue(tcPermaddline3));
                    loCmd.Parameters.Add("pPermaddcountry", ToBindValue(tcPermaddcountry));
                    loCmd.Parameters.Add("pPermaddstate", ToBindValue(tcPermaddstate));
                    loCmd.Parameters.Add("pPermaddcity", ToBindValue(tcPermaddcity));
                    loCmd.Parameters.Add("pPermaddpin", ToBindValue(tcPermaddpin));
                    loCmd.Parameters.Add("pPfraddressproof", ToBindValue(tcPfraddressproof));
                    loCmd.Parameters.Add("pPfraddressproofrefid", ToBindValue(tcPfraddressproofrefid));
                    loCmd.Parameters.Add("pPfraddressproofissuedt", ToBindValue(tdPfraddressproofissuedt));
                    loCmd.Parameters.Add("pPfraddressproofexpirydt", ToBindValue(tdPfraddressproofexpirydt));
                    loCmd.Parameters.Add("pAddressasperkra", ToBindValue(tcAddressasperkra));
                    loCmd.Parameters.Add("pKYCchange", ToBindValue(tcKYCchange));
                    loCmd.Parameters.Add("pPannamematch", ToBindValue(tcPannamematch));
                    loCmd.Parameters.Add("pPandobmatch", ToBindValue(tcPandobmatch));
                    loCmd.Parameters.Add("pDigilockerstatus", ToBindValue(tcDigilockerstatus));
                    loCmd.Parameters.Add("pOCRdone", ToBindValue(tcOCRdone));
                    loCmd.Parameters.Add("pFormcode", ToBindValue(tcFormcode));

                    loCmd.CommandText = lcSql;
                    loCmd.CommandType = CommandType.Text;
                    loCmd.BindByName = true;
                    // ArrayBindCount 0 runs the statement once with scalar values instead of as an
                    // array bind.
                    loCmd.ArrayBindCount = 0;
                    loCmd.ExecuteNonQuery();
                }

                // The header flag is set on every successful run, whatever tnAngleselection is,
                // and it shares the transaction with the data-log update.
                lcSql = "UPDATE PER_AS_FORMHD SET FORMCLSDFLAG = 2 WHERE FORMCODE=:pFormcode";
                // Clearing removes the data-log bindings left on the reused command, so only
                // pFormcode is bound for this statement.
                loCmd.Parameters.Clear();
                loCmd.Parameters.Add("pFormcode", ToBindValue(tcFormcode));
                loCmd.CommandText = lcSql;
                loCmd.CommandType = CommandType.Text;
                loCmd.BindByName = true;
                loCmd.ArrayBindCount = 0;
                loCmd.ExecuteNonQuery();


                // The commit comes before the connection is closed; nothing is written permanently
                // until this point.
                loTransaction.Commit();


                // The transaction, command and table are released after the close, and the finally
                // block then disposes the connection and the last adapter.
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }


                loTransaction?.Dispose();
                loTransaction = null;
                loCmd?.Parameters?.Clear();
                loCmd?.Dispose();
                loCmd = null;
                loDatatable?.Rows?.Clear();
                loDatatable?.Dispose();
                loDatatable = null;
                // Callers tell success from failure by this fixed string against null; failure
                // details are in loLdcommon.gcErrormessage only.
                return "Data Saved";

            }
            catch (Exception loEx)
            {
                Int32 lnLinenumber = 0; if (Regex.IsMatch(loEx.StackTrace, @":line [0-9]+")) { if (Regex.Match(loEx.StackTrace, @":line [0-9]+").Index > 0) { lnLinenumber = Convert.ToInt32(Regex.Match(loEx.StackTrace, @":line (\d+)").Groups[1].Value); } } if (loTransaction != null) { loTransaction.Rollback(); }
                if (loLdcommon.gcConn.State == ConnectionState.Open) { loLdcommon.gcConn.Close(); }
                // The message combines the exception text, this method's name and the parsed line
                // number.
                loLdcommon.gcErrormessage = "Error. " + loEx.Message + " Error on form. " + MethodBase.GetCurrentMethod().Name + " on Line " + lnLinenumber.ToString();
                // The same message, with the stack trace and loLdcommon.gcFirmnumber, goes to the
                // error log before null is returned.
                loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, loEx.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "");
                return null;
            }
            finally
            {
                // Runs on every exit from the try block, including validation returns and a
                // successful save. It disposes the last adapter and the connection and sets both
                // to null on loLdcommon, so a later call on the same object needs a newly
                // assigned, open connection.
                loLdcommon.moDataadapter?.Dispose();
                loLdcommon.moDataadapter = null;
                loLdcommon.gcConn.Dispose();
                loLdcommon.gcConn = null;

            }

        }

        /// <summary>
        /// Maps null to an empty string so that every bound parameter gets a string value; other
        /// values, including whitespace, pass through unchanged. Example: null gives "", while " "
        /// stays " ".
        /// </summary>
        private static object ToBindValue(String tcValue)
        {
            return tcValue ?? string.Empty;
        }

        #endregion

    }
}
